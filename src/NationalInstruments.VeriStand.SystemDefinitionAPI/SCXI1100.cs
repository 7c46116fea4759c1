/*
 * Defines an SCXI module type. Its public constructor creates the node, runs Initialize, then
 * loads settings through InitializeFromXML using the node's type identifier, and throws if that
 * step reports an error.
 */
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class SCXI1100 : SCXIModule
    {
        internal SCXI1100(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal SCXI1100(SectionType node)
        {
            myNode = node;
        }

        internal SCXI1100()
        {
            myNode = null;
        }

        public SCXI1100(string Name)
        {
            myNode = new SectionType(Name, "848aac287b8d474fac7ca31662b821d022222");

            Initialize();

            Error error;
            // TypeGUID is read back from the node created above. On error the constructor throws,
            // so the caller never gets an instance that is only partly set up.
            this.InitializeFromXML(this.TypeGUID, out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }
        }

        ~SCXI1100()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
