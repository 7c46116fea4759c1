using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;

using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.ClientAPI;
using NationalInstruments.VeriStand.DataTypes;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Section whose settings are all stored as "user.CD." properties on its SectionType node. The
    /// wrapper keeps no state of its own apart from myNode, so two wrappers over the same node
    /// always agree.
    /// </summary>
    [CLSCompliant(true)]
    public class ReflectiveMemory : Section
    {
        public ReflectiveMemory(String Name)
        {
            // myNode must be assigned before Initialize, because Initialize writes default
            // properties onto it.
            myNode = new SectionType(Name, "f1f7d89c-4dfe-4e48-977d-5e7b4eb6a333");
            Initialize();

            // Both child sections are added when the section is created, so GetInformationChannels
            // and GetDataChannels find them. They are added with DuplicateOp.ThrowError, so this
            // constructor path adds each child only once per node.
            AddInformationChannels(new ReflectiveMemoryInformationChannels("Information Channels"));
            AddDataChannels(new ReflectiveMemoryDataChannels("Data Channels"));
        }

        /// <summary>
        /// Interrupt All and Target Node are kept mutually exclusive. Choosing all nodes deletes
        /// any stored target node so an old one cannot linger.
        /// </summary>
        private void setInterruptToAll()
        {
            _InterruptAllNodes = true;
            myNode.RemoveProperty("user.CD.Target Node");
        }

        /// <summary>
        /// The node number is stored as given, with no range check. A 0 is written as the target
        /// node while Interrupt All is false.
        /// </summary>
        private void setInterruptToTargetNode(UInt16 node)
        {
            _InterruptAllNodes = false;
            _InterruptTargetNode = node;
        }

        /// <summary>
        /// Interrupt Data true means a constant is sent. The channel dependency is removed so that
        /// only one data source is ever stored.
        /// </summary>
        private void setInterruptConstant(UInt32 data)
        {
            _InterruptDataConstant = true;
            _InterruptConstantData = data;
            myNode.RemoveProperty("user.CD.Interrupt Data Channel");
        }


        /// <summary>
        /// Mirror of setInterruptConstant: Interrupt Data false selects the channel, and the stored
        /// constant is removed.
        /// </summary>
        private void setInterruptChannel(BaseNode channel)
        {
            _InterruptDataConstant = false;
            _InterruptChannelData = channel;
            myNode.RemoveProperty("user.CD.Interrupt Constant Data");
        }

        #region Public methods

        /// <summary>
        /// Disables the generation of interrupts.
        /// </summary>
        public void DisableInterrupt()
        {
            // Generate Interrupt stays stored as false rather than being removed, matching the
            // default Initialize writes. Every other interrupt property is deleted, so a later
            // EnableInterrupt starts from nothing.
            _GenerateInterrupt = false;
            myNode.RemoveProperty("user.CD.Interrupt All");
            myNode.RemoveProperty("user.CD.Target Node");
            myNode.RemoveProperty("user.CD.Interrupt Type");
            myNode.RemoveProperty("user.CD.Interrupt Data");
            myNode.RemoveProperty("user.CD.Interrupt Constant Data");
            myNode.RemoveProperty("user.CD.Interrupt Data Channel");
        }

        /// <summary>
        /// This method enables the generation of interrupts and sets the parameters for generating the interrupts.
        /// </summary>
        /// <param name="type">Interrupt type</param>
        /// <param name="interruptConstantValue">Constant value to send in the interrupt</param>
        public void EnableInterrupt(ReflectiveMemoryInterruptType type, UInt32 interruptConstantValue)
        {
            // Each overload sets the type, then exactly one of all/target and exactly one of
            // constant/channel. The helper calls delete the opposite property of each pair. The
            // enum is stored by its numeric value as U16.
            _GenerateInterrupt = true;
            _InterruptType = (UInt16)type;
            setInterruptToAll();
            setInterruptConstant(interruptConstantValue);
        }

        /// <summary>
        /// This method enables the generation of interrupts and sets the parameters for generating the interrupts.
        /// </summary>
        /// <param name="type">Interrupt type</param>
        /// <param name="interruptChannel">Data channel to send in the interrupt</param>
        public void EnableInterrupt(ReflectiveMemoryInterruptType type, BaseNode interruptChannel)
        {
            // Same as the constant overload, except that the channel is recorded as a dependent
            // node reference rather than as a value.
            _GenerateInterrupt = true;
            _InterruptType = (UInt16)type;
            setInterruptToAll();
            setInterruptChannel(interruptChannel);
        }

        /// <summary>
        /// This method enables the generation of interrupts and sets the parameters for generating the interrupts.
        /// </summary>
        /// <param name="interruptTargetNode">The node (1-256) to target with the interrupt (Put 0 to target all nodes)</param>
        /// <param name="type">Interrupt type</param>
        /// <param name="interruptConstantValue">Constant value to send in the interrupt</param>
        public void EnableInterrupt(UInt16 interruptTargetNode, ReflectiveMemoryInterruptType type, UInt32 interruptConstantValue)
        {
            // Targeting a specific node leaves no Interrupt All removal to do, because
            // setInterruptToTargetNode writes it as false.
            _GenerateInterrupt = true;
            _InterruptType = (UInt16)type;
            setInterruptToTargetNode(interruptTargetNode);
            setInterruptConstant(interruptConstantValue);
        }

        /// <summary>
        /// This method enables the generation of interrupts and sets the parameters for generating the interrupts.
        /// </summary>
        /// <param name="interruptTargetNode">The node (1-256) to target with the interrupt (Put 0 to target all nodes)</param>
        /// <param name="type">Interrupt type</param>
        /// <param name="interruptChannel">Data channel to send in the interrupt</param>
        public void EnableInterrupt(UInt16 interruptTargetNode, ReflectiveMemoryInterruptType type, BaseNode interruptChannel)
        {
            _GenerateInterrupt = true;
            _InterruptType = (UInt16)type;
            setInterruptToTargetNode(interruptTargetNode);
            setInterruptChannel(interruptChannel);
        }
        #endregion

        #region Contructors
        /// <summary>
        /// Wraps an existing node without calling Initialize, so stored properties are kept as they
        /// are. The cast throws InvalidCastException if the node is not a SectionType.
        /// </summary>
        internal ReflectiveMemory(BaseNodeType node)
        {
            this.myNode = (SectionType)node;
        }

        internal ReflectiveMemory(SectionType node)
        {
            this.myNode = node;
        }

        /// <summary>
        /// Leaves myNode null. Every property accessor and method dereferences myNode, so they
        /// throw until a node is assigned.
        /// </summary>
        internal ReflectiveMemory()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Only drops the reference. The node itself stays in whatever tree holds it.
        /// </summary>
        ~ReflectiveMemory()
        {
            myNode = null;
        }
        #endregion

        #region Initialize

        /// <summary>
        /// Only the VISA address and Generate Interrupt get defaults. The other interrupt
        /// properties are absent until an EnableInterrupt call writes them.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            myNode.SetStringProperty("user.CD.VISA Address", String.Empty);
            myNode.SetBooleanProperty("user.CD.Generate Interrupt", false);
        }
        #endregion

        #region Properties

        #region VISAResource

        /// <summary>
        /// VISA Resource Name
        /// </summary>
        /// <value>
        /// VISA Resource Name
        /// </value>
        internal virtual String _VISAResource
        {
            get
            {
                String b;
                this.myNode.GetStringProperty("user.CD.VISA Address", out b);
                return b;
            }
            set
            {
                this.myNode.SetStringProperty("user.CD.VISA Address", value);
            }
        }

        /// <summary>
        /// VISA Resource Name
        /// </summary>
        /// <value>
        /// VISA Resource Name
        /// </value>
        public virtual String VISAResource
        {
            get
            {
                return _VISAResource;
            }
            set
            {
                _VISAResource = value;
            }
        }
        #endregion

        #region GenerateInterrupt

        /// <summary>
        /// When TRUE, the system generates cards interrupts at the rate of the loops in the system.
        /// </summary>
        /// <value>
        /// When TRUE, the system generates cards interrupts at the rate of the loops in the system.
        /// </value>
        internal virtual bool _GenerateInterrupt
        {
            get
            {
                bool b;
                this.myNode.GetBooleanProperty("user.CD.Generate Interrupt", out b);
                return b;
            }
            set
            {
                this.myNode.SetBooleanProperty("user.CD.Generate Interrupt", value);
            }
        }

        /// <summary>
        /// When TRUE, the system generates cards interrupts at the rate of the loops in the system.
        /// </summary>
        /// <value>
        /// When TRUE, the system generates cards interrupts at the rate of the loops in the system.
        /// </value>
        public virtual bool GenerateInterrupt
        {
            // Read-only on purpose. Generate Interrupt changes only through EnableInterrupt and
            // DisableInterrupt, which keep the dependent interrupt properties consistent with it.
            get
            {
                return _GenerateInterrupt;
            }
        }
        #endregion

        #region InterruptAllNodes

        /// <summary>
        /// Interrupt All Nodes
        /// </summary>
        /// <value>
        /// Interrupt All Nodes
        /// </value>
        internal virtual bool _InterruptAllNodes
        {
            get
            {
                bool b;
                this.myNode.GetBooleanProperty("user.CD.Interrupt All", out b);
                return b;
            }
            set
            {
                this.myNode.SetBooleanProperty("user.CD.Interrupt All", value);
            }
        }

        /// <summary>
        /// Interrupt All Nodes
        /// </summary>
        /// <value>
        /// Interrupt All Nodes
        /// </value>
        public virtual bool InterruptAllNodes
        {
            // Read-only for the same reason: setting it alone would leave Target Node out of step.
            get
            {
                return _InterruptAllNodes;
            }
        }
        #endregion

        #region InterruptTargetNode

        /// <value>
        /// Specify the target node to interrupt (1-256). If 0, interrupt all nodes.
        /// </value>
        internal virtual UInt16 _InterruptTargetNode
        {
            get
            {
                UInt16 b;
                this.myNode.GetU16Property("user.CD.Target Node", out b);
                return b;
            }
            set
            {
                this.myNode.SetU16Property("user.CD.Target Node", value);
            }
        }

        /// <value>
        /// Specify the target node to interrupt (1-256). If 0, interrupt all nodes.
        /// </value>
        public virtual UInt16 InterruptTargetNode
        {
            // Only meaningful when InterruptAllNodes is false. Otherwise the property has been
            // removed from the node.
            get
            {
                return _InterruptTargetNode;
            }
        }
        #endregion

        #region InterruptType

        /// <summary>
        /// Interrupt Type
        /// </summary>
        /// <value>
        /// Interrupt Type
        /// </value>
        internal virtual UInt16 _InterruptType
        {
            get
            {
                UInt16 b;
                this.myNode.GetU16Property("user.CD.Interrupt Type", out b);
                return b;
            }
            set
            {
                this.myNode.SetU16Property("user.CD.Interrupt Type", value);
            }
        }

        /// <summary>
        /// Interrupt Type
        /// </summary>
        /// <value>
        /// Interrupt Type
        /// </value>
        public virtual UInt16 InterruptType
        {
            get
            {
                return _InterruptType;
            }
        }
        #endregion

        #region InterruptDataConstant

        /// <value>
        /// Boolean which indicates if the cards are using either a constant (TRUE) or a data channel (FALSE) to send in the interrupts.
        /// </value>
        internal virtual bool _InterruptDataConstant
        {
            get
            {
                bool b;
                this.myNode.GetBooleanProperty("user.CD.Interrupt Data", out b);
                return b;
            }
            set
            {
                this.myNode.SetBooleanProperty("user.CD.Interrupt Data", value);
            }
        }

        /// <value>
        /// Boolean which indicates if the cards are using either a constant (TRUE) or a data channel (FALSE) to send in the interrupts.
        /// </value>
        public virtual bool InterruptDataConstant
        {
            get
            {
                return _InterruptDataConstant;
            }
        }
        #endregion

        #region InterruptConstantData

        /// <summary>
        /// Interrupt Constant Data
        /// </summary>
        /// <value>
        /// Interrupt Constant Data
        /// </value>
        internal virtual UInt32 _InterruptConstantData
        {
            get
            {
                UInt32 b;
                this.myNode.GetU32Property("user.CD.Interrupt Constant Data", out b);
                return b;
            }
            set
            {
                this.myNode.SetU32Property("user.CD.Interrupt Constant Data", value);
            }
        }

        /// <summary>
        /// Interrupt Constant Data
        /// </summary>
        /// <value>
        /// Interrupt Constant Data
        /// </value>
        public virtual UInt32 InterruptConstantData
        {
            // Only meaningful when InterruptDataConstant is true. Otherwise the property has been
            // removed.
            get
            {
                return _InterruptConstantData;
            }
        }
        #endregion

        #region InterruptChannelData

        /// <summary>
        /// Interrupt Data Channel
        /// </summary>
        /// <value>
        /// Interrupt Data Channel is the channel that is used depending on user.CD.Interrupt Data
        /// </value>
        internal virtual BaseNode _InterruptChannelData
        {
            get
            {
                // A missing dependency returns null, for example after DisableInterrupt or when a
                // constant was chosen. A found node is rewrapped through BaseNodeFixType so the
                // caller gets its specific wrapper type.
                BaseNodeType b;
                this.myNode.GetDependentNodeValue("user.CD.Interrupt Data Channel", out b);
                if (b == null)
                {
                    return null;
                }
                return Utilities.BaseNodeFixType(new BaseNode(b));
            }
            set
            {
                // Stores a reference to the channel node, not a copy of its value. A null value
                // clears the dependency.
                this.myNode.SetDependentNodeValue("user.CD.Interrupt Data Channel", (value == null) ? null : value.myNode);
            }
        }

        /// <summary>
        /// Interrupt Data Channel
        /// </summary>
        /// <value>
        /// Interrupt Data Channel is the channel that is used depending on user.CD.Interrupt Data
        /// </value>
        public virtual BaseNode InterruptChannelData
        {
            get
            {
                return _InterruptChannelData;
            }
        }
        #endregion


        #endregion

        #region Child accessors

        // This method returns either the first Information Channels
        // section found in this node's children, or null if no
        // Information Channels sections are found.
        public ReflectiveMemoryInformationChannels GetInformationChannels()
        {
            //Build a list of all acceptable typeGUIDs
            string[] GUIDlist = new string[] { "e53d28bd-78a0-484b-b4bd-4fa0de6257d4" };
            //Walk child tree in level order
            IEnumerable<BaseNodeType> childNodes = myNode.GetNodeChildren(false, TraversalMode.LevelOrder);
            // Returns the first match in level order, so a section nearer the top wins over deeper
            // ones with the same type GUID.
            foreach (BaseNodeType n in childNodes)
            {
                //If this child is contained in the list of acceptable typeGUIDs,
                //then we found the section we were looking for and it can be returned.
                if (GUIDlist.Contains(n.TypeGUID))
                {
                    // The cast assumes BaseNodeFixType returns the wrapper type it was given for
                    // this GUID. Otherwise it throws InvalidCastException.
                    return (ReflectiveMemoryInformationChannels)Utilities.BaseNodeFixType(new ReflectiveMemoryInformationChannels((SectionType)n));
                }
            }
            return null;
        }

        // This method returns either the first Data Channels
        // section found in this node's children, or null if no
        // Data Channels sections are found.
        public ReflectiveMemoryDataChannels GetDataChannels()
        {
            //Build a list of all acceptable typeGUIDs
            string[] GUIDlist = new string[] { "426cfe1b-4832-4281-87cb-ef49433cf524" };
            //Walk child tree in level order
            IEnumerable<BaseNodeType> childNodes = myNode.GetNodeChildren(false, TraversalMode.LevelOrder);
            foreach (BaseNodeType n in childNodes)
            {
                //If this child is contained in the list of acceptable typeGUIDs,
                //then we found the section we were looking for and it can be returned.
                if (GUIDlist.Contains(n.TypeGUID))
                {
                    return (ReflectiveMemoryDataChannels)Utilities.BaseNodeFixType(new ReflectiveMemoryDataChannels((SectionType)n));
                }
            }
            return null;
        }
        #endregion

        #region Add section methods

        /// <summary>
        /// A null argument returns false and leaves the tree unchanged. A second section of the
        /// same type throws instead of returning false.
        /// </summary>
        internal bool AddInformationChannels(ReflectiveMemoryInformationChannels reflectiveMemoryInformationChannels)
        {
            if (reflectiveMemoryInformationChannels == null)
            {
                return false;
            }

            SectionType[] sectionArray = new SectionType[] { (SectionType)reflectiveMemoryInformationChannels.myNode };
            return myNode.AddMultipleSectionType(ref sectionArray, DuplicateOp.ThrowError);
        }

        /// <summary>
        /// Same rules as AddInformationChannels: null returns false, and a duplicate throws.
        /// </summary>
        internal bool AddDataChannels(ReflectiveMemoryDataChannels reflectiveMemoryDataChannels)
        {
            if (reflectiveMemoryDataChannels == null)
            {
                return false;
            }

            SectionType[] sectionArray = new SectionType[] { (SectionType)reflectiveMemoryDataChannels.myNode };
            return myNode.AddMultipleSectionType(ref sectionArray, DuplicateOp.ThrowError);
        }
        #endregion
    }   
}
