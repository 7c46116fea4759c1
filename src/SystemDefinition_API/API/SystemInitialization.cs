using System;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// This object's properties control the VeriStand Engine's startup and shutdown.
    /// </summary>
    public class SystemInitialization : Section
    {
        #region Constructors

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal SystemInitialization(BaseNodeType node) { myNode = (SectionType) node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal SystemInitialization(SectionType node) { myNode = node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a class instance but set the internal node to null.
        /// </summary>
        internal SystemInitialization() { myNode = null; }

        internal SystemInitialization(string Name)
        {
            // Initialize runs once the node exists, because it writes the Auto Start property on
            // that node.
            myNode = new SectionType(Name, "773b9311-3758-47fa-842f-b1c1960dabd0");

            Initialize();
        }

        /// <summary>
        /// Destructor. Nulls the internal node.
        /// </summary>
        ~SystemInitialization()
        {
            myNode = null;
        }

        #endregion

        /// <summary>
        /// This method initializes the properties with appropriate suggested defaults.
        /// </summary>
        internal override void Initialize()
        {
            // Base defaults are applied first, so the Auto Start default below is written last. A
            // new section therefore starts with Auto Start false.
            base.Initialize();
        
            // These are the default values for the Desktop Targets."Host Name"::Section::"System Initialization" Section     Properties.
            ((BaseNodeType)((SectionType)myNode)).SetBooleanProperty("Auto Start", false);
        }

        #region Public Static Properties (exposed if applicable) ------

        internal virtual bool _AutoStart
        {
            get
            {
                bool AutoStart;
                // The name must match the key Initialize writes; a different spelling would read
                // and write a separate property.
                myNode.GetBooleanProperty("Auto Start", out AutoStart);
                return AutoStart;
            }
            set
            {
                myNode.SetBooleanProperty("Auto Start", value);
            }
        }

        /// <summary>
        /// A Boolean value indicating whether VeriStand software should execute the system definition upon loading it.
        /// </summary>
        public virtual bool AutoStart
        {
            get { return _AutoStart;}

            // Writes through to the node immediately; nothing is cached on this object.
            set { _AutoStart = value;}
        }

        #endregion
    }
}
