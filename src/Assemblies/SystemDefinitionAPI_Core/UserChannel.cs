using NationalInstruments.VeriStand.SystemStorage;
using System;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Object that represents an Echoback User Channel.
    /// </summary>
    public class UserChannel : Channel
    {
        /// <summary>
        /// Initial Value property
        /// </summary>
        public double InitialValue
        {
            get {
                // An empty default array reads as 0 instead of throwing IndexOutOfRangeException.
                // TimeDifference and TransmitTime index element 0 without this check.
                if (_DefaultValue.Length == 0) return 0;
                return _DefaultValue[0]; 
            }
            set { _DefaultValue = new double[] { value }; }
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal UserChannel(BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }

         /// <summary>
        /// Internal use only.
        /// </summary>
        internal UserChannel(ChannelType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal UserChannel()
        {
            myNode = null;
        }

        /// <summary>
        /// Constructor for new User Channel.
        /// </summary>
        public UserChannel(string Name, string Description, string Units, double DefaultValue)
        {
            myNode = new ChannelType(Name, "03D3B6C6-1485-13A6-56609EA3AE19E356");
            // Initialize runs first, so the description, units and default value assigned after it
            // take precedence over anything it sets.
            Initialize();
            _Description = Description;
            _Units = Units;
            _DefaultValue = new double[] { DefaultValue };
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        ~UserChannel()
        {
            myNode = null;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            // The flags are readable, writable and faultable but not scalable, unlike
            // TimeDifference.
            _BitFields = K_READABLE | K_WRITABLE | K_FAULTABLE;
        }
    }
}
