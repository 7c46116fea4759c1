using NationalInstruments.VeriStand.SystemStorage;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Defines a variable for an FPGA digital input.
    /// </summary>
    public class FPGADigitalInput : FPGAChannel
    {
        internal FPGADigitalInput() : base()
        {
            myNode = null;
        }

        /// <summary>
        /// Wraps an existing node. The cast throws InvalidCastException if the node is not a
        /// ChannelType.
        /// </summary>
        internal FPGADigitalInput(BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }

        internal FPGADigitalInput(ChannelType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Constructor to define all of the Properties for FPGA digital input
        /// </summary>
        /// <param name="Name">Name of the channel.</param>
        /// <param name="Description">Description of the channel; up to 4000 characters.</param>
        /// <param name="DefaultValue">Constant value for the FPGA..</param>
        /// <param name="Units">Engineering units (such as “P.S.I.”) of the channel</param>
        /// <param name="BitFields">Number of bits defined to read or write in the FPGA</param>
        /// <param name="ChannelBitOffset">Offset of the measured bit</param>
        /// <param name="FXPIWL">Read-only number of bits to the left of the decimal point. The value for Integer Word Length (IWL) can be greater than or less than the value for FXPWL.</param>
        /// <param name="FXPWL">Read-only number of total bits the FPGA reserves for the fixed-point number. The value for Fixed Point Word Length (FXPWL) can be greater than or less than the value for IWL.</param>
        /// <param name="Offset">Value added to the input signal after scaling.</param>
        /// <param name="PacketIndex">Packet index for this channel.</param>
        /// <param name="PeriodPWM">Read-only Period of the Pulse Width Modulation signal.</param>
        /// <param name="Representation">Representation of every value from the input or output target of the FPGA subsystem.</param>
        /// <param name="Scaling">Value multiplied by the input signal before adding the offset.</param>
        internal FPGADigitalInput(string Name, string Description, double DefaultValue, string Units, uint BitFields, uint ChannelBitOffset, int FXPIWL, uint FXPWL, double Offset, uint PacketIndex, uint PeriodPWM, uint Representation, double Scaling)
        {
            // GetChannelList in FPGACategory matches this type GUID. If it changes, the channel is
            // left out of that list.
            myNode = new ChannelType(Name, "CFB42AC2-C305-11DD-A2CF-045755D89593");
            // The node is created and initialized before any property is assigned.
            Initialize();
            _Description = Description;
            // The single default value is stored as a one-element array. For example, 2.5 becomes
            // { 2.5 }.
            _DefaultValue = new double[] {DefaultValue};
            _Units = Units;
            _BitFields = BitFields;
            _ChannelBitOffset = ChannelBitOffset;
            // FXPIWL is signed while FXPWL is unsigned, so the types allow an integer word length
            // below zero. For example, FXPIWL = -2 can be passed with FXPWL = 8.
            _FXPIWL = FXPIWL;
            _FXPWL = FXPWL;
            _Offset = Offset;
            _PacketIndex = PacketIndex;
            _PeriodPWM = PeriodPWM;
            _Representation = Representation;
            _Scaling = Scaling;
        }
        
        ~FPGADigitalInput()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
