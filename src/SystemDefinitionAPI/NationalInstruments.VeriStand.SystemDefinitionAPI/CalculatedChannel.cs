using System;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// The base class for Calculated Channels.<br/>
    /// For more information, refer to the VeriStand Help
    /// </summary>
    public class CalculatedChannel : Channel
    {
        /// <summary>
        /// @SDKOmit
        /// The Type of channel being represented.  Equivalent to CalculatedChannelType.Formula
        /// </summary>
        public const ushort Formula = 0;

        /// <summary>
        /// @SDKOmit
        /// The Type of channel being represented.  Equivalent to CalculatedChannelType.Maximum
        /// </summary>
        public const ushort Maximum = 1;

        /// <summary>
        /// @SDKOmit
        /// The Type of channel being represented.  Equivalent to CalculatedChannelType.Minimum
        /// </summary>
        public const ushort Minimum = 2;

        /// <summary>
        /// @SDKOmit
        /// The Type of channel being represented.  Equivalent to CalculatedChannelType.LowpassFilter
        /// </summary>
        public const ushort LowpassFilter = 3;

        /// <summary>
        /// @SDKOmit
        /// The Type of channel being represented.  Equivalent to CalculatedChannelType.PeakAndValley
        /// </summary>
        public const ushort PeakAndValley = 4;

        /// <summary>
        /// @SDKOmit
        /// The Type of channel being represented.  Equivalent to CalculatedChannelType.Acceleration
        /// </summary>
        public const ushort Acceleration = 5;

        /// <summary>
        /// @SDKOmit
        /// The Type of channel being represented.  Equivalent to CalculatedChannelType.Average
        /// </summary>
        public const ushort Average = 6;

        /// <summary>
        /// @SDKOmit
        /// The Type of channel being represented.  Equivalent to CalculatedChannelType.Conditional
        /// </summary>
        public const ushort Conditional = 7;

        /// <summary>
        /// Downcast CalculatedChannel to a more specific type if it is one of the 8 known calculated channel types.
        /// </summary>
        public CalculatedChannel Downcast()
        {
            // In the case labels these names are the ushort constants above. After "new" they are
            // the channel classes of the same name.
            switch (CalculatedChannelType)
            {
                case Formula:
                    // Each case wraps the same node, so changes made through the downcast object
                    // affect this channel too.
                    return new Formula(myNode);
                case Maximum:
                    return new Maximum(myNode);
                case Minimum:
                    return new Minimum(myNode);
                case LowpassFilter:
                    return new LowpassFilter(myNode);
                case PeakAndValley:
                    return new PeakAndValley(myNode);
                case Acceleration:
                    return new Acceleration(myNode);
                case Average:
                    return new Average(myNode);
                case Conditional:
                    return new Conditional(myNode);
                default:
                    // Unknown type values return this instance unchanged rather than throwing.
                    return this;
            }
        }

        internal CalculatedChannel(SystemStorage.BaseNodeType node)
        {
            this.myNode = (SystemStorage.ChannelType)node;
        }
        internal CalculatedChannel(SystemStorage.ChannelType node)
        {
            this.myNode = node;
        }
        internal CalculatedChannel()
        {
            this.myNode = null;
        }
        ~CalculatedChannel()
        {
            this.myNode = null;
        }

        /// <summary>
        /// @SDKOmit
        /// </summary>
        internal override void Initialize()
        {
            // base.Initialize runs first, so the two values set below are the last ones written to
            // the node.
            base.Initialize();

            _BitFields = 1u;
            // uint.MaxValue is written as the initial value of the CalcCh:Index property.
            this._Index = uint.MaxValue;
        }

        internal virtual ushort _CalculatedChannelType
        {
            get
            {
                ushort retVal;
                // The success flag is ignored. The value returned is whatever the call leaves in
                // retVal.
                myNode.GetU16Property("CalcCh:Type", out retVal);
                return retVal;
            }
            set
            {
                myNode.SetU16Property("CalcCh:Type", value);
                
            }
        }
        /// <summary>
        /// Gets the type of calculated channel being represented.
        /// </summary>
        public virtual ushort CalculatedChannelType { get { return _CalculatedChannelType; } }

        internal uint _Index
        {
            get
            {
                uint retVal;
                // The success flag is ignored. The value returned is whatever the call leaves in
                // retVal.
                myNode.GetU32Property("CalcCh:Index", out retVal);
                return retVal;
            }
            set
            {
                myNode.SetU32Property("CalcCh:Index", value);
                
            }
        }
    }
}
