/*
 * Defines another SCXI module type. Building one by name creates its node, applies base setup,
 * then loads settings from XML keyed by the node's type identifier, and throws VeriStandException
 * if that load fails.
 */
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.XMLReader;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class SCXI1102 : SCXIModule
    {
        internal SCXI1102(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal SCXI1102(SectionType node)
        {
            myNode = node;
        }

        internal SCXI1102()
        {
            myNode = null;
        }

        public SCXI1102(string Name)
        {
            myNode = new SectionType(Name, "77550806-1485-13A6-56E32CFD48C28D93");

            Initialize();

            Error error;
            // Runs only after Initialize. Any reported error becomes an exception, so no instance
            // is returned to the caller.
            this.InitializeFromXML(TypeGUID, out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }
        }

        ~SCXI1102()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
