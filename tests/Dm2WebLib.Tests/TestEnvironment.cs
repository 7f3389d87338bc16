using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalteTo.Tests
{
    /// <summary>
    /// Points the library at a temporary registry and log folder before any test runs. The library
    /// caches some settings under fixed keys for the whole process, so those are written here once.
    /// </summary>
    public static class TestEnvironment
    {
        public const string Instance = "Instance002";
        public static string RegistryRoot;
        public static string LogDir;

        [ModuleInitializer]
        public static void Setup()
        {
            string root = Path.Combine(Path.GetTempPath(), "Dm2WebLibTests");
            if (Directory.Exists(root))
            {
                Directory.Delete(root, true);
            }
            RegistryRoot = Path.Combine(root, "registry");
            LogDir = Path.Combine(root, "logs");
            Environment.SetEnvironmentVariable("CV_REGISTRY_ROOT", RegistryRoot);
            Environment.SetEnvironmentVariable("CV_LOG_DIR", LogDir);
            Environment.SetEnvironmentVariable("CV_INSTANCE", Instance);
            Environment.SetEnvironmentVariable("CV_LOG_LEVEL", null);

            SetSetting("QueryTimeoutInMs", "45000");
            SetSetting("sMaxNumberOfChar", "800");
            SetSetting("sMaxLogFilesForEdge", "50");
            SetValue(Instance + @"\CommServe", "sCSHOSTNAME", "cs.host");
            SetValue(Instance + @"\CommServe", "sCSCLIENTNAME", "cs-client");
        }

        /// <summary>
        /// Writes value name of key Galaxy\key; a null value deletes it.
        /// </summary>
        public static void SetValue(string key, string name, string value)
        {
            string folder = Path.Combine(new[] { RegistryRoot, "Galaxy" }.Concat(key.Split('\\')).ToArray());
            Directory.CreateDirectory(folder);
            if (value == null)
            {
                File.Delete(Path.Combine(folder, name));
            }
            else
            {
                File.WriteAllText(Path.Combine(folder, name), value + "\n");
            }
        }

        public static void SetSetting(string name, string value)
        {
            SetValue(Instance + @"\DM2WebSearchServer", name, value);
        }

        public static string[] ReadLog(string logName)
        {
            string file = Path.Combine(LogDir, logName + ".log");
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }
    }
}
