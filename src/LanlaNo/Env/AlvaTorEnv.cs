/*
 * Collects the fixed strings the program builds on: product name pieces, punctuation and
 * line-break tokens, file extensions, installer base names, install folders, registry sub-key
 * paths, and download folder URLs and file names. Most members are get-only properties that return
 * a literal or join other members, so each value is rebuilt on every read. A few read the clock,
 * the version lookup or L.l at that moment. The update class ties the rest together: GetFileName
 * picks a bundle or installer name from the flags and the Product key of an AlvaTorDownloadParam,
 * GetHttpsDownloadUrl picks the folder URL for that file, and WindowTitle composes a caption.
 * ProductName turns the lower-case key into the upper-case form that matches the method names in
 * oem and registry.
 */
using LanlaNo.Locale.AlvaTorMgd;
using LanlaNo.Update;
using LanlaNo.Version;
using System;
using System.Text;

namespace LanlaNo.Env
{
    /// <summary>
    /// Every member except empty is a get-only property evaluated on each read. Most return
    /// literals, while AlvaTorDate, the three version members and Copy1 to Copy4 depend on the
    /// clock, the version lookup or L.l at the moment of the call.
    /// </summary>
    public static class AlvaTorEnv
    {
        /// <summary>
        /// The leading space is part of the value. sAlvaTor + dev gives " LanlaNo Development",
        /// which is meant to follow other text directly.
        /// </summary>
        public static string sAlvaTor { get { return " LanlaNo"; } }
        /// <summary>
        /// The trailing space lets this precede further text directly, the mirror of sAlvaTor's
        /// leading space; AlvaTor has neither, so callers pick the form that fits the text around
        /// it.
        /// </summary>
        public static string AuSts { get { return "LanlaNo "; } }
        public static string AlvaTor { get { return "LanlaNo"; } }
        public static string dev { get { return " Development"; } }
        /// <summary>
        /// AlvaTorDev and AlvaTorUi join sAlvaTor with a suffix that itself begins with a space, so
        /// the result starts with one space and has exactly one space before the suffix word.
        /// </summary>
        public static string AlvaTorDev { get { return sAlvaTor + dev; } }
        public static string ui { get { return " User Interface"; } }
        public static string AlvaTorUi { get { return sAlvaTor + ui; } }
        public static string AlvaTorGmbH { get { return "LanlaNo GmbH"; } }
        public static string AlvaTorWWW { get { return "www.vendor.example"; } }
        /// <summary>
        /// The year is read from the local clock on every access, so this text changes when the
        /// year turns and is not fixed at startup.
        /// </summary>
        public static string AlvaTorDate { get { return "© 2007-" + System.DateTime.Now.Year.ToString(); } }
        /// <summary>
        /// Joins "Version", the single space from s and the full version string; AlvaTorFullVersion
        /// returns that same version string without the prefix.
        /// </summary>
        public static string AlvaTorVersion { get { return "Version" + s + LanlaNo.Version.AlvaTorVersion.asGetThisAlvaTorFullVersion(); } }
        public static string AlvaTorFullVersion { get { return LanlaNo.Version.AlvaTorVersion.asGetThisAlvaTorFullVersion(); } }
        /// <summary>
        /// Prefixes the short version with "R"; the short and full forms come from two separate
        /// calls on LanlaNo.Version.AlvaTorVersion.
        /// </summary>
        public static string AlvaTorRVersion { get { return "R" + LanlaNo.Version.AlvaTorVersion.asGetThisAlvaTorShortVersion(); } }
        /// <summary>
        /// The edition suffixes from AlvaTor10 to AlvaTor80 each start with a space, so they can be
        /// appended to a product name without adding a separator.
        /// </summary>
        public static string AlvaTor10 { get { return " Starter"; } }
        public static string AlvaTor20 { get { return " Lighting"; } }
        public static string AlvaTor21 { get { return " Audio"; } }
        public static string AlvaTor22 { get { return " Video"; } }
        public static string AlvaTor23 { get { return " Staging"; } }
        public static string AlvaTor24 { get { return " Trussing"; } }
        public static string AlvaTor26 { get { return " Rigging"; } }
        public static string AlvaTor40 { get { return " Fairground"; } }
        public static string AlvaTor80 { get { return " Analysis"; } }
        /// <summary>
        /// Single-character tokens follow; s_char is the char form of s for calls that take a char
        /// rather than a string, such as splitting or padding.
        /// </summary>
        public static string s { get { return " "; } }
        public static char s_char { get { return ' '; } }
        public static string p { get { return "."; } }
        public static string u { get { return "_"; } }
        public static string m { get { return "-"; } }
        /// <summary>
        /// mm wraps the hyphen in spaces, while m is the bare hyphen.
        /// </summary>
        public static string mm { get { return " - "; } }
        public static string sc { get { return ";"; } }
        public static string c { get { return ":"; } }
        public static string r { get { return "#"; } }
        /// <summary>
        /// lf, lff and lfff use Environment.NewLine, so the break depends on the platform, "\r\n"
        /// on Windows; the doubled and tripled forms repeat it.
        /// </summary>
        public static string lf { get { return System.Environment.NewLine; } }
        public static string lff { get { return System.Environment.NewLine + System.Environment.NewLine; } }
        public static string lfff { get { return System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine; } }
        /// <summary>
        /// Unlike its neighbours this is a static readonly field, set once when the class is
        /// initialized, not a property.
        /// </summary>
        public static readonly string empty = "";
        public static string sl { get { return "/"; } }
        public static string dsl { get { return "//"; } }
        /// <summary>
        /// The literal is escaped and holds one backslash; update.ProgrammDataRenreLio uses it to
        /// join path parts.
        /// </summary>
        public static string bs { get { return "\\"; } }
        public static string q { get { return "\""; } }
        public static string qm { get { return "?"; } }
        public static string ex { get { return "!"; } }
        public static string bl { get { return "["; } }
        public static string br { get { return "]"; } }
        public static string tab { get { return "\t"; } }
        /// <summary>
        /// Each extension includes its leading dot, so it can be appended to a base name as it is.
        /// </summary>
        public static string dwg { get { return ".dwg"; } }
        public static string cuix { get { return ".cuix"; } }
        public static string exe { get { return ".exe"; } }
        /// <summary>
        /// Copy1 to Copy4 call L.l with the section "AlvaTorEnv" and indices 1 to 4 on every read;
        /// nothing is cached here.
        /// </summary>
        public static string Copy1 { get { return L.l("AlvaTorEnv", 1, null); } }
        public static string Copy2 { get { return L.l("AlvaTorEnv", 2, null); } }
        public static string Copy3 { get { return L.l("AlvaTorEnv", 3, null); } }
        public static string Copy4 { get { return L.l("AlvaTorEnv", 4, null); } }
    }

    /// <summary>
    /// Installer base names without an extension; update appends ".exe" to them for its ...Exe
    /// members, so renaming one here also changes the file name that GetFileName returns for that
    /// product.
    /// </summary>
    public static class install
    {
        public static string AlvaTor2018 { get { return "LanlaNo_2018__Installer"; } }
        public static string AlvaTor2019 { get { return "LanlaNo_2019__Installer"; } }
        public static string AlvaTor2020 { get { return "LanlaNo_2020__Installer"; } }
        public static string AlvaTor2021 { get { return "LanlaNo_2021__Installer"; } }
        public static string AlvaTor2022 { get { return "LanlaNo_2022__Installer"; } }
        public static string AlvaTor2022EN { get { return "LanlaNo_2022EN__Installer"; } }
        public static string AlvaTor2023 { get { return "LanlaNo_2023__Installer"; } }
        public static string AlvaTor2023EN { get { return "LanlaNo_2023EN__Installer"; } }
        public static string AlvaTor2024 { get { return "LanlaNo_2024__Installer"; } }
        public static string AlvaTor2024EN { get { return "LanlaNo_2024EN__Installer"; } }
        /// <summary>
        /// The Education and Trial names carry the 2023 release in them, matching the year that
        /// ProductName appends to the bare "austedu" and "austtrl" keys.
        /// </summary>
        public static string AlvaTorEdu { get { return "LanlaNo_2023_Education_Installer"; } }
        public static string AlvaTorEduEN { get { return "LanlaNo_2023EN_Education_Installer"; } }
        public static string AlvaTorTrl { get { return "LanlaNo_2023_Trial_Installer"; } }
        public static string AlvaTorTrlEN { get { return "LanlaNo_2023EN_Trial_Installer"; } }
        /// <summary>
        /// The values are set explicitly from 0 to 4, so each member keeps its number if members
        /// are reordered or inserted, which matters wherever the value is stored or cast to int.
        /// </summary>
        public enum DevType
        {
            eDeployment = 0,
            eRELEASE = 1,
            eXRELEASE = 2,
            eXTRIAL = 3,
            eXEDU = 4
        }
    }

    /// <summary>
    /// Each method returns a fixed absolute install folder that ends with a backslash, so a file
    /// name can be appended directly. The method names match the keys ProductName builds, such as
    /// ALVATOR2023 or AUSTEDU2023EN, but no method in this file dispatches on them.
    /// </summary>
    public static class oem
    {
        // 2018
        public static string ALVATOR2018()
        {
            // The drive and the Program Files folder are part of the literal and are not read from
            // Environment.GetFolderPath.
            return "C:\\Program Files\\LanlaNo\\LanlaNo 2018\\";
        }
        // 2019
        public static string ALVATOR2019()
        {
            return "C:\\Program Files\\LanlaNo\\LanlaNo 2019\\";
        }
        // 2020
        public static string ALVATOR2020()
        {
            return "C:\\Program Files\\LanlaNo\\LanlaNo 2020\\";
        }
        // 2021
        public static string ALVATOR2021()
        {
            return "C:\\Program Files\\LanlaNo\\LanlaNo 2021\\";
        }
        // 2022
        public static string ALVATOR2022()
        {
            return "C:\\Program Files\\LanlaNo\\LanlaNo 2022\\";
        }
        /// <summary>
        /// The English variant has its own folder, so the default and English installs of the same
        /// year get separate paths.
        /// </summary>
        public static string ALVATOR2022EN()
        {
            return "C:\\Program Files\\LanlaNo\\LanlaNo 2022 English\\";
        }
        // 2023
        public static string ALVATOR2023()
        {
            return "C:\\Program Files\\LanlaNo\\LanlaNo 2023\\";
        }
        /// <summary>
        /// Education and Trial follow the same pattern, with the edition word after the year and
        /// English, where present, after the edition.
        /// </summary>
        public static string AUSTEDU2023()
        {
            return "C:\\Program Files\\LanlaNo\\LanlaNo 2023 Education\\";
        }
        public static string AUSTTRL2023()
        {
            return "C:\\Program Files\\LanlaNo\\LanlaNo 2023 Trial\\";
        }
        public static string ALVATOR2023EN()
        {
            return "C:\\Program Files\\LanlaNo\\LanlaNo 2023 English\\";
        }
        public static string AUSTEDU2023EN()
        {
            return "C:\\Program Files\\LanlaNo\\LanlaNo 2023 Education English\\";
        }
        public static string AUSTTRL2023EN()
        {
            return "C:\\Program Files\\LanlaNo\\LanlaNo 2023 Trial English\\";
        }
        public static string AUSTV2023()
        {
            return "C:\\Program Files\\LanlaNo\\LanlaNo 2023 Vbeta\\";
        }
    }
    /// <summary>
    /// Sub-key paths that start at "Software" with no hive prefix, so the caller chooses the root
    /// key when opening them. Each path has a common base, one release segment per year ("R22" for
    /// 2018 up to "R28" for 2024) and a product segment.
    /// </summary>
    public static class registry
    {
        // 2018
        public static string ALVATOR2018()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R22"
                + "\\AlvaTor-1001:407";
        }
        // 2019
        public static string ALVATOR2019()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R23"
                + "\\AlvaTor-2001:407";
        }
        // 2020
        public static string ALVATOR2020()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R24"
                + "\\AlvaTor-3001:407";
        }
        // 2021
        public static string ALVATOR2021()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R25"
                + "\\AlvaTor-4101:407";
        }
        // 2022
        public static string ALVATOR2022()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R26"
                + "\\AlvaTor-5101:407";
        }
        /// <summary>
        /// ALVATOR2022 and ALVATOR2022EN share "\R26" and "AlvaTor-5101" and differ only in the
        /// digits after the colon; the later years keep that pairing.
        /// </summary>
        public static string ALVATOR2022EN()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R26"
                + "\\AlvaTor-5101:409";
        }
        // 2023
        public static string ALVATOR2023()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R27"
                + "\\AlvaTor-6101:407";
        }
        /// <summary>
        /// Education and Trial paths put AUSTEDU or AUSTTRL in place of AlvaTor but keep the year's
        /// release segment and the number before the colon.
        /// </summary>
        public static string AUSTEDU2023()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R27"
                + "\\AUSTEDU-6101:407";
        }
        public static string AUSTTRL2023()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R27"
                + "\\AUSTTRL-6101:407";
        }
        public static string ALVATOR2023EN()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R27"
                + "\\AlvaTor-6101:409";
        }
        public static string AUSTEDU2023EN()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R27"
                + "\\AUSTEDU-6101:409";
        }
        public static string AUSTTRL2023EN()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R27"
                + "\\AUSTTRL-6101:409";

        }
        public static string AUSTV2023()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R27"
                + "\\AUSTV-6101:407";
        }
        // 2024
        public static string ALVATOR2024()
        {
            // The 2024 entries repeat the 2023 set under "\R28", with 7101 in place of 6101.
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R28"
                + "\\AlvaTor-7101:407";
        }
        public static string AUSTEDU2024()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R28"
                + "\\AUSTEDU-7101:407";
        }
        public static string AUSTTRL2024()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R28"
                + "\\AUSTTRL-7101:407";
        }
        public static string ALVATOR2024EN()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R28"
                + "\\AlvaTor-7101:409";
        }
        public static string AUSTEDU2024EN()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R28"
                + "\\AUSTEDU-7101:409";
        }
        public static string AUSTTRL2024EN()
        {
            return "Software\\LanlaNo\\LanlaNo"
                + "\\R28"
                + "\\AUSTTRL-7101:409";
        }
    }
    /// <summary>
    /// The download side: base folder URLs that end with "/", and the file names that go in them.
    /// GetHttpsDownloadUrl and GetFileName each pick one of these from the same
    /// AlvaTorDownloadParam, while AcadName, AlvaTorName, ProductName and WindowTitle derive names
    /// and text from its Product key.
    /// </summary>
    public static class update
    {
        #region Batch directory
        /// <summary>
        /// A fixed absolute path on drive D:, unlike ProgrammDataRenreLio, which is resolved on
        /// each read.
        /// </summary>
        public static string BatchSourceRenreLio { get { return "D:\\DEV\\_AlvaTorMgd\\AlvaTorMgd\\RenreLio\\"; } }
        /// <summary>
        /// Built from the common application data folder, the AlvaTor name and Cmd.RenreLio, with
        /// bs between the parts and a trailing bs so a file name can be appended.
        /// </summary>
        public static string ProgrammDataRenreLio { get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                                                    + AlvaTorEnv.bs + AlvaTorEnv.AlvaTor 
                                                                    + AlvaTorEnv.bs + Cmd.RenreLio 
                                                                    + AlvaTorEnv.bs; } }
        #endregion Batch directory
        #region URL
        // RenreLio DB xml
        public static string RenreLioXml { get { return "http://files.example/_version/RenreLio.xml"; } }
        /// <summary>
        /// The Dev variants sit in the same folder as the regular ones and differ only by "Dev" in
        /// the file name.
        /// </summary>
        public static string RenreLioDevXml { get { return "http://files.example/_version/RenreLioDev.xml"; } }
        public static string RenreLioDbXmlSource { get { return "http://files.example/_version/RenreLio.db.xml"; } }
        public static string RenreLioDevDbXmlSource { get { return "http://files.example/_version/RenreLioDev.db.xml"; } }
        /// <summary>
        /// The targets are full literal paths and are not built from ProgrammDataRenreLio, so they
        /// do not follow the common application data folder if it lies elsewhere.
        /// </summary>
        public static string RenreLioDbXmlTarget { get { return "C:\\ProgramData\\LanlaNo\\RenreLio\\RenreLio.db.xml"; } }
        public static string RenreLioDevDbXmlTarget { get { return "C:\\ProgramData\\LanlaNo\\RenreLio\\RenreLioDev.db.xml"; } }
        // Dev
        public static string AlvaTorDevAgb { get { return "https://files.example/_get/agb_lanlano_gmbh.pdf"; } }
        public static string AlvaTorDevBeispiel { get { return "https://files.example/_get/LanlaNo_Training_Beispiele.zip"; } }
        // Acad
        public static string AcadUrl { get { return "https://files.example/_de/AFvYbbBty3sw6QZF/";  } } // only https
        /// <summary>
        /// Acad bundles share AcadUrl and differ only by the year in the name; their Edu and Trl
        /// counterparts below use EduUrl and TrlUrl instead.
        /// </summary>
        public static string Acad2017 { get { return "LanlaNo_App_ACAD2017__Bundle.exe"; } }
        public static string Acad2018 { get { return "LanlaNo_App_ACAD2018__Bundle.exe"; } }
        public static string Acad2019 { get { return "LanlaNo_App_ACAD2019__Bundle.exe"; } }
        public static string Acad2020 { get { return "LanlaNo_App_ACAD2020__Bundle.exe"; } }
        public static string Acad2021 { get { return "LanlaNo_App_ACAD2021__Bundle.exe"; } }
        public static string Acad2022 { get { return "LanlaNo_App_ACAD2022__Bundle.exe"; } }
        public static string Acad2023 { get { return "LanlaNo_App_ACAD2023__Bundle.exe"; } }
        public static string Acad2024 { get { return "LanlaNo_App_ACAD2024__Bundle.exe"; } }
        // Database
        public static string AlvaTorDbUrl { get { return "https://files.example/_de/Bc9KAQsLkrvAe3JX/"; } }        // only https
        /// <summary>
        /// Both database names contain "Database", which GetHttpsDownloadUrl detects
        /// case-insensitively to route them to AlvaTorDbUrl.
        /// </summary>
        public static string AlvaTorDb { get { return "LanlaNo__Database.exe"; } }
        public static string AlvaTorDbLatest { get { return "LanlaNo__Database_Update_Latest.exe"; } }
        // AlvaTor 2018
        public static string AlvaTor2018Url { get { return "https://files.example/_de/DrZXnJgM6zABR4uy/"; } }  // only https
        /// <summary>
        /// Derived from the installer base name, so this stays in step with install.AlvaTor2018.
        /// The result is "LanlaNo_2018__Installer.exe".
        /// </summary>
        public static string AlvaTor2018Exe { get { return install.AlvaTor2018 + ".exe"; } }
        /// <summary>
        /// Update bundles have their own literal names, unlike the ...Exe members, which derive
        /// from install.
        /// </summary>
        public static string AlvaTor2018Update { get { return "LanlaNo_2018__Update_Bundle.exe"; } }
        // AlvaTor 2019
        public static string AlvaTor2019Url { get { return "https://files.example/_de/ETmaKNnXSua6dLua/"; } }  // only https
        public static string AlvaTor2019Exe { get { return install.AlvaTor2019 + ".exe"; } }
        public static string AlvaTor2019Update { get { return "LanlaNo_2019__Update_Bundle.exe"; } }
        // AlvaTor 2020
        public static string AlvaTor2020Url { get { return "https://files.example/_de/FaWwtdbWxn3vePbr/"; } }  // only https
        public static string AlvaTor2020Exe { get { return install.AlvaTor2020 + ".exe"; } }
        public static string AlvaTor2020Update { get { return "LanlaNo_2020__Update_Bundle.exe"; } }
        // AlvaTor 2021
        public static string AlvaTor2021Url { get { return "https://files.example/_de/GYgkYUANXCRvBTBh/"; } }  // only https
        public static string AlvaTor2021Exe { get { return install.AlvaTor2021 + ".exe"; } }
        public static string AlvaTor2021Update { get { return "LanlaNo_2021__Update_Bundle.exe"; } }
        // AlvaTor 2022
        public static string AlvaTor2022Url { get { return "https://files.example/_de/HGVSJfSnnjMbdqtf/"; } }  // only https
        public static string AlvaTor2022ENUrl { get { return "https://files.example/_de/HENuAGdxeYVDJLHq/"; } }  // only https
        public static string AlvaTor2022Exe { get { return install.AlvaTor2022 + ".exe"; } }
        public static string AlvaTor2022ENExe { get { return install.AlvaTor2022EN + ".exe"; } }
        public static string AlvaTor2022_0_Update { get { return "LanlaNo_2022__Update_Bundle.exe"; } }
        public static string AlvaTor2022EN_0_Update { get { return "LanlaNo_2022EN__Update_Bundle.exe"; } }
        /// <summary>
        /// GetFileName returns these _1_ names for the "alvator2022" and "alvator2022en" update
        /// keys.
        /// </summary>
        public static string AlvaTor2022_1_Update { get { return "LanlaNo_2022_1__Update_Bundle.exe"; } }
        public static string AlvaTor2022EN_1_Update { get { return "LanlaNo_2022EN_1__Update_Bundle.exe"; } }
        // AlvaTor 2023
        public static string AlvaTor2023Url { get { return "https://files.example/_de/IZgQShXyjhZTyLfm/"; } }  // only https
        public static string AlvaTor2023ENUrl { get { return "https://files.example/_de/IENWsCfszRZhZwMk/"; } }  // only https
        public static string AlvaTor2023Exe { get { return install.AlvaTor2023 + ".exe"; } }
        public static string AlvaTor2023ENExe { get { return install.AlvaTor2023EN + ".exe"; } }
        public static string AlvaTor2023_Update { get { return "LanlaNo_2023__Update_Bundle.exe"; } }
        public static string AlvaTor2023EN_Update { get { return "LanlaNo_2023EN__Update_Bundle.exe"; } }
        // AlvaTor 2024
        public static string AlvaTor2024Url { get { return "https://files.example/_de/JbsK6qnd48zmyVMg/"; } }  // only https
        public static string AlvaTor2024ENUrl { get { return "https://files.example/_de/JENjVEn5pT5e7q8q/"; } }  // only https
        public static string AlvaTor2024Exe { get { return install.AlvaTor2024 + ".exe"; } }
        public static string AlvaTor2024ENExe { get { return install.AlvaTor2024EN + ".exe"; } }
        public static string AlvaTor2024_Update { get { return "LanlaNo_2024__Update_Bundle.exe"; } }
        public static string AlvaTor2024EN_Update { get { return "LanlaNo_2024EN__Update_Bundle.exe"; } }
        // Education
        public static string EduUrl { get { return "https://files.example/_de/XqcUXLDcjvNbxSgnB/"; } }   // only https
        public static string AlvaTorEduExe { get { return install.AlvaTorEdu + ".exe"; } }
        public static string AlvaTorEduENExe { get { return install.AlvaTorEduEN + ".exe"; } }
        public static string AlvaTorEdu_Update { get { return "LanlaNo_2023_Education_Update_Bundle.exe"; } }
        public static string AlvaTorEduEN_Update { get { return "LanlaNo_2023EN_Education_Update_Bundle.exe"; } }
        public static string Acad2017Edu { get { return "LanlaNo_App_ACAD2017_Education_Bundle.exe"; } }
        public static string Acad2018Edu { get { return "LanlaNo_App_ACAD2018_Education_Bundle.exe"; } }
        public static string Acad2019Edu { get { return "LanlaNo_App_ACAD2019_Education_Bundle.exe"; } }
        public static string Acad2020Edu { get { return "LanlaNo_App_ACAD2020_Education_Bundle.exe"; } }
        public static string Acad2021Edu { get { return "LanlaNo_App_ACAD2021_Education_Bundle.exe"; } }
        public static string Acad2022Edu { get { return "LanlaNo_App_ACAD2022_Education_Bundle.exe"; } }
        public static string Acad2023Edu { get { return "LanlaNo_App_ACAD2023_Education_Bundle.exe"; } }
        public static string Acad2024Edu { get { return "LanlaNo_App_ACAD2024_Education_Bundle.exe"; } }
        // Trial
        public static string TrlUrl { get { return "https://files.example/_de/ZCNgsjGSbJER3Z3B/"; } }   // only https
        /// <summary>
        /// The Trial names mirror the Education ones, and every Trial file, product or Acad, shares
        /// TrlUrl.
        /// </summary>
        public static string AlvaTorTrlExe { get { return install.AlvaTorTrl + ".exe"; } }
        public static string AlvaTorTrlENExe { get { return install.AlvaTorTrlEN + ".exe"; } }
        public static string AlvaTorTrl_Update { get { return "LanlaNo_2023_Trial_Update_Bundle.exe"; } }
        public static string AlvaTorTrlEN_Update { get { return "LanlaNo_2023EN_Trial_Update_Bundle.exe"; } }
        public static string Acad2017Trl { get { return "LanlaNo_App_ACAD2017_Trial_Bundle.exe"; } }
        public static string Acad2018Trl { get { return "LanlaNo_App_ACAD2018_Trial_Bundle.exe"; } }
        public static string Acad2019Trl { get { return "LanlaNo_App_ACAD2019_Trial_Bundle.exe"; } }
        public static string Acad2020Trl { get { return "LanlaNo_App_ACAD2020_Trial_Bundle.exe"; } }
        public static string Acad2021Trl { get { return "LanlaNo_App_ACAD2021_Trial_Bundle.exe"; } }
        public static string Acad2022Trl { get { return "LanlaNo_App_ACAD2022_Trial_Bundle.exe"; } }
        public static string Acad2023Trl { get { return "LanlaNo_App_ACAD2023_Trial_Bundle.exe"; } }
        public static string Acad2024Trl { get { return "LanlaNo_App_ACAD2024_Trial_Bundle.exe"; } }

        /// <summary>
        /// Returns only a base folder URL; strFileName is used just for the database test and is
        /// not appended. The order of checks sets priority: a file name containing "database" wins
        /// over every flag, then Acad with Edu before Trl, then the product key by prefix. For
        /// example, Acad and Edu set with AlvaTorDb as the file name gives AlvaTorDbUrl, and with
        /// Acad2023Edu it gives EduUrl.
        /// </summary>
        public static string GetHttpsDownloadUrl(ref AlvaTorDownloadParam param, string strFileName)
        {
            string strUrl = string.Empty;
            // ToLower lets "Database" in AlvaTorDb and AlvaTorDbLatest match; a null strFileName
            // throws here before param is read.
            if (strFileName.ToLower().Contains("database"))
            {
                return AlvaTorDbUrl;
            }
            else if (param.Acad)
            {
                // Edu is tested before Trl, so a param with both set gets EduUrl, and the Acad
                // branch ignores param.Product entirely.
                if(param.Edu) return EduUrl;
                if(param.Trl) return TrlUrl;
                return AcadUrl;
            }
            // StartsWith is case-sensitive, so Product must be lower-case; because matching is by
            // prefix, "austeduen" and "austtrlen" fall under their base keys and share the Edu or
            // Trial URL.
            if (param.Product.StartsWith("austedu")){ strUrl = EduUrl; }
            else if (param.Product.StartsWith("austtrl")) { strUrl = TrlUrl; }
            else if (param.Product.StartsWith("alvator2018")) { strUrl = AlvaTor2018Url; }
            else if (param.Product.StartsWith("alvator2019")) { strUrl = AlvaTor2019Url; }
            else if (param.Product.StartsWith("alvator2020")) { strUrl = AlvaTor2020Url; }
            else if (param.Product.StartsWith("alvator2021")) { strUrl = AlvaTor2021Url; }
            else if (param.Product.StartsWith("alvator2022en")) { strUrl = AlvaTor2022ENUrl; }
            else if (param.Product.StartsWith("alvator2022")) { strUrl = AlvaTor2022Url; }
            else if (param.Product.StartsWith("alvator2023en")) { strUrl = AlvaTor2023ENUrl; }
            else if (param.Product.StartsWith("alvator2023")) { strUrl = AlvaTor2023Url; }
            else if (param.Product.StartsWith("alvator2024en")) { strUrl = AlvaTor2024ENUrl; }
            else if (param.Product.StartsWith("alvator2024")) { strUrl = AlvaTor2024Url; }
            // English keys are tested before their base keys because "alvator2022" is a prefix of
            // "alvator2022en"; swapping the two would send English products to the default folder.
            // With no match strUrl stays empty and that is returned.
            return strUrl;
        }

        /// <summary>
        /// Returns the bundle or installer file name for the chosen product and action. Product is
        /// compared exactly and is case-sensitive, so callers must pass the lower-case keys used
        /// below, such as "acad2023" or "alvator2024en". Any key not listed gives an empty string.
        /// </summary>
        public static string GetFileName(ref AlvaTorDownloadParam param, bool bDatabase)
        {
            string strFileName = string.Empty;
            // The database case depends only on the flags: Update wins over Install, and with
            // neither set the result is empty without Product being read.
            if(bDatabase)
            {
                if (param.Update) return AlvaTorDbLatest;
                else if (param.Install) return AlvaTorDb;
                return string.Empty;
            }
            // Acad is tested before Install and Update, so the same bundle is chosen whichever
            // action is asked for; inside it Edu wins over Trl. For example, Acad and Trl set with
            // "acad2019" gives Acad2019Trl.
            if (param.Acad)
            {
                if (param.Edu)
                {
                    if (param.Product == "acad2017") { strFileName = Acad2017Edu; }
                    else if (param.Product == "acad2018") { strFileName = Acad2018Edu; }
                    else if (param.Product == "acad2019") { strFileName = Acad2019Edu; }
                    else if (param.Product == "acad2020") { strFileName = Acad2020Edu; }
                    else if (param.Product == "acad2021") { strFileName = Acad2021Edu; }
                    else if (param.Product == "acad2022") { strFileName = Acad2022Edu; }
                    else if (param.Product == "acad2023") { strFileName = Acad2023Edu; }
                    else if (param.Product == "acad2024") { strFileName = Acad2024Edu; }
                }
                else if (param.Trl)
                {
                    if (param.Product == "acad2017") { strFileName = Acad2017Trl; }
                    else if (param.Product == "acad2018") { strFileName = Acad2018Trl; }
                    else if (param.Product == "acad2019") { strFileName = Acad2019Trl; }
                    else if (param.Product == "acad2020") { strFileName = Acad2020Trl; }
                    else if (param.Product == "acad2021") { strFileName = Acad2021Trl; }
                    else if (param.Product == "acad2022") { strFileName = Acad2022Trl; }
                    else if (param.Product == "acad2023") { strFileName = Acad2023Trl; }
                    else if (param.Product == "acad2024") { strFileName = Acad2024Trl; }
                }
                else if (param.Product == "acad2017") { strFileName = Acad2017; }
                else if (param.Product == "acad2018") { strFileName = Acad2018; }
                else if (param.Product == "acad2019") { strFileName = Acad2019; }
                else if (param.Product == "acad2020") { strFileName = Acad2020; }
                else if (param.Product == "acad2021") { strFileName = Acad2021; }
                else if (param.Product == "acad2022") { strFileName = Acad2022; }
                else if (param.Product == "acad2023") { strFileName = Acad2023; }
                else if (param.Product == "acad2024") { strFileName = Acad2024; }
            }
            else if (param.Install)
            {
                // Install wins over Update for non-Acad products. Keys are compared exactly, so
                // here the English and base keys may come in either order; "alvator2024en" gives
                // install.AlvaTor2024EN + ".exe".
                if (param.Product == "austeduen") { strFileName = AlvaTorEduENExe; }
                else if (param.Product == "austedu") { strFileName =  AlvaTorEduExe; }
                else if (param.Product == "austtrlen") { strFileName = AlvaTorTrlENExe; }
                else if (param.Product == "austtrl") { strFileName = AlvaTorTrlExe; }
                else if (param.Product == "alvator2018") { strFileName = AlvaTor2018Exe; }
                else if (param.Product == "alvator2019") { strFileName = AlvaTor2019Exe; }
                else if (param.Product == "alvator2020") { strFileName = AlvaTor2020Exe; }
                else if (param.Product == "alvator2021") { strFileName = AlvaTor2021Exe; }
                else if (param.Product == "alvator2022en") { strFileName = AlvaTor2022ENExe; }
                else if (param.Product == "alvator2022") { strFileName = AlvaTor2022Exe; }
                else if (param.Product == "alvator2023en") { strFileName = AlvaTor2023ENExe; }
                else if (param.Product == "alvator2023") { strFileName = AlvaTor2023Exe; }
                else if (param.Product == "alvator2024en") { strFileName = AlvaTor2024ENExe; }
                else if (param.Product == "alvator2024") { strFileName = AlvaTor2024Exe; }
            }
            else if (param.Update)
            {
                // Each key maps to its update bundle literal rather than to an installer name.
                if (param.Product == "austeduen") { strFileName = AlvaTorEduEN_Update; }
                if (param.Product == "austedu") { strFileName = AlvaTorEdu_Update; }
                else if (param.Product == "austtrlen") { strFileName = AlvaTorTrlEN_Update; }
                else if (param.Product == "austtrl") { strFileName = AlvaTorTrl_Update; }
                else if (param.Product == "alvator2018") { strFileName = AlvaTor2018Update; }
                else if (param.Product == "alvator2019") { strFileName = AlvaTor2019Update; }
                else if (param.Product == "alvator2020") { strFileName = AlvaTor2020Update; }
                else if (param.Product == "alvator2021") { strFileName = AlvaTor2021Update; }
                else if (param.Product == "alvator2022en") { strFileName = AlvaTor2022EN_1_Update; }
                else if (param.Product == "alvator2022") { strFileName = AlvaTor2022_1_Update; }
                else if (param.Product == "alvator2023en") { strFileName = AlvaTor2023EN_Update; }
                else if (param.Product == "alvator2023") { strFileName = AlvaTor2023_Update; }
                else if (param.Product == "alvator2024en") { strFileName = AlvaTor2024EN_Update; }
                else if (param.Product == "alvator2024") { strFileName = AlvaTor2024_Update; }
            }
            // The result is also empty when none of Acad, Install or Update is set.
            return strFileName;
        }

        /// <summary>
        /// Maps the Acad keys to display names by exact, case-sensitive comparison; any other key,
        /// including upper-case forms and product keys, gives an empty string, which WindowTitle
        /// uses to skip its Acad suffix.
        /// </summary>
        public static string AcadName(ref AlvaTorDownloadParam param)
        {
            if (param.Product == "acad2017")
                return "AutoCAD 2017";
            else if (param.Product == "acad2018")
                return "AutoCAD 2018";
            else if (param.Product == "acad2019")
                return "AutoCAD 2019";
            else if (param.Product == "acad2020")
                return "AutoCAD 2020";
            else if (param.Product == "acad2021")
                return "AutoCAD 2021";
            else if (param.Product == "acad2022")
                return "AutoCAD 2022";
            else if (param.Product == "acad2023")
                return "AutoCAD 2023";
            else if (param.Product == "acad2024")
                return "AutoCAD 2024";
            return string.Empty;
        }

        /// <summary>
        /// Covers the base keys plus "austedu" and "austtrl"; English keys such as "alvator2023en"
        /// or "austeduen" give an empty string.
        /// </summary>
        public static string AlvaTorName(ref AlvaTorDownloadParam param)
        {
            if (param.Product == "alvator2018")
                return "LanlaNo 2018";
            else if (param.Product == "alvator2019")
                return "LanlaNo 2019";
            else if (param.Product == "alvator2020")
                return "LanlaNo 2020";
            else if (param.Product == "alvator2021")
                return "LanlaNo 2021";
            else if (param.Product == "alvator2022")
                return "LanlaNo 2022";
            else if (param.Product == "alvator2023")
                return "LanlaNo 2023";
            else if (param.Product == "austedu")
                return "LanlaNo 2023 Education";
            else if (param.Product == "austtrl")
                return "LanlaNo 2023 Trial";
            else if (param.Product == "alvator2024")
                return "LanlaNo 2024";
            return string.Empty;
        }

        /// <summary>
        /// Builds the upper-case product key that matches the method names in oem and registry. A
        /// bare Education or Trial key gets the year appended, and the English variant keeps its
        /// first seven letters before "2023EN" is added. For example, "austedu" becomes
        /// "AUSTEDU2023", and "austtrlen" becomes "AUSTTRL" + "2023EN" = "AUSTTRL2023EN". Any other
        /// key is only upper-cased, so "alvator2024en" becomes "ALVATOR2024EN".
        /// </summary>
        public static string ProductName(ref AlvaTorDownloadParam param)
        {
            // ToUpper uses the current culture, and a null Product throws here.
            string upper = param.Product.ToUpper();
            if (upper == "AUSTEDU" || upper == "AUSTTRL")
                upper += "2023";
            else if (upper == "AUSTEDUEN" || upper == "AUSTTRLEN")
                upper = upper.Substring(0, 7) + "2023EN";
            return upper;

        }
        /// <summary>
        /// Composes the caption in a fixed order: the product name from the version lookup, a
        /// space, param.NewVersion, then an action part and an optional Acad part. Update wins over
        /// Install, and with neither set no action text is added. For example, with Update set and
        /// Acad not set, the caption is the looked-up name, a space, NewVersion and " Update".
        /// </summary>
        public static string WindowTitle(ref AlvaTorDownloadParam param)
        {
            StringBuilder sb = new StringBuilder();
            // The product key is upper-cased before the lookup, so the lookup receives keys such
            // as "ALVATOR2023" and not the lower-case form used elsewhere in this class.
            sb.Append(AlvaTorVersion.asGetThisAlvaTorProductName(param.Product.ToUpper()) + AlvaTorEnv.s);
            // NewVersion is appended as it is; a null value adds nothing, since
            // StringBuilder.Append ignores null strings.
            sb.Append(param.NewVersion);
            if (param.Update)
            {
                sb.Append(" Update");
            }
            else if (param.Install)
            {
                // The text from L.l with Cmd.RenreLio and index 11 follows NewVersion with no
                // separator added here.
                sb.Append(L.l(Cmd.RenreLio, 11, null));
            }
            // The Acad part is added only when AcadName recognises the key; the text from L.l with
            // index 12 is placed directly before the Acad name.
            if (param.Acad)
            {
                string strAcad = AcadName(ref param);
                if (strAcad != string.Empty)
                {
                    sb.Append(L.l(Cmd.RenreLio, 12, null) + strAcad);
                }
            }
            return sb.ToString();
        }
        #endregion URL
    }
}
