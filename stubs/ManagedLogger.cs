// Stand-in for the outside ManagedLogging library: a small working logger that appends one line an
// entry to <CV_LOG_DIR>/<log name>.log, written from the calls that Dm2WebLib makes.
using System;
using System.Diagnostics;
using System.IO;

namespace ManagedLogging
{
    public class ManagedLogger
    {
        private static readonly object fileLock = new object();
        private string _logFileName;

        public ManagedLogger()
        {
            ResetLogParameters();
        }

        /// <summary>
        /// The level read from CV_LOG_LEVEL; 1 when it is unset or not a number.
        /// </summary>
        public int GetLogLevel { get; private set; }

        public string Focus { get; set; }

        public ulong JobId { get; set; }

        public string LoggerApplicationName
        {
            get { return Process.GetCurrentProcess().ProcessName; }
        }

        public void ResetLogParameters()
        {
            int level;
            GetLogLevel = int.TryParse(Environment.GetEnvironmentVariable("CV_LOG_LEVEL"), out level) ? level : 1;
        }

        public void Initialize(string applicationName)
        {
            _logFileName = applicationName;
        }

        /// <summary>
        /// File counts, sizes and flags change nothing here: only the name is kept.
        /// </summary>
        public void Initialize(string applicationName, int maxFiles, int maxSize, int bufferSize, bool flag1, bool flag2, string option, bool flag3)
        {
            Initialize(applicationName);
        }

        public string GetLogFileName()
        {
            return _logFileName ?? LoggerApplicationName;
        }

        /// <summary>
        /// Entries are appended line by line, so processes share the file either way.
        /// </summary>
        public void setAccessMethodShared(bool isShared)
        {
        }

        public void LogModuleFunction(string user, string function, ulong jobId, string format, params object[] args)
        {
            LogModuleFunction(1, user, function, jobId, format, args);
        }

        public void LogModuleFunction(int level, string user, string function, ulong jobId, string format, params object[] args)
        {
            LogModuleFunction(level, user, function, jobId, (ulong)Environment.CurrentManagedThreadId, format, args);
        }

        public void LogModuleFunction(int level, string user, string function, ulong jobId, ulong threadId, string format, params object[] args)
        {
            if (level > GetLogLevel)
            {
                return;
            }
            string message = (args == null || args.Length == 0) ? format : string.Format(format, args);
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}{7}",
                DateTime.Now, Environment.ProcessId, threadId, jobId, user, function, message, Environment.NewLine);

            string logDir = Environment.GetEnvironmentVariable("CV_LOG_DIR");
            if (string.IsNullOrEmpty(logDir))
            {
                logDir = Path.Combine(Path.GetTempPath(), "Log Files");
            }
            lock (fileLock)
            {
                Directory.CreateDirectory(logDir);
                File.AppendAllText(Path.Combine(logDir, GetLogFileName() + ".log"), line);
            }
        }

        public void LogFunction(int level, string function, ulong jobId, string format, params object[] args)
        {
            LogModuleFunction(level, string.Empty, function, jobId, format, args);
        }
    }
}
