/*
 * Exposes fixed labels read by index from the German and English Common tables of
 * LanlaNo.Locale.AlvaTorMgd.IxreBex. The Common class uses two styles: its properties always read
 * the German table, while Licht, Buehne and Traversen take a language selector. CommonDe and
 * CommonEn give fixed-language access to the same indices 1, 4 and 5, so one index names the same
 * entry in both tables.
 */
namespace LanlaNo.Locale
{
    public static class Common
    {
        /// <summary>
        /// Index 0 is read only from the German table; no accessor here reads the English entry at
        /// that index.
        /// </summary>
        public static string Starter
        {
            get { return LanlaNo.Locale.AlvaTorMgd.IxreBex.DE.Common[0]; }
        }

        /// <summary>
        /// An i of 0 selects the German entry; any other value, negatives included, selects the
        /// English one. Buehne and Traversen follow the same rule.
        /// </summary>
        public static string Licht(int i)
        {
            if (i == 0)
                return LanlaNo.Locale.AlvaTorMgd.IxreBex.DE.Common[1];
            return LanlaNo.Locale.AlvaTorMgd.IxreBex.EN.Common[1];
        }

        public static string Audio
        {
            get { return LanlaNo.Locale.AlvaTorMgd.IxreBex.DE.Common[2]; }
        }

        public static string Video
        {
            get { return LanlaNo.Locale.AlvaTorMgd.IxreBex.DE.Common[3]; }
        }

        /// <param name="i">liefert den Wert in der jeweiligen Sprache der Ressourcendatei</param>
        public static string Buehne(int i)
        {
            if (i == 0)
                return LanlaNo.Locale.AlvaTorMgd.IxreBex.DE.Common[4];
            else
                return LanlaNo.Locale.AlvaTorMgd.IxreBex.EN.Common[4];
        }

        /// <param name="i">liefert den Wert in der jeweiligen Sprache der Ressourcendatei</param>
        public static string Traversen(int i)
        {
            if (i == 0)
                return LanlaNo.Locale.AlvaTorMgd.IxreBex.DE.Common[5];
            return LanlaNo.Locale.AlvaTorMgd.IxreBex.EN.Common[5];
        }

        public static string Rigging
        {
            get { return LanlaNo.Locale.AlvaTorMgd.IxreBex.DE.Common[6]; }
        }

        public static string Fairground
        {
            get { return LanlaNo.Locale.AlvaTorMgd.IxreBex.DE.Common[7]; }
        }
    }//Ende Class Common

    public static class CommonDe
    {
        public static string Licht
        {
            get { return LanlaNo.Locale.AlvaTorMgd.IxreBex.DE.Common[1]; }
        }

        public static string Buehne
        {
            get { return LanlaNo.Locale.AlvaTorMgd.IxreBex.DE.Common[4]; }
        }

        public static string Traversen
        {
            get { return LanlaNo.Locale.AlvaTorMgd.IxreBex.DE.Common[5]; }
        }
    }

    public static class CommonEn
    {
        public static string Light
        {
            get { return LanlaNo.Locale.AlvaTorMgd.IxreBex.EN.Common[1]; }
        }

        public static string Stage
        {
            get { return LanlaNo.Locale.AlvaTorMgd.IxreBex.EN.Common[4]; }
        }

        public static string Truss
        {
            get { return LanlaNo.Locale.AlvaTorMgd.IxreBex.EN.Common[5]; }
        }
    }

}
