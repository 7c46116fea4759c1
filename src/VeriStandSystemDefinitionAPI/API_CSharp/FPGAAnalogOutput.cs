/*
 * Wraps a ChannelType node as an FPGA analog output variable. The node is either one passed in or
 * a new one whose type string is among those FPGACategory.GetChannelList matches. The full
 * constructor creates the node, runs Initialize, then copies each setting into the inherited
 * fields.
 */
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Defines a variable for FPGA analog output.
    /// </summary>
    public class FPGAAnalogOutput : FPGAChannel
    {

        /// <summary>
        /// Leaves the wrapper with no node attached.
        /// </summary>
        internal FPGAAnalogOutput() : base()
        {
            myNode = null;
        }

        internal FPGAAnalogOutput(BaseNodeType node)
        {
            // Throws InvalidCastException when node is not a ChannelType.
            myNode = (ChannelType)node;
        }

        internal FPGAAnalogOutput(ChannelType node)
        {
            myNode = node;
        }

        internal FPGAAnalogOutput(string Name, string Description, double DefaultValue, string Units, uint BitFields, uint ChannelBitOffset, int FXPIWL, uint FXPWL, double Offset, uint PacketIndex, uint PeriodPWM, uint Representation, double Scaling)
        {
            myNode = new ChannelType(Name, "9A756434-C305-11DD-8CF1-675555D89593");
            Initialize();
            _Description = Description;
            // The one DefaultValue is kept as a single-element array.
            _DefaultValue = new double[] {DefaultValue};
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
        ~FPGAAnalogOutput()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
