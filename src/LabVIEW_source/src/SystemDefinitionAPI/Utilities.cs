using NationalInstruments.VeriStand.CustomDevice;
using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemDefinitionAPI.ChannelSupport;
using NationalInstruments.VeriStand.SystemExplorer;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.XMLReader;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// A collection of useful utility functions
    /// </summary>
    public class Utilities
    {
        /// <summary>
        /// These four values make up CurrentVersion, which SerializeSLSC writes into every saved
        /// file.
        /// </summary>
        private const uint Major = 2020;
        private const uint Minor = 0;
        private const uint Fix = 0;
        private const uint Build = 0;

        /// <summary>
        /// Serializes a BaseNodeType to a SystemStorageFile. This will be the format of the .slsc for custom devices
        /// </summary>
        /// <param name="filepath">Where to serialize the file</param>
        /// <param name="error">Return an error on failure</param>
        /// <param name="node">The node (generally a CustomDevices section) to serialize</param>
        public static void SerializeSLSC(string filepath, out Error error, BaseNodeType node)
        {
            // Set first so the out parameter holds NoError when saving succeeds.
            error = Error.NoError;
            string loaderrors;
            // The document is stamped with CurrentVersion, so saved .slsc files carry the version
            // built from the constants above.
            DocumentType doctype = new DocumentType()
            {
                Version = CurrentVersion,
                Content = DocumentTypeContent.CustomDeviceContent,
                Item = node
            };

            doctype.SaveSystemStorageFile(filepath, out loaderrors);
            // Any non-empty text from the save is treated as failure, and that text becomes the
            // error message.
            if (loaderrors.Length > 0)
            {
                error = new Error(unchecked((ErrorCode)(-307650)), loaderrors);
            }
        }

        /// <summary>
        /// Deserializes from a SystemStorageFile to a BaseNodeType
        /// </summary>
        /// <param name="filepath">Where to load the file from</param>
        /// <param name="error">Return an error on failure</param>
        /// <param name="baseNode">The  node (generally a CustomDevices section) to deserialize to</param>
        public static void DeserializeSLSC(string filepath, out Error error, BaseNodeType baseNode)
        {
            // Set first so the out parameter holds NoError on every successful path.
            error = Error.NoError;

            var doctype = new DocumentType();

            // Load, cast and attach failures all end up in error; this method does not throw to
            // the caller.
            try
            {
                string loaderrors;
                // The file is validated against the schema embedded in the SystemStorage assembly.
                // On failure, baseNode is left untouched.
                if (!doctype.LoadSystemStorageFile(filepath, "pack://application:,,,/NationalInstruments.VeriStand.SystemStorage;component/System Definition.xsd", out loaderrors))
                {
                    error = new Error(unchecked((ErrorCode)(-307691)), loaderrors);
                    return;
                }

                // Identifiers are regenerated before the chassis are attached, so loading the same
                // file twice does not add nodes with repeated identifiers.
                ResetAllIdentifiers(doctype.Item);
                // If the loaded item is itself a node of the SLSC chassis type (the same GUID that
                // BaseNodeFixType maps to SLSCChassis), it is used alone. Otherwise all nested
                // nodes of that type are collected.
                BaseNodeType[] chassis = doctype.Item.TypeGUID == "2d230194-1f79-4241-ad00-e5b0a0d634cb" ? new[] { doctype.Item } : doctype.Item.FindNodeMatchGUID("2d230194-1f79-4241-ad00-e5b0a0d634cb", true);
                // Each match must be a SectionType, and baseNode must be too; otherwise the cast
                // throws and the catch reports -307691. With DuplicateOp.Rename, name clashes with
                // existing sections are renamed rather than rejected.
                SectionType[] sec = Array.ConvertAll<BaseNodeType, SectionType>(chassis, node => (SectionType)node);
                ((SectionType)baseNode).AddMultipleSectionType(ref sec, DuplicateOp.Rename);
            }
            catch (Exception ex)
            {
                // Any exception, including a failed cast, is reported with the same code as a load
                // failure. Only the message differs.
                error = new Error(unchecked((ErrorCode)(-307691)), ex.Message);
            }
        }

        /// <summary>
        /// Resets all identifiers in the Node tree. This is used after deserialization to prevent conflicting identifiers
        /// </summary>
        public static void ResetAllIdentifiers(BaseNodeType baseNodeType)
        {
            // Every node, the root and each child returned by GetNodeChildren(true), gets a fresh
            // Guid. Nothing else in the tree changes.
            baseNodeType.Identifier = Guid.NewGuid();

            List<BaseNodeType> list = baseNodeType.GetNodeChildren(true);

            foreach (BaseNodeType child in list)
            {
                child.Identifier = Guid.NewGuid();
            }
        }

        /// <summary>
        /// Converts a DateTime to the number of seconds elapsed since 1904-01-01 (UTC)
        /// </summary>
        /// <param name="dateTime">The time to convert</param>
        /// <returns>The number of seconds since the 1904 epoch</returns>
        public static double DateTimeToDouble(DateTime dateTime)
        {
            // The epoch has Kind Unspecified and subtraction ignores Kind, so the input is first
            // brought to UTC. For example, 1904-01-02 00:00 UTC gives 86400.
            return (dateTime.ToUniversalTime() - new DateTime(1904, 1, 1)).TotalSeconds;
        }

        /// <summary>
        /// Converts a number of seconds elapsed since 1904-01-01 (UTC) to a local DateTime
        /// </summary>
        /// <param name="totalSeconds">The number of seconds since the 1904 epoch</param>
        /// <returns>The corresponding local time</returns>
        public static DateTime DoubleToDateTime(double totalSeconds)
        {
            // A DateTime tick is 100 ns, so a second is 1e7 ticks; 1.5 s becomes 15,000,000 ticks.
            // The cast truncates toward zero, so anything finer than 100 ns is lost.
            long ticks = (long)(totalSeconds * 1e+07);
            DateTime epoch = new DateTime(1904, 1, 1);
            // The result has Kind Unspecified, which ToLocalTime treats as UTC, so this inverts
            // DateTimeToDouble. Negative seconds give times before 1904, and a total before year 1
            // makes the constructor throw.
            epoch = new DateTime(ticks + epoch.Ticks);
            return epoch.ToLocalTime();
        }

        /// <summary>
        /// This tells you the current version of the System Definition API DLL. Intended for logging purposes.
        /// </summary>
        public static VersionType CurrentVersion
        {
            get
            {
                // A new instance is built on every get, so a caller changing the returned object
                // does not affect later callers.
                return new VersionType()
                {
                    Major = SystemDefinitionAPI.Utilities.Major,
                    Minor = SystemDefinitionAPI.Utilities.Minor,
                    Fix = SystemDefinitionAPI.Utilities.Fix,
                    Build = SystemDefinitionAPI.Utilities.Build
                };
            }
        }

        /// <summary>
        /// Convert from the SystemStorage's VersionType to System.Version
        /// </summary>
        /// <param name="versiontype">The version type to convert</param>
        /// <returns>A .Net version type</returns>
        public static Version VersionTypeToVersion(VersionType versiontype)
        {
            // Each uint is cast to int. In an unchecked context, a value above int.MaxValue turns
            // negative and the Version constructor throws ArgumentOutOfRangeException.
            return new Version((int)versiontype.Major, (int)versiontype.Minor, (int)versiontype.Fix, (int)versiontype.Build);
        }

        /// <summary>
        /// Gets the alternate name a VeriStand component (as described in the XML files) based on its GUID
        /// </summary>
        /// <param name="GUID">The GUID identifier</param>
        /// <returns>The alternate name, or empty string if not a SystemExplorerPage GUID entry.</returns>
        public static string GetLocalizedNameByGUID(string GUID)
        {
            SystemExplorerPage page;
            // An unknown GUID returns an empty string rather than throwing.
            if (!XMLCache.theInstance.SystemExplorerPages.TryGetValue(GUID, out page))
            {
                return string.Empty;
            }
            return page.Name.loc;
        }

        /// <summary>
        /// Returns the path type and, for the three non-absolute results, rewrites file in place to
        /// the part after the matched directory. For Absolute, file is left untouched.
        /// </summary>
        internal static DependentFileType ResolvePathType(string root, string appdatadir, string commondocdir, ref string file)
        {
            // With an empty root, only the app-data and common-documents prefixes are tried. Root
            // is treated as a file path, and only its directory is used.
            if (root != string.Empty)
            {
                FileInfo rootinfo = new FileInfo(root);
                string rootdir = rootinfo.DirectoryName;
                // The separator check stops "C:\Proj" from matching a file under "C:\Projects".
                // When the directory already ends with "\", which FileInfo gives for a drive root
                // such as "C:\", that separator is part of the prefix. The match is
                // case-sensitive.
                if (file.StartsWith(rootdir) && (rootdir.EndsWith("\\") || (file.Length > rootdir.Length && file[rootdir.Length] == System.IO.Path.DirectorySeparatorChar)))
                {
                    // The separator after the directory is dropped unless the directory already
                    // ends with one. For example, root "C:\Proj\sys.nivssdf" and file
                    // "C:\Proj\a\b.txt" give rootdir "C:\Proj" and relative file "a\b.txt".
                    file = file.Remove(0, rootdir.Length + ((rootdir.EndsWith("\\")) ? 0 : 1));
                    return DependentFileType.Relative;
                }
            }

            // The root test runs first, so a file under both the root's directory and app data is
            // reported as Relative. Unlike the root test, there is no separator check here.
            if (file.StartsWith(appdatadir))
            {
                // The +1 drops the separator that is expected after the directory. For example,
                // app data "D:\Data" and file "D:\Data\x.ini" give "x.ini".
                file = file.Remove(0, appdatadir.Length + 1);
                return DependentFileType.ToAppDataDir;
            }
            else if (file.StartsWith(commondocdir))
            {
                file = file.Remove(0, commondocdir.Length + 1);
                return DependentFileType.ToCommonDocDir;
            }

            return DependentFileType.Absolute;
        }
        /// <summary>
        /// Resolves the type of a path using the installation directory and VeriStand directories
        /// FilePath will be modified to be the relative path if a relative path type is retured
        /// </summary>
        /// <param name="RootPath"></param>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static DependentFileType ResolvePathType(string RootPath, ref string FilePath)
        {
            // Relative paths are resolved against RootPath's directory first, then against common
            // application data, then against common documents.
            return ResolvePathType(RootPath,DirectoryUtilities.CommonApplicationData, DirectoryUtilities.CommmonDocuments, ref FilePath );
        }

        /// <summary>
        /// Given the path, splits it into the base path and the end directory name
        /// </summary>
        /// <param name="path">The path to split</param>
        /// <param name="relative">The component to the right of the last slash</param>
        /// <returns>The path to the left of the last slash</returns>
        public static string StripPath(string path, out string relative)
        {
            string tempslash = System.IO.Path.DirectorySeparatorChar.ToString();
            // With no separator, the whole path is the name and the parent is ".". For example,
            // "a.txt" gives "." and "a.txt", and an empty path gives "." and "". Only
            // DirectorySeparatorChar counts as a separator.
            if (!path.Contains(tempslash))
            {
                relative = path;
                return ".";
            }
            else if (path.EndsWith(tempslash))
            {
                // The search starts one character before the end to skip the trailing separator.
                // For example, "C:\A\B\" gives index 4, name "B\" and parent "C:\A". The name
                // keeps its trailing separator.
                int index = path.LastIndexOf(tempslash, path.Length - 2);
                relative = path.Substring(index + 1);
                // A single segment with a trailing separator, such as "B\", has no earlier
                // separator, so the parent is ".".
                return index < 0 ? "." : path.Substring(0, index);
            }
            else
            {
                // For example, "C:\A\f.txt" gives name "f.txt" and parent "C:\A". A path like "\f"
                // gives an empty parent.
                relative = path.Substring(path.LastIndexOf(tempslash) + 1);
                return path.Substring(0, path.LastIndexOf(tempslash));
            }
        }

        /// <summary>
        /// Given the path, splits it into the base path and the end directory name
        /// </summary>
        /// <param name="path">The path to strip</param>
        /// <returns>The path to the left of the last slash</returns>
        public static string StripPath(string path)
        {
            string relativepath;
            return StripPath(path, out relativepath);
        }

        /// <summary>
        /// Given the path, splits it into the base path and the end directory name, and returns the end directory name
        /// </summary>
        /// <param name="path">The path to strip</param>
        /// <returns>The path to the left of the last slash</returns>
        public static string GetFilename(string path)
        {
            string fname;
            // For a path ending in a separator, the returned name keeps that separator.
            StripPath(path, out fname);
            return fname;
        }

        /// <summary>
        /// Calculates the absolute combination of a Directory and a File/Directory name
        /// </summary>
        /// <param name="relative">The relative path to combine (usually on the localhost)</param>
        /// <param name="path">The top level path to combine (is denoted with an absolute qualifier)</param>
        /// <returns>The relative item below the top level path</returns>
        public static string BuildPath(string path, string relative)
        {
            // The order is base path first, then the relative part, which is the reverse of this
            // method's parameter documentation.
            return PathUtilities.Combine(path, relative);
        }

        /// <summary>
        /// Builds the Host's Real Time path
        /// </summary>
        public static string RtMainPath()
        {
            return "C:\\ni-rt\\NIVeriStand"; // don't localize
        }

        internal static string RTFPGAPath()
        {
            return BuildPath(RtMainPath(), "FPGA");
        }

        /// <summary>
        /// Builds the host's data replay path
        /// </summary>
        public static string DataReplayRTPath()
        {
            return BuildPath(BuildPath(RtMainPath(), "XNET"), "Data Replay");
        }

        /// <summary>
        /// The relative path to VeriStand's XNET AFP directory
        /// </summary>
        public static string RelativeAfpIniPath()
        {
            return "System Explorer\\XNET\\AFP";
        }

        /// <summary>
        /// The absolute path to VeriStand's XNET AFP directory
        /// </summary>
        public static string AfpRtPath()
        {
            // "XNET\AFP" is passed as a single segment that already contains a separator.
            return BuildPath(RtMainPath(), "XNET\\AFP");
        }

        /// <summary>
        /// Gets the absolute path to the FileRootPath when the FileRootType is Absolute
        /// </summary>
        /// <param name="path"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string PathTypePairToAbsolutePath(string path, PathType type)
        {
            // An empty path stays empty rather than resolving to the bare base directory.
            if (path == string.Empty)
                return string.Empty;

            if (type == PathType.Install)
            {
                return BuildPath(DirectoryUtilities.InstallationDirectory, path);
            }
            else if (type == PathType.CommonApplication)
            {
                return BuildPath(DirectoryUtilities.CommonApplicationData, path);
            }
            else if (type == PathType.CommonDocument)
            {
                return BuildPath(DirectoryUtilities.CommmonDocuments, path);
            }
            else
            {
                // Absolute and any other PathType value return the path unchanged.
                return path;
            }
        }

        /// <summary>
        /// Gets the absolute path of the Path when the Root Path Type is Absolute.
        /// </summary>
        /// <param name="path">The Path</param>
        /// <param name="type">Path Type</param>
        /// <param name="basePath">In the case that type is TargetDependentFileRoot, this is the base path to get the absolute path of</param>
        /// <returns>Absolute root of the file</returns>
        public static string PathTypePairToAbsolutePath(string path, DependentFilePropertyType type, string basePath)
        {
            if (path == string.Empty)
                return string.Empty;

            switch (type)
            {
                case DependentFilePropertyType.Relative:
                // TargetDependantFileRoot is resolved like Relative, against basePath.
                case DependentFilePropertyType.TargetDependantFileRoot:
                    return BuildPath(basePath, path);
                case DependentFilePropertyType.ToAppDataDir:
                    return BuildPath(DirectoryUtilities.CommonApplicationData, path);
                case DependentFilePropertyType.ToCommonDocDir:
                    return BuildPath(DirectoryUtilities.CommmonDocuments, path);
                // Values without their own case fall through and return the path unchanged.
                case DependentFilePropertyType.Absolute:
                default:
                    return path;
            }
        }

        /// <summary>
        /// Strips the library portion of a path name if it is in an LLB or packed library
        /// </summary>
        /// <param name="filePath">The file path</param>
        /// <returns>The file path stripped of library</returns>
        public static string StripPathIfInLLB(string filePath)
        {
            // ".llb" is checked before ".lvlibp", so if a path contains both, the cut is made
            // after the last ".llb". For example, "C:\x\lib.llb\vi.vi" gives "C:\x\lib.llb".
            if (filePath.Contains(".llb"))
            {
                int lastindex = filePath.LastIndexOf(".llb");
                // The extension is kept in the result; only what follows the last occurrence is
                // removed.
                return filePath.Substring(0, lastindex + ".llb".Length);
            }
            else if (filePath.Contains(".lvlibp"))
            {
                int lastindex = filePath.LastIndexOf(".lvlibp");
                // For example, "C:\x\p.lvlibp\a\vi.vi" gives "C:\x\p.lvlibp".
                return filePath.Substring(0, lastindex + ".lvlibp".Length);
            }
            else
            {
                return filePath;
            }
        }

        /// <summary>
        /// Adds a data mapping from the Source's channel to the Destination's channel
        /// </summary>
        /// <param name="Source">The Channel to read from (denote this as the Datasource)</param>
        /// <param name="Destination">The Channel read into (denote this as the one with the PropertyName)</param>
        public static void AddMapping(Channel Source, Channel Destination)
        {
            Destination.DataSource = Source;
        }
        /// <summary>
        /// Clears a data mapping into a destiation channel
        /// </summary>
        /// <param name="Destination">The destination not to apply the DataSource on</param>
        public static void ClearMapping(Channel Destination)
        {
            // The stored "DataSource" property is removed from the underlying node directly.
            Destination.BaseNodeType.RemoveProperty("DataSource");
        }

        /// <summary>
        /// Automatically creates mappings from place to place with matching channel names.  This function
        /// assumes case-insensitive comparisons.  To control whether these comparisons are case-sensitive or
        /// to allow specifying some other comparison scheme (such as string prefix magic) see the comparer
        /// overload for this method.
        /// </summary>
        /// <param name="sourceNode">The source node</param>
        /// <param name="destinationNode">The destination node</param>
        /// <returns></returns>
        public static IEnumerable<KeyValuePair<IChannel, IChannel>> AutoMapChannels(BaseNode sourceNode, BaseNode destinationNode)
        {
            // A null comparer means FindNameMatches uses its case-insensitive default.
            return AutoMapChannels(sourceNode, destinationNode, null);
        }

        /// <summary>
        /// Automatically creates mappings from place to place with matching channel names
        /// </summary>
        /// <param name="sourceNode">The source node</param>
        /// <param name="destinationNode">The destination node</param>
        /// <param name="comparer">Controls how we will implement our string matching when attempting to match
        /// channel names.  If null then we'll use a case insensitive comparer.</param>
        /// <returns></returns>
        public static IEnumerable<KeyValuePair<IChannel, IChannel>> AutoMapChannels(BaseNode sourceNode, BaseNode destinationNode, IEqualityComparer<string> comparer)
        {
            return AutoMapChannels(sourceNode, destinationNode, comparer, null);
        }

        /// <summary>
        /// Automatically creates mappings from place to place with matching channel names
        /// </summary>
        /// <param name="sourceNode">The source node</param>
        /// <param name="destinationNode">The destination node</param>
        /// <param name="comparer">Controls how we will implement our string matching when attempting to match
        /// channel names.  If null then we'll use a case insensitive comparer.</param>
        /// <param name="inclusionFilter">A predicate which returns true for all channels which we should
        /// include in mapping.</param>
        /// <returns></returns>
        public static IEnumerable<KeyValuePair<IChannel, IChannel>> AutoMapChannels(BaseNode sourceNode, BaseNode destinationNode, IEqualityComparer<string> comparer, Predicate<IChannel> inclusionFilter)
        {
            return AutoMapChannels(sourceNode, destinationNode, comparer, inclusionFilter, null);
        }

        /// <summary>
        /// Automatically creates mappings from place to place with matching channel names
        /// </summary>
        /// <param name="sourceNode">The source node</param>
        /// <param name="destinationNode">The destination node</param>
        /// <param name="comparer">Controls how we will implement our string matching when attempting to match
        /// channel names.  If null then we'll use a case insensitive comparer.</param>
        /// <param name="inclusionFilter">A predicate which returns true for all channels which we should
        /// include in mapping.</param>
        /// <param name="recursePredicate">An optional predicate which returns true for nodes which we wish to recurse</param>
        /// <returns></returns>
        public static IEnumerable<KeyValuePair<IChannel, IChannel>> AutoMapChannels(BaseNode sourceNode, BaseNode destinationNode, IEqualityComparer<string> comparer, Predicate<IChannel> inclusionFilter, Predicate<BaseNode> recursePredicate)
        {
            // Both nodes are checked before any channel is collected or mapped, so a null argument
            // changes nothing.
            if (sourceNode == null)
                throw new ArgumentNullException("sourceNode");
            if (destinationNode == null)
                throw new ArgumentNullException("destinationNode");
            // With no recursion predicate, the default one keeps the search out of SystemChannels
            // and Execution nodes.
            if (recursePredicate == null)
                recursePredicate = DefaultAutoMapRecursionFilter;

            // Only channels without a DataSource are offered as sources. The inclusion filter
            // applies to both sides.
            List<IChannel> sourceChannels =
                sourceNode.GetDescendantChannels(
                    c => c.DataSource == null && (inclusionFilter == null || inclusionFilter(c)), recursePredicate).Cast<IChannel>().ToList();

            // Destinations must be writable and not already mapped, so existing mappings are never
            // overwritten.
            List<IChannel> destChannels =
                destinationNode.GetDescendantChannels(
                    c => c.IsWritable == true && c.DataSource == null && (inclusionFilter == null || inclusionFilter(c)), recursePredicate).Cast<IChannel>().ToList();

            // might as well calculate the full list up front to save time. at the expense of peak memory usage.
            var ret =
                FindNameMatches(sourceChannels, destChannels, comparer).ToList();

            // Associate the lists.
            foreach (KeyValuePair<IChannel, IChannel> kvp in ret)
            {
                // SetDataSource takes the destination first and the source second. Value is the
                // destination and Key is the source, so swapping them would map in the wrong
                // direction.
                ChannelUtilities.SetDataSource((BaseNode)kvp.Value, (BaseNode)kvp.Key);
            }

            // The pairs were materialized with ToList and the mappings are already applied.
            // Enumerating the result again does not remap anything, and ignoring the result still
            // leaves the mappings in place.
            return ret;
        }

        /// <summary>
        /// A default implementation of a recursion filter
        /// </summary>
        /// <param name="node">The node to which the remove the Channel lists predicate</param>
        /// <returns>True if the node should not be excluded simply because it has children</returns>
        public static bool DefaultAutoMapRecursionFilter(BaseNode node)
        {
            // Returns false for SystemChannels and Execution nodes, so auto-mapping does not
            // descend into them. Every other node is recursed.
            return !(node is SystemChannels || node is Execution);
        }

        /// <summary>
        /// A helper method that does the actual work of finding the matching channels between sources
        /// and destinations but leaves the task of actually associating the lists up to the caller.
        /// </summary>
        /// <param name="sourceChannels"></param>
        /// <param name="destinationChannels"></param>
        /// <param name="comparer"></param>
        /// <returns>A list of KeyValue pairs containing matched name sets</returns>
        public static IEnumerable<KeyValuePair<IChannel, IChannel>> FindNameMatches(IEnumerable<IChannel> sourceChannels, IEnumerable<IChannel> destinationChannels, IEqualityComparer<string> comparer)
        {
            if (comparer == null)
            {
                //We create our own comparer class which implments case-insensitive comparison in order
                //to avoid cross-CLR capability issues from using the current thread's CultureInfo.
                comparer = new AutoMapEqualityComparer();
            }

            var result = new List<KeyValuePair<IChannel, IChannel>>();

            // The comparer keys this dictionary, so it decides both name equality and hashing. A
            // destination whose Name is null makes the indexer throw ArgumentNullException.
            var workingDestinationCopy = new Dictionary<string, IChannel>(comparer);
            // Reversing before assigning by key makes the first destination with a given name the
            // one kept, because later assignments overwrite earlier ones. With a case-insensitive
            // comparer and destinations "x" then "X", "x" is kept and "X" is never offered.
            foreach (IChannel destination in destinationChannels.Reverse())
                workingDestinationCopy[((BaseNode)destination).Name] = destination;

            {
                foreach (IChannel source in sourceChannels)
                {
                    IChannel destination;
                    if (workingDestinationCopy.TryGetValue(((BaseNode)source).Name, out destination))
                    {
                        // The matched destination is removed so each destination is fed by at most
                        // one source. Sources are visited in order, so with sources "x" then "X"
                        // only the first is mapped and the second gets nothing.
                        workingDestinationCopy.Remove(((BaseNode)source).Name);
                        result.Add(new KeyValuePair<IChannel, IChannel>(source, destination));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Converts from the file DependentFilePropertyType to the API DependentFileType
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        internal static DependentFileType DFPTtoDFT(DependentFilePropertyType p)
        {
            // Any value without its own case, including TargetDependantFileRoot, maps to Absolute.
            switch (p)
            {
                case DependentFilePropertyType.Relative:
                    return DependentFileType.Relative;
                case DependentFilePropertyType.ToAppDataDir:
                    return DependentFileType.ToAppDataDir;
                case DependentFilePropertyType.ToCommonDocDir:
                    return DependentFileType.ToCommonDocDir;
                case DependentFilePropertyType.Absolute:
                default:
                    return DependentFileType.Absolute;
            }
        }

        /// <summary>
        /// Converts from the API DependentFileType to the file DependentFilePropertyType
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        internal static DependentFilePropertyType DFTtoDFPT(DependentFileType p)
        {
            // Any value without its own case maps to Absolute.
            switch (p)
            {
                case DependentFileType.Relative:
                    return DependentFilePropertyType.Relative;
                case DependentFileType.ToAppDataDir:
                    return DependentFilePropertyType.ToAppDataDir;
                case DependentFileType.ToCommonDocDir:
                    return DependentFilePropertyType.ToCommonDocDir;
                case DependentFileType.Absolute:
                default:
                    return DependentFilePropertyType.Absolute;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member


        /// <summary>
        /// The custom-device check comes first, so a channel inside a custom device becomes a
        /// CustomDeviceChannel rather than a plain Channel.
        /// </summary>
        private static BaseNode BaseNodeFixTypeForUnknownType(BaseNode node)
        {
            if (NodeIDUtil.IsCustomDeviceItem(node))
            {
                return BaseNodeFixTypeForCustomDevice(node);
            }
            else if (node.myNode.GetNodeType() == NodeType.Channel)
            {
                return new Channel((ChannelType)node.myNode);
            }
            else if (node.myNode.GetNodeType() == NodeType.Section)
            {
                BaseNode nodeParent = node.GetParent();
                // A missing parent makes the comparison false. Only sections directly under a node
                // with the DataEnginePlugins type GUID become DataEnginePlugin.
                if (nodeParent?.myNode.TypeGUID == "9a388e6a-1eef-4009-a37a-f955cabebecd") //DataEngine GUID
                    return new NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI.DataEnginePlugin(node.myNode);
            }

            // Anything not classified above keeps its plain BaseNode wrapper.
            return node;
        }
        private static BaseNode BaseNodeFixTypeForCustomDevice(BaseNode customDeviceNode)
        {
            BaseNodeType node = customDeviceNode.myNode;

            if (node.GetNodeType() == NodeType.Channel)
            {
                return new CustomDeviceChannel(node);
            }
            else if (node.GetNodeType() == NodeType.Waveform)
            {
                return new CustomDeviceWaveform(node);
            }
            else if (node.GetNodeType() == NodeType.Section)
            {
                PropertyContent p;
                // A section carrying a "CD Status" property is treated as a device itself; any
                // other section becomes a CustomDeviceSection.
                if (node.HasNodeProperty("CD Status", out p))
                {
                    // The parent GUID is the SLSCModules type, so devices placed under SLSC
                    // modules get the SLSC module wrapper.
                    if (node.GetParent()?.TypeGUID == "96319964-d29d-4af0-9c60-b1a785679b5f") //SLSC Modules GUID
                        return new SLSCModuleCustomDevice(node);
                    else
                        return new CustomDevice(node);
                }
                else
                {
                    return new CustomDeviceSection(node);
                }
            }
            // Custom-device nodes that are not channels, waveforms or sections are returned as
            // given.
            return customDeviceNode;
        }
        /// <summary>
        /// Wraps a storage node and then replaces the wrapper with the typed class chosen by
        /// BaseNodeFixType.
        /// </summary>
        public static BaseNode CreateBaseNodeFromSystemStorageNode(BaseNodeType storageNode)
        {
            return BaseNodeFixType(new BaseNode(storageNode));
        }

        internal static BaseNode BaseNodeFixType(BaseNode node)
        {
            // A null node stays null instead of being wrapped.
            if (node == null) return null;


            // A string switch compares exactly, including case. A stored TypeGUID in different
            // casing than the literal here skips its case and falls to the default handling. Each
            // case casts myNode to the storage type its wrapper takes, and a node of another
            // storage type throws InvalidCastException.
            switch (node.TypeGUID)
            {

                case "03D3B791-1485-13A6-56D2B019287A4256": return new Alarm((SectionType)node.myNode);
                case "e203af68-4b16-4bae-a211-7502c28a5642": return new Alarming((SectionType)node.myNode);
                case "76AFF34A-9374-FCEB-1E7E-EE1084A48EF5": return new AlarmFolder((SectionType)node.myNode);
                case "03D3B782-1485-13A6-56F58B35B6CBA484": return new Alarms((SectionType)node.myNode);
                case "2c11e122-dad9-44da-989c-a66ff203fa31": return new Alias((AliasType)node.myNode);
                case "A579F6FF-5680-1F22-249C-2C499E16CDB8": return new AliasFolder((SectionType)node.myNode);
                case "e11f4519-09e6-4fb0-99df-2967c4313d67": return new Aliases((SectionType)node.myNode);
                case "de4ea21d-9657-4d26-a095-968d679708d4": return new AutomaticFrameProcessing((SectionType)node.myNode);
                case "6c5bb91f-0da7-407d-aefc-acbe49c768df": return new CAN((SectionType)node.myNode);
                case "543fcb66-7911-46e5-99a7-27a95ed20e3e": return new Channel((ChannelType)node.myNode);  
                case "edb33965-aa12-444e-bb56-6a77fd10ea66": return new Channel((ChannelType)node.myNode);  
                case "296f122b-db8d-4bc2-841c-2b8fb00ccc50": return new CANInterfaceChannels((SectionType)node.myNode);
                case "20154c00-b0bb-4d7f-a1ff-96daa98ee0e4": return new Channel((ChannelType)node.myNode);  
                case "4b53afb6-189b-4e34-b907-e664498b0d21": return new Channel((ChannelType)node.myNode);  
                case "55694e2e-1c71-44fb-98d7-946c8b016e27": return new Channel((ChannelType)node.myNode);  
                case "8f49233a-ceff-4972-99ae-c3161c8b9973": return new Channel((ChannelType)node.myNode);  
                case "dad76805-fbe2-4757-a14f-a4c5748ef967": return new SleepMode((ChannelType)node.myNode);  
                case "30b85b3e-8f68-4907-95c0-49a6b02132d7": return new Channel((ChannelType)node.myNode); 
                case "389a82a6-36c1-4557-a906-147449b05d6a": return new CANPort((SectionType)node.myNode);
                // The "-DISABLED" form of a port's type GUID gets the same wrapper as the enabled
                // form.
                case "389a82a6-36c1-4557-a906-147449b05d6a-DISABLED": return new CANPort((SectionType)node.myNode);
                case "7267cf6a-f50d-4c19-924c-95c950196b09": return new CRC((SectionType)node.myNode);
                case "03D3B772-1485-13A6-56D8DB23F9C234C2": return new CalculatedChannel((ChannelType)node.myNode);
                case "03D3B714-1485-13A6-56031C5F1CCB78A9": return new CalculatedChannels((SectionType)node.myNode);
                case "E5659EEC-4CDF-498C-BB01-7AB8AE1210E0": return new CalculatedChannelFolder((SectionType)node.myNode);
                case "78c1304c-b691-4751-853c-67994ac9a904": return new CallProcedure((SectionType)node.myNode);
                case "03D3BACD-1485-13A6-56E99D97B7543BAF": return new Chassis((SectionType)node.myNode);
                case "f32eebe6-061f-487b-8d23-946e7a7024d0": return new Condition((SectionType)node.myNode);
                case "df104db4-426a-4322-904d-1a35d941676a": return new Counter((SectionType)node.myNode);
                case "03D3BB79-1485-13A6-5605EB7AFD7405AC": return new CustomDevices((SectionType)node.myNode);
                case "0567caea-3ae2-4e37-9b27-80fef664cbd7": return new Cyclic((SectionType)node.myNode);
                case "07f78613-2037-48cb-8d3b-b40bf9f2039d": return new CyclicEvent((SectionType)node.myNode);
                case "77550612-1485-13A6-56570AB5032158E9": return new DAQ((SectionType)node.myNode);
                case "775506CE-1485-13A6-56A13E7139081FC2": return new DAQAnalogInput((ChannelType)node.myNode);
                case "77550680-1485-13A6-56222BCBF3D67F67": return new DAQAnalogInputs((SectionType)node.myNode);
                case "775506DD-1485-13A6-569AA9AEB5FBC117": return new DAQAnalogOutput((ChannelType)node.myNode);
                case "7755068F-1485-13A6-56B6F9724C6B7E7F": return new DAQAnalogOutputs((SectionType)node.myNode);
                case "7755070C-1485-13A6-56E9A76A19C3486D": return new DAQCounter((ChannelType)node.myNode);
                // Counter inputs and outputs are built through FromNode rather than a constructor.
                case "cb007fea-be21-4d5d-955c-7b79ed787936": return DAQCounterInput.FromNode((SectionType)node.myNode);
                case "752db777-ef6c-46ec-bfb0-124f3214f4d1": return DAQCounterOutput.FromNode((SectionType)node.myNode);
                case "775506BE-1485-13A6-56F5A61BC0B6E309": return new DAQCounters((SectionType)node.myNode);
                case "7755071C-1485-13A6-563FB4C0B9899C30": return new DAQDIOPort((SectionType)node.myNode);
                case "77550632-1485-13A6-562E22989AF1271F": return new DAQDevice((SectionType)node.myNode);  
                case "aa405e11-379f-4d47-be4b-73ffc64d0cc5": return new DAQDevice((SectionType)node.myNode);  
                case "775506ED-1485-13A6-56B51E84EB822783": return new DAQDigitalInput((ChannelType)node.myNode);
                case "7755069F-1485-13A6-5611FCCCE7E29CCD": return new DAQDigitalInputs((SectionType)node.myNode);
                case "775506FD-1485-13A6-56399B676D4C3FBE": return new DAQDigitalOutput((ChannelType)node.myNode);
                case "775506AF-1485-13A6-56FF70AF05590A56": return new DAQDigitalOutputs((SectionType)node.myNode);
                case "7755074B-1485-13A6-566C0AE4675FBA4A": return new DAQInternalChannel((ChannelType)node.myNode);
                case "7755073B-1485-13A6-56E9DD589E79E46B": return new DAQInternalChannels((SectionType)node.myNode);
                case "7965545b-a94b-4683-aaff-56f96b858c49": return new DataFileError((ChannelType)node.myNode);
                case "19e0cb30-e42c-11de-8a39-0800200c9a66": return new DataFileReplay((SectionType)node.myNode);
                case "24e92ec7-adb8-470b-91b3-15f8be6f596a": return new DataFileStatus((ChannelType)node.myNode);
                case "4ce9d3a0-e42c-11de-8a39-0800200c9a66": return new DataLoggingFile((SectionType)node.myNode);
                case "09e18aa0-e038-11de-8a39-0800200c9a66": return new DataReplay((SectionType)node.myNode);
                case "d56f3ac1-7b2c-422c-9d11-fd9cc7abf2a5": return new DataSharing((SectionType)node.myNode);
                case "8288dbb9-8c87-4fda-9c66-acec90c46c03": return new DataSharingNetwork((SectionType)node.myNode);
                case "324b18e1-6d08-49a2-8541-607bc6c74f0b": return new Database((SectionType)node.myNode);
                case "6dde8411-8c68-408b-8558-d18c0909c789": return new Dwell((SectionType)node.myNode);
                case "b7c9fefb-a53e-4671-832e-1a04393a28a7": return new DynamicSignal((ChannelType)node.myNode);
                case "536ad7a0-4f35-4c08-94b5-c651b94b0eee": return new End((SectionType)node.myNode);
                case "dd4eaad3-0383-4505-ab6d-8316d212ad71": return new EventTriggered((SectionType)node.myNode);
                case "03D3BA9F-1485-13A6-56E3D5196780015F": return new Execution((SectionType)node.myNode);
                case "03D3B966-1485-13A6-569CFF8A449BF90A": return new ExecutionOrder((SectionType)node.myNode);
                case "a48694e4-1904-4215-b4b8-a6c6f5e4d7ac": return new ExitSubroutine((SectionType)node.myNode);
                case "03D3B659-1485-13A6-5652D8A07328ECB7": return new FPGA((SectionType)node.myNode);
                case "9BA9AC6A-C24D-11DD-A337-735B56D89593": return new FPGAAICategory((SectionType)node.myNode);
                case "96FA05EE-C305-11DD-9069-355555D89593": return new FPGAAOCategory((SectionType)node.myNode);
                case "5F92BE66-C305-11DD-B8A3-E45255D89593": return new FPGAAnalogInput((ChannelType)node.myNode);
                case "9A756434-C305-11DD-8CF1-675555D89593": return new FPGAAnalogOutput((ChannelType)node.myNode);
                case "D0B8D62E-C24D-11DD-8CA4-D35E56D89593": return new FPGACategory((SectionType)node.myNode);
                case "393CE610-C305-11DD-A3C4-FB4F55D89593": return new FPGAChannel((ChannelType)node.myNode);
                case "CC38BA0C-C305-11DD-AD8B-F15655D89593": return new FPGADICategory((SectionType)node.myNode);
                case "DBCCD3D6-C305-11DD-B13D-775755D89593": return new FPGADOCategory((SectionType)node.myNode);
                case "03D3B688-1485-13A6-564AFA03A5E17FD3": return new FPGADevice((SectionType)node.myNode);
                case "CFB42AC2-C305-11DD-A2CF-045755D89593": return new FPGADigitalInput((ChannelType)node.myNode);
                case "DF397312-C305-11DD-9AEF-AD5755D89593": return new FPGADigitalOutput((ChannelType)node.myNode);
                case "E7A92E98-C305-11DD-AFB9-F45755D89593": return new FPGAPWMInCategory((SectionType)node.myNode);
                case "EB58352A-C305-11DD-B8C7-165855D89593": return new FPGAPWMInput((ChannelType)node.myNode);
                case "FB932F94-C305-11DD-BEE2-D05855D89593": return new FPGAPWMOutCategory((SectionType)node.myNode);
                case "FFB4F0E4-C305-11DD-96D3-EA5855D89593": return new FPGAPWMOutput((ChannelType)node.myNode);
                case "e33fae90-03f1-4f76-b2f1-6eb8fcac2676": return new FlexRay((SectionType)node.myNode);
                case "9906d90f-4bad-4f15-9be9-0e958ece21ac": return new Channel((ChannelType)node.myNode);
                case "e021c45f-2e69-437b-8f65-f3fc7d9c8854": return new Channel((ChannelType)node.myNode);
                case "7fab7c04-4fe9-46f1-b846-11e6de57cc04": return new Channel((ChannelType)node.myNode);
                case "8c312ebb-1711-43ec-bd19-66a3dbd65a42": return new Channel((ChannelType)node.myNode);
                case "ada856ac-9399-4ecc-937b-fb0778cc824c": return new Channel((ChannelType)node.myNode);
                case "b9950747-1646-48b3-bb81-bc4eba7268c7": return new FlexRayInterfaceChannels((SectionType)node.myNode);
                case "8ff0ea65-e963-409a-9fcb-fc430fb6a082": return new Channel((ChannelType)node.myNode);
                case "cb3186e0-f1cb-4d9e-8bcf-ee60b36fc589": return new Channel((ChannelType)node.myNode);
                case "2cc91995-c247-480b-a96d-47b20600b52a": return new FlexRayPort((SectionType)node.myNode);
                // The "-DISABLED" form gets the same FlexRayPort wrapper.
                case "2cc91995-c247-480b-a96d-47b20600b52a-DISABLED": return new FlexRayPort((SectionType)node.myNode);
                case "b1737caf-8616-43a8-a3b8-312e463bcbdc": return new FrameFaulting((SectionType)node.myNode);
                case "d7ac6099-8a25-40b4-832e-fff1be79d6c8": return new FrameID((ChannelType)node.myNode);
                case "a5d35785-178b-4458-a99d-9cddf0d92894": return new FrameInformation((SectionType)node.myNode);
                case "03D3B80E-1485-13A6-56528B60DC00DC89": return new Generator((SectionType)node.myNode);
                case "b485fef3-012c-4c9e-acdb-c204000d11e5": return new GotoLabel((SectionType)node.myNode);
                case "775504AB-1485-13A6-560018C1F4E3EEE1": return new Hardware((SectionType)node.myNode);
                case "0ac15bb8-b436-4a40-a28b-ffdadc8f9663": return new Incoming((SectionType)node.myNode);
                case "03D3B985-1485-13A6-56FC3200A1C00087": return new Inport((ChannelType)node.myNode);
                case "03D3B9E3-1485-13A6-56035B19B2245EB3": return new Inports((SectionType)node.myNode);
                case "03D3BCF0-1485-13A6-562A4C7DA188FF7F": return new InputOverflowChannel((ChannelType)node.myNode);
                case "c9c30728-42cb-4dc3-b054-b80e7a54e833": return new LIN((SectionType)node.myNode);
                case "8ae54d06-3889-42f5-b18a-dda9423ef3aa": return new Channel((ChannelType)node.myNode);
                case "e7bd2da5-30c0-47c1-bf76-162ccca94ffb": return new Channel((ChannelType)node.myNode);
                case "b4fad60a-81ef-48ca-883b-10ea28af808c": return new Channel((ChannelType)node.myNode);
                case "69c42280-26e7-445f-8d7d-3dd61c59375d": return new Section((SectionType)node.myNode);
                case "bd81e922-e8bf-4c8c-a294-21db2cd90414": return new Channel((ChannelType)node.myNode);
                case "269e2fe4-b9d4-4ef4-beae-4ada4681fe6f": return new Channel((ChannelType)node.myNode);
                case "cdfa49ec-56ec-4c8a-bccb-25529d40dede": return new Channel((ChannelType)node.myNode);
                case "8bed7346-b5c4-43f5-bb6e-3cb3fb677282": return new Channel((ChannelType)node.myNode);
                case "4758c993-5ec4-418c-af79-3c1c2702c88c": return new Channel((ChannelType)node.myNode);
                case "1025eb9f-774b-453a-841d-22eb3e5f55b9": return new Channel((ChannelType)node.myNode);
                case "ffa8e83f-4953-4e4c-ad4a-bfd2581c28d4": return new Channel((ChannelType)node.myNode);
                case "2e183a89-6016-4f90-b470-f06827b093be": return new LINPort((SectionType)node.myNode);
                // The "-DISABLED" form gets the same LINPort wrapper.
                case "2e183a89-6016-4f90-b470-f06827b093be-DISABLED": return new LINPort((SectionType)node.myNode);
                case "a1e6e7b0-e276-4f0a-ba9c-3fa68643b91a": return new LINScheduler((ChannelType)node.myNode);
                case "6f84c50d-cd5e-484f-8221-92e199e1ab83": return new Mode((SectionType)node.myNode);
                case "03D3B9C4-1485-13A6-561FC9BB21813875": return new Model((SectionType)node.myNode);
                case "03D3BABE-1485-13A6-56C34B877844B2C1": return new ModelCommand((ChannelType)node.myNode);
                case "03D3B9A5-1485-13A6-56C6D6209A7E7998": return new ModelParameter((ChannelType)node.myNode);
                case "03D3BB0C-1485-13A6-56E10CEFF755E7D3": return new ModelParameters((SectionType)node.myNode);
                case "03D3B9B4-1485-13A6-568B54858FA75EDA": return new ModelSignal((ChannelType)node.myNode);
                case "03D3BA31-1485-13A6-567CA69E9D2E71D5": return new ModelSignals((SectionType)node.myNode);
                case "03D3BB6A-1485-13A6-5643A7AFDA3A2658": return new ModelStatus((ChannelType)node.myNode);
                case "03D3BAAE-1485-13A6-5606A77AB57A7FC9": return new ModelTime((ChannelType)node.myNode);
                case "03D3B976-1485-13A6-5604255F981010CE": return new Models((SectionType)node.myNode);
                case "9f30a6c5-dd84-4124-96ac-db63c262b580": return new ModeInformation((SectionType)node.myNode);
                case "71fbd310-40df-4a8a-bc2b-4c4a45f75b12": return new ModeReceiveTime((ChannelType)node.myNode);
                case "8c0ce36c-65cd-4bd5-b342-0ea398b184ff": return new ModeTimeDifference((ChannelType)node.myNode);
                case "4add4ba9-262a-4168-9e2d-66ae564cbb52": return new Multiplexer((ChannelType)node.myNode);
                case "d075fd3c-26e0-441d-9251-d2f3a94279ee": return new Outgoing((SectionType)node.myNode);
                case "03D3B995-1485-13A6-56ABA0860ADF91DF": return new Outport((ChannelType)node.myNode);
                case "03D3B9F3-1485-13A6-5698C14838D6AA3C": return new Outports((SectionType)node.myNode);
                case "03D3BCE1-1485-13A6-564AFE146E39BFDE": return new OutputUnderflowChannel((ChannelType)node.myNode);
                case "03D3B7C0-1485-13A6-5652B22D1EEB1FA1": return new Procedure((SectionType)node.myNode);
                case "03D3B7B1-1485-13A6-56649C7783203F22": return new Procedures((SectionType)node.myNode);
                case "28071eb0-e11d-11de-8a39-0800200c9a66": return new RawDataBasedChannel((ChannelType)node.myNode);
                case "7d79db30-e05a-11de-8a39-0800200c9a66": return new RawDataBasedFrame((SectionType)node.myNode);
                case "d7b01d6e-e7de-4310-ac7b-1a2edc386fb7": return new RawFrameDataLogging((SectionType)node.myNode);
                case "5360e34e-8139-4412-a52c-3ae6de6b4e75": return new ReceiveTime((ChannelType)node.myNode);
                case "f1f7d89c-4dfe-4e48-977d-5e7b4eb6a333": return new ReflectiveMemory((SectionType)node.myNode);
                case "3695afe4-0e75-4b15-9979-d06124f55f6d": return new ReflectiveMemoryDataChannel((ChannelType)node.myNode);
                case "426cfe1b-4832-4281-87cb-ef49433cf524": return new ReflectiveMemoryDataChannels((SectionType)node.myNode);
                case "ecd2325f-eb2b-4bdd-a30d-13a458e23a57": return new ReflectiveMemoryFolder((SectionType)node.myNode);
                case "e53d28bd-78a0-484b-b4bd-4fa0de6257d4": return new ReflectiveMemoryInformationChannels((SectionType)node.myNode);
                case "5e0eef22-cd03-48ac-8e67-397cd5bfd951": return new ReflectiveMemoryNetwork((SectionType)node.myNode);
                case "d565465e-eb34-4b12-a12a-9de1c28c2346": return new ReflectiveMemoryRingReadLateCount((ChannelType)node.myNode);
                case "f3e15c20-3f58-4397-969b-1b7d9ae58a7f": return new ReflectiveMemoryWriteLateCount((ChannelType)node.myNode);
                case "03D3BA22-1485-13A6-56BD17DA950CCD00": return new Root((RootType)node.myNode);
                case "848aac287b8d474fac7ca31662b821d022222": return new SCXI1100((SectionType)node.myNode);
                case "77550806-1485-13A6-56E32CFD48C28D93": return new SCXI1102((SectionType)node.myNode);
                case "77550826-1485-13A6-56883AF18ED1D0D4": return new SCXI1102B((SectionType)node.myNode);
                case "77550816-1485-13A6-56886C3A47887C2F": return new SCXI1102C((SectionType)node.myNode);
                case "77550835-1485-13A6-56A66E4E36E572F7": return new SCXI1104((SectionType)node.myNode);
                case "77550845-1485-13A6-567A592BFB0EA6CF": return new SCXI1104C((SectionType)node.myNode);
                case "77550854-1485-13A6-56F66852D02BE54D": return new SCXI1112((SectionType)node.myNode);
                case "77550864-1485-13A6-564ABD0025FA5409": return new SCXI1120((SectionType)node.myNode);
                case "77550874-1485-13A6-564725CFBD9CE981": return new SCXI1120D((SectionType)node.myNode);
                case "77550883-1485-13A6-56CE4951E6DA4B0C": return new SCXI1121((SectionType)node.myNode);
                case "77550893-1485-13A6-56CCA107FFFE7E29": return new SCXI1122((SectionType)node.myNode);
                case "7755093F-1485-13A6-5629370001403A5F": return new SCXI1124((SectionType)node.myNode);
                case "775508A3-1485-13A6-56D14871AF6A242B": return new SCXI1125((SectionType)node.myNode);
                case "775508B2-1485-13A6-5676DD7AF50519DD": return new SCXI1126((SectionType)node.myNode);
                case "7755098D-1485-13A6-56724158DDF55459": return new SCXI1127((SectionType)node.myNode);
                case "7755099D-1485-13A6-56E92C19323ECF5E": return new SCXI1128((SectionType)node.myNode);
                case "775508C2-1485-13A6-565198E61EC22E55": return new SCXI1140((SectionType)node.myNode);
                case "775508D1-1485-13A6-56CE6029AACED48A": return new SCXI1141((SectionType)node.myNode);
                case "775508E1-1485-13A6-560392BA5179D58F": return new SCXI1142((SectionType)node.myNode);
                case "775508F1-1485-13A6-56EDB81A086063F1": return new SCXI1143((SectionType)node.myNode);
                case "775509BC-1485-13A6-5638BE57FB70F317": return new SCXI1160((SectionType)node.myNode);
                case "775509CB-1485-13A6-56A12D8D476F339E": return new SCXI1161((SectionType)node.myNode);
                case "7755095E-1485-13A6-565F11AF0204A938": return new SCXI1162((SectionType)node.myNode);
                case "7755096E-1485-13A6-562A04146EFAB4F4": return new SCXI1162HV((SectionType)node.myNode);
                case "7755097D-1485-13A6-567CBE27CF343746": return new SCXI1163((SectionType)node.myNode);
                case "775509DB-1485-13A6-5648614F249D1445": return new SCXI1163R((SectionType)node.myNode);
                case "775509EB-1485-13A6-56C2231C6A5412A8": return new SCXI1190((SectionType)node.myNode);
                case "775509FA-1485-13A6-56978E2F1C0AFC30": return new SCXI1191((SectionType)node.myNode);
                case "77550A0A-1485-13A6-56569AF94D25A4BC": return new SCXI1192((SectionType)node.myNode);
                case "77550900-1485-13A6-56D7C2ED807979A3": return new SCXI1520((SectionType)node.myNode);
                case "77550910-1485-13A6-56709E324CCA0AAB": return new SCXI1530((SectionType)node.myNode);
                case "77550920-1485-13A6-56C67856834B2103": return new SCXI1531((SectionType)node.myNode);
                case "7755092F-1485-13A6-56961FCEBFD220B7": return new SCXI1540((SectionType)node.myNode);
                case "7755094E-1485-13A6-56A477DCB9023A3D": return new SCXI1581((SectionType)node.myNode);
                case "77550660-1485-13A6-566B70FDAD16361F": return new SCXIChassis((SectionType)node.myNode);
                case "03D3BB89-1485-13A6-56005DE6430FF8B7": return new Section((SectionType)node.myNode);
                case "9befd21d-52c4-436d-80e3-13ccac078e82": return new SetMultipleVariables((SectionType)node.myNode);
                case "e41ddd95-eff3-4578-b5b7-4ad8fcaf6b9a": return new SetVariable((SectionType)node.myNode);
                case "d5626480-e059-11de-8a39-0800200c9a66": return new SignalBasedFrame((SectionType)node.myNode);
                case "7219d3d0-e11d-11de-8a39-0800200c9a66": return new SignalBasedSignal((ChannelType)node.myNode);
                case "03D3B937-1485-13A6-5600F2871E269F9A": return new SimulationModels((SectionType)node.myNode);
                case "ec9c2e4a-fddb-4f5e-9461-b209f4ab6714": return new SinglePoint((SectionType)node.myNode);
                case "e919087b-ccdd-4057-8bb5-89e33b274e77": return new SkipCyclicFrames((ChannelType)node.myNode);
                case "bf42aa37-47b2-49ee-8ff9-67cba746e83a": return new Sporadic((SectionType)node.myNode);
                case "03D3B7FF-1485-13A6-56B2328F9511AC8B": return new Stimulus((SectionType)node.myNode);
                case "03D3B83D-1485-13A6-567FA3A221DFFB5E": return new StimulusChannel((ChannelType)node.myNode);
                case "03D3B762-1485-13A6-56F0D6D728909E23": return new SystemChannel((ChannelType)node.myNode);
                case "03D3B753-1485-13A6-56B10ED0820CF410": return new SystemChannels((SectionType)node.myNode);
                case "773b9311-3758-47fa-842f-b1c1960dabd0": return new SystemInitialization((SectionType)node.myNode);
                case "5691ea13-4544-497e-9bda-cf69dc707663": return new SystemMappings((SectionType)node.myNode);
                case "775504BB-1485-13A6-56755DBF2C326980": return new Target((TargetType)node.myNode);
                case "eb379619-68d7-4d81-be90-c0bc511cdc10": return new Targets((TargetSectionsType)node.myNode);
                case "14be042c-ac77-4e2a-a7b5-1acf515f0739": return new TimeDifference((ChannelType)node.myNode);
                case "03D3BAED-1485-13A6-56E20B50F6E06D94": return new TimingAndSync((SectionType)node.myNode);
                case "923d7d31-6f14-435d-92d9-dcec8fd2befc": return new TransmitTime((ChannelType)node.myNode);
                case "ae9b58c1-7396-44d2-8bb1-fab501da0c92": return new Unconditional((SectionType)node.myNode);
                case "03D3B6C6-1485-13A6-56609EA3AE19E356": return new UserChannel((ChannelType)node.myNode);
                case "03D3B6B7-1485-13A6-567BE1E1E0DF999A": return new UserChannels((SectionType)node.myNode);
                case "7f9b2ef4-f3fc-4448-975a7018fe511e0d": return new UserChannelsFolder((SectionType)node.myNode);
                case "6b693e6d-67b1-40b8-8108-4a4cc3147721": return new XNET((SectionType)node.myNode);
                case "def5630b-577f-4ae9-9682-5f8ee445ee21": return new XNETDatabases((SectionType)node.myNode);
                case "6AFAD3D5-0196-4929-A0EF-9EF347CB6B92": return new DAQTaskAI((SectionType)node.myNode);
                case "1D6B8779-A957-42D1-B074-82153DB7FF44": return new DAQTasks((SectionType)node.myNode);
                case "4975420A-F6A2-47A2-B933-7908221F7514": return new DAQLogging((SectionType)node.myNode);
                case "DD3E90AD-D9D1-4205-B8B6-0144322D1E58": return new DAQTriggers((SectionType)node.myNode);
                case "D090B597-61C5-4601-B91C-BAA40682E78D": return new DAQTaskCommand((ChannelType)node.myNode);
                case "502D5299-2C3D-492F-B911-AC0E402A710E": return new DAQTaskCommand((ChannelType)node.myNode);
                case "8AC37631-C79D-4EE8-9A2B-C030163FF173": return new DAQTaskCommand((ChannelType)node.myNode);
                case "E4B35423-DDA3-4EBE-9B68-048E004A19BA": return new DAQTaskCommand((ChannelType)node.myNode);
                case "9FFF885C-9C80-4194-B958-793A029D1138": return new DAQTaskCommand((ChannelType)node.myNode);
                case "5C66C5ED-AAF0-446D-B23E-317FB174858C": return new DAQAnalogInputs((SectionType)node.myNode);
                case "E0B9F5F5-17A2-46AF-8A60-D4B1A03C728E": return new DAQWaveformAnalogInput((WaveformType)node.myNode);
                case "032c8aec-ce5b-6d40-06c5-5703bbc7ccee": return new Scales((SectionType)node.myNode); 
                case "efc327ee-9f55-5043-0433-babd68e52172": return new PolynomialScale((SectionType)node.myNode);
                case "cd329ab1-5480-6550-968d-1c9a5df7106c": return new ThermocoupleScale((SectionType)node.myNode);
                case "2e37de6d-be56-3367-4bd8-c77a6ea39ffa": return new LookupTable((SectionType)node.myNode);
                case "2f0ec22d-5895-4a84-b694-3997f603f4e9": return new RealTimeSequenceCommand((SectionType)node.myNode);
                case "A57BCA23-5B39-4f1b-B2F9-4444E13891F3": return new ScaleFolder((SectionType)node.myNode);  
                case "8e7cc8ad-0a9f-4b63-b5f0-59c025358253": return new TimeStepDuration((ChannelType)node.myNode);
                case "40511b8a-3ecf-412f-82a2-f2f8e8ce6c48": return new PendingFrames((ChannelType)node.myNode);
                case "C988A160-0211-11E2-8F86-F85C6188709B":
                case "D0E0AD4A-0211-11E2-9E7C-F95C6188709B": return new Channel((ChannelType)node.myNode);
                case "cbfdde93-6581-4b7c-83b8-e88484f25b2e":
                // A node that is already a ModelDefaultGroup is returned as it is instead of being
                // wrapped again.
                case "03D3B9D3-1485-13A6-56351D6DFA577AE9": return node as ModelDefaultGroup ?? new ModelDefaultGroup((SectionType)node.myNode);
                case "7a8b0fda-5a4b-4ce7-988b-4b652e30d655": return new FinishedFiles((ChannelType)node.myNode);
                case "3ea8ee87-daf4-4abc-a6e6-9c54a9452824": return new SLSC((SectionType)node.myNode);
                case "2d230194-1f79-4241-ad00-e5b0a0d634cb": return new SLSCChassis((SectionType)node.myNode);
                case "96319964-d29d-4af0-9c60-b1a785679b5f": return new SLSCModules((SectionType)node.myNode);
                case "96faf7a1-7cab-4db2-971e-68b73536c883": return new SLSCChassisChannelSection(node.myNode);
                case "fa98037a-a524-4a77-b7d2-13997631fa25": return new SLSCChassisChannels((SectionType)node.myNode);
                case "92ef77b2-7367-42f8-a914-3eb37c710e2e": return new SLSCChassisChannel(node.myNode);
                case "837825EF-DE97-4EE9-93A2-1B2F3E0E5C86": return new AlarmStatus(node.myNode);
                case "2f77c311-35a5-4a8b-9bac-f64e5cd050bc": return new NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI.DataEngineTargets((SectionType)node.myNode);
                case "1437c744-7286-401a-9ab4-d277f13bccc7": return new NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI.DataEngineTarget((SectionType)node.myNode);
                case "9a388e6a-1eef-4009-a37a-f955cabebecd": return new NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI.DataEnginePlugins((SectionType)node.myNode);
                case "486f4f0d-bdb5-4755-84fd-15afda992f41": return new Channel((ChannelType)node.myNode);  
                case "81dafc7b-0ceb-4d63-9831-7f6fe6c9d16f": return new NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI.DataEnginePluginInputs((SectionType)node.myNode);
                case "fa584d25-76b4-4a90-ae68-d32ddb09cce1": return new NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI.DataEnginePluginOutputs((SectionType)node.myNode);
                // Type GUIDs not listed here are classified by custom-device membership and
                // storage node type instead.
                default: return BaseNodeFixTypeForUnknownType(node);
            }
        }

#pragma warning restore CS1591
    }
}
