/*
 * Models the section that holds a reflective memory network's two status channels, one counting
 * late node writes and one counting late ring reads. Building it by name creates the section node,
 * runs Initialize, then adds one channel of each kind as direct children. Each getter scans only
 * the direct children, returns the first node whose type identifier matches its filter, and
 * returns null if none does. The add methods wrap a single channel in a one-element array for
 * AddMultipleChannelType and return its result.
 */
using System;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Information Channels for Reflective Memory
    /// </summary>
    public class ReflectiveMemoryInformationChannels : Section
    {
        /// <summary>
        /// The explicit cast throws InvalidCastException if the node is not a SectionType.
        /// </summary>
        internal ReflectiveMemoryInformationChannels(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal ReflectiveMemoryInformationChannels(SectionType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Leaves myNode null, so it must be assigned before any getter or add method runs, since
        /// they all read myNode.
        /// </summary>
        internal ReflectiveMemoryInformationChannels()
        {
            myNode = null;
        }

        internal ReflectiveMemoryInformationChannels(string Name)
        {

            myNode = new SectionType(Name, "e53d28bd-78a0-484b-b4bd-4fa0de6257d4");

            // Initialize runs before the two children are added, so the base setup is applied to
            // the new node first.
            Initialize();
            // The add methods are internal, so code outside this assembly reads these two channels
            // through the getters but does not add them.
            AddWriteLateCount(new ReflectiveMemoryWriteLateCount("Node Write Late Count"));
            AddRingReadLateCount(new ReflectiveMemoryRingReadLateCount("Ring Read Late Count"));
        }

        ~ReflectiveMemoryInformationChannels()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Method to get the Reflective Memory Ring Read Late Count
        /// </summary>
        /// <returns>ReflectiveMemoryRingReadLateCount channel</returns>
        public ReflectiveMemoryRingReadLateCount GetRingReadLateCount()
        {
            // This filter string is the same type identifier that
            // ReflectiveMemoryRingReadLateCount(string Name) gives its node, so the channel added
            // in the constructor matches here.
            string[] filter = new string[] { "d565465e-eb34-4b12-a12a-9de1c28c2346" };
            foreach (BaseNodeType node in this.myNode.GetNodeChildren(false, TraversalMode.ChildrenOnly))
            {
                if (filter.Contains(node.TypeGUID))
                {
                    return (ReflectiveMemoryRingReadLateCount)Utilities.BaseNodeFixType(new ReflectiveMemoryRingReadLateCount((ChannelType)node));
                }
            }
            // Reached when no direct child matches, for example when this object wraps an existing
            // node without that channel.
            return null;
        }

        /// <summary>
        /// Method to get the Reflective Memory Node Write Late Count
        /// </summary>
        /// <returns>ReflectiveMemoryWriteLateCount channel</returns>
        public ReflectiveMemoryWriteLateCount GetWriteLateCount()
        {
            // This filter matches the type identifier used by
            // ReflectiveMemoryWriteLateCount(string Name), so the channel added in the constructor
            // is found.
            string[] filter = new string[] { "f3e15c20-3f58-4397-969b-1b7d9ae58a7f" };
            foreach (BaseNodeType node in this.myNode.GetNodeChildren(false, TraversalMode.ChildrenOnly))
            {
                if (filter.Contains(node.TypeGUID))
                {
                    return (ReflectiveMemoryWriteLateCount)Utilities.BaseNodeFixType(new ReflectiveMemoryWriteLateCount((ChannelType)node));
                }
            }
            return null;
        }

        /// <summary>
        /// Adds a ringReadLateCount channel
        /// </summary>
        /// <param name="ringReadLateCount">Channel</param>
        /// <returns>True if channel added false otherwise</returns>
        internal bool AddRingReadLateCount(ReflectiveMemoryRingReadLateCount ringReadLateCount)
        {
            // A null channel returns false without changing the node. No Error is produced, and
            // without a try block any exception from AddMultipleChannelType reaches the caller.
            if (ringReadLateCount == null)
            {
                return false;
            }
            // AddMultipleChannelType takes an array by ref, so the single channel is wrapped in a
            // one-element array and its result is returned as is.
            ChannelType[] item = new ChannelType[1] { (ChannelType)ringReadLateCount.myNode };
            return ((SectionType)this.myNode).AddMultipleChannelType(ref item);
        }

        /// <summary>
        /// Adds a WriteLateCount channel
        /// </summary>
        /// <param name="writeLateCount">Channel</param>
        /// <returns>True if channel added false otherwise</returns>
        internal bool AddWriteLateCount(ReflectiveMemoryWriteLateCount writeLateCount)
        {
            // Returns false for null, just as AddRingReadLateCount does, and the node stays
            // unchanged.
            if (writeLateCount == null)
            {
                return false;
            }
            ChannelType[] item = new ChannelType[1] { (ChannelType)writeLateCount.myNode };
            return ((SectionType)this.myNode).AddMultipleChannelType(ref item);
        }
    }
}
