/*
 * Checks helpers that need no run: localized texts looked up by command and index, product and
 * version names, and installer file names, URLs and titles chosen from an AlvaTorDownloadParam. It
 * also covers fixed folders and registry paths, date stamps, number parsing and string clean-up.
 * Most assertions are worked examples of one helper's input and output, and the few registry
 * writes sit under a TestKey on the versioned key.
 */
using System;
using System.Globalization;
using LanlaNo;
using LanlaNo.Env;
using LanlaNo.Locale;
using LanlaNo.Locale.AlvaTorMgd;
using LanlaNo.Log;
using LanlaNo.path;
using LanlaNo.Update;
using LanlaNo.Version;
using Microsoft.Win32;
using Xunit;

namespace RenreLio.Tests
{
    /// <summary>
    /// Texts, versions, names, dates, numbers and strings (JOBS.md L10-L15).
    /// </summary>
    public class TextTests
    {
        /// <summary>
        /// Texts with breaks use the platform newline, so expected strings are built from it.
        /// </summary>
        static readonly string lf = Environment.NewLine;

        static AlvaTorDownloadParam Param(params string[] args)
        {
            AlvaTorLog log = null;
            return new AlvaTorDownloadParam(args, "RenreLio", "/tmp/", DateTime.Today, ref log);
        }

        [Fact]
        public void TextsAreFoundByCommandAndIndexWithTheirBreaks()
        {
            // Indexes start at 1; index 0 throws, as the last assertion shows.
            Assert.Equal("Herunterladen von", L.l(Cmd.RenreLio, 1));
            // The third argument does not change the result here.
            Assert.Equal("Abbrechen", Localizer.Localize(Cmd.KEYWORD, 9, "unused"));
            Assert.Equal("Löschen" + lf, Localizer.LocalizeWithBreak(Cmd.RenreLio, 10));
            Assert.Equal(lf + "Schließen" + lf, Localizer.BreakAroundLocalize(Cmd.RenreLio, 4));
            Assert.Equal("Schließen!" + lf + lf, Localizer.LocalizeWithBreaks(Cmd.RenreLio, "!", 4));
            // A COMMON index without text is expected to give a langErr marker naming the command
            // and index, not an exception.
            Assert.Equal("langErr=COMMON3", L.l(Cmd.COMMON, 3));
            Assert.Throws<ArgumentOutOfRangeException>(() => L.l(Cmd.RenreLio, 0));
        }

        [Fact]
        public void CommonNamesComeInTheChosenLanguage()
        {
            // Index 0 gives German and 1 English, -1 also gives English, and Starter is the same
            // in both languages.
            Assert.Equal(new[] { "Licht", "Lighting", "Bühne", "Trussing", "Starter" },
                         new[] { Common.Licht(0), Common.Licht(1), Common.Buehne(0), Common.Traversen(-1), Common.Starter });
            Assert.Equal(new[] { "Licht", "Traversen", "Stage", "Trussing" },
                         new[] { CommonDe.Licht, CommonDe.Traversen, CommonEn.Stage, CommonEn.Truss });
        }

        [Fact]
        public void VersionNumbersProductNamesAndLicenceNumbers()
        {
            // Major version, then minor as two digits, then build as four digits, with any fourth
            // part ignored: 3.1.5 becomes 3, 01, 0005, which is 3010005. An empty string gives 0.
            Assert.Equal(3010005, AlvaTorVersion.asGetVersionNumber("3.1.5"));
            Assert.Equal(2023020011, AlvaTorVersion.asGetVersionNumber("2023.2.11.427"));
            Assert.Equal(0, AlvaTorVersion.asGetVersionNumber(""));
            // Adds the first three parts, so 2023+2+11 = 2036; a single part gives 0.
            Assert.Equal(2036, AlvaTorVersion.AggregatedVersionNumber("2023.2.11.427"));
            Assert.Equal(0, AlvaTorVersion.AggregatedVersionNumber("7"));
            Assert.Equal("LanlaNo 2023 Trial English", AlvaTorVersion.asGetThisAlvaTorProductName("AUSTTRLEN"));
            // A CAD platform name maps to the app product name.
            Assert.Equal("LanlaNo App", AlvaTorVersion.asGetThisAlvaTorProductName("ACAD2023"));
            // Index 29 lies past the table and gives an empty string rather than throwing.
            Assert.Equal(new[] { "101", "263", "801", "" }, new[] { AlvaTorVersion.asAlvaTorLicNumber(0), AlvaTorVersion.asAlvaTorLicNumber(26), AlvaTorVersion.asAlvaTorLicNumber(28), AlvaTorVersion.asAlvaTorLicNumber(29) });
            // Where no version is found on the drive, the result is 0.0.
            Assert.Equal("0.0", AlvaTorVersion.getCurrentVersionShortFromDrive());
        }

        [Fact]
        public void TheOemShortNameIsFoundOnceAndKept()
        {
            // A name that is not a registry key gives the app platform.
            Assert.Equal("ACAD2023", AlvaTorVersion.asGetThisAcadPlatformShortname("AUSTTOOL"));
            Assert.Equal("ALVATOR2023EN", AlvaTorVersion.asGetThisAcadPlatformShortname(registry.ALVATOR2023EN()));
            // A different key still gives the name found by the call before, so once it is found
            // the short name is kept.
            Assert.Equal("ALVATOR2023EN", AlvaTorVersion.asGetThisAcadPlatformShortname(registry.ALVATOR2018()));
            // The appdata path ends in lower-case folders for the program, the kept short name and
            // the versioned key.
            Assert.EndsWith("\\lanlano\\alvator2023en\\r" + AlvaTorVersion.asGetThisAlvaTorShortVersion(), AlvaTorVersion.asGetThisAlvaTorAppdataPath());
        }

        [Fact]
        public void InstallerNamesFoldersAndTitlesFollowTheProductAndMode()
        {
            AlvaTorDownloadParam param = Param("alvator2023en", "newversion_3.1.7");
            param.SetInstall();
            // In install mode, true asks for the database installer and false for the product
            // installer.
            Assert.Equal("LanlaNo__Database.exe", update.GetFileName(ref param, true));
            Assert.Equal("LanlaNo_2023EN__Installer.exe", update.GetFileName(ref param, false));
            param.SetUpdate();
            // Update mode switches the product file to the update bundle.
            Assert.Equal("LanlaNo_2023EN__Update_Bundle.exe", update.GetFileName(ref param, false));
            // The database URL is chosen for a database file name regardless of case.
            Assert.Equal(update.AlvaTorDbUrl, update.GetHttpsDownloadUrl(ref param, "LanlaNo__DATABASE_x.exe"));
            Assert.Equal(update.AlvaTor2023ENUrl, update.GetHttpsDownloadUrl(ref param, "LanlaNo_2023EN__Update_Bundle.exe"));
            Assert.Equal("ALVATOR2023EN", update.ProductName(ref param));
            // The title joins the product name, the version from newversion_ and the mode.
            Assert.Equal("LanlaNo 2023 English 3.1.7 Update", update.WindowTitle(ref param));

            AlvaTorDownloadParam acad = Param("acad2023edu", "newversion_3.1.7");
            acad.SetInstall();
            // The education edition picks an education bundle with its own URL, and the title
            // names the CAD release.
            Assert.Equal("LanlaNo_App_ACAD2023_Education_Bundle.exe", update.GetFileName(ref acad, false));
            Assert.Equal(update.EduUrl, update.GetHttpsDownloadUrl(ref acad, "LanlaNo_App_ACAD2023_Education_Bundle.exe"));
            Assert.Equal("LanlaNo App 3.1.7 Installation für AutoCAD 2023", update.WindowTitle(ref acad));

            AlvaTorDownloadParam english2022 = Param("alvator2022en");
            english2022.SetInstall();
            Assert.Equal("LanlaNo_2022EN__Installer.exe", update.GetFileName(ref english2022, false));
            Assert.Equal(update.AlvaTor2022ENUrl, update.GetHttpsDownloadUrl(ref english2022, "LanlaNo_2022EN__Installer.exe"));

            AlvaTorDownloadParam trial = Param("austtrlen");
            Assert.Equal("AUSTTRL2023EN", update.ProductName(ref trial));
            // The database file name for the trial product comes back empty.
            Assert.Equal(string.Empty, update.GetFileName(ref trial, true));
        }

        [Fact]
        public void FixedFoldersRegistryPathsAndPathFormats()
        {
            // Fixed folders are Windows paths on any platform.
            Assert.Equal("C:\\Program Files\\LanlaNo\\LanlaNo 2023 Education English\\", oem.AUSTEDU2023EN());
            Assert.Equal("Software\\LanlaNo\\LanlaNo\\R28\\AUSTTRL-7101:409", registry.AUSTTRL2024EN());
            Assert.Equal("LanlaNo_2024EN__Installer", install.AlvaTor2024EN);
            Assert.Equal("R" + AlvaTorVersion.asGetThisAlvaTorShortVersion(), AlvaTorEnv.AlvaTorRVersion);
            Assert.EndsWith("\\LanlaNo\\RenreLio\\", update.ProgrammDataRenreLio);
            // Path adds a trailing backslash only where one is missing and leaves an empty path
            // empty.
            Assert.Equal(new[] { "C:\\Temp\\", "C:\\Temp\\", "" }, new[] { AlvaTorPath.Path("C:\\Temp"), AlvaTorPath.Path("C:\\Temp\\"), AlvaTorPath.Path("") });
            Assert.Equal("my?data", AlvaTorPath.ConvertSpaceToQ("my data"));
            // Spaces and ? swap both ways, so a ? already in a path would come back as a space.
            Assert.Equal("my data", AlvaTorPath.ConvertQToSpace("my?data"));

            string key = @"Software\LanlaNo\R" + AlvaTorVersion.asGetThisAlvaTorShortVersion();
            using (new TestKey(Registry.CurrentUser, key))
            {
                // A doubled trailing backslash is cut to one and a semicolon appended, and the
                // result is also written to the named value.
                Assert.Equal("C:\\A\\;", AlvaTorPath.FormatPathEndingForSplitPath("C:\\A\\\\", "TestPath"));
                Assert.Equal("C:\\A\\;", AlvaTorReg_Read(key, "TestPath"));
                // A path already in this form is returned as it is, and the next read shows it is
                // not written.
                Assert.Equal("C:\\B\\;", AlvaTorPath.FormatPathEndingForSplitPath("C:\\B\\;", "TestPath"));
                Assert.Equal("C:\\A\\;", AlvaTorReg_Read(key, "TestPath"));
            }
        }

        static object AlvaTorReg_Read(string key, string name)
        {
            // Throws if the key is missing, so the caller runs it inside a TestKey.
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(key)) return k.GetValue(name);
        }

        [Fact]
        public void DatesAreStampedAndConverted()
        {
            // Turns day.month.year into yyyymmdd; the De and En forms differ only in the order of
            // day and month.
            Assert.Equal("20240305", AlvaTorDate.asGetDateStamp("05.03.2024"));
            Assert.Equal("05.03.2024", AlvaTorDate.asGetDateDe("20240305"));
            Assert.Equal("03.05.2024", AlvaTorDate.asGetDateEn("20240305"));
            // Both forms are accepted, and any time of day is dropped.
            Assert.Equal(new DateTime(2024, 3, 5), AlvaTorDate.asGetDate("05.03.2024 10:11:12"));
            Assert.Equal(new DateTime(2024, 3, 5), AlvaTorDate.asGetDate("20240305"));
            // Unparsable text with false falls back to a fixed default date instead of throwing.
            Assert.Equal(new DateTime(2001, 1, 1), AlvaTorDate.asGetDate("soon", false));
            // Months four to six make up quarter 2.
            Assert.Equal(2, AlvaTorDate.GetQuarter(new DateTime(2024, 5, 31)));
            // December rolls over into January of the next year.
            Assert.Equal("01.01.2025", AlvaTorDate.asGetFirstOfNextMonth(new DateTime(2024, 12, 15).ToOADate()));
            Assert.Equal("01.06.2024", AlvaTorDate.asGetFirstOfNextMonth(new DateTime(2024, 5, 15).ToOADate()));
            // true adds the time of day to the stamp.
            Assert.Matches(@"^\d{8}_\d\d-\d\d-\d\d$", AlvaTorDate.asGetDateTimeStamp(true));
            string id = AlvaTorDate.AlvaTorId();
            // The id is two letters from A to X and eleven digits in braces; a second call,
            // without braces, must give a different id.
            Assert.Matches(@"^\{[A-X]{2}\d{11}\}$", id);
            Assert.NotEqual(id.Trim('{', '}'), AlvaTorDate.AlvaTorId(false));
        }

        [Fact]
        public void NumbersAreTruncatedAndTrimmedBeforeParsing()
        {
            // Both comma and dot cut off the fraction rather than rounding, so 12,7 gives 12;
            // unparsable text gives 0.
            Assert.Equal(12, AlvaTorConvert.StrToInt("12,7"));
            Assert.Equal(12, AlvaTorConvert.StrToInt("12.7"));
            Assert.Equal(0, AlvaTorConvert.StrToInt("abc"));
            // Drops the last x characters before parsing, so -25px minus 2 gives -25; 1 minus 2
            // leaves nothing to parse and gives 0.
            Assert.Equal(-25, AlvaTorConvert.StrToIntMinusX("-25px", 2));
            Assert.Equal(1500u, AlvaTorConvert.StrToUIntMinus2("1500mm"));
            Assert.Equal(0u, AlvaTorConvert.StrToUIntMinusX("1", 2));
            // A value outside the UInt16 range gives 0.
            Assert.Equal(0, AlvaTorConvert.StrToUInt16("70000"));
            Assert.Equal(-7, AlvaTorConvert.StrToInt16("-7,9", CultureInfo.InvariantCulture));
            Assert.True(AlvaTorConvert.IsUshort("65535"));
            Assert.Equal(0, AlvaTorConvert.IsInt2("x"));
            // Sets the culture that the rest of the library reads; afterwards it must be de-DE.
            AlvaTorCulture.asInitializeCulture();
            Assert.Equal("de-DE", AlvaTorCulture.asGetCurrentCulture().Name);
        }

        [Fact]
        public void StringsAreSplitReplacedAndPadded()
        {
            Assert.Matches("^[A-Z]{5}$", AlvaTorString.RandomString(5));
            // Empty parts are dropped, and text without a separator gives an empty array, not one
            // element.
            Assert.Equal(new[] { "a", "b" }, AlvaTorString.GetSplits("a,,b,", ','));
            Assert.Equal(new[] { "a", "b" }, AlvaTorString.GetSplits("a,b", ','));
            Assert.Empty(AlvaTorString.GetSplits("a", ','));
            // Umlauts become two-letter forms.
            Assert.Equal("Groesse Uebel", AlvaTorString.CheckUmlaute("Größe Übel"));
            // Replaces the literal backslash-n sequence, not a newline.
            Assert.Equal("a-b-c", AlvaTorString.RemoveLF("a\\nb\\nc", "-"));
            Assert.Equal("abc", AlvaTorString.RemoveSpecialChar("[a]'b, c"));
            Assert.Equal("a+b", AlvaTorString.RemoveAndSign("a&b"));
            Assert.Equal("123", AlvaTorString.RemoveDot("1.2.3"));
            Assert.Equal("axc", AlvaTorString.Replace("abc", "b", "x"));
            // Pads with zeros up to the width but never cuts a longer number.
            Assert.Equal(new[] { "007", "1234" }, new[] { AlvaTorString.PadNumberWithZero(7, 3), AlvaTorString.PadNumberWithZero(1234, 3) });
        }
    }
}
