using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
    /// This class represents the Mode Information section
    /// </summary>
	public class ModeInformation : Section
	{
		/// <summary>
        /// Internal constructor which takes a base node type.  Do not use.
        /// </summary>
        internal ModeInformation(SystemStorage.BaseNodeType node)
        {
            // The cast throws InvalidCastException when the node is not a SectionType.
            myNode = (SectionType)node;
        }
        /// <summary>
        /// Internal constructor which takes a section type.  Do not use.
        /// </summary>
        internal ModeInformation(SystemStorage.SectionType node)
        {
            myNode = node;
        }
        /// <summary>
        /// Internal constructor.  Do not use.
        /// </summary>
        internal ModeInformation() { myNode = null; }

        /// <summary>
        /// Internal constructor to create a machine element from parameters.  Do not use.
        /// </summary>
        internal ModeInformation(string name, bool createTimeInformationChannels)
        {
            // This type GUID marks the section. The channel GUIDs used below must match those
            // searched for by GetReceiveTime and GetTimeDifference.
            myNode = new SectionType(name, "9f30a6c5-dd84-4124-96ac-db63c262b580");
            this.Initialize();
            // When false, the section is created without time channels, and both getters return
            // null. Each channel's display name is looked up by the same GUID as its type GUID.
            if (createTimeInformationChannels)
            {
                this.AddReceiveTime(new ModeReceiveTime(Utilities.GetLocalizedNameByGUID("71fbd310-40df-4a8a-bc2b-4c4a45f75b12")));
                this.AddTimeDifference(new ModeTimeDifference(Utilities.GetLocalizedNameByGUID("8c0ce36c-65cd-4bd5-b342-0ea398b184ff")));
            }
        }

        /// <summary>
        /// This function returns the ModeReceiveTime channel node.
        /// </summary>
        public ModeReceiveTime GetReceiveTime()
        {
            // This lookup uses the ModeReceiveTime type GUID, so it must stay equal to the GUID in
            // the ModeReceiveTime constructor. It returns null when no such channel exists.
            SystemStorage.BaseNodeType tempNode = myNode.FindNodeMatchGUID("71fbd310-40df-4a8a-bc2b-4c4a45f75b12");
            if (tempNode == null)
            {
                return null;
            }
            return new ModeReceiveTime(tempNode);
        }

        /// <summary>
        /// This function returns the ModeTimeDifference channel node.
        /// </summary>
        public ModeTimeDifference GetTimeDifference()
        {
            // This lookup uses the ModeTimeDifference type GUID, so it must stay equal to the GUID
            // in the ModeTimeDifference constructor. It returns null when absent.
            SystemStorage.BaseNodeType tempNode = myNode.FindNodeMatchGUID("8c0ce36c-65cd-4bd5-b342-0ea398b184ff");
            if (tempNode == null)
            {
                return null;
            }
            return new ModeTimeDifference(tempNode);
        }

        /// <summary>
        /// The add uses DuplicateOp.Fail, so a duplicate is not replaced. The bool reports whether
        /// the add succeeded.
        /// </summary>
        private bool AddReceiveTime(ModeReceiveTime receiveTime)
        {
            SystemStorage.ChannelType[] channelsToAdd = { (ChannelType)receiveTime.myNode };
            return myNode.AddMultipleChannelType(ref channelsToAdd, SystemStorage.DuplicateOp.Fail);
        }

        private bool AddTimeDifference(ModeTimeDifference timeDifference)
        {
            SystemStorage.ChannelType[] channelsToAdd = { (ChannelType)timeDifference.myNode };
            return myNode.AddMultipleChannelType(ref channelsToAdd, SystemStorage.DuplicateOp.Fail);
        }
	}
	/// <summary>
	/// Receive time channel of a ModeInformation section. Removing it also removes the sibling time
	/// difference channel.
	/// </summary>
	public class ModeReceiveTime : Channel
	{
		/// <summary>
        /// Internal constructor which takes a base node type.  Do not use.
        /// </summary>
        internal ModeReceiveTime(SystemStorage.BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }
        /// <summary>
        /// Internal constructor which takes a channel type.  Do not use.
        /// </summary>
        internal ModeReceiveTime(SystemStorage.ChannelType node)
        {
            myNode = node;
        }
        /// <summary>
        /// Internal constructor.  Do not use.
        /// </summary>
        internal ModeReceiveTime() { myNode = null; }

        /// <summary>
        /// Internal constructor to create a machine element from parameters.  Do not use.
        /// </summary>
        internal ModeReceiveTime(string name)
        {
            myNode = new ChannelType(name, "71fbd310-40df-4a8a-bc2b-4c4a45f75b12");
            Initialize();
        }

        internal override void Initialize()
        {
            base.Initialize();
            // A read-only seconds scalar: one row, one column, and a single 0.0 default.
            _Units = "sec";
            _BitFields = K_READABLE | K_FAULTABLE | K_SCALABLE;
            _RowDimensions = 1;
            _ColumnDimensions = 1;
            _DefaultValue = new double[1];
        }

        /// <summary>
        /// The time difference channel in the same ModeInformation is removed before this channel,
        /// so this call does not leave the difference behind alone.
        /// </summary>
        public override bool RemoveNode()
        {
            BaseNode tempNode;
            // The parent is looked up before base.RemoveNode runs. If the parent is not a
            // ModeInformation, only this channel is removed.
            GetParent(out tempNode);
            ModeInformation modeinformation = tempNode as ModeInformation;
            if (modeinformation != null)
            {
                ModeTimeDifference timedifference = modeinformation.GetTimeDifference();
                if (timedifference != null)
                {
                    timedifference.RemoveNode();
                }
            }
            return base.RemoveNode();
        }
	}
	/// <summary>
	/// Time difference channel of a ModeInformation section. It is removed along with
	/// ModeReceiveTime.
	/// </summary>
	public class ModeTimeDifference : Channel
	{
		/// <summary>
        /// Internal constructor which takes a base node type.  Do not use.
        /// </summary>
        internal ModeTimeDifference(SystemStorage.BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }
        /// <summary>
        /// Internal constructor which takes a channel type.  Do not use.
        /// </summary>
        internal ModeTimeDifference(SystemStorage.ChannelType node)
        {
            myNode = node;
        }
        /// <summary>
        /// Internal constructor.  Do not use.
        /// </summary>
        internal ModeTimeDifference() { myNode = null; }

        /// <summary>
        /// Internal constructor to create a machine element from parameters.  Do not use.
        /// </summary>
        internal ModeTimeDifference(string name)
        {
            myNode = new ChannelType(name, "8c0ce36c-65cd-4bd5-b342-0ea398b184ff");
            Initialize();
        }

        internal override void Initialize()
        {
            base.Initialize();
            _Units = "sec";
            _BitFields = K_READABLE | K_FAULTABLE | K_SCALABLE;
            _RowDimensions = 1;
            _ColumnDimensions = 1;
            _DefaultValue = new double[1];
        }
	}
}
