/*
 * Public option enums for the system definition API, together with the IChannel contract for
 * channel-like objects and a few internal constants. Every enum member has an explicit value, so
 * reordering members leaves their numbers unchanged, but editing a number changes which member any
 * stored integer maps to. Several enums reuse the same numbers for matching concepts, for example
 * Rising and Falling. The SystemStorage import is needed so that NodeTypes can take its value from
 * NodeType.Alias. A second namespace at the end declares its own ChannelType, unrelated to
 * SystemStorage.ChannelType.
 */
using NationalInstruments.VeriStand.SystemStorage;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI {
    /// <summary>
    /// The members carry large explicit numbers rather than 0 and 1, so casting from a plain index
    /// does not produce a valid member.
    /// </summary>
    public enum AcquisitionMode {
        Finite = 10178,
        Continuous = 10123,
    }
    public enum AcquisitionUnits {
        Samples = 0,
        Seconds = 1,
    }
    public enum ActionOnNew {
        NewGroup = 0,
        NewFile = 1,
    }
    /// <summary>
    /// AlarmMode and AlarmState both use 0 and 1, but they are separate types, so values cannot be
    /// mixed without a cast.
    /// </summary>
    public enum AlarmMode {
        Normal = 0,
        IndicateOnly = 1,
    }
    public enum AlarmPriority {
        Low = 0,
        Medium = 1,
        High = 2,
    }
    public enum AlarmState {
        Disabled = 0,
        Enabled = 1,
    }
    /// <summary>
    /// The numbering has gaps (1, 6 and 7 are not members), so a cast from an arbitrary integer can
    /// produce a value that matches no named member.
    /// </summary>
    public enum AlarmingStepFunction {
        AdjustSettings = 0,
        EnableAlarm = 2,
        DisableAlarm = 3,
        ResetAlarmExitSubroutine = 4,
        DisableAlarmExitSubroutine = 5,
        ResetAlarm = 8,
    }
    public enum CANTransceiverType {
        HS = 0,
        LS = 1,
        SW = 2,
    }
    public enum CANTransmitOrderType {
        AsSubmitted = 0,
        ByIdentifier = 1,
    }
    public enum CDChannel_Type {
        Input = 0,
        Output = 1,
    }
    /// <summary>
    /// The uint underlying type means that negative values cannot be stored. The same holds for
    /// CDLoopType and CDTimeLoopPriority.
    /// </summary>
    public enum CDDriverExecMode : uint {
        Asynchronous = 0,
        InlineHWInterface = 1,
        InlineModelInterface = 2,
        InlineTimingAndSync = 3,
        AsynchronousTimingAndSync = 4,
    }
    public enum CDLoopType : uint {
        WhileLoop = 0,
        TimedLoop = 1,
    }
    public enum CDTimeLoopPriority : uint {
        Low = 0,
        Medium = 1,
        High = 2,
    }
    public enum ChannelNames {
        PhysicalChannel = 0,
        SystemDefinition = 1,
    }
    public enum ConditionStepComparison {
        Greater = 0,
        Less = 1,
        Equal = 2,
        NotEqual = 3,
        GreaterOrEqual = 4,
        LessOrEqual = 5,
    }
    /// <summary>
    /// Other is -1, outside the 0-based run, so code that treats the value as an index must handle
    /// it separately.
    /// </summary>
    public enum DAQAnalogChannelType {
        Voltage = 0,
        Current = 1,
        Other = -1,
    }
    /// <summary>
    /// Rising = 10280 and Falling = 10171 are the same numbers used in DAQCM_Slope, DAQCounterEdge,
    /// DirectionType and EdgeType, so an integer moves between these enums without changing
    /// meaning.
    /// </summary>
    public enum DAQCM_Active_Edge {
        Rising = 10280,
        Falling = 10171,
    }
    /// <summary>
    /// Apart from the onboard clock at 0, PFI_n equals n + 1 and RTSI_PXI_TRIG_n equals n + 17. For
    /// example, PFI_7 = 8 and RTSI_PXI_TRIG_3 = 20. The line enums that follow use the same layout.
    /// </summary>
    public enum DAQCM_Clock_Source {
        Onboard10MHzClock = 0,
        PFI_0 = 1,
        PFI_1 = 2,
        PFI_2 = 3,
        PFI_3 = 4,
        PFI_4 = 5,
        PFI_5 = 6,
        PFI_6 = 7,
        PFI_7 = 8,
        PFI_8 = 9,
        PFI_9 = 10,
        PFI_10 = 11,
        PFI_11 = 12,
        PFI_12 = 13,
        PFI_13 = 14,
        PFI_14 = 15,
        PFI_15 = 16,
        RTSI_PXI_TRIG_0 = 17,
        RTSI_PXI_TRIG_1 = 18,
        RTSI_PXI_TRIG_2 = 19,
        RTSI_PXI_TRIG_3 = 20,
        RTSI_PXI_TRIG_4 = 21,
        RTSI_PXI_TRIG_5 = 22,
        RTSI_PXI_TRIG_6 = 23,
        RTSI_PXI_TRIG_7 = 24,
    }
    /// <summary>
    /// Default_RTSI_PXI_TRIG_0 (0) and RTSI_PXI_TRIG_0 (17) are separate values, even though their
    /// names refer to the same line.
    /// </summary>
    public enum DAQCM_Export_Clk_On_Line {
        Default_RTSI_PXI_TRIG_0 = 0,
        PFI_0 = 1,
        PFI_1 = 2,
        PFI_2 = 3,
        PFI_3 = 4,
        PFI_4 = 5,
        PFI_5 = 6,
        PFI_6 = 7,
        PFI_7 = 8,
        PFI_8 = 9,
        PFI_9 = 10,
        PFI_10 = 11,
        PFI_11 = 12,
        PFI_12 = 13,
        PFI_13 = 14,
        PFI_14 = 15,
        PFI_15 = 16,
        RTSI_PXI_TRIG_0 = 17,
        RTSI_PXI_TRIG_1 = 18,
        RTSI_PXI_TRIG_2 = 19,
        RTSI_PXI_TRIG_3 = 20,
        RTSI_PXI_TRIG_4 = 21,
        RTSI_PXI_TRIG_5 = 22,
        RTSI_PXI_TRIG_6 = 23,
        RTSI_PXI_TRIG_7 = 24,
    }
    public enum DAQCM_Export_Sample_Clock {
        aiSampleClock = 0,
        aoSampleClock = 1,
    }
    /// <summary>
    /// Same layout as the clock-source enum, except that 0 is None and the remaining members keep
    /// identical numbers.
    /// </summary>
    public enum DAQCM_Export_StartTrigger_On_Line {
        None = 0,
        PFI_0 = 1,
        PFI_1 = 2,
        PFI_2 = 3,
        PFI_3 = 4,
        PFI_4 = 5,
        PFI_5 = 6,
        PFI_6 = 7,
        PFI_7 = 8,
        PFI_8 = 9,
        PFI_9 = 10,
        PFI_10 = 11,
        PFI_11 = 12,
        PFI_12 = 13,
        PFI_13 = 14,
        PFI_14 = 15,
        PFI_15 = 16,
        RTSI_PXI_TRIG_0 = 17,
        RTSI_PXI_TRIG_1 = 18,
        RTSI_PXI_TRIG_2 = 19,
        RTSI_PXI_TRIG_3 = 20,
        RTSI_PXI_TRIG_4 = 21,
        RTSI_PXI_TRIG_5 = 22,
        RTSI_PXI_TRIG_6 = 23,
        RTSI_PXI_TRIG_7 = 24,
    }
    public enum DAQCM_Export_Start_Trigger {
        aiStartTrigger = 0,
        aoStartTrigger = 1,
    }
    public enum DAQCM_Slope {
        Rising = 10280,
        Falling = 10171,
    }
    public enum DAQCM_Trigger_Line {
        None = 0,
        PFI_0 = 1,
        PFI_1 = 2,
        PFI_2 = 3,
        PFI_3 = 4,
        PFI_4 = 5,
        PFI_5 = 6,
        PFI_6 = 7,
        PFI_7 = 8,
        PFI_8 = 9,
        PFI_9 = 10,
        PFI_10 = 11,
        PFI_11 = 12,
        PFI_12 = 13,
        PFI_13 = 14,
        PFI_14 = 15,
        PFI_15 = 16,
        RTSI_PXI_TRIG_0 = 17,
        RTSI_PXI_TRIG_1 = 18,
        RTSI_PXI_TRIG_2 = 19,
        RTSI_PXI_TRIG_3 = 20,
        RTSI_PXI_TRIG_4 = 21,
        RTSI_PXI_TRIG_5 = 22,
        RTSI_PXI_TRIG_6 = 23,
        RTSI_PXI_TRIG_7 = 24,
    }
    public enum DAQConversionRate {
        Default = 0,
        Maximum = 1,
    }
    /// <summary>
    /// Up, Down and ExternallyControlled carry explicit non-contiguous numbers.
    /// </summary>
    public enum DAQCounterCountMode {
        Up = 10128,
        Down = 10124,
        ExternallyControlled = 10326,
    }
    /// <summary>
    /// The first three members are consecutive (10090 to 10092), while DecodingPulseCounting breaks
    /// that run.
    /// </summary>
    public enum DAQCounterDecoding {
        Decoding1X = 10090,
        Decoding2X = 10091,
        Decoding4X = 10092,
        DecodingPulseCounting = 10313,
    }
    /// <summary>
    /// The members are listed Falling first, but the numbers match the other edge enums, so the
    /// order of listing has no effect.
    /// </summary>
    public enum DAQCounterEdge {
        Falling = 10171,
        Rising = 10280,
    }
    public enum DAQCounterType {
        FrequencyMeasurement = 0,
        PeriodMeasurement = 1,
        CountUpDown = 2,
        PositionMeasurement = 3,
        Other = 4,
    }
    /// <summary>
    /// The four members are consecutive from 10040 to 10043.
    /// </summary>
    public enum DAQCounterZIndexMode {
        AHighBHigh = 10040,
        AHighBLow = 10041,
        ALowBHigh = 10042,
        ALowBLow = 10043,
    }
    public enum DAQDataChannelType {
        Frequency = 0,
        DutyCycle = 1,
    }
    /// <summary>
    /// Default is -1, and the other members use large explicit numbers.
    /// </summary>
    public enum DAQDeviceInputConfiguration {
        Default = -1,
        RSE = 10083,
        NRSE = 10078,
        Differential = 10106,
        Pseudodifferential = 12529,
    }
    /// <summary>
    /// The numbers are grouped by kind of I/O. Analog inputs are 0 to 13, analog outputs 20 to 21,
    /// digital input 40, digital output 60, counters 80 to 85, and UserDefined -1.
    /// </summary>
    public enum DAQMeasurementType {
        AnalogInputVoltage = 0,
        AnalogInputCurrent = 1,
        AnalogInputTemperatureThermocouple = 2,
        AnalogInputTemperatureThermistorVex = 3,
        AnalogInputTemperatureThermistorIex = 4,
        AnalogInputTemperatureRTD = 5,
        AnalogInputStrainGage = 6,
        AnalogInputAccelerometer = 7,
        AnalogInputBridge = 8,
        AnalogInputForce = 9,
        AnalogInputPressure = 10,
        AnalogInputTorque = 11,
        AnalogInputPositionLVDT = 12,
        AnalogInputPositionRVDT = 13,
        AnalogOutputVoltage = 20,
        AnalogOutputCurrent = 21,
        DigitalInput = 40,
        DigitalOutput = 60,
        CounterInputCountEdges = 80,
        CounterInputFrequency = 81,
        CounterInputPeriod = 82,
        CounterInputPositionLinearEncoder = 83,
        CounterInputPulseMeasurement = 84,
        CounterOutputPulseGeneration = 85,
        UserDefined = -1,
    }
    /// <summary>
    /// DataLoggingFilterType and ReplayBehavior share the numbers 0 to 2 for parallel meanings but
    /// remain separate types.
    /// </summary>
    public enum DataLoggingFilterType {
        LogEntireBusTraffic = 0,
        ExcludeFrameIDs = 1,
        IncludeFrameIDs = 2,
    }
    public enum DataLoggingOperationType {
        ContinueLoggingInNewFile = 0,
        StopLogging = 1,
    }
    /// <summary>
    /// The four trigger modes are numbered 0 to 3 in the order listed.
    /// </summary>
    public enum DataLoggingTriggerType {
        StartLoggingOnNonZero = 0,
        StartLoggingOnZero = 1,
        EnableLoggingWhenTriggerIsZero = 2,
        EnableLoggingWhenTriggerIsNonZero = 3,
    }
    public enum Delimiter {
        Tab = 0,
        Equals = 1,
        Comma = 2,
    }
    /// <summary>
    /// Four path kinds numbered 0 to 3.
    /// </summary>
    public enum DependentFileType {
        Absolute = 0,
        Relative = 1,
        ToCommonDocDir = 2,
        ToAppDataDir = 3,
    }
    public enum DirectionType {
        Rising = 10280,
        Falling = 10171,
    }
    public enum EdgeType {
        Rising = 10280,
        Falling = 10171,
    }
    /// <summary>
    /// ISOLegacy is 2, placed after NonISO rather than next to ISO.
    /// </summary>
    public enum FDISOMode {
        ISO = 0,
        NonISO = 1,
        ISOLegacy = 2,
    }
    public enum FileLimitationType {
        Footprint = 0,
        Time = 1,
    }
    public enum FileType {
        TDMS = 0,
        NCL = 1,
    }
    public enum FramePhaseType {
        Unchanged = 0,
        Reset = 1,
    }
    /// <summary>
    /// The numbers run from 0 to 6 with no gaps, in the order listed.
    /// </summary>
    public enum FrameTriggerType {
        ChannelValueChange = 0,
        TriggerChannelNotZero = 1,
        ChannelValueChangeOrTriggerChannelNotZero = 2,
        TriggerChannelAnyValueChange = 3,
        ChannelValueChangeOrTriggerChannelAnyValueChange = 4,
        XnetFrameTriggerCyclic = 5,
        Primary = 6,
    }
    /// <summary>
    /// The CAN frames use 0 and 1, and the FlexRay frames start at 32, leaving 2 to 31 unused.
    /// </summary>
    public enum FrameType {
        CANDataFrame = 0,
        CANRemoteFrame = 1,
        FlexRayDataFrame = 32,
        FlexRayNullFrame = 33,
    }
    public enum GlobalParameterScopes {
        Target = 0,
        Model = 1,
    }
    public enum GlobalSequenceCommand {
        StopAll = 0,
        AbortAll = 1,
        StopGroup = 2,
    }
    /// <summary>
    /// Each member has a matching helper in ChannelUtilities: DataSource, the dimensions, Units,
    /// readability, writability, scaled units, RemoveDataSource and GetValueTable. Only DataSource
    /// and Units are settable here, while the dimensions are read-only.
    /// </summary>
    public interface IChannel {
        BaseNode DataSource {
            get;
            set;
        }
        int ColumnDimensions {
            get;
        }
        int RowDimensions {
            get;
        }
        string Units {
            get;
            set;
        }
        bool IsReadable {
            get;
        }
        bool IsWritable {
            get;
        }
        string ScaleUnits {
            get;
        }
        void RemoveDataSource();
        bool GetValueTable(out string[] names, out double[] values);
    }
    /// <summary>
    /// Both members carry explicit large numbers, not 0-based indices.
    /// </summary>
    public enum LogMode {
        Log = 15844,
        LogAndRead = 15842,
    }
    public enum PXIBackplaneReferenceClock {
        Automatic = 0,
        None = 1,
        Clk10 = 2,
        Clk100 = 3,
    }
    public enum ParameterAccess {
        OnlyImportedParameters = 0,
        AnyParameter = 1,
    }
    public enum ReflectiveMemoryDataChannelAccessType {
        Read = 0,
        Write = 1,
    }
    /// <summary>
    /// The numbers rise through the integer widths, unsigned before signed, with Double last at 8.
    /// </summary>
    public enum ReflectiveMemoryDataChannelDataType {
        UInt8 = 0,
        Int8 = 1,
        UInt16 = 2,
        Int16 = 3,
        UInt32 = 4,
        Int32 = 5,
        UInt64 = 6,
        Int64 = 7,
        Double = 8,
    }
    /// <summary>
    /// Five interrupt kinds numbered 0 to 4 in the order listed.
    /// </summary>
    public enum ReflectiveMemoryInterruptType {
        LinkResetInterrupt = 0,
        NetworkInterrupt1 = 1,
        NetworkInterrupt2 = 2,
        NetworkInterrupt3 = 3,
        NetworkInitInterrupt = 4,
    }
    public enum ReplayBehavior {
        ReplayEntireFile = 0,
        ExcludeFrameIDs = 1,
        IncludeFrameIDs = 2,
    }
    public enum SampleMode {
        SinglePoint = 0,
        Waveform = 1,
    }
    /// <summary>
    /// The three scale kinds are numbered 0 to 2 in the order listed.
    /// </summary>
    public enum ScaleType {
        Polynomial = 0,
        Thermocouple = 1,
        LookupTable = 2,
    }
    public enum SetVariableStepFunction {
        None = 0,
        Add = 1,
        Subtract = 2,
        Multiply = 3,
        Divide = 4,
    }
    public enum TargetControlLoopTimingSource {
        AutomaticTiming = 0,
        DAQTiming = 1,
        CustomDeviceTiming = 2,
    }
    public enum TargetExecutionMode {
        Parallel = 0,
        LowLatency = 1,
    }
    public enum TargetTimingMode {
        Auto = 0,
        WaitOnInterrupt = 1,
        WaitOnDmaRead = 2,
    }
    /// <summary>
    /// AnalogInput, at 0, is the only member.
    /// </summary>
    public enum TaskType {
        AnalogInput = 0,
    }
    public enum TemperatureUnit {
        Celsius = 0,
        Fahrenheit = 1,
        Kelvin = 2,
        Rankine = 3,
    }
    public enum ThermocoupleCJCType {
        ICSensor = 0,
        Thermistor = 1,
        Temperature = 2,
        NI9211 = 3,
        NI9213 = 4,
        NI9219 = 5,
        NI9214 = 6,
    }
    public enum ThermocoupleType {
        B = 0,
        E = 1,
        J = 2,
        K = 3,
        R = 4,
        S = 5,
        T = 6,
        N = 7,
    }
    public enum TimingSourceSettingsOptions {
        ControlLoopFromTask = 0,
        SignalFromTask_SampleComplete = 1,
    }
    public enum TriggerType {
        None = 0,
        AnalogEdge = 1,
        AnalogWindow = 2,
        DigitalEdge = 3,
        Software = 4,
    }
    /// <summary>
    /// The two members use non-contiguous explicit numbers.
    /// </summary>
    public enum WindowConditionType {
        EnteringWindow = 10163,
        LeavingWindow = 10208,
    }
    public enum XNETTermination {
        Off = 0,
        On = 1,
    }
    /// <summary>
    /// Internal to the assembly and backed by uint, so it cannot appear in public signatures.
    /// </summary>
    internal enum ChassisMasterType : uint {
        Target = 0,
        FPGA = 1,
        TimingAndSync = 2,
    }
    /// <summary>
    /// The single member is negative.
    /// </summary>
    internal enum PlatformStateError {
        PlatformStateMasterDeviceNotFound = -307700,
    }
    /// <summary>
    /// Internal uint-backed enum with a single member, whose value is 2.
    /// </summary>
    internal enum CD_LabVIEW_Types : uint {
        HardwareEndpoints = 2,
    }
    internal static class ConstantsAndUtilities {
        internal enum NodeTypes {
            /// <summary>
            /// Its value is taken from SystemStorage.NodeType.Alias, so it follows whatever number
            /// that member has.
            /// </summary>
            AliasNodeType = NodeType.Alias,
        }
    }
}
namespace NationalInstruments.VeriStand.SystemDefinitionAPI.FPGA_Support {
    /// <summary>
    /// This ChannelType is declared in the FPGA_Support namespace and is separate from
    /// SystemStorage.ChannelType, so files that import both namespaces must qualify the name.
    /// </summary>
    internal enum ChannelType : uint {
        FrameReadChannel = 1,
        FrameWriteChannel = 3,
    }
}
