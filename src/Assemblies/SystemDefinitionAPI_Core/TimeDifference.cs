using NationalInstruments.VeriStand.SystemStorage;
using System;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Object that represents a Echoback Time Difference Channel
    /// </summary>
    public class TimeDifference : Channel
    {
        /// <summary>
        /// Internal use only.
        /// </summary>
        internal TimeDifference(BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }

         /// <summary>
        /// Internal use only.
        /// </summary>
        internal TimeDifference(ChannelType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal TimeDifference()
        {
            myNode = null;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal TimeDifference(string name)
        {
            myNode = new ChannelType(name, "14be042c-ac77-4e2a-a7b5-1acf515f0739");
            Initialize();
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        ~TimeDifference()
        {
            myNode = null;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            _Units = "sec";
            // The flags leave out K_WRITABLE, unlike TransmitTime and UserChannel, and add
            // K_SCALABLE.
            _BitFields = K_READABLE | K_FAULTABLE | K_SCALABLE;
            _RowDimensions = 1;
            _ColumnDimensions = 1;
            // A one-element array gives a 1x1 default of 0, which matches the row and column
            // dimensions above.
            _DefaultValue = new double[1];
            
        }

        /// <summary>
        /// Initial Value property
        /// </summary>
        public double InitialValue
        {
            get
            {
                return _DefaultValue[0];
            }
            // A new array is assigned rather than writing element 0, so the change goes through
            // the _DefaultValue setter.
            set { _DefaultValue = new double[] { value }; }
        }
    }
}
