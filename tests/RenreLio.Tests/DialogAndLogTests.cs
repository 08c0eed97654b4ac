/*
 * These tests check the message dialog, the error report and the log. The dialog tests build forms
 * through MsgBox.BoxProperties and read their controls directly, or open them through MsgBox.Show
 * while a Dialogs helper presses the named button. The log tests write into a TempDir and compare
 * the file's contents after the log is closed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanlaNo;
using LanlaNo.Error;
using LanlaNo.Log;
using Xunit;

namespace RenreLio.Tests
{
    /// <summary>
    /// The message dialog, the error report and the log (JOBS.md L1, L2, L9).
    /// </summary>
    public class DialogAndLogTests
    {
        static Button Button(AlvaTorMsgForm form, string name)
        {
            // Single throws when the name is missing or found twice, so a renamed or duplicated
            // control fails the test here.
            return (Button)form.Controls.Find(name, true).Single();
        }

        static AlvaTorMsgForm Box(MsgBox.MsgButtons buttons, MsgBox.MsgIcons icon, int width = 0)
        {
            // The form is only built, not shown, so its buttons, icon and sizes can be read
            // without a dialog loop.
            AlvaTorMsgForm form = new AlvaTorMsgForm();
            MsgBox.BoxProperties(ref form, "Header", "Content", "Title", buttons, icon, width);
            return form;
        }

        [Fact]
        public void AMessageShowsItsTextsAndGivesTheButtonPressed()
        {
            using (Dialogs dialogs = new Dialogs("Ja"))
            {
                Assert.Equal(DialogResult.Yes, MsgBox.Show("Header", "Content", "Title", MsgBox.MsgButtons.YesNo, MsgBox.MsgIcons.Question));
                // Dialogs records the form text first and then the labels from top to bottom, so
                // this proves the header sits above the content.
                Assert.Equal("Title | Header | Content", dialogs.Seen[0]);
            }
        }

        [Fact]
        public void EachButtonSetHasItsTextsAndResultsAndEnterCancels()
        {
            AlvaTorMsgForm okCancel = Box(MsgBox.MsgButtons.OKCancel, MsgBox.MsgIcons.Error);
            Assert.Equal(new object[] { "OK", DialogResult.OK, "Abbrechen", DialogResult.Cancel },
                         new object[] { Button(okCancel, "Button1").Text, Button(okCancel, "Button1").DialogResult, Button(okCancel, "Button2").Text, Button(okCancel, "Button2").DialogResult });
            // With OK and Cancel, Enter triggers the Cancel button.
            Assert.Same(Button(okCancel, "Button2"), okCancel.AcceptButton);
            Assert.NotNull(((PictureBox)okCancel.Controls.Find("msgIcon", true).Single()).Image);

            AlvaTorMsgForm cancel = Box(MsgBox.MsgButtons.Cancel, MsgBox.MsgIcons.None, 500);
            Assert.Equal("Abbrechen", Button(cancel, "Button2").Text);
            Assert.Equal(DialogResult.Cancel, Button(cancel, "Button2").DialogResult);
            Assert.Equal(500, cancel.Width);
            // A width of 500 gives the form that width and caps the content label at 490, which is
            // 10 less.
            Assert.Equal(new System.Drawing.Size(490, 0), cancel.Controls.Find("content", true).Single().MaximumSize);

            AlvaTorMsgForm ok = Box(MsgBox.MsgButtons.OK, MsgBox.MsgIcons.Ok);
            // The OK-only set puts its single button in the Button2 slot.
            Assert.Equal(DialogResult.OK, Button(ok, "Button2").DialogResult);
        }

        [Fact]
        public void AnErrorGoesToTheLogAndIsShownUnlessSilent()
        {
            using (TempDir dir = new TempDir())
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                AlvaTorLog log = new AlvaTorLog(dir.Path + "/", "error", "", false, true);
                // Silent with a log: nothing may reach the dialog helper.
                AlvaTorError.asShowError(new InvalidOperationException("Broken key"), true, log);
                Assert.Empty(dialogs.Seen);
                // A null log with a visible report: the test expects no exception and exactly one
                // dialog.
                AlvaTorError.asShowError(new InvalidOperationException("Broken value"), false, null);
                // The file is read only after close, so all lines written before it are there.
                log.close();
                Assert.Contains("Broken value", dialogs.Seen.Single());
                // The log holds ex.ToString(), which begins with the exception's full type name
                // and its message.
                Assert.Contains("System.InvalidOperationException: Broken key", File.ReadAllText(dir.File("error.log")));
            }
        }

        [Fact]
        public void TheLogWritesHeadersPaddedLinesAndFootersToItsFile()
        {
            using (TempDir dir = new TempDir())
            {
                AlvaTorLog log = new AlvaTorLog(dir.Path + "/", "run", "", false, true, true);
                log.Indent = 4;
                log.writeHeader("Copy");
                log.write("Path", "C:\\A");
                log.writePad1("x");
                log.writeFoundFile("f.exe");
                log.writeDone("Step ");
                log.writeNewFooter("End", 1, false);
                log.close();
                // In the expected lines, writePad1 indents 4 spaces more than the base and
                // writeFoundFile 8 more, and the footer is a separator, blank, text, blank,
                // separator.
                Assert.Equal(new[] {
                    "//     ", "//     (1) Copy", "//     Path:                     C:\\A", "//         x", "//             FOUND -> f.exe", "//     Step DONE!",
                    "//     -------------------------------------------------------------------", "//     ", "//     End", "//     ",
                    "//     -------------------------------------------------------------------" }, File.ReadAllLines(dir.File("run.log")));
            }
        }

        [Fact]
        public void AStampedLogGetsTheTimeInItsNameAndLines()
        {
            using (TempDir dir = new TempDir())
            {
                AlvaTorLog log = new AlvaTorLog(dir.Path + "/", "run", "_x", false);
                // The stamp is switched on after construction, and the test expects both the file
                // name and each line to carry it.
                log.UseTimeStamp = true;
                AlvaTorLog.w(log, "line");
                // A null log writes nothing and does not throw, so the file keeps exactly one
                // line.
                AlvaTorLog.w(null, "nowhere");
                AlvaTorLog.Close(log);
                Assert.Matches(@"^run_\d{8}_\d\dh-\d\dm-\d\ds-\d{3}ms_x\.log$", log.Name);
                Assert.Matches(@"^\d{8}_\d\d-\d\d-\d\d-\d{3}\tline$", File.ReadAllLines(log.FullName).Single());
            }
        }
    }
}
