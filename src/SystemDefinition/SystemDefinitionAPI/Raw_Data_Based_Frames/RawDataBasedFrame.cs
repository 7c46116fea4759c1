using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemStorage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class RawDataBasedFrame : Section
    {
        #region Properties

        #region Frame properties
        /// <summary>
        /// Backed by the "user.CD.Transmit trigger" U16 property. The stored number is cast
        /// straight to FrameTriggerType without a range check, so a value outside the enum comes
        /// back unchanged as an unnamed member.
        /// </summary>
        internal FrameTriggerType _TransmitTrigger
        {
            get
            {
                ushort v;

                myNode.GetU16Property("user.CD.Transmit trigger", out v);
                return (FrameTriggerType)v;
            }
            set
            {
                myNode.SetU16Property("user.CD.Transmit trigger", (ushort)value);
            }
        }
        /// <summary>
        /// This property has no setter. Change the trigger through SetTransmitTrigger, which also
        /// adds or removes the trigger channel to match the trigger type.
        /// </summary>
        public FrameTriggerType TransmitTrigger
        {
            get
            {
                return _TransmitTrigger;
            }
        }

        /// <summary>
        /// Phase is stored as a U16 and cast to FramePhaseType without validation. Keep the
        /// (ushort) casts in both accessors, or the stored width will change.
        /// </summary>
        internal FramePhaseType _Phase
        {
            get
            {
                ushort v;

                myNode.GetU16Property("user.CD.Phase", out v);
                return (FramePhaseType)v;
            }
            set
            {
                myNode.SetU16Property("user.CD.Phase", (ushort)value);
            }
        }
        public FramePhaseType Phase
        {
            get
            {
                return _Phase;
            }
            set
            {
                _Phase = value;
            }
        }
        /// <summary>
        /// Unlike trigger and phase, the frame type is stored as an I32 property. Reading it with
        /// the U16 accessors would not match how it was written.
        /// </summary>
        internal FrameType _FrameType
        {
            get
            {
                int v;

                myNode.GetI32Property("user.CD.Frame type", out v);
                return (FrameType)v;
            }
            set
            {
                myNode.SetI32Property("user.CD.Frame type", (int)value);
            }
        }
        public FrameType FrameType
        {
            get
            {
                return _FrameType;
            }
            set
            {
                _FrameType = value;
            }
        }
        #endregion
        #endregion
        #region Public Methods

        /// <summary>
        /// Create a raw data based channel in this frame.  This function creates the ability to automatically configure the start bit and number of bits for a channel, rather than forcing the user to configure them all on their own.  Later, these parameters can be changed to have automatic resizing functionality or for other functionality behaviors.
        /// </summary>
        /// <param name="StartBit">The start bit of the channel in this frame.</param>
        /// <param name="NumberOfBits">The number of bits of the channel.</param>
        /// <param name="RawDataBasedChannel">The created raw data based channel.</param>
        /// <returns><b>True</b> if the channel was successfully created.<br/>
        /// <b>False</b> if the channel was unsuccessfully created for any reason.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateRawDataBasedChannel(uint StartBit, uint NumberOfBits, out RawDataBasedChannel RawDataBasedChannel)
        {
            Error error;
            // Success is judged only by error.IsError. The out channel is whatever the Error
            // overload returned, and that can be null.
            RawDataBasedChannel = CreateRawDataBasedChannel(StartBit, NumberOfBits, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Create a raw data based channel in this frame.  This function creates the ability to automatically configure the start bit and number of bits for a channel, rather than forcing the user to configure them all on their own.  Later, these parameters can be changed to have automatic resizing functionality or for other functionality behaviors.
        /// </summary>
        /// <param name="StartBit">The start bit of the channel in this frame.</param>
        /// <param name="NumberOfBits">The number of bits of the channel.</param>
        /// <param name="error">A <see cref="NationalInstruments.VeriStand.SystemDefinitionAPI.Error"/> containing error and warning information about the action performed.</param>
        /// <returns>The created raw data based channel object.<br/>
        /// <b>null</b> if the channel was unsuccessfully created for any reason.</returns>
        public RawDataBasedChannel CreateRawDataBasedChannel(uint StartBit, uint NumberOfBits, out Error error)
        {
            // The frame must sit under a frame group, and that group under a direction node.
            // Either missing parent fails the call before any node is built.
            BaseNode _ParentFrameGroup;
            GetParent(out _ParentFrameGroup);
            if (_ParentFrameGroup == null)
            {
                error = new Error(ErrorCode.AddFailed, "Parent Frame Group cannot be null");
                return null;
            }

            BaseNode _ParentDirection;
            _ParentFrameGroup.GetParent(out _ParentDirection);
            if (_ParentDirection == null)
            {
                error = new Error(ErrorCode.AddFailed, "Parent Direction cannot be null");
                return null;
            }

            // The direction node's type GUID is the one CreateFrameFaulting rejects as "not
            // attached to a Outgoing object". Here it sets the channel's outgoing flag instead of
            // failing, so channels under any other direction are built as not outgoing.
            bool IsOutgoing = _ParentDirection.TypeGUID == "d075fd3c-26e0-441d-9251-d2f3a94279ee";

            // Name example: frame "Engine", StartBit 8, NumberOfBits 16 gives "Engine (8, 16)".
            // The frame's current Enable64Bit is passed, along with 0.0 as the value argument.
            RawDataBasedChannel channel = new RawDataBasedChannel(string.Format("{0} ({1}, {2})", Name, StartBit, NumberOfBits), StartBit, NumberOfBits, Enable64Bit, 0.0, IsOutgoing);
            
            // Returns null whenever the add fails, so a second channel with the same start bit and
            // size is refused by the duplicate check in AddRawDataBasedChannel.
            return AddRawDataBasedChannel(channel, out error) ? channel : null;
        }

        /// <summary>
        /// Create a frame information section in the frame.
        /// </summary>
        /// <param name="CreateTimeInformationChannels">Option to create the Transmit Time Difference and Receive Time channels.</param>
        /// <param name="CreateFrameID">Option to create the frame ID channel with the first bit set to an on value.  This is useful for synchronizing incoming frames.</param>
        /// <param name="frameInformation">The frame information section in case of success, null in case of failure of unsuccessful.</param>
        /// <returns><b>True</b> if the channel was successfully created.<br/>
        /// <b>False</b> if the channel was unsuccessfully created for any reason.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateFrameInformation(bool CreateTimeInformationChannels, bool CreateFrameID, out FrameInformation frameInformation)
        {
            Error error;
            // Success is judged only by error.IsError, so the out section may be null even when
            // this returns true.
            frameInformation = CreateFrameInformation(CreateTimeInformationChannels, CreateFrameID, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Create a frame information section in the frame.
        /// </summary>
        /// <param name="CreateTimeInformationChannels">Option to create the Transmit Time Difference and Receive Time channels.</param>
        /// <param name="CreateFrameID">Option to create the frame ID channel with the first bit set to an on value.  This is useful for synchronizing incoming frames.</param>
        /// <param name="error">A <see cref="NationalInstruments.VeriStand.SystemDefinitionAPI.Error"/> containing error and warning information about the action performed.</param>
        /// <returns>The Frame information section in case of success, null in case of failure.</returns>
        public FrameInformation CreateFrameInformation(bool CreateTimeInformationChannels, bool CreateFrameID, out Error error)
        {
            // The existing-section check runs first. A repeat call returns the present section
            // with a warning and ignores both flags and the parent checks.
            FrameInformation frameInformation = GetFrameInformation();

            if (frameInformation != null)
            {
                error = new Error(ErrorCode.AddSucceedWithWarning, "Frame information section already exists.");
                return frameInformation;
            }

            // With both options false nothing is built. The result is null with a warning code,
            // not a failure code.
            if (!(CreateTimeInformationChannels || CreateFrameID))
            {
                error = new Error(ErrorCode.AddSucceedWithWarning, "No sections to create.");
                return null;
            }

            BaseNode _ParentFrame;
            GetParent(out _ParentFrame);
            if (_ParentFrame == null)
            {
                error = new Error(ErrorCode.AddFailed, "Parent cannot be null.");
                return null;
            }

            // The frame's grandparent must carry the incoming-frames section type. Any other
            // placement fails with AddFailed.
            BaseNode _ParentSection;
            _ParentFrame.GetParent(out _ParentSection);
            if (_ParentSection == null || _ParentSection.TypeGUID != "0ac15bb8-b436-4a40-a28b-ffdadc8f9663")
            {
                error = new Error(ErrorCode.AddFailed, "Frame is not under the incoming frames section.");
                return null;
            }

            // The section is named from the same GUID that GetFrameInformation searches for, and
            // it receives this frame's current ID.
            FrameInformation section = new FrameInformation(Utilities.GetLocalizedNameByGUID("a5d35785-178b-4458-a99d-9cddf0d92894"), CreateTimeInformationChannels, CreateFrameID, ID);

            // Returns null if the add is rejected, including the duplicate case.
            return AddFrameInformation(section, out error) ? section : null;
        }

        /// <summary>
        /// Create a frame faulting section in the frame.
        /// </summary>
        /// <param name="CreateSkipCyclicFrames">Option to create skip cyclic frames channel.</param>
        /// <param name="CreateTransmitTime">Option to create transmit time channel.</param>
        /// <param name="frameFaulting">The frame information section in case of success, null in case of failure.</param>
        /// <returns><b>True</b> if the channel was successfully created.<br/>
        /// <b>False</b> if the channel was unsuccessfully created for any reason.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateFrameFaulting(bool CreateSkipCyclicFrames, bool CreateTransmitTime, out FrameFaulting frameFaulting)
        {
            Error error;
            // Success is judged only by error.IsError, so the out section may be null even when
            // this returns true.
            frameFaulting = CreateFrameFaulting(CreateSkipCyclicFrames, CreateTransmitTime, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Create a frame faulting section in the frame.
        /// </summary>
        /// <param name="CreateSkipCyclicFrames">Option to create skip cyclic frames channel.</param>
        /// <param name="CreateTransmitTime">Option to create transmit time channel.</param>
        /// <param name="error">A <see cref="NationalInstruments.VeriStand.SystemDefinitionAPI.Error"/> containing error and warning information about the action performed.</param>
        /// <returns>The Frame information section in case of success, null in case of failure.</returns>
        public FrameFaulting CreateFrameFaulting(bool CreateSkipCyclicFrames, bool CreateTransmitTime, out Error error)
        {
            // As with frame information, an existing section is returned with a warning before the
            // flags or parents are looked at.
            FrameFaulting frameFaulting = GetFrameFaulting();

            if (frameFaulting != null)
            {
                error = new Error(ErrorCode.AddSucceedWithWarning, "Frame Faulting section already exists.");
                return frameFaulting;
            }

            // With both options false, the result is null with a warning code and nothing is
            // added.
            if (!(CreateSkipCyclicFrames || CreateTransmitTime))
            {
                error = new Error(ErrorCode.AddSucceedWithWarning, "No sections needed to be created.");
                return null;
            }

            // Three ancestors are checked in order: the cyclic object, then the outgoing
            // direction, then the CAN port. Each level fails with its own AddFailed message.
            BaseNode _Frame;
            GetParent(out _Frame);
            if ((_Frame == null) || _Frame.TypeGUID != "0567caea-3ae2-4e37-9b27-80fef664cbd7")
            {
                error = new Error(ErrorCode.AddFailed, "Frame is not attached to a Cyclic object.");
                return null;
            }

            BaseNode _FrameDirection;
            _Frame.GetParent(out _FrameDirection);
            if ((_FrameDirection == null) || _FrameDirection.TypeGUID != "d075fd3c-26e0-441d-9251-d2f3a94279ee")
            {
                error = new Error(ErrorCode.AddFailed, "Frame is not attached to a Outgoing object.");
                return null;
            }

            BaseNode _CANPort;
            _FrameDirection.GetParent(out _CANPort);
            // A port whose type GUID carries the "-DISABLED" suffix is accepted the same as an
            // enabled one.
            if (_CANPort == null || ((_CANPort.TypeGUID != "389a82a6-36c1-4557-a906-147449b05d6a") && (_CANPort.TypeGUID != "389a82a6-36c1-4557-a906-147449b05d6a" + "-DISABLED")))
            {
                error = new Error(ErrorCode.AddFailed, "Frame is not attached to a CAN Port.");
                return null;
            }

            // The frame's current TransmitTime is passed to the new section when it is built, so
            // later changes to TransmitTime are not part of that call.
            FrameFaulting section = new FrameFaulting(Utilities.GetLocalizedNameByGUID("b1737caf-8616-43a8-a3b8-312e463bcbdc"), CreateSkipCyclicFrames, CreateTransmitTime, TransmitTime);

            // Returns null if the add is rejected.
            return AddFrameFaulting(section, out error) ? section : null;
        }

        /// <summary>
        /// Create an Automatic Frame Processing Section.  This section can only be under an incoming frame, and it is designed to hold information about the AFP such as whether it is required or not.<br/>
        /// <br/>Important Note: The incoming frame HAS to have a valid configuration file already for this call to succeed.  It reads in the configuration file to set the default configuration for this section.  If you wish to modify the configuration of the AFP, but do not have the AFP INI file, read it first.
        /// </summary>
        /// <param name="automaticFrameProcessing">The newly created Automatic Frame Processing section, or null if unsuccessful.</param>
        /// <returns><b>True</b> if the channel was successfully created.<br/>
        /// <b>False</b> if the channel was unsuccessfully created for any reason.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateAutomaticFrameProcessing(out AutomaticFrameProcessing automaticFrameProcessing)
        {
            Error error;
            // Success is judged only by error.IsError.
            automaticFrameProcessing = CreateAutomaticFrameProcessing(out error);
            return !error.IsError;
        }

        /// <summary>
        /// Create an Automatic Frame Processing Section.  This section can only be under an incoming frame, and it is designed to hold information about the AFP such as whether it is required or not.<br/>
        /// <br/>Important Note: The incoming frame HAS to have a valid configuration file already for this call to succeed.  It reads in the configuration file to set the default configuration for this section.  If you wish to modify the configuration of the AFP, but do not have the AFP INI file, read it first.
        /// </summary>
        /// <param name="error">A <see cref="NationalInstruments.VeriStand.SystemDefinitionAPI.Error"/> containing error and warning information about the action performed.</param>
        /// <returns>The created <see cref="NationalInstruments.VeriStand.SystemDefinitionAPI.AutomaticFrameProcessing"/> object.</returns>
        public AutomaticFrameProcessing CreateAutomaticFrameProcessing(out Error error)
        {
            // An existing section is returned with a warning code before any parent or port check.
            AutomaticFrameProcessing automaticFrameProcessing = GetAutomaticFrameProcessing();

            if (automaticFrameProcessing != null)
            {
                error = new Error(ErrorCode.AddSucceedWithWarning, "Frame Faulting section already exists.");
                return automaticFrameProcessing;
            }

            BaseNode _Frame;
            this.GetParent(out _Frame);
            if (_Frame == null)
            {
                error = new Error(ErrorCode.AddFailed, "Frame not attached.");
                return null;
            }

            BaseNode _FrameDirection;
            _Frame.GetParent(out _FrameDirection);
            // The same outgoing direction and CAN port rules as CreateFrameFaulting apply here,
            // and the "-DISABLED" port type is accepted too.
            if (_FrameDirection == null || _FrameDirection.TypeGUID != "d075fd3c-26e0-441d-9251-d2f3a94279ee")
            {
                error = new Error(ErrorCode.AddFailed, "Frame not attached to an outgoing object.");
                return null;
            }

            BaseNode _CANPort;
            _FrameDirection.GetParent(out _CANPort);
            if (_CANPort == null || ((_CANPort.TypeGUID != "389a82a6-36c1-4557-a906-147449b05d6a") && (_CANPort.TypeGUID != "389a82a6-36c1-4557-a906-147449b05d6a" + "-DISABLED")))
            {
                error = new Error(ErrorCode.AddFailed, "Frame not attached to a CAN Port.");
                return null;
            }

            // The section is built only when the "user.CD.AFP INI File" property can be read from
            // the port node. Otherwise the call fails with "not configured".
            if (_CANPort.BaseNodeType.GetStringProperty("user.CD.AFP INI File", out string _AFPINIFile))
            {
                AutomaticFrameProcessing section = new AutomaticFrameProcessing(Utilities.GetLocalizedNameByGUID("de4ea21d-9657-4d26-a095-968d679708d4"));

                return AddAutomaticFrameProcessing(section, out error) ? section : null;
            }
            else
            {
                error = new Error(ErrorCode.AddFailed, "Automatic Frame Processing is not configured.");
                return null;
            }
        }

        /// <summary>
        /// Clear the frame's disable flag and remove the enable/disable channel.
        /// </summary>
        public void DisableTransmissionTrigger()
        {
            // Sets the stored flag to false and removes the "user.CD.Enable/Disable channel"
            // dependency, so DisableChannel reads null afterwards.
            _Disabled = false;
            myNode.RemoveProperty("user.CD.Enable/Disable channel");
        }

        /// <summary>
        /// Set the frame's disable flag.  Also, configure the encompassing enabled/disabled trigger channel (which also must be an input channel.)
        /// </summary>
        /// <param name="DisableChannel">The encompassing channel to enable or disable this frame's transmission.</param>
        public void EnableTransmissionTrigger(BaseNode DisableChannel)
        {
            // Sets the stored flag to true and records the given node as the dependency. A null
            // node stores an empty dependency.
            _Disabled = true;
            _DisableChannel = DisableChannel;
        }

        /// <summary>
        /// Set the transmission trigger and channel (if necessary) for individual frame control of transmission.
        /// </summary>
        /// <param name="TriggerType">Whether the individual trigger is primary or phase-controlled.</param>
        /// <param name="TriggerChannel">If phase-controlled, the phase control channel for this frame.</param>
        public void SetTransmitTrigger(FrameTriggerType TriggerType, BaseNode TriggerChannel)
        {
            // The trigger type is written before the channel is handled, so it changes even if the
            // else branch throws.
            _TransmitTrigger = TriggerType;
            // For Primary, any stored trigger channel is removed and TriggerChannel is ignored.
            // For any other type, TriggerChannel must not be null, because its BaseNodeType is
            // read directly.
            if (TriggerType == FrameTriggerType.Primary)
            {
                myNode.RemoveProperty("user.CD.Trigger channel");
            }
            else
            {
                myNode.SetDependentNodeValue("user.CD.Trigger channel", TriggerChannel.BaseNodeType);
            }
        }

        /// <summary>
        /// Retrieve all raw data based channels in this frame.
        /// </summary>
        /// <returns>A list of Raw Data Based Channels.</returns>
        public RawDataBasedChannel[] GetRawDataBasedChannelList()
        {
            // Only children whose type GUID matches the raw data based channel type are wrapped.
            // Other children are skipped.
            string[] moduleTypes = { "28071eb0-e11d-11de-8a39-0800200c9a66" };
            List<RawDataBasedChannel > returnArray = new List<RawDataBasedChannel>();

            // The whole child list is scanned each call. The result is an empty array, never null,
            // when no channel matches.
            BaseNodeType[] nodes = myNode.GetNodeChildren(false, TraversalMode.DepthFirst);
            foreach (var node in nodes)
            {
                if (moduleTypes.Contains(node.TypeGUID))
                {
                    returnArray.Add((RawDataBasedChannel)Utilities.BaseNodeFixType(new RawDataBasedChannel((ChannelType)node)));
                }
            }

            return returnArray.ToArray();
        }

        /// <summary>
        /// Retrieve the configured frame information section.
        /// </summary>
        /// <returns>The frame information section, or null if it is not a valid section.</returns>
        public FrameInformation GetFrameInformation()
        {
            // Returns the first child found with the frame information type. Any later matches are
            // ignored.
            string[] moduleTypes = { "a5d35785-178b-4458-a99d-9cddf0d92894" };

            BaseNodeType[] nodes = myNode.GetNodeChildren(false, TraversalMode.DepthFirst);
            foreach (var node in nodes)
            {
                if (moduleTypes.Contains(node.TypeGUID))
                {
                    return (FrameInformation)Utilities.BaseNodeFixType(new FrameInformation((SectionType)node));
                }
            }

            // Null means no such child exists. The Create methods rely on this to decide whether
            // to add a new section.
            return null;
        }

        /// <summary>
        /// Retrieve the configured frame faulting section.
        /// </summary>
        /// <returns>The frame faulting section, or null if it is not a valid section.</returns>
        public FrameFaulting GetFrameFaulting()
        {
            // Returns the first frame faulting child in traversal order.
            string[] moduleTypes = { "b1737caf-8616-43a8-a3b8-312e463bcbdc" };

            BaseNodeType[] nodes = myNode.GetNodeChildren(false, TraversalMode.DepthFirst);
            foreach (var node in nodes)
            {
                if (moduleTypes.Contains(node.TypeGUID))
                {
                    return (FrameFaulting)Utilities.BaseNodeFixType(new FrameFaulting((SectionType)node));
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieve the configured Automatic Frame Processing section.
        /// </summary>
        /// <returns>The Automatic Frame Processing section, or null if it is not a valid section.</returns>
        public AutomaticFrameProcessing GetAutomaticFrameProcessing()
        {
            // Returns the first Automatic Frame Processing child in traversal order.
            string[] moduleTypes = { "de4ea21d-9657-4d26-a095-968d679708d4" };

            BaseNodeType[] nodes = myNode.GetNodeChildren(false, TraversalMode.DepthFirst);
            foreach (var node in nodes)
            {
                if (moduleTypes.Contains(node.TypeGUID))
                {
                    return (AutomaticFrameProcessing)Utilities.BaseNodeFixType(new AutomaticFrameProcessing((SectionType)node));
                }
            }

            return null;
        }


        #endregion
        #region Methods
        #region Internal

        /// <summary>
        /// Calculates the frame md5 based upon the input parameters.  This is used for creating unique frame indentifiers to made auto-merging easier.
        /// </summary>
        /// <param name="id">The frame ID.</param>
        /// <param name="name">The frame name.</param>
        /// <param name="payloadLength">The frame's payload length.</param>
        /// <param name="signalNames">An array of strings containing signal names.  Only used for CAN and J1939 frames.</param>
        internal void CalculateFrameMD5(uint id, string name, uint payloadLength, string[] signalNames)
        {
            // The id, name and payloadLength arguments are not used. The identifier is built from
            // the stored ID, Name and PayloadLength, so those must be set before this runs.
            // Example: ID 256, Name "Engine", PayloadLength 8, signals "Rpm" and "Temp" give "256
            // Engine 8 RpmTemp".
            string frameNameIdentifier = string.Format("{0} {1} {2} ", ID, Name, PayloadLength);
            // A null signal list adds nothing, and the identifier then ends with the trailing
            // space after the payload length.
            if (signalNames != null)
            {
                foreach (string signalName in signalNames)
                {
                    // Signal names are joined with no separator, so the signal lists "AB","C" and
                    // "A","BC" yield the same identifier.
                    frameNameIdentifier = frameNameIdentifier + signalName;
                }
            }
            // The MD5 text from MD5Utilities is stored as its UTF-8 bytes, not as the raw digest
            // bytes.
            _MD5 = Encoding.UTF8.GetBytes(MD5Utilities.getMD5ForString(frameNameIdentifier));
        }

        internal RawDataBasedFrame(BaseNodeType node) { myNode = (SectionType)node; }
        internal RawDataBasedFrame(SectionType node) { myNode = node; }
        /// <summary>
        /// Leaves myNode null. Any property access on such an instance fails until a node is
        /// assigned.
        /// </summary>
        internal RawDataBasedFrame() { myNode = null; }
        /// <summary>
        /// Create a raw based frame.  By default, this section does not make a new file on disk for automatic merging
        /// </summary>
        /// <param name="Name">The display name of the raw data based frame.</param>
        /// <param name="ID">The frame ID of the raw data based frame.</param>
        /// <param name="OwningDatabase">The owning database of the frame.</param>
        /// <param name="ClusterName">The cluster name of the frame, parsed from the database.</param>
        /// <param name="PayloadLength">The payload length of the raw data based frame.</param>
        /// <param name="StartTimeOffset">The start time offset of this frame from cycle beginning.  This property will automatically pad the cyclic frame in order for the startTimeOffset to be respected.  If it cannot be, it will fail.</param>
        /// <param name="Enable64Bit">Whether or not 64 bit mode is enabled.  Note: if <paramref name="PayloadLength"/> > 8, this is automatically treated as true.</param>
        /// <param name="SignalNames">An array of signal names of the frame for automatic processing.</param>
        public RawDataBasedFrame(string Name, uint ID, Database OwningDatabase, string ClusterName, uint PayloadLength, double StartTimeOffset, bool Enable64Bit, string[] SignalNames)
        {
            // Initialize must run right after the node is created. It writes defaults that the
            // assignments below then overwrite.
            myNode = new SectionType(Name, "7d79db30-e05a-11de-8a39-0800200c9a66");
            Initialize();
            _ID = ID;
            _OwningDatabase = OwningDatabase;
            // OwningDatabase is dereferenced here, so passing null throws. Its Name is copied into
            // the alias once and does not follow later renames.
            _DatabaseAlias = OwningDatabase.Name;
            _ClusterName = ClusterName;
            _PayloadLength = PayloadLength;
            _StartTimeOffset = StartTimeOffset;
            _Enable64Bit = Enable64Bit;
            // Must stay last, because the identifier reads the stored ID, Name and PayloadLength
            // written above.
            CalculateFrameMD5(ID, Name, PayloadLength, SignalNames);
        }

        /// <summary>
        /// Called when destroying this object, to release memory.
        /// </summary>
        ~RawDataBasedFrame()
        {
            // Only drops the reference to the node. Nothing is removed from any parent or file.
            myNode = null;
        }

        internal override void Initialize()
        {
            // The base defaults are written first, then every frame property gets a default. Start
            // time offset defaults to -1 and the owning database to an empty dependency. Trigger,
            // phase, frame type, Enable/Disable flag and Frame Cyclic Trigger get no default here.
            base.Initialize();
            ((SectionType)myNode).SetU32Property("user.CD.Frame ID", 0);
            ((SectionType)myNode).SetU32Property("user.CD.Frame Payload Length", 0);
            ((SectionType)myNode).SetBinaryStringProperty("user.CD.MD5 Frame", new byte[0]);
            ((SectionType)myNode).SetDoubleProperty("user.CD.Frame Start Time Offset", -1);
            ((SectionType)myNode).SetDoubleProperty("user.CD.Tx", 0.0);
            ((SectionType)myNode).SetBooleanProperty("user.CD.Enable 64bit", false);
            ((SectionType)myNode).SetDependentNodeValue("user.CD.Owning Database", string.Empty);
            ((SectionType)myNode).SetStringProperty("user.CD.Cluster name", string.Empty);
            ((SectionType)myNode).SetStringProperty("user.CD.DB alias", string.Empty);
            ((SectionType)myNode).SetDoubleProperty("user.CD.Transmit time", 0.0);
            ((SectionType)myNode).SetBooleanProperty("user.CD.SW Cyclic Trigger", false);
        }

        /// <summary>
        /// The frame ID. CAN and J1939 may not have eleven and twenty-nine bit frames that are numerically identical. That is, CAN allows twenty-nine bit frames from 0 - 536,870,911 (including those that are less than eleven bits) and one through eleven bit frames from from 1 - 2,047.  J1939 allows only eleven bit frames from 0 - 2,031,615 and twenty-nine bit frames from 1 - 536,870,911 (including those that are less than eleven bits.)  Only eleven bit mode can be shared between CAN and J1939.
        /// </summary>
        internal virtual uint _ID
        {
            get
            {
                uint v;
                myNode.GetU32Property("user.CD.Frame ID", out v);
                return v;
            }
            set
            {
                myNode.SetU32Property("user.CD.Frame ID", value);
            }
        }
        /// <summary>
        /// The frame ID. CAN and J1939 may not have eleven and twenty-nine bit frames that are numerically identical. That is, CAN allows twenty-nine bit frames from 0 - 536,870,911 (including those that are less than eleven bits) and one through eleven bit frames from from 1 - 2,047.  J1939 allows only eleven bit frames from 0 - 2,031,615 and twenty-nine bit frames from 1 - 536,870,911 (including those that are less than eleven bits.)  Only eleven bit mode can be shared between CAN and J1939.
        /// </summary>
        public virtual uint ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }
        /// <summary>
        /// The payload length of the frame.  If the payload includes bus statistics, account for that here.  The maximum payload length is 255.
        /// </summary>
        internal virtual uint _PayloadLength
        {
            get
            {
                uint v;
                myNode.GetU32Property("user.CD.Frame Payload Length", out v);
                return v;
            }
            set
            {
                myNode.SetU32Property("user.CD.Frame Payload Length", value);
            }
        }
        /// <summary>
        /// The payload length of the frame.  If the payload includes bus statistics, account for that here.  The maximum payload length is 255.
        /// </summary>
        public virtual uint PayloadLength
        {
            get
            {
                return _PayloadLength;
            }
            set
            {
                _PayloadLength = value;
            }
        }
        /// <summary>
        /// Read only CRC used to uniquely identify the frame.  This value is only updated when the frame is written to disk.
        /// </summary>
        internal virtual byte[] _MD5
        {
            get
            {
                byte[] v;
                // The stored value is returned as-is. Before CalculateFrameMD5 runs, it is the
                // empty array written by Initialize.
                myNode.GetBinaryStringProperty("user.CD.MD5 Frame", out v);
                return v;
            }
            set
            {
                myNode.SetBinaryStringProperty("user.CD.MD5 Frame", value);
            }
        }
        /// <summary>
        /// Read only CRC used to uniquely identify the frame.  This value is only updated when the frame is written to disk.
        /// </summary>
        public virtual byte[] MD5
        {
            // This is read-only. The value changes only through CalculateFrameMD5.
            get
            {
                return _MD5;
            }
        }
        /// <summary>
        /// Start time offset indicates how far through the cycle the frame must occur.  This property will automatically pad the cyclic frame in order for the startTimeOffset to be respected.  If it cannot be, it will fail.
        /// </summary>
        internal virtual double _StartTimeOffset
        {
            get
            {
                double v;
                myNode.GetDoubleProperty("user.CD.Frame Start Time Offset", out v);
                return v;
            }
            set
            {
                myNode.SetDoubleProperty("user.CD.Frame Start Time Offset", value);
            }
        }
        /// <summary>
        /// Start time offset indicates how far through the cycle the frame must occur.  This property will automatically pad the cyclic frame in order for the startTimeOffset to be respected.  If it cannot be, it will fail.
        /// </summary>
        public virtual double StartTimeOffset
        {
            get
            {
                return _StartTimeOffset;
            }
            set
            {
                _StartTimeOffset = value;
            }
        }
        /// <summary>
        /// The raw data sent in the transmit frame.
        /// </summary>
        internal virtual double _Tx
        {
            get
            {
                double v;
                myNode.GetDoubleProperty("user.CD.Tx", out v);
                return v;
            }
            set
            {
                myNode.SetDoubleProperty("user.CD.Tx", value);
            }
        }
        /// <summary>
        /// If enabled, allows the frame to transmit up to 64-bits instead of the default 32 bits.  Note that this property is forcibly enabled for CAN or J1939 bus types with a payload length of more than eight bytes.
        /// </summary>
        internal virtual bool _Enable64Bit
        {
            get
            {
                bool v;
                myNode.GetBooleanProperty("user.CD.Enable 64bit", out v);
                return v;
            }
            set
            {
                myNode.SetBooleanProperty("user.CD.Enable 64bit", value);
            }
        }
        /// <summary>
        /// If enabled, allows the frame to transmit up to 64-bits instead of the default 32 bits.  Note that this property is forcibly enabled for CAN or J1939 bus types with a payload length of more than eight bytes.
        /// </summary>
        public virtual bool Enable64Bit
        {
            get
            {
                return _Enable64Bit;
            }
            set
            {
                _Enable64Bit = value;
            }
        }
        /// <summary>
        /// The database alias that owns the frame.
        /// </summary>
        internal virtual BaseNode _OwningDatabase
        {
            get
            {
                BaseNodeType v;
                myNode.GetDependentNodeValue("user.CD.Owning Database", out v);
                // A missing dependency reads as null rather than an empty node.
                if (v == null) return null;
                return Utilities.BaseNodeFixType(new BaseNode(v));
            }
            set
            {
                // Assigning null clears the dependency instead of throwing.
                myNode.SetDependentNodeValue("user.CD.Owning Database", (value == null) ? null : value.myNode);
            }
        }
        /// <summary>
        /// The database alias that owns the frame.
        /// </summary>
        public virtual BaseNode OwningDatabase
        {
            get
            {
                return _OwningDatabase;
            }
            set
            {
                _OwningDatabase = value;
            }
        }
        /// <summary>
        /// Name of the cluster as parsed from the database file.
        /// </summary>
        internal virtual string _ClusterName
        {
            get
            {
                string v;
                myNode.GetStringProperty("user.CD.Cluster name", out v);
                return v;
            }
            set
            {
                myNode.SetStringProperty("user.CD.Cluster name", value);
            }
        }
        /// <summary>
        /// Name of the cluster as parsed from the database file.
        /// </summary>
        public virtual string ClusterName
        {
            get
            {
                return _ClusterName;
            }
            set
            {
                _ClusterName = value;
            }
        }
        /// <summary>
        /// Name of the owning database.
        /// </summary>
        internal virtual string _DatabaseAlias
        {
            get
            {
                string v;
                myNode.GetStringProperty("user.CD.DB alias", out v);
                return v;
            }
            set
            {
                myNode.SetStringProperty("user.CD.DB alias", value);
            }
        }
        /// <summary>
        /// Name of the owning database.
        /// </summary>
        public virtual string DatabaseAlias
        {
            get
            {
                return _DatabaseAlias;
            }
            set
            {
                _DatabaseAlias = value;
            }
        }
        /// <summary>
        /// Additional transmit trigger criteria not covered by the phase.  This property is read-only in this API. Please use the DisableChannel API to enable/disable frame transmission via data channel.
        /// </summary>
        internal virtual bool _Disabled
        {
            get
            {
                bool v;
                myNode.GetBooleanProperty("user.CD.Enable/Disable flag", out v);
                return v;
            }
            set
            {
                myNode.SetBooleanProperty("user.CD.Enable/Disable flag", value);
            }
        }
        /// <summary>
        /// Additional transmit trigger criteria not covered by the phase.  This property is read-only in this API. Please use the DisableChannel API to enable/disable frame transmission via data channel.
        /// </summary>
        public virtual bool Disabled
        {
            get
            {
                return _Disabled;
            }
        }
        /// <summary>
        /// If the frame is in a cyclic frame, this indicated whether to override parent enable, and then frame transmission is only enabled through software cyclic execution.  This property overrules descendant settings.  If this property is set or if it is enabled, frame cyclic trigger behavior will be ignored and the frame will be a software cyclic frame.
        /// </summary>
        internal virtual bool _EnableSoftwareCyclicTrigger
        {
            get
            {
                bool v;
                myNode.GetBooleanProperty("user.CD.SW Cyclic Trigger", out v);
                return v;
            }
            set
            {
                myNode.SetBooleanProperty("user.CD.SW Cyclic Trigger", value);
            }
        }
        /// <summary>
        /// If the frame is in a cyclic frame, this indicated whether to override parent enable, and then frame transmission is only enabled through software cyclic execution.  This property overrules descendant settings.  If this property is set or if it is enabled, frame cyclic trigger behavior will be ignored and the frame will be a software cyclic frame.
        /// </summary>
        public virtual bool EnableSoftwareCyclicTrigger
        {
            get
            {
                return _EnableSoftwareCyclicTrigger;
            }
            set
            {
                _EnableSoftwareCyclicTrigger = value;
            }
        }
        /// <summary>
        /// If the frame is in a Cyclic Frame Transmission object, this property indicates if the cyclic trigger should override the parent enable.  Therefore, if the parent cyclic trigger is in enable mode, a single frame can be disabled so that it doesn't trigger and vice versa.
        /// </summary>
        internal virtual bool _EnableFrameCyclicTrigger
        {
            get
            {
                bool v;
                myNode.GetBooleanProperty("user.CD.Frame Cyclic Trigger", out v);
                return v;
            }
            set
            {
                myNode.SetBooleanProperty("user.CD.Frame Cyclic Trigger", value);
            }
        }
        /// <summary>
        /// If the frame is in a Cyclic Frame Transmission object, this property indicates if the cyclic trigger should override the parent enable.  Therefore, if the parent cyclic trigger is in enable mode, a single frame can be disabled so that it doesn't trigger and vice versa.
        /// </summary>
        public virtual bool EnableFrameCyclicTrigger
        {
            get
            {
                return _EnableFrameCyclicTrigger;
            }
            set
            {
                _EnableFrameCyclicTrigger = value;
            }
        }
        /// <summary>
        /// A channel which, if true, enables the frame to transmit.
        /// </summary>
        internal virtual BaseNode _DisableChannel
        {
            get
            {
                BaseNodeType v;
                myNode.GetDependentNodeValue("user.CD.Enable/Disable channel", out v);
                // Returns null after DisableTransmissionTrigger, because that call removes the
                // property.
                if (v == null) return null;
                return Utilities.BaseNodeFixType(new BaseNode(v));
            }
            set
            {
                // The public DisableChannel has no setter. Set it through
                // EnableTransmissionTrigger, which also sets the flag.
                myNode.SetDependentNodeValue("user.CD.Enable/Disable channel", (value == null) ? null : value.myNode);
            }
        }
        /// <summary>
        /// A channel which, if true, enables the frame to transmit.
        /// </summary>
        public virtual BaseNode DisableChannel
        {
            get
            {
                return _DisableChannel;
            }
        }
        /// <summary>
        /// If <link>_TransmitTrigger</link> is <b>PhaseTriggered</b>, this channel indicates the phase at which the frame will transmit in a cyclic frame group.  An 0 is Command-Cyclic, a 1 is Rest.
        /// </summary>
        internal virtual BaseNode _TriggerChannel
        {
            get
            {
                BaseNodeType v;
                myNode.GetDependentNodeValue("user.CD.Trigger channel", out v);
                // Returns null after SetTransmitTrigger with Primary, because that removes the
                // property.
                if (v == null) return null;
                return Utilities.BaseNodeFixType(new BaseNode(v));
            }
            set
            {
                myNode.SetDependentNodeValue("user.CD.Trigger channel", (value == null) ? null : value.myNode);
            }
        }
        /// <summary>
        /// If <link>_TransmitTrigger</link> is <b>PhaseTriggered</b>, this channel indicates the phase at which the frame will transmit in a cyclic frame group.  An 0 is Command-Cyclic, a 1 is Rest.
        /// </summary>
        public virtual BaseNode TriggerChannel
        {
            get
            {
                return _TriggerChannel;
            }
        }
        /// <summary>
        /// Time difference between when the frame was transmitted relative to the start of the cycle.
        /// </summary>
        internal virtual double _TransmitTime
        {
            get
            {
                double v;
                myNode.GetDoubleProperty("user.CD.Transmit time", out v);
                return v;
            }
            set
            {
                myNode.SetDoubleProperty("user.CD.Transmit time", value);
            }
        }
        /// <summary>
        /// Time difference between when the frame was transmitted relative to the start of the cycle.
        /// </summary>
        public virtual double TransmitTime
        {
            get
            {
                return _TransmitTime;
            }
            set
            {
                _TransmitTime = value;
            }
        }
        #endregion

        #region Private

        /// <summary>
        /// Add a raw data based channel to this frame.  This function is recommended over using the generic AddChannel API.
        /// </summary>
        /// <param name="rawDataBasedChannel">Channel to add.</param>
        /// <param name="error">A <see cref="NationalInstruments.VeriStand.SystemDefinitionAPI.Error"/> containing error and warning information about the operation.</param>
        /// <returns><b>true</b> if the channel was successfully added.<br/>
        /// <b>false</b> if the channel was not able to be added.</returns>
        internal bool AddRawDataBasedChannel(RawDataBasedChannel rawDataBasedChannel, out Error error)
        {
            // A null channel fails with a message and is not passed on to the node.
            if (rawDataBasedChannel == null)
            {
                error = new Error(ErrorCode.AddFailed, "Channel to add cannot be null");
                return false;
            }

            // A one-element array is built because the node only offers a multiple-add call.
            ChannelType[] channelTypes = { (ChannelType)rawDataBasedChannel.myNode };

            try
            {
                // Error is set to NoError before the add. If the add returns false without
                // throwing, the result is false while the error still reads as no error.
                error = Error.NoError;
                // add to end
                return ((SectionType)myNode).AddMultipleChannelType(ref channelTypes, DuplicateOp.DupOpThrow);
            }
            catch (VeriStandException ex)
            {
                // Only VeriStandException is turned into an Error. Any other exception propagates
                // to the caller.
                error = new Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Add a frame information to this frame.
        /// </summary>
        /// <param name="frameInformation">Frame information to add.</param>
        /// <param name="error">A <see cref="NationalInstruments.VeriStand.SystemDefinitionAPI.Error"/> containing error and warning information about the operation.</param>
        /// <returns><b>true</b> if the section was successfully added.<br/>
        /// <b>false</b> if the section was not able to be added.</returns>
        internal bool AddFrameInformation(FrameInformation frameInformation, out Error error)
        {
            // A null section fails with a message and nothing is added.
            if (frameInformation == null)
            {
                error = new Error(ErrorCode.AddFailed, "Frame information to add cannot be null.");
                return false;
            }

            SectionType[] frameInformationTypes = { (SectionType)frameInformation.myNode };

            try
            {
                // The same pattern as the channel add: NoError is preset, and DupOpThrow turns a
                // clash into a caught VeriStandException.
                error = Error.NoError;
                // add to end
                return ((SectionType)myNode).AddMultipleSectionType(ref frameInformationTypes, DuplicateOp.DupOpThrow);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Add a frame faulting section to this frame.
        /// </summary>
        /// <param name="frameFaulting">Frame faulting section to add.</param>
        /// <param name="error">A <see cref="NationalInstruments.VeriStand.SystemDefinitionAPI.Error"/> containing error and warning information about the operation.</param>
        /// <returns><b>true</b> if the section was successfully added.<br/>
        /// <b>false</b> if the section was not able to be added.</returns>
        internal bool AddFrameFaulting(FrameFaulting frameFaulting, out Error error)
        {
            if (frameFaulting == null)
            {
                error = new Error(ErrorCode.AddFailed, "FrameFaulting to add cannot be null.");
                return false;
            }

            SectionType[] frameFaultingTypes = { (SectionType)frameFaulting.myNode };

            try
            {
                // NoError is preset, and a false return without an exception still reports no
                // error.
                error = Error.NoError;
                // add to end
                return ((SectionType)myNode).AddMultipleSectionType(ref frameFaultingTypes, DuplicateOp.DupOpThrow);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Add an automatic frame processing section to this frame.
        /// </summary>
        /// <param name="automaticFrameProcessing">Automatic frame processing section to add.</param>
        /// <param name="error">A <see cref="NationalInstruments.VeriStand.SystemDefinitionAPI.Error"/> containing error and warning information about the operation.</param>
        /// <returns><b>true</b> if the section was successfully added.<br/>
        /// <b>false</b> if the section was not able to be added.</returns>
        internal bool AddAutomaticFrameProcessing(AutomaticFrameProcessing automaticFrameProcessing, out Error error)
        {
            if (automaticFrameProcessing == null)
            {
                error = new Error(ErrorCode.AddFailed, " AutomaticFrameProcessing to add cannot be null.");
                return false;
            }

            SectionType[] automaticFrameProcessingType = { (SectionType)automaticFrameProcessing.myNode };

            try
            {
                // NoError is preset, and only VeriStandException is caught.
                error = Error.NoError;
                // add to end
                return ((SectionType)myNode).AddMultipleSectionType(ref automaticFrameProcessingType, DuplicateOp.DupOpThrow);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }

        #endregion
        #endregion
    }
}
