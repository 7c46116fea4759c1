/*
 * Wraps a section holding signal-based and raw-data-based frames, with the same listing and adding
 * behaviour as Cyclic but a different section identifier when built by name. Getters filter
 * GetNodeChildren(false, Depth_First) by exact TypeGUID and wrap each hit in its frame class. Adds
 * place the frame's node under this section through AddMultipleSectionType with DuplicateOp.Abort.
 * The Error overloads turn null input and VeriStandException into Error values, and the Obsolete
 * overloads return !error.IsError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	public class CyclicEvent : Section
	{
		/// <summary>
		/// Throws InvalidCastException when node is not a SectionType.
		/// </summary>
		internal CyclicEvent(BaseNodeType node)
		{
			myNode = (SectionType)node;
			return;
		}

		internal CyclicEvent(SectionType node)
		{
			myNode = node;
			return;
		}

		internal CyclicEvent()
		{
			myNode = null;
			return;
		}

		internal CyclicEvent(string Name)
		{
			myNode = new SectionType(Name, "07f78613-2037-48cb-8d3b-b40bf9f2039d");
			Initialize();
			return;
		}

		internal override void Initialize()
		{
			base.Initialize();
			return;
		}

		public SignalBasedFrame[] GetSignalBasedFrameList()
		{
			string[] fixedGUIDList = new string[]
			{
				"d5626480-e059-11de-8a39-0800200c9a66"
			};
			List<SignalBasedFrame> items = new List<SignalBasedFrame>();
			// Children are visited depth-first; with no match the result is an empty array rather
			// than null.
			foreach (BaseNodeType baseNodeType in myNode.GetNodeChildren(false, TraversalMode.Depth_First))
			{
				if (fixedGUIDList.Contains(baseNodeType.TypeGUID))
				{
					items.Add((SignalBasedFrame)Utilities.BaseNodeFixType(new SignalBasedFrame((SectionType)baseNodeType)));
				}
			}
			return items.ToArray();
		}

		public RawDataBasedFrame[] GetRawDataBasedFrameList()
		{
			string[] fixedGUIDList = new string[]
			{
				"7d79db30-e05a-11de-8a39-0800200c9a66"
			};
			List<RawDataBasedFrame> items = new List<RawDataBasedFrame>();
			// Uses the raw-data frame identifier, so the signal-based frames in the same section
			// are skipped here.
			foreach (BaseNodeType baseNodeType in myNode.GetNodeChildren(false, TraversalMode.Depth_First))
			{
				if (fixedGUIDList.Contains(baseNodeType.TypeGUID))
				{
					items.Add((RawDataBasedFrame)Utilities.BaseNodeFixType(new RawDataBasedFrame((SectionType)baseNodeType)));
				}
			}
			return items.ToArray();
		}

		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddSignalBasedFrame(SignalBasedFrame signalBasedFrame)
		{
			Error error;
			AddSignalBasedFrame(signalBasedFrame, out error);
			return !error.IsError;
		}

		public bool AddSignalBasedFrame(SignalBasedFrame signalBasedFrame, out Error error)
		{
			// Null is reported as ErrorCode.NullInput and false, with no tree change.
			if (signalBasedFrame == null)
			{
				error = new Error(ErrorCode.NullInput, "Input SignalBasedFrame cannot be null.");
				return false;
			}
			SectionType[] array = new SectionType[]
			{
				(SectionType)signalBasedFrame.myNode
			};
			try
			{
				// error starts as NoError, so a false return from AddMultipleSectionType without
				// an exception is not reported as an error.
				error = Error.NoError;
				return ((SectionType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Abort);
			}
			catch (VeriStandException e)
			{
				error = new Error(e);
				return false;
			}
		}

		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddRawDataBasedFrame(RawDataBasedFrame rawDataBasedFrame)
		{
			Error error;
			AddRawDataBasedFrame(rawDataBasedFrame, out error);
			// Reports success from error alone, ignoring the add's own return value.
			return !error.IsError;
		}

		public bool AddRawDataBasedFrame(RawDataBasedFrame rawDataBasedFrame, out Error error)
		{
			if (rawDataBasedFrame == null)
			{
				error = new Error(ErrorCode.NullInput, "Input RawDataBasedFrame cannot be null.");
				return false;
			}
			SectionType[] array = new SectionType[]
			{
				(SectionType)rawDataBasedFrame.myNode
			};
			try
			{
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
