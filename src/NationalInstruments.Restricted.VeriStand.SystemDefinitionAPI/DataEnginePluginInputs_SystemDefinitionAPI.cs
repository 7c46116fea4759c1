/*
 * Wraps a plugin's input channel section node as a typed Section. The parameterless constructor
 * builds a fresh node named Inputs and calls Initialize, while the other two adopt an existing
 * node as is.
 */
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI
{
    public class DataEnginePluginInputs : Section
    {
        private const string InputChannelsSectionName = "Inputs";

        internal DataEnginePluginInputs(BaseNodeType node)
        {
            // An explicit cast, so a node that is not a SectionType throws InvalidCastException
            // here rather than later.
            myNode = (SectionType)node;
        }

        internal DataEnginePluginInputs(SectionType node)
        {
            myNode = node;
        }

        internal DataEnginePluginInputs()
        {
            myNode = new SectionType(InputChannelsSectionName, "81dafc7b-0ceb-4d63-9831-7f6fe6c9d16f");
            Initialize();
        }
    }
}
