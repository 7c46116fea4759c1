/*
 * Wraps a system definition section node that sets up replay of a data file on a real-time target.
 * Every setting lives as a named property on that node rather than in fields, so each read goes
 * back to the node. The public constructor does three things in turn: it creates the node, lets
 * Initialize write defaults, then overwrites the file path and TDMS names. It also attaches three
 * child channels: a data file error, a data file status and pending frames. GetDataFileError and
 * GetDataFileStatus find the first two again by scanning the node's direct children for a matching
 * type GUID.
 */
using System;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.Restricted;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents the Data File Replay section of a Real-Time Target.
    /// </summary>
    public class DataFileReplay : Section
    {
        #region Constructors
        
        /// <summary>
        /// Initialize must run right after the node is created and before Path and the TDMS names
        /// are set, because it writes defaults to those same keys and would reset them if called
        /// later.
        /// </summary>
        public DataFileReplay(string Name, string Path, string TDMSGroupName, string TDMSChannelName)
        {
            myNode = new SectionType(Name, "19e0cb30-e42c-11de-8a39-0800200c9a66");
            Initialize();
            // The runtime destination joins Utilities.DataReplayRTPath() with only the file name
            // of Path, so a Path whose file name is run.tdms gets a destination named run.tdms
            // inside that replay folder, whatever its local directory.
            _Path = new DependentFile(Path, String.Empty, false, Utilities.BuildPath(Utilities.DataReplayRTPath(), Utilities.GetFilename(Path)), String.Empty, String.Empty);
            // Each child is named by the localized name looked up from a GUID string; the error
            // and status lookups below search by these same strings.
            AddDataFileError(new DataFileError(Utilities.GetLocalizedNameByGUID("7965545b-a94b-4683-aaff-56f96b858c49")));
            AddDataFileStatus(new DataFileStatus(Utilities.GetLocalizedNameByGUID("24e92ec7-adb8-470b-91b3-15f8be6f596a")));
            AddPendingFrames(new PendingFrames(Utilities.GetLocalizedNameByGUID("40511b8a-3ecf-412f-82a2-f2f8e8ce6c48")));
            // These assignments go through the virtual public properties, so an override of
            // TDMSGroupName or TDMSChannelName in a subclass runs during construction.
            this.TDMSGroupName = TDMSGroupName;
            this.TDMSChannelName = TDMSChannelName;
        }


        #region _Behavior

        internal virtual ReplayBehavior _Behavior
        {
            get
            {
                ushort val;
                // The enum is stored as an unsigned 16-bit number and cast back without a range
                // check, so a stored number outside ReplayBehavior comes back as an unnamed enum
                // value.
                myNode.GetU16Property("user.CD.Behavior", out val);
                return (ReplayBehavior)val;
            }
            set
            {
                myNode.SetU16Property("user.CD.Behavior", (UInt16)value);
            }
        }

        #endregion  //_Behavior

        #region Behavior

        /// <summary>
        /// Gets or sets the file properties of the <see cref="DataFileReplay"/> object.
        /// </summary>
        public virtual ReplayBehavior Behavior
        {
            get { return _Behavior; }
            set { _Behavior = value; }
        }

        #endregion //Behavior

        #region _TDMSGroupName
        internal virtual String _TDMSGroupName
        {
            get
            {
                string val;
                // The short constructor stores empty strings for both the TDMS group and channel
                // names.
                myNode.GetStringProperty("user.CD.Data logging tdms group", out val);
                return val;
            }
            set { myNode.SetStringProperty("user.CD.Data logging tdms group", value); }
        }
        #endregion

        #region TDMSGroupName

        /// <summary>
        /// Gets or sets the TDMS group name.
        /// </summary>
        /// <value>The TDMS group name.</value>
        public virtual String TDMSGroupName
        {
            get { return _TDMSGroupName; }
            set { _TDMSGroupName = value; }
        }

        #endregion
        #region _TDMSChannelName
        internal virtual String _TDMSChannelName
        {
            get
            {
                string val;
                myNode.GetStringProperty("user.CD.Data logging tdms channel", out val);
                return val;
            }
            set { myNode.SetStringProperty("user.CD.Data logging tdms channel", value); }
        }
        #endregion
        #region TDMSChannelName

        /// <summary>
        /// Gets or sets the TDMS channel name.
        /// </summary>
        /// <value>The TDMS channel name.</value>
        public virtual String TDMSChannelName
        {
            get { return _TDMSChannelName; }
            set { _TDMSChannelName = value; }
        }
        #endregion

        /// <summary>
        /// Returns false for a null argument instead of throwing; otherwise returns the result of
        /// adding a one-element channel array, with DuplicateOp.Override applied to duplicates.
        /// </summary>
        internal bool AddPendingFrames(PendingFrames pendingFrames)
        {
            if (pendingFrames == null)
            {
                return false;
            }
            ChannelType[] channels = { (ChannelType)pendingFrames.myNode };
            return this.myNode.AddMultipleChannelType(ref channels, DuplicateOp.Override);
        }


        #endregion

        #region Constructors

        /// <summary>
        /// The cast throws InvalidCastException when the node is not a SectionType.
        /// </summary>
        internal DataFileReplay(BaseNodeType node)
        {
            this.myNode = (SectionType)node;
        }

        internal DataFileReplay(SectionType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Leaves myNode null, so every property and method that touches the node needs it assigned
        /// first.
        /// </summary>
        internal DataFileReplay()
        {
            myNode = null;
        }

            /// <summary>
            /// Delegates to the main constructor with empty TDMS group and channel names.
            /// </summary>
            public DataFileReplay(
            string Name,
            string Path
            )
            : this(Name, Path, string.Empty, string.Empty)
        {
        }

        ~DataFileReplay()
        {
            myNode = null;
        }



        #endregion //Constructors

        #region Methods

        internal override void Initialize()
        {
            base.Initialize();
            // Writes a value for every key the properties read, so a newly created section has all
            // of them; the trigger is switched on here even though no trigger node is set yet.
            this.myNode.SetDependentFileValue("user.CD.Path", String.Empty, DependentFilePropertyType.ReadFileVersioned, String.Empty, false, String.Empty, string.Empty, String.Empty);
            this.myNode.SetU32Property("user.CD.Buffer", 512u);
            this.myNode.SetI32Property("user.CD.Rate", 100);
            _Behavior = ReplayBehavior.ReplayEntireFile;
            this.myNode.SetStringArrayProperty("user.CD.IDs", new string[0]);
            this.myNode.SetDependentNodeValue("user.CD.File Replay Trigger", String.Empty);
            this.myNode.SetBooleanProperty("user.CD.Use trigger?", true);
        }

        #endregion //Methods

        #region Properties

        #region _Path
        internal virtual DependentFile _Path
        {
            get
            {
                string val;
                DependentFilePropertyType type;
                string version;
                bool force;
                string dest;
                string support;
                string md5;
                // Reads all seven parts of the dependent file in one call. The getter converts the
                // stored type with Utilities.DFPTtoDFT, and the setter converts it back with
                // Utilities.DFTtoDFPT.
                myNode.GetDependentFileValue("user.CD.Path", out val, out type, out version, out force, out dest, out support, out md5);
                // A new DependentFile is built on each read, so changing the returned object does
                // not change the node until it is assigned back to Path.
                return new DependentFile(val, Utilities.DFPTtoDFT(type), version, force, dest, support, md5);
            }
            set
            {

                // Assigning null is ignored and leaves the stored file unchanged.
                if (value != null)
                {
                    myNode.SetDependentFileValue("user.CD.Path", value.Path, Utilities.DFTtoDFPT(value.Type), value.Version, value.ForceDownload, value.RTDestination, value.SupportedTarget, value.MD5);
                }
            }
        }
        #endregion

        #region Path

        /// <summary>
        /// Gets or sets the DependentFile of the DataFileReplay.
        /// This is where file to replay at runtime is specified.
        /// </summary>
        public virtual DependentFile Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        #endregion //Path

        #region _FrameCacheSize
        internal virtual UInt32 _FrameCacheSize
        {
            get
            {
                UInt32 val;
                myNode.GetU32Property("user.CD.Buffer", out val);
                return val;
            }
            // Initialize sets this to 512 before any caller can change it.
            set { myNode.SetU32Property("user.CD.Buffer", value); }
        }
        #endregion

        #region FrameCacheSize

        /// <summary>
        /// Gets or sets the frame cache size of the DataFileReplay.
        /// </summary>
        public virtual UInt32 FrameCacheSize
        {
            get { return _FrameCacheSize; }
            set { _FrameCacheSize = value; }
        }

        #endregion //FrameCacheSize

        #region _LoopRate
        internal virtual Int32 _LoopRate
        {
            get
            {
                Int32 val;
                myNode.GetI32Property("user.CD.Rate", out val);
                return val;
            }
            // Initialize sets this to 100 before any caller can change it.
            set { myNode.SetI32Property("user.CD.Rate", value); }
        }
        #endregion

        #region LoopRate

        /// <summary>
        /// Gets or sets the loop rate of the DataFileReplay.
        /// </summary>
        public virtual Int32 LoopRate
        {
            get { return _LoopRate; }
            set { _LoopRate = value; }
        }

        #endregion //LoopRate

        #region _FrameIDs
        internal virtual String[] _FrameIDs
        {
            get
            {
                String[] val;
                myNode.GetStringArrayProperty("user.CD.IDs", out val);
                return val;
            }
            // The whole array is replaced on each set; Initialize starts it as an empty array.
            set { myNode.SetStringArrayProperty("user.CD.IDs", value); }
        }
        #endregion

        #region FrameIDs

        /// <summary>
        /// Gets or sets the frame ids of the DataFileReplay.
        /// </summary>
        public virtual String[] FrameIDs
        {
            get { return _FrameIDs; }
            set { _FrameIDs = value; }
        }

        #endregion //FrameIDs

        #region _TriggerChannel
        internal virtual BaseNode _TriggerChannel
        {
            get
            {
                BaseNodeType val;
                // When no trigger node is stored the getter returns null; otherwise the wrapped
                // node is passed through Utilities.BaseNodeFixType before returning.
                myNode.GetDependentNodeValue("user.CD.File Replay Trigger", out val);
                if (val == null)
                    return null;
                return Utilities.BaseNodeFixType(new BaseNode(val));
            }
            // Assigning null stores a null node, which clears the trigger.
            set { myNode.SetDependentNodeValue("user.CD.File Replay Trigger", (value == null) ? null : value.myNode); }
        }
        #endregion

        #region TriggerChannel

        /// <summary>
        /// Gets or sets the trigger channel of the DataFileReplay.
        /// </summary>
        public virtual BaseNode TriggerChannel
        {
            get { return _TriggerChannel; }
            set { _TriggerChannel = value; }
        }

        #endregion //TriggerChannel

        #region _UseTrigger
        internal virtual Boolean _UseTrigger
        {
            get
            {
                Boolean val;
                // Only internal code reaches this flag; Initialize sets it to true.
                myNode.GetBooleanProperty("user.CD.Use trigger?", out val);
                return val;
            }
            set { myNode.SetBooleanProperty("user.CD.Use trigger?", value); }
        }
        #endregion


        #endregion //Properties

        #region GetFile Info

        /// <summary>
        /// Gets the <see cref="DataFileError"/> of the DataFileReplay instance. This will be null is there is no data file error object for this instance.
        /// </summary>
        /// <returns>The <see cref="DataFileError"/> object if available. Null otherwise.</returns>
        public DataFileError GetDataFileError()
        {
            var DataFileErrorIds = new string[] { "7965545b-a94b-4683-aaff-56f96b858c49" };
            // Scans only direct children and returns the first whose TypeGUID equals this string
            // under case-sensitive comparison, or null when none does. The match is cast to
            // ChannelType, which throws if it is a different node type.
            foreach (BaseNodeType bn in this.myNode.GetNodeChildren(false, TraversalMode.Shallow))
            {
                if (DataFileErrorIds.Contains(bn.TypeGUID))
                {
                    return (DataFileError)Utilities.BaseNodeFixType(new DataFileError((ChannelType)bn));
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the <see cref="DataFileStatus"/> of the DataFileReplay instance. This will 
        /// be null is there is no DataFileStatus object for this instance.
        /// </summary>
        /// <returns>The <see cref="DataFileStatus"/> object if available. Null otherwise.</returns>
        public DataFileStatus GetDataFileStatus()
        {
            // Same shallow first-match search as GetDataFileError, using the status GUID.
            var DataFileStatusIds = new string[] { "24e92ec7-adb8-470b-91b3-15f8be6f596a" };
            foreach (BaseNodeType bn in this.myNode.GetNodeChildren(false, TraversalMode.Shallow))
            {
                if (DataFileStatusIds.Contains(bn.TypeGUID))
                {
                    return (DataFileStatus)Utilities.BaseNodeFixType(new DataFileStatus((ChannelType)bn));
                }
            }
            return null;
        }

        #endregion //GetFile Info

        #region Add Sub-channels
        /// <summary>
        /// Same contract as AddPendingFrames: false for null, otherwise the result of adding one
        /// channel with override on duplicates.
        /// </summary>
        internal bool AddDataFileError(DataFileError dataFileError)
        {
            if (dataFileError == null)
            {
                return false;
            }
            ChannelType[] channels = { (ChannelType)dataFileError.myNode };
            return this.myNode.AddMultipleChannelType(ref channels, DuplicateOp.Override);
        }

        internal bool AddDataFileStatus(DataFileStatus dataFileStatus)
        {
            if (dataFileStatus == null)
            {
                return false;
            }
            ChannelType[] channels = { (ChannelType)dataFileStatus.myNode };
            return this.myNode.AddMultipleChannelType(ref channels, DuplicateOp.Override);
        }

        #endregion
    }
}
