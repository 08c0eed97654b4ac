/*
 * Builds user-facing text for the "AlvaTorMgd" module. Each overload asks IxreBex.IxreBex.plEngine
 * for the text stored under a command key and index, then may fill {0}-style placeholders and add
 * line breaks before, after or around it. The three-string overloads gather their arguments into a
 * list and pass it to the list overload, so all formatting happens in one place. The overloads
 * taking a post string skip formatting and only append that suffix. L offers a short alias for the
 * basic lookup, and Cmd holds key strings for use as cmd.
 */
using System.Collections.Generic;

namespace LanlaNo.Locale.AlvaTorMgd 
{
    /// <summary>
    /// Get access to a translated message
    /// </summary>
    public static class Localizer
    {
        /// <summary>
        /// Fixed module name passed as the first argument to every plEngine lookup in this class.
        /// </summary>
        private static string LocModule
        {
            get { return "AlvaTorMgd"; }
        }

        /// <summary>
        /// A null list returns the looked-up text untouched, so literal braces in it survive. With
        /// a list, string.Format fills {0}, {1} and so on in list order, and it throws
        /// FormatException if the text refers to an index past the list's end.
        /// </summary>
        public static string Localize(string cmd, int iIndex, List<string> replaceList = null)
        {
            string strText = IxreBex.IxreBex.plEngine(LocModule, cmd, iIndex);
            return replaceList == null ? strText : string.Format(strText, replaceList.ToArray());
        }

        /// <summary>
        /// Builds the list from up to three strings and skips empty ones. An empty replace1 means
        /// no list at all, so the text comes back unformatted even if replace2 is set. Example:
        /// replace1 "A", replace2 "" and replace3 "C" give the list [A, C], so C fills {1}, not
        /// {2}.
        /// </summary>
        public static string Localize(string cmd, int iIndex, string replace1, string replace2 = "", string replace3 = "")
        {
            List<string> replaceList = null;
            if (replace1 != string.Empty )
            {
                replaceList = new List<string>();
                replaceList.Add(replace1);
                if (replace2 != string.Empty)
                    replaceList.Add(replace2);
                if (replace3 != string.Empty)
                    replaceList.Add(replace3);
            }
            return Localize(cmd, iIndex, replaceList);
        }

        public static string LocalizeWithBreak(string cmd, int iIndex, List<string> replaceList = null)
        {
            // The break variants differ only in what surrounds the text: Env.AlvaTorEnv.lf after,
            // Env.AlvaTorEnv.lff after, Env.AlvaTorEnv.lf before, or Env.AlvaTorEnv.lf on both sides.
            return Localize(cmd, iIndex, replaceList) + Env.AlvaTorEnv.lf;
        }

        public static string LocalizeWithBreak(string cmd, int iIndex, string replace1, string replace2 = "", string replace3 = "")
        {
            return Localize(cmd, iIndex, replace1, replace2, replace3) + Env.AlvaTorEnv.lf;
        }

        public static string LocalizeWithBreaks(string cmd, int iIndex, List<string> replaceList = null)
        {
            return Localize(cmd, iIndex, replaceList) + Env.AlvaTorEnv.lff;
        }

        public static string LocalizeWithBreaks(string cmd, int iIndex, string replace1, string replace2 = "", string replace3 = "")
        {
            return Localize(cmd, iIndex, replace1, replace2, replace3) + Env.AlvaTorEnv.lff;
        }

        public static string BreakBeforeLocalize(string cmd, int iIndex, List<string> replaceList = null)
        {
            return Env.AlvaTorEnv.lf + Localize(cmd, iIndex, replaceList);
        }

        public static string BreakBeforeLocalize(string cmd, int iIndex, string replace1, string replace2 = "", string replace3 = "")
        {
            return Env.AlvaTorEnv.lf + Localize(cmd, iIndex, replace1, replace2, replace3);
        }

        public static string BreakAroundLocalize(string cmd, int iIndex, List<string> replaceList = null)
        {
            return Env.AlvaTorEnv.lf + Localize(cmd, iIndex, replaceList) + Env.AlvaTorEnv.lf;
        }

        public static string BreakAroundLocalize(string cmd, int iIndex, string replace1, string replace2 = "", string replace3 = "")
        {
            return Env.AlvaTorEnv.lf + Localize(cmd, iIndex, replace1, replace2, replace3) + Env.AlvaTorEnv.lf;
        }

        /// <summary>
        /// Parameter für Verwendung in Sonderfällen. Beispielsweise Unterstrich entfernen bei Datum/Zeit bzw. in Messages bei Parsingversionen.
        /// </summary>
        public static string Localize(string cmd, string post, int iIndex)
        {
            // No string.Format is applied here: post is appended verbatim and placeholders in the
            // text stay as written. The parameter order (string, string, int) is what separates
            // this overload from Localize(string, int, string, ...).
            return IxreBex.IxreBex.plEngine(LocModule, cmd, iIndex) + post;
        }
        public static string LocalizeWithBreak(string cmd, string post, int iIndex)
        {
            return IxreBex.IxreBex.plEngine(LocModule, cmd, iIndex) + post + Env.AlvaTorEnv.lf;
        }
        public static string LocalizeWithBreaks(string cmd, string post, int iIndex)
        {
            return IxreBex.IxreBex.plEngine(LocModule, cmd, iIndex) + post + Env.AlvaTorEnv.lff;
        }
        public static string BreakBeforeLocalize(string cmd, string post, int iIndex)
        {
            return Env.AlvaTorEnv.lf + IxreBex.IxreBex.plEngine(LocModule, cmd, iIndex) + post;
        }
        public static string BreakAroundLocalize(string cmd, string post, int iIndex)
        {
            return Env.AlvaTorEnv.lf + IxreBex.IxreBex.plEngine(LocModule, cmd, iIndex) + post + Env.AlvaTorEnv.lf;
        }
    }

    /// <summary>
    /// Short form of Localizer.Localize for dialogs, names and titles
    /// </summary>
    public static class L
    {
        /// <summary>
        /// Forwards its arguments unchanged to Localizer.Localize, so a null replaceList behaves
        /// exactly as it does there.
        /// </summary>
        public static string l(string cmd, int iIndex, List<string> replaceList = null)
        {
            return Localizer.Localize(cmd, iIndex, replaceList);
        }
    }

    /// <summary>
    /// Defines the values used for resource look-ups
    /// </summary>
    public static class Cmd  // AlvaTorMgd
    {
        /// <summary>
        /// Each key property returns its own name as a string; callers pass these values as cmd to
        /// Localizer.
        /// </summary>
        public static string COMMON
        {
            get { return "COMMON"; }
        }

        public static string KEYWORD
        {
            get { return "KEYWORD"; }
        }

        public static string RenreLio
        {
            get { return "RenreLio"; }
        }

        public static string AlvaTorDownload
        {
            get { return "AlvaTorDownload"; }
        }

        /// <summary>
        /// Unlike the properties above, these are compile-time constants, so they can also appear
        /// in case labels and attribute arguments; each value again equals its own name.
        /// </summary>
        public const string AlvaTorModule = "AlvaTorModule";   
        public const string AlvaTorXml = "AlvaTorXml";
        public const string AlvaTorXmlDoc = "AlvaTorXmlDoc";
        public const string AlvaTorXmlDoc10 = "AlvaTorXmlDoc10";
        public const string AlvaTorXmlDoc20 = "AlvaTorXmlDoc20";
        public const string AlvaTorXmlDoc21 = "AlvaTorXmlDoc21";
        public const string AlvaTorXmlDoc22 = "AlvaTorXmlDoc22";
        public const string AlvaTorXmlDoc23 = "AlvaTorXmlDoc23";
        public const string AlvaTorXmlDoc24 = "AlvaTorXmlDoc24";   
        public const string AlvaTorXmlDoc26 = "AlvaTorXmlDoc26";   
        public const string AlvaTorXmlDoc40 = "AlvaTorXmlDoc40";   
    }//Ende cmd
}
