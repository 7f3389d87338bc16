// Stand-in for the outside CvDotNetCoreStub registry library: a registry kept as folders (keys) and
// one-line files (values) under CV_REGISTRY_ROOT, written from the calls that Dm2WebLib makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CvDotNetCoreStub.CvStubs.Pelvevel
{
    public class CvRegistry
    {
        private static readonly string[] machineRoot = { "HKEY_LOCAL_MACHINE", "SOFTWARE", "PelveVel Systems" };

        /// <summary>
        /// The key's folder, or null when there is none. A leading
        /// HKEY_LOCAL_MACHINE\SOFTWARE\PelveVel Systems stands for the root folder itself.
        /// </summary>
        public static CvRegistryKey OpenKey(string path)
        {
            string root = Environment.GetEnvironmentVariable("CV_REGISTRY_ROOT");
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Directory.GetCurrentDirectory(), "registry");
            }
            List<string> parts = path.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (parts.Count >= machineRoot.Length && parts.Take(machineRoot.Length).SequenceEqual(machineRoot, StringComparer.OrdinalIgnoreCase))
            {
                parts.RemoveRange(0, machineRoot.Length);
            }
            parts.Insert(0, root);
            string folder = Path.Combine(parts.ToArray());
            return Directory.Exists(folder) ? new CvRegistryKey(folder) : null;
        }
    }

    public class CvRegistryKey : IDisposable
    {
        private readonly string _folder;

        public CvRegistryKey(string folder)
        {
            _folder = folder;
        }

        public object GetValue(string name)
        {
            return GetValue(name, null);
        }

        /// <summary>
        /// The text of the value's file without its line end, or defaultValue when there is none.
        /// </summary>
        public string GetValue(string name, string defaultValue)
        {
            string file = Path.Combine(_folder, name);
            return File.Exists(file) ? File.ReadAllText(file).TrimEnd('\r', '\n') : defaultValue;
        }

        public void Dispose()
        {
        }
    }

    public class CvFocus
    {
        public static string getFocus()
        {
            string focus = Environment.GetEnvironmentVariable("CV_INSTANCE");
            return string.IsNullOrEmpty(focus) ? "Instance001" : focus;
        }
    }
}
