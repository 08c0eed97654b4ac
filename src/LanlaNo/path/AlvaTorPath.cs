using LanlaNo.Reg;
using LanlaNo.Version;
using Microsoft.Win32;
using System;

namespace LanlaNo.path
{
    /// <summary>
    /// Class AlvaTorPath
    /// </summary>
    public static class AlvaTorPath
    {
        #region "AUSTBLK path (D: Drive)"

        /// <summary>
        /// Fixed folders on drive D. Each ends with a backslash so file names can be appended
        /// directly.
        /// </summary>
        public static string REL
        {
            get => @"D:\REL\";
        }

        public static string RELEASE
        {
            get => @"D:\REL\RELEASE\";
        }

        public static string XEDU
        {
            get => @"D:\REL\XEDU\";
        }

        public static string XRELEASE
        {
            get => @"D:\REL\XRELEASE\";
        }

        public static string XRELEASE_N
        {
            get => @"D:\REL\XRELEASE_N\";
        }

        public static string XTRIAL
        {
            get => @"D:\REL\XTRIAL\";
        }


        /// <summary>
        /// AlvaTorDevBlkPath returns the same folder, so change both together.
        /// </summary>
        public static string AUSTBLK
        {
            get => @"D:\BLK\";
        }


        #endregion
        #region "Client path (C: Drive)"
        /// <summary>
        /// Path to the LanlaNo installation
        /// </summary>
        public static string AlvaTorInstallPath
        {
            get
            {
                return @"C:\Program Files\LanlaNo\";
            }
        }

        private static string AlvaTorProgramInstallPath = string.Empty;

        #endregion
        #region "Dev path (D: Drive)"

            /// <summary>
        /// Path to the LanlaNo Dev installation
        /// </summary>
        public static string AlvaTorDevInstallPath
        {
            get
            {
                // The dev install folder is the RELEASE folder.
                return AlvaTorPath.RELEASE;
            }
        }

        /// <summary>
        /// Path to the LanlaNo Dev EXTERN 
        /// </summary>
        public static string AlvaTorDevBlkPath
        {
            get
            {
                return @"D:\BLK\";
            }
        }

        /// <summary>
        /// Path to the LanlaNo Dev AlvaTorUser 
        /// </summary>
        public static string AlvaTorDevBlkUserPath
        {
            get
            {
                return AlvaTorDevBlkPath + "AlvaTorUser" + @"\";
            }
        }

        /// <summary>
        /// Path to the LanlaNo Dev AlvaTorRes
        /// </summary>
        public static string AlvaTorDevResPath
        {
            get
            {
                return @"D:\DEV\_AlvaTorRes\AlvaTorRes\";
            }
        }

        #endregion
        #region "Appdata path (C: Drive)"
        /// <summary>
        /// Gets the path to the profile XML
        /// </summary>
        public static string Profile
        {
            get
            {
                // Rebuilt on every read, so it follows whatever
                // AlvaTorVersion.asGetThisAlvaTorAppdataPath returns at that moment.
                return AlvaTorVersion.asGetThisAlvaTorAppdataPath("NONE", true) + @"\" + "AlvaTorProfile.xml";
            }
        }
        #endregion
        #region "Public functions"

        /// <summary>
        /// Formats the target path
        /// </summary>
        /// <param name="strPath">String containing the path</param>
        /// <returns>String</returns>
        public static string Path(string strPath)
        {
            // Empty input stays empty rather than becoming a lone "\". Otherwise exactly one
            // trailing backslash is ensured, e.g. "C:\Temp" gives "C:\Temp\".
            if (strPath == string.Empty)
            {
                return strPath;
            }
            if (!strPath.EndsWith("\\"))
            {
                strPath += "\\";
            }
            return strPath;
        }


        /// <summary>
        /// Formats a registry path, '\' followed by ';',
        /// that will safely split off additional Paths
        /// <para>
        /// Will force the output into the registry path
        /// </para>
        /// </summary>
        /// <param name="strPath">String containing the path</param>
        /// <param name="strKey">Registry value name to write to</param>
        /// <returns>String</returns>
        public static string FormatPathEndingForSplitPath(string strPath, string strKey)
        {
            // Every non-empty result ends in "\;", e.g. "C:\A" and "C:\A;" both give "C:\A\;".
            // bWrite records whether the text changed, and only then is it written to the
            // HKEY_CURRENT_USER value named strKey.
            bool bWrite = false;
            if (strPath == string.Empty)
            {
                return strPath;
            }
            // A doubled backslash collapses to one: "C:\A\\;" and "C:\A\\" both become "C:\A\;".
            if (strPath.EndsWith("\\\\;"))//Special Case
            {
                strPath = strPath.Substring(0, strPath.Length - 2) + ";";
                bWrite = true;
            }
            else if (strPath.EndsWith("\\\\"))//Special Case
            {
                strPath = strPath.Substring(0, strPath.Length - 1) + ";";
                bWrite = true;
            }
            // Input already ending in "\;" passes through unchanged and is not written.
            if (!strPath.EndsWith("\\;"))
            {
                if (strPath.EndsWith("\\"))
                {
                    strPath += ";";
                    bWrite = true;
                }
                else if (strPath.EndsWith(";"))
                {
                    strPath = strPath.Substring(0, strPath.Length - 1) + "\\;";
                    bWrite = true;
                }
                else
                {
                    strPath += "\\;";
                    bWrite = true;
                }
            }
            if (bWrite)
            {
                AlvaTorReg.WriteStringAlvaTorRegKey(Registry.CurrentUser,
                                              string.Empty,
                                              strKey,
                                              strPath,
                                              true,
                                              string.Empty);
            }
            return strPath;
        }
        #endregion

        #region "Convert any empty space to replaceable character

        /// <summary>
        /// Converts any empty space (" ") to (?)
        /// </summary>
        /// <param name="str">String containing the path</param>
        /// <returns>String</returns>
        public static string ConvertSpaceToQ(string str)
        {
            // str must not be null. The round trip through ConvertQToSpace restores the original
            // only if it had no "?" of its own.
            if (str.Contains(" "))
            {
                return str.Replace(" ", "?");
            }
            return str;
        }

        /// <summary>
        /// Converts any replaceable character (?) to empty space (" ")
        /// </summary>
        /// <param name="str">String containing the path</param>
        /// <returns>String</returns>
        public static string ConvertQToSpace(string str)
        {
            if (str.Contains("?"))
            {
                return str.Replace("?", " ");
            }
            return str;
        }
        #endregion
    }

}
