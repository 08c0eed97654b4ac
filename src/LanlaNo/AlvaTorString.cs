using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;


namespace LanlaNo
{
    public static class AlvaTorString
    {
        #region -- RandomString --

        /// <summary>
        /// One shared generator, seeded once from the clock. Random is not thread-safe, and calls
        /// are not synchronised here.
        /// </summary>
        private static Random random = new Random((int)DateTime.Now.Ticks);
        #endregion -- RandomString --

        #region Methoden

        public static string RandomString(int size)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < size; i++)
            {
                char ch;
                // Floor of 26 × [0,1) gives 0..25. Adding 65 yields 'A'..'Z'. A size of 0 or less
                // returns an empty string.
                ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                builder.Append(ch);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Diese Funktion trennt einen durch char getrennten String auf und liefert
        /// eine List mit den einzelnen Strings zurück
        /// </summary>
        /// <param name="strSplitComposite">der getrennte String</param>
        /// <param name="splitIdent">Char Trennzeichen</param>
        public static List<string> GetSplits(string strSplitComposite, char splitIdent)
        {
            List<string> myStrList = new List<string>();
            // If the separator never occurs, the result is an empty list. Empty pieces between
            // separators are dropped.
            if (strSplitComposite.Contains(splitIdent))
            {
                string[] strList = strSplitComposite.Split(splitIdent);
                for (int i = 0; i < strList.Length; i++)
                    if (strList[i] != string.Empty)
                        myStrList.Add(strList[i]);
            }
            return myStrList;
        }// GetSplits

        public static string CheckUmlaute(string input)
        {
            // Example: "Größe" becomes "Groesse". All other characters pass through unchanged.
            Dictionary<char, string> map = new Dictionary<char, string>
                        {
                            { 'ä', "ae" }, { 'ö', "oe" }, { 'ü', "ue" },
                            { 'Ä', "Ae" }, { 'Ö', "Oe" }, { 'Ü', "Ue" }, { 'ß', "ss" }
                        };

            return input.Aggregate(new StringBuilder(), (sb, c) =>
            {
                string r;
                return map.TryGetValue(c, out r) ? sb.Append(r) : sb.Append(c);
            }).ToString();
        }

        /// <summary>
        /// Diese Funktion ersetzt \n im spezifzierten str mit newStr
		/// Falls beispielsweise 3 mal \n vorkommt, ist das Ergebnis newStr + newStr + newStr
        /// </summary>
        public static string RemoveLF(string str, string newStr)
        {
            while (true)
            {
                // This matches the two characters backslash and n, not a line feed.
                str = str.Replace("\\n", newStr);
                if (!str.Contains("\\n"))
                    break;
            }
            return str;
        }//Ende RemoveLF

        public static string Replace(string source, string find, string replace)
        {
            // An empty find string passes Contains and then makes string.Replace throw
            // ArgumentException.
            if (source.Contains(find))
                return source.Replace(find, replace);
            return source;
        }

        /// <summary>
        /// Diese Funktion entfernt die Zeichen: [ ] '
        /// </summary>
        public static string RemoveSpecialChar(string str)
        {
            str = Regex.Replace(str, @"[\[\]']+", "");
            // A character outside the listed set is removed only together with the whitespace
            // right after it. Example: "a, b" becomes "ab".
            return Regex.Replace(str, @"[^a-zA-Z0-9ÄÜÖäüö_-](\s)", "");
        }//Ende RemoveSpecialChar

        public static string RemoveAndSign(string str)
        {
            return Regex.Replace(str, "&", "+");
        }//Ende RemoveAndSign

        public static string RemoveDot(string str)
        {
            return Regex.Replace(str, @"\.", "");
        }//Ende RemoveDot

        public static string PadNumberWithZero(int iNumber, int iWidth)
        {
            // (7, 3) gives "007". Wider numbers are not cut: (1234, 3) gives "1234".
            return iNumber.ToString().PadLeft(iWidth, '0');
        }//Ende PadNumberWithZero
        #endregion Methoden
    }//Ende CLASS AlvaTorString
}
