using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Defines a digital input category of FPGA variables for use in an FPGA subsystem.
    /// </summary>
    public class FPGADICategory : FPGACategory
    {

        internal FPGADICategory() : base()
        {
            myNode = null;
        }

        internal FPGADICategory(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal FPGADICategory(SectionType node)
        {
            myNode = node;
        }

        // Constructor with user input
        internal FPGADICategory(string Name, string Description)
        {
            // GetCategoryList in FPGACategory matches this type GUID. If it changes, these
            // sections drop out of that list.
            myNode = new SectionType(Name, "CC38BA0C-C305-11DD-AD8B-F15655D89593");
            Initialize();
            _Description = Description;
        }
        
        ~FPGADICategory()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
