using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Use this object to get frame ID data from a Frame in the Packet Interface of a FPGA Device.
    /// </summary>
    public class FrameID : Channel
    {
        /// <summary>
        /// The Frame IDs expected ID value.
        /// </summary>
        public uint ID
        {
            get
            {
                // The ID is kept as the first default value, a double, so the cast drops any
                // fractional part.
                return (uint)base._DefaultValue[0];
            }
        }

        internal FrameID(SystemStorage.BaseNodeType node)
        {
            myNode = (SystemStorage.ChannelType)node;
        }

        internal FrameID(SystemStorage.ChannelType node)
        {
            myNode = node;
        }

        internal FrameID()
        {
            myNode = null;
        }

        internal FrameID(string Name, uint ID)
        {
            myNode = new SystemStorage.ChannelType(Name, "d7ac6099-8a25-40b4-832e-fff1be79d6c8");
            Initialize();
            // This must come after Initialize, which resets the default value to a single zero.
            _DefaultValue = new double[] { ID };
        }

        ~FrameID()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            _Units = string.Empty;
            _BitFields = K_READABLE;
            _RowDimensions = 1;
            _ColumnDimensions = 1;
            _DefaultValue = new double[1];
        }
    }
}
