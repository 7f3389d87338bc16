/*
 * Audit and debug logging over a ManagedLogger. getLogger keeps one shared AuditLogger under a
 * lock and replaces it when the expected log file name, which depends on culture, no longer
 * matches. The public constructor borrows that shared instance's ManagedLogger, so every wrapper
 * writes through the same underlying logger. Each log call adds the calling user, taken from
 * ThreadSpecific.UserNameAsync with "###" when there is none, and a job id. AuditLog looks up its
 * message text in a resource table before writing.
 */
namespace DalteTo
{
    using ManagedLogging;
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Security.Principal;
    using System.Threading;

    public class AuditLogger
    {
        #region Private Members
        /// <summary>
        /// Used in place of a missing user name, and as the function name in overloads that take
        /// none.
        /// </summary>
        private const string DEFAULTSTRING = "###";
        private readonly ManagedLogging.ManagedLogger _logger;
        /// <summary>
        /// Shared instance; it is read and replaced only inside the lock on _staticObjLock in
        /// getLogger.
        /// </summary>
        private static AuditLogger _staticObj;
        private static readonly object _staticObjLock = new object();
        private string _moduleName;
        /// <summary>
        /// Per-wrapper job id; zero means oJobId falls back to the thread's job id.
        /// </summary>
        private ulong _oJobId;
        #endregion
        /// <summary>
        /// Never returns null: the first read of a null value stores "" and returns it.
        /// </summary>
        public string ModuleName
        {
            get
            {
                if (_moduleName == null)
                {
                    _moduleName = "";
                }
                return _moduleName;
            }
            set
            {
                _moduleName = value;
            }
        }

        public int GetLogLevel()
        {
            return _logger.GetLogLevel;
        }

        /// <summary>
        /// True at level 5 and above, so levels 10 and 20 also count as verbose.
        /// </summary>
        public Boolean IsVerbose
        {
            get
            {
                return (GetLogLevel() >= 5);
            }
        }

        public Boolean IsLOG_10
        {
            get
            {
                return GetLogLevel() >= 10;
            }
        }

        public Boolean IsLOG_WCF_DIAGNOSTIC
        {
            get
            {
                return GetLogLevel() >= 20;
            }
        }

        /// <summary>
        /// A non-zero job id set on this wrapper wins. Zero defers to ThreadSpecific.JobId, which
        /// is read again on every access, so it follows the calling thread's context.
        /// </summary>
        public ulong oJobId
        {

            get
            {

                if (_oJobId < 0)
                {
                    _oJobId = 0;
                }
                if (_oJobId == 0)
                {

                    return ThreadSpecific.JobId;

                }
                else
                {

                    return _oJobId;

                }

            }
            set
            {
                _oJobId = value;
            }

        }

        /// <summary>
        /// Focus is assigned before Initialize. A null or empty application name falls back to the
        /// logger's own LoggerApplicationName. A SystemException from Initialize is swallowed, so
        /// the object is still created.
        /// </summary>
        private AuditLogger(string instance, string applicationName)
        {
            /* calling initialize since its implicitly not calling*/
            if (_logger == null)
            {
                _logger = new ManagedLogger();
            }
            _logger.Focus = instance;
            try
            {
                _logger.Initialize(
                    applicationName == null || applicationName.Length == 0
                                ? _logger.LoggerApplicationName
                                : applicationName,
                                CVWebConf.GetMaxLogFileForEdgeMonitor(), 10, 64, true, true, "", true);
            }
            catch (SystemException)
            {

            }
        }

        /// <summary>
        /// Shares the ManagedLogger of the singleton. A wrapper made before getLogger replaces the
        /// singleton keeps writing to the old logger.
        /// </summary>
        public AuditLogger()
        {
            _logger = getLogger()._logger;
        }

        /// <summary>
        /// The ManagedLogger's JobId is shared by every wrapper on that logger, while _oJobId
        /// belongs to this wrapper alone.
        /// </summary>
        public void setJobId(ulong oJobId)
        {
            _logger.JobId = oJobId;
            _oJobId = oJobId;
        }

        public void setAccessMethodShared(bool isShared)
        {
            _logger.setAccessMethodShared(isShared);
        }

        public static AuditLogger getLogger()
        {
            string logFileName;
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            
            lock (_staticObjLock)
            {
                // The first caller's culture is stored and never reset here; later calls compare
                // against it.
                if (_oCulture == null)
                {
                    _oCulture = currentCulture;
                }

                // If the stored culture is not en-US, the suffix is the current thread's culture
                // name. For example, with de-DE stored and a caller on fr-FR, the name is
                // "WebAuditServer_fr-FR".
                if (_oCulture.Name != "en-US")
                {
                    logFileName = "WebAuditServer_" + currentCulture.Name;
                }
                else
                {
                    logFileName = "WebAuditServer";
                }

                if (_staticObj == null)
                {
                    _staticObj = new AuditLogger(CVWebConf.getFocus(), logFileName);
                }

                // The file name is compared without regard to case. A mismatch builds a fresh
                // logger, so a different culture suffix leads to a new file.
                if (_staticObj._logger.GetLogFileName().Equals(logFileName, StringComparison.CurrentCultureIgnoreCase) == false)
                {
                    _staticObj = new AuditLogger(CVWebConf.getFocus(), logFileName);
                }

                return _staticObj;
            }
        }
        public void ResetLogParameters()
        {
            if (_logger != null)
            {
                _logger.ResetLogParameters();
            }
        }

        public void debug(string umessage, params object[] argList)
        {

            // This overload passes no level, so the logger applies its own default.
            _logger.LogModuleFunction(GetLoggedinUser(), DEFAULTSTRING, oJobId, umessage, argList);
        }
        public void DebugJob(string function, ulong jobID, string umessage, params object[] argList)
        {
            // Fixed level 2, with an explicit job id instead of oJobId.
            _logger.LogModuleFunction(2, GetLoggedinUser(), function, jobID, umessage, argList);
        }

        public void DebugJob(int DebugLvl, string function, ulong jobID, string umessage, params object[] argList)
        {
            _logger.LogModuleFunction(DebugLvl, GetLoggedinUser(), function, jobID, umessage, argList);
        }

        public void Debug(string function, string umessage, params object[] argList)
        {

            // Level 1. Error below uses the same level, so both appear at the same verbosity.
            _logger.LogModuleFunction(1, GetLoggedinUser(), function, oJobId, umessage, argList);
        }

        public void DebugLvl(string function, int DebugLvl, object xmlObj)
        {
            // The level is checked before serializing, so XMLHelper.encode is skipped when the
            // level is too low. A null object logs nothing.
            if (_logger.GetLogLevel >= DebugLvl)
            {


                if ((!Object.ReferenceEquals(null, xmlObj)) && (null != xmlObj))
                {
                    string sbdbg = XMLHelper.encode(xmlObj);

                    _logger.LogModuleFunction(GetLoggedinUser(), function, oJobId, sbdbg);
                }

            }

        }

        public void DebugLvl(string function, int DebugLvl, string umessage, params object[] argList)
        {
            _logger.LogModuleFunction(DebugLvl, GetLoggedinUser(), function, oJobId, umessage, argList);
        }

        public void DebugLvl(string function, int DebugLvl, ulong JobId, string umessage, params object[] argList)
        {
            _logger.LogModuleFunction(DebugLvl, GetLoggedinUser(), function, JobId, umessage, argList);
        }
        public void debugLvl(int DebugLvl, string umessage, params object[] argList)
        {
            _logger.LogModuleFunction(DebugLvl, GetLoggedinUser(), DEFAULTSTRING, oJobId, umessage, argList);
        }

        public void debugLvl(int DebugLvl, ulong JobId, string umessage, params object[] argList)
        {
            _logger.LogModuleFunction(DebugLvl, GetLoggedinUser(), DEFAULTSTRING, JobId, umessage, argList);
        }
        public void Error(string function, string umessage, params object[] argList)
        {
            _logger.LogModuleFunction(1, GetLoggedinUser(), function, oJobId, umessage, argList);

        }

        public void error(string umessage, params object[] argList)
        {
            _logger.LogModuleFunction(GetLoggedinUser(), DEFAULTSTRING, oJobId, umessage, argList);
        }

        /// <summary>
        /// exObj must not be null. Each non-null part is written as its own level-0 line through
        /// LogFunction, which takes no user name.
        /// </summary>
        public void logException(string function, Exception exObj)
        {
            if (null != exObj.Message)
            {
                _logger.LogFunction(0, function, oJobId, "Exception Message [{0}]", exObj.Message);
            }
            if (null != exObj.Source)
            {
                _logger.LogFunction(0, function, oJobId, "Exception Source [{0}]", exObj.Source);
            }
            if (null != exObj.InnerException)
            {
                _logger.LogFunction(0, function, oJobId, "Exception InnerException [{0}]", exObj.InnerException);
            }
            if (null != exObj.StackTrace)
            {
                _logger.LogFunction(0, function, oJobId, "Exception StackTrace [{0}]", exObj.StackTrace);
            }
        }

        private String GetLoggedinUser()
        {
            String username = "";
            // Both null and empty names map to "###".
            if (string.IsNullOrEmpty(ThreadSpecific.UserNameAsync.Value))
            {
                username = DEFAULTSTRING;
            }
            else
            {
                username = ThreadSpecific.UserNameAsync.Value;
            }


            return username;
        }

        private const string USERNAMEFORMAT = "username=[{0}]";
        private const string OPERATIONNAMEFORMAT = "operation=[{0}]";
        private static CultureInfo _oCulture;
        public void AuditLog(string umessage, params object[] argList)
        {
            LogAudit( umessage, argList);
        }

        private void LogAudit(string messageId, params object[] argList)
        {
            // The resource base name is looked up in the executing assembly. messageId serves both
            // as the resource key and as the function field of the log line.
            ResourceManager oResourceManager = new ResourceManager("Dm2WebLib.ResConstants", Assembly.GetExecutingAssembly());
            string resText;
            try
            {
                resText = oResourceManager.GetString(messageId);
            }
            catch (CultureNotFoundException)
            {
                resText = string.Format("Requested Message not Found for currently executing culture {0}", _oCulture.Name);

            }
            catch (Exception e)
            {
                resText = "Exception Occurred While Processing Auditing - Error Details  - " + e.ToString();
            }
            // GetString returns null for an unknown key, so the fallback text is logged instead
            // and the audit line is never dropped.
            if (null == resText)
            {
                resText = "Requested Message not Found";
            }
            _logger.LogModuleFunction(1, GetLoggedinUser(), messageId, oJobId, resText, argList);
        }

        /// <summary>
        /// username must not be null; an empty one is replaced by the thread's user. The fields are
        /// written in a labelled form, for example operation "Delete" gives "operation=[Delete]".
        /// </summary>
        public void AuditLogMsg(string username, string operationname, string message)
        {
            if (0 == username.Length)
            {
                username = GetLoggedinUser();
            }
            _logger.LogModuleFunction(1, string.Format(USERNAMEFORMAT, username), string.Format(OPERATIONNAMEFORMAT, operationname), oJobId, message);
        }
    }
}
