using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.SystemDefinitionAPI.Properties;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// This class represents the Modules section within the SLSC chassis, containing a collection of SLSCModuleCustomDevices defining which
    /// modules are installed in which slots on the chassis.
    /// </summary>
    public class SLSCModules : Section
    {
        internal SLSCModules(int numberOfModules)
        {
            // The display name is looked up from the same GUID that is passed as the type.
            // SLSCChassis.GetModulesSection searches by that GUID.
            myNode = new SectionType(Utilities.GetLocalizedNameByGUID("96319964-d29d-4af0-9c60-b1a785679b5f"), "96319964-d29d-4af0-9c60-b1a785679b5f");

            // One placeholder is created per slot, numbered from 1: for 12 modules this gives
            // "Slot 1 (Empty)" through "Slot 12 (Empty)". Zero gives no slots, and a negative
            // count throws OverflowException when the array is created.
            var slotNodes = new SectionType[numberOfModules];
            for (var i=0; i<numberOfModules; i++)
            {
                slotNodes[i] = CreateEmptyModuleForSlot(i+1);
            }
            ((SectionType)myNode).AddMultipleSectionType(ref slotNodes, DuplicateOp.RaiseError);
            // Initialize runs only after all slot placeholders are attached.
            Initialize();
        }

        /// <summary>
        /// Initializes a <see cref="SLSCModules"/> with the specified <see cref="BaseNodeType"/>.
        /// </summary>
        /// <remarks>This constructor is required for COM and must have an internal scope or greater visibility.</remarks>
        /// <param name="node">Either a SectionType or ChannelType node.</param>
        internal SLSCModules(BaseNodeType node)
            : base(node)
        {
        }

        internal SLSCModules(SectionType node)
            : base(node)
        {
        }

        /// <summary>
        /// Get the SLSCModuleCustomDevice for a module installed in a given slot.
        /// </summary>
        /// <param name="slotNumber">The 1-index slot number to retrieve the corresponding module.</param>
        /// <param name="error">Error caused during retrieval, this will be set if the given slot number is invalid.</param>
        /// <returns></returns>
        public SLSCModuleCustomDevice GetModule(int slotNumber, out Error error)
        {
            // Slot numbers are 1-based, so slot 1 maps to child index 0. The bounds come from the
            // current child count, so slots depend on the children staying in slot order.
            var index = slotNumber - 1;
            var children = myNode.GetNodeChildren(false, TraversalMode.Recursive);
            if (index < 0 || index >= children.Length)
            {
                error = new Error(ErrorCode.NationalInstruments_VeriStand_SystemDefinitionApi_ErrorDevicesIsNull, Resources.InvalidOneIndexedSlotNumber);
                return null;
            }
            error = Error.NoError;
            var node = children[index];

            // An empty placeholder yields null with NoError, which is different from an invalid
            // slot, where the error is set.
            return IsEmptyModule(node) ? null : new SLSCModuleCustomDevice(node);
        }

        /// <summary>
        /// Set the module for a module installed in a given slot.
        /// </summary>
        /// <param name="slotNumber">The 1-index slot number to retrieve the corresponding module.</param>
        /// <param name="customDevice">The custom device that defines which module lives in the slot. This can be set to null to indicate the slot is empty.</param>
        /// <param name="error">Error caused during the set operation, this will be set if the given slot number is invalid.</param>
        /// <returns>True if the set operation was successful, false otherwise.</returns>
        public bool SetModule(int slotNumber, SLSCModuleCustomDevice customDevice, out Error error)
        {
            var index = slotNumber - 1;
            var children = myNode.GetNodeChildren(false, TraversalMode.Recursive);
            if (index < 0 || index >= children.Length)
            {
                error = new Error(ErrorCode.NationalInstruments_VeriStand_SystemDefinitionApi_ErrorDevicesIsNull, Resources.InvalidOneIndexedSlotNumber);
                return false;
            }

            BaseNodeType newNode;
            if (customDevice != null)
            {
                // A device built for another slot is rejected, so its stored SlotNumber always
                // agrees with its position.
                if (customDevice.SlotNumber != slotNumber)
                {
                    error = new Error(ErrorCode.NationalInstruments_VeriStand_SystemDefinitionApi_ErrorDevicesIsNull, Resources.CustomDeviceSlotNumberMismatch);
                    return false;
                }

                newNode = customDevice.myNode;
            }
            else
            {
                // Passing null puts a fresh empty placeholder back into the slot.
                newNode = CreateEmptyModuleForSlot(slotNumber);
            }

            ReplaceChildAtIndex(newNode, index);
            error = Error.NoError;
            return true;
        }

        private SectionType CreateEmptyModuleForSlot(int slotNumber)
        {
            // The name is for display only; placeholders are recognised by their type GUID, not by
            // this name.
            return new SectionType($"Slot {slotNumber} (Empty)", "8a754f70-4d3d-42e2-9846-157cb4981bb4");
        }

        private bool IsEmptyModule(BaseNodeType node)
        {
            return (node.TypeGUID == "8a754f70-4d3d-42e2-9846-157cb4981bb4");
        }

        private void ReplaceChildAtIndex(BaseNodeType node, int index)
        {
            // This snapshot is taken before the remove and attach, so the list still holds the old
            // node at the target index.
            var children = myNode.GetNodeChildren(false, TraversalMode.Recursive);
            // This is the storage node's RemoveNode rather than SLSCModuleCustomDevice.RemoveNode,
            // so it does not route back into SetModule.
            children[index].RemoveNode();
            myNode.AttachedChildNode(node);

            // Attaching the new node places it at the end of the TreeView display
            // To place it in the desired location, we need to rearrange the nodes
            var childrenList = new System.Collections.Generic.List<BaseNodeType>(children);
            // The old node's entry is swapped for the new one in the snapshot, so the reorder
            // restores slot order. For example, replacing slot 3 puts the new node back at index
            // 2.
            childrenList.RemoveAt(index);
            childrenList.Insert(index, node);

            ((SectionType)myNode).ReorderSectionTypeChildNodes(childrenList.ToArray());
        }
    }
}
