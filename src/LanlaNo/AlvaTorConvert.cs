/*
 * Converts strings to 16-bit and 32-bit signed and unsigned integers in three styles. IsX reports
 * whether a plain TryParse succeeds, and IsX2 returns the TryParse result or 0. StrToX drops any
 * decimal part before converting with a format provider, turning every failure into 0. The
 * one-argument StrToX overloads take their provider from AlvaTorCulture.asGetCurrentCulture, so
 * their result depends on the culture that class holds at call time. The MinusX helpers strip
 * trailing characters and hand the rest to StrToInt or StrToUInt.
 */
using System;

namespace LanlaNo {
    public static class AlvaTorConvert {
        public static bool IsUshort(string strInput) {
            ushort i;
            return ushort.TryParse(strInput, out i);
        }
        /// <summary>
        /// The ref value is passed on as TryParse's out argument, so every call overwrites it: with
        /// the parsed number on success and with 0 on failure.
        /// </summary>
        public static bool IsUshort(string strInput, ref ushort iValue) {
            return ushort.TryParse(strInput, out iValue);
        }
        /// <summary>
        /// TryParse leaves i at 0 when parsing fails, so an invalid, empty, null or out-of-range
        /// string such as "70000" returns 0, the same as a real "0".
        /// </summary>
        public static ushort IsUshort2(string strInput) {
            ushort i = 0;
            ushort.TryParse(strInput, out i);
            return i;
        }
        /// <summary>
        /// Cuts the text at the first comma, or at the first period if there is no comma, so the
        /// fraction is truncated, not rounded: "12,9" becomes "12" and then 12. Every exception is
        /// caught and yields 0, including a null string (Contains throws inside the try), a
        /// non-number, or an overflow such as "-1" or "70000".
        /// </summary>
        public static ushort StrToUInt16(string strInput, System.IFormatProvider culture) {
            ushort retValue = 0;
            try {
                if (strInput.Contains(",")) {
                    int iIndex = strInput.IndexOf(",");
                    strInput = strInput.Substring(0, iIndex);
                } else if (strInput.Contains(".")) {
                    int iIndex = strInput.IndexOf(".");
                    strInput = strInput.Substring(0, iIndex);
                }
                retValue = System.Convert.ToUInt16(strInput, culture);
            } catch {
                return 0;
            }

            return retValue;
        }
        public static ushort StrToUInt16(string strInput) {
            // Uses whatever culture AlvaTorCulture holds at the moment, which is null if none has
            // been set yet.
            return StrToUInt16(strInput, AlvaTorCulture.asGetCurrentCulture());
        }
        public static bool IsShort(string strInput) {
            Int16 i;
            return Int16.TryParse(strInput, out i);
        }
        public static bool IsShort(string strInput, ref short iValue) {
            return Int16.TryParse(strInput, out iValue);
        }
        public static Int16 IsShort2(string strInput) {
            Int16 i = 0;
            Int16.TryParse(strInput, out i);
            return i;
        }
        /// <summary>
        /// Same truncation as StrToUInt16 within the Int16 range: "-5.9" becomes "-5" and then -5,
        /// and anything unparsable or outside -32768..32767 returns 0.
        /// </summary>
        public static Int16 StrToInt16(string strInput, System.IFormatProvider culture) {
            Int16 retValue = 0;
            try {
                if (strInput.Contains(",")) {
                    int iIndex = strInput.IndexOf(",");
                    strInput = strInput.Substring(0, iIndex);
                } else if (strInput.Contains(".")) {
                    int iIndex = strInput.IndexOf(".");
                    strInput = strInput.Substring(0, iIndex);
                }
                retValue = System.Convert.ToInt16(strInput, culture);
            } catch {
                return 0;
            }

            return retValue;
        }
        public static Int16 StrToInt16(string strInput) {
            return StrToInt16(strInput, AlvaTorCulture.asGetCurrentCulture());
        }
        public static bool IsUInt(string strInput) {
            UInt32 i;
            return UInt32.TryParse(strInput, out i);
        }
        public static bool IsUInt(string strInput, ref uint iValue) {
            return UInt32.TryParse(strInput, out iValue);
        }
        public static UInt32 IsUInt2(string strInput) {
            UInt32 i = 0;
            UInt32.TryParse(strInput, out i);
            return i;
        }
        public static UInt32 StrToUInt(string strInput, System.IFormatProvider culture) {
            UInt32 retValue = 0;
            try {
                if (strInput.Contains(",")) {
                    int iIndex = strInput.IndexOf(",");
                    strInput = strInput.Substring(0, iIndex);
                } else if (strInput.Contains(".")) {
                    int iIndex = strInput.IndexOf(".");
                    strInput = strInput.Substring(0, iIndex);
                }
                retValue = System.Convert.ToUInt32(strInput, culture);
            } catch {
                return 0;
            }

            return retValue;
        }
        public static UInt32 StrToUInt(string strInput) {
            return StrToUInt(strInput, AlvaTorCulture.asGetCurrentCulture());
        }
        /// <summary>
        /// Removes the last iIndex characters and converts the rest: "1234ab" with 2 gives "1234"
        /// and then 1234. Returns 0 when the string is empty or no longer than iIndex characters,
        /// and a negative iIndex removes nothing. A null string throws here, because Length is read
        /// outside any try block.
        /// </summary>
        public static UInt32 StrToUIntMinusX(string strInput, int iIndex) {
            if (strInput.Length == 0) {
                return 0;
            }
            if ((strInput.Length == 0) || (strInput.Length - iIndex <= 0)) {
                return 0;
            }
            return StrToUInt(strInput.Substring(0, strInput.Length - Math.Max(iIndex, 0)));
        }
        public static UInt32 StrToUIntMinus2(string strInput) {
            return StrToUIntMinusX(strInput, 2);
        }
        public static bool IsInt(string strInput) {
            Int32 i;
            return Int32.TryParse(strInput, out i);
        }
        public static bool IsInt(string strInput, ref int iValue) {
            return Int32.TryParse(strInput, out iValue);
        }
        public static Int32 IsInt2(string strInput) {
            Int32 i = 0;
            Int32.TryParse(strInput, out i);
            return i;
        }
        public static Int32 StrToInt(string strInput, System.IFormatProvider culture) {
            Int32 retValue = 0;
            try {
                if (strInput.Contains(",")) {
                    int iIndex = strInput.IndexOf(",");
                    strInput = strInput.Substring(0, iIndex);
                } else if (strInput.Contains(".")) {
                    int iIndex = strInput.IndexOf(".");
                    strInput = strInput.Substring(0, iIndex);
                }
                retValue = System.Convert.ToInt32(strInput, culture);
            } catch {
                return 0;
            }

            return retValue;
        }
        public static Int32 StrToInt(string strInput) {
            return StrToInt(strInput, AlvaTorCulture.asGetCurrentCulture());
        }
        /// <summary>
        /// Same trimming as StrToUIntMinusX, but the remainder goes through StrToInt, so a leading
        /// minus sign is kept: "-42px" with 2 gives -42.
        /// </summary>
        public static Int32 StrToIntMinusX(string strInput, int iIndex) {
            if (strInput.Length == 0) {
                return 0;
            }
            if ((strInput.Length == 0) || (strInput.Length - iIndex <= 0)) {
                return 0;
            }
            return StrToInt(strInput.Substring(0, strInput.Length - Math.Max(iIndex, 0)));
        }
        public static Int32 StrToIntMinus2(string strInput) {
            return StrToIntMinusX(strInput, 2);
        }
    }
}
