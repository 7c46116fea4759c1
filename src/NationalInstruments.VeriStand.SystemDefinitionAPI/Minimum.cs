namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// The Minimum class is used to store information about a channel that takes
	/// the minimum of one or two sources. If only one source is provided, 
	/// it assumes the other is a constant.
	/// </summary>
	public class Minimum : CalculatedChannel
	{
		#region Public Methods
		/// <summary>
		/// Sets the X value for a Minimum CC channel.
		/// </summary>
		public void SetXValue(double XValue)
		{
			// Removing the X dependent node keeps a previously linked channel from lingering once
			// X is a constant.
			_XIsConstant = true;
			_XConstantValue = XValue;
			myNode.RemoveProperty("CC:Min:XValue");
		}

		/// <summary>
		/// Sets the X value for a Minimum CC channel.
		/// </summary>
		/// <remarks>Passing null to this method will remove any set value.</remarks>
		public void SetXValue(BaseNode XValue)
		{
			// The stored constant is left in place; only the flag changes, so XConstantValue still
			// returns the old number.
			_XIsConstant = false;
			_XChannelValue = XValue;
		}

		/// <summary>
		/// Sets the Y value for a Minimum CC channel.
		/// </summary>
		public void SetYValue(double YValue)
		{
			_YIsConstant = true;
			_YConstantValue = YValue;
			myNode.RemoveProperty("CC:Min:YValue");
		}

		/// <summary>
		/// Sets the Y value for a Minimum CC channel.
		/// </summary>
		/// <remarks>Passing null to this method will remove any set value.</remarks>
		public void SetYValue(BaseNode YValue)
		{
			_YIsConstant = false;
			_YChannelValue = YValue;
		}
		#endregion

		#region Internal Constructors, Destructors, and Private Methods
		/// <summary>
		/// A node that is not a ChannelType makes this cast throw InvalidCastException.
		/// </summary>
		internal Minimum(SystemStorage.BaseNodeType node)
		{
			myNode = (SystemStorage.ChannelType)node;
		}

		internal Minimum(SystemStorage.ChannelType node)
		{
			myNode = node;
		}

		internal Minimum()
		{
			// Members that reach myNode fail until a node is assigned.
			myNode = null;
		}
		#endregion
		#region API Constructors, Destructors, and Private Methods
		/// <summary>
		/// Create a new calculated channel using custom minimum logic.
		/// </summary>
		public Minimum(string Name, string Description, double XValue, double YValue)
		{
			myNode = new SystemStorage.ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
			// Initialize must come before SetXValue and SetYValue, because it writes X and Y as
			// constant 0.0 and would overwrite values set earlier.
			Initialize();

			_Description = Description;
			SetXValue(XValue);
			SetYValue(YValue);
		}

		/// <summary>
		/// Create a new calculated channel using custom minimum logic.
		/// </summary>
		public Minimum(string Name, string Description, double XValue, BaseNode YValue)
		{
			myNode = new SystemStorage.ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
			Initialize();

			_Description = Description;
			SetXValue(XValue);
			SetYValue(YValue);
		}

		/// <summary>
		/// Create a new calculated channel using custom minimum logic.
		/// </summary>
		public Minimum(string Name, string Description, BaseNode XValue, double YValue)
		{
			myNode = new SystemStorage.ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
			Initialize();

			_Description = Description;
			SetXValue(XValue);
			SetYValue(YValue);
		}

		/// <summary>
		/// Create a new calculated channel using custom minimum logic.
		/// </summary>
		public Minimum(string Name, string Description, BaseNode XValue, BaseNode YValue)
		{
			myNode = new SystemStorage.ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
			Initialize();

			_Description = Description;
			SetXValue(XValue);
			SetYValue(YValue);
		}

		/// <summary>
		/// Destructor for this class.
		/// </summary>
		~Minimum()
		{
			myNode = null;
		}

		internal override void Initialize()
		{
			base.Initialize();

			// Defaults: both inputs are constant 0.0 and the formula string is an empty array, so
			// an unset channel compares 0.0 with 0.0.
			_CalculatedChannelType = CalculatedChannel.Minimum;
			((SystemStorage.ChannelType)myNode).SetBooleanProperty("CC:Min:XConstant", true);
			((SystemStorage.ChannelType)myNode).SetBooleanProperty("CC:Min:YConstant", true);
			((SystemStorage.ChannelType)myNode).SetDoubleProperty("CC:Min:YConstValue", 0.0);
			((SystemStorage.ChannelType)myNode).SetDoubleProperty("CC:Min:XConstValue", 0.0);
			((SystemStorage.ChannelType)myNode).SetStringArrayProperty("CalcCh:Formula:FormulaString", new string[0]);
		}

		#endregion
		#region Public Properties

		/// <summary>
		/// The setter is internal; callers change X only through SetXValue, which keeps the flag,
		/// the constant and the dependent node consistent.
		/// </summary>
		internal virtual bool _XIsConstant
		{
			get
			{
				bool value;
				myNode.GetBooleanProperty("CC:Min:XConstant", out value);
				return value;
			}
			set
			{
				myNode.SetBooleanProperty("CC:Min:XConstant", value);
			}
		}

		/// <summary>
		/// Returns true if X is constant.
		/// </summary>
		public virtual bool XIsConstant
		{
			get
			{
				return _XIsConstant;
			}
		}

		internal virtual bool _YIsConstant
		{
			get
			{
				bool value;
				myNode.GetBooleanProperty("CC:Min:YConstant", out value);
				return value;
			}
			set
			{
				myNode.SetBooleanProperty("CC:Min:YConstant", value);
			}
		}

		/// <summary>
		/// Returns true if Y is constant.
		/// </summary>
		public virtual bool YIsConstant
		{
			get
			{
				return _YIsConstant;
			}
		}

		internal virtual double _YConstantValue
		{
			get
			{
				double value;
				myNode.GetDoubleProperty("CC:Min:YConstValue", out value);
				return value;
			}
			set
			{
				myNode.SetDoubleProperty("CC:Min:YConstValue", value);
			}
		}

		/// <summary>
		/// Returns constant value of Y.
		/// </summary>
		public virtual double YConstantValue
		{
			get
			{
				return _YConstantValue;
			}
		}

		internal virtual double _XConstantValue
		{
			get
			{
				double value;
				myNode.GetDoubleProperty("CC:Min:XConstValue", out value);
				return value;
			}
			set
			{
				myNode.SetDoubleProperty("CC:Min:XConstValue", value);
			}
		}

		/// <summary>
		/// Returns constant value of X.
		/// </summary>
		public virtual double XConstantValue
		{
			get
			{
				return _XConstantValue;
			}
		}

		internal virtual BaseNode _XChannelValue
		{
			get
			{
				SystemStorage.BaseNodeType foundNode;
				myNode.GetDependentNodeValue("CC:Min:XValue", out foundNode);
				// Null when no channel is linked, for example after SetXValue(double) removed it.
				if (foundNode == null)
				{
					return null;
				}

				// A wrapper is built from the stored node on every read instead of being cached.
				return Utilities.BaseNodeFixType(new BaseNode(foundNode));
			}
			set
			{
				myNode.SetDependentNodeValue("CC:Min:XValue", (value == null) ? null : value.myNode);
			}
		}

		/// <summary>
		/// Returns dependent node of X.
		/// </summary>
		public virtual BaseNode XChannelValue
		{
			get
			{
				return _XChannelValue;
			}
		}

		internal virtual BaseNode _YChannelValue
		{
			get
			{
				SystemStorage.BaseNodeType foundNode;
				myNode.GetDependentNodeValue("CC:Min:YValue", out foundNode);
				if (foundNode == null)
				{
					return null;
				}

				return Utilities.BaseNodeFixType(new BaseNode(foundNode));
			}
			set
			{
				myNode.SetDependentNodeValue("CC:Min:YValue", (value == null) ? null : value.myNode);
			}
		}

		/// <summary>
		/// Returns dependent node of Y.
		/// </summary>
		public virtual BaseNode YChannelValue
		{
			get
			{
				return _YChannelValue;
			}
		}
		#endregion
	}
}
