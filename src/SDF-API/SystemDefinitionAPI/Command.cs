/*
 * Base section for commands such as CallProcedure; its constructors only store or cast the given
 * node, and Initialize defers to Section.
 */
using NationalInstruments.VeriStand.SystemStorage;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	public class Command : Section
	{
		internal Command(BaseNodeType node)
		{
			myNode = (SectionType)node;
			return;
		}

		internal Command(SectionType node)
		{
			myNode = node;
			return;
		}

		internal Command()
		{
			myNode = null;
			return;
		}

		~Command()
		{
			myNode = null;
			return;
		}

		internal override void Initialize()
		{
			base.Initialize();
			return;
		}
	}
}
