/*
 * Reads this web module's settings from the product registry of the current instance and caches
 * many of them. It also converts passwords between Base64 text and the native encrypted form. Most
 * getters go through readRegistry or readRegistryNumber, which wrap the native calls and turn
 * failures into null or a default. The typed getters add parsing, defaults and CVWebCache on top,
 * mostly under CacheEntity.Registry, so a cached value wins over the registry until the cache
 * drops it. getFocus fixes the instance name once in static state, and every registry read given
 * no instance falls back to it. m_mode switches several getters between service-mode and web-mode
 * behaviour.
 */
using AppMgrCppSharp;
using System;
using System.Text;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;

namespace DalteTo
{
    /// <summary>
    /// All members are static, so the resolved instance name, the stored client host name and the
    /// mode are shared by every caller in the process.
    /// </summary>
    public class CVWebConf
    {
        public const string IS_INMEM_SESSION_MGMT_ENABLED = "sIsInMemSessionMgmtEnabled";
        public const string SESSION_CLEANUP_TIMEOUT = "nSessionCleanupTimeout";
        /// <summary>
        /// returns instance name 
        /// </summary>
        /// <returns></returns>
        public static string getInstanceName()
        {
            // Same value as getFocus: the first resolved instance name, kept for the life of the
            // process.
            return getFocus();
        }

        // This class holds configuration and registry stuff used by CVWeb module.

        #region private vars

        /// <summary>
        /// m_clientHostName: webserver hostname. This is to avoid multiple hits to registry for same information
        /// </summary>
        private static string m_clientHostName = string.Empty;

        /// <summary>
        /// m_instanceName : Name of the instance 
        /// </summary>
        private static string m_instanceName = string.Empty;
        private static bool m_EventLogged = false;

        #endregion
        /// <summary>
        /// public variables
        /// </summary>

        public static string externalInstanceName = string.Empty;

        /// <summary>
        /// Read by several getters: in SERVICEMODE the CommServe name getters return empty and
        /// getWebServerHostName returns m_clientHostName. In that mode the Generic and expiration
        /// getters pass the stored m_instanceName directly instead of letting readRegistry call
        /// getFocus.
        /// </summary>
        private static CALLMODE m_mode = CALLMODE.WEBMODE;

        #region public methods 

        /// <summary>
        /// returns webserver client name
        /// </summary>
        /// <returns></returns>
        public static string getClientName()
        {
            String sClientName = string.Empty;
            string sMethodName = "CVWebConf: getClientName";
            try
            {
                // Looked up in the default cache entity, since no CacheEntity is passed, unlike
                // the Registry-entity keys used elsewhere in this class.
                var sClientNameInCache = CVWebCache.CacheImpl.Get("CLIENT_NAME");
                if (sClientNameInCache != null)
                {
                    sClientName = (string)sClientNameInCache;
                }
                else
                {
                    // On a miss the physical node name is read from the instance's root section
                    // (empty section name). The result is passed to the cache as returned, without
                    // a check for null or empty.
                    sClientName = readRegistry(getFocus(), "", "sPhysicalNodeName");
                    CVWebCache.CacheImpl.Add("CLIENT_NAME", sClientName);
                }
            }
            catch (System.Exception ex)
            {
                // Any cache or registry exception is logged and turned into an empty string, so
                // callers never get an exception from here.
                LogUtil.getLogger().logException(sMethodName, ex);
                sClientName = string.Empty;
            }
            return sClientName;
        }

        /// <summary>
        /// Wrapper around QSDKCPPSharp::getStringFromGalaxyRegistryAnsi API
        /// Reads the client machine value for the specified registry key
        /// </summary>
        /// <param name="sectionName">section to look in registry</param>
        /// <param name="regKey">registry name whose valus to be read</param>
        /// <returns></returns>
        public static string readRegistry(string instanceName, string _sectionName, string _regKey)
        {
            // Null signals failure: both a non-zero native return code and an exception leave this
            // null. Callers usually replace it with a default or with ?? string.Empty.
            string retVal = null;
            string sMethodName = "CVWebConf:ReadRegistry";
            EvDebugStandardWrapper oLogger = LogUtil.getLogger();
            try
            {
                // A null instance means the current focus; an empty string is passed through
                // unchanged.
                if (instanceName == null)
                    instanceName = getFocus();

                // The native call writes into this 1024-character buffer and receives its capacity
                // by reference through bufferSize.
                StringBuilder lRetVal = new StringBuilder(1024);
                int bufferSize = lRetVal.Capacity;

                UInt32 rc =  QSDKApiCppSharp.GetStringFromGalaxyRegistryAnsi(instanceName, _sectionName, _regKey, lRetVal, ref bufferSize);

                if (rc != 0)
                {
                    int verboseLevel = 1;
                    // Return code 0x303 is logged at level 5 instead of 1, so it shows only in
                    // verbose logs; every other failure code logs at level 1.
                    if (rc == 0x00000303)
                    {
                        verboseLevel = 5;
                    }

                    oLogger.DebugLvl(sMethodName, verboseLevel, " Error Return code : [{0}] for Input -- InstanceName:[{1}], sectionName:[{2}],regKey:[{3}] "
                                                                    , rc, instanceName, _sectionName, _regKey);
                    retVal = null;
                }
                else
                {
                    retVal = lRetVal.ToString();
                }
            }
            catch (Exception ex)
            {
                oLogger.DebugLvl(sMethodName, 1, " Inputs -- InstanceName:[{0}], sectionName:[{1}],regKey:[{2}]", instanceName, _sectionName, _regKey);
                oLogger.logException(sMethodName, ex);
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// Wrapper around QSDKCPPSharp::GetNumberFromGalaxyRegistry API
        /// Reads the client machine number for the specified registry key
        /// </summary>
        /// <param name="sectionName">section to look in registry</param>
        /// <param name="regKey">registry name whose valus to be read</param>
        /// <returns></returns>
        private static long readRegistryNumber(string instanceName, string _sectionName, string _regKey, long defaultValue)
        {
            string sMethodName = "CVWebConf:readRegistryNumber";
            Int64 retVal = 0;
            EvDebugStandardWrapper oLogger = LogUtil.getLogger();
            try
            {
                if (instanceName == null)
                    instanceName = getFocus();

                // The native call writes the number straight into retVal by reference.
                UInt32 rc = QSDKApiCppSharp.GetNumberFromGalaxyRegistry(instanceName, _sectionName, _regKey, ref retVal);

                if (rc != 0)
                {
                    // Any non-zero return code replaces the value with defaultValue. The log line
                    // follows the same 0x303 level rule as readRegistry.
                    retVal = defaultValue;
                    int verboseLevel = 1;
                    if (rc == 0x00000303)
                    {
                        verboseLevel = 5;
                    }

                    oLogger.DebugLvl(sMethodName, verboseLevel, " Error Return code : [{0}] for Input -- InstanceName:[{1}], sectionName:[{2}],regKey:[{3}] "
                                                                    , rc, instanceName, _sectionName, _regKey);
                }
            }
            catch (Exception ex)
            {
                // An exception is logged, and retVal is returned as it stands rather than being
                // replaced by defaultValue.
                oLogger.DebugLvl(sMethodName, 1, " Inputs -- InstanceName:[{0}], sectionName:[{1}],regKey:[{2}]", instanceName, _sectionName, _regKey);
                oLogger.logException(sMethodName, ex);
            }
            return retVal;
        }

        // gets the  commserve host name 
        public static string getCommServHostName()
        {
            // Service mode never reads the registry here and always yields an empty string.
            if (m_mode == CALLMODE.SERVICEMODE)
            {
                return string.Empty;
            }
            else
            {
                string cservhostName = string.Empty;
                object cvobj = CVWebCache.CacheImpl.Get("sCSHOSTNAME", CVWebCache.CacheImpl.CacheEntity.Registry);
                // The cached object is converted to text inside the condition. A blank cached
                // value counts as a miss, just like a missing one.
                if (cvobj == null || string.IsNullOrWhiteSpace(cservhostName = cvobj.ToString()))
                {
                    string sMethodName = "getCommServHostName";
                    // A null registry result becomes empty, so this method never returns null.
                    cservhostName = readRegistry(null, "CommServe", "sCSHOSTNAME") ?? string.Empty;
                    LogUtil.getLogger().DebugLvl(sMethodName, 2, " CS hostname [{0}]", cservhostName);
                    // Only a non-blank name is cached. An empty result is logged at level 1, and
                    // the registry is read again on the next call.
                    if (!string.IsNullOrWhiteSpace(cservhostName))
                    {
                        CVWebCache.CacheImpl.Add("sCSHOSTNAME", cservhostName, CVWebCache.CacheImpl.CacheEntity.Registry);
                    }
                    else
                    {
                        LogUtil.getLogger().DebugLvl(sMethodName, 1, " ERROR: CS host name is empty ");
                    }
                }

                return cservhostName;
            }
        }

        /// <summary>
        /// Same flow as getCommServHostName with the sCSCLIENTNAME key: empty in service mode, a
        /// blank cached value treated as a miss, and only non-blank names cached.
        /// </summary>
        public static string getCommServClientName()
        {
            if (m_mode == CALLMODE.SERVICEMODE)
            {
                return string.Empty;
            }
            else
            {
                string csclientName = string.Empty;
                object cvobj = CVWebCache.CacheImpl.Get("sCSCLIENTNAME", CVWebCache.CacheImpl.CacheEntity.Registry);
                if (cvobj == null || string.IsNullOrWhiteSpace(csclientName = cvobj.ToString()))
                {
                    string sMethodName = "getCommServClientName";
                    csclientName = readRegistry(null, "CommServe", "sCSCLIENTNAME") ?? string.Empty;
                    LogUtil.getLogger().DebugLvl(sMethodName, 2, " CS clientname [{0}]", csclientName);
                    if (!string.IsNullOrWhiteSpace(csclientName))
                    {
                        CVWebCache.CacheImpl.Add("sCSCLIENTNAME", csclientName, CVWebCache.CacheImpl.CacheEntity.Registry);
                    }
                    else
                    {
                        LogUtil.getLogger().DebugLvl(sMethodName, 1, " ERROR: CS client name is empty ");
                    }
                }
                return csclientName;
            }
        }

        public static string getEncryptedString(string clearPassword)
        {
            // Null input is returned as null without calling the native encryption.
            if (clearPassword == null)
            {
                return clearPassword;
            }

            // The encrypted text is read from a 1024-character buffer whose capacity is passed by
            // reference; a non-zero return code gives null.
            StringBuilder eRetVal = new StringBuilder(1024);
            int bufferSize = eRetVal.Capacity;

            UInt32 rc = AppMgrCppSharp.QSDKApiCppSharp.QEncryptPasswordUTF16(clearPassword, eRetVal, ref bufferSize);
            if (rc != 0)
            {
                return null;
            }

            return eRetVal.ToString();
        }

        public static string getWebServerHostName(string sectionName)
        {
            if (m_mode == CALLMODE.SERVICEMODE)
            {
                // Service mode returns the stored m_clientHostName without touching the registry.
                return m_clientHostName;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(sectionName))
                {
                    // The section is built as Machines\ plus the given name, so web01 reads
                    // sHOSTNAME from Machines\web01. A blank name yields null.
                    return readRegistry(null, @"Machines\" + sectionName, "sHOSTNAME");
                }

                return null;
            }
        }


        /// <summary>
        /// gets the instance name 
        /// </summary>
        /// <returns></returns>
        public static string getFocus()
        {
            // The instance name is resolved once. After a non-blank value is stored, later calls
            // return it without asking the native focus API again.
            if (string.IsNullOrWhiteSpace(m_instanceName))
            {
                string focusName = AppMgrCppSharp.CVFocusCppSharp.getInstanceFocus();
                // A blank focus, or one not starting with Instance, falls back to Instance001. For
                // example, Instance002 is kept, while an empty result becomes Instance001.
                if (string.IsNullOrWhiteSpace(focusName) || !focusName.StartsWith("Instance"))
                {
                    m_instanceName = "Instance001";
                }
                else
                {
                    m_instanceName = focusName;
                }
            }
            return m_instanceName;
        }

        /// <summary>
        /// returns application name 
        /// </summary>
        /// <returns></returns>
        public static String getApplicationName()
        {
            return "CVWeb";
        }
        /// <summary>
        /// Wrapper around QSDKApiCppSharp QDecryptPasswordAnsi API
        /// Decrypts an encrypted password
        /// </summary>
        /// <param name="serviceEncryptedPassword"></param>
        /// <returns>clear password string, empty on failure</returns>
        public static String GetDecryptedPassword(String serviceEncryptedPassword)
        {
            // Null input and any non-zero native return code both yield an empty string, never
            // null, so callers test the result with IsNullOrEmpty or IsNullOrWhiteSpace.
            if (serviceEncryptedPassword!= null)
            {
                StringBuilder eRetVal = new StringBuilder(1024);
                int bufferSize = eRetVal.Capacity;

                UInt32 rc = AppMgrCppSharp.QSDKApiCppSharp.QDecryptPasswordAnsi(serviceEncryptedPassword, eRetVal, ref bufferSize);
                if (rc != 0)
                {
                    return String.Empty;
                }
                return eRetVal.ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// Defaults to 8401 when the value is absent or not a number.
        /// </summary>
        public static int getEvMgrSPortNumber()
        {
            // Default value
            int emsPort = 8401;
            string sPort = readRegistry(getFocus(), @"Session", "nEMSPORT");
            // An absent value keeps 8401 without parsing. A failed TryParse sets emsPort to 0,
            // which is why it is reset. For example, 9000 gives 9000 and abc gives 8401.
            if (!string.IsNullOrEmpty(sPort) && !int.TryParse(sPort, out emsPort))
                emsPort = 8401;
            return emsPort;
        }

        /// <summary>
        /// Decodes the base 64 encoded string and return plain text
        /// </summary>
        /// <param name="dataTobeDecoded"></param>
        /// <returns></returns>
        public static String decodePass(String dataTobeDecoded)
        {
            String retval = String.Empty;
            // Null or empty input returns an empty string, not null.
            if (String.IsNullOrEmpty(dataTobeDecoded))
                return retval;

            try
            {
                UTF8Encoding encoder = new UTF8Encoding();
                Decoder utf8Decode = encoder.GetDecoder();

                // Invalid Base64 throws here, and the catch below rewraps the exception.
                byte[] todecode_byte = Convert.FromBase64String(dataTobeDecoded);
                // The character count is taken first so the array is sized exactly for the UTF-8
                // decode. For example, YWI= gives the bytes 0x61 0x62 and then the two characters
                // ab.
                int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                char[] decoded_char = new char[charCount];
                utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                retval = new String(decoded_char);
            }
            catch (System.Exception ex)
            {
                // Every failure is rethrown as a plain Exception that carries only the original
                // message text; the original exception is not attached as the inner exception.
                throw new Exception(String.Format("Error in base64Decode. Exception Message:[{0}] ", ex.Message));
            }
            return retval;

        }

        /// <summary>
        /// Encodes a string with Base64
        /// </summary>
        /// <param name="dataTobeEncoded"> data to be encoded</param>
        /// <returns>encoded data</returns>
        public static String encodePass(String dataTobeEncoded)
        {
            String retval = String.Empty;
            // Null or empty input is returned as is, so null stays null here, while decodePass
            // turns it into empty.
            if (String.IsNullOrEmpty(dataTobeEncoded))
                return dataTobeEncoded;
            try
            {
                // The UTF-8 bytes of the text are Base64 encoded; for example, ab becomes YWI=.
                retval = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(dataTobeEncoded));
            }
            catch (System.Exception ex)
            {
                throw new Exception(String.Format("Error in base64Encode. Exception Message:[{0}] ", ex.Message));
            }
            return retval;
        }

        /// <summary>
        /// Base64 decodes and does CVEncrypt for a Base64 encoded string
        /// </summary>
        /// <param name="base64EncodedString"></param>
        /// <param name="onErrorReturnInput">If true caller will be returned Input string in error cases. 
        /// If false null or empty string will be returned on conversion errors/empty input</param>
        /// <returns></returns>
        public static string decodeBase64AndCVEncrypt(string base64EncodedString, bool onErrorReturnInput = false /* to return input in error cases*/)
        {
            string sMethodName = "CVWebConf:decodeBase64AndCVEncrypt";
            string retVal = string.Empty;
            // Blank input returns empty even when onErrorReturnInput is true.
            if (!string.IsNullOrWhiteSpace(base64EncodedString))
            {
                try
                {
                    string tempPassword = decodePass(base64EncodedString);
                    // A blank decoded text skips encryption and yields empty. Otherwise
                    // getEncryptedString may return null when the native call fails.
                    retVal = string.IsNullOrWhiteSpace(tempPassword) ? string.Empty : getEncryptedString(tempPassword);
                }
                catch (Exception ex)
                {
                    // Decoding errors from decodePass are logged and swallowed, leaving retVal
                    // empty so that the fallback below can apply.
                    LogUtil.getLogger().logException(sMethodName, ex);
                }

                // Null or blank output counts as failure. With the flag set, the original Base64
                // text is returned; without it, the empty or null result is returned.
                if (string.IsNullOrWhiteSpace(retVal) && onErrorReturnInput)
                {
                    retVal = base64EncodedString;
                    LogUtil.getLogger().DebugLvl(sMethodName, 2, "Encryption failed, using input as return value");
                }
            }

            return retVal;
        }

        /// <summary>
        /// CVDecrypts and does Base64 encode of a GALLANIX encoded string
        /// </summary>
        /// <param name="cvPwdString"></param>
        /// <param name="onErrorReturnInput">If true caller will be returned Input string in error cases. 
        /// If false null or empty string will be returned on conversion errors/empty input</param>
        /// <returns></returns>
        public static string decodeCVPwdAndEncodeBase64(string cvPwdString, bool onErrorReturnInput = false /* to return input in error cases*/)
        {
            string retVal = string.Empty;
            string sMethodName = "CVWebConf:decodeCVPwdAndEncodeBase64";
            if (!string.IsNullOrWhiteSpace(cvPwdString))
            {
                try
                {
                    string decryptedPassword = CVWebConf.GetDecryptedPassword(cvPwdString);
                    // A failed decryption makes GetDecryptedPassword return empty, which stays
                    // empty here instead of being Base64 encoded.
                    retVal = string.IsNullOrWhiteSpace(decryptedPassword) ? string.Empty : encodePass(decryptedPassword);
                }
                catch (Exception ex)
                {
                    LogUtil.getLogger().logException(sMethodName, ex);
                }

                // With the flag set, the encrypted input is returned unchanged and logged at level
                // 2; without it, the caller gets empty.
                if (string.IsNullOrWhiteSpace(retVal) & onErrorReturnInput)
                {
                    LogUtil.getLogger().DebugLvl(sMethodName, 2, "Decryption failed, using input ({0}) as return value", cvPwdString);
                    retVal = cvPwdString;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Splits the input string based on '.' and then does Base64 decode and CVEncrypt for each token. Concat with '.' and return the big string
        /// </summary>
        /// <param name="base64EncodedString"></param>
        /// <param name="onErrorReturnInput"></param>
        /// <returns></returns>
        public static string decodeBase64AndCVEncryptChunks(string base64EncodedString, bool onErrorReturnInput = false /* to return input in error cases*/)
        {
            // Null or blank input is returned unchanged.
            string retVal = base64EncodedString;
            if (!string.IsNullOrWhiteSpace(base64EncodedString))
            {
                StringBuilder sb = new StringBuilder();
                // Each dot-separated token is converted on its own and followed by a dot, so the
                // result always ends with a dot, and blank tokens are dropped. For example, A..B
                // gives the converted A, a dot, the converted B and a dot. A failed token without
                // the flag adds only its dot.
                string[] passwords = base64EncodedString.Split('.');
                foreach (string passwordString in passwords)
                {
                    if (!string.IsNullOrWhiteSpace(passwordString))
                    {
                        string encryptedPassword = CVWebConf.decodeBase64AndCVEncrypt(passwordString, onErrorReturnInput);
                        sb.Append(encryptedPassword).Append('.');
                    }
                }
                retVal = sb.ToString();
            }

            return retVal;

        }

        /// <summary>
        /// Splits the cv encoded input based on '.' and then does CVDecrypt and do base64 encode for each token. Concat with '.' and return the big string
        /// </summary>
        /// <param name="cvPwdString"></param>
        /// <param name="onErrorReturnInput"></param>
        /// <returns></returns>
        public static string decodeCVPwdAndEncodeBase64Chunks(string cvPwdString, bool onErrorReturnInput = false /* to return input in error cases*/)
        {
            string retVal = cvPwdString;
            if (!string.IsNullOrWhiteSpace(cvPwdString))
            {
                // Same layout as decodeBase64AndCVEncryptChunks in the other direction: blank
                // tokens are skipped and a dot follows each converted token, so the result ends
                // with a dot.
                string[] passwords = cvPwdString.Split('.');
                if (passwords != null && passwords.Length > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string passwordString in passwords)
                    {
                        if (!string.IsNullOrWhiteSpace(passwordString))
                        {
                            string encodedPassword = CVWebConf.decodeCVPwdAndEncodeBase64(passwordString, onErrorReturnInput);
                            sb.Append(encodedPassword).Append('.');
                        }
                    }
                    retVal = sb.ToString();

                }

            }

            return retVal;


        }


        /// <summary>
        /// base64 encode given input
        /// </summary>
        /// <param name="plainString"></param>
        /// <returns></returns>
        public static string EncodeBase64(string plainString)
        {
            // Has no null check, so null input throws from GetBytes, unlike encodePass, which
            // returns it.
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(plainString));
        }

        /// <summary>
        /// base64 decode given input
        /// </summary>
        /// <param name="encodedString"></param>
        /// <returns></returns>
        public static string DecodeBase64(string encodedString)
        {
            // Invalid Base64 or null input throws, with no wrapping or logging.
            byte[] encodedDataAsBytes = Convert.FromBase64String(encodedString);
            return System.Text.Encoding.UTF8.GetString(encodedDataAsBytes);
        }

        public static int getTimeoutInMS()
        {

            int sQTimeout = 0;
            var sQTimeoutInCache = CVWebCache.CacheImpl.Get("QueryTimeoutInMs", CVWebCache.CacheImpl.CacheEntity.Registry);
            // A cached value that is missing, unparsable or not positive counts as a miss. A
            // failed cache parse leaves sQTimeout at 0, so the registry path starts from 0.
            if (sQTimeoutInCache == null || !int.TryParse(sQTimeoutInCache.ToString(), out sQTimeout) || sQTimeout <= 0)
            {
                string sMethodName = "getTimeoutInMS";
                string sQTimeoutInREG = readRegistry(null, @"DM2WebSearchServer", "QueryTimeoutInMs");
                if (!String.IsNullOrEmpty(sQTimeoutInREG))
                {
                    if (!Int32.TryParse(sQTimeoutInREG, out sQTimeout))
                    {
                        LogUtil.getLogger().DebugLvl(sMethodName, 1, " ERROR: Failed to parse the timeout value found in Registry [{0}]", sQTimeoutInREG);
                    }
                }

                // Absent, unparsable, zero or negative registry values all end at 600000 ms. For
                // example, 30000 gives 30000 and -5 gives 600000.
                if (sQTimeout <= 0)
                {
                    sQTimeout = 600000;
                }

                LogUtil.getLogger().DebugLvl(sMethodName, 2, " QueryTimeout value  : [{0}]ms", sQTimeout);
                // The final value is always cached, defaults included, so later calls skip the
                // registry until the cache drops the entry.
                CVWebCache.CacheImpl.Add("QueryTimeoutInMs", sQTimeout, CVWebCache.CacheImpl.CacheEntity.Registry);
            }

            return sQTimeout;
        }

        public static int GetExpirationTimeInSec()
        {
            int sExpirationTime = 1200;
            try
            {
                string readInstanceName = null;
                // In service mode the stored m_instanceName is passed directly; otherwise null
                // makes readRegistry resolve the focus.
                if (m_mode == CALLMODE.SERVICEMODE)
                {
                    readInstanceName = m_instanceName;
                }
                string value = readRegistry(readInstanceName, @"DM2WebSearchServer", "CacheExpirationTimeInSec");

                if (!String.IsNullOrEmpty(value))
                {
                    // TryParse writes 0 on failure, and the check below turns that back into 1200.
                    // The empty catch keeps whatever value had been reached.
                    Int32.TryParse(value, out sExpirationTime);
                }
            }
            catch
            {

            }

            // For example, 300 gives 300, while abc, 0 or -1 give 1200. Nothing here is cached, so
            // every call reads the registry.
            if (sExpirationTime <= 0)
            {
                sExpirationTime = 1200;
            }

            return sExpirationTime;
        }

        public static int GetExpirationTimeForCacheEntityInSec(string entityName, int defaultValue = 0)
        {
            // The starting value is defaultValue when it is positive, otherwise 1200.
            int sExpirationTime = defaultValue <= 0 ? 1200 : defaultValue;
            try
            {
                string readInstanceName = null;
                if (m_mode == CALLMODE.SERVICEMODE)
                {
                    readInstanceName = m_instanceName;
                }
                // The key includes the entity name, so entity Users reads
                // CacheExpirationTimeInSecFor_Users from DM2WebSearchServer.
                string value = readRegistry(readInstanceName, @"DM2WebSearchServer", string.Format("CacheExpirationTimeInSecFor_{0}", entityName));

                if (!String.IsNullOrEmpty(value))
                {
                    Int32.TryParse(value, out sExpirationTime);
                }
            }
            catch
            {

            }

            // A failed parse or a non-positive value falls back the same way as the start. For
            // example, defaultValue 60 with registry value abc gives 60, and defaultValue 0 gives
            // 1200.
            if (sExpirationTime <= 0)
            {
                if (defaultValue > 0)
                {
                    sExpirationTime = defaultValue;
                }
                else
                {
                    sExpirationTime = 1200;
                }
            }

            return sExpirationTime;
        }


        /// <summary>
        /// returns the character limt for output json in verbose level
        /// </summary>
        /// <returns></returns>
        public static int getMaxStringSizetoPrintInVerbose()
        {
            int sMaxSize = 5000;
            var sMaxSizeInCache = CVWebCache.CacheImpl.Get("sMaxNumberOfChar", CVWebCache.CacheImpl.CacheEntity.Registry);
            // Uses the same miss rule as getTimeoutInMS: missing, unparsable or non-positive
            // cached values send the call to the registry.
            if (sMaxSizeInCache == null || !int.TryParse(sMaxSizeInCache.ToString(), out sMaxSize) || sMaxSize <= 0)
            {
                string sMethodName = "getMaxStringSizetoPrintInVerbose";
                string sMaxSizeInReg = readRegistry(null, @"DM2WebSearchServer", "sMaxNumberOfChar");
                if (!String.IsNullOrEmpty(sMaxSizeInReg))
                {
                    if (!Int32.TryParse(sMaxSizeInReg, out sMaxSize))
                    {
                        LogUtil.getLogger().DebugLvl(sMethodName, 1, " ERROR: Failed to parse the timeout value found in Registry [{0}]", sMaxSizeInReg);
                    }
                }
                // Any unparsable, zero or negative outcome ends at 5000, and the final value is
                // cached either way.
                if (sMaxSize <= 0)
                {
                    sMaxSize = 5000;

                }
                LogUtil.getLogger().DebugLvl(sMethodName, 3, " Max size of string to be printed in VERBOSE : [{0}]", sMaxSize);
                CVWebCache.CacheImpl.Add("sMaxNumberOfChar", sMaxSize, CVWebCache.CacheImpl.CacheEntity.Registry);
            }

            return sMaxSize;
        }


        /// <summary>
        /// returns registry value for a specific key from 
        /// the given section for the instance
        /// </summary>
        /// <param name="section"></param>
        /// <param name="valueName"></param>
        /// <returns></returns>
        private static object GetRegistryValue(string section, string valueName)
        {
            try
            {
                // Uses a different reader from readRegistry and returns its object as is; any
                // exception is logged and yields null.
                return RegistryUtils.readRegistry(getFocus(), section, valueName);
            }
            catch (Exception ex)
            {
                LogUtil.getLogger().logException("CVWebConf::GetRegistryValue", ex);
            }

            return null;
        }

        /// <summary>
        /// returns bool value
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool GetGenericBoolVal(string key, bool defaultValue)
        {
            bool val = defaultValue;
            try
            {
                string readInstanceName = null;
                if (m_mode == CALLMODE.SERVICEMODE)
                {
                    readInstanceName = m_instanceName;
                }

                // Each Generic getter reads from the DM2WebSearchServer section of the chosen
                // instance.
                string value = readRegistry(readInstanceName, @"DM2WebSearchServer", key);

                // Boolean.TryParse accepts only true or false, in any case and with surrounding
                // spaces. For example, TRUE gives true, while 1 or yes give defaultValue.
                if (String.IsNullOrEmpty(value) || !Boolean.TryParse(value, out val))
                {
                    val = defaultValue;
                }
                LogUtil.getLogger().DebugLvl("GetGenericBoolVal", 5, " Value returned [{0}] for input key [{1}]", val, key);
            }
            catch
            {
                // Any exception, including one from logging, falls back to defaultValue.
                val = defaultValue;
            }
            return val;
        }


        public static int GetGenericIntVal(string key, int defaultValue)
        {
            int val = defaultValue;
            try
            {
                string readInstanceName = null;
                if (m_mode == CALLMODE.SERVICEMODE)
                {
                    readInstanceName = m_instanceName;
                }

                string value = readRegistry(readInstanceName, @"DM2WebSearchServer", key);

                // For example, 42 gives 42, while an empty value, 4.2, or a number outside the
                // Int32 range gives defaultValue.
                if (String.IsNullOrEmpty(value) || !Int32.TryParse(value, out val))
                {
                    val = defaultValue;
                }
                LogUtil.getLogger().DebugLvl("GetGenericIntVal", 5, " Value returned [{0}] for input key [{1}]", val, key);
            }
            catch
            {
                val = defaultValue;
            }
            return val;
        }

        public static string GetGenericStringVal(string key, string defaultValue)
        {
            string val = defaultValue;
            try
            {
                string readInstanceName = null;
                if (m_mode == CALLMODE.SERVICEMODE)
                {
                    readInstanceName = m_instanceName;
                }

                string value = readRegistry(readInstanceName, @"DM2WebSearchServer", key);

                // Whitespace-only values count as unset; any other value is returned untrimmed.
                if (string.IsNullOrWhiteSpace(value))
                {
                    val = defaultValue;
                }
                else
                {
                    val = value;
                }

                // The message is built only when the log level is at least 5. A blank result at
                // this point means defaultValue itself was blank.
                if (LogUtil.getLogger().GetLogLevel() >= 5)
                {
                    string logMessage = "";
                    if (string.IsNullOrWhiteSpace(val))
                    {
                        logMessage = string.Format("Custom value for key [{0}] is not set in  registry, so default value will be used by caller. ", key);
                    }
                    else
                    {
                        logMessage = string.Format("Value returned [{0}] for input key [{1}]", val, key);
                    }
                    LogUtil.getLogger().DebugLvl("GetGenericStringVal", 5, logMessage);
                }
            }
            catch
            {
                val = defaultValue;
            }
            return val;
        }
     
        private static long GetRegistrySettingAsNumber(string key, string section, long defaultValue, bool cacheDefaultValue = true)
        {
            string methodName = "CVWebConf::GetRegistrySettingAsNumber";
            long val = defaultValue;
            var valCacheObj = CVWebCache.CacheImpl.Get(key, CVWebCache.CacheImpl.CacheEntity.Registry);
            bool isFoundInCache = false;
            // A missing or unparsable cache entry triggers a registry read through
            // readRegistryNumber for the focused instance.
            if (valCacheObj == null || !long.TryParse(valCacheObj.ToString(), out val))
            {
                val = readRegistryNumber(CVWebConf.getInstanceName(), section, key, defaultValue);
                // When cacheDefaultValue is false, a result equal to defaultValue is not cached,
                // so a missing setting is reread on each call. A real registry value that equals
                // the default is treated the same way.
                if (val != defaultValue || cacheDefaultValue)
                    CVWebCache.CacheImpl.Add(key, val, CVWebCache.CacheImpl.CacheEntity.Registry);
            }
            else
            {
                isFoundInCache = true;
            }

            // Cache hits log at level 10 and registry reads at level 3, so hits show only at the
            // most detailed levels.
            LogUtil.getLogger().DebugLvl(methodName, isFoundInCache ? 10 : 3, "Value of registry setting {0} is {1}. Found in cache: {2}. Reading section is {3}", key, val.ToString(), isFoundInCache ? "Yes" : "No", section);
            return val;
        }

        public static int GetWebServicePortNumber(string instanceName)
        {
            int val = 0;


            try
            {
                // A failed read yields 0 through the default that readRegistryNumber applies.
                val = (int)readRegistryNumber(instanceName, "Session", "nDM2WEBSITEPORT", 0);
            }
            catch (Exception ex)
            {
                string methodName = "CVWebConf::GetWebServicePortNumber";
                LogUtil.getLogger().DebugLvl(methodName, 1, "Unable to get webservice port number for instance:[{0}]", instanceName);
                LogUtil.getLogger().logException(methodName, ex);
            }
            return val;

        }

        public static string GetWebServerURL(string instanceName)
        {
            string finalURL = string.Empty;
            string clientName = string.Empty;
            string hostName = string.Empty;
            int portNumber = 0;

            try
            {
                // The host name comes from Machines\ plus the physical node name, the same lookup
                // as getWebServerHostName but for the given instance.
                clientName = readRegistry(instanceName, "", "sPhysicalNodeName");
                hostName = readRegistry(instanceName, string.Format(@"Machines\{0}", clientName), "sHOSTNAME");
                portNumber = GetWebServicePortNumber(instanceName);
                finalURL = string.Format(@"http://{0}:{1}/SearchSvc/CVWebService.svc", hostName, portNumber);
            }
            catch (Exception ex)
            {
                string methodName = "CVWebConf::GetWebServerURL";
                LogUtil.getLogger().DebugLvl(methodName, 1, "Unable to construct webservice url:[{0}], clientName:[{1}], hostname:[{2}], portNumber:[{3}]", finalURL, clientName, hostName, portNumber);
                LogUtil.getLogger().logException(methodName, ex);
            }
            return finalURL;

        }

        public static int GetGenericIntValWithCache(string key, int defaultValue)
        {
            string methodName = "CVWebConf:GetGenericIntValWithCache";
            int val = defaultValue;
            var valCacheObj = CVWebCache.CacheImpl.Get(key, CVWebCache.CacheImpl.CacheEntity.Registry);
            // A cached value that parses wins. Otherwise GetGenericIntVal reads the registry and
            // its result is cached, defaults included, so a missing setting is not reread until
            // the cache drops it. No positivity check applies here.
            if (valCacheObj != null && int.TryParse(valCacheObj.ToString(), out val))
            {
                LogUtil.getLogger().DebugLvl(methodName, 10, "{0} read from Cache :[{1}]", key, val);
            }
            else
            {
                val = GetGenericIntVal(key, defaultValue);
                LogUtil.getLogger().DebugLvl(methodName, 10, "Updating {0} key to cache with value [{1}]", key, val);
                CVWebCache.CacheImpl.Add(key, val, CVWebCache.CacheImpl.CacheEntity.Registry);
            }
            return val;
        }

        public static bool GetGenericBoolValWithCache(string key, bool defaultValue)
        {
            string methodName = "CVWebConf:GetGenericBoolValWithCache";
            bool val = defaultValue;
            var valCacheObj = CVWebCache.CacheImpl.Get(key, CVWebCache.CacheImpl.CacheEntity.Registry);
            // Same pattern for booleans: the cached object's text must parse with bool.TryParse to
            // count as a hit, and a default is cached like any read value.
            if (valCacheObj != null && bool.TryParse(valCacheObj.ToString(), out val))
            {
                LogUtil.getLogger().DebugLvl(methodName, 10, "{0} read from Cache :[{1}]", key, val);
            }
            else
            {
                val = GetGenericBoolVal(key, defaultValue);
                LogUtil.getLogger().DebugLvl(methodName, 10, "Updating {0} key to cache with value [{1}]", key, val);
                CVWebCache.CacheImpl.Add(key, val, CVWebCache.CacheImpl.CacheEntity.Registry);
            }
            return val;
        }

        /// <summary>
        /// Defaults to 1000, also for a value that is not a number. A value of 0 or less is cached
        /// as is, but the cache check treats it as a miss, so such a value is reread on every call.
        /// </summary>
        public static int GetMaxLogFileForEdgeMonitor()
        {

            int sMaxLogFileCount = 1000;
            var sMaxLogFileCountInCache = CVWebCache.CacheImpl.Get("sMaxLogFilesForEdge", CVWebCache.CacheImpl.CacheEntity.Registry);
            if (sMaxLogFileCountInCache == null || !int.TryParse(sMaxLogFileCountInCache.ToString(), out sMaxLogFileCount) || sMaxLogFileCount <= 0)
            {
                string sMethodName = "GetMaxLogFileForEdgeMonitor";
                string sMaxLogFileCountInReg = readRegistry(null, @"DM2WebSearchServer", "sMaxLogFilesForEdge");
                if (!String.IsNullOrEmpty(sMaxLogFileCountInReg))
                {
                    if (!Int32.TryParse(sMaxLogFileCountInReg, out sMaxLogFileCount))
                    {
                        sMaxLogFileCount = 1000;
                        LogUtil.getLogger().DebugLvl(sMethodName, 1, " ERROR: Failed to parse the maxLogFilesForEdge value found in Registry [{0}]", sMaxLogFileCountInReg);
                    }

                }

                LogUtil.getLogger().DebugLvl(sMethodName, 1, " MaxLogFilesForEdge value  : [{0}]", sMaxLogFileCount);
                CVWebCache.CacheImpl.Add("sMaxLogFilesForEdge", sMaxLogFileCount, CVWebCache.CacheImpl.CacheEntity.Registry);
            }

            return sMaxLogFileCount;
        }



        public static long GetWebSearchServerRegistrySettingAsNumber(string key, long defaultValue)
        {
            // Caches the default too, so an absent setting is read from the registry once.
            return GetRegistrySettingAsNumber(key, "DM2WebSearchServer", defaultValue);
        }

        public static long GetMediaAgentRegistrySettingAsNumber(string key, long defaultValue)
        {
            // Passes cacheDefaultValue false, so an absent MediaAgent setting is reread on every
            // call.
            return GetRegistrySettingAsNumber(key, "MediaAgent", defaultValue, false);
        }

        public static bool GetWebSearchServerRegistrySettingAsBoolean(string key, bool defaultValue)
        {
            string methodName = "dmConf::GetWebSearchServerRegistrySetting";
            bool val = defaultValue;
            var valCacheObj = CVWebCache.CacheImpl.Get(key, CVWebCache.CacheImpl.CacheEntity.Registry);
            bool isFoundInCache = false;
            if (valCacheObj == null || !bool.TryParse(valCacheObj.ToString(), out val))
            {
                // The instance is resolved by readRegistry through the focus, whatever the mode.
                string str = readRegistry(null, @"DM2WebSearchServer", key);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    // Any non-blank value other than true, in any case, gives false even when
                    // defaultValue is true. For example, yes gives false, while a blank value
                    // keeps defaultValue.
                    val = bool.TrueString.Equals(str, StringComparison.InvariantCultureIgnoreCase);
                }
                // The result is cached in every case, under the bare key with
                // CacheEntity.Registry, the same lookup GetGenericBoolValWithCache uses.
                CVWebCache.CacheImpl.Add(key, val, CVWebCache.CacheImpl.CacheEntity.Registry);
            }
            else
            {
                isFoundInCache = true;
            }

            LogUtil.getLogger().DebugLvl(methodName, isFoundInCache ? 10 : 3, "Value for web search server registry setting {0} is [{1}]. Found in cache: {2}", key, val.ToString(), isFoundInCache ? "Yes" : "No");
            return val;
        }


        #endregion
    }
}
