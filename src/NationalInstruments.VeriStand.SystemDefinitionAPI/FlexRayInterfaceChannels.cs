using NationalInstruments.VeriStand.ClientAPI;
using NationalInstruments.VeriStand.SystemDefinitionAPI.ChannelSupport;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents the FlexRay interface section of the System Definition file, which contains the interface
    /// channels used to retrieve information about the FlexRay cluster.
    /// </summary>
    public class FlexRayInterfaceChannels : Section
    {
        internal FlexRayInterfaceChannels(BaseNodeType node)
        {
            // The cast throws if node is not a SectionType.
            myNode = (SectionType)node;
        }

        internal FlexRayInterfaceChannels(SectionType node)
        {
            myNode = node;
        }

        internal FlexRayInterfaceChannels()
        {
            // A new section always starts with the name "Interface" and this fixed type GUID.
            myNode = new SectionType("Interface", "b9950747-1646-48b3-bb81-bc4eba7268c7");
        }

        /// <summary>
        /// Gets the POC state channel of the interface channels section.
        /// </summary>
        /// <returns>Returns the POC state channel of the interface channels.</returns>
        public Channel GetPOCStateChannel()
        {
            // The child is found by its type GUID, so this string must match the one
            // CreatePOCStateChannel uses. Returns null when that channel has not been created, and
            // every Get method below behaves the same way.
            BaseNodeType childNode = myNode.FindNodeMatchGUID("cb3186e0-f1cb-4d9e-8bcf-ee60b36fc589");
            if (childNode == null) return null;
            return new Channel(childNode);
        }

        /// <summary>
        /// Gets the 'clock correction failed' channel of the interface channels section.
        /// </summary>
        /// <returns>Returns the 'clock correction failed' channel of the interface channels.</returns>
        public Channel GetClockCorrectionFailedChannel()
        {
            BaseNodeType childNode = myNode.FindNodeMatchGUID("7fab7c04-4fe9-46f1-b846-11e6de57cc04");
            if (childNode == null) return null;
            return new Channel(childNode);
        }

        /// <summary>
        /// Gets the 'passive to active count' channel of the interface channels section.
        /// </summary>
        /// <returns>Returns the 'passive to active count' channel of the interface channels.</returns>
        public Channel GetPassiveToActiveCountChannel()
        {
            BaseNodeType childNode = myNode.FindNodeMatchGUID("8ff0ea65-e963-409a-9fcb-fc430fb6a082");
            if (childNode == null) return null;
            return new Channel(childNode);
        }

        /// <summary>
        /// Gets the channel A sleep channel of the interface channels section.
        /// </summary>
        /// <returns>Returns the 'channel A sleep' channel of the interface channels.</returns>
        public Channel GetChannelASleepChannel()
        {
            BaseNodeType childNode = myNode.FindNodeMatchGUID("9906d90f-4bad-4f15-9be9-0e958ece21ac");
            if (childNode == null) return null;
            return new Channel(childNode);
        }

        /// <summary>
        /// Gets the channel B sleep channel of the interface channels section.
        /// </summary>
        /// <returns>Returns the 'channel B sleep' channel of the interface channels.</returns>
        public Channel GetChannelBSleepChannel()
        {
            BaseNodeType childNode = myNode.FindNodeMatchGUID("e021c45f-2e69-437b-8f65-f3fc7d9c8854");
            if (childNode == null) return null;
            return new Channel(childNode);
        }

        /// <summary>
        /// Gets the fault channel of the interface channels section.
        /// </summary>
        /// <returns>Returns the fault channel of the interface channels.</returns>
        public Channel GetFaultChannel()
        {
            BaseNodeType childNode = myNode.FindNodeMatchGUID("8c312ebb-1711-43ec-bd19-66a3dbd65a42");
            if (childNode == null) return null;
            return new Channel(childNode);
        }

        /// <summary>
        /// Gets the fault code channel of the interface channels section.
        /// </summary>
        /// <returns>Returns the fault code channel of the interface channels.</returns>
        public Channel GetFaultCodeChannel()
        {
            BaseNodeType childNode = myNode.FindNodeMatchGUID("ada856ac-9399-4ecc-937b-fb0778cc824c");
            if (childNode == null) return null;
            return new Channel(childNode);
        }

        /// <summary>
        /// Creates a 'POC state' channel and adds it to the FlexRay interface channels section.
        /// </summary>
        /// <param name="error">Out parameter that returns any error information that occurred during creation of the channel.</param>
        /// <returns>Returns the newly added 'POC state' channel, or null if the channel was not able to be created (i.e. another channel type exists in the interface channels section). </returns>
        public Channel CreatePOCStateChannel(out Error error)
        {
            // Every channel this section creates is readable only (Channel.K_READABLE). The
            // channel is built before the add is attempted, and it is simply discarded if the add
            // fails.
            Channel pocStateChannel = ChannelUtilities.CreateChannelWithDefaultName("cb3186e0-f1cb-4d9e-8bcf-ee60b36fc589", Channel.K_READABLE);
            // The channel is kept and returned only when this returns true. Otherwise the method
            // returns null, and error holds what the call reported. A second call for the same
            // GUID therefore yields null.
            if (ChannelUtilities.AddChannelIfGuidIsUnique(this, pocStateChannel, out error))
            {
                // Names and values pair by index, so both arrays must keep the same length and
                // order. The values are not contiguous: "Config" maps to 15, not 6. The table is
                // set only after the add succeeds, so a rejected channel never gets one.
                ChannelUtilities.SetValueTable(pocStateChannel, new[] {"Default Config", "Ready", "NormalActive", "NormalPassive", "Halt", "Monitor", "Config"}, new double[]{0,1,2,3,4,5,15});
                return pocStateChannel;
            }

            return null;
        }

        /// <summary>
        /// Creates a 'clock correction failed' channel and adds it to the FlexRay interface channels section.
        /// </summary>
        /// <param name="error">Out parameter that returns any error information that occurred during creation of the channel.</param>
        /// <returns>Returns the newly added 'clock correction failed' channel, or null if the channel was not able to be created (i.e. another channel type exists in the interface channels section). </returns>
        public Channel CreateClockCorrectionFailedChannel(out Error error)
        {
            // Unlike the POC state channel, this one and the channels created below get no value
            // table.
            Channel clockCorrectionFailedChannel = ChannelUtilities.CreateChannelWithDefaultName("7fab7c04-4fe9-46f1-b846-11e6de57cc04", Channel.K_READABLE);
            // The same GUID-uniqueness rule applies, so an existing channel with this GUID makes
            // this return null.
            if (ChannelUtilities.AddChannelIfGuidIsUnique(this, clockCorrectionFailedChannel, out error))
            {
                return clockCorrectionFailedChannel;
            }

            return null;
        }

        /// <summary>
        /// Creates a 'passive to active count' channel and adds it to the FlexRay interface channels section.
        /// </summary>
        /// <param name="error">Out parameter that returns any error information that occurred during creation of the channel.</param>
        /// <returns>Returns the newly added 'passive to active count' channel, or null if the channel was not able to be created (i.e. another channel type exists in the interface channels section). </returns>
        public Channel CreatePassiveToActiveCountChannel(out Error error)
        {
            Channel passiveToActiveCountChannel = ChannelUtilities.CreateChannelWithDefaultName("8ff0ea65-e963-409a-9fcb-fc430fb6a082", Channel.K_READABLE);
            if (ChannelUtilities.AddChannelIfGuidIsUnique(this, passiveToActiveCountChannel, out error))
            {
                return passiveToActiveCountChannel;
            }

            return null;
        }

        /// <summary>
        /// Creates a 'channel A sleep' channel and adds it to the FlexRay interface channels section.
        /// </summary>
        /// <param name="error">Out parameter that returns any error information that occurred during creation of the channel.</param>
        /// <returns>Returns the newly added 'channel A sleep' channel, or null if the channel was not able to be created (i.e. another channel type exists in the interface channels section). </returns>
        public Channel CreateChannelASleepChannel(out Error error)
        {
            Channel channelASleepChannel = ChannelUtilities.CreateChannelWithDefaultName("9906d90f-4bad-4f15-9be9-0e958ece21ac", Channel.K_READABLE);
            if (ChannelUtilities.AddChannelIfGuidIsUnique(this, channelASleepChannel, out error))
            {
                return channelASleepChannel;
            }

            return null;
        }

        /// <summary>
        /// Creates a 'channel B sleep' channel and adds it to the FlexRay interface channels section.
        /// </summary>
        /// <param name="error">Out parameter that returns any error information that occurred during creation of the channel.</param>
        /// <returns>Returns the newly added 'channel B sleep' channel, or null if the channel was not able to be created (i.e. another channel type exists in the interface channels section). </returns>
        public Channel CreateChannelBSleepChannel(out Error error)
        {
            Channel channelBSleepChannel = ChannelUtilities.CreateChannelWithDefaultName("e021c45f-2e69-437b-8f65-f3fc7d9c8854", Channel.K_READABLE);
            if (ChannelUtilities.AddChannelIfGuidIsUnique(this, channelBSleepChannel, out error))
            {
                return channelBSleepChannel;
            }

            return null;
        }

        /// <summary>
        /// Creates a 'fault' channel and adds it to the FlexRay interface channels section.
        /// </summary>
        /// <param name="error">Out parameter that returns any error information that occurred during creation of the channel.</param>
        /// <returns>Returns the newly added 'fault' channel, or null if the channel was not able to be created (i.e. another channel type exists in the interface channels section). </returns>
        public Channel CreateFaultChannel(out Error error)
        {
            Channel faultChannel = ChannelUtilities.CreateChannelWithDefaultName("8c312ebb-1711-43ec-bd19-66a3dbd65a42", Channel.K_READABLE);
            if (ChannelUtilities.AddChannelIfGuidIsUnique(this, faultChannel, out error))
            {
                return faultChannel;
            }

            return null;
        }

        /// <summary>
        /// Creates a 'fault code' channel and adds it to the FlexRay interface channels section.
        /// </summary>
        /// <param name="error">Out parameter that returns any error information that occurred during creation of the channel.</param>
        /// <returns>Returns the newly added 'fault code' channel, or null if the channel was not able to be created (i.e. another channel type exists in the interface channels section). </returns>
        public Channel CreateFaultCodeChannel(out Error error)
        {
            Channel faultCodeChannel = ChannelUtilities.CreateChannelWithDefaultName("ada856ac-9399-4ecc-937b-fb0778cc824c", Channel.K_READABLE);
            if (ChannelUtilities.AddChannelIfGuidIsUnique(this, faultCodeChannel, out error))
            {
                return faultCodeChannel;
            }

            return null;
        }
    }
}
