/*
 * Runs the updater from end to end and checks what it logs and starts. Some tests only build an
 * AlvaTorDownloadParam from arguments or a program name and check the settings it parses. The
 * others call AlvaTorDownload.Go, or the assembly's entry point, with APPDATA pointed at a
 * temporary folder, and then read back the run log that RunLog.Read finds there. TestKey stages
 * registry state, Dialogs queues the answers to the messages a run shows, and StandIn puts fake
 * installers into a folder and later reports which of them ran.
 */
using System;
using System.IO;
using LanlaNo.Log;
using LanlaNo.Update;
using Microsoft.Win32;
using Xunit;

namespace RenreLio.Tests
{
    /// <summary>
    /// The program's runs (JOBS.md P1-P4, P8), through its own start and AlvaTorDownload.Go. The
    /// installers lie beside the program, so these runs need no download.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Versioned key under the current user where the program keeps its own values; tests seed
        /// it so that a run sees a stored version.
        /// </summary>
        static readonly string DefaultKey = @"Software\LanlaNo\R" + LanlaNo.Version.AlvaTorVersion.asGetThisAlvaTorShortVersion();

        /// <summary>
        /// APPDATA is set before the run so the log is written into this test's folder. The run
        /// then behaves as if the executable sat in appFolder, so installers placed there lie
        /// beside it. The log text is read back from that same folder.
        /// </summary>
        static string Go(TempDir appData, string appFolder, params string[] args)
        {
            Environment.SetEnvironmentVariable("APPDATA", appData.Path);
            AlvaTorDownload.Go(args, Path.Combine(appFolder, "RenreLio.exe"), DateTime.Today);
            return RunLog.Read(appData.Path);
        }

        /// <summary>
        /// Builds the settings exactly as a run would, without running anything; the folder and
        /// today's date are passed only because the constructor needs them.
        /// </summary>
        static AlvaTorDownloadParam Param(string appName, params string[] args)
        {
            // Passed by ref, so the constructor may assign a log; the value is not looked at
            // afterwards.
            AlvaTorLog log = null;
            return new AlvaTorDownloadParam(args, appName, "/tmp/", DateTime.Today, ref log);
        }

        /// <summary>
        /// A run that reaches the download dialog is cancelled; where https://files.example is
        /// served here, a file may be done before that (or its certificate, trusted in the user's
        /// home, not in the tests' own, gives an error to close).
        /// </summary>
        static void RemoveDownloads(params string[] names)
        {
            // The file name is joined by plain concatenation, so ProgrammDataRenreLio must end
            // with a separator, as TextTests checks. File.Delete does not throw for an absent
            // file, so a download that never arrived causes no failure here.
            foreach (string name in names) File.Delete(LanlaNo.Env.update.ProgrammDataRenreLio + name);
        }

        [Fact]
        public void ArgumentsSetTheRunsSettings()
        {
            using (TempDir source = new TempDir())
            {
                // The expected settings show how each short argument maps: i sets the install
                // flag, silent sets silent mode, source_ names a local folder and newversion_ sets
                // the target version.
                AlvaTorDownloadParam param = Param("RenreLio", "ALVATOR2023EN", "--update", "i", "silent", "source_" + source.Path, "newversion_3.1.7");
                // The product name comes back in lower case.
                Assert.Equal("alvator2023en", param.Product);
                Assert.True(param.DoUpdate && param.DoInstall && param.Silent && param.UseLocalPath);
                // The source folder is given a trailing backslash, whatever the platform's own
                // separator is.
                Assert.Equal(source.Path + "\\", param.ExtraSourcePath);
                Assert.Equal("3.1.7", param.NewVersion);
                // The next test passes no silent argument and expects true here, so in this run
                // the start message is turned off.
                Assert.False(param.ShowInstallStartMessage);
            }
        }

        [Fact]
        public void ArgumentsKeepTheEditionApartAndFallBackToDefaults()
        {
            // The edu suffix is split off into the Edu flag and Product keeps only the rest; the
            // source folder does not exist, so UseLocalPath stays false.
            AlvaTorDownloadParam param = Param("RenreLio", "acad2023edu", "--install", "source_/tmp/nothing-here");
            Assert.True(param.Acad && param.Edu);
            Assert.Equal("acad2023", param.Product);
            // DoInstall stays false even though --install is passed, so the long option does not
            // act like the short i argument.
            Assert.False(param.DoInstall);
            Assert.False(param.UseLocalPath);
            // Without newversion_, the target version falls back to the updater assembly's own
            // version.
            Assert.Equal(typeof(AlvaTorDownload).Assembly.GetName().Version.ToString(), param.NewVersion);
            Assert.True(param.ShowInstallStartMessage);
        }

        [Fact]
        public void AProgramFileNameSetsTheRunsSettings()
        {
            // No arguments are passed, so every setting comes from the parts of the program name,
            // which together give the product austeduen.
            AlvaTorDownloadParam param = Param("LanlaNo_2023en_education_s_u");
            Assert.Equal("austeduen", param.Product);
            Assert.True(param.English && param.Edu && param.Silent && param.DoUpdate);
            Assert.False(param.Acad);
        }

        [Fact]
        public void AProgramNamedAfterABundleRunsForItsAutoCadAndEndsWhenThatIsMissing()
        {
            using (TempDir appData = new TempDir())
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                // The run takes its date from the program it is named after.
                string bundle = Path.Combine(Path.GetDirectoryName(typeof(AlvaTorDownload).Assembly.Location), "LanlaNo_App_ACAD2023__Bundle.exe");
                // An empty file is enough; none of the assertions depends on its contents.
                File.WriteAllText(bundle, "");
                // Both the creation time and the write time are set, so the logged AppDate is the
                // same whichever of the two the run reads.
                File.SetCreationTime(bundle, new DateTime(2020, 1, 2));
                File.SetLastWriteTime(bundle, new DateTime(2020, 1, 2));
                Environment.SetEnvironmentVariable("APPDATA", appData.Path);
                // Main is invoked through the entry point with the program name as its only
                // argument, the path a started executable takes.
                typeof(AlvaTorDownload).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "LanlaNo_App_ACAD2023__Bundle.exe" } });
                // The file is removed before the assertions, so a failed assertion does not leave
                // it beside the test assembly.
                File.Delete(bundle);
                string log = RunLog.Read(appData.Path);
                Assert.Contains("AppName >> lanlano_app_acad2023__bundle", log);
                Assert.Contains("[AppDate]                               >>        " + new DateTime(2020, 1, 2), log);
                // No matching CAD installation is registered, so the registry check fails and the
                // run ends after one message, before any download list is logged.
                Assert.Contains("Es konnte keine Installation von" + Environment.NewLine + Environment.NewLine + "\tAutoCAD 2023", log);
                Assert.Contains("Registry Check return(False)", log);
                Assert.DoesNotContain("downloadList", log);
                Assert.Single(dialogs.Seen);
            }
        }

        [Fact]
        public void AnAutoCadFoundLetsTheRunInstallItsBundle()
        {
            // Registers a CAD release whose CurVer names a product instance, which the run needs
            // before it will install the bundle.
            using (new TestKey(Registry.CurrentUser, @"Software\Autodesk\AutoCAD\R24.2", "CurVer", "ACAD-6101:407"))
            using (TempDir app = new TempDir())
            using (TempDir appData = new TempDir())
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                // Both installers lie beside the program, so no download is needed; StandIn
                // records each one that is started.
                StandIn.Put(app.Path, "LanlaNo__Database.exe", "LanlaNo_App_ACAD2023__Bundle.exe");
                Go(appData, app.Path, "acad2023", "source_/tmp/nothing-here");
                // The database installer is expected to run before the bundle.
                Assert.Equal(new[] { "LanlaNo__Database.exe", "LanlaNo_App_ACAD2023__Bundle.exe" }, StandIn.Ran(app.Path));
                // The first dialog must carry the notice that the installation files are kept.
                Assert.Contains("Die Installationsdateien werden nicht gelöscht.", dialogs.Seen[0]);
            }
        }

        [Fact]
        public void AnInstalledProductSwitchesToItsUpdate()
        {
            // The product's own key exists, so a plain install request is expected to turn into an
            // update.
            using (new TestKey(Registry.CurrentUser, LanlaNo.Env.registry.ALVATOR2023()))
            using (TempDir app = new TempDir())
            using (TempDir appData = new TempDir())
            using (new Dialogs("OK"))
            {
                // Only the update pair is placed, and both files are expected to run in this
                // order.
                StandIn.Put(app.Path, "LanlaNo__Database_Update_Latest.exe", "LanlaNo_2023__Update_Bundle.exe");
                Go(appData, app.Path, "alvator2023");
                Assert.Equal(new[] { "LanlaNo__Database_Update_Latest.exe", "LanlaNo_2023__Update_Bundle.exe" }, StandIn.Ran(app.Path));
            }
        }

        [Fact]
        public void AnOldLanlaNo2022IsInstalledAnew()
        {
            using (new TestKey(Registry.CurrentUser, LanlaNo.Env.registry.ALVATOR2022()))
            using (new TestKey(Registry.CurrentUser, DefaultKey, "AlvaTorVersionALVATOR2022", "3.1.5.0"))
            using (TempDir app = new TempDir())
            using (TempDir appData = new TempDir())
            using (new Dialogs("OK"))
            {
                StandIn.Put(app.Path, "LanlaNo__Database.exe", "LanlaNo_2022__Installer.exe");
                string log = Go(appData, app.Path, "alvator2022");
                Assert.Contains("iAgInstalledVersion >> 9", log);
                Assert.Equal(new[] { "LanlaNo__Database.exe", "LanlaNo_2022__Installer.exe" }, StandIn.Ran(app.Path));
            }
        }

        [Fact]
        public void GetSkipsTheRegistryAndDownloadsTheUpdate()
        {
            using (TempDir app = new TempDir())
            using (TempDir appData = new TempDir())
            using (new Dialogs("Abbrechen|OK|Schließen"))
            {
                // --get stops the run once the download list is logged, so no install step appears
                // even with --update.
                string log = Go(appData, app.Path, "alvator2023", "--get", "--update");
                Assert.Contains("Return for Download ONLY...", log);
                Assert.Contains("downloadList        https://files.example/_de/Bc9KAQsLkrvAe3JX/LanlaNo__Database_Update_Latest.exe", log);
                Assert.Contains("downloadList        https://files.example/_de/IZgQShXyjhZTyLfm/LanlaNo_2023__Update_Bundle.exe", log);
                Assert.DoesNotContain("AlvaTorDownloadCore >> Install", log);
                RemoveDownloads("LanlaNo__Database_Update_Latest.exe", "LanlaNo_2023__Update_Bundle.exe");
            }
        }

        [Fact]
        public void OneLocalInstallerAloneIsNotUsedAndBothAreDownloaded()
        {
            using (TempDir app = new TempDir())
            using (TempDir appData = new TempDir())
            using (new Dialogs("Abbrechen|OK|Schließen"))
            {
                // Only the database installer is placed. The run does not use one local file
                // alone: both files go on the download list and nothing local is started.
                StandIn.Put(app.Path, "LanlaNo__Database.exe");
                string log = Go(appData, app.Path, "alvator2023");
                Assert.Contains("downloadList        https://files.example/_de/Bc9KAQsLkrvAe3JX/LanlaNo__Database.exe", log);
                Assert.Contains("downloadList        https://files.example/_de/IZgQShXyjhZTyLfm/LanlaNo_2023__Installer.exe", log);
                Assert.Empty(StandIn.Ran(app.Path));
                RemoveDownloads("LanlaNo__Database.exe", "LanlaNo_2023__Installer.exe");
            }
        }

        [Fact]
        public void TheRunLogHoldsEveryStepOfARunFromASourceFolder()
        {
            using (TempDir app = new TempDir())
            using (TempDir source = new TempDir())
            using (TempDir appData = new TempDir())
            using (new Dialogs("OK"))
            {
                // The installers lie in a separate folder rather than beside the program, so the
                // run can only find them through source_.
                StandIn.Put(source.Path, "LanlaNo__Database.exe", "LanlaNo_2023__Installer.exe");
                string log = Go(appData, app.Path, "alvator2023", "source_" + source.Path);
                // The log file name carries a timestamp down to milliseconds; only the first file
                // in the folder is checked, which relies on this APPDATA holding a single run.
                Assert.Matches(@"EasyInstall_\d{8}_\d\dh-\d\dm-\d\ds-\d{3}ms\.log", Directory.GetFiles(Path.Combine(appData.Path, "LanlaNo"))[0]);
                Assert.Contains("[UseLocalPath]                          >>        True", log);
                Assert.Contains("downloadList        " + source.Path, log);
                Assert.Contains("AlvaTorDownloadCore >> Install >> " + source.Path, log);
                Assert.Contains("AlvaTorDownloadCore >> Exit code >> 0", log);
                Assert.Equal(2, StandIn.Ran(source.Path).Length);
            }
        }
    }
}
