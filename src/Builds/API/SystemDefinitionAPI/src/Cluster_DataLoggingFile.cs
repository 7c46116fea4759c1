/*
 * Wraps one data logging file section of a system definition node and exposes its settings as
 * typed properties. Each public property forwards to an internal virtual accessor that reads or
 * writes one named "user.CD." property on myNode; enum settings are stored as unsigned 16-bit
 * values and cast on the way in and out. The public constructor creates a new section node, calls
 * Initialize to write defaults, then fills in file name and destination and attaches three child
 * channels: error, status and finished files. GetDataFileError and GetDataFileStatus find the
 * first two again by matching child TypeGUIDs. Every accessor dereferences myNode, so it must be
 * assigned before any property is used.
 */
using System;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>Simply represents a single Data Logging File for a Data Logging Definition.</summary>
    public class DataLoggingFile : Section
    {
        /// <summary>
        /// The node holds this as a ushort; the getter casts it straight to FileType without
        /// checking that the number is a defined member, and the setter narrows the enum to 16
        /// bits.
        /// </summary>
        internal virtual FileType _DataLoggingFileType
        {
            get
            {
                ushort paramOut;
                // The success result of the read is discarded, so the getter returns whatever the
                // call wrote to paramOut, even when the property is absent.
                myNode.GetU16Property("user.CD.data logging file type", out paramOut);
                return (FileType)paramOut;
            }
            set { myNode.SetU16Property("user.CD.data logging file type", (ushort)value); }
        }

        /// <summary>Gets or sets the type of the DataLoggingFile.</summary>
        public virtual FileType DataLoggingFileType
        {
            // Public accessors only forward to the internal virtual ones, so each node property
            // key is written in exactly one place.
            get { return _DataLoggingFileType; }
            set { _DataLoggingFileType = value; }
        }

        internal virtual string _TDMSGroupName
        {
            get
            {
                string paramString;
                // Strings pass through unchanged in both directions; an empty or null group name
                // is stored as given.
                myNode.GetStringProperty("user.CD.Data logging tdms group", out paramString);
                return paramString;
            }
            set { myNode.SetStringProperty("user.CD.Data logging tdms group", value); }
        }

        /// <summary>Gets or sets the group name for the DataLoggingFile.</summary>
        public virtual string TDMSGroupName
        {
            get { return _TDMSGroupName; }
            set { _TDMSGroupName = value; }
        }

        internal virtual string _TDMSChannelName
        {
            get
            {
                string paramString;
                myNode.GetStringProperty("user.CD.Data logging tdms channel", out paramString);
                return paramString;
            }
            set { myNode.SetStringProperty("user.CD.Data logging tdms channel", value); }
        }

        /// <summary>Gets or sets the channel name for the DataLoggingFile.</summary>
        public virtual string TDMSChannelName
        {
            get { return _TDMSChannelName; }
            set { _TDMSChannelName = value; }
        }

        /// <summary>
        /// Stored under "File size limit type" and paired with _LimitValue; Initialize sets
        /// Footprint here and 100 there.
        /// </summary>
        internal virtual FileLimitationType _LimitType
        {
            get
            {
                ushort paramOut;
                myNode.GetU16Property("user.CD.File size limit type", out paramOut);
                return (FileLimitationType)paramOut;
            }
            set { myNode.SetU16Property("user.CD.File size limit type", (ushort)value); }
        }

        /// <summary>Gets or sets the file size limitation mode for the DataLoggingFile.</summary>
        public virtual FileLimitationType LimitType
        {
            get { return _LimitType; }
            set { _LimitType = value; }
        }

        /// <summary>
        /// The trigger channel this type applies to is stored separately as a dependent node (see
        /// _TriggerChannel), and re-arming behaviour is stored in _Retriggerable.
        /// </summary>
        internal virtual DataLoggingTriggerType _TriggerType
        {
            get
            {
                ushort paramOut;
                myNode.GetU16Property("user.CD.Trigger type", out paramOut);
                return (DataLoggingTriggerType)paramOut;
            }
            set { myNode.SetU16Property("user.CD.Trigger type", (ushort)value); }
        }

        /// <summary>Gets or sets the type of the trigger for the DataLoggingFile.</summary>
        public virtual DataLoggingTriggerType TriggerType
        {
            get { return _TriggerType; }
            set { _TriggerType = value; }
        }

        /// <summary>
        /// Stored as a ushort like the other enum settings; the frame list it may work with is kept
        /// in _FrameIDs.
        /// </summary>
        internal virtual DataLoggingFilterType _Filter
        {
            get
            {
                ushort paramOut;
                myNode.GetU16Property("user.CD.Filter", out paramOut);
                return (DataLoggingFilterType)paramOut;
            }
            set { myNode.SetU16Property("user.CD.Filter", (ushort)value); }
        }

        /// <summary>Gets or sets the type for data filtering for the data logging.</summary>
        public virtual DataLoggingFilterType Filter
        {
            get { return _Filter; }
            set { _Filter = value; }
        }

        internal virtual DataLoggingOperationType _Operation
        {
            get
            {
                ushort paramOut;
                myNode.GetU16Property("user.CD.Operation", out paramOut);
                return (DataLoggingOperationType)paramOut;
            }
            set { myNode.SetU16Property("user.CD.Operation", (ushort)value); }
        }

        /// <summary>Gets or sets the file operation for the data logging.</summary>
        public virtual DataLoggingOperationType Operation
        {
            get { return _Operation; }
            set { _Operation = value; }
        }

        /// <summary>
        /// In seconds; Initialize writes 1.0. The value is written unchanged, and no range check is
        /// made in this accessor.
        /// </summary>
        internal virtual double _BufferTime
        {
            get
            {
                double paramOut;
                myNode.GetDoubleProperty("user.CD.buffer time", out paramOut);
                return paramOut;
            }
            set { myNode.SetDoubleProperty("user.CD.buffer time", value); }
        }

        /// <summary>Gets or sets the buffer time for a data logging file (in seconds).</summary>
        /// <remarks>This value can be between zero and 10 seconds.  </remarks>
        public virtual double BufferTime
        {
            get { return _BufferTime; }
            set { _BufferTime = value; }
        }

        /// <summary>
        /// Returns false without touching the node when given null; otherwise the child's node is
        /// cast to ChannelType, which throws if it is some other node type.
        /// </summary>
        internal bool AddFileFinished(FinishedFiles filesFinished)
        {
            if (filesFinished == null)
                return false;
            ChannelType[] tempChan = { (ChannelType)filesFinished.myNode };
            // The one-element array is needed because the node only offers a multi-channel add;
            // DuplicateOp.Overwritte is passed for a child that is already present.
            return myNode.AddMultipleChannelType(ref tempChan, DuplicateOp.Overwritte);
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException if node is not a SectionType; a null node
        /// passes through as null.
        /// </summary>
        internal DataLoggingFile(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal DataLoggingFile(SectionType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Leaves myNode null, so any property, Initialize or Get call fails until myNode is
        /// assigned.
        /// </summary>
        internal DataLoggingFile()
        {
            myNode = null;
        }

        /// <param name="Name"> sdf name </param>
        /// <param name="Filename"> Name of the data logging file </param>
        /// <param name="Destination"> Destination path of the data logging file </param>
        public DataLoggingFile(string Name, string Filename, string Destination)
        {
            myNode = new SectionType(Name, "4ce9d3a0-e42c-11de-8a39-0800200c9a66");
            // Must run before the assignments below, because Initialize writes empty strings to
            // the same file name and path keys and would erase them if it ran later.
            Initialize();
            _Filename = Filename;
            _Destination = Destination;
            _LimitType = FileLimitationType.Footprint;
            _TriggerType = DataLoggingTriggerType.StartLoggingOnNonZero;
            _Filter = DataLoggingFilterType.LogEntireBusTraffic;
            _Operation = DataLoggingOperationType.ContinueLoggingInNewFile;
            // This GUID literal is also the one GetDataFileError compares child TypeGUIDs against,
            // so the two strings must stay in step.
            AddDataFileError(new DataFileError(Utilities.GetLocalizedNameByGUID("7965545b-a94b-4683-aaff-56f96b858c49")));
            AddDataFileStatus(new DataFileStatus(Utilities.GetLocalizedNameByGUID("24e92ec7-adb8-470b-91b3-15f8be6f596a")));
            AddFileFinished(
                new FinishedFiles(Utilities.GetLocalizedNameByGUID("7a8b0fda-5a4b-4ce7-988b-4b652e30d655")));
        }

        /// <summary>
        /// Destructor for <see cref="DataLoggingFile" />.
        /// </summary>
        ~DataLoggingFile()
        {
            // Only clears the reference; no node data is removed or saved.
            myNode = null;
        }

        /// <summary>
        /// Initializes the sdf node type with default values.
        /// </summary>
        internal override void Initialize()
        {
            // Some defaults below go through the internal virtual properties and others write
            // myNode directly, so an override of an internal property only affects the first kind.
            base.Initialize();
            myNode.SetStringProperty("user.CD.data logging file path", String.Empty);
            myNode.SetStringProperty("user.CD.data logging file name", String.Empty);
            _LimitType = FileLimitationType.Footprint;
            myNode.SetBooleanProperty("user.CD.Retriggerable", false);
            _TriggerType = DataLoggingTriggerType.StartLoggingOnNonZero;
            // 100 is the default limit paired with the Footprint limit type set just above.
            myNode.SetU32Property("user.CD.Limit value", 100);
            _Filter = DataLoggingFilterType.LogEntireBusTraffic;
            _Operation = DataLoggingOperationType.ContinueLoggingInNewFile;
            myNode.SetDoubleProperty("user.CD.buffer time", 1.0);
            // The trigger reference is cleared with an empty string here, while the
            // _TriggerChannel setter clears it by passing null.
            myNode.SetDependentNodeValue("user.CD.Data logging Trigger", String.Empty);
            // Starts as an empty array, so no frame IDs are configured until FrameIDs is set.
            myNode.SetStringArrayProperty("user.CD.Frame IDs", new String[] {});
            LogFileProducer = true;
        }

        /// <summary>
        /// Destination is the "file path" key and Filename the "file name" key; both start empty
        /// after Initialize.
        /// </summary>
        internal virtual String _Destination
        {
            get
            {
                string paramString;
                myNode.GetStringProperty("user.CD.data logging file path", out paramString);
                return paramString;
            }
            set { myNode.SetStringProperty("user.CD.data logging file path", value); }
        }

        /// <summary>Gets or sets the destination path for the DataLoggingFile.</summary>
        public virtual String Destination
        {
            get { return _Destination; }
            set { _Destination = value; }
        }

        internal virtual String _Filename
        {
            get
            {
                string paramString;
                myNode.GetStringProperty("user.CD.data logging file name", out paramString);
                return paramString;
            }
            set { myNode.SetStringProperty("user.CD.data logging file name", value); }
        }

        /// <summary>Gets or sets the name for the DataLoggingFile.</summary>
        public virtual String Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }

        internal virtual Boolean _Retriggerable
        {
            get
            {
                Boolean paramOut;
                myNode.GetBooleanProperty("user.CD.Retriggerable", out paramOut);
                return paramOut;
            }
            set { myNode.SetBooleanProperty("user.CD.Retriggerable", value); }
        }

        /// <summary>Gets or sets whether the data logging operation is retriggerable - relevant for triggerable data loggings (not continuous).</summary>
        public virtual Boolean Retriggerable
        {
            get { return _Retriggerable; }
            set { _Retriggerable = value; }
        }

        /// <summary>
        /// Read and written as unsigned 32-bit; the code does not tie its unit to LimitType.
        /// </summary>
        internal virtual UInt32 _LimitValue
        {
            get
            {
                UInt32 paramU32;
                myNode.GetU32Property("user.CD.Limit value", out paramU32);
                return paramU32;
            }
            set { myNode.SetU32Property("user.CD.Limit value", value); }
        }

        /// <summary>Gets or sets the limit value for the DataLoggingFile.</summary>
        public virtual UInt32 LimitValue
        {
            get { return _LimitValue; }
            set { _LimitValue = value; }
        }

        /// <summary>
        /// Initialize never writes this key. The public wrapper is marked Obsolete with error set
        /// to true, so callers outside cannot compile against it, while this internal accessor
        /// stays usable.
        /// </summary>
        internal virtual UInt32 _NumberOfBytesToRead
        {
            get
            {
                UInt32 paramU32;
                myNode.GetU32Property("user.CD.# bytes to read", out paramU32);
                return paramU32;
            }
            set { myNode.SetU32Property("user.CD.# bytes to read", value); }
        }

        /// <summary>
        /// Gets or sets the number of bytes to read at once.
        /// </summary>
        /// <remarks>Use SystemDefinitionAPI.Port.PortRegistration.InputStreamReadTime instead.</remarks>
        [Obsolete("This property is obsolete in NI VeriStand 2015 and later.  Use the InputStreamReadTime property of the port instead.", true)]
        public virtual UInt32 NumberOfBytesToRead { 
            get { return _NumberOfBytesToRead; }
            set { _NumberOfBytesToRead = value; }
        }

        internal virtual BaseNode _TriggerChannel
        {
            get
            {
                BaseNodeType paramChannel;
                myNode.GetDependentNodeValue("user.CD.Data logging Trigger", out paramChannel);
                // Returns null when no node is referenced; otherwise the raw node is wrapped in a
                // plain BaseNode and handed to BaseNodeFixType, so callers may receive a more
                // specific subclass.
                return paramChannel == null ? null : Utilities.BaseNodeFixType(new BaseNode(paramChannel));
            }
            // Passing null removes the reference by storing null instead of a node.
            set { myNode.SetDependentNodeValue("user.CD.Data logging Trigger", value == null ? null : value.myNode); }
        }

        public virtual BaseNode TriggerChannel 
        { 
            get{ return _TriggerChannel;}
            set{ _TriggerChannel = value;}
        }

        internal virtual String[] _FrameIDs
        {
            get
            {
                string[] paramOut;
                myNode.GetStringArrayProperty("user.CD.Frame IDs", out paramOut);
                return paramOut;
            }
            set { myNode.SetStringArrayProperty("user.CD.Frame IDs", value); }
        }

        /// <summary>Gets or sets the the array of IDs for the CAN frames to be logged.</summary>
        public virtual String[] FrameIDs
        {
            get { return _FrameIDs; }
            set { _FrameIDs = value; }
        }

        /// <summary>
        /// Scans the children returned by GetNodeChildren(false, ChangeOnlyRecursive) and returns
        /// the first whose TypeGUID equals the error GUID, wrapping the child as a DataFileError.
        /// </summary>
        public DataFileError GetDataFileError()
        {
            String[] UUIDs = { "7965545b-a94b-4683-aaff-56f96b858c49"};
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, TraversalMode.ChangeOnlyRecursive))
                if (Array.Exists(UUIDs, element => element == child.TypeGUID))
                    return (DataFileError)Utilities.BaseNodeFixType(new DataFileError((ChannelType)child));
            // Reached when no child matches, for example on a node created through an internal
            // constructor that never got the error child.
            return null;
        }
        
        /// <summary>
        /// Same search as GetDataFileError but for the status GUID; it yields null when no status
        /// child exists.
        /// </summary>
        public DataFileStatus GetDataFileStatus()
        {
            String[] UUIDs = { "24e92ec7-adb8-470b-91b3-15f8be6f596a" };
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, TraversalMode.ChangeOnlyRecursive))
                if (Array.Exists(UUIDs, element => element == child.TypeGUID))
                    return (DataFileStatus)Utilities.BaseNodeFixType(new DataFileStatus((ChannelType)child));
            return null;
        }

        /// <summary>
        /// Same pattern as AddFileFinished: null gives false, otherwise a single-channel add that
        /// overwrites a duplicate.
        /// </summary>
        internal bool AddDataFileError(DataFileError dataFileError)
        {
            if (dataFileError == null)
                return false;
            ChannelType[] tempChan = { (ChannelType)dataFileError.myNode };
            return myNode.AddMultipleChannelType(ref tempChan, DuplicateOp.Overwritte);    
        }

        /// <summary>
        /// Same pattern as AddDataFileError, for the status child created in the public
        /// constructor.
        /// </summary>
        internal bool AddDataFileStatus(DataFileStatus dataFileStatus)
        {
            if (dataFileStatus == null)
                return false;
            ChannelType[] tempChan = { (ChannelType)dataFileStatus.myNode };
            return myNode.AddMultipleChannelType(ref tempChan, DuplicateOp.Overwritte);   
        }
    }
}
