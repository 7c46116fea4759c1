using System;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents the runtime state of the model at the ModelStatus location.
    /// </summary>
    public class ModelStatus : Channel
    {
        #region Construction

        // Called from native code in the core.
        internal ModelStatus(NationalInstruments.VeriStand.SystemStorage.BaseNodeType node)
        {
            // The cast throws InvalidCastException when the node is not a ChannelType, so only
            // channel nodes can back this wrapper.
            myNode = (NationalInstruments.VeriStand.SystemStorage.ChannelType)node;
        }

        // Called from native code in the core.
        // Note: If you modify this constructor, please also take a look at the SystemDefinitionAPIHelper::RebindTypesToManaged2010 method
        // in the native API as well.
        internal ModelStatus(NationalInstruments.VeriStand.SystemStorage.ChannelType node)
        {
            myNode = node;
        }

        /* Provided for serialization */

        internal ModelStatus()
        {
            myNode = null;
        }

        internal ModelStatus(String Name)
        {
            myNode = new NationalInstruments.VeriStand.SystemStorage.ChannelType(Name, "03D3BB6A-1485-13A6-5643A7AFDA3A2658");
            // Only name-built instances get defaults; the node-wrapping constructors keep whatever
            // the stored node already holds.
            Initialize();
        }

        ~ModelStatus()
        {
            myNode = null;
        }

        #endregion Construction
        internal override void Initialize()
        {
            base.Initialize();

            // Set default values
            _Description = "0: Running\r\n1: Paused\r\n2: Resetting\r\n3: Idle\r\n4: Stopped\r\n5: Restoring\r\n6: Saving"; // NOTE: We want to use an \r\n here instead of Environment.NewLine because M does not handle the latter properly.
            _BitFields = 1; // 64-bit floating point
            // The single element starts at 0.0, which maps to "0: Running" in the description
            // list.
            _DefaultValue = new double[1]; // Array length is 1
			_Units = String.Empty;
        }
    }
}
