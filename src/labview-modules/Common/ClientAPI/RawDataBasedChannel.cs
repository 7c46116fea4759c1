using System;
using System.ComponentModel;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.XMLReader;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// A subclass of <see cref="Channel">Channel</see> that defines Raw Data Based Channel objects
    /// </summary>
    public class RawDataBasedChannel : Channel
    {
        /// <summary>
        /// Gets a double that defines the default value of the channel
        /// </summary>
        internal double _DefaultValue
        {
            get
            {
                // Only the first element is read. A node whose DefaultValue array is empty throws
                // here.
                return myNode.DefaultValue[0];
            }
            set
            {
                // Replaces the whole array with one element, keeping the channel scalar to match
                // the 1x1 dimensions set in Initialize.
                myNode.DefaultValue = new double[] { value };
            }
        }
        public double DefaultValue
        {
            get
            {
                return _DefaultValue;
            }
            set
            {
                _DefaultValue = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="node"> The <see cref="BaseNodeType">BaseNodeType</see>.</param>
        internal RawDataBasedChannel(BaseNodeType node)
        {
            // Throws InvalidCastException if the node is not a ChannelType.
            myNode = (ChannelType)node;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="node"> The <see cref="ChannelType">ChannelType</see>.</param>
        internal RawDataBasedChannel(ChannelType node)
            : base()
        {
            myNode = node;
        }

        /// <summary>
        /// Constructor. Does not invoke anything else.
        /// </summary>
        internal RawDataBasedChannel()
        {
            // myNode stays null, so every property access fails until a node is assigned.
            myNode = null;
        }

        /// <summary>
        /// Constructor. Internal.
        /// </summary>
        /// <param name="Name">The name to use for this channel, which is not fully qualified. The name needs to be valid to work in the XML file.</param>
        /// <param name="StartBit">The starting bit of this channel in the RCD data set.</param>
        /// <param name="NumberOfBits">The number of bits making up this channel in the RCD data set.</param>
        /// <param name="Enable64Bit">Enables 64 bit data which allows linear scaling of 0 to Int 64 max, rather than 8 bit 0 to 255 data.</param>
        /// <param name="DefaultValue">The default value for this channel</param>
        /// <param name="Outgoing">A bool representing whether this RawDataBasedChannel is outgoing (true) or incoming (false)</param>
        internal RawDataBasedChannel(String Name, UInt32 StartBit, UInt32 NumberOfBits, bool Enable64Bit, double DefaultValue, bool Outgoing)
        {
            myNode = new ChannelType(Name, "28071eb0-e11d-11de-8a39-0800200c9a66");
            // Initialize writes the defaults first and the assignments below overwrite them.
            // Calling it afterwards would reset the arguments to start bit 0, 1 bit, 64-bit off
            // and default 0.
            Initialize();
            _StartBit = StartBit;
            _NumberOfBits = NumberOfBits;
            _Enable64Bit = Enable64Bit;
            // Outgoing channels also get K_WRITABLE. Incoming ones keep the same flags Initialize
            // set.
            _BitFields = (Outgoing ? K_SCALABLE | K_FAULTABLE | K_READABLE | K_WRITABLE : K_SCALABLE | K_FAULTABLE | K_READABLE);
            _DefaultValue = DefaultValue;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~RawDataBasedChannel()
        {
            myNode = null;
        }

        /// <summary>
        /// Sets up all the locally defined data values
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            // Set default values for newly added instances of this type:
            _Description = String.Empty;
            _Units = String.Empty;
            // One row and one column, which matches the single-element DefaultValue array.
            _RowDimensions = 1;
            _ColumnDimensions = 1;
            _BitFields = (K_SCALABLE | K_FAULTABLE | K_READABLE);
            _DefaultValue = 0;
            // New channels start at bit 0 with one bit and 64-bit processing off.
            myNode.SetU32Property("user.CD.Signal Start Bit", 0);
            myNode.SetU32Property("user.CD.Signal Num Bit", 1);
            myNode.SetBooleanProperty("user.CD.Enable 64bit", false);
        }

        /// <summary>
        /// Gets or sets a UInt32 that specifies the starting bit of this channel in the RCD data set
        /// </summary>
        internal virtual UInt32 _StartBit
        {
            get
            {
                UInt32 value;
                // The bool returned by the lookup is ignored, so value is whatever the out
                // parameter holds when the property is absent.
                myNode.GetU32Property("user.CD.Signal Start Bit", out value);
                return value;
            }
            set
            {
                myNode.SetU32Property("user.CD.Signal Start Bit", value);
            }
        }

        /// <summary>
        /// Gets or sets a UInt32 that specifies the starting bit of this channel in the RCD data set
        /// </summary>
        public virtual UInt32 StartBit
        {
            // Public and internal accessors both go through the same property key, so overriding
            // one path does not change what the other stores.
            get
            {
                return _StartBit;
            }
            set
            {
                _StartBit = value;
            }
        }

        /// <summary>
        /// Gets or sets a UInt32 that specifies how many bits make up this channel in the RCD data set
        /// </summary>
        internal virtual UInt32 _NumberOfBits
        {
            get
            {
                UInt32 value;
                myNode.GetU32Property("user.CD.Signal Num Bit", out value);
                return value;
            }
            set
            {
                myNode.SetU32Property("user.CD.Signal Num Bit", value);
            }
        }

        /// <summary>
        /// Gets or sets a UInt32 that specifies how many bits make up this channel in the RCD data set
        /// </summary>
        public virtual UInt32 NumberOfBits
        {
            get
            {
                return _NumberOfBits;
            }
            set
            {
                _NumberOfBits = value;
            }
        }

        /// <summary>
        /// Gets or sets a bool that specifies whether 64-bit processing is enabled. False defaults scaling to 8-bit, true to 64-bit
        /// </summary>
        internal virtual bool _Enable64Bit
        {
            get
            {
                Boolean value;
                myNode.GetBooleanProperty("user.CD.Enable 64bit", out value);
                return value;
            }
            set
            {
                myNode.SetBooleanProperty("user.CD.Enable 64bit", value);
            }
        }

        /// <summary>
        /// Gets or sets a bool that specifies whether 64-bit processing is enabled. False defaults scaling to 8-bit, true to 64-bit
        /// </summary>
        public virtual bool Enable64Bit
        {
            get
            {
                return _Enable64Bit;
            }
            set
            {
                _Enable64Bit = value;
            }
        }
    }
}
