/*
 * Defines the channel that counts late node writes. The name constructor uses the type identifier
 * that GetWriteLateCount filters on, and Initialize marks the channel readable.
 */
using System;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Write Late Count. Part of Reflective Memory Information Channels
    /// </summary>
    public class ReflectiveMemoryWriteLateCount : Channel
    {
        internal ReflectiveMemoryWriteLateCount(BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }

        internal ReflectiveMemoryWriteLateCount(ChannelType node)
        {
            myNode = node;
        }

        internal ReflectiveMemoryWriteLateCount()
        {
            myNode = null;
        }

        internal ReflectiveMemoryWriteLateCount(string Name)
        {

            // If this string changes, GetWriteLateCount no longer finds the channel.
            myNode = new ChannelType(Name, "f3e15c20-3f58-4397-969b-1b7d9ae58a7f");

            Initialize();
        }

        ~ReflectiveMemoryWriteLateCount()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            // Assigned after base.Initialize, so K_READABLE replaces any bit fields the base set.
            _BitFields = K_READABLE;
        }

    }
}
