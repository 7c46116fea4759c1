using NationalInstruments.VeriStand.SystemStorage;
using System;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Object that represents a Echoback Transmit Time Channel
    /// </summary>
    public class TransmitTime : Channel
    {

        /// <summary>
        /// Transmit Time property
        /// </summary>
        public double TransmitTimeValue
        {
            get
            {
                // Only element 0 is used, since the channel is 1x1.
                return _DefaultValue[0];
            }
            set { _DefaultValue = new double[] { value }; }
        }

        /// <summary>
        /// Disables the trigger channel and removes its reference.
        /// </summary>
        public void RemoveTriggerChannel()
        {
            // The flag is cleared and the stored reference property is removed, so both the flag
            // and the reference are reset.
            _UseTriggerChannel = false;

            myNode.RemoveProperty("user.CD.Transmit trigger");
        }

        /// <summary>
        /// Enables the trigger channel and sets its reference.
        /// </summary>
        /// <paramref name="TriggerChannel"/>
        public void SetTriggerChannel(BaseNode TriggerChannel)
        {
            // There is no public setter for UseTriggerChannel. This method and
            // RemoveTriggerChannel are the only public ways to change the flag and the reference.
            _UseTriggerChannel = true;
            _TriggerChannel = TriggerChannel;
        }

        /// <summary>
        /// Internal use only
        /// </summary>
        internal TransmitTime(BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal TransmitTime(ChannelType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal TransmitTime()
        {
            myNode = null;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal TransmitTime(string Name, double TransmitTime)
        {
            myNode = new ChannelType(Name, "923d7d31-6f14-435d-92d9-dcec8fd2befc");
            Initialize();
            // Initialize resets _DefaultValue to a zero array, so the given transmit time must be
            // applied after it.
            _DefaultValue = new double[] { TransmitTime };
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        ~TransmitTime()
        {
            myNode = null;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            // A new channel starts with the trigger flag false and an empty trigger reference.
            // UseTriggerChannel therefore reads false until SetTriggerChannel is called.
            _Units = "sec";
            // Readable and writable, with no fault or scale flags, unlike TimeDifference.
            _BitFields = K_READABLE | K_WRITABLE;
            _RowDimensions = 1;
            _ColumnDimensions = 1;
            _DefaultValue = new double[1];

            ((ChannelType)myNode).SetBooleanProperty("user.CD.Transmit Time Trigger Flag", false);
            ((ChannelType)myNode).SetDependentNodeValue("user.CD.Transmit trigger", string.Empty);
        }

        /// <summary>
        /// Use Trigger Channel property
        /// </summary>
        internal virtual bool _UseTriggerChannel
        {
            get
            {
                bool @value;
                myNode.GetBooleanProperty("user.CD.Transmit Time Trigger Flag", out @value);
                return @value;
            }
            set
            {
                myNode.SetBooleanProperty("user.CD.Transmit Time Trigger Flag", value);
            }
        }

        /// <summary>
        /// Use Trigger Channel property
        /// </summary>
        public virtual bool UseTriggerChannel
        {
            get
            {
                // This reads the node on every call, so it reflects changes made through
                // SetTriggerChannel and RemoveTriggerChannel.
                return _UseTriggerChannel;
            }
        }

        /// <summary>
        /// Internal TriggerChannel Definition.
        /// null when disabled
        /// </summary>
        internal virtual BaseNode _TriggerChannel
        {
            get
            {
                BaseNodeType @value;
                myNode.GetDependentNodeValue("user.CD.Transmit trigger", out @value);
                if (@value == null) return null;
                // The wrapper is passed through Utilities.BaseNodeFixType before it is returned.
                // ThermocoupleScale's CJC source, by contrast, returns a plain BaseNode.
                return (Utilities.BaseNodeFixType(new BaseNode(@value)));                
            }
            set
            {
                // Null clears the reference. Otherwise the wrapper's underlying node is stored.
                myNode.SetDependentNodeValue("user.CD.Transmit trigger", value == null ? null : value.myNode);
            }
        }

        /// <summary>
        /// TriggerChannel Definition.
        /// null when disabled
        /// </summary>
        public virtual BaseNode TriggerChannel
        {
            get               {
                return _TriggerChannel;
            }
        }



    }
}
