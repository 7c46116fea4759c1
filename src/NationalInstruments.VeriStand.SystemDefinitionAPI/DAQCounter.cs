using System;
using System.Xml.Serialization;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// A channel for Frequency, Position, or Pulse Width inputs and 
    /// Pulse Generation output
    /// </summary>
    public class DAQCounter : DAQChannel
    {
        /// <summary>
        /// Counters are named CTR0 to CTR7; SetCounterIndex rejects anything larger.
        /// </summary>
        internal uint MaxCounterIndex = 7;

        public DAQCounter(string name, uint index, string pluginGUID) :
            base(name, pluginGUID, "7755070C-1485-13A6-56E9A76A19C3486D")
        {
        
            // For an index above MaxCounterIndex, SetCounterIndex returns false and the
            // constructor still completes, with "Counter" not written.
            SetCounterIndex(index);
            // DataTask is derived from the plugin GUID; Downcast relies on it to choose the
            // derived class.
            if (pluginGUID == DAQPluginUtility.GetPluginGUID(DAQMeasurementType.CounterInputCountEdges))
            {
                _DataTask = DAQCounterType.CountUpDown;
            }
            else if (pluginGUID == DAQPluginUtility.GetPluginGUID(DAQMeasurementType.CounterInputFrequency))
            {
                _DataTask = DAQCounterType.FrequencyMeasurement;
            }
            else if (pluginGUID == DAQPluginUtility.GetPluginGUID(DAQMeasurementType.CounterInputPositionLinearEncoder))
            {
                _DataTask = DAQCounterType.PositionMeasurement;
            }
            else if (pluginGUID == DAQPluginUtility.GetPluginGUID(DAQMeasurementType.CounterInputPeriod))
            {
                _DataTask = DAQCounterType.PeriodMeasurement;
            }
            else
            {
                // Pulse generation and any unrecognised GUID land here, so Downcast returns the
                // same instance.
                _DataTask = DAQCounterType.Other;
            }
        }

        public DAQCounter(string name, uint index, string pluginGUID, double initialValue) :
            this(name, index, pluginGUID)
        {
            // Uses the public property, so the default value becomes a single-element array.
            InitialValue = initialValue;
        }

        public DAQCounter(string name, uint index, DAQMeasurementType measurementType)
            : this(name, index, DAQPluginUtility.GetPluginGUID(measurementType))
        {

        }

        public DAQCounter(string name, uint index, DAQMeasurementType measurementType, double initialValue)
            : this(name, index, DAQPluginUtility.GetPluginGUID(measurementType), initialValue)
        {

        }

        /// <summary>
        /// Gets the initial value
        /// </summary>
        public double InitialValue
        {
            // An empty default-value array reads as 0.
            get { return _DefaultValue.Length > 0 ? _DefaultValue[0] : 0; }
            set { _DefaultValue = new double[] { value }; }
        }

        /// <summary>
        /// Accesses the Data Task property of this instance of DAQChannel.
        /// </summary>
        internal virtual DAQCounterType _DataTask
        {
            get
            {
                ushort value;
                myNode.GetU16Property("Data Task", out value);
                // Kept as a U16. The cast accepts numbers with no enum member, and Downcast sends
                // those to its default branch.
                return (DAQCounterType)value;
            }
            set { myNode.SetU16Property("Data Task", (ushort)value); }
        }

        /// <summary>
        /// Gets the task type
        /// </summary>
        public virtual DAQCounterType DataTask
        {
            // No public setter; the constructor sets it from the plugin GUID.
            get { return _DataTask; }
        }

        /// <summary>
        /// Accesses the Count Direction property of this instance of DAQChannel.
        /// </summary>
        internal virtual DAQCounterCountMode _CountDirection
        {
            get
            {
                int value;
                myNode.GetI32Property("Count direction", out value);
                return (DAQCounterCountMode)value;
            }

            set { myNode.SetI32Property("Count direction", (int)value); }
        }

        /// <summary>
        /// Accesses the Decoding property of this instance of DAQChannel.
        /// </summary>
        internal virtual DAQCounterDecoding _Decoding
        {
            get
            {
                int value;
                myNode.GetI32Property("Decoding", out value);
                return (DAQCounterDecoding)value;
            }
            set { myNode.SetI32Property("Decoding", (int)value); }
        }

        /// <summary>
        /// Accesses the ZIndexMode property of this instance of DAQChannel.
        /// </summary>
        internal virtual DAQCounterZIndexMode _ZIndexMode
        {
            get
            {
                int value;
                myNode.GetI32Property("ZIndex", out value);
                return (DAQCounterZIndexMode)value;
            }
            set { myNode.SetI32Property("ZIndex", (int)value); }
        }

        /// <summary>
        /// Accesses the Edge property of this instance of DAQChannel.
        /// </summary>
        internal virtual DAQCounterEdge _Edge
        {
            get
            {
                int value;
                myNode.GetI32Property("Edge", out value);
                return (DAQCounterEdge)value;
            }
            set { myNode.SetI32Property("Edge", (int)value); }
        }

        /// <summary>
        /// Downcast this DAQCounter to the appropriate derived type based on the type of DAQ task configured for it
        /// </summary>
        /// <returns>A DAQCounter-derived instance corresponding to this channel</returns>
        public DAQCounter Downcast()
        {
            /* Caution: if any fields are added to any DAQCounter derived class, this function MUST be updated to
             * pass the new value(s) to the new object
             */
            switch (_DataTask)
            {
                // Each derived object wraps the same node, so writes through either object change
                // the same stored data.
                case DAQCounterType.FrequencyMeasurement:
                    return new DAQFrequencyMeasurement(myNode);

                case DAQCounterType.PeriodMeasurement:
                    return new DAQPeriodMeasurement(myNode);

                case DAQCounterType.CountUpDown:
                    return new DAQCountUpDown(myNode);

                case DAQCounterType.PositionMeasurement:
                    return new DAQPositionMeasurement(myNode);

                // Other and unrecognised values return this object itself, not a new one.
                default:
                    return this;
            }
        }

        /// <summary>
        /// Set the counter Index (0-7)
        /// </summary>
        /// <param name="Index">Requested value to use as the counter index</param>
        /// <returns>true if the counter was in range, false if it wasn't (the counter index will not be set in this case)</returns>
        public bool SetCounterIndex(uint Index)
        {
            // Example: index 3 stores "CTR3". Index 8 returns false and leaves the previous text
            // untouched.
            if (Index <= MaxCounterIndex)
            {
                _Counter = String.Format("CTR{0}", Index);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This constructor is used internally by the deserializer to instantiate this class from a BaseNode object
        /// </summary>
        /// <param name="node"></param>
        internal DAQCounter(BaseNodeType node) :
            base(node)
        {
        }
        /// <summary>
        /// Default Constructor for internal use only
        /// </summary>
        internal DAQCounter()
            : base()
        {
        }
        /// <summary>
        /// Destructor. This destructor will run only if the 
        /// Dispose method does not get called.
        /// </summary>
        ~DAQCounter()
        {
            myNode = null;
        }

        /// <summary>
        /// override method for Initialize
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            // Counter channels are readable, faultable and scalable, but not writable.
            _BitFields = Channel.K_READABLE | Channel.K_FAULTABLE | Channel.K_SCALABLE;
        }

        /// <summary>
        /// Accesses the Counter property of this instance of DAQChannel.
        /// </summary>
        internal virtual string _Counter
        {
            get
            {
                string value;
                myNode.GetStringProperty("Counter", out value);
                return value;
            }
            set { myNode.SetStringProperty("Counter", value); }
        }

        /// <summary>
        /// Gets Counter constant
        /// Note that this property is readonly because it is better practice to only build system definition 
        /// from DAQ system definition xml files or use SetCounterIndex method to get the correct result.
        /// </summary>
        public virtual string Counter
        {
            // Returns the stored text such as "CTR3", not the numeric index.
            get { return _Counter; }
        }
    }
}
