using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Defines a digital output category of FPGA variables for use in an FPGA subsystem.
    /// </summary>
    public class FPGADOCategory : FPGACategory
    {

        internal FPGADOCategory() : base()
        {
            myNode = null;
        }

        internal FPGADOCategory(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal FPGADOCategory(SectionType node)
        {
            myNode = node;
        }

        // Constructor with user input
        internal FPGADOCategory(string Name, string Description)
        {
            // GetCategoryList in FPGACategory matches this type GUID. If it changes, these
            // sections drop out of that list.
            myNode = new SectionType(Name, "DBCCD3D6-C305-11DD-B13D-775755D89593");
            Initialize();
            _Description = Description;
        }
        
        ~FPGADOCategory()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
