/*
 * Models a sleep-mode channel whose node links, under the dependency key "user.CD.Transceiver
 * State Control", to a trigger channel. Constructors either wrap an existing channel node or build
 * a new one with this type's GUID, store the trigger link and then run Initialize. Initialize sets
 * it up as a scalar, readable channel with a two-entry value table. TriggerChannel reads and
 * writes the link through _TriggerChannel, which converts between BaseNode wrappers and raw nodes.
 */
using NationalInstruments.VeriStand.SystemDefinitionAPI.ChannelSupport;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Sleep Mode
    /// </summary>
    public class SleepMode : Channel
    {
        internal SleepMode(BaseNodeType node)
            : base()
        {
            this.myNode = (ChannelType)node;
        }

        internal SleepMode(ChannelType node)
            : base()
        {
            this.myNode = node;
        }

        internal SleepMode()
            : base()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="triggerNode">TriggerNode</param>
        public SleepMode(string triggerNode)
            : this("Transceiver State", triggerNode)
        {
            return;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="triggerNode">TriggerNode</param>
        public SleepMode(string Name, string triggerNode)
            : base()
        {
            // The trigger link is stored on the new node before Initialize runs; the
            // single-argument constructor reaches here with the name "Transceiver State".
            this.myNode = new ChannelType(Name, "dad76805-fbe2-4757-a14f-a4c5748ef967");

            /// Set properties
            this.myNode.SetDependentNodeValue("user.CD.Transceiver State Control", triggerNode);

            /// Initialize
            this.Initialize();
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~SleepMode()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Sleep Mode read/write flags.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();

            /// Set fields
            this._Units = string.Empty;
            // The flags are or-ed together, so the channel is readable, faultable and scalable at
            // once.
            this._BitFields = Channel.K_READABLE | Channel.K_FAULTABLE | Channel.K_SCALABLE;
            // Rows and columns of 1 make it a scalar, matching the one-element default array,
            // whose value is 0.0.
            this._RowDimensions = 1;
            this._ColumnDimensions = 1;
            this._DefaultValue = new double[1];

            // The state names are handed to the value table in array order, "Normal" first.
            string[] validStateValues = new string[]{"Normal", "Sleep"};
            ChannelUtilities.SetValueTable(this, validStateValues);
        }

        #region Force use of new keyword for overriden properties
        internal virtual BaseNode _TriggerChannel
        {
            get
            {
                BaseNodeType r;
                // An empty dependency gives null rather than a wrapper around a null node.
                myNode.GetDependentNodeValue("user.CD.Transceiver State Control", out r);
                return r == null ? null : Utilities.BaseNodeFixType(new BaseNode(r));
            }
            set
            {
                // Assigning null clears the link; otherwise the wrapper's raw node is stored.
                myNode.SetDependentNodeValue("user.CD.Transceiver State Control", value == null ? null : value.myNode);
            }
        }
        #endregion

        /// <summary>
        /// TriggerNode
        /// </summary>
        public virtual BaseNode TriggerChannel
        {
            get
            {
                return _TriggerChannel;
            }
            set
            {
                _TriggerChannel = value;
            }
        }
    }
}
