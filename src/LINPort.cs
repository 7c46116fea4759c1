/*
 * Wraps a LIN port section node of the system definition, exposing its settings as typed
 * properties that read and write named properties on that node, and finds or creates the port's
 * child sections and channels. The public constructor builds a new section node with the port type
 * GUID, calls Initialize to write defaults, overwrites them with the supplied values, then
 * attaches an Incoming section, an Outgoing section and a LINScheduler channel. The Get methods
 * find those children again by matching type GUIDs among the node's children. The internal
 * constructors wrap nodes that already exist.
 */
#pragma warning disable 1591

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Security.Permissions;
	using System.Xml.Serialization;
	using NationalInstruments.VeriStand.SystemStorage;
	
	public class LINPort : Section
	{
		/// <summary>
		/// The disabled state lives in the type GUID itself: a disabled port carries the normal
		/// port GUID with a "-DISABLED" suffix, so toggling this swaps the node's type string
		/// rather than storing a separate flag.
		/// </summary>
		public bool Disabled
		{
			get { return this.TypeGUID == "2e183a89-6016-4f90-b470-f06827b093be-DISABLED"; }
			set
			{
				// Setting false writes the plain GUID back, so a port disabled and then re-enabled
				// ends with its original type string.
				if (value)
					this._TypeGUID = "2e183a89-6016-4f90-b470-f06827b093be-DISABLED";
				else
					this._TypeGUID = "2e183a89-6016-4f90-b470-f06827b093be";
			}
		}
		
		/// <summary>
		/// Stored as an unsigned 16-bit property and cast to and from XNETTermination; a stored
		/// number with no matching enum member still comes back as that raw value, because C# enum
		/// casts do not check range.
		/// </summary>
		internal virtual XNETTermination _Termination
		{
			get
			{
				UInt16 value;
				this.myNode.GetU16Property(@"user.CD.Termination", out value);
				return (XNETTermination)value;
			}
			set { this.myNode.SetU16Property(@"user.CD.Termination", (UInt16)value); }
		}
		
		/// <summary>
		/// Each public property forwards to its internal virtual counterpart, which does the actual
		/// node access.
		/// </summary>
		public virtual XNETTermination Termination
		{
			get { return this._Termination; }
			set { this._Termination = value; }
		}
		
		/// <summary>
		/// Initialize and the public constructor never give this property a value.
		/// </summary>
		internal virtual double _InputStreamReadTime
		{
			get
			{
				double value;
				this.myNode.GetDoubleProperty(@"user.CD.read time", out value);
				return value;
			}
			set { this.myNode.SetDoubleProperty(@"user.CD.read time", value); }
		}
		
		public virtual double InputStreamReadTime
		{
			get { return this._InputStreamReadTime; }
			set { this._InputStreamReadTime = value; }
		}
		
		/// <summary>
		/// Looks the interface-channels child up with FindNodeMatchGUID and returns null when there
		/// is none; it never creates one, which is CreateInterfaceSection's job.
		/// </summary>
		public LINInterfaceChannels GetInterfaceSection()
		{
			BaseNodeType childNode = this.myNode.FindNodeMatchGUID(@"69c42280-26e7-445f-8d7d-3dd61c59375d");
			
			if (childNode == null)
				return null;

			return new LINInterfaceChannels(childNode);
		}
		
		
		/// <summary>
		/// Adds a fresh LINInterfaceChannels section under this port with DuplicateOp.NONE. A
		/// VeriStandException is turned into the out error with a null return; otherwise error is
		/// NoError and the section is returned whatever AddMultipleSectionType returns.
		/// </summary>
		public LINInterfaceChannels CreateInterfaceSection(out Error error)
		{
			error = Error.NoError;
			LINInterfaceChannels section = new LINInterfaceChannels();
			// AddMultipleSectionType takes its array by ref, so even a single child goes in a
			// one-element array.
			SectionType[] nodes = {(SectionType)section.myNode};
			try
			{
				((SectionType)this.myNode).AddMultipleSectionType(ref nodes, DuplicateOp.NONE);
				return section;
			}
			catch (VeriStandException ex)
			{
				error = new Error(ex);
				return null;
			}
		}
		
		internal LINPort(BaseNodeType node)
		{
			this.myNode = (SectionType)node;
		}
		
		internal LINPort(SectionType node)
		{
			this.myNode = node;
		}

		/// <summary>
		/// Leaves the wrapper with no node; every property reads or writes through myNode, so one
		/// must be assigned before use.
		/// </summary>
		internal LINPort()
		{
			this.myNode = null;
		}

		/// <summary>
		/// Initialize has to run after myNode exists, because it writes to the node. The supplied
		/// values are written after it and replace the defaults, for example port number 1 becomes
		/// PortNumber. Termination is set to Off here because Initialize does not set it.
		/// </summary>
		public LINPort(string Name, UInt16 PortNumber, Database LinkedDatabase, string ClusterName, UInt32 BaudRate, string LINSchedules)
		{
			this.myNode = new SectionType(Name,@"2e183a89-6016-4f90-b470-f06827b093be");

			Initialize();
			this._PortNumber = PortNumber;
			this._LinkedDatabase = LinkedDatabase;
			this._BaudRate = BaudRate;
			this._ClusterName = ClusterName;
			this._LINSchedules = LINSchedules;
			this._Termination = XNETTermination.Off;
			this.AddIncoming(new Incoming(Utilities.GetLocalizedNameByGUID("0ac15bb8-b436-4a40-a28b-ffdadc8f9663")));
			this.AddOutgoing(new Outgoing(Utilities.GetLocalizedNameByGUID("d075fd3c-26e0-441d-9251-d2f3a94279ee"), "LINPort"));
			// The scheduler starts on the first entry of the semicolon-separated LINSchedules:
			// "Fast;Slow" gives "Fast", and "Fast", which has no ';', is used whole.
			this.AddLINScheduler(new LINScheduler(Utilities.GetLocalizedNameByGUID("a1e6e7b0-e276-4f0a-ba9c-3fa68643b91a"), (LINSchedules.Contains(';')) ? LINSchedules.Substring(0, LINSchedules.IndexOf(';')) : LINSchedules));
		}
		
		/// <summary>
		/// The finalizer only drops the reference to the node.
		/// </summary>
		~LINPort()
		{
			this.myNode = null;
		}
		
		/// <summary>
		/// Writes the stored defaults: port number 1, no linked database, baud rate 0, empty
		/// cluster name and schedule list, incoming and outgoing rates 100, queue size 120000, and
		/// echo, master and both inline flags false.
		/// </summary>
		internal override void Initialize()
		{
			base.Initialize();
			((BaseNodeType)((SectionType)this.myNode)).SetU16Property("user.CD.Port Number", (UInt16)1);
			((BaseNodeType)((SectionType)this.myNode)).SetDependentNodeValue( "user.CD.Linked Database", string.Empty);
			((BaseNodeType)((SectionType)this.myNode)).SetU32Property("user.CD.Baud rate", (UInt32)0);
			((BaseNodeType)((SectionType)this.myNode)).SetStringProperty("user.CD.Cluster name", string.Empty);
			((BaseNodeType)((SectionType)this.myNode)).SetStringProperty("user.CD.LIN schedules", string.Empty);
			((BaseNodeType)((SectionType)this.myNode)).SetU32Property("user.CD.Incoming Rate", (UInt32)100);
			((BaseNodeType)((SectionType)this.myNode)).SetU32Property("user.CD.Outgoing Rate", (UInt32)100);
			((BaseNodeType)((SectionType)this.myNode)).SetBooleanProperty("user.CD.Echo", false);
			((BaseNodeType)((SectionType)this.myNode)).SetU32Property("user.CD.Input Stream Queue Size", (UInt32)120000);
			((BaseNodeType)((SectionType)this.myNode)).SetBooleanProperty("user.CD.Master", false);
			((BaseNodeType)((SectionType)this.myNode)).SetBooleanProperty("user.CD.Inline Incoming", false);
			((BaseNodeType)((SectionType)this.myNode)).SetBooleanProperty("user.CD.Inline Outgoing", false);
		}
		
		internal virtual UInt16 _PortNumber
		{
			get
			{
				UInt16 value;
				this.myNode.GetU16Property(@"user.CD.Port Number", out value);
				return value;
			}
			set { this.myNode.SetU16Property(@"user.CD.Port Number", value); }
		}
		
		public virtual UInt16 PortNumber
		{
			get { return this._PortNumber; }
			set { this._PortNumber = value; }
		}

		/// <summary>
		/// The linked database is stored as a dependent-node reference, not a value. The getter
		/// returns null when no reference is set, and otherwise wraps the node and passes it
		/// through Utilities.BaseNodeFixType. Setting null stores a null reference.
		/// </summary>
		internal virtual BaseNode _LinkedDatabase
		{
			get
			{
				NationalInstruments.VeriStand.SystemStorage.BaseNodeType value;
				this.myNode.GetDependentNodeValue("user.CD.Linked Database", out value);
				if (value == null)
					return null;
				return Utilities.BaseNodeFixType(new BaseNode(value));
			}
			set { this.myNode.SetDependentNodeValue(@"user.CD.Linked Database", value == null ? null : value.myNode); }
		}
		
		public virtual BaseNode LinkedDatabase
		{
			get { return this._LinkedDatabase; }
			set { this._LinkedDatabase = value; }
		}
		
		internal virtual UInt32 _BaudRate
		{
			get
			{
				UInt32 value;
				this.myNode.GetU32Property(@"user.CD.Baud rate", out value);
				return value;
			}
			set { this.myNode.SetU32Property(@"user.CD.Baud rate", value); }
		}
		
		public virtual UInt32 BaudRate
		{
			get { return this._BaudRate; }
			set { this._BaudRate = value; }
		}
		
		internal virtual String _ClusterName
		{
			get
			{
				string value;
				this.myNode.GetStringProperty(@"user.CD.Cluster name", out value);
				return value;
			}
			set { this.myNode.SetStringProperty(@"user.CD.Cluster name", value); }
		}
		
		public virtual String ClusterName
		{
			get { return this._ClusterName; }
			set { this._ClusterName = value; }
		}
		
		/// <summary>
		/// Kept as one string; the public constructor treats it as a semicolon-separated list of
		/// schedule names.
		/// </summary>
		internal virtual String _LINSchedules
		{
			get
			{
				string value;
				this.myNode.GetStringProperty(@"user.CD.LIN schedules", out value);
				return value;
			}
			set { this.myNode.SetStringProperty(@"user.CD.LIN schedules", value); }
		}
		
		public virtual String LINSchedules
		{
			get { return this._LINSchedules; }
			set { this._LINSchedules = value; }
		}
		
		internal virtual UInt32 _IncomingRate
		{
			get
			{
				UInt32 value;
				this.myNode.GetU32Property(@"user.CD.Incoming Rate", out value);
				return value;
			}
			set { this.myNode.SetU32Property(@"user.CD.Incoming Rate", value); }
		}
		
		public virtual UInt32 IncomingRate
		{
			get { return this._IncomingRate; }
			set { this._IncomingRate = value; }
		}
		
		internal virtual UInt32 _OutgoingRate
		{
			get
			{
				UInt32 value;
				this.myNode.GetU32Property(@"user.CD.Outgoing Rate", out value);
				return value;
			}
			set { this.myNode.SetU32Property(@"user.CD.Outgoing Rate", value); }
		}
		
		public virtual UInt32 OutgoingRate
		{
			get { return this._OutgoingRate; }
			set { this._OutgoingRate = value; }
		}
		
		internal virtual Boolean _Echo
		{
			get
			{
				bool value;
				this.myNode.GetBooleanProperty(@"user.CD.Echo", out value);
				return value;
			}
			set { this.myNode.SetBooleanProperty(@"user.CD.Echo", value); }
		}
		
		public virtual Boolean Echo
		{
			get { return this._Echo; }
			set { this._Echo = value; }
		}
		
		internal virtual UInt32 _InputStreamQueueSize
		{
			get
			{
				UInt32 value;
				this.myNode.GetU32Property(@"user.CD.Input Stream Queue Size", out value);
				return value;
			}
			set { this.myNode.SetU32Property(@"user.CD.Input Stream Queue Size", value); }
		}
		
		public virtual UInt32 InputStreamQueueSize
		{
			get { return this._InputStreamQueueSize; }
			set { this._InputStreamQueueSize = value; }
		}
		
		internal virtual Boolean _IsMaster
		{
			get
			{
				bool value;
				this.myNode.GetBooleanProperty(@"user.CD.Master", out value);
				return value;
			}
			set { this.myNode.SetBooleanProperty(@"user.CD.Master", value); }
		}
		
		public virtual Boolean IsMaster
		{
			get { return this._IsMaster; }
			set { this._IsMaster = value; }
		}
		
		internal virtual Boolean _InlineIncoming
		{
			get
			{
				bool value;
				this.myNode.GetBooleanProperty(@"user.CD.Inline Incoming", out value);
				return value;
			}
			set { this.myNode.SetBooleanProperty(@"user.CD.Inline Incoming", value); }
		}
		
		public virtual Boolean InlineIncoming
		{
			get { return this._InlineIncoming; }
			set { this._InlineIncoming = value; }
		}
		
		internal virtual Boolean _InlineOutgoing
		{
			get
			{
				bool value;
				this.myNode.GetBooleanProperty(@"user.CD.Inline Outgoing", out value);
				return value;
			}
			set { this.myNode.SetBooleanProperty(@"user.CD.Inline Outgoing", value); }
		}
		
		public virtual Boolean InlineOutgoing
		{
			get { return this._InlineOutgoing; }
			set { this._InlineOutgoing = value; }
		}

		/// <summary>
		/// Returns the first child whose TypeGUID is in the list, wrapped and passed through
		/// BaseNodeFixType, or null if no child matches. GetOutgoing and GetLINScheduler follow the
		/// same pattern.
		/// </summary>
		public Incoming GetIncoming()
		{
			string[] incomingGUIDs = new string[]
			{
				"0ac15bb8-b436-4a40-a28b-ffdadc8f9663"
			};
			foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType node in this.myNode.GetNodeChildren(false, TraversalMode.HierarchyImports))
			{
				if (incomingGUIDs.Contains(node.TypeGUID))
					return (Incoming)Utilities.BaseNodeFixType(new Incoming((SectionType)node));
			}
			
			return null;
		}
		
		public Outgoing GetOutgoing()
		{
			string[] outgoingGUIDs = new string[]
			{
				"d075fd3c-26e0-441d-9251-d2f3a94279ee"
			};

			foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType node in this.myNode.GetNodeChildren(false, TraversalMode.HierarchyImports))
			{
				if (outgoingGUIDs.Contains(node.TypeGUID))
					return (Outgoing)Utilities.BaseNodeFixType(new Outgoing((SectionType)node));
			}
			
			return null;
		}
		public LINScheduler GetLINScheduler()
		{
			string[] lINSchedulerTypeGUIDs = new string[]
			{
				"a1e6e7b0-e276-4f0a-ba9c-3fa68643b91a"
			};
			foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType node in this.myNode.GetNodeChildren(false, TraversalMode.HierarchyImports))
			{
				if (lINSchedulerTypeGUIDs.Contains(node.TypeGUID))
					return (LINScheduler)Utilities.BaseNodeFixType(new LINScheduler((ChannelType)node));
			}
			return null;
		}
		
		/// <summary>
		/// A null argument returns false and leaves the node unchanged. Otherwise this returns the
		/// add call's result, and exceptions are not caught here, so during construction they reach
		/// the constructor's caller.
		/// </summary>
		internal bool AddIncoming(Incoming incoming)
		{
			if (incoming == null)
				return false;
			SectionType[] incomings = {(SectionType)incoming.myNode};
			return ((SectionType)this.myNode).AddMultipleSectionType(ref incomings, DuplicateOp.NONE);
		}
		
		internal bool AddOutgoing(Outgoing outgoing)
		{
			if (outgoing == null)
				return false;
			SectionType[] outgoings = {(SectionType)outgoing.myNode};
			return ((SectionType)this.myNode).AddMultipleSectionType(ref outgoings, DuplicateOp.NONE);
		}

		/// <summary>
		/// Goes through AddMultipleChannelType rather than AddMultipleSectionType, because the
		/// scheduler is a channel.
		/// </summary>
		internal bool AddLINScheduler(LINScheduler linScheduler)
		{
			if ((linScheduler == null))
				return false;
			ChannelType[] lINSchedulers = {(ChannelType)linScheduler.myNode};
			return ((SectionType)this.myNode).AddMultipleChannelType(ref lINSchedulers, DuplicateOp.NONE);
		}
	}
}

#pragma warning restore 1591
