using System.Globalization;
using Mgd.Properties;
using LanlaNo.Locale.AlvaTorMgd;

namespace LanlaNo {
    /// <summary>
    /// Holds the culture used by the conversion helpers; it stays null until a setter runs.
    /// </summary>
    public static class AlvaTorCulture {
        private static System.Globalization.CultureInfo m_thisCulture;
        
        /// <summary>
        /// German is the default culture; asSetCurrentCultureToEn switches afterwards.
        /// </summary>
        public static void asInitializeCulture() {
			asSetCurrentCultureToDe();
        }

        // get and set
        public static System.Globalization.CultureInfo asGetCurrentCulture() {
            return m_thisCulture;
        }
        public static CultureInfo asGetGermanCulture() {
            CultureInfo thisCulture = CultureInfo.CreateSpecificCulture("de-DE");
            return thisCulture;
        }
        public static CultureInfo asGetEnglishCulture() {
            CultureInfo thisCulture = CultureInfo.CreateSpecificCulture("en-US");
            return thisCulture;
        }

        private static void asSetCurrentCultureToDe() {
            CultureInfo thisCulture = System.Globalization.CultureInfo.CreateSpecificCulture("de-DE");
            m_thisCulture = thisCulture;
        }
        public static void asSetCurrentCultureToEn() {
            CultureInfo thisCulture = CultureInfo.CreateSpecificCulture("en-US");
            m_thisCulture = thisCulture;
        }
    }
}
