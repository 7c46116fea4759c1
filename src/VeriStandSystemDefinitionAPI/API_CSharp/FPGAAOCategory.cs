using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Defines an analog output category of FPGA variables for use in an FPGA subsystem.
    /// </summary>
    public class FPGAAOCategory : FPGACategory
    {

        internal FPGAAOCategory() : base()
        {
            myNode = null;
        }

        internal FPGAAOCategory(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal FPGAAOCategory(SectionType node)
        {
            myNode = node;
        }

        // Constructor with user input
        internal FPGAAOCategory(string Name, string Description)
        {
            // GetCategoryList in FPGACategory matches this type GUID. If it changes, these
            // sections drop out of that list.
            myNode = new SectionType(Name, "96FA05EE-C305-11DD-9069-355555D89593");
            Initialize();
            _Description = Description;
        }
        
        ~FPGAAOCategory()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
