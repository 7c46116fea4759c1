using NationalInstruments.VeriStand.SystemStorage;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Receive time channel in seconds.
    /// </summary>
    public class ReceiveTime : Channel
    {
        #region Methods

        internal ReceiveTime(BaseNodeType node) { myNode = (ChannelType)node; }
        internal ReceiveTime(ChannelType node) { myNode = node; }
        internal ReceiveTime() { myNode = null; }
        /// <summary>
        /// Creates a new Receive Time channel.
        /// </summary>
        /// <param name="name">The display name of this channel.</param>
        internal ReceiveTime(string name)
        {
            // Initialize runs straight after the node is created, so the sec units, scalar shape
            // and zero default are in place before the channel is added anywhere.
            myNode = new ChannelType(name, "5360e34e-8139-4412-a52c-3ae6de6b4e75");
            Initialize();
        }

        /// <summary>
        /// Frees this channel's memory.  This does not remove from any savefiles that contain it, so please use this in combination with a <see cref="NationalInstruments.VeriStand.SystemDefinitionAPI.Channel.RemoveNode()"/> call.
        /// </summary>
        ~ReceiveTime()
        {
            myNode = null;
        }

        /// <summary>
        /// Sets some default properties for the receive time channel.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            _Units = "sec";
            // The channel is readable, faultable and scalable. No write flag is set here.
            _BitFields = K_READABLE | K_FAULTABLE | K_SCALABLE;
            _RowDimensions = 1;
            _ColumnDimensions = 1;
            _DefaultValue = new double[1] { 0 };
        }

        /// <summary>
        /// Set the initial value of the receive time.  Defaults to 0.
        /// </summary>
        public double InitialValue
        {
            get
            {
                // Assumes the default value array has at least one element, which Initialize and
                // the setter below guarantee.
                return _DefaultValue[0];
            }
            set
            {
                // A new one-element array replaces the whole stored default value instead of
                // writing into the old one.
                _DefaultValue = new double[1] { value };
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Removes the node from a parent object, but does not free the memory.  This also removes the owned time difference.
        /// </summary>
        /// <returns><b>true</b> if the node was successfully removed.  <b>false</b> if not.</returns>
        public override bool RemoveNode()
        {
            // This channel's placement has additional options in place.  Remove the time difference as well.  Test null to make sure it exists.
            BaseNode _Parent;
            this.GetParent(out _Parent);
            if (_Parent != null)
            {
                // The parent is cast to FrameInformation without a check, so this channel must
                // only live under a frame information section, or removal throws. The paired time
                // difference is removed before this channel itself.
                TimeDifference _Difference = ((FrameInformation)_Parent).GetTimeDifference();
                if (_Difference != null)
                {
                    _Difference.RemoveNode();
                }
            }

            return base.RemoveNode();
        }

        #endregion
    }
}
