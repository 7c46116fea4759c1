using System;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a plugin section element.
    /// </summary>
    [Serializable]
    public class Section : BaseNode
    {
        internal Section(SystemStorage.BaseNodeType node)
        {
            // Throws InvalidCastException unless the node is a SystemStorage.SectionType.
            this.myNode = (SystemStorage.SectionType)node;
            // Initialize() cannot be called here because in this constructor, it cannot access any
            // variable in the node and they will be always be default.
        }

        internal Section(SystemStorage.SectionType node)
        {
            this.myNode = node;
            // Initialize() cannot be called here because in this constructor, it cannot access any
            // variable in the node and they will be always be default.
        }

        /// <summary>
        /// Leaves myNode null; it must be assigned before any property is used.
        /// </summary>
        internal Section()
        {
            myNode = null;
        }

        /// <summary>
        /// Drops the node reference at finalization.
        /// </summary>
        ~Section()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
