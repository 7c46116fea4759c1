using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
    /// Specialized channel class representing a multiplexer channel
    /// </summary>
	public class Multiplexer : Channel
	{
		/// <summary>
		/// The value is held as the first element of the default value. Reads truncate the double
		/// to int; writes replace the whole default with one element.
		/// </summary>
		internal int _MultiplexerValue
        {
            get { return (int)_DefaultValue[0]; }
            set { _DefaultValue = new double[] { value }; }
        }

        /// <summary>
        /// The value set into all associated multiplexers, used to determine which channels are a part of the CD or TAS
        /// </summary>
        public int MultiplexerValue
        {
            get { return _MultiplexerValue; }
            set { _MultiplexerValue = value; }
        }

        /// <summary>
        /// Internal constructor which takes a base node type.  Do not use.
        /// </summary>
        internal Multiplexer(SystemStorage.BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }
        /// <summary>
        /// Internal constructor which takes a channel type.  Do not use.
        /// </summary>
        internal Multiplexer(SystemStorage.ChannelType node)
        {
            myNode = node;
        }
        /// <summary>
        /// Internal constructor.  Do not use.
        /// </summary>
        internal Multiplexer() { myNode = null; }

        /// <summary>
        /// Internal constructor to create a machine element from parameters.  Do not use.
        /// </summary>
        internal Multiplexer(string name, bool outgoing, int multiplexerValue)
        {
            // Outgoing multiplexers are also writable. Incoming ones are readable, scalable and
            // faultable only.
            myNode = new ChannelType(name, "4add4ba9-262a-4168-9e2d-66ae564cbb52");
            // Set defaults for all channel propertes
            this.Initialize();
            // Set channel specific defaults
            _BitFields = outgoing ? (K_SCALABLE | K_FAULTABLE | K_READABLE | K_WRITABLE) : (K_SCALABLE | K_FAULTABLE | K_READABLE);
            // This is set after Initialize, which resets the default to a single 0.0.
            _MultiplexerValue = multiplexerValue;
        }

        ~Multiplexer()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            _Description = string.Empty;
            _Units = string.Empty;
            _RowDimensions = 1;
            _ColumnDimensions = 1;
            // A one-element default ensures _MultiplexerValue has an element to read right after
            // Initialize.
            _DefaultValue = new double[1];
        }
	}
}
