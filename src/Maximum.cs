/*
 * Wraps a calculated channel of the maximum kind with two operands, X and Y, each either a
 * constant number or a reference to another channel. Each operand is stored as three node
 * properties: a flag saying whether it is constant, a constant value, and an optional
 * dependent-node channel reference. The public properties are read-only, so the SetXValue and
 * SetYValue overloads are the public way to change operands. The constructors create the channel
 * node, call Initialize for defaults and then apply the given operands through those setters.
 */
#pragma warning disable 1591

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	using System;
	using System.Security.Permissions;
	using System.Xml.Serialization;
	using NationalInstruments.VeriStand.SystemStorage;
	
	public class Maximum : CalculatedChannel
	{
		/// <summary>
		/// Marks X as constant, writes the value and removes the X channel reference, so no stale
		/// channel stays attached.
		/// </summary>
		public void SetXValue(double XValue)
		{
			this._XIsConstant = true;
			this._XConstantValue = XValue;
			this.myNode.RemoveProperty(@"CC:Max:XChan");
		}
		
		/// <summary>
		/// Marks X as a channel and stores the reference. An earlier constant value stays stored,
		/// so XIsConstant is what tells the two cases apart when reading back.
		/// </summary>
		public void SetXValue(BaseNode XValue)
		{
			this._XIsConstant = false;
			this._XChannelValue = XValue;
		}
		
		public void SetYValue(double YValue)
		{
			this._YIsConstant = true;
			this._YConstantValue = YValue;
			this.myNode.RemoveProperty(@"CC:Max:YChan");
		}
		
		public void SetYValue(BaseNode YValue)
		{
			this._YIsConstant = false;
			this._YChannelValue = YValue;
		}

		internal Maximum(BaseNodeType node)
		{
			this.myNode = (ChannelType)node;
		}
		
		internal Maximum(ChannelType node)
		{
			this.myNode = node;
		}

		internal Maximum()
		{
			this.myNode = null;
		}

		/// <summary>
		/// The four constructors cover every mix of constant and channel operands. Initialize must
		/// come before the setters, because it resets both operands to constant 0.0.
		/// </summary>
		public Maximum(string Name, string Description, double XValue, double YValue)
		{
			this.myNode = new ChannelType(Name,@"03D3B772-1485-13A6-56D8DB23F9C234C2");

			Initialize();
			this._Description = Description;
			this.SetXValue(XValue);
			this.SetYValue(YValue);
		}
		
		public Maximum(string Name, string Description, double XValue, BaseNode YValue)
		{
			this.myNode = new ChannelType(Name,@"03D3B772-1485-13A6-56D8DB23F9C234C2");

			Initialize();
			this._Description = Description;
			this.SetXValue(XValue);
			this.SetYValue(YValue);
		}
		
		public Maximum(string Name, string Description, BaseNode XValue, double YValue)
		{
			this.myNode = new ChannelType(Name,@"03D3B772-1485-13A6-56D8DB23F9C234C2");

			Initialize();
			this._Description = Description;
			this.SetXValue(XValue);
			this.SetYValue(YValue);
		}
		
		public Maximum(string Name, string Description, BaseNode XValue, BaseNode YValue)
		{
			this.myNode = new ChannelType(Name,@"03D3B772-1485-13A6-56D8DB23F9C234C2");

			Initialize();
			this._Description = Description;
			this.SetXValue(XValue);
			this.SetYValue(YValue);
		}
		
		~Maximum()
		{
			this.myNode = null;
		}
		
		/// <summary>
		/// Records the calculated-channel kind, then sets both operands to constant 0.0 and the
		/// formula string to an empty array.
		/// </summary>
		internal override void Initialize()
		{
			base.Initialize();
			this._CalculatedChannelType = CalculatedChannel.Maximum;
			((BaseNodeType)((ChannelType)this.myNode)).SetBooleanProperty("CC:Max:XConstant", true);
			((BaseNodeType)((ChannelType)this.myNode)).SetBooleanProperty("CC:Max:YConstant", true);
			((BaseNodeType)((ChannelType)this.myNode)).SetDoubleProperty("CC:Max:YConstValue", 0.0);
			((BaseNodeType)((ChannelType)this.myNode)).SetDoubleProperty("CC:Max:XConstValue", 0.0);
			((BaseNodeType)((ChannelType)this.myNode)).SetStringArrayProperty("CalcCh:Formula:FormulaString", new string[0]);
		}
		
		internal virtual Boolean _XIsConstant
		{
			get
			{
				bool value;
				this.myNode.GetBooleanProperty(@"CC:Max:XConstant", out value);
				return value;
			}
			set { this.myNode.SetBooleanProperty(@"CC:Max:XConstant", value); }
		}
		
		public virtual Boolean XIsConstant
		{
			get { return this._XIsConstant; }
		}

		internal virtual Boolean _YIsConstant
		{
			get
			{
				bool value;
				this.myNode.GetBooleanProperty(@"CC:Max:YConstant", out value);
				return value;
			}
			set { this.myNode.SetBooleanProperty(@"CC:Max:YConstant", value); }
		}
		
		public virtual Boolean YIsConstant
		{
			get { return this._YIsConstant; }
		}

		internal virtual Double _YConstantValue
		{
			get
			{
				double value;
				this.myNode.GetDoubleProperty(@"CC:Max:YConstValue", out value);
				return value;
			}
			set { this.myNode.SetDoubleProperty(@"CC:Max:YConstValue", value); }
		}
		
		public virtual Double YConstantValue
		{
			get { return this._YConstantValue; }
		}

		internal virtual Double _XConstantValue
		{
			get
			{
				double value;
				this.myNode.GetDoubleProperty(@"CC:Max:XConstValue", out value);
				return value;
			}
			set { this.myNode.SetDoubleProperty(@"CC:Max:XConstValue", value); }
		}
		
		public virtual Double XConstantValue
		{
			get { return this._XConstantValue; }
		}

		/// <summary>
		/// Returns null when no reference is stored, for example right after SetXValue(double)
		/// removed it. Otherwise the node is wrapped and passed through BaseNodeFixType.
		/// </summary>
		internal virtual BaseNode _XChannelValue
		{
			get
			{
				NationalInstruments.VeriStand.SystemStorage.BaseNodeType value;
				this.myNode.GetDependentNodeValue("CC:Max:XChan", out value);
				if (value == null)
					return null;
				return Utilities.BaseNodeFixType(new BaseNode(value));
			}
			set { this.myNode.SetDependentNodeValue(@"CC:Max:XChan", value == null ? null : value.myNode); }
		}
		
		public virtual BaseNode XChannelValue
		{
			get { return this._XChannelValue; }
		}

		internal virtual BaseNode _YChannelValue
		{
			get
			{
				NationalInstruments.VeriStand.SystemStorage.BaseNodeType value;
				this.myNode.GetDependentNodeValue("CC:Max:YChan", out value);
				if (value == null)
					return null;
				return Utilities.BaseNodeFixType(new BaseNode(value));
			}
			set { this.myNode.SetDependentNodeValue(@"CC:Max:YChan", value == null ? null : value.myNode); }
		}
		
		public virtual BaseNode YChannelValue
		{
			get { return this._YChannelValue; }
		}
	}
}

#pragma warning restore 1591
