/*
 * Represents one data engine target node and exposes the plugins held in its plugins section.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI
{
    public class DataEngineTarget : BaseNode
    {
        internal DataEngineTarget(SectionType node)
        {
            myNode = node;
        }

        internal DataEngineTarget()
        {
            myNode = new SectionType(Name, "1437c744-7286-401a-9ab4-d277f13bccc7");
            Initialize();
        }
        
        public IEnumerable<DataEnginePlugin> GetPlugins()
        {
            // Takes the first DataEnginePlugins among the target's children and returns its
            // plugins. When there is none, it returns an empty sequence rather than null.
            return GetChildren().OfType<DataEnginePlugins>().FirstOrDefault()?.GetPlugins() ?? Enumerable.Empty<DataEnginePlugin>();
        }
    }
}
