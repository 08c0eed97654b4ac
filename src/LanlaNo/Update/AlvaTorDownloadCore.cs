using LanlaNo.Env;
using LanlaNo.Locale.AlvaTorMgd;
using LanlaNo.Log;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace LanlaNo.Update
{
    /// <summary>
    /// Downloads the installers of a run where they are URLs, asks to start them, and runs them one
    /// after the other. Every step is kept in InternalLog, which Run copies into the run's log.
    /// </summary>
    public class AlvaTorDownloadCore
    {
        public List<string> InternalLog = new List<string>();

        /// <summary>
        /// The run's own list: each URL in it is replaced by its local path once downloaded.
        /// </summary>
        private List<string> _downloadList;
        private AlvaTorDownloadParam _param;

        /// <summary>
        /// The files this run downloaded; only these are offered for deletion.
        /// </summary>
        private List<string> _downloaded = new List<string>();

        public AlvaTorDownloadCore(ref List<string> downloadList, ref AlvaTorDownloadParam param, ref AlvaTorLog log)
        {
            _downloadList = downloadList;
            _param = param;
        }

        public bool HasUrls()
        {
            return _downloadList.Exists(IsUrl);
        }

        private static bool IsUrl(string entry)
        {
            return entry.StartsWith("https://") || entry.StartsWith("http://");
        }

        /// <summary>
        /// Downloads every URL into update.ProgrammDataRenreLio, one after the other, with a
        /// progress bar. OK when all are done; Cancel when the user cancelled; Abort after an error,
        /// which the user is told.
        /// </summary>
        public DialogResult ShowDownloadDialog(ref AlvaTorLog log)
        {
            AlvaTorLog.head(log, "AlvaTorDownloadCore." + MethodBase.GetCurrentMethod().Name);
            Directory.CreateDirectory(update.ProgrammDataRenreLio);
            AlvaTorMsgForm form = new AlvaTorMsgForm();
            MsgBox.BoxProperties(ref form, L.l(Cmd.RenreLio, 1), Path.GetFileName(_downloadList.Find(IsUrl)), update.WindowTitle(ref _param), MsgBox.MsgButtons.Cancel, MsgBox.MsgIcons.Download, 0);
            form.progress.Visible = true;
            form.Load += (sender, e) =>
            {
                // After the form's own layout: the progress bar goes below the content.
                form.progress.Top = form.content.Bottom + 12;
                form.Height += form.progress.Height + 12;
            };

            int index = -1;
            string target = string.Empty;
            Exception error = null;
            WebClient client = new WebClient();

            void DownloadNext()
            {
                index = _downloadList.FindIndex(IsUrl);
                if (index < 0)
                {
                    form.DialogResult = DialogResult.OK;
                    return;
                }
                target = update.ProgrammDataRenreLio + Path.GetFileName(_downloadList[index]);
                form.content.Text = Path.GetFileName(target);
                form.progress.Value = 0;
                InternalLog.Add("Download >> " + _downloadList[index]);
                InternalLog.Add("Target >> " + target);
                client.DownloadFileAsync(new Uri(_downloadList[index]), target);
            }

            client.DownloadProgressChanged += (sender, e) => form.progress.Value = e.ProgressPercentage;
            client.DownloadFileCompleted += (sender, e) =>
            {
                if (e.Cancelled) return;
                if (e.Error != null)
                {
                    error = e.Error;
                    form.DialogResult = DialogResult.Abort;
                    return;
                }
                _downloadList[index] = target;
                _downloaded.Add(target);
                InternalLog.Add("Downloaded >> " + target);
                DownloadNext();
            };
            form.Shown += (sender, e) => DownloadNext();

            DialogResult result = form.ShowDialog();
            if (result == DialogResult.Cancel)
            {
                InternalLog.Add("Cancelled >> " + target);
                client.CancelAsync();
                // The cancelled download closes its file only when its end is handled.
                while (client.IsBusy) Application.DoEvents();
            }
            client.Dispose();
            if (result != DialogResult.OK && File.Exists(target) && !_downloaded.Contains(target))
            {
                File.Delete(target);
            }
            if (error != null)
            {
                InternalLog.Add("Error >> " + error.Message);
                WebExceptionStatus status = error is WebException ? ((WebException)error).Status : WebExceptionStatus.UnknownError;
                if (status == WebExceptionStatus.NameResolutionFailure || status == WebExceptionStatus.ConnectFailure)
                {
                    MsgBox.Show(L.l(Cmd.RenreLio, 5), L.l(Cmd.RenreLio, 6), update.WindowTitle(ref _param), MsgBox.MsgButtons.OK, MsgBox.MsgIcons.Warning);
                }
                else
                {
                    AlvaTorMsgForm errorForm = new AlvaTorMsgForm();
                    MsgBox.BoxProperties(ref errorForm, L.l(Cmd.RenreLio, 2), L.l(Cmd.RenreLio, 3), update.WindowTitle(ref _param), MsgBox.MsgButtons.OK, MsgBox.MsgIcons.Error, 0);
                    errorForm.Button2.Text = L.l(Cmd.RenreLio, 4);
                    errorForm.ShowDialog();
                }
            }
            InternalLog.Add("Download result >> " + result);
            return result;
        }

        public DialogResult ShowPreInstallDialog()
        {
            DialogResult result = MsgBox.Show(L.l(Cmd.RenreLio, 16), L.l(Cmd.RenreLio, 17), update.WindowTitle(ref _param), MsgBox.MsgButtons.OKCancel, MsgBox.MsgIcons.Question);
            InternalLog.Add("Start installation >> " + result);
            return result;
        }

        /// <summary>
        /// Runs each installer in the list's order and waits for it. A missing file is told and
        /// ends the installation, since the two installers belong together.
        /// </summary>
        public void ShowInstallDialog()
        {
            string title = update.WindowTitle(ref _param);
            foreach (string file in _downloadList)
            {
                if (!File.Exists(file))
                {
                    InternalLog.Add("Missing >> " + file);
                    MsgBox.Show(L.l(Cmd.RenreLio, 13), L.l(Cmd.RenreLio, 14) + AlvaTorEnv.lf + file, title, MsgBox.MsgButtons.OK, MsgBox.MsgIcons.Warning);
                    return;
                }
                AlvaTorMsgForm form = new AlvaTorMsgForm();
                MsgBox.BoxProperties(ref form, L.l(Cmd.RenreLio, 7) + AlvaTorEnv.s + Path.GetFileName(file), L.l(Cmd.RenreLio, 18), title, MsgBox.MsgButtons.OK, MsgBox.MsgIcons.Maintenance, 0);
                form.msgIcon.Image = Mgd.Properties.Resources.AlvaTorInstall;
                form.tablePanelLayout.Visible = false;
                form.Show();
                InternalLog.Add("Install >> " + file);
                using (Process installer = Process.Start(file))
                {
                    // The window is kept responsive while the installer runs.
                    while (!installer.WaitForExit(100)) Application.DoEvents();
                    InternalLog.Add("Exit code >> " + installer.ExitCode);
                }
                form.Close();
            }
            if (_downloaded.Count == 0)
            {
                MsgBox.Show(L.l(Cmd.RenreLio, 8), L.l(Cmd.RenreLio, 15), title, MsgBox.MsgButtons.OK, MsgBox.MsgIcons.Ok);
                return;
            }
            AlvaTorMsgForm done = new AlvaTorMsgForm();
            MsgBox.BoxProperties(ref done, L.l(Cmd.RenreLio, 8), L.l(Cmd.RenreLio, 9), title, MsgBox.MsgButtons.OKCancel, MsgBox.MsgIcons.Ok, 0);
            done.Button1.Text = L.l(Cmd.RenreLio, 10);
            done.Button2.Text = L.l(Cmd.RenreLio, 4);
            if (done.ShowDialog() == DialogResult.OK)
            {
                foreach (string file in _downloaded)
                {
                    File.Delete(file);
                    InternalLog.Add("Deleted >> " + file);
                }
            }
        }
    }
}
