/*
 * These tests drive AlvaTorDownloadCore's download, pre-install question and install steps against
 * a local FileServer and installers built by StandIn. The download folder
 * update.ProgrammDataRenreLio is shared, so each test removes what it downloads. Dialogs answers
 * each window by button text, and the answers are picked so that they match only the window meant.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LanlaNo.Env;
using LanlaNo.Log;
using LanlaNo.Update;
using Xunit;

namespace RenreLio.Tests
{
    /// <summary>
    /// The download, pre-install and install dialogs (JOBS.md P5-P7), as Run joins them.
    /// </summary>
    public class DownloadCoreTests
    {
        static AlvaTorDownloadCore Core(List<string> downloadList)
        {
            // A null log is passed; the tests then read results from returned values, the list and
            // the files.
            AlvaTorLog log = null;
            AlvaTorDownloadParam param = new AlvaTorDownloadParam(new[] { "alvator2023" }, "RenreLio", "/tmp/", DateTime.Today, ref log);
            param.SetInstall();
            // The core keeps the same list object, so the caller's list shows each URL replaced by
            // its download path.
            return new AlvaTorDownloadCore(ref downloadList, ref param, ref log);
        }

        static string Downloaded(string name)
        {
            // This concatenates exactly as the download target is built, without Path.Combine, so
            // the paths match.
            return update.ProgrammDataRenreLio + name;
        }

        static void Remove(params string[] names)
        {
            // File.Delete does not throw for a missing file, so cleaning up after a failed step is
            // harmless.
            foreach (string name in names) File.Delete(Downloaded(name));
        }

        [Fact]
        public void EachUrlIsDownloadedAndItsEntryReplaced()
        {
            // The subfolders a and b are dropped from the target because only the file name is
            // kept, and 300000 bytes make the copy span many progress events.
            Dictionary<string, byte[]> files = new Dictionary<string, byte[]> { { "a/TestOne.exe", new byte[300000] }, { "b/TestTwo.exe", new byte[] { 1, 2 } } };
            using (FileServer server = new FileServer(files))
            using (new Dialogs())
            {
                List<string> list = new List<string> { server.Url + "a/TestOne.exe", server.Url + "b/TestTwo.exe" };
                AlvaTorDownloadCore core = Core(list);
                Assert.True(core.HasUrls());
                AlvaTorLog log = null;
                try
                {
                    Assert.Equal(DialogResult.OK, core.ShowDownloadDialog(ref log));
                    Assert.Equal(new[] { Downloaded("TestOne.exe"), Downloaded("TestTwo.exe") }, list);
                    Assert.Equal(300000, new FileInfo(list[0]).Length);
                    Assert.False(core.HasUrls());
                }
                finally { Remove("TestOne.exe", "TestTwo.exe"); }
            }
        }

        [Fact]
        public void AServerErrorEndsTheDownloadAndIsTold()
        {
            using (FileServer server = new FileServer(new Dictionary<string, byte[]>()))
            using (Dialogs dialogs = new Dialogs("Schließen"))
            {
                AlvaTorLog log = null;
                // A 404 is a protocol error rather than a name or connect failure, so the general
                // error form is chosen.
                Assert.Equal(DialogResult.Abort, Core(new List<string> { server.Url + "TestMissing.exe" }).ShowDownloadDialog(ref log));
                Assert.Contains("Es ist ein Fehler aufgetreten! | Das Herunterladen muss abgebrochen werden...", dialogs.Seen[0]);
                // The partial target is deleted because it never reached the downloaded list.
                Assert.False(File.Exists(Downloaded("TestMissing.exe")));
            }
        }

        [Fact]
        public void ANetworkFailureIsToldAsSuch()
        {
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                AlvaTorLog log = null;
                // The test relies on nothing listening at this port, so the connection fails and
                // the network warning is chosen.
                Assert.Equal(DialogResult.Abort, Core(new List<string> { "http://127.0.0.1:1/TestNone.exe" }).ShowDownloadDialog(ref log));
                Assert.Contains("Es ist ein Netzwerkfehler aufgetreten!", dialogs.Seen[0]);
            }
        }

        [Fact]
        public void CancelStopsTheDownloadAndRemovesThePartialFile()
        {
            // The Slow file sends half its bytes and stalls, so the dialog stays open until
            // Abbrechen is pressed.
            using (FileServer server = new FileServer(new Dictionary<string, byte[]> { { "SlowTest.exe", new byte[100000] } }))
            using (Dialogs dialogs = new Dialogs("Abbrechen"))
            {
                AlvaTorLog log = null;
                Assert.Equal(DialogResult.Cancel, Core(new List<string> { server.Url + "SlowTest.exe" }).ShowDownloadDialog(ref log));
                // Seen[0] shows the download dialog with the first file's name as content.
                Assert.Contains("Herunterladen von | SlowTest.exe", dialogs.Seen[0]);
                Assert.False(File.Exists(Downloaded("SlowTest.exe")));
            }
        }

        [Fact]
        public void ThePreInstallQuestionGivesTheUsersAnswer()
        {
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                // An empty list is enough, since this step only asks.
                Assert.Equal(DialogResult.OK, Core(new List<string>()).ShowPreInstallDialog());
                Assert.Contains("Download abgeschlossen... | Installation starten?", dialogs.Seen[0]);
            }
        }

        [Fact]
        public void DownloadedInstallersRunAndAreDeletedOnLoeschen()
        {
            Dictionary<string, byte[]> files = new Dictionary<string, byte[]> { { "TestInstaller.exe", StandIn.Image } };
            using (FileServer server = new FileServer(files))
            using (Dialogs dialogs = new Dialogs("Löschen"))
            {
                AlvaTorDownloadCore core = Core(new List<string> { server.Url + "TestInstaller.exe" });
                AlvaTorLog log = null;
                // The installers write installers.log beside themselves in the shared folder, so
                // an old log must go first.
                Remove("installers.log");
                try
                {
                    // "Löschen" does not appear on the download or progress windows; the test
                    // expects it on the final dialog, whose OK result deletes the downloaded
                    // files.
                    Assert.Equal(DialogResult.OK, core.ShowDownloadDialog(ref log));
                    core.ShowInstallDialog();
                    Assert.Equal(new[] { "TestInstaller.exe" }, StandIn.Ran(update.ProgrammDataRenreLio));
                    Assert.Contains("Die Installation ist abgeschlossen!", dialogs.Seen[0]);
                    Assert.False(File.Exists(Downloaded("TestInstaller.exe")));
                }
                finally { Remove("TestInstaller.exe", "installers.log"); }
            }
        }

        [Fact]
        public void LocalInstallersRunInOrderAndAreKept()
        {
            using (TempDir local = new TempDir())
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                // The files are put in reverse alphabetical order so that the run order can only
                // come from the list.
                StandIn.Put(local.Path, "TestTwo.exe", "TestOne.exe");
                Core(new List<string> { local.File("TestTwo.exe"), local.File("TestOne.exe") }).ShowInstallDialog();
                Assert.Equal(new[] { "TestTwo.exe", "TestOne.exe" }, StandIn.Ran(local.Path));
                // Nothing was downloaded, so the plain message with one OK is shown and the files
                // stay.
                Assert.Contains("Die Installation ist abgeschlossen! | Die Installationsdateien werden nicht gelöscht.", dialogs.Seen[0]);
                Assert.True(File.Exists(local.File("TestOne.exe")));
            }
        }

        [Fact]
        public void AMissingLocalInstallerIsToldAndNothingRuns()
        {
            using (TempDir local = new TempDir())
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                StandIn.Put(local.Path, "TestTwo.exe");
                // The first entry is missing, so the loop returns before running the second, even
                // though that one exists.
                Core(new List<string> { local.File("TestOne.exe"), local.File("TestTwo.exe") }).ShowInstallDialog();
                Assert.Contains("Die lokale Installationsdatei konnte nicht gefunden werden!", dialogs.Seen[0]);
                // The message carries the missing file's full path after the line break.
                Assert.Contains(local.File("TestOne.exe"), dialogs.Seen[0]);
                Assert.Empty(StandIn.Ran(local.Path));
            }
        }
    }
}
