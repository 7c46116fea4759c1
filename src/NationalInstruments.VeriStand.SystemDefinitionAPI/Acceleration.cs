namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// The Acceleration class is used to store information about a channel that calculates acceleration.
	/// </summary>
	/// <remarks>Acceleration is only calculated if the output is a scalar.
	/// </remarks>
	public class Acceleration : CalculatedChannel
	{
		#region Constructors, Destructors, and Private Methods
		/// <summary>
		/// Throws InvalidCastException if the node is not a ChannelType.
		/// </summary>
		internal Acceleration(SystemStorage.BaseNodeType node)
		{
			myNode = (SystemStorage.ChannelType)node;
		}
		internal Acceleration(SystemStorage.ChannelType node)
		{
			myNode = node;
		}
		/// <summary>
		/// myNode stays null, so any member that uses it throws until a node is assigned.
		/// </summary>
		internal Acceleration()
		{
			myNode = null;
		}

		/// <summary>
		/// Create a new calculated channel using custom acceleration logic.
		/// </summary>
		public Acceleration(string Name, string Description, string Units,
			BaseNode ChannelToAnalyze, BaseNode ChannelForVelocity)
		{
			myNode = new SystemStorage.ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
			// Initialize clears both channel links. It must run before the assignments below, or
			// the channels passed in would be reset to null.
			Initialize();

			_Description = Description;
			_Units = Units;
			_VelocityChannel = ChannelForVelocity;
			_XChannel = ChannelToAnalyze;
		}

		/// <summary>
		/// Destructor for this class.
		/// </summary>
		~Acceleration()
		{
			myNode = null;
		}

		internal override void Initialize()
		{
			base.Initialize();

			// Marks the calculation kind and then writes empty values. Both channel links start
			// unset and the formula list starts with no entries.
			_CalculatedChannelType = CalculatedChannel.Acceleration;
			((SystemStorage.ChannelType)myNode).SetDependentNodeValue("CC:Accel:VelChan", (SystemStorage.BaseNodeType)null);
			((SystemStorage.ChannelType)myNode).SetDependentNodeValue("CC:Accel:XChan", (SystemStorage.BaseNodeType)null);
			((SystemStorage.ChannelType)myNode).SetStringArrayProperty("CalcCh:Formula:FormulaString", new string[0]);
		}

		#endregion

		#region Public Properties


		internal virtual BaseNode _VelocityChannel
		{
			get
			{
				SystemStorage.BaseNodeType foundNode;
				// foundNode is null when no velocity channel is linked, and the getter then
				// returns null.
				myNode.GetDependentNodeValue("CC:Accel:VelChan", out foundNode);
				if (foundNode == null)
				{
					return null;
				}

				return Utilities.BaseNodeFixType(new BaseNode(foundNode));
			}
			set
			{
				// Assigning null clears the link.
				myNode.SetDependentNodeValue("CC:Accel:VelChan", (value == null) ? null : value.myNode);
			}
		}

		/// <summary>
		/// Returns velocity channel value.
		/// </summary>
		public virtual BaseNode VelocityChannel
		{
			get
			{
				return _VelocityChannel;
			}
			set
			{
				_VelocityChannel = value;
			}
		}

		internal virtual BaseNode _XChannel
		{
			get
			{
				SystemStorage.BaseNodeType foundNode;
				// foundNode is null when no X channel is linked, and the getter then returns null.
				myNode.GetDependentNodeValue("CC:Accel:XChan", out foundNode);
				if (foundNode == null)
				{
					return null;
				}

				return Utilities.BaseNodeFixType(new BaseNode(foundNode));
			}
			set
			{
				// Assigning null clears the link.
				myNode.SetDependentNodeValue("CC:Accel:XChan", (value == null) ? null : value.myNode);
			}
		}

		/// <summary>
		/// Returns X channel value.
		/// </summary>
		public virtual BaseNode XChannel
		{
			get
			{
				return _XChannel;
			}
			set
			{
				_XChannel = value;
			}
		}

		#endregion
	}
}
