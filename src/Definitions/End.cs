/*
 * Represents an End command stored as a section node. The public constructor creates the node with
 * its type GUID, runs the inherited initialization, and then sets the description, so Initialize
 * cannot overwrite it.
 */
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{   
    public class End : Command
    {
        internal End(SystemStorage.BaseNodeType node)
        {
            myNode = (SystemStorage.SectionType)node;
        }

        internal End(SystemStorage.SectionType node)
        {
            myNode = node;
        }

        internal End()
        {
            myNode = null;
        }

        public End(string Name, string Description)
        {
            myNode = new SystemStorage.SectionType(Name, "536ad7a0-4f35-4c08-94b5-c651b94b0eee");
            Initialize();
            _Description = Description;
        }

        ~End()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
