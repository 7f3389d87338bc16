/*
 * Checks that CVWebConf and AppConf build client names, host names, ports and the web service URL
 * from instance keys in the file-backed registry that TestEnvironment writes. Each test writes the
 * keys it needs through SetValue and then reads them back through the library, so a key's presence
 * or absence decides which branch is exercised. The focus tests depend on the instance name cached
 * in AppConf and on the CV_INSTANCE variable, and they restore both so later tests see the default
 * instance again.
 */
using System;
using System.Reflection;
using Xunit;

namespace DalteTo.Tests
{
    public class ServerAddressTests
    {
        [Fact]
        public void NamesAndPortsComeFromTheInstanceKeys()
        {
            string instance = TestEnvironment.Instance;
            // A null value deletes the key's file, so this read covers the missing-key case:
            // getClientName is expected to give null rather than an empty name.
            TestEnvironment.SetValue(instance, "sPhysicalNodeName", null);
            Assert.Null(CVWebConf.getClientName());
            TestEnvironment.SetValue(instance, "sPhysicalNodeName", "node1");
            Assert.Equal("node1", CVWebConf.getClientName());

            TestEnvironment.SetValue(instance + @"\Machines\node1", "sHOSTNAME", "node1.local");
            Assert.Equal("node1.local", CVWebConf.getWebServerHostName("node1"));
            // Whitespace as the node name is expected to give null rather than a lookup under a
            // blank machine key.
            Assert.Null(CVWebConf.getWebServerHostName(" "));
            Assert.Equal("cs.host", CVWebConf.getCommServHostName());
            Assert.Equal("cs-client", CVWebConf.getCommServClientName());

            // With nEMSPORT removed the port falls back to 8401; writing "8500" afterwards shows
            // that the value is read from the key, not cached.
            TestEnvironment.SetValue(instance + @"\Session", "nEMSPORT", null);
            Assert.Equal(8401, CVWebConf.getEvMgrSPortNumber());
            TestEnvironment.SetValue(instance + @"\Session", "nEMSPORT", "8500");
            Assert.Equal(8500, CVWebConf.getEvMgrSPortNumber());
        }

        [Fact]
        public void WebServerUrlIsBuiltFromTheNamedInstance()
        {
            // The instance is passed by name here, so keys are written under Instance005 instead
            // of the default test instance.
            TestEnvironment.SetValue("Instance005", "sPhysicalNodeName", "node5");
            TestEnvironment.SetValue(@"Instance005\Machines\node5", "sHOSTNAME", "localhost");
            TestEnvironment.SetValue(@"Instance005\Session", "nDM2WEBSITEPORT", "81");

            Assert.Equal(81, CVWebConf.GetWebServicePortNumber("Instance005"));
            Assert.Equal(0, CVWebConf.GetWebServicePortNumber("Instance006"));
            Assert.Equal("http://localhost:81/SearchSvc/CVWebService.svc", CVWebConf.GetWebServerURL("Instance005"));
        }

        [Fact]
        public void FocusComesFromTheInstanceSetting()
        {
            Assert.Equal(TestEnvironment.Instance, AppConf.getFocus());
            Assert.Equal(TestEnvironment.Instance, CVWebConf.getFocus());
            Assert.Equal(TestEnvironment.Instance, CVWebConf.getInstanceName());
        }

        [Fact]
        public void FocusWithoutTheInstancePrefixFallsBack()
        {
            // Reflection reaches AppConf's private static cache of the instance name, which
            // otherwise keeps the first value for the whole process.
            FieldInfo cached = typeof(AppConf).GetField("m_instanceName", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                // Clearing the cache makes getFocus derive the name again; "node5" lacks the
                // Instance prefix, so "Instance001" is expected instead.
                cached.SetValue(null, string.Empty);
                Environment.SetEnvironmentVariable("CV_INSTANCE", "node5");
                Assert.Equal("Instance001", AppConf.getFocus());
            }
            finally
            {
                // The variable is restored and the cache cleared again, so the final assert sees
                // the default instance re-read, not the fallback.
                Environment.SetEnvironmentVariable("CV_INSTANCE", TestEnvironment.Instance);
                cached.SetValue(null, string.Empty);
            }
            Assert.Equal(TestEnvironment.Instance, AppConf.getFocus());
        }
    }
}
