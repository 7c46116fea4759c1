using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Contains collections of the different types of outports.
    /// </summary>
    /// <remarks>
    /// Device outports are available under the Outports section when they are used in a cluster in a Model Interface tool model. Outports
    /// are the lowest level on the axis of inheritance, so they cannot have parent OutportGroups. They can exist on their own or they can
    /// exist on a Outports.
    /// 
    /// OutportGroup objects are available under the Outports section when they are used in a cluster in a Model Interface tool model. An OutportGroup
    /// cannot have any parent OutportGroups and cannot exist on its own. Instead, it must be on a Outports.
    /// </remarks>
    public class OutportGroup : ModelDefaultGroup
    {
        #region Construction

        // Called from native code in the core.
        internal OutportGroup(NationalInstruments.VeriStand.SystemStorage.BaseNodeType node)
        {
            // The cast throws InvalidCastException unless the core passes a section node.
            myNode = (NationalInstruments.VeriStand.SystemStorage.SectionType)node;
        }

        // Called from native code in the core.
        // Note: If you modify this constructor, please also take a look at the SystemDefinitionAPIHelper::RebindTypesToManaged2010 method
        // in the native API as well.
        internal OutportGroup(NationalInstruments.VeriStand.SystemStorage.SectionType node)
        {
            myNode = node;
        }

        /* Provided for serialization */

        internal OutportGroup()
        {
            myNode = null;
        }

        internal OutportGroup(String Name)
        {
            // This GUID is lowercase, and types.Contains compares strings ordinally and
            // case-sensitively. TypeGUID must match this exact spelling for groups to be found by
            // GetOutportGroups.
            myNode = new NationalInstruments.VeriStand.SystemStorage.SectionType(Name, "cbfdde93-6581-4b7c-83b8-e88484f25b2e");
            Initialize();
        }

        ~OutportGroup()
        {
            myNode = null;
        }

        #endregion Construction

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Gets all the OutportGroup objects in this OutportGroup.
        /// </summary>
        /// <returns>Array of OutportGroup objects that have been added to this OutportGroup.</returns>
        public OutportGroup[] GetOutportGroups()
        {
            // The filter string must stay identical to the one used in the OutportGroup(String)
            // constructor, including case. Only direct children are scanned.
            String[] types = { "cbfdde93-6581-4b7c-83b8-e88484f25b2e" };
            List<OutportGroup> containers = new List<OutportGroup>();

            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType child in
                myNode.GetNodeChildren(false, NationalInstruments.VeriStand.SystemStorage.TraversalMode.Logical))
            {
                if (types.Contains(child.TypeGUID))
                {
                    containers.Add((OutportGroup)Utilities.BaseNodeFixType(new OutportGroup((NationalInstruments.VeriStand.SystemStorage.SectionType)child)));
                }
            }

            return containers.ToArray();
        }

        /// <summary>
        /// Gets the Outport objects in this OutportGroup.
        /// </summary>
        /// <returns>Array of Outport objects that have been added to this OutportGroup.</returns>
        public Outport[] GetOutports()
        {
            return GetOutports(false);
        }

        /// <summary>
        /// Gets the Outport objects in this OutportGroup.
        /// </summary>
        /// <param name="deep">Specifies whether or not to return an array of all Outport objects in this OutportGroup and any of its OutportGroups
        /// or just the Outport objects in this OutportGroup.</param>
        /// <returns>Array of Outport objects that have been added to this OutportGroup and, if deep, all of the OutportGroups in this OutportGroup.</returns>
        public Outport[] GetOutports(Boolean deep)
        {
            // With deep set, outports inside nested OutportGroups are returned in one flat array;
            // otherwise only direct children are returned.
            String[] types = { "03D3B995-1485-13A6-56ABA0860ADF91DF" };
            List<Outport> ports = new List<Outport>();

            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType child in
                myNode.GetNodeChildren(deep, NationalInstruments.VeriStand.SystemStorage.TraversalMode.Logical))
            {
                if (types.Contains(child.TypeGUID))
                {
                    ports.Add((Outport)Utilities.BaseNodeFixType(new Outport((NationalInstruments.VeriStand.SystemStorage.ChannelType)child)));
                }
            }

            return ports.ToArray();
        }

        /// <summary>
        /// Adds an OutportGroup object to this OutportGroup.
        /// </summary>
        /// <param name="outportGroup">OutportGroup object to add to this OutportGroup.</param>
        /// <returns>True if adding the OutportGroup is successful; false, otherwise.</returns>
        internal Boolean AddOutportGroup(OutportGroup outportGroup)
        {
            // Unlike the public Add methods in this namespace, a null argument returns false with
            // no error information.
            if (outportGroup == null)
            {
                return false;
            }

            // The group node is cast to SectionType and wrapped in an array for the batch add.
            NationalInstruments.VeriStand.SystemStorage.SectionType[] outportGroups = { (SystemStorage.SectionType)outportGroup.myNode };

            //would throw if outport group wasn't added; no need to check
            return ((NationalInstruments.VeriStand.SystemStorage.SectionType)myNode).AddMultipleSectionType(ref outportGroups, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.Fail);
        }

        /// <summary>
        /// Adds an Outport object to this OutportGroup.
        /// </summary>
        /// <param name="outport">Outport object to add to this OutportGroup.</param>
        /// <returns>True if adding the Outport is successful; false, otherwise.</returns>
        internal Boolean AddOutport(Outport outport)
        {
            // A null outport returns false. There is no try block here, so any exception from the
            // storage call reaches the caller.
            if (outport == null)
            {
                return false;
            }

            // The outport must wrap a channel node, or this cast throws.
            NationalInstruments.VeriStand.SystemStorage.ChannelType[] outports = { (SystemStorage.ChannelType)outport.myNode };

            // would throw if outport wasn't added; no need to check
            return ((NationalInstruments.VeriStand.SystemStorage.SectionType)myNode).AddMultipleChannelType(ref outports, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.Fail);
        }
    }
    /// <summary>
    /// Contains collections of the different types of outports.
    /// </summary>
    public class Outports : Section
    {
        #region Construction

        // Called from native code in the core.
        internal Outports(NationalInstruments.VeriStand.SystemStorage.BaseNodeType node)
        {
            // The cast throws InvalidCastException unless the core passes a section node.
            myNode = (NationalInstruments.VeriStand.SystemStorage.SectionType)node;
        }

        // Called from native code in the core.
        // Note: If you modify this constructor, please also take a look at the SystemDefinitionAPIHelper::RebindTypesToManaged2010 method
        // in the native API as well.
        internal Outports(NationalInstruments.VeriStand.SystemStorage.SectionType node)
        {
            myNode = node;
        }

        /* Provided for serialization */

        internal Outports()
        {
            // This leaves the section unbound; every Get and Add method throws
            // NullReferenceException until myNode is set.
            myNode = null;
        }

        internal Outports(String Name)
        {
            myNode = new NationalInstruments.VeriStand.SystemStorage.SectionType(Name, "03D3B9F3-1485-13A6-5698C14838D6AA3C");
            Initialize();
        }

        ~Outports()
        {
            myNode = null;
        }

        #endregion Construction

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Gets the Outport objects in this Outports.
        /// </summary>
        /// <returns>Array of Outport objects that have been added to this Outports.</returns>
        public Outport[] GetOutports()
        {
            return GetOutports(false);
        }

        /// <summary>
        /// Gets the Outport objects in this Outports.
        /// </summary>
        /// <param name="deep">Specifies whether or not to return an array of all Outport objects in this Outports and any of its OutportGroups
        /// or just the Outport objects in this Outports.</param>
        /// <returns>Array of Outport objects that have been added to this Outports and, if deep, all of the OutportGroups in this Outports.</returns>
        public Outport[] GetOutports(Boolean deep)
        {
            // This is the same outport type GUID as in OutportGroup.GetOutports. Changing one
            // without the other splits which outports each finds.
            String[] types = { "03D3B995-1485-13A6-56ABA0860ADF91DF" };
            List<Outport> ports = new List<Outport>();

            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType child in
                myNode.GetNodeChildren(deep, NationalInstruments.VeriStand.SystemStorage.TraversalMode.Logical))
            {
                if (types.Contains(child.TypeGUID))
                {
                    ports.Add((Outport)Utilities.BaseNodeFixType(new Outport((NationalInstruments.VeriStand.SystemStorage.ChannelType)child)));
                }
            }

            return ports.ToArray();
        }

        /// <summary>
        /// Gets all the OutportGroup objects in this Outports.
        /// </summary>
        /// <returns>Array of OutportGroup objects that have been added to this Outports.</returns>
        public OutportGroup[] GetOutportGroups()
        {
            // Only direct child groups are listed. The lowercase GUID must match TypeGUID exactly,
            // since the comparison is case-sensitive.
            String[] types = { "cbfdde93-6581-4b7c-83b8-e88484f25b2e" };
            List<OutportGroup> containers = new List<OutportGroup>();

            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType child in
                myNode.GetNodeChildren(false, NationalInstruments.VeriStand.SystemStorage.TraversalMode.Logical))
            {
                if (types.Contains(child.TypeGUID))
                {
                    containers.Add((OutportGroup)Utilities.BaseNodeFixType(new OutportGroup((NationalInstruments.VeriStand.SystemStorage.SectionType)child)));
                }
            }

            return containers.ToArray();
        }

        /// <summary>
        /// Adds an Outport object to this Outports.
        /// </summary>
        /// <param name="outport">Outport object to add to this Outports.</param>
        /// <returns>True if adding the Outport is successful; false, otherwise.</returns>
        internal Boolean AddOutport(Outport outport)
        {
            // A null outport returns false silently; callers cannot tell it apart from a failed
            // add.
            if (outport == null)
            {
                return false;
            }

            NationalInstruments.VeriStand.SystemStorage.ChannelType[] outports = { (SystemStorage.ChannelType)outport.myNode };

            // would throw if outport wasn't added; no need to check
            return ((NationalInstruments.VeriStand.SystemStorage.SectionType)myNode).AddMultipleChannelType(ref outports, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.Fail);
        }

        /// <summary>
        /// Adds an OutportGroup object to this Outports.
        /// </summary>
        /// <param name="outportGroup">OutportGroup object to add to this Outports.</param>
        /// <returns>True if adding the OutportGroup is successful; false, otherwise.</returns>
        internal Boolean AddOutportGroup(OutportGroup outportGroup)
        {
            // A null group returns false silently. Storage exceptions are not caught here and
            // propagate to the caller.
            if (outportGroup == null)
            {
                return false;
            }

            NationalInstruments.VeriStand.SystemStorage.SectionType[] outportGroups = { (SystemStorage.SectionType)outportGroup.myNode };

            // would throw if outport group wasn't added; no need to check
            return ((NationalInstruments.VeriStand.SystemStorage.SectionType)myNode).AddMultipleSectionType(ref outportGroups, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.Fail);
        }
    }
}
