/*
 * Wraps a storage channel node as a DAQ internal channel whose settings live as named properties
 * on that node, not in fields. The public constructor creates a new node with a fixed type GUID,
 * runs Initialize to write defaults, and then applies the caller's default value. The internal
 * constructors take over an existing node instead, as the DAQInternalChannels list reader does.
 * Each public property forwards to an internal one that reads or writes one node property by key,
 * so the keys in Initialize and in the accessors must stay identical.
 */
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{   
    public class DAQInternalChannel : Channel
    {
        internal DAQInternalChannel(SystemStorage.BaseNodeType node)
        {
            myNode = (SystemStorage.ChannelType)node;
        }

        internal DAQInternalChannel(SystemStorage.ChannelType node)
        {
            myNode = node;
        }

        internal DAQInternalChannel()
        {
            myNode = null;
        }

        public DAQInternalChannel(string Name, double DefaultValue)
        {
            // DAQInternalChannels.GetInternalChannelList filters on this same type GUID, so
            // changing it in one place hides channels from the other.
            myNode = new SystemStorage.ChannelType(Name, "7755074B-1485-13A6-566C0AE4675FBA4A");
            Initialize();
            // This runs after Initialize, so the caller's value sits on top of whatever defaults
            // Initialize writes.
            _DefaultValue = new double[] { DefaultValue };
        }

        ~DAQInternalChannel()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            // No write flag is set, so the channel starts read-only. Because this runs after
            // base.Initialize, it replaces any flags the base wrote.
            this._BitFields =  NationalInstruments.VeriStand.SystemDefinitionAPI.Channel.K_READABLE | NationalInstruments.VeriStand.SystemDefinitionAPI.Channel.K_FAULTABLE | NationalInstruments.VeriStand.SystemDefinitionAPI.Channel.K_SCALABLE;
             // The defaults give a symmetric range from -10 to 10 and an empty channel string
             // until callers set them.
             this.myNode.SetDoubleProperty("Low Level", -10);
             this.myNode.SetDoubleProperty("High Level", 10);
             this.myNode.SetStringProperty("Channel", string.Empty);
        }

        internal virtual double _LowLevel
        {
            get
            {
                double tmpVal;
                // The read's return status is ignored, so the getter returns whatever the out
                // value holds after the call.
                myNode.GetDoubleProperty("Low Level", out tmpVal);
 
	            return tmpVal;
            }
            set
            {
                myNode.SetDoubleProperty("Low Level", value);
            }
        }

        public virtual double LowLevel
        {
			get => _LowLevel; 
			set
			{
				_LowLevel = value;
			}
        }

        internal virtual double _HighLevel
        {
            get
            {
                double tmpVal;
                myNode.GetDoubleProperty("High Level", out tmpVal);
 
	            return tmpVal;
            }
            set
            {
                myNode.SetDoubleProperty("High Level", value);
            }
        }

        public virtual double HighLevel
        {
			get => _HighLevel; 
			set
			{
				_HighLevel = value;
			}
        }

        internal virtual string _Channel
        {
            get
            {
                string tmpVal;
                myNode.GetStringProperty("Channel", out tmpVal);
 
	            return tmpVal;
            }
            set
            {
                myNode.SetStringProperty("Channel", value);
            }
        }

        public virtual string Channel
        {
			get => _Channel; 
			set
			{
				_Channel = value;
			}
        }
    }
}
