/*
 * Command section that refers to another node as its procedure, stored as a dependent node value
 * under the key Procedure. The public constructor sets Description and that reference after
 * Initialize.
 */
using NationalInstruments.VeriStand.SystemStorage;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	public class CallProcedure : Command
	{
		internal CallProcedure(BaseNodeType node)
		{
			myNode = (SectionType)node;
			return;
		}

		internal CallProcedure(SectionType node)
		{
			myNode = node;
			return;
		}

		internal CallProcedure()
		{
			myNode = null;
			return;
		}

		public CallProcedure(string Name, string Description, BaseNode Procedure)
		{
			myNode = new SectionType(Name, "78c1304c-b691-4751-853c-67994ac9a904");
			Initialize();
			_Description = Description;
			_Procedure = Procedure;
			return;
		}

		~CallProcedure()
		{
			myNode = null;
			return;
		}

		internal override void Initialize()
		{
			base.Initialize();
			return;
		}

		internal virtual BaseNode _Procedure
		{
			get
			{
				BaseNodeType baseNodeType;
				myNode.GetDependentNodeValue("Procedure", out baseNodeType);
				// Returns null when no procedure is linked; otherwise returns the linked node
				// after Utilities.BaseNodeFixType.
				if (baseNodeType == null)
				{
					return null;
				}
				return Utilities.BaseNodeFixType(new BaseNode(baseNodeType));
			}
			set
			{
				// Assigning null removes the link.
				myNode.SetDependentNodeValue("Procedure", (value == null) ? null : value.myNode);
			}
		}

		public virtual BaseNode Procedure
		{
			get
			{
				return _Procedure;
			}
			set
			{
				_Procedure = value;
			}
		}
	}
}
