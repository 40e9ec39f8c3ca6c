/*
 * Wraps Microsoft.Win32 registry keys behind integer handles. OpenKey opens a writable subkey,
 * stores it in a shared table and hands back its number. The Query and Set methods look the key up
 * by that number, and CloseKey closes the key and removes it from the table. A handle must be
 * opened before any read or write, and the key stays open until CloseKey is called. CreateKey and
 * GetRegistryValueAsString open and close their own keys and use no handle.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Pelmevia.Utility
{
    /// <summary>
    /// Registry access by key handle, as the callers use it: a handle of 0 means the key could
    /// not be opened.
    /// </summary>
    public static class PelmeviaRegistry
    {
        /// <summary>
        /// The names match the hive names, and RootNameToValue parses them ignoring case, so
        /// "hkey_users" gives HKEY_USERS.
        /// </summary>
        public enum RootKey
        {
            HKEY_CLASSES_ROOT,
            HKEY_CURRENT_USER,
            HKEY_LOCAL_MACHINE,
            HKEY_USERS
        }

        public enum KeyDisposition
        {
            CreatedNewKey = 1,
            OpenedExistingKey = 2
        }

        /// <summary>Where the desktop products keep their settings below HKEY_CURRENT_USER.</summary>
        public const string ApplicationKey = "Software\\Pelmevia";

        /// <summary>
        /// The table is shared across threads, so every access locks it; m_NextHandle only grows,
        /// so a closed number is never handed out again.
        /// </summary>
        private static readonly Dictionary<int, RegistryKey> m_Handles = new Dictionary<int, RegistryKey>();
        private static int m_NextHandle = 1;

        public static RootKey RootNameToValue(string sRootName)
        {
            return (RootKey)Enum.Parse(typeof(RootKey), sRootName, true);
        }

        /// <summary>
        /// Any value besides the three listed, HKEY_LOCAL_MACHINE or an out-of-range cast, maps to
        /// LocalMachine.
        /// </summary>
        private static RegistryKey Root(RootKey root)
        {
            switch (root)
            {
                case RootKey.HKEY_CLASSES_ROOT: return Registry.ClassesRoot;
                case RootKey.HKEY_CURRENT_USER: return Registry.CurrentUser;
                case RootKey.HKEY_USERS: return Registry.Users;
                default: return Registry.LocalMachine;
            }
        }

        public static int OpenKey(RootKey root, string sKeyName)
        {
            // Outer backslashes are trimmed, so "\\Software\\X\\" opens "Software\\X". The key is
            // opened writable so SetValue works on its handle, and a key that does not exist gives
            // null.
            RegistryKey key = Root(root).OpenSubKey(sKeyName.Trim('\\'), true);
            if (key == null)
            {
                return 0;
            }
            lock (m_Handles)
            {
                m_Handles[m_NextHandle] = key;
                // The post-increment returns the current number, so handles start at 1 and 0 stays
                // free to mean failure.
                return m_NextHandle++;
            }
        }

        public static void CreateKey(RootKey root, string sKeyName, string sClass, out KeyDisposition disposition)
        {
            string sName = sKeyName.Trim('\\');
            using (RegistryKey existing = Root(root).OpenSubKey(sName))
            {
                // The outcome is decided by a read-only probe before CreateSubKey, which then
                // opens the key or creates it.
                disposition = existing == null ? KeyDisposition.CreatedNewKey : KeyDisposition.OpenedExistingKey;
            }
            Root(root).CreateSubKey(sName).Close();
        }

        public static void CloseKey(ref int hKey)
        {
            lock (m_Handles)
            {
                RegistryKey key;
                // An unknown handle or 0 is ignored, and hKey is zeroed either way, so a second
                // close does nothing.
                if (m_Handles.TryGetValue(hKey, out key))
                {
                    key.Close();
                    m_Handles.Remove(hKey);
                }
            }
            hKey = 0;
        }

        private static RegistryKey Key(int hKey)
        {
            lock (m_Handles)
            {
                // An unknown or closed handle throws KeyNotFoundException here.
                return m_Handles[hKey];
            }
        }

        public static string QueryValueString(int hKey, string sValueName)
        {
            object value = Key(hKey).GetValue(sValueName);
            // A missing value gives an empty string; other kinds give their ToString text.
            return value == null ? string.Empty : value.ToString();
        }

        public static int QueryValueInteger(int hKey, string sValueName)
        {
            object value = Key(hKey).GetValue(sValueName);
            // A missing value gives 0, and a string value such as "12" converts to 12, while
            // non-numeric text throws FormatException.
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public static void SetValue(int hKey, string sValueName, string sValue)
        {
            Key(hKey).SetValue(sValueName, sValue, RegistryValueKind.String);
        }

        public static void SetValue(int hKey, string sValueName, int nValue)
        {
            Key(hKey).SetValue(sValueName, nValue, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Reads a value of a desktop product's settings section, or the default where there is none.
        /// </summary>
        public static string GetRegistryValueAsString(string sSection, string sValueName, string sDefault)
        {
            // The key is opened read-only under HKEY_CURRENT_USER\Software\Pelmevia\sSection; a
            // missing key or value both give sDefault.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ApplicationKey + "\\" + sSection))
            {
                object value = key == null ? null : key.GetValue(sValueName);
                return value == null ? sDefault : value.ToString();
            }
        }
    }
}
