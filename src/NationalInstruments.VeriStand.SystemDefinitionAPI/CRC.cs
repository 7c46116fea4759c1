using System;
using NationalInstruments.VeriStand.SystemStorage;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// CRC Autoforward Protocol (AFP) section within the Custom Device
	/// </summary>
	public class CRC : Section
	{
		/// <summary>
		/// Removes a CRC Channel Dependency
		/// </summary>
		public void RemoveAlternateChannel()
		{
            // UseAlternateChannel has no setter, so this method and SetAlternateChannel are the
            // only public ways to change the flag and the pointer together.
            _UseAlternateChannel = false;
			this.myNode.RemoveProperty( "user.CD.CRC Dep Ptr" );
		}

		/// <summary>
		/// Sets a CRC Channel Dependency
		/// </summary>
		/// <param name="AlternateChannel">Node to get the index from</param>
        public void SetAlternateChannel( BaseNode AlternateChannel )
        {
            // A null AlternateChannel still sets the flag true but stores a null dependency, so
            // AlternateChannel then returns null.
            _UseAlternateChannel = true;
			_AlternateChannel = AlternateChannel;
        }

		internal CRC(BaseNodeType node)
		{
			// When node is not a SectionType, "as" gives null, and every later property access
			// fails on the null myNode.
			this.myNode = node as SectionType;
		}

		internal CRC(SectionType node)
		{
			this.myNode = node;
		}

		internal CRC()
		{
			this.myNode = null;
		}

		internal CRC(string Name)
		{
			this.myNode = new SectionType(Name, "7267cf6a-f50d-4c19-924c-95c950196b09");
			// Only this constructor writes defaults; the wrapping constructors keep whatever
			// values the existing node already holds.
			this.Initialize();
		}

		~CRC()
		{
			this.myNode = null;
		}

		internal override void Initialize()
		{
			// Max Length 4 matches the four-element Data array, and Index CRC 3 is that array's
			// last slot counting from zero. The dependency starts disabled with an empty pointer.
			base.Initialize();
			((SectionType)this.myNode).SetI32Property("user.CD.Max Length",4);
			((SectionType)this.myNode).SetI32Property("user.CD.Index CRC",3);
			((SectionType)this.myNode).SetU32ArrayProperty("user.CD.Data",new uint[4]{ 1u , 1u , 0u , 0u });
			((SectionType)this.myNode).SetBooleanProperty("user.CD.CRC Dep Ptr Enabled?",false);
			((SectionType)this.myNode).SetDependentNodeValue("user.CD.CRC Dep Ptr", string.Empty);
		}

		internal virtual int _MaxAFPLength
		{
			get
			{
               int Result;
               this.myNode.GetI32Property( "user.CD.Max Length", out Result );
               return Result;
            }
			set
			{
                 this.myNode.SetI32Property( "user.CD.Max Length", value );
            }
		}

		/// <summary>
		/// Expected length of transmitted CRC data.
		/// Specify a MaxAFPLength value of 0 to indicate any size packets are Ok.
		/// </summary>
		public virtual int MaxAFPLength
		{
			get
			{
                return _MaxAFPLength;
			}
			set
			{
               _MaxAFPLength = value;
            }
		}

		internal virtual int _IndexCRC
		{
			get
			{
               int Result;
               this.myNode.GetI32Property( "user.CD.Index CRC", out Result );
               return Result;
            }
			set
			{
                 this.myNode.SetI32Property( "user.CD.Index CRC", value );
            }
		}

		/// <summary>
		/// Index of the CRC valule within the incoming CRC data
		/// </summary>
		public virtual int IndexCRC
		{
			get
			{
                return _IndexCRC;
			}
			set
			{
               _IndexCRC = value;
            }
		}

		internal virtual uint[] _AFPData
		{
			get
			{
               uint[] Result;
               this.myNode.GetU32ArrayProperty( "user.CD.Data", out Result );
               return Result;
            }
			set
			{
                 this.myNode.SetU32ArrayProperty( "user.CD.Data", value );
            }
		}

		/// <summary>
		/// Array of unsigned 32-bit values for incoming and outgoing CRC data within the AFP Packet. 
		/// </summary>
		public virtual uint[] AFPData
		{
			get
			{
                return _AFPData;
			}
			set
			{
               _AFPData = value;
            }
		}

        internal virtual bool _UseAlternateChannel
        {
            get
            {
               bool Result;
               this.myNode.GetBooleanProperty( "user.CD.CRC Dep Ptr Enabled?", out Result );
               return Result;
            }
            set
            {
                 this.myNode.SetBooleanProperty( "user.CD.CRC Dep Ptr Enabled?", value );
            }
        }

		/// <summary>
		/// Returns whether an alternate channel is used for the index
		/// </summary>
		public virtual bool UseAlternateChannel
		{
			get
			{
                // Read-only here; flag and pointer change together only through
                // SetAlternateChannel and RemoveAlternateChannel.
                return _UseAlternateChannel;
			}
		}

		internal virtual BaseNode _AlternateChannel
		{
			get
			{
               BaseNodeType Result;
               this.myNode.GetDependentNodeValue( "user.CD.CRC Dep Ptr", out Result );
               // With no stored dependency this returns null rather than wrapping a null node.
               if (Result == null) return null;
               return Utilities.BaseNodeFixType( new BaseNode(Result) );
			}
			set
			{
                 // A null value clears the dependency without dereferencing value.myNode.
                 this.myNode.SetDependentNodeValue( "user.CD.CRC Dep Ptr", (value == null )? (BaseNodeType)null : value.myNode );
			}
		}

		/// <summary>
		/// An alternate channel to use to read the index.
		/// </summary>
		public virtual BaseNode AlternateChannel
		{
			get
			{
                return _AlternateChannel;
			}
		}

	}
}
