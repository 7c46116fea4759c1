/*
 * Defines an SCXI module type that works like the other module classes. The name constructor
 * creates the node, calls Initialize, then InitializeFromXML with the node's TypeGUID, and turns a
 * reported Error into a thrown VeriStandException.
 */
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.XMLReader;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class SCXI1102B : SCXIModule
    {
        internal SCXI1102B(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal SCXI1102B(SectionType node)
        {
            myNode = node;
        }

        internal SCXI1102B()
        {
            myNode = null;
        }

        public SCXI1102B(string Name)
        {
            myNode = new SectionType(Name, "77550826-1485-13A6-56883AF18ED1D0D4");

            Initialize();

            Error error;
            // TypeGUID here is the identifier passed to SectionType just above. If loading fails,
            // construction stops with an exception.
            this.InitializeFromXML(TypeGUID, out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }
        }

        ~SCXI1102B()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
