/*
 * Checks how RegistryUtils and AppConf read values that tests write into the folder registry under
 * the test root. The three-argument read gives an empty string for a missing value or key, and the
 * two-argument read gives null. Installer values and AppConf settings are read the same way.
 */
using System.IO;
using Xunit;

namespace DalteTo.Tests
{
    public class RegistryTests
    {
        [Fact]
        public void RegistryUtilsReadsBothForms()
        {
            // Writes the value under the test instance's ReadSection key, which both read forms
            // below look up.
            TestEnvironment.SetValue(TestEnvironment.Instance + @"\ReadSection", "sName", "value one");

            Assert.Equal("value one", RegistryUtils.readRegistry(TestEnvironment.Instance, "ReadSection", "sName"));
            Assert.Equal("value one", RegistryUtils.readRegistry("ReadSection", "sName"));
            // The form with an instance gives empty where the form without one gives null, for a
            // missing value and a missing key alike.
            Assert.Equal(string.Empty, RegistryUtils.readRegistry(TestEnvironment.Instance, "ReadSection", "sMissing"));
            Assert.Null(RegistryUtils.readRegistry("ReadSection", "sMissing"));
            Assert.Equal(string.Empty, RegistryUtils.readRegistry(TestEnvironment.Instance, "NoSuchSection", "sName"));
            Assert.Null(RegistryUtils.readRegistry("NoSuchSection", "sName"));
        }

        [Fact]
        public void ReadInstallerRegistryValueReadsTheInstallerKey()
        {
            string folder = Path.Combine(TestEnvironment.RegistryRoot, "GalaxyInstaller", "Setup");
            Directory.CreateDirectory(folder);
            // The value file ends with CR LF, which the read is expected to trim away.
            File.WriteAllText(Path.Combine(folder, "sVersion"), "11.0\r\n");

            Assert.Equal("11.0", RegistryUtils.readInstallerRegistryValue("Setup", "sVersion"));
            Assert.Equal(string.Empty, RegistryUtils.readInstallerRegistryValue("Setup", "sMissing"));
        }

        [Fact]
        public void AppConfReadsPathsAndUrlsOrEmpty()
        {
            TestEnvironment.SetSetting("sZCACHEDATAFILESPATH", "/data/restore");
            // The URL setting is cleared so that getMasterWebserverUrl falls back to an empty
            // string.
            TestEnvironment.SetSetting("MasterWebserverUrl", null);

            Assert.Equal("/data/restore", AppConf.getRestoreFolderPath());
            Assert.Equal(string.Empty, AppConf.getMasterWebserverUrl());
        }
    }
}
