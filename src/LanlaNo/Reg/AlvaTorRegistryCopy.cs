using System;
using LanlaNo.Log;
using Microsoft.Win32;

namespace LanlaNo.Reg
{
    /// <summary>
    /// Copies a registry key with its values, their kinds and all its subkeys to another place.
    /// </summary>
    public static class AlvaTorRegistryCopy
    {
        /// <summary>
        /// Copies the subkey sourceName of source to targetName under target. A missing source
        /// key throws, so the caller can report it.
        /// </summary>
        public static void CopyKey(RegistryKey source, RegistryKey target, string sourceName, string targetName, AlvaTorLog log)
        {
            using (RegistryKey sourceKey = source.OpenSubKey(sourceName, false))
            {
                if (sourceKey == null)
                {
                    throw new InvalidOperationException(source.Name + "\\" + sourceName + " is missing");
                }
                using (RegistryKey targetKey = target.CreateSubKey(targetName))
                {
                    AlvaTorLog.w(log, string.Format("Copy {0} >> {1}", sourceKey.Name, targetKey.Name));
                    CopyValuesAndSubKeys(sourceKey, targetKey);
                }
            }
        }

        private static void CopyValuesAndSubKeys(RegistryKey sourceKey, RegistryKey targetKey)
        {
            foreach (string valueName in sourceKey.GetValueNames())
            {
                object value = sourceKey.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                targetKey.SetValue(valueName, value, sourceKey.GetValueKind(valueName));
            }
            foreach (string subKeyName in sourceKey.GetSubKeyNames())
            {
                using (RegistryKey sourceSubKey = sourceKey.OpenSubKey(subKeyName, false))
                using (RegistryKey targetSubKey = targetKey.CreateSubKey(subKeyName))
                {
                    CopyValuesAndSubKeys(sourceSubKey, targetSubKey);
                }
            }
        }
    }
}
