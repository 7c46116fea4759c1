using NationalInstruments.VeriStand.SystemDefinitionAPI.ChannelSupport;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
   public class CANInterfaceChannels : Section
   {
      //----------------------------------------------------------------------------
      // Name:          CANInterfaceChannels
      // Inputs:        node: the node this class is to be spawned upon
      // Purpose:       This is the bridge constructor.
      //----------------------------------------------------------------------------
      internal CANInterfaceChannels(BaseNodeType node)
      {
         // Throws InvalidCastException when the node is not a SectionType.
         myNode = (SectionType)node;
      }

      //----------------------------------------------------------------------------
      // Name:          CANInterfaceChannels
      // Inputs:        node: the node this class is to be spawned upon
      // Purpose:       an internal use only constructor
      //----------------------------------------------------------------------------
      internal CANInterfaceChannels(SectionType node)
      {
         myNode = node;
      }

      //----------------------------------------------------------------------------
      // Name:          CANInterfaceChannels
      // Purpose:       an internal use only constructor
      //----------------------------------------------------------------------------
      internal CANInterfaceChannels()
      {
         // A fresh section named "Interface". The type GUID here is what identifies the node, so
         // it must not change.
         myNode = new SectionType("Interface", "296f122b-db8d-4bc2-841c-2b8fb00ccc50");
      }

      //----------------------------------------------------------------------------
      // Name:          CANInterfaceChannels (Destructor)
      // Inputs:        none 
      // Purpose:       destructor
      //----------------------------------------------------------------------------
      ~CANInterfaceChannels()
      {
         // Only drops this wrapper's reference to the node.
         myNode = null;
      }

      /// <summary>
      /// Gets communication state channel used by the interface.
      /// </summary>
      /// <returns>Returns null if channel is not present.</returns>
      public Channel GetCommunicationStateChannel()
      {
         // Each getter's GUID must stay identical to the one its Create method uses, or the getter
         // will not find the channel it created.
         var communicationStateChannel = myNode.FindNodeMatchGUID("543fcb66-7911-46e5-99a7-27a95ed20e3e");
         // A new wrapper is built on every call, so two calls give distinct objects over the same
         // node.
         return communicationStateChannel == null ? null : new Channel(communicationStateChannel);
      }

      /// <summary>
      /// Gets fault channel used by the interface.
      /// </summary>
      /// <returns>Returns null if channel is not present.</returns>
      public Channel GetFaultChannel()
      {
         var faultChannel = myNode.FindNodeMatchGUID("edb33965-aa12-444e-bb56-6a77fd10ea66");
         return faultChannel == null ? null : new Channel(faultChannel);
      }      
      
      /// <summary>
      /// Gets last error channel used by the interfaces.
      /// </summary>
      /// <returns>Returns null if channel is not present.</returns>
      public Channel GetLastErrorChannel()
      {
         var lastErrorChannel = myNode.FindNodeMatchGUID("20154c00-b0bb-4d7f-a1ff-96daa98ee0e4");
         return lastErrorChannel == null ? null : new Channel(lastErrorChannel);
      }

      /// <summary>
      /// Gets last error timestamp channel used by the interface.
      /// </summary>
      /// <returns>Returns null if channel is not present.</returns>
      public Channel GetLastErrorTimestampChannel()
      {
         var lastErrorTimestampChannel = myNode.FindNodeMatchGUID("4b53afb6-189b-4e34-b907-e664498b0d21");
         return lastErrorTimestampChannel == null ? null : new Channel(lastErrorTimestampChannel);
      }      
      
      /// <summary>
      /// Gets receive error counter channel used by the interface.
      /// </summary>
      /// <returns>Returns null if channel is not present.</returns>
      public Channel GetReceiveErrorCounterChannel()
      {
         var receiveErrorCounterChannel = myNode.FindNodeMatchGUID("55694e2e-1c71-44fb-98d7-946c8b016e27");
         return receiveErrorCounterChannel == null ? null : new Channel(receiveErrorCounterChannel);
      }

      /// <summary>
      /// Gets sleep mode channel used by the interfaces.
      /// </summary>
      /// <returns>Returns null if channel is not present.</returns>
      public SleepMode GetSleepModeChannel()
      {
         var sleepModeChannel = myNode.FindNodeMatchGUID("dad76805-fbe2-4757-a14f-a4c5748ef967");
         // Wrapped as SleepMode rather than Channel, unlike the other getters.
         return sleepModeChannel == null ? null : new SleepMode(sleepModeChannel);
      }

      /// <summary>
      /// Gets transceiver error channel used by the interface.
      /// </summary>
      /// <returns>Returns null if channel is not present.</returns>
      public Channel GetTransceiverErrorChannel()
      {
         var transceiverErrorChannel = myNode.FindNodeMatchGUID("8f49233a-ceff-4972-99ae-c3161c8b9973");
         return transceiverErrorChannel == null ? null : new Channel(transceiverErrorChannel);
      }

      /// <summary>
      /// Gets transmit error counter channel used by the interface.
      /// </summary>
      /// <returns>Returns null if channel is not present.</returns>
      public Channel GetTransmitErrorCounterChannel()
      {
         var transmitErrorCounterChannel = myNode.FindNodeMatchGUID("30b85b3e-8f68-4907-95c0-49a6b02132d7");
         return transmitErrorCounterChannel == null ? null : new Channel(transmitErrorCounterChannel);
      }

      //----------------------------------------------------------------------------
      // Name:          AddSleepModeChannel
      // Inputs:        sleepMode
      // Purpose:       Adds sleep mode channel to this interface.
      // Returns:       true if the channel was added
      //----------------------------------------------------------------------------
      public bool AddSleepModeChannel(SleepMode sleepMode, out Error error)
      {
         // The result and the error both come from ChannelUtilities.AddChannelIfGuidIsUnique;
         // nothing else is checked here.
         return ChannelUtilities.AddChannelIfGuidIsUnique(this, sleepMode, out error);
      }

      //----------------------------------------------------------------------------
      // Name:          CreateCommunicationStateChannel
      // Inputs:        none
      // Purpose:       Creates communication state channel.
      // Returns:       Channel
      //----------------------------------------------------------------------------
      public Channel CreateCommunicationStateChannel(out Error error)
      {
         // Same GUID as in GetCommunicationStateChannel. The channel is built detached and only
         // joins this section if the add succeeds.
         var communicationStateChannel = ChannelUtilities.CreateChannelWithDefaultName("543fcb66-7911-46e5-99a7-27a95ed20e3e", Channel.K_READABLE);

         // On failure the built channel is dropped, null is returned and error holds the add's
         // result.
         if(ChannelUtilities.AddChannelIfGuidIsUnique(this, communicationStateChannel, out error))
         {
            // Labels are set only after the channel is in the section; a failed add leaves nothing
            // to label.
            ChannelUtilities.SetValueTable(communicationStateChannel, new[]
               {
                  "Error Active",
                  "Error Passive",
                  "Bus Off",
                  "Init"
               });
            return communicationStateChannel;
         }

         return null;
      }

      //----------------------------------------------------------------------------
      // Name:          CreateFaultChannel
      // Inputs:        error
      // Purpose:       Creates fault channel.
      // Returns:       Channel
      //----------------------------------------------------------------------------
      public Channel CreateFaultChannel(out Error error)
      {
         // Same GUID as in GetFaultChannel; calling this a second time fails the add and returns
         // null.
         var faultChannel = ChannelUtilities.CreateChannelWithDefaultName("edb33965-aa12-444e-bb56-6a77fd10ea66", Channel.K_READABLE);

         if(ChannelUtilities.AddChannelIfGuidIsUnique(this, faultChannel, out error))
         {
            return faultChannel;
         }

         return null;
      }

      //----------------------------------------------------------------------------
      // Name:          CreateLastErrorChannel
      // Inputs:        none
      // Purpose:       Creates last error channel.
      // Returns:       Channel
      //----------------------------------------------------------------------------
      public Channel CreateLastErrorChannel(out Error error)
      {
         // Same GUID as in GetLastErrorChannel.
         var lastErrorChannel = ChannelUtilities.CreateChannelWithDefaultName("20154c00-b0bb-4d7f-a1ff-96daa98ee0e4", Channel.K_READABLE);

         if (ChannelUtilities.AddChannelIfGuidIsUnique(this, lastErrorChannel, out error))
         {
            return lastErrorChannel;
         }

         return null;
      }

      //----------------------------------------------------------------------------
      // Name:          CreateLastErrorTimestampChannel
      // Inputs:        none
      // Purpose:       Creates last error timestamp channel.
      // Returns:       Channel
      //----------------------------------------------------------------------------
      public Channel CreateLastErrorTimestampChannel(out Error error)
      {
         // Same GUID as in GetLastErrorTimestampChannel.
         var lastErrorTimestampChannel = ChannelUtilities.CreateChannelWithDefaultName("4b53afb6-189b-4e34-b907-e664498b0d21", Channel.K_READABLE);

         if (ChannelUtilities.AddChannelIfGuidIsUnique(this, lastErrorTimestampChannel, out error))
         {
            // Units are set only on a channel that was actually added.
            lastErrorTimestampChannel.Units = "sec";
            return lastErrorTimestampChannel;
         }

         return null;
      }

      //----------------------------------------------------------------------------
      // Name:          CreateReceiveErrorCounterChannel
      // Inputs:        none
      // Purpose:       Creates receive error counter channel.
      // Returns:       Channel
      //----------------------------------------------------------------------------
      public Channel CreateReceiveErrorCounterChannel(out Error error)
      {
         // Same GUID as in GetReceiveErrorCounterChannel.
         var receiveErrorCounterChannel = ChannelUtilities.CreateChannelWithDefaultName("55694e2e-1c71-44fb-98d7-946c8b016e27", Channel.K_READABLE);

         if (ChannelUtilities.AddChannelIfGuidIsUnique(this, receiveErrorCounterChannel, out error))
         {
            return receiveErrorCounterChannel;
         }

         return null;
      }

      //----------------------------------------------------------------------------
      // Name:          CreateTransceiverErrorChannel
      // Inputs:        none
      // Purpose:       Creates transceiver error channel.
      // Returns:       Channel
      //----------------------------------------------------------------------------
      public Channel CreateTransceiverErrorChannel(out Error error)
      {
         // Same GUID as in GetTransceiverErrorChannel.
         var transceiverErrorChannel = ChannelUtilities.CreateChannelWithDefaultName("8f49233a-ceff-4972-99ae-c3161c8b9973", Channel.K_READABLE);

         if (ChannelUtilities.AddChannelIfGuidIsUnique(this, transceiverErrorChannel, out error))
         {
            return transceiverErrorChannel;
         }

         return null;
      }

      //----------------------------------------------------------------------------
      // Name:          CreateTransmitErrorCounterChannel
      // Inputs:        none
      // Purpose:       Creates transmit error counter channel.
      // Returns:       Channel
      //----------------------------------------------------------------------------
      public Channel CreateTransmitErrorCounterChannel(out Error error)
      {
         // Same GUID as in GetTransmitErrorCounterChannel.
         var transmitErrorCounterChannel = ChannelUtilities.CreateChannelWithDefaultName("30b85b3e-8f68-4907-95c0-49a6b02132d7", Channel.K_READABLE);

         if (ChannelUtilities.AddChannelIfGuidIsUnique(this, transmitErrorCounterChannel, out error))
         {
            return transmitErrorCounterChannel;
         }

         return null;
      }
   }
}
