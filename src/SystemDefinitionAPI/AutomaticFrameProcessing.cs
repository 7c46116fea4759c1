/*
 * Wraps a section that holds one CRC and one Counter child. Building it by name creates the
 * section and runs Initialize. It then attaches a CRC and a Counter whose names come from
 * Utilities.GetLocalizedNameByGUID. GetCRC and GetCounter later search the children for the same
 * identifier strings used in those name lookups.
 */
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	public class AutomaticFrameProcessing : Section
	{
		internal AutomaticFrameProcessing(BaseNodeType node)
		{
			myNode = (SectionType)node;
			return;
		}

		internal AutomaticFrameProcessing(SectionType node)
		{
			myNode = node;
			return;
		}

		internal AutomaticFrameProcessing()
		{
			myNode = null;
			return;
		}

		internal AutomaticFrameProcessing(string Name)
		{
			myNode = new SectionType(Name, "de4ea21d-9657-4d26-a095-968d679708d4");
			Initialize();
			// The Add results are discarded, and AddCRC and AddCounter catch nothing, so a
			// VeriStandException from the tree escapes this constructor.
			AddCRC(new CRC(Utilities.GetLocalizedNameByGUID("7267cf6a-f50d-4c19-924c-95c950196b09")));
			AddCounter(new Counter(Utilities.GetLocalizedNameByGUID("df104db4-426a-4322-904d-1a35d941676a")));
			return;
		}

		~AutomaticFrameProcessing()
		{
			myNode = null;
			return;
		}

		internal override void Initialize()
		{
			base.Initialize();
			return;
		}

		public CRC GetCRC()
		{
			string[] fixedGUIDList = new string[]
			{
				"7267cf6a-f50d-4c19-924c-95c950196b09"
			};
			// Returns the first match in depth-first order, or null when no child matches.
			foreach (BaseNodeType baseNodeType in myNode.GetNodeChildren(false, TraversalMode.Depth_First))
			{
				if (fixedGUIDList.Contains(baseNodeType.TypeGUID))
				{
					return (CRC)Utilities.BaseNodeFixType(new CRC((SectionType)baseNodeType));
				}
			}
			return null;
		}

		public Counter GetCounter()
		{
			string[] fixedGUIDList = new string[]
			{
				"df104db4-426a-4322-904d-1a35d941676a"
			};
			foreach (BaseNodeType baseNodeType in myNode.GetNodeChildren(false, TraversalMode.Depth_First))
			{
				if (fixedGUIDList.Contains(baseNodeType.TypeGUID))
				{
					return (Counter)Utilities.BaseNodeFixType(new Counter((SectionType)baseNodeType));
				}
			}
			return null;
		}

		internal bool AddCRC(CRC crc)
		{
			// Null gives false with no error; unlike the public add methods, no VeriStandException
			// is caught here.
			if (crc == null)
			{
				return false;
			}
			SectionType[] array = new SectionType[]
			{
				(SectionType)crc.myNode
			};
			return ((SectionType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Abort);
		}

		internal bool AddCounter(Counter counter)
		{
			if (counter == null)
			{
				return false;
			}
			SectionType[] array = new SectionType[]
			{
				(SectionType)counter.myNode
			};
			return ((SectionType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Abort);
		}
	}
}
