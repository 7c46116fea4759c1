namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	using System;
	using System.Linq;
	using NationalInstruments.VeriStand.SystemStorage;
	
	/// <summary>
	/// Represents an interface channels section container. This class should not be used by end users.
	/// </summary>
	public class InterfaceChannels : Section
	{
		#region Constructors
		#region Internal-only
		/// <summary>
		/// Initializes a new instance of the <see cref="InterfaceChannels"/> class.
		/// </summary>
		/// <param name="node">The section container node to use for initialization.</param>
		internal InterfaceChannels(BaseNodeType node)
		{
			// The cast throws InvalidCastException if the node is not a SectionType.
			myNode = (SectionType)node;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InterfaceChannels"/> class.
		/// </summary>
		/// <param name="node">The section container node to use for initialization.</param>
		internal InterfaceChannels(SectionType node)
		{
			myNode = node;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InterfaceChannels"/> class.
		/// </summary>
		internal InterfaceChannels()
		{
			// This creates a fresh section node with the interface channels type GUID, then runs
			// Initialize on it.
			myNode = new SectionType(this.Name, "296f122b-db8d-4bc2-841c-2b8fb00ccc50");
			Initialize();
		}
		#endregion
		#endregion
		#region Private members
		/// <summary>
		/// Finalizes an instance of the <see cref="InterfaceChannels"/> class.
		/// </summary>
		~InterfaceChannels()
		{
			myNode = null;
		}
		#endregion
		#region Internal methods
		#region Sleep Mode
		/// <summary>
		/// Performs custom initialization of a node.
		/// </summary>
		internal override void Initialize()
		{
			base.Initialize();
		}
		#endregion
		#endregion
		#region Public methods

		#region Sleep Mode
		/// <summary>
		/// Returns a sleep mode channel from the container.
		/// </summary>
		/// <returns>A <see cref="SleepMode"/> object with corresponding data. If no sleep mode channels exist, this method returns null.</returns>
		public SleepMode GetSleepModeChannel()
		{
			// Only direct children are searched. The first child whose type GUID is in this list
			// is returned, so any later sleep mode channels are never returned.
			string[] CHANNEL_GUIDS = { "dad76805-fbe2-4757-a14f-a4c5748ef967" };
			foreach (BaseNodeType chan in myNode.GetNodeChildren(false, TraversalMode.NonRecursive))
			{
				if (CHANNEL_GUIDS.Contains(chan.TypeGUID))
				{
					// The wrapper is passed through Utilities.BaseNodeFixType before being
					// returned as a SleepMode.
					return (SleepMode)Utilities.BaseNodeFixType(new SleepMode((ChannelType)chan));
				}
			}
			return null;
		}
		/// <summary>
		/// Adds a sleep mode channel to the container.
		/// </summary>
		/// <param name="sleepMode">A sleep mode channel to add.</param>
		/// <returns>True if the sleep mode channel was added to the collection. If sleep mode channel already exists on this container, returns true without any modification to the container.</returns>
		internal bool AddSleepMode( SleepMode sleepMode)
		{
			// A null argument returns false instead of throwing.
			if (sleepMode == null) return false;
			ChannelType[] channels = { (ChannelType)sleepMode.myNode };
			// DuplicateOp.Ignore means that adding an existing sleep mode channel leaves the
			// container unchanged.
			return ((SectionType)myNode).AddMultipleChannelType(ref channels, DuplicateOp.Ignore);
		}
		#endregion
		#endregion
	}
}
