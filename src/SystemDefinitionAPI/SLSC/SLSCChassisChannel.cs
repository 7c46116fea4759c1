using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// This class represents individual SLSC chassis channels located within the SLSC chassis channels group. Child of SLSCChassisChannelSection class.
    /// </summary>
    public class SLSCChassisChannel : Channel
    {
        internal SLSCChassisChannel(string name)
        {
            // This type GUID identifies an SLSC chassis channel node.
            myNode = new ChannelType(name, "92ef77b2-7367-42f8-a914-3eb37c710e2e");
            Initialize();
        }

        /// <summary>
        /// Initializes a <see cref="SLSCChassisChannel"/> with the specified <see cref="BaseNodeType"/>.
        /// </summary>
        /// <remarks>This constructor is required for COM and must have an internal scope or greater visibility.</remarks>
        /// <param name="node">Either a SectionType or ChannelType node.</param>
        internal SLSCChassisChannel(BaseNodeType node)
            : base(node)
        {
        }

        internal SLSCChassisChannel(string name, string description, string units, uint bitFields, double[] defaultValue)
        {
            myNode = new ChannelType(name, "92ef77b2-7367-42f8-a914-3eb37c710e2e");
            Initialize();
            // These values are assigned after Initialize. The default value array is stored as
            // given, for example { 3.6 } for a single initial value.
            _Description = description;
            _Units = units;
            _BitFields = bitFields;
            _DefaultValue = defaultValue;
        }

        /// <summary>
        /// The finalizer only drops the reference to the storage node.
        /// </summary>
        ~SLSCChassisChannel()
        {
            this.myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
