using System;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents Custom Device Section
    /// </summary>
    public class TimingAndSyncDevice : CustomDevice
    {
        #region Constructors

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal TimingAndSyncDevice(BaseNodeType node) { myNode = (SectionType) node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal TimingAndSyncDevice(SectionType node) { myNode = node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a class instance but set the internal node to null.
        /// </summary>
        internal TimingAndSyncDevice() { myNode = null; }
        
        /// <summary>
        /// Public, unlike the other constructors here. The node is first created with the literal
        /// type GUID, then given the caller's GUID.
        /// </summary>
        public TimingAndSyncDevice(string Name, string GUID)
        {
            myNode = new SectionType(Name, "03D3BD9C-1485-13A6-56C5FB7EB2768A98");

            Initialize();
            // Assigned after Initialize, so the defaults Initialize writes come before the
            // caller's GUID and do not follow it.
            _TypeGUID = GUID;
            // Uses the caller's GUID and the "TimingAndSync" category, after the node and its
            // defaults are in place.
            InitializeFromGUID(GUID, "TimingAndSync");
        }

        /// <summary>
        /// Destructor. Nulls the internal node.
        /// </summary>
        ~TimingAndSyncDevice()
        {
            myNode = null;
        }

        #endregion

        /// <summary>
        /// This method initializes the properties with appropriate suggested defaults.
        /// </summary>
        internal override void Initialize()
        {
            // Base defaults come first; the RTSI0 flag below is then set to false for every new
            // device.
            base.Initialize();

            // These are the default values for the Desktop Targets."Host Name"::Section::"Section 1" Section     Properties.
            ((BaseNodeType)((SectionType)myNode)).SetBooleanProperty("I can drive RTSI0", false);
        }

        #region Public Static Properties (exposed if applicable) ------

        internal virtual bool _IsRTSI0Capable
        {
            get
            {
                bool IsRTSI0Capable;
                // The key must match the one Initialize writes, or reads and writes would use a
                // separate property.
                myNode.GetBooleanProperty("I can drive RTSI0", out IsRTSI0Capable);
                return IsRTSI0Capable;
            }
            set
            {
                myNode.SetBooleanProperty("I can drive RTSI0", value);
            }
        }
        
        /// <summary>
        /// A Boolean value indicating whether a device can drive real-time system integration (RTSI).
        /// </summary>
        public virtual bool IsRTSI0Capable {
            get { return _IsRTSI0Capable;}

            set { _IsRTSI0Capable = value; }
        }
        #endregion
    }
}
