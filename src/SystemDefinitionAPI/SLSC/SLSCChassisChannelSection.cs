using NationalInstruments.VeriStand.SystemStorage;
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// This class represents channel groups for a specific device within the SLSC chassis channels category, containing a collection of channels.
    /// </summary>
    public class SLSCChassisChannelSection : Section
    {
        internal SLSCChassisChannelSection(string name)
        {
            // This type GUID identifies a chassis channel group section, such as
            // "BatteryVoltageSensor".
            myNode = new SectionType(name, "96faf7a1-7cab-4db2-971e-68b73536c883");
            Initialize();
        }

        /// <summary>
        /// Initializes a <see cref="SLSCChassisChannelSection"/> with the specified <see cref="BaseNodeType"/>.
        /// </summary>
        /// <remarks>This constructor is required for COM and must have an internal scope or greater visibility.</remarks>
        /// <param name="node">Either a SectionType or ChannelType node.</param>
        internal SLSCChassisChannelSection(BaseNodeType node)
            : base(node)
        {
        }

        /// <summary>
        /// The finalizer only drops the reference to the storage node.
        /// </summary>
        ~SLSCChassisChannelSection()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Returns the list of channels found in an SLSC chassis channel section.
        /// </summary>
        /// <returns>Enumerate of the SLSC chassis channels.</returns>
        public SLSCChassisChannel[] GetSLSCChassisChannelList()
        {
            var channelList = new List<SLSCChassisChannel>();
            // Every child is cast to ChannelType, so a child of any other node kind makes this
            // throw InvalidCastException.
            var nodes = myNode.GetNodeChildren(false, TraversalMode.Recursive);

            foreach (var node in nodes)
            {
                channelList.Add(new SLSCChassisChannel((ChannelType)node));
            }
            return channelList.ToArray();
        }

        /// <summary>
        /// This method is internal, so channels are added only from inside this assembly, as the
        /// 12001 chassis layout does.
        /// </summary>
        internal void AddSLSCChassisChannel(SLSCChassisChannel slscChassisChannel, out Error error)
        {
            if (slscChassisChannel == null)
            {
                error = new Error(ErrorCode.NationalInstruments_VeriStand_SystemDefinitionApi_ErrorDevicesIsNull, "Input SLSC chassis channel cannot be null.");
                return;
            }

            // The add call takes a batch array by ref, so the single channel node is wrapped in a
            // one-element array.
            ChannelType[] channelTypes = new[] { (ChannelType)slscChassisChannel.myNode };

            try
            {
                // The error is preset so that success reports NoError. Only VeriStandException is
                // converted into an Error; other exceptions propagate.
                error = Error.NoError;
                ((SectionType)myNode).AddMultipleChannelType(ref channelTypes, DuplicateOp.RaiseError);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
