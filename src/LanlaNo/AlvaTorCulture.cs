/*
 * Holds one process-wide culture that the numeric conversion helpers use as their format provider;
 * asInitializeCulture sets it to German and asSetCurrentCultureToEn sets it to US English.
 */
using System.Globalization;
using Mgd.Properties;
using LanlaNo.Locale.AlvaTorMgd;

namespace LanlaNo {
    public static class AlvaTorCulture {
        /// <summary>
        /// Null until one of the setters runs, so callers of asGetCurrentCulture should call
        /// asInitializeCulture first.
        /// </summary>
        private static System.Globalization.CultureInfo m_thisCulture;
        
        public static void asInitializeCulture() {
			asSetCurrentCultureToDe();
        }

        // get and set
        public static System.Globalization.CultureInfo asGetCurrentCulture() {
            return m_thisCulture;
        }
        public static CultureInfo asGetGermanCulture() {
            return CultureInfo.CreateSpecificCulture("de-DE");
        }
        public static CultureInfo asGetEnglishCulture() {
            return CultureInfo.CreateSpecificCulture("en-US");
        }

        private static void asSetCurrentCultureToDe() {
            m_thisCulture = CultureInfo.CreateSpecificCulture("de-DE");
        }
        public static void asSetCurrentCultureToEn() {
            m_thisCulture = CultureInfo.CreateSpecificCulture("en-US");
        }
    }
}
