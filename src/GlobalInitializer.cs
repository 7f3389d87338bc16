using System;
using System.Security;
using System.Web;

namespace DalteTo
{
    public static class GlobalInitializer
    {
        public static EvDebugStandardWrapper getLogger()
        {
            return LogUtil.getLogger();
        }

        /// <summary>
        /// Each property reads the level of the default logger every time it is called, so level
        /// changes take effect at once.
        /// </summary>
        public static bool IsVerbose { get { return (getLogger().GetLogLevel() >= 5); } }
        public static bool IsLOG_10 { get { return (getLogger().GetLogLevel() >= 10); } }
        public static bool IsLOG_WCF_DIAGNOSTIC { get { return (getLogger().GetLogLevel() >= 20); } }

        /// <summary>
        /// Gets a EvDebugStandardWrapper object for the specified AppName
        /// </summary>
        /// <param name="appName">The name of the application for the debugger object.</param>
        /// <returns>An instance of the EvDebugStandardWrapper configured for the appName provided</returns>
        public static EvDebugStandardWrapper getLogger(String appName)
        {
            return LogUtil.getLogger(appName);
        }

        /// <summary>
        /// Initializes the logger with the specified app name
        /// </summary>
        /// <param name="appName">Application Name</param>
        public static void Initialize(string appName, string instanceName, bool isDefaultAppName)
        {
            LogUtil.Initialize(appName, instanceName, isDefaultAppName);
        }
    }
}
