/*
 * Builds date and time strings from the local clock, converts between the DD.MM.YYYY, YYYYMMDD,
 * Excel serial and DateTime forms, and creates short time-based ids. Every method is static and
 * keeps no state, and the clock-based ones read DateTime.Now themselves, so no setup call is
 * needed. Two-digit fields are produced by prefixing a single character with "0", and milliseconds
 * are padded to three digits. asGetDateStamp(string), asGetDateDe(string) and asGetDateEn(string)
 * slice fixed positions, so input that is too short throws ArgumentOutOfRangeException.
 */
using System;

namespace LanlaNo {
    public static class AlvaTorDate {
        /// <summary>
        /// All parts come from one reading of DateTime.Now; e.g. 20240305_09h-04m-07s, or
        /// 20240305_09-04-07 when reduced.
        /// </summary>
        public static string asGetDateTimeStamp(bool bReduced = false) {
            System.DateTime now = System.DateTime.Now;
            string year = now.Year.ToString();
            string month = now.Month.ToString();
            if (month.Length == 1) { month = "0" + month; }
            string day = now.Day.ToString();
            if (day.Length == 1) { day = "0" + day; }
            string hours = now.Hour.ToString();
            if (hours.Length == 1) { hours = "0" + hours; }
            string minutes = now.Minute.ToString();
            if (minutes.Length == 1) { minutes = "0" + minutes; }
            string seconds = now.Second.ToString();
            if (seconds.Length == 1) { seconds = "0" + seconds; }
            if (bReduced) {
                return year + month + day + "_" + hours + "-" + minutes + "-" + seconds;
            } else {
                return year + month + day + "_" + hours + "h-" + minutes + "m-" + seconds + "s";
            }
        }
        /// <summary>
        /// Same layout as asGetDateTimeStamp plus three-digit milliseconds: 42 ms gives "-042ms",
        /// or "-042" when reduced.
        /// </summary>
        public static string asGetDateTimeMilliStamp(bool bReduced = false) {
            System.DateTime now = System.DateTime.Now;
            string year = now.Year.ToString();
            string month = now.Month.ToString();
            if (month.Length == 1) { month = "0" + month; }
            string day = now.Day.ToString();
            if (day.Length == 1) { day = "0" + day; }
            string hours = now.Hour.ToString();
            if (hours.Length == 1) { hours = "0" + hours; }
            string minutes = now.Minute.ToString();
            if (minutes.Length == 1) { minutes = "0" + minutes; }
            string seconds = now.Second.ToString();
            if (seconds.Length == 1) { seconds = "0" + seconds; }
            string millies = now.Millisecond.ToString();
            if (millies.Length == 1) { millies = "00" + millies; }
            else if (millies.Length == 2) { millies = "0" + millies; }
            if (bReduced) {
                return year + month + day + "_" + hours + "-" + minutes + "-" + seconds + "-" + millies;
            } else {
                return year + month + day + "_" + hours + "h-" + minutes + "m-" + seconds + "s-" + millies + "ms";
            }
        }
        /// <summary>
        /// At 5 March 2024, 09:04:07 this returns "2024-03-05_09h-04m-07s".
        /// </summary>
        public static string asGetFullDateStamp() {
            System.DateTime now = System.DateTime.Now;
            // YYYY-MM-DD_hhh-mmm-sss
            string year = now.Year.ToString();
            string month = now.Month.ToString();
            if (month.Length == 1) { month = "0" + month; }
            string day = now.Day.ToString();
            if (day.Length == 1) { day = "0" + day; }
            string hours = now.Hour.ToString();
            if (hours.Length == 1) { hours = "0" + hours; }
            string minutes = now.Minute.ToString();
            if (minutes.Length == 1) { minutes = "0" + minutes; }
            string seconds = now.Second.ToString();
            if (seconds.Length == 1) { seconds = "0" + seconds; }
            return year + "-" + month + "-" + day + "_" + hours + "h-" + minutes + "m-" + seconds + "s";
        }
        /// <summary>
        /// Returns today as YYYYMMDD, for example "20240305".
        /// </summary>
        public static string asGetDateStamp() {
            string year = System.DateTime.Now.Year.ToString();
            string month = System.DateTime.Now.Month.ToString();
            if (month.Length == 1) { month = "0" + month; }
            string day = System.DateTime.Now.Day.ToString();
            if (day.Length == 1) { day = "0" + day; }
            return year + month + day;
        }
        /// <summary>
        /// Reorders DD.MM.YYYY into YYYYMMDD by fixed positions, so "05.03.2024" gives "20240305".
        /// The separator characters are not checked, and input shorter than 10 characters throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string asGetDateStamp(string DD_MM_YYYY) {
            string year = DD_MM_YYYY.Substring(6, 4);
            string month = DD_MM_YYYY.Substring(3, 2);
            string day = DD_MM_YYYY.Substring(0, 2);
            return year + month + day;
        }
        /// <summary>
        /// Returns the time of day only, for example "09h-04m-07s".
        /// </summary>
        public static string asGetTimeStamp() {
            string hours = System.DateTime.Now.Hour.ToString();
            if (hours.Length == 1) { hours = "0" + hours; }
            string minutes = System.DateTime.Now.Minute.ToString();
            if (minutes.Length == 1) { minutes = "0" + minutes; }
            string seconds = System.DateTime.Now.Second.ToString();
            if (seconds.Length == 1) { seconds = "0" + seconds; }
            return hours + "h-" + minutes + "m-" + seconds + "s";
        }
        /// <summary>
        /// Joins the padded hour, minute and second from CoreTime with colons, for example
        /// "09:04:07".
        /// </summary>
        public static string GetTime() {
            System.Collections.Generic.List<string> myTime = AlvaTorDate.CoreTime();
            return myTime[0] + ":" + myTime[1] + ":" + myTime[2];
        }
        /// <summary>
        /// Returns exactly three strings, in the order hour, minute, second. Each one is padded to
        /// two digits right after it is added, by testing the last element of the list.
        /// </summary>
        private static System.Collections.Generic.List<string> CoreTime() {
            System.Collections.Generic.List<string> myTime = new System.Collections.Generic.List<string>();
            myTime.Add(System.DateTime.Now.Hour.ToString());
            if (myTime[myTime.Count - 1].Length == 1) { myTime[myTime.Count - 1] = "0" + myTime[myTime.Count - 1]; }
            myTime.Add(System.DateTime.Now.Minute.ToString());
            if (myTime[myTime.Count - 1].Length == 1) { myTime[myTime.Count - 1] = "0" + myTime[myTime.Count - 1]; }
            myTime.Add(System.DateTime.Now.Second.ToString());
            if (myTime[myTime.Count - 1].Length == 1) { myTime[myTime.Count - 1] = "0" + myTime[myTime.Count - 1]; }
            return myTime;
        }
        public static string GetYear() {
            return System.DateTime.Now.Year.ToString();
        }
        public static string asGetMonth() {
            string strMonth = System.DateTime.Now.Month.ToString();
            return asGetMonth(strMonth);
        }
        /// <summary>
        /// Pads a one-character month to two characters: "3" gives "03", while "12" or an empty
        /// string comes back unchanged.
        /// </summary>
        public static string asGetMonth(string strMonth) {
            if (strMonth.Length == 1) {
                strMonth = "0" + strMonth;
            }
            return strMonth;
        }
        public static string asGetDay() {
            string strDay = System.DateTime.Now.Day.ToString();
            if (strDay.Length == 1) {
                strDay = "0" + strDay;
            }
            return strDay;
        }
        /// <summary>
        /// Starts from today at midnight and applies only positive offsets, in the order days, then
        /// months, then years; zero or negative values are ignored. Because AddMonths clamps to the
        /// last valid day of the month, the order matters. On 30 January 2024 with iAddD 2 and
        /// iAddM 1, the date goes from 30.01 to 01.02 and then to 01.03.2024. The result is
        /// DD.MM.YYYY.
        /// </summary>
        public static string asGetDate(int iAddD = 0, int iAddM = 0, int iAddY = 0) {
            System.DateTime tNow = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
            if (iAddD > 0) {
                tNow = tNow.AddDays(iAddD);
            }
            if (iAddM > 0) {
                tNow = tNow.AddMonths(iAddM);
            }
            if (iAddY > 0) {
                tNow = tNow.AddYears(iAddY);
            }
            string strYear = tNow.Year.ToString();
            string strMonth = tNow.Month.ToString();
            if (strMonth.Length == 1) {
                strMonth = "0" + strMonth;
            }
            string strDay = tNow.Day.ToString();
            if (strDay.Length == 1) {
                strDay = "0" + strDay;
            }
            return strDay + "." + strMonth + "." + strYear;
        }
        /// <summary>
        /// Turns "20240305" into "05.03.2024" by fixed positions; fewer than 8 characters throws.
        /// </summary>
        public static string asGetDateDe(string YYYYMMDD) {
            string strYear = YYYYMMDD.Substring(0, 4);
            string strMonth = YYYYMMDD.Substring(4, 2);
            string strDay = YYYYMMDD.Substring(6, 2);
            return strDay + "." + strMonth + "." + strYear;
        }
        /// <summary>
        /// Returns today as DD.MM.YYYY, using the padded month and day from asGetMonth and
        /// asGetDay.
        /// </summary>
        public static string asGetDateDe() {
            string strYear = System.DateTime.Now.Year.ToString();
            string strMonth = asGetMonth();
            string strDay = asGetDay();
            return strDay + "." + strMonth + "." + strYear;
        }
        /// <summary>
        /// Same slicing as asGetDateDe but with the month first: "20240305" gives "03.05.2024".
        /// </summary>
        public static string asGetDateEn(string YYYYMMDD) {
            string strYear = YYYYMMDD.Substring(0, 4);
            string strMonth = YYYYMMDD.Substring(4, 2);
            string strDay = YYYYMMDD.Substring(6, 2);
            return strMonth + "." + strDay + "." + strYear;
        }
        public static string asGetDateEn() {
            string strYear = System.DateTime.Now.Year.ToString();
            string strMonth = asGetMonth();
            string strDay = asGetDay();
            return strMonth + "." + strDay + "." + strYear;
        }
        /// <summary>
        /// The month name comes from the current thread culture's "MMMM" format, not from
        /// AlvaTorCulture. The parts are joined with LanlaNo.Env.AlvaTorEnv.s, and the day is not
        /// padded.
        /// </summary>
        public static string GetIntlDate() {
            return System.DateTime.Now.ToString("MMMM") + LanlaNo.Env.AlvaTorEnv.s + System.DateTime.Now.Day.ToString() + LanlaNo.Env.AlvaTorEnv.s + System.DateTime.Now.Year.ToString();
        }

        /// <summary>
        /// Accepts three shapes by length. Nineteen characters are cut to their first 10, 10 are
        /// read as DD.MM.YYYY, and 8 are read as YYYYMMDD; "05.03.2024" and "20240305" both give 5
        /// March 2024. Any other length returns DateTime.Now, or 1 January 2001 when bReturnDateNow
        /// is false. Non-numeric parts or an impossible date throw from Convert.ToInt32 or from the
        /// DateTime constructor.
        /// </summary>
        public static DateTime asGetDate(string DD_MM_YYYY, bool bReturnDateNow = true) {
            System.DateTime dtDate = new System.DateTime(2001, 1, 1);
            if (DD_MM_YYYY.Length == 19) {
                DD_MM_YYYY = DD_MM_YYYY.Substring(0, 10);
            }
            if (DD_MM_YYYY.Length == 10) {
                string day = DD_MM_YYYY.Substring(0, 2);
                string month = DD_MM_YYYY.Substring(3, 2);
                string year = DD_MM_YYYY.Substring(6, 4);
                dtDate = new System.DateTime(System.Convert.ToInt32(year), System.Convert.ToInt32(month), System.Convert.ToInt32(day));
                return dtDate;
            }
            if (DD_MM_YYYY.Length == 8) {
                string year = DD_MM_YYYY.Substring(0, 4);
                string month = DD_MM_YYYY.Substring(4, 2);
                string day = DD_MM_YYYY.Substring(6, 2);
                dtDate = new System.DateTime(System.Convert.ToInt32(year), System.Convert.ToInt32(month), System.Convert.ToInt32(day));
                return dtDate;
            }
            if (bReturnDateNow) {
                return System.DateTime.Now;
            } else {
                return dtDate;
            }
        }

        /// <summary>
        /// Strings of 10 or 19 characters go through asGetDate. Anything else is parsed as a double
        /// with the current culture and read as an OLE Automation date, whose fraction is the time
        /// of day; "45356" gives 5 March 2024.
        /// </summary>
        public static System.DateTime asGetDateFromExcelValue2(string value2, bool bReturnDateNow = true) {
            if ((value2.Length == 10) || (value2.Length == 19)) {
                return asGetDate(value2);
            } else {
                return System.DateTime.FromOADate(double.Parse(value2));
            }
        }

        /// <summary>
        /// Integer division maps months to quarters: January (3/3) and March (5/3) give 1, April
        /// (6/3) gives 2, and December (14/3) gives 4.
        /// </summary>
        public static int GetQuarter(DateTime date) {
            return (date.Month + 2) / 3;
        }

        /// <summary>
        /// Reads an OLE Automation date and takes the month from one month later. The year comes
        /// from the original date unless its month is December, in which case the year is advanced
        /// too. So 45356 (5 March 2024) gives "01.04.2024", and any December 2024 date gives
        /// "01.01.2025".
        /// </summary>
        public static string asGetFirstOfNextMonth(double dVal) {
            System.DateTime d1 = System.DateTime.FromOADate(dVal);
            string dateStr = "01";
            System.DateTime d2 = d1.AddMonths(1);
            string monStr = d2.Month.ToString();
            if (monStr.Length == 1) {
                monStr = monStr.PadLeft(2, '0');
            }
            string yearStr = d1.Year.ToString();
            if (d1.Month.ToString() == "12") {
                d2 = d1.AddYears(1);
                yearStr = d2.Year.ToString();
            }
            return dateStr + "." + monStr + "." + yearStr;
        }

        /// <summary>
        /// Generates an AlvaTorId
        /// </summary>
        /// <param name="bAddBraces">adds a {} to the id</param>
        /// <returns></returns>
        public static string AlvaTorId(bool bAddBraces = true) {
            // Packs a single reading of the clock into a year letter, a month letter, and the
            // padded day, hour, minute, second and milliseconds. For example, 5 March 2024,
            // 09:04:07.042 gives "{EC05090407042}", which is 13 characters without the braces.
            System.DateTime now = System.DateTime.Now;
            string year = "X";
            switch (now.Year) {
                case 2020:
                    year = "A";
                    break;
                case 2021:
                    year = "B";
                    break;
                case 2022:
                    year = "C";
                    break;
                case 2023:
                    year = "D";
                    break;
                case 2024:
                    year = "E";
                    break;
                case 2025:
                    year = "F";
                    break;
                case 2026:
                    year = "G";
                    break;
                case 2027:
                    year = "H";
                    break;
                case 2028:
                    year = "K";
                    break;
                case 2029:
                    year = "L";
                    break;
                case 2030:
                    year = "M";
                    break;
                case 2031:
                    year = "N";
                    break;
                case 2032:
                    year = "O";
                    break;
                case 2033:
                    year = "P";
                    break;
                case 2034:
                    year = "Q";
                    break;
                case 2035:
                    year = "R";
                    break;
                case 2036:
                    year = "S";
                    break;
                case 2037:
                    year = "T";
                    break;
                case 2038:
                    year = "U";
                    break;
                case 2039:
                    year = "V";
                    break;
                case 2040:
                    year = "W";
                    break;
            }
            string month = "X";
            switch (now.Month) {
                case 1:
                    month = "A";
                    break;
                case 2:
                    month = "B";
                    break;
                case 3:
                    month = "C";
                    break;
                case 4:
                    month = "D";
                    break;
                case 5:
                    month = "E";
                    break;
                case 6:
                    month = "F";
                    break;
                case 7:
                    month = "G";
                    break;
                case 8:
                    month = "H";
                    break;
                case 9:
                    month = "K";
                    break;
                case 10:
                    month = "L";
                    break;
                case 11:
                    month = "M";
                    break;
                case 12:
                    month = "N";
                    break;
            }
            string day = now.Day.ToString();
            if (day.Length == 1) { day = "0" + day; }
            string hours = now.Hour.ToString();
            if (hours.Length == 1) { hours = "0" + hours; }
            string minutes = now.Minute.ToString();
            if (minutes.Length == 1) { minutes = "0" + minutes; }
            string seconds = now.Second.ToString();
            if (seconds.Length == 1) { seconds = "0" + seconds; }
            string millies = now.Millisecond.ToString();
            if (millies.Length == 1) { millies = "00" + millies; }
            else if (millies.Length == 2) { millies = "0" + millies; }
            // Blocks the calling thread for 2 ms after the clock has been read, which spaces out
            // back-to-back calls from the same thread.
            System.Threading.Thread.Sleep(2);
            if (bAddBraces) {
                return "{" + year + month + day + hours + minutes + seconds + millies + "}";
            } else {
                return year + month + day + hours + minutes + seconds + millies;
            }
        }
    }
}
