/*
 * Decides whether this run installs or updates, then builds a two-entry download list and hands it
 * to a download core that drives the dialogs. Go builds the parameter object from the arguments
 * and from the launching executable's name, folder and date. PlatformCheck then stores the
 * install-or-update choice on that object, which is why it must run before Run. Each list entry
 * starts as a bare file name and becomes either a local full path or an HTTPS URL.
 */
using LanlaNo.Env;
using LanlaNo.Installer;
using LanlaNo.Installer.Reg;
using LanlaNo.Locale.AlvaTorMgd;
using LanlaNo.Log;
using LanlaNo.path;
using LanlaNo.Reg;
using LanlaNo.Reg.Installer;
using LanlaNo.Version;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LanlaNo.Update
{
    public static class AlvaTorDownload
    {
        public static void Go(string[] args, string appLocation, DateTime appDate) {
            AlvaTorLog log = new AlvaTorLog(Environment.GetEnvironmentVariable("APPDATA") + "\\LanlaNo\\", "EasyInstall", "", true, false, false);
            AlvaTorLog.head(log, MethodBase.GetCurrentMethod().Name);
            // param is passed by ref through every later step, and each step reads or changes its
            // mode flags.
            AlvaTorDownloadParam param = new AlvaTorDownloadParam(args, Path.GetFileNameWithoutExtension(appLocation), AlvaTorPath.Path(Path.GetDirectoryName(appLocation)), appDate, ref log);
            // A false check ends the run here, so no download list is built and no dialog from the
            // core appears.
            if (!PlatformCheck(ref param, ref log)) return;
            Run(ref param, ref log);
            AlvaTorLog.Close(log);
        }

        static void Run(ref AlvaTorDownloadParam param, ref AlvaTorLog log) {
            AlvaTorLog.head(log, "AlvaTorDownload." + MethodBase.GetCurrentMethod().Name);
            List<string> downloadList = new List<string>();
            // The true-variant name comes first and the false-variant second. GetFileRouting
            // rewrites the entries in place, so this order is kept.
            downloadList.Add(update.GetFileName(ref param, true));
            downloadList.Add(update.GetFileName(ref param, false));
            GetFileRouting(ref param, downloadList);
            foreach (string i in downloadList) AlvaTorLog.w(log, string.Format("{0,-20}{1}", "downloadList", i));
            AlvaTorDownloadCore adcore = new AlvaTorDownloadCore(ref downloadList, ref param, ref log);
            DialogResult result = DialogResult.None;
            // && binds tighter than ||. With no URLs, the install dialog opens at once and no
            // other dialog is shown. Otherwise it needs three things: OK from the download dialog,
            // a run that is not download-only, and either no pre-install message or OK from that
            // dialog.
            if (!adcore.HasUrls() || DialogResult.OK == (result = adcore.ShowDownloadDialog(ref log)) && !param.GetDataFromRemoteSourceOnly && (!param.ShowInstallStartMessage || DialogResult.OK == (result = adcore.ShowPreInstallDialog()))) {
                adcore.ShowInstallDialog();
            }
            // The core's own log lines are copied after a blank separator line, but only when the
            // core kept any.
            if(adcore.InternalLog != null) {
                AlvaTorLog.w(log, string.Empty);
                foreach (string s in adcore.InternalLog) AlvaTorLog.w(log, string.Format("AlvaTorDownloadCore >> {0}", s));
            }
        }

        /// <summary>
        /// Scans AppPath, or ExtraSourcePath when UseLocalPath is set, for .exe files whose names
        /// match list entries, and replaces each match with its full path.
        /// </summary>
        static void GetFileRouting(ref AlvaTorDownloadParam param, List<string> downloadList) {
            string path = param.AppPath;
            if (param.UseLocalPath) path = param.ExtraSourcePath;
            string[] filePaths = Directory.GetFiles(path, "*.exe");
            int count = 0;
            foreach(string filePath in filePaths) {
                DateTime created = new FileInfo(filePath).CreationTime.Date;
                // Creation time is cut to its date, so any time of day on the matching day counts.
                // Without UseLocalPath, AppDate must equal that date exactly.
                if (param.UseLocalPath || DateTime.Compare(param.AppDate, created) == 0) {
                    // Each file replaces only the first entry with its name, and count rises once
                    // per replaced entry.
                    if (downloadList.Contains(Path.GetFileName(filePath))) {
                        for (int i = 0; i < downloadList.Count; i++) {
                            if (downloadList[i] == Path.GetFileName(filePath)) {
                                downloadList[i] = filePath;
                                count++;
                                break;
                            }
                        }
                    }
                    // The scan stops as soon as both names are resolved.
                    if (count == 2) break;
                }
            }
            // Fewer than two local matches sends both entries to the remote source. For example,
            // one match gives a count of 1, and both entries become URLs. Download-only runs do
            // the same whatever was found locally. Path.GetFileName strips any path already filled
            // in before the URL base is added.
            if (count != 2 || param.GetDataFromRemoteSourceOnly) {
                for (int i = 0; i < downloadList.Count; i++) {
                    string s = Path.GetFileName(downloadList[i]);
                    downloadList[i] = update.GetHttpsDownloadUrl(ref param, s) + s;
                }
            }
            // The replacement touches every entry, but only text that holds the exact segment
            // changes.
            if (param.DEV) for (int i = 0; i < downloadList.Count; i++) downloadList[i] = downloadList[i].Replace("/_de/", "/_dev/");
        }

        /// <summary>
        /// Download-only runs skip the registry and pick update or install from DoUpdate alone.
        /// Other runs read the target platform keys and branch on Acad.
        /// </summary>
        static bool PlatformCheck(ref AlvaTorDownloadParam param, ref AlvaTorLog log) {
            AlvaTorLog.head(log, "AlvaTorDownload." + MethodBase.GetCurrentMethod().Name);
            bool ret = false;
            if (param.GetDataFromRemoteSourceOnly) {
                if (param.DoUpdate) {
                    param.SetUpdate(); AlvaTorLog.w(log, "SetUpdate");
                }
                else {
                    param.SetInstall(); AlvaTorLog.w(log, "SetInstall");
                }
                AlvaTorLog.w(log, "Return for Download ONLY...");
                return true;
            }
            try {
                AlvaTorRegistry DesktopAppRegistry = new AlvaTorRegistry();
                List<string> targetList = DesktopAppRegistry.ReadTargetPlatformKeys(ref log);
                if (param.Acad) ret = CheckAppProduct(ref param, ref targetList, ref log);
                else ret = CheckOemProduct(ref param, ref targetList, ref log);
                AlvaTorLog.w(log, string.Format("Registry Check return({0})", ret));
            }
            catch (Exception ex) {
                AlvaTorLog.w(log, ex.Message, true, true);
                AlvaTorLog.w(log, ex.Source, true, true);
            }
            return ret;
        }

        /// <summary>
        /// Fails, with a warning, when no registry target contains the product name. Otherwise it
        /// sets install, then switches to update when an installer path also contains the name and
        /// DoInstall is not set. It returns true on every path that reaches a target.
        /// </summary>
        static bool CheckAppProduct(ref AlvaTorDownloadParam param, ref List<string> targetList, ref AlvaTorLog log) {
            AlvaTorLog.head(log, MethodBase.GetCurrentMethod().Name);
            if (targetList == null) {
                return AcadTargetMissing(ref param, ref log);
            }
            else {
                string prod = update.ProductName(ref param);
                AlvaTorLog.w(log, "ProductName(" + prod + ")");
                // string.Contains is a case-sensitive substring test, so the first key that holds
                // the product name anywhere is taken.
                string target = targetList.Where(x => x.Contains(prod)).FirstOrDefault();
                AlvaTorLog.w(log, "Target(" + target + ")");
                if (target == null) {
                    return AcadTargetMissing(ref param, ref log);
                }
                else {
                    param.SetInstall();
                    AlvaTorLog.w(log, ">> SetInstall >> Get AlvaTorInstallerPaths()");
                    AlvaTorInstallerPaths paths = new AlvaTorInstallerPaths(log);
                    string strInstall = null;
                    if (paths != null && paths.AppPathList.Count != 0) {
                        AlvaTorLog.w(log, ">> paths.AppPathList.Count(" + paths.AppPathList.Count.ToString() + ")");
                        strInstall = paths.AppPathList.Where(x => x.Contains(prod)).FirstOrDefault();
                        AlvaTorLog.w(log, "strInstall(" + strInstall + ")");
                    }
                    if (strInstall != null) {
                        // With DoInstall set, the install mode set above is kept.
                        if (param.DoInstall) { }
                        else { param.SetUpdate(); AlvaTorLog.w(log, ">> SetUpdate"); }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the message from three L.l entries and update.AcadName, joined with
        /// AlvaTorEnv.tab and lff. It shows the message in a modal box, then returns false so the
        /// caller stops.
        /// </summary>
        static bool AcadTargetMissing(ref AlvaTorDownloadParam param, ref AlvaTorLog log) {
            string missing = L.l(Cmd.AlvaTorDownload, 1) + AlvaTorEnv.tab + update.AcadName(ref param) + AlvaTorEnv.lff + L.l(Cmd.AlvaTorDownload, 2) + L.l(Cmd.AlvaTorDownload, 3);
            AlvaTorLog.w(log, missing);
            MessageBox.Show(missing, AlvaTorEnv.AlvaTor, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// Never fails. Install is the default, and a null key list keeps it. A matching key
        /// switches to update unless DoInstall is set, and ALVATOR2022 may then set install again.
        /// </summary>
        static bool CheckOemProduct(ref AlvaTorDownloadParam param, ref List<string> targetList, ref AlvaTorLog log) {
            AlvaTorLog.head(log, MethodBase.GetCurrentMethod().Name);
            param.SetInstall();
            AlvaTorLog.w(log, ">> SetInstall");
            if (targetList == null) return true;
            string prod = update.ProductName(ref param);
            AlvaTorLog.w(log, prod);
            if (targetList.Where(x => x.Contains(prod)).FirstOrDefault() != null) {
                if (!param.DoInstall) { param.SetUpdate(); AlvaTorLog.w(log, ">> SetUpdate"); }
                ALVATOR2022(ref param, prod, ref log);
            }
            return true;
        }

        static void ALVATOR2022(ref AlvaTorDownloadParam param, string prod, ref AlvaTorLog log) {
            // Applies only to the exact product name "ALVATOR2022"; any other product returns
            // immediately.
            if(prod != "ALVATOR2022") return;
            AlvaTorLog.head(log, MethodBase.GetCurrentMethod().Name);
            // The version string read from the registry is turned into one integer before the
            // comparison below.
            int iAgInstalledVersion = AlvaTorVersion.AggregatedVersionNumber(AlvaTorReg.ReadAlvaTorVersion("ALVATOR2022"));
            AlvaTorLog.w(log, string.Format("iAgInstalledVersion >> {0}", iAgInstalledVersion.ToString()));
            // For ALVATOR2022, an installed aggregated version of 31 or lower forces a full install
            // even when update was chosen above.
            if (iAgInstalledVersion <= 31) {
                param.SetInstall();
                AlvaTorLog.w(log, ">> SetInstall");
            }
        }
    }
}
