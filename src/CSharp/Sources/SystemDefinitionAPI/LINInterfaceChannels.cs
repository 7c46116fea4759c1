#region VeriStandâ–¸Manage using directives

using NationalInstruments.VeriStand.SystemStorage;
using sysdef = NationalInstruments.VeriStand.SystemDefinitionAPI;
using NationalInstruments.VeriStand.XmlReader;

#endregion VeriStandâ–¸Manage using directives

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Section containing Channels specific to LIN Interface Device
    /// </summary>
    public class LINInterfaceChannels : Section
    {
        /// <summary>
        /// The cast throws InvalidCastException if the node is not a SectionType.
        /// </summary>
        internal LINInterfaceChannels(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }
        internal LINInterfaceChannels(SectionType node)
        {
            myNode = node;
        }
        internal LINInterfaceChannels()
        {
            // Creates a new section named "Interface". Each channel below is identified by its own
            // fixed type GUID.
            myNode = new SectionType("Interface", "69c42280-26e7-445f-8d7d-3dd61c59375d");
        }

        /// <summary>
        /// Searches for and gets the Communication State Channel.
        /// </summary>
        /// <returns>The found Communication State Channel or null if not found.</returns>
        public Channel GetCommunicationStateChannel()
        {
            // Searches by type GUID and returns null when no match is found. Each call wraps the
            // found node in a new Channel object.
            var foundNode = myNode.FindNodeMatchGUID("8ae54d06-3889-42f5-b18a-dda9423ef3aa");
            if (foundNode == null)
                return null;
            return new Channel(foundNode);
        }

        /// <summary>
        /// Searches for and gets the Fault Channel.
        /// </summary>
        /// <returns>The found Fault Channel or null if not found.</returns>
        public Channel GetFaultChannel()
        {
            // Same lookup pattern, using the GUID that CreateFaultChannel adds.
            var foundNode = myNode.FindNodeMatchGUID("e7bd2da5-30c0-47c1-bf76-162ccca94ffb");
            if (foundNode == null)
                return null;
            return new Channel(foundNode);
        }

        /// <summary>
        /// Searches for and gets the Fault Code Channel.
        /// </summary>
        /// <returns>The found Fault Code Channel or null if not found.</returns>
        public Channel GetFaultCodeChannel()
        {
            // Same lookup pattern, using the GUID that CreateFaultCodeChannel adds.
            var foundNode = myNode.FindNodeMatchGUID("b4fad60a-81ef-48ca-883b-10ea28af808c");
            if (foundNode == null)
                return null;
            return new Channel(foundNode);
        }

        /// <summary>
        /// Searches for and gets the Last Error Channel.
        /// </summary>
        /// <returns>The found Last Error Channel or null if not found.</returns>
        public Channel GetLastErrorChannel()
        {
            // Same lookup pattern, using the GUID that CreateLastErrorChannel adds.
            var foundNode = myNode.FindNodeMatchGUID("bd81e922-e8bf-4c8c-a294-21db2cd90414");
            if (foundNode == null)
                return null;
            return new Channel(foundNode);
        }

        /// <summary>
        /// Searches for and gets the Last Error Expected Channel.
        /// </summary>
        /// <returns>The found Last Error Expected Channel or null if not found.</returns>
        public Channel GetLastErrorExpectedChannel()
        {
            // Same lookup pattern, using the GUID that CreateLastErrorExpectedChannel adds.
            var foundNode = myNode.FindNodeMatchGUID("269e2fe4-b9d4-4ef4-beae-4ada4681fe6f");
            if (foundNode == null)
                return null;
            return new Channel(foundNode);
        }

        /// <summary>
        /// Searches for and gets the Last Error Identifier Channel.
        /// </summary>
        /// <returns>The found Last Error Identifier Channel or null if not found.</returns>
        public Channel GetLastErrorIdentifierChannel()
        {
            // Same lookup pattern, using the GUID that CreateLastErrorIdentifierChannel adds.
            var foundNode = myNode.FindNodeMatchGUID("cdfa49ec-56ec-4c8a-bccb-25529d40dede");
            if (foundNode == null)
                return null;
            return new Channel(foundNode);
        }

        /// <summary>
        /// Searches for and gets the Last Error Received Channel.
        /// </summary>
        /// <returns>The found Last Error Received Channel or null if not found.</returns>
        public Channel GetLastErrorReceivedChannel()
        {
            // Same lookup pattern, using the GUID that CreateLastErrorReceivedChannel adds.
            var foundNode = myNode.FindNodeMatchGUID("8bed7346-b5c4-43f5-bb6e-3cb3fb677282");
            if (foundNode == null)
                return null;
            return new Channel(foundNode);
        }

        /// <summary>
        /// Searches for and gets the Last Error Timestamp Channel.
        /// </summary>
        /// <returns>The found Last Error Timestamp Channel or null if not found.</returns>
        public Channel GetLastErrorTimestampChannel()
        {
            // Same lookup pattern, using the GUID that CreateLastErrorTimestampChannel adds.
            var foundNode = myNode.FindNodeMatchGUID("4758c993-5ec4-418c-af79-3c1c2702c88c");
            if (foundNode == null)
                return null;
            return new Channel(foundNode);
        }

        /// <summary>
        /// Searches for and gets the Sleep Channel.
        /// </summary>
        /// <returns>The found Sleep Channel or null if not found.</returns>
        public Channel GetSleepChannel()
        {
            // Same lookup pattern, using the GUID that CreateSleepChannel adds.
            var foundNode = myNode.FindNodeMatchGUID("1025eb9f-774b-453a-841d-22eb3e5f55b9");
            if (foundNode == null)
                return null;
            return new Channel(foundNode);
        }

        /// <summary>
        /// Searches for and gets the Transceiver Ready Channel.
        /// </summary>
        /// <returns>The found Transceiver Ready Channel or null if not found.</returns>
        public Channel GetTransceiverReadyChannel()
        {
            // Same lookup pattern. CreateTransceiverStateChannel adds a channel with this GUID.
            var foundNode = myNode.FindNodeMatchGUID("ffa8e83f-4953-4e4c-ad4a-bfd2581c28d4");
            if (foundNode == null)
                return null;
            return new Channel(foundNode);
        }

        /// <summary>
        /// Creates a new unique Communication State Channel.
        /// </summary>
        /// <param name="error">Flag indicating if the channel could not be added.</param>
        /// <returns>The created channel or null if unable to create a new unique one.</returns>
        public Channel CreateCommunicationStateChannel(out Error error)
        {
            // The channel is readable only, and its default name comes from the type GUID.
            var channel = sysdef.ChannelSupport.ChannelUtilities.CreateChannelWithDefaultName("8ae54d06-3889-42f5-b18a-dda9423ef3aa", sysdef.Channel.K_READABLE);
            // The add fails when this section already holds a channel with the same GUID. The
            // method then returns null, and error tells the caller why.
            if (sysdef.ChannelSupport.ChannelUtilities.AddChannelIfGuidIsUnique(this, channel, out error))
            {
                // The value table is only applied after a successful add. The labels are given in
                // this order.
                sysdef.ChannelSupport.ChannelUtilities.SetValueTable(channel, new string[] { "Idle", "Active", "Inactive" });
                return channel;
            }
            return null;
        }

        /// <summary>
        /// Creates a new unique Fault Channel.
        /// </summary>
        /// <param name="error">Flag indicating if the channel could not be added.</param>
        /// <returns>The created channel or null if unable to create a new unique one.</returns>
        public Channel CreateFaultChannel(out Error error)
        {
            // Same create-if-unique pattern as CreateCommunicationStateChannel, but with no value
            // table.
            var channel = sysdef.ChannelSupport.ChannelUtilities.CreateChannelWithDefaultName("e7bd2da5-30c0-47c1-bf76-162ccca94ffb", sysdef.Channel.K_READABLE);
            if (sysdef.ChannelSupport.ChannelUtilities.AddChannelIfGuidIsUnique(this, channel, out error))
            {
                return channel;
            }
            return null;
        }

        /// <summary>
        /// Creates a new unique Fault Code Channel.
        /// </summary>
        /// <param name="error">Flag indicating if the channel could not be added.</param>
        /// <returns>The created channel or null if unable to create a new unique one.</returns>
        public Channel CreateFaultCodeChannel(out Error error)
        {
            // Same create-if-unique pattern, so a second call returns null while the first channel
            // exists.
            var channel = sysdef.ChannelSupport.ChannelUtilities.CreateChannelWithDefaultName("b4fad60a-81ef-48ca-883b-10ea28af808c", sysdef.Channel.K_READABLE);
            if (sysdef.ChannelSupport.ChannelUtilities.AddChannelIfGuidIsUnique(this, channel, out error))
            {
                return channel;
            }
            return null;
        }

        /// <summary>
        /// Creates a new unique Last Error Channel.
        /// </summary>
        /// <param name="error">Flag indicating if the channel could not be added.</param>
        /// <returns>The created channel or null if unable to create a new unique one.</returns>
        public Channel CreateLastErrorChannel(out Error error)
        {
            // Same create-if-unique pattern. GetLastErrorChannel finds the channel added here.
            var channel = sysdef.ChannelSupport.ChannelUtilities.CreateChannelWithDefaultName("bd81e922-e8bf-4c8c-a294-21db2cd90414", sysdef.Channel.K_READABLE);
            if (sysdef.ChannelSupport.ChannelUtilities.AddChannelIfGuidIsUnique(this, channel, out error))
            {
                return channel;
            }
            return null;
        }

        /// <summary>
        /// Creates a new unique Last Error Expected Channel.
        /// </summary>
        /// <param name="error">Flag indicating if the channel could not be added.</param>
        /// <returns>The created channel or null if unable to create a new unique one.</returns>
        public Channel CreateLastErrorExpectedChannel(out Error error)
        {
            // Same create-if-unique pattern. GetLastErrorExpectedChannel finds the channel added
            // here.
            var channel = sysdef.ChannelSupport.ChannelUtilities.CreateChannelWithDefaultName("269e2fe4-b9d4-4ef4-beae-4ada4681fe6f", sysdef.Channel.K_READABLE);
            if (sysdef.ChannelSupport.ChannelUtilities.AddChannelIfGuidIsUnique(this, channel, out error))
            {
                return channel;
            }
            return null;
        }

        /// <summary>
        /// Creates a new unique Last Error Identifier Channel.
        /// </summary>
        /// <param name="error">Flag indicating if the channel could not be added.</param>
        /// <returns>The created channel or null if unable to create a new unique one.</returns>
        public Channel CreateLastErrorIdentifierChannel(out Error error)
        {
            // Same create-if-unique pattern. GetLastErrorIdentifierChannel finds the channel added
            // here.
            var channel = sysdef.ChannelSupport.ChannelUtilities.CreateChannelWithDefaultName("cdfa49ec-56ec-4c8a-bccb-25529d40dede", sysdef.Channel.K_READABLE);
            if (sysdef.ChannelSupport.ChannelUtilities.AddChannelIfGuidIsUnique(this, channel, out error))
            {
                return channel;
            }
            return null;
        }

        /// <summary>
        /// Creates a new unique Last Error Received Channel.
        /// </summary>
        /// <param name="error">Flag indicating if the channel could not be added.</param>
        /// <returns>The created channel or null if unable to create a new unique one.</returns>
        public Channel CreateLastErrorReceivedChannel(out Error error)
        {
            // Same create-if-unique pattern. GetLastErrorReceivedChannel finds the channel added
            // here.
            var channel = sysdef.ChannelSupport.ChannelUtilities.CreateChannelWithDefaultName("8bed7346-b5c4-43f5-bb6e-3cb3fb677282", sysdef.Channel.K_READABLE);
            if (sysdef.ChannelSupport.ChannelUtilities.AddChannelIfGuidIsUnique(this, channel, out error))
            {
                return channel;
            }
            return null;
        }

        /// <summary>
        /// Creates a new unique Last Error Timestamp Channel.
        /// </summary>
        /// <param name="error">Flag indicating if the channel could not be added.</param>
        /// <returns>The created channel or null if unable to create a new unique one.</returns>
        public Channel CreateLastErrorTimestampChannel(out Error error)
        {
            // Same create-if-unique pattern. GetLastErrorTimestampChannel finds the channel added
            // here.
            var channel = sysdef.ChannelSupport.ChannelUtilities.CreateChannelWithDefaultName("4758c993-5ec4-418c-af79-3c1c2702c88c", sysdef.Channel.K_READABLE);
            if (sysdef.ChannelSupport.ChannelUtilities.AddChannelIfGuidIsUnique(this, channel, out error))
            {
                return channel;
            }
            return null;
        }

        /// <summary>
        /// Creates a new unique Sleep Channel.
        /// </summary>
        /// <param name="error">Flag indicating if the channel could not be added.</param>
        /// <returns>The created channel or null if unable to create a new unique one.</returns>
        public Channel CreateSleepChannel(out Error error)
        {
            // Same create-if-unique pattern. GetSleepChannel finds the channel added here.
            var channel = sysdef.ChannelSupport.ChannelUtilities.CreateChannelWithDefaultName("1025eb9f-774b-453a-841d-22eb3e5f55b9", sysdef.Channel.K_READABLE);
            if (sysdef.ChannelSupport.ChannelUtilities.AddChannelIfGuidIsUnique(this, channel, out error))
            {
                return channel;
            }
            return null;
        }

        /// <summary>
        /// Creates a new unique Transceiver State Channel.
        /// </summary>
        /// <param name="error">Flag indicating if the channel could not be added.</param>
        /// <returns>The created channel or null if unable to create a new unique one.</returns>
        public Channel CreateTransceiverStateChannel(out Error error)
        {
            // Uses the same type GUID that GetTransceiverReadyChannel searches for, so that getter
            // returns the channel created here.
            var channel = sysdef.ChannelSupport.ChannelUtilities.CreateChannelWithDefaultName("ffa8e83f-4953-4e4c-ad4a-bfd2581c28d4", sysdef.Channel.K_READABLE);
            if (sysdef.ChannelSupport.ChannelUtilities.AddChannelIfGuidIsUnique(this, channel, out error))
            {
                return channel;
            }
            return null;
        }
    }
}
