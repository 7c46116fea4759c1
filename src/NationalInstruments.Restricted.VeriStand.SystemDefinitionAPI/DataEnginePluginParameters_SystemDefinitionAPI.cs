/*
 * Wraps a plugin's parameters section as a typed Section whose node properties hold the parameter
 * values. The parameterless constructor creates a new Parameters node, and the other two wrap an
 * existing one.
 */
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI
{
    public class DataEnginePluginParameters : Section
    {
        private const string ParametersSectionName = "Parameters";
        
        internal DataEnginePluginParameters(BaseNodeType node)
        {
            // An explicit cast, so a node that is not a SectionType throws InvalidCastException
            // here.
            myNode = (SectionType)node;
        }

        internal DataEnginePluginParameters(SectionType node)
        {
            myNode = node;
        }

        internal DataEnginePluginParameters()
        {
            myNode = new SectionType(ParametersSectionName, "4991af22-1851-4a4f-9a09-01ffaed62c61");
            Initialize();
        }
    }
}
