/*
 * Builds and reads an averaging calculated channel whose settings live as properties on its
 * ChannelType node. Initialize writes defaults: no channel, 10 points and an empty formula string
 * array. The public constructor then overwrites them; for example, new Average(n, d, 5, ch) leaves
 * CC:Ave:NPoints at 5, not 10.
 */
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.XMLReader;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	public class Average : CalculatedChannel
	{
		/// <summary>
		/// Throws InvalidCastException when node is not a ChannelType.
		/// </summary>
		internal Average(BaseNodeType node)
		{
			myNode = (ChannelType)node;
			return;
		}

		internal Average(ChannelType node)
		{
			myNode = node;
			return;
		}

		internal Average()
		{
			myNode = null;
			return;
		}

		public Average(string Name, string Description, uint NumberOfPoints, Channel ChannelToAverage)
		{
			myNode = new ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
			Initialize();
			_Description = Description;
			_NumberOfPoints = NumberOfPoints;
			_ChannelToAverage = ChannelToAverage;
			return;
		}

		~Average()
		{
			myNode = null;
			return;
		}

		internal override void Initialize()
		{
			base.Initialize();
			_CalculatedChannelType = CalculatedChannel.Average;
			myNode.SetDependentNodeValue("CC:Ave:Chan", null);
			myNode.SetU32Property("CC:Ave:NPoints", 10U);
			myNode.SetStringArrayProperty("CalcCh:Formula:FormulaString", new string[0]);
			return;
		}

		internal virtual BaseNode _ChannelToAverage
		{
			get
			{
				BaseNodeType baseNodeType;
				// When no channel is linked, the getter yields null rather than a wrapped empty
				// node.
				myNode.GetDependentNodeValue("CC:Ave:Chan", out baseNodeType);
				if (baseNodeType == null)
				{
					return null;
				}
				return Utilities.BaseNodeFixType(new BaseNode(baseNodeType));
			}
			set
			{
				// Null clears the link; otherwise the wrapper's underlying node is stored, not the
				// wrapper itself.
				myNode.SetDependentNodeValue("CC:Ave:Chan", (value == null) ? null : value.myNode);
			}
		}

		public virtual BaseNode ChannelToAverage
		{
			get
			{
				return _ChannelToAverage;
			}
			set
			{
				_ChannelToAverage = value;
			}
		}

		internal virtual uint _NumberOfPoints
		{
			get
			{
				uint result;
				myNode.GetU32Property("CC:Ave:NPoints", out result);
				return result;
			}
			set
			{
				myNode.SetU32Property("CC:Ave:NPoints", value);
			}
		}

		public virtual uint NumberOfPoints
		{
			get
			{
				return _NumberOfPoints;
			}
			set
			{
				_NumberOfPoints = value;
			}
		}
	}
}
