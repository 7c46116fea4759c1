// Stand-in for NI VeriStand's NationalInstruments.VeriStand.Internal assembly (not available here); written from its callers in src/.
using System;
using System.Collections.Generic;
using System.IO;

namespace NationalInstruments.VeriStand.Internal
{
    /// <summary>
    /// The VeriStand data folders. Here they are all one folder: the environment variable VERISTAND_DATA_DIR if it is
    /// set, else the folder "VeriStandData" beside this assembly.
    /// </summary>
    public static class DirectoryUtilities
    {
        private const string DataDirectoryVariable = "VERISTAND_DATA_DIR";
        private const string DataFolderName = "VeriStandData";

        public static string CommonApplicationData
        {
            get { return DataFolder; }
        }

        public static string CommmonDocuments
        {
            get { return DataFolder; }
        }

        public static string DataDirectory
        {
            get { return DataFolder; }
        }

        public static string InstallationDirectory
        {
            get { return DataFolder; }
        }

        /// <summary>
        /// Returns the files in a directory whose names match a pattern (such as "*.xml"), sorted.
        /// The directory may be written with '\' separators. A missing directory gives an empty list.
        /// </summary>
        public static List<string> SearchFilesByPattern(string directory, string pattern, bool recursive)
        {
            var files = new List<string>();
            if (string.IsNullOrEmpty(directory))
            {
                return files;
            }

            string folder = PathUtilities.ToPlatformPath(directory);
            if (!Directory.Exists(folder))
            {
                return files;
            }

            SearchOption option = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            files.AddRange(Directory.GetFiles(folder, pattern, option));
            files.Sort(StringComparer.Ordinal);
            return files;
        }

        /// <summary>
        /// Every folder property returns this one folder in this stub; in installed VeriStand the
        /// installation directory differs from the data folders.
        /// </summary>
        private static string DataFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable(DataDirectoryVariable);
                if (!string.IsNullOrEmpty(folder))
                {
                    return folder;
                }
                return Path.Combine(PathUtilities.GetAssemblyDirectory(typeof(DirectoryUtilities).Assembly), DataFolderName);
            }
        }
    }
}
