/*
 * Checks the lines AuditLogger appends to the audit log files. Each test writes entries and then
 * looks for matching line endings. Entries from other tests stay in the same files, so the tests
 * search with Contains rather than counting lines.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace DalteTo.Tests
{
    public class AuditLoggerTests
    {
        /// <summary>
        /// Gathers the lines of every WebAuditServer*.log file in the test log folder into one
        /// array.
        /// </summary>
        private static string[] ReadAuditLog()
        {
            return Directory.GetFiles(TestEnvironment.LogDir, "WebAuditServer*.log").SelectMany(File.ReadAllLines).ToArray();
        }

        [Fact]
        public void AuditLogWritesTheResourceMessage()
        {
            // Set before auditing and cleared afterwards, so no later test on this thread sees the
            // user.
            ThreadSpecific.UserNameAsync.Value = "alice";
            AuditLogger.getLogger().AuditLog("UserLogin", "alice");
            // An unknown message name still writes an entry, with "Requested Message not Found" as
            // its text.
            AuditLogger.getLogger().AuditLog("NoSuchAuditMessage", "alice");
            ThreadSpecific.UserNameAsync.Value = null;

            string[] lines = ReadAuditLog();
            Assert.Contains(lines, line => line.EndsWith("\talice\tUserLogin\tUser [alice] logged in"));
            Assert.Contains(lines, line => line.EndsWith("\tNoSuchAuditMessage\tRequested Message not Found"));
        }

        [Fact]
        public void AuditLogMsgFallsBackToTheLoggedInUser()
        {
            ThreadSpecific.UserNameAsync.Value = "bob";
            // An empty user name makes AuditLogMsg use the value set just above.
            AuditLogger.getLogger().AuditLogMsg("", "Search", "ran a search");
            ThreadSpecific.UserNameAsync.Value = null;
            // A new AuditLogger is created with the value cleared, so the named user must come
            // from the argument.
            new AuditLogger().AuditLogMsg("carol", "Export", "ran an export");
            Assert.Contains(ReadAuditLog(), line => line.EndsWith("\tusername=[bob]\toperation=[Search]\tran a search"));
            Assert.Contains(ReadAuditLog(), line => line.EndsWith("\tusername=[carol]\toperation=[Export]\tran an export"));
        }

        [Fact]
        public void DebugLvlWritesAnObjectAsXmlOnlyWithinTheLevel()
        {
            AuditLogger logger = AuditLogger.getLogger();
            // The braces in Name must survive into the line, so the XML text is not run through
            // string.Format.
            logger.DebugLvl("AuditObject", 1, new SampleItem { Name = "written {0}", Size = 3 });
            // Level 2 is expected to be above the active level and must not appear.
            logger.DebugLvl("AuditObject", 2, new SampleItem { Name = "above the level" });
            logger.logException("AuditFails", new System.Exception("audit boom"));

            string[] lines = ReadAuditLog();
            Assert.Contains(lines, line => line.Contains("\tAuditObject\t<?xml") && line.Contains("<Name>written {0}</Name><Size>3</Size>"));
            Assert.DoesNotContain(lines, line => line.Contains("above the level"));
            Assert.Contains(lines, line => line.EndsWith("\tAuditFails\tException Message [audit boom]"));
        }
    }
}
