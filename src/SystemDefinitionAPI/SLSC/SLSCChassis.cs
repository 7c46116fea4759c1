using System;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents either an SLSC-12000 series chassis or an SLSC-14000 series chassis.
    /// </summary>
    public class SLSCChassis : Section
    {
        /// <summary>
        /// Defines a list of SLSC chassis types supported.
        /// </summary>
        public enum SLSCChassisType
        {
            /// <summary>
            /// Represents a 12001 type of chassis.
            /// </summary>
            e12001_CHASSIS_TYPE,
        }

        /// <summary>
        /// Specifies the type of chassis identifier used to distinguish between devices and interact with them.
        /// </summary>
        public enum SLSCChassisIDType
        {
            /// <summary>
            /// The chassis name is used to identify and interact with the SLSC device.
            /// </summary>
            ChassisName,
            /// <summary>
            /// Both the hostname and IP address of a controller are used to interact and identify the SLSC device.
            /// </summary>
            HostnameIPAddress,
        }

        /// <summary>
        /// These strings are the property keys stored on the chassis node.
        /// </summary>
        private const string UsernameProperty = "Username";
        private const string PasswordProperty = "Password";
        private const string ChassisIDProperty = "Chassis ID";
        private const string ChassisIDTypeProperty = "Chassis ID Type";
        private const string ChassisTypeProperty = "Chassis Type";

        /// <summary>
        /// Creates a new SLSC chassis.
        /// </summary>
        /// <param name="name">A non-empty name for the SLSC chassis.</param>
        /// <param name="chassisType">SLSC Chassis type used for this chassis instance.</param>
        public SLSCChassis(string name, SLSCChassisType chassisType)
        {
            // Initialize runs before the type-specific layout so the base state exists before
            // child sections are added.
            myNode = new SectionType(name, "2d230194-1f79-4241-ad00-e5b0a0d634cb");
            Initialize();
            // Only the 12001 type has a layout. Any other value, for example an undefined integer
            // cast to the enum, leaves this chassis with a null node.
            switch (chassisType)
            {
                case SLSCChassisType.e12001_CHASSIS_TYPE:
                    Initialize12001();
                    break;
                default:
                    this.myNode = null;
                    break;
            }
        }

        /// <summary>
        /// Initializes a <see cref="SLSCChassis"/> with the specified <see cref="BaseNodeType"/>.
        /// </summary>
        /// <remarks>This constructor is required for COM and must have an internal scope or greater visibility.</remarks>
        /// <param name="node">Either a SectionType or ChannelType node.</param>
        internal SLSCChassis(BaseNodeType node)
            : base(node)
        {
        }

        internal SLSCChassis(SectionType node)
            : base(node)
        {
        }

        internal SLSCChassis() : base()
        {
        }

        /// <summary>
        /// The finalizer only drops the reference to the storage node.
        /// </summary>
        ~SLSCChassis()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Gets or sets the chassis ID to identify and interact with the chassis using python VeriStand Gateway API.
        /// </summary>
        public string ChassisID
        {
            get
            {
                string chassisID;
                myNode.GetStringProperty(ChassisIDProperty, out chassisID);
                return chassisID;
            }
            set
            {
                myNode.SetStringProperty(ChassisIDProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the chassis login username to access and allow creation of Direct Connect Channels
        /// for the defined modules.
        /// </summary>
        public string Username
        {
            get
            {
                string username;
                myNode.GetStringProperty(UsernameProperty, out username);
                return username;
            }
            set
            {
                myNode.SetStringProperty(UsernameProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the chassis login password to access and allow creation of Direct Connect Channels
        /// for the defined modules.
        /// </summary>
        public string Password
        {
            get
            {
                string password;
                myNode.GetStringProperty(PasswordProperty, out password);
                return password;
            }
            set
            {
                myNode.SetStringProperty(PasswordProperty, value);
            }
        }

        /// <summary>
        /// Gets the chassis type.
        /// </summary>
        public string ChassisType
        {
            get
            {
                string chassisType;
                myNode.GetStringProperty(ChassisTypeProperty, out chassisType);
                return chassisType;
            }
            // The setter is private because the chassis type is fixed at construction by the
            // type-specific initializer, for example "SLSC-12001".
            private set
            {
                myNode.SetStringProperty(ChassisTypeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the chassis ID type used to distinguish between devices and interacting with them.
        /// </summary>
        public SLSCChassisIDType ChassisIDType
        {
            get
            {
                int idValue;
                myNode.GetI32Property(ChassisIDTypeProperty, out idValue);

                // The cast does not validate, so an out-of-range stored integer comes back as an
                // undefined enum value.
                return (SLSCChassisIDType)idValue;
            }
            set
            {
                // Undefined enum values are rejected before anything is written.
                if (!Enum.IsDefined(typeof(SLSCChassisIDType), value))
                    throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(SLSCChassisIDType));
                else if (value == SLSCChassisIDType.ChassisName)
                {
                    // ChassisName is stored by removing the property rather than by writing 0. It
                    // reads back as ChassisName only if an absent property yields 0 in the getter.
                    myNode.RemoveProperty(ChassisIDTypeProperty);
                    return;
                }

                myNode.SetI32Property(ChassisIDTypeProperty, (int)value);
            }
        }

        /// <summary>
        /// Serialize and export the current SLSC chassis configuration to an XML file.
        /// </summary>
        /// <param name="filepath">Path to where the file will be saved to. This path must include the file name and extension.</param>
        /// <param name="error">Error code and error message from any errors encountered during the file export process.</param>
        public void ExportConfiguration(string filepath, out Error error)
        {
            Utilities.SerializeSLSC(filepath, out error, myNode);
        }

        /// <summary>
        /// Gets the SLSC chassis' "Chassis Channels" section within the defined SLSCChassis section.
        /// </summary>
        /// <returns>This SLSCChassis' "Chassis Channels" section, returns null if none.</returns>
        public SLSCChassisChannels GetChassisChannelsSection()
        {
            // This GUID is the one SLSCChassisChannels uses for its own section. Only the first
            // match is returned.
            var chassisChannelsSection = myNode.FindNodeMatchGUID("fa98037a-a524-4a77-b7d2-13997631fa25", false);
            if (chassisChannelsSection.Length == 0)
            {
                return null;
            }

            return new SLSCChassisChannels(chassisChannelsSection[0]);
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        internal void Initialize12001()
        {
            // Every step below turns a returned Error into a thrown VeriStandException, so the
            // constructor never hands back a chassis with a partial layout.
            ChassisType = "SLSC-12001";
            Error error;
            // The 12001 chassis has 12 slots. Each slot starts as an empty placeholder rather than
            // a module.
            this.AddModulesSection(new SLSCModules(numberOfModules: 12), out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }

            // There are two channel groups, battery and fan. The last array argument of each
            // channel is its initial value, and the 1 before it is the bitFields value.
            SLSCChassisChannelSection batterySensor = new SLSCChassisChannelSection("BatteryVoltageSensor");
            SLSCChassisChannelSection fanSensor = new SLSCChassisChannelSection("FanVoltageSensor");

            //Adding the channels to the proper sections
            batterySensor.AddSLSCChassisChannel(new SLSCChassisChannel("SensorReading", "The current voltage of the battery in unit voltage.", "V", 1, new double[] { 0 }), out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }

            // This is the nominal battery voltage, 3.6 V.
            batterySensor.AddSLSCChassisChannel(new SLSCChassisChannel("SensorNominal", "The nominal voltage of the battery in unit voltage.", "V", 1, new double[] { 3.6 }), out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }

            // The battery is critical below 2.9 V, which is under the 3.6 V nominal.
            batterySensor.AddSLSCChassisChannel(new SLSCChassisChannel("SensorLowerCritical", "The lower battery threshold in unit voltage.", "V", 1, new double[] { 2.9 }), out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }

            // HealthState starts at -1 (Unknown). The value table maps the names to -1, 0, 1 and
            // 2, and must stay in step with the numbers listed in the description text.
            SLSCChassisChannel healthState = new SLSCChassisChannel("HealthState", "Health State of the chassis battery.\n\n-1: Unknown\n0: Normal\n1: OutOfSpec\n2: RiskOfDamage", "Enum", 1, new double[] { -1 });
            NationalInstruments.VeriStand.SystemDefinitionAPI.ChannelSupport.ChannelUtilities.SetValueTable(healthState, new string[] { "Unknown", "Normal", "OutOfSpec", "RiskOfDamage" }, new double[] { -1, 0, 1, 2 });
            batterySensor.AddSLSCChassisChannel(healthState, out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }

            // These channel names repeat the battery ones. That is allowed because they sit in a
            // different group section.
            fanSensor.AddSLSCChassisChannel(new SLSCChassisChannel("SensorReading", "The current voltage of the fan in unit voltage.", "V", 1, new double[] { 0 }), out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }

            // The fan's operating window is 0.08 V to 0.12 V, set by this channel and the next.
            fanSensor.AddSLSCChassisChannel(new SLSCChassisChannel("SensorLowerCritical", "The fan's lower threshold of the operating voltage in unit voltage.", "V", 1, new double[] { 0.08 }), out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }

            fanSensor.AddSLSCChassisChannel(new SLSCChassisChannel("SensorUpperCritical", "The fan's upper threshold of the operating voltage in unit voltage.", "V", 1, new double[] { 0.12 }), out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }

            SLSCChassisChannel fanHealthState = new SLSCChassisChannel("HealthState", "Health State of the chassis fan.\n\n-1: Unknown\n0: Normal\n1: OutOfSpec\n2: RiskOfDamage", "Enum", 1, new double[] { -1 });
            NationalInstruments.VeriStand.SystemDefinitionAPI.ChannelSupport.ChannelUtilities.SetValueTable(fanHealthState, new string[] { "Unknown", "Normal", "OutOfSpec", "RiskOfDamage" }, new double[] { -1, 0, 1, 2 });
            fanSensor.AddSLSCChassisChannel(fanHealthState, out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }

            // Channels are added to their groups first, then the groups to the Chassis Channels
            // section, and that section is attached to the chassis last.
            SLSCChassisChannels channels = new SLSCChassisChannels();
            channels.AddSLSCChassisChannelSection(batterySensor, out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }

            channels.AddSLSCChassisChannelSection(fanSensor, out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }

            this.AddChannelsSection(channels, out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }
        }

        /// <summary>
        /// Gets the SLSC chassis' Modules section within the current Modules section.
        /// </summary>
        /// <returns>The current Modules section's Modules section, returns null if none.</returns>
        public SLSCModules GetModulesSection()
        {
            // This GUID is the one the SLSCModules constructor gives its section. Only the first
            // match is returned.
            var modulesSection = myNode.FindNodeMatchGUID("96319964-d29d-4af0-9c60-b1a785679b5f", false);
            if (modulesSection.Length == 0)
            {
                return null;
            }

            return new SLSCModules(modulesSection[0]);
        }

        private void AddModulesSection(SLSCModules modules, out Error error)
        {
            if (modules == null)
            {
                error = new Error(ErrorCode.NationalInstruments_VeriStand_SystemDefinitionApi_ErrorDevicesIsNull, "Input SLSC Modules section cannot be null.");
                return;
            }

            // The add call takes a batch array by ref, so the single Modules node is wrapped in a
            // one-element array.
            SectionType[] secitonNodes = new[] { (SectionType)modules.myNode };

            try
            {
                // The error is preset so that success reports NoError. Only VeriStandException is
                // converted into an Error.
                error = Error.NoError;
                ((SectionType)myNode).AddMultipleSectionType(ref secitonNodes, DuplicateOp.RaiseError);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }
        }

        private void AddChannelsSection(SLSCChassisChannels channels, out Error error)
        {
            if (channels == null)
            {
                error = new Error(ErrorCode.NationalInstruments_VeriStand_SystemDefinitionApi_ErrorDevicesIsNull, "Input SLSC Channels section cannot be null.");
                return;
            }

            SectionType[] secitonNodes = new[] { (SectionType)channels.myNode };

            try
            {
                // The error is preset so that success reports NoError. Only VeriStandException is
                // converted into an Error.
                error = Error.NoError;
                ((SectionType)myNode).AddMultipleSectionType(ref secitonNodes, DuplicateOp.RaiseError);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }
        }
    }
}
