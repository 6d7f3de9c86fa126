/*
 * Creates or opens per-user registry subkeys under a prefix set by Setup; with no prefix set, it
 * logs the call and uses a fixed fallback path.
 */
using System;
using Microsoft.Win32;

namespace DllShare {
    public class CAppKey {
        public static string AppKey;

        public static void Setup(string _AppKey) {
            AppKey = _AppKey;
        }

        public static RegistryKey SetRegistryKey(string FolderName) {
            if (!String.IsNullOrEmpty(AppKey)) {
                // The prefix and folder name are joined without a separator, so AppKey needs its
                // own trailing backslash.
                return Registry.CurrentUser.CreateSubKey(AppKey + FolderName);
            } else {
                CSystemLog.WriteMessage("CAppKey.SetRegistryKey()");
                return Registry.CurrentUser.CreateSubKey(@"Software\TaltaVia\TESTAPP\" + FolderName);
            }
        }
    }
}
