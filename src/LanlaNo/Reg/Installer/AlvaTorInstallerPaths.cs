/*
 * Builds, when constructed, the folder lists an installer works with: the application folders for
 * the 2017 to 2024 releases go into AppPathList, and the OEM entries go into OemPathList and
 * OemKeyList. The constructor makes two independent passes. The first fills AppPathList in one of
 * two ways, chosen by whether the HKLM install path contains AlvaTorPath.REL. The second reads a
 * "Location" value under each of 18 OEM registry keys. All three lists are public fields filled
 * only here, so callers read them after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using LanlaNo.Log;
using LanlaNo.path;
using LanlaNo.Env;

namespace LanlaNo.Reg.Installer
{
    public class AlvaTorInstallerPaths
    {
        /// <summary>
        /// In the registry branch this holds distinct, non-empty locations in release order, 2017
        /// first. In the other branch it always holds exactly eight entries.
        /// </summary>
        public List<string> AppPathList = new List<string>();
        /// <summary>
        /// Each entry is added in the same step as the matching OemPathList entry, so index k in
        /// one list pairs with index k in the other.
        /// </summary>
        public List<string> OemKeyList = new List<string>();
        public List<string> OemPathList = new List<string>();

        /// <summary>
        /// The log may be null. Per-key OEM lines are then skipped, and null is also what
        /// ReadAppExeLocation_HKLM receives.
        /// </summary>
        public AlvaTorInstallerPaths(AlvaTorLog log = null)
        {
            // This value picks the branch below and, in the else branch, is also the prefix of
            // every path.
            string RegHKLMAlvaTorPath = AlvaTorReg.ReadAlvaTorInstallPath_HKLM();

            // When the HKLM install path does not contain AlvaTorPath.REL, each release's folder is
            // read from the registry. Otherwise all eight folders are built from that path, with
            // no existence check.
            if (RegHKLMAlvaTorPath.Contains(AlvaTorPath.REL) == false)
            {
                // The switch maps i from 0 to 7 to the release keys 2017 to 2024. Every i has a
                // case, so key is never left empty.
                for (int i = 0; i <= 7; i++)
                {
                    string key = string.Empty;

                    switch (i)
                    {
                        case 0:
                            key = "ACAD2017";
                            break;
                        case 1:
                            key = "ACAD2018";
                            break;
                        case 2:
                            key = "ACAD2019";
                            break;
                        case 3:
                            key = "ACAD2020";
                            break;
                        case 4:
                            key = "ACAD2021";
                            break;
                        case 5:
                            key = "ACAD2022";
                            break;
                        case 6:
                            key = "ACAD2023";
                            break;
                        case 7:
                            key = "ACAD2024";
                            break;
                    }

                    string AppExeLocation = AlvaTorReg.ReadAppExeLocation_HKLM(key, log);

                    // Empty results and any result containing the text "Exception" add nothing, so
                    // fewer than eight entries is normal.
                    if (AppExeLocation != string.Empty && AppExeLocation.Contains("Exception") == false)
                    {
                        // A linear, case-sensitive exact match. For example, if 2019 and 2020 both
                        // return "C:\A\", one entry is kept, but "C:\A\" and "c:\a\" would both be
                        // kept.
                        bool exist = false;
                        foreach (var item in AppPathList)
                        {
                            if (item == AppExeLocation)
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (exist == false)
                        {
                            AppPathList.Add(AppExeLocation);
                        }
                    }
                }
            }
            else
            {
                // Plain concatenation, so RegHKLMAlvaTorPath needs a trailing separator to give, for
                // example, "...\ACAD2017\".
                AppPathList.Add(RegHKLMAlvaTorPath + "ACAD2017\\");
                AppPathList.Add(RegHKLMAlvaTorPath + "ACAD2018\\");
                AppPathList.Add(RegHKLMAlvaTorPath + "ACAD2019\\");
                AppPathList.Add(RegHKLMAlvaTorPath + "ACAD2020\\");
                AppPathList.Add(RegHKLMAlvaTorPath + "ACAD2021\\");
                AppPathList.Add(RegHKLMAlvaTorPath + "ACAD2022\\");
                AppPathList.Add(RegHKLMAlvaTorPath + "ACAD2023\\");
                AppPathList.Add(RegHKLMAlvaTorPath + "ACAD2024\\");
            }

            // The same value name is read under each of the 18 keys.
            string valueName = "Location";
            
            // The order of the cases fixes the order of OemPathList and OemKeyList. Case 0 is the
            // 2018 key and case 17 is the last 2024 EN key.
            for (int i = 0; i <= 17; i++) // 18 case
            {
                string Location = string.Empty;

                switch (i)
                {
                    // The fourth argument is an empty string. An empty result is treated below as
                    // "no location" for that key.
                    case 0: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.ALVATOR2018(), valueName, ""); break;
                    case 1: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.ALVATOR2019(), valueName, ""); break;
                    case 2: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.ALVATOR2020(), valueName, ""); break;
                    case 3: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.ALVATOR2021(), valueName, ""); break;
                    case 4: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.ALVATOR2022(), valueName, ""); break;
                    case 5: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.ALVATOR2022EN(), valueName, ""); break;
                    case 6: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.ALVATOR2023(), valueName, ""); break;
                    case 7: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.AUSTEDU2023(), valueName, ""); break;
                    case 8: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.AUSTTRL2023(), valueName, ""); break;
                    case 9: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.ALVATOR2023EN(), valueName, ""); break;
                    case 10: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.AUSTEDU2023EN(), valueName, ""); break;
                    case 11: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.AUSTTRL2023EN(), valueName, ""); break;
                    case 12: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.ALVATOR2024(), valueName, ""); break;
                    case 13: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.AUSTEDU2024(), valueName, ""); break;
                    case 14: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.AUSTTRL2024(), valueName, ""); break;
                    case 15: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.ALVATOR2024EN(), valueName, ""); break;
                    case 16: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.AUSTEDU2024EN(), valueName, ""); break;
                    case 17: Location = AlvaTorReg.ReadStringAlvaTorRegKey(Registry.LocalMachine, registry.AUSTTRL2024EN(), valueName, ""); break;
                }
                
                // Each key is logged with its index before filtering, including keys whose result
                // is empty.
                if (log != null)
                {
                    log.write("OEM Location(" + i.ToString() + ") path", Location, false, false);
                }
                
                // Only non-empty locations add entries. Unlike AppPathList, these entries are not
                // deduplicated, so two keys with the same location give two entries.
                if (Location != string.Empty)
                {
                    // Normalises the trailing backslash so later concatenation works: "D:\Oem"
                    // becomes "D:\Oem\", and "D:\Oem\" is kept as is.
                    if (!Location.EndsWith("\\"))
                    {
                        OemPathList.Add(Location + "\\");
                    }
                    else
                    {
                        OemPathList.Add(Location);
                    }

                    // This switch must list the keys in the same order as the read switch above.
                    // If the two orders differed, a path would be paired with the wrong key at the
                    // same index.
                    switch (i)
                    {
                        case 0: OemKeyList.Add(registry.ALVATOR2018()); break;
                        case 1: OemKeyList.Add(registry.ALVATOR2019()); break;
                        case 2: OemKeyList.Add(registry.ALVATOR2020()); break;
                        case 3: OemKeyList.Add(registry.ALVATOR2021()); break;
                        case 4: OemKeyList.Add(registry.ALVATOR2022()); break;
                        case 5: OemKeyList.Add(registry.ALVATOR2022EN()); break;
                        case 6: OemKeyList.Add(registry.ALVATOR2023()); break;
                        case 7: OemKeyList.Add(registry.AUSTEDU2023()); break;
                        case 8: OemKeyList.Add(registry.AUSTTRL2023()); break;
                        case 9: OemKeyList.Add(registry.ALVATOR2023EN()); break;
                        case 10: OemKeyList.Add(registry.AUSTEDU2023EN()); break;
                        case 11: OemKeyList.Add(registry.AUSTTRL2023EN()); break;
                        case 12: OemKeyList.Add(registry.ALVATOR2024()); break;
                        case 13: OemKeyList.Add(registry.AUSTEDU2024()); break;
                        case 14: OemKeyList.Add(registry.AUSTTRL2024()); break;
                        case 15: OemKeyList.Add(registry.ALVATOR2024EN()); break;
                        case 16: OemKeyList.Add(registry.AUSTEDU2024EN()); break;
                        case 17: OemKeyList.Add(registry.AUSTTRL2024EN()); break;
                    }
                }
            }
        }
    }
}
