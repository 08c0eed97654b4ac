using System.Collections.Generic;
using LanlaNo.Env;
using LanlaNo.Log;
using Microsoft.Win32;

namespace LanlaNo.Installer.Reg
{
    /// <summary>
    /// Finds the installed AutoCAD releases and LanlaNo products in HKCU. Keys are opened by the
    /// names held here, since the registry may list key names in another letter case.
    /// </summary>
    public class AlvaTorRegistry
    {
        /// <summary>
        /// The AutoCAD releases that AlvaTorRegistryInfo.BuildList knows.
        /// </summary>
        private static readonly string[] _acadReleases = { "R21.0", "R22.0", "R23.0", "R23.1", "R24.0", "R24.1", "R24.2", "R24.3" };

        private const string _acadKey = "Software\\Autodesk\\AutoCAD\\";

        /// <summary>
        /// The product keys, each of the form Software\LanlaNo\LanlaNo\R-number\product.
        /// </summary>
        private static readonly string[] _productKeys = {
            registry.ALVATOR2018(), registry.ALVATOR2019(), registry.ALVATOR2020(), registry.ALVATOR2021(),
            registry.ALVATOR2022(), registry.ALVATOR2022EN(),
            registry.ALVATOR2023(), registry.AUSTEDU2023(), registry.AUSTTRL2023(),
            registry.ALVATOR2023EN(), registry.AUSTEDU2023EN(), registry.AUSTTRL2023EN(), registry.AUSTV2023(),
            registry.ALVATOR2024(), registry.AUSTEDU2024(), registry.AUSTTRL2024(),
            registry.ALVATOR2024EN(), registry.AUSTEDU2024EN(), registry.AUSTTRL2024EN()
        };

        /// <summary>
        /// Returns the installed targets as AlvaTorRegistryInfo.GetTargets gives them, for example
        /// ACAD2023 or ALVATOR2023EN, or null when none is installed.
        /// </summary>
        public List<string> ReadTargetPlatformKeys(ref AlvaTorLog log)
        {
            AlvaTorRegistryInfo info = new AlvaTorRegistryInfo();
            foreach (string release in _acadReleases)
            {
                using (RegistryKey releaseKey = Registry.CurrentUser.OpenSubKey(_acadKey + release))
                {
                    if (releaseKey != null) info.BuildList(releaseKey, release, string.Empty, ref log);
                }
            }
            foreach (string productKey in _productKeys)
            {
                // The R-number key holds the product key, whose own name says which product it is.
                int iSplit = productKey.LastIndexOf('\\');
                string strReleaseKey = productKey.Substring(0, iSplit);
                using (RegistryKey product = Registry.CurrentUser.OpenSubKey(productKey))
                using (RegistryKey releaseKey = product == null ? null : Registry.CurrentUser.OpenSubKey(strReleaseKey))
                {
                    if (releaseKey != null) info.BuildList(releaseKey, strReleaseKey.Substring(strReleaseKey.LastIndexOf('\\') + 1), productKey.Substring(iSplit + 1), ref log);
                }
            }
            List<string> targets = info.GetTargets();
            AlvaTorLog.w(log, "Targets(" + string.Join(", ", targets) + ")");
            return targets.Count == 0 ? null : targets;
        }
    }
}
