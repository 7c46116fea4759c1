/*
 * Defines the channel that counts late ring reads. A new one is built only by name, gets a type
 * identifier that GetRingReadLateCount filters on, and is marked readable.
 */
using System;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Ring Read Late Count. Part of Reflective Memory Information Channels
    /// </summary>
    public class ReflectiveMemoryRingReadLateCount : Channel
    {
        internal ReflectiveMemoryRingReadLateCount(BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }

        internal ReflectiveMemoryRingReadLateCount(ChannelType node)
        {
            myNode = node;
        }

        internal ReflectiveMemoryRingReadLateCount()
        {
            myNode = null;
        }

        internal ReflectiveMemoryRingReadLateCount(string Name)
        {

            // This identifier must match the filter in GetRingReadLateCount, or the getter cannot
            // find the channel.
            myNode = new ChannelType(Name, "d565465e-eb34-4b12-a12a-9de1c28c2346");

            Initialize();
        }

        ~ReflectiveMemoryRingReadLateCount()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            // This runs after base.Initialize, so any value the base set here is replaced by
            // K_READABLE.
            _BitFields = K_READABLE;
        }

    }
}
