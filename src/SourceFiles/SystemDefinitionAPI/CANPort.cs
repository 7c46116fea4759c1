using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;
using NationalInstruments.VeriStand.Internal;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>Object representing the CAN port model, which is used to communicate with CAN hardware.</summary>
    public class CANPort : Section
    {
        /// <summary>
        /// The cast throws InvalidCastException if the node is not a SectionType.
        /// </summary>
        internal CANPort(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal CANPort(SectionType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Leaves myNode null; members that read the node throw until one is assigned.
        /// </summary>
        internal CANPort()
        {
            myNode = null;
        }

        /// <summary>Initializes a new instance of a CANPort wrapper connected to a real node.</summary>
        /// <param name="Name">The name to be given to the node.</param>
        /// <param name="PortNumber">The port's index relative to the other CAN ports in the model.</param>
        /// <param name="LinkedDatabase">A reference to the LabVIEW CAN Database object that defines the messages expected on this port.</param>
        /// <param name="ClusterName">The name of the LabVIEW DAQmx Timing Signal Object cluster that this port model should use for timing.  The cluster must be loaded in the same global namespace as the model.</param>
        /// <param name="BaudRate">The baud rate for the CAN interface.</param>
        public CANPort(
            string Name,
            ushort PortNumber, // UInt16
            Database LinkedDatabase, // Reference
            string ClusterName, // String
            uint BaudRate
            ) : this(Name, PortNumber, LinkedDatabase, ClusterName, BaudRate, 0)
        {
        }


        /// <summary>Initializes a new instance of a CANPort wrapper connected to a real node.</summary>
        /// <param name="Name">The name to be given to the node.</param>
        /// <param name="PortNumber">The port's index relative to the other CAN ports in the model.</param>
        /// <param name="LinkedDatabase">A reference to the LabVIEW CAN Database object that defines the messages expected on this port.</param>
        /// <param name="ClusterName">The name of the LabVIEW DAQmx Timing Signal Object cluster that this port model should use for timing.  The cluster must be loaded in the same global namespace as the model.</param>
        /// <param name="BaudRate">The baud rate for the CAN interface.</param>
        /// <param name="FDBaudRate">The possible Flexible Data Rate (FD) baud rate for the CAN interface.</param>
        public CANPort(
            string Name,
            ushort PortNumber, // UInt16
            Database LinkedDatabase, // Reference
            string ClusterName, // String
            uint BaudRate,
            uint FDBaudRate
            )
        {
            // The node must exist before Initialize and the setters below, because each of them
            // writes through myNode.
            myNode = new SectionType(Name, "389a82a6-36c1-4557-a906-147449b05d6a");
            // Initialize writes defaults first. The setters that follow then overwrite the port
            // number, linked database, both baud rate bitfields and cluster name, so they must
            // stay after it.
            this.Initialize();
            this.PortNumber = PortNumber;
            this.LinkedDatabase = LinkedDatabase;
            // The BaudRate setter throws VeriStandException for any rate missing from
            // _baudRateToBitfield, by which point the node already exists. The five-argument
            // overload passes FDBaudRate 0, which both tables accept.
            this.BaudRate = BaudRate;
            this.FDBaudRate = FDBaudRate;
            this.ClusterName = ClusterName;
            // These three keys are not written by Initialize, so only ports built through this
            // constructor start with them set.
            Termination = XNETTermination.Off;
            TransceiverType = CANTransceiverType.HS;
            TransmitOrderType = CANTransmitOrderType.AsSubmitted;
            // Incoming and Outgoing are added with DuplicateOp.Throw. Their names come from a
            // localized lookup on the same GUID strings that GetIncoming and GetOutgoing match.
            AddIncoming(new Incoming(Utilities.GetLocalizedNameByGUID("0ac15bb8-b436-4a40-a28b-ffdadc8f9663")));
            AddOutgoing(new Outgoing(Utilities.GetLocalizedNameByGUID("d075fd3c-26e0-441d-9251-d2f3a94279ee"), "CANPort"));
        }

        ~CANPort()
        {
            myNode = null;
        }


        /// <summary>
        /// Defaults: port 1, both baud bitfields 0 (rate 0 in each table), 100 for the incoming and
        /// outgoing rates, a 120000 queue size and a bus off rate of 1. FD ISO mode, read time and
        /// the AFP keys are not written here.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            myNode.SetU16Property("user.CD.Port Number", 1);
            // The default dependency is string.Empty, whereas the LinkedDatabase setter stores
            // null for a null value.
            myNode.SetDependentNodeValue("user.CD.Linked Database", string.Empty);
            myNode.SetU64Property("user.CD.Baud rate bitfield", 0);
            myNode.SetU64Property("user.CD.FD baud rate bitfield", 0);
            myNode.SetStringProperty("user.CD.Cluster name", string.Empty);
            myNode.SetU32Property("user.CD.Incoming Rate", 100);
            myNode.SetU32Property("user.CD.Outgoing Rate", 100);
            myNode.SetBooleanProperty("user.CD.Echo", false);
            myNode.SetU32Property("user.CD.Input Stream Queue Size", 120000);
            myNode.SetBooleanProperty("user.CD.Check CAN Bus Off", false);
            myNode.SetU32Property("user.CD.Bus Off Rate", 1);
            myNode.SetBooleanProperty("user.CD.Inline Incoming", false);
            myNode.SetBooleanProperty("user.CD.Inline Outgoing", false);
        }

        #region Generic Properties

        /// <summary>Gets or sets the 1-based index of the CAN port represented by this wrapper object. Each CAN port stores its CAN messages in independent message queues. The port number is typecast on the LabVIEW host to identify which CAN port is requesting a message from the model.</summary>
        /// <value>Port index of the CAN port represented by this wrapper,</value>
        public virtual ushort PortNumber
        {
            get
            {
                ushort val;
                myNode.GetU16Property("user.CD.Port Number", out val);
                return val;
            }
            set
            {
                myNode.SetU16Property("user.CD.Port Number", value);
            }
        }

        /// <summary>Gets or sets the reference to the attached LabVIEW CAN Database object. The model uses this object to validate and encode outgoing CAN messages.</summary>
        /// <value>The CAN Database object associated with the port.</value>
        public virtual BaseNode LinkedDatabase
        {
            get
            {
                BaseNodeType val;
                myNode.GetDependentNodeValue("user.CD.Linked Database", out val);
                // A missing dependency yields null rather than an empty wrapper.
                return (val is null) ? null : Utilities.BaseNodeFixType(new BaseNode(val));
            }
            set
            {
                myNode.SetDependentNodeValue("user.CD.Linked Database", (value == null) ? null : value.myNode);
            }
        }

        /// <summary>Gets or sets the 64-bit map representation of the baud rate.</summary>
        /// <value>The 64-bit map representation.</value>
        public virtual ulong BaudRateBitfield
        {
            get
            {
                ulong val;
                myNode.GetU64Property("user.CD.Baud rate bitfield", out val);
                return val;
            }
            set
            {
                myNode.SetU64Property("user.CD.Baud rate bitfield", value);
            }
        }

        /// <summary>Gets or sets the CAN interface's nominal communication speed in bits per second.</summary>
        /// <returns>The baud rate.</returns>
        public virtual uint BaudRate
        {
            get
            {
                // Throws VeriStandException if the stored bitfield is not in the table, for
                // example after a non-standard value was written through BaudRateBitfield.
                return GetBaudRateFromBitfield(BaudRateBitfield);
            }
            set
            {
                // Only exact table rates are accepted, with no rounding: 500000 stores
                // 217432989956, while 500001 throws.
                BaudRateBitfield = GetBitfieldFromBaudRate(value);
            }
        }


        /// <summary>Gets or sets the 64-bit map representation of Flexible Data Rate (FD) baud rate.</summary>
        /// <value>The 64-bit map representation.</value>
        /// <returns>The map representation of the FD baud rate.</returns>
        public virtual ulong FDBaudRateBitfield
        {
            get
            {
                ulong val;
                myNode.GetU64Property("user.CD.FD baud rate bitfield", out val);
                return val;
            }
            set
            {
                myNode.SetU64Property("user.CD.FD baud rate bitfield", value);
            }
        }

        /// <summary>Gets or sets the FD baud rate.</summary>
        /// <value>The FD baud rate.</value>
        /// <returns>The FD baud rate.</returns>
        public virtual uint FDBaudRate
        {
            get
            {
                // Throws VeriStandException for any stored value missing from
                // _bitfieldToFDBaudRate.
                return GetFDBaudRateFromBitfield(FDBaudRateBitfield);
            }
            set
            {
                // Exact lookup only: 2000000 stores 36045292377943603, while an unlisted rate such
                // as 3000000 throws.
                FDBaudRateBitfield = GetBitfieldFromFDBaudRate(value);
            }
        }

        /// <summary>Gets or sets the FD ISO mode.</summary>
        /// <value>The FD ISO mode.</value>
        /// <returns>The FD ISO mode.</returns>
        public virtual FDISOMode FDISOMode
        {
            get
            {
                uint val;
                myNode.GetU32Property("user.CD.FD ISO mode", out val);
                // Casting a uint to an enum does no range check, so unknown stored values come
                // back as undefined enum values.
                return (FDISOMode)val;
            }
            set
            {
                myNode.SetU32Property("user.CD.FD ISO mode", (uint)value);
            }
        }
        /// <summary>Gets or sets the fully qualified name of the myDAQ timing cluster used to time communication with out-of-board devices.</summary>
        /// <value>The fully qualified name of the myDAQ timing cluster.</value>
        /// <remarks>Because the empty string is not a valid name in the VIE, set this property to the empty string ("") if you want to use a software loop to time communications.</remarks>
        /// <returns>The fully qualified name of the myDAQ timing cluster.</returns>
        public virtual string ClusterName
        {
            get
            {
                string val;
                myNode.GetStringProperty("user.CD.Cluster name", out val);
                return val;
            }
            set
            {
                myNode.SetStringProperty("user.CD.Cluster name", value);
            }
        }








        /// <summary>Gets or sets the minimum period, in milliseconds, for the incoming message sub-branch's execution.</summary>
        /// <value>The minimum time between consecutive executions of the incominging message sub-branch's transfer method.</value>
        public virtual uint IncomingRate
        {
            get
            {
                uint val;
                myNode.GetU32Property("user.CD.Incoming Rate", out val);
                return val;
            }
            set
            {
                myNode.SetU32Property("user.CD.Incoming Rate", value);
            }
        }

        /// <summary>Gets or sets the minimum period, in milliseconds, for the outgoing message sub-branch's execution.</summary>
        /// <value>The minimum period, in milliseconds, for the outgoing message sub-branch's execution.</value>
        public virtual uint OutgoingRate
        {
            get
            {
                uint val;
                myNode.GetU32Property("user.CD.Outgoing Rate", out val);
                return val;
            }
            set
            {
                myNode.SetU32Property("user.CD.Outgoing Rate", value);
            }
        }

        /// <summary>Gets or sets a boolean value that determines whether messages your client writes to the port are returned to the incoming message queue.</summary>
        /// <value>A boolean value that determines whether messages your client writes to the port are returned to the incoming message queue.</value>
        public virtual bool Echo
        {
            get
            {
                bool val;
                myNode.GetBooleanProperty("user.CD.Echo", out val);
                return val;
            }
            set
            {
                myNode.SetBooleanProperty("user.CD.Echo", value);
            }
        }

        /// <summary>Gets or sets memory buffer size for storing incoming messages.</summary>
        /// <value>The memory buffer size for storing incoming messages.</value>
        /// <returns>The capacity of the port's internal queue.</returns>
        /// <remarks>This value corresponds to the maximum number of messages that have been received on the port but are not yet processed by the client. In general, you should set this value to be at least 10X the number of CAN messages expected in normal usage.</remarks>
        public virtual uint InputStreamQueueSize
        {
            get
            {
                uint val;
                myNode.GetU32Property("user.CD.Input Stream Queue Size", out val);
                return val;
            }
            set
            {
                myNode.SetU32Property("user.CD.Input Stream Queue Size", value);
            }
        }

        /// <summary>Gets or sets the boolean value that determines if the port calls the NI-XNET Check CAN Bus Off VI to query for a Bus Off condition on a CAN port.</summary>
        /// <value> The boolean value that determines if the port calls the NI-XNET Check CAN Bus Off VI to query for a Bus Off condition on a CAN port.</value>
        /// <remarks>Checking for Bus Off conditions helps to resolve the message stalling issue in Vector and XNET CAN Bus configurations.</remarks>
        public virtual bool CANBusOff
        {
            get
            {
                bool val;
                myNode.GetBooleanProperty("user.CD.Check CAN Bus Off", out val);
                return val;
            }
            set
            {
                myNode.SetBooleanProperty("user.CD.Check CAN Bus Off", value);
            }
        }

        /// <summary>Gets or sets the time interval in iterations between calls to the NI-XNET Check CAN Bus Off VI that query for the Bus Off condition.</summary>
        /// <value>The time interval in iterations between calls to the NI-XNET Check CAN Bus Off VI that query for the Bus Off condition.</value>
        /// <remarks>If this value is too small the time spent checking Bus Off conditions can impact the performance of the model.</remarks>
        public virtual uint CANBusOffRate
        {
            get
            {
                uint val;
                myNode.GetU32Property("user.CD.Bus Off Rate", out val);
                return val;
            }
            set
            {
                myNode.SetU32Property("user.CD.Bus Off Rate", value);
            }
        }








        //-----------------------BEGIN AFP SUPPORT-----------------------

        /// <summary>Gets or sets a reference to the .ini file that defines the automatic frame processing (AFP) data structures.</summary>
        /// <value> This property is either a reference to the .ini file that defines the automated frame processing data structures (or, for CAN-basic, the DBC data structures), or is an empty string.</value>
        public virtual string AFPINIFile
        {
            get
            {
                string val;
                myNode.GetStringProperty("user.CD.AFP INI File", out val);
                return val;
            }
            // The AFP setters are internal and are meant to be set together through
            // SetAutomaticFrameProcessing.
            internal set
            {
                myNode.SetStringProperty("user.CD.AFP INI File", value);
            }
        }

        /// <summary>Gets or sets a reference to the compiled binary FPGA module.</summary>
        /// <value>This property is either a reference to the compiled binary FPGA module (or, for CAN-basic, for the C-shared library), or an empty string.</value>
        public virtual DependentFile AFPBinaryFile
        {
            get
            {
                string path;
                DependentFilePropertyType type;
                string version;
                bool forceDownload;
                string RTDestination;
                string supportedTarget;
                string MD5;
                myNode.GetDependentFileValue("user.CD.AFP Binary File", out path, out type, out version, out forceDownload, out RTDestination, out supportedTarget, out MD5);
                return new DependentFile(path, Utilities.DFPTtoDFT(type), version, forceDownload, RTDestination, supportedTarget, MD5);
            }
            internal set
            {
                // A null value is ignored and leaves the stored file unchanged;
                // RemoveAutomaticFrameProcessing is the way to clear it.
                if (value != null)
                    myNode.SetDependentFileValue("user.CD.AFP Binary File", value.Path, Utilities.DFTtoDFPT(value.Type), value.Version, value.ForceDownload, value.RTDestination, value.SupportedTarget, value.MD5);
            }
        }

        /// <summary>Gets or sets the FPGA single read/write values that configure the FPGA or C-shared library for communications with the chassis.</summary>
        /// <value>This property is an array of 32-unsigned bit integers representing the FPGA single read;write values that are required for the FPGA or C-shared library to establish communications with the chassis.</value>
        public virtual uint[] AFPGlobalData
        {
            get
            {
                uint[] val;
                myNode.GetU32ArrayProperty("user.CD.Global Data", out val);
                return val;
            }
            internal set
            {
                myNode.SetU32ArrayProperty("user.CD.Global Data", value);
            }
        }

        //-----------------------END AFP SUPPORT-----------------------

        /// <summary>Gets a boolean value that indicates whether the port should inline CAN frames (based on the inline setting in the VeriStand project CAN independent or CAN dependent mappings).</summary>
        /// <value>True if the port should inline incoming CAN frames; otherwise, False.</value>
        /// <remarks>If InlineIncoming is set to True, the model will write the CAN frame into the output cluster for a mapped application instead of passing the CAN frame  to the incoming CAN frames FIFO.</remarks>
        public virtual bool InlineIncoming
        {
            get
            {
                bool val;
                myNode.GetBooleanProperty("user.CD.Inline Incoming", out val);
                return val;
            }
            set
            {
                myNode.SetBooleanProperty("user.CD.Inline Incoming", value);
            }
        }

        /// <summary>Gets a boolean value that indicates whether the port should inline CAN frames (based on the inline setting in the VeriStand project CAN independent or CAN dependent mappings).</summary>
        /// <value>True if the port should inline outgoing CAN frames; otherwise, False.</value>
        /// <remarks>If InlineOutgoing is set to True, the model will monitor the input cluster of the application mapped to this CAN port, and write the frame to the outgoing CAN frame FIFO.</remarks>
        public virtual bool InlineOutgoing
        {
            get
            {
                bool val;
                myNode.GetBooleanProperty("user.CD.Inline Outgoing", out val);
                return val;
            }
            set
            {
                myNode.SetBooleanProperty("user.CD.Inline Outgoing", value);
            }
        }








        /// <summary>Disables the model.</summary>
        /// <value>Read/Write. True to disable the node, and False to enable it.</value>
        /// <remarks>
        /// <para>You cannot disable required nodes or child nodes of required nodes. For example, try to set the Disabled property to True for a control or indicator.</para>
        /// <para>You can disable nodes in the System Explorer window. Select the node, and then <strong>Edit &gt; Disable Selected Items</strong>.</para>
        /// </remarks>
        public bool Disabled
        {
            get
            {
                // The disabled state is encoded as a "-DISABLED" suffix on the type GUID. A
                // disabled port therefore no longer matches the plain GUID in exact comparisons.
                return TypeGUID == "389a82a6-36c1-4557-a906-147449b05d6a-DISABLED";
            }
            set
            {
                if (value)
                    _TypeGUID = "389a82a6-36c1-4557-a906-147449b05d6a-DISABLED";
                else
                    _TypeGUID = "389a82a6-36c1-4557-a906-147449b05d6a";
            }
        }




        /// <summary>Gets or sets the CAN bus termination. Use this property to set the bus termination to On, Off or Auto.</summary>
        /// <value>The CAN bus termination.</value>
        public virtual XNETTermination Termination
        {
            get
            {
                ushort val;
                myNode.GetU16Property("user.CD.Termination", out val);
                // The stored ushort is cast to the enum without validation.
                return (XNETTermination)val;
            }
            set
            {
                myNode.SetU16Property("user.CD.Termination", (ushort)value);
            }
        }

        /// <summary>Gets or sets the type of transceiver to use for communication using CAN.</summary>
        /// <value>The type of transceiver to use.</value>
        public virtual CANTransceiverType TransceiverType
        {
            get
            {
                ushort val;
                myNode.GetU16Property("user.CD.Transceiver Type", out val);
                return (CANTransceiverType)val;
            }
            set
            {
                myNode.SetU16Property("user.CD.Transceiver Type", (ushort)value);
            }
        }

        /// <summary>Gets or sets the type of transmit order for communication using CAN.</summary>
        /// <value>The type of transmit order.</value>
        public virtual CANTransmitOrderType TransmitOrderType
        {
            get
            {
                int val;
                myNode.GetI32Property("user.CD.Transmit Order Type", out val);
                return (CANTransmitOrderType)val;
            }
            set
            {
                myNode.SetI32Property("user.CD.Transmit Order Type", (int)value);
            }
        }

        /// <summary>Gets or sets the amount of time spent reading from the CAN port.</summary>
        /// <value>A double, where 0.0 means no time spent, and 1.0 means all time spent.</value>
        /// <remarks>This property is only used in CAN-independent mapping, and is only applicable to AFPX interfaces.</remarks>
        public virtual double InputStreamReadTime
        {
            get
            {
                double val;
                myNode.GetDoubleProperty("user.CD.read time", out val);
                return val;
            }
            set
            {
                myNode.SetDoubleProperty("user.CD.read time", value);
            }
        }

        #endregion // Generic properties

        #region Sections
        /// <summary>Gets the Incoming Message Spec object associated with the CAN port.</summary>
        /// <returns>An <see cref="Incoming"/> object if one exists; otherwise, a null value (Nothing in Visual Basic).</returns>
        public Incoming GetIncoming()
        {
            string[] sType = new string[] { "0ac15bb8-b436-4a40-a28b-ffdadc8f9663" };
            // Only direct children are searched, and the first match wins. Returns null if no
            // child carries the Incoming GUID.
            foreach (BaseNodeType tmpItem in myNode.GetNodeChildren(false, TraversalMode.ChildrenByReference))
            {
                if (sType.Contains(tmpItem.TypeGUID))
                    return Utilities.BaseNodeFixType(new Incoming((SectionType)tmpItem)) as Incoming;
            }
            return null;
        }

        /// <summary>Gets the Outgoing Message Spec object associated with the CAN port.</summary>
        /// <returns>An <see cref="Outgoing"/> object if one exists; otherwise, a null value (Nothing in Visual Basic).</returns>
        public Outgoing GetOutgoing()
        {
            string[] sType = new string[] { "d075fd3c-26e0-441d-9251-d2f3a94279ee" };
            foreach (BaseNodeType tmpItem in myNode.GetNodeChildren(false, TraversalMode.ChildrenByReference))
            {
                if (sType.Contains(tmpItem.TypeGUID))
                    return Utilities.BaseNodeFixType(new Outgoing((SectionType)tmpItem)) as Outgoing;
            }
            return null;
        }

        internal bool AddIncoming(Incoming incoming)
        {
            // Returns false only for a null argument; otherwise the result of the storage call is
            // returned.
            if (incoming == null)
                return false;
            SectionType[] temp = new[] { (SectionType)incoming.myNode };
            return myNode.AddMultipleSectionType(ref temp, DuplicateOp.Throw);
        }

        internal bool AddOutgoing(Outgoing outgoing)
        {
            if (outgoing == null)
                return false;
            SectionType[] temp = new[] { (SectionType)outgoing.myNode };
            return myNode.AddMultipleSectionType(ref temp, DuplicateOp.Throw);
        }

        /// <summary>Gets the Interface Section object associateded with the CAN port.</summary>
        /// <returns>A <see cref="CANInterfaceChannels"/> object if one exists, otherwise, a null value (Nothing in Visual Basic).</returns>
        public CANInterfaceChannels GetInterfaceSection()
        {
            // The wrapper is built directly from the found node, without going through
            // BaseNodeFixType.
            BaseNodeType tmpItem = myNode.FindNodeMatchGUID("296f122b-db8d-4bc2-841c-2b8fb00ccc50");
            if (tmpItem is null)
                return null;
            return new CANInterfaceChannels(tmpItem);
        }

        /// <summary>Creates an <see cref="CANInterfaceChannels"/> object as a child of the CAN Port.</summary>
        /// <param name="error">An output parameter containing the error, if any, that occurred.</param>
        /// <returns>The new <see cref="CANInterfaceChannels"/> object.</returns>
        public CANInterfaceChannels CreateInterfaceSection(out Error error)
        {
            // Unlike AddNewUserChannel, failure here returns null with error set, not the
            // unattached object.
            error = Error.NoError;
            CANInterfaceChannels temp = new CANInterfaceChannels();
            SectionType[] tempArray = new[] { (SectionType)temp.myNode };
            try
            {
                myNode.AddMultipleSectionType(ref tempArray, DuplicateOp.Throw);
                return temp;
            }
            catch (VeriStandException exc)
            {
                error = new Error(exc);
                return null;
            }
        }
        #endregion // Sections

        #region Specialized methods

        /// <summary>Removes AFP support from the CAN port.</summary>
        /// <remarks>This method removes entries for AFP INI File, AFP Binary File, and AFP Global Data.</remarks>
        public void RemoveAutomaticFrameProcessing()
        {
            // Each property is removed one by one. Afterwards the AFP getters read keys that are
            // no longer present.
            myNode.RemoveProperty("user.CD.AFP INI File");
            myNode.RemoveProperty("user.CD.AFP Binary File");
            myNode.RemoveProperty("user.CD.Global Data");
        }

        /// <summary>Removes 986x support from the CAN port.</summary>
        public void Remove986xSupport()
        {
            // Removes both 986x keys written by Set986xSupport.
            myNode.RemoveProperty("user.CD.986x RIO Port");
            myNode.RemoveProperty("user.CD.986x Bitfile");
        }

        /// <summary>Changes a CAN port to support 986x Dedicated Hardware.</summary>
        public void Set986xSupport(DependentFile file, ushort rioPortNumber)
        {
            // Because rioPortNumber is unsigned, only a null file skips the update. In that case
            // nothing is written and no error is reported.
            if (file != null && rioPortNumber >= 0)
            {
                myNode.SetDependentFileValue("user.CD.986x Bitfile", file.Path, Utilities.DFTtoDFPT(file.Type), file.Version, file.ForceDownload, file.RTDestination, file.SupportedTarget, file.MD5);
                // The bitfile and the port are written together, so a successful call always
                // leaves both keys set.
                myNode.SetU16Property("user.CD.986x RIO Port", rioPortNumber);
            }
        }

        /// <summary>Configures all automatic frame processing-related properties of a CANPort entry in VieMasterSystem.ini.</summary>
        /// <param name="IniFileName">The name of the .ini file to read for names and types.</param>
        /// <param name="BinaryFilePath">The file path of the CWDAQCAN.fpgabit file or CWNIXNET.out library.</param>
        /// <param name="GlobalData">The array of U32 global data for automatic frame processing.</param>
        public void SetAutomaticFrameProcessing(string IniFileName, string BinaryFilePath, uint[] GlobalData)
        {
            string file;
            // file receives the stripped part of BinaryFilePath and names the RT destination. The
            // host path instead appends the full BinaryFilePath under the common application data
            // AFP folder.
            Utilities.StripPath(BinaryFilePath, out file);
            AFPINIFile = IniFileName;
            // \Images\... on each RT target isn't technically how it's supposed to be, but given that the
            // AFP settings depend on being able to write the images out and have them available to specific targets, we don't have much of a choice
            AFPBinaryFile = new DependentFile(Utilities.BuildPath(Utilities.BuildPath(DirectoryUtilities.CommonApplicationData, Utilities.RelativeAfpIniPath()), BinaryFilePath), DependentFileType.Absolute, string.Empty, false, Utilities.BuildPath(Utilities.AfpRtPath(), file), string.Empty, string.Empty);
            // The caller's array is passed straight to storage.
            AFPGlobalData = GlobalData;
        }

        /// <summary>
        /// Mapping from standard CAN baud rates to a 64-bit configuration object that expands the range of supported baud rates.
        /// </summary>
        /// <remarks>
        /// Each baud rate must be expressed as a 64-bit configuration object prior to including it in SystemDefinition.
        /// </remarks>
        private static readonly System.Collections.Generic.IReadOnlyDictionary<uint, ulong> _baudRateToBitfield = new System.Collections.Generic.Dictionary<uint, ulong>()
        {
            { 0, 0 },
            { 33333, 3223910097156 },
            { 40000, 2687039250437 },
            { 50000, 2150168273156 },
            { 62500, 1076426651143 },
            { 80000, 1076426582278 },
            { 83333, 1076426516485 },
            { 100000, 1076426449156 },
            { 125000, 539555739143 },
            { 160000, 539555866121 },
            { 200000, 539555537156 },
            { 250000, 432181354756 },
            { 400000, 217433123078 },
            { 500000, 217432989956 },
            { 800000, 110059136521 },
            { 1000000, 110058807556 }
        };

        /// <summary>
        /// The reverse map is built from the forward table, so every bitfield there must be unique.
        /// A duplicate makes ToDictionary throw ArgumentException during static initialization,
        /// which breaks every use of CANPort.
        /// </summary>
        private static readonly System.Collections.Generic.IReadOnlyDictionary<ulong, uint> _bitfieldToBaudRate =
            _baudRateToBitfield.ToDictionary(x => x.Value, x => x.Key);

        /// <summary>
        /// The FD table starts at 0 mapped to 0, so ports created without an FD rate still read
        /// back FDBaudRate 0 without throwing.
        /// </summary>
        private static readonly System.Collections.Generic.IReadOnlyDictionary<uint, ulong> _fDBaudRateToBitfield = new System.Collections.Generic.Dictionary<uint, ulong>()
        {
            { 0, 0 },
            { 200000, 2686406195 },
            { 250000, 2685996595 },
            { 400000, 2685382195 },
            { 500000, 2685177395 },
            { 800000, 2684768115 },
            { 1000000, 2684767795 },
            { 1250000, 36054088471169587 },
            { 1600000, 36046391889571699 },
            { 2000000, 36045292377943603 },
            { 2500000, 36040894331431475 },
            { 4000000, 36036496284919313 },
            { 5000000, 36034297261663249 },
            { 8000000, 36032098238407168 }
        };

        /// <summary>
        /// As with the classic table, FD bitfields must be unique or static initialization fails.
        /// </summary>
        private static readonly System.Collections.Generic.IReadOnlyDictionary<ulong, uint> _bitfieldToFDBaudRate =
            _fDBaudRateToBitfield.ToDictionary(x => x.Value, x => x.Key);

        private uint GetBaudRateFromBitfield(ulong bitfield)
        {
            uint baudRate;

            // Unknown bitfields are not approximated; they raise VeriStandSysDefAPIInternalError.
            if (!_bitfieldToBaudRate.TryGetValue(bitfield, out baudRate))
            {
                throw new VeriStandException(new Error(ErrorCode.VeriStandSysDefAPIInternalError, "The specified bitfield is not a standard baud rate."));
            }

            return baudRate;
        }

        private ulong GetBitfieldFromBaudRate(uint baudRate)
        {
            ulong bitfield;

            // Only the exact keys of _baudRateToBitfield are accepted, and 0 is one of them.
            if (!_baudRateToBitfield.TryGetValue(baudRate, out bitfield))
            {
                throw new VeriStandException(new Error(ErrorCode.VeriStandSysDefAPIInternalError, "The specified baud rate is not a standard baud rate."));
            }

            return bitfield;
        }

        private uint GetFDBaudRateFromBitfield(ulong bitfield)
        {
            uint fdBaudRate;

            if (!_bitfieldToFDBaudRate.TryGetValue(bitfield, out fdBaudRate))
            {
                throw new VeriStandException(new Error(ErrorCode.VeriStandSysDefAPIInternalError, "The specified bitfield is not a standard FD baud rate."));
            }

            return fdBaudRate;
        }

        private ulong GetBitfieldFromFDBaudRate(uint fdBaudRate)
        {
            ulong bitfield;

            // Only the exact keys of _fDBaudRateToBitfield are accepted. Rates valid only for
            // classic CAN, such as 33333, throw here.
            if (!_fDBaudRateToBitfield.TryGetValue(fdBaudRate, out bitfield))
            {
                throw new VeriStandException(new Error(ErrorCode.VeriStandSysDefAPIInternalError, "The specified baud rate is not a standard FD baud rate."));
            }

            return bitfield;
        }

        #endregion // Specialized methods
    }
}
