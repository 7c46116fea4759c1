using System;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Represents the FPGA channel in FPGA channels. The Type attribute is one of the GUIDs that describes the Read/Write 
	/// setting, Numeric Type, and Fixed Point settings for the channel.
	/// </summary>
	public class FPGAChannel : Channel
	{
        /// <summary>
        /// Gets or sets the initial value of the channel.
        /// </summary>
        public Double InitialValue
        {
            get 
            { 
                // An empty default array reads as 0, so a channel with no stored default cannot be
                // told apart from one whose default is 0.
                if(_DefaultValue.Length != 0)
                    return _DefaultValue[0];

                return 0;
            }
            set
            {
                // Replaces the whole array with a single element. Any further stored defaults are
                // dropped, and the getter then returns this value.
                _DefaultValue = new Double[] { value };
            }
        }

        internal FPGAChannel(BaseNodeType node)
        {
            // The cast throws if node is not a ChannelType.
            myNode = (ChannelType)node;
        }

        internal FPGAChannel(ChannelType node)
        {
            myNode = node;
        }

        internal FPGAChannel()
        {
            // Leaves no node. Every parameter property reads or writes through myNode, so none of
            // them may be used until a node is assigned.
            myNode = null;
        }

        internal FPGAChannel(String Name, String Description, Double DefaultValue, String Units, UInt32 BitFields, UInt32 ChannelBitOffset, Int32 FXPIWL, UInt32 FXPWL, Double Offset, 
            UInt32 PacketIndex, UInt32 PeriodPWM, UInt32 Representation, Double Scaling)
        {
            // The node has to exist first, because Initialize and every setter below work through
            // myNode.
            myNode = new ChannelType(Name, "393CE610-C305-11DD-A3C4-FB4F55D89593");

            // Runs after myNode is set and before any of the parameter setters below.
            Initialize();
            _Description = Description;
            _DefaultValue = new Double[] { DefaultValue };
            _Units = Units;
            _BitFields = BitFields;
            _ChannelBitOffset = ChannelBitOffset;
            _FXPIWL = FXPIWL;
            _FXPWL = FXPWL;
            _Offset = Offset;
            _PacketIndex = PacketIndex;
            _PeriodPWM = PeriodPWM;
            _Representation = Representation;
            _Scaling = Scaling;
        }

        ~FPGAChannel()
        {
            // Only drops the node reference; nothing else is released here.
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        #region Internal Parameter Members
        
        // INTERNAL property bridge - not to be used by end-users
        internal virtual UInt32 _ChannelBitOffset
        {
            // Getter and setter share the key string. Changing it on one side only would make
            // reads miss what was written, and the same holds for every bridge below.
            get { UInt32 temp; myNode.GetU32Property("ChannelBitOffset", out temp); return temp; }
            set { myNode.SetU32Property("ChannelBitOffset", value); }
        }

        // INTERNAL property bridge - not to be used by end-users
        internal virtual Int32 _FXPIWL
        {
            // Unlike FXPWL this length is signed, so it is stored as an I32 property rather than a
            // U32 one.
            get { Int32 temp; myNode.GetI32Property("FXPIWL", out temp); return temp; }
            set { myNode.SetI32Property("FXPIWL", value); }
        }

        // INTERNAL property bridge - not to be used by end-users
        internal virtual UInt32 _FXPWL
        {
            get { UInt32 temp; myNode.GetU32Property("FXPWL", out temp); return temp; }
            set { myNode.SetU32Property("FXPWL", value); }
        }

        // INTERNAL property bridge - not to be used by end-users
        internal virtual Double _Offset
        {
            get { Double temp; myNode.GetDoubleProperty("Offset", out temp); return temp; }
            set { myNode.SetDoubleProperty("Offset", value); }
        }

        // INTERNAL property bridge - not to be used by end-users
        internal virtual UInt32 _PacketIndex
        {
            get { UInt32 temp; myNode.GetU32Property("PacketIndex", out temp); return temp; }
            set { myNode.SetU32Property("PacketIndex", value); }
        }

        // INTERNAL property bridge - not to be used by end-users
        internal virtual UInt32 _PeriodPWM
        {
            get { UInt32 temp; myNode.GetU32Property("PeriodPWM", out temp); return temp; }
            set { myNode.SetU32Property("PeriodPWM", value); }
        }

        // INTERNAL property bridge - not to be used by end-users
        internal virtual UInt32 _Representation
        {
            get { UInt32 temp; myNode.GetU32Property("Representation", out temp); return temp; }
            set { myNode.SetU32Property("Representation", value); }
        }

        // INTERNAL property bridge - not to be used by end-users
        internal virtual Double _Scaling
        {
            get { Double temp; myNode.GetDoubleProperty("Scaling", out temp); return temp; }
            set { myNode.SetDoubleProperty("Scaling", value); }
        }
        
        #endregion

        #region Public Parameter Members

        /// <summary>
        /// Gets the channel bit offset. Not modifiable.
        /// </summary>
        public virtual UInt32 ChannelBitOffset
        {
            // Callers can only read this; it is written only through the internal constructor or
            // the bridge.
            get { return _ChannelBitOffset; }
        }

        /// <summary>
        /// Gets the fixed-point integer word length. Not modifiable.
        /// </summary>
        public virtual Int32 FXPIWL
        {
            get { return _FXPIWL; }
        }

        /// <summary>
        /// Gets the fixed-point word length. Not modifiable.
        /// </summary>
        public virtual UInt32 FXPWL
        {
            get { return _FXPWL; }
        }

        /// <summary>
        /// Gets or sets the offset value for linear scaling. Used in conjunction with Scaling.
        /// </summary>
        public virtual Double Offset
        {
            get { return _Offset; }
            // Offset and Scaling are the only fixed-point related parameters, along with
            // PeriodPWM, that callers can change after creation.
            set { _Offset = value; }
        }

        /// <summary>
        /// Gets the packet index. Not modifiable.
        /// </summary>
        public virtual UInt32 PacketIndex
        {
            get { return _PacketIndex; }
        }

        /// <summary>
        /// Gets or sets the PWM period in clock ticks after initialization. This parameter is used only by I/O channels that use PWM output.
        /// </summary>
        public virtual UInt32 PeriodPWM
        {
            get { return _PeriodPWM; }
            set { _PeriodPWM = value; }
        }

        /// <summary>
        /// Gets the representation. Not modifiable.
        /// </summary>
        public virtual UInt32 Representation
        {
            get { return _Representation; }
        }

        /// <summary>
        /// Gets or sets the scaling factor for linear scaling. Used in conjunction with Offset.
        /// </summary>
        public virtual Double Scaling
        {
            get { return _Scaling; }
            set { _Scaling = value; }
        }

        #endregion
    }
}
