/*
 * Models one data engine plugin as a section node in the system definition tree. Its settings are
 * stored as string and boolean properties on that node, and it owns three child sections for
 * parameters, inputs and outputs. The public constructor creates the node, attaches the child
 * sections through Initialize, then writes the settings. The section getters look for a child by
 * type GUID among direct children and wrap it. Channel lookup and creation go through those
 * getters, so each returns null when the matching section is absent.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI
{
    public class DataEnginePlugin : Section
    {
        /// <summary>
        /// Property keys on the plugin node. Getters and setters read and write under these names,
        /// so changing one makes the getters miss values already stored under the old key.
        /// </summary>
        private const string ProcessingElementTypeName = "ProcessingElementType";
        private const string ExecutionTypeName = "ExecutionType";
        private const string IsSynchronousName = "IsSynchronous";
        private const string TimeDomainName = "TimeDomain";
        private const string NodeAliasName = "NodeAlias";
        /// <summary>
        /// These two names match the ones used by DataEnginePluginInputs and
        /// DataEnginePluginOutputs, but the lookups below match on type GUID only and ignore names.
        /// </summary>
        private const string InputChannelsSectionName = "Inputs";
        private const string OutputChannelsSectionName = "Outputs";
        
        internal DataEnginePlugin(BaseNodeType node)
        {
            // An explicit cast, so a node of another type throws InvalidCastException here rather
            // than on first use.
            myNode = (SectionType)node;
        }

        internal DataEnginePlugin(SectionType node)
        {
            myNode = node;
        }

        internal DataEnginePlugin()
        {
            // Leaves myNode null, and every member below dereferences myNode, so it must be
            // assigned before any of them is called.
            myNode = null;
        }

        public DataEnginePlugin(string name, string typeGuid, string processingElementType, string executionType, bool isSynchronous, string timeDomain, string nodeAlias)
        {
            myNode = new SectionType(name, "03D3BD9C-1485-13A6-56C5FB7EB2768A98");
            // Attaches the Parameters, Inputs and Outputs child sections, so a plugin built
            // through this constructor can take channels straight away.
            Initialize();
            _TypeGUID = typeGuid;
            ProcessingElementType = processingElementType;
            ExecutionType = executionType;
            IsSynchronous = isSynchronous;
            TimeDomain = timeDomain;
            NodeAlias = nodeAlias;
        }

        internal override void Initialize()
        {
            // Base initialization runs first, then children are attached in the order parameters,
            // inputs, outputs.
            base.Initialize();
            // Parameters is built through its wrapper class, whose constructor runs its own
            // Initialize. Inputs and outputs are bare SectionType nodes that carry the same names
            // and type GUIDs their wrapper classes use.
            DataEnginePluginParameters parameters = new DataEnginePluginParameters();
            SectionType inputs = new SectionType(InputChannelsSectionName, "81dafc7b-0ceb-4d63-9831-7f6fe6c9d16f");
            SectionType outputs = new SectionType(OutputChannelsSectionName, "fa584d25-76b4-4a90-ae68-d32ddb09cce1");
            myNode.AttachedChildNode(parameters.myNode);
            myNode.AttachedChildNode(inputs);
            myNode.AttachedChildNode(outputs);
        }

        public string ProcessingElementType
        {
            get
            {
                // The bool result of GetStringProperty is discarded and the out value is returned
                // directly; every getter in this class follows the same pattern.
                myNode.GetStringProperty(ProcessingElementTypeName, out string type);
                return type;
            }
            set
            {
                myNode.SetStringProperty(ProcessingElementTypeName, value);
            }
        }

        public string ExecutionType
        {
            get
            {
                myNode.GetStringProperty(ExecutionTypeName, out string execType);
                return execType;
            }
            set
            {
                myNode.SetStringProperty(ExecutionTypeName, value);
            }
        }

        public bool IsSynchronous
        {
            get
            {
                // Read and written as a boolean property, unlike the other settings, which are
                // strings.
                myNode.GetBooleanProperty(IsSynchronousName, out bool isSynchronous);
                return isSynchronous;
            }
            set
            {
                myNode.SetBooleanProperty(IsSynchronousName, value);
            }
        }

        public string TimeDomain
        {
            get
            {
                myNode.GetStringProperty(TimeDomainName, out string timeDomain);
                return timeDomain;
            }
            set
            {
                myNode.SetStringProperty(TimeDomainName, value);
            }
        }

        public string NodeAlias
        {
            get
            {
                myNode.GetStringProperty(NodeAliasName, out string nodeAlias);
                return nodeAlias;
            }
            set
            {
                myNode.SetStringProperty(NodeAliasName, value);
            }
        }

        public IEnumerable<PropertyType> GetParameters()
        {
            // Returns the parameters section's node properties, or an empty sequence when the
            // plugin has no Parameters child, so callers can enumerate without a null check.
            return GetParametersSection()?.myNode.Properties ?? Enumerable.Empty<PropertyType>();
        }

        public DataEnginePluginParameters GetParametersSection()
        {
            // Only direct children are searched, with a non-recursive traversal. The first child
            // whose type GUID matches wins, and its name is not checked.
            BaseNodeType parameters =
                myNode.GetNodeChildren(false, TraversalMode.DepthFirstTopDownNoRecursion).
                    FirstOrDefault(child =>
                        child.TypeGUID == "4991af22-1851-4a4f-9a09-01ffaed62c61");

            // The found node is wrapped and passed through Utilities.BaseNodeFixType. The result
            // is cast back, so that call must return a DataEnginePluginParameters for the cast to
            // succeed.
            return parameters == null
                ? null
                : (DataEnginePluginParameters)
                    Utilities.BaseNodeFixType(new DataEnginePluginParameters((SectionType) parameters));
        }

        public BaseNodeType GetInputChannel(string name)
        {
            var inputsSection = GetInputChannelsSection();
            // Searches the descendant channels of the Inputs section for an exact, case-sensitive
            // name match. Returns null when the section is missing or nothing matches, and the
            // first match when names repeat.
            return inputsSection?.myNode.GetDescendantChannels(baseNodeType => baseNodeType.Name.Equals(name))
                .FirstOrDefault();
        }

        public BaseNodeType GetOutputChannel(string name)
        {
            var outputsSection = GetOutputChannelsSection();
            // Same lookup as GetInputChannel, but under the Outputs section.
            return outputsSection?.myNode.GetDescendantChannels(baseNodeType => baseNodeType.Name.Equals(name))
                .FirstOrDefault();
        }

        public Channel AddInputChannel(string name)
        {
            var inputsSection = GetInputChannelsSection();
            // Returns null instead of creating the section when a wrapped node lacks an Inputs
            // child.
            if (inputsSection == null)
            {
                return null;
            }
            // Inputs get the writable flag in addition to readable and faultable, which the
            // outputs below do not.
            return AddChannel(name, inputsSection, Channel.K_READABLE | Channel.K_WRITABLE | Channel.K_FAULTABLE);
        }

        public Channel AddOutputChannel(string name)
        {
            var outputsSection = GetOutputChannelsSection();
            if (outputsSection == null)
            {
                return null;
            }
            // Outputs omit K_WRITABLE, so they carry only the readable and faultable bits.
            return AddChannel(name, outputsSection, Channel.K_READABLE | Channel.K_FAULTABLE);
        }

        public DataEnginePluginInputs GetInputChannelsSection()
        {
            // Same direct-child, first-match search as GetParametersSection, keyed on the Inputs
            // type GUID.
            BaseNodeType inputs =
                myNode.GetNodeChildren(false, TraversalMode.DepthFirstTopDownNoRecursion).
                    FirstOrDefault(
                        child => child.TypeGUID == "81dafc7b-0ceb-4d63-9831-7f6fe6c9d16f");

            return inputs == null
                ? null
                : (DataEnginePluginInputs) Utilities.BaseNodeFixType(new DataEnginePluginInputs((SectionType) inputs));
        }

        public DataEnginePluginOutputs GetOutputChannelsSection()
        {
            // Same direct-child, first-match search, keyed on the Outputs type GUID.
            BaseNodeType outputs =
                myNode.GetNodeChildren(false, TraversalMode.DepthFirstTopDownNoRecursion).
                    FirstOrDefault(
                        child => child.TypeGUID == "fa584d25-76b4-4a90-ae68-d32ddb09cce1");

            return outputs == null
                ? null
                : (DataEnginePluginOutputs) Utilities.BaseNodeFixType(
                    new DataEnginePluginOutputs((SectionType) outputs));
        }

        private Channel AddChannel(string name, BaseNode channelsSection, uint bitFields)
        {
            // Every new channel node gets the same fixed type GUID, and its flags are set in the
            // initializer before the node is attached.
            Channel newChannel = new Channel(new ChannelType(name, "486f4f0d-bdb5-4755-84fd-15afda992f41"))
            {
                _BitFields = bitFields
            };
            // Attaching the channel's node under the section's node puts it into the tree, and the
            // returned wrapper refers to that same node.
            channelsSection.myNode.AttachedChildNode(newChannel.myNode);
            return newChannel;
        }
    }
}
