using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a System Channel.
    /// </summary>
    public class SystemChannel : Channel
    {
        #region Constructors

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal SystemChannel(BaseNodeType node) { myNode = (ChannelType) node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal SystemChannel(ChannelType node) { myNode = node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a class instance but set the internal node to null.
        /// </summary>
        internal SystemChannel() { myNode = null; }

        internal SystemChannel(string Name, string Description, string Units, uint BitFields,
            double[] DefaultValue)
        {
            // The type GUID fixes the node kind. The properties are assigned after Initialize so
            // the caller's values replace any defaults it writes.
            myNode = new ChannelType(Name, "03D3B762-1485-13A6-56F0D6D728909E23");

            Initialize();
            _Description = Description;
            _Units = Units;
            // BitFields and DefaultValue are stored as given, with no check of the flags or the
            // array length.
            _BitFields = BitFields;
            _DefaultValue = DefaultValue;
        }

        /// <summary>
        /// Destructor. Nulls the internal node.
        /// </summary>
        ~SystemChannel()
        {
            myNode = null;
        }

        #endregion

        /// <summary>
        /// This method initializes the properties with appropriate suggested defaults.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
        }

        #region Public Static Properties (exposed if applicable) ------

        /// <summary>
        /// Reads and writes Units on the channel node directly, bypassing the base implementation.
        /// </summary>
        internal override string _Units
        {
            get
            {
                return ((ChannelType)myNode).Units;
            }
            set
            {
                ((ChannelType)myNode).Units = value;
            }
        }

        /// <summary>
        /// A string indicating the units of the readings for this data element.
        /// </summary>
        public override string Units
        {
            // Read-only publicly; units change only through the internal _Units setter.
            get { return _Units; }
        }
        #endregion
    }
}
