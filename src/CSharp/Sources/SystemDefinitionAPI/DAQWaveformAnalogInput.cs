using NationalInstruments.VeriStand.SystemStorage;
using SysDef = NationalInstruments.VeriStand.SystemDefinitionAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Provides a way to use the DAQmx_AnalogInput Plugin (GUID DAA58C69-42EA-4CFC-AA2A-1E3304BDCC91) 
    /// </summary>
    public class DAQWaveformAnalogInput : DAQWaveform
    {
        /// <summary>
        /// Constructor for building basic analog input
        /// </summary>
        /// <param name="name">The name of the waveform.</param>
        /// <param name="channel">The physical channel from which to acquire.</param>
        public DAQWaveformAnalogInput(string name, uint channel, string pluginGUID)
            : base(name, pluginGUID, "E0B9F5F5-17A2-46AF-8A60-D4B1A03C728E")
        {
            // Stored through the Channel setter as the decimal text of the number.
            Channel = channel;
        }

        /// <summary>
        /// Constructor for building basic analog input
        /// </summary>
        /// <param name="name">The name of the waveform.</param>
        /// <param name="channel">The physical channel from which to acquire.</param>
        /// <param name="measurementType">The DAQmx measurement type to use.</param>
        public DAQWaveformAnalogInput(string name, uint channel, DAQMeasurementType measurementType)
            : this(name, channel, DAQPluginUtility.GetPluginGUID(measurementType))
        {
        }

        /// <summary>
        /// Used by the VeriStand framework to create a waveform from an existing node.  Not for use by typical users.
        /// </summary>
        /// <param name="node"></param>
        internal DAQWaveformAnalogInput(BaseNodeType node)
            : base(node)
        {
        }
        /// <summary>
        /// Used by the VeriStand framework to create a waveform from an existing node.  Not for use by typical users.
        /// </summary>
        /// <param name="node"></param>
        internal DAQWaveformAnalogInput(WaveformType node)
            : base(node)
        {
        }

        /// <summary>
        /// The physical channel from which to acquire.  Accepts a comma separated list of device channels:
        /// Physical channel names:
        /// 	For Windows and simulated devices: 
        /// 		Enter a comma-separated list of physical channel names.
        /// 	For NI-DAQmx Base (LabVIEW RT):
        /// 		In the Physical Channel field, enter a comma-separated list of physical channel 
        /// 		numbers. For example, 0,1,3:5 specifies ai0, ai1, ai3, ai4, ai5
        /// 
        /// A List of physical channel names:
        /// 	For NI SCXI: 
        /// 		Specify comma-separated channels in the form ModuleSlotNumber!PhysicalChannelName. 
        /// 		For example: SCXI1Mod1!ai0:3, SCXI1Mod1!ai28, SCXI1Mod2!0:31
        /// 	For NI SCC: 
        /// 		Specify comma-seperated physical channels in the form CarrierSerialNumber!ModuleSlotNumber!PhysicalChannelName. 
        /// 		For example: 01DB2806!SCCAI0!ai0:3, 01DB2806!SCCAI0!ai20, 01DB2806!SCCAI1!ai32:35.
        /// </summary>
        public uint Channel
        {
            // The node stores Channel as text. Anything that does not parse as a uint reads back
            // as 0, such as "0,1,3:5", "ai0", or a number above UInt32.MaxValue.
            get
            {
                string chan;
                myNode.GetStringProperty("Channel", out chan);
                uint val = 0;
                if (!uint.TryParse(chan, out val))
                    val = 0;

                return val;
            }
            set
            {
                // Writes the uint as plain decimal text, so 3 is stored as "3".
                myNode.SetStringProperty("Channel", string.Format("{0}", value));
            }
        }

        /// <summary>
        /// The minimum value you expect to read from the task for all channels in the task, in the units you specify with Units. 
        /// </summary>
        public double LowLevel
        {
            get
            {
                double val;
                myNode.GetDoubleProperty("Low Level", out val);
                return val;
            }
            set
            {
                // Not checked against HighLevel, so the two levels are stored as given.
                myNode.SetDoubleProperty("Low Level", value);
            }
        }

        /// <summary>
        /// The maximum value you expect to read from the task for all channels in the task, in the units you specify with Units.
        /// </summary>
        public double HighLevel
        {
            get
            {
                double val;
                myNode.GetDoubleProperty("High Level", out val);
                return val;
            }
            set
            {
                myNode.SetDoubleProperty("High Level", value);
            }
        }
    }
}
