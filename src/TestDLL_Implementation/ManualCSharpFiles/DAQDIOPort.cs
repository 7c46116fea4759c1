using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents the Digital I/O (DIO) card configuration section of a Real-Time Target.
    /// </summary>
    [CLSComplianceExclude]
    public class DAQDIOPort : Section
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="DAQDIOPort"/> object.
        /// </summary>
        /// <param name="portNumber">A UInt32 to indicate the port number</param>
        /// <param name="Inverted">Indicates the digital signal is inverted or not.</param>
        public DAQDIOPort(UInt32 portNumber, Boolean Inverted)
        {
            // The section name is "port" followed by the decimal port number, so portNumber 3
            // gives "port3". InvariantCulture keeps the digits the same on every machine locale.
            // The GUID string is the type identifier of a DIO port section.
            this.myNode = new SectionType(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "port{0}", portNumber), "7755071C-1485-13A6-563FB4C0B9899C30");
            // myNode must exist before this point. Initialize and the _Inverted write below both
            // reach through it.
            this.Initialize();
            // Written after Initialize, so the caller's value replaces anything Initialize stores
            // under "Inverted?".
            this._Inverted = Inverted;
        }

        /// <summary>
        /// The cast throws InvalidCastException when the node is not a SectionType.
        /// </summary>
        internal DAQDIOPort(BaseNodeType node)
        {
            this.myNode = (SectionType)node;
        }

        internal DAQDIOPort(SectionType node)
        {
            this.myNode = node;
        }

        /// <summary>
        /// myNode stays null, so every property and Get/Add method throws NullReferenceException
        /// until a node is assigned.
        /// </summary>
        internal DAQDIOPort()
        {
            this.myNode = null;
        }

        /// <summary>
        /// The finalizer only drops the reference to the node wrapper.
        /// </summary>
        ~DAQDIOPort()
        {
            myNode = null;
        }

        #endregion  //Constructor

        #region Methods

        internal override void Initialize()
        {
            base.Initialize();
        }

        #endregion //Methods

        #region Properties

        #region _Inverted
        /// <summary>
        /// Stored on the node under the key "Inverted?". The getter returns whatever
        /// GetBooleanProperty writes to val.
        /// </summary>
        internal virtual Boolean _Inverted
        {
            get
            {
                bool val;
                myNode.GetBooleanProperty("Inverted?", out val);
                return val;
            }
            set
            {
                myNode.SetBooleanProperty("Inverted?", value);
            }
        }
        #endregion

        #region Inverted

        /// <summary>
        /// Gets or sets boolean indicating if the digital signal is inverted or not.
        /// </summary>
        /// <value>Indicates the digital signal is inverted or not.</value>
        public virtual Boolean Inverted
        {
            get
            {
                return _Inverted;
            }
            set
            {
                _Inverted = value;
            }
        }
        #endregion  //Inverted

        #endregion //Properties

        #region GetDigital I/O

        /// <summary>
        /// Get a list of DAQ Digital Input
        /// </summary>
        /// <returns>Return a list of digital input</returns>
        public DAQDigitalInput[] GetDigitalInputs()
        {
            // Only direct children are searched (shallow traversal). A child matches only when its
            // type GUID equals the digital input type GUID, which is the same one DAQDigitalInput
            // passes to its base constructor. With no matching children the result is an empty
            // array, never null.
            var kDigitalInputGUIDs = new string[] { "775506ED-1485-13A6-56B51E84EB822783" };
            var chans = new System.Collections.Generic.List<DAQDigitalInput>();
            foreach (BaseNodeType bn in this.myNode.GetNodeChildren(false, TraversalMode.Shallow))
            {
                if (kDigitalInputGUIDs.Contains(bn.TypeGUID))
                {
#pragma warning disable 0612,1591,1572
                    // Each raw child is wrapped and passed through BaseNodeFixType. The cast
                    // expects that call to hand back a DAQDigitalInput.
                    chans.Add((DAQDigitalInput)Utilities.BaseNodeFixType(new DAQDigitalInput(bn)));
#pragma warning restore 0612,1591,1572
                }
            }
            return chans.ToArray();
        }

        /// <summary>
        /// Get a list of DAQ Digital Output
        /// </summary>
        /// <returns>Return a list of digital output</returns>
        public DAQDigitalOutput[] GetDigitalOutputs()
        {
            // This mirrors GetDigitalInputs, using the type GUID that DAQDigitalOutput passes to
            // its base constructor. It returns an empty array when nothing matches.
            var kDigitalOutputGUIDs = new string[] { "775506FD-1485-13A6-56399B676D4C3FBE" };
            var chans = new System.Collections.Generic.List<DAQDigitalOutput>();
            foreach (BaseNodeType bn in this.myNode.GetNodeChildren(false, TraversalMode.Shallow))
            {
                if (kDigitalOutputGUIDs.Contains(bn.TypeGUID))
                {
#pragma warning disable 0612,1591,1572
                    chans.Add((DAQDigitalOutput)Utilities.BaseNodeFixType(new DAQDigitalOutput(bn)));
#pragma warning restore 0612,1591,1572
                }
            }
            return chans.ToArray();
        }

        #endregion

        #region Add Digital IO

        /// <summary>
        /// Adds an instance of <see cref="DAQDigitalInput"/> to the <see cref="DAQDIOPort" />.
        /// </summary>
        /// <param name="digitalInput">The instance of <see cref="DAQDigitalInput"/> to add.</param>
        /// <returns>True if success, false otherwise.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.", false)]
        public Boolean AddDigitalInput(DAQDigitalInput digitalInput)
        {
            // Only success or failure survives here; the error details are discarded. Reading
            // IsError is valid because an out argument is always assigned by the callee.
            Error error;
            this.AddDigitalInput(digitalInput, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds an instance of <see cref="DAQDigitalInput"/> to the <see cref="DAQDIOPort" />.
        /// </summary>
        /// <param name="digitalInput">The instance of <see cref="DAQDigitalInput"/> to add.</param>
        /// <param name="error">The out parameter which details status.</param>
        /// <returns>True if success, false otherwise.</returns>
        public Boolean AddDigitalInput(DAQDigitalInput digitalInput, out Error error)
        {
            // A null argument is reported through error rather than thrown.
            if (digitalInput == null)
            {
                error = new Error(ErrorCode.ArgumentNullError, "Input DAQDigitalInput cannot be null.");
                return false;
            }

            // The node API adds channels as a batch, so the single channel goes in a one-element
            // array. The cast requires the input's node to be a ChannelType.
            ChannelType[] channels = { (ChannelType)digitalInput.myNode };
            try
            {
                // error is set to NoError before the call. If AddMultipleChannelType returns false
                // without throwing, error still reads NoError and only the return value shows the
                // failure.
                error = Error.NoError;
                return this.myNode.AddMultipleChannelType(ref channels, DuplicateOp.Override);
            }
#pragma warning disable 1591
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
#pragma warning restore 1591
        }

        /// <summary>
        /// Adds an instance of <see cref="DAQDigitalOutput"/> to the <see cref="DAQDIOPort" />.
        /// </summary>
        /// <param name="digitalOutput">The instance of <see cref="DAQDigitalOutput"/> to add.</param>
        /// <returns>True if success, false otherwise.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.", false)]
        public Boolean AddDigitalOutput(DAQDigitalOutput digitalOutput)
        {
            // Same contract as the obsolete AddDigitalInput: the boolean is derived from
            // error.IsError and the error details are dropped.
            Error error;
            this.AddDigitalOutput(digitalOutput, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds an instance of <see cref="DAQDigitalOutput"/> to the <see cref="DAQDIOPort" />.
        /// </summary>
        /// <param name="digitalOutput">The instance of <see cref="DAQDigitalOutput"/> to add.</param>
        /// <param name="error">The out parameter which details status.</param>
        /// <returns>True if success, false otherwise.</returns>
        public Boolean AddDigitalOutput(DAQDigitalOutput digitalOutput, out Error error)
        {
            // A null argument is reported through error rather than thrown.
            if (digitalOutput == null)
            {
                error = new Error(ErrorCode.ArgumentNullError, "Input DAQDigitalOutput cannot be null.");
                return false;
            }

            ChannelType[] channels = { (ChannelType)digitalOutput.myNode };
            try
            {
                // As in AddDigitalInput, a false return without an exception leaves error at
                // NoError.
                error = Error.NoError;
                return this.myNode.AddMultipleChannelType(ref channels, DuplicateOp.Override);
            }
#pragma warning disable 1591
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
#pragma warning restore 1591
        }

        #endregion
    }

}
