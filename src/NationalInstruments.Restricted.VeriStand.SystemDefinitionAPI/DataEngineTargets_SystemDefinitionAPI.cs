/*
 * Represents the section holding all data engine targets. GetTargetList collects the targets from
 * this section's node, and TryGetDataEngineTargets locates the section within a system definition.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI
{
    public class DataEngineTargets : Section
    {
        internal DataEngineTargets(SectionType node)
        {
            myNode = node;
        }

        internal DataEngineTargets()
        {
            myNode = new SectionType(Name, "2f77c311-35a5-4a8b-9bac-f64e5cd050bc");
            Initialize();
        }

        public DataEngineTarget[] GetTargetList()
        {
            List<DataEngineTarget> dataEngineTarget = new List<DataEngineTarget>();
            // Only direct children are examined. A child is kept when its type GUID equals the
            // target type GUID, and a fresh wrapper is created for each one on every call.
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, TraversalMode.DepthFirstTopDownNoRecursion))
            {
                if (child.TypeGUID == "1437c744-7286-401a-9ab4-d277f13bccc7")
                {
                    dataEngineTarget.Add(new DataEngineTarget((SectionType) child));
                }
            }
            return dataEngineTarget.ToArray();
        }

        /// <summary>
        /// Looks only among the root's direct children and takes the first DataEngineTargets found.
        /// When none exists, targetsSection is null and the method returns false.
        /// </summary>
        public static bool TryGetDataEngineTargets(SystemDefinition systemDefinition, out DataEngineTargets targetsSection)
        {
            targetsSection = systemDefinition.Root.GetChildren().OfType<DataEngineTargets>().FirstOrDefault();
            return targetsSection != null;
        }
    }
}
