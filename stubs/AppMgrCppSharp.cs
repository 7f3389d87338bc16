// Stand-in for the native product API AppMgrCppSharp: the instance focus, registry values read from
// the same folder registry as CvRegistry, and a reversible password encryption (AES under a key held
// here, written as hex), written from the calls that Dm2WebLib makes.
using System;
using System.Security.Cryptography;
using System.Text;
using CvDotNetCoreStub.CvStubs.Pelvevel;

namespace AppMgrCppSharp
{
    public class CVFocusCppSharp
    {
        /// <summary>
        /// CV_INSTANCE as it is set; null or empty when unset.
        /// </summary>
        public static string getInstanceFocus()
        {
            return Environment.GetEnvironmentVariable("CV_INSTANCE");
        }
    }

    public class QSDKApiCppSharp
    {
        private const uint VALUE_NOT_FOUND = 0x303;
        private const uint INVALID_DATA = 0xD;
        private static readonly byte[] passwordKey = SHA256.HashData(Encoding.UTF8.GetBytes("Dm2WebLib stand-in password key"));

        public static uint GetStringFromGalaxyRegistryAnsi(string instanceName, string sectionName, string name, StringBuilder value, ref int size)
        {
            string text = ReadValue(instanceName, sectionName, name);
            if (text == null)
            {
                return VALUE_NOT_FOUND;
            }
            value.Append(text);
            size = text.Length;
            return 0;
        }

        public static uint GetNumberFromGalaxyRegistry(string instanceName, string sectionName, string name, ref long value)
        {
            string text = ReadValue(instanceName, sectionName, name);
            if (text == null)
            {
                return VALUE_NOT_FOUND;
            }
            return long.TryParse(text, out value) ? 0 : INVALID_DATA;
        }

        public static uint QEncryptPasswordUTF16(string clearPassword, StringBuilder encrypted, ref int size)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = passwordKey;
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(clearPassword), aes.IV);
                string text = Convert.ToHexString(aes.IV) + Convert.ToHexString(cipher);
                encrypted.Append(text);
                size = text.Length;
            }
            return 0;
        }

        public static uint QDecryptPasswordAnsi(string encrypted, StringBuilder clearPassword, ref int size)
        {
            try
            {
                byte[] data = Convert.FromHexString(encrypted);
                using (Aes aes = Aes.Create())
                {
                    aes.Key = passwordKey;
                    string text = Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
                    clearPassword.Append(text);
                    size = text.Length;
                }
                return 0;
            }
            catch (Exception)
            {
                return INVALID_DATA;
            }
        }

        /// <summary>
        /// Value name of key Galaxy\instanceName\sectionName; an empty section is the instance's key.
        /// </summary>
        private static string ReadValue(string instanceName, string sectionName, string name)
        {
            using (CvRegistryKey key = CvRegistry.OpenKey(@"Galaxy\" + instanceName + @"\" + sectionName))
            {
                return key == null ? null : key.GetValue(name, null);
            }
        }
    }
}
