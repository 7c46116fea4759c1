using System;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a Channel in a Real-Time Target that obtains data from the onboard DAQ receiver.
    /// </summary>
    public class DAQDigitalInput : DAQChannel
    {
        /// <summary>
        /// Initializes a new instance of a <see cref="DAQDigitalInput"/> with the specified values.
        /// </summary>
        /// <param name="name">The name of the DAQDigitalInput.</param>
        /// <param name="digitalLine">The digital line on which data is received.</param>
        /// <param name="portNumber">The port number on which data is received.</param>
        /// <param name="pluginGUID">The GUID associated with digital input measurement type.</param>
        [CLSCompliant(false)]
        public DAQDigitalInput(string name, UInt32 digitalLine, UInt32 portNumber, string pluginGUID)
            : base(name, pluginGUID, "775506ED-1485-13A6-56B51E84EB822783")
        {
            // The base constructor has already created the node with the digital input type GUID,
            // the one DAQDIOPort.GetDigitalInputs filters on. Line and port therefore go onto that
            // node.
            this._DigitalLine = digitalLine;
            this._PortNumber = portNumber;
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="DAQDigitalInput"/> with the specified values.
        /// </summary>
        /// <param name="name">The name of the DAQDigitalInput.</param>
        /// <param name="digitalLine">The digital line on which data is received.</param>
        /// <param name="portNumber">The port number on which data is received.</param>
        /// <param name="initialValue">The initial value of the DAQDigitalInput.</param>
        /// <param name="pluginGUID">The GUID associated with digital input measurement type.</param>
        [CLSCompliant(false)]
        public DAQDigitalInput(string name, UInt32 digitalLine, UInt32 portNumber, bool initialValue, string pluginGUID)
            : this(name, digitalLine, portNumber, pluginGUID)
        {
            // Runs after the chained constructor, so the node exists when the initial value is
            // written into _DefaultValue.
            this._InitialValue = initialValue;
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="DAQDigitalInput"/> with the specified values.
        /// </summary>
        /// <param name="name">The name of the DAQDigitalInput.</param>
        /// <param name="digitalLine">The digital line on which data is received.</param>
        /// <param name="portNumber">The port number on which data is received.</param>
        /// <param name="measurementType">The <see cref="DAQMeasurementType"/>.</param>
        [CLSCompliant(false)]
        public DAQDigitalInput(string name, UInt32 digitalLine, UInt32 portNumber, DAQMeasurementType measurementType)
            : this(name, digitalLine, portNumber, DAQPluginUtility.GetPluginGUID(measurementType))
        {
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="DAQDigitalInput"/> with the specified values.
        /// </summary>
        /// <param name="name">The name of the DAQDigitalInput.</param>
        /// <param name="digitalLine">The digital line on which data is received.</param>
        /// <param name="portNumber">The port number on which data is received.</param>
        /// <param name="initialValue">The initial value of the DAQDigitalInput.</param>
        /// <param name="measurementType">The <see cref="DAQMeasurementType"/>.</param>
        [CLSCompliant(false)]
        public DAQDigitalInput(string name, UInt32 digitalLine, UInt32 portNumber, bool initialValue, DAQMeasurementType measurementType)
            : this(name, digitalLine, portNumber, initialValue, DAQPluginUtility.GetPluginGUID(measurementType))
        {
        }

        #region Properties

        #region _InitialValue
        /// <summary>
        /// Gets or sets the initial value of the <see cref="DAQDigitalInput"/> as a boolean.
        /// </summary>
        internal Boolean _InitialValue
        {
            get
            {
                // A boolean is read from the first element of _DefaultValue. An empty array gives
                // false and 0 gives false. Any other first value gives true, for example 1, 0.5 or
                // -1. Later elements are ignored.
                if (_DefaultValue.Length == 0)
                    return false;
                else if (_DefaultValue[0] == 0)
                    return false;
                return true;
            }
            set
            {
                // true stores {1} and false stores {0} (new double[1] is zero-filled). After any
                // set, _DefaultValue has exactly one element.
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
        /// Public wrapper over _InitialValue; both share the same _DefaultValue storage.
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
        internal DAQDigitalInput(BaseNodeType node)
            : base(node)
        {
        }

        internal DAQDigitalInput()
            : base()
        {
        }


        /// <summary>
        /// Note the parameter order: InitialValue comes before DigitalLine, unlike the public
        /// overloads above. The measurement type is fixed to DigitalInput.
        /// </summary>
        internal DAQDigitalInput(
            string Name,
            bool InitialValue,
            UInt32 DigitalLine,
            UInt32 PortNumber,
            Boolean IsSCXI)
            : this(Name, DigitalLine, PortNumber, InitialValue, DAQPluginUtility.GetPluginGUID(DAQMeasurementType.DigitalInput))
        {
            // Written after all chained constructors, so this is the last value stored under "Is
            // SCXI?". This is the only constructor that can set it, since IsSCXI has no setter.
            _IsSCXI = IsSCXI;
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="DAQDigitalInput"/> with the specified values.
        /// </summary>
        /// <param name="Name">The name of the DAQDigitalInput.</param>
        /// <param name="InitialValue">The initial value of the DAQDigitalInput.</param>
        /// <param name="DigitalLine">The digital line on which data is received.</param>
        /// <param name="PortNumber">The port number on which data is received.</param>
        public DAQDigitalInput(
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
        ~DAQDigitalInput()
        {
            myNode = null;
        }
        #endregion //Constructors

        #region Methods

        internal override void Initialize()
        {
            base.Initialize();
            // An input channel is flagged readable and faultable but not writable;
            // DAQDigitalOutput adds K_WRITABLE. Initialize also resets the SCXI flag to false.
            _BitFields = Channel.K_READABLE | Channel.K_FAULTABLE;
            _IsSCXI = false;
        }

        #endregion //Methods

        #region Properties


        #region _DigitalLine
        /// <summary>
        /// The line number is stored on the node under "Bit" with no range check here.
        /// </summary>
        internal virtual UInt32 _DigitalLine
        {
            get
            {
                UInt32 val;
                myNode.GetU32Property("Bit", out val);
                return val;
            }
            set { myNode.SetU32Property("Bit", value); }
        }
        #endregion

        #region DigitalLine

        /// <summary>
        /// Gets or sets the digital line on which data is received.
        /// </summary>
        /// <value>The digital line on which data is received.</value>
        public virtual UInt32 DigitalLine
        {
            get { return _DigitalLine; }
            set { _DigitalLine = value; }
        }
        #endregion  //DigitalLine

        #region _PortNumber
        /// <summary>
        /// Stored under "Port#". This should match the number used in the owning port's "port{n}"
        /// name.
        /// </summary>
        internal virtual UInt32 _PortNumber
        {
            get
            {
                UInt32 val;
                myNode.GetU32Property("Port#", out val);
                return val;
            }
            set { myNode.SetU32Property("Port#", value); }
        }
        #endregion

        #region PortNumber

        /// <summary>
        /// Gets or sets the port number on which data is received.
        /// </summary>
        /// <value>The port number on which data is received.</value>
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
        /// <see cref="DAQDigitalInput"/> is SCXI type.</value>
        public virtual Boolean IsSCXI
        {
            // Read-only in public. The value can only be set through the internal constructor or
            // Initialize.
            get { return _IsSCXI; }
        }
        #endregion  //IsSCXI


        #endregion  //Properties
    }
}
