/*
 * Derives version strings and numbers, product names, platform short names, and install and data
 * paths. GetThisVersion cuts the assembly version to one, two or three parts, and the major part
 * decides AlvaTor3. A platform identification string goes through asGetOemShortName into a
 * process-wide cached short name, which then feeds the product name and the AppData path, so the
 * first call that yields a non-empty name fixes it for all later calls. Another group reads a
 * build version from a folder name under D:\BUILD. Several members return fixed values whatever
 * their input.
 */
#region Imports

using LanlaNo.Log;

using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using LanlaNo.Reg;
using LanlaNo.Locale.AlvaTorMgd;

#endregion

namespace LanlaNo.Version
{
    #region CLASSES

    public static class AlvaTorVersion
    {
        /// <summary>
        /// Cache for asGetThisAcadPlatformShortname; empty means not yet determined. Once set it is
        /// never cleared, so later arguments are ignored.
        /// </summary>
        private static string _strThisAcadPlatformShortname = string.Empty;

        #region Methods 

        #region Calculations

        /// <summary>
        /// True only when the first dot-separated part of the version is exactly "3".
        /// </summary>
        public static bool AlvaTor3()
        {
            if (GetMainVersion() == "3")
                return true;
            return false;
        }

        /// <summary>
        /// liefert Versionsnummer der aufrufenden Assembly
        /// </summary>
        public static string asGetThisAlvaTorFullVersion()
        {
            // GetCallingAssembly reports the immediate caller's assembly. A direct call from
            // another assembly yields that assembly's version, while calls routed through
            // GetThisVersion come from this assembly.
            return Assembly.GetCallingAssembly().GetName().Version.ToString();
        }

        private static string GetThisVersion(int iBreak)
        {
            StringBuilder shortVersionString = new StringBuilder();
            shortVersionString.Append(asGetThisAlvaTorFullVersion());
            string[] strList = shortVersionString.ToString().Split('.');
            shortVersionString.Clear();

            for (int i = 0; i < strList.Length; i++)
            {
                shortVersionString.Append(strList[i]);
                // The check comes before the dot is appended, so the result ends without a
                // separator whenever iBreak is within range.
                if (i == iBreak)
                    break;
                shortVersionString.Append(".");
            }
            return shortVersionString.ToString();
        }//Ende GetThisVersion()

        /// <summary>
        /// Three parts, major.minor.build, for example "3.1.2".
        /// </summary>
        public static string GetThisVersion()
        {
            return GetThisVersion(2);
        }

        /// <summary>
        /// Diese Funktion liefert den Kurzversions Zeichenkette zurück.
        /// </summary>
        public static string asGetThisAlvaTorShortVersion()
        {
            // Two parts, major.minor, for example "3.1"; the AppData path uses this form.
            return GetThisVersion(1);
        }//Ende asGetThisAlvaTorShortVersion()

        /// <summary>
        /// The major number alone, for example "3".
        /// </summary>
        public static string GetMainVersion()
        {
            return GetThisVersion(0);
        }

        /// <summary>
        /// Diese Funktion konvertiert die AlvaTorVersionsnummer in einen numerischen Wert zurück.
        /// </summary>
        /// <param name="strVersion"></param>
        public static int asGetVersionNumber(string strVersion)
        {
            // An empty string gives 0 without splitting. Callers must not pass null, because Split
            // is called on it.
            if (strVersion == string.Empty)
                return 0;

            int iRet = 0;
            string[] strVersionPart = strVersion.Split('.');

            // Each part is weighted by its position: the major is multiplied by 1,000,000, the
            // minor by 10,000, and the third part is added as is; a fourth part ends the loop.
            // Example: "3.1.5" gives 3,000,000 + 10,000 + 5 = 3,010,005, and "2023.2.11.427" gives
            // 2,023,020,011. A major of 2148 or more exceeds the int range on its own.
            for (int i = 0; i < strVersionPart.Length; i++)
            {

                bool bBrk = false;
                int iValue = 0;
                // A part that does not parse adds nothing, but the loop goes on, so "3.x.5" gives
                // 3,000,005. A minor of 100 or more reaches into the major's range, since 100 ×
                // 10,000 is one major step.
                if (int.TryParse(strVersionPart[i], out iValue))
                {
                    switch (i)
                    {
                        case 0:
                            iRet = iValue * 1000000;
                            break;
                        case 1:
                            iRet += iValue * 10000;
                            break;
                        case 2:
                            iRet += iValue;
                            break;
                        default:
                            bBrk = true;
                            break;
                    }
                }
                if (bBrk)
                    break;
            }
            return iRet;
        }

        /// <summary>
        /// LanlaNo App gibt keine Versionsnummer mehr heraus. Alles ist gleich
        /// </summary>
        public static string asGetOemRootKey()
        {
            return string.Empty;
        }


        public static string asGetThisAlvaTorProductName(string strProduct = "")
        {
            // An empty argument uses the platform short name. Any unknown name, including an empty
            // one, yields "LanlaNo App".
            if (strProduct == string.Empty)
                strProduct = asGetThisAcadPlatformShortname();

            // The parameterless call passes the default "NONE", which matches no pattern. So an
            // empty argument yields a specific name only if an earlier call already cached one;
            // otherwise the switch sees an empty string.
            switch (strProduct)
            {
                case "ALVATOR2018":
                    strProduct = "LanlaNo 2018";
                    break;
                case "AUSTEDU2018":
                    strProduct = "LanlaNo 2018 Education";
                    break;
                case "AUSTTRL2018":
                    strProduct = "LanlaNo 2018 Trial";
                    break;
                case "ALVATOR2019":
                    strProduct = "LanlaNo 2019";
                    break;
                case "AUSTEDU2019":
                    strProduct = "LanlaNo 2019 Education";
                    break;
                case "AUSTTRL2019":
                    strProduct = "LanlaNo 2019 Trial";
                    break;
                case "ALVATOR2020":
                    strProduct = "LanlaNo 2020";
                    break;
                case "AUSTEDU2020":
                    strProduct = "LanlaNo 2020 Education";
                    break;
                case "AUSTTRL2020":
                    strProduct = "LanlaNo 2020 Trial";
                    break;
                case "ALVATOR2021":
                    strProduct = "LanlaNo 2021";
                    break;
                case "AUSTEDU2021":
                    strProduct = "LanlaNo 2021 Education";
                    break;
                case "AUSTTRL2021":
                    strProduct = "LanlaNo 2021 Trial";
                    break;
                case "ALVATOR2022":
                    strProduct = "LanlaNo 2022";
                    break;
                case "AUSTEDU2022":
                    strProduct = "LanlaNo 2022 Education";
                    break;
                case "AUSTTRL2022":
                    strProduct = "LanlaNo 2022 Trial";
                    break;
                case "ALVATOR2022EN":
                    strProduct = "LanlaNo 2022 English";
                    break;
                case "AUSTEDU2022EN":
                    strProduct = "LanlaNo 2022 Education English";
                    break;
                case "AUSTTRL2022EN":
                    strProduct = "LanlaNo 2022 Trial English";
                    break;
                case "ALVATOR2023":
                    strProduct = "LanlaNo 2023";
                    break;
                case "AUSTEDU2023":
                // asGetOemShortName never produces the year-less keys, so they come only from
                // callers' arguments; they map to the 2023 names.
                case "AUSTEDU":
                    strProduct = "LanlaNo 2023 Education";
                    break;
                case "AUSTTRL2023":
                case "AUSTTRL":
                    strProduct = "LanlaNo 2023 Trial";
                    break;
                case "ALVATOR2023EN":
                    strProduct = "LanlaNo 2023 English";
                    break;
                case "AUSTEDU2023EN":
                case "AUSTEDUEN":
                    strProduct = "LanlaNo 2023 Education English";
                    break;
                case "AUSTTRL2023EN":
                case "AUSTTRLEN":
                    strProduct = "LanlaNo 2023 Trial English";
                    break;
                case "AUSTV2023":
                    strProduct = "LanlaNo 2023 Vbeta";
                    break;
                default:
                    strProduct = "LanlaNo App";
                    break;
            }
            return strProduct;
        }

        /// <summary>
        /// Diese Funktion liefert den Kurznamen vom AutoCAD zurück. Dabei bleibt die Firma unberücksichtigt.
        /// beispielsweise: ACAD2023 ALVATOR2023 ALVATOR2023EN AUSTEDU2023 AUSTEDU2023EN AUSTTRL2023 AUSTTRL2023EN
        /// </summary>
        /// <param name="strAcadVersion"></param>
        public static string asGetThisAcadPlatformShortname(string strAcadVersion = "NONE")
        {
			// "AUSTTOOL" returns "ACAD2023" without reading or writing the cache, so it works even
			// after another name was cached. asGetThisAlvaTorProductName has no case for that
			// value and turns it into "LanlaNo App".
			if (strAcadVersion == "AUSTTOOL")
			{
				return "ACAD2023";
			}
			else
			{
				// The cache takes precedence over the argument: after the first non-empty result,
				// every other argument returns the cached name.
				if (_strThisAcadPlatformShortname != string.Empty)
					return _strThisAcadPlatformShortname;

				_strThisAcadPlatformShortname = strAcadVersion;
				// If no pattern matches, including for the default "NONE", the cache stays empty
				// and the next call repeats the lookup.
				_strThisAcadPlatformShortname = asGetOemShortName(strAcadVersion);
			}
            return _strThisAcadPlatformShortname;
		}

        /// <summary>
        /// The log argument is ignored, and the result is always TargetProduct.eApp.
        /// </summary>
        public static TargetProduct GetAlvaTorTargetProduct(AlvaTorLog log = null)
        {
            return TargetProduct.eApp;
		}

		public static string asGetThisAcadPlatformRelease()
		{
			return string.Empty;
		}		//Ende asGetThisAcadPlatformRelease()
		
		/// <summary>
		/// Delegates entirely to AlvaTorReg.ReadAlvaTorInstallPath; this class adds nothing to the
		/// value.
		/// </summary>
		public static string GetThisAlvaTorProgramInstallPath()
		{
			return AlvaTorReg.ReadAlvaTorInstallPath();
		}

		/// <summary>
		/// Diese Funktion liefert den vollqualifizierten (absolut) Pfadnamen zur AlvaTorApp (vom Installer)
		/// </summary>
		public static string asGetAlvaTorBinaryPath()
		{
			// CodeBase is a file URI with escaped characters, so the path is unescaped before its
			// directory is taken. A space encoded as %20, for example, comes back as a space, and
			// the result is the folder this assembly was loaded from.
			UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
			return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
		}//Ende asGetAlvaTorBinaryPath

		/// <summary>
		/// Diese Funktion liefert den Pfad der AlvaTorApp im AppData-Verzeichnis des Benutzers
		/// </summary>
		public static string asGetThisAlvaTorAppdataPath(string strAcadVersion = "NONE", bool bIncludeShortVersion = true)
		{ 
            // Example: roaming AppData + \LanlaNo\ALVATOR2023\R3.1, with the whole path then
            // lowercased. The R part is this assembly's major.minor version.
            string strPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\LanlaNo\" + asGetThisAcadPlatformShortname(strAcadVersion);
			// With false the path stops at the platform folder, so every version shares it.
			if (bIncludeShortVersion)
				strPath += @"\R" + asGetThisAlvaTorShortVersion();

            // Lowercasing covers the whole path, the AppData part included.
            return strPath.ToLower();
        }//Ende asGetThisAlvaTorAppdataPath

        /// <summary>
        /// Ignores its argument and always returns an empty string.
        /// </summary>
        public static string asGetAlvaTorModuleName(ushort iAlvaTorCat)
		{
			return string.Empty;
		}

        /// <summary>
        /// Maps a version string to a platform short name by prefix, checked from the top down. For
        /// example, "24.2.x" gives "ACAD2023", and anything not listed gives an empty string.
        /// </summary>
        private static string asGetArxShortName(string strAlvaTorVersion)
        {
            if (strAlvaTorVersion.StartsWith("21.0"))
                return "ACAD2017";
            if (strAlvaTorVersion.StartsWith("22.0"))
                return "ACAD2018";
            if (strAlvaTorVersion.StartsWith("23.0"))
                return "ACAD2019";
            if (strAlvaTorVersion.StartsWith("23.1"))
                return "ACAD2020";
            if (strAlvaTorVersion.StartsWith("24.0"))
                return "ACAD2021";
            if (strAlvaTorVersion.StartsWith("24.1"))
                return "ACAD2022";
            if (strAlvaTorVersion.StartsWith("24.2"))
                return "ACAD2023";
            if (strAlvaTorVersion.StartsWith("24.3"))
                return "ACAD2024";

            return string.Empty;
        }
        /// <summary>
        /// Same prefix scheme with its own table; for example, "19.2.x" gives "BRX16".
        /// </summary>
        private static string asGetBrxShortName(string strAlvaTorVersion)
        {
            if (strAlvaTorVersion.StartsWith("19.1"))
                return "BRX15";
            if (strAlvaTorVersion.StartsWith("19.2"))
                return "BRX16";
            if (strAlvaTorVersion.StartsWith("20.0"))
                return "BRX17";

            return string.Empty;

        }

        /// <summary>
        /// Uppercases the input and searches it for the listed fragments; the first match in order
        /// wins. Example: text containing "r27\alvator-6101:409" becomes "ALVATOR2023EN". Up to R25
        /// only the text before the dash must match, while R26 and R27 also compare the text after
        /// it, which separates the plain names from the EN names.
        /// </summary>
        private static string asGetOemShortName(string strAcadOemVersion)
        {
            if (strAcadOemVersion.ToUpper().Contains(@"R22\ALVATOR-"))
                return "ALVATOR2018";
            if (strAcadOemVersion.ToUpper().Contains(@"R22\AUSTEDU-"))
                return "AUSTEDU2018";
            if (strAcadOemVersion.ToUpper().Contains(@"R22\AUSTTRL-"))
                return "AUSTTRL2018";

            if (strAcadOemVersion.ToUpper().Contains(@"R23\ALVATOR-"))
                return "ALVATOR2019";
            if (strAcadOemVersion.ToUpper().Contains(@"R23\AUSTEDU-"))
                return "AUSTEDU2019";
            if (strAcadOemVersion.ToUpper().Contains(@"R23\AUSTTRL-"))
                return "AUSTTRL2019";

            if (strAcadOemVersion.ToUpper().Contains(@"R24\ALVATOR-"))
                return "ALVATOR2020";
            if (strAcadOemVersion.ToUpper().Contains(@"R24\AUSTEDU-"))
                return "AUSTEDU2020";
            if (strAcadOemVersion.ToUpper().Contains(@"R24\AUSTTRL-"))
                return "AUSTTRL2020";

            if (strAcadOemVersion.ToUpper().Contains(@"R25\ALVATOR-"))
                return "ALVATOR2021";
            if (strAcadOemVersion.ToUpper().Contains(@"R25\AUSTEDU-"))
                return "AUSTEDU2021";
            if (strAcadOemVersion.ToUpper().Contains(@"R25\AUSTTRL-"))
                return "AUSTTRL2021";

            if (strAcadOemVersion.ToUpper().Contains(@"R26\ALVATOR-5101:407"))
                return "ALVATOR2022";
            if (strAcadOemVersion.ToUpper().Contains(@"R26\AUSTEDU-5101:407"))
                return "AUSTEDU2022";
            if (strAcadOemVersion.ToUpper().Contains(@"R26\AUSTTRL-5101:407"))
                return "AUSTTRL2022";

            if (strAcadOemVersion.ToUpper().Contains(@"R26\ALVATOR-5101:409"))
                return "ALVATOR2022EN";
            if (strAcadOemVersion.ToUpper().Contains(@"R26\AUSTEDU-5101:409"))
                return "AUSTEDU2022EN";
            if (strAcadOemVersion.ToUpper().Contains(@"R26\AUSTTRL-5101:409"))
                return "AUSTTRL2022EN";

            if (strAcadOemVersion.ToUpper().Contains(@"R27\ALVATOR-6101:407"))
                return "ALVATOR2023";
            if (strAcadOemVersion.ToUpper().Contains(@"R27\AUSTEDU-6101:407"))
                return "AUSTEDU2023";
            if (strAcadOemVersion.ToUpper().Contains(@"R27\AUSTTRL-6101:407"))
                return "AUSTTRL2023";

            if (strAcadOemVersion.ToUpper().Contains(@"R27\ALVATOR-6101:409"))
                return "ALVATOR2023EN";
            if (strAcadOemVersion.ToUpper().Contains(@"R27\AUSTEDU-6101:409"))
                return "AUSTEDU2023EN";
            if (strAcadOemVersion.ToUpper().Contains(@"R27\AUSTTRL-6101:409"))
                return "AUSTTRL2023EN";

            if (strAcadOemVersion.ToUpper().Contains(@"R27\AUSTV-6101:407"))
                return "AUSTV2023";

            return string.Empty;
        }//Ende asGetOemShortName

        /// <summary>
        /// Maps indices 0 to 28 to fixed three-digit strings in ascending order; any other index,
        /// negatives included, returns an empty string.
        /// </summary>
        public static string asAlvaTorLicNumber(int i)
        {
            string iRet = string.Empty;
            switch (i)
            {
                case 0:
                    iRet = "101";
                    break;
                case 1:
                    iRet = "102";
                    break;
                case 2:
                    iRet = "103";
                    break;
                case 3:
                    iRet = "201";
                    break;
                case 4:
                    iRet = "202";
                    break;
                case 5:
                    iRet = "203";
                    break;
                case 6:
                    iRet = "211";
                    break;
                case 7:
                    iRet = "212";
                    break;
                case 8:
                    iRet = "213";
                    break;
                case 9:
                    iRet = "221";
                    break;
                case 10:
                    iRet = "222";
                    break;
                case 11:
                    iRet = "223";
                    break;
                case 12:
                    iRet = "231";
                    break;
                case 13:
                    iRet = "232";
                    break;
                case 14:
                    iRet = "233";
                    break; 
                case 15:
                    iRet = "241";
                    break; 
                case 16:
                    iRet = "242";
                    break;
                case 17:
                    iRet = "243";
                    break;
                case 18:
                    iRet = "251";
                    break;
                case 19:
                    iRet = "252";
                    break;
                case 20:
                    iRet = "253";
                    break;
                case 21:
                    iRet = "254";
                    break;
                case 22:
                    iRet = "255";
                    break;
                case 23:
                    iRet = "256";
                    break;
                case 24:
                    iRet = "261";
                    break;
                case 25:
                    iRet = "262";
                    break;
                case 26:
                    iRet = "263";
                    break; 
                case 27:
                    iRet = "401";
                    break;
                case 28:
                    iRet = "801";
                    break;
            }
            return iRet;
        }

        #endregion

        /// <summary>
        /// Diese Funktion liefert die in der Platte rückgesicherte VersionNrFull
        /// </summary>
        public static string getCurrentVersionFullFromDrive()
        {
            string strRet = string.Empty;
            string strDrive = @"D:\BUILD";

            if (!Directory.Exists(strDrive))
                return "0.0.0.0"; 

            DirectoryInfo dirToExamine = new DirectoryInfo(strDrive);
            // Takes the first matching subfolder in the order GetDirectories returns them and
            // stops; later matches are never examined.
            foreach (DirectoryInfo d in dirToExamine.GetDirectories())
            {
                if (d.Name.StartsWith("__THIS_IS_BUILD_"))
                {
                    // The prefix is 16 characters long, so only the text after it is kept:
                    // "__THIS_IS_BUILD_2023.2.11.427" becomes "2023.2.11.427".
                    strRet = d.Name.Substring(16, d.Name.Length - 16);
                    break;
                }//Ende if
            }//Ende foreach
            return strRet;
        }//Ende getCurrentVersionFullFromDrive

        /// <summary>
        /// Diese Funktion liefert die in der Platte rückgesicherte VersionNr
        /// </summary>
        public static string getCurrentVersionFromDrive(int iEnd = 3)
        {
            // Keeps the first iEnd parts. Example with iEnd 3: i=1 appends "2023.", i=2 appends
            // "2.", and i=3 appends "11", after which i becomes 4 and the loop ends, giving
            // "2023.2.11". With fewer parts than iEnd the last part kept still gets a dot, so
            // "2023.2" gives "2023.2.", and an empty drive result gives ".".
            StringBuilder sb = new StringBuilder();
            sb.Append(getCurrentVersionFullFromDrive());
            string[] strList = sb.ToString().Split('.');         // 2023.2.11.427
            sb.Clear();
            int i = 1;
            foreach(string str in strList)
            {
                if(i < iEnd)
                    sb.Append(str + ".");
                else
                    sb.Append(str);
                i++;
                if (i > iEnd)
                    break;
            }
            return sb.ToString();
        }//Ende getCurrentVersionFromDrive

        /// <summary>
        /// Diese Funktion liefert die in der Platte rückgesicherte VersionNr (Short)
        /// </summary>
        public static string getCurrentVersionShortFromDrive()
        {
            // An iEnd of 2 keeps major and minor, for example "2023.2".
            return getCurrentVersionFromDrive(2);
        }//Ende getCurrentVersionShortFromDrive

        /// <summary>
        /// Adds up every part except the last through AlvaTorConvert.StrToInt, so "2023.2.11.427"
        /// gives 2023 + 2 + 11 = 2036. A string without a dot gives 0, because the loop bound
        /// Length - 1 is then 0.
        /// </summary>
        public static int AggregatedVersionNumber(string strVersion)
        {
            string[] strVersionPart = strVersion.Split('.'); // 2023.2.11.427

            int iRet = 0;
            for (int i = 0; i < strVersionPart.Length -1; i++ )
                iRet = iRet + AlvaTorConvert.StrToInt(strVersionPart[i]);

            return iRet;
        }
        #endregion Methods
    }//Ende Class AlvaTorVersion

    #endregion CLASSES
}
