/*
 * Wraps a ChannelType node as an FPGA pulse-width modulation input variable, and a newly created
 * node gets one of the type strings that FPGACategory.GetChannelList matches. Construction either
 * adopts an existing node or builds one, runs Initialize, and then assigns every setting to the
 * inherited fields.
 */
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Defines a variable for a pulse-width modulation FPGA input
    /// </summary>
    public class FPGAPWMInput : FPGAChannel
    {

        internal FPGAPWMInput() : base()
        {
            myNode = null;
        }

        internal FPGAPWMInput(BaseNodeType node)
        {
            // Any node that is not a ChannelType makes this cast throw InvalidCastException.
            myNode = (ChannelType)node;
        }

        internal FPGAPWMInput(ChannelType node)
        {
            myNode = node;
        }

        internal FPGAPWMInput(string Name, string Description, double DefaultValue, string Units, uint BitFields, uint ChannelBitOffset, int FXPIWL, uint FXPWL, double Offset, uint PacketIndex, uint PeriodPWM, uint Representation, double Scaling)
        {
            myNode = new ChannelType(Name, "EB58352A-C305-11DD-B8C7-165855D89593");
            Initialize();
            _Description = Description;
            // The scalar default is stored as an array holding that one value.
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
        ~FPGAPWMInput()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
