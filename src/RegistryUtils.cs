/*
 * Reads single string values from the registry through CvRegistry, under one of three paths: an
 * instance and section below the Galaxy key, a subkey below the GalaxyInstaller key, or a section
 * below a Galaxy path chosen by the current focus. Each reader opens the key, converts one value
 * to a string and releases the key. Failures are reported through the shared logger instead of
 * being passed on, and the reader returns an empty string or, for the focus-based reader, null.
 */
using CvDotNetCoreStub;
using System;
using CvDotNetCoreStub.CvStubs.Pelvevel;

namespace DalteTo
{
    /// <summary>
    /// Utility class for reading values from the registry.
    /// </summary>
    public class RegistryUtils
    {
        #region Constants

        private const String SoftwareKey = "SOFTWARE";
        private const String cvKey = "PelveVel Systems";
        private const String galaxyKey = "Galaxy";
        private const String galaxyInstallerKey = "GalaxyInstaller";
        private const String HKEY_LOCAL_MACHINE = "HKEY_LOCAL_MACHINE";

        private const String baseRegistry = "Galaxy/{0}/";

        #endregion

        /// <summary>
        /// The private constructor leaves only the static readers usable; its argument is ignored.
        /// </summary>
        private RegistryUtils(String location)
        {
        }

        /// <summary>
        /// Gets the registry value from the specified instance and section under the specified key.
        /// </summary>
        /// <param name="_regKey">The registry key to query.</param>
        /// <returns>String - the registry value for this key; otherwise empty string</returns>
        public static String readRegistry(String _instanceName, String _sectionName, String _regKey)
        {
            String _val = String.Empty;
            CvRegistryKey _key = null;
            EvDebugStandardWrapper logger = LogUtil.getLogger();
            // Builds HKEY_LOCAL_MACHINE\SOFTWARE\PelveVel Systems\Galaxy\<instance>\<section>; the
            // instance and section are inserted as given.
            String _regpath = string.Format("{0}\\{1}\\{2}\\{3}\\{4}\\{5}", HKEY_LOCAL_MACHINE, SoftwareKey, cvKey, galaxyKey, _instanceName, _sectionName);
            try
            {
                // A null result means the key path was not found; it is logged at level 1 and the
                // empty string is returned.
                _key = CvRegistry.OpenKey(_regpath);
                if (_key != null)
                {
                    // Convert.ToString turns a missing (null) value into an empty string, so the
                    // caller cannot tell a missing value from an empty one.
                    _val = Convert.ToString(_key.GetValue(_regKey));
                }
                else
                {
                    logger.DebugLvl("RegistryUtils::readRegistry", 1, "Can't find registry key: {0}", _regpath);
                }
            }
            catch (Exception ex)
            {
                logger.DebugLvl("RegistryUtils::readRegistry", 1, "Error in reading registry key: {0}", _regpath);
                logger.logException("RegistryUtils::readRegistry", ex);
            }
            finally
            {
                // The key is disposed here whether reading succeeded or threw.
                if (_key != null)
                {
                    _key.Dispose();
                }
            }
            return _val;
        }

        public static String readInstallerRegistryValue(String subKeyPath, String keyName)
        {
            String _val = String.Empty;
            CvRegistryKey _cvRegistryKey = null;
            EvDebugStandardWrapper logger = null;
            try
            {
                logger = LogUtil.getLogger();
                String installerKey = String.Format("{0}\\{1}\\{2}\\{3}", HKEY_LOCAL_MACHINE, SoftwareKey, cvKey, galaxyInstallerKey);
                String regpath = String.Format("{0}\\{1}", installerKey, subKeyPath);
                // regpath already starts with HKEY_LOCAL_MACHINE, so fullRegPath repeats that
                // prefix; it appears only in log messages, while regpath is what gets opened.
                String fullRegPath = String.Format("{0}\\{1}", HKEY_LOCAL_MACHINE, regpath);

                logger.DebugLvl("RegistryUtils::readInstallerRegistryValue()", 4, "Opening key [{0}]", fullRegPath);

                _cvRegistryKey = CvRegistry.OpenKey(regpath);
                if (_cvRegistryKey != null)
                {
                    logger.DebugLvl("RegistryUtils::readInstallerRegistryValue()", 4, "Reading registry:[{0}] at path {1}", keyName, fullRegPath);
                    _val = Convert.ToString(_cvRegistryKey.GetValue(keyName));
                    logger.DebugLvl("RegistryUtils::readInstallerRegistryValue()", 4, "Return value [{0}] after reading key [{1}] at path [{2}]", _val, keyName, fullRegPath);
                }
                else
                {
                    logger.DebugLvl("RegistryUtils::readInstallerRegistryValue()", 4, "Opening key [{0}] failed.", fullRegPath);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and the empty string set at the start is returned.
                logger.logException("RegistryUtils::readInstallerRegistryValue()", ex);
            }
            finally
            {
                if (_cvRegistryKey != null)
                {
                    _cvRegistryKey.Dispose();
                }
            }
            return _val;
        }

        /// <summary>
        /// Returns a string value stored in the registry
        /// </summary>
        /// <param name="_regKey">The registry key to query.</param>
        /// <returns>String - the registry value for this key; otherwise null</returns>
        public static String readRegistry(String _sectionName, String _regKey)
        {
            const String functionName = "CVRegistry:readRegistry";
            // Starts as null rather than empty, so callers of this overload see null when the key
            // or value cannot be read.
            String _val = null;

            try
            {
                string focus = getFocus();
                // The section is appended straight after the formatted base, so focus F and
                // section S open Galaxy/F/S; the using block disposes the key when reading ends.
                using (CvRegistryKey _key = CvRegistry.OpenKey(String.Format(RegistryUtils.baseRegistry, focus) + _sectionName))
                {
                    _val = _key.GetValue(_regKey, null);
                }
            }
            catch (Exception)
            {
                // Only the value and section names are logged, not the exception, and null is
                // returned.
                LogUtil.getLogger().DebugLvl(functionName, 1, String.Format("Cannot read registry [{0}] from section [{1}]", _regKey, _sectionName));
            }

            return _val;
        }

        private static string getFocus()
        {
            // The focus selects which Galaxy subtree the two-argument reader opens.
            return CvFocus.getFocus();
        }
    }
}
