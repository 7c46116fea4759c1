/*
 * Represents an FPGA digital output variable by wrapping a ChannelType node, either one passed in
 * or one created with a type string that FPGACategory.GetChannelList also lists, so a category
 * holding it returns it. The full constructor builds the node, calls Initialize, then writes each
 * argument to the inherited fields in turn.
 */
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Defines a variable for FPGA digital output
    /// </summary>
    public class FPGADigitalOutput : FPGAChannel
    {

        internal FPGADigitalOutput() : base()
        {
            myNode = null;
        }

        internal FPGADigitalOutput(BaseNodeType node)
        {
            // The cast fails with InvalidCastException for any node that is not a ChannelType.
            myNode = (ChannelType)node;
        }

        internal FPGADigitalOutput(ChannelType node)
        {
            myNode = node;
        }

        internal FPGADigitalOutput(string Name, string Description, double DefaultValue, string Units, uint BitFields, uint ChannelBitOffset, int FXPIWL, uint FXPWL, double Offset, uint PacketIndex, uint PeriodPWM, uint Representation, double Scaling)
        {
            myNode = new ChannelType(Name, "DF397312-C305-11DD-9AEF-AD5755D89593");
            Initialize();
            _Description = Description;
            // DefaultValue is wrapped into a one-element array.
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
        ~FPGADigitalOutput()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
