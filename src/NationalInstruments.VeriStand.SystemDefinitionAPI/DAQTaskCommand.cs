using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a TaskCommand channel that works with the DAQ VIA.
    /// </summary>
    /// <remarks>
    /// This channel is automatically added to every DAQTaskAI.
    /// </remarks>
    public class DAQTaskCommand : Channel
    {
        internal DAQTaskCommand(string name, double defaultValue, string type_guid)
            : base()
        {
            myNode = new ChannelType(name, type_guid);
            Initialize();
            _Description = string.Empty;
            _BitFields = K_READABLE | K_WRITABLE;
            // The default is held as a one-element array, and InitialValue reads and writes
            // element 0.
            _DefaultValue = new double[] { defaultValue };
        }

        internal DAQTaskCommand(BaseNodeType node)
            : base()
        {
            myNode = (ChannelType)node;
        }
        
        internal DAQTaskCommand()
        {
            myNode = null;
        }

        /// <summary>
        /// Gets or sets the initial value of the TaskEnabledChannel property of this DAQTaskAI.
        /// </summary>
        public bool InitialValue
        {
            get 
            {
                // Any positive default reads as true. Zero or a negative value reads as false.
                return _DefaultValue[0] > 0.0;
            }

            set 
            {
                // True and false are stored as 1.0 and 0.0.
                _DefaultValue = new double[] { value ? 1.0 : 0.0 };
            }
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
