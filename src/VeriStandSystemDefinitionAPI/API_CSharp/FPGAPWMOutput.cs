/*
 * Wraps a ChannelType node as an FPGA pulse-width modulation output variable. A new node gets a
 * type string that FPGACategory.GetChannelList recognizes, and the constructor then runs
 * Initialize and copies each argument into the inherited fields.
 */
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Defines a variable for a pulse-width modulation FPGA output
    /// </summary>
    public class FPGAPWMOutput : FPGAChannel
    {

        /// <summary>
        /// Leaves myNode null, so the wrapper has no node until one is set.
        /// </summary>
        internal FPGAPWMOutput() : base()
        {
            myNode = null;
        }

        internal FPGAPWMOutput(BaseNodeType node)
        {
            // Throws InvalidCastException when node is not a ChannelType.
            myNode = (ChannelType)node;
        }

        internal FPGAPWMOutput(ChannelType node)
        {
            myNode = node;
        }

        internal FPGAPWMOutput(string Name, string Description, double DefaultValue, string Units, uint BitFields, uint ChannelBitOffset, int FXPIWL, uint FXPWL, double Offset, uint PacketIndex, uint PeriodPWM, uint Representation, double Scaling)
        {
            myNode = new ChannelType(Name, "FFB4F0E4-C305-11DD-96D3-EA5855D89593");
            Initialize();
            _Description = Description;
            // DefaultValue becomes a one-element array holding the given value.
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

        ~FPGAPWMOutput()
        {
            // The finalizer only drops the reference to the node.
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
