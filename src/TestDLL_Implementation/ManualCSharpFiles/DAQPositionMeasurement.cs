using System;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;


namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a Channel in a Real-Time Target that obtains position measurement from the onboard DAQ receiver.
    /// </summary>
    public class DAQPositionMeasurement : DAQCounter
    {
        #region Properties
        #region Decoding

        /// <summary>
        /// Gets or sets the counter decoding properties for the <see cref="DAQPositionMeasurement"/>.
        /// </summary>
        public virtual DAQCounterDecoding Decoding
        {
            // Forwards to the _Decoding member inherited from DAQCounter.
            get { return this._Decoding; }
            set { this._Decoding = value; }
        }
        #endregion

        #region ZIndexMode

        /// <summary>
        /// Gets or sets the counter ZIndexMode properties for the <see cref="DAQPositionMeasurement"/>.
        /// </summary>
        public virtual DAQCounterZIndexMode ZIndexMode
        {
            // Forwards to the _ZIndexMode member inherited from DAQCounter.
            get { return this._ZIndexMode; }
            set { this._ZIndexMode = value; }
        }
        #endregion
        #endregion

        #region Constructors

        internal DAQPositionMeasurement(BaseNodeType node)
            : base(node)
        {
        }

        internal DAQPositionMeasurement()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="DAQPositionMeasurement"/> with the specified values.
        /// </summary>
        /// <param name="Name">The name of the DAQPositionMeasurement.</param>
        /// <param name="Description">The description of the DAQPositionMeasurement.</param>
        /// <param name="Index">The index of the DAQPositionMeasurement.</param>
        /// <param name="DefaultValue">The default value of the DAQPositionMeasurement.</param>
        /// <param name="Decoding">The decoding edge count of the DAQPositionMeasurement.</param>
        /// <param name="ZIndexMode">The Z index mode of the DAQPositionMeasurement.</param>
        public DAQPositionMeasurement(
            string Name, string Description,
            UInt32 Index, double DefaultValue,
            DAQCounterDecoding Decoding, DAQCounterZIndexMode ZIndexMode)
            : base(Name, Index, DAQPluginUtility.GetPluginGUID(DAQMeasurementType.CounterInputPositionLinearEncoder), DefaultValue)
        {
            // The base constructor has set name, index, default value and the
            // CounterInputPositionLinearEncoder plugin GUID. Unlike the frequency and period
            // measurements, no Max or Min is stored.
            this._Description = Description;
            this._Decoding = Decoding;
            this._ZIndexMode = ZIndexMode;
        }

        /// <summary>
        /// The finalizer only drops the reference to the node wrapper.
        /// </summary>
        ~DAQPositionMeasurement()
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
    }
}
