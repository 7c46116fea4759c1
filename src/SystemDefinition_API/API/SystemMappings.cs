using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents System Mappings Section
    /// </summary>
    public class SystemMappings : Section
    {
        #region Constructors

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal SystemMappings(BaseNodeType node) { myNode = (SectionType) node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal SystemMappings(SectionType node) { myNode = node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a class instance but set the internal node to null.
        /// </summary>
        internal SystemMappings() { myNode = null; }

        internal SystemMappings(string Name)
        {
            // The type GUID alone marks this node as a system mappings section. Apart from
            // base.Initialize, no default properties are written.
            myNode = new SectionType(Name, "5691ea13-4544-497e-9bda-cf69dc707663");

            Initialize();
        }

        /// <summary>
        /// Destructor. Nulls the internal node.
        /// </summary>
        ~SystemMappings()
        {
            myNode = null;
        }

        #endregion

        /// <summary>
        /// This method initializes the properties with appropriate suggested defaults.
        /// </summary>
        internal override void Initialize()
        {
            // No defaults of its own; everything comes from the base class.
            base.Initialize();
        }
    }
}
