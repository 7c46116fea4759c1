using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// This class represents each modules for the SLSC chassis located within the Modules section. Child of CustomDevice class.
    /// </summary>
    public class SLSCModuleCustomDevice : CustomDevice
    {
        /// <summary>
        /// This is the property key for the 1-based slot number of the module.
        /// </summary>
        private const string SlotNumberProperty = "user.CD.Slot #";

        internal SLSCModuleCustomDevice(BaseNodeType node)
            : base(node)
        {
        }

        internal SLSCModuleCustomDevice(SectionType node)
            : base(node)
        {
        }

        internal SLSCModuleCustomDevice() : base()
        {
        }

        /// <summary>
        /// Creates a new SLSC module custom device.
        /// </summary>
        /// <param name="name">The custom device display name.</param>
        /// <param name="guid">The GUID of the custom device. You may use a "Unique Custom Device Identifier" provided
        /// on purchase of a custom device definition.</param>
        /// <param name="slotNumber">The 1-index representation of the slot the custom device lives in.</param>
        public SLSCModuleCustomDevice(string name, string guid, int slotNumber) : base(name, guid)
        {
            // The slot is stored at construction because SetModule rejects a device whose
            // SlotNumber differs from the target slot.
            this.SlotNumber = slotNumber;
        }

        /// <summary>
        /// The 1-index slot number. You may use this property to change the slot number for the custom device definition within the system.
        /// </summary>
        /// <returns>The current slot number.</returns>
        public int SlotNumber
        {
            get
            {
                int index;
                myNode.GetI32Property(SlotNumberProperty, out index);
                return index; 
            }
            internal set { myNode.SetI32Property(SlotNumberProperty, value);}
        }

        public override bool RemoveNode()
        {
            // Inside a Modules section the module is replaced by an empty placeholder rather than
            // deleted, so the slot count stays fixed. The stored SlotNumber picks the slot, so it
            // must match the device's real position.
            GetParent(out BaseNode parent);
            if (parent is SLSCModules modules)
            {
                modules.SetModule(SlotNumber, null, out var setError);
                // The result reflects only whether SetModule reported an error.
                return !setError.IsError;
            }
            return base.RemoveNode();
        }
    }
}
