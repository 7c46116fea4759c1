// Stand-in for NI VeriStand's NationalInstruments.VeriStand.SystemStorage assembly (not available here);
// written from its callers in src/. Walking a tree with filters; lookups across the tree.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    public interface ITraverseNodeFilter
    {
        bool Matches(BaseNodeType node);
    }

    /// <summary>Walks the descendants of a node, each before its children, that pass the filter.</summary>
    public class TraverseNodes : IDisposable
    {
        private readonly IEnumerator<BaseNodeType> nodes;

        public TraverseNodes(TraversalMode mode, BaseNodeType root, ITraverseNodeFilter filter)
        {
            nodes = root.GetNodeChildren(true, mode).Where(n => filter == null || filter.Matches(n)).GetEnumerator();
        }

        public bool Next() { return nodes.MoveNext(); }

        public BaseNodeType Current() { return nodes.Current; }

        public void Dispose() { nodes.Dispose(); }
    }

    public class TravNdMatchNodeTypeFilter : ITraverseNodeFilter
    {
        private readonly NodeType nodeType;

        public TravNdMatchNodeTypeFilter(NodeType nodeType) { this.nodeType = nodeType; }

        public bool Matches(BaseNodeType node) { return node.GetNodeType() == nodeType; }
    }

    public class TravNdMatchChannelFilter : ITraverseNodeFilter
    {
        public enum ChannelFilterType
        {
            /// <summary>Channels that can take a data source.</summary>
            Mapping,
        }

        public TravNdMatchChannelFilter(ChannelFilterType type) { }

        public bool Matches(BaseNodeType node) { return node is ChannelType; }
    }

    /// <summary>Aliases whose referenced node passes the inner filter.</summary>
    public class TravNdAliasDependentFilter : ITraverseNodeFilter
    {
        private readonly ITraverseNodeFilter inner;

        public TravNdAliasDependentFilter(ITraverseNodeFilter inner) { this.inner = inner; }

        public bool Matches(BaseNodeType node)
        {
            var alias = node as AliasType;
            BaseNodeType referenced = alias == null ? null : alias.ResolveAliasReference;
            return referenced != null && inner.Matches(referenced);
        }
    }

    public class TravNdCompoundFilter : ITraverseNodeFilter
    {
        public enum CompoundEvaluation
        {
            AND,
            OR,
        }

        private readonly ITraverseNodeFilter[] filters;
        private readonly CompoundEvaluation evaluation;

        public TravNdCompoundFilter(ITraverseNodeFilter[] filters, CompoundEvaluation evaluation)
        {
            this.filters = filters;
            this.evaluation = evaluation;
        }

        public bool Matches(BaseNodeType node)
        {
            return evaluation == CompoundEvaluation.OR ? filters.Any(f => f.Matches(node)) : filters.All(f => f.Matches(node));
        }
    }
}

namespace NationalInstruments.VeriStand.SystemStorage.Utilities
{
    public static class NodeLookup
    {
        private const string TargetGuid = "775504BB-1485-13A6-56755DBF2C326980";

        /// <summary>True when both nodes stand under the same target.</summary>
        public static bool IsNodeUnderSameTarget(BaseNodeType a, BaseNodeType b)
        {
            BaseNodeType targetA, targetB;
            return a != null && b != null && a.FindGUIDUp(TargetGuid, out targetA) && b.FindGUIDUp(TargetGuid, out targetB)
                && ReferenceEquals(targetA, targetB);
        }

        /// <summary>The channel itself, or the channel an alias leads to; else null.</summary>
        public static ChannelType ResolveToAChannel(BaseNodeType node)
        {
            var alias = node as AliasType;
            return (alias == null ? node : alias.ResolveAliasReference) as ChannelType;
        }
    }

    public static class ModelUtilities
    {
        /// <summary>Puts the model's new name into the parameter expressions below it that start with the model's name
        /// ("Model/parameter", "Model/group/parameter"); one-part (target-scoped) expressions stay.</summary>
        public static void UpdateParameterExpressions(string newModelName, BaseNodeType modelNode)
        {
            foreach (BaseNodeType node in modelNode.GetNodeChildren(true))
            {
                string expression;
                string[] parts = node.GetStringProperty("Expression", out expression)
                    ? StringArrayToNodePathUtils.NodePathToStringArray(expression) : new string[0];
                if (parts.Length >= 2)
                {
                    parts[0] = newModelName;
                    node.SetStringProperty("Expression", StringArrayToNodePathUtils.PathArrayToString(parts));
                }
            }
        }
    }
}
