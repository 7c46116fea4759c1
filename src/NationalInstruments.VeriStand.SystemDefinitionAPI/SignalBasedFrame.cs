using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.VeriStand.SystemStorage;


namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{ 
    /// <summary>
    /// This class defines a signal based Frame.
    /// </summary>
    public class SignalBasedFrame : Section
    {


        #region Properties

        #region Public Properties

        //!user.CD.Transmit trigger:XNET Frame Transmit Trigger Type
        internal FrameTriggerType _TransmitTrigger
        {
            get
            {
                ushort type;
                // The read's success result is ignored, so a failed read goes unreported. A stored
                // number with no matching enum member is cast through unchanged rather than
                // rejected.
                this.myNode.GetU16Property("user.CD.Transmit trigger", out type);
                return (FrameTriggerType)type;
            }
            set
            {
                // Stored as an unsigned 16-bit property, so the enum value must fit in 0..65535
                // and must be read back with GetU16Property.
                this.myNode.SetU16Property("user.CD.Transmit trigger", (ushort)value);
            }
        }
        /// <summary>
        /// Gets the frame transmit trigger type.
        /// </summary>
        /// <value>
        /// The transmit trigger.
        /// </value>
        public FrameTriggerType TransmitTrigger => this._TransmitTrigger;

        //!user.CD.Phase:XNET Frame Phase Type
        internal FramePhaseType _Phase
        {
            get
            {
                ushort type;
                this.myNode.GetU16Property("user.CD.Phase", out type);
                return (FramePhaseType)type;
            }
            set
            {
                this.myNode.SetU16Property("user.CD.Phase", (ushort)value);
            }
        }
        /// <summary>
        /// Gets or sets the FramePhaseType.
        /// </summary>
        /// <value>
        /// The phase.
        /// </value>
        public FramePhaseType Phase
        {
            get
            {
                return this._Phase;
            }
            set
            {
                this._Phase = value;
            }
        }

        //!user.CD.Frame type:Vendor Specific Frame Type
        internal FrameType _FrameType
        {
            get
            {
                int type;
                // Frame type is stored as a signed 32-bit property, unlike transmit trigger and
                // phase, which use 16-bit.
                this.myNode.GetI32Property("user.CD.Frame type", out type);
                return (FrameType)type;
            }
            set
            {
                this.myNode.SetI32Property("user.CD.Frame type", (int)value);
            }
        }
        /// <summary>
        /// Gets or sets the type of the frame.
        /// </summary>
        /// <value>
        /// The type of the frame.
        /// </value>
        public FrameType FrameType
        {
            get
            {
                return this._FrameType;
            }
            set
            {
                this._FrameType = value;
            }
        }


        #endregion


        #region Internal Properties
        #endregion

        #endregion

        #region Methods

        #region Create Methods

        /// <summary>
        /// Creates the multiplexer.
        /// </summary>
        /// <param name="MultiplexerValue">The multiplexer value.</param>
        /// <param name="multiplexer">The multiplexer.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateMultiplexer(int MultiplexerValue, out Multiplexer multiplexer)
        {
            Error error;
            // When a multiplexer already exists, this returns false but still hands back the
            // existing one through the out parameter.
            multiplexer = CreateMultiplexer(MultiplexerValue, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Creates a Multiplexer for this signal-based Frame.
        /// </summary>
        /// <param name="MultiplexerValue">The multiplexer value for the Multiplexer.</param>
        /// <param name="error">Error code is there is an error.</param>
        /// <returns>Returns the new Multiplexer. Returns the existing <see cref="Multiplexer"/> if the multiplexer exists
        /// already.</returns>
        public Multiplexer CreateMultiplexer(int MultiplexerValue, out Error error)
        {
            // The existence check runs before the direction lookup, so an existing multiplexer is
            // returned, together with an InvalidOperation error, even when the direction could not
            // be found.
            var multiplexer = this.GetMultiplexer();
            if (multiplexer != null)
            {
                error = new Error(ErrorCode.InvalidOperation, "Multiplexer already existed");
                return multiplexer;
            }

            // Direction here comes from XnetUtilities, not from the grandparent type GUID that
            // CreateMode and CreateSignalBasedSignal compare.
            if (!XnetUtilities.TryGetFrameDirection(this, out var isOutgoingFrame))
            {
                error = new Error(ErrorCode.InvalidArgument, "Could not get frame direction.");
                return null;
            }

            // The name lookup key is the same GUID that GetMultiplexer matches as the child type.
            multiplexer = new Multiplexer(Utilities.GetLocalizedNameByGUID("4add4ba9-262a-4168-9e2d-66ae564cbb52"),
                isOutgoingFrame, MultiplexerValue);

            // On a failed add, the multiplexer built here is dropped and null is returned with the
            // add's error.
            return this.AddMultiplexer(multiplexer, out error) ?
                multiplexer : null;
        }

        /// <summary>
        /// Creates the mode.
        /// </summary>
        /// <param name="MultiplexerValue">The multiplexer value.</param>
        /// <param name="SignalName">Name of the new dynamic signal.</param>
        /// <param name="Description">The description of the new dynamic signal.</param>
        /// <param name="Units">The units for the new dynamic signal.</param>
        /// <param name="DefaultValue">The default value of the new dynamic signal.</param>
        /// <param name="mode">The new mode.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateMode(int MultiplexerValue, string SignalName, string Description, string Units,
            double DefaultValue, out Mode mode)
        {
            Error error;
            mode = CreateMode(MultiplexerValue, SignalName, Description, Units, DefaultValue, out error);
            // A false result can come with a non-null mode only if the add reported an error but
            // CreateMode still returned the mode; as shown, a failed add returns null.
            return !error.IsError;
        }

        /// <summary>
        /// Creates the mode for this signal-based Frame.
        /// </summary>
        /// <param name="MultiplexerValue">The multiplexer value of the new mode.</param>
        /// <param name="SignalName">Name of the new dynamic signal.</param>
        /// <param name="Description">The description of the new dynamic signal.</param>
        /// <param name="Units">The units for the new dynamic signal.</param>
        /// <param name="DefaultValue">The default value of the new dynamic signal.</param>
        /// <param name="error">Error code is there is an error.</param>
        /// <returns>Returns the new Mode.</returns>
        public Mode CreateMode(int MultiplexerValue, string SignalName, string Description, string Units, double DefaultValue, out Error error)
        {
            BaseNode parentNode;
            // The frame must be attached at least two levels deep, because the direction is read
            // from the grandparent.
            this.GetParent(out parentNode);
            if (parentNode == null)
            {
                error = new Error(ErrorCode.InvalidArgument, "Parent cannot be null.");
                return null;
            }

            BaseNode parentParentNode;
            parentNode.GetParent(out parentParentNode);
            if (parentParentNode == null)
            {
                error = new Error(ErrorCode.InvalidArgument, "Parent's parent cannot be null.");
                return null;
            }

            // Direction comes only from the grandparent's type GUID. Any other grandparent type,
            // including that GUID with a suffix, counts as not outgoing.
            bool isOutgoingFrame = parentParentNode.TypeGUID == "d075fd3c-26e0-441d-9251-d2f3a94279ee";
            // Mode names come only from MultiplexerValue, e.g. 3 gives "Mode 3", so two modes for
            // the same value get the same name. No existing-mode check runs first, so any
            // duplicate rejection can only come from AddMode.
            var mode = new Mode($"Mode {MultiplexerValue}");

            // The dynamic signal is attached to the mode before the mode is added to this frame.
            // The cast to uint wraps negatives, so -1 is passed as 4294967295 while the mode is
            // still named "Mode -1".
            mode.AddDynamicSignal(new DynamicSignal(SignalName, Description, isOutgoingFrame, Units,
                DefaultValue, this.ID, (uint)MultiplexerValue));
            return this.AddMode(mode, out error) ? mode : null;
        }

        /// <summary>
        /// Creates the signal based signal.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="Description">The description.</param>
        /// <param name="Units">The units.</param>
        /// <param name="DefaultValue">The default value.</param>
        /// <param name="signal">The signal.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateSignalBasedSignal(string Name, string Description, string Units, double DefaultValue,
            out SignalBasedSignal signal)
        {
            Error error;
            signal = CreateSignalBasedSignal(Name, Description, Units, DefaultValue, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Creates a signal-based signal for this signal-based Frame.
        /// </summary>
        /// <param name="Name">The name of the new signal-based signal.</param>
        /// <param name="Description">The description of the new signal-based signal.</param>
        /// <param name="Units">The units for the new signal-based signal.</param>
        /// <param name="DefaultValue">The default value of the new signal-based signal.</param>
        /// <param name="error">Error code is there is an error.</param>
        /// <returns>Returns the new SignalBasedSignal.</returns>
        public SignalBasedSignal CreateSignalBasedSignal (string Name, string Description, string Units, double DefaultValue, out Error error)
        {
            BaseNode parentNode;
            // Same attachment rule as CreateMode.
            this.GetParent(out parentNode);
            if (parentNode == null)
            {
                error = new Error(ErrorCode.InvalidArgument, "Parent cannot be null.");
                return null;
            }

            BaseNode parentParentNode;
            parentNode.GetParent(out parentParentNode);
            if (parentParentNode == null)
            {
                error = new Error(ErrorCode.InvalidArgument, "Parent's parent cannot be null.");
                return null;
            }

            // Same direction rule as CreateMode: only that exact grandparent type GUID marks the
            // signal as outgoing.
            bool isOutgoingFrame = parentParentNode.TypeGUID == "d075fd3c-26e0-441d-9251-d2f3a94279ee";
            var signal = new SignalBasedSignal(Name, Description, isOutgoingFrame, Units, DefaultValue, this.ID);

            return this.AddSignalBasedSignal(signal, out error) ?
                signal : null;
        }

        /// <summary>
        /// Creates the frame information section.
        /// </summary>
        /// <param name="frameInformation">The frame information.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateFrameInformation(out FrameInformation frameInformation)
        {
            Error error;
            frameInformation = CreateFrameInformation(out error);
            return !error.IsError;
        }

        /// <summary>
        /// Creates the frame information section.
        /// </summary>
        /// <param name="error">Error code is there is an error.</param>
        /// <returns>Returns the new FrameInformation.</returns>
        public FrameInformation CreateFrameInformation(out Error error)
        {
            // An existing section is returned together with an InvalidOperation error, before any
            // placement check runs.
            var frameInformation = this.GetFrameInformation();
            if (frameInformation != null)
            {
                error = new Error(ErrorCode.InvalidOperation, "Frame information section already exists.");
                return frameInformation;
            }

            BaseNode parentNode;
            this.GetParent(out parentNode);
            if (parentNode == null)
            {
                error = new Error(ErrorCode.InvalidArgument, "Parent cannot be null.");
                return null;
            }

            BaseNode parentParentNode;
            parentNode.GetParent(out parentParentNode);
            // A missing grandparent and a grandparent of another type give the same error, so this
            // section is created only for frames whose grandparent has exactly this type GUID.
            if (parentParentNode == null || parentParentNode.TypeGUID != "0ac15bb8-b436-4a40-a28b-ffdadc8f9663")
            {
                error = new Error(ErrorCode.InvalidArgument, "Frame is not under the incoming frames section.");
                return null;
            }

            // The name key is the child type GUID that GetFrameInformation matches, so the created
            // section is found by that lookup afterwards.
            frameInformation = new FrameInformation(Utilities.GetLocalizedNameByGUID("a5d35785-178b-4458-a99d-9cddf0d92894"),
                true, false, this.ID);

            return this.AddFrameInformation(frameInformation, out error) ?
                frameInformation : null;
        }

        /// <summary>
        /// Creates the frame faulting.
        /// </summary>
        /// <param name="CreateSkipCyclicFrames">if set to <c>true</c> [create skip cyclic frames].</param>
        /// <param name="CreateTransmitTime">if set to <c>true</c> [create transmit time].</param>
        /// <param name="frameFaulting">The frame faulting.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateFrameFaulting(bool CreateSkipCyclicFrames, bool CreateTransmitTime, out FrameFaulting frameFaulting)
        {
            Error error;
            frameFaulting = CreateFrameFaulting(CreateSkipCyclicFrames, CreateTransmitTime, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Creates the frame faulting section.
        /// </summary>
        /// <param name="CreateSkipCyclicFrames">If true the Skip Cyclic Frames section is created.</param>
        /// <param name="CreateTransmitTime">If true the Transmit Time section is created.</param>
        /// <param name="error">Error code is there is an error.</param>
        /// <returns>Returns the new FrameFaulting.</returns>
        public FrameFaulting CreateFrameFaulting(bool CreateSkipCyclicFrames, bool CreateTransmitTime, out Error error)
        {
            var frameFaulting = this.GetFrameFaulting();
            if (frameFaulting != null)
            {
                error = new Error(ErrorCode.InvalidOperation, "Frame Faulting section already exists.");
                return frameFaulting;
            }

            // At least one of the two subsections must be requested. Because this check follows
            // the existence check, an existing section is still returned when both flags are
            // false.
            if (!(CreateSkipCyclicFrames || CreateTransmitTime))
            {
                error = new Error(ErrorCode.InvalidOperation, "No sections needed to be created.");
                return null;
            }

            BaseNode parentNode;
            this.GetParent(out parentNode);

            // The frame must sit three levels below a port. Parent, grandparent and
            // great-grandparent type GUIDs are checked in that order, and the first mismatch
            // decides the error text.
            if (parentNode == null || parentNode.TypeGUID != "0567caea-3ae2-4e37-9b27-80fef664cbd7")
            {
                error = new Error(ErrorCode.InvalidArgument, "Frame is not attached to a Cyclic object.");
                return null;
            }

            BaseNode parentParentNode;
            parentNode.GetParent(out parentParentNode);
            if (parentParentNode == null || parentParentNode.TypeGUID != "d075fd3c-26e0-441d-9251-d2f3a94279ee")
            {
                error = new Error(ErrorCode.InvalidArgument, "Frame is not attached to a Outgoing object.");
                return null;
            }

            BaseNode parentParentParentNode;
            parentParentNode.GetParent(out parentParentParentNode);
            // The port type GUID is accepted both plain and with the "-DISABLED" suffix, so a
            // frame under either form qualifies.
            if (parentParentParentNode == null || 
                (parentParentParentNode.TypeGUID != "389a82a6-36c1-4557-a906-147449b05d6a" &&
                 parentParentParentNode.TypeGUID != "389a82a6-36c1-4557-a906-147449b05d6a-DISABLED"))
            {
                error = new Error(ErrorCode.InvalidArgument, "Frame is not attached to a CAN Port.");
                return null;
            }

            // TransmitTime is read as it stands when the section is created. The name key is the
            // child type GUID that GetFrameFaulting matches.
            frameFaulting = new FrameFaulting(Utilities.GetLocalizedNameByGUID("b1737caf-8616-43a8-a3b8-312e463bcbdc"),
                CreateSkipCyclicFrames, CreateTransmitTime, this.TransmitTime);

            return this.AddFrameFaulting(frameFaulting, out error) ?
                frameFaulting : null;
        }

        /// <summary>
        /// Creates the automatic frame processing.
        /// </summary>
        /// <param name="automaticFrameProcessing">The automatic frame processing.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateAutomaticFrameProcessing(out AutomaticFrameProcessing automaticFrameProcessing)
        {
            Error error;
            automaticFrameProcessing = CreateAutomaticFrameProcessing(out error);
            return !error.IsError;
        }

        /// <summary>
        /// Creates Automatic Frame Processing when the port is setup for Automatic Frame Processing.
        /// </summary>
        /// <param name="error">Error code is there is an error.</param>
        /// <returns>Returns the new AutomaticFrameProcessing.</returns>
        public AutomaticFrameProcessing CreateAutomaticFrameProcessing(out Error error)
        {
            // As in the other Create methods, an existing section is returned together with an
            // InvalidOperation error, before any placement check runs.
            var automaticFrameProcessing = this.GetAutomaticFrameProcessing();
            if (automaticFrameProcessing != null)
            {
                error = new Error(ErrorCode.InvalidOperation, "Frame Faulting section already exists.");
                return automaticFrameProcessing;
            }

            BaseNode parentNode;
            this.GetParent(out parentNode);

            if (parentNode == null)
            {
                error = new Error(ErrorCode.InvalidArgument, "Frame not attached.");
                return null;
            }


            BaseNode parentParentNode;
            parentNode.GetParent(out parentParentNode);
            // Unlike CreateFrameFaulting, the parent's type is not checked here; only the
            // grandparent and the port are.
            if (parentParentNode == null || parentParentNode.TypeGUID != "d075fd3c-26e0-441d-9251-d2f3a94279ee")
            {
                error = new Error(ErrorCode.InvalidArgument, "Frame not attached to an outgoing object.");
                return null;
            }

            BaseNode parentParentParentNode;
            parentParentNode.GetParent(out parentParentParentNode);
            if (parentParentParentNode == null ||
                (parentParentParentNode.TypeGUID != "389a82a6-36c1-4557-a906-147449b05d6a" &&
                 parentParentParentNode.TypeGUID != "389a82a6-36c1-4557-a906-147449b05d6a-DISABLED"))
            {
                error = new Error(ErrorCode.InvalidArgument, "Frame not attached to a CAN Port.");
                return null;
            }

            string value;
            // Only the presence of the "user.CD.AFP INI File" string property on the port node
            // matters; its value is not inspected.
            if (parentParentParentNode.BaseNodeType.GetStringProperty("user.CD.AFP INI File", out value))
            {
                // The name key is the child type GUID that GetAutomaticFrameProcessing matches.
                var newAutomaticFrameProcessing = new AutomaticFrameProcessing(Utilities.GetLocalizedNameByGUID("de4ea21d-9657-4d26-a095-968d679708d4"));

                return this.AddAutomaticFrameProcessing(newAutomaticFrameProcessing, out error) ? newAutomaticFrameProcessing : null;
            }
            else
            {
                error = new Error(ErrorCode.InvalidArgument, "Automatic Frame Processing is not configured.");
                return null;
            }
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Enables the transmission of this Frame or signal-based Response.
        /// </summary>
        public void EnableTransmission()
        {
            // The flag is cleared and the disable channel link removed together, so an enabled
            // frame keeps no reference to a controlling channel.
            this._Disabled = false;

            this.myNode.RemoveProperty("user.CD.Enable/Disable channel");
        }

        /// <summary>
        /// Disables the transmission of this Frame or signal-based Response by using the specified Disable Channel.
        /// </summary>
        /// <param name="DisableChannel">The Channel that controls the enable or disable state of this Frame or signal-based Response.</param>
        public void DisableTransmission(BaseNode DisableChannel)
        {
            // A null DisableChannel still sets the flag but stores a null link, leaving the frame
            // disabled with no controlling channel.
            this._Disabled = true;
            this._DisableChannel = DisableChannel;
        }

        /// <summary>
        /// Sets the transmit trigger.
        /// </summary>
        /// <param name="TriggerType">Type of the trigger.</param>
        /// <param name="TriggerChannel">The Channel that controls the trigger.</param>
        public void SetTransmitTrigger(FrameTriggerType TriggerType, BaseNode TriggerChannel)
        {
            // The trigger type is written first, so a null TriggerChannel with any non-cyclic type
            // throws below after the type has already changed.
            this._TransmitTrigger = TriggerType;

            // Only the cyclic type drops the trigger channel link. Every other type requires a
            // non-null TriggerChannel, whose node becomes the link.
            if (TriggerType == FrameTriggerType.XnetFrameTriggerCyclic)
                this.myNode.RemoveProperty("user.CD.Trigger channel");
            else
                this.myNode.SetDependentNodeValue("user.CD.Trigger channel", TriggerChannel.BaseNodeType);
        }

        /// <summary>
        /// Calclulates the Frame _MD5 value.
        /// </summary>
        /// <param name="id">Frame ID.</param>
        /// <param name="name">Frame name.</param>
        /// <param name="payloadLength">Frame payload length.</param>
        /// <param name="signalNames">Frame signal names.</param>
        internal void CalculateFrameMD5(uint id, string name, uint payloadLength, string[] signalNames)
        {
            // The ID, Name and PayloadLength properties form the prefix, each followed by one
            // space. For ID 5, Name "F", length 8 and signal names "a" and "b", the input is "5 F
            // 8 ab". The id, name and payloadLength arguments are never read.
            string workString = String.Format("{0} {1} {2} ", ID, Name, PayloadLength);

            // Signal names are appended with no separator, so {"ab"} and {"a","b"} give the same
            // input. An empty array leaves only the prefix with its trailing space, and a null
            // array throws here.
            foreach (string s in signalNames)
            {
                workString += s;
            }

            // The stored value is the UTF-8 encoding of the string that getMD5ForString returns,
            // so MD5 yields those text bytes.
            _MD5 = Encoding.UTF8.GetBytes(NationalInstruments.VeriStand.Internal.MD5Utilities.getMD5ForString(workString));
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalBasedFrame"/> class.
        /// </summary>
        /// <param name="node">The node.</param>
        internal SignalBasedFrame(BaseNodeType node)
        {
            // Throws InvalidCastException if the node is not a SectionType.
            this.myNode = (SectionType)node;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalBasedFrame"/> class.
        /// </summary>
        /// <param name="node">The node.</param>
        internal SignalBasedFrame(SectionType node)
        {
            this.myNode = node;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalBasedFrame"/> class.
        /// </summary>
        internal SignalBasedFrame()
        {
            // Leaves no node. Every property and method here dereferences myNode, so a node must
            // be assigned before use.
            this.myNode = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalBasedFrame"/> class.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="ID">The ID.</param>
        /// <param name="OwningDatabase">The owning database.</param>
        /// <param name="ClusterName">Name of the cluster.</param>
        /// <param name="PayloadLength">Length of the payload.</param>
        /// <param name="StartTimeOffset">The start time offset.</param>
        /// <param name="Enable64Bit">if set to <c>true</c> [enable64 bit].</param>
        /// <param name="SignalNames">The signal names.</param>
        public SignalBasedFrame(string Name, uint ID, Database OwningDatabase, string ClusterName, uint PayloadLength, double StartTimeOffset,
            bool Enable64Bit, string[] SignalNames)
        {
                myNode = new SectionType(Name, "d5626480-e059-11de-8a39-0800200c9a66");
                // Initialize writes zero, empty and -1.0 defaults, so it must run before the
                // assignments below or it would overwrite them.
                Initialize();

                this._ID = ID;
                this._OwningDatabase = OwningDatabase;
                // A null OwningDatabase throws here when its Name is read, after the owning
                // database link on the new node has already been set to null.
                this._DatabaseAlias = OwningDatabase.Name;
                this._ClusterName = ClusterName;
                this._PayloadLength = PayloadLength;
                this._StartTimeOffset = StartTimeOffset;
                this._Enable64Bit = Enable64Bit;
                // The hash is built from the ID, Name and PayloadLength properties, not from the
                // arguments passed in, so this call must stay after those properties are written
                // above. Moved earlier, it would hash the defaults that Initialize stored.
                this.CalculateFrameMD5(this.ID, this.Name, this.PayloadLength, SignalNames);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="SignalBasedFrame"/> class.
        /// </summary>
        ~SignalBasedFrame()
        {
            // Only drops the reference to the node.
            this.myNode = null;
        }

        #endregion

        #region Initializers

        /// <summary>
        /// Writes this frame's defaults after the base defaults. Transmit trigger, phase, frame
        /// type, "user.CD.Frame Cyclic Trigger" and "user.CD.Enable/Disable flag" get no default
        /// here.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();

            this.myNode.SetU32Property("user.CD.Frame ID", 0);
            this.myNode.SetU32Property("user.CD.Frame Payload Length", 0);
            // MD5 stays an empty array until CalculateFrameMD5 runs.
            this.myNode.SetBinaryStringProperty("user.CD.MD5 Frame", new byte[0]);
            // The start time offset defaults to -1.0, not 0.
            this.myNode.SetDoubleProperty("user.CD.Frame Start Time Offset", -1.0);
            this.myNode.SetDoubleProperty("user.CD.Tx", 0.0);
            this.myNode.SetBooleanProperty("user.CD.Enable 64bit", false);
            this.myNode.SetDependentNodeValue("user.CD.Owning Database", String.Empty);
            this.myNode.SetStringProperty("user.CD.Cluster name", String.Empty);
            this.myNode.SetStringProperty("user.CD.DB alias", String.Empty);
            this.myNode.SetDoubleProperty("user.CD.Transmit time", 0.0);
            this.myNode.SetBooleanProperty("user.CD.SW Cyclic Trigger", false);
        }

        #endregion


        #endregion

        #region Properties

        #region Public Properties

        //user.CD.Frame ID:Unsigned 32-bit Integer
        internal virtual uint _ID
        {
            get
            {
                uint value;
                this.myNode.GetU32Property("user.CD.Frame ID", out value);
                return value;
            }
            set
            {
                this.myNode.SetU32Property("user.CD.Frame ID", value);
            }
        }
        /// <summary>
        /// Gets or sets the ID of the frame.
        /// </summary>
        /// <value>
        /// The ID.
        /// </value>
        public virtual uint ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        //user.CD.Frame Payload Length:Unsigned 32-bit Integer
        internal virtual uint _PayloadLength
        {
            get
            {
                uint value;
                this.myNode.GetU32Property("user.CD.Frame Payload Length", out value);
                return value;
            }
            set
            {
                this.myNode.SetU32Property("user.CD.Frame Payload Length", value);
            }
        }
        /// <summary>
        /// Gets or sets the length of the frame payload.
        /// </summary>
        /// <value>
        /// The length of the payload.
        /// </value>
        public virtual uint PayloadLength
        {
            get
            {
                return this._PayloadLength;
            }
            set
            {
                this._PayloadLength = value;
            }
        }

        //user.CD.MD5 Frame:Binary String
        internal virtual byte[] _MD5
        {
            get
            {
                byte[] MD5;
                this.myNode.GetBinaryStringProperty("user.CD.MD5 Frame", out MD5);
                return MD5;
            }
            set
            {
                this.myNode.SetBinaryStringProperty("user.CD.MD5 Frame", value);
            }
        }
        /// <summary>
        /// Gets the frame MD5 checksum.
        /// </summary>
        /// <value>
        /// The MD5.
        /// </value>
        public virtual byte[] MD5 => this._MD5;

        //user.CD.Frame Start Time Offset:Double-Precision Floating-Point
        internal virtual double _StartTimeOffset
        {
            get
            {
                double value;
                this.myNode.GetDoubleProperty("user.CD.Frame Start Time Offset", out value);
                return value;
            }
            set
            {
                this.myNode.SetDoubleProperty("user.CD.Frame Start Time Offset", value);
            }
        }
        /// <summary>
        /// Gets or sets the Frame Start Time Offset.
        /// </summary>
        /// <value>
        /// The time is s to start reading the frame.
        /// </value>
        public virtual double StartTimeOffset
        {
            get
            {
                return this._StartTimeOffset;
            }
            set
            {
                this._StartTimeOffset = value;
            }
        }

        //user.CD.Tx:Double-Precision Floating-Point
        internal virtual double _Tx
        {
            get
            {
                double value;
                this.myNode.GetDoubleProperty("user.CD.Tx", out value);
                return value;
            }
            set
            {
                this.myNode.SetDoubleProperty("user.CD.Tx", value);
            }
        }

        //user.CD.Enable 64bit:Boolean
        internal virtual bool _Enable64Bit
        {
            get
            {
                bool value;
                this.myNode.GetBooleanProperty("user.CD.Enable 64bit", out value);
                return value;
            }
            set
            {
                this.myNode.SetBooleanProperty("user.CD.Enable 64bit", value);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [enable64 bit].
        /// Returns true if the signal-based messages associated with this Frame are transmitted using a 64-bit timebase.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable64 bit]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool Enable64Bit
        {
            get
            {
                return this._Enable64Bit;
            }
            set
            {
                this._Enable64Bit = value;
            }
        }

        //user.CD.Owning Database:Dependent Node
        internal virtual BaseNode _OwningDatabase
        {
            get
            {
                BaseNodeType value;
                this.myNode.GetDependentNodeValue("user.CD.Owning Database", out value);
                // A missing link yields null rather than a wrapper around a null node, and the
                // setter likewise maps null to a null node value.
                return value == null ? null : Utilities.BaseNodeFixType(new BaseNode(value));
            }
            set
            {
                this.myNode.SetDependentNodeValue("user.CD.Owning Database", value == null ? null : value.myNode);
            }
        }
        /// <summary>
        /// Gets or sets the owning database of the frame.
        /// </summary>
        /// <value>
        /// The owning database.
        /// </value>
        public virtual BaseNode OwningDatabase
        {
            get
            {
                return this._OwningDatabase;
            }
            set
            {
                this._OwningDatabase = value;
            }
        }

        //user.CD.Cluster name:String
        internal virtual string _ClusterName
        {
            get
            {
                string clusterName;
                this.myNode.GetStringProperty("user.CD.Cluster name", out clusterName);
                return clusterName;
            }
            set
            {
                this.myNode.SetStringProperty("user.CD.Cluster name", value);
            }
        }
        /// <summary>
        /// Gets or sets the name of the output message cluster.
        /// The resultant XNET channel has IsFrameProcessing=true if this property value is "".
        /// The XNET channel contains an XNET Output Database Cluster if this property value provides the name of an output signal-based message cluster.
        /// </summary>
        /// <value>
        /// The name of the cluster.
        /// </value>
        public virtual string ClusterName
        {
            get
            {
                return this._ClusterName;
            }
            set
            {
                this._ClusterName = value;
            }
        }

        //user.CD.DB alias:String
        internal virtual string _DatabaseAlias
        {
            get
            {
                string databaseAlias;
                this.myNode.GetStringProperty("user.CD.DB alias", out databaseAlias);
                return databaseAlias;
            }
            set
            {
                this.myNode.SetStringProperty("user.CD.DB alias", value);
            }
        }
        /// <summary>
        /// Gets or sets the database alias.
        /// </summary>
        /// <value>
        /// The database alias.
        /// </value>
        public virtual string DatabaseAlias
        {
            get
            {
                return this._DatabaseAlias;
            }
            set
            {
                this._DatabaseAlias = value;
            }
        }

        //user.CD.Enable/Disable flag:Boolean
        internal virtual bool _Disabled
        {
            get
            {
                bool value;
                this.myNode.GetBooleanProperty("user.CD.Enable/Disable flag", out value);
                return value;
            }
            set
            {
                this.myNode.SetBooleanProperty("user.CD.Enable/Disable flag", value);
            }
        }
        /// <summary>
        /// Gets a value indicating whether the transmission of this Frame or signal-based Response is disabled.
        /// Returns true if the transmission of this Frame or signal-based Response is disabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if disabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool Disabled => this._Disabled;

        //user.CD.Enable/Disable channel:Dependent Node
        internal virtual BaseNode _DisableChannel
        {
            get
            {
                BaseNodeType value;
                this.myNode.GetDependentNodeValue("user.CD.Enable/Disable channel", out value);
                // Same null mapping as the owning database link.
                return value == null ? null : Utilities.BaseNodeFixType(new BaseNode(value));
            }
            set
            {
                this.myNode.SetDependentNodeValue("user.CD.Enable/Disable channel", value == null ? null : value.myNode);
            }
        }
        /// <summary>
        /// Gets the Channel that controls the enable or disable state of this Frame or signal-based Response.
        /// Returns the Channel that controls the enable or disable state of this Frame or signal-based Response.
        /// </summary>
        /// <value>
        /// The disable channel.
        /// </value>
        public virtual BaseNode DisableChannel => this._DisableChannel;

        //user.CD.Trigger channel:Dependent Node
        internal virtual BaseNode _TriggerChannel
        {
            get
            {
                BaseNodeType value;
                this.myNode.GetDependentNodeValue("user.CD.Trigger channel", out value);
                // Same null mapping. After a cyclic trigger is set, the link is removed by
                // SetTransmitTrigger.
                return value == null ? null : Utilities.BaseNodeFixType(new BaseNode(value));
            }
            set
            {
                this.myNode.SetDependentNodeValue("user.CD.Trigger channel", value == null ? null : value.myNode);
            }
        }
        /// <summary>
        /// Gets Trigger Channel that causes the signal-based Frame to be queued for later transmission.
        /// </summary>
        /// <value>
        /// The trigger channel.
        /// </value>
        public virtual BaseNode TriggerChannel => this._TriggerChannel;

        //user.CD.SW Cyclic Trigger:Boolean
        internal virtual bool _EnableSoftwareCyclicTrigger
        {
            get
            {
                bool value;
                this.myNode.GetBooleanProperty("user.CD.SW Cyclic Trigger", out value);
                return value;
            }
            set
            {
                this.myNode.SetBooleanProperty("user.CD.SW Cyclic Trigger", value);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [enable software cyclic trigger].
        /// Set to true to create a consumer that reads data from XNET out every cycle for this Frame.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable software cyclic trigger]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool EnableSoftwareCyclicTrigger
        {
            get
            {
                return this._EnableSoftwareCyclicTrigger;
            }
            set
            {
                this._EnableSoftwareCyclicTrigger = value;
            }
        }

        //user.CD.Frame Cyclic Trigger:Boolean
        internal virtual bool _EnableFrameCyclicTrigger
        {
            get
            {
                bool value;
                this.myNode.GetBooleanProperty("user.CD.Frame Cyclic Trigger", out value);
                return value;
            }
            set
            {
                this.myNode.SetBooleanProperty("user.CD.Frame Cyclic Trigger", value);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this [enable frame cyclic trigger].
        /// Returns true if the signal-based Frame or signal-based Response is sent by the NI XNET interface board automatically on a periodic basis.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable frame cyclic trigger]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool EnableFrameCyclicTrigger
        {
            get
            {
                return this._EnableFrameCyclicTrigger;
            }
            set
            {
                this._EnableFrameCyclicTrigger = value;
            }
        }

        //user.CD.Transmit time:Double-Precision Floating-Point
        internal virtual double _TransmitTime
        {
            get
            {
                double value;
                this.myNode.GetDoubleProperty("user.CD.Transmit time", out value);
                return value;
            }
            set
            {
                this.myNode.SetDoubleProperty("user.CD.Transmit time", value);
            }
        }
        /// <summary>
        /// Gets or sets the transmit time/
        /// </summary>
        /// <value>
        /// The transmit time.
        /// </value>
        public virtual double TransmitTime
        {
            get
            {
                return this._TransmitTime;
            }
            set
            {
                this._TransmitTime = value;
            }
        }

        #endregion


        #endregion

        #region Methods

        /// <summary>
        /// Gets the multiplexer.
        /// </summary>
        /// <returns></returns>
        public Multiplexer GetMultiplexer()
        {
            string[] multiplexerTypeGuids = { "4add4ba9-262a-4168-9e2d-66ae564cbb52" };
            // Only direct children are searched, and the first match wins, so any later
            // multiplexer child is never returned.
            foreach (var childType in this.myNode.GetNodeChildren(false, TraversalMode.NoRecurse))
            {
                if (multiplexerTypeGuids.Contains(childType.TypeGUID))
                {
                    // A multiplexer child is cast to ChannelType, while modes, frame information,
                    // frame faulting and automatic frame processing children are cast to
                    // SectionType. A child of the matching GUID with the other node type throws
                    // InvalidCastException.
                    return (Multiplexer)Utilities.BaseNodeFixType(new Multiplexer((ChannelType)childType));
                }
            }

            return null;
        }
        /// <summary>
        /// Gets the mode list.
        /// </summary>
        /// <returns></returns>
        public Mode[] GetModeList()
        {
            string[] modeTypeGuids = { "6f84c50d-cd5e-484f-8221-92e199e1ab83" };
            List<Mode> modeList = new List<Mode>();
            // Returns an empty array, never null, when the frame has no direct mode children.
            foreach (var childType in this.myNode.GetNodeChildren(false, TraversalMode.NoRecurse))
            {
                if (modeTypeGuids.Contains(childType.TypeGUID))
                {
                    modeList.Add((Mode)Utilities.BaseNodeFixType(new Mode((SectionType)childType)));
                }
            }

            return modeList.ToArray();
        }
        /// <summary>
        /// Gets the signal based signal list.
        /// </summary>
        /// <returns></returns>
        public SignalBasedSignal[] GetSignalBasedSignalList()
        {
            string[] signalBasedSignalTypeGuids = { "7219d3d0-e11d-11de-8a39-0800200c9a66" };
            List<SignalBasedSignal> sbsList = new List<SignalBasedSignal>();
            // Returns an empty array, never null, when there are no direct signal-based signal
            // children.
            foreach (var childType in this.myNode.GetNodeChildren(false, TraversalMode.NoRecurse))
            {
                if (signalBasedSignalTypeGuids.Contains(childType.TypeGUID))
                {
                    sbsList.Add((SignalBasedSignal)Utilities.BaseNodeFixType(new SignalBasedSignal((ChannelType)childType)));
                }
            }

            return sbsList.ToArray();
        }
        /// <summary>
        /// Gets the frame information.
        /// </summary>
        /// <returns></returns>
        public FrameInformation GetFrameInformation()
        {
            string[] frameInformationTypeGuids = { "a5d35785-178b-4458-a99d-9cddf0d92894" };
            // Only direct children are searched, and the first match is returned.
            foreach (var childType in this.myNode.GetNodeChildren(false, TraversalMode.NoRecurse))
            {
                if (frameInformationTypeGuids.Contains(childType.TypeGUID))
                {
                    return (FrameInformation)Utilities.BaseNodeFixType(new FrameInformation((SectionType)childType));
                }
            }

            return null;
        }
        /// <summary>
        /// Gets the frame faulting.
        /// </summary>
        /// <returns></returns>
        public FrameFaulting GetFrameFaulting()
        {
            string[] frameFaultingTypeGuids = { "b1737caf-8616-43a8-a3b8-312e463bcbdc" };
            foreach (var childType in this.myNode.GetNodeChildren(false, TraversalMode.NoRecurse))
            {
                if (frameFaultingTypeGuids.Contains(childType.TypeGUID))
                {
                    return (FrameFaulting)Utilities.BaseNodeFixType(new FrameFaulting((SectionType)childType));
                }
            }

            return null;
        }
        /// <summary>
        /// Gets the automatic frame processing.
        /// </summary>
        /// <returns></returns>
        public AutomaticFrameProcessing GetAutomaticFrameProcessing()
        {
            string[] automaticTypeGuids = { "de4ea21d-9657-4d26-a095-968d679708d4" };
            foreach (var childType in this.myNode.GetNodeChildren(false, TraversalMode.NoRecurse))
            {
                if (automaticTypeGuids.Contains(childType.TypeGUID))
                {
                    return (AutomaticFrameProcessing)Utilities.BaseNodeFixType(new AutomaticFrameProcessing((SectionType)childType));
                }
            }

            return null;
        }
        
        #endregion


        #region Internal Helpers

        /// <summary>
        /// Adds the multiplexer.
        /// </summary>
        /// <param name="multiplexer">The multiplexer.</param>
        /// <param name="error">Error code is there is an error.</param>
        /// <returns>Returns true if the input Multiplexer is not null and there is no error.</returns>
        internal bool AddMultiplexer(Multiplexer multiplexer, out Error error)
        {
            if (multiplexer == null)
            {
                error = new Error(ErrorCode.InvalidArgument, "Input multiplexer cannot be null.");
                return false;
            }

            // The add call takes an array by ref, so the single node is wrapped in a one-element
            // array. DuplicateOpThrowOnDuplicate asks the add to throw on a duplicate, and a
            // VeriStandException from it becomes the returned error.
            var copyGroup = new[] { (ChannelType)multiplexer.myNode };
            try
            {
                // error is set before the call, so a false return without an exception still
                // reports NoError. The Create methods then return null with no error set. Only
                // VeriStandException is caught; other exceptions propagate to the caller.
                error = Error.NoError;
                return ((SectionType)this.myNode).AddMultipleChannelType(ref copyGroup, DuplicateOp.DuplicateOpThrowOnDuplicate);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// Adds the mode.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="error">Error code is there is an error.</param>
        /// <returns>Return true if the input Mode is not null and there is no error.</returns>
        internal bool AddMode(Mode mode, out Error error)
        {
            if (mode == null)
            {
                error = new Error(ErrorCode.InvalidArgument, "Input mode cannot be null.");
                return false;
            }

            // Same wrapping and error handling as AddMultiplexer. Sections go through
            // AddMultipleSectionType, while multiplexers and signal-based signals go through
            // AddMultipleChannelType.
            var copyGroup = new[] { (SectionType)mode.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)this.myNode).AddMultipleSectionType(ref copyGroup, DuplicateOp.DuplicateOpThrowOnDuplicate);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// Adds the signal based signal.
        /// </summary>
        /// <param name="signalBasedSignal">The signal based signal.</param>
        /// <param name="error">Error code is there is an error.</param>
        /// <returns>Returns true if the input SignalBasedSignal is not null and there is no error.</returns>
        internal bool AddSignalBasedSignal(SignalBasedSignal signalBasedSignal, out Error error)
        {
            if (signalBasedSignal == null)
            {
                error = new Error(ErrorCode.InvalidArgument, "Input SignalBasedSignal cannot be null.");
                return false;
            }

            // Same pattern as AddMultiplexer, since a signal-based signal is added as a channel.
            var copyGroup = new[] { (ChannelType)signalBasedSignal.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)this.myNode).AddMultipleChannelType(ref copyGroup, DuplicateOp.DuplicateOpThrowOnDuplicate);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// Adds the Frame Information section.
        /// </summary>
        /// <param name="frameInformation">The frame information to add.</param>
        /// <param name="error">Error code is there is an error.</param>
        /// <returns>Return true if the input FrameInformation is not null and there is no error.</returns>
        internal bool AddFrameInformation(FrameInformation frameInformation, out Error error)
        {
            if (frameInformation == null)
            {
                error = new Error(ErrorCode.InvalidArgument, "Frame information to add cannot be null.");
                return false;
            }

            var copyGroup = new[] { (SectionType)frameInformation.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)this.myNode).AddMultipleSectionType(ref copyGroup, DuplicateOp.DuplicateOpThrowOnDuplicate);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// Adds the Frame Faulting section.
        /// </summary>
        /// <param name="frameFaulting">The frame faulting.</param>
        /// <param name="error">Error code is there is an error.</param>
        /// <returns>Return true if the input FrameFaulting is not null and there is no error.</returns>
        internal bool AddFrameFaulting(FrameFaulting frameFaulting, out Error error)
        {
            if (frameFaulting == null)
            {
                error = new Error(ErrorCode.InvalidArgument, "FrameFaulting to add cannot be null.");
                return false;
            }

            var copyGroup = new[] { (SectionType)frameFaulting.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)this.myNode).AddMultipleSectionType(ref copyGroup, DuplicateOp.DuplicateOpThrowOnDuplicate);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// Adds the Automatic frame processing section.
        /// </summary>
        /// <param name="automaticFrameProcessing">The automatic frame processing to add.</param>
        /// <param name="error">Error code is there is an error.</param>
        /// <returns>Return true if the input AutomaticFrameProcessing is not null and there is no error.</returns>
        internal bool AddAutomaticFrameProcessing(AutomaticFrameProcessing automaticFrameProcessing, out Error error)
        {
            if (automaticFrameProcessing == null)
            {
                error = new Error(ErrorCode.InvalidArgument, " AutomaticFrameProcessing to add cannot be null.");
                return false;
            }

            var copyGroup = new[] { (SectionType)automaticFrameProcessing.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)this.myNode).AddMultipleSectionType(ref copyGroup, DuplicateOp.DuplicateOpThrowOnDuplicate);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        #endregion
    }
}
