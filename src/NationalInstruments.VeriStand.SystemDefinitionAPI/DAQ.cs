/*
 * Wraps nodes of a system definition tree for DAQ hardware. It covers a top-level DAQ section and
 * child sections for analog inputs, analog outputs, counters, digital inputs and digital outputs.
 * Each wrapper keeps its tree node in myNode. List methods call GetNodeChildren and keep only the
 * children whose TypeGUID matches a fixed string. Add methods pass one node to the storage layer's
 * bulk AddMultiple*Type calls. The analog inputs section can switch between single-point channels
 * and waveform children, rebuilding its children and changing its type GUID when it does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Values shared by every section class here, so that traversal, duplicate handling and
    /// validation errors stay the same across all of them.
    /// </summary>
    internal static class DAQSectionConstants
    {
        /// <summary>
        /// Traversal mode passed to every GetNodeChildren call in this file, so all list methods
        /// walk children the same way.
        /// </summary>
        internal const TraversalMode ChildTraversal = (TraversalMode)2;
        /// <summary>
        /// Duplicate handling passed to every AddMultipleSectionType, AddMultipleChannelType and
        /// AddMultipleWaveformType call in this file.
        /// </summary>
        internal const DuplicateOp DuplicateHandling = 0;
        /// <summary>
        /// Error code that the Error-reporting Add methods attach to validation failures they
        /// detect before touching the node tree, such as null input or the wrong sample mode.
        /// </summary>
        internal const ErrorCode InvalidInputError = unchecked((ErrorCode)(-307676));
        /// <summary>
        /// Must be const because it is used as an Obsolete attribute argument, and attribute
        /// arguments must be compile-time constants.
        /// </summary>
        internal const string ObsoleteMessage = "Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.";
    }

    /// <summary>
    /// Top-level DAQ section; its children include device sections and one tasks section.
    /// </summary>
    public class DAQ : Section
    {
        /// <summary>
        /// The cast throws InvalidCastException if the node is not a SectionType.
        /// </summary>
        internal DAQ(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal DAQ(SectionType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Leaves myNode null; members that read myNode throw NullReferenceException until a node
        /// is assigned.
        /// </summary>
        internal DAQ()
        {
            myNode = null;
        }

        /// <summary>
        /// Builds a new tree node with the DAQ section type GUID, runs base initialization, then
        /// attaches a tasks section named "Waveform Tasks", so a newly built DAQ section already
        /// has a tasks child; the AddTasks result is ignored.
        /// </summary>
        internal DAQ(string Name)
        {
            myNode = new SectionType(Name, "77550612-1485-13A6-56570AB5032158E9");
            Initialize();
            AddTasks(new DAQTasks("Waveform Tasks"));
        }

        /// <summary>
        /// Only clears the node reference; it releases nothing in the tree.
        /// </summary>
        ~DAQ()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Keeps the matching children in the order GetNodeChildren returns them and gives an empty
        /// array, not null, when none match. Each wrapper goes through BaseNodeFixType and is cast
        /// back, so that call must return a DAQDevice for these nodes or the cast throws.
        /// </summary>
        public DAQDevice[] GetDeviceList()
        {
            string[] deviceTypeGuids = { "77550632-1485-13A6-562E22989AF1271F" };
            List<DAQDevice> devices = new List<DAQDevice>();
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, DAQSectionConstants.ChildTraversal))
            {
                if (deviceTypeGuids.Contains(child.TypeGUID))
                {
                    devices.Add((DAQDevice)Utilities.BaseNodeFixType(new DAQDevice((SectionType)child)));
                }
            }
            return devices.ToArray();
        }

        /// <summary>
        /// Returns a wrapper for the first child whose type GUID matches and ignores any later
        /// matches; returns null when no child matches.
        /// </summary>
        public DAQTasks GetTasks()
        {
            string[] taskTypeGuids = { "1D6B8779-A957-42D1-B074-82153DB7FF44" };
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, DAQSectionConstants.ChildTraversal))
            {
                if (taskTypeGuids.Contains(child.TypeGUID))
                {
                    return (DAQTasks)Utilities.BaseNodeFixType(new DAQTasks((SectionType)child));
                }
            }
            return null;
        }

        [Obsolete(DAQSectionConstants.ObsoleteMessage)]
        public bool AddDevice(DAQDevice device)
        {
            Error error;
            AddDevice(device, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Null input is rejected with InvalidInputError before any cast. Storage failures that
        /// surface as VeriStandException are turned into an Error, and other exceptions propagate.
        /// </summary>
        public bool AddDevice(DAQDevice device, out Error error)
        {
            if (device == null)
            {
                error = new Error(DAQSectionConstants.InvalidInputError, "Input DAQDevice cannot be null.");
                return false;
            }
            // The storage API adds in bulk, so the single node is wrapped in a one-element array
            // that is passed by ref.
            SectionType[] sections = { (SectionType)device.myNode };
            try
            {
                // Set before the call so the out parameter is assigned on every path. A false
                // return without an exception leaves NoError in place.
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleSectionType(ref sections, DAQSectionConstants.DuplicateHandling);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// Internal variant with no Error output: null returns false, and storage exceptions
        /// propagate to the caller.
        /// </summary>
        internal bool AddTasks(DAQTasks tasks)
        {
            if (tasks == null)
            {
                return false;
            }
            SectionType[] sections = { (SectionType)tasks.myNode };
            return ((SectionType)myNode).AddMultipleSectionType(ref sections, DAQSectionConstants.DuplicateHandling);
        }
    }

    /// <summary>
    /// Analog input section that holds either single-point channels or waveform children. Which one
    /// depends on the "Sample Mode" property and the node type GUID, and the two must change
    /// together.
    /// </summary>
    public class DAQAnalogInputs : Section
    {
        internal DAQAnalogInputs(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal DAQAnalogInputs(SectionType node)
        {
            myNode = node;
        }

        internal DAQAnalogInputs()
        {
            myNode = null;
        }

        internal DAQAnalogInputs(string Name)
        {
            // Single-point section: stores SinglePoint mode before initialization so the
            // SampleMode getter reads a defined value.
            myNode = new SectionType(Name, "77550680-1485-13A6-56222BCBF3D67F67");
            myNode.SetI32Property("Sample Mode", (int)SampleMode.SinglePoint);
            // Slow background conversion starts disabled with rate -1, so both related getters
            // read stored values.
            SlowBackgroundConvertMode(false, -1d);
            Initialize();
        }

        /// <summary>
        /// Waveform gets the waveform section GUID and an empty task dependency. Every other mode
        /// value takes the else branch and stores SinglePoint, whatever value was passed.
        /// </summary>
        internal DAQAnalogInputs(string Name, SampleMode mode)
        {
            if (mode == SampleMode.Waveform)
            {
                myNode = new SectionType(Name, "5C66C5ED-AAF0-446D-B23E-317FB174858C");
                myNode.SetI32Property("Sample Mode", (int)SampleMode.Waveform);
                // Creates the dependency with no target, so WaveformAnalogInputTask returns null
                // until a task is set.
                myNode.SetDependentNodeValue("Waveform Analog Input Task", (BaseNodeType)null);
            }
            else
            {
                myNode = new SectionType(Name, "77550680-1485-13A6-56222BCBF3D67F67");
                myNode.SetI32Property("Sample Mode", (int)SampleMode.SinglePoint);
            }
            SlowBackgroundConvertMode(false, -1d);
            Initialize();
        }

        /// <summary>
        /// The getter casts the stored integer without checking it, so an undefined stored value
        /// comes back as an undefined enum value.
        /// </summary>
        public SampleMode SampleMode
        {
            get
            {
                int mode;
                myNode.GetI32Property("Sample Mode", out mode);
                return (SampleMode)mode;
            }
            set
            {
                // Undefined values are rejected before anything is written, so a bad value leaves
                // mode, GUID and children untouched.
                if (!Enum.IsDefined(typeof(SampleMode), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(SampleMode));
                }
                // Setting the current mode again returns here and does not rebuild the children.
                if (value == SampleMode)
                {
                    return;
                }
                // The mode is written before conversion because the Add methods that the
                // conversion calls check SampleMode; with the old mode still stored they would
                // report an error, and the conversion would throw.
                myNode.SetI32Property("Sample Mode", (int)value);
                if (value == SampleMode.Waveform)
                {
                    // _TypeGUID is switched to the same waveform GUID the waveform constructor
                    // uses, so that GUID and mode stay paired.
                    _TypeGUID = "5C66C5ED-AAF0-446D-B23E-317FB174858C";
                    ConvertChannelsToWaveforms();
                    myNode.SetDependentNodeValue("Waveform Analog Input Task", (BaseNodeType)null);
                    return;
                }
                // Any non-Waveform value comes here. The task dependency is removed rather than
                // set to null, which brings the node back to the single-point shape the
                // constructors produce.
                _TypeGUID = "77550680-1485-13A6-56222BCBF3D67F67";
                ConvertWaveformsToChannels();
                myNode.RemoveProperty("Waveform Analog Input Task");
            }
        }

        /// <summary>
        /// Only valid in waveform mode; both accessors throw in any other mode.
        /// </summary>
        public DAQTaskAI WaveformAnalogInputTask
        {
            get
            {
                if (SampleMode != SampleMode.Waveform)
                {
                    throw new Exception(Properties.Resources.InvalidAnalogInputMode);
                }
                BaseNodeType taskNode;
                try
                {
                    // Any exception from the dependency lookup is treated as "no task" and returns
                    // null.
                    myNode.GetDependentNodeValue("Waveform Analog Input Task", out taskNode);
                }
                catch
                {
                    return null;
                }
                if (taskNode == null)
                {
                    return null;
                }
                // Each read creates a new DAQTaskAI wrapper around the stored node.
                return new DAQTaskAI(taskNode);
            }
            set
            {
                if (SampleMode != SampleMode.Waveform)
                {
                    throw new Exception(Properties.Resources.InvalidAnalogInputMode);
                }
                if (value == WaveformAnalogInputTask)
                {
                    return;
                }
                // A non-null task stores its node as the dependency. Null stores an empty
                // dependency, so the property stays present but without a target.
                if (value != null)
                {
                    myNode.SetDependentNodeValue("Waveform Analog Input Task", value.myNode);
                    return;
                }
                myNode.SetDependentNodeValue("Waveform Analog Input Task", (BaseNodeType)null);
            }
        }

        ~DAQAnalogInputs()
        {
            myNode = null;
        }

        public bool IsSlowBackgroundConvertEnabled
        {
            get
            {
                // Reads the flag written by SlowBackgroundConvertMode.
                bool enabled;
                myNode.GetBooleanProperty("SlowBackgroundConvert", out enabled);
                return enabled;
            }
        }

        public double SlowBackgroundConvertRate
        {
            get
            {
                double rate;
                myNode.GetDoubleProperty("SlowBackgroundConvert.Rate", out rate);
                return rate;
            }
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Does not check the sample mode; it returns whatever children match the channel GUID.
        /// Children are wrapped directly, without BaseNodeFixType, and an empty array is returned
        /// when none match.
        /// </summary>
        public DAQAnalogInput[] GetAnalogInputList()
        {
            string[] inputTypeGuids = { "775506CE-1485-13A6-56A13E7139081FC2" };
            List<DAQAnalogInput> inputs = new List<DAQAnalogInput>();
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, DAQSectionConstants.ChildTraversal))
            {
                if (inputTypeGuids.Contains(child.TypeGUID))
                {
                    inputs.Add(new DAQAnalogInput(child));
                }
            }
            return inputs.ToArray();
        }

        /// <summary>
        /// Same filtering for waveform children, using the waveform channel type GUID.
        /// </summary>
        public DAQWaveformAnalogInput[] GetWaveformAnalogInputList()
        {
            string[] waveformTypeGuids = { "E0B9F5F5-17A2-46AF-8A60-D4B1A03C728E" };
            List<DAQWaveformAnalogInput> waveforms = new List<DAQWaveformAnalogInput>();
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, DAQSectionConstants.ChildTraversal))
            {
                if (waveformTypeGuids.Contains(child.TypeGUID))
                {
                    waveforms.Add(new DAQWaveformAnalogInput(child));
                }
            }
            return waveforms.ToArray();
        }

        [Obsolete(DAQSectionConstants.ObsoleteMessage)]
        public bool AddAnalogInput(DAQAnalogInput analogInput)
        {
            if (analogInput == null)
            {
                return false;
            }
            // Only the zero value of SampleMode, the enum's default, passes this check; any other
            // mode stops the add.
            if (SampleMode != default(SampleMode))
            {
                throw new Exception(Properties.Resources.InvalidAnalogInputMode);
            }
            ChannelType[] channels = { (ChannelType)analogInput.myNode };
            try
            {
                return ((SectionType)myNode).AddMultipleChannelType(ref channels, DAQSectionConstants.DuplicateHandling);
            }
            catch (VeriStandException)
            {
                return false;
            }
        }

        /// <summary>
        /// The same checks as the obsolete overload, but a mode mismatch is reported as
        /// InvalidInputError instead of being thrown.
        /// </summary>
        public bool AddAnalogInput(DAQAnalogInput analogInput, out Error error)
        {
            if (analogInput == null)
            {
                error = new Error(DAQSectionConstants.InvalidInputError, "Input DAQAnalogInput cannot be null.");
                return false;
            }
            if (SampleMode != default(SampleMode))
            {
                error = new Error(DAQSectionConstants.InvalidInputError, Properties.Resources.InvalidAnalogInputMode);
                return false;
            }
            ChannelType[] channels = { (ChannelType)analogInput.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleChannelType(ref channels, DAQSectionConstants.DuplicateHandling);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        [Obsolete(DAQSectionConstants.ObsoleteMessage)]
        public bool AddWaveformAnalogInput(DAQWaveformAnalogInput waveformAnalogInput)
        {
            if (waveformAnalogInput == null)
            {
                return false;
            }
            if (SampleMode != SampleMode.Waveform)
            {
                throw new Exception(Properties.Resources.InvalidAnalogInputMode);
            }
            WaveformType[] waveforms = { (WaveformType)waveformAnalogInput.myNode };
            try
            {
                return ((SectionType)myNode).AddMultipleWaveformType(ref waveforms, DAQSectionConstants.DuplicateHandling);
            }
            catch (VeriStandException)
            {
                return false;
            }
        }

        /// <summary>
        /// Waveform children can only be added in waveform mode. Mismatches and storage failures
        /// come back through the out Error instead of being thrown.
        /// </summary>
        public bool AddWaveformAnalogInput(DAQWaveformAnalogInput waveformAnalogInput, out Error error)
        {
            if (waveformAnalogInput == null)
            {
                error = new Error(DAQSectionConstants.InvalidInputError, "Input DAQWaveformAnalogInput cannot be null.");
                return false;
            }
            if (SampleMode != SampleMode.Waveform)
            {
                error = new Error(DAQSectionConstants.InvalidInputError, Properties.Resources.InvalidAnalogInputMode);
                return false;
            }
            WaveformType[] waveforms = { (WaveformType)waveformAnalogInput.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleWaveformType(ref waveforms, DAQSectionConstants.DuplicateHandling);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// Writes both properties unconditionally and does not validate the rate; the constructors,
        /// for example, store -1 with the flag off.
        /// </summary>
        public void SlowBackgroundConvertMode(bool enable, double rate)
        {
            myNode.SetBooleanProperty("SlowBackgroundConvert", enable);
            myNode.SetDoubleProperty("SlowBackgroundConvert.Rate", rate);
        }

        /// <summary>
        /// Iterates over the array returned by GetAnalogInputList, so removing nodes inside the
        /// loop does not disturb the enumeration. Each channel is rebuilt as a waveform with the
        /// same name, Channel and PluginGUID.
        /// </summary>
        internal void ConvertChannelsToWaveforms()
        {
            foreach (DAQAnalogInput channel in GetAnalogInputList())
            {
                DAQWaveformAnalogInput waveform = new DAQWaveformAnalogInput(channel.Name, channel.Channel, channel.PluginGUID);
                // All properties are copied first. Units is then assigned explicitly, so its value
                // from the channel applies last.
                waveform.myNode.DuplicateProperties(channel.myNode);
                waveform.Units = channel.Units;
                // The old node is removed before the new one is added, so the channel and its
                // waveform copy are not in the section together.
                channel.RemoveNode();
                Error error;
                AddWaveformAnalogInput(waveform, out error);
                // On failure this throws after the current channel is already removed. Earlier
                // channels stay converted, later ones are untouched, and the setter has already
                // stored the new mode.
                if (error.IsError)
                {
                    throw new VeriStandException(error);
                }
            }
        }

        /// <summary>
        /// Reverse conversion, with the same remove-then-add order. AddAnalogInput rejects any mode
        /// other than the zero value, so the stored mode must already be zero or the first add
        /// fails and its error is rethrown here.
        /// </summary>
        internal void ConvertWaveformsToChannels()
        {
            foreach (DAQWaveformAnalogInput waveform in GetWaveformAnalogInputList())
            {
                DAQAnalogInput channel = new DAQAnalogInput(waveform.Name, waveform.Channel, waveform.PluginGUID);
                channel.myNode.DuplicateProperties(waveform.myNode);
                channel.Units = waveform.Units;
                waveform.RemoveNode();
                Error error;
                AddAnalogInput(channel, out error);
                if (error.IsError)
                {
                    throw new VeriStandException(error);
                }
            }
        }
    }

    /// <summary>
    /// Analog output section; its children are output channels added as ChannelType nodes.
    /// </summary>
    public class DAQAnalogOutputs : Section
    {
        internal DAQAnalogOutputs(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal DAQAnalogOutputs(SectionType node)
        {
            myNode = node;
        }

        internal DAQAnalogOutputs()
        {
            myNode = null;
        }

        internal DAQAnalogOutputs(string Name)
        {
            myNode = new SectionType(Name, "7755068F-1485-13A6-56B6F9724C6B7E7F");
            Initialize();
        }

        ~DAQAnalogOutputs()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Each matching child is cast to ChannelType, which throws InvalidCastException for a node
        /// of another kind. Each wrapper passes through BaseNodeFixType and is cast back.
        /// </summary>
        public DAQAnalogOutput[] GetAnalogOutputList()
        {
            string[] outputTypeGuids = { "775506DD-1485-13A6-569AA9AEB5FBC117" };
            List<DAQAnalogOutput> outputs = new List<DAQAnalogOutput>();
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, DAQSectionConstants.ChildTraversal))
            {
                if (outputTypeGuids.Contains(child.TypeGUID))
                {
                    outputs.Add((DAQAnalogOutput)Utilities.BaseNodeFixType(new DAQAnalogOutput((ChannelType)child)));
                }
            }
            return outputs.ToArray();
        }

        [Obsolete(DAQSectionConstants.ObsoleteMessage)]
        public bool AddAnalogOutput(DAQAnalogOutput analogOutput)
        {
            Error error;
            AddAnalogOutput(analogOutput, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Null is rejected before the cast; VeriStandException becomes an Error and other
        /// exceptions propagate.
        /// </summary>
        public bool AddAnalogOutput(DAQAnalogOutput analogOutput, out Error error)
        {
            if (analogOutput == null)
            {
                error = new Error(DAQSectionConstants.InvalidInputError, "Input DAQAnalogOutput cannot be null.");
                return false;
            }
            ChannelType[] channels = { (ChannelType)analogOutput.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleChannelType(ref channels, DAQSectionConstants.DuplicateHandling);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
    }

    /// <summary>
    /// Counter section with three kinds of children: counter channels (ChannelType), counter inputs
    /// and counter outputs (both SectionType).
    /// </summary>
    public class DAQCounters : Section
    {
        internal DAQCounters(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal DAQCounters(SectionType node)
        {
            myNode = node;
        }

        internal DAQCounters()
        {
            myNode = null;
        }

        internal DAQCounters(string Name)
        {
            myNode = new SectionType(Name, "775506BE-1485-13A6-56F5A61BC0B6E309");
            Initialize();
        }

        ~DAQCounters()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Counter channels are wrapped directly as ChannelType; an empty array is returned when
        /// none match.
        /// </summary>
        public DAQCounter[] GetCounterList()
        {
            string[] counterTypeGuids = { "7755070C-1485-13A6-56E9A76A19C3486D" };
            List<DAQCounter> counters = new List<DAQCounter>();
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, DAQSectionConstants.ChildTraversal))
            {
                if (counterTypeGuids.Contains(child.TypeGUID))
                {
                    counters.Add(new DAQCounter((ChannelType)child));
                }
            }
            return counters.ToArray();
        }

        /// <summary>
        /// String == is an ordinal, case-sensitive comparison, so only a TypeGUID written exactly
        /// in this lowercase form matches. Each wrapper is built by the DAQCounterOutput.FromNode
        /// factory.
        /// </summary>
        public DAQCounterOutput[] GetCounterOutputs()
        {
            List<DAQCounterOutput> outputs = new List<DAQCounterOutput>();
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, DAQSectionConstants.ChildTraversal))
            {
                if ("752db777-ef6c-46ec-bfb0-124f3214f4d1" == child.TypeGUID)
                {
                    outputs.Add(DAQCounterOutput.FromNode((SectionType)child));
                }
            }
            return outputs.ToArray();
        }

        /// <summary>
        /// Same case-sensitive match for counter inputs, built with DAQCounterInput.FromNode.
        /// </summary>
        public DAQCounterInput[] GetCounterInputs()
        {
            List<DAQCounterInput> inputs = new List<DAQCounterInput>();
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, DAQSectionConstants.ChildTraversal))
            {
                if ("cb007fea-be21-4d5d-955c-7b79ed787936" == child.TypeGUID)
                {
                    inputs.Add(DAQCounterInput.FromNode((SectionType)child));
                }
            }
            return inputs.ToArray();
        }

        [Obsolete(DAQSectionConstants.ObsoleteMessage)]
        public bool AddCounter(DAQCounter counter)
        {
            Error error;
            AddCounter(counter, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Counters are added as channels, through AddMultipleChannelType.
        /// </summary>
        public bool AddCounter(DAQCounter counter, out Error error)
        {
            if (counter == null)
            {
                error = new Error(DAQSectionConstants.InvalidInputError, "Input DAQCounter cannot be null.");
                return false;
            }
            ChannelType[] channels = { (ChannelType)counter.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleChannelType(ref channels, DAQSectionConstants.DuplicateHandling);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        [Obsolete(DAQSectionConstants.ObsoleteMessage)]
        public bool AddCounterInput(DAQCounterInput counter)
        {
            Error error;
            AddCounterInput(counter, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Counter inputs are sections, so they go through AddMultipleSectionType rather than the
        /// channel call that AddCounter uses.
        /// </summary>
        public bool AddCounterInput(DAQCounterInput counter, out Error error)
        {
            if (counter == null)
            {
                error = new Error(DAQSectionConstants.InvalidInputError, "Input DAQCounterInput cannot be null.");
                return false;
            }
            SectionType[] sections = { (SectionType)counter.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleSectionType(ref sections, DAQSectionConstants.DuplicateHandling);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        [Obsolete(DAQSectionConstants.ObsoleteMessage)]
        public bool AddCounterOutput(DAQCounterOutput counter)
        {
            Error error;
            AddCounterOutput(counter, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Counter outputs are also added as sections. Null input is rejected with
        /// InvalidInputError.
        /// </summary>
        public bool AddCounterOutput(DAQCounterOutput counter, out Error error)
        {
            if (counter == null)
            {
                error = new Error(DAQSectionConstants.InvalidInputError, "Input DAQCounterOutput cannot be null.");
                return false;
            }
            SectionType[] sections = { (SectionType)counter.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleSectionType(ref sections, DAQSectionConstants.DuplicateHandling);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
    }

    /// <summary>
    /// Digital input section whose children are DIO port sections.
    /// </summary>
    public class DAQDigitalInputs : Section
    {
        internal DAQDigitalInputs(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal DAQDigitalInputs(SectionType node)
        {
            myNode = node;
        }

        internal DAQDigitalInputs()
        {
            myNode = null;
        }

        internal DAQDigitalInputs(string Name)
        {
            myNode = new SectionType(Name, "7755069F-1485-13A6-5611FCCCE7E29CCD");
            Initialize();
        }

        ~DAQDigitalInputs()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Uses the same port type GUID as DAQDigitalOutputs, so the port type alone does not tell
        /// input ports from output ports; only the parent section does.
        /// </summary>
        public DAQDIOPort[] GetDIOPorts()
        {
            string[] portTypeGuids = { "7755071C-1485-13A6-563FB4C0B9899C30" };
            List<DAQDIOPort> ports = new List<DAQDIOPort>();
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, DAQSectionConstants.ChildTraversal))
            {
                if (portTypeGuids.Contains(child.TypeGUID))
                {
                    ports.Add((DAQDIOPort)Utilities.BaseNodeFixType(new DAQDIOPort((SectionType)child)));
                }
            }
            return ports.ToArray();
        }

        [Obsolete(DAQSectionConstants.ObsoleteMessage)]
        public bool AddDIOPort(DAQDIOPort dioPort)
        {
            Error error;
            AddDIOPort(dioPort, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Ports are added as sections. Null is rejected before the cast, and only
        /// VeriStandException is turned into an Error.
        /// </summary>
        public bool AddDIOPort(DAQDIOPort dioPort, out Error error)
        {
            if (dioPort == null)
            {
                error = new Error(DAQSectionConstants.InvalidInputError, "Input DAQDIOPort cannot be null.");
                return false;
            }
            SectionType[] sections = { (SectionType)dioPort.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleSectionType(ref sections, DAQSectionConstants.DuplicateHandling);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
    }

    /// <summary>
    /// Digital output section; its structure matches DAQDigitalInputs except for the section type
    /// GUID.
    /// </summary>
    public class DAQDigitalOutputs : Section
    {
        internal DAQDigitalOutputs(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal DAQDigitalOutputs(SectionType node)
        {
            myNode = node;
        }

        internal DAQDigitalOutputs()
        {
            myNode = null;
        }

        internal DAQDigitalOutputs(string Name)
        {
            myNode = new SectionType(Name, "775506AF-1485-13A6-56FF70AF05590A56");
            Initialize();
        }

        ~DAQDigitalOutputs()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Same filtering and BaseNodeFixType wrapping as the input section's port list, with the
        /// same port type GUID.
        /// </summary>
        public DAQDIOPort[] GetDIOPorts()
        {
            string[] portTypeGuids = { "7755071C-1485-13A6-563FB4C0B9899C30" };
            List<DAQDIOPort> ports = new List<DAQDIOPort>();
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, DAQSectionConstants.ChildTraversal))
            {
                if (portTypeGuids.Contains(child.TypeGUID))
                {
                    ports.Add((DAQDIOPort)Utilities.BaseNodeFixType(new DAQDIOPort((SectionType)child)));
                }
            }
            return ports.ToArray();
        }

        [Obsolete(DAQSectionConstants.ObsoleteMessage)]
        public bool AddDIOPort(DAQDIOPort dioPort)
        {
            Error error;
            AddDIOPort(dioPort, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Same validation and error mapping as the input section's AddDIOPort; the port node must
        /// be a SectionType or the cast throws.
        /// </summary>
        public bool AddDIOPort(DAQDIOPort dioPort, out Error error)
        {
            if (dioPort == null)
            {
                error = new Error(DAQSectionConstants.InvalidInputError, "Input DAQDIOPort cannot be null.");
                return false;
            }
            SectionType[] sections = { (SectionType)dioPort.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleSectionType(ref sections, DAQSectionConstants.DuplicateHandling);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
    }
}
