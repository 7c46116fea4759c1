namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Specifies the software trigging method.
    /// </summary>
    public class DAQTriggerSoftware : DAQTrigger
    {
        /// <summary>
        /// Creates a new instance of <see cref="DAQTriggerSoftware"/>
        /// </summary>
        public DAQTriggerSoftware()
        {
            // A software trigger has no settings beyond its type, so this constructor only fixes
            // TriggerType.
            TriggerType = TriggerType.Software;
        }

        /// <summary>
        /// Nothing is read back from the node, because a software trigger stores nothing but its
        /// type under its prefix.
        /// </summary>
        internal DAQTriggerSoftware(NationalInstruments.VeriStand.SystemStorage.BaseNodeType node, string propertyPrefix)
        {
            TriggerType = TriggerType.Software;
        }

        /// <summary>
        /// The owning DAQTriggers calls this after it clears the old prefixed properties and
        /// subscribes to TriggerChanged. The type is the only value this trigger has to store
        /// again.
        /// </summary>
        internal override void SetTrigger()
        {
            TriggerType = TriggerType;
        }
    }
}
