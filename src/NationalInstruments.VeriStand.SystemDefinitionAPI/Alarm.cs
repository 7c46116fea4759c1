namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    using System;

    using NationalInstruments.VeriStand;
    using NationalInstruments.VeriStand.XMLReader;
    using NationalInstruments.VeriStand.SystemStorage;

    /// <summary>
    /// Alarms
    /// </summary>
    public class Alarm : Section
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Name">name string</param>
        /// <param name="Description">description string</param>
        /// <param name="AlarmSource">channel that the alarm will be monitoring</param>
        /// <param name="UpperLimit">upper limit value for the alarm</param>
        /// <param name="LowerLimit">lower limit value for the alarm</param>
        /// <param name="AlarmAction">procedure triggered when alarm raised</param>
        /// <param name="PriorityNumber">alarm priority number [0-31]</param>
        /// <param name="DefaultState">alarm starting state, enabled or disabled</param>
        /// <param name="Mode">alarm sensitivity mode</param>
        /// <param name="GroupNumber">alarm group [0-127]</param>
        /// <param name="Delay">delay value</param>
        /// <param name="TripMessage">optional message sent when alarm is raised</param>
        public Alarm(string Name, string Description,
            Channel AlarmSource, ValueSource UpperLimit, ValueSource LowerLimit, Procedure AlarmAction, 
            AlarmMode Mode, AlarmState DefaultState, uint GroupNumber, uint PriorityNumber, double Delay, string TripMessage)
            : this(Name, Description, AlarmSource, UpperLimit, LowerLimit, AlarmAction, Mode, DefaultState, GroupNumber, PriorityNumber, Delay, TripMessage, false, false)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Name">name string</param>
        /// <param name="Description">description string</param>
        /// <param name="AlarmSource">channel that the alarm will be monitoring</param>
        /// <param name="UpperLimit">upper limit value for the alarm</param>
        /// <param name="LowerLimit">lower limit value for the alarm</param>
        /// <param name="AlarmAction">procedure triggered when alarm raised</param>
        /// <param name="PriorityNumber">alarm priority number [0-31]</param>
        /// <param name="DefaultState">alarm starting state, enabled or disabled</param>
        /// <param name="Mode">alarm sensitivity mode</param>
        /// <param name="GroupNumber">alarm group [0-127]</param>
        /// <param name="Delay">delay value</param>
        /// <param name="TripMessage">optional message sent when alarm is raised</param>
        /// <param name="AutoResetAlarm">optional Reset Alarm property</param>
        /// <param name="RequireAlarmAcknowledgement">optional Require Alarm Acknowledgement property</param>
        public Alarm(string Name, string Description, 
            Channel AlarmSource, ValueSource UpperLimit, ValueSource LowerLimit, Procedure AlarmAction, 
            AlarmMode Mode, AlarmState DefaultState, uint GroupNumber, uint PriorityNumber, double Delay, string TripMessage,
            bool AutoResetAlarm, bool RequireAlarmAcknowledgement)
        {
            // Checked before the node is created, so an invalid priority throws and builds
            // nothing. Only the priority is range-checked; GroupNumber is stored as given.
            if (PriorityNumber > 31)
            {
                throw new ArgumentOutOfRangeException("PriorityNumber", "Invalid priority number. Priority number must be in the range of 0-31.");
            }

            myNode = new SectionType(Name, "03D3B791-1485-13A6-56D2B019287A4256");
            // Initialize writes defaults: priority 22, Enabled, Normal mode and limits of minus
            // and plus infinity. Everything after it overwrites those, so it has to come first.
            Initialize();
            this._Description = Description;
            this._AlarmSource = AlarmSource;
            // The ValueSource overloads read Limit.isConstant directly, so a null ValueSource
            // throws NullReferenceException here.
            this.SetUpperLimit(UpperLimit);
            this.SetLowerLimit(LowerLimit);
            this._AlarmAction = AlarmAction;
            this._Mode = Mode;
            this._DefaultState = DefaultState;
            // Overwrites the 22 that Initialize wrote through _Priority; the range was validated
            // above.
            this.PriorityNumber = PriorityNumber;
            this._Delay = Delay;
            this._TripMessage = TripMessage;
            this.GroupNumber = GroupNumber;
            this.AutoResetAlarm = AutoResetAlarm;
            this.RequireAlarmAcknowledgement = RequireAlarmAcknowledgement;
        }

        #region ++ General Alarm properties declarations ++

        #region Mode: AlarmMode, {Normal, Always_High, Always_Low}

        // read and write methods for the Mode property
        internal AlarmMode _Mode
        {
            // Stored as a uint and cast back without a check, so an unnamed value comes back as a
            // bare number.
            get { uint u32Value; myNode.GetU32Property("Mode", out u32Value); return (AlarmMode)u32Value; }
            set { myNode.SetU32Property("Mode", (uint)value); }
        }

        // the property, also includes documentation
        /// <summary>
        /// Alarm sensitivity mode. <seealso cref="NationalInstruments.VeriStand.SystemDefinitionAPI.AlarmMode"/> 
        /// </summary>
        public AlarmMode Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        #endregion

        #region Priority: AlarmPriority, {Low, Medium, High}

        /// <summary>
        /// Alarm Priority determines how (and where) the alarm will be prioritized. This value 
        /// ranges from 0-31, where 0 is the highest priority. Client priority ranges from 0-10,
        /// system priority ranges from 11 - 21, and project priority ranges from 22 - 31. 
        /// </summary>
        internal AlarmPriority _Priority
        {
            get
            {
                // Maps the numeric priority onto three bands: 22 to 31 is Low, 11 to 21 is Medium,
                // and anything else is High. For example, 15 gives Medium, 5 gives High, and 40
                // also gives High.
                uint definedPriority = PriorityNumber;
                // Check to see if it's a low priority alarm
                if (definedPriority >= 22u && definedPriority <= 31u)
                    return AlarmPriority.Low;
                // Check to see if it's a medium priority alarm
                else if (definedPriority >= 11u && definedPriority <= 21u)
                    return AlarmPriority.Medium;
                else
                    //by default it's high priority alarm
                    return AlarmPriority.High;
            }
            set
            {
                // Writes the lowest number of each band: Low is 22, Medium is 11, and High or any
                // other enum value is 0. Round trips lose the exact number; a 25 read as Low and
                // written back becomes 22.
                switch (value)
                {
                    case AlarmPriority.Low:
                        this.PriorityNumber = 22u;
                        break;
                    case AlarmPriority.Medium:
                        this.PriorityNumber = 11u;
                        break;
                    default:
                        this.PriorityNumber = 0u;
                        break;
                }
            }// endset
        }// endproperty

        /// <summary>
        /// Sets the alarm priority on a range from 0-31
        /// </summary>
        public uint PriorityNumber
        {
            // The setter stores any uint; only the 14-argument constructor enforces 0 to 31. A
            // stored 40 reads back as High through Priority.
            get { uint u32value; myNode.GetU32Property("Priority", out u32value); return u32value; }
            set { myNode.SetU32Property("Priority", value); }
        }

        /// <summary>
        /// Sets the alarm group number on a range from 0-127
        /// </summary>
        public uint GroupNumber
        {
            // Stored as given; the documented range of 0 to 127 is not enforced here.
            get { uint u32value; myNode.GetU32Property("Group Number", out u32value); return u32value; }
            set { myNode.SetU32Property("Group Number", value); }
        }

        #endregion

        /// <summary>
        /// This property is marked OBSOLETE because it does not support setting or getting alarm priorities 0 - 31. 
        /// Use PriorityNumber instead.
        /// </summary>
        [System.Obsolete("Use PriorityNumber instead. This property does not support setting or getting alarm priorities 0 - 31.")]
        public AlarmPriority Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }

        #region DefaultState: AlarmState, {Disabled, Enabled}

        // read and write methods for the State property
        internal AlarmState _DefaultState
        {
            get { uint u32Value; myNode.GetU32Property("State", out u32Value); return (AlarmState)u32Value; }
            set { myNode.SetU32Property("State", (uint)value); }
        }

        /// <summary>
        /// The initial state of the alarm.
        /// <seealso cref="NationalInstruments.VeriStand.SystemDefinitionAPI.AlarmState"/> 
        /// </summary>
        public AlarmState DefaultState
        {
            get { return _DefaultState; }
            set { _DefaultState = value; }
        }

        #endregion

        #region AutoResetAlarm: bool

        /// <summary>
        /// Whether or not the alarm can auto reset.
        /// </summary>
        public bool AutoResetAlarm
        {
            get
            {
                bool booleanValue;
                // A missing property reads as false. That covers alarms built by the older
                // constructors, since neither they nor Initialize write this property.
                if (!myNode.GetBooleanProperty("Auto Reset Alarm", out booleanValue))
                {
                    return false;
                }
                return booleanValue;
            }

            set
            {
                myNode.SetBooleanProperty("Auto Reset Alarm", value);
            }
        }

        #endregion

        #region RequireAlarmAcknowledgement: bool

        /// <summary>
        /// Whether or not the alarm requires acknowledgement.
        /// </summary>
        public bool RequireAlarmAcknowledgement
        {
            get
            {
                bool booleanValue;
                // A missing property reads as false, for the same reason as AutoResetAlarm.
                if (!myNode.GetBooleanProperty("Require Alarm Acknowledgement", out booleanValue))
                {
                    return false;
                }
                return booleanValue;
            }

            set
            {
                myNode.SetBooleanProperty("Require Alarm Acknowledgement", value);
            }
        }

        #endregion

        #endregion

        #region ++ Upper & LowerLimit methods and properties ++

        #region UpperLimit methods

        /// <summary>
        /// Assigns a constant value as the Upperlimit
        /// </summary>
        public void SetUpperLimit(double UpperLimit)
        {
            this._UpperLimitConstant = UpperLimit;
            // Mode 0 marks a constant limit. The channel link is removed so no stale channel stays
            // attached.
            this._UpperLimitIsConstant = 0u;
            myNode.RemoveProperty("High Limit Channel Path");
        }

        /// <summary>
        /// Assigns a channel as the Upperlimit
        /// </summary>
        public void SetUpperLimit(BaseNode UpperLimit)
        {
            // Mode 1 marks a channel limit; the previous constant stays stored but is no longer
            // the active source.
            this._UpperLimitIsConstant = 1u;
            this._UpperLimitChannel = UpperLimit;
        }

        /// <summary>
        /// Assigns either a channel or a constant value as the UpperLimit,
        /// depending on the properties of the ValueSource
        /// </summary>
        public void SetUpperLimit(ValueSource Limit)
        {
            // Both branches end in the same state as the matching double or BaseNode overload. The
            // order of the mode and value writes has no effect on the result.
            if (Limit.isConstant)
            {
                this._UpperLimitIsConstant = 0u;
                this._UpperLimitConstant = Limit.Constant;
                myNode.RemoveProperty("High Limit Channel Path");
            }
            else
            {
                this._UpperLimitIsConstant = 1u;
                this._UpperLimitChannel = Limit.Channel;
            }
        }

        #endregion

        #region LowerLimit methods

        /// <summary>
        /// Assigns a constant value as the LowerLimit
        /// </summary>
        public void SetLowerLimit(double LowerLimit)
        {
            this._LowerLimitConstant = LowerLimit;
            // Mode 0 marks a constant limit. The channel link is removed so no stale channel stays
            // attached.
            this._LowerLimitIsConstant = 0u;
            myNode.RemoveProperty("Low Limit Channel Path");
        }

        /// <summary>
        /// Assigns a channel as the LowerLimit
        /// </summary>
        public void SetLowerLimit(BaseNode LowerLimit)
        {
            // Mode 1 marks a channel limit; the previous constant stays stored but is no longer
            // the active source.
            this._LowerLimitIsConstant = 1u;
            this._LowerLimitChannel = LowerLimit;
        }

        /// <summary>
        /// Assigns either a channel or a constant value as the LowerLimit,
        /// depending on the properties of the ValueSource
        /// </summary>
        public void SetLowerLimit(ValueSource Limit)
        {
            if (Limit.isConstant)
            {
                this._LowerLimitIsConstant = 0u;
                this._LowerLimitConstant = Limit.Constant;
                myNode.RemoveProperty("Low Limit Channel Path");
            }
            else
            {
                this._LowerLimitIsConstant = 1u;
                this._LowerLimitChannel = Limit.Channel;
            }
        }

        #endregion

        #endregion

        #region ++ AlarmStatus Methods ++

        /// <summary>
        /// Adds an alarm status channel to this alarm
        /// </summary>
        /// <returns>True if successful, False if there is already an Alarm Status Channel</returns>
        public bool AddAlarmStatusChannel()
        {
            // An alarm holds at most one status channel. A second call returns false and changes
            // nothing.
            if (GetAlarmStatusChannel() != null)
                return false;

            AlarmStatus status = new AlarmStatus();
            // The new status node is attached as a child, which is where GetAlarmStatusChannel
            // looks for it.
            myNode.AttachedChildNode(status.myNode);

            return true;
        }

        /// <summary>
        /// Get Alarm Status Channel
        /// </summary>
        /// <returns>The alarm status channel, or null if there is none</returns>
        public AlarmStatus GetAlarmStatusChannel()
        {
            // Verify if there is already an AlarmStatus channel attached
            BaseNodeType[] statusNodes = myNode.FindNodeMatchGUID("837825EF-DE97-4EE9-93A2-1B2F3E0E5C86", false);
            // True if there is an AlarmStatus     
            if (statusNodes.Length > 0)
                return new AlarmStatus(statusNodes[0]);
            else
                return null;
        }
        #endregion

        #region ++ internal Initializing methods ++

        /// <summary>
        /// Constructor from an existing node
        /// </summary>
        internal Alarm(BaseNodeType node)
        {
            // Throws InvalidCastException if the node is not a SectionType.
            myNode = (SectionType)node;
        }

        /// <summary>
        /// Constructor from an existing node
        /// </summary>
        internal Alarm(SectionType node)
        {
            myNode = node;
        }

        /// <summary>
        /// empty constructor
        /// </summary>
        internal Alarm()
        {
            // myNode stays null, so any member that uses it throws until a node is assigned.
            myNode = null;
        } 
        #endregion

        #region ++ OBSOLETE Constructors and methods++

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Name">name string</param>
        /// <param name="Description">description string</param>
        /// <param name="AlarmSource">channel that the alarm will be monitoring</param>
        /// <param name="UpperLimit">upper limit value for the alarm</param>
        /// <param name="LowerLimit">lower limit value for the alarm</param>
        /// <param name="AlarmAction">procedure triggered when alarm raised</param>
        /// <param name="Mode">alarm sensitivity mode</param>
        /// <param name="DefaultState">alarm starting state, enabled or disabled</param>
        /// <param name="Priority">alarm priority</param>
        /// <param name="Delay">delay value</param>
        /// <param name="TripMessage">optional message sent when alarm is raised</param>
        public Alarm(string Name, string Description,
            Channel AlarmSource, double UpperLimit, double LowerLimit, Procedure AlarmAction,
            AlarmMode Mode, AlarmState DefaultState, AlarmPriority Priority, double Delay, string TripMessage)
        {
            myNode = new SectionType(Name, "03D3B791-1485-13A6-56D2B019287A4256");
            // The older constructors take an AlarmPriority band instead of a number and skip the 0
            // to 31 check. They leave the group number at whatever Initialize leaves and never
            // write the auto-reset or acknowledgement flags.
            Initialize();
            this._Description = Description;
            this._AlarmSource = AlarmSource;
            this.SetUpperLimit(UpperLimit);
            this.SetLowerLimit(LowerLimit);
            this._AlarmAction = AlarmAction;
            this._Mode = Mode;
            this._DefaultState = DefaultState;
            // Low, Medium and High are stored as 22, 11 and 0 through the band mapping.
            this._Priority = Priority;
            this._Delay = Delay;
            this._TripMessage = TripMessage;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Name">name string</param>
        /// <param name="Description">description string</param>
        /// <param name="AlarmSource">channel that the alarm will be monitoring</param>
        /// <param name="UpperLimit">upper limit value for the alarm</param>
        /// <param name="LowerLimit">lower limit channel for the alarm</param>
        /// <param name="AlarmAction">procedure triggered when alarm raised</param>
        /// <param name="Mode">alarm sensitivity mode</param>
        /// <param name="DefaultState">alarm starting state, enabled or disabled</param>
        /// <param name="Priority">alarm priority</param>
        /// <param name="Delay">delay value</param>
        /// <param name="TripMessage">optional message sent when alarm is raised</param>
        public Alarm(string Name, string Description,
            Channel AlarmSource, double UpperLimit, BaseNode LowerLimit, Procedure AlarmAction,
            AlarmMode Mode, AlarmState DefaultState, AlarmPriority Priority, double Delay, string TripMessage)
        {
            myNode = new SectionType(Name, "03D3B791-1485-13A6-56D2B019287A4256");
            Initialize();
            this._Description = Description;
            this._AlarmSource = AlarmSource;
            this.SetUpperLimit(UpperLimit);
            this.SetLowerLimit(LowerLimit);
            this._AlarmAction = AlarmAction;
            this._Mode = Mode;
            this._DefaultState = DefaultState;
            this._Priority = Priority;
            this._Delay = Delay;
            this._TripMessage = TripMessage;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Name">name string</param>
        /// <param name="Description">description string</param>
        /// <param name="AlarmSource">channel that the alarm will be monitoring</param>
        /// <param name="UpperLimit">upper limit value for the alarm</param>
        /// <param name="LowerLimit">lower limit value for the alarm</param>
        /// <param name="AlarmAction">procedure triggered when alarm raised</param>
        /// <param name="Mode">alarm sensitivity mode</param>
        /// <param name="DefaultState">alarm starting state, enabled or disabled</param>
        /// <param name="Priority">alarm priority</param>
        /// <param name="Delay">delay value</param>
        /// <param name="TripMessage">optional message sent when alarm is raised</param>
        public Alarm(string Name, string Description,
            Channel AlarmSource, BaseNode UpperLimit, double LowerLimit, Procedure AlarmAction,
            AlarmMode Mode, AlarmState DefaultState, AlarmPriority Priority, double Delay, string TripMessage)
        {
            myNode = new SectionType(Name, "03D3B791-1485-13A6-56D2B019287A4256");
            Initialize();
            this._Description = Description;
            this._AlarmSource = AlarmSource;
            this.SetUpperLimit(UpperLimit);
            this.SetLowerLimit(LowerLimit);
            this._AlarmAction = AlarmAction;
            this._Mode = Mode;
            this._DefaultState = DefaultState;
            this._Priority = Priority;
            this._Delay = Delay;
            this._TripMessage = TripMessage;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Name">name string</param>
        /// <param name="Description">description string</param>
        /// <param name="AlarmSource">channel that the alarm will be monitoring</param>
        /// <param name="UpperLimit">upper limit value for the alarm</param>
        /// <param name="LowerLimit">lower limit value for the alarm</param>
        /// <param name="AlarmAction">procedure triggered when alarm raised</param>
        /// <param name="Mode">alarm sensitivity mode</param>
        /// <param name="DefaultState">alarm starting state, enabled or disabled</param>
        /// <param name="Priority">alarm priority</param>
        /// <param name="Delay">delay value</param>
        /// <param name="TripMessage">optional message sent when alarm is raised</param>
        public Alarm(string Name, string Description,
            Channel AlarmSource, BaseNode UpperLimit, BaseNode LowerLimit, Procedure AlarmAction,
            AlarmMode Mode, AlarmState DefaultState, AlarmPriority Priority, double Delay, string TripMessage)
        {
            myNode = new SectionType(Name, "03D3B791-1485-13A6-56D2B019287A4256");
            Initialize();
            this._Description = Description;
            this._AlarmSource = AlarmSource;
            this.SetUpperLimit(UpperLimit);
            this.SetLowerLimit(LowerLimit);
            this._AlarmAction = AlarmAction;
            this._Mode = Mode;
            this._DefaultState = DefaultState;
            this._Priority = Priority;
            this._Delay = Delay;
            this._TripMessage = TripMessage;
        }
        #endregion

        /// <summary>
        /// Destructor
        /// </summary>
        ~Alarm()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            // Delay 0 raises the alarm on the first trip of the condition.
            myNode.SetDoubleProperty("Delay", 0);
            // Goes through the band mapping, so the stored priority number starts at 22.
            this._Priority = AlarmPriority.Low;
            this._DefaultState = AlarmState.Enabled;
            this._Mode = AlarmMode.Normal;
            myNode.SetDependentNodeValue("Channel Path", string.Empty);
            // Both limits start in constant mode (0) at minus and plus infinity, with no limit
            // channels attached.
            myNode.SetU32Property("High Limit Mode", 0u);
            myNode.SetDoubleProperty("High Limit", double.PositiveInfinity);
            myNode.SetU32Property("Low Limit Mode", 0u);
            myNode.SetDoubleProperty("Low Limit", double.NegativeInfinity);
            myNode.SetDependentNodeValue("Procedure Path", string.Empty);
            myNode.SetStringProperty("Trip Message", string.Empty);
        }

        #region Delay

        internal virtual double _Delay
        {
            get
            {
                double doubleValue;
                myNode.GetDoubleProperty("Delay", out doubleValue);
                return doubleValue;
            }
            set { myNode.SetDoubleProperty("Delay", value); }
        }

        /// <summary>
        /// The time delay between tripping of the initial condition and raising of the alarm condition.
        /// A delay of 0 will cause the alarm to be raised on the initial tripping of the condition.
        /// </summary>
        public virtual double Delay
        {
            get { return _Delay; }
            set { _Delay = value; }
        }

        #endregion

        #region AlarmSource

        internal virtual BaseNode _AlarmSource
        {
            get
            {
                BaseNodeType baseNodeValue;
                myNode.GetDependentNodeValue("Channel Path", out baseNodeValue);
                if (baseNodeValue == null)
                {
                    return null;
                }
                return Utilities.BaseNodeFixType(new BaseNode(baseNodeValue));
            }
            set
            {
                myNode.SetDependentNodeValue("Channel Path", (value == null ? null : value.myNode));
            }
        }
        /// <summary>
        /// The channel which is being monitored by the alarm.
        /// </summary>
        public virtual BaseNode AlarmSource 
        {
            get { return _AlarmSource; }
            set { _AlarmSource = value; }
        }

        #endregion

        #region UpperLimitIsConstant

        internal virtual uint _UpperLimitIsConstant
        {
            get
            {
                uint u32Value;

                myNode.GetU32Property("High Limit Mode", out u32Value);
                return u32Value;
            }
            set { myNode.SetU32Property("High Limit Mode", value); }
        }

        /// <summary>
        /// The upper limit mode: 0 if the limit is a constant, 1 if it is a channel.
        /// </summary>
        public virtual uint UpperLimitIsConstant
        {
            // Despite the name, 0 means constant and 1 means channel. It is read-only here;
            // changes go through SetUpperLimit so the mode, value and channel link stay
            // consistent.
            get { return _UpperLimitIsConstant; }
        }

        #endregion

        #region UpperLimitConstant

        internal virtual double _UpperLimitConstant
        {
            get
            {
                double pValue;
                myNode.GetDoubleProperty("High Limit", out pValue);
                return pValue;
            }
            set { myNode.SetDoubleProperty("High Limit", value); }
        }

        /// <summary>
        /// The high limit value for the alarm
        /// </summary>
        public virtual double UpperLimitConstant
        {
            get { return _UpperLimitConstant; }
        }

        #endregion

        #region LowerLimitIsConstant

        /// <summary>
        /// The lower limit mode: 0 if the limit is a constant, 1 if it is a channel.
        /// </summary>
        internal virtual uint _LowerLimitIsConstant
        {
            get
            {
                uint u32Value;

                myNode.GetU32Property("Low Limit Mode", out u32Value);
                return u32Value;
            }
            set { myNode.SetU32Property("Low Limit Mode", value); }
        }

        /// <summary>
        /// The lower limit mode: 0 if the limit is a constant, 1 if it is a channel.
        /// </summary>
        public virtual uint LowerLimitIsConstant
        {
            // Despite the name, 0 means constant and 1 means channel. It is read-only here;
            // changes go through SetLowerLimit.
            get { return _LowerLimitIsConstant; }
        }

        #endregion

        #region LowerLimitConstant

        internal virtual double _LowerLimitConstant
        {
            get
            {
                double pValue;
                myNode.GetDoubleProperty("Low Limit", out pValue);
                return pValue;
            }
            set { myNode.SetDoubleProperty("Low Limit", value); }
        }

        /// <summary>
        /// The low limit value for the alarm
        /// </summary>
        public virtual double LowerLimitConstant
        {
            get { return _LowerLimitConstant; }
        }

        #endregion

        #region UpperLimitChannel

        internal virtual BaseNode _UpperLimitChannel
        {
            get
            {
                BaseNodeType baseNodeValue;
                myNode.GetDependentNodeValue("High Limit Channel Path", out baseNodeValue);
                if (baseNodeValue == null)
                {
                    return null;
                }
                return Utilities.BaseNodeFixType(new BaseNode(baseNodeValue));
            }
            set { myNode.SetDependentNodeValue("High Limit Channel Path", (value == null ? null : value.myNode)); }
        }

        /// <summary>
        /// The channel used for the alarm's high limit
        /// </summary>
        public virtual BaseNode UpperLimitChannel
        {
            get { return _UpperLimitChannel; }
        }

        #endregion

        #region LowerLimitChannel

        internal virtual BaseNode _LowerLimitChannel
        {
            get
            {
                BaseNodeType baseNodeValue;
                myNode.GetDependentNodeValue("Low Limit Channel Path", out baseNodeValue);
                if (baseNodeValue == null)
                {
                    return null;
                }
                return Utilities.BaseNodeFixType(new BaseNode(baseNodeValue));
            }
            set { myNode.SetDependentNodeValue("Low Limit Channel Path", (value == null ? null : value.myNode)); }
        }

        /// <summary>
        /// The channel used for the alarm's low limit
        /// </summary>
        public virtual BaseNode LowerLimitChannel
        {
            get { return _LowerLimitChannel; }
        }

        #endregion

        #region AlarmAction

        internal virtual BaseNode _AlarmAction
        {
            get
            {
                BaseNodeType baseNodeValue;
                myNode.GetDependentNodeValue("Procedure Path", out baseNodeValue);
                if (baseNodeValue == null)
                {
                    return null;
                }
                return Utilities.BaseNodeFixType(new BaseNode(baseNodeValue));
            }
            set
            {
                // Unlike the other links, null removes the property instead of writing an empty
                // dependency.
                if (value == null)
                {
                    myNode.RemoveProperty("Procedure Path");
                }
                else
                {
                    myNode.SetDependentNodeValue("Procedure Path", value.myNode);
                }
            }
        }

        /// <summary>
        /// The procedure which is run when the alarm is raised
        /// </summary>
        public virtual BaseNode AlarmAction 
        {
            get { return _AlarmAction; }
            set { _AlarmAction = value; }
        }

        #endregion

        #region TripMessage

        internal virtual string _TripMessage
        {
            get
            {
                string stringValue;
                myNode.GetStringProperty("Trip Message", out stringValue);
                return stringValue;
            }
            set
            {
                myNode.SetStringProperty("Trip Message", value);
            }
        }

        /// <summary>
        /// The message to send when the alarm is raised
        /// </summary>
        public virtual string TripMessage 
        {
            get { return _TripMessage; }
            set { _TripMessage = value; }
        }
        #endregion
    }
}
