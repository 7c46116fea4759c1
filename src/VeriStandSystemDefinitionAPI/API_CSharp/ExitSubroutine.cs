using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Exit Subroutine - command to exit subroutine; return execution to the point following the subroutine call.  Use this command instead of a branch
    /// </summary>
    public class ExitSubroutine : Command
    {

        internal ExitSubroutine() : base()
        {
            myNode = null;
        }

        internal ExitSubroutine(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal ExitSubroutine(SectionType node)
        {
            myNode = node;
        }

        // Constructor with user input
        public ExitSubroutine(string Name, string Description)
        {
            // This constructor is public, unlike the other constructors here, so callers outside
            // the assembly can build this command directly. The node is created and initialized
            // before the description is set.
            myNode = new SectionType(Name, "a48694e4-1904-4215-b4b8-a6c6f5e4d7ac");
            Initialize();
            _Description = Description;
        }

        ~ExitSubroutine()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
