using System;
using Microsoft.Win32;

namespace Pelmevia.Tests
{
    /// <summary>
    /// A registry value as a test found it, put back when disposed: its old value, or else no value
    /// and none of the keys made on the way to it.
    /// </summary>
    public sealed class SavedRegistryValue : IDisposable
    {
        private readonly RegistryKey m_Root;
        private readonly string m_sKey;
        private readonly string m_sName;
        private readonly object m_Value;
        private readonly string m_sFirstMissingKey;

        public SavedRegistryValue(RegistryKey root, string sKey, string sName)
        {
            m_Root = root;
            m_sKey = sKey;
            m_sName = sName;
            string[] parts = sKey.Split('\\');
            for (int i = 1; i <= parts.Length && m_sFirstMissingKey == null; i++)
            {
                using (RegistryKey key = root.OpenSubKey(string.Join("\\", parts, 0, i)))
                {
                    if (key == null) m_sFirstMissingKey = string.Join("\\", parts, 0, i);
                    else if (i == parts.Length) m_Value = key.GetValue(sName);
                }
            }
        }

        public void Dispose()
        {
            if (m_sFirstMissingKey != null)
            {
                m_Root.DeleteSubKeyTree(m_sFirstMissingKey, false);
                return;
            }
            using (RegistryKey key = m_Root.OpenSubKey(m_sKey, true))
            {
                if (m_Value != null) key.SetValue(m_sName, m_Value);
                else key.DeleteValue(m_sName, false);
            }
        }
    }
}
