using System.Collections.Generic;
using NationalInstruments.VeriStand.SystemStorage;
using System;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Abstract base class for DAQ Tasks.
    /// </summary>
    public abstract class DAQTask : Section
    {
        /// <summary>
        /// Each concrete task writes its own Task Type value. Initialize calls this before the base
        /// initialization runs.
        /// </summary>
        internal abstract void SetTaskType();

        /// <summary>
        /// Gets the TaskType enum of this task.
        /// </summary>
        public TaskType TaskType
        {
            get
            {
                uint value;
                // The stored u32 is cast to TaskType without a range check, so an undefined value
                // is returned as it is.
                myNode.GetU32Property("Task Type", out value);
                return (TaskType)value;
            }
        }

        internal override void Initialize()
        {
            // The task type is written to the node before the base initialization runs.
            SetTaskType();
            base.Initialize();
        }
    }

    /// <summary>
    /// Represents a WaveForms Acquisition Task.
    /// </summary>
    public class DAQTaskAI : DAQTask
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DAQTaskAI" /> class.
        /// </summary>
        /// <param name="name">The name to assign to this object.</param>
        /// <param name="rate">An initial value to assign to the Rate property.</param>
        /// <param name="mode">An initial value to assign to the DAQTaskAI.AcquisitionMode property</param>
        public DAQTaskAI(string name, double rate, AcquisitionMode mode)
        {
            DAQTaskCommand tasksCommandChannel = null;

            // Zero passes this check, but the Rate setter below rejects it, so in effect the
            // constructor needs rate > 0.
            if (rate < 0.0)
                throw new ArgumentOutOfRangeException("rate", Properties.Resources.ValueMustBeGreaterThanZero);
            if (!Enum.IsDefined(typeof(AcquisitionMode), mode))
                throw new InvalidEnumArgumentException("mode", (int)mode, typeof(AcquisitionMode));

            // Type GUID of an AI task. The node constructor and DAQTasks.GetTaskList match on this
            // same string, so all three must stay in step.
            this.myNode = new SectionType(name, "6AFAD3D5-0196-4929-A0EF-9EF347CB6B92");

            // Set SectionType Properties.
            this.Rate = rate;
            // By default both the read size and the acquisition size are 0.1 s of data. Example:
            // rate 1000 gives ReadSamples = AcquisitionSamples = 1000 / 10 = 100.
            this.AutomaticReadSize = true;
            this.ReadTime = 0.1;
            // The uint cast truncates toward zero. Rate 25.5 gives 2, and any rate below 10 gives
            // 0 samples.
            this.ReadSamples = (uint)(rate / 10.0);
            this.ReadUnits = AcquisitionUnits.Seconds;
            // Triggers are only added at the end of this constructor, so the retrigger check in
            // the AcquisitionMode setter finds no triggers at this point.
            this.AcquisitionMode = mode;
            this.AcquisitionTime = 0.1;
            this.AcquisitionSamples = (uint)(rate / 10.0);
            this.AcquisitionUnits = AcquisitionUnits.Seconds;
            // An empty string selects the device's internal sample clock, as the ClockSource
            // remarks describe.
            this.ClockSource = String.Empty;
            this.ActiveEdge = EdgeType.Rising;
            this.ChannelNames = ChannelNames.PhysicalChannel;

            
            // Initialize SectionType
            this.Initialize();

            // Add a TaskEnabledChannel
            tasksCommandChannel = new DAQTaskCommand(Utilities.GetLocalizedNameByGUID("D090B597-61C5-4601-B91C-BAA40682E78D"), 1.0, "D090B597-61C5-4601-B91C-BAA40682E78D");
            // The task-enabled channel is created with a default of 1.0, which InitialValue reads
            // as true.
            tasksCommandChannel.Description = Properties.Resources.TaskEnabledDescription;
            // The channel is added in duplicate-error mode, so a second channel with the same name
            // is refused.
            AddTaskCommandChannel(tasksCommandChannel);

            // Add logging and triggers.
            AddLogging(new DAQLogging(Utilities.GetLocalizedNameByGUID("4975420A-F6A2-47A2-B933-7908221F7514"), this));
            AddTriggers(new DAQTriggers(Utilities.GetLocalizedNameByGUID("DD3E90AD-D9D1-4205-B8B6-0144322D1E58")));
        }

        internal DAQTaskAI(BaseNodeType node)
        {
            // An existing node is wrapped only if its type GUID is the AI task GUID. Any other
            // node gets an ArgumentException rather than a failed cast later.
            if (node.TypeGUID == "6AFAD3D5-0196-4929-A0EF-9EF347CB6B92")
            {
                this.myNode = (SectionType)node;
            }
            else
            {
                throw new ArgumentException(Properties.Resources.ObjectTypeMismatch, "node");
            }
        }

        /// <summary>
        /// myNode is left null. Every member below dereferences myNode, so an instance made this
        /// way needs a node assigned before use.
        /// </summary>
        internal DAQTaskAI()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Gets or sets the rate of the AI task in samples per second.
        /// </summary>
        public double Rate
        {
            get
            {
                double value;
                myNode.GetDoubleProperty("Rate", out value);
                return value;
            }
            set
            {
                // Zero and negative rates are rejected, and nothing is written to the node.
                if (value <= 0.0)
                    throw new ArgumentOutOfRangeException("value", Properties.Resources.ValueMustBeGreaterThanZero);

                myNode.SetDoubleProperty("Rate", value);
            }
        }

        /// <summary>
        /// Gets or sets the method for reading and acquiring from the task OR the method the task handles processing acquired samples.
        /// </summary>
        public AcquisitionMode AcquisitionMode
        {
            get
            {
                int value;
                myNode.GetI32Property("Acquisition Mode", out value);
                return (AcquisitionMode)value;
            }
            set
            {
                // Undefined enum values are rejected before anything is written.
                if (!Enum.IsDefined(typeof(AcquisitionMode), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(AcquisitionMode));

                // The mode is written only when it changes, so setting the current mode again does
                // not rerun the trigger check.
                if (value != AcquisitionMode)
                {
                    myNode.SetI32Property("Acquisition Mode", (int)value);

                    // The new mode is already stored when the triggers re-check their
                    // retriggerable channel. If that check throws, the stored mode stays changed.
                    DAQTriggers triggers = this.GetTriggers();
                    if (triggers != null)
                    {
                        // if this property changed and we now have an incompatible task, we must error. 
                        triggers.CheckRetriggerableChan();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets if the task uses automatic determination of how many samples to read at once. This is determined by values in the Acquisition Mode settings.
        /// </summary>
        public bool AutomaticReadSize
        {
            get
            {
                bool value;
                myNode.GetBooleanProperty("Automatic Read Size", out value);
                return value;
            }
            set
            {
                myNode.SetBooleanProperty("Automatic Read Size", value);
            }
        }

        /// <summary>
        /// Gets or sets the number of samples to read per channel. Specified by NumSamplesUnits.
        /// </summary>
        /// <remarks>
        /// For Acquisition Mode where AutomaticReadSize is true, this number is overridden by values found in the Acquisition Mode.
        /// </remarks>
        public UInt32 ReadSamples
        {
            get
            {
                UInt32 value;
                myNode.GetU32Property("Read Samples", out value);
                return value;
            }
            set
            {
                myNode.SetU32Property("Read Samples", value);
            }
        }

        /// <summary>
        /// Gets or sets the default value for reading from the AITask in seconds.
        /// </summary>
        /// <remarks>
        /// Samples read will be interpreted as Samples Per Seconds. NumSamples read will be calculated as Rate * ReadTime.
        /// </remarks>
        public double ReadTime
        {
            get
            {
                double value;
                myNode.GetDoubleProperty("Read Time", out value);
                return value;
            }
            set
            {
                // Same rule as Rate: the value must be greater than zero.
                if (value <= 0.0)
                    throw new ArgumentOutOfRangeException("value", Properties.Resources.ValueMustBeGreaterThanZero);

                myNode.SetDoubleProperty("Read Time", value);
            }
        }

        /// <summary>
        /// Gets or sets the units for the “# of Samples” field in the VIs.
        /// </summary>
        public AcquisitionUnits ReadUnits
        {
            get
            {
                int value;
                myNode.GetI32Property("Read Units", out value);
                return (AcquisitionUnits)value;
            }
            set
            {
                if (!Enum.IsDefined(typeof(AcquisitionUnits), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(AcquisitionUnits));

                myNode.SetI32Property("Read Units", (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the number of samples to acquire to the read buffer for each channel in the read buffer per acquisition.
        /// </summary>
        /// <remarks>
        /// For Acquisition Mode where AutomaticReadSize is false, this number is overridden by values found in the Acquisition Mode. 
        /// </remarks>
        public UInt32 AcquisitionSamples
        {
            get
            {
                uint value;
                myNode.GetU32Property("Acquisition Samples", out value);
                return value;
            }
            set
            {
                myNode.SetU32Property("Acquisition Samples", value);
            }
        }


        /// <summary>
        /// Gets or sets the length of the Acquisition in seconds to read to the read buffer for each channel per acquisition.
        /// </summary>
        /// <remarks>
        /// Samples read will be interpreted as Samples Per Seconds. Samples read will be calculated as: Rate * AcquisitionTime.
        /// </remarks>
        public double AcquisitionTime
        {
            get
            {
                double value;
                myNode.GetDoubleProperty("Acquisition Time", out value);
                return value;
            }
            set
            {
                if (value <= 0.0)
                    throw new ArgumentOutOfRangeException("value", Properties.Resources.ValueMustBeGreaterThanZero);

                myNode.SetDoubleProperty("Acquisition Time", value);
            }
        }

        /// <summary>
        /// Gets or sets the units for the “# of Samples” field in the VIs.
        /// </summary>
        public AcquisitionUnits AcquisitionUnits
        {
            get
            {
                int value;
                myNode.GetI32Property("Acquisition Units", out value);
                return (AcquisitionUnits)value;
            }
            set
            {
                if(!Enum.IsDefined(typeof(AcquisitionUnits), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(AcquisitionUnits));
                myNode.SetI32Property("Acquisition Units", (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the source terminal of the sample clock. To use the internal clock of the device, set this input to an empty string.
        /// </summary>
        /// <remarks>
        /// Examples:
        /// PFI0
        /// RTSI0
        /// AIConvertClock
        /// </remarks>
        /// <remarks>
        /// Setting this value to a non-empty string will cause the Rate property to be ignored. Task clock will be determined by the input signal.
        /// Acquisition Mode will be set to Every N Samples for all continuous Acquisition Modes.
        /// </remarks>
        public String ClockSource
        {
            get
            {
                string value;
                myNode.GetStringProperty("Clock Source", out value);
                return value;
            }
            set
            {
                myNode.SetStringProperty("Clock Source", value);
            }
        }

        /// <summary>
        /// Gets or sets the active edge of the sample clock.
        /// </summary>
        /// <remarks>
        /// Ignored if Start Trigger or Acquisition Trigger have been configured.
        /// </remarks>
        public EdgeType ActiveEdge
        {
            get
            {
                int value;
                myNode.GetI32Property("Active Edge", out value);
                return (EdgeType)value;
            }
            set
            {
                if (!Enum.IsDefined(typeof(EdgeType), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(EdgeType));

                myNode.SetI32Property("Active Edge", (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the mode for how channels from multiple tasks composing a single logical task will be named. Considered when Logging is enabled, or the read VI is not using the DAQ Data Cluster.
        /// </summary>
        public ChannelNames ChannelNames
        {
            get
            {
                int value;
                myNode.GetI32Property("Channel Names", out value);
                return (ChannelNames)value;
            }
            set
            {
                if (!Enum.IsDefined(typeof(ChannelNames), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(ChannelNames));

                myNode.SetI32Property("Channel Names", (int)value);
            }
        }

        /// <summary>
        /// Gets the DAQLogging sub-object of this DAQTask. May be null.
        /// </summary>
        public DAQLogging GetLogging()
        {
            // Only direct children are searched (deep is false). The first match is returned, and
            // null if there is none.
            string[] loggingGUIDs = { "4975420A-F6A2-47A2-B933-7908221F7514" };

            // find any LoggingType SectionTypes
            foreach (BaseNodeType child in this.myNode.GetNodeChildren(false, TraversalMode.BreadthFirst))
            {
                if (loggingGUIDs.Contains<string>(child.TypeGUID))
                    return new DAQLogging((SectionType)child);
            }
            return null;
        }

        /// <summary>
        /// Gets the DAQTriggers sub-object of this DAQTask. May be null.
        /// </summary>
        public DAQTriggers GetTriggers()
        {
            // Same search as GetLogging: direct children only, first match, null if absent.
            string[] triggerGUIDs = { "DD3E90AD-D9D1-4205-B8B6-0144322D1E58" };

            // find any TriggerTypes
            foreach (BaseNodeType child in this.myNode.GetNodeChildren(false, TraversalMode.BreadthFirst))
            {
                if (triggerGUIDs.Contains<string>(child.TypeGUID))
                    return new DAQTriggers((SectionType)child);
            }
            return null;
        }

        /// <summary>
        /// Gets the DAQTaskAI's TaskEnabledChannel.
        /// </summary>
        public DAQTaskCommand GetTaskEnabledChannel()
        {
            // Null when the task node has no child of this type, for example a task wrapped from a
            // node that lacks it.
            string[] channelGUIDs = { "D090B597-61C5-4601-B91C-BAA40682E78D" };

            // find the TaskEnabledChannel
            foreach (BaseNodeType child in this.myNode.GetNodeChildren(false, TraversalMode.BreadthFirst))
            {
                if (channelGUIDs.Contains<string>(child.TypeGUID))
                    return new DAQTaskCommand(child);
            }
            return null;
        }

        /// <summary>
        /// Gets an array of DAQDevices that have been added to this DAQTaskAI.
        /// </summary>
        public DAQDevice[] GetDevices()
        {
            BaseNodeType foundDAQMxTaskCollection = null;
            BaseNodeType[] deviceSectionTypes;
            BaseNodeType foundDeviceSectionType = null;
            List<DAQDevice> DAQDevices = new List<DAQDevice>();
            string taskLinked = string.Empty;

            // Since we are attached to the DAQMxTaskAI, search up the node tree for the DAQMxTaskCollection
            BaseNodeType.FindGUIDUp("77550612-1485-13A6-56570AB5032158E9", out foundDAQMxTaskCollection);

            // Now that we have DAQMxTaskCollection, look for any DAQMxDaqDevice SectionTypes that are children of the DAQMxTaskCollection.
            deviceSectionTypes = foundDAQMxTaskCollection.FindNodeMatchGUID("5C66C5ED-AAF0-446D-B23E-317FB174858C", true);

            // iterate through the DAQMx Device SectionTypes
            foreach (BaseNodeType deviceSectionType in deviceSectionTypes)
            {
                // check that the device is linked to this DAQTaskAI section.
                deviceSectionType.GetDependentNodeValue("Waveform Analog Input Task", out taskLinked);
                // A device counts only if its "Waveform Analog Input Task" dependency equals this
                // task's NodePath exactly and an ancestor of the device type is found. That
                // ancestor is what gets wrapped, not the matched section.
                if (NodePath == taskLinked &&
                    deviceSectionType.FindGUIDUp("77550632-1485-13A6-562E22989AF1271F", out foundDeviceSectionType))
                {
                    DAQDevices.Add(new DAQDevice(foundDeviceSectionType));
                }
            }
            // Returns an empty array, not null, when no device is linked.
            return DAQDevices.ToArray();
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// A null argument gives false instead of an exception. A duplicate is refused because of
        /// the duplicate-error mode.
        /// </summary>
        internal bool AddLogging(DAQLogging logging)
        {
            if (logging == null)
                return false;

            // The node API only adds arrays of sections, hence the one-element array.
            SectionType[] sectionTypeArray = new SectionType[1] { (SectionType)logging.myNode };
            return ((SectionType)myNode).AddMultipleSectionType(ref sectionTypeArray, DuplicateOp.DI_DUPLICATE_OP_ERROR);
        }

        internal bool AddTriggers(DAQTriggers triggers)
        {
            if (triggers == null)
                return false;

            SectionType[] sectionTypeArray = new SectionType[1] { (SectionType)triggers.myNode };
            return ((SectionType)myNode).AddMultipleSectionType(ref sectionTypeArray, DuplicateOp.DI_DUPLICATE_OP_ERROR);
        }

        internal bool AddTaskCommandChannel(DAQTaskCommand channel)
        {
            if (channel == null)
                return false;

            ChannelType[] channelTypeArray = new ChannelType[1] { (ChannelType)channel.myNode };
            return ((SectionType)myNode).AddMultipleChannelType(ref channelTypeArray, DuplicateOp.DI_DUPLICATE_OP_ERROR);
        }

        /// <summary>
        /// Writes the AnalogInput value that DAQTask.TaskType reads back.
        /// </summary>
        internal override void SetTaskType()
        {
            myNode.SetU32Property("Task Type", (uint)TaskType.AnalogInput);
        }
    }
}
