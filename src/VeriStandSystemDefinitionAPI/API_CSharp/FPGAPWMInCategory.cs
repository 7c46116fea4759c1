using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Defines a pulse-width modulation input category of FPGA variables for use in an FPGA subsystem.
    /// </summary>
    public class FPGAPWMInCategory : FPGACategory
    {

        internal FPGAPWMInCategory() : base()
        {
            myNode = null;
        }

        internal FPGAPWMInCategory(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal FPGAPWMInCategory(SectionType node)
        {
            myNode = node;
        }

        // Constructor with user input
        internal FPGAPWMInCategory(string Name, string Description)
        {
            // GetCategoryList in FPGACategory matches this type GUID. If it changes, these
            // sections drop out of that list.
            myNode = new SectionType(Name, "E7A92E98-C305-11DD-AFB9-F45755D89593");
            Initialize();
            _Description = Description;
        }
        
        ~FPGAPWMInCategory()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
