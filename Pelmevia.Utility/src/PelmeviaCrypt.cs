using System;
using System.Security.Cryptography;
using System.Text;

namespace Pelmevia.Utility
{
    /// <summary>
    /// Turns a password into the text that is stored and compared: the same input always gives
    /// the same output, and the clear text is not kept.
    /// </summary>
    public static class PelmeviaCrypt
    {
        public static string Encrypt(string sText)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(sText ?? string.Empty)));
            }
        }
    }
}
