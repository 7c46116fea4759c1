/*
 * Represents a signal channel whose node also carries a checksum of the signal's defining values.
 * Initialize writes scalar defaults, read-only flags and an empty checksum. The internal full
 * constructor then overwrites these with the caller's description, units, default value and
 * direction. It also stores a checksum computed from the frame ID, default value, multiplexer
 * value and name.
 */
using System.Text;
using NationalInstruments.VeriStand.Internal;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{	
	public class DynamicSignal : Channel
    {
        internal DynamicSignal(SystemStorage.BaseNodeType node)
        {
            myNode = (SystemStorage.ChannelType)node;
        }

        internal DynamicSignal(SystemStorage.ChannelType node)
        {
            myNode = node;
        }

        internal DynamicSignal()
        {
            myNode = null;
        }

        internal DynamicSignal(string Name, string Description, bool Outgoing, string Units, double DefaultValue, uint FrameID, uint MultiplexerValue)
        {
            myNode = new SystemStorage.ChannelType(Name, "b7c9fefb-a53e-4671-832e-1a04393a28a7");
            Initialize();
            this._Description = Description;
            // Outgoing signals add the write flag; incoming ones keep only the scale, fault and
            // read flags.
            this._BitFields = Outgoing
                ? Channel.K_SCALABLE | Channel.K_FAULTABLE | Channel.K_READABLE | Channel.K_WRITABLE
                : Channel.K_SCALABLE | Channel.K_FAULTABLE | Channel.K_READABLE;
            this._Units = Units;
            this._DefaultValue = new double[] { DefaultValue };
            // For frame 5, default 1.5, multiplexer 0 and name Sig, this gives "5 1.500000 FALSE
            // TRUE 0 Sig". The default always has six decimals and is formatted with the current
            // culture.
            string signature = string.Format("{0} {1:0.000000} {2} {3} {4} {5}", FrameID, DefaultValue, "FALSE", "TRUE", MultiplexerValue, Name);
            // The checksum text returned by MD5Utilities is stored as its UTF-8 bytes.
            this._MD5 = Encoding.UTF8.GetBytes(MD5Utilities.getMD5ForString(signature));
        }

        ~DynamicSignal()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            this._Description = string.Empty;
            this._Units = string.Empty;
            this._RowDimensions = 1;
            this._ColumnDimensions = 1;
            this._BitFields = Channel.K_SCALABLE | Channel.K_FAULTABLE | Channel.K_READABLE;
            this._DefaultValue = new double[1];
            // Starts with an empty byte array, so a signal made without the full constructor has
            // an empty checksum.
            this.myNode.SetBinaryStringProperty("user.CD.MD5 Signal", new byte[0]);
        }

        internal virtual byte[] _MD5
        {
            get
            {
                byte[] tmpVal;
                myNode.GetBinaryStringProperty("user.CD.MD5 Signal", out tmpVal);
 
	            return tmpVal;
            }
            set
            {
                myNode.SetBinaryStringProperty("user.CD.MD5 Signal", value);
            }
        }
        /// <summary>
        /// The getter is public but there is no public setter, so only code in this assembly can
        /// change the checksum.
        /// </summary>
        public virtual byte[] MD5
		{
			get
		    {
				return _MD5;
			}
		}

	}
}
