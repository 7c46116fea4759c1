using System;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Defines a Scale for a given Channel
    /// </summary>
    public abstract class Scale : Section
    {
        #region Properties
        /// <summary>
        /// Scale type.
        /// </summary>
        public ScaleType ScaleType
        {
            // There is no public setter. Subclasses write the "Scale Type" key directly.
            get
            {
                UInt32 r;
                this.myNode.GetU32Property("Scale Type", out r);
                // The stored number is cast back with no range check, so an unknown value yields
                // an unnamed ScaleType value.
                return (ScaleType)r;
            }
        }
        /// <summary>
        /// The scaled engineering unit associated with this scale.
        /// </summary>
        public string ScaleUnit
        {
            get
            {
                string r;
                this.myNode.GetStringProperty("Scale Unit", out r);
                return r;
            }
            set
            {
                this.myNode.SetStringProperty("Scale Unit", value);
            }
        }
        #endregion

        #region Methods
        internal override void Initialize()
        {
            base.Initialize();
            return;
        }
        #endregion
    }
}
