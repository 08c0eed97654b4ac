/*
 * Collects installed CAD product entries into seven parallel lists, where index i in each list
 * describes the same entry. The registry overload of BuildList reads an instance string, either a
 * caller override or the key's CurVer value, and derives from substrings of it a name, code, year
 * version, release tag and language, then appends them. The other overload appends caller-given
 * values unchanged. Later calls find a row either by its stored release tag or by the display
 * string built from name, year and language, then read the other columns at that index.
 * CropTargetList drops rows that match none of the installer's targets.
 */
using System.Windows.Forms;
using System;
using System.Collections.Specialized;
using LanlaNo.Log;
using System.Collections.Generic;
using Microsoft.Win32;

namespace LanlaNo.Installer.Reg
{
    /// <summary>
    /// Every lookup scans rows in insertion order and returns the first match. When two rows share
    /// a release tag or display name, the earlier row wins. An empty string, or an empty
    /// collection, means no match.
    /// </summary>
    public class AlvaTorRegistryInfo
    {
        #region "Fields"
        /// <summary>
        /// Holds one key path per row. All seven lists are indexed together, so any insertion or
        /// removal has to touch every list to keep each row's columns aligned.
        /// </summary>
        private List<string> _strRegKeyPath;
        private List<string> _strTargetName;
        /// <summary>
        /// Product family code. All AutoCAD variants share "ACAD", so only the name column tells
        /// them apart.
        /// </summary>
        private List<string> _strTargetCode;
        /// <summary>
        /// A year such as "2023", optionally followed by "EN", or a tag starting with "V" such as
        /// "V17X64".
        /// </summary>
        private List<string> _strTargetVersion;
        private List<string> _strTargetFullVersion;
        /// <summary>
        /// Release tag, possibly suffixed with EDU, TRL or V by BuildList. This column is the key
        /// for the asGet... lookups that take a release.
        /// </summary>
        private List<string> _strTargetRelease;
        private List<string> _strTargetLanguage;
        #endregion
        #region Private functions
        /// <summary>
        /// The Constructor
        /// </summary>
        public AlvaTorRegistryInfo()
        {
            // The lists start empty, so lookups return empty strings and collections stay empty
            // until BuildList is called.
            _strRegKeyPath = new List<string>();
            _strTargetName = new List<string>();
            _strTargetCode = new List<string>();
            _strTargetVersion = new List<string>();
            _strTargetFullVersion = new List<string>();
            _strTargetRelease = new List<string>();
            _strTargetLanguage = new List<string>();
        }

        /// <summary>
        /// To clean up
        /// </summary>
        ~AlvaTorRegistryInfo()
        {
            // Runs only when the garbage collector finalizes the instance. It releases no external
            // resource and only drops the list references.
            _strRegKeyPath = null;
            _strTargetName = null;
            _strTargetCode = null;
            _strTargetVersion = null;
            _strTargetFullVersion = null;
            _strTargetRelease = null;
            _strTargetLanguage = null;
        }
        #endregion
        #region Public functions

        /// <summary>
        /// Returns true only when a full row has been derived. It returns false when no instance
        /// string is found, when the product is not recognised, or when an exception occurs. An
        /// unrecognised product still leaves a padded row behind, so asListSize counts it even
        /// though false is returned.
        /// </summary>
        public bool BuildList(RegistryKey regKey, string strRelease, string strAltVer, ref AlvaTorLog log, string strRegKeyPath = "")
        {
            try
            {
                // An empty strAltVer means read CurVer from the key. A null strAltVer skips the
                // registry read, so strInstance stays null and the call returns false at the next
                // check.
                string strInstance = strAltVer;
                if (strAltVer == string.Empty)
                {
                    strInstance = (string)regKey.GetValue("CurVer");
                }
                // This exit happens before any list is touched, so no row is added.
                if (strInstance == null || strInstance == string.Empty)
                {
                    return false;
                }
                else
                {
                    if (log != null)
                    {
                        log.write("strCurVer", strInstance);
                    }
                }

                // RegistryKey.Name is the full key path, so removing 18 characters turns
                // "HKEY_CURRENT_USER\Software\X" into "Software\X". This assumes the key lies
                // under HKEY_CURRENT_USER. Without a key the given path is stored, even an empty
                // one, so every row has a path.
                if (regKey != null)
                {
                    //Cut off 'HkeyCurrentUser' and start with Software.
                    _strRegKeyPath.Add(regKey.Name.Remove(0, 18));
                }
                else
                {
                    _strRegKeyPath.Add(strRegKeyPath);
                }
                // Stores the raw instance string. The language and edition checks below, and
                // asGetTargetFullVersion, all read this string.
                _strTargetFullVersion.Add(strInstance);
                // Matching is by substring on the lower-cased instance. The four LanlaNo prefixes
                // do not contain one another ("austedu-" has no "alvator-"), so their order does not
                // matter.
                if (strInstance.ToLower().Contains("alvator-"))
                {
                    _strTargetName.Add("LanlaNo");
                    _strTargetCode.Add("ALVATOR");
                }
                else if (strInstance.ToLower().Contains("austedu-"))
                {
                    _strTargetName.Add("LanlaNo Free Education");
                    _strTargetCode.Add("AUSTEDU");
                }
                else if (strInstance.ToLower().Contains("austtrl-"))
                {
                    _strTargetName.Add("LanlaNo Free Trial");
                    _strTargetCode.Add("AUSTTRL");
                }
                else if (strInstance.ToLower().Contains("austv-"))
                {
                    _strTargetName.Add("LanlaNo Vbeta");
                    _strTargetCode.Add("AUSTV");
                }
                else if (strInstance.Contains("01:"))
                {
                    _strTargetName.Add("AutoCAD");
                    _strTargetCode.Add("ACAD");
                }
                else if (strInstance.Contains("04:"))
                {
                    _strTargetName.Add("AutoCAD Architecture");
                    _strTargetCode.Add("ACAD");
                }
                else if (strInstance.Contains("05:"))
                {
                    _strTargetName.Add("AutoCAD Mechanical");
                    _strTargetCode.Add("ACAD");
                }
                else if (strInstance.Contains("06:"))
                {
                    _strTargetName.Add("AutoCAD MEP");
                    _strTargetCode.Add("ACAD");
                }
                else if (strInstance.Contains("07:"))
                {
                    _strTargetName.Add("AutoCAD Electrical");
                    _strTargetCode.Add("ACAD");
                }
                else if (strInstance != "Dummy" && regKey != null &&
                        regKey.ToString().ToLower().Contains("bricscad"))
                {
                    _strTargetName.Add("BricsCAD");
                    // The code comes from the version tag in the uppercased key text, for example
                    // a key containing "V17X64" gives "BRX17".
                    if (regKey.ToString().ToUpper().Contains("V15X64"))
                    {
                        _strTargetCode.Add("BRX15");
                    }
                    else if (regKey.ToString().ToUpper().Contains("V16X64"))
                    {
                        _strTargetCode.Add("BRX16");
                    }
                    else if (regKey.ToString().ToUpper().Contains("V17X64"))
                    {
                        _strTargetCode.Add("BRX17");
                    }
                }
                else
                {
                    // At this point the path and full version are already appended. Filling the
                    // other five columns with empty strings keeps all lists the same length before
                    // returning false.
                    _strTargetName.Add(string.Empty);
                    _strTargetCode.Add(string.Empty);
                    _strTargetVersion.Add(string.Empty);
                    _strTargetRelease.Add(string.Empty);
                    _strTargetLanguage.Add(string.Empty);
                    return false;
                }

                // The release is compared exactly and case-sensitively, using two tag schemes.
                // Dotted tags map as "R23.1" to "2020" and "R24.0" to "2021", while plain tags map
                // as "R24" to "2020". So "R24" and "R24.0" give different years.
                if (strRelease == "R21.0")
                {
                    _strTargetVersion.Add("2017");
                }
                else if (strRelease == "R22.0")
                {
                    _strTargetVersion.Add("2018");
                }
                else if (strRelease == "R23.0")
                {
                    _strTargetVersion.Add("2019");
                }
                else if (strRelease == "R23.1")
                {
                    _strTargetVersion.Add("2020");
                }
                else if (strRelease == "R24.0")
                {
                    _strTargetVersion.Add("2021");
                }
                else if (strRelease == "R24.1")
                {
                    _strTargetVersion.Add("2022");
                }
                else if (strRelease == "R24.2")
                {
                    _strTargetVersion.Add("2023");
                }
                else if (strRelease == "R24.3")
                {
                    _strTargetVersion.Add("2024");
                }
                else if (strRelease == "V17X64")
                {
                    _strTargetVersion.Add("V17X64");
                }
                else if (strRelease == "R22")
                {
                    _strTargetVersion.Add("2018");
                }
                else if (strRelease == "R23")
                {
                    _strTargetVersion.Add("2019");
                }
                else if (strRelease == "R24")
                {
                    _strTargetVersion.Add("2020");
                }
                else if (strRelease == "R25")
                {
                    _strTargetVersion.Add("2021");
                }
                else if (strRelease == "R26")
                {
                    // The year gets "EN" when the instance contains "409". The release is then
                    // rewritten so education and trial rows get their own tags. For example, an
                    // instance with "austedu-" and "409" under "R26" gives version "2022EN" and
                    // release "R26EDU".
                    string chkVersion = "2022";
                    if (strInstance.ToUpper().Contains("409"))
                    {
                        chkVersion += "EN";
                    }
                    _strTargetVersion.Add(chkVersion);
                    if (strInstance.ToLower().Contains("austedu-"))
                    {
                        strRelease = "R26EDU";
                    }
                    else if (strInstance.ToLower().Contains("austtrl-"))
                    {
                        strRelease = "R26TRL";
                    }
                }
                else if (strRelease == "R27")
                {
                    // Same as R26, but "austv-" instances also get a separate tag, "R27V".
                    string chkVersion = "2023";
                    if (strInstance.ToUpper().Contains("409"))
                    {
                        chkVersion += "EN";
                    }
                    _strTargetVersion.Add(chkVersion);
                    if (strInstance.ToLower().Contains("austedu-"))
                    {
                        strRelease = "R27EDU";
                    }
                    else if (strInstance.ToLower().Contains("austtrl-"))
                    {
                        strRelease = "R27TRL";
                    }
                    else if (strInstance.ToLower().Contains("austv-"))
                    {
                        strRelease = "R27V";
                    }
                }
                else if (strRelease == "R28")
                {
                    // For R28 only the education and trial suffixes are applied.
                    string chkVersion = "2024";
                    if (strInstance.ToUpper().Contains("409"))
                    {
                        chkVersion += "EN";
                    }
                    _strTargetVersion.Add(chkVersion);
                    if (strInstance.ToLower().Contains("austedu-"))
                    {
                        strRelease = "R28EDU";
                    }
                    else if (strInstance.ToLower().Contains("austtrl-"))
                    {
                        strRelease = "R28TRL";
                    }                    
                }
                else
                {
                    // An unknown release gives an empty version, but the release is still stored
                    // as passed. CropTargetList then compares the code alone for this row.
                    _strTargetVersion.Add(string.Empty);
                }

                // Stores the possibly rewritten tag, so callers must look up "R27EDU", not "R27",
                // to find an education row.
                _strTargetRelease.Add(strRelease);

                // Each code is searched anywhere in the uppercased instance string, and the first
                // hit in this order wins. An instance containing both "409" and "407" is therefore
                // English.
                if (strInstance.ToUpper().Contains("409"))
                {
                    _strTargetLanguage.Add("English");
                }
                else if (strInstance.ToUpper().Contains("407"))
                {
                    _strTargetLanguage.Add("Deutsch");
                }
                else if (strInstance.ToUpper().Contains("40C"))
                {
                    _strTargetLanguage.Add("French");
                }
                else if (strInstance.ToUpper().Contains("410"))
                {
                    _strTargetLanguage.Add("Italian");
                }
                else if (strInstance.ToUpper().Contains("40A"))
                {
                    _strTargetLanguage.Add("Spanish");
                }
                else if (strInstance.ToUpper().Contains("415"))
                {
                    _strTargetLanguage.Add("Polish");
                }
                else if (strInstance.ToUpper().Contains("40E"))
                {
                    _strTargetLanguage.Add("Hungarian");
                }
                else if (strInstance.ToUpper().Contains("405"))
                {
                    _strTargetLanguage.Add("Czech");
                }
                else if (strInstance.ToUpper().Contains("419"))
                {
                    _strTargetLanguage.Add("Russian");
                }
                else if (strInstance.ToUpper().Contains("416"))
                {
                    _strTargetLanguage.Add("Brasilian Portuguese");
                }
                else if (strInstance.ToUpper().Contains("804"))
                {
                    _strTargetLanguage.Add("Simplified Chinese");
                }
                else if (strInstance.ToUpper().Contains("404"))
                {
                    _strTargetLanguage.Add("Traditional Chinese");
                }
                else if (strInstance.ToUpper().Contains("412"))
                {
                    _strTargetLanguage.Add("Korea");
                }
                else if (strInstance.ToUpper().Contains("411"))
                {
                    _strTargetLanguage.Add("Japanese");
                }
                else if (strInstance.ToUpper().Contains("DE_DE"))
                {
                    _strTargetLanguage.Add("Deutsch");
                }
                else if (strInstance.ToUpper().Contains("EN_EN"))
                {
                    _strTargetLanguage.Add("English EN");
                }
                else if (strInstance.ToUpper().Contains("EN_US"))
                {
                    _strTargetLanguage.Add("English US");
                }
                else
                {
                    // With this fallback, a successful call never leaves the language column
                    // empty.
                    _strTargetLanguage.Add("English");
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from reading CurVer, is passed to
                // AlvaTorError.asShowError with false and the log, and the call returns false.
                LanlaNo.Error.AlvaTorError.asShowError(ex, false, log);
                return false;
            }
        }


        /// <summary>
        /// Appends one row verbatim, with no derivation or checks. The values must follow the same
        /// conventions, such as suffixed release tags and year versions, for the lookups and
        /// CropTargetList to match them.
        /// </summary>
        public void BuildList(string strRegKey,
                              string strThisTargetName,
                              string strThisTargetCode,
                              string strThisTargetVersion,
                              string strThisTargetFullVersion,
                              string strThisTargetRelease,
                              string strThisTargetLanguage)
        {
            _strRegKeyPath.Add(strRegKey);
            _strTargetName.Add(strThisTargetName);
            _strTargetCode.Add(strThisTargetCode);
            _strTargetVersion.Add(strThisTargetVersion);
            _strTargetFullVersion.Add(strThisTargetFullVersion);
            _strTargetRelease.Add(strThisTargetRelease);
            _strTargetLanguage.Add(strThisTargetLanguage);
        }


        /// <summary>
        /// Get's the RegKeyPath given the target release
        /// </summary>
        public string asGetAcadRegKeyPath(string strRelease)
        {
            // Matching uses string.Equals, which is ordinal and case-sensitive, so "r27" does not
            // find "R27". The other release-keyed getters below follow the same scan and differ
            // only in the column they return.
            for (int i = 0; i < _strTargetRelease.Count; i++)
            {
                if (_strTargetRelease[i].Equals(strRelease))
                {
                    return _strRegKeyPath[i];
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Get's Target Name given the target release
        /// </summary>
        public string asGetTargetName(string strRelease)
        {
            for (int i = 0; i < _strTargetRelease.Count; i++)
            {
                if (_strTargetRelease[i].Equals(strRelease))
                {
                    return _strTargetName[i];
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Get's Target Version given the target release
        /// </summary>
        public string asGetTargetVersion(string strRelease)
        {
            for (int i = 0; i < _strTargetRelease.Count; i++)
            {
                if (_strTargetRelease[i].Equals(strRelease))
                {
                    return _strTargetVersion[i];
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Get's Target full version given the target release
        /// </summary>
        public string asGetTargetFullVersion(string strRelease)
        {
            for (int i = 0; i < _strTargetRelease.Count; i++)
            {
                if (_strTargetRelease[i].Equals(strRelease))
                {
                    return _strTargetFullVersion[i];
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Get's Target release given the target release
        /// </summary>
        public string asGetTargetRelease(string strRelease)
        {
            for (int i = 0; i < _strTargetRelease.Count; i++)
            {
                // When a row is found, this returns the argument unchanged. The method therefore
                // works as a presence check: any non-empty result means the tag exists.
                if (_strTargetRelease[i].Equals(strRelease))
                {
                    return _strTargetRelease[i];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Get's Target language given the target release
        /// </summary>
        public string asGetTargetLanguage(string strRelease)
        {
            for (int i = 0; i < _strTargetRelease.Count; i++)
            {
                if (_strTargetRelease[i].Equals(strRelease))
                {
                    return _strTargetLanguage[i];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Get's Target Code given the target release
        /// </summary>
        public string asGetTargetCode(string strRelease)
        {
            for (int i = 0; i < _strTargetRelease.Count; i++)
            {
                if (_strTargetRelease[i].Equals(strRelease))
                {
                    return _strTargetCode[i];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Get's all Target Codes
        /// </summary>
        public StringCollection asGetTargetCode()
        {
            // Codes are returned in row order. The count is taken from the release list, so it
            // relies on the lists staying the same length.
            StringCollection strCol = new StringCollection();
            for (int i = 0; i < _strTargetRelease.Count; i++)
            {
                strCol.Add(_strTargetCode[i]);
            }
            return strCol;
        }
        /// <summary>
        /// Get's all full targets (code and version)
        /// </summary>
        public StringCollection asGetFullTarget()
        {
            StringCollection strCol = new StringCollection();
            for (int i = 0; i < _strTargetRelease.Count; i++)
            {
                // Each entry is code plus version, e.g. "ALVATOR" + "2022EN" gives "ALVATOR2022EN".
                strCol.Add(_strTargetCode[i] + _strTargetVersion[i]);
            }
            return strCol;
        }
        /// <summary>
        /// CropTargetList (Edit)
        /// </summary>
        public bool CropTargetList(ref List<string> strInstallerTargets)
        {
            // The installer targets are only read; only this instance's rows are removed.
            bool bFound = false;
            List<bool> tempBools = new List<bool>();
            //First see if one in the installer matches one on the machine
            for (int i = 0; i < _strTargetRelease.Count; i++)
            {
                // One match flag per row, starting false. The flags are removed together with the
                // rows below so their indices stay aligned.
                tempBools.Add(false);
                for (int j = 0; j < strInstallerTargets.Count; j++)
                {
                    string strMachineTarget = null;
                    // A version starting with "V" is left out. Code "BRX17" with version "V17X64"
                    // becomes "BRX17", while "ACAD" with "2023EN" becomes "ACAD2023EN". An empty
                    // version also gives the code alone.
                    if (!_strTargetVersion[i].StartsWith("V"))
                    {
                        strMachineTarget = _strTargetCode[i] + _strTargetVersion[i];
                    }
                    else
                    {
                        strMachineTarget = _strTargetCode[i];
                    }
                    // The comparison is exact and case-sensitive. The first installer target that
                    // matches marks the row, and the inner loop stops.
                    if (strMachineTarget == strInstallerTargets[j])
                    {
                        bFound = true;
                        tempBools[i] = true;
                        break;
                    }
                }
            }
            //Now clean out those targets in the list that don't have a matching
            //set in the installer
            for (int i = 0; i < _strTargetRelease.Count; i++)
            {
                // Removing row i shifts the later rows down, so i-- re-examines the same index.
                // For example, flags [false, false, true] remove row 0 twice in a row, then keep
                // the last row.
                if (!tempBools[i])
                {
                    tempBools.RemoveAt(i);
                    _strRegKeyPath.RemoveAt(i);
                    _strTargetName.RemoveAt(i);
                    _strTargetCode.RemoveAt(i);
                    _strTargetVersion.RemoveAt(i);
                    _strTargetFullVersion.RemoveAt(i);
                    _strTargetRelease.RemoveAt(i);
                    _strTargetLanguage.RemoveAt(i);
                    i--;
                }
            }
            // Returns true if at least one row matched. An empty installer list removes every row
            // and returns false.
            return bFound;
        }
        public List<string> GetTargets()
        {
            List<String> retlist = new List<string>();
            for (int i = 0; i < _strTargetCode.Count; i++)
            {
                // Unlike CropTargetList, this keeps "V" versions. A BricsCAD row gives
                // "BRX17V17X64" here but is matched as "BRX17" there.
                retlist.Add(_strTargetCode[i] + _strTargetVersion[i]);
            }
            return retlist;
        }
        /// <summary>
        /// Get's all Target versions
        /// </summary>
        public StringCollection asGetTargetVersion()
        {
            StringCollection strCol = new StringCollection();
            for (int i = 0; i < _strTargetRelease.Count; i++)
            {
                // Versions are returned as stored, including any "EN" suffix.
                strCol.Add(_strTargetVersion[i]);
            }
            return strCol;
        }
        /// <summary>
        /// Get's targets size
        /// <para>
        /// returns an integer containing the number of targets
        /// </para>
        /// </summary>
        /// <returns>int</returns>
        public int asListSize()
        {
            // Counts the path list, which holds one path per row.
            return _strRegKeyPath.Count;
        }
        #region Methods for building full target name
        private string GetAgnosticTargetVersion(int i)
        {
            // Strips only a trailing "EN": "2023EN" becomes "2023", while "V17X64" and an empty
            // version stay as they are.
            if (_strTargetVersion[i].EndsWith("EN"))
            {
                return _strTargetVersion[i].Substring(0, _strTargetVersion[i].Length - 2);
            }
            else
            {
                return _strTargetVersion[i];
            }
        }
        private string GetPlatformFullName(int i)
        {
            // Builds the display string, for example "LanlaNo 2023 - English". Rows with versions
            // "2023" and "2023EN" and the same language produce identical strings, so lookups by
            // display string return the earlier one.
            return _strTargetName[i] + " " + GetAgnosticTargetVersion(i) + " - "+ _strTargetLanguage[i];
        }
        #endregion
        /// <summary>
        /// Gets the target list names
        /// </summary>
        /// <returns>StringCollection</returns>
        public StringCollection asGetTargetNamesCol()
        {
            // Gives the display strings in row order. Strings taken from this collection can be
            // passed back to asGetRegKeyPathVersion or asGetRegKeyPathRelease to find the row
            // again.
            StringCollection strCol = new StringCollection();
            for (int i = 0; i < _strTargetName.Count; i++)
            {
                strCol.Add(GetPlatformFullName(i));
            }
            return strCol;
        }
        /// <summary>
        /// Get's the key path and all version information
        /// </summary>
        public string asGetRegKeyPathVersion(string strCheckedString,
                                             ref string strThisTargetPlatform,
                                             ref string strThisTargetVersion,
                                             ref string strThisTargetFullVersion)
        {
            // With no match, the path returned is empty and the ref arguments are left untouched,
            // so callers should initialise them. strThisTargetPlatform receives the code, not the
            // name.
            string strThisRegKeyPath = string.Empty;
            for (int i = 0; i < _strRegKeyPath.Count; i++)
            {
                if (GetPlatformFullName(i) == strCheckedString)
                {
                    strThisRegKeyPath = _strRegKeyPath[i];
                    strThisTargetPlatform = _strTargetCode[i];
                    strThisTargetVersion = _strTargetVersion[i];
                    strThisTargetFullVersion = _strTargetFullVersion[i];
                    break;
                }
            }
            return strThisRegKeyPath;
        }
        /// <summary>
        /// Get's the key path and all release information 
        /// </summary>
        public string asGetRegKeyPathRelease(string strCheckedString, ref string strThisRelease)
        {
            // With no match, the path returned is empty and strThisRelease keeps the value the
            // caller passed in. On a match it receives the stored, possibly suffixed, release tag.
            string strThisRegKeyPath = string.Empty;
            for (int i = 0; i < _strRegKeyPath.Count; i++)
            {
                if (GetPlatformFullName(i) == strCheckedString)
                {
                    strThisRegKeyPath = _strRegKeyPath[i];
                    strThisRelease = _strTargetRelease[i];
                    break;
                }
            }
            return strThisRegKeyPath;
        }
        #endregion
    }
}
