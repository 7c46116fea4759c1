// Stand-in for NI VeriStand's NationalInstruments.VeriStand.Internal assembly (not available here); written from its callers in src/.
using System;
using System.IO;
using System.Reflection;

namespace NationalInstruments.VeriStand.Internal
{
    public static class PathUtilities
    {
        /// <summary>
        /// Combines a folder and a path below it. Both may be written with '\' separators; the result uses the
        /// separator of this platform.
        /// </summary>
        public static string Combine(string path, string relative)
        {
            if (string.IsNullOrEmpty(relative))
            {
                return ToPlatformPath(path);
            }
            if (string.IsNullOrEmpty(path))
            {
                return ToPlatformPath(relative);
            }
            return Path.Combine(ToPlatformPath(path), ToPlatformPath(relative));
        }

        /// <summary>
        /// Returns the folder that holds an assembly (the application folder for an assembly without a file).
        /// </summary>
        public static string GetAssemblyDirectory(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }
            string location = assembly.Location;
            if (string.IsNullOrEmpty(location))
            {
                return AppContext.BaseDirectory;
            }
            return Path.GetDirectoryName(location);
        }

        /// <summary>
        /// Returns the path of toPath relative to fromPath when toPath lies below fromPath ("" when they are equal),
        /// else null.
        /// </summary>
        public static string FindRelativePath(string fromPath, string toPath, char separator)
        {
            if (fromPath == null || toPath == null)
            {
                return null;
            }
            if (string.Equals(fromPath, toPath, StringComparison.Ordinal))
            {
                return string.Empty;
            }

            string prefix = fromPath + separator;
            if (!toPath.StartsWith(prefix, StringComparison.Ordinal) || toPath.Length == prefix.Length)
            {
                return null;
            }
            return toPath.Substring(prefix.Length);
        }

        internal static string ToPlatformPath(string path)
        {
            if (path == null || Path.DirectorySeparatorChar == '\\')
            {
                return path;
            }
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
