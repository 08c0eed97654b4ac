/*
 * Turns a launcher's name or its argument array into a set of install and update options. The
 * constructor lowercases the name and path, then picks one of two parsers: one reads flags from
 * the underscore-separated parts of the name, the other from the argument strings. Both parsers
 * write into the same properties. When no version was supplied, the constructor then fills in the
 * running version and decides whether to show a start message. It logs every parsed value last, so
 * the log shows the final state.
 */
using System;
using System.Linq;
using LanlaNo.Version;
using LanlaNo.path;
using LanlaNo.Log;
using System.IO;
using System.Reflection;


namespace LanlaNo.Update
{
  public  class AlvaTorDownloadParam
    {
        /// <summary>
        /// Holds the lowercased name, and the name parser reads this copy, so tokens match whatever
        /// their original casing.
        /// </summary>
        public string AppName { get; set; } = string.Empty;
        public string AppPath { get; set; } = string.Empty;
        public DateTime AppDate { get; set; }

        public bool Install { get; set; }

        public bool Update { get; set; }
        public bool GetDataFromRemoteSourceOnly { get; set; }


        /// <summary>
        /// Set only by an "update" token or argument, separately from Update, which only SetUpdate
        /// changes.
        /// </summary>
        public bool DoUpdate { get; set; }

        public bool DoInstall { get; set; }

        public string Product { get; set; } = string.Empty;

        public bool Edu { get; set; }

        public bool Trl { get; set; }

        public bool English { get; set; }

        public bool Silent { get; set; }

        public string ExtraSourcePath { get; set; } = string.Empty;

        /// <summary>
        /// An empty value means no version was given; the constructor then replaces it with the
        /// running version.
        /// </summary>
        public string NewVersion { get; set; } = string.Empty;

        public bool Acad { get; set; }

        public bool UseLocalPath { get; set; }

        /// <summary>
        /// Set by the constructor only when no version was given and the run is neither silent nor
        /// local.
        /// </summary>
        public bool ShowInstallStartMessage { get; set; }

        public bool DEV { get; set; }

        /// <summary>
        /// Writes one aligned line per property: the label is padded to 40 characters, then
        /// "&amp;gt;&amp;gt;" is padded to 10, then the value. A null log skips all output.
        /// </summary>
        private void LogProperties(ref AlvaTorLog log)
        {
            if (log == null) return;

            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[AppName]", ">>", AppName), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[AppPath]", ">>", AppPath), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[AppDate]", ">>", AppDate), false, false);

            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[Install]", ">>", Install), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[Update]", ">>", Update), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[GetDataFromRemoteSourceOnly]", ">>", GetDataFromRemoteSourceOnly), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[DoUpdate]", ">>", DoUpdate), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[DoInstall]", ">>", DoInstall), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[Product]", ">>", Product), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[Edu]", ">>", Edu), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[Trl]", ">>", Trl), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[Silent]", ">>", Silent), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[ExtraSourcePath]", ">>", ExtraSourcePath), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[NewVersion]", ">>", NewVersion), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[Acad]", ">>", Acad), false, false);
            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[UseLocalPath]", ">>", UseLocalPath), false, false);

            Log.AlvaTorLog.w(log, string.Format("{0,-40}{1, -10}{2}", "[ShowInstallStartMessage]", ">>", ShowInstallStartMessage), false, false);
        }

        /// <summary>
        /// Makes Install and Update mutually exclusive; the constructor calls neither this method
        /// nor SetUpdate.
        /// </summary>
        public void SetInstall()
        {
            this.Install = true;
            this.Update = false;
        }

        public void SetUpdate()
        {
            this.Install = false;
            this.Update = true;
        }
        /// <summary>
        /// The log is passed by reference and handed on to both parsers and to LogProperties.
        /// </summary>
        public AlvaTorDownloadParam(string[] args, string appName, string appPath, DateTime appDate, ref LanlaNo.Log.AlvaTorLog log)
        {
            AlvaTorLog.head(log, "AlvaTorDownloadParam" + MethodBase.GetCurrentMethod().Name);
            this.AppName = appName.ToLower();
            this.AppPath = appPath.ToLower();
            this.AppDate = appDate;

            AlvaTorLog.w(log, string.Format("AppName >> {0}", this.AppName), false, false);
            AlvaTorLog.w(log, string.Format("AppPath >> {0}", this.AppPath), false, false);

            // This compares the appName parameter as passed, not the lowered AppName, so only the
            // exact casing "RenreLio" reads the argument array. Any other name is parsed from
            // its underscore-separated parts.
            if (appName != "RenreLio")
            {
                GetArgumentsFromAppName(args, ref log);
            }
            else
            {
                GetArgumentsFromStringArray(args, ref log);
            }

            // A "newversion_" argument leaves this non-empty, which also keeps
            // ShowInstallStartMessage false.
            if (this.NewVersion == string.Empty)
            {
                this.NewVersion = AlvaTorVersion.asGetThisAlvaTorFullVersion();

                if (Silent == false && UseLocalPath == false)
                {
                    this.ShowInstallStartMessage = true;
                }
            }
            // Runs after parsing and defaulting, so the logged values are the final ones.
            LogProperties(ref log);
        }

        /// <summary>
        /// Only the lowercased AppName is read here. The parts come from splitting on '_', so
        /// "lanlano_2020en_silent" gives ["lanlano", "2020en", "silent"].
        /// </summary>
        private  void GetArgumentsFromAppName(string[] args, ref AlvaTorLog log)
        {
            AlvaTorLog.head(log, MethodBase.GetCurrentMethod().Name);
            string[] appNameParts = this.AppName.Split('_');

            // Substring match anywhere in the name. The product is then the third part, e.g.
            // "x_acad2021_acad2021edu" gives "acad2021edu".
            if (this.AppName.Contains("acad2017") || 
                this.AppName.Contains("acad2018") || 
                this.AppName.Contains("acad2019") || 
                this.AppName.Contains("acad2020") ||
                this.AppName.Contains("acad2021") ||
                this.AppName.Contains("acad2022") ||
                this.AppName.Contains("acad2023") ||
                this.AppName.Contains("acad2024"))
            {
               this.Acad = true;
                this.Product = appNameParts[2].ToLower();
            }
            else if (this.AppName.StartsWith("lanlano_20"))
            {
                // For "lanlano_2020en_silent" the second part gives "alvator2020en", and the "en"
                // ending sets English.
                this.Product = "alvator" + appNameParts[1];
                // English can be set only by this "lanlano_20" branch. The host-version branch
                // never sets it.
                if (this.Product.EndsWith("en"))
                { this.English = true; }
            }

            // Checked after the product branches, so an "education" or "trial" name overrides the
            // product chosen above. It appends "en" only when that branch set English.
            if (this.AppName.Contains("education"))
            {
                this.Edu = true;
                this.Product = "austedu";
                if (this.English) this.Product += "en";
            }
            else if (this.AppName.Contains("trial"))
            {
                this.Trl = true;
                this.Product = "austtrl";
                if (this.English) this.Product += "en";
            }

            // Every part is compared exactly against the long and one-letter forms. Unmatched
            // parts are only logged, and repeated flags just set the same property again.
            for (int i = 0; i < appNameParts.Length; i++)
            {
                AlvaTorLog.w(log, string.Format("({0}) Split >> {1}", i, appNameParts[i]), false, false);

                if (appNameParts[i] == "silent" ||
                    appNameParts[i] == "s")
                {
                    Silent = true;
                }
                else if (appNameParts[i] == "update" ||
                    appNameParts[i] == "u")
                {
                    DoUpdate = true;
                }
                else if (appNameParts[i] == "install" ||
                    appNameParts[i] == "i")
                {
                    DoInstall = true;
                }
                else if (appNameParts[i] == "local" ||
                    appNameParts[i] == "l")
                {
                    UseLocalPath = true;
                }
                else if (appNameParts[i] == "get" ||
                    appNameParts[i] == "g")
                {
                    GetDataFromRemoteSourceOnly = true;
                }
                
            }

        }

        /// <summary>
        /// Each argument is lowercased and matched in the order of the checks below. The first
        /// match wins, so an argument sets at most one option group.
        /// </summary>
        private  void GetArgumentsFromStringArray(string[] args, ref AlvaTorLog log)
        {
            AlvaTorLog.head(log, MethodBase.GetCurrentMethod().Name);

            for (int i = 0; i < args.Length; i++)
            {
                string argument = args[i].ToLower();
                AlvaTorLog.w(log, string.Format("({0}) Argument >> {1}", i, argument), false, false);

                // The get and update switches take a "--" prefix, but install and silent are
                // matched as bare words.
                if (argument == "--get" || argument == "--g")
                {
                    GetDataFromRemoteSourceOnly = true;
                }
                else if (argument == "--update" || argument == "--u")
                {
                    DoUpdate = true;
                }
                else if (argument == "install" || argument == "i")
                {
                    DoInstall = true;
                }

                else if (argument.StartsWith("acad2017") ||
                         argument.StartsWith("acad2018") ||
                         argument.StartsWith("acad2019") ||
                         argument.StartsWith("acad2020") ||
                         argument.StartsWith("acad2021") ||
                         argument.StartsWith("acad2022") ||
                         argument.StartsWith("acad2023") ||
                         argument.StartsWith("acad2024"))
                {

                    Acad = true;
                    if (argument.Contains("edu"))
                    {
                        Edu = true;
                    }
                    else if (argument.Contains("trl"))
                    {
                        Trl = true;
                    }

                    if (Edu || Trl)
                    {
                        // The first 8 characters are the host and year, so "acad2019edu" becomes
                        // product "acad2019" with Edu set.
                        this.Product = argument.Substring(0, 8);
                    }
                    else
                    {
                        this.Product = argument;
                    }
                }

                else if (argument.StartsWith("alvator2018") ||
                         argument.StartsWith("alvator2019") ||
                         argument.StartsWith("alvator2020") ||
                         argument.StartsWith("alvator2021") ||
                         argument.StartsWith("alvator2022") ||
                         argument.StartsWith("alvator2023") ||
                         argument.StartsWith("alvator2024") ||
                         argument.StartsWith("austedu") ||
                         argument.StartsWith("austtrl"))
                {
                    this.Product = argument;
                    if (argument.StartsWith("austedu"))
                    {
                        Edu = true;
                    }
                    else if (argument.StartsWith("austtrl"))
                    {
                        Trl = true;
                    }

                }
                else if (argument == "silent")
                {
                    Silent = true;
                }
                else if (argument.StartsWith("source"))
                {
                    string[] sources = argument.Split('_');
                    if (sources.Length > 1)
                    {
                        this.ExtraSourcePath = AlvaTorPath.Path(sources[1]);
                        this.ExtraSourcePath = this.ExtraSourcePath.Replace('?', ' ');
                    }
                    if (sources.Length <= 1)
                    {
                        this.ExtraSourcePath = AlvaTorPath.Path(AppDomain.CurrentDomain.BaseDirectory);
                    }

                    // Local use is switched on only if the directory exists. Otherwise
                    // ExtraSourcePath keeps its value but UseLocalPath stays false.
                    if (Directory.Exists(ExtraSourcePath))
                    {
                        UseLocalPath = true;
                    }
                }
                else if (argument.StartsWith("newversion_"))
                {
                    // Takes the second part as given, e.g. "newversion_1.2.3" gives "1.2.3". A
                    // bare "newversion_" yields an empty part, so the constructor still fills in
                    // the running version.
                    string[] newVersions = argument.Split('_');
                    if (newVersions.Length > 1)
                    {

                        this.NewVersion = newVersions[1];
                    }
                }
            }
        }

       
    }
}
