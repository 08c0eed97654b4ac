/*
 * Exercises the registry helpers. AlvaTorReg reads and writes typed values under the program's
 * versioned key in HKCU or HKLM, copies that key from machine to user and writes a file handler.
 * AlvaTorRegistryInfo collects product rows from CAD release entries, and AlvaTorRegistry and
 * AlvaTorInstallerPaths read what is installed. Each test wraps its keys in TestKey, sometimes
 * with a seeded value, and Dialogs captures the messages a failing call shows. An empty subkey
 * passed to AlvaTorReg addresses DefaultKey itself, as the raw reads of stored values confirm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanlaNo.Env;
using LanlaNo.Installer.Reg;
using LanlaNo.Log;
using LanlaNo.Reg;
using LanlaNo.Reg.Installer;
using Microsoft.Win32;
using Xunit;

namespace RenreLio.Tests
{
    /// <summary>
    /// The registry parts (JOBS.md L3-L8), on Mono's own registry; each test removes what it wrote.
    /// </summary>
    public class RegistryTests
    {
        /// <summary>
        /// The same versioned key the code under test writes to.
        /// </summary>
        static readonly string DefaultKey = @"Software\LanlaNo\R" + LanlaNo.Version.AlvaTorVersion.asGetThisAlvaTorShortVersion();
        static readonly RegistryKey HKCU = Registry.CurrentUser;
        static readonly RegistryKey HKLM = Registry.LocalMachine;

        /// <summary>
        /// Reads a raw stored value, or null when the key is missing, so what was written can be
        /// checked without going through the code under test.
        /// </summary>
        static object Value(RegistryKey root, string key, string name)
        {
            using (RegistryKey k = root.OpenSubKey(key)) return k == null ? null : k.GetValue(name);
        }

        [Fact]
        public void ValuesAreWrittenReadAndDeletedUnderTheDefaultKey()
        {
            using (new TestKey(HKCU, DefaultKey))
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                int i = 0;
                double d = 0;
                // The final true is the overwrite flag; the next test shows that false keeps an
                // existing value.
                Assert.Equal("OK", AlvaTorReg.WriteIntAlvaTorRegKey(HKCU, "", "TestInt", 7, true));
                // A successful int read returns the text RenreLioVal rather than OK, and hands the
                // value back through ref.
                Assert.Equal("RenreLioVal", AlvaTorReg.ReadIntAlvaTorRegKey(HKCU, "", "TestInt", ref i));
                Assert.Equal(7, i);
                // Stores 3 first so that the failing write below has a value to leave untouched.
                AlvaTorReg.WriteAlvaTorHeight(3);
                // A DWord holds no fraction: 1.5 is told as an error and the 3 stays.
                Assert.NotEqual("OK", AlvaTorReg.WriteAlvaTorHeight(1.5));
                AlvaTorReg.ReadAlvaTorHeight(ref d);
                Assert.Equal(3.0, d);
                // Exactly one dialog appears: the error for the fractional height, which names the
                // value.
                Assert.Contains("AlvaTorHeight", dialogs.Seen.Single());
                AlvaTorReg.WriteBoolAlvaTorRegKey(HKCU, "", "TestBool", true, true);
                Assert.True(AlvaTorReg.asReadBoolAlvaTorRegKey("", "TestBool"));
                AlvaTorReg.WriteAlvaTorDbVer("2023.1");
                Assert.Equal("2023.1", AlvaTorReg.ReadAlvaTorDbVer());
                AlvaTorReg.WriteAlvaTorLanguageEN();
                AlvaTorReg.ReadAlvaTorLanguage(ref i);
                // The English language setting reads back as 2.
                Assert.Equal(2, i);
                Assert.Equal("2023.1", Value(HKCU, DefaultKey, "AlvaTorDbVer"));

                Assert.Equal("OK", AlvaTorReg.DeleteAlvaTorRegKeyValue(HKCU, "", "TestInt"));
                // After deletion, the int read reports -1 for the missing value.
                Assert.Equal(-1, AlvaTorReg.asReadIntAlvaTorRegKey("", "TestInt"));
            }
        }

        [Fact]
        public void ValuesAreKeptUnlessOverwrittenAndReadOnlyInTheirKind()
        {
            using (new TestKey(HKCU, DefaultKey))
            using (new TestKey(HKLM, DefaultKey))
            {
                AlvaTorReg.WriteStringAlvaTorRegKey(HKCU, "", "TestValue", "first", true);
                // With false the existing value is not overwritten, so first remains.
                AlvaTorReg.WriteStringAlvaTorRegKey(HKCU, "", "TestValue", "second", false);
                Assert.Equal("first", AlvaTorReg.ReadStringAlvaTorRegKey("", "TestValue"));
                int i = 5;
                // Reading a string value as an int returns an empty string and leaves the ref
                // argument at its preset 5, so a caller's default survives.
                Assert.Equal(string.Empty, AlvaTorReg.ReadIntAlvaTorRegKey(HKCU, "", "TestValue", ref i));
                Assert.Equal(5, i);

                // Licence values go into a subkey named after the platform, under the default key.
                AlvaTorReg.WriteAlvaTorLic("Lic101", "ACAD2023", "granted");
                Assert.Equal("granted", Value(HKCU, DefaultKey + @"\ACAD2023", "Lic101"));
                Assert.Equal("granted", AlvaTorReg.ReadAlvaTorLic("Lic101", "ACAD2023"));
                // This install path is written to HKLM and read back by the HKLM reader.
                AlvaTorReg.WriteAlvaTorInstallPath(HKLM, "/opt/lanlano/");
                Assert.Equal("/opt/lanlano/", AlvaTorReg.ReadAlvaTorInstallPath_HKLM());
                AlvaTorReg.WriteAlvaTor10UserPath("/opt/base/", true);
                // The base folder gets a fixed subfolder appended and ends with a backslash and a
                // semicolon.
                Assert.Equal("/opt/base/10 Starter\\;", AlvaTorReg.ReadAlvaTor10UserPath());
            }
        }

        [Fact]
        public void TheLanlaNoKeyIsCopiedFromHklmToHkcu()
        {
            using (new TestKey(HKLM, DefaultKey, "AlvaTorDbVer", "2023.5"))
            using (new TestKey(HKLM, DefaultKey + @"\ACAD2023", "Count", 3))
            using (new TestKey(HKCU, DefaultKey))
            {
                string version = typeof(AlvaTorReg).Assembly.GetName().Version.ToString();
                // Returns true when the copy succeeds, here with the assembly's own version
                // passed.
                Assert.True(AlvaTorReg.CopyAlvaTorRegistryKeyFromHKLMtoHKCU(new AlvaTorLog(), version, false));
                Assert.Equal("2023.5", Value(HKCU, DefaultKey, "AlvaTorDbVer"));
                // A value the machine side lacks still appears on the user side, as an empty
                // string.
                Assert.Equal("", Value(HKCU, DefaultKey, "AlvaTorInstallPath"));
                using (RegistryKey copied = HKCU.OpenSubKey(DefaultKey + @"\ACAD2023"))
                {
                    Assert.Equal(3, copied.GetValue("Count"));
                    // The value kind is kept, so a DWord does not turn into a string.
                    Assert.Equal(RegistryValueKind.DWord, copied.GetValueKind("Count"));
                }
            }
        }

        [Fact]
        public void AMissingHklmKeyIsToldAndTheCopyFails()
        {
            using (new TestKey(HKCU, DefaultKey))
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                // Without the machine key the copy fails, and here, with true as the last
                // argument, exactly one message asks for the developer installer.
                Assert.False(AlvaTorReg.CopyAlvaTorRegistryKeyFromHKLMtoHKCU(new AlvaTorLog(), "9.9.9.9", true));
                Assert.Contains("YOU NEED TO INSTALL THE LanlaNo Developer Installer!", dialogs.Seen.Single());
            }
        }

        [Fact]
        public void TheDwgHandlerIsWrittenForTheOemPlatform()
        {
            const string apps = @"SOFTWARE\Autodesk\DwgCommon\shellex\apps";
            const string handler = apps + @"\{F29F85E0-4FF9-1068-AB91-08002B27B3D9}:ALVATOR2023";
            using (new TestKey(HKCU, @"SOFTWARE\Autodesk\DwgCommon"))
            using (new TestKey(HKLM, DefaultKey, "Location", "/opt/lanlano"))
            {
                // Location is read from the machine key and the handler is written under the user
                // key. The default value of apps names the handler, and each launch command quotes
                // the exe path.
                AlvaTorReg.asWriteOemDwgCommon("ALVATOR2023");
                Assert.Equal("{F29F85E0-4FF9-1068-AB91-08002B27B3D9}:ALVATOR2023", Value(HKCU, apps, ""));
                Assert.Equal("LanlaNo.DDE", Value(HKCU, handler, "OpenDdeSvc"));
                // Location and the exe name are joined with a backslash, so a Unix-style location
                // yields mixed separators.
                Assert.Equal("\"/opt/lanlano\\AlvaTor.exe\" \"%1\"", Value(HKCU, handler, "OpenLaunch"));

                // An existing handler keeps its DDE entries; the launch commands follow the exe.
                AlvaTorReg.WriteStringAlvaTorRegKey(HKCU, handler, "OpenDdeSvc", "Kept", true);
                // Location is moved so that the second write can be told apart from the first.
                AlvaTorReg.WriteStringAlvaTorRegKey(HKLM, "", "Location", "/opt/moved", true);
                AlvaTorReg.asWriteOemDwgCommon("ALVATOR2023");
                Assert.Equal("Kept", Value(HKCU, handler, "OpenDdeSvc"));
                Assert.Equal("\"/opt/moved\\AlvaTor.exe\" /print \"%1\"", Value(HKCU, handler, "PrintLaunch"));
                // For a key that does not exist the location part is empty, leaving only the exe
                // name with its leading backslash; the education instance gets its own exe name.
                Assert.Equal("\\AlvaTorEdu.exe", AlvaTorReg.asReadOemExeLocation(@"Software\None\AustEdu-6101:407"));
            }
        }

        [Fact]
        public void TheMsiRegistryRowIsWrittenAsSql()
        {
            // The row is built as an INSERT for the MSI Registry table, with Root unquoted and a
            // fixed Component_ appended; backslashes pass through without doubling.
            Assert.Equal("INSERT INTO `Registry` (`Registry`.`Registry`,`Registry`.`Root`,`Registry`.`Key`,`Registry`.`Name`,`Registry`.`Value`,`Registry`.`Component_`) VALUES ('Reg1',1,'Software\\LanlaNo','Path','C:\\','ACADDefaultProfile.9599B01F_3204_4F93_BD41_1646BA90F079')",
                         AlvaTorReg.GetRegistrySql("Reg1", "1", "Software\\LanlaNo", "Path", "C:\\"));
        }

        [Fact]
        public void ProductRowsAreBuiltFromEntriesAndLookedUpByRelease()
        {
            using (new TestKey(HKCU, @"Software\Autodesk\AutoCAD\R24.2", "CurVer", "ACAD-6101:407"))
            using (RegistryKey acad = HKCU.OpenSubKey(@"Software\Autodesk\AutoCAD\R24.2"))
            {
                AlvaTorLog log = null;
                AlvaTorRegistryInfo info = new AlvaTorRegistryInfo();
                // The first row reads its instance from the key's CurVer. The next two pass no key
                // and give the instance string and, as the optional last argument, the path
                // directly.
                Assert.True(info.BuildList(acad, "R24.2", "", ref log));
                Assert.True(info.BuildList(null, "R27", "AlvaTor-6101:409", ref log, @"Software\X"));
                Assert.True(info.BuildList(null, "R27", "AustEdu-6101:407", ref log, @"Software\Y"));
                // Targets come out in the order the rows were added.
                Assert.Equal(new[] { "ACAD2023", "ALVATOR2023EN", "AUSTEDU2023" }, info.GetTargets());
                // The last argument makes the comparison ignore case.
                Assert.Equal(@"Software\Autodesk\AutoCAD\R24.2", info.asGetAcadRegKeyPath("R24.2"), true);
                // The two R27 rows are told apart by appending EDU to the release for the
                // education row.
                Assert.Equal("LanlaNo Free Education", info.asGetTargetName("R27EDU"));
                Assert.Equal(new[] { "AutoCAD 2023 - Deutsch", "LanlaNo 2023 - English", "LanlaNo Free Education 2023 - Deutsch" }, info.asGetTargetNamesCol().Cast<string>());
                string release = null;
                // A lookup by display name returns the key path and passes the release back
                // through ref.
                Assert.Equal(@"Software\X", info.asGetRegKeyPathRelease("LanlaNo 2023 - English", ref release));
                Assert.Equal("R27", release);

                List<string> installerTargets = new List<string> { "ALVATOR2023EN" };
                // Cropping keeps only the rows whose target is in the given list.
                Assert.True(info.CropTargetList(ref installerTargets));
                Assert.Equal(new[] { "ALVATOR2023EN" }, info.GetTargets());
            }
        }

        [Fact]
        public void AnEntryWithoutAKnownInstanceGivesNoProduct()
        {
            using (new TestKey(HKCU, @"Software\Autodesk\AutoCAD\R24.1"))
            using (RegistryKey empty = HKCU.OpenSubKey(@"Software\Autodesk\AutoCAD\R24.1"))
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                AlvaTorLog log = null;
                AlvaTorRegistryInfo info = new AlvaTorRegistryInfo();
                // A key with no CurVer gives false and adds no row.
                Assert.False(info.BuildList(empty, "R24.1", "", ref log));
                Assert.Equal(0, info.asListSize());
                // With an unknown instance string the call returns false, yet it still adds a row
                // whose target is empty, as GetTargets shows.
                Assert.False(info.BuildList(empty, "R27", "Other-1:1", ref log));
                Assert.Equal(new[] { "" }, info.GetTargets());

                // Without a key, an unknown entry and a path left out still give whole rows.
                Assert.False(info.BuildList(null, "R27", "Other-1:1", ref log, @"Software\X"));
                Assert.True(info.BuildList(null, "R27", "AlvaTor-6101:407", ref log));
                Assert.True(info.BuildList(null, "R28", "AlvaTor-7101:407", ref log, @"Software\Y"));
                Assert.Equal(new[] { "", "", "ALVATOR2023", "ALVATOR2024" }, info.GetTargets());
                // Release R28 finds the row that was given the path.
                Assert.Equal(@"Software\Y", info.asGetAcadRegKeyPath("R28"));
                // None of these cases shows a dialog.
                Assert.Empty(dialogs.Seen);
            }
        }

        [Fact]
        public void TheInstalledTargetsAreReadFromTheRegistry()
        {
            AlvaTorLog log = null;
            // With no matching keys the result is null, not an empty array.
            Assert.Null(new AlvaTorRegistry().ReadTargetPlatformKeys(ref log));
            using (new TestKey(HKCU, @"Software\Autodesk\AutoCAD\R24.3", "CurVer", "ACAD-7101:409"))
            using (new TestKey(HKCU, registry.ALVATOR2024EN()))
            using (new TestKey(HKCU, registry.AUSTEDU2023()))
            {
                // The expected order differs from the order the keys were created in, so it comes
                // from how the reader walks the keys.
                Assert.Equal(new[] { "ACAD2024", "AUSTEDU2023", "ALVATOR2024EN" }, new AlvaTorRegistry().ReadTargetPlatformKeys(ref log));
            }
        }

        [Fact]
        public void InstalledAddOnAndOemFoldersAreReadFromHklm()
        {
            using (new TestKey(HKLM, DefaultKey, "AlvaTorAppPath_ACAD2023", "/opt/lanlano/app/"))
            using (new TestKey(HKLM, registry.ALVATOR2023(), "Location", "/opt/lanlano/2023"))
            {
                // Two app path values name the same folder, and the list holds it once.
                AlvaTorReg.WriteStringAlvaTorRegKey(HKLM, "", "AlvaTorAppPath_ACAD2024", "/opt/lanlano/app/", true);
                AlvaTorInstallerPaths paths = new AlvaTorInstallerPaths();
                Assert.Equal(new[] { "/opt/lanlano/app/" }, paths.AppPathList);
                // The OEM folder comes from the product key's Location with a backslash appended.
                Assert.Equal(new[] { "/opt/lanlano/2023\\" }, paths.OemPathList);
                Assert.Equal(new[] { registry.ALVATOR2023() }, paths.OemKeyList);

                AlvaTorReg.WriteAlvaTorInstallPath(HKLM, @"D:\REL\RELEASE\");
                // Once an install path of this form is set, the first app path is expected to be a
                // platform folder built under it.
                Assert.Equal(@"D:\REL\RELEASE\ACAD2017\", new AlvaTorInstallerPaths().AppPathList[0]);
            }
        }
    }
}
