/*
 * Exercises the logging layer: LogUtil, GlobalInitializer and EvDebugStandardWrapper all hand out
 * named loggers. The tests check the tab-separated columns of each line, filtering by level, and
 * that lookups stay stable while other loggers are added. They also check that changing the level
 * through the environment takes effect after ResetLogParameters.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace DalteTo.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void LogUtilWritesTaggedEntriesUpToTheLevel()
        {
            // The fourth argument, 77, appears as the job id column of each line this logger
            // writes.
            LogUtil.Initialize("LogJobApp", null, false, 77);
            EvDebugStandardWrapper logger = LogUtil.getLogger("LogJobApp");
            ThreadSpecific.UserNameAsync.Value = "alice";
            logger.Debug("SaveItem", "saved {0}", "report");
            // Level 2 is above the level, so this entry is skipped and only two lines remain.
            logger.DebugLvl("SaveItem", 2, "above the level");
            ThreadSpecific.UserNameAsync.Value = null;
            // With no user set, both the user and the function columns show "###".
            logger.error("no user {0}", 1);

            string[] lines = TestEnvironment.ReadLog("LogJobApp");
            // An exact count of two assumes no other test writes to LogJobApp.
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("\t77\talice\tSaveItem\tsaved report", lines[0]);
            Assert.EndsWith("\t77\t###\t###\tno user 1", lines[1]);
        }

        [Fact]
        public async Task LoggersAreFoundWhileOthersAreAdded()
        {
            // Fetched before the adding starts, so each later lookup must return this same
            // instance.
            EvDebugStandardWrapper known = LogUtil.getLogger("KnownApp");
            Task adding = Task.Run(() =>
            {
                for (int i = 0; i < 20000; i++)
                {
                    // Twenty thousand new names are added on a background task while the loop
                    // below keeps looking up the known name.
                    LogUtil.Initialize("AddedApp" + i, TestEnvironment.Instance, false);
                }
            });
            while (!adding.IsCompleted)
            {
                Assert.Same(known, LogUtil.getLogger("KnownApp"));
            }
            await adding;
        }

        [Fact]
        public void ResetLogParametersReadsTheNewLevel()
        {
            EvDebugStandardWrapper logger = GlobalInitializer.getLogger();
            try
            {
                // Level 10 turns on IsVerbose and IsLOG_10 but not IsLOG_WCF_DIAGNOSTIC.
                Environment.SetEnvironmentVariable("CV_LOG_LEVEL", "10");
                logger.ResetLogParameters();
                Assert.True(GlobalInitializer.IsVerbose);
                Assert.True(GlobalInitializer.IsLOG_10);
                Assert.False(GlobalInitializer.IsLOG_WCF_DIAGNOSTIC);
            }
            finally
            {
                // Clearing the variable and reading the level again restores the default for the
                // other tests; afterwards IsVerbose must be false.
                Environment.SetEnvironmentVariable("CV_LOG_LEVEL", null);
                logger.ResetLogParameters();
            }
            Assert.False(GlobalInitializer.IsVerbose);
        }

        [Fact]
        public void GlobalInitializerAndProcessLoggerShareLogUtilLoggers()
        {
            GlobalInitializer.Initialize("SharedApp", null, false);
            // GlobalInitializer hands out the very logger that LogUtil holds for the same name.
            Assert.Same(LogUtil.getLogger("SharedApp"), GlobalInitializer.getLogger("SharedApp"));
            Assert.Same(LogUtil.getLogger(Process.GetCurrentProcess().ProcessName), LogUtil.getCurrentProcessLogger());
        }

        [Fact]
        public void LogTimeTakenPutsTheMessageBeforeTheTime()
        {
            DateTime begin = new DateTime(2026, 1, 1);
            // The end is 250 ms after the start, so the line ends with "Saved. Total time
            // taken:[250]ms" in the application's log.
            LogUtil.LogTimeTaken("TimedSave", begin, begin.AddMilliseconds(250), 1, "Saved");
            Assert.Contains(TestEnvironment.ReadLog(AppConf.getApplicationName()), line => line.EndsWith("\tTimedSave\tSaved. Total time taken:[250]ms"));
        }

        [Fact]
        public void WrapperLoggerIsReplacedWhenTheNameChanges()
        {
            EvDebugStandardWrapper first = EvDebugStandardWrapper.getLogger(null);
            // The test expects a null name and "dm2web" to give the same logger, and a different
            // name a new one.
            Assert.Same(first, EvDebugStandardWrapper.getLogger("dm2web"));
            Assert.NotSame(first, EvDebugStandardWrapper.getLogger("OtherWrapperLog"));

            EvDebugStandardWrapper logger = EvDebugStandardWrapper.getLogger("DM2Web");
            // The job id 99 goes in the job column, with "###" as the user.
            logger.DebugJob(1, "RunJob", 99, "job step");
            logger.LogFunction("RunJob", 98, "job {0}", "end");
            string[] lines = TestEnvironment.ReadLog("DM2Web");
            Assert.Contains(lines, line => line.EndsWith("\t99\t###\tRunJob\tjob step"));
            Assert.Contains(lines, line => line.EndsWith("\t98\t###\tRunJob\tjob end"));
        }

        [Fact]
        public void LogExceptionWritesEachPartAtLevelZero()
        {
            LogUtil.Initialize("ExceptionApp", null, false);
            try
            {
                throw new InvalidOperationException("boom", new Exception("inner"));
            }
            catch (Exception ex)
            {
                // The message, the inner exception's text and the stack trace are each expected on
                // a line of their own.
                LogUtil.getLogger("ExceptionApp").logException("Fails", ex);
            }
            string[] lines = TestEnvironment.ReadLog("ExceptionApp");
            Assert.Contains(lines, line => line.EndsWith("\tFails\tException Message [boom]"));
            Assert.Contains(lines, line => line.Contains("\tFails\tException InnerException [System.Exception: inner]"));
            Assert.Contains(lines, line => line.Contains("\tFails\tException StackTrace ["));
        }
    }
}
