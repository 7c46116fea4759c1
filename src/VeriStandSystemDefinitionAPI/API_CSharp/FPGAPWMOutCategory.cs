using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Defines a pulse-width modulation output category of FPGA variables for use in an FPGA subsystem.
    /// </summary>
    public class FPGAPWMOutCategory : FPGACategory
    {

        internal FPGAPWMOutCategory() : base()
        {
            myNode = null;
        }

        internal FPGAPWMOutCategory(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal FPGAPWMOutCategory(SectionType node)
        {
            myNode = node;
        }

        // Constructor with user input
        internal FPGAPWMOutCategory(string Name, string Description)
        {
            // GetCategoryList in FPGACategory matches this type GUID. If it changes, these
            // sections drop out of that list.
            myNode = new SectionType(Name, "FB932F94-C305-11DD-BEE2-D05855D89593");
            Initialize();
            _Description = Description;
        }
        ~FPGAPWMOutCategory()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
