using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Contains useful wrappers and iterator functions for System Definition API objects.
    /// </summary>
    public static class SystemDefinitionExtensions
    {
        /// <summary>
        /// Retrieves parent node of node
        /// </summary>
        /// <param name="baseNode">Current node</param>
        /// <returns>Parent node of baseNode</returns>
        public static BaseNode GetParent(this BaseNode baseNode)
        {
            BaseNode parent;
            // The call passes an out argument, so it binds to a two-argument GetParent and not to
            // this extension.
            baseNode.GetParent(out parent);
            return parent;
        }
        
        /// <summary>
        /// Retrieves the first ancestor of the given base class that has type T.
        /// Works on any user-created folders and containers; the Root node does not have a base class of BaseNode,
        /// so that will not work.
        /// </summary>
        /// <typeparam name="T">
        /// A subclass of BaseNode (or BaseNode itself). If any ancestors have this type,
        /// this method will return it.
        /// </typeparam>
        /// <param name="baseNode">The child object (such as a project item) whose ancestors you will search through.</param>
        /// <returns>The first ancestor whose type is T, or null if there isn't one.</returns>
        public static T GetFirstAncestorOfType<T>(this BaseNode baseNode) where T : BaseNode
        {
            // The search starts at the parent, so baseNode itself is never returned even if it is
            // a T.
            while (baseNode != null)
            {
                baseNode = baseNode.GetParent();
                // Past the root the parent is null, as yields null, and the loop ends returning
                // null.
                T result = baseNode as T;
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Determines if this object is the parent or grandparent of a node.
        /// </summary>
        /// <param name="baseNode">
        /// The potential parent node (or <c>null</c>)
        /// </param>
        /// <param name="potentialChild">The potential child node (or <c>null</c>)</param>
        /// <returns>
        /// <c>True</c> if this node is a parent of <paramref name="potentialChild"/>.
        /// <c>False</c> if both parameters are <c>null</c>, if this object is <c>null</c>, or if the this
        /// object is not in the ancestor tree of <paramref name="potentialChild"/>.
        /// </returns>
        public static bool IsSelfOrAncestorOf(this BaseNode baseNode, BaseNode potentialChild)
        {
            // A null baseNode returns false. A null potentialChild is passed on as null and also
            // gives false.
            return !(baseNode is null) && IsSelfOrAncestorOf(baseNode.BaseNodeType, potentialChild?.BaseNodeType);
        }

        /// <summary>
        /// Finds the <c>BaseNode</c> representations of all descendant channels of this folder regardless
        /// of whether or not there are sub folders or containers involved.
        /// Corresponds to the System.Linq.SelectMany pattern.
        /// </summary>
        /// <param name="baseNode">The node whose descendant channels to find</param>
        /// <returns>The <see cref="IEnumerable{T}"/> of all channels of type <c>T</c> that are children
        /// or descendants of the given folder.
        /// If <paramref name="baseNode"/> is <c>null</c>, returns empty <c>IEnumerable</c>.
        /// </returns>
        public static IEnumerable<BaseNode> GetDescendantChannels(this BaseNode baseNode)
        {
            return GetDescendantChannels(baseNode, inclusionFilter: null);
        }

        private static bool BaseNodeTypeToChannelInclusionFilter(BaseNodeType baseNodeType, Predicate<IChannel> inclusionFilter)
        {
            // Nodes that do not wrap to an IChannel are always excluded.
            if (Utilities.CreateBaseNodeFromSystemStorageNode(baseNodeType) is IChannel channel)
            {
                return inclusionFilter?.Invoke(channel) ?? false;
            }
            return false;
        }

        /// <summary>
        /// Determines the parent of the given node.
        /// </summary>
        /// <param name="baseNodeType">
        /// The node whose parent we want to find.
        /// </param>
        /// <returns>
        /// The parent node.
        /// </returns>
        public static BaseNodeType GetParent(this BaseNodeType baseNodeType)
        {
            BaseNodeType parent;
            // The out argument binds this call to a two-argument GetParent, not to this extension.
            baseNodeType.GetParent(out parent);
            return parent;
        }


        /// <summary>
        /// Finds the <c>BaseNode</c> representations of all descendant channels of this folder regardless
        /// of whether or not there are sub folders or containers involved.
        /// Corresponds to the System.Linq.SelectMany pattern.
        /// </summary>
        /// <param name="baseNodes">Source nodes</param>
        /// <param name="inclusionFilter">Predicate that determines if a given channel should be returned from the descendant iterator or not.
        /// If <c>null</c>, assumes all findable channels should be returned (similar to a mask of 0xFFFFFFFF).</param>
        /// <returns>The <see cref="IEnumerable{T}"/> of all channels of type <c>T</c> that are descendants of the given nodes.</returns>
        public static IEnumerable<BaseNode> GetDescendantChannels(this IEnumerable<BaseNode> baseNodes, Predicate<IChannel> inclusionFilter)
        {
            // A null baseNodes throws ArgumentNullException from SelectMany at the call. Null
            // elements yield nothing, and traversal waits for enumeration.
            return baseNodes.SelectMany(b => b.GetDescendantChannels(inclusionFilter));
        }

        /// <summary>
        /// Determines if a node is the same type as or is an ancestor of another node.
        /// </summary>
        /// <param name="baseNodeType">
        /// The node that may be an ancestor of <c>potentialChild</c>.
        /// </param>
        /// <param name="potentialChild">
        /// The child node.
        /// </param>
        /// <returns>
        /// <c>true</c> if <c>baseNodeType</c> is the same node as <c>potentialChild</c> or <c>baseNodeType</c> is an ancestor of <c>potentialChild</c>.
        /// </returns>
        public static bool IsSelfOrAncestorOf(this BaseNodeType baseNodeType, BaseNodeType potentialChild)
        {
            for (BaseNodeType current = potentialChild; current != null; current = current.GetParent())
            {
                // The walk goes up from potentialChild to the root, comparing each step with ==,
                // so a node counts as its own ancestor.
                if (current == baseNodeType)
                {
                    return true;
                }
            }
            // Also reached at once when potentialChild is null.
            return false;
        }

        /// <summary>
        /// Finds the <c>BaseNode</c> representations of all descendant channels of this folder regardless
        /// of whether or not there are sub folders or containers involved.
        /// Corresponds to the System.Linq.SelectMany pattern.
        /// </summary>
        /// <param name="baseNode">The node whose descendant channels to find</param>
        /// <param name="inclusionFilter">Predicate that determines if a given channel should be returned from the descendant iterator or not.
        /// If <c>null</c>, assumes all findable channels should be returned (similar to a mask of 0xFFFFFFFF).</param>
        /// <returns>The <see cref="IEnumerable{T}"/> of all channels of type <c>T</c> that are children
        /// or descendants of the given folder.
        /// If <paramref name="baseNode"/> is <c>null</c>, returns empty <c>IEnumerable</c>.
        /// </returns>
        public static IEnumerable<BaseNode> GetDescendantChannels(this BaseNode baseNode, Predicate<IChannel> inclusionFilter)
        {
            return GetDescendantChannels(baseNode, inclusionFilter, null);
        }

        /// <summary>
        /// Finds the <c>BaseNode</c> representations of all descendant channels of this folder regardless
        /// of whether or not there are sub folders or containers involved.
        /// Corresponds to the System.Linq.SelectMany pattern.
        /// </summary>
        /// <param name="baseNode">The node whose descendant channels to find</param>
        /// <param name="inclusionFilter">Predicate that determines if a given channel should be returned from the descendant iterator or not.
        /// If <c>null</c>, assumes all findable channels should be returned (similar to a mask of 0xFFFFFFFF).</param>
        /// <param name="recursePredicate">Predicate that determines if a given child node gets its children recursed.
        /// A return value of true indicates that the children of the passed in <see cref="BaseNode"/> will be recursed through. A value of false
        /// prevents the children of the node from being included/explored in the descendant query. Additionally, the node will not be returned by a descendant query even if the filter would normally pass the condition. If <c>null</c>, any encountered nodes will have their children considered for recursion.
        /// </param>
        /// <returns>The <see cref="IEnumerable{T}"/> of all channels of type <c>T</c> that are children
        /// or descendants of the given folder.
        /// If <paramref name="baseNode"/> is <c>null</c>, returns empty <c>IEnumerable</c>.
        /// </returns>
        public static IEnumerable<BaseNode> GetDescendantChannels(this BaseNode baseNode, Predicate<IChannel> inclusionFilter, Predicate<BaseNode> recursePredicate)
        {
            // Checked eagerly, unlike the BaseNodeType overload, whose iterator checks only when
            // enumerated.
            if (baseNode == null)
                return Enumerable.Empty<BaseNode>();

            // Null predicates stay null so the lower level applies its defaults: include every
            // channel and recurse into every node.
            Predicate<BaseNodeType> baseNodeInclusionFilter = inclusionFilter == null ? (Predicate<BaseNodeType>)null : b => BaseNodeTypeToChannelInclusionFilter(b, inclusionFilter);
            Predicate<BaseNodeType> baseNodeRecursePredicate = recursePredicate == null ? (Predicate<BaseNodeType>)null : b => BaseNodeTypeToBaseNodeRecursionPredicate(b, recursePredicate);

            // Each BaseNodeType result is wrapped back into a BaseNode as the sequence is
            // enumerated.
            return GetDescendantChannels(baseNode.BaseNodeType, baseNodeInclusionFilter, baseNodeRecursePredicate).Select(Utilities.CreateBaseNodeFromSystemStorageNode);
        }

        private static bool BaseNodeTypeToBaseNodeRecursionPredicate(BaseNodeType baseNodeType, Predicate<BaseNode> recursePredicate)
        {
            // recursePredicate is never null here, because this wrapper is built only when one is
            // supplied.
            return recursePredicate(Utilities.CreateBaseNodeFromSystemStorageNode(baseNodeType));
        }

        /// <summary>
        /// GetDescendantChannels extension method for objects in the type system storage API.
        /// </summary>
        /// <param name="baseNodeType">The node that may have descendant channels</param>
        /// <param name="inclusionFilter">A predicate that determines whether a given channel node should be
        /// included in the resulting iterator or not.</param>
        /// <returns>An <see cref="IEnumerable{T}"/> that contains all descendant channels that pass the inclusion filter.</returns>
        public static IEnumerable<BaseNodeType> GetDescendantChannels(this BaseNodeType baseNodeType, Predicate<BaseNodeType> inclusionFilter)
        {
            return GetDescendantChannels(baseNodeType, inclusionFilter, null);
        }


        /// <summary>
        /// GetDescendantChannels extension method for objects in the type system storage API.
        /// </summary>
        /// <param name="baseNodeType">The node that may have descendant channels</param>
        /// <param name="inclusionFilter">A predicate that determines whether a given channel node should be
        /// included in the iterator or not.</param>
        /// <param name="recursePredicate">Predicate that determines if a given child node gets its children recursed.
        /// A return value of true indicates that the children of the passed in <see cref="BaseNode"/> will be recursed through.A value of false
        /// prevents the children of the node from being included/explored in the descendant query. If <c>null</c>, any encountered nodes will have their children considered for recursion.
        /// </param>
        /// <returns>An <see cref="IEnumerable{T}"/> that contains all descendant channels that pass the inclusion filter.</returns>
        public static IEnumerable<BaseNodeType> GetDescendantChannels(this BaseNodeType baseNodeType, Predicate<BaseNodeType> inclusionFilter, Predicate<BaseNodeType> recursePredicate)
        {
            // This is an iterator, so the null check and the traversal run only when the result is
            // enumerated, and again on every enumeration.
            if (baseNodeType == null)
                yield break;
            // Breadth-first, so nodes come out level by level and the starting node itself is
            // tested first.
            Queue<BaseNodeType> nodes = new Queue<BaseNodeType>();
            nodes.Enqueue(baseNodeType);
            while (nodes.Any())
            {
                BaseNodeType node = nodes.Dequeue();
                ChannelType resolvedNodeChannel = SystemStorage.Utilities.NodeLookup.ResolveToAChannel(node);
                // A node is yielded only if it resolves to a readable channel and that resolved
                // channel is not marked deprecated.
                if (resolvedNodeChannel != null && resolvedNodeChannel.IsReadable && !IsDeprecated(resolvedNodeChannel))
                {
                    // Without a filter, every qualifying channel is yielded.
                    if (inclusionFilter?.Invoke(node) ?? true)
                    {
                        yield return node;
                    }
                }

                // The inclusion test runs before this check, so a node whose children are skipped
                // can still be yielded itself.
                if (recursePredicate?.Invoke(node) ?? true)
                {
                    // Children are fetched one level at a time. Depth comes from the queue, not
                    // from a deep child query.
                    foreach (var p in node.GetNodeChildren(false))
                    {
                        nodes.Enqueue(p);
                    }
                }
            }
        }

        /// <summary>
        /// Checks for depreciation of a node of type <c>BaseNode</c>.
        /// </summary>
        /// <param name="node">A <c>BaseNode</c> that may be depreciated.</param>
        /// <returns><c>True</c> if node is depreciated, <c>False</c> if it is not.</returns>
        public static bool IsDeprecated(this BaseNode node)
        {
            // A null node is passed through and throws ArgumentNullException in the overload
            // below.
            return IsDeprecated(node?.BaseNodeType);
        }


        /// <summary>
        /// Checks for depreciation of a node.
        /// </summary>
        /// <param name="baseNodeType">A <c>BaseNodeType</c> that may be depreciated.</param>
        /// <returns><c>True</c> if node is depreciated, <c>False</c> if it is not.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="baseNodeType"/> is <see langword="null"/>.</exception>
        public static bool IsDeprecated(this BaseNodeType baseNodeType)
        {
            if (baseNodeType == null)
            {
                throw new ArgumentNullException(nameof(baseNodeType));
            }
            // Requires an exact, case-sensitive match on the whole description. "deprecated" or
            // any extra text does not count.
            return baseNodeType.Description == "Deprecated";
        }
    }
}
