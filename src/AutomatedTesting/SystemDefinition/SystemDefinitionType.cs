using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
using static NationalInstruments.VeriStand.SystemDefinitionAPI.Utilities;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class FrameFaulting : Section
    {
        #region Constructor
        /// <summary>
        /// Wraps an existing node. The cast throws InvalidCastException if the node is not a
        /// SectionType.
        /// </summary>
        internal FrameFaulting(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }
        internal FrameFaulting(SectionType node)
        {
            myNode = node;
        }
        /// <summary>
        /// Leaves myNode null; any member that touches myNode will fail until a node is assigned.
        /// </summary>
        internal FrameFaulting()
        {
            myNode = null;
        }
        internal FrameFaulting(string Name, bool CreateSkipCyclicFrames, bool CreateTransmitTime, double TransmitTime)
        {
            // The child GUIDs used on the next lines are the same ones GetSkipCyclicFrames and
            // GetTransmitTime search for. Changing one without the other would make the getters
            // return null for nodes created here.
            myNode = new SectionType(Name, "b1737caf-8616-43a8-a3b8-312e463bcbdc");
            // Initialize runs before any child is attached so base setup sees a node with no
            // children.
            Initialize();
            // When a flag is false a null is passed, and the Add method returns false without
            // touching the tree. The child is simply absent, and its getter will return null.
            AddSkipCyclicFrames((CreateSkipCyclicFrames) ? new SkipCyclicFrames(GetLocalizedNameByGUID("e919087b-ccdd-4057-8bb5-89e33b274e77")) : null);
            // TransmitTime is only used when CreateTransmitTime is true; otherwise the value is
            // ignored.
            AddTransmitTime((CreateTransmitTime) ? new TransmitTime(GetLocalizedNameByGUID("923d7d31-6f14-435d-92d9-dcec8fd2befc"), TransmitTime) : null);
        }
        #endregion Constructor

        #region Destructor
        /// <summary>
        /// The finalizer only drops the reference to the node; the node itself is not removed from
        /// any tree.
        /// </summary>
        ~FrameFaulting()
        {
            myNode = null;
        }
        #endregion Destructor

        #region Initialize
        internal override void Initialize()
        {
            base.Initialize();
        }
        #endregion Initialize

        #region Methods
        #region GetSkipCyclicFrames Method
        /// <summary>
        /// Returns the SkipCyclicFrames for the specified FrameFaulting.
        /// </summary>
        /// <returns>SkipCyclicFrames</returns>
        public SkipCyclicFrames GetSkipCyclicFrames()
        {
            string[] typeGUIDs = new string[] { "e919087b-ccdd-4057-8bb5-89e33b274e77" };
            // Only immediate children are scanned, and the first one with a matching type GUID
            // wins. If none is found the method returns null.
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.ImmediateOnly))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    return (SkipCyclicFrames)BaseNodeFixType(new SkipCyclicFrames((ChannelType)node));
                }
            }
            return null;
        }
        #endregion GetSkipCyclicFrames Method

        #region GetTransmitTime Method
        /// <summary>
        /// Returns the TransmitTime for the specified FrameFaulting.
        /// </summary>
        /// <returns>TransmitTime</returns>
        public TransmitTime GetTransmitTime()
        {
            string[] typeGUIDs = new string[] { "923d7d31-6f14-435d-92d9-dcec8fd2befc" };
            // Same lookup as GetSkipCyclicFrames: first matching immediate child or null.
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.ImmediateOnly))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    return (TransmitTime)BaseNodeFixType(new TransmitTime((ChannelType)node));
                }
            }
            return null;
        }
        #endregion GetTransmitTime Method

        #region AddSkipCyclicFrames
        /// <summary>
        /// Adds a SkipCyclicFrames to a FrameFaulting.
        /// </summary>
        /// <param name="skipCyclicFrames">SkipCyclicFrames to add.</param>
        /// <returns>Boolean indicating whether the skipCyclicFrames was added</returns>
        /// <seealso cref="GetSkipCyclicFrames"/>
        internal bool AddSkipCyclicFrames(SkipCyclicFrames skipCyclicFrames)
        {
            // A null child is reported as not added rather than raising an error. The constructor
            // relies on this to skip optional children.
            if (skipCyclicFrames == null)
                return false;
            ChannelType[] values = { (ChannelType)skipCyclicFrames.myNode };
            // DuplicateOp.DoNothing is passed so a duplicate does not raise here; the returned
            // flag comes straight from the storage layer.
            return myNode.AddMultipleChannelType(ref values, DuplicateOp.DoNothing);
        }
        #endregion AddSkipCyclicFrames

        #region AddTransmitTime
        /// <summary>
        /// Adds a TransmitTime to a FrameFaulting.
        /// </summary>
        /// <param name="transmitTime">TransmitTime to add.</param>
        /// <returns>Boolean indicating whether the transmitTime was added</returns>
        /// <seealso cref="GetTransmitTime"/>
        internal bool AddTransmitTime(TransmitTime transmitTime)
        {
            if (transmitTime == null)
                return false;
            ChannelType[] values = { (ChannelType)transmitTime.myNode };
            return myNode.AddMultipleChannelType(ref values, DuplicateOp.DoNothing);
        }
        #endregion AddTransmitTime


        #endregion Methods

    }
    public class GotoLabel : Command
    {
        #region Constructor
        internal GotoLabel(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }
        internal GotoLabel(SectionType node)
        {
            myNode = node;
        }
        internal GotoLabel()
        {
            myNode = null;
        }
        public GotoLabel(string Name, string Description, BaseNode Label)
        {
            myNode = new SectionType(Name, "b485fef3-012c-4c9e-acdb-c204000d11e5");
            Initialize();
            _Description = Description;
            _Label = Label;
        }
        #endregion Constructor

        #region Destructor
        ~GotoLabel()
        {
            myNode = null;
        }
        #endregion Destructor

        #region Initialize
        internal override void Initialize()
        {
            base.Initialize();
        }
        #endregion Initialize
        #region Label
        internal virtual BaseNode _Label
        {
            get
            {
                // The "Goto Label" dependency may be unset, in which case null is returned.
                myNode.GetDependentNodeValue("Goto Label", out BaseNodeType value);
                if (value == null)
                    return null;
                return BaseNodeFixType(new BaseNode(value));
            }

            set
            {
                // Assigning null removes the label dependency.
                myNode.SetDependentNodeValue("Goto Label", (value == null) ? null : value.myNode);
            }
        }
        /// <summary>
        /// Gets or sets the Label.
        /// </summary>
        /// <value>This API identifies the label to go to.</value>
        public virtual BaseNode Label
        {
            get
            {
                return _Label;
            }

            set
            {
                _Label = value;
            }
        }
        #endregion Label
    }
    public class Incoming : Section
    {
        #region Constructor
        internal Incoming(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }
        internal Incoming(SectionType node)
        {
            myNode = node;
        }
        internal Incoming()
        {
            myNode = null;
        }
        internal Incoming(string Name)
        {
            myNode = new SectionType(Name, "0ac15bb8-b436-4a40-a28b-ffdadc8f9663");
            Initialize();
            // Both children are always created, and their names are looked up by the same type
            // GUIDs that GetSinglePoint and GetRawFrameDataLogging match on.
            AddSinglePoint(new SinglePoint(GetLocalizedNameByGUID("ec9c2e4a-fddb-4f5e-9461-b209f4ab6714")));
            AddRawFrameDataLogging(new RawFrameDataLogging(GetLocalizedNameByGUID("d7b01d6e-e7de-4310-ac7b-1a2edc386fb7")));
        }
        #endregion Constructor

        #region Destructor
        ~Incoming()
        {
            myNode = null;
        }
        #endregion Destructor

        #region Initialize
        internal override void Initialize()
        {
            base.Initialize();
        }
        #endregion Initialize

        #region Methods

        #region GetSinglePoint Method
        /// <summary>
        /// Returns the SinglePoint for the specified Incoming.
        /// </summary>
        /// <returns>SinglePoint</returns>
        public SinglePoint GetSinglePoint()
        {
            string[] typeGUIDs = new string[] { "ec9c2e4a-fddb-4f5e-9461-b209f4ab6714" };
            // Only immediate children are searched; the first match is returned, or null when
            // there is none.
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.ImmediateOnly))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    return (SinglePoint)BaseNodeFixType(new SinglePoint((SectionType)node));
                }
            }
            return null;
        }
        #endregion GetSinglePoint Method

        #region GetRawFrameDataLogging Method
        /// <summary>
        /// Returns the RawFrameDataLogging for the specified Incoming.
        /// </summary>
        /// <returns>RawFrameDataLogging</returns>
        public RawFrameDataLogging GetRawFrameDataLogging()
        {
            string[] typeGUIDs = new string[] { "d7b01d6e-e7de-4310-ac7b-1a2edc386fb7" };
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.ImmediateOnly))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    return (RawFrameDataLogging)BaseNodeFixType(new RawFrameDataLogging((SectionType)node));
                }
            }
            return null;
        }
        #endregion GetRawFrameDataLogging Method

        #region AddSinglePoint
        /// <summary>
        /// Adds a SinglePoint to a Incoming.
        /// </summary>
        /// <param name="singlePoint">SinglePoint to add.</param>
        /// <returns>Boolean indicating whether the singlePoint was added</returns>
        /// <seealso cref="GetSinglePoint"/>
        internal bool AddSinglePoint(SinglePoint singlePoint)
        {
            // Null is rejected with false and no error, matching the other internal Add methods.
            if (singlePoint == null)
                return false;
            SectionType[] values = { (SectionType)singlePoint.myNode };
            return myNode.AddMultipleSectionType(ref values, DuplicateOp.DoNothing);
        }
        #endregion AddSinglePoint

        #region AddRawFrameDataLogging
        /// <summary>
        /// Adds a RawFrameDataLogging to a Incoming.
        /// </summary>
        /// <param name="rawFrameDataLogging">RawFrameDataLogging to add.</param>
        /// <returns>Boolean indicating whether the rawFrameDataLogging was added</returns>
        /// <seealso cref="GetRawFrameDataLogging"/>
        internal bool AddRawFrameDataLogging(RawFrameDataLogging rawFrameDataLogging)
        {
            if (rawFrameDataLogging == null)
                return false;
            SectionType[] values = { (SectionType)rawFrameDataLogging.myNode };
            return myNode.AddMultipleSectionType(ref values, DuplicateOp.DoNothing);
        }
        #endregion AddRawFrameDataLogging


        #endregion Methods

    }
    public class InportGroup : ModelDefaultGroup
    {
        #region Constructor
        internal InportGroup(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }
        internal InportGroup(SectionType node)
        {
            myNode = node;
        }
        internal InportGroup()
        {
            myNode = null;
        }
        internal InportGroup(string Name)
        {
            myNode = new SectionType(Name, "cbfdde93-6581-4b7c-83b8-e88484f25b2e");
            Initialize();
        }
        #endregion Constructor

        #region Destructor
        ~InportGroup()
        {
            myNode = null;
        }
        #endregion Destructor

        #region Initialize
        internal override void Initialize()
        {
            base.Initialize();
        }
        #endregion Initialize

        #region Methods

        #region GetInportGroups Method
        /// <summary>
        /// Returns all the InportGroups for the specified InportGroup.
        /// </summary>
        /// <returns>Array of InportGroup objects</returns>
        public InportGroup[] GetInportGroups()
        {
            // Only immediate child groups are returned, never nested ones. With no matching
            // children the result is an empty array, not null.
            string[] typeGUIDs = new string[] { "cbfdde93-6581-4b7c-83b8-e88484f25b2e" };
            List<InportGroup> arrayList = new List<InportGroup>();
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.ImmediateOnly))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    // Each match is wrapped in a new InportGroup around the existing node, so
                    // callers get fresh wrappers on every call.
                    InportGroup item = (InportGroup)BaseNodeFixType(new InportGroup((SectionType)node));
                    arrayList.Add(item);
                }
            }
            return arrayList.ToArray();
        }
        #endregion GetInportGroups Method
        #region GetInports Method
        /// <summary>
        /// Returns all the Inports for the current InportGroup.
        /// </summary>
        /// <returns>Array of Inport objects</returns>
        public Inport[] GetInports()
        {
            return GetInports(false);
        }

        /// <summary>
        /// Returns all the Inports for the current InportGroup.
        /// </summary>
        /// <param name="deep">Boolean parameter to indicate if the search is recursive</param>
        /// <returns>Array of Inport objects</returns>
        public Inport[] GetInports(bool deep)
        {
            string[] typeGUIDs = new string[] { "03D3B985-1485-13A6-56FC3200A1C00087" };
            List<Inport> arrayList = new List<Inport>();
            // The deep flag is passed as the first argument to GetNodeChildren while the traversal
            // mode stays ImmediateOnly. The parameterless overload always uses false.
            foreach (BaseNodeType node in myNode.GetNodeChildren(deep, TraversalMode.ImmediateOnly))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    Inport item = (Inport)BaseNodeFixType(new Inport((ChannelType)node));
                    arrayList.Add(item);
                }
            }
            return arrayList.ToArray();
        }
        #endregion GetInports Method
        #region AddInportGroup
        /// <summary>
        /// Adds a InportGroup to a InportGroup.
        /// </summary>
        /// <param name="inportGroup">InportGroup to add.</param>
        /// <returns>Boolean indicating whether the inportGroup was added</returns>
        /// <seealso cref="GetInportGroups"/>
        internal bool AddInportGroup(InportGroup inportGroup)
        {
            if (inportGroup == null)
                return false;
            SectionType[] values = { (SectionType)inportGroup.myNode };
            return myNode.AddMultipleSectionType(ref values, DuplicateOp.DoNothing);
        }
        #endregion AddInportGroup

        #region AddInport
        /// <summary>
        /// Adds a Inport to a InportGroup.
        /// </summary>
        /// <param name="inport">Inport to add.</param>
        /// <returns>Boolean indicating whether the inport was added</returns>
        /// <seealso cref="GetInports()"/>
        /// <seealso cref="GetInports(bool)"/>
        internal bool AddInport(Inport inport)
        {
            // A null inport returns false; the add itself uses DoNothing for duplicates.
            if (inport == null)
                return false;
            ChannelType[] values = { (ChannelType)inport.myNode };
            return myNode.AddMultipleChannelType(ref values, DuplicateOp.DoNothing);
        }
        #endregion AddInport


        #endregion Methods

    }
    public class Inports : Section
    {
        #region Constructor
        internal Inports(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }
        internal Inports(SectionType node)
        {
            myNode = node;
        }
        internal Inports()
        {
            myNode = null;
        }
        internal Inports(string Name)
        {
            myNode = new SectionType(Name, "03D3B9E3-1485-13A6-56035B19B2245EB3");
            Initialize();
        }
        #endregion Constructor

        #region Destructor
        ~Inports()
        {
            myNode = null;
        }
        #endregion Destructor

        #region Initialize
        internal override void Initialize()
        {
            base.Initialize();
        }
        #endregion Initialize

        #region Methods

        #region GetInports Method
        /// <summary>
        /// Returns all the Inports for the specified Inports.
        /// </summary>
        /// <returns>Array of Inport objects</returns>
        public Inport[] GetInports()
        {
            return GetInports(false);
        }

        /// <summary>
        /// Returns all the Inports for the specified Inports.
        /// </summary>
        /// <param name="deep">Boolean parameter to indicate if the search is recursive</param>
        /// <returns>Array of Inport objects</returns>
        public Inport[] GetInports(bool deep)
        {
            // Uses the same inport type GUID as InportGroup.GetInports, so both containers
            // recognise the same child channels.
            string[] typeGUIDs = new string[] { "03D3B985-1485-13A6-56FC3200A1C00087" };
            List<Inport> arrayList = new List<Inport>();
            foreach (BaseNodeType node in myNode.GetNodeChildren(deep, TraversalMode.ImmediateOnly))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    Inport item = (Inport)BaseNodeFixType(new Inport((ChannelType)node));
                    arrayList.Add(item);
                }
            }
            return arrayList.ToArray();
        }
        #endregion GetInports Method

        #region GetInportGroups Method
        /// <summary>
        /// Returns all the InportGroups for the specified Inports.
        /// </summary>
        /// <returns>Array of InportGroup objects</returns>
        public InportGroup[] GetInportGroups()
        {
            string[] typeGUIDs = new string[] { "cbfdde93-6581-4b7c-83b8-e88484f25b2e" };
            List<InportGroup> arrayList = new List<InportGroup>();
            // Group lookup is never recursive here, unlike GetInports(deep).
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.ImmediateOnly))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    InportGroup item = (InportGroup)BaseNodeFixType(new InportGroup((SectionType)node));
                    arrayList.Add(item);
                }
            }
            return arrayList.ToArray();
        }
        #endregion GetInportGroups Method
        #region AddInport
        /// <summary>
        /// Adds a Inport to a Inports.
        /// </summary>
        /// <param name="inport">Inport to add.</param>
        /// <returns>Boolean indicating whether the inport was added</returns>
        /// <seealso cref="GetInports()"/>
        /// <seealso cref="GetInports(bool)"/>
        internal bool AddInport(Inport inport)
        {
            if (inport == null)
                return false;
            ChannelType[] values = { (ChannelType)inport.myNode };
            return myNode.AddMultipleChannelType(ref values, DuplicateOp.DoNothing);
        }
        #endregion AddInport

        #region AddInportGroup
        /// <summary>
        /// Adds a InportGroup to a Inports.
        /// </summary>
        /// <param name="inportGroup">InportGroup to add.</param>
        /// <returns>Boolean indicating whether the inportGroup was added</returns>
        /// <seealso cref="GetInportGroups"/>
        internal bool AddInportGroup(InportGroup inportGroup)
        {
            if (inportGroup == null)
                return false;
            SectionType[] values = { (SectionType)inportGroup.myNode };
            return myNode.AddMultipleSectionType(ref values, DuplicateOp.DoNothing);
        }
        #endregion AddInportGroup


        #endregion Methods

    }
    public class InputOverflowChannel : CustomDeviceChannel
    {
        #region Constructor
        internal InputOverflowChannel(BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }
        internal InputOverflowChannel(ChannelType node)
        {
            myNode = node;
        }
        internal InputOverflowChannel()
        {
            myNode = null;
        }
        /// <summary>
        /// Builds a new node with its own type GUID; Initialize adds nothing beyond the base setup.
        /// </summary>
        public InputOverflowChannel(string Name)
        {
            myNode = new ChannelType(Name, "03D3BCF0-1485-13A6-562A4C7DA188FF7F");
            Initialize();
        }
        #endregion Constructor

        #region Destructor
        ~InputOverflowChannel()
        {
            myNode = null;
        }
        #endregion Destructor

        #region Initialize
        internal override void Initialize()
        {
            base.Initialize();
        }
        #endregion Initialize
    }
    public class LIN : Section
    {
        #region Constructor
        internal LIN(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }
        internal LIN(SectionType node)
        {
            myNode = node;
        }
        internal LIN()
        {
            myNode = null;
        }
        internal LIN(string Name)
        {
            // The new LIN section starts with no ports; they are added through AddLINPort.
            myNode = new SectionType(Name, "c9c30728-42cb-4dc3-b054-b80e7a54e833");
            Initialize();
        }
        #endregion Constructor

        #region Destructor
        ~LIN()
        {
            myNode = null;
        }
        #endregion Destructor

        #region Initialize
        internal override void Initialize()
        {
            base.Initialize();
        }
        #endregion Initialize

        #region Methods

        #region GetLINPortList Method
        /// <summary>
        /// Returns all the LINPorts for the specified LIN.
        /// </summary>
        /// <returns>Array of LINPort objects</returns>
        public LINPort[] GetLINPortList()
        {
            // Both the plain port type GUID and its "-DISABLED" variant are matched, so disabled
            // LIN ports are returned alongside enabled ones. Dropping the second entry would hide
            // disabled ports from callers.
            string[] typeGUIDs = new string[] { "2e183a89-6016-4f90-b470-f06827b093be", "2e183a89-6016-4f90-b470-f06827b093be-DISABLED" };
            List<LINPort> arrayList = new List<LINPort>();
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.ImmediateOnly))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    LINPort item = (LINPort)BaseNodeFixType(new LINPort((SectionType)node));
                    arrayList.Add(item);
                }
            }
            return arrayList.ToArray();
        }
        #endregion GetLINPortList Method

        #region AddLINPort
        /// <summary>
        /// Adds a LINPort to a LIN.
        /// </summary>
        /// <param name="linPort">LINPort to add.</param>
        /// <returns>True if the LINPort was added, false if the LINPort was not added.</returns>
        /// <seealso cref="GetLINPortList"/>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddLINPort(LINPort linPort)
        {
            // The result comes only from whether an error was recorded, not from the add call's
            // own return value. A false from AddMultipleSectionType with no exception still yields
            // true here.
            AddLINPort(linPort, out Error error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a LINPort to a LIN.
        /// </summary>
        /// <param name="linPort">LINPort to add.</param>
        /// <param name="error">Description of error, if encountered.</param>
        /// <returns>True if the LINPort was added, false if the LINPort was not added.</returns>
        /// <seealso cref="GetLINPortList"/>
        public bool AddLINPort(LINPort linPort, out Error error)
        {
            // Null input produces error code -307676 and false, without reaching the storage
            // layer.
            if (linPort == null)
            {
                error = new Error((ErrorCode)(-307676), "Input LINPort cannot be null.");
                return false;
            }
            // The LINPort's existing node is attached directly, not copied by this method.
            SectionType[] values = { (SectionType)linPort.myNode };
            try
            {
                // NoError is assigned before the call so the out parameter is set on the success
                // path. If a VeriStandException escapes, the catch replaces it; exceptions of any
                // other type propagate with no Error produced.
                error = Error.NoError;
                return myNode.AddMultipleSectionType(ref values, DuplicateOp.DoNothing);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
        #endregion AddLINPort


        #endregion Methods

    }
    public class LowpassFilter : CalculatedChannel
    {
        #region Constructor
        internal LowpassFilter(BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }
        internal LowpassFilter(ChannelType node)
        {
            myNode = node;
        }
        internal LowpassFilter()
        {
            myNode = null;
        }
        public LowpassFilter(string Name, string Description, Channel ChannelToFilter, double LowCutoffFrequency, int FilterOrder)
        {
            // Initialize must run after the node exists and before the property writes below.
            // Otherwise the defaults it sets would overwrite the caller's values.
            myNode = new ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
            Initialize();
            _Description = Description;
            // No range or null checks are made here. A null channel clears the dependency, and
            // order and cutoff are stored exactly as given, for example FilterOrder 4 and
            // LowCutoffFrequency 0.25.
            _ChannelToFilter = ChannelToFilter;
            _FilterOrder = FilterOrder;
            _LowCutoffFrequency = LowCutoffFrequency;
        }
        #endregion Constructor

        #region Destructor
        ~LowpassFilter()
        {
            myNode = null;
        }
        #endregion Destructor

        #region Initialize
        /// <summary>
        /// Runs before the constructor's assignments and writes the defaults: no source channel,
        /// order 1, cutoff 0.125 and an empty formula array. Nodes built this way therefore carry
        /// every lowpass property even if the caller later sets none.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            // Tags the node as a lowpass calculated channel; it is set after base.Initialize so
            // this value is the one left in place.
            _CalculatedChannelType = CalculatedChannel.LowpassFilter;
            myNode.SetDependentNodeValue("CC:Lowpass:Chan", null);
            myNode.SetI32Property("CC:Lowpass:AnalysisOrder", 1);
            myNode.SetDoubleProperty("CC:Lowpass:CutFrequency", 0.125);
            myNode.SetStringArrayProperty("CalcCh:Formula:FormulaString", new string[0]);
        }
        #endregion Initialize
        #region ChannelToFilter
        internal virtual BaseNode _ChannelToFilter
        {
            get
            {
                // A missing dependency comes back as null rather than as an empty wrapper. Callers
                // must handle null when no channel has been chosen.
                myNode.GetDependentNodeValue("CC:Lowpass:Chan", out BaseNodeType value);
                if (value == null)
                    return null;
                return BaseNodeFixType(new BaseNode(value));
            }

            set
            {
                // Setting null clears the dependency instead of throwing.
                myNode.SetDependentNodeValue("CC:Lowpass:Chan", (value == null) ? null : value.myNode);
            }
        }
        /// <summary>
        /// Gets or sets the ChannelToFilter.
        /// </summary>
        /// <value>This API identifies the channel/calculated channel to be filtered.</value>
        public virtual BaseNode ChannelToFilter
        {
            get
            {
                return _ChannelToFilter;
            }

            set
            {
                _ChannelToFilter = value;
            }
        }
        #endregion ChannelToFilter
        #region FilterOrder
        internal virtual int _FilterOrder
        {
            get
            {
                // The out value from the property read is returned as is; the shown code ignores
                // any failure status from the read.
                myNode.GetI32Property("CC:Lowpass:AnalysisOrder", out var value);
                return value;
            }

            set
            {
                myNode.SetI32Property("CC:Lowpass:AnalysisOrder", value);
            }
        }
        /// <summary>
        /// Gets or sets the FilterOrder.
        /// </summary>
        /// <value>This API identifies the order of Lowpass Filter processing.</value>
        public virtual int FilterOrder
        {
            get
            {
                return _FilterOrder;
            }

            set
            {
                _FilterOrder = value;
            }
        }
        #endregion FilterOrder
        #region LowCutoffFrequency
        internal virtual double _LowCutoffFrequency
        {
            get
            {
                // Same pattern as FilterOrder: the stored double is returned without checking
                // whether the read succeeded.
                myNode.GetDoubleProperty("CC:Lowpass:CutFrequency", out var value);
                return value;
            }

            set
            {
                myNode.SetDoubleProperty("CC:Lowpass:CutFrequency", value);
            }
        }
        /// <summary>
        /// Gets or sets the LowCutoffFrequency.
        /// </summary>
        /// <value>This API identifies the normalized cutoff frequency.</value>
        public virtual double LowCutoffFrequency
        {
            get
            {
                return _LowCutoffFrequency;
            }

            set
            {
                _LowCutoffFrequency = value;
            }
        }
        #endregion LowCutoffFrequency
    }
    /// <summary>
    /// There is no constructor that creates a node here. Derived groups supply their own type GUID
    /// when they build one.
    /// </summary>
    public class ModelDefaultGroup : Section
    {
        #region Constructor
        internal ModelDefaultGroup(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }
        internal ModelDefaultGroup(SectionType node)
        {
            myNode = node;
        }
        internal ModelDefaultGroup()
        {
            myNode = null;
        }
        #endregion Constructor

        #region Destructor
        ~ModelDefaultGroup()
        {
            myNode = null;
        }
        #endregion Destructor

        #region Initialize
        internal override void Initialize()
        {
            base.Initialize();
        }
        #endregion Initialize

    }
    public class ModelParameterGroup : ModelDefaultGroup
    {
        #region Constructor
        internal ModelParameterGroup(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }
        internal ModelParameterGroup(SectionType node)
        {
            myNode = node;
        }
        internal ModelParameterGroup()
        {
            myNode = null;
        }
        public ModelParameterGroup(string Name)
        {
            myNode = new SectionType(Name, "03D3B9D3-1485-13A6-56351D6DFA577AE9");
            Initialize();
        }
        #endregion Constructor

        #region Destructor
        ~ModelParameterGroup()
        {
            myNode = null;
        }
        #endregion Destructor

        #region Initialize
        internal override void Initialize()
        {
            base.Initialize();
        }
        #endregion Initialize

        #region Methods
        #region GetModelParameterGroups Method
        /// <summary>
        /// Returns all the ModelParameterGroups for the specified ModelParameterGroup.
        /// </summary>
        /// <returns>Array of ModelParameterGroup objects</returns>
        public ModelParameterGroup[] GetModelParameterGroups()
        {
            // Matches the same type GUID that the ModelParameterGroup constructor uses, so only
            // nested groups of this kind are returned.
            string[] typeGUIDs = new string[] { "03D3B9D3-1485-13A6-56351D6DFA577AE9" };
            List<ModelParameterGroup> arrayList = new List<ModelParameterGroup>();
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.ImmediateOnly))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    ModelParameterGroup item = (ModelParameterGroup)BaseNodeFixType(new ModelParameterGroup((SectionType)node));
                    arrayList.Add(item);
                }
            }
            return arrayList.ToArray();
        }
        #endregion GetModelParameterGroups Method
        #region GetParameters Method
        /// <summary>
        /// Returns all the Parameters for the current ModelParameterGroup.
        /// </summary>
        /// <returns>Array of ModelParameter objects</returns>
        public ModelParameter[] GetParameters()
        {
            return GetParameters(false);
        }

        /// <summary>
        /// Returns all the Parameters for the current ModelParameterGroup.
        /// </summary>
        /// <param name="deep">Boolean parameter to indicate if the search is recursive</param>
        /// <returns>Array of ModelParameter objects</returns>
        public ModelParameter[] GetParameters(bool deep)
        {
            // Returns an empty array, not null, when no parameter channels are found.
            string[] typeGUIDs = new string[] { "03D3B9A5-1485-13A6-56C6D6209A7E7998" };
            List<ModelParameter> arrayList = new List<ModelParameter>();
            foreach (BaseNodeType node in myNode.GetNodeChildren(deep, TraversalMode.ImmediateOnly))
            {
                if (typeGUIDs.Contains(node.TypeGUID))
                {
                    ModelParameter item = (ModelParameter)BaseNodeFixType(new ModelParameter((ChannelType)node));
                    arrayList.Add(item);
                }
            }
            return arrayList.ToArray();
        }
        #endregion GetParameters Method
        #region AddModelParameterGroup
        /// <summary>
        /// Adds a ModelParameterGroup to a ModelParameterGroup.
        /// </summary>
        /// <param name="modelParameterGroup">ModelParameterGroup to add.</param>
        /// <returns>Boolean indicating whether the modelParameterGroup was added</returns>
        /// <seealso cref="GetModelParameterGroups"/>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddModelParameterGroup(ModelParameterGroup modelParameterGroup)
        {
            AddModelParameterGroup(modelParameterGroup, out Error error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a ModelParameterGroup to a ModelParameterGroup.
        /// </summary>
        /// <param name="modelParameterGroup">ModelParameterGroup to add.</param>
        /// <param name="error">Description of error, if encountered.</param>
        /// <returns>Boolean indicating whether the modelParameterGroup was added</returns>
        /// <seealso cref="GetModelParameterGroups"/>
        public bool AddModelParameterGroup(ModelParameterGroup modelParameterGroup, out Error error)
        {
            // Null input returns false with error -307676 instead of throwing.
            if (modelParameterGroup == null)
            {
                error = new Error((ErrorCode)(-307676), "Input ModelParameterGroup cannot be null.");
                return false;
            }
            SectionType[] values = { (SectionType)modelParameterGroup.myNode };
            try
            {
                error = Error.NoError;
                return myNode.AddMultipleSectionType(ref values, DuplicateOp.DoNothing);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
        #endregion AddModelParameterGroup
        #region AddModelParameter
        /// <summary>
        /// Adds a ModelParameter to a ModelParameterGroup.
        /// </summary>
        /// <param name="modelParameter">ModelParameter to add.</param>
        /// <returns>Boolean indicating whether the modelParameter was added</returns>
        /// <seealso cref="GetParameters()"/>
        /// <seealso cref="GetParameters(bool)"/>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddModelParameter(ModelParameter modelParameter)
        {
            AddModelParameter(modelParameter, out Error error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a ModelParameter to a ModelParameterGroup.
        /// </summary>
        /// <param name="modelParameter">ModelParameter to add.</param>
        /// <param name="error">Description of error, if encountered.</param>
        /// <returns>Boolean indicating whether the modelParameter was added</returns>
        /// <seealso cref="GetParameters()"/>
        /// <seealso cref="GetParameters(bool)"/>
        public bool AddModelParameter(ModelParameter modelParameter, out Error error)
        {
            // Same null handling as AddModelParameterGroup, using the same error code.
            if (modelParameter == null)
            {
                error = new Error((ErrorCode)(-307676), "Input ModelParameter cannot be null.");
                return false;
            }
            ChannelType[] values = { (ChannelType)modelParameter.myNode };
            try
            {
                // Set before the call so the out value is assigned on the success path; the catch
                // overwrites it only for VeriStandException.
                error = Error.NoError;
                return myNode.AddMultipleChannelType(ref values, DuplicateOp.DoNothing);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
        #endregion AddModelParameter
        #region AddModelParameters
        /// <summary>
        /// Adds a collection of ModelParameter to a ModelParameterGroup.
        /// </summary>
        /// <param name="modelParameters">A collection of ModelParameter objects. Note: This item is not returned by the API.</param>
        /// <returns>Boolean indicating whether the model parameters were added</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddModelParameters(ModelParameter[] modelParameters)
        {
            // As with the other obsolete overloads, success means no error was recorded, not that
            // AddMultipleChannelType returned true.
            AddModelParameters(modelParameters, out Error error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a collection of ModelParameter to a ModelParameterGroup.
        /// </summary>
        /// <param name="modelParameters">A collection of ModelParameter objects. Note: This item is not returned by the API.</param>
        /// <param name="error">Description of error, if encountered.</param>
        /// <returns>Boolean indicating whether the model parameters were added</returns>
        public bool AddModelParameters(ModelParameter[] modelParameters, out Error error)
        {
            // Only a null array is rejected, with the same -307676 code used by the other null
            // checks. An empty array is passed on as a zero-length values array.
            if (modelParameters == null)
            {
                error = new Error((ErrorCode)(-307676), "Input ModelParameter cannot be null.");
                return false;
            }
            // The node array is built outside the try block, so only failures raised by
            // AddMultipleChannelType are turned into an Error. The whole collection is handed over
            // in a single call rather than one element at a time.
            ChannelType[] values = new ChannelType[modelParameters.Length];
            for (int i = 0; i < modelParameters.Length; i++)
            {
                values[i] = (ChannelType)modelParameters[i].myNode;
            }
            try
            {
                error = Error.NoError;
                return myNode.AddMultipleChannelType(ref values, DuplicateOp.DoNothing);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
        #endregion AddModelParameters

        #endregion Methods

    }
}
