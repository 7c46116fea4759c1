/*
 * Builds and reads a container section whose children are message sections. The two-argument
 * constructor picks which message children to create from a parent-kind string. Each Get method
 * scans the container's children for one fixed type GUID string and wraps the first match, or
 * returns null. Each Add method wraps a single message node in a one-element array and hands it to
 * AddMultipleSectionType with DuplicateOp.Fail.
 */
using System;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
    /// This class represents a container of Outgoing Messages
    /// </summary>
	public class Outgoing : Section
	{
		/// <summary>
		/// ParentType decides the starting children: "CANPort" gets four message sections,
		/// "FlexRayPort" gets two, "LINPort" gets two, and any other value leaves the container
		/// empty.
		/// </summary>
		internal Outgoing(string Name, string ParentType)
        {
            myNode = new SectionType(Name, "d075fd3c-26e0-441d-9251-d2f3a94279ee");
            this.Initialize();
            // The switch compares strings exactly and is case-sensitive, so "canport" or null
            // falls to default and no children are created.
            switch (ParentType)
            {
                case "CANPort":
                    // Each child's name is looked up from the same GUID string that the matching
                    // Get method later searches for.
                    this.AddEventTriggered(new EventTriggered(Utilities.GetLocalizedNameByGUID("dd4eaad3-0383-4505-ab6d-8316d212ad71")));
                    this.AddCyclicEvent(new CyclicEvent(Utilities.GetLocalizedNameByGUID("07f78613-2037-48cb-8d3b-b40bf9f2039d")));
                    this.AddCyclic(new Cyclic(Utilities.GetLocalizedNameByGUID("0567caea-3ae2-4e37-9b27-80fef664cbd7")));
                    this.AddDataReplay(new DataReplay(Utilities.GetLocalizedNameByGUID("09e18aa0-e038-11de-8a39-0800200c9a66")));
                    break;
                case "FlexRayPort":
                    this.AddEventTriggered(new EventTriggered(Utilities.GetLocalizedNameByGUID("dd4eaad3-0383-4505-ab6d-8316d212ad71")));
                    this.AddCyclic(new Cyclic(Utilities.GetLocalizedNameByGUID("0567caea-3ae2-4e37-9b27-80fef664cbd7")));
                    break;
                case "LINPort":
                    this.AddSporadic(new Sporadic(Utilities.GetLocalizedNameByGUID("bf42aa37-47b2-49ee-8ff9-67cba746e83a")));
                    this.AddUnconditional(new Unconditional(Utilities.GetLocalizedNameByGUID("ae9b58c1-7396-44d2-8bb1-fab501da0c92")));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Internal constructor which takes a base node type. Do not use.
        /// </summary>
        internal Outgoing(SystemStorage.BaseNodeType node)
        {
            // The explicit cast throws InvalidCastException when the node is not a SectionType.
            myNode = (SectionType)node;
        }
        /// <summary>
        /// Internal constructor which takes a section type. Do not use.
        /// </summary>
        internal Outgoing(SystemStorage.SectionType node)
        {
            myNode = node;
        }
        /// <summary>
        /// Do not use this constructor.
        /// </summary>
        internal Outgoing() { myNode = null; }

        /// <summary>
        /// Unlike the ParentType overload, this constructor creates the container with no message
        /// children.
        /// </summary>
        internal Outgoing(string Name)
        {
            myNode = new SectionType(Name, "d075fd3c-26e0-441d-9251-d2f3a94279ee");
            // Set defaults for all section properties
            this.Initialize();
        }

        ~Outgoing()
        {
            myNode = null;
        }

        /// <summary>
        /// Adds nothing beyond the base defaults; it exists so the override chain stays in place
        /// for this section type.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Returns the EventTriggered Message
        /// </summary>
        public EventTriggered GetEventTriggered()
        {
            // A child matches when its TypeGUID equals this one-element array's entry, checked
            // with LINQ Contains. The first match in enumeration order is returned, so later
            // children with the same GUID are never reached.
            string[] typeGUIDs = { "dd4eaad3-0383-4505-ab6d-8316d212ad71" };
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.Linear))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    // BaseNodeFixType's result is cast back to EventTriggered; the cast throws
                    // InvalidCastException if a different BaseNode subtype comes back.
                    return (EventTriggered)Utilities.BaseNodeFixType(new EventTriggered((SectionType)node));
                }
            }
            // Reached when no child carries the GUID, for example on a LIN container that was
            // never given this message type.
            return null;
        }

        /// <summary>
        /// Returns the Cyclic Message
        /// </summary>
        public Cyclic GetCyclic()
        {
            // Same first-match scan as GetEventTriggered, with the Cyclic type GUID.
            string[] typeGUIDs = { "0567caea-3ae2-4e37-9b27-80fef664cbd7" };
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.Linear))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    return (Cyclic)Utilities.BaseNodeFixType(new Cyclic((SectionType)node));
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the CyclicEvent Message
        /// </summary>
        public CyclicEvent GetCyclicEvent()
        {
            // Same first-match scan, with the CyclicEvent type GUID; only the "CANPort" branch of
            // the constructor creates this child.
            string[] typeGUIDs = { "07f78613-2037-48cb-8d3b-b40bf9f2039d" };
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.Linear))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    return (CyclicEvent)Utilities.BaseNodeFixType(new CyclicEvent((SectionType)node));
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the DataReplay Message
        /// </summary>
        public DataReplay GetDataReplay()
        {
            // Same first-match scan, with the DataReplay type GUID; only the "CANPort" branch
            // creates this child.
            string[] typeGUIDs = { "09e18aa0-e038-11de-8a39-0800200c9a66" };
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.Linear))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    return (DataReplay)Utilities.BaseNodeFixType(new DataReplay((SectionType)node));
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the Sporadic Message
        /// </summary>
        public Sporadic GetSporadic()
        {
            // Same first-match scan, with the Sporadic type GUID; only the "LINPort" branch
            // creates this child.
            string[] typeGUIDs = { "bf42aa37-47b2-49ee-8ff9-67cba746e83a" };
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.Linear))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    return (Sporadic)Utilities.BaseNodeFixType(new Sporadic((SectionType)node));
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the Unconditional Message
        /// </summary>
        public Unconditional GetUnconditional()
        {
            // Same first-match scan, with the Unconditional type GUID; only the "LINPort" branch
            // creates this child.
            string[] typeGUIDs = { "ae9b58c1-7396-44d2-8bb1-fab501da0c92" };
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.Linear))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    return (Unconditional)Utilities.BaseNodeFixType(new Unconditional((SectionType)node));
                }
            }
            return null;
        }

        /// <summary>
        /// A null argument returns false and leaves the node unchanged. Otherwise the wrapped node
        /// is passed to AddMultipleSectionType, and its success flag is returned under
        /// DuplicateOp.Fail.
        /// </summary>
        internal bool AddEventTriggered(EventTriggered eventTriggered)
        {
            if (eventTriggered == null)
                return false;
            SectionType[] sectionsToAdd = { (SectionType)eventTriggered.myNode };
            return myNode.AddMultipleSectionType(ref sectionsToAdd, DuplicateOp.Fail);
        }

        /// <summary>
        /// Same null check and single-section add as AddEventTriggered, for a Cyclic section.
        /// </summary>
        internal bool AddCyclic(Cyclic cyclic)
        {
            if (cyclic == null)
                return false;
            SectionType[] sectionsToAdd = { (SectionType)cyclic.myNode };
            return myNode.AddMultipleSectionType(ref sectionsToAdd, DuplicateOp.Fail);
        }

        /// <summary>
        /// Same null check and single-section add, for a CyclicEvent section.
        /// </summary>
        internal bool AddCyclicEvent(CyclicEvent cyclicEvent)
        {
            if (cyclicEvent == null)
                return false;
            SectionType[] sectionsToAdd = { (SectionType)cyclicEvent.myNode };
            return myNode.AddMultipleSectionType(ref sectionsToAdd, DuplicateOp.Fail);
        }

        /// <summary>
        /// Same null check and single-section add, for a DataReplay section.
        /// </summary>
        internal bool AddDataReplay(DataReplay dataReplay)
        {
            if (dataReplay == null)
                return false;
            SectionType[] sectionsToAdd = { (SectionType)dataReplay.myNode };
            return myNode.AddMultipleSectionType(ref sectionsToAdd, DuplicateOp.Fail);
        }

        /// <summary>
        /// Same null check and single-section add, for a Sporadic section.
        /// </summary>
        internal bool AddSporadic(Sporadic sporadic)
        {
            if (sporadic == null)
                return false;
            SectionType[] sectionsToAdd = { (SectionType)sporadic.myNode };
            return myNode.AddMultipleSectionType(ref sectionsToAdd, DuplicateOp.Fail);
        }

        /// <summary>
        /// Same null check and single-section add, for an Unconditional section.
        /// </summary>
        internal bool AddUnconditional(Unconditional unconditional)
        {
            if (unconditional == null)
                return false;
            // The array is passed by ref, so the callee can replace its contents; it is local and
            // discarded after the call.
            SectionType[] sectionsToAdd = { (SectionType)unconditional.myNode };
            return myNode.AddMultipleSectionType(ref sectionsToAdd, DuplicateOp.Fail);
        }
	}
}
