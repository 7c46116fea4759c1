using System;
using System.Xml.Serialization;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// An analog input channel of a DAQ device
    /// </summary>
    public class DAQAnalogInput : DAQChannel
    {
        /// <summary>
        /// Builds the channel from an explicit plugin GUID. The third base argument is a fixed type
        /// GUID, the same one the compatibility constructor passes. Nothing here checks that
        /// pluginGUID belongs to an analog input.
        /// </summary>
        public DAQAnalogInput(string name, uint channel, string pluginGUID) :
            base(name, pluginGUID, "775506CE-1485-13A6-56A13E7139081FC2")
        {
            // Written through _Channel, so the node holds the index as decimal text: 3 is stored
            // as "3".
            _Channel = channel;
        }

        public DAQAnalogInput(string name, uint channel, string pluginGUID, double initialValue) :
            this(name, channel, pluginGUID)
        {
            // Runs after the chained constructor, so the default value becomes a one-element array
            // holding initialValue.
            _InitialValue = initialValue;
        }

        /// <summary>
        /// Any measurement type that DAQPluginUtility maps is accepted here, not only the analog
        /// input ones.
        /// </summary>
        public DAQAnalogInput(string name, uint channel, DAQMeasurementType measurementType)
            : this(name, channel, DAQPluginUtility.GetPluginGUID(measurementType))
        {

        }

        public DAQAnalogInput(string name, uint channel, DAQMeasurementType measurementType, double initialValue)
            : this(name, channel, DAQPluginUtility.GetPluginGUID(measurementType), initialValue)
        {

        }

        /// <summary>
        /// Accesses the InitialValue property of this instance of DAQChannel.
        /// </summary>
        internal double _InitialValue
        {
            // An empty default-value array reads as 0, so an explicit 0 and no value look the
            // same.
            get { return _DefaultValue.Length > 0 ? _DefaultValue[0] : 0; }
            // Replaces the whole array, so any elements after the first are dropped.
            set { _DefaultValue = new double[] { value }; }
        }
        /// <summary>
        /// Gets the initial voltage (V) or current(A) value.
        /// </summary>
        public double InitialValue
        {
            get { return _InitialValue; }
            set { _InitialValue = value; }
        }

        /// <summary>
        /// Accesses the ChannelType property of this instance of DAQChannel.
        /// </summary>
        private DAQAnalogChannelType _ChannelType
        {
            get
            {
                uint value;
                // The cast accepts any stored number, even one that matches no
                // DAQAnalogChannelType member.
                myNode.GetU32Property("curr volt", out value);
                return (DAQAnalogChannelType)value;
            }
            set { myNode.SetU32Property("curr volt", (uint)value); }
        }

        [Obsolete("Deprecated: Use PluginGUID property to determine measurement type.")]
        public virtual DAQAnalogChannelType ChannelType
        {
            // The answer comes only from PluginGUID, never from "curr volt", so the two can
            // disagree once Other has been set.
            get
            {
                if (PluginGUID == DAQPluginUtility.GetPluginGUID(DAQMeasurementType.AnalogInputCurrent))
                {
                    return DAQAnalogChannelType.Current;
                }
                if (PluginGUID == DAQPluginUtility.GetPluginGUID(DAQMeasurementType.AnalogInputVoltage))
                {
                    return DAQAnalogChannelType.Voltage;
                }
                return DAQAnalogChannelType.Other;
            }
            set
            {
                // Voltage and Current are accepted only while the channel already has one of the
                // two analog input GUIDs. Other is always accepted.
                if (PluginGUID == DAQPluginUtility.GetPluginGUID(DAQMeasurementType.AnalogInputVoltage) ||
                    PluginGUID == DAQPluginUtility.GetPluginGUID(DAQMeasurementType.AnalogInputCurrent) ||
                    value == DAQAnalogChannelType.Other)
                {
                    // Other matches no case, so PluginGUID is left alone and only "curr volt"
                    // changes. The getter then still reports the type implied by the GUID.
                    switch (value)
                    {
                        case DAQAnalogChannelType.Voltage:
                            PluginGUID = DAQPluginUtility.GetPluginGUID(DAQMeasurementType.AnalogInputVoltage);
                            break;
                        case DAQAnalogChannelType.Current:
                            PluginGUID = DAQPluginUtility.GetPluginGUID(DAQMeasurementType.AnalogInputCurrent);
                            break;
                    }
                    // Written after PluginGUID so that, for Voltage and Current, the legacy
                    // property and the GUID agree.
                    _ChannelType = value;
                    return;
                }
                // Reached when the channel has some other plugin GUID and Voltage or Current is
                // requested.
                throw new System.ArgumentException(Properties.Resources.InvalidChannelTypeException, "value");
            }
        }


        /// <summary>
        /// Accesses the Channel property of this instance of DAQChannel.
        /// </summary>
        internal virtual uint _Channel
        {
            get
            {
                string value;
                myNode.GetStringProperty("Channel", out value);
                uint returnUint;
                // Empty text, non-numeric text and numbers beyond uint range all read back as 0.
                if (!uint.TryParse(value, out returnUint))
                {
                    returnUint = 0;
                }
                return returnUint;
            }
            // Stored as plain decimal text; no range check is made.
            set { myNode.SetStringProperty("Channel", String.Format("{0}", value)); }
        }

        public virtual uint Channel
        {
            get { return _Channel; }
            set { _Channel = value; }
        }

        /// <summary>
        /// This constructor is used internally by the deserializer to instantiate this class from a BaseNode object
        /// </summary>
        /// <param name="node"></param>
        internal DAQAnalogInput(BaseNodeType node) :
            base(node)
        {
        }
        /// <summary>
        /// Default Constructor for internal use only
        /// </summary>
        internal DAQAnalogInput()
            : base()
        {
        }
        /// <summary>
        /// Constructor included for backwards compatibility reasons
        /// With ChannelType parameter
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Units"></param>
        /// <param name="InitialValue"></param>
        /// <param name="LowLevel"></param>
        /// <param name="HighLevel"></param>
        /// <param name="Channel"></param>
        /// <param name="ChannelType"></param>
        /// <param name="IsSCXI"></param>
        /// <param name="SCXIModuleType"></param>
        internal DAQAnalogInput(
            string Name,
            string Units,
            double InitialValue,
            double LowLevel,
            double HighLevel,
            uint Channel,
            DAQAnalogChannelType ChannelType,
            bool IsSCXI,
            string SCXIModuleType) :
            base(Name, DAQAnalogInputChannelTypeToPluginGuid(ChannelType), "775506CE-1485-13A6-56A13E7139081FC2")
        {
            // The base call has already converted ChannelType to a plugin GUID. That conversion
            // throws ArgumentException for Other, so only Voltage and Current reach this body.
            _Units = Units;
            _InitialValue = InitialValue;
            _LowLevel = LowLevel;
            _HighLevel = HighLevel;
            _Channel = Channel;
            // Keeps the legacy "curr volt" property in step with the GUID chosen in the base call.
            _ChannelType = ChannelType;
            // In this class, SCXI state is written only here and in Initialize, because the public
            // properties have no setter.
            _IsSCXI = IsSCXI;
            _SCXIModuleType = SCXIModuleType;
        }
        
        /// <summary>
        /// Constructor that doens't take "T" or PID bit
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Units"></param>
        /// <param name="InitialValue"></param>
        /// <param name="LowLevel"></param>
        /// <param name="HighLevel"></param>
        /// <param name="Channel"></param>
        /// <param name="ChannelType"></param>
        public DAQAnalogInput(
            string Name,
            string Units,
            double InitialValue,
            double LowLevel,
            double HighLevel,
            uint Channel,
            DAQAnalogChannelType ChannelType) :
            this(Name, Units, InitialValue, LowLevel, HighLevel, Channel, ChannelType, false, String.Empty)
        {

        }

        /// <summary>
        /// Destructor. This destructor will run only if the 
        /// Dispose method does not get called.
        /// </summary>
        ~DAQAnalogInput()
        {
            // Only drops this wrapper's reference to the node.
            myNode = null;
        }
        /// <summary>
        /// ovride method of Initialize
        /// </summary>
        internal override void Initialize()
        {
            // Base setup runs first so the bit fields and SCXI defaults below replace whatever it
            // set.
            base.Initialize();
            // Inputs are readable, faultable and scalable but not writable. DAQAnalogOutput adds
            // K_WRITABLE.
            _BitFields = NationalInstruments.VeriStand.SystemDefinitionAPI.Channel.K_READABLE | NationalInstruments.VeriStand.SystemDefinitionAPI.Channel.K_FAULTABLE | NationalInstruments.VeriStand.SystemDefinitionAPI.Channel.K_SCALABLE;
            // A new channel starts as not SCXI, with an empty module type.
            _IsSCXI = false;
            _SCXIModuleType = String.Empty;
        }
        
        /// <summary>
        /// Converts the DAQAnalogChannelType 
        /// </summary>
        /// <param name="channelType"></param>
        /// <returns></returns>
        private static string DAQAnalogInputChannelTypeToPluginGuid(DAQAnalogChannelType channelType)
        {
            // Only Voltage and Current have a matching analog input GUID.
            switch (channelType)
            {
                case DAQAnalogChannelType.Voltage:
                    return DAQPluginUtility.GetPluginGUID(DAQMeasurementType.AnalogInputVoltage);
                case DAQAnalogChannelType.Current:
                    return DAQPluginUtility.GetPluginGUID(DAQMeasurementType.AnalogInputCurrent);
            }
            // Other, or any number outside the enum, ends here.
            throw new System.ArgumentException(Properties.Resources.InvalidDAQAnalogChannelType, "channelType");
        }

        /// <summary>
        /// Accesses the LowLevel property of this instance of DAQChannel.
        /// </summary>
        internal virtual double _LowLevel
        {
            get
            {
                double value;
                // Low Level and High Level are stored separately. Nothing here requires low to be
                // below high.
                myNode.GetDoubleProperty("Low Level", out value);
                return value;
            }
            set { myNode.SetDoubleProperty("Low Level", value); }
        }

        /// <summary>
        /// Gets Low Level (V or A)
        /// </summary>
        public virtual double LowLevel
        {
            get { return _LowLevel; }
            set { _LowLevel = value; }
        }

        /// <summary>
        /// Accesses the HighLevel property of this instance of DAQChannel.
        /// </summary>
        internal virtual double _HighLevel
        {
            get
            {
                double value;
                myNode.GetDoubleProperty("High Level", out value);
                return value;
            }
            set { myNode.SetDoubleProperty("High Level", value); }
        }
        
        /// <summary>
        /// Gets High Level (V or A)
        /// </summary>
        public virtual double HighLevel
        {
            get { return _HighLevel; }
            set { _HighLevel = value; }
        }

        /// <summary>
        /// Accesses the IsSCXI property of this instance of DAQChannel.
        /// </summary>
        internal virtual bool _IsSCXI
        {
            get
            {
                bool value;
                myNode.GetBooleanProperty("Is SCXI?", out value);
                return value;
            }
            set { myNode.SetBooleanProperty("Is SCXI?", value); }
        }

        /// <summary>
        /// Gets Whether the physical channel is connected to an SCXI module
        /// Note that this API will give you the right answer only if the SystemDefinition object 
        /// was created by passing the RTMIFile to the constructor. If only the filepath is provided, 
        /// the API will give you the wrong answer more often than giving you the right answer.
        /// Note that this property is readonly because it is better practice to only build system definition 
        /// from DAQ system definition xml files to get the correct result.
        /// </summary>
        public virtual bool IsSCXI
        {
            get
            {
                // Read-only for callers. It reflects whatever the node holds.
                return _IsSCXI;
            }
        }

        /// <summary>
        /// Accesses the SCXIModuleType property of this instance of DAQChannel.
        /// </summary>
        internal virtual string _SCXIModuleType
        {
            get
            {
                string value;
                myNode.GetStringProperty("SCXI Module Type", out value);
                return value;
            }
            set { myNode.SetStringProperty("SCXI Module Type", value); }
        }

        /// <summary>
        /// Gets SCXI module type id
        /// Note that this API will give you the right answer only if the SystemDefinition object 
        /// was created by passing the RTMIFile to the constructor. If you only provide the filepath, 
        /// you will get the wrong answer most of the time. 
        /// Note that this property is readonly because it is better practice to only build system definition 
        /// from DAQ system definition xml files to get the correct result.
        /// </summary>
        public virtual string SCXIModuleType
        {
            get
            {
                // Read-only for callers. Initialize sets it to an empty string.
                return _SCXIModuleType;
            }
        }
    }
}
