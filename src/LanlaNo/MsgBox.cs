using System.Windows.Forms;
using LanlaNo.Locale.AlvaTorMgd;

namespace LanlaNo {

    public static class MsgBox {

        public enum MsgButtons {
            OK,
            OKCancel,
            YesNo,
            Cancel
        }

        public enum MsgIcons {
            None = 0,
            Question,
            Info,
            Warning,
            Error,
            Shield,
						Download,
						Ok,
						Maintenance
        }

				/// <summary>
				/// Shows a LanlaNo-Message-Window
				/// 
				/// <para> Most parameters are optional.
				///      If width parameter not set, the form will automatically resize to fit the text </para>
				/// <para> For a simple message, you can simply use: MsgBox.Show("message"); </para>
				/// </summary>
				/// <param name="_header">string at the top of the window</param>
				/// <param name="_content">the main message</param>
				/// <param name="_windowTitle">text in the title bar of the window</param>
				/// <param name="_msgButtons">set to MsgButtons.OK / OKCancel / YesNo, leave away for OK</param>
				/// <param name="_msgIcons">to add an icon to the left side of the form</param>
				/// <param name="_width">not necessary, but you can define the width if you need</param>
				/// <returns></returns>
				public static DialogResult Show(string _header, string _content = "", string _windowTitle = "", MsgButtons _msgButtons = MsgButtons.OK, MsgIcons _msgIcons = MsgIcons.None, int _width = 0) {
            // Each call creates a new form and blocks until the user closes it.
            AlvaTorMsgForm msgForm = new AlvaTorMsgForm();
            BoxProperties(ref msgForm, _header, _content, _windowTitle, _msgButtons, _msgIcons, _width);

            //Display Dialog Box and get result
            DialogResult result = msgForm.ShowDialog();
            msgForm.Dispose();

            return result;
        }

        public static void BoxProperties(ref AlvaTorMsgForm main, string _header, string _content, string _windowTitle,
        MsgButtons _msgButtons, MsgIcons _msgIcons, int _width) {
            // Height is reset on each call, so values from an earlier layout do not carry over.
            main.Height = 157; // default height is 157

            //define title of window
            main.Text = _windowTitle;                                                           //define text of top header label   
            main.header.Text = _header;

            //define body text label
            main.content.Text = _content;
            if (_width > 0) {
                main.Width = _width;
                // Text width is limited to 10 pixels less than the form so the label wraps inside
                // it; a height of 0 lets it grow by the wrapped lines.
                main.content.MaximumSize = new System.Drawing.Size(_width - 10, 0);
            }

            //set special properties on buttons
            switch (_msgButtons) {
                case MsgButtons.OK:
                    // The single-button modes use Button2 so their lone button keeps the same
                    // position as the right-hand button in two-button modes.
                    main.Button1.Visible = false;                                               //hide first button for OK Mode
                    main.Button2.DialogResult = DialogResult.OK;
                    main.Button2.Text = "OK";
                    main.Button2.Tag = "OK";
                    main.AcceptButton = main.Button2;                                           //[ENTER] triggers click
                    main.Button2.TabIndex = 0;                                                  //Set Focus in order  
                    main.ActiveControl = main.Button2;                                          //Set Initial focus
                    break;

                case MsgButtons.Cancel:
                    main.Button1.Visible = false;                                               //hide first button for OK Mode
                    main.Button2.DialogResult = DialogResult.Cancel;
                    // Index 9 is "Abbrechen"; the text tables are 1-based.
                    main.Button2.Text = L.l(Cmd.KEYWORD, 9);
                    main.Button2.Tag = "Cancel";
                    main.AcceptButton = main.Button2;                                           //[ENTER] triggers click
                    main.Button2.TabIndex = 0;                                                  //Set Focus in order  
                    main.ActiveControl = main.Button2;                                          //Set Initial focus
                    break;

                case MsgButtons.OKCancel:
                    main.Button1.DialogResult = DialogResult.OK;                                //True OK -> Form successful
                    main.Button2.DialogResult = DialogResult.Cancel;                            //True Cancel -> Form cancelled
                    main.Button1.Text = "OK";
                    main.Button1.Tag = "OK";
                    main.Button2.Text = L.l(Cmd.KEYWORD, 9);
                    main.Button2.Tag = "Cancel";
                    // Enter and initial focus go to the cancelling button, so an accidental Enter
                    // does not confirm.
                    main.AcceptButton = main.Button2;                                           //[ENTER] triggers click
                    main.Button1.TabIndex = 1;                                                  //Set Focus in order  
                    main.Button2.TabIndex = 0;                                                  //Set Focus in order  
                    main.ActiveControl = main.Button2;                                          //Set Initial focus
                    break;

                case MsgButtons.YesNo:
                    main.Button1.DialogResult = DialogResult.Yes;                               //True Yes -> Form successful
                    main.Button2.DialogResult = DialogResult.No;                                //True No -> Form cancelled
                    // Indexes 3 and 4 are "Ja" and "Nein".
                    main.Button1.Text = L.l(Cmd.KEYWORD, 3);
                    main.Button1.Tag = "Yes";
                    main.Button2.Text = L.l(Cmd.KEYWORD, 4);
                    main.Button2.Tag = "No";
                    main.AcceptButton = main.Button2;                                           //[ENTER] triggers click
                    main.Button1.TabIndex = 1;                                                  //Set Focus in order  
                    main.Button2.TabIndex = 0;                                                  //Set Focus in order
                    main.ActiveControl = main.Button2;                                          //Set Initial focus
                    break;
            }

            //define specific window icon
            if (_msgIcons != MsgIcons.None) {
                main.msgIcon.Visible = true;                                                //show the window icon
                // Each resource getter loads the image again; icons not listed in this switch keep
                // the form's default image.
                switch (_msgIcons) {
                    case MsgIcons.Question:
                        main.msgIcon.Image = Mgd.Properties.Resources.AlvaTorHelp;
                        break;
                    case MsgIcons.Info:
                        main.msgIcon.Image = Mgd.Properties.Resources.AlvaTorInfo;
                        break;
                    case MsgIcons.Warning:
                        main.msgIcon.Image = Mgd.Properties.Resources.AlvaTorWarning;
                        break;
                    case MsgIcons.Error:
                        main.msgIcon.Image = Mgd.Properties.Resources.AlvaTorError;
                        break;
                    case MsgIcons.Shield:
                        main.msgIcon.Image = Mgd.Properties.Resources.AlvaTorShield;
                        break;
                    case MsgIcons.Download:
                        main.msgIcon.Image = Mgd.Properties.Resources.AlvaTorDownload;
                        break;
                    case MsgIcons.Ok:
                        main.msgIcon.Image = Mgd.Properties.Resources.AlvaTorOk;
                        break;
                    case MsgIcons.Maintenance:
                        main.msgIcon.Image = Mgd.Properties.Resources.AlvaTorMaintenance;
                        break;
                }
            } else {
                main.msgIcon.Visible = false;
            }
        }
    }
}
