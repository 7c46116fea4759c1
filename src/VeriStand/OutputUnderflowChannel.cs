using System;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// This channel is used to report instances in which VeriStand was unable to complete the outputting
    /// of device inports values at the specified Output Rate.
    /// </summary>
    public class OutputUnderflowChannel : CustomDeviceChannel
    {
        #region Construction

        // Called from native code in the core.
        internal OutputUnderflowChannel(NationalInstruments.VeriStand.SystemStorage.BaseNodeType node)
        {
            // The cast throws InvalidCastException when the node is not a ChannelType.
            myNode = (NationalInstruments.VeriStand.SystemStorage.ChannelType)node;
        }

        // Called from native code in the core.
        // Note: If you modify this constructor, please also take a look at the SystemDefinitionAPIHelper::RebindTypesToManaged2010 method
        // in the native API as well.
        internal OutputUnderflowChannel(NationalInstruments.VeriStand.SystemStorage.ChannelType node)
        {
            myNode = node;
        }

        /* Provided for serialization */

        internal OutputUnderflowChannel()
        {
            myNode = null;
        }

        /// <summary>
        /// Create a OutputUnderFlowChannel with a specified name.
        /// </summary>
        /// <param name="Name">The name of the OutputUnderFlowChannel.</param>
        public OutputUnderflowChannel(String Name)
        {
            // This is the only public constructor here, so callers outside the assembly create the
            // channel by name; the node gets this fixed type identifier, then the base defaults.
            myNode = new NationalInstruments.VeriStand.SystemStorage.ChannelType(Name, "03D3BCE1-1485-13A6-564AFE146E39BFDE");
            Initialize();
        }

        ~OutputUnderflowChannel()
        {
            // The finalizer only drops the node reference and releases nothing else.
            myNode = null;
        }

        #endregion Construction

        internal override void Initialize()
        {
            // No overrides follow, so this channel keeps the base class defaults unchanged.
            base.Initialize();
        }
    }
}
