using System;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a downstream Channel that sends output to the Real-Time DAQ Output.
    /// </summary>
    public class DAQDigitalOutput : DAQChannel
    {
        /// <summary>
        /// Initializes a new instance of a <see cref="DAQDigitalOutput"/> with the specified values.
        /// </summary>
        /// <param name="name">The name of the DAQDigitalOutput.</param>
        /// <param name="digitalLine">The digital line on which data is sent.</param>
        /// <param name="portNumber">The port number on which data is sent.</param>
        /// <param name="pluginGUID">The GUID associated with digital output measurement type.</param>
        [CLSCompliant(false)]
        public DAQDigitalOutput(string name, UInt32 digitalLine, UInt32 portNumber, string pluginGUID)
            : base(name, pluginGUID, "775506FD-1485-13A6-56399B676D4C3FBE")
        {
            // The base constructor has already created the node with the digital output type GUID,
            // the one DAQDIOPort.GetDigitalOutputs filters on.
            this._DigitalLine = digitalLine;
            this._PortNumber = portNumber;
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="DAQDigitalOutput"/> with the specified values.
        /// </summary>
        /// <param name="name">The name of the DAQDigitalOutput.</param>
        /// <param name="digitalLine">The digital line on which data is sent.</param>
        /// <param name="portNumber">The port number on which data is sent.</param>
        /// <param name="initialValue">The initial value of the DAQDigitalOutput.</param>
        /// <param name="pluginGUID">The GUID associated with digital output measurement type.</param>
        [CLSCompliant(false)]
        public DAQDigitalOutput(string name, UInt32 digitalLine, UInt32 portNumber, bool initialValue, string pluginGUID)
            : this(name, digitalLine, portNumber, pluginGUID)
        {
            // Runs after the chained constructor, so the node exists before _DefaultValue is
            // written.
            this._InitialValue = initialValue;
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="DAQDigitalOutput"/> with the specified values.
        /// </summary>
        /// <param name="name">The name of the DAQDigitalOutput.</param>
        /// <param name="digitalLine">The digital line on which data is sent.</param>
        /// <param name="portNumber">The port number on which data is sent.</param>
        /// <param name="measurementType">The <see cref="DAQMeasurementType"/>.</param>
        [CLSCompliant(false)]
        public DAQDigitalOutput(string name, UInt32 digitalLine, UInt32 portNumber, DAQMeasurementType measurementType)
            : this(name, digitalLine, portNumber, DAQPluginUtility.GetPluginGUID(measurementType))
        {
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="DAQDigitalOutput"/> with the specified values.
        /// </summary>
        /// <param name="name">The name of the DAQDigitalOutput.</param>
        /// <param name="digitalLine">The digital line on which data is sent.</param>
        /// <param name="portNumber">The port number on which data is sent.</param>
        /// <param name="initialValue">The initial value of the DAQDigitalOutput.</param>
        /// <param name="measurementType">The <see cref="DAQMeasurementType"/>.</param>
        [CLSCompliant(false)]
        public DAQDigitalOutput(string name, UInt32 digitalLine, UInt32 portNumber, bool initialValue, DAQMeasurementType measurementType)
            : this(name, digitalLine, portNumber, initialValue, DAQPluginUtility.GetPluginGUID(measurementType))
        {
        }

        #region Properties

        #region _InitialValue
        /// <summary>
        /// Gets or sets the initial value of the <see cref="DAQDigitalOutput"/> as a boolean.
        /// </summary>
        internal Boolean _InitialValue
        {
            get
            {
                // Empty _DefaultValue or a first element of 0 gives false. Any other first value,
                // for example 1 or -1, gives true. Later elements are ignored.
                if (_DefaultValue.Length == 0)
                    return false;
                else if (_DefaultValue[0] == 0)
                    return false;
                return true;
            }
            set
            {
                // true stores {1} and false stores {0}, so the array always has one element after
                // a set.
                if (value)
                    _DefaultValue = new double[] { 1 };
                else
                    _DefaultValue = new double[1];
            }
        }
        #endregion

        #region InitalValue
#pragma warning disable 1591

        /// <summary>
        /// Public wrapper over _InitialValue with the same _DefaultValue storage.
        /// </summary>
        public Boolean InitalValue
        {
            get { return _InitialValue; }
            set { _InitialValue = value; }
        }
#pragma warning restore 1591
        #endregion

        #endregion  //Properties

        #region Constructors

        /// <summary>
        /// Wraps an existing node. This constructor itself writes no properties to it.
        /// </summary>
        internal DAQDigitalOutput(BaseNodeType node)
            : base(node)
        {
        }

        internal DAQDigitalOutput()
            : base()
        {
        }


        /// <summary>
        /// InitialValue precedes DigitalLine in this signature. The measurement type is fixed to
        /// DigitalOutput.
        /// </summary>
        internal DAQDigitalOutput(
            string Name,
            bool InitialValue,
            UInt32 DigitalLine,
            UInt32 PortNumber,
            Boolean IsSCXI)
            : this(Name, DigitalLine, PortNumber, InitialValue, DAQPluginUtility.GetPluginGUID(DAQMeasurementType.DigitalOutput))
        {
            // Set after the chained constructors, so this is the last value written under "Is
            // SCXI?". IsSCXI has no public setter.
            _IsSCXI = IsSCXI;
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="DAQDigitalOutput"/> with the specified values.
        /// </summary>
        /// <param name="Name">The name of the DAQDigitalOutput.</param>
        /// <param name="InitialValue">The initial value of the DAQDigitalOutput.</param>
        /// <param name="DigitalLine">The digital line on which data is sent.</param>
        /// <param name="PortNumber">The port number on which data is sent.</param>
        public DAQDigitalOutput(
            string Name,
            bool InitialValue,
            UInt32 DigitalLine,
            UInt32 PortNumber
            )
            : this(Name, InitialValue, DigitalLine, PortNumber, false)
        {
        }

        /// <summary>
        /// The finalizer only drops the reference to the node wrapper.
        /// </summary>
        ~DAQDigitalOutput()
        {
            myNode = null;
        }
        #endregion //Constructors

        #region Methods

        internal override void Initialize()
        {
            base.Initialize();
            // Outputs are readable, writable and faultable; inputs lack K_WRITABLE. The SCXI flag
            // is reset to false.
            _BitFields = Channel.K_READABLE | Channel.K_WRITABLE | Channel.K_FAULTABLE;
            _IsSCXI = false;
        }

        #endregion //Methods

        #region Properties


        #region _DigitalLine
        internal virtual UInt32 _DigitalLine
        {
            get
            {
                UInt32 val;
                myNode.GetU32Property("Bit", out val);
                return val;
            }
            // Stored under "Bit", the same key DAQDigitalInput uses for its line. No range check
            // here.
            set { myNode.SetU32Property("Bit", value); }
        }
        #endregion

        #region DigitalLine

        /// <summary>
        /// Gets or sets the digital line on which data is sent.
        /// </summary>
        /// <value>The digital line on which data is sent.</value>
        public virtual UInt32 DigitalLine
        {
            get { return _DigitalLine; }
            set { _DigitalLine = value; }
        }
        #endregion  //DigitalLine

        #region _PortNumber
        internal virtual UInt32 _PortNumber
        {
            get
            {
                UInt32 val;
                myNode.GetU32Property("Port#", out val);
                return val;
            }
            // Stored under "Port#", the same key DAQDigitalInput uses.
            set { myNode.SetU32Property("Port#", value); }
        }
        #endregion

        #region PortNumber

        /// <summary>
        /// Gets or sets the port number on which data is sent.
        /// </summary>
        /// <value>The port number on which data is sent.</value>
        public virtual UInt32 PortNumber
        {
            get { return _PortNumber; }
            set { _PortNumber = value; }
        }
        #endregion  //PortNumber

        #region _IsSCXI
        internal virtual Boolean _IsSCXI
        {
            get
            {
                Boolean result;
                myNode.GetBooleanProperty("Is SCXI?", out result);
                return result;
            }
            set { myNode.SetBooleanProperty("Is SCXI?", value); }
        }
        #endregion

        #region IsSCXI

        /// <summary>
        /// Gets boolean indicating if this instance is an SCXI type.
        /// </summary>
        /// <value>A value of true indicates that this instance of 
        /// <see cref="DAQDigitalOutput"/> is SCXI type.</value>
        public virtual Boolean IsSCXI
        {
            // Read-only in public; only the internal constructor or Initialize sets it.
            get { return _IsSCXI; }
        }
        #endregion  //IsSCXI


        #endregion  //Properties
    }
}
