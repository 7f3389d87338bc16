/*
 * Static configuration helpers for the web server. Most methods return fixed values or their
 * default argument. The others read registry entries, convert strings to and from Base64, check
 * paths for forbidden characters, or fetch the instance name once and cache it in a static field.
 */
namespace DalteTo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class AppConf
    {
        #region Private Members
        /// <summary>
        /// Cache for getFocus; stays empty until the first call fills it, and the value is then
        /// kept for the life of the process.
        /// </summary>
        static string m_instanceName = string.Empty;
        #endregion

        #region Public Members
        public static string externalInstanceName = string.Empty;
        #endregion

        #region Public Methods
        /// <summary>
        /// Two steps: Base64 text to bytes, then UTF-8 bytes to chars, using a Decoder that first
        /// counts the chars and then fills an array of that exact size. For example, "YWJj" gives
        /// "abc". Null or empty input returns "" rather than null. Malformed Base64 is rethrown as
        /// a plain Exception that keeps only the original message text.
        /// </summary>
        public static string DecodePass(string dataTobeDecoded)
        {
            string shortString = string.Empty;
            if (string.IsNullOrEmpty(dataTobeDecoded))
            {
                return shortString;
            }
            try
            {
                Decoder utf8Decoder = UTF8Encoding.UTF8.GetDecoder();
                byte[] codeBase64 = Convert.FromBase64String(dataTobeDecoded);
                int charCount = utf8Decoder.GetCharCount(codeBase64, 0, codeBase64.Length);
                Char[] decodedChar = new Char[charCount];
                utf8Decoder.GetChars(codeBase64, 0, codeBase64.Length, decodedChar, 0);
                shortString = new String(decodedChar);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Error in base64Decode. Exception Message:[{0}]", e.Message));
            }
            return shortString;
        }
        public static string getApplicationName()
        {
            return "CVWebServer";
        }

        /// <summary>
        /// 45000 ms, which is 45 seconds.
        /// </summary>
        public static int GetlogRefreshTimeinMS()
        {
            return 45000;
        }

        /// <summary>
        /// Reverses DecodePass: UTF-8 bytes, then Base64, so "abc" becomes "YWJj". Unlike
        /// DecodePass, null input comes back as null, not "".
        /// </summary>
        public static string EncodePass(string dataTobeEncoded)
        {
            string shortString = string.Empty;
            if (string.IsNullOrEmpty(dataTobeEncoded))
            {
                return dataTobeEncoded;
            }
            try
            {
                shortString = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(dataTobeEncoded));
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Error in base64Encode. Exception Message:[{0}]", e.Message));
            }
            return shortString;
        }

        /*
        * Returns Focus/instance of the running process.
        */

        public static string getFocus()
        {
            // Only the first call, or a call after a blank value was cached, queries the native
            // focus provider.
            if (string.IsNullOrWhiteSpace(m_instanceName))
            {
                string instanceName = AppMgrCppSharp.CVFocusCppSharp.getInstanceFocus();
                // A blank name, or one that lacks the "Instance" prefix, is replaced by
                // "Instance001", so callers always get a prefixed name.
                if (string.IsNullOrWhiteSpace(instanceName) || !instanceName.StartsWith("Instance"))
                {
                    m_instanceName = "Instance001";
                }
                else
                {
                    m_instanceName = instanceName;
                }
            }
            return m_instanceName;
        }

        public static string GetFacetsFromRegistry()
        {
            return string.Empty;
        }

        public static string GetDownloadCenterBoostParamsFromRegistry()
        {
            return string.Empty;
        }

        public static string getRestoreFolderPath()
        {
            // A missing registry value becomes "" so callers never see null; the same applies to
            // getMasterWebserverUrl.
            return RegistryUtils.readRegistry("DM2WebSearchServer", "sZCACHEDATAFILESPATH") ?? string.Empty;
        }

        public static string getMasterWebserverUrl()
        {
            return RegistryUtils.readRegistry("DM2WebSearchServer", "MasterWebserverUrl") ?? string.Empty;
        }

        public static bool IsKeepCollectDataEnabled()
        {
            return false;
        }

        public static string getGalaxyHomeDir()
        {
            return string.Empty;
        }

        public static bool doSkipReparsePoint()
        {
            return true;
        }

        public static bool containsInvalidPathChar(string path)
        {
            // Example: "C:\dir\a?b" returns true because of '?'. Each character is checked against
            // the list in turn, and the first hit stops the scan.
            if (!string.IsNullOrEmpty(path))
            {
                // Besides the platform's invalid path characters, the wildcards '*' and '?' also
                // count as invalid. Null or empty paths return false.
                List<int> invalid = System.IO.Path.GetInvalidPathChars().Select(item => (int)item).ToList();
                invalid.Add('*');
                invalid.Add('?');
                for (int i = 0; i < path.Length; ++i)
                {
                    int c = path[i];
                    if (invalid.Contains(c))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The key is ignored and the default is always returned; GetGenericBoolVal works the same
        /// way.
        /// </summary>
        public static int GetGenericIntVal(string key, int defaultValue)
        {
            return defaultValue;
        }

        public static bool GetGenericBoolVal(string key, bool defaultValue)
        {
            return defaultValue;
        }
        /// <summary>
        /// Limit of 5000 characters for strings printed in verbose logging.
        /// </summary>
        public static int getMaxStringSizetoPrintInVerbose()
        {
            return 5000;
        }

        #endregion
    }
}
