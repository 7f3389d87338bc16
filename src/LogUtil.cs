using CvDotNetCoreStub;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;


namespace DalteTo
{
    /// <summary>
    /// Takes care of logging. Keeps one logger per application name.
    /// </summary>
    public class LogUtil
    {
        #region Private Member Variables

        private static ConcurrentDictionary<string, EvDebugStandardWrapper> loggers = new ConcurrentDictionary<string, EvDebugStandardWrapper>();
        private static readonly ReaderWriterLockSlim lockObj = new ReaderWriterLockSlim();
        private static string defaultApplicationName = string.Empty;
        private static Timer timer = null;
        private static bool isTimerIntervalSet = false;

        #endregion




        /// <summary>
        /// Initializes the logger with the specified app name and instance name. This function ensures that the appName has a default value if it is not provided.
        /// </summary>
        /// <param name="appName">The application name. If this parameter is empty then the default value is assumed.</param>
        /// <param name="instanceName">The instance name. If this parameter is empty then the default value is assumed.</param>
        /// <param name="isDefaultAppName">Whether the appName is registered as the default application name.</param>
        public static void Initialize(string appName, string instanceName, bool isDefaultAppName)
        {
            Initialize(appName, instanceName,isDefaultAppName, 0);
        }

        /// <summary>
        /// Initializes the logger with the specified app name, instance name, and job ID. This function ensures that the appName has a default value if it is not provided.
        /// </summary>
        /// <param name="appName">The application name. If this parameter is empty then the default value is assumed.</param>
        /// <param name="instanceName">The instance name. If this parameter is empty then the default value is assumed.</param>
        /// <param name="isDefaultAppName">Whether the appName is registered as the default application name.</param>
        /// <param name="oJobId">The job ID which will be used on the logger.</param>
        public static void Initialize(string appName, string instanceName,bool isDefaultAppName, ulong oJobId)
        {
            if (string.IsNullOrEmpty(appName))
            {
                appName = AppConf.getApplicationName();
            }

            // This check runs without the lock, so two callers can both see the name missing; the
            // second check under the write lock keeps only the first logger.
            if (loggers.ContainsKey(appName) == false)
            {
                using (ReadWriterLockMgr lockMgr = new ReadWriterLockMgr(lockObj))
                {
                    lockMgr.WriteLock();
                    // Second check: another thread may have added this name between the unlocked
                    // check and taking the write lock.
                    if (loggers.ContainsKey(appName) == false)
                    {
                        // The instance name is only resolved when a logger is actually created, so
                        // an already registered name ignores the instance passed in.
                        if (string.IsNullOrWhiteSpace(instanceName))
                        {
                            instanceName = AppConf.getFocus();
                        }
                        EvDebugStandardWrapper oDebugger = new EvDebugStandardWrapper(instanceName, appName);
                        oDebugger.ModuleName = appName;

                        // set the job id if it is provided
                        if (oJobId > 0)
                        {
                            // A job ID of zero means none was given and leaves the logger's job ID
                            // untouched.
                            oDebugger.setJobId(oJobId);
                        }

                        // add the logger to the logger collection
                        loggers.TryAdd(appName, oDebugger);

                        // if is isDefaultAppName then register the appName as the default appName
                        if (isDefaultAppName)
                        {
                            // Only the call that creates the logger can set the default name;
                            // asking again for an existing name with the flag set changes nothing.
                            defaultApplicationName = appName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the EvDebugStandardWrapper object for the specified application, initializing it if needed.
        /// </summary>
        /// <param name="appName">The name of the application for which the EvDebugStandardWrapper object should be returned. Default value is used if this parameter is not provided.</param>
        /// <returns>An EvDebugStandardWrapper object</returns>
        public static EvDebugStandardWrapper getLogger(string appName)
        {
            // An empty name resolves first to the registered default and only then to the
            // configured application name, so the two can differ.
            if (string.IsNullOrEmpty(appName))
            {
                if (string.IsNullOrWhiteSpace(defaultApplicationName) == false)
                {
                    appName = defaultApplicationName;
                }
                else
                {
                    appName = AppConf.getApplicationName();
                }
            }
            // Once this returns, the name is present, so the indexer below finds it unless
            // Initialize threw.
            if (loggers.ContainsKey(appName) == false)
            {
                Initialize(appName, string.Empty,false);
            }
            return loggers[appName];
        }

        /// <summary>
        /// Gets the EvDebugStandardWrapper object for the default application name.
        /// </summary>        
        /// <returns>An EvDebugStandardWrapper object</returns>
        public static EvDebugStandardWrapper getLogger()
        {
            return getLogger(null);
        }

        /// <summary>
        /// Gets the EvDebugStandardWrapper object for the current process.
        /// </summary>        
        /// <returns>An EvDebugStandardWrapper object</returns>
        public static EvDebugStandardWrapper getCurrentProcessLogger()
        {
            // Loggers are keyed by the process name, so this shares one logger with any call that
            // passes the same name.
            return getLogger(System.Diagnostics.Process.GetCurrentProcess().ProcessName);
        }


        /// <summary>
        /// Used to log for when a function block took time to run
        /// </summary>
        public static void LogTimeTaken(string function, DateTime begin, DateTime end, String customMessage)
        {
            LogTimeTaken(function, begin, end, 3, customMessage);
        }

        /// <summary>
        /// Used to log for when a function block took time to run
        /// </summary>
        public static void LogTimeTaken(string function, DateTime begin, DateTime end, int useLevel, String customMessage)
        {
            // A level of zero or below falls back to level 3. The message puts the custom text
            // first and the elapsed time second, for example "Save. Total time taken:[250]ms".
            getLogger().DebugLvl(function, (useLevel <= 0) ? 3 : useLevel, "{1}. Total time taken:[{0}]ms", (end - begin).TotalMilliseconds, customMessage);
        }
    }
}
