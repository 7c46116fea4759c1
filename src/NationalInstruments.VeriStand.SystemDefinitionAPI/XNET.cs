using System;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Represents the XNET information stored on a system definition.
	/// </summary>
	public class XNET : Section
	{
		/// <summary>
		/// Enables the use of this XNET model and all of its data.
		/// </summary>
		public void EnableXNET()
		{
			// Enable and Disable only rewrite CD Status; none of the child CAN, FlexRay or LIN
			// sections are touched.
			_CDStatus = CustomDevice.CustomDeviceFlag_ActiveCD;
		}

		/// <summary>
		/// Disables the use of this XNET model and all of its data.
		/// </summary>
		public void DisableXNET()
		{
			_CDStatus = CustomDevice.CustomDeviceFlag_InactiveCD;
		}

		/// <summary>
		/// Written to user.CD.Version by Initialize on every newly created XNET node.
		/// </summary>
		private static readonly uint MutationVersion = 1;

		#region Constructors, Destructors, and Private Methods

		internal XNET(SystemStorage.BaseNodeType node)
		{
			myNode = (SystemStorage.SectionType)node;
		}

		internal XNET(SystemStorage.SectionType node)
		{
			myNode = node;
		}

		internal XNET()
		{
			myNode = null;
		}

		/// <summary>
		/// Initialize must run before the children are added, since it sets up the freshly created
		/// node. One CAN, one FlexRay and one LIN section are always added, and their return values
		/// are ignored.
		/// </summary>
		internal XNET(string Name)
		{
			myNode = new SystemStorage.SectionType(Name, "6b693e6d-67b1-40b8-8108-4a4cc3147721");

			Initialize();
			AddCAN(new CAN("CAN"));
			AddFlexRay(new FlexRay("FlexRay"));
			AddLIN(new LIN("LIN"));
		}
		/// <summary>
		/// A new XNET therefore starts inactive, with Decimation 1 and Driver VI Exec Mode 1.
		/// </summary>
		internal override void Initialize()
		{
			base.Initialize();

			((SystemStorage.SectionType)myNode).SetU32Property("CD Status", CustomDevice.CustomDeviceFlag_InactiveCD);
			((SystemStorage.SectionType)myNode).SetI32Property("Decimation", 1);
			((SystemStorage.SectionType)myNode).SetU32Property("Driver VI Exec Mode", 1);
			((SystemStorage.SectionType)myNode).SetU32Property("user.CD.Version", MutationVersion);
		}

		/// <summary>
		/// Destructor for this class.
		/// </summary>
		~XNET()
		{
			myNode = null;
		}

		#endregion

		#region Public Properties

		internal virtual uint _CDStatus
		{
			get
			{
				uint value;
				// The success of the lookup is not checked; whatever the out parameter holds is
				// returned.
				myNode.GetU32Property("CD Status", out value);
				return value;
			}
			set
			{
				myNode.SetU32Property("CD Status", value);
			}
		}

		internal virtual int _Decimation
		{
			get
			{
				int value;
				myNode.GetI32Property("Decimation", out value);
				return value;
			}
			set
			{
				myNode.SetI32Property("Decimation", value);
			}
		}

		/// <summary>
		/// Gets/sets the XNET Decimation property for the system definition.
		/// </summary>
		public virtual int Decimation
		{
			get
			{
				return _Decimation;
			}
			set
			{
				_Decimation = value;
			}
		}

		internal virtual uint _DriverVIExecutionMode
		{
			get
			{
				uint value;
				myNode.GetU32Property("Driver VI Exec Mode", out value);
				return value;
			}
			set
			{
				myNode.SetU32Property("Driver VI Exec Mode", value);
			}
		}

		/// <summary>
		/// Returns the CAN node that is at the root node of CAN subtype.
		/// </summary>
		/// <returns></returns>
		public CAN GetCAN()
		{
			string[] supportedSubTypeIDs = new string[] { "6c5bb91f-0da7-407d-aefc-acbe49c768df" };

			// Only direct child sections are searched. The first match is returned, and null if
			// there is none.
			foreach (var child in myNode.GetNodeChildren(false, SystemStorage.TraversalMode.Section))
			{
				if (supportedSubTypeIDs.Contains(child.TypeGUID))
				{
					return (CAN)Utilities.BaseNodeFixType(new CAN((SystemStorage.SectionType)child));
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the FlexRay node that is at the root node of FlexRay subtype.
		/// </summary>
		/// <returns></returns>
		public FlexRay GetFlexRay()
		{
			string[] supportedSubTypeIDs = new string[] { "e33fae90-03f1-4f76-b2f1-6eb8fcac2676" };

			foreach (var child in myNode.GetNodeChildren(false, SystemStorage.TraversalMode.Section))
			{
				if (supportedSubTypeIDs.Contains(child.TypeGUID))
				{
					return (FlexRay)Utilities.BaseNodeFixType(new FlexRay((SystemStorage.SectionType)child));
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the LIN node that is at the root node of LIN subtype.
		/// </summary>
		/// <returns></returns>
		public LIN GetLIN()
		{
			string[] supportedSubTypeIDs = new string[] { "c9c30728-42cb-4dc3-b054-b80e7a54e833" };

			foreach (var child in myNode.GetNodeChildren(false, SystemStorage.TraversalMode.Section))
			{
				if (supportedSubTypeIDs.Contains(child.TypeGUID))
				{
					return (LIN)Utilities.BaseNodeFixType(new LIN((SystemStorage.SectionType)child));
				}
			}
			return null;
		}

		internal bool AddCAN(CAN can)
		{
			// Returns false only for a null argument; otherwise the result of the storage call is
			// returned.
			if (can == null)
				return false;

			SystemStorage.SectionType[] canInArr = { (SystemStorage.SectionType)(can.myNode) };
			// These adds use DUPLICATE_INFEASIBLE, unlike CANPort, which adds its children with
			// DuplicateOp.Throw.
			return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref canInArr, SystemStorage.DuplicateOp.DUPLICATE_INFEASIBLE);
		}

		internal bool AddFlexRay(FlexRay flexRay)
		{
			if (flexRay == null)
				return false;

			SystemStorage.SectionType[] flexRayInArr = { (SystemStorage.SectionType)(flexRay.myNode) };
			return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref flexRayInArr, SystemStorage.DuplicateOp.DUPLICATE_INFEASIBLE);
		}

		internal bool AddLIN(LIN lin)
		{
			if (lin == null)
				return false;

			SystemStorage.SectionType[] linInArr = { (SystemStorage.SectionType)(lin.myNode) };
			return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref linInArr, SystemStorage.DuplicateOp.DUPLICATE_INFEASIBLE);
		}

		#endregion
	}
}
