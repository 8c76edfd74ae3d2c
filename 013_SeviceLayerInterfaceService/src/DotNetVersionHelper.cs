/*
 * Works out the installed .NET Framework 4.x level from the registry. It reads a release number
 * from one key in the 32-bit view and maps it to a version; if that yields nothing, it checks
 * whether a second key exists and reports 4.0. Every exception is swallowed, so callers always get
 * a Version, 0.0 when neither probe succeeds.
 */
using System;
using Microsoft.Win32;

/// <summary>
/// 获取已安装的版本.NET Framework
/// </summary>
namespace SeviceLayer.InterfaceService
{
    public class DotNetVersionHelper
    {
        #region 检查 .NET Framework 4.5
        public static Version GetVersion()
        {
            string subkey = "UNREADABLE_STRING_1";
            Version vs = new Version(0, 0);
            try
            {
                // Registry32 forces the 32-bit view, which on 64-bit Windows redirects to the
                // WOW64 branch. A missing subkey makes OpenSubKey return null, which the next line
                // handles.
                using (RegistryKey ndpKey =
                 RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).
                 OpenSubKey(subkey))
                {
                    int releaseKey;
                    var value = ndpKey?.GetValue("UNREADABLE_STRING_2");
                    // Only a DWORD value arrives as an int. A missing or differently typed value
                    // skips the mapping and falls through to the second probe.
                    if(value is int) { 
                        releaseKey=Convert.ToInt32(value);
                        // The thresholds run from highest to lowest, so the first match is the
                        // newest version reached. For example, a release of 400000 fails 460798
                        // but passes 394802 and returns 4.6.2.
                        if (releaseKey >= 528040)
                        {
                            return new Version(4, 8);
                        }
                        if (releaseKey >= 461808)
                        {
                            return new Version(4, 7, 2);
                        }
                        if (releaseKey >= 461308)
                        {
                            return new Version(4, 7, 1);
                        }
                        if (releaseKey >= 460798)
                        {
                            return new Version(4, 7);
                        }
                        if (releaseKey >= 394802)
                        {
                            return new Version(4, 6, 2);
                        }
                        if (releaseKey >= 394254)
                        {
                            return new Version(4, 6, 1);
                        }
                        if (releaseKey >= 393295)
                        {
                            return new Version(4, 6);
                        }
                        if (releaseKey >= 379893)
                        {
                            return new Version(4, 5, 2);
                        }
                        if (releaseKey >= 378675)
                        {
                            return new Version(4, 5, 1);
                        }
                        if (releaseKey >= 378389)
                        {
                            return new Version(4, 5);
                        }
                    }
                }
            }
            catch
            {

            }
            // Reached when the first key or value is absent or the release is below 378389; the
            // mere existence of the second key is taken as 4.0.
            try {
                string subkey1 = "UNREADABLE_STRING_3";
                using (RegistryKey ndpKey =
                RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).
                OpenSubKey(subkey1))
                {
                    if (ndpKey != null)
                    {
                        return new Version(4, 0);
                    }
                }
            }
            catch
            {

            }
            return vs;
        }

        #endregion
    }
}
