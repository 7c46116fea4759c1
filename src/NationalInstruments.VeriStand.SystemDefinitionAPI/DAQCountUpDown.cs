using System;
using System.Xml.Serialization;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// A channel for pulse counts
    /// </summary>
    public class DAQCountUpDown : DAQCounter
    {

        /// <summary>
        /// Accesses the CountDirection property of this instance of DAQChannel.
        /// </summary>
        public virtual DAQCounterCountMode CountDirection
        {
            // Direction and edge are DAQCounter node properties. A DAQCountUpDown obtained through
            // Downcast on the same node sees the same values.
            get { return _CountDirection; }
            set { _CountDirection = value; }
        }

        /// <summary>
        /// Accesses the Edge property of this instance of DAQChannel.
        /// </summary>
        public virtual DAQCounterEdge Edge
        {
            get { return _Edge; }
            set { _Edge = value; }
        }

        /// <summary>
        /// This constructor is used internally by the deserializer to instantiate this class from a BaseNode object
        /// </summary>
        /// <param name="node"></param>
        internal DAQCountUpDown(BaseNodeType node)
            : base(node)
        {
        }
        /// <summary>
        /// Default Constructor for internal use only
        /// </summary>
        internal DAQCountUpDown()
            : base()
        {
        }
        /// <summary>
        /// Constructor retained for backwards compatibility
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Description"></param>
        /// <param name="Index"></param>
        /// <param name="DefaultValue"></param>
        /// <param name="CountDirection"></param> 
        /// <param name="Edge"></param>
        /// <param name="ResetVariable"></param>
        public DAQCountUpDown(
            string Name,
            string Description,
            uint Index,
            double DefaultValue,
            DAQCounterCountMode CountDirection,
            DAQCounterEdge Edge,
            BaseNode ResetVariable)
            : base(Name, Index, DAQPluginUtility.GetPluginGUID(DAQMeasurementType.CounterInputCountEdges), DefaultValue)
        {
            // The base call used the count-edges GUID, so DataTask is already CountUpDown and
            // Downcast maps this node back to DAQCountUpDown.
            _Description = Description;
            _CountDirection = CountDirection;
            _Edge = Edge;
            // Passing null clears the reset dependency on the node.
            _ResetVariable = ResetVariable;
        }

        /// <summary>
        /// Destructor. This destructor will run only if the 
        /// Dispose method does not get called.
        /// </summary>
        ~DAQCountUpDown()
        {
            myNode = null;
        }
        /// <summary>
        /// Override method of Initialize
        /// </summary>
        internal override void Initialize()
        {
            // Adds nothing, so these channels keep the readable, faultable and scalable bits set
            // by DAQCounter.
            base.Initialize();
        }

        /// <summary>
        /// Accesses the ResetVariable property of this instance of DAQChannel.
        /// </summary>
        internal virtual BaseNode _ResetVariable
        {
            get
            {
                BaseNodeType value;
                myNode.GetDependentNodeValue("Reset Var Channel", out value);
                // Each read builds a new BaseNode around the stored node, so two reads do not
                // return the same object.
                return value == null ? null : Utilities.BaseNodeFixType(new BaseNode(value));
            }
            // Stores a dependency on the other channel's node, not a copy of its value.
            set { myNode.SetDependentNodeValue("Reset Var Channel", value == null ? null : value.myNode); }
        }
        
        
        /// <summary>
        /// Gets and sets a reference to a channel on the main targets. 
        /// If this channel goes to true, the counter is reset.
        /// Note that if this reference does not resolve to a known channel in the VIM
        /// the DAQ Counter ain't gonna work!
        /// </summary>
        public virtual BaseNode ResetVariable
        {
            get { return _ResetVariable; }
            set { _ResetVariable = value; }
        }

    }
}
