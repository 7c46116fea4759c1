/*
 * Represents a section that groups data engine plugins, each stored as a child section node.
 * GetPlugins wraps those children into DataEnginePlugin objects on demand instead of caching them.
 */
using System.Collections.Generic;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI
{
    public class DataEnginePlugins : Section
    {
        internal DataEnginePlugins(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal DataEnginePlugins(SectionType node)
        {
            myNode = node;
        }

        internal DataEnginePlugins()
        {
            myNode = null;
        }

        /// <summary>
        /// Creates a new, empty plugins section with the given name and the fixed plugins type
        /// GUID.
        /// </summary>
        public DataEnginePlugins(string name)
        {
            myNode = new SectionType(name, "9a388e6a-1eef-4009-a37a-f955cabebecd");
            Initialize();
        }

        public IEnumerable<DataEnginePlugin> GetPlugins()
        {
            List<DataEnginePlugin> plugins = new List<DataEnginePlugin>();
            // Every section-type child is wrapped without checking its type GUID. A new list is
            // built on each call, so a list already returned does not pick up later additions to
            // the tree.
            foreach (BaseNodeType pluginNode in ((SectionType)myNode).GetSectionTypeChildNodes())
            {
                plugins.Add(new DataEnginePlugin(pluginNode));
            }
            return plugins;
        }
    }
}
