/*
 * Presents one target node of a system definition as a typed object whose settings all live in the
 * wrapped storage node, myNode, rather than in fields of this class. Each setting is stored under
 * a string key: an internal underscore accessor converts the stored number or string, and a public
 * property forwards to that accessor. The public constructor builds a fresh node, seeds default
 * values through Initialize, applies the given operating system, and then attaches the standard
 * child sections. The Get methods later find those sections again by their type GUID. The
 * control-loop timing setters check the named device, clear both stored device references, and
 * then record the new timing source and, for DAQ or custom-device timing, the chosen device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments
{
    namespace VeriStand
    {
        namespace SystemDefinitionAPI
        {
            /// <summary>
            /// The only state is myNode, inherited from BaseNode. Every read goes straight to that
            /// node, so two Target objects that wrap the same node always see the same values.
            /// </summary>
            public class Target : BaseNode
            {
                /// <summary>
                /// These two keys hold dependent-node references to the device chosen for
                /// control-loop timing. The timing setters clear both before they store a new one,
                /// so after any SetControlLoopTimingSourceTo call succeeds, at most one of the two
                /// keys holds a device.
                /// </summary>
                private const string K_CONTROL_LOOP_TIMING_DAQ_RESOLVED = "daqresolved";
                private const string K_CONTROL_LOOP_TIMING_CUSTOM_DEVICE_RESOLVED = "TS_Custom_Dev_Resolved";

                /// <summary>
                /// The value is stored as a 32-bit unsigned number under "Execution Mode" and cast
                /// to the enum on read. A stored number with no matching enum member comes back as
                /// an unnamed enum value and does not throw.
                /// </summary>
                internal virtual TargetExecutionMode _ExecutionMode
                {
                    get
                    {
                        uint value;
                        myNode.GetU32Property("Execution Mode", out value);
                        return (TargetExecutionMode)value;
                    }
                    set { myNode.SetU32Property("Execution Mode", (uint)value); }
                }
                /// <summary>
                /// Like the other public properties here, it only forwards to the internal
                /// accessor, which does the storage work. Overriding either layer changes what the
                /// other sees.
                /// </summary>
                public virtual TimingSourceSettingsOptions TimingSourceDAQSettings
                {
                    get { return _TimingSourceDAQSettings; }
                    set { _TimingSourceDAQSettings = value; }
                }
                /// <summary>
                /// The value is kept in 16 bits under "Timing Source Settings". The enum is cast to
                /// ushort on write and cast back on read.
                /// </summary>
                internal virtual TimingSourceSettingsOptions _TimingSourceDAQSettings
                {
                    get
                    {
                        ushort value;
                        myNode.GetU16Property("Timing Source Settings", out value);
                        return (TimingSourceSettingsOptions)value;
                    }
                    set { myNode.SetU16Property("Timing Source Settings", (ushort)value); }
                }
                public virtual TargetExecutionMode ExecutionMode
                {
                    get { return _ExecutionMode; }
                    set { _ExecutionMode = value; }
                }

                /// <summary>
                /// The value is stored under the short key "ts". The three timing setters and
                /// Initialize are the only places in this class that assign it.
                /// </summary>
                internal virtual TargetControlLoopTimingSource _ControlLoopTimingSource
                {
                    get
                    {
                        uint value;
                        myNode.GetU32Property("ts", out value);
                        return (TargetControlLoopTimingSource)value;
                    }
                    set { myNode.SetU32Property("ts", (uint)value); }
                }
                /// <summary>
                /// This property is read-only in public. The source can only change through the
                /// SetControlLoopTimingSourceTo methods, which keep the source and the stored
                /// device reference in step.
                /// </summary>
                public virtual TargetControlLoopTimingSource ControlLoopTimingSource
                {
                    get { return _ControlLoopTimingSource; }
                }

                /// <summary>
                /// Reads the dependent-node reference under the DAQ key and returns null when none
                /// is stored. Each read wraps the node in a new DAQDevice, so two reads return
                /// different wrapper objects for the same node.
                /// </summary>
                public virtual DAQDevice DAQTimingDevice
                {
                    get
                    {
                        BaseNodeType value;
                        myNode.GetDependentNodeValue(K_CONTROL_LOOP_TIMING_DAQ_RESOLVED, out value);
                        if (value != null) return new DAQDevice(value);
                        return null;
                    }
                    // Passing null stores a null reference. Any other value stores that device's
                    // underlying BaseNodeType under the DAQ key.
                    internal set { myNode.SetDependentNodeValue(K_CONTROL_LOOP_TIMING_DAQ_RESOLVED, (BaseNode)value == null ? null : value.BaseNodeType); }
                }

                /// <summary>
                /// Works the same way as DAQTimingDevice, but uses the custom-device key and wraps
                /// the result in a new CustomDevice on every read.
                /// </summary>
                public virtual CustomDevice CustomTimingDevice
                {
                    get
                    {
                        BaseNodeType value;
                        myNode.GetDependentNodeValue(K_CONTROL_LOOP_TIMING_CUSTOM_DEVICE_RESOLVED, out value);
                        if (value != null) return new CustomDevice(value);
                        return null;
                    }
                    // Passing null stores a null reference. Any other value stores that device's
                    // underlying node under the custom-device key.
                    internal set { myNode.SetDependentNodeValue(K_CONTROL_LOOP_TIMING_CUSTOM_DEVICE_RESOLVED, (BaseNode)value == null ? null : value.BaseNodeType); }
                }

                /// <summary>
                /// Removes both device references so that a device chosen earlier does not stay
                /// attached after the timing source changes.
                /// </summary>
                private void ResetControlLoopTimingProperties()
                {
                    myNode.RemoveProperty(K_CONTROL_LOOP_TIMING_DAQ_RESOLVED);
                    myNode.RemoveProperty(K_CONTROL_LOOP_TIMING_CUSTOM_DEVICE_RESOLVED);
                }

                /// <summary>
                /// Removes the same two references as the overload above, but passes the storage
                /// layer's error back to the caller through error.
                /// </summary>
                private void ResetControlLoopTimingProperties(out Error error)
                {
                    myNode.RemoveProperty(K_CONTROL_LOOP_TIMING_DAQ_RESOLVED, out error);
                    myNode.RemoveProperty(K_CONTROL_LOOP_TIMING_CUSTOM_DEVICE_RESOLVED, out error);
                }

                #region Public Methods
                [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
                public bool SetControlLoopTimingSourceToAutomatic()
                {
                    ResetControlLoopTimingProperties();
                    _ControlLoopTimingSource = TargetControlLoopTimingSource.AutomaticTiming;

                    return true;
                }

                /// <summary>
                /// The same steps as the overload above, with the removal result passed out in
                /// error. The return value is true on every path, so callers that need the outcome
                /// must read error.
                /// </summary>
                public bool SetControlLoopTimingSourceToAutomatic(out Error error)
                {
                    ResetControlLoopTimingProperties(out error);
                    _ControlLoopTimingSource = TargetControlLoopTimingSource.AutomaticTiming;

                    return true;
                }

                [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
                public bool SetControlLoopTimingSourceToDAQ(string DAQDeviceName, uint DAQTimeout, uint TimedLoopSleepTime)
                {
                    Error error;
                    SetControlLoopTimingSourceToDAQ(DAQDeviceName, DAQTimeout, TimedLoopSleepTime, out error);
                    return !error.IsError; // no need to check of error is null since it is an out parameter
                }

                /// <summary>
                /// Checks three things in order before it changes anything: the name must match a
                /// device, hardware-timed single-point AI must be on, and the device must have at
                /// least one AI or internal channel. If any check fails, the method returns false
                /// with an error and no stored value has been touched.
                /// </summary>
                public bool SetControlLoopTimingSourceToDAQ(string DAQDeviceName, uint DAQTimeout, uint TimedLoopSleepTime, out Error error)
                {
                    // Collects the DAQ devices of every chassis under the Hardware section into
                    // one list, in chassis order.
                    Hardware hw = GetHardware();
                    Chassis[] cvarray = hw.GetChassisList();
                    List<DAQDevice> DAQDevices = new List<DAQDevice>();
                    foreach (Chassis ch in cvarray)
                    {
                        DAQDevices.AddRange(ch.GetDAQ().GetDeviceList());
                    }

                    DAQDevice devToAdd = null;
                    // The name comparison uses string ==, which is ordinal and case-sensitive, and
                    // the first match wins. A search for "Dev1" does not find "dev1", and when two
                    // chassis hold the same name, the device in the earlier chassis is used.
                    foreach (DAQDevice dev in DAQDevices)
                    {
                        if (dev.Name == DAQDeviceName)
                        {
                            devToAdd = dev;
                            break;
                        }
                    }
                    if (devToAdd == null)
                    {
                        error = new Error(ErrorCode.DAQDeviceNotFound, "Could not find DAQ device.");
                        return false;
                    }
                    // A device whose TurnOffHWTimedSinglePointAI flag is true is rejected before
                    // any timing value is written.
                    if (devToAdd.TurnOffHWTimedSinglePointAI)
                    {
                        error = new Error(ErrorCode.DAQDeviceNotFound, "Hardware Time Single Point for AI must be enabled to use device for timing.");
                        return false;
                    }

                    DAQAnalogInputs aiSection = devToAdd.GetAnalogInputSection();
                    DAQInternalChannels ilSection = devToAdd.GetInternalChannelsSection();

                    // A missing section counts as zero channels. For example, no AI section and
                    // two internal channels gives 0 + 2 = 2, which passes; with no AI channels and
                    // no internal channels the sum is 0 and the device is rejected.
                    if ((aiSection == null ? 0 : aiSection.GetAnalogInputList().Length) + (ilSection == null ? 0 : ilSection.GetInternalChannelList().Length) == 0)
                    {
                        error = new Error(ErrorCode.DAQDeviceNotFound, "DAQ device must contain either an AI channel or an internal channel.");
                        return false;
                    }

                    // Clearing both references here removes any custom timing device stored
                    // earlier, so only the DAQ reference set below remains.
                    ResetControlLoopTimingProperties();

                    // These are the only places in this class that write the DAQ timeout and the
                    // timed-loop sleep time. Both are read-only in public.
                    _ControlLoopTimingSource = TargetControlLoopTimingSource.DAQTiming;
                    _DAQTimeout = DAQTimeout;
                    _TimedLoopSleepTime = TimedLoopSleepTime;
                    // The device reference is stored last, after the source and both numbers are
                    // in place.
                    DAQTimingDevice = devToAdd;
                    error = Error.NoError;
                    return true;
                }

                [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
                public bool SetControlLoopTimingSourceToCustomDevice(string CustomDeviceName)
                {
                    Error error;
                    SetControlLoopTimingSourceToCustomDevice(CustomDeviceName, out error);
                    return !error.IsError; // no need to check of error is null since it is an out parameter
                }

                /// <summary>
                /// Builds the list of candidates from two places: the timing-and-sync devices of
                /// every chassis come first, then the entries of the Custom Devices section.
                /// Because the first name match wins, a timing-and-sync device hides a custom
                /// device with the same name.
                /// </summary>
                public bool SetControlLoopTimingSourceToCustomDevice(string CustomDeviceName, out Error error)
                {
                    // The Custom Devices section is looked up here but only used once the chassis
                    // devices are in the list.
                    CustomDevices cd = GetCustomDevices();
                    CustomDevice devToAdd = null;

                    Hardware hw = GetHardware();
                    Chassis[] cvarray = hw.GetChassisList();
                    List<CustomDevice> customDevices = new List<CustomDevice>();
                    foreach (Chassis ch in cvarray)
                    {
                        customDevices.AddRange(ch.GetTimingAndSync().GetTimingAndSyncDeviceList());
                    }

                    customDevices.AddRange(cd.GetCustomDeviceList());

                    // The name comparison is ordinal and case-sensitive. The loop stops at the
                    // first device whose Name equals CustomDeviceName.
                    foreach (CustomDevice dev in customDevices)
                    {
                        if (dev.Name == CustomDeviceName)
                        {
                            devToAdd = dev;
                            break;
                        }
                    }
                    if (devToAdd == null)
                    {
                        error = new Error(ErrorCode.DAQDeviceNotFound, "Could not find custom device.");
                        return false;
                    }

                    bool enable = false;
                    // The device qualifies if any one of its timing-source init VIs lists "All" as
                    // its supported target, or a SupportedTarget string that contains this
                    // target's OperatingSystem anywhere. Contains is an ordinal, case-sensitive
                    // substring test. A device with no such VIs leaves enable false and is
                    // rejected.
                    foreach (DependentFile file in devToAdd.GetTimingSourceInitVIs())
                    {
                        if ((file.SupportedTarget == "All") || (file.SupportedTarget.Contains(OperatingSystem)))
                        {
                            enable = true;
                            break;
                        }
                    }

                    if (!enable)
                    {
                        error = new Error(ErrorCode.DAQDeviceNotFound, "Decive must have at least one timing source VI and must be supported on this targets operating system.");
                        return false;
                    }

                    // Clearing both references removes any DAQ timing device stored earlier, so
                    // only the custom-device reference set below remains.
                    ResetControlLoopTimingProperties();

                    // The source and the device reference are written only after every check has
                    // passed.
                    _ControlLoopTimingSource = TargetControlLoopTimingSource.CustomDeviceTiming;
                    CustomTimingDevice = devToAdd;
                    error = Error.NoError;
                    return true;
                }
                #endregion

                [System.Obsolete("This property is obsolete in NI VeriStand 2012 and later. Use the DAQDigitalLinesRate property instead.")]
                public virtual uint DAQDigitalLinesDecimation
                {
                    get { return (uint)Math.Round(TargetRate / DAQDigitalLinesRate); }
                    // Writes TargetRate / value as the DIO rate. For example, with TargetRate 100,
                    // setting 4 stores 25. The division is done in double, so a value of 0 stores
                    // infinity, or NaN if TargetRate is also 0.
                    set { DAQDigitalLinesRate = TargetRate / value; }
                }

                /// <summary>
                /// The value is stored under "DIO Rate" and seeded to 100 by Initialize. The
                /// decimation property above derives its value from this rate.
                /// </summary>
                public virtual double DAQDigitalLinesRate
                {
                    get
                    {
                        double value;
                        myNode.GetDoubleProperty("DIO Rate", out value);
                        return value;
                    }
                    set { myNode.SetDoubleProperty("DIO Rate", value); }
                }

                /// <summary>
                /// The value is stored as a boolean under "Disable Target". Initialize gives it no
                /// default.
                /// </summary>
                public virtual bool DisableTarget
                {
                    get
                    {
                        bool value;
                        myNode.GetBooleanProperty("Disable Target", out value);
                        return value;
                    }
                    set { myNode.SetBooleanProperty("Disable Target", value); }
                }
                /// <summary>
                /// Wraps an existing node. The cast throws InvalidCastException if the node is not
                /// a TargetType.
                /// </summary>
                internal Target(BaseNodeType node) { myNode = (TargetType)node; }
                internal Target(TargetType node) { myNode = node; }
                /// <summary>
                /// Leaves myNode null, so no member that reads or writes the node can be used until
                /// myNode is assigned.
                /// </summary>
                internal Target() { myNode = null; }

                /// <summary>
                /// The storage key for the username is public so that other code can refer to the
                /// same property by name.
                /// </summary>
                public const string UsernamePropertyString = "Username";

                /// <summary>
                /// The storage key for the password is public for the same reason as the username
                /// key.
                /// </summary>
                public const string PasswordPropertyString = "Password";

                /// <summary>
                /// Creates a new target node with a fixed type GUID, then seeds defaults, applies
                /// the operating system, and attaches the standard child sections.
                /// </summary>
                public Target(string Name, string targetType)
                {
                    myNode = new TargetType(Name, "775504BB-1485-13A6-56755DBF2C326980");
                    // Initialize must run first because it writes "Windows" under "OS". If the OS
                    // were set before Initialize, the targetType passed in would be overwritten.
                    Initialize();
                    _OperatingSystem = targetType;

                    _ExecutionMode = TargetExecutionMode.Parallel; // Add in Constructor.
                    // Each section is attached with DuplicateOp.Skip, and the bool results are not
                    // checked. The Get methods below find these sections again by type GUID.
                    AddHardware(new Hardware("Hardware"));
                    AddCustomDevices(new CustomDevices("Custom Devices"));
                    AddSimulationModels(new SimulationModels("Simulation Models"));
                    AddUserChannels(new UserChannels("User Channels"));
                    AddCalculatedChannels(new CalculatedChannels("Calculated Channels"));
                    AddStimulus(new Stimulus("Stimulus"));
                    AddAlarms(new Alarms("Alarms"));
                    AddProcedures(new Procedures("Procedures"));
                    AddXNETDatabases(new XNETDatabases("XNET Databases"));
                    // The System Channels section comes from CreateAndPopulate rather than from a
                    // plain constructor, unlike the other sections.
                    AddSystemChannels(SystemChannels.CreateAndPopulate());

                }

                /// <summary>
                /// Only drops the reference to the node when the wrapper is collected.
                /// </summary>
                ~Target() { myNode = null; }

                /// <summary>
                /// Calls the base initialization first, then writes the default of every key that
                /// the getters read, so a new target returns these values before anything else is
                /// set. With Engine Rate 100 and DIO Rate 100, DAQDigitalLinesDecimation starts at
                /// 1.
                /// </summary>
                internal override void Initialize()
                {
                    base.Initialize();
                    // Initialize in BaseNodeType
                    myNode.SetStringProperty("OS", "Windows"); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetStringProperty("IP Address", ""); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetI32Property("Control Loop Processor", -2); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetI32Property("Secondary Control Loop Processor", -2); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetI32Property("Stream Rate", 1); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetDoubleProperty("DIO Rate", 100); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetI32Property("Streamed Channels", 512); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetBooleanProperty("Filter DAQ Errors", false); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetBooleanProperty("Filter Watchdog Errors", false); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetDoubleProperty("Engine Rate", 100); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetDoubleProperty("TL timeout", 120); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetU32Property("daq timeout", 1000); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetU32Property("TL sleep time", 0); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetI32Property("HS Port", 2040); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetI32Property("LS Port", 2050); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetI32Property("HS Port Timeout", 1000); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetI32Property("LS Port Timeout", 1000); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetI32Property("Deployment Group", 0); // Removed redundant _ property setter to avoid duplicate log messages
                    myNode.SetDoubleProperty("Control Rate", 1); // Removed redundant _ property setter to avoid duplicate log messages

                    // Add in Initialize.
                    _ExecutionMode = TargetExecutionMode.Parallel;
                    // A new target starts with automatic timing and with no DAQ or custom timing
                    // device stored.
                    _ControlLoopTimingSource = TargetControlLoopTimingSource.AutomaticTiming;

                    // Add here. Don't add in target. Only visible via the constructor.
                    myNode.SetU32Property("Warmup Time [ms]", 2000);
                    // The data rate starts at 15.
                    myNode.SetDoubleProperty("Data Rate", 15);

                    // The FPGA scan interface mode starts at 0.
                    myNode.SetU16Property("FPGAScanInterfaceMode", (ushort)(0));

                }
                #region INetworkDevice Members

                /// <summary>
                /// The value is stored under "OS" and seeded to "Windows" by Initialize. The
                /// custom-device timing check tests each SupportedTarget against this value.
                /// </summary>
                internal virtual String _OperatingSystem
                {
                    get
                    {
                        String value;
                        myNode.GetStringProperty("OS", out value);
                        return value;
                    }
                    set { myNode.SetStringProperty("OS", value); }
                }

                /// <summary>
                /// Writing this value later changes which custom devices pass the timing check, but
                /// it does not clear a device already chosen.
                /// </summary>
                public virtual String OperatingSystem
                {
                    get { return _OperatingSystem; }
                    set { _OperatingSystem = value; }
                }

                /// <summary>
                /// The value is stored as a string under "IP Address" and seeded to an empty string
                /// by Initialize.
                /// </summary>
                internal virtual String _IPAddress
                {
                    get
                    {
                        String value;
                        myNode.GetStringProperty("IP Address", out value);
                        return value;
                    }
                    set { myNode.SetStringProperty("IP Address", value); }
                }

                public virtual String IPAddress
                {
                    get { return _IPAddress; }
                    set { _IPAddress = value; }
                }

                /// <summary>
                /// The value is read and written under UsernamePropertyString. Initialize seeds no
                /// value for it.
                /// </summary>
                internal virtual String _Username
                {
                    get
                    {
                        String value;
                        myNode.GetStringProperty(UsernamePropertyString, out value);
                        return value;
                    }
                    set { myNode.SetStringProperty(UsernamePropertyString, value); }
                }

                public virtual String Username
                {
                    get { return _Username; }
                    set { _Username = value; }
                }

                /// <summary>
                /// The value is read and written under PasswordPropertyString as an ordinary string
                /// property, like the others. Initialize seeds no value for it.
                /// </summary>
                internal virtual String _Password
                {
                    get
                    {
                        String value;
                        myNode.GetStringProperty(PasswordPropertyString, out value);
                        return value;
                    }
                    set { myNode.SetStringProperty(PasswordPropertyString, value); }
                }

                public virtual String Password
                {
                    get { return _Password; }
                    set { _Password = value; }
                }

                #endregion

                #region IFPGAScanInterfaceMode Members

                /// <summary>
                /// The value is stored as a raw ushort under "FPGAScanInterfaceMode" and seeded to
                /// 0. No enum cast is applied.
                /// </summary>
                internal virtual ushort _FPGAScanInterfaceMode
                {
                    get
                    {
                        ushort value;
                        myNode.GetU16Property("FPGAScanInterfaceMode", out value);
                        return value;
                    }
                    set { myNode.SetU16Property("FPGAScanInterfaceMode", value); }
                }

                public virtual ushort FPGAScanInterfaceMode
                {
                    get { return _FPGAScanInterfaceMode; }
                    set { _FPGAScanInterfaceMode = value; }
                }

                #endregion

                #region ITargetTimingProperties Members

                /// <summary>
                /// The value is kept in 16 bits under "Timing Mode" and cast to the enum on read.
                /// Initialize gives it no default.
                /// </summary>
                internal virtual TargetTimingMode _TargetTimingMode
                {
                    get
                    {
                        ushort value;
                        myNode.GetU16Property("Timing Mode", out value);
                        return (TargetTimingMode)value;
                    }
                    set { myNode.SetU16Property("Timing Mode", (ushort)value); }
                }

                public virtual TargetTimingMode TargetTimingMode
                {
                    get { return _TargetTimingMode; }
                    set { _TargetTimingMode = value; }
                }

                /// <summary>
                /// The public name differs from the storage key "Control Loop Processor".
                /// Initialize seeds it to -2.
                /// </summary>
                internal virtual Int32 _PrimaryControlLoopProcessor
                {
                    get
                    {
                        int value;
                        myNode.GetI32Property("Control Loop Processor", out value);
                        return value;
                    }
                    set { myNode.SetI32Property("Control Loop Processor", value); }
                }

                public virtual Int32 PrimaryControlLoopProcessor
                {
                    get { return _PrimaryControlLoopProcessor; }
                    set { _PrimaryControlLoopProcessor = value; }
                }

                /// <summary>
                /// The value is stored under "Secondary Control Loop Processor", even though the
                /// public name refers to the data processing loop. Initialize seeds it to -2.
                /// </summary>
                internal virtual Int32 _DataProcessingLoopProcessor
                {
                    get
                    {
                        int value;
                        myNode.GetI32Property("Secondary Control Loop Processor", out value);
                        return value;
                    }
                    set { myNode.SetI32Property("Secondary Control Loop Processor", value); }
                }

                public virtual Int32 DataProcessingLoopProcessor
                {
                    get { return _DataProcessingLoopProcessor; }
                    set { _DataProcessingLoopProcessor = value; }
                }

                /// <summary>
                /// The value is stored under "Stream Rate" and seeded to 1.
                /// </summary>
                internal virtual Int32 _DataProcessingLoopDecimation
                {
                    get
                    {
                        int value;
                        myNode.GetI32Property("Stream Rate", out value);
                        return value;
                    }
                    set { myNode.SetI32Property("Stream Rate", value); }
                }

                public virtual Int32 DataProcessingLoopDecimation
                {
                    get { return _DataProcessingLoopDecimation; }
                    set { _DataProcessingLoopDecimation = value; }
                }

                /// <summary>
                /// The value is stored under "Streamed Channels" and seeded to 512.
                /// </summary>
                internal virtual Int32 _MaximumStreamedChannels
                {
                    get
                    {
                        int value;
                        myNode.GetI32Property("Streamed Channels", out value);
                        return value;
                    }
                    set { myNode.SetI32Property("Streamed Channels", value); }
                }

                public virtual Int32 MaximumStreamedChannels
                {
                    get { return _MaximumStreamedChannels; }
                    set { _MaximumStreamedChannels = value; }
                }

                #endregion

                #region ITargetProperties Members

                /// <summary>
                /// The value is stored under "Filter DAQ Errors" and starts as false.
                /// </summary>
                internal virtual bool _FilterDAQErrors
                {
                    get
                    {
                        bool value;
                        myNode.GetBooleanProperty("Filter DAQ Errors", out value);
                        return value;
                    }
                    set { myNode.SetBooleanProperty("Filter DAQ Errors", value); }
                }

                public virtual bool FilterDAQErrors
                {
                    get { return _FilterDAQErrors; }
                    set { _FilterDAQErrors = value; }
                }

                /// <summary>
                /// The value is stored under "Filter Watchdog Errors" and starts as false.
                /// </summary>
                internal virtual bool _FilterWatchdogErrors
                {
                    get
                    {
                        bool value;
                        myNode.GetBooleanProperty("Filter Watchdog Errors", out value);
                        return value;
                    }
                    set { myNode.SetBooleanProperty("Filter Watchdog Errors", value); }
                }

                public virtual bool FilterWatchdogErrors
                {
                    get { return _FilterWatchdogErrors; }
                    set { _FilterWatchdogErrors = value; }
                }

                /// <summary>
                /// The value is stored under "Engine Rate" and seeded to 100.
                /// DAQDigitalLinesDecimation divides by this value and multiplies into it.
                /// </summary>
                internal virtual double _TargetRate
                {
                    get
                    {
                        double value;
                        myNode.GetDoubleProperty("Engine Rate", out value);
                        return value;
                    }
                    set { myNode.SetDoubleProperty("Engine Rate", value); }
                }

                public virtual double TargetRate
                {
                    get { return _TargetRate; }
                    set { _TargetRate = value; }
                }

                /// <summary>
                /// The value is stored as a double under "TL timeout" and seeded to 120.
                /// </summary>
                internal virtual double _Timeout
                {
                    get
                    {
                        double value;
                        myNode.GetDoubleProperty("TL timeout", out value);
                        return value;
                    }
                    set { myNode.SetDoubleProperty("TL timeout", value); }
                }

                public virtual double Timeout
                {
                    get { return _Timeout; }
                    set { _Timeout = value; }
                }

                /// <summary>
                /// The value is stored under "daq timeout" and seeded to 1000. Apart from
                /// Initialize, only SetControlLoopTimingSourceToDAQ writes it.
                /// </summary>
                internal virtual UInt32 _DAQTimeout
                {
                    get
                    {
                        uint value;
                        myNode.GetU32Property("daq timeout", out value);
                        return value;
                    }
                    set { myNode.SetU32Property("daq timeout", value); }
                }

                /// <summary>
                /// This property is read-only in public. Change the value through
                /// SetControlLoopTimingSourceToDAQ.
                /// </summary>
                public virtual UInt32 DAQTimeout
                {
                    get { return _DAQTimeout; }
                }

                /// <summary>
                /// The value is stored under "TL sleep time" and seeded to 0. Apart from
                /// Initialize, only the DAQ timing setter writes it.
                /// </summary>
                internal virtual UInt32 _TimedLoopSleepTime
                {
                    get
                    {
                        uint value;
                        myNode.GetU32Property("TL sleep time", out value);
                        return value;
                    }
                    set { myNode.SetU32Property("TL sleep time", value); }
                }

                /// <summary>
                /// This property is read-only in public, for the same reason as DAQTimeout.
                /// </summary>
                public virtual UInt32 TimedLoopSleepTime
                {
                    get { return _TimedLoopSleepTime; }
                }

                /// <summary>
                /// The value is stored under "HS Port" and seeded to 2040. It has no public wrapper
                /// in this class.
                /// </summary>
                internal virtual Int32 _PrimaryControlLoopPort
                {
                    get
                    {
                        int value;
                        myNode.GetI32Property("HS Port", out value);
                        return value;
                    }
                    set { myNode.SetI32Property("HS Port", value); }
                }

                /// <summary>
                /// The value is stored under "LS Port" and seeded to 2050. It has no public wrapper
                /// in this class.
                /// </summary>
                internal virtual Int32 _DataProcessingLoopPort
                {
                    get
                    {
                        int value;
                        myNode.GetI32Property("LS Port", out value);
                        return value;
                    }
                    set { myNode.SetI32Property("LS Port", value); }
                }

                /// <summary>
                /// The value is stored under "HS Port Timeout" and seeded to 1000.
                /// </summary>
                internal virtual Int32 _PrimaryControlLoopPortTimeout
                {
                    get
                    {
                        int value;
                        myNode.GetI32Property("HS Port Timeout", out value);
                        return value;
                    }
                    set { myNode.SetI32Property("HS Port Timeout", value); }
                }

                /// <summary>
                /// The value is stored under "LS Port Timeout" and seeded to 1000.
                /// </summary>
                internal virtual Int32 _DataProcessingPortTimeout
                {
                    get
                    {
                        int value;
                        myNode.GetI32Property("LS Port Timeout", out value);
                        return value;
                    }
                    set { myNode.SetI32Property("LS Port Timeout", value); }
                }

                /// <summary>
                /// The value is stored under "Deployment Group" and seeded to 0.
                /// </summary>
                internal virtual Int32 _DeploymentGroup
                {
                    get
                    {
                        int value;
                        myNode.GetI32Property("Deployment Group", out value);
                        return value;
                    }
                    set { myNode.SetI32Property("Deployment Group", value); }
                }

                public virtual Int32 DeploymentGroup
                {
                    get { return _DeploymentGroup; }
                    set { _DeploymentGroup = value; }
                }

                /// <summary>
                /// The value is stored under "Control Rate" and seeded to 1. Only this internal
                /// accessor exposes it.
                /// </summary>
                internal virtual double _ControlRate
                {
                    get
                    {
                        double value;
                        myNode.GetDoubleProperty("Control Rate", out value);
                        return value;
                    }
                    set { myNode.SetDoubleProperty("Control Rate", value); }
                }

                /// <summary>
                /// The value is stored under "Warmup Time [ms]" and seeded to 2000 by Initialize.
                /// </summary>
                internal virtual UInt32 _WarmupTime_ms
                {
                    get
                    {
                        uint value;
                        myNode.GetU32Property("Warmup Time [ms]", out value);
                        return value;
                    }
                    set { myNode.SetU32Property("Warmup Time [ms]", value); }
                }

                public virtual UInt32 WarmupTime_ms
                {
                    get { return _WarmupTime_ms; }
                    set { _WarmupTime_ms = value; }
                }

                /// <summary>
                /// The value is stored as a double under "Data Rate" and seeded to 15.
                /// </summary>
                internal virtual double _DataRate
                {
                    get
                    {
                        double value;
                        myNode.GetDoubleProperty("Data Rate", out value);
                        return value;
                    }
                    set { myNode.SetDoubleProperty("Data Rate", value); }
                }

                public virtual double DataRate
                {
                    get { return _DataRate; }
                    set { _DataRate = value; }
                }

                #endregion

                #region Children Methods

                /// <summary>
                /// Scans the node's children and returns the first one whose TypeGUID is in the
                /// array, or null if none matches. The string comparison is ordinal and
                /// case-sensitive. Each call builds a new wrapper. The cast goes through object, so
                /// a wrong type from BaseNodeFixType fails only at run time, with
                /// InvalidCastException.
                /// </summary>
                public SystemChannels GetSystemChannels()
                {
                    string[] guids = new string[] { "03D3B753-1485-13A6-56B10ED0820CF410" };

                    foreach (BaseNodeType child in myNode.GetNodeChildren(false))
                    {
                        if (guids.Contains(child.TypeGUID))
                        {
                            return (SystemChannels)(object)Utilities.BaseNodeFixType(new SystemChannels((SectionType)child));
                        }
                    }
                    return null;
                }

                /// <summary>
                /// Finds the Hardware section the same way. Both DAQ and custom-device timing rely
                /// on it to list chassis.
                /// </summary>
                public Hardware GetHardware()
                {
                    string[] guids = new string[] { "775504AB-1485-13A6-560018C1F4E3EEE1" };

                    foreach (BaseNodeType child in myNode.GetNodeChildren(false))
                    {
                        if (guids.Contains(child.TypeGUID))
                        {
                            return (Hardware)(object)Utilities.BaseNodeFixType(new Hardware((SectionType)child));
                        }
                    }
                    return null;
                }

                /// <summary>
                /// Finds the Stimulus section by its type GUID and returns null when there is none.
                /// </summary>
                public Stimulus GetStimulus()
                {
                    string[] guids = new string[] { "03D3B7FF-1485-13A6-56B2328F9511AC8B" };

                    foreach (BaseNodeType child in myNode.GetNodeChildren(false))
                    {
                        if (guids.Contains(child.TypeGUID))
                        {
                            return (Stimulus)(object)Utilities.BaseNodeFixType(new Stimulus((SectionType)child));
                        }
                    }
                    return null;
                }

                /// <summary>
                /// Finds the Simulation Models section by its type GUID and returns null when there
                /// is none.
                /// </summary>
                public SimulationModels GetSimulationModels()
                {
                    string[] guids = new string[] { "03D3B937-1485-13A6-5600F2871E269F9A" };

                    foreach (BaseNodeType child in myNode.GetNodeChildren(false))
                    {
                        if (guids.Contains(child.TypeGUID))
                        {
                            return (SimulationModels)(object)Utilities.BaseNodeFixType(new SimulationModels((SectionType)child));
                        }
                    }
                    return null;
                }

                /// <summary>
                /// Finds the Alarms section by its type GUID and returns null when there is none.
                /// </summary>
                public Alarms GetAlarms()
                {
                    string[] guids = new string[] { "03D3B782-1485-13A6-56F58B35B6CBA484" };

                    foreach (BaseNodeType child in myNode.GetNodeChildren(false))
                    {
                        if (guids.Contains(child.TypeGUID))
                        {
                            return (Alarms)(object)Utilities.BaseNodeFixType(new Alarms((SectionType)child));
                        }
                    }
                    return null;
                }

                /// <summary>
                /// Finds the Procedures section by its type GUID and returns null when there is
                /// none.
                /// </summary>
                public Procedures GetProcedures()
                {
                    string[] guids = new string[] { "03D3B7B1-1485-13A6-56649C7783203F22" };

                    foreach (BaseNodeType child in myNode.GetNodeChildren(false))
                    {
                        if (guids.Contains(child.TypeGUID))
                        {
                            return (Procedures)(object)Utilities.BaseNodeFixType(new Procedures((SectionType)child));
                        }
                    }
                    return null;
                }

                /// <summary>
                /// Finds the Custom Devices section. SetControlLoopTimingSourceToCustomDevice adds
                /// its devices after the chassis timing devices.
                /// </summary>
                public CustomDevices GetCustomDevices()
                {
                    string[] guids = new string[] { "03D3BB79-1485-13A6-5605EB7AFD7405AC" };

                    foreach (BaseNodeType child in myNode.GetNodeChildren(false))
                    {
                        if (guids.Contains(child.TypeGUID))
                        {
                            return (CustomDevices)(object)Utilities.BaseNodeFixType(new CustomDevices((SectionType)child));
                        }
                    }
                    return null;
                }

                /// <summary>
                /// Finds the User Channels section by its type GUID and returns null when there is
                /// none.
                /// </summary>
                public UserChannels GetUserChannels()
                {
                    string[] guids = new string[] { "03D3B6B7-1485-13A6-567BE1E1E0DF999A" };

                    foreach (BaseNodeType child in myNode.GetNodeChildren(false))
                    {
                        if (guids.Contains(child.TypeGUID))
                        {
                            return (UserChannels)(object)Utilities.BaseNodeFixType(new UserChannels((SectionType)child));
                        }
                    }
                    return null;
                }

                /// <summary>
                /// Finds the Calculated Channels section by its type GUID and returns null when
                /// there is none.
                /// </summary>
                public CalculatedChannels GetCalculatedChannels()
                {
                    string[] guids = new string[] { "03D3B714-1485-13A6-56031C5F1CCB78A9" };

                    foreach (BaseNodeType child in myNode.GetNodeChildren(false))
                    {
                        if (guids.Contains(child.TypeGUID))
                        {
                            return (CalculatedChannels)(object)Utilities.BaseNodeFixType(new CalculatedChannels((SectionType)child));
                        }
                    }
                    return null;
                }

                /// <summary>
                /// This GUID is written in lower case while the others are in upper case. Because
                /// Contains compares case-sensitively, the child's TypeGUID must match this exact
                /// casing.
                /// </summary>
                public XNETDatabases GetXNETDatabases()
                {
                    string[] guids = new string[] { "def5630b-577f-4ae9-9682-5f8ee445ee21" };

                    foreach (BaseNodeType child in myNode.GetNodeChildren(false))
                    {
                        if (guids.Contains(child.TypeGUID))
                        {
                            return (XNETDatabases)(object)Utilities.BaseNodeFixType(new XNETDatabases((SectionType)child));
                        }
                    }
                    return null;
                }

                #endregion

                #region Add Methods

                /// <summary>
                /// A null section returns false without touching the node. Otherwise the section's
                /// node goes into a one-element array, because AddMultipleSectionType takes an
                /// array, and a duplicate is skipped rather than added again. The result of
                /// AddMultipleSectionType is returned.
                /// </summary>
                internal Boolean AddSystemChannels(SystemChannels systemChannels)
                {
                    if (systemChannels == null) return false;

                    SectionType[] array = { (SectionType)systemChannels.myNode };
                    return ((TargetType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Skip);
                }

                /// <summary>
                /// Attaches the Hardware section in the same way: null returns false, and a
                /// duplicate is skipped.
                /// </summary>
                internal Boolean AddHardware(Hardware hardware)
                {
                    if (hardware == null) return false;

                    SectionType[] array = { (SectionType)hardware.myNode };
                    return ((TargetType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Skip);
                }

                /// <summary>
                /// Attaches the Stimulus section in the same way: null returns false, and a
                /// duplicate is skipped.
                /// </summary>
                internal Boolean AddStimulus(Stimulus stimulus)
                {
                    if (stimulus == null) return false;

                    SectionType[] array = { (SectionType)stimulus.myNode };
                    return ((TargetType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Skip);
                }

                /// <summary>
                /// Attaches the Simulation Models section in the same way: null returns false, and
                /// a duplicate is skipped.
                /// </summary>
                internal Boolean AddSimulationModels(SimulationModels simulationModels)
                {
                    if (simulationModels == null) return false;

                    SectionType[] array = { (SectionType)simulationModels.myNode };
                    return ((TargetType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Skip);
                }

                /// <summary>
                /// Attaches the Alarms section in the same way: null returns false, and a duplicate
                /// is skipped.
                /// </summary>
                internal Boolean AddAlarms(Alarms alarms)
                {
                    if (alarms == null) return false;

                    SectionType[] array = { (SectionType)alarms.myNode };
                    return ((TargetType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Skip);
                }

                /// <summary>
                /// Attaches the Procedures section in the same way: null returns false, and a
                /// duplicate is skipped.
                /// </summary>
                internal Boolean AddProcedures(Procedures procedures)
                {
                    if (procedures == null) return false;

                    SectionType[] array = { (SectionType)procedures.myNode };
                    return ((TargetType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Skip);
                }

                /// <summary>
                /// Attaches the Custom Devices section in the same way: null returns false, and a
                /// duplicate is skipped.
                /// </summary>
                internal Boolean AddCustomDevices(CustomDevices customDevices)
                {
                    if (customDevices == null) return false;

                    SectionType[] array = { (SectionType)customDevices.myNode };
                    return ((TargetType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Skip);
                }

                /// <summary>
                /// Attaches the User Channels section in the same way: null returns false, and a
                /// duplicate is skipped.
                /// </summary>
                internal Boolean AddUserChannels(UserChannels userChannels)
                {
                    if (userChannels == null) return false;

                    SectionType[] array = { (SectionType)userChannels.myNode };
                    return ((TargetType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Skip);
                }

                /// <summary>
                /// Attaches the Calculated Channels section in the same way: null returns false,
                /// and a duplicate is skipped.
                /// </summary>
                internal Boolean AddCalculatedChannels(CalculatedChannels calculatedChannels)
                {
                    if (calculatedChannels == null) return false;

                    SectionType[] array = { (SectionType)calculatedChannels.myNode };
                    return ((TargetType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Skip);
                }

                /// <summary>
                /// Attaches the XNET Databases section in the same way: null returns false, and a
                /// duplicate is skipped.
                /// </summary>
                internal Boolean AddXNETDatabases(XNETDatabases xnetDatabases)
                {
                    if (xnetDatabases == null) return false;

                    SectionType[] array = { (SectionType)xnetDatabases.myNode };
                    return ((TargetType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Skip);
                }
                #endregion
            }
        }
    }
}
