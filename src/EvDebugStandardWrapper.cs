/*
 * Wraps a ManagedLogger so every log line carries the user name from ThreadSpecific.UserNameAsync,
 * or ### when none is set, and a job id. The job id falls back to ThreadSpecific.JobId while the
 * instance holds none. The overloads differ only in which of level, function name and job id they
 * take from the caller. Missing function names become ###, and the fixed levels are 1 for Debug
 * and Error, 2 for DebugJob and 0 for each line of logException. getLogger hands out one shared
 * instance under a lock, while the constructors build separate instances with or without focus and
 * initialization.
 */
using ManagedLogging;
using System;

namespace DalteTo

{

    public class EvDebugStandardWrapper
    {
        public int IncrementalLogLevel = 0;
        /// <summary>
        /// Placeholder written as the function name by overloads that take none, and as the user
        /// name when no user is set.
        /// </summary>
        private const String DEFAULTSTRING = "###";
        /// <summary>
        /// Assigned only in constructors and used by every call; the constructor that takes a
        /// logger stores it as given.
        /// </summary>
        private readonly ManagedLogger _logger = null;
        /// <summary>
        /// Shared instance returned by getLogger; it is read and replaced only while holding
        /// _staticLoggerLock.
        /// </summary>
        private static EvDebugStandardWrapper _staticLoggerObject = null;
        private static readonly object _staticLoggerLock = new object();
        private string _moduleName;
        private UInt64 _oJobId;

        public string ModuleName
        {
            // A null module name reads as empty, and the empty string is then stored.
            get { if (_moduleName == null) _moduleName = ""; return _moduleName; }
            set { _moduleName = value; }
        }

        public UInt64 oJobId
        {
            get
            {
                if (_oJobId <= 0)
                    _oJobId = 0;

                // Zero means no job id was set on this instance, so the current
                // ThreadSpecific.JobId is used. For example, after setJobId(7) every overload
                // without a job id logs 7; otherwise it logs the job of the running context.
                if (_oJobId == 0)
                    return ThreadSpecific.JobId;
                else
                    return _oJobId;
            }
            set { _oJobId = value; }
        }

        public int GetLogLevel()
        {
            // Read on each call, so the Is properties follow level changes in the logger: level 5
            // turns on IsVerbose, 10 turns on IsLOG_10 and 20 turns on IsLOG_WCF_DIAGNOSTIC.
            return _logger.GetLogLevel;
        }

        public bool IsVerbose
        {
            get { return GetLogLevel() >= 5; }
        }

        public bool IsLOG_10
        {
            get { return GetLogLevel() >= 10; }
        }

        //For WCF trace come on at level 20
        public bool IsLOG_WCF_DIAGNOSTIC
        {
            get { return GetLogLevel() >= 20; }
        }

        /// <summary>
        /// Uses the given logger as it is, setting neither focus nor initialization.
        /// </summary>
        public EvDebugStandardWrapper(ManagedLogger logger)
        {
            _logger = logger;
        }

        public EvDebugStandardWrapper(string virtualMachine, string applicationName)
        {
            if (_logger == null)
                _logger = new ManagedLogger();

            // Focus is set before Initialize. A null or empty application name initializes with
            // the logger's own LoggerApplicationName.
            _logger.Focus = virtualMachine;

            // Initialization failures are swallowed, so construction still returns an instance
            // when Initialize throws.
            try
            {
                _logger.Initialize(applicationName == null || applicationName.Length == 0 ? _logger.LoggerApplicationName : applicationName);
            }
            catch (Exception)
            {
                // Ignore
            }
        }

        /// <summary>
        /// Sets focus only; calling initialize is left to the caller.
        /// </summary>
        public EvDebugStandardWrapper(string virtualMachine)
        {
            _logger = new ManagedLogger();

            _logger.Focus = virtualMachine;
        }

        public EvDebugStandardWrapper()
        {
            _logger = new ManagedLogger();
        }

        /// <summary>
        /// sets focus of the instance
        /// </summary>
        /// <param name="virtualMachine"></param>

        public void setFocus(string virtualMachine)
        {
            _logger.Focus = virtualMachine;
        }

        /// <summary>
        /// sets job id for debugging purpose
        /// </summary>
        /// <param name="oJobId"></param>

        public void setJobId(UInt64 oJobId)
        {
            // Both the wrapped logger and this wrapper keep the id, so oJobId stops falling back
            // to the thread's job.
            _logger.JobId = oJobId;
            _oJobId = oJobId;
        }

        /// <summary>
        /// initializes logger parameters
        /// </summary>
        /// <param name="applicationName"></param>

        public void initialize(string applicationName)
        {
            _logger.Initialize(applicationName);
        }

        /// <summary>
        /// sets multiple processes can share access to log file
        /// </summary>
        /// <param name="isShared"></param>

        public void setAccessMethodShared(Boolean isShared)
        {
            _logger.setAccessMethodShared(isShared);
        }

        /// <summary>
        /// Keeps one shared instance. Asking for a different file name (compared ignoring case)
        /// replaces that instance for every caller, so alternating names rebuild it each time. The
        /// check and the replacement run under a lock.
        /// </summary>
        public static EvDebugStandardWrapper getLogger(string logfileName)
        {
          
            string sLogFileName = logfileName;
            if (string.IsNullOrEmpty(logfileName))
            {
                // A null or empty name means DM2Web. Any new shared instance takes its focus from
                // AppConf.getFocus at the moment it is created.
                sLogFileName = "DM2Web";
            }
            lock (_staticLoggerLock)
            {
                if (_staticLoggerObject == null)
                {
                    _staticLoggerObject = new EvDebugStandardWrapper(AppConf.getFocus(), sLogFileName);
                }
                if (!_staticLoggerObject._logger.GetLogFileName().Equals(sLogFileName, StringComparison.CurrentCultureIgnoreCase))
                {
                    _staticLoggerObject = new EvDebugStandardWrapper(AppConf.getFocus(), sLogFileName);
                }
                return _staticLoggerObject;
            }
        }

        public void ResetLogParameters()
        {
            if (_logger != null)
                _logger.ResetLogParameters();
        }

        #region Debug Overloads

        public void debug(String umessage, params Object[] argList)
        {
            // Passes no level, leaving the level to the ManagedLogger overload that takes none.
            _logger.LogModuleFunction(GetLoggedinUser(), DEFAULTSTRING, oJobId, umessage, argList);
        }

        public void DebugJob(String function, UInt64 jobID, String umessage, params Object[] argList)
        {
            // Logs at fixed level 2 with the caller's job id instead of oJobId.
            _logger.LogModuleFunction(2, GetLoggedinUser(), function, jobID, umessage, argList);
        }

        public void DebugJob(Int32 DebugLvl, String function, UInt64 jobID, String umessage, params Object[] argList)
        {
            _logger.LogModuleFunction(DebugLvl, GetLoggedinUser(), function, jobID, umessage, argList);
        }

        public void Debug(String function, String umessage, params Object[] argList)
        {
            // non job ID overload to support older code
            _logger.LogModuleFunction(1, GetLoggedinUser(), function, oJobId, umessage, argList);
        }

        public void DebugLvl(String function, Int32 DebugLvl, String umessage, params Object[] argList)
        {
            _logger.LogModuleFunction(DebugLvl, GetLoggedinUser(), function, oJobId, umessage, argList);
        }

        public void DebugLvl(String function, Int32 DebugLvl, UInt64 JobId, String umessage, params Object[] argList)
        {
            _logger.LogModuleFunction(DebugLvl, GetLoggedinUser(), function, JobId, umessage, argList);
        }

        public void DebugLvl(String function, Int32 DebugLvl, UInt64 JobId, UInt64 ThreadId, String umessage, params Object[] argList)
        {
            _logger.LogModuleFunction(DebugLvl, GetLoggedinUser(), function, JobId, ThreadId, umessage, argList);
        }

        public void debugLvl(Int32 DebugLvl, String umessage, params Object[] argList)
        {
            _logger.LogModuleFunction(DebugLvl, GetLoggedinUser(), DEFAULTSTRING, oJobId, umessage, argList);
        }

        public void debugLvl(Int32 DebugLvl, UInt64 JobId, String umessage, params Object[] argList)
        {
            _logger.LogModuleFunction(DebugLvl, GetLoggedinUser(), DEFAULTSTRING, JobId, umessage, argList);
        }
        #endregion

        #region Error Overloads

        public void Error(String function, String umessage, params Object[] argList)
        {
            // Errors log at level 1, the same level as Debug; this layer has no separate error
            // level.
            _logger.LogModuleFunction(1, GetLoggedinUser(), function, oJobId, umessage, argList);
        }

        public void error(String umessage, params Object[] argList)
        {
            _logger.LogModuleFunction(GetLoggedinUser(), DEFAULTSTRING, oJobId, umessage, argList);
        }
        #endregion

        /// <summary>
        /// moduleName is ignored here.
        /// </summary>
        public void LogModuleFunction(Int32 level, String moduleName, String functionName, UInt64 jobId, String formatString, params Object[] argList)
        {
            _logger.LogModuleFunction(level, GetLoggedinUser(), functionName, jobId, formatString, argList);
        }

        public void LogFunction(Int32 level, String functionName, UInt64 jobId, String formatString, params Object[] argList)
        {
            _logger.LogModuleFunction(level, GetLoggedinUser(), functionName, jobId, formatString, argList);
        }

        public void LogFunction(String functionName, UInt64 jobId, String formatString, params Object[] argList)
        {
            _logger.LogModuleFunction(1, GetLoggedinUser(), functionName, jobId, formatString, argList);
        }

        public void logException(String function, Exception exObj)
        {
            // exObj must not be null. Each available part (message, source, inner exception, stack
            // trace) is written as its own level 0 line.
            if (exObj.Message != null)
            {
                _logger.LogModuleFunction(0, GetLoggedinUser(), function, oJobId, "Exception Message [{0}]", exObj.Message);
            }
            if (exObj.Source != null)
            {
                _logger.LogModuleFunction(0, GetLoggedinUser(), function, oJobId, "Exception Source [{0}]", exObj.Source);
            }
            if (exObj.InnerException != null)
            {
                _logger.LogModuleFunction(0, GetLoggedinUser(), function, oJobId, "Exception InnerException [{0}]", exObj.InnerException);
            }
            if (exObj.StackTrace != null)
            {
                _logger.LogModuleFunction(0, GetLoggedinUser(), function, oJobId, "Exception StackTrace [{0}]", exObj.StackTrace);
            }
        }

        // Gets current user, returns the default string if value cannot be found
        private string GetLoggedinUser()
        {
            string userName = "";
            // The user comes from the async-local ThreadSpecific.UserNameAsync, so it follows the
            // current async flow; a null or empty value becomes ###.
            if (string.IsNullOrEmpty(ThreadSpecific.UserNameAsync.Value))
            {
                userName = DEFAULTSTRING;
            }
            else
            {
                userName = ThreadSpecific.UserNameAsync.Value;
            }
            return userName;
        }

        public ManagedLogger Logger
        {
            get
            {
                // Gives callers direct access to the wrapped ManagedLogger, bypassing the user and
                // job handling of this wrapper.
                return _logger;
            }
        }
    }
}
