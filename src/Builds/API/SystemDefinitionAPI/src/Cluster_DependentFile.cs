using NationalInstruments.VeriStand.Internal;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    using System;

    /// <summary>
    /// Class representing a dependent parameter file (dparam) required by this SDF
    /// </summary>
    public class DependentFile
    {
        internal string path;
        internal DependentFileType type;
        internal string version;
        internal bool forceDownload;
        internal string rtDestination;
        internal string supportedTarget;
        internal string md5;

        /// <summary>
        /// Constructor for a dependent file. Will try to resolve the type of the file.
        /// </summary>
        public DependentFile(string FilePath, string Version, bool ForceDownload, string RTDestination, string SupportedTarget, string MD5)
        {
            // An empty SDF path means the type is resolved with no base location. SetPath may
            // rewrite FilePath, and it is the rewritten value that gets stored.
            SetPath(FilePath, string.Empty);
            version = Version;
            forceDownload = ForceDownload;
            rtDestination = RTDestination;
            supportedTarget = SupportedTarget;
            md5 = MD5;
        }

        /// <summary>
        /// Constructor for a dependent file
        /// </summary>
        public DependentFile(string FilePath, DependentFileType Type, string Version, bool ForceDownload, string RTDestination, string SupportedTarget, string MD5)
        {
            // Path and type are stored exactly as given, with no resolution, so the path must
            // already be in the form the type implies.
            path = FilePath;
            type = Type;
            version = Version;
            forceDownload = ForceDownload;
            rtDestination = RTDestination;
            supportedTarget = SupportedTarget;
            md5 = MD5;
        }

        /// <summary>
        /// The path to the .dparam file. This string is related to the type of the file. 
        /// If the type is Absolute, the string is the absolute path of the file
        /// If the type is Relative, the string is releative to the location of the system definition file
        /// </summary>
        public string Path
        {
            // Read-only; SetPath is the public way to change it, and it also recomputes Type.
            get{ return path; }
        }

        /// <summary>
        /// Describes the way the path to the file is referenced.
        /// </summary>
        public DependentFileType Type
        {
            get
            {
                return type;
            }
        }

        /// <summary>
        /// Version of the file for compatibility evaluation
        /// </summary>
        public string Version
        {
            set{ version = value; }
            get{ return version; }
        }

        /// <summary>
        /// If set to true, the VeriStand Engine will always download this file to the RT target
        /// </summary>
        public bool ForceDownload
        {
            set{ forceDownload = value; }
            get{ return forceDownload; }
        }

        /// <summary>
        /// This describes where the VeriStand Engine will place the dparam file on the target machine.
        /// </summary>
        public string RTDestination
        {
            set{ rtDestination = value; }
            get{ return rtDestination; }
        }

        /// <summary>
        /// Describes the supported target for the file. The string in this feild is found in the tdms file MetaData
        /// </summary>
         public string SupportedTarget
        {
            set { supportedTarget = value; }
            get { return supportedTarget; }
        }

        /// <summary>
        ///  Describes the MD5 sum of the dparam file. Used to differenciate dparam files that may have differnt names
        ///  but otherwise rely on the same code and therefor comply with the same version and target.
        /// </summary>
        public string MD5
        {
            set { md5 = value; }
            get { return md5; }
        }

        /// <summary>
        /// Sets the path and determines the filetype
        /// </summary>
        /// <param name="FilePath"> the path (relavitve or absolute) to the file </param>
        /// <param name="SDFPath"> the path to the sdf file, empty string if unknown </param>
        public void SetPath(string FilePath, string SDFPath)
        {
            // ResolvePathType receives FilePath by ref and may change it. That is why path is
            // assigned from the variable only after the call.
            type = Utilities.ResolvePathType(SDFPath, ref FilePath); 
            path = FilePath;
        }

        /// <summary>
        /// Gets the absolute path of the file, based on the SDF path and type
        /// </summary>
        /// <param name="baseAbsolutePath"> the absolute path to the system definition file </param>
        public string GetAbsolutePath(string baseAbsolutePath)
        {
            // baseAbsolutePath is used only for Relative paths. Any type value not listed returns
            // an empty string.
            switch (type)
            {
                case DependentFileType.Absolute:
                    return path;
                case DependentFileType.Relative:
                    return Utilities.BuildPath(baseAbsolutePath,path);
                case DependentFileType.ToAppDataDir:
                    return Utilities.BuildPath(DirectoryUtilities.CommonApplicationData,path);
                case DependentFileType.ToCommonDocDir:
                    return Utilities.BuildPath(DirectoryUtilities.CommmonDocuments,path);
                default:
                    return string.Empty;
            }
        }
    }
}
