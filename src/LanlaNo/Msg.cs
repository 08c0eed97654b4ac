/*
 * Shows a fixed-size message dialog with a blue header, a wrapping content label, an optional
 * 32-pixel icon, a hidden progress bar and two buttons at the bottom right. The constructor builds
 * the controls and sends a state message to the bar. On Load the code moves the labels to fit
 * their text and grows the window to match. Callers set header, content, msgIcon and the buttons
 * through the internal fields before showing the form, because the layout is computed only at
 * Load.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Mgd;

using LanlaNo.Locale.AlvaTorMgd;

using LanlaNo.Version;

#endregion

namespace LanlaNo
{
    #region CLASSES

    public class AlvaTorMsgForm : Form
    {
        #region Methods

        public AlvaTorMsgForm()
        {
            InitializeComponent();
            ModifyProgressBarColor.SetState(progress, 1);
        }

        #endregion Methods 


        private void DialogMessage_Load(object sender, EventArgs e)
        {
            StartPosition = FormStartPosition.CenterParent;

            // Without an icon the labels move into the icon's column at x=12 and may widen from
            // 305 to 353 pixels.
            if (!msgIcon.Visible)
            {
                header.Location = new Point(12, header.Location.Y);
                header.MaximumSize = new Size(353, 0);
                content.Location = new Point(12, content.Location.Y);
                content.MaximumSize = new Size(353, 0);
            }

            // Example: a header at y=13 that is 21 pixels high ends at 34, so the content starts
            // at 52. Content that is 16 pixels high then ends at 68, and the form grows by 68 - 60
            // = 8.
            int headerBottom = header.Location.Y + header.Height;

            content.Location = new Point(content.Location.X, headerBottom + 18);

            if (content.Text == string.Empty)
                Height += (header.Location.Y + header.Height) - 50;
            else
                Height += (content.Location.Y + content.Height) - 60;
        }

        /// <summary>
        /// Sets the result only when the caller has set Button2.DialogResult to Cancel; any other
        /// value leaves DialogResult as it is. Button1_Click does the same for OK.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            if (Button2.DialogResult == DialogResult.Cancel)
                DialogResult = Button2.DialogResult;
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            if (Button1.DialogResult == DialogResult.OK)
                DialogResult = Button1.DialogResult;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            whiteSpace = new Panel();
            progress = new ProgressBar();
            content = new Label();
            header = new Label();
            tablePanelLayout = new TableLayoutPanel();
            Button1 = new Button();
            Button2 = new Button();
            msgIcon = new PictureBox();
            whiteSpace.SuspendLayout();
            tablePanelLayout.SuspendLayout();
            ((ISupportInitialize)msgIcon).BeginInit();
            SuspendLayout();

            whiteSpace.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            whiteSpace.BackColor = Color.White;
            whiteSpace.Controls.Add(progress);
            whiteSpace.Controls.Add(content);
            whiteSpace.Controls.Add(header);
            whiteSpace.Location = new Point(0, 0);
            whiteSpace.Name = "whiteSpace";
            whiteSpace.Size = new Size(383, 172);
            whiteSpace.TabIndex = 1;

            progress.BackColor = Color.White;
            progress.Cursor = Cursors.AppStarting;
            progress.ForeColor = SystemColors.ActiveCaption;
            progress.Location = new Point(12, 137);
            progress.Name = "progress";
            progress.Size = new Size(359, 23);
            progress.Step = 1;
            progress.Style = ProgressBarStyle.Continuous;
            progress.TabIndex = 2;
            progress.Visible = false;

            content.AutoSize = true;
            content.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            content.Location = new Point(54, 51);
            content.MaximumSize = new Size(305, 0);
            content.Name = "content";
            content.Size = new Size(53, 16);
            content.TabIndex = 1;
            content.Text = "Content";
            content.TextAlign = ContentAlignment.MiddleLeft;

            header.AutoSize = true;
            header.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            header.ForeColor = Color.FromArgb(0, 51, 188);
            header.Location = new Point(54, 13);
            header.Margin = new Padding(5, 0, 3, 18);
            header.MaximumSize = new Size(305, 0);
            header.Name = "header";
            header.Size = new Size(60, 21);
            header.TabIndex = 0;
            header.Text = "Header";
            header.TextAlign = ContentAlignment.MiddleLeft;

            tablePanelLayout.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            tablePanelLayout.ColumnCount = 2;
            tablePanelLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tablePanelLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tablePanelLayout.Controls.Add(Button1, 0, 0);
            tablePanelLayout.Controls.Add(Button2, 1, 0);
            tablePanelLayout.Location = new Point(232, 176);
            tablePanelLayout.Name = "tablePanelLayout";
            tablePanelLayout.RowCount = 1;
            tablePanelLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tablePanelLayout.Size = new Size(146, 29);
            tablePanelLayout.TabIndex = 2;

            Button1.Anchor = AnchorStyles.None;
            Button1.Location = new Point(3, 3);
            Button1.Name = "Button1";
            Button1.Size = new Size(67, 23);
            Button1.TabIndex = 0;
            Button1.Text = "Button1";
            Button1.Click += Button1_Click;

            Button2.Anchor = AnchorStyles.None;
            Button2.Location = new Point(76, 3);
            Button2.Name = "Button2";
            Button2.Size = new Size(67, 23);
            Button2.TabIndex = 1;
            Button2.Text = "Button2";
            Button2.Click += Button2_Click;

            msgIcon.BackColor = Color.White;
            msgIcon.Location = new Point(14, 14);
            msgIcon.Name = "msgIcon";
            msgIcon.Size = new Size(32, 32);
            msgIcon.TabIndex = 3;
            msgIcon.TabStop = false;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(383, 211);
            Controls.Add(msgIcon);
            Controls.Add(tablePanelLayout);
            Controls.Add(whiteSpace);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = Mgd.Properties.Resources.AlvaTor;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(360, 157);
            Name = "AlvaTorMsgForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Window Title";
            Load += DialogMessage_Load;
            whiteSpace.ResumeLayout(false);
            whiteSpace.PerformLayout();
            tablePanelLayout.ResumeLayout(false);
            ((ISupportInitialize)msgIcon).EndInit();
            ResumeLayout(false);
        }

        #region Controls

        internal Panel whiteSpace;
        internal TableLayoutPanel tablePanelLayout;
        internal Label content;
        internal Label header;
        internal Button Button1;
        internal Button Button2;
        private IContainer components;
        internal PictureBox msgIcon;
        internal ProgressBar progress;

        #endregion Controls
    }

    public static class ModifyProgressBarColor
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr w, IntPtr l);

        /// <summary>
        /// Sends message 1040 synchronously with state as wParam. Reading pBar.Handle creates the
        /// control's window handle if it does not exist yet.
        /// </summary>
        public static void SetState(this ProgressBar pBar, int state)
        {
            SendMessage(pBar.Handle, 1040, (IntPtr)state, IntPtr.Zero);
        }

    }

    #endregion CLASSES
}
