/*
 * Wraps a plugin's output channel section node as a typed Section. The parameterless constructor
 * builds a fresh node named Outputs and calls Initialize, while the other two adopt an existing
 * node as is.
 */
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI
{
    public class DataEnginePluginOutputs : Section
    {
        private const string OutputChannelsSectionName = "Outputs";

        internal DataEnginePluginOutputs(BaseNodeType node)
        {
            // An explicit cast, so a node that is not a SectionType throws InvalidCastException
            // here rather than later.
            myNode = (SectionType)node;
        }

        internal DataEnginePluginOutputs(SectionType node)
        {
            myNode = node;
        }

        internal DataEnginePluginOutputs()
        {
            myNode = new SectionType(OutputChannelsSectionName, "fa584d25-76b4-4a90-ae68-d32ddb09cce1");
            Initialize();
        }

    }
}
