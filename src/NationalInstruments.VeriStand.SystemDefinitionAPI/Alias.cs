using NationalInstruments.VeriStand.SystemDefinitionAPI.ChannelSupport;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Represents the information stored on a system definition for aliases.
	/// </summary>
	public class Alias : BaseNode, IChannel
	{
		#region Internal Constructors, Destructors, and Private Methods
		/// <summary>
		/// Throws InvalidCastException unless the node is an AliasType; there is no
		/// null-on-mismatch path as in the CustomDevice node constructor.
		/// </summary>
		internal Alias(SystemStorage.BaseNodeType node)
		{
			myNode = (SystemStorage.AliasType)node;
		}
		internal Alias(SystemStorage.AliasType node)
		{
			myNode = node;
		}
		/// <summary>
		/// Leaves myNode null, so every member that reads the node throws until a node is assigned.
		/// </summary>
		internal Alias()
		{
			myNode = null;
		}
		#endregion
		#region API Constructors, Destructors, and Private Methods

		/// <summary>
		/// Constructs an new alias node.
		/// </summary>
		public Alias(string Name, string Description, string LinkedChannelPath)
		{
			myNode = new SystemStorage.AliasType(Name, "2c11e122-dad9-44da-989c-a66ff203fa31");
			// Initialize clears "Referenced Channel", so it must run before the link is set below
			// or the link would be wiped.
			Initialize();

			_Description = Description;
			// This overload stores the link as a path string, while the Channel overload stores a
			// node reference.
			myNode.SetDependentNodeValue("Referenced Channel", LinkedChannelPath);
		}
		/// <summary>
		/// Constructs an new alias node.
		/// </summary>
		public Alias(string Name, string Description, Channel LinkedChannelReference)
		{
			myNode = new SystemStorage.AliasType(Name, "2c11e122-dad9-44da-989c-a66ff203fa31");
			Initialize();

			_Description = Description;
			_LinkedChannel = LinkedChannelReference;
		}

		/// <summary>
		/// Destructor for this class.
		/// </summary>
		~Alias()
		{
			myNode = null;
		}

		internal override void Initialize()
		{
			base.Initialize();

			((SystemStorage.AliasType)myNode).SetDependentNodeValue("Referenced Channel", (SystemStorage.BaseNodeType)null);
		}

		#endregion
		#region Public Properties
		/// <summary>
		/// The scaled units of this channel
		/// </summary>
		public virtual string ScaleUnits => ChannelSupport.ChannelUtilities.GetScaledUnits(this);

		public bool IsReadable => ChannelSupport.ChannelUtilities.GetChannelReadability(this);

		public bool IsWritable => ChannelSupport.ChannelUtilities.GetChannelWritability(this);

		internal virtual BaseNode _LinkedChannel
		{
			get
			{
				SystemStorage.BaseNodeType foundNode;
				myNode.GetDependentNodeValue("Referenced Channel", out foundNode);
				// An alias with no linked channel yields null rather than an empty node.
				if (foundNode == null)
				{
					return null;
				}

				// The raw node is wrapped and then converted to its specific subtype.
				return Utilities.BaseNodeFixType(new BaseNode(foundNode));
			}
			set
			{
				// Assigning null clears the link.
				myNode.SetDependentNodeValue("Referenced Channel", (value == null) ? null : value.myNode);
			}
		}

		/// <summary>
		/// Gets/sets the linked channel.
		/// </summary>
		public virtual BaseNode LinkedChannel
		{
			get
			{
				return _LinkedChannel;
			}
			set
			{
				_LinkedChannel = value;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="BaseNode"/> that is the data source.
		/// </summary>
		public virtual BaseNode DataSource
		{
			get => ChannelUtilities.GetDataSource(this);

			set => ChannelUtilities.SetDataSource(this, value);
		}

		public int ColumnDimensions => ChannelUtilities.GetColumnDimensions(this);

		public int RowDimensions => ChannelUtilities.GetRowDimensions(this);

		/// <summary>
		/// Gets or sets the units.
		/// </summary>
		public string Units
		{
			get => ChannelUtilities.GetUnits(this);

			set => ChannelUtilities.SetUnits(this, value);
		}

		/// <summary>
		/// Removes the data source.
		/// </summary>
		public void RemoveDataSource()
		{
			ChannelUtilities.RemoveDataSource(this);
		}

		public bool GetValueTable(out string[] names, out double[] values)
		{
			return ChannelUtilities.GetValueTable(this, out names, out values);
		}

		#endregion
	}
}
