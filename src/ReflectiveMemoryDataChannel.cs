using System;
using System.Security;

using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.ClientAPI;
using NationalInstruments.VeriStand.DataTypes;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Channel node whose Read/Write type lives in the channel bit fields. Its data type and memory
    /// address are stored as "user.CD." properties.
    /// </summary>
    [CLSCompliant(true)]
    public class ReflectiveMemoryDataChannel : Channel
    {
        #region Properties

        #region InitialValue

        /// <summary>
        /// Initial Value of Reflective Memory Channel after Deployment. Can only be set when Value Location is Host or when Type of data channel is Write
        /// </summary>
        /// <value>
        /// Initial Value of Deployed Reflective Memory Channel
        /// </value>
        internal double _InitialValue
        {
            // The initial value is the first element of the default value array. An empty array
            // reads as 0.
            get
            {
                if (_DefaultValue.Length > 0)
                    return _DefaultValue[0];
                else
                    return 0;
            }
            set
            {
                // Replaces the whole default array with one element. For example, 2.5 becomes
                // [2.5] and any further elements are dropped.
                this._DefaultValue = new double[] { value };
            }
        }

        /// <summary>
        /// Initial Value of Reflective Memory Channel after Deployment. Can only be set when Type of data channel is Write
        /// </summary>
        /// <value>
        /// Initial Value of Deployed Reflective Memory Channel
        /// </value>
        public double InitialValue
        {
            get
            {
                return _InitialValue;
            }
            set
            {
                _InitialValue = value;
            }
        }
        #endregion

        #region Type

        /// <summary>
        /// Type of Channel - Read or Write
        /// </summary>
        /// <value>
        /// InAndOut = Write
        /// In = Read
        /// </value>
        internal ReflectiveMemoryDataChannelAccessType _Type
        {
            get
            {
                // Any bit field with K_WRITABLE set reads as Write, whatever else is set.
                // Everything else reads as Read.
                if ((this._BitFields & Channel.K_WRITABLE) != 0)
                {
                    return ReflectiveMemoryDataChannelAccessType.Write;
                }
                else
                {
                    return ReflectiveMemoryDataChannelAccessType.Read;
                }
            }
            set
            {
                // Overwrites the entire bit field, so any other bits set earlier are cleared.
                // Write stores readable|writable, and Read stores readable only.
                if (value == ReflectiveMemoryDataChannelAccessType.Write)
                {
                    this._BitFields = Channel.K_READABLE | Channel.K_WRITABLE;
                }
                else
                {
                    this._BitFields = Channel.K_READABLE;
                }
            }
        }

        /// <summary>
        /// Type of Channel - Read or Write
        /// </summary>
        /// <value>
        /// Write
        /// Read
        /// </value>
        public ReflectiveMemoryDataChannelAccessType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
        #endregion

        #region DataType

        /// <summary>
        /// A member of the ReflectiveMemoryDataChannelDataType that defines what data type to use for the Tx and Rx data channels in order to communicate with the DAQmx Device.
        /// </summary>
        /// <value>
        /// A member of the ReflectiveMemoryDataChannelDataType that defines what data type to use for the Tx and Rx data channels in order to communicate with the DAQmx Device.
        /// </value>
        internal ReflectiveMemoryDataChannelDataType _DataType
        {
            get
            {
                UInt16 b;
                this.myNode.GetU16Property("user.CD.Datatype", out b);
                // The stored U16 is cast straight to the enum. A number with no named member comes
                // back as that number, unchanged.
                return (ReflectiveMemoryDataChannelDataType)b;
            }
            set
            {
                this.myNode.SetU16Property("user.CD.Datatype", (UInt16)value);
            }
        }

        /// <summary>
        /// A member of the ReflectiveMemoryDataChannelDataType that defines what data type to use for the Tx and Rx data channels in order to communicate with the DAQmx Device.
        /// </summary>
        /// <value>
        /// A member of the ReflectiveMemoryDataChannelDataType that defines what data type to use for the Tx and Rx data channels in order to communicate with the DAQmx Device.
        /// </value>
        public ReflectiveMemoryDataChannelDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
            }
        }
        #endregion


        #endregion

        #region Contructors
        /// <summary>
        /// Wraps an existing node without Initialize. The cast throws if the node is not a
        /// ChannelType.
        /// </summary>
        internal ReflectiveMemoryDataChannel(BaseNodeType node)
        {
            this.myNode = (ChannelType)node;
        }

        internal ReflectiveMemoryDataChannel(ChannelType node)
        {
            this.myNode = node;
        }

        internal ReflectiveMemoryDataChannel()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Create a Reflective Memory channel with input values
        /// </summary>
        /// <param name="Name">Name of the Reflective Memory channel</param>
        /// <param name="Description">Description of the Reflective Memory channel</param>
        /// <param name="MemoryAddress">Memory Address of the Reflective Memory channel</param>
        /// <param name="DataType">DataType of the Reflective Memory channel</param>
        /// <param name="InitialValue">Initial Value of the Reflective Memory channel (if type of channel is "write")</param>
        /// <param name="Type">Type of the Reflective Memory channel</param>
        public ReflectiveMemoryDataChannel(String Name,
        String Description,
        Int32 MemoryAddress,
        ReflectiveMemoryDataChannelDataType DataType,
        double InitialValue,
        ReflectiveMemoryDataChannelAccessType Type):
        base()
        {
            // myNode must exist before Initialize and before any property setter below, since all
            // of them write to it.
            myNode = new ChannelType(Name, "3695afe4-0e75-4b15-9979-d06124f55f6d");
            Initialize();

            base._Description = Description;
            // Overwrites the address 0 that Initialize just wrote.
            _MemoryAddress = MemoryAddress;
            _DataType = DataType;

            _Type = Type;
            // The initial value is written whatever Type is. Nothing in this constructor checks it
            // against a Read channel.
            _InitialValue = InitialValue;
        }

        ~ReflectiveMemoryDataChannel()
        {
            myNode = null;
        }
        #endregion

        #region Initialize

        internal override void Initialize()
        {
            base.Initialize();
            // Default address 0. Channels built through the public constructor always replace it.
            myNode.SetInt32Property("user.CD.Memory Address", 0);
        }
        #endregion

        #region Properties

        #region MemoryAddress

        /// <summary>
        /// The memory address of the reflective memory channel
        /// </summary>
        /// <value>
        /// The memory address of the reflective memory channel
        /// </value>
        internal virtual Int32 _MemoryAddress
        {
            get
            {
                Int32 b;
                this.myNode.GetI32Property("user.CD.Memory Address", out b);
                return b;
            }
            set
            {
                this.myNode.SetI32Property("user.CD.Memory Address", value);
            }
        }

        /// <summary>
        /// The memory address of the reflective memory channel
        /// </summary>
        /// <value>
        /// The memory address of the reflective memory channel
        /// </value>
        public virtual Int32 MemoryAddress
        {
            get
            {
                return _MemoryAddress;
            }
            set
            {
                _MemoryAddress = value;
            }
        }
        #endregion


        #endregion
    }   
}
