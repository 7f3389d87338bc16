/*
 * Checks how CVWebConf reads settings under the DM2WebSearchServer key of the test instance, and
 * which readers cache their results. Tests write values through SetSetting, read them through one
 * CVWebConf method, then rewrite them to see whether the second read returns the new or the first
 * value. Values seeded by TestEnvironment at startup, such as the 45000 ms timeout, are read by
 * several tests, so any test that changes one of them restores it before returning. Parsing rules
 * are pinned by example: which text counts as true, how bad numbers fall back, and how blank
 * strings are handled.
 */
using System.Threading;
using Xunit;

namespace DalteTo.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void CachedSettingsComeFromTheRegistry()
        {
            // A null instance is expected to resolve to the default test instance, so this reads
            // the 45000 that TestEnvironment wrote at startup.
            Assert.Equal("45000", CVWebConf.readRegistry(null, "DM2WebSearchServer", "QueryTimeoutInMs"));
            Assert.Null(CVWebConf.readRegistry(TestEnvironment.Instance, "DM2WebSearchServer", "NoSuchSetting"));
            Assert.Equal(45000, CVWebConf.getTimeoutInMS());
            Assert.Equal(800, CVWebConf.getMaxStringSizetoPrintInVerbose());
            Assert.Equal(50, CVWebConf.GetMaxLogFileForEdgeMonitor());

            // Writing "1" does not change getTimeoutInMS, which shows that it keeps its first
            // value for the process; the setting is restored to 45000 because readRegistry reads
            // the file directly.
            TestEnvironment.SetSetting("QueryTimeoutInMs", "1");
            Assert.Equal(45000, CVWebConf.getTimeoutInMS());
            TestEnvironment.SetSetting("QueryTimeoutInMs", "45000");
        }

        [Fact]
        public void CachedSettingIsReadAgainAfterItsEntityExpires()
        {
            // An expiration of 1 second for the Registry cache entity lets the test watch a cached
            // value go stale within one run.
            TestEnvironment.SetSetting("CacheExpirationTimeInSecFor_Registry", "1");
            try
            {
                TestEnvironment.SetSetting("ExpiringCount", "1");
                Assert.Equal(1, CVWebConf.GetGenericIntValWithCache("ExpiringCount", 0));
                TestEnvironment.SetSetting("ExpiringCount", "2");
                Assert.Equal(1, CVWebConf.GetGenericIntValWithCache("ExpiringCount", 0));
                // Sleeping 1200 ms passes the 1 second expiration, so the next read goes back to
                // the file and returns 2 instead of the cached 1.
                Thread.Sleep(1200);
                Assert.Equal(2, CVWebConf.GetGenericIntValWithCache("ExpiringCount", 0));
            }
            finally
            {
                // Deleting the expiration setting returns the Registry entity to its default, so
                // later cached reads are not re-read every second.
                TestEnvironment.SetSetting("CacheExpirationTimeInSecFor_Registry", null);
            }
        }

        [Fact]
        public void ExpirationTimesFallBackToTheirDefaults()
        {
            TestEnvironment.SetSetting("CacheExpirationTimeInSecFor_Jobs", "30");
            TestEnvironment.SetSetting("CacheExpirationTimeInSecFor_Bad", "soon");
            // Example: "30" parses to 30; a missing name uses the given default 5; the unparsable
            // "soon" without a default gives 1200, the same value as GetExpirationTimeInSec.
            Assert.Equal(30, CVWebConf.GetExpirationTimeForCacheEntityInSec("Jobs"));
            Assert.Equal(5, CVWebConf.GetExpirationTimeForCacheEntityInSec("Missing", 5));
            Assert.Equal(1200, CVWebConf.GetExpirationTimeForCacheEntityInSec("Bad"));
            Assert.Equal(1200, CVWebConf.GetExpirationTimeInSec());
        }

        [Fact]
        public void GenericValuesParseOrGiveTheDefault()
        {
            TestEnvironment.SetSetting("GenBool", "1");
            TestEnvironment.SetSetting("GenTrue", " True ");
            TestEnvironment.SetSetting("GenInt", "x12");
            TestEnvironment.SetSetting("GenIntOk", "12");
            TestEnvironment.SetSetting("GenString", "  ");
            TestEnvironment.SetSetting("GenStringOk", "text");

            // Only true-text parses as true: "1" gives false even though the default is false,
            // while " True " is trimmed and matched without regard to case.
            Assert.False(CVWebConf.GetGenericBoolVal("GenBool", false));
            Assert.True(CVWebConf.GetGenericBoolVal("GenTrue", false));
            // "x12" fails to parse and gives the default 7, while "12" parses. A whitespace-only
            // string counts as missing and gives the fallback.
            Assert.Equal(7, CVWebConf.GetGenericIntVal("GenInt", 7));
            Assert.Equal(12, CVWebConf.GetGenericIntVal("GenIntOk", 7));
            Assert.Equal("fallback", CVWebConf.GetGenericStringVal("GenString", "fallback"));
            Assert.Equal("text", CVWebConf.GetGenericStringVal("GenStringOk", "fallback"));
        }

        [Fact]
        public void BoolWithCacheKeepsTheFirstValue()
        {
            TestEnvironment.SetSetting("CachedFlag", "true");
            Assert.True(CVWebConf.GetGenericBoolValWithCache("CachedFlag", false));
            TestEnvironment.SetSetting("CachedFlag", "false");
            // After the setting changes to "false" the cached reader still returns true, so the
            // first value read is kept.
            Assert.True(CVWebConf.GetGenericBoolValWithCache("CachedFlag", false));
        }

        [Fact]
        public void MediaAgentNumbersDoNotCacheTheDefault()
        {
            TestEnvironment.SetValue(TestEnvironment.Instance + @"\MediaAgent", "nLateAgent", null);
            TestEnvironment.SetSetting("nLateServer", null);
            Assert.Equal(4, CVWebConf.GetMediaAgentRegistrySettingAsNumber("nLateAgent", 4));
            // Both readers return the default 4 while the values are missing. After 9 is written,
            // the MediaAgent reader returns 9 but the web search server reader still gives 4, so
            // only the second keeps its first result.
            Assert.Equal(4, CVWebConf.GetWebSearchServerRegistrySettingAsNumber("nLateServer", 4));

            TestEnvironment.SetValue(TestEnvironment.Instance + @"\MediaAgent", "nLateAgent", "9");
            TestEnvironment.SetSetting("nLateServer", "9");
            Assert.Equal(9, CVWebConf.GetMediaAgentRegistrySettingAsNumber("nLateAgent", 4));
            Assert.Equal(4, CVWebConf.GetWebSearchServerRegistrySettingAsNumber("nLateServer", 4));
        }

        [Fact]
        public void RegistryBooleanIsTrueOnlyForTrueText()
        {
            TestEnvironment.SetSetting("FlagYes", "yes");
            TestEnvironment.SetSetting("FlagTrue", "TRUE");
            // "yes" is not accepted as true and gives false even with a default of true; "TRUE" is
            // accepted, and a missing setting returns the default.
            Assert.False(CVWebConf.GetWebSearchServerRegistrySettingAsBoolean("FlagYes", true));
            Assert.True(CVWebConf.GetWebSearchServerRegistrySettingAsBoolean("FlagTrue", false));
            Assert.True(CVWebConf.GetWebSearchServerRegistrySettingAsBoolean("FlagMissing", true));
        }

        [Fact]
        public void ExportConstantsReadTheirSettings()
        {
            TestEnvironment.SetSetting("ExportSyncMultiNodeProcessing", "true");
            TestEnvironment.SetSetting("ExportSingleCsvMaxKLines", "3");

            Assert.True(ExportConstants.SyncMultiNodeProcessing);
            Assert.True(ExportConstants.SyncMultiNodeMerge);
            // ExportSingleCsvMaxKLines is counted in thousands, so "3" becomes 3000 lines.
            // SyncMultiNodeMerge is expected true even though only the processing flag is written,
            // and the group size and parallel merge limits use values that no test sets.
            Assert.Equal(3000, ExportConstants.MaxCsvLines);
            Assert.Equal(64 * 1024, ExportConstants.MaxSizeOfSingleGroup);
            Assert.Equal(2, ExportConstants.MaxParallelMerge);
        }
    }
}
