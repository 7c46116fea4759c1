using System;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;


namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a DAQPeriodMeasurement.
    /// </summary>
    public class DAQPeriodMeasurement : DAQCounter
    {
        #region Properties

        #region Edge
        /// <summary>
        /// Gets or sets the counter edge properties for the <see cref="DAQPeriodMeasurement"/>.
        /// </summary>
        public virtual DAQCounterEdge Edge
        {
            // Forwards to the _Edge member inherited from DAQCounter.
            get { return this._Edge; }
            set { this._Edge = value; }
        }
        #endregion
        #endregion

        #region Constructors

        internal DAQPeriodMeasurement(BaseNodeType node)
            : base(node)
        {
        }

        internal DAQPeriodMeasurement()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="DAQPeriodMeasurement"/> with the specified values.
        /// </summary>
        /// <param name="Name">The name of the DAQPeriodMeasurement.</param>
        /// <param name="Description">The description of the DAQPeriodMeasurement.</param>
        /// <param name="Index">The index of the DAQPeriodMeasurement.</param>
        /// <param name="DefaultValue">The default value of the DAQPeriodMeasurement.</param>
        /// <param name="Maximum">The maximum value of the DAQPeriodMeasurement.</param>
        /// <param name="Minimum">The minimum value of the DAQPeriodMeasurement.</param>
        /// <param name="Edge">The position edge count of the DAQPeriodMeasurement.</param>
        public DAQPeriodMeasurement(
            string Name, string Description,
            UInt32 Index, double DefaultValue,
            double Maximum, double Minimum,
            DAQCounterEdge Edge)
            : base(Name, Index, DAQPluginUtility.GetPluginGUID(DAQMeasurementType.CounterInputPeriod), DefaultValue)
        {
            // The base constructor has already set name, index, default value and the
            // CounterInputPeriod plugin GUID. Maximum and Minimum are stored as given, without
            // comparing them.
            this._Description = Description;
            this._Max = Maximum;
            this._Min = Minimum;
            this._Edge = Edge;
        }

        /// <summary>
        /// The finalizer only drops the reference to the node wrapper.
        /// </summary>
        ~DAQPeriodMeasurement()
        {
            myNode = null;
        }

        #endregion  //Constructors

        #region Methods

        internal override void Initialize()
        {
            base.Initialize();
        }

        #endregion //Methods

        #region Properties

        #region _Max
        internal virtual double _Max
        {
            // Uses the "CTR Max" key shared with DAQFrequencyMeasurement.
            get { double val; myNode.GetDoubleProperty("CTR Max", out val); return val; }
            set { myNode.SetDoubleProperty("CTR Max", value); }
        }
        #endregion

        #region Max

        /// <summary>
        /// Gets or sets the the maximum value of the DAQCounter.
        /// </summary>
        public virtual double Max
        {
            get { return this._Max; }
            set { this._Max = value; }
        }
        #endregion  //Max

        #region _Min
        internal virtual double _Min
        {
            // Uses the "CTR Min" key shared with DAQFrequencyMeasurement.
            get { double val; myNode.GetDoubleProperty("CTR Min", out val); return val; }
            set { myNode.SetDoubleProperty("CTR Min", value); }
        }
        #endregion

        #region Min

        /// <summary>
        /// Gets or sets the the minimum value of the DAQCounter.
        /// </summary>
        public virtual double Min
        {
            get { return this._Min; }
            set { this._Min = value; }
        }
        #endregion  //Min


        #endregion  //Properties
    }
}
