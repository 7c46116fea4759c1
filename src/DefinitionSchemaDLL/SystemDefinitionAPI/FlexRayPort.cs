using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.VeriStand.Common;
using NationalInstruments.VeriStand.ClientAPI;
using NationalInstruments.VeriStand.ClientAPI.System;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.Internal;
using Version = NationalInstruments.VeriStand.ClientAPI.Internal.Version;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Represents the FlexRay settings found under the Communication Devices section of the System Definition file.
	/// FlexRay ports are initialized with all child section objects necessary to configure a port.
	/// Note that the method calls that use NI-XNET data types are available only when NI-XNET is installed on the host machine.
	/// </summary>
	public class FlexRayPort : Section
	{
		/// <summary>
		/// Largest value EnablePassiveToActive accepts. Values 0 to 31 are stored, and 32 or more
		/// throw.
		/// </summary>
		private const uint EnablePassiveToActiveUpperBoundInclusive = 31;

		/// <summary>
		/// Gets or sets if the port should be loaded into VeriStand. If <see cref="Disabled"/> true, then the FlexRay port will not be loaded into VeriStand but remains in the System Definition file. 
		/// </summary>
		public bool Disabled
		{
			// The disabled flag lives in the type GUID itself as a suffix. Code that compares type
			// GUIDs exactly sees a disabled port as a different type.
			get  { return TypeGUID == "2cc91995-c247-480b-a96d-47b20600b52a-DISABLED"; }
			set 
			{ 
				if (value) 
				{
					_TypeGUID = "2cc91995-c247-480b-a96d-47b20600b52a-DISABLED";

				}
				else
				{
					// Restores the GUID the public constructor assigns, so re-enabling gives back
					// the original type.
					_TypeGUID = "2cc91995-c247-480b-a96d-47b20600b52a";
				}
			}
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual XNETTermination _Termination
		{
			// The stored U16 is cast without a check, so a value with no named XNETTermination
			// member comes back as a bare number.
			get { ushort temp; myNode.GetU16Property("user.CD.Termination", out temp); return (XNETTermination)temp; }
			set { myNode.SetU16Property("user.CD.Termination", (ushort)value); }
		}

		/// <summary>
		/// Controls the termination state of the bus that this FlexRay Port is connected to. The default value is off. 
		/// Note: Setting the termination value does not change the termination state of the bus. Instead, the correct termination value should be set according to the location of a node in a network and changes in its connection relative to other devices. You can use the following tables as a guide when you set the termination to choose the correct termination to use for your network configuration.
		/// <code>
		/// Four or Fewer Nodes with All Node Cables Shorter than 1 m Total Length
		/// Termination on Node 1 On Off Off Off
		/// Termination on Node 2 On Off Off On
		/// Termination on Node 3 On Off Off Off
		/// Termination on Node 4 On On On On
		/// Four or Fewer Nodes with Total Cabling Longer than 1 m
		/// Termination on Node 1 On Off Off Off
		/// Termination on Node 2 Off Off Off On
		/// Termination on Node 3 Off Off Off Off
		/// Termination on Node 4 On On On Off
		/// </code> 
		/// </summary>
		public virtual XNETTermination Termination
		{
			get { return _Termination; }
			set { _Termination = value; }
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual Double _InputStreamReadTime
		{
			// Stored in seconds; 0.001 corresponds to reading at 1 kHz.
			get { double temp; myNode.GetDoubleProperty("user.CD.read time", out temp); return temp; }
			set { myNode.SetDoubleProperty("user.CD.read time", value); }
		}

		/// <summary>
		/// Gets or sets the polling rate the port uses to read the input from the interface, in seconds. For example, setting this value to 0.001 gets FlexRay input at 1 kHz. 
		/// The minimum value is 0.001 seconds. 
		/// </summary>
		public virtual Double InputStreamReadTime
		{
			get { return _InputStreamReadTime; }
			set { _InputStreamReadTime = value; }
		}

		/// <summary>
		/// Gets or sets the value of the pAllowPassiveToActive parameter of the cluster configuration. The default value is 0. 
		/// </summary>
		public UInt32 EnablePassiveToActive
		{
			get { UInt32 temp; myNode.GetU32Property("user.CD.Passive to Active", out temp); return temp; }
			set
			{
				// Checked before anything is written, so an out-of-range value leaves the stored
				// value unchanged.
				if (value > EnablePassiveToActiveUpperBoundInclusive)
				{
					// A setter cannot return an Error, so the invalid value is reported by
					// throwing.
					throw new VeriStandException(new Error((int)Version.AstroServerError.VeriStandInvalidVariantValueError, Properties.Resources.EnablePassiveToActiveInvalid));
				}

				myNode.SetU32Property("user.CD.Passive to Active", value);
			}
		}

		/// <summary>
		/// Gets the interface section of the FlexRay port.
		/// This API is available only when NI-XNET is installed.
		/// </summary>
		/// <returns>Returns a FlexRayInterfaceChannels object that represents the interface section.</returns>
		public FlexRayInterfaceChannels GetInterfaceSection()
		{
			// Returns null when the port has no interface section yet; CreateInterfaceSection adds
			// one.
			BaseNodeType childNode = myNode.FindNodeMatchGUID("b9950747-1646-48b3-bb81-bc4eba7268c7");
			if (childNode == null) return null;
			return new FlexRayInterfaceChannels(childNode);
		}

		/// <summary>
		/// Creates an interface section for the FlexRay port.
		/// This API is available only when NI-XNET is installed.
		/// </summary>
		/// <param name="error">Out parameter that returns any errors that occurred during programmatic configuration of the System Definition file.</param>
		/// <returns>Returns a new FlexRayInterfaceChannels object that represents the new interface section that was added to the FlexRay port.</returns>
		public FlexRayInterfaceChannels CreateInterfaceSection(out Error error)
		{
			// Preset so the success path reports no error.
			error = Error.NoError;
			FlexRayInterfaceChannels interfaceSection = new FlexRayInterfaceChannels();
			// ForceReplace means a second call replaces an interface section that counts as a
			// duplicate instead of adding another.
			SectionType[] writeArr = new SectionType[] { (SectionType)interfaceSection.myNode };
			try
			{
				((SectionType)myNode).AddMultipleSectionType(ref writeArr, DuplicateOp.ForceReplace);
				return interfaceSection;
			}
			catch(VeriStandException ex)
			{
				// Only VeriStandException becomes an Error and a null result; other exceptions
				// propagate.
				error = new Error(ex);
				return null;
			}

		}

		/// <summary>
		/// Throws InvalidCastException if the node is not a SectionType.
		/// </summary>
		internal FlexRayPort(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}

		internal FlexRayPort(SectionType node)
		{
			myNode = node;
		}

		/// <summary>
		/// myNode stays null, so any member that uses it throws until a node is assigned.
		/// </summary>
		internal FlexRayPort()
		{
			myNode = null;
		}

		/// <summary>
		/// Initializes a new empty instance of the FlexRayPort class. 
		/// </summary>
		/// <param name="Name">The name of the settings group.</param>
		/// <param name="PortNumber">The port number of the XNET interface hardware.</param>
		/// <param name="LinkedDatabase">The XNET FibreX database that matches the FlexRay configuration that runs on the bus.</param>
		/// <param name="ClusterName">The name of the cluster as defined in the FlexRay database.</param>
		/// <param name="BaudRate">The baud rate of the XNET interface hardware.</param>
		public FlexRayPort(string Name, ushort PortNumber, Database LinkedDatabase, string ClusterName, UInt32 BaudRate)
		{
			// Built with the plain GUID, so a new port starts enabled.
			myNode = new SectionType(Name, "2cc91995-c247-480b-a96d-47b20600b52a");

			// Initialize writes zero and empty defaults for every property. It must run before the
			// assignments below, or it would reset the port number, database, baud rate and
			// cluster name to 0 or empty.
			Initialize();
			_PortNumber = PortNumber;
			_LinkedDatabase = LinkedDatabase;
			_BaudRate = BaudRate;
			_ClusterName = ClusterName;
			_Termination = XNETTermination.Off;
			// Goes through the public setter, so the 0 to 31 range check applies; 0 passes.
			EnablePassiveToActive = 0;

			// Add default incoming and outgoing sections to constructed flexray port
			AddIncoming(new Incoming(Utilities.GetLocalizedNameByGUID("0ac15bb8-b436-4a40-a28b-ffdadc8f9663")));
			// The pipes are named from the same GUIDs that GetIncoming and GetOutgoing match on.
			AddOutgoing(new Outgoing(Utilities.GetLocalizedNameByGUID("d075fd3c-26e0-441d-9251-d2f3a94279ee"), "FlexRayPort"));
		}

		~FlexRayPort()
		{
			myNode = null;
		}

		/// <summary>
		/// Writes defaults for every property the accessors read. A node built here never lacks a
		/// property that a getter expects.
		/// </summary>
		internal override void Initialize()
		{
			base.Initialize();
			// Initialize section properties
			myNode.SetU16Property("user.CD.Port Number", 0);
			// The database link starts as an empty dependency; LinkedDatabase reads it back as
			// null.
			myNode.SetDependentNodeValue("user.CD.Linked Database", String.Empty);
			myNode.SetU32Property("user.CD.Baud rate", 0);
			myNode.SetStringProperty("user.CD.Cluster name", String.Empty);
			myNode.SetBooleanProperty("user.CD.Cold Start", false);
			myNode.SetU32Property("user.CD.Key Slot", 0);
			// Both rates default to 100 ms, which the IncomingRate docs give as 10 Hz.
			myNode.SetU32Property("user.CD.Incoming Rate", 100);
			myNode.SetU32Property("user.CD.Outgoing Rate", 100);
			myNode.SetBooleanProperty("user.CD.Echo", false);
			// Default queue size of 120000 samples is well above the documented minimum of 1000.
			myNode.SetU32Property("user.CD.Input Stream Queue Size", 120000);
			myNode.SetBooleanProperty("user.CD.Inline Incoming", false);
			myNode.SetBooleanProperty("user.CD.Inline Outgoing", false);
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual ushort _PortNumber
		{
			get { ushort temp; myNode.GetU16Property("user.CD.Port Number", out temp); return temp; }
			set { myNode.SetU16Property("user.CD.Port Number", value); }
		}

		/// <summary>
		/// Gets or sets the port number of the XNET interface hardware. 
		/// </summary>
		public virtual ushort PortNumber
		{
			get { return _PortNumber; }
			set { _PortNumber = value; }
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual BaseNode _LinkedDatabase
		{
			get
			{
				// Call myNode's GetDependentNodeValue() directly instead of passing myNode to the BaseNode
				// constructor. The private BaseNode constructor requires BaseNodeType; passing a SectionType
				// node requires more complex code to convert it to a BaseNode, and to fix its node type.
				BaseNodeType child;
				// child is null when no database is linked, and the getter then returns null.
				myNode.GetDependentNodeValue("user.CD.Linked Database", out child);
				if (child == null)
					return null;
				else
					return Utilities.BaseNodeFixType(new BaseNode(child));
			}
			// Assigning null clears the link.
			set { myNode.SetDependentNodeValue("user.CD.Linked Database", (value == null ? null : value.myNode)); }
		}

		/// <summary>
		/// Gets or sets the XNET FibreX database that matches the configuration that runs on the bus. 
		/// </summary>
		public virtual BaseNode LinkedDatabase
		{
			get { return _LinkedDatabase; }
			set { _LinkedDatabase = value; }
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual UInt32 _BaudRate
		{
			get { uint temp; myNode.GetU32Property("user.CD.Baud rate", out temp); return temp; }
			set { myNode.SetU32Property("user.CD.Baud rate", value); }
		}

		/// <summary>
		/// Gets or sets the baud rate of the XNET interface hardware. 
		/// </summary>
		public virtual UInt32 BaudRate
		{
			get { return _BaudRate; }
			set { _BaudRate = value; }
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual String _ClusterName
		{
			get { string temp; myNode.GetStringProperty("user.CD.Cluster name", out temp); return temp; }
			set { myNode.SetStringProperty("user.CD.Cluster name", value); }
		}

		/// <summary>
		/// Gets or sets the name of the cluster as defined in the FibreX database, AKA FlexRay *.xml file. 
		/// </summary>
		public virtual String ClusterName
		{
			get { return _ClusterName; }
			set { _ClusterName = value; }
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual Boolean _EnableColdStart
		{
			get { bool temp; myNode.GetBooleanProperty("user.CD.Cold Start", out temp); return temp; }
			set { myNode.SetBooleanProperty("user.CD.Cold Start", value); }
		}

		/// <summary>
		/// Controls the value of the pColdstartAttempts parameter of the cluster configuration. If <see cref="EnableColdStart"/> is true, then the node is a designated coldstarter and the value is greater than 0. Otherwise, the node is a non-coldstarter and the value is 0. The default value is false. 
		/// </summary>
		public virtual Boolean EnableColdStart
		{
			get { return _EnableColdStart; }
			set { _EnableColdStart = value; }
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual UInt32 _KeySlot
		{
			get { UInt32 temp; myNode.GetU32Property("user.CD.Key Slot", out temp); return temp; }
			set { myNode.SetU32Property("user.CD.Key Slot", value); }
		}

		/// <summary>
		/// Gets or sets the key slot used as the X-NET cluster key. The default value is 0. You can change the default value based on the network configuration. 
		/// </summary>
		public virtual UInt32 KeySlot
		{
			get { return _KeySlot; }
			set { _KeySlot = value; }
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual UInt32 _IncomingRate
		{
			get { UInt32 temp; myNode.GetU32Property("user.CD.Incoming Rate", out temp); return temp; }
			set { myNode.SetU32Property("user.CD.Incoming Rate", value); }
		}

		/// <summary>
		/// Gets or sets the polling rate used to read the input from NI-XNET, in milliseconds. The default value is 100, which corresponds to 10 Hz. The minimum value is 1, which corresponds to 1000 Hz. 
		/// </summary>
		public virtual UInt32 IncomingRate
		{
			get { return _IncomingRate; }
			set { _IncomingRate = value; }
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual UInt32 _OutgoingRate
		{
			get { UInt32 temp; myNode.GetU32Property("user.CD.Outgoing Rate", out temp); return temp; }
			set { myNode.SetU32Property("user.CD.Outgoing Rate", value); }
		}

		/// <summary>
		/// Gets or sets the rate the port uses to transmit real-time data to program data pipes created in the FlexRay port. 
		/// </summary>
		public virtual UInt32 OutgoingRate
		{
			get { return _OutgoingRate; }
			set { _OutgoingRate = value; }
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual bool _Echo
		{
			get { bool temp; myNode.GetBooleanProperty("user.CD.Echo", out temp); return temp; }
			set { myNode.SetBooleanProperty("user.CD.Echo", value); }
		}

		/// <summary>
		/// Controls the value of the pChiReceiveOwnMessages parameter of the cluster configuration. A value of true means that the node receives its own transmission. The default value is false. 
		/// </summary>
		public virtual bool Echo
		{
			get { return _Echo; }
			set { _Echo = value; }
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual UInt32 _InputStreamQueueSize
		{
			get { UInt32 temp; myNode.GetU32Property("user.CD.Input Stream Queue Size", out temp); return temp; }
			set { myNode.SetU32Property("user.CD.Input Stream Queue Size", value); }
		}

		/// <summary>
		/// Gets or sets the size of the data queue used to transfer FlexRay data from NI-XNET. 
		/// The minimum value is 1000. This number is the number of samples that we can store in the queue.
		/// </summary>
		public virtual UInt32 InputStreamQueueSize
		{
			get { return _InputStreamQueueSize; }
			set { _InputStreamQueueSize = value; }
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual Boolean _InlineIncoming
		{
			get { bool temp; myNode.GetBooleanProperty("user.CD.Inline Incoming", out temp); return temp; }
			set { myNode.SetBooleanProperty("user.CD.Inline Incoming", value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="IOCompletion.WaitForProcessorNotificationInline"/> behavior for the inbound FlexRay VeriStand data pipe. The default value is false. 
		/// </summary>
		public virtual Boolean InlineIncoming
		{
			get { return _InlineIncoming; }
			set { _InlineIncoming = value; }
		}

		// INTERNAL property bridge - not to be used by end-users
		internal virtual Boolean _InlineOutgoing
		{
			get { bool temp; myNode.GetBooleanProperty("user.CD.Inline Outgoing", out temp); return temp; }
			set { myNode.SetBooleanProperty("user.CD.Inline Outgoing", value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="IOCompletion.WaitForProcessorNotificationInline"/> behavior for the outgoing FlexRay VeriStand data pipe. The default value is false. 
		/// </summary>
		public virtual Boolean InlineOutgoing
		{
			get { return _InlineOutgoing; }
			set { _InlineOutgoing = value; }
		}

		/// <summary>
		/// Gets the incoming data pipe of the FlexRay port.
		/// </summary>
		/// <returns>Returns an Incoming object that represents the incoming data pipe.</returns>
		public Incoming GetIncoming()
		{
			// Returns the first direct child of the incoming type. Returns null if there is none,
			// for example a port read from a file without one.
			string[] guids = { "0ac15bb8-b436-4a40-a28b-ffdadc8f9663" };

			foreach (var x in myNode.GetNodeChildren(false, TraversalMode.NonRecursive))
			{
				if (guids.Contains(x.TypeGUID))
				{
					return (Incoming)Utilities.BaseNodeFixType(new Incoming((SectionType)x));
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the outgoing data pipe of the FlexRay port.
		/// </summary>
		/// <returns>Returns an Outgoing object that represents the outgoing data pipe.</returns>
		public Outgoing GetOutgoing()
		{
			// Returns the first direct child of the outgoing type, or null if there is none.
			string[] guids = { "d075fd3c-26e0-441d-9251-d2f3a94279ee" };

			foreach (var x in myNode.GetNodeChildren(false, TraversalMode.NonRecursive))
			{
				if (guids.Contains(x.TypeGUID))
				{
					return (Outgoing)Utilities.BaseNodeFixType(new Outgoing((SectionType)x));
				}
			}

			return null;
		}

		internal bool AddIncoming(Incoming incoming)
		{
			// A null pipe adds nothing and returns false rather than throwing.
			if (incoming == null)
				return false;

			SectionType[] writeArr = new SectionType[] { (SectionType)incoming.myNode };
            // Unlike CreateInterfaceSection, a VeriStandException from storage is not caught here
            // and reaches the caller.
            return ((SectionType)myNode).AddMultipleSectionType(ref writeArr, DuplicateOp.ForceReplace);
		}

		internal bool AddOutgoing(Outgoing outgoing)
		{
			if (outgoing == null)
				return false;

			SectionType[] writeArr = new SectionType[] { (SectionType)outgoing.myNode };
            // Same rules as AddIncoming: null returns false, and a duplicate is replaced.
            return ((SectionType)myNode).AddMultipleSectionType(ref writeArr, DuplicateOp.ForceReplace);
		}
    }
}
