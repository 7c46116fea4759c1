using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using NationalInstruments.VeriStand.ClientAPI;
using NationalInstruments.VeriStand.DataTypes;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.SystemDefinitionAPI.ChannelSupport;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Root is the root of the SystemDefinition API tree. This node is named "Root" and represents the namespace of your project. Many of the other API nodes are children of the Root node.
    /// </summary>
    [CLSCompliant(true)]
    public class Root: BaseNode
    {
        /// <summary>
        /// Deletes the channel mappings of the specified destinations.
        /// </summary>
        /// <param name="channelPathDestinations">Destinations to have their mappings removed.</param>
        public void DeleteChannelMappings(string[] channelPathDestinations)
        {
            // A null myNode makes this a silent no-op. Destinations that are not found, or that
            // are neither channels nor aliases, are skipped without error. A null array throws on
            // the foreach.
            if(myNode != null)
            {
                foreach(string destination in channelPathDestinations)
                {
                    BaseNodeType node = null;
                    // The path string is split into segments, and the lookup starts at this root's
                    // node. AddChannelMappings uses the static BaseNodeType.FindNode instead.
                    if(myNode.FindNode(StringArrayToNodePathUtils.NodePathToStringArray(destination), out node) && node != null)
                    {
                        // Only channels and aliases carry a data source to remove.
                        if(node is ChannelType || node is AliasType)
                        {
                            ChannelUtilities.RemoveDataSource(node);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Attempts to add channel mappings for the channels with the specified paths as source and destination pairs.
        /// </summary>
        /// <param name="channelPathSources">Sources to be set.</param>
        /// <param name="channelPathDestinations">Destinations to have their data source set.</param>
        /// <returns>TRUE on success, FALSE on error.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")] public bool AddChannelMappings(string[] channelPathSources, string[] channelPathDestinations)
        {
            // Kept for callers that only need a bool. The error details are discarded here.
            Error error;
            AddChannelMappings(channelPathSources, channelPathDestinations, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Attempts to add channel mappings for the channels with the specified paths as source and destination pairs.
        /// </summary>
        /// <param name="channelPathSources">Sources to be set.</param>
        /// <param name="channelPathDestinations">Destinations to have their data source set.</param>
        /// <param name="error">An output parameter which on error has information about the error.</param>
        /// <returns>TRUE on success, FALSE on error.</returns>
        public bool AddChannelMappings(string[] channelPathSources, string[] channelPathDestinations, out Error error)
        {
            if(myNode != null)
            {
                //size of the source and destination arrays must be the same
                if (channelPathDestinations.Length != channelPathSources.Length)
                {
                    // Checked before any mapping is set, so a length mismatch changes nothing.
                    error = new Error(ErrorCode.InvalidSystemDefinitionParameter, "The size of the source and destination arrays do not match.");
                    return false;
                }
                //iterate through arrays, setting each source for each destination in order
                for(int i = 0; i < channelPathSources.Length; i++)
                {
                    // Pairs are applied in order, and the first missing node or failing set
                    // returns at once. Earlier pairs stay mapped and later ones are not attempted.
                    // For example, with three pairs and the second source missing, only the first
                    // is mapped.
                    BaseNodeType srcNode;
                    if (!BaseNodeType.FindNode(StringArrayToNodePathUtils.NodePathToStringArray(channelPathSources[i]), out srcNode))
                    {
                        error = new Error(ErrorCode.InvalidSystemDefinitionParameter, "Could not find source node: " + channelPathSources[i]);
                        return false;
                    }
                    BaseNodeType dstNode;
                    if (!BaseNodeType.FindNode(StringArrayToNodePathUtils.NodePathToStringArray(channelPathDestinations[i]), out dstNode))
                    {
                        error = new Error(ErrorCode.InvalidSystemDefinitionParameter, "Could not find destination node: " + channelPathDestinations[i]);
                        return false;
                    }

                    // Only VeriStandException is turned into an Error. Any other exception escapes
                    // to the caller.
                    try
                    {
                        ChannelUtilities.SetDataSource(dstNode, srcNode);
                    }
                    catch(VeriStandException ex)
                    {
                        error = new Error(ex);
                        return false;
                    }
                }

                error = Error.NoError;
                return true;
            }
            // Reached only when myNode is null. Nothing was looked up or changed.
            error = new Error(ErrorCode.InvalidSystemDefinitionParameter, "Current node cannot be null.");
            return false;
        }

        /// <summary>
        /// Gets all of the mappings defined in this node.
        /// </summary>
        /// <param name="channelPathSources">An output parameter containing the paths of the sources in this node's mappings.</param>
        /// <param name="channelPathDestinations">An output parameter containing the paths of the destinations in this node's mappings.</param>
        public void GetChannelMappings(out string[] channelPathSources, out string[] channelPathDestinations)
        {
            // Outputs start as empty arrays, so callers never get null, even when myNode is null.
            channelPathSources = new string[0];
            channelPathDestinations = new string[0];

            if (myNode != null)
            {
                // The traversal visits only mappable channels and aliases (see
                // CreateMappableItemFilter). The using block disposes the traversal even if a call
                // inside throws.
                using (TraverseNodes travNodes = new TraverseNodes(TraversalMode.PreOrder, myNode, CreateMappableItemFilter()))
                {
                    List<string> srcStrings = new List<string>();
                    List<string> dstStrings = new List<string>();
                    while (travNodes.Next())
                    {
                        BaseNodeType node = travNodes.Current();
                        bool isSet;
                        BaseNodeType mappedNode = ChannelUtilities.GetDataSource(node, out isSet);
                        // Only nodes with a mapping set are listed. A set mapping whose source
                        // node is null still adds an empty string, so index i in both arrays
                        // always describes the same mapping.
                        if (isSet)
                        {
                            srcStrings.Add(mappedNode != null ? mappedNode.NodePath : String.Empty);
                            dstStrings.Add(node.NodePath);
                        }
                    }
                    // Both lists grow together, so the two arrays have equal length.
                    channelPathDestinations = dstStrings.ToArray();
                    channelPathSources = srcStrings.ToArray();
                }
            }
        }

        /// <summary>
        /// Removes all channel mappings defined in this node.
        /// </summary>
        public void ClearChannelMappings()
        {
            if (myNode != null)
            {
                using (TraverseNodes travNodes = new TraverseNodes(TraversalMode.PreOrder, myNode, CreateMappableItemFilter()))
                {
                    while (travNodes.Next())
                    {
                        BaseNodeType node = travNodes.Current();
                        // Called for every node the filter passes, including nodes with no mapping
                        // set.
                        ChannelUtilities.RemoveDataSource(node);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the inner <code>Targets</code> node
        /// </summary>
        public Targets GetTargets()
        {
            // Each call returns a new Targets wrapper built by the _Targets getter, so two calls
            // give distinct objects.
            return _Targets;
        }

        /// <summary>
        /// Refreshes the node dependencies in this system definition.
        /// </summary>
        /// <returns>An error report with information about any problems that occurred.</returns>
        public Error RefreshNodeDependencies()
        {
            // Every exception, including a failed cast of myNode to RootType, is returned as an
            // Error. Nothing is thrown from here.
            try
            {
                ((RootType)myNode).RefreshNodeDependencies();
            }
            catch (Exception ex)
            {
                return new Error(ex);
            }
            return Error.NoError;
        }

        /// <summary>
        /// A node passes when either filter accepts it. The alias filter is built on the same
        /// channel filter instance.
        /// </summary>
        private static ITraverseNodeFilter CreateMappableItemFilter()
        {
            //look at only channels or alias that are depended on
            TravNdMatchChannelFilter matchChanFilter = new TravNdMatchChannelFilter(TravNdMatchChannelFilter.ChannelFilterType.Mapping);
            TravNdAliasDependentFilter aliasFilter = new TravNdAliasDependentFilter(matchChanFilter);
            return new TravNdCompoundFilter(new ITraverseNodeFilter[] { matchChanFilter, aliasFilter }, TravNdCompoundFilter.CompoundEvaluation.OR);
        }

        #region Contructors
        /// <summary>
        /// Wraps an existing node without Initialize. The cast throws if the node is not a
        /// RootType.
        /// </summary>
        internal Root(BaseNodeType node)
        {
            this.myNode = (RootType)node;
        }

        internal Root(RootType node)
        {
            this.myNode = node;
        }

        internal Root()
        {
            this.myNode = null;
        }


        internal Root(String Name, String Description, String Creator, String Version, String TargetName, String TargetType)
        {
            // Initialize writes defaults first. The lines below then overwrite Name, Version,
            // Creator and Creation Date with the caller's values.
            myNode = new RootType(Name, "03D3BA22-1485-13A6-56BD17DA950CCD00");
            Initialize();

            this.myNode.SetStringProperty("Name", Name);
            _Version = Version;
            _Creator = Creator;
            // Recomputed here, so the stored date is taken after Initialize's own timestamp. Both
            // use local time through Utilities.DateTimeToDouble.
            _CreationDate = Utilities.DateTimeToDouble(DateTime.Now);
            _Description = Description;
            // An empty TargetName becomes "Controller". A null TargetName throws on Length.
            _Targets = new Targets("Targets", (TargetName.Length == 0 ? "Controller" : TargetName), TargetType);

            // Each section is added with DuplicateOp.ThrowError, so this constructor populates a
            // given node only once.
            AddAliasesSection(new Aliases("Aliases"));
            AddScalesSection(new Scales("Scales"));
            AddSystemMappingsSection(new SystemMappings("System Mappings"));
            AddDataSharingNetwork(new DataSharingNetwork("Data Sharing Network"));
            AddSystemInitialization(new SystemInitialization("System Initialization"));
        }

        ~Root()
        {
            myNode = null;
        }
        #endregion

        #region Initialize

        internal override void Initialize()
        {
            base.Initialize();
            myNode.SetStringProperty("Name", String.Empty);
            myNode.SetStringProperty("Version", "1.0.0.0");
            myNode.SetStringProperty("Creator", String.Empty);
            myNode.SetDoubleProperty("Creation Date", Utilities.DateTimeToDouble(DateTime.Now));
        }
        #endregion

        #region Properties

        #region Version

        /// <summary>
        /// System version number
        /// </summary>
        /// <value>
        /// System version number
        /// </value>
        internal virtual String _Version
        {
            get
            {
                String b;
                this.myNode.GetStringProperty("Version", out b);
                return b;
            }
            set
            {
                this.myNode.SetStringProperty("Version", value);
            }
        }

        /// <summary>
        /// System version number
        /// </summary>
        /// <value>
        /// System version number
        /// </value>
        public virtual String Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
            }
        }
        #endregion

        #region Creator

        /// <summary>
        /// System creator
        /// </summary>
        /// <value>
        /// System creator
        /// </value>
        internal virtual String _Creator
        {
            get
            {
                String b;
                this.myNode.GetStringProperty("Creator", out b);
                return b;
            }
            set
            {
                this.myNode.SetStringProperty("Creator", value);
            }
        }

        /// <summary>
        /// System creator
        /// </summary>
        /// <value>
        /// System creator
        /// </value>
        public virtual String Creator
        {
            get
            {
                return _Creator;
            }
            set
            {
                _Creator = value;
            }
        }
        #endregion

        #region CreationDate

        /// <summary>
        /// System creation date
        /// </summary>
        /// <value>
        /// System creation date
        /// </value>
        internal virtual Double _CreationDate
        {
            get
            {
                double b;
                this.myNode.GetDoubleProperty("Creation Date", out b);
                return b;
            }
            set
            {
                this.myNode.SetDoubleProperty("Creation Date", value);
            }
        }

        /// <summary>
        /// System creation date
        /// </summary>
        /// <value>
        /// System creation date
        /// </value>
        public virtual Double CreationDate
        {
            get
            {
                return _CreationDate;
            }
            set
            {
                _CreationDate = value;
            }
        }
        #endregion

        #region Targets

        // Type: Targets
        // Access: read/write
        // Required: yes
        // Occurrence: 1
        // This is the Targets section, it has a custom accessors to pack and unpack the custom API class
        internal virtual Targets _Targets
        {
            get
            {
                // Builds a new wrapper over the node's TargetSections on every read. Wrapper
                // identity is therefore not stable between reads.
                return new Targets(((RootType)myNode).TargetSections);
            }
            // A null value is passed on as a null target section.
            set
            {

                ((RootType)myNode).SetTargetSection((value == null) ? null : (TargetSectionsType)value.myNode, true);
            }
        }

        #endregion
        #endregion

        #region Child accessors

        // This method returns either the first Aliases
        // section found in this node's children, or null if no
        // Aliases sections are found.
        public Aliases GetAliases()
        {
            //Build a list of all acceptable typeGUIDs
            string[] GUIDlist = new string[] { "e11f4519-09e6-4fb0-99df-2967c4313d67" };
            //Walk child tree in level order
            IEnumerable<BaseNodeType> childNodes = myNode.GetNodeChildren(false, TraversalMode.LevelOrder);
            // Returns the first match in level order, so the shallowest Aliases section wins.
            foreach (BaseNodeType n in childNodes)
            {
                //If this child is contained in the list of acceptable typeGUIDs,
                //then we found the section we were looking for and it can be returned.
                if (GUIDlist.Contains(n.TypeGUID))
                {
                    return (Aliases)Utilities.BaseNodeFixType(new Aliases((SectionType)n));
                }
            }
            return null;
        }

        // This method returns either the first Scales
        // section found in this node's children, or null if no
        // Scales sections are found.
        public Scales GetScales()
        {
            //Build a list of all acceptable typeGUIDs
            string[] GUIDlist = new string[] { "032c8aec-ce5b-6d40-06c5-5703bbc7ccee" };
            //Walk child tree in level order
            IEnumerable<BaseNodeType> childNodes = myNode.GetNodeChildren(false, TraversalMode.LevelOrder);
            foreach (BaseNodeType n in childNodes)
            {
                //If this child is contained in the list of acceptable typeGUIDs,
                //then we found the section we were looking for and it can be returned.
                if (GUIDlist.Contains(n.TypeGUID))
                {
                    return (Scales)Utilities.BaseNodeFixType(new Scales((SectionType)n));
                }
            }
            return null;
        }

        // This method returns either the first System Mappings
        // section found in this node's children, or null if no
        // System Mappings sections are found.
        public SystemMappings GetSystemMappings()
        {
            //Build a list of all acceptable typeGUIDs
            string[] GUIDlist = new string[] { "5691ea13-4544-497e-9bda-cf69dc707663" };
            //Walk child tree in level order
            IEnumerable<BaseNodeType> childNodes = myNode.GetNodeChildren(false, TraversalMode.LevelOrder);
            foreach (BaseNodeType n in childNodes)
            {
                //If this child is contained in the list of acceptable typeGUIDs,
                //then we found the section we were looking for and it can be returned.
                if (GUIDlist.Contains(n.TypeGUID))
                {
                    return (SystemMappings)Utilities.BaseNodeFixType(new SystemMappings((SectionType)n));
                }
            }
            return null;
        }

        // This method returns either the first Data Sharing Network
        // section found in this node's children, or null if no
        // Data Sharing Network sections are found.
        public DataSharingNetwork GetDataSharingNetwork()
        {
            //Build a list of all acceptable typeGUIDs
            string[] GUIDlist = new string[] { "8288dbb9-8c87-4fda-9c66-acec90c46c03" };
            //Walk child tree in level order
            IEnumerable<BaseNodeType> childNodes = myNode.GetNodeChildren(false, TraversalMode.LevelOrder);
            foreach (BaseNodeType n in childNodes)
            {
                //If this child is contained in the list of acceptable typeGUIDs,
                //then we found the section we were looking for and it can be returned.
                if (GUIDlist.Contains(n.TypeGUID))
                {
                    return (DataSharingNetwork)Utilities.BaseNodeFixType(new DataSharingNetwork((SectionType)n));
                }
            }
            return null;
        }

        // This method returns either the first System Initialization
        // section found in this node's children, or null if no
        // System Initialization sections are found.
        public SystemInitialization GetSystemInitialization()
        {
            //Build a list of all acceptable typeGUIDs
            string[] GUIDlist = new string[] { "773b9311-3758-47fa-842f-b1c1960dabd0" };
            //Walk child tree in level order
            IEnumerable<BaseNodeType> childNodes = myNode.GetNodeChildren(false, TraversalMode.LevelOrder);
            foreach (BaseNodeType n in childNodes)
            {
                //If this child is contained in the list of acceptable typeGUIDs,
                //then we found the section we were looking for and it can be returned.
                if (GUIDlist.Contains(n.TypeGUID))
                {
                    return (SystemInitialization)Utilities.BaseNodeFixType(new SystemInitialization((SectionType)n));
                }
            }
            return null;
        }
        #endregion

        #region Add section methods

        /// <summary>
        /// A null argument returns false without touching the tree. A second section of the same
        /// type throws rather than returning false.
        /// </summary>
        internal bool AddAliasesSection(Aliases aliases)
        {
            if (aliases == null)
            {
                return false;
            }

            SectionType[] sectionArray = new SectionType[] { (SectionType)aliases.myNode };
            return ((RootType)myNode).AddMultipleSectionType(ref sectionArray, DuplicateOp.ThrowError);
        }

        /// <summary>
        /// Same rules as AddAliasesSection: null returns false, and a duplicate throws.
        /// </summary>
        internal bool AddScalesSection(Scales scales)
        {
            if (scales == null)
            {
                return false;
            }

            SectionType[] sectionArray = new SectionType[] { (SectionType)scales.myNode };
            return ((RootType)myNode).AddMultipleSectionType(ref sectionArray, DuplicateOp.ThrowError);
        }

        internal bool AddSystemMappingsSection(SystemMappings systemMappings)
        {
            if (systemMappings == null)
            {
                return false;
            }

            SectionType[] sectionArray = new SectionType[] { (SectionType)systemMappings.myNode };
            return ((RootType)myNode).AddMultipleSectionType(ref sectionArray, DuplicateOp.ThrowError);
        }

        internal bool AddDataSharingNetwork(DataSharingNetwork dataSharingNetwork)
        {
            if (dataSharingNetwork == null)
            {
                return false;
            }

            SectionType[] sectionArray = new SectionType[] { (SectionType)dataSharingNetwork.myNode };
            return ((RootType)myNode).AddMultipleSectionType(ref sectionArray, DuplicateOp.ThrowError);
        }

        internal bool AddSystemInitialization(SystemInitialization systemInitialization)
        {
            if (systemInitialization == null)
            {
                return false;
            }

            SectionType[] sectionArray = new SectionType[] { (SectionType)systemInitialization.myNode };
            return ((RootType)myNode).AddMultipleSectionType(ref sectionArray, DuplicateOp.ThrowError);
        }
        #endregion
    }
}
