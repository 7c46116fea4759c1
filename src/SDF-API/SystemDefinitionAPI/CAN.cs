/*
 * Wraps a SectionType node as a CAN section that lists and attaches CAN port children. The getter
 * filters the node's children by type identifier and wraps each hit as a CANPort. Adding attaches
 * the port's own node under this section and reports failures through an Error out value. The
 * Obsolete overload forwards to that version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	public class CAN : Section
	{
		/// <summary>
		/// Throws InvalidCastException when node is not a SectionType.
		/// </summary>
		internal CAN(BaseNodeType node)
		{
			myNode = (SectionType)node;
			return;
		}

		internal CAN(SectionType node)
		{
			myNode = node;
			return;
		}

		internal CAN()
		{
			myNode = null;
			return;
		}

		internal CAN(string Name)
		{
			myNode = new SectionType(Name, "6c5bb91f-0da7-407d-aefc-acbe49c768df");
			Initialize();
			return;
		}

		~CAN()
		{
			myNode = null;
			return;
		}

		internal override void Initialize()
		{
			base.Initialize();
			return;
		}

		public CANPort[] GetCANPortList()
		{
			// Both the plain identifier and the same text with a -DISABLED suffix match, so ports
			// carrying that suffix are returned too.
			string[] fixedGUIDList = new string[]
			{
				"389a82a6-36c1-4557-a906-147449b05d6a",
				"389a82a6-36c1-4557-a906-147449b05d6a-DISABLED"
			};
			List<CANPort> items = new List<CANPort>();
			foreach (BaseNodeType baseNodeType in myNode.GetNodeChildren(false, TraversalMode.Depth_First))
			{
				if (fixedGUIDList.Contains(baseNodeType.TypeGUID))
				{
					items.Add((CANPort)Utilities.BaseNodeFixType(new CANPort((SectionType)baseNodeType)));
				}
			}
			// No matching child gives an empty array, not null.
			return items.ToArray();
		}

		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddCANPort(CANPort canPort)
		{
			Error error;
			AddCANPort(canPort, out error);
			// The result reflects error alone, not the add's own return value.
			return !error.IsError;
		}

		public bool AddCANPort(CANPort canPort, out Error error)
		{
			if (canPort == null)
			{
				error = new Error(ErrorCode.NullInput, "Input CANPort cannot be null.");
				return false;
			}
			SectionType[] array = new SectionType[]
			{
				(SectionType)canPort.myNode
			};
			try
			{
				// error is set before the call, so a false return without an exception still
				// leaves NoError.
				error = Error.NoError;
				return ((SectionType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Abort);
			}
			catch (VeriStandException e)
			{
				error = new Error(e);
				return false;
			}
		}
	}
}
