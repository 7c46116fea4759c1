/*
 * Defines an SCXI module type. Construction by name creates a SectionType node, runs base setup,
 * then fills the node from XML for its type identifier, and throws VeriStandException if that step
 * reports an error.
 */
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.XMLReader;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class SCXI1102C : SCXIModule
    {
        internal SCXI1102C(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal SCXI1102C(SectionType node)
        {
            myNode = node;
        }

        internal SCXI1102C()
        {
            myNode = null;
        }

        public SCXI1102C(string Name)
        {
            myNode = new SectionType(Name, "77550816-1485-13A6-56886C3A47887C2F");

            Initialize();

            Error error;
            // The XML step depends on the node created above. An error stops construction, so no
            // instance is returned to the caller.
            this.InitializeFromXML(TypeGUID, out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }
        }

        ~SCXI1102C()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
