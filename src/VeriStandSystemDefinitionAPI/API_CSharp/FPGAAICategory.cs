using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Defines an analog input category of FPGA variables for use in an FPGA subsystem.
    /// </summary>
    public class FPGAAICategory : FPGACategory
    {

        internal FPGAAICategory() : base()
        {
            myNode = null;
        }

        internal FPGAAICategory(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal FPGAAICategory(SectionType node)
        {
            myNode = node;
        }

        // Constructor with user input
        internal FPGAAICategory(string Name, string Description)
        {
            // GetCategoryList in FPGACategory matches this type GUID. If it changes, these
            // sections drop out of that list.
            myNode = new SectionType(Name, "9BA9AC6A-C24D-11DD-A337-735B56D89593");
            Initialize();
            _Description = Description;
        }
        
        ~FPGAAICategory()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
