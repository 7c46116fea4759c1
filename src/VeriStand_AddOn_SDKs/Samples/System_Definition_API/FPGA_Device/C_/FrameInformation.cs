using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Use this object to add special frame information channels such as, Receive Time and Frame ID, to your FPGA Device.
	/// </summary>
	public class FrameInformation : Section
	{
		internal FrameInformation(SystemStorage.BaseNodeType node)
		{
			myNode = (SystemStorage.SectionType)node;
		}

		internal FrameInformation(SystemStorage.SectionType node)
		{
			myNode = node;
		}

		internal FrameInformation()
		{
			myNode = null;
		}

		internal FrameInformation(string name, bool createTimeInformationChannels, bool createFrameID, uint id)
		{
			myNode = new SystemStorage.SectionType(name, "a5d35785-178b-4458-a99d-9cddf0d92894");
			Initialize();
			// Passing null when the flag is false makes the Add method return false, so the
			// channel is simply not created.
			AddReceiveTime(createTimeInformationChannels ? new ReceiveTime(Utilities.GetLocalizedNameByGUID("5360e34e-8139-4412-a52c-3ae6de6b4e75")) : null);
			AddTimeDifference(createTimeInformationChannels ? new TimeDifference(Utilities.GetLocalizedNameByGUID("14be042c-ac77-4e2a-a7b5-1acf515f0739")) : null);
			// The id is used only when createFrameID is true. The localized name is looked up by
			// the same GUID that GetFrameID matches on.
			AddFrameID(createFrameID ? new FrameID(Utilities.GetLocalizedNameByGUID("d7ac6099-8a25-40b4-832e-fff1be79d6c8"), id) : null);
		}

		~FrameInformation()
		{
			myNode = null;
		}

		internal override void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// Gets the receive time channel if it exists
		/// </summary>
		/// <returns>ReceiveTime object or null if the channel does not exist.</returns>
		public ReceiveTime GetReceiveTime()
		{
			// Only the first child with a matching type GUID is returned; any further matches are
			// ignored.
			string[] myGUID = new string[] { "5360e34e-8139-4412-a52c-3ae6de6b4e75" };
			foreach (SystemStorage.BaseNodeType node in myNode.GetNodeChildren(false, SystemStorage.TraversalMode.ImmediateChildrenOnly))
			{
				if (myGUID.Contains(node.TypeGUID))
				{
					return (ReceiveTime)Utilities.BaseNodeFixType(new ReceiveTime((SystemStorage.ChannelType)node));
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the time difference channel if it exists
		/// </summary>
		/// <returns>TimeDifference object or null if the channel does not exist.</returns>
		public TimeDifference GetTimeDifference()
		{
			// Only the first child with a matching type GUID is returned, and null means none was
			// found.
			string[] myGUID = new string[] { "14be042c-ac77-4e2a-a7b5-1acf515f0739" };
			foreach (SystemStorage.BaseNodeType node in myNode.GetNodeChildren(false, SystemStorage.TraversalMode.ImmediateChildrenOnly))
			{
				if (myGUID.Contains(node.TypeGUID))
				{
					return (TimeDifference)Utilities.BaseNodeFixType(new TimeDifference((SystemStorage.ChannelType)node));
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the frame ID channel if it exists.
		/// </summary>
		/// <returns>FrameID object or null if the channel does not exist.</returns>
		public FrameID GetFrameID()
		{
			// Only the first child with a matching type GUID is returned, and null means none was
			// found.
			string[] myGUID = new string[] { "d7ac6099-8a25-40b4-832e-fff1be79d6c8" };
			foreach (SystemStorage.BaseNodeType node in myNode.GetNodeChildren(false, SystemStorage.TraversalMode.ImmediateChildrenOnly))
			{
				if (myGUID.Contains(node.TypeGUID))
				{
					return (FrameID)Utilities.BaseNodeFixType(new FrameID((SystemStorage.ChannelType)node));
				}
			}
			return null;
		}

		/// <summary>
		/// Add a ReceiveTime object to this FrameInformation section.
		/// </summary>
		/// <param name="receiveTime">ReceiveTime object</param>
		/// <returns>True if successful.</returns>
		internal bool AddReceiveTime(ReceiveTime receiveTime)
		{
			// Null returns false instead of throwing, which the constructor relies on to skip
			// optional channels.
			if (receiveTime == null)
			{
				return false;
			}

			SystemStorage.ChannelType[] T = new SystemStorage.ChannelType[] { (SystemStorage.ChannelType)receiveTime.myNode };
			return myNode.AddMultipleChannelType(ref T, SystemStorage.DuplicateOp.Update);
		}

		/// <summary>
		/// Add a TimeDifference object to this FrameInformation section.
		/// </summary>
		/// <param name="timeDifference">TimeDifference object</param>
		/// <returns>True if successful.</returns>
		internal bool AddTimeDifference(TimeDifference timeDifference)
		{
			if (timeDifference == null)
			{
				return false;
			}

			SystemStorage.ChannelType[] T = new SystemStorage.ChannelType[] { (SystemStorage.ChannelType)timeDifference.myNode };
			return myNode.AddMultipleChannelType(ref T, SystemStorage.DuplicateOp.Update);

		}

		/// <summary>
		/// Add a FrameID object to this FrameInformation section.
		/// </summary>
		/// <param name="frameID">FrameID object</param>
		/// <returns>True if successful.</returns>
		internal bool AddFrameID(FrameID frameID)
		{
			if (frameID == null)
			{
				return false;
			}

			SystemStorage.ChannelType[] T = new SystemStorage.ChannelType[] { (SystemStorage.ChannelType)frameID.myNode };
			return myNode.AddMultipleChannelType(ref T, SystemStorage.DuplicateOp.Update);
		}
	}
}
