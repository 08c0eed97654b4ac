/*
 * Reads, writes and deletes registry values and keys, mostly under one default subkey built from a
 * fixed base path plus "\R" and the short version from AlvaTorVersion. Four general writers (int,
 * double, bool, string) and several general readers take a root key, a key name, an entry name and
 * an optional folder. An empty key name falls back to the default subkey, and a non-empty folder
 * is appended after a backslash. Many thin wrappers fix the entry name and usually pick HKCU, so
 * each setting is one call, and writers and deleters report through a status string that is "OK"
 * when the try block completes. The last region adds an MSI SQL builder, a key-existence check,
 * exe-location lookups in HKLM, a shell registration under HKCU and a setup copy from HKLM to
 * HKCU.
 */
using System;
using System.IO;
using Microsoft.Win32;
using LanlaNo.Error;
using LanlaNo.Log;
using LanlaNo.Version;
using static LanlaNo.path.AlvaTorPath;
using System.Reflection;
using System.Collections.Generic;

namespace LanlaNo.Reg
{
    /// <summary>
    /// Helfer für den Zugriff auf die Registry von AlvaTor
    /// </summary>
    public static class AlvaTorReg
    {

        #region HKCU
        /// <summary>
        /// Parameter für das unformatierte Schreiben eines Int-Wertes 
        /// </summary>
        /// <param name="Key">Angabe, ob aus HKLM = Registry.LocalMachine oder HKCU = Registry.CurrentUser stammt</param>
        /// <param name="strKeyName">Name des Unterordners in HKey_Current_User. Bleibt dieser leer, so ist er "SOFTWARE\\LanlaNo\\insert-Version\\"</param>
        /// <param name="strKeyEntry">Name des Keys</param>
        /// <param name="iKeyValue">Wert des Keys, der geschrieben werden soll</param>
        public static string WriteIntAlvaTorRegKey(RegistryKey Key, string strKeyName, string strKeyEntry, int iKeyValue, bool bOverwrite, string strKeyFolder = "")
        {

            // An empty key name means the default subkey, which already carries the short version,
            // and a folder then goes one level below it. For example, key name "" and folder "F"
            // give the default path plus "\F". A non-empty key name is used as given, as a path
            // relative to Key, with no default prefix.
            if (strKeyName == string.Empty) strKeyName = _strAlvaTorKeyNameDefault;
            if (strKeyFolder != string.Empty)
                strKeyName = strKeyName + "\\" + strKeyFolder;

            // The status stays "OK" unless the try block throws. A write that is skipped because
            // the entry exists and bOverwrite is false also returns "OK", so callers cannot tell a
            // skipped write from a done one by the result.
            string strReturnCode = "OK";

            try
            {
                // CreateSubKey opens the key for writing and first creates every missing level of
                // the path, so a single write can build the whole default tree on a fresh profile.
                // Under HKLM this needs rights the process may not have; the resulting exception
                // is caught below.
                using (RegistryKey rKeyWR = Key.CreateSubKey(strKeyName))
                {
                    if (rKeyWR != null)
                    {
                        // The existing value is kept unless it is missing or the caller asks for
                        // overwrite. With bOverwrite false this acts as "write a default once";
                        // every caller in this class passes true.
                        if (rKeyWR.GetValue(strKeyEntry) == null || bOverwrite)
                        {
                            // Stored as REG_DWORD, the only kind that ReadIntAlvaTorRegKey,
                            // ReadDoubleAlvaTorRegKey and asReadIntAlvaTorRegKey accept when
                            // reading back.
                            rKeyWR.SetValue(strKeyEntry, iKeyValue, RegistryValueKind.DWord);
                        }
                        rKeyWR.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception goes to AlvaTorError.asShowError with false as second argument,
                // and the method returns a text rather than rethrowing, so the caller keeps
                // running.
                AlvaTorError.asShowError(ex, false, null);
                // The text names the entry and the int value, for example "Exception while writing
                // X with 5"; WriteAlvaTor00UserPath tells success from failure by comparing the
                // result with "OK".
                strReturnCode = "Exception while writing " + strKeyEntry + " with " + iKeyValue.ToString();
            }
            return strReturnCode;
        }

        /// <summary>
        /// Parameter für das unformatierte Schreiben eines Double-Wertes 
        /// </summary>
        /// <param name="Key">Angabe, ob aus HKLM = Registry.LocalMachine oder HKCU = Registry.CurrentUser stammt</param>
        /// <param name="strKeyName">Name des Unterordners in HKey_Current_User. Bleibt dieser leer, so ist er "SOFTWARE\\LanlaNo\\insert-Version\\"</param>
        /// <param name="strKeyEntry">Name des Keys</param>
        /// <param name="dKeyValue">Wert des Keys, der geschrieben werden soll</param>
        public static string WriteDoubleAlvaTorRegKey(RegistryKey Key, string strKeyName, string strKeyEntry, double dKeyValue, bool bOverwrite, string strKeyFolder = "")
        {

            // Same path rules as the int writer: an empty key name takes the default subkey and a
            // non-empty folder is appended with a backslash.
            if (strKeyName == string.Empty) strKeyName = _strAlvaTorKeyNameDefault;
            if (strKeyFolder != "")
                strKeyName = strKeyName + "\\" + strKeyFolder;

            string strReturnCode = "OK";

            try
            {
                using (RegistryKey rKeyWR = Key.CreateSubKey(strKeyName))
                {
                    if (rKeyWR != null)
                    {
                        // The existence check runs before the whole-number check, so with
                        // bOverwrite false an existing entry is left alone and even a fractional
                        // value returns "OK" without any error.
                        if (rKeyWR.GetValue(strKeyEntry) == null || bOverwrite)
                        {
                            // A DWord holds a 32-bit integer, and SetValue would round a fraction
                            // away. A value that has a fraction or does not fit in that range
                            // throws, and the catch below then reports it. So only whole numbers
                            // are stored.
                            if (dKeyValue != Math.Truncate(dKeyValue))
                                throw new ArgumentException(strKeyEntry + " takes whole numbers only: " + dKeyValue.ToString());
                            // For example, 3.0 passes the check above and is stored as DWord 3,
                            // while 2.5 throws before this line and nothing is written.
                            rKeyWR.SetValue(strKeyEntry, dKeyValue, RegistryValueKind.DWord);
                        }
                        rKeyWR.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                AlvaTorError.asShowError(ex, false, null);
                // The value in the returned text comes from ToString without a format provider, so
                // it follows the current culture's number format.
                strReturnCode = "Exception while writing " + strKeyEntry + " with " + dKeyValue.ToString();
            }
            return strReturnCode;
        }

        /// <summary>
        /// Parameter für das unformatierte Schreiben eines Bool-Wertes 
        /// </summary>
        /// <param name="Key">Angabe, ob aus HKLM = Registry.LocalMachine oder HKCU = Registry.CurrentUser stammt</param>
        /// <param name="strKeyName">Name des Unterordners in HKey_Current_User. Bleibt dieser leer, so ist er "SOFTWARE\\LanlaNo\\insert-Version\\"</param>
        /// <param name="strKeyEntry">Name des Keys</param>
        /// <param name="bKeyValue">Wert des Keys, der geschrieben werden soll</param>
        public static string WriteBoolAlvaTorRegKey(RegistryKey Key, string strKeyName, string strKeyEntry, bool bKeyValue, bool bOverwrite, string strKeyFolder = "")
        {
            // Same path rules as the other writers: empty key name means the default subkey, and a
            // folder is appended below it.
            if (strKeyName == string.Empty) strKeyName = _strAlvaTorKeyNameDefault;
            if (strKeyFolder != "")
                strKeyName = strKeyName + "\\" + strKeyFolder;

            string strReturnCode = "OK";
            // Booleans are stored as lowercase text in a REG_SZ, not as a number, so the int and
            // double readers never see them.
            string strKeyValue = "false";
            if (bKeyValue)
                strKeyValue = "true";

            try
            {
                using (RegistryKey rKeyWR = Key.CreateSubKey(strKeyName))
                {
                    if (rKeyWR != null)
                    {
                        if (rKeyWR.GetValue(strKeyEntry) == null || bOverwrite)
                        {
                            // Because the kind is String, a bool entry can also be read back with
                            // ReadStringAlvaTorRegKey, which returns "true" or "false".
                            rKeyWR.SetValue(strKeyEntry, strKeyValue, RegistryValueKind.String);
                        }
                        rKeyWR.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                AlvaTorError.asShowError(ex, false, null);
                // The reported value is the text "true" or "false" that was to be stored.
                strReturnCode = "Exception while writing " + strKeyEntry + " with " + strKeyValue;
            }
            return strReturnCode;
        }

        /// <summary>
        /// Parameter für das unformatierte Schreiben eines String-Wertes 
        /// </summary>
        /// <param name="Key">Angabe, ob aus HKLM = Registry.LocalMachine oder HKCU = Registry.CurrentUser stammt</param>
        /// <param name="strKeyName">Name des Unterordners in HKey_Current_User. Bleibt dieser leer, so ist er "SOFTWARE\\LanlaNo\\insert-Version\\"</param>
        /// <param name="strKeyEntry">Name des Keys</param>
        /// <param name="strKeyValue">Wert des Keys, der geschrieben werden soll</param>
        public static string WriteStringAlvaTorRegKey(RegistryKey Key, string strKeyName, string strKeyEntry, string strKeyValue, bool bOverwrite, string strKeyFolder = "")
        {

            // Same path rules as the other writers. Nearly every wrapper in this class routes
            // through here with an empty key name, so their entries all land in the default
            // subkey.
            if (strKeyName == string.Empty) strKeyName = _strAlvaTorKeyNameDefault;
            if (strKeyFolder != "")
                strKeyName = strKeyName + "\\" + strKeyFolder;

            string strReturnCode = "OK";

            try
            {
                // Writes under any root come through here, including ClassesRoot and the absolute
                // HKCU paths that asWriteOemDwgCommon passes as key name.
                using (RegistryKey rKeyWR = Key.CreateSubKey(strKeyName))
                {
                    if (rKeyWR != null)
                    {
                        // A null strKeyValue makes SetValue throw; the catch turns that into the
                        // error text.
                        if (rKeyWR.GetValue(strKeyEntry) == null || bOverwrite)
                        {
                            rKeyWR.SetValue(strKeyEntry, strKeyValue, RegistryValueKind.String);
                        }
                        rKeyWR.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures under ClassesRoot are not passed to asShowError; only the error text is
                // returned. Under every other root the exception is reported as in the other
                // writers.
                if (Key != Registry.ClassesRoot)
                {
                    AlvaTorError.asShowError(ex, false, null);
                }
                strReturnCode = "Exception while writing " + strKeyEntry + " with " + strKeyValue;
            }
            return strReturnCode;
        }


        /// <summary>
        /// Parameter für das Löschen von Keyentry 
        /// </summary>
        /// <param name="Key">Angabe, ob aus HKLM = Registry.LocalMachine oder HKCU = Registry.CurrentUser stammt</param>
        /// <param name="strKeyName">Angabe des Ordners, welcher Keyentry enthält; bei ClassRoot leerlassen!</param>
        /// <param name="strKeyEntry">der endgültige Name des Keys selbst. Im Falle strKeyName leer ist: =Keyname</param>
        /// <param name="strKeyFolder">Ordnername wird vor Keyname angefügt</param>
        public static string DeleteAlvaTorRegKeyValue(RegistryKey Key, string strKeyName, string strKeyEntry, string strKeyFolder = "")
        {
            // Under ClassesRoot an empty key name stays empty, because that combination selects
            // the subkey-tree deletion in the else branch below. Every other root falls back to
            // the default subkey as in the writers.
            if (strKeyName == string.Empty && Key != Registry.ClassesRoot) strKeyName = _strAlvaTorKeyNameDefault;
            if (strKeyFolder != string.Empty)
                strKeyName = strKeyName + "\\" + strKeyFolder;

            string strReturnCode = "OK";
            try
            {
                // Two modes: with a key name, or under any root but ClassesRoot, one named value
                // is removed from that key. With ClassesRoot and an empty key name, strKeyEntry
                // names a whole subkey directly under the root, which is deleted with all its
                // children.
                if (Key != Registry.ClassesRoot || strKeyName != string.Empty)
                {
                    // Opened writable, since DeleteValue needs write access. A missing key gives
                    // null, and the method returns "OK" without doing anything.
                    using (RegistryKey rKeyDR = Key.OpenSubKey(strKeyName, true))
                    {
                        if (rKeyDR != null)
                        {
                            // Names are compared with ==, so the match is case-sensitive, and an
                            // entry whose stored name differs only in case is left in place.
                            // Scanning the names first means DeleteValue is called only for a
                            // value that exists, so a missing entry is a silent "OK".
                            foreach (string strName in rKeyDR.GetValueNames())
                            {
                                if (strName == strKeyEntry)
                                {
                                    rKeyDR.DeleteValue(strName);
                                    break;
                                }
                            }

                            rKeyDR.Close();
                        }
                    }
                }
                else
                {
                    if (Key == Registry.ClassesRoot && strKeyName == string.Empty)
                    {
                        using (RegistryKey rKeyDR = Key)
                        {
                            if (rKeyDR != null)
                            {
                                // The whole tree under strKeyEntry goes, not just one value. If
                                // strKeyEntry does not exist, DeleteSubKeyTree throws, and under
                                // ClassesRoot that exception only becomes the returned text.
                                rKeyDR.DeleteSubKeyTree(strKeyEntry);
                            }
                            rKeyDR.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Key != Registry.ClassesRoot)
                {
                    AlvaTorError.asShowError(ex, false, null);
                }
                // The text joins the key path and the entry, for example "Exception while deleting
                // K with E".
                strReturnCode = "Exception while deleting " + strKeyName + " with " + strKeyEntry;
            }
            return strReturnCode;
        }

        /// <summary>
        /// Parameter für das Löschen von Keys ein Ordnerebene vorher 
        /// </summary>
        /// <param name="Key">Angabe, ob aus HKLM = Registry.LocalMachine oder HKCU = Registry.CurrentUser stammt</param>
        /// <param name="strKeyName">Angabe des Ordners, welcher der Keystructure vorangeht</param>
        /// <param name="strKeyEntry">der endgültige Name des Ordners selbst</param>
        public static string DeleteRegKey(RegistryKey Key, string strKeyName, string strKeyEntry)
        {
            // Deletes the subkey strKeyEntry with all its children, either below strKeyName or
            // directly below Key when strKeyName is empty. Unlike the value helpers, an empty key
            // name does not fall back to the default subkey, so callers pass full paths.
            string strReturnCode = "OK";
            try
            {
                bool bExist = false;
                if (strKeyName != string.Empty)
                {
                    // The parent is opened writable because DeleteSubKeyTree is called on it. If
                    // the parent is missing, nothing happens and "OK" is returned.
                    using (RegistryKey rKeyRootOwnSW = Key.OpenSubKey(strKeyName, true))
                    {
                        if (rKeyRootOwnSW != null)
                        {
                            // This read-only open only tests that the child exists.
                            // DeleteSubKeyTree throws on a missing child, so the check turns a
                            // missing subkey into a silent "OK".
                            using (RegistryKey rKeyDR = rKeyRootOwnSW.OpenSubKey(strKeyEntry))
                            {
                                if (rKeyDR != null)
                                {
                                    bExist = true;

                                    rKeyDR.Close();
                                }
                            }
                            if (bExist)
                            {
                                rKeyRootOwnSW.DeleteSubKeyTree(strKeyEntry);
                            }
                            rKeyRootOwnSW.Close();
                        }
                    }
                }
                else
                {
                    // With no key name, Key itself is the parent, so strKeyEntry is a path
                    // relative to the root.
                    using (RegistryKey rKeyRootOwnSW = Key)
                    {
                        if (rKeyRootOwnSW != null)
                        {
                            using (RegistryKey rKeyDR = rKeyRootOwnSW.OpenSubKey(strKeyEntry))
                            {
                                if (rKeyDR != null)
                                {
                                    bExist = true;

                                    rKeyDR.Close();
                                }
                            }
                            if (bExist)
                            {
                                rKeyRootOwnSW.DeleteSubKeyTree(strKeyEntry);
                            }
                            rKeyRootOwnSW.Close();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                if (Key != Registry.ClassesRoot)
                {
                    AlvaTorError.asShowError(ex, false, null);
                }
                // The text joins parent and child names, for example "Exception while deleting P
                // with C".
                strReturnCode = "Exception while deleting " + strKeyName + " with " + strKeyEntry;
            }
            return strReturnCode;
        }

        /// <summary>
        /// Parameter für das Lesen eines Int 
        /// </summary>
        /// <param name="Key">Angabe, ob aus HKLM = Registry.LocalMachine oder HKCU = Registry.CurrentUser stammt</param>
        /// <param name="strKeyName">erster Unterordner in HKCU im Root von Software. Bleibt er leer, so ist es auch der Name von strKeyEntry</param>
        /// <param name="strKeyEntry">zweiter Unterordner in HKCU im Root von Software</param>
        /// <param name="iKeyValue">out parameter. Wert des Keys, der geschrieben werden soll</param>
        /// <param name="strKeyFolder">Ordnername wird vor Keyname angefügt</param>
        public static string ReadIntAlvaTorRegKey(RegistryKey Key, string strKeyName, string strKeyEntry, ref int iKeyValue, string strKeyFolder = "")
        {
            // Same path rules as the writers. The read-only open below returns null for a missing
            // key, and the method then returns an empty string.
            if (strKeyName == string.Empty) strKeyName = _strAlvaTorKeyNameDefault;
            if (strKeyFolder != "")
                strKeyName = strKeyName + "\\" + strKeyFolder;

            // Return codes: "RenreLioVal" when a DWord entry of that name was read, an empty
            // string when the key or such an entry is absent, and an error text on exception. Only
            // the first case sets iKeyValue; otherwise it keeps the value the caller passed in,
            // which therefore serves as the default.
            string strReturnCode = string.Empty;

            try
            {
                using (RegistryKey rKeyRO = Key.OpenSubKey(strKeyName, false))
                {
                    if (rKeyRO != null)
                    {
                        foreach (string strValueName in rKeyRO.GetValueNames())
                        {
                            // An entry with the right name but another kind, such as the
                            // "true"/"false" strings of the bool writer, is skipped and reads as
                            // absent. The name comparison is case-sensitive.
                            if (rKeyRO.GetValueKind(strValueName) == RegistryValueKind.DWord && strKeyEntry == strValueName)
                            {
                                // Convert.ToInt32 on the boxed DWord gives the stored 32-bit value
                                // unchanged.
                                iKeyValue = Convert.ToInt32(rKeyRO.GetValue(strKeyEntry));
                                strReturnCode = "RenreLioVal";
                                break;
                            }
                        }
                        rKeyRO.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                AlvaTorError.asShowError(ex, false, null);
                // On an exception the caller gets this text instead of an empty string or
                // "RenreLioVal".
                strReturnCode = "Exception while reading " + strKeyEntry;
            }
            return strReturnCode;
        }


        /// <summary>
        /// Parameter für das Lesen eines Double 
        /// </summary>
        /// <param name="Key">Angabe, ob aus HKLM = Registry.LocalMachine oder HKCU = Registry.CurrentUser stammt</param>
        /// <param name="strKeyName">erster Unterordner in HKCU im Root von Software. Bleibt er leer, so ist es auch der Name von strKeyEntry</param>
        /// <param name="strKeyEntry">zweiter Unterordner in HKCU im Root von Software</param>
        /// <param name="dKeyValue">out parameter. Wert des Keys, der geschrieben werden soll</param>
        /// <param name="strKeyFolder">Ordnername wird vor Keyname angefügt</param>
        public static string ReadDoubleAlvaTorRegKey(RegistryKey Key, string strKeyName, string strKeyEntry, ref double dKeyValue, string strKeyFolder = "")
        {
            if (strKeyName == string.Empty) strKeyName = _strAlvaTorKeyNameDefault;
            if (strKeyFolder != "")
                strKeyName = strKeyName + "\\" + strKeyFolder;

            // This stays "OK" in every case, including a missing entry or an exception, so callers
            // tell a read from a miss only by dKeyValue, which keeps its incoming value unless a
            // DWord entry is found.
            string strReturnCode = "OK";

            try
            {
                using (RegistryKey rKeyRO = Key.OpenSubKey(strKeyName, false))
                {
                    if (rKeyRO != null)
                    {
                        foreach (string strValueName in rKeyRO.GetValueNames())
                        {
                            // Only DWord entries are read, so a value that is found is always a
                            // whole number, matching what WriteDoubleAlvaTorRegKey can store. The
                            // name comparison is case-sensitive.
                            if (rKeyRO.GetValueKind(strValueName) == RegistryValueKind.DWord && strKeyEntry == strValueName)
                            {
                                dKeyValue = Convert.ToDouble(rKeyRO.GetValue(strValueName));
                                break;
                            }
                        }
                        rKeyRO.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                AlvaTorError.asShowError(ex, false, null);
            }

            return strReturnCode;

        }


        /// <summary>
        /// Parameter für das Lesen eines String 
        /// </summary>
        /// <param name="strKeyName">erster Unterordner in HKCU im Root von Software. Bleibt er leer, so ist es auch der Name von strKeyEntry</param>
        /// <param name="strKeyEntry">zweiter Unterordner in HKCU im Root von Software</param>
        public static string ReadStringAlvaTorRegKey(string strKeyName, string strKeyEntry)
        {
            // Shortcut for the HKCU root with no folder; the key name and entry pass through
            // unchanged.
            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry);
        }
        /// <summary>
        /// Parameter für das Lesen eines String 
        /// </summary>
        /// <param name="Key">Angabe, ob aus HKLM = Registry.LocalMachine oder HKCU = Registry.CurrentUser stammt</param>
        /// <param name="strKeyName">erster Unterordner in HKCU im Root von Software. Bleibt er leer, so ist es auch der Name von strKeyEntry</param>
        /// <param name="strKeyEntry">zweiter Unterordner in HKCU im Root von Software</param>
        /// <param name="strKeyFolder">Ordnername wird vor Keyname angefügt</param>
        public static string ReadStringAlvaTorRegKey(RegistryKey Key, string strKeyName, string strKeyEntry, string strKeyFolder = "")
        {
            // Like the other readers, the default subkey is used when the key name is empty. A
            // missing key and a missing entry both give an empty string, so an empty stored value
            // cannot be told apart from none.
            if (strKeyName == string.Empty) strKeyName = _strAlvaTorKeyNameDefault;
            if (strKeyFolder != string.Empty)
                strKeyName = strKeyName + "\\" + strKeyFolder;

            string strReturnValue = string.Empty;

            try
            {
                using (RegistryKey rKeyRO = Key.OpenSubKey(strKeyName, false))
                {
                    if (rKeyRO != null)
                    {
                        foreach (string strValueName in rKeyRO.GetValueNames())
                        {
                            // Names are compared after ToLower on both sides, so this reader finds
                            // an entry regardless of case, unlike the int, bool and HKLM readers,
                            // which compare exactly. A null strKeyEntry throws here and ends in
                            // the catch.
                            if (strValueName.ToLower() == strKeyEntry.ToLower())
                            {
                                // The cast throws if the value is not a string, for example a
                                // DWord. The catch then reports it and returns an empty string.
                                strReturnValue = (string)rKeyRO.GetValue(strKeyEntry);
                                // A null from GetValue is mapped to empty, so together with the
                                // catch this method never returns null.
                                if (strReturnValue == null)
                                {
                                    strReturnValue = string.Empty;
                                }
                                break;
                            }
                        }
                        rKeyRO.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing read right or a non-string value, gives an empty
                // string as well as a report through asShowError.
                AlvaTorError.asShowError(ex, false, null);
                strReturnValue = string.Empty;
            }

            return strReturnValue;
        }

        /// <summary>
        /// Lesen eines String aus HKLM unterhalb des AlvaTor-Standardordners
        /// </summary>
        /// <param name="strKeyFolder">Ordnername wird an den Standardordner angefügt</param>
        /// <param name="strKeyEntry">Name des Keys</param>
        public static string asReadHKLMStringAlvaTorRegKey(string strKeyFolder, string strKeyEntry)
        {
            // Always reads HKLM below the default subkey, with an optional folder; an HKCU value
            // of the same name is not consulted.
            string strReturnValue = string.Empty;

            try
            {
                string strKeyName = string.Empty;
                // An empty folder means the default subkey itself; otherwise the folder is
                // appended, so "F" gives the default path plus "\F".
                if (strKeyFolder == string.Empty)
                    strKeyName = _strAlvaTorKeyNameDefault;
                else
                    strKeyName = _strAlvaTorKeyNameDefault + "\\" + strKeyFolder;

                // Opened read-only; a missing key yields null here and an empty result, with no
                // report.
                using (RegistryKey rKeyRO = Registry.LocalMachine.OpenSubKey(strKeyName, false))
                {
                    if (rKeyRO != null)
                    {
                        foreach (string strValueName in rKeyRO.GetValueNames())
                        {
                            if (strValueName == strKeyEntry)
                            {
                                // Unlike ReadStringAlvaTorRegKey, this keeps a null result as null,
                                // and the name must match exactly, including case.
                                strReturnValue = (string)rKeyRO.GetValue(strKeyEntry);
                                break;
                            }
                        }
                        rKeyRO.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // A non-string value makes the cast throw before the assignment, so strReturnValue
                // stays empty after the report.
                AlvaTorError.asShowError(ex, false, null);
            }

            return strReturnValue;
        }

        /// <summary>
        /// Lesen eines Bool aus HKCU unterhalb des AlvaTor-Standardordners
        /// </summary>
        /// <param name="strKeyFolder">Ordnername wird an den Standardordner angefügt</param>
        /// <param name="strKeyEntry">Name des Keys</param>
        public static bool asReadBoolAlvaTorRegKey(string strKeyFolder, string strKeyEntry)
        {
            bool bReturnValue = false;

            try
            {
                string strKeyName = string.Empty;
                if (strKeyFolder == string.Empty)
                    strKeyName = _strAlvaTorKeyNameDefault;
                else
                    strKeyName = _strAlvaTorKeyNameDefault + "\\" + strKeyFolder;

                // Always HKCU and always the default subkey plus the optional folder; unlike the
                // general readers there is no root parameter.
                using (RegistryKey rKeyRO = Registry.CurrentUser.OpenSubKey(strKeyName, false))
                {
                    if (rKeyRO != null)
                    {
                        foreach (string strValueName in rKeyRO.GetValueNames())
                        {
                            if (strValueName == strKeyEntry)
                            {
                                // Only the exact string "true", as WriteBoolAlvaTorRegKey stores it,
                                // counts as true. Any other text, a missing value or an error
                                // gives false.
                                if ((string)rKeyRO.GetValue(strKeyEntry) == "true")
                                    bReturnValue = true;
                                break;
                            }
                        }
                        rKeyRO.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                AlvaTorError.asShowError(ex, false, null);
            }

            return bReturnValue;
        }

        /// <summary>
        /// Lesen eines Int aus HKCU unterhalb des AlvaTor-Standardordners
        /// </summary>
        /// <param name="strKeyFolder">Ordnername wird an den Standardordner angefügt</param>
        /// <param name="strKeyEntry">Name des Keys</param>
        public static int asReadIntAlvaTorRegKey(string strKeyFolder, string strKeyEntry)
        {
            // -1 is returned for a missing key, a missing or non-DWord entry, and an exception, so
            // a stored -1 cannot be told apart from no value.
            int iReturnValue = -1;

            try
            {
                string strKeyName = string.Empty;
                if (strKeyFolder == string.Empty)
                    strKeyName = _strAlvaTorKeyNameDefault;
                else
                    strKeyName = _strAlvaTorKeyNameDefault + "\\" + strKeyFolder;

                using (RegistryKey rKeyRO = Registry.CurrentUser.OpenSubKey(strKeyName, false))
                {
                    if (rKeyRO != null)
                    {
                        foreach (string strValueName in rKeyRO.GetValueNames())
                        {
                            // Same kind and exact-name rule as ReadIntAlvaTorRegKey: only a DWord
                            // entry whose name matches in case is read.
                            if (rKeyRO.GetValueKind(strValueName) == RegistryValueKind.DWord && strKeyEntry == strValueName)
                            {
                                iReturnValue = Convert.ToInt32(rKeyRO.GetValue(strValueName));
                                break;
                            }
                        }
                        rKeyRO.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                AlvaTorError.asShowError(ex, false, null);
            }

            return iReturnValue;
        }

        /// <summary>
        /// Lesen eines String unter dem angegebenen HKCU-Key
        /// </summary>
        /// <param name="strKeyName">vollständiger Name des Ordners in HKCU</param>
        /// <param name="strKeyEntry">Name des Keys</param>
        public static string asHKCU_ReadAlvaTorOemLocationKey(string strKeyName, string strKeyEntry)
        {
            // Takes the full key name as given, with no default subkey. A missing key gives an
            // empty string, but a missing entry gives null, because GetValue returns null and
            // nothing maps it to empty.
            string strReturnValue = string.Empty;

            try
            {
                using (RegistryKey rKeyRO = Registry.CurrentUser.OpenSubKey(strKeyName, false))
                {
                    if (rKeyRO != null)
                    {
                        // A non-string value makes the cast throw; the catch reports it and the
                        // empty initial value is returned.
                        strReturnValue = (string)rKeyRO.GetValue(strKeyEntry);
                        rKeyRO.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                AlvaTorError.asShowError(ex, false, null);
            }

            return strReturnValue;
        }

        #endregion
        #region HKCU Lesefunktionen
        /// <summary>
        /// Helferfunktionen für das Lesen
        /// </summary>
        public static string ReadAlvaTorDbVer()
        {
            // The parameterless and _HKLM variants only pick the root; all three read the same
            // entry name in the default subkey of that root.
            return ReadAlvaTorDbVer(Registry.CurrentUser);
        }
        public static string ReadAlvaTorDbVer_HKLM()
        {
            return ReadAlvaTorDbVer(Registry.LocalMachine);
        }
        public static string ReadAlvaTorDbVer(RegistryKey Key)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorDbVer";
            string strKeyFolder = "";
            // Empty key name and folder put the entry directly in the default subkey of the chosen
            // root, which has the same short-version path under HKLM and HKCU.
            return ReadStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyFolder);
        }
        public static string ReadAlvaTorInstallPath()
        {
            return ReadAlvaTorInstallPath(Registry.CurrentUser);
        }
        public static string ReadAlvaTorInstallPath_HKLM()
        {
            return ReadAlvaTorInstallPath(Registry.LocalMachine);
        }
        public static string ReadAlvaTorInstallPath(RegistryKey Key)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorInstallPath";
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyFolder);
        }

        /// <summary>
        /// Each UserPath reader takes the raw string, which is empty if absent, and passes it
        /// together with its entry name to FormatPathEndingForSplitPath from AlvaTorPath; that
        /// result is returned.
        /// </summary>
        public static string ReadAlvaTor00UserPath()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor00UserPath";
            string strKeyFolder = "";
            return FormatPathEndingForSplitPath(ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder), strKeyEntry);
        }

        /// <summary>
        /// GetSplits is given ',' as separator, so the stored string may hold several
        /// comma-separated paths. Each List reader goes through its own formatting reader first, so
        /// the splitting sees the formatted text.
        /// </summary>
        public static List<string> ReadAlvaTor00UserPathList()
        {
            return AlvaTorString.GetSplits(ReadAlvaTor00UserPath(), ',');
        }

        public static string ReadAlvaTor10UserPath()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor10UserPath";
            string strKeyFolder = "";
            return FormatPathEndingForSplitPath(ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder), strKeyEntry);
        }

        public static List<string> ReadAlvaTor10UserPathList()
        {
            return AlvaTorString.GetSplits(ReadAlvaTor10UserPath(), ',');
        }

        public static string ReadAlvaTor20UserPath()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor20UserPath";
            string strKeyFolder = "";
            return FormatPathEndingForSplitPath(ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder), strKeyEntry);
        }

        public static List<string> ReadAlvaTor20UserPathList()
        {
            return AlvaTorString.GetSplits(ReadAlvaTor20UserPath(), ',');
        }

        public static string ReadAlvaTor21UserPath()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor21UserPath";
            string strKeyFolder = "";
            return FormatPathEndingForSplitPath(ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder), strKeyEntry);
        }

        public static List<string> ReadAlvaTor21UserPathList()
        {
            return AlvaTorString.GetSplits(ReadAlvaTor21UserPath(), ',');
        }

        public static string ReadAlvaTor22UserPath()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor22UserPath";
            string strKeyFolder = "";
            return FormatPathEndingForSplitPath(ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder), strKeyEntry);
        }

        public static List<string> ReadAlvaTor22UserPathList()
        {
            return AlvaTorString.GetSplits(ReadAlvaTor22UserPath(), ',');
        }

        public static string ReadAlvaTor23UserPath()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor23UserPath";
            string strKeyFolder = "";
            return FormatPathEndingForSplitPath(ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder), strKeyEntry);
        }

        public static List<string> ReadAlvaTor23UserPathList()
        {
            return AlvaTorString.GetSplits(ReadAlvaTor23UserPath(), ',');
        }
        /// <summary>
        /// QuickHelp is read raw, without the path formatting that the UserPath readers apply, even
        /// though it sits among them.
        /// </summary>
        public static string ReadAlvaTor24QuickHelp()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor24QuickHelp";
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder);
        }
        public static string ReadAlvaTor24UserPath()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor24UserPath";
            string strKeyFolder = "";
            return FormatPathEndingForSplitPath(ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder), strKeyEntry);
        }

        public static List<string> ReadAlvaTor24UserPathList()
        {
            return AlvaTorString.GetSplits(ReadAlvaTor24UserPath(), ',');
        }
        public static string ReadAlvaTor26UserPath()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor26UserPath";
            string strKeyFolder = "";
            return FormatPathEndingForSplitPath(ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder), strKeyEntry);
        }

        public static List<string> ReadAlvaTor26UserPathList()
        {
            return AlvaTorString.GetSplits(ReadAlvaTor26UserPath(), ',');
        }
        public static string ReadAlvaTor40UserPath()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor40UserPath";
            string strKeyFolder = "";
            return FormatPathEndingForSplitPath(ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder), strKeyEntry);
        }

        public static List<string> ReadAlvaTor40UserPathList()
        {
            return AlvaTorString.GetSplits(ReadAlvaTor40UserPath(), ',');
        }

        /// <summary>
        /// Display mode, the 3D flag, LicOn, splash and wizard settings are stored and returned as
        /// plain strings; this class does not interpret their content.
        /// </summary>
        public static string ReadAlvaTorDisplayMode()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorDisplayMode";
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder);
        }
        /// <summary>
        /// Height goes through the double reader, which accepts only DWord values, and the returned
        /// text is "OK" whether or not an entry was found; dValue carries the answer.
        /// </summary>
        public static string ReadAlvaTorHeight(ref double dValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorHeight";
            string strKeyFolder = "";
            return ReadDoubleAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, ref dValue, strKeyFolder);
        }
        public static string ReadAlvaTorIs3dModeOn()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorIs3dModeOn";
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder);
        }
        /// <summary>
        /// Language is a DWord; WriteAlvaTorLanguageDE and WriteAlvaTorLanguageEN store 1 and 2.
        /// iLanguage is left unchanged when no DWord entry exists, so the caller's initial value
        /// acts as the default.
        /// </summary>
        public static string ReadAlvaTorLanguage(ref int iLanguage)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorLanguage";
            string strKeyFolder = "";
            return ReadIntAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, ref iLanguage, strKeyFolder);
        }

        public static string ReadAlvaTorLicOn()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorLicOn";
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder);
        }
        /// <summary>
        /// Reads the DWord that the CursorKey writers store: 1 for on, 0 for off, or any whole
        /// number given to WriteAlvaTorCursorKey.
        /// </summary>
        public static string ReadAlvaTorCursorKey(ref int iVal)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorCursorKey";
            string strKeyFolder = "";
            return ReadIntAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, ref iVal, strKeyFolder);
        }
        /// <summary>
        /// Like the height, the scale factor is read only from a DWord, so it comes back as a whole
        /// number.
        /// </summary>
        public static string ReadAlvaTorScaleFactor(ref double dValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorScaleFactor";
            string strKeyFolder = "";
            return ReadDoubleAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, ref dValue, strKeyFolder);
        }
        public static string ReadAlvaTorSplash()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorSplash";
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder);
        }

        /// <summary>
        /// The entry name is "AlvaTorVersion" plus the platform text, so platform "P" reads
        /// "AlvaTorVersionP".
        /// </summary>
        public static string ReadAlvaTorVersion(string strTargetPlatform)
        {
            return ReadAlvaTorVersion(Registry.CurrentUser, strTargetPlatform);
        }
        public static string ReadAlvaTorVersion(RegistryKey Key, string strTargetPlatform)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorVersion" + strTargetPlatform;
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyFolder);
        }

        /// <summary>
        /// Reads HKCU only; "Previous" is appended after the platform, so platform "P" reads
        /// "AlvaTorVersionPPrevious".
        /// </summary>
        public static string ReadAlvaTorVersionPrevious(string strTargetPlatform)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorVersion" + strTargetPlatform + "Previous";
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder);
        }

        public static string ReadAlvaTorWizard()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorWizard";
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder);
        }

        /// <summary>
        /// The target platform becomes a folder under the default subkey and strLic is the entry
        /// name, so platform "P" and strLic "L" read entry "L" in the default path plus "\P".
        /// </summary>
        public static string ReadAlvaTorLic(string strLic, string strTargetPlatform)
        {
            string strKeyFolder = strTargetPlatform;
            string strKeyName = string.Empty;
            string strKeyEntry = strLic;

            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder);
        }
        /// <summary>
        /// ToString gives no leading zero, so category 5 reads "AlvaTor5LastInsert", not a
        /// two-digit name like the "AlvaTor00UserPath" entry.
        /// </summary>
        public static string ReadAlvaTorDcLastInsert(ushort iAlvaTorCat)
        {
            string strKeyName = string.Empty;
            // The entry name holds the category number in decimal. For example, category 20 gives
            // "AlvaTor20LastInsert".
            string strKeyEntry = "AlvaTor" + iAlvaTorCat.ToString() + "LastInsert";
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder);
        }
        /// <summary>
        /// The four RenreLio readers return the stored strings unparsed; the caller gets back
        /// exactly what the matching writer stored.
        /// </summary>
        public static string ReadRenreLioInterval()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "RenreLioInterval";
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder);
        }

        public static string ReadRenreLioLastCheck()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "RenreLioLastCheck";
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder);
        }

        public static string ReadRenreLioVersionNumber()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "RenreLioVersionNumber";
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder);
        }

        public static string ReadRenreLioReleaseDate()
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "RenreLioReleaseDate";
            string strKeyFolder = "";
            return ReadStringAlvaTorRegKey(Registry.CurrentUser, strKeyName, strKeyEntry, strKeyFolder);
        }

        #endregion
        #region HKCU Schreibfunktionen
        /// <summary>
        /// Helferfunktionen für das Schreiben
        /// </summary>
        public static string WriteAlvaTor00UserPath(string strKeyValue, bool bResetPath = false)
        {
            // Shortcut for HKCU; the reset logic lives in the overload below.
            return WriteAlvaTor00UserPath(Registry.CurrentUser, strKeyValue, bResetPath);
        }
        public static string WriteAlvaTor00UserPath(RegistryKey Key, string strKeyValue, bool bResetPath = false)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor00UserPath";
            string strKeyFolder = "";
            // An empty value counts the same as a reset request. The default becomes the parent of
            // the common documents folder plus "\LanlaNo\".
            if (bResetPath || strKeyValue == string.Empty)
            {
                // The parent of the common documents folder, not the folder itself, becomes the
                // base: if that folder is "X:\A\Docs", the value is "X:\A\LanlaNo\". The trailing
                // backslash lets the category writers below append their folder names directly.
                DirectoryInfo dirDocumentRootFolder = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments));
                strKeyValue = dirDocumentRootFolder.Parent.FullName + "\\LanlaNo\\";
            }
            // Always overwrites, so a reset replaces any path stored before.
            string strRet = WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
            // The new path is returned only on a successful reset; otherwise the status text is
            // returned. An empty input without bResetPath still writes the default path but
            // returns "OK", not that path.
            if (strRet == "OK")
            {
                if (bResetPath)
                    return strKeyValue;
            }
            return strRet;
        }

        public static string WriteAlvaTor10UserPath(string strKeyValue, bool bResetPath = false)
        {
            return WriteAlvaTor10UserPath(Registry.CurrentUser, strKeyValue, bResetPath);
        }
        public static string WriteAlvaTor10UserPath(RegistryKey Key, string strKeyValue, bool bResetPath = false)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor10UserPath";
            string strKeyFolder = "";
            // On reset the caller supplies the base, which should end in a backslash, and the
            // category folder is appended: base "X:\A\LanlaNo\" gives "X:\A\LanlaNo\10 Starter\".
            // The string returned by a reset of WriteAlvaTor00UserPath has that form. Unlike the
            // 00 writer, an empty value is written as is, and the result is always the status
            // text, never the path.
            if (bResetPath)
            {
                strKeyValue = strKeyValue + "10 Starter\\";
            }
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTor20UserPath(string strKeyValue, bool bResetPath = false)
        {
            return WriteAlvaTor20UserPath(Registry.CurrentUser, strKeyValue, bResetPath);
        }
        public static string WriteAlvaTor20UserPath(RegistryKey Key, string strKeyValue, bool bResetPath = false)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor20UserPath";
            string strKeyFolder = "";
            // Same pattern as the 10 writer: on reset "20 Licht\" is appended to the given base,
            // which therefore needs its own trailing backslash.
            if (bResetPath)
            {
                strKeyValue = strKeyValue + "20 Licht\\";
            }
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTor21UserPath(string strKeyValue, bool bResetPath = false)
        {
            return WriteAlvaTor21UserPath(Registry.CurrentUser, strKeyValue, bResetPath);
        }
        public static string WriteAlvaTor21UserPath(RegistryKey Key, string strKeyValue, bool bResetPath = false)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor21UserPath";
            string strKeyFolder = "";
            if (bResetPath)
            {
                strKeyValue = strKeyValue + "21 Audio\\";
            }
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }
        public static string WriteAlvaTor22UserPath(string strKeyValue, bool bResetPath = false)
        {
            return WriteAlvaTor22UserPath(Registry.CurrentUser, strKeyValue, bResetPath);
        }
        public static string WriteAlvaTor22UserPath(RegistryKey Key, string strKeyValue, bool bResetPath = false)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor22UserPath";
            string strKeyFolder = "";
            if (bResetPath)
            {
                strKeyValue = strKeyValue + "22 Video\\";
            }
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTor23UserPath(string strKeyValue, bool bResetPath = false)
        {
            return WriteAlvaTor23UserPath(Registry.CurrentUser, strKeyValue, bResetPath);
        }
        public static string WriteAlvaTor23UserPath(RegistryKey Key, string strKeyValue, bool bResetPath = false)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor23UserPath";
            string strKeyFolder = "";
            if (bResetPath)
            {
                strKeyValue = strKeyValue + "23 Buehne\\";
            }
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }
        public static string WriteAlvaTor24QuickHelp(string strKeyValue, bool bResetPath = false)
        {
            return WriteAlvaTor24QuickHelp(Registry.CurrentUser, strKeyValue);
        }
        public static string WriteAlvaTor24QuickHelp(RegistryKey Key, string strKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor24QuickHelp";
            string strKeyFolder = "";
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }
        public static string WriteAlvaTor24UserPath(string strKeyValue, bool bResetPath = false)
        {
            return WriteAlvaTor24UserPath(Registry.CurrentUser, strKeyValue, bResetPath);
        }
        public static string WriteAlvaTor24UserPath(RegistryKey Key, string strKeyValue, bool bResetPath = false)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor24UserPath";
            string strKeyFolder = "";
            if (bResetPath)
            {
                strKeyValue = strKeyValue + "24 Traversen\\";
            }
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTor26UserPath(string strKeyValue, bool bResetPath = false)
        {
            return WriteAlvaTor26UserPath(Registry.CurrentUser, strKeyValue, bResetPath);
        }
        public static string WriteAlvaTor26UserPath(RegistryKey Key, string strKeyValue, bool bResetPath = false)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor26UserPath";
            string strKeyFolder = "";
            if (bResetPath)
            {
                strKeyValue = strKeyValue + "26 Rigging\\";
            }
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTor40UserPath(string strKeyValue, bool bResetPath = false)
        {
            return WriteAlvaTor40UserPath(Registry.CurrentUser, strKeyValue, bResetPath);
        }
        public static string WriteAlvaTor40UserPath(RegistryKey Key, string strKeyValue, bool bResetPath = false)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor40UserPath";
            string strKeyFolder = "";
            if (bResetPath)
            {
                strKeyValue = strKeyValue + "40 Fairground\\";
            }
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTorCursorKey(double dKeyValue)
        {
            return WriteAlvaTorCursorKey(Registry.CurrentUser, dKeyValue);
        }
        /// <summary>
        /// The value goes through WriteDoubleAlvaTorRegKey, so only whole numbers are stored and a
        /// fraction returns an error text.
        /// </summary>
        public static string WriteAlvaTorCursorKey(RegistryKey Key, double dKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorCursorKey";
            string strKeyFolder = "";
            return WriteDoubleAlvaTorRegKey(Key, strKeyName, strKeyEntry, dKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTorCursorKeyOn()
        {
            return WriteAlvaTorCursorKeyOn(Registry.CurrentUser);
        }
        public static string WriteAlvaTorCursorKeyOn(RegistryKey Key)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorCursorKey";
            string strKeyFolder = "";
            // 1 stands for on and 0 for off, both stored as DWord in the same entry that
            // ReadAlvaTorCursorKey reads.
            return WriteDoubleAlvaTorRegKey(Key, strKeyName, strKeyEntry, 1, true, strKeyFolder);
        }
        public static string WriteAlvaTorCursorKeyOff()
        {
            return WriteAlvaTorCursorKeyOff(Registry.CurrentUser);
        }

        public static string WriteAlvaTorCursorKeyOff(RegistryKey Key)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorCursorKey";
            string strKeyFolder = "";
            // Writes 0 to the same entry as the on variant, always overwriting.
            return WriteDoubleAlvaTorRegKey(Key, strKeyName, strKeyEntry, 0, true, strKeyFolder);
        }

        public static string WriteAlvaTorDbVer(string strKeyValue)
        {
            return WriteAlvaTorDbVer(Registry.CurrentUser, strKeyValue);
        }
        public static string WriteAlvaTorDbVer(RegistryKey Key, string strKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorDbVer";
            string strKeyFolder = "";
            // DbVer is a plain string in the default subkey; ReadAlvaTorDbVer reads it back from
            // HKCU or, with its _HKLM variant, from HKLM.
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTorDisplayMode(string strKeyValue)
        {
            return WriteAlvaTorDisplayMode(Registry.CurrentUser, strKeyValue);
        }
        public static string WriteAlvaTorDisplayMode(RegistryKey Key, string strKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorDisplayMode";
            string strKeyFolder = "";
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTorHeight(double dKeyValue)
        {
            return WriteAlvaTorHeight(Registry.CurrentUser, dKeyValue);
        }
        /// <summary>
        /// Height is stored as a DWord like the other double settings, so a fractional height such
        /// as 2.5 is refused with an error text rather than rounded.
        /// </summary>
        public static string WriteAlvaTorHeight(RegistryKey Key, double dKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorHeight";
            string strKeyFolder = "";
            return WriteDoubleAlvaTorRegKey(Key, strKeyName, strKeyEntry, dKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTorInstallPath(string strKeyValue)
        {
            return WriteAlvaTorInstallPath(Registry.CurrentUser, strKeyValue);
        }
        public static string WriteAlvaTorInstallPath(RegistryKey Key, string strKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorInstallPath";
            string strKeyFolder = "";
            // Stores the install path as text; CopyAlvaTorRegistryKeyFromHKLMtoHKCU calls the HKCU
            // overload with an empty string.
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTorIs3dModeOn(string strKeyValue)
        {
            return WriteAlvaTorIs3dModeOn(Registry.CurrentUser, strKeyValue);
        }
        public static string WriteAlvaTorIs3dModeOn(RegistryKey Key, string strKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorIs3dModeOn";
            string strKeyFolder = "";
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTorLanguage(double dKeyValue)
        {
            return WriteAlvaTorLanguage(Registry.CurrentUser, dKeyValue);
        }
        public static string WriteAlvaTorLanguage(RegistryKey Key, double dKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorLanguage";
            string strKeyFolder = "";
            // Any whole-number language code is accepted here; the DE and EN variants below are
            // fixed shortcuts for 1 and 2.
            return WriteDoubleAlvaTorRegKey(Key, strKeyName, strKeyEntry, dKeyValue, true, strKeyFolder);
        }
        public static string WriteAlvaTorLanguageDE()
        {
            return WriteAlvaTorLanguageDE(Registry.CurrentUser);
        }
        public static string WriteAlvaTorLanguageDE(RegistryKey Key)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorLanguage";
            string strKeyFolder = "";
            // The language is stored as a DWord: 1 is written here and 2 in the EN variant.
            // ReadAlvaTorLanguage reads the same entry as an int.
            return WriteDoubleAlvaTorRegKey(Key, strKeyName, strKeyEntry, 1, true, strKeyFolder);
        }
        public static string WriteAlvaTorLanguageEN()
        {
            return WriteAlvaTorLanguageEN(Registry.CurrentUser);
        }
        public static string WriteAlvaTorLanguageEN(RegistryKey Key)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorLanguage";
            string strKeyFolder = "";
            return WriteDoubleAlvaTorRegKey(Key, strKeyName, strKeyEntry, 2, true, strKeyFolder);
        }

        public static string WriteAlvaTorLicOn(string strKeyValue)
        {
            return WriteAlvaTorLicOn(Registry.CurrentUser, strKeyValue);
        }
        public static string WriteAlvaTorLicOn(RegistryKey Key, string strKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorLicOn";
            string strKeyFolder = "";
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTorScaleFactor(double dKeyValue)
        {
            return WriteAlvaTorScaleFactor(Registry.CurrentUser, dKeyValue);
        }
        /// <summary>
        /// A scale factor with a fraction, such as 1.5, is refused by WriteDoubleAlvaTorRegKey and
        /// returned as an error text; only whole factors reach the registry.
        /// </summary>
        public static string WriteAlvaTorScaleFactor(RegistryKey Key, double dKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorScaleFactor";
            string strKeyFolder = "";
            return WriteDoubleAlvaTorRegKey(Key, strKeyName, strKeyEntry, dKeyValue, true, strKeyFolder);
        }

        public static string WriteAlvaTorSplash(string strKeyValue)
        {
            return WriteAlvaTorSplash(Registry.CurrentUser, strKeyValue);
        }
        public static string WriteAlvaTorSplash(RegistryKey Key, string strKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorSplash";
            string strKeyFolder = "";
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }
        public static string WriteAlvaTorVersion(string strTargetPlatform, string strKeyValue)
        {
            return WriteAlvaTorVersion(Registry.CurrentUser, strTargetPlatform, strKeyValue);
        }
        public static string WriteAlvaTorVersion(RegistryKey Key, string strTargetPlatform, string strKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorVersion" + strTargetPlatform;
            string strKeyFolder = "";
            // Platform "P" writes entry "AlvaTorVersionP", the same name that ReadAlvaTorVersion
            // reads.
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }
        public static string WriteAlvaTorVersionPrevious(string strTargetPlatform, string strKeyValue)
        {
            return WriteAlvaTorVersionPrevious(Registry.CurrentUser, strTargetPlatform, strKeyValue);
        }
        public static string WriteAlvaTorVersionPrevious(RegistryKey Key, string strTargetPlatform, string strKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorVersion" + strTargetPlatform + "Previous";
            string strKeyFolder = "";
            // The Previous entry sits next to the current one in the default subkey;
            // DeleteAlvaTorVersionPrevious removes it under the same name.
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }
        public static void DeleteAlvaTorVersionPrevious(string strTargetPlatform)
        {
            DeleteAlvaTorVersionPrevious(Registry.CurrentUser, strTargetPlatform);
        }
        /// <summary>
        /// Removes the value, not a key. The status text from DeleteAlvaTorRegKeyValue is dropped,
        /// so the caller gets no result, and a missing entry is a no-op.
        /// </summary>
        public static void DeleteAlvaTorVersionPrevious(RegistryKey Key, string strTargetPlatform)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorVersion" + strTargetPlatform + "Previous";
            string strKeyFolder = "";
            DeleteAlvaTorRegKeyValue(Key, strKeyName, strKeyEntry, strKeyFolder);
        }
        public static string WriteAlvaTorWizard(string strKeyValue)
        {
            return WriteAlvaTorWizard(Registry.CurrentUser, strKeyValue);
        }
        public static string WriteAlvaTorWizard(RegistryKey Key, string strKeyValue)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTorWizard";
            string strKeyFolder = "";
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }
        public static string WriteAlvaTorLic(string strLic, string strTargetPlatform, string strKeyValue)
        {
            return WriteAlvaTorLic(Registry.CurrentUser, strLic, strTargetPlatform, strKeyValue);
        }
        /// <summary>
        /// Mirrors ReadAlvaTorLic: the platform is a folder under the default subkey, which
        /// CreateSubKey creates if needed, and strLic names the entry.
        /// </summary>
        public static string WriteAlvaTorLic(RegistryKey Key, string strLic, string strTargetPlatform, string strKeyValue)
        {
            string strKeyFolder = strTargetPlatform;
            string strKeyName = string.Empty;
            string strKeyEntry = strLic;
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strKeyValue, true, strKeyFolder);
        }
        public static string WriteAlvaTorDcLastInsert(ushort iAlvaTorCat, string strEntId)
        {
            return WriteAlvaTorDcLastInsert(Registry.CurrentUser, iAlvaTorCat, strEntId);
        }
        /// <summary>
        /// Same entry naming as ReadAlvaTorDcLastInsert, so a value written for a category number
        /// is read back with the same number.
        /// </summary>
        public static string WriteAlvaTorDcLastInsert(RegistryKey Key, ushort iAlvaTorCat, string strEntId)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "AlvaTor" + iAlvaTorCat.ToString() + "LastInsert";
            string strKeyFolder = "";
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strEntId, true, strKeyFolder);
        }

        public static string WriteRenreLioInterval(string strUpdateInterval)
        {
            return WriteRenreLioInterval(Registry.CurrentUser, strUpdateInterval);
        }

        public static string WriteRenreLioInterval(RegistryKey Key, string strUpdateInterval)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "RenreLioInterval";
            string strKeyFolder = "";
            // The four RenreLio writers store their arguments unchanged as strings with overwrite;
            // there is no format check, so the readers return exactly what was passed.
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strUpdateInterval, true, strKeyFolder);
        }

        public static string WriteRenreLioLastCheck(string strLastUpdateCheckDate)
        {
            return WriteRenreLioLastCheck(Registry.CurrentUser, strLastUpdateCheckDate);
        }

        public static string WriteRenreLioLastCheck(RegistryKey Key, string strLastUpdateCheckDate)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "RenreLioLastCheck";
            string strKeyFolder = "";
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strLastUpdateCheckDate, true, strKeyFolder);
        }

        public static string WriteRenreLioVersionNumber(string strUpdateVersionNumber)
        {
            return WriteRenreLioVersionNumber(Registry.CurrentUser, strUpdateVersionNumber);
        }

        public static string WriteRenreLioVersionNumber(RegistryKey Key, string strUpdateVersionNumber)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "RenreLioVersionNumber";
            string strKeyFolder = "";
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strUpdateVersionNumber, true, strKeyFolder);
        }

        public static string WriteRenreLioReleaseDate(string strUpdateReleaseDate)
        {
            return WriteRenreLioReleaseDate(Registry.CurrentUser, strUpdateReleaseDate);
        }

        public static string WriteRenreLioReleaseDate(RegistryKey Key, string strUpdateReleaseDate)
        {
            string strKeyName = string.Empty;
            string strKeyEntry = "RenreLioReleaseDate";
            string strKeyFolder = "";
            return WriteStringAlvaTorRegKey(Key, strKeyName, strKeyEntry, strUpdateReleaseDate, true, strKeyFolder);
        }
        #endregion

        #region MSI Installer

        /// <summary>
        /// Builds one INSERT statement for the Windows Installer Registry table. root is placed
        /// without quotes, so it must already be a number literal, while the other five values go
        /// inside single quotes as given. An empty component is replaced by a fixed component name.
        /// </summary>
        public static string GetRegistrySql(string registry, string root, string key, string name, string value, string component = "")
        {
            if (component == string.Empty) component = "ACADDefaultProfile.9599B01F_3204_4F93_BD41_1646BA90F079";
            // For example registry "R1", root "1", key "K", name "N" and value "V" give VALUES
            // ('R1',1,'K','N','V',...) with the component as the last quoted value.
            string registrysql = "INSERT INTO `Registry` (`Registry`.`Registry`,`Registry`.`Root`,`Registry`.`Key`,`Registry`.`Name`,`Registry`.`Value`,`Registry`.`Component_`) VALUES ('" + registry + "'," + root + ",'" + key + "','" + name + "','" + value + "','" + component + "')";
            return registrysql;
        }

        #endregion
        #region Allgemeine Helferfunktionen

        /// <summary>
        /// Must stay above _strAlvaTorKeyNameDefault: static fields initialize in text order and
        /// the default is built from this base. Placed below it, this field would still be null at
        /// that point, and the default would be built from an empty base.
        /// </summary>
        static private string _strAlvaTorKeyNameBase = "Software\\LanlaNo";
        /// <summary>
        /// Default subkey for every entry in this class: the base path plus "\R" and the short
        /// version from AlvaTorVersion. It is a static field, so it is fixed once when the class is
        /// first used, and every caller that passes an empty key name ends up under it.
        /// </summary>
        static private string _strAlvaTorKeyNameDefault = _strAlvaTorKeyNameBase + "\\R" + AlvaTorVersion.asGetThisAlvaTorShortVersion();

        /// <summary>
        /// Returns 1 if the subkey opens read-only and 0 otherwise. The name is a full path
        /// relative to Key, with no default subkey. With a log, the header, the name, the result
        /// and the footer are written around the check.
        /// </summary>
        public static int asCheckForKey(RegistryKey Key, string strKeyFullName, AlvaTorLog log)
        {
            if (log != null)
            {
                log.writeHeader(MethodBase.GetCurrentMethod().Name + "()");
                log.write("strKeyFullName", strKeyFullName);
            }
            int iExist = 0;

            try
            {

                // OpenSubKey without a writable flag opens read-only, which is enough to test
                // existence.
                using (RegistryKey regKey = Key.OpenSubKey(strKeyFullName))
                {
                    if (regKey != null)
                    {
                        if (log != null)
                            log.write("regKey", regKey.ToString());
                        iExist = 1;
                        regKey.Close();
                    }
                    else
                    {
                        if (regKey == null)
                            if (log != null)
                                log.write("regKey", "null");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves iExist at 0, so a failed check reads the same as a missing
                // key. Unlike the other helpers, this passes true as the second argument to
                // asShowError.
                AlvaTorError.asShowError(ex, true, null);
            }
            if (log != null)
                log.writeFooter();

            return iExist;
        }
        /// <summary>
        /// Reads from HKLM in the default subkey. The log, when given, gets the key path and the
        /// found location, which is empty if the entry is missing.
        /// </summary>
        public static String ReadAppExeLocation_HKLM(string strKeyPath, AlvaTorLog log = null)
        {
            if (log != null)
            {
                log.writeHeader(MethodBase.GetCurrentMethod().Name + "()");
                log.write("strKeyPath", strKeyPath);
            }
            // A full default path is passed as the key name, so that name is used as is. The entry
            // name is "AlvaTorAppPath_" followed by strKeyPath.
            string strAppLocation = ReadStringAlvaTorRegKey(Registry.LocalMachine, _strAlvaTorKeyNameDefault, "AlvaTorAppPath_" + strKeyPath);
            if (log != null)
            {
                log.write("strAppLocation", strAppLocation);
                log.writeFooter();
            }
            return strAppLocation;
        }
        /// <summary>
        /// The key path is a full path relative to HKLM, not under the default subkey, because a
        /// non-empty key name is used as given by ReadStringAlvaTorRegKey.
        /// </summary>
        public static String asReadOemExeLocation(string strKeyPath = "", bool bAddExe = true, AlvaTorLog log = null)
        {
            if (log != null)
            {
                log.writeHeader(MethodBase.GetCurrentMethod().Name + "()");
                log.write("strKeyPath", strKeyPath);
            }

            // An empty key path means the OEM root key from AlvaTorVersion is used. The tests below
            // for the exe name then look at that resolved key.
            if (strKeyPath == "")
            {
                strKeyPath = AlvaTorVersion.asGetOemRootKey();
            }
            // If the Location value is missing, this is string.Empty. The exe name is still
            // appended, which gives a bare "\AlvaTor.exe".
            string strOemLocation = ReadStringAlvaTorRegKey(Registry.LocalMachine, strKeyPath, "Location");
            // With bAddExe false the Location value is returned alone, or an empty string if it is
            // missing.
            if (bAddExe)
            {
                string strPath = "\\AlvaTor.exe";
                // The key path is compared in upper case, so case does not matter. The first
                // prefix that matches decides the exe name; with no match the name stays AlvaTor.exe.
                if (strKeyPath.ToUpper().Contains("AUSTEDU-"))
                    strPath = "\\AlvaTorEdu.exe";
                else if (strKeyPath.ToUpper().Contains("AUSTFGND-"))
                    strPath = "\\AlvaTorFgnd.exe";
                else if (strKeyPath.ToUpper().Contains("AUSTN-"))
                    strPath = "\\AlvaTorN.exe";
                else if (strKeyPath.ToUpper().Contains("AUSTTRL-"))
                    strPath = "\\AlvaTorTrl.exe";
                // The exe name brings its own leading backslash, so Location should not end in
                // one: "X:\App" gives "X:\App\AlvaTor.exe".
                strOemLocation = strOemLocation + strPath;
            }
            if (log != null)
            {
                log.write("strOemLocation", strOemLocation);
                log.writeFooter();
            }
            return strOemLocation;
        }

        /// <summary>
        /// Registers a shell entry for the given platform under HKCU: the apps key gets an unnamed
        /// default value naming the fixed identifier plus the platform, and a subkey of that same
        /// name receives DDE and launch values.
        /// </summary>
        public static void asWriteOemDwgCommon(string strOemPlatform)
        {
            string strRegDwgCommon = "SOFTWARE\\Autodesk\\DwgCommon\\shellex\\apps";

            // An empty entry name writes the key's unnamed default value. The key name is
            // non-empty, so it is used as given relative to HKCU, not under the default subkey.
            WriteStringAlvaTorRegKey(Registry.CurrentUser, strRegDwgCommon, "", "{F29F85E0-4FF9-1068-AB91-08002B27B3D9}:" + strOemPlatform, true, "");

            // For platform "P" the subkey path becomes the apps path plus a backslash, the
            // identifier, a colon and "P".
            strRegDwgCommon = strRegDwgCommon + "\\{F29F85E0-4FF9-1068-AB91-08002B27B3D9}:" + strOemPlatform;

            // The DDE values are written only when the subkey did not exist before this call, so
            // an existing registration keeps its DDE values. The check has to come before the
            // writes below, because those writes create the key.
            if (asCheckForKey(Registry.CurrentUser, strRegDwgCommon, null) == 0)
            {
                // The subkey's unnamed default value holds the bare identifier, without the
                // platform suffix.
                WriteStringAlvaTorRegKey(Registry.CurrentUser, strRegDwgCommon, "", "{F29F85E0-4FF9-1068-AB91-08002B27B3D9}", true, "");
                WriteStringAlvaTorRegKey(Registry.CurrentUser, strRegDwgCommon, "OpenDdeExec", "[open(\"%1\")]", true, "");
                // The open and print DdeSvc values name the same DDE service.
                WriteStringAlvaTorRegKey(Registry.CurrentUser, strRegDwgCommon, "OpenDdeSvc", "LanlaNo.DDE", true, "");
                WriteStringAlvaTorRegKey(Registry.CurrentUser, strRegDwgCommon, "PrintDdeExec", "[_FILEOPEN \"%1\" _PLOT ]", true, "");
                WriteStringAlvaTorRegKey(Registry.CurrentUser, strRegDwgCommon, "PrintDdeSvc", "LanlaNo.DDE", true, "");
            }

            // Called with defaults: the OEM root key from AlvaTorVersion and an exe name chosen
            // from that key.
            string strRegOemPathEXE = asReadOemExeLocation();

            // The launch commands are written on every call and overwrite old ones, so they follow
            // the current Location. The quotes keep a path with spaces as one argument, and %1 is
            // the shell's placeholder for the file.
            WriteStringAlvaTorRegKey(Registry.CurrentUser, strRegDwgCommon, "OpenLaunch", "\"" + strRegOemPathEXE + "\" \"%1\"", true, "");
            // Print uses the same exe with a /print switch before the file placeholder.
            WriteStringAlvaTorRegKey(Registry.CurrentUser, strRegDwgCommon, "PrintLaunch", "\"" + strRegOemPathEXE + "\" /print \"%1\"", true, "");
        }

        /// <summary>
        /// unterstützend für AlvaTor Setup
        /// </summary>
        public static bool CopyAlvaTorRegistryKeyFromHKLMtoHKCU(AlvaTorLog log, string strAlvaTorVersionFull, bool bErrorSilent)
        {
            // Copies the version subtree from HKLM\Software to HKCU\Software. Returns true unless
            // an exception occurs; a missing HKLM or HKCU Software key is only logged and still
            // gives true.
            if (log != null)
                log.writeHeader(MethodBase.GetCurrentMethod().Name + "()");

            try
            {
                // First writes an empty AlvaTorInstallPath with overwrite to the HKCU default
                // subkey, which also creates that subkey chain before anything is copied.
                string strReturnValue = WriteAlvaTorInstallPath(string.Empty);
                if (log != null)
                    log.write("Write Registry AlvaTorInstallPath", strReturnValue);

                // HKLM Software is opened read-only, since it is only the copy source.
                using (RegistryKey regKeyHKLM = Registry.LocalMachine.OpenSubKey("Software", false))
                {
                    if (regKeyHKLM != null)
                    {
                        if (log != null)
                            log.write("HKLM", regKeyHKLM.ToString());

                        // HKCU Software is opened writable, because the copy creates keys under
                        // it.
                        using (RegistryKey regKeyHKCU = Registry.CurrentUser.OpenSubKey("Software", true))
                        {
                            if (regKeyHKCU != null)
                            {
                                if (log != null)
                                    log.write("HKCU", regKeyHKCU.ToString());

                                // Only the first three characters of the full version are used:
                                // "12345" gives "LanlaNo\R123". A string shorter than three
                                // characters throws here and the method returns false. This name
                                // is built from the argument, not from the short version behind
                                // the default subkey, so the two differ if the argument carries
                                // another version.
                                string strAlvaTorVersionKey = "LanlaNo\\R" + strAlvaTorVersionFull.Substring(0, 3);

                                // The same relative name is used on both sides, so the HKLM
                                // subtree lands at the matching path under HKCU Software.
                                AlvaTorRegistryCopy.CopyKey(regKeyHKLM, regKeyHKCU, strAlvaTorVersionKey, strAlvaTorVersionKey, log);
                                regKeyHKCU.Close();
                            }
                            else
                            {
                                if (regKeyHKCU == null)
                                    if (log != null)
                                        log.write("HKCU", "null");
                            }
                        }
                        regKeyHKLM.Close();
                    }
                    else
                    {
                        if (regKeyHKLM == null)
                            if (log != null)
                                log.write("HKLM", "null");
                    }
                }
            }
            catch (Exception ex)
            {
                // bErrorSilent and the log are passed on to asShowError.
                AlvaTorError.asShowError(ex, bErrorSilent, log);
                // The dialog only happens when a log is present; an exception ends in false either
                // way.
                if (log != null)
                {
                    string strError = ">> ERROR! YOU NEED TO INSTALL THE LanlaNo Developer Installer!";
                    MsgBox.Show(strError, "", "", MsgBox.MsgButtons.OK, MsgBox.MsgIcons.None, 0);
                    log.write("Exception", ex.ToString(), true, true);
                    log.write("Key in HKEY_LOCAL_MACHINE\\SOFTWARE\\LanlaNo\\ is missing!\\n" + strError, false, true);
                }
                return false;
            }
            // The footer is written only on success; the exception path returns before it.
            if (log != null)
                log.writeFooter();
            return true;
        }
        #endregion
    }
}
