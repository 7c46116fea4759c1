using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Channel type that is used to indicate to the local host that it should skip
    /// a certain number of consecutive cycles when its trigger channel is non-zero.
    /// </summary>
    public class SkipCyclicFrames : Channel
    {
        /// <summary>
        /// Number of consecutive cycles to skip.
        /// </summary>
        /// <value>This value is stored as the default value of the channel.</value>
        public double SkipNCycles
        {
            // Reads element 0 of the channel default value, which Initialize sizes to one element.
            // Because the value is a double, fractional counts are not rejected here.
            get { return _DefaultValue[0]; }
            // Replaces the whole default-value array with a single element, keeping the 1x1 shape.
            set { _DefaultValue = new double[] { value }; }
        }

        // this internal constructor is added to allow for casting from BaseNode to derived Channel Types
        internal SkipCyclicFrames (BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }

        // this internal constructor is added to allow for casting from BaseNode to derived Channel Types
        internal SkipCyclicFrames (ChannelType node)
        {
            myNode = node;
        }

        internal SkipCyclicFrames () { myNode = null; }

        internal SkipCyclicFrames (string Name)
        {
            myNode = new ChannelType (Name, "e919087b-ccdd-4057-8bb5-89e33b274e77");
            Initialize ();
        }

        // Destructor for object skipCyclicFrames.
        ~SkipCyclicFrames () { myNode=null; }

        internal override void Initialize ()
        {
            // setup the base class
            base.Initialize ();
            // Set after base.Initialize so these override the base values: a unitless, readable
            // and writable 1x1 scalar whose default is 0.
            _Units = string.Empty;
            _BitFields = Channel.K_READABLE | Channel.K_WRITABLE;
            _RowDimensions = 1;
            _ColumnDimensions = 1;
            _DefaultValue = new double [1];
            // setup extras
            (myNode).SetDependentNodeValue ("user.CD.Drop Frames Dependent Pointer", string.Empty);
        }

        /// <summary>
        /// Indicates whether to skip a cycle, if this trigger channel is non-zero.
        /// </summary>
        internal virtual BaseNode _TriggerChannel
        {
            get
            {
                BaseNodeType resultType;
                myNode.GetDependentNodeValue ("user.CD.Drop Frames Dependent Pointer", out resultType);
                // Returns null when no trigger channel is set, rather than an empty wrapper.
                if (resultType == null) return null;
                // this recasts the minimal fix in the core definition to strongly type it
                return (Utilities.BaseNodeFixType(new BaseNode(resultType)));
            }
            // Assigning null stores a null pointer, which clears the trigger.
            set { myNode.SetDependentNodeValue ("user.CD.Drop Frames Dependent Pointer", (value == null) ? null : value.myNode); }
        }

        /// <summary>
        /// Indicates whether to skip a cycle, if this trigger channel is non-zero.
        /// </summary>
        public virtual BaseNode TriggerChannel
        {
            // Forwards to the internal virtual property, so an override of _TriggerChannel also
            // changes this public one.
            get { return _TriggerChannel; }
            set { _TriggerChannel = value; }
        }
    }
}
