/*
 * Tests for the DAQ part of the system definition API. Each test builds a new definition, takes
 * its first target and that target's first chassis, and usually adds a device named Dev1. It then
 * creates sections, channels, tasks or modules on that device and reads them back through the
 * chassis's DAQ device list, so the checks prove the data was stored on the attached device and
 * not only held in local objects. Failures are checked through the returned bool and the message
 * in the out Error. One test changes the process-wide VERISTAND_DATA_DIR variable and restores it
 * in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.DAQPlugin;
using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class DAQTests
    {
        /// <summary>
        /// Returns the first target of a new definition from SystemDefinitionTests.NewDefinition
        /// and passes back that target's first chassis through the out parameter. Most tests need
        /// only the chassis and throw the returned target away. The chassis list check later shows
        /// this default chassis is named "Chassis".
        /// </summary>
        private static Target NewTarget(out Chassis chassis)
        {
            Target target = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList()[0];
            chassis = target.GetHardware().GetChassisList()[0];
            return target;
        }

        /// <summary>
        /// Adds the device to the chassis with an empty second argument and differential input
        /// configuration. It fails the test at once if AddDevice returns false, so callers can rely
        /// on the device being attached. The error value itself is not inspected.
        /// </summary>
        private static DAQDevice AddDevice(Chassis chassis, string name)
        {
            Error error;
            var device = new DAQDevice(name, "", DAQDeviceInputConfiguration.Differential);
            Assert.True(chassis.GetDAQ().AddDevice(device, out error));
            return device;
        }

        [Fact]
        public void AddsChassisAndPicksItsMasterDevice()
        {
            Chassis chassis;
            Target target = NewTarget(out chassis);
            Error error;

            // The new chassis is listed after the default "Chassis". It already comes with DAQ
            // tasks, timing-and-sync and FPGA sections, so nothing has to be created before they
            // are used.
            Chassis pxi2 = target.GetHardware().AddNewChassis("PXI2", out error);
            Assert.False(error.IsError);
            Assert.Equal(new[] { "Chassis", "PXI2" }, target.GetHardware().GetChassisList().Select(c => c.Name));
            Assert.NotNull(pxi2.GetDAQ().GetTasks());
            Assert.NotNull(pxi2.GetTimingAndSync());
            Assert.NotNull(pxi2.GetFPGA());
            // Dev1 is added only to the first chassis. That is what makes the same master lookup
            // on PXI2 fail further down.
            AddDevice(chassis, "Dev1");

            // Choosing the chassis's own device as DAQ master succeeds. The clear that follows
            // removes that master before the failure cases run.
            Assert.True(chassis.SetChassisMasterToDAQ("Dev1", DAQCM_Clock_Source.Onboard10MHzClock, DAQCM_Active_Edge.Rising,
                DAQCM_Export_Sample_Clock.aiSampleClock, DAQCM_Export_Clk_On_Line.PFI_0, DAQCM_Trigger_Line.None, DAQCM_Slope.Rising,
                DAQCM_Export_Start_Trigger.aiStartTrigger, DAQCM_Export_StartTrigger_On_Line.None, out error));
            Assert.False(error.IsError);
            chassis.ClearChassisMasterDevice();

            // Master lookup is done per chassis. PXI2 holds no Dev1, so the call returns false
            // with the "could not find" message.
            Assert.False(pxi2.SetChassisMasterToDAQ("Dev1", DAQCM_Clock_Source.Onboard10MHzClock, DAQCM_Active_Edge.Rising,
                DAQCM_Export_Sample_Clock.aiSampleClock, DAQCM_Export_Clk_On_Line.PFI_0, DAQCM_Trigger_Line.None, DAQCM_Slope.Rising,
                DAQCM_Export_Start_Trigger.aiStartTrigger, DAQCM_Export_StartTrigger_On_Line.None, out error));
            Assert.Equal("Could not find specified master device.", error.Message);
            // An FPGA or timing-and-sync master name that was never added fails with the same
            // message as a missing DAQ device.
            Assert.False(chassis.SetChassisMasterToFPGA("RIO0", out error));
            Assert.Equal("Could not find specified master device.", error.Message);
            Assert.False(chassis.SetChassisMasterToTimingAndSync("Sync", out error));
            Assert.Equal("Could not find specified master device.", error.Message);
        }

        [Fact]
        public void AddsSinglePointAnalogInputsOfEveryMeasurementType()
        {
            Chassis chassis;
            NewTarget(out chassis);
            Error error;
            DAQDevice device = AddDevice(chassis, "Dev1");
            DAQAnalogInputs inputs = device.CreateAnalogInputs(out error);
            Assert.False(error.IsError);
            // Keeps every enum value whose name starts with "AnalogInput", in declaration order.
            // The loop below therefore covers however many analog input measurement types the enum
            // defines.
            DAQMeasurementType[] types = System.Enum.GetValues(typeof(DAQMeasurementType)).Cast<DAQMeasurementType>()
                .Where(t => t.ToString().StartsWith("AnalogInput")).ToArray();
            // i is both the channel number and the index into types, so channel i carries
            // types[i]. The read-back below relies on the list keeping this insertion order.
            for (uint i = 0; i < types.Length; i++)
            {
                Assert.True(inputs.AddAnalogInput(new DAQAnalogInput("AI" + i, i, types[i]), out error));
            }

            DAQAnalogInput[] read = chassis.GetDAQ().GetDeviceList().Single().GetAnalogInputSection().GetAnalogInputList();
            Assert.Equal(types, read.Select(ai => ai.MeasurementType));
            // For the first three filtered types, channels 0 to 2 read back with units V, A and
            // Deg C. Defaults come from the plug-ins: a low level of -10 on the first and a high
            // level of 100 on the third.
            Assert.Equal(new uint[] { 0, 1, 2 }, read.Take(3).Select(ai => ai.Channel));
            Assert.Equal(new[] { "V", "A", "Deg C" }, read.Take(3).Select(ai => ai.Units));
            Assert.Equal(-10.0, read[0].LowLevel);
            Assert.Equal(100.0, read[2].HighLevel);

            // A second CreateAnalogInputs on the same device reports the existing section through
            // error. Its return value is not used here.
            device.CreateAnalogInputs(out error);
            Assert.Equal("Analog input section already exists.", error.Message);
            // A plug-in string that names no installed plug-in is rejected when the channel is
            // constructed.
            Assert.Throws<ArgumentException>(() => new DAQAnalogInput("AI99", 99, "not-a-plugin"));

            // The counts 4, 2, 8, 8, 8 pre-populate the device. The result is inputs AI0 to AI3,
            // outputs AO0 and AO1, one digital input port "port0", and one digital output port
            // "port1" holding eight outputs.
            var populated = new DAQDevice("Dev2", "", DAQDeviceInputConfiguration.Default, 4, 2, 8, 8, 8);
            Assert.Equal(new[] { "AI0", "AI1", "AI2", "AI3" }, populated.GetAnalogInputSection().GetAnalogInputList().Select(ai => ai.Name));
            Assert.Equal(new[] { "AO0", "AO1" }, populated.GetAnalogOutputSection().GetAnalogOutputList().Select(ao => ao.Name));
            Assert.Equal("port0", populated.GetDigitalInputSection().GetDIOPorts().Single().Name);
            Assert.Equal("port1", populated.GetDigitalOutputSection().GetDIOPorts().Single().Name);
            Assert.Equal(8, populated.GetDigitalOutputSection().GetDIOPorts()[0].GetDigitalOutputs().Length);
            var oneInput = new DAQDevice("Dev3", "", DAQDeviceInputConfiguration.Default, 0, 0, 1, 2, 8);
            DAQDigitalOutput[] outputs = oneInput.GetDigitalOutputSection().GetDIOPorts().Single().GetDigitalOutputs();
            Assert.Equal(new[] { "DO1", "DO2" }, outputs.Select(o => o.Name));
            Assert.Equal(new uint[] { 1, 0, 2, 0 }, outputs.SelectMany(o => new[] { o.DigitalLine, o.PortNumber }));
        }

        [Fact]
        public void AddsAnalogOutputsDigitalLinesAndInternalChannels()
        {
            Chassis chassis;
            NewTarget(out chassis);
            Error error;
            DAQDevice device = AddDevice(chassis, "Dev1");

            // Each Create call returns the new section, so channels are added by chaining calls.
            // The setup errors in this block are not checked; only the read-back below is.
            device.CreateAnalogOutputs(out error).AddAnalogOutput(new DAQAnalogOutput("AO0", 0, DAQMeasurementType.AnalogOutputCurrent), out error);
            // The port number sets the port name ("port0", "port1" when read back). The bool
            // argument comes back as Inverted.
            var inPort = new DAQDIOPort(0, false);
            device.CreateDigitalInputs(out error).AddDIOPort(inPort, out error);
            Assert.True(inPort.AddDigitalInput(new DAQDigitalInput("DI0", 0, 0, DAQMeasurementType.DigitalInput), out error));
            var outPort = new DAQDIOPort(1, true);
            device.CreateDigitalOutputs(out error).AddDIOPort(outPort, out error);
            Assert.True(outPort.AddDigitalOutput(new DAQDigitalOutput("DO3", 3, 1, DAQMeasurementType.DigitalOutput), out error));
            Assert.True(device.CreateInternalChannels(out error).AddInternalChannel(new DAQInternalChannel("Temp", 25), out error));

            DAQDevice read = chassis.GetDAQ().GetDeviceList().Single();
            DAQAnalogOutput ao = read.GetAnalogOutputSection().GetAnalogOutputList().Single();
            Assert.Equal(DAQMeasurementType.AnalogOutputCurrent, ao.MeasurementType);
            // A current output gets a default high level of 0.02.
            Assert.Equal(0.02, ao.HighLevel);
            DAQDIOPort port0 = read.GetDigitalInputSection().GetDIOPorts().Single();
            Assert.Equal("port0", port0.Name);
            Assert.Equal(DAQMeasurementType.DigitalInput, port0.GetDigitalInputs().Single().MeasurementType);
            DAQDIOPort port1 = read.GetDigitalOutputSection().GetDIOPorts().Single();
            Assert.True(port1.Inverted);
            DAQDigitalOutput do3 = port1.GetDigitalOutputs().Single();
            Assert.Equal(new uint[] { 3, 1 }, new[] { do3.DigitalLine, do3.PortNumber });
            Assert.Equal("Temp", read.GetInternalChannelsSection().GetInternalChannelList().Single().Name);

            // A null channel is refused with false and an error set, rather than an exception.
            Assert.False(port0.AddDigitalInput(null, out error));
            Assert.True(error.IsError);
            // The message uses the casing "Digital Input" as asserted, so any match on this text
            // must keep that casing.
            device.CreateDigitalInputs(out error);
            Assert.Equal("Digital Input section already exists.", error.Message);
        }

        [Fact]
        public void AddsCounters()
        {
            Chassis chassis;
            NewTarget(out chassis);
            Error error;
            DAQCounters counters = AddDevice(chassis, "Dev1").CreateCounters(out error);

            // Counters can be added through the general AddCounter or through the typed
            // AddCounterInput and AddCounterOutput. The indexed read-back below depends on CTR0 to
            // CTR3 being added first, in this order.
            Assert.True(counters.AddCounter(new DAQCounter("CTR0", 0, DAQMeasurementType.CounterInputFrequency), out error));
            Assert.True(counters.AddCounter(new DAQPeriodMeasurement("CTR1", "", 1, 0, 1, 0.001, DAQCounterEdge.Falling), out error));
            Assert.True(counters.AddCounter(new DAQPositionMeasurement("CTR2", "", 2, 0, DAQCounterDecoding.Decoding4X, DAQCounterZIndexMode.ALowBLow), out error));
            Assert.True(counters.AddCounter(new DAQCountUpDown("CTR3", "", 3, 0, DAQCounterCountMode.Down, DAQCounterEdge.Rising, null), out error));
            Assert.True(counters.AddCounterInput(new DAQPulseMeasurement("PM4", "", 4), out error));
            Assert.True(counters.AddCounterOutput(new DAQPulseGeneration("PG5", "", 5), out error));

            // Downcast turns each stored counter into its specific subclass. A plain DAQCounter
            // created with CounterInputFrequency comes back as DAQFrequencyMeasurement with min 1,
            // max 1000 and a rising edge.
            DAQCounter[] read = chassis.GetDAQ().GetDeviceList()[0].GetCounterSection().GetCounterList().Select(c => c.Downcast()).ToArray();
            var frequency = Assert.IsType<DAQFrequencyMeasurement>(read[0]);
            Assert.Equal(new[] { 1.0, 1000.0 }, new[] { frequency.Min, frequency.Max });
            Assert.Equal(DAQCounterEdge.Rising, frequency.Edge);
            Assert.Equal("CTR0", frequency.Counter);
            Assert.Equal(DAQCounterEdge.Falling, Assert.IsType<DAQPeriodMeasurement>(read[1]).Edge);
            Assert.Equal(DAQCounterZIndexMode.ALowBLow, Assert.IsType<DAQPositionMeasurement>(read[2]).ZIndexMode);
            Assert.Equal(DAQCounterCountMode.Down, Assert.IsType<DAQCountUpDown>(read[3]).CountDirection);
            // Single() passes only if exactly one input and one output were added through the
            // typed methods: PM4 and PG5.
            DAQCounterInput input = counters.GetCounterInputs().Single();
            Assert.Equal(DAQMeasurementType.CounterInputPulseMeasurement, input.MeasurementType);
            DAQCounterOutput output = counters.GetCounterOutputs().Single();
            Assert.Equal(DAQMeasurementType.CounterOutputPulseGeneration, output.MeasurementType);
            // A pulse generation output exposes Frequency and Duty Cycle children. Each can also
            // be found by its DAQDataChannelType.
            Assert.Equal(new[] { "Frequency", "Duty Cycle" }, output.GetChildren().Select(c => c.Name));
            Assert.Equal("Duty Cycle", output.GetDataChannel(DAQDataChannelType.DutyCycle).Name);
            Assert.Equal("Frequency", input.GetDataChannel(DAQDataChannelType.Frequency).Name);
            // The section's children include PG5 with its concrete DAQPulseGeneration type.
            Assert.IsType<DAQPulseGeneration>(counters.GetChildren().Single(c => c.Name == "PG5"));

            // Setting counter index 9 is refused with false, and the counter name stays "CTR0".
            Assert.False(read[0].SetCounterIndex(9));
            Assert.Equal("CTR0", read[0].Counter);
        }

        [Fact]
        public void ReadsAndSetsPluginProperties()
        {
            Chassis chassis;
            NewTarget(out chassis);
            Error error;
            DAQDevice device = AddDevice(chassis, "Dev1");
            device.CreateAnalogInputs(out error).AddAnalogInput(new DAQAnalogInput("TC0", 0, DAQMeasurementType.AnalogInputTemperatureThermocouple), out error);
            DAQAnalogInput tc = device.GetAnalogInputSection().GetAnalogInputList().Single();

            string[] names;
            ValueDataType[] types;
            // GetProperties fills two parallel arrays: the property names of the thermocouple
            // plug-in and the value type of each.
            tc.GetProperties(out names, out types);
            Assert.Equal(new[] { "Low Level", "High Level", "Thermocouple Type" }, names);
            Assert.Equal(new[] { ValueDataType.Doubles, ValueDataType.Doubles, ValueDataType.Enumerations }, types);
            tc.SetDoubleProperty("High Level", 250);
            tc.SetEnumProperty("Thermocouple Type", "K");
            double high;
            string name;
            int value;
            tc.GetDoubleProperty("High Level", out high);
            // Enum properties are read back as both a display name and an integer. The integer can
            // also be used to set the value, and the name then follows from it, as the "B" check
            // shows. The asserted integers are taken as they stand.
            tc.GetEnumProperty("Thermocouple Type", out name, out value);
            Assert.Equal(250, high);
            Assert.Equal(("K", 10073), (name, value));
            tc.SetEnumProperty("Thermocouple Type", 10047);
            tc.GetEnumProperty("Thermocouple Type", out name, out value);
            Assert.Equal("B", name);
            // Reset returns every property to its plug-in default, so High Level goes from 250
            // back to 100.
            tc.ResetPropertyValues();
            tc.GetDoubleProperty("High Level", out high);
            Assert.Equal(100, high);

            DAQCounters counters = device.CreateCounters(out error);
            var generation = new DAQPulseGeneration("PG0", "", 0);
            counters.AddCounterOutput(generation, out error);
            // A property set on the local object after it was added is seen when the output is
            // read back through the section.
            generation.SetEnumProperty("Idle State", "High");
            counters.GetCounterOutputs()[0].GetEnumProperty("Idle State", out name, out value);
            Assert.Equal(("High", 10192), (name, value));

            // An unknown property name gives the same "must be Double" message as a wrong value
            // type. Only the start of each message is asserted.
            var unknown = Assert.Throws<ArgumentException>(() => tc.SetDoubleProperty("Gain", 2));
            Assert.StartsWith("The object type must be Double in order to set Double property Gain", unknown.Message);
            var mistyped = Assert.Throws<ArgumentException>(() => tc.SetStringProperty("High Level", "hot"));
            Assert.StartsWith("The object type must be string in order to set string property High Level", mistyped.Message);
            // Calling the enum setter on a double property, or passing a name that is not among
            // the enum's choices, also throws ArgumentException.
            Assert.Throws<ArgumentException>(() => tc.SetEnumProperty("High Level", "K"));
            Assert.Throws<ArgumentException>(() => tc.SetEnumProperty("Thermocouple Type", "Z"));

            // Without the AI Current plug-in installed, a voltage input refused the switch to current keeps its voltage plug-in.
            var voltage = new DAQAnalogInput("AI0", 0, DAQMeasurementType.AnalogInputVoltage);
            // Copies every file under the common application data folder except "AI Current.xml"
            // into a new temp folder, keeping relative paths. This builds a data directory without
            // the current plug-in.
            string installed = DirectoryUtilities.CommonApplicationData;
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            foreach (string file in Directory.GetFiles(installed, "*", SearchOption.AllDirectories).Where(f => Path.GetFileName(f) != "AI Current.xml"))
            {
                string target = Path.Combine(copy, Path.GetRelativePath(installed, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // Saves the old value so the finally block can restore it. If the variable was unset,
            // the saved null removes it again on restore.
            string previous = Environment.GetEnvironmentVariable("VERISTAND_DATA_DIR");
            Environment.SetEnvironmentVariable("VERISTAND_DATA_DIR", copy);
            try
            {
                // Only the channel-type switch runs while the variable is redirected. The switch
                // is refused because the current plug-in file is missing.
                Assert.Throws<ArgumentException>(() => voltage.ChannelType = DAQAnalogChannelType.Current);
            }
            finally
            {
                // Restoring in finally keeps a failed assert from leaving the process-wide
                // variable pointed at the temp copy for later tests.
                Environment.SetEnvironmentVariable("VERISTAND_DATA_DIR", previous);
            }
            // Reset gives the voltage default high level of 10, not a current default, which
            // confirms the refused switch changed nothing.
            voltage.ResetPropertyValues();
            voltage.GetDoubleProperty("High Level", out high);
            Assert.Equal(10, high);
        }

        [Fact]
        public void AcquiresWaveformsWithTriggersAndLogging()
        {
            Chassis chassis;
            NewTarget(out chassis);
            Error error;
            DAQDevice device = AddDevice(chassis, "Dev1");
            // A finite AI task at rate 1000. Adding it sets ReadSamples to 100, as asserted below.
            var task = new DAQTaskAI("AI Task", 1000, AcquisitionMode.Finite);
            DAQTasks tasks = chassis.GetDAQ().GetTasks();
            Assert.True(tasks.AddTask(task, out error));
            Assert.Equal(100u, task.ReadSamples);

            DAQTriggers triggers = task.GetTriggers();
            // Setting an analog window as the reference trigger makes a retriggerable channel
            // available.
            triggers.StartTrigger = new DAQTriggerDigitalEdge("/Dev1/PFI0", DirectionType.Rising);
            triggers.ReferenceTrigger = new DAQTriggerAnalogWindow("APFI0", 5, 1, WindowConditionType.LeavingWindow);
            Assert.NotNull(triggers.GetRetriggerableChannel());
            // A software trigger is refused as the reference trigger but accepted as the start
            // trigger, which then exposes a start trigger channel.
            Assert.Throws<ArgumentException>(() => triggers.ReferenceTrigger = new DAQTriggerSoftware());
            triggers.StartTrigger = new DAQTriggerSoftware();
            Assert.NotNull(triggers.GetStartTriggerChannel());
            task.GetLogging().LoggingMode = LogMode.Log;
            task.GetLogging().LoggingEnabled = true;

            // A waveform-mode section is bound to the task. It accepts waveform inputs and refuses
            // single-point ones with false.
            DAQAnalogInputs waveforms = device.CreateAnalogInputs(SampleMode.Waveform, out error);
            waveforms.WaveformAnalogInputTask = task;
            Assert.True(waveforms.AddWaveformAnalogInput(new DAQWaveformAnalogInput("AI0", 0, DAQMeasurementType.AnalogInputVoltage), out error));
            Assert.False(waveforms.AddAnalogInput(new DAQAnalogInput("AI1", 1, DAQMeasurementType.AnalogInputVoltage), out error));

            // Reading back shows the task's rate, triggers and logging were stored, and that the
            // task now lists Dev1 as its device.
            DAQTaskAI read = Assert.IsType<DAQTaskAI>(tasks.GetTaskList().Single());
            Assert.Equal(1000, read.Rate);
            Assert.Equal(TriggerType.Software, read.GetTriggers().StartTrigger.TriggerType);
            var window = Assert.IsType<DAQTriggerAnalogWindow>(read.GetTriggers().ReferenceTrigger);
            Assert.Equal(WindowConditionType.LeavingWindow, window.WindowCondition);
            Assert.Equal(LogMode.Log, read.GetLogging().LoggingMode);
            Assert.NotNull(read.GetTaskEnabledChannel());
            Assert.NotNull(read.GetLogging().GetLoggingEnabledChannel());
            Assert.Equal("Dev1", read.GetDevices().Single().Name);
            DAQAnalogInputs readInputs = chassis.GetDAQ().GetDeviceList()[0].GetAnalogInputSection();
            Assert.Equal("AI Task", readInputs.WaveformAnalogInputTask.Name);
            Assert.Equal("AI0", readInputs.GetWaveformAnalogInputList().Single().Name);

            // Switching the section to single point turns its one waveform input AI0 into a
            // single-point voltage input. Single() also confirms the refused AI1 was never stored.
            readInputs.SampleMode = SampleMode.SinglePoint;
            Assert.Equal(DAQMeasurementType.AnalogInputVoltage, readInputs.GetAnalogInputList().Single().MeasurementType);
            // A negative rate is refused when the task is constructed.
            Assert.Throws<ArgumentOutOfRangeException>(() => new DAQTaskAI("Bad", -1, AcquisitionMode.Continuous));
        }

        [Fact]
        public void AddsSCXIModules()
        {
            Chassis chassis;
            NewTarget(out chassis);
            Error error;
            DAQDevice device = AddDevice(chassis, "Dev1");
            SCXIChassis scxi = device.CreateSCXIChassis(out error);

            // Modules are read back in insertion order. Their type strings use the "SCXI-" prefix
            // with the module number.
            Assert.True(scxi.AddSCXIModule(new SCXI1102("SC1Mod1"), out error));
            Assert.True(scxi.AddSCXIModule(new SCXI1520("SC1Mod2"), out error));
            Assert.True(scxi.AddSCXIModule(new SCXI1124("SC1Mod3"), out error));
            Assert.True(scxi.AddSCXIModule(new SCXI1100("SC1Mod4"), out error));

            SCXIModule[] modules = chassis.GetDAQ().GetDeviceList()[0].GetSCXIChassisSection().GetSCXIModules();
            Assert.Equal(new[] { "SCXI-1102", "SCXI-1520", "SCXI-1124", "SCXI-1100" }, modules.Select(m => m.SCXIModuleType));
            // Each module type is created with a fixed channel layout: 32 analog inputs for the
            // first, and 6 analog outputs for the third. The second module's first input reports
            // the asserted plug-in GUID.
            Assert.Equal(32, modules[0].GetAnalogInputs().Length);
            Assert.Equal("e277de5a-93d9-4588-abaa-11ce90691b56", modules[1].GetAnalogInputs()[0].PluginGUID);
            Assert.Equal(6, modules[2].GetAnalogOutputs().Length);

            // A null module is refused with false and an error set, and a second SCXI chassis
            // section is reported as already existing.
            Assert.False(scxi.AddSCXIModule(null, out error));
            Assert.True(error.IsError);
            device.CreateSCXIChassis(out error);
            Assert.Equal("SCXI Chassis section already exists.", error.Message);
        }

        [Fact]
        public void ChoosesTheControlLoopTimingSource()
        {
            Chassis chassis;
            Target target = NewTarget(out chassis);
            Error error;
            DAQDevice device = AddDevice(chassis, "Dev1");

            // Each failing call checks one condition, in this order: an unknown device name, a
            // device with neither an AI channel nor an internal channel, and hardware-timed
            // single-point AI turned off.
            Assert.False(target.SetControlLoopTimingSourceToDAQ("Dev9", 1000, 0, out error));
            Assert.Equal("Could not find DAQ device.", error.Message);
            Assert.False(target.SetControlLoopTimingSourceToDAQ("Dev1", 1000, 0, out error));
            Assert.Equal("DAQ device must contain either an AI channel or an internal channel.", error.Message);
            device.CreateInternalChannels(out error).AddInternalChannel(new DAQInternalChannel("Temp", 0), out error);
            device.TurnOffHWTimedSinglePointAI = true;
            Assert.False(target.SetControlLoopTimingSourceToDAQ("Dev1", 1000, 0, out error));
            Assert.Equal("Hardware Time Single Point for AI must be enabled to use device for timing.", error.Message);

            device.TurnOffHWTimedSinglePointAI = false;
            // Success switches the target to DAQ timing, stores the device, and stores the first
            // number as DAQTimeout. The third argument, 5, is not asserted here.
            Assert.True(target.SetControlLoopTimingSourceToDAQ("Dev1", 1000, 5, out error));
            Assert.Equal(TargetControlLoopTimingSource.DAQTiming, target.ControlLoopTimingSource);
            Assert.Equal("Dev1", target.DAQTimingDevice.Name);
            Assert.Equal(1000u, target.DAQTimeout);

            // Going back to automatic timing also clears the stored DAQ timing device.
            Assert.True(target.SetControlLoopTimingSourceToAutomatic(out error));
            Assert.Equal(TargetControlLoopTimingSource.AutomaticTiming, target.ControlLoopTimingSource);
            Assert.Null(target.DAQTimingDevice);
        }
    }
}
