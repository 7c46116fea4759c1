using System;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents the time of the model at the ModelTime location.
    /// </summary>
    public class ModelTime : Channel
    {
        #region Construction

        // Called from native code in the core.
        internal ModelTime(NationalInstruments.VeriStand.SystemStorage.BaseNodeType node)
        {
            myNode = (NationalInstruments.VeriStand.SystemStorage.ChannelType)node;
        }

        // Called from native code in the core.
        // Note: If you modify this constructor, please also take a look at the SystemDefinitionAPIHelper::RebindTypesToManaged2010 method
        // in the native API as well.
        internal ModelTime(NationalInstruments.VeriStand.SystemStorage.ChannelType node)
        {
            myNode = node;
        }

        /* Provided for serialization */

        internal ModelTime()
        {
            myNode = null;
        }

        internal ModelTime(String Name)
        {
            myNode = new NationalInstruments.VeriStand.SystemStorage.ChannelType(Name, "03D3BAAE-1485-13A6-5606A77AB57A7FC9");
            // Defaults are applied only here; channels wrapped from an existing node keep their
            // stored description, units and default value.
            Initialize();
        }

        ~ModelTime()
        {
            myNode = null;
        }

        #endregion Construction
        internal override void Initialize()
        {
            // Base defaults are set first so the assignments below override them.
            base.Initialize();

            // Set default values
            _Description = String.Empty;
            _BitFields = 1; // 64-bit floating point
            _DefaultValue = new double[1]; // Array length is 1
			// With the single 0.0 default, a new channel reads as zero seconds.
			_Units = "sec"; // default for ModelTime
        }
    }
}
