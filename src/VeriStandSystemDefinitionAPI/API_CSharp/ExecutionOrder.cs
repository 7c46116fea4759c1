/*
 * Wraps a SectionType node as an execution order section, either adopting a given node or creating
 * one from a name and a fixed type string; it adds nothing beyond construction and initialization.
 */
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Execution Order
    /// </summary>
    public class ExecutionOrder : Section
    {

        internal ExecutionOrder() : base()
        {
            myNode = null;
        }

        internal ExecutionOrder(BaseNodeType node)
        {
            // Throws InvalidCastException if node is not a SectionType.
            myNode = (SectionType)node;
        }

        internal ExecutionOrder(SectionType node)
        {
            myNode = node;
        }

        internal ExecutionOrder(string Name)
        {
            myNode = new SectionType(Name, "03D3B966-1485-13A6-569CFF8A449BF90A");
            Initialize();
        }

        ~ExecutionOrder()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
