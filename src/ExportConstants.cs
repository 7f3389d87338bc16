/*
 * Holds fixed export file names and a queue limit, and exposes tuning values for multi-node export
 * processing and merging, each read from a web search server registry setting.
 */
namespace DalteTo
{
    public class ExportConstants
    {
        public const string SummaryFileName = "ExportSummary.txt";
        public const string ZipFileName = "SearchResults.7z";
        /// <summary>
        /// MaxObjectsInQueue is a compile-time const, unlike the properties below, so it cannot be
        /// changed through settings and its value is built into callers.
        /// </summary>
        public const int MaxObjectsInQueue = 5000;
        public const string GroupMetaDataFile = "GroupMetaData";

        /// <summary>
        /// Each property asks CVWebConf again on every get, so a changed setting is seen on the
        /// next read and no value is cached here.
        /// </summary>
        public static bool SyncMultiNodeProcessing
        {
            get
            {
                return
                    CVWebConf.GetWebSearchServerRegistrySettingAsBoolean(
                        "ExportSyncMultiNodeProcessing", false);
            }
        }
        public static bool SyncMultiNodeMerge
        {
            get
            {
                return
                    CVWebConf.GetWebSearchServerRegistrySettingAsBoolean(
                        "ExportSyncMultiNodeMerge", true);
            }
        }

        public static bool OnePassMerge
        {
            get
            {
                return
                    CVWebConf.GetWebSearchServerRegistrySettingAsBoolean(
                        "ExportOnePassMerge", true);
            }
        }

        public static bool SyncGroupInfoMerge
        {
            get
            {
                return
                    CVWebConf.GetWebSearchServerRegistrySettingAsBoolean(
                        "ExportSyncGroupInfoMerge", true);
            }
        }

        public static long MaxParallelMerge
        {
            get
            {
                return
                    CVWebConf.GetWebSearchServerRegistrySettingAsNumber(
                        "ExportMaxParallelMerge", 2);
            }
        }

        /// <summary>
        /// The setting is counted in thousands of lines: a setting of 500 gives 500 * 1000 = 500000
        /// lines.
        /// </summary>
        public static long MaxCsvLines
        {
            get
            {
                return
                    CVWebConf.GetWebSearchServerRegistrySettingAsNumber(
                        "ExportSingleCsvMaxKLines", 500) * 1000;
            }
        }

        public static long MaxGroupInfoInMemory
        {
            get
            {
                return
                    CVWebConf.GetWebSearchServerRegistrySettingAsNumber(
                        "ExportNumGroupsInMemory", 100000);
            }
        }

        /// <summary>
        /// The setting is multiplied by 1024, so a setting of 64 gives 65536.
        /// </summary>
        public static long MaxSizeOfSingleGroup
        {
            get
            {
                return
                    CVWebConf.GetWebSearchServerRegistrySettingAsNumber(
                        "ExportMaxSizeOfGroups", 64) * 1024;
            }
        }
    }
}
