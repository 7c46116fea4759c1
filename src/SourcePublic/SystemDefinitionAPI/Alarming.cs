using System;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>                                                                
	/// Used to generate an Alarming command.																																			 
	/// </summary>
	public class Alarming : Command
	{
        #region Constructors

        /// <summary>
        /// Creates and initializes an Alarming command.
        /// </summary>
        /// <param name="Name">Name for the command.</param>
        /// <param name="Description">Description for the command.</param>
        /// <param name="PriorityNumber">
        /// Priority of the alarm. Use an integer from 0-31, where 0 is the highest alarm priority
        /// and 31 is the lowest alarm priority.
        /// </param>
        /// <param name="DefaultState">Default state of an alarm.</param>
        /// <param name="Alarm">The alarm to set after this command executes.</param>
        /// <param name="Delay">
        /// Delay in seconds between the change in channel value and an actual change in alarm state.
        /// </param>
        /// <param name="Procedure">Procedure to execute when the alarm is tripped.</param>
        /// <param name="AlarmSource">Channel that alarm uses to determine alarm state.</param>
        /// <param name="UpperLimit">
        /// Value source that determines the upper limit for the alarm. The alarm is tripped if the channel value is greater than this value.
        /// </param>
        /// <param name="LowerLimit">
        /// Value source that determines the lower limit for the alarm. The alarm is tripped if the channel value is less than this value.
        /// </param>
        public Alarming(string Name, string Description, uint PriorityNumber, AlarmState DefaultState, BaseNode Alarm,
            double Delay, BaseNode Procedure, BaseNode AlarmSource, ValueSource UpperLimit, ValueSource LowerLimit)
        {
            // The range is checked before any node is created, so an out-of-range number throws
            // without building a half-made command. The PriorityNumber setter does not repeat this
            // check.
            if (PriorityNumber > 31u)
                throw new ArgumentOutOfRangeException("PriorityNumber", "Invalid priority number. Priority number must be in the range of 0-31.");

            myNode = new SectionType(Name, "e203af68-4b16-4bae-a211-7502c28a5642");
            // Initialize must run before the assignments below. It writes the defaults, which
            // these lines then overwrite; run afterwards, it would replace the caller's values
            // with the defaults.
            Initialize();

            // set the properties of the command
            _Description = Description;
            // With AdjustSettings this only creates missing Procedure and Watch Channel entries,
            // so the procedure and channel written below are not disturbed.
            _Function = AlarmingStepFunction.AdjustSettings;
            _Alarm = Alarm;
            _AlarmChannel = AlarmSource;
            _Procedure = Procedure;
            _DefaultState = DefaultState;
            _Delay = Delay;
            // this. is needed because the parameter named PriorityNumber hides the property.
            this.PriorityNumber = PriorityNumber;
            // A constant ValueSource also removes any Upper Limit channel entry. A channel
            // ValueSource leaves the stored constant in place.
            SetUpperLimit(UpperLimit);
            SetLowerLimit(LowerLimit);
        }

        #endregion

        #region Properties

        // Function

        /// <summary>
        /// Settings for Alarming operation.
        /// </summary>
        internal AlarmingStepFunction _Function
		{
			get
			{
				int function;
                myNode.GetI32Property("Command.Function", out function);
				// The stored integer is cast without checking, so a value outside the enum comes
				// back as an unnamed enum value.
				return (AlarmingStepFunction)function;
			}
			set
			{
                myNode.SetI32Property("Command.Function", (int)value);

				// With AdjustSettings the setter only adds the Procedure and Watch Channel
				// entries; the limits are left alone.
				if (value == AlarmingStepFunction.AdjustSettings)
				{
					PropertyContent tmp;
                    // HasNodeProperty is checked first so an existing procedure or watch channel
                    // is kept and only an absent entry is created empty.
                    if (!myNode.HasNodeProperty("Procedure", out tmp))
                        myNode.SetDependentNodeValue("Procedure", "");
                    if (!myNode.HasNodeProperty("Watch Channel", out tmp))
                        myNode.SetDependentNodeValue("Watch Channel", "");
				}
				else
				{
                    // For every other function both entries are removed and both limits become the
                    // constant 0. Switching back to AdjustSettings later therefore starts from
                    // empty entries and 0 to 0 limits, not the earlier values.
                    myNode.RemoveProperty("Procedure");
                    myNode.RemoveProperty("Watch Channel");
                    SetLowerLimit(0);
                    SetUpperLimit(0);
				}
			}
		}

        /// <summary>
        /// Settings for Alarming operation.
        /// </summary>
        public AlarmingStepFunction Function
		{
			get { return _Function; }
			set { _Function = value; }
		}


        /// <summary>
        /// Priority of the alarm. The default is low.
        /// </summary>
        internal AlarmPriority _Priority
        {
            get
            {
                uint priorityNumber = PriorityNumber;
                // Bands are 22-31 Low and 11-21 Medium. Everything else reads as High, including
                // 0-10 and any stored number above 31. For example, 15 reads as Medium and 40
                // reads as High.
                if (priorityNumber >= 22u && priorityNumber <= 31u)
                    return AlarmPriority.Low;
                if (priorityNumber >= 11u && priorityNumber <= 21u)
                    return AlarmPriority.Medium;
                return AlarmPriority.High;
            }
            set
            {
                // Each level writes the lowest number of its band, so a round trip through this
                // property can change the stored number. For example, 25 reads as Low, and writing
                // Low back stores 22.
                if (value == AlarmPriority.Low)
                    PriorityNumber = 22u;
                else if (value == AlarmPriority.Medium)
                    PriorityNumber = 11u;
                else
                    PriorityNumber = 0u;
            }
        }

        /// <summary>
        /// Gets and sets the priority number. Use an integer from 0-31, where 0 is the highest alarm priority
        /// and 31 is the lowest alarm priority.
        /// </summary>
        public uint PriorityNumber
        {
            get
            {
                uint priorityNumber;
                myNode.GetU32Property("Command.Priority", out priorityNumber);
                return priorityNumber;
            }
            set
            {
                // The value is stored as given. _Priority reads any value above 31 as High.
                myNode.SetU32Property("Command.Priority", value);
            }
        }

        /// <summary>
        /// Priority of the alarm.
        /// </summary>
        [Obsolete("Use PriorityNumber instead. This property does not support setting or getting alarm priorities 0 - 31.")]
        public AlarmPriority Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }


		/// <summary>
		/// Default state of the alarm. The default is enabled.
		/// </summary>
		internal AlarmState _DefaultState
		{
			get
			{
				int temp;
                myNode.GetI32Property("Command.Default State", out temp);
				return (AlarmState)temp;
			}
			set
			{
                myNode.SetI32Property("Command.Default State", (int)value);
            }
		}

        /// <summary>
        /// Default state of the alarm. The default is enabled.
        /// </summary>
        public AlarmState DefaultState
        {
            get { return _DefaultState; }
            set { _DefaultState = value; }
        }

		/// <summary>
		/// Sets the upper limit to a constant value.
		/// </summary>
		/// <param name="UpperLimit">Upper limit to set.</param>
		public void SetUpperLimit(double UpperLimit)
		{
			// The constant, the flag and the removal of any channel entry go together, so a
			// constant limit never leaves a channel reference behind.
			_UpperLimitConstant = UpperLimit;
            _UpperLimitIsConstant = true;
            myNode.RemoveProperty("Upper Limit");
		}

		/// <summary>
		/// Sets the upper limit to a channel. 
		/// </summary>
		/// <param name="UpperLimit">Channel to set. It can be any data type and does not have
		/// to be in the same system as the alarm if the system is a parallel system.</param>
		public void SetUpperLimit(BaseNode UpperLimit)
		{
            // Only the flag and the channel change here. The earlier constant stays stored under
            // Command.Upper Limit, and UpperLimitIsConstant is what tells the two apart.
            _UpperLimitIsConstant = false;
            _UpperLimitChannel = UpperLimit;
		}

		/// <summary>
		/// Sets the upper limit to a constant or channel.
		/// </summary>
		/// <param name="UpperLimit">Constant or channel to set the upper limit to.</param>
		public void SetUpperLimit(ValueSource UpperLimit)
		{
			// The flag is written last, after the constant or channel it describes. The constant
			// branch also clears the channel entry.
			if (UpperLimit.isConstant)
			{
				_UpperLimitConstant = UpperLimit.Constant;
                myNode.RemoveProperty("Upper Limit");
			}
			else
                _UpperLimitChannel = UpperLimit.Channel;
            _UpperLimitIsConstant = UpperLimit.isConstant;
		}

		/// <summary>
		/// Sets the lower limit to a constant value.
		/// </summary>
		/// <param name="LowerLimit">Lower limit to set.</param>
		public void SetLowerLimit(double LowerLimit)
		{
            // The lower limit keeps the same rule as the upper one: constant, flag and removal of
            // the channel entry go together.
            _LowerLimitConstant = LowerLimit;
            _LowerLimitIsConstant = true;
            myNode.RemoveProperty("Lower Limit");
		}

		/// <summary>
		/// Sets the lower limit to a channel. 
		/// </summary>
		/// <param name="LowerLimit">Channel to use as the lower limit. It can be any data type and does not have
		/// to be in the same system as the alarm if the system is a parallel system.</param>
		public void SetLowerLimit(BaseNode LowerLimit)
		{
            // The earlier constant stays stored under Command.Lower Limit; LowerLimitIsConstant
            // tells the two apart.
            _LowerLimitIsConstant = false;
            _LowerLimitChannel = LowerLimit;
        }

    
		/// <summary>
		/// Sets the lower limit to a constant or channel.
		/// </summary>
		/// <param name="LowerLimit">Constant or channel to use as the lower limit for the alarm.</param>
		public void SetLowerLimit(ValueSource LowerLimit)
		{
			// The constant branch clears the Lower Limit channel entry, and the flag is written
			// after the value it describes.
			if (LowerLimit.isConstant)
			{
				_LowerLimitConstant = LowerLimit.Constant;
                myNode.RemoveProperty("Lower Limit");
			}
			else
				_LowerLimitChannel = LowerLimit.Channel;
            _LowerLimitIsConstant = LowerLimit.isConstant;
        }

        /// <summary>
        /// The system selects the tripped alarm of the given priority, ignoring the alarm configuration setting.
        /// </summary>
        public void UseTrippedAlarm()
        {
            // A null alarm makes the _Alarm setter remove the Alarm entry and set Command.Trip
            // Alarm to true.
            _Alarm = null;
        }

        #endregion

        #region Initialize

		/// <summary>
		/// Restores an existing Alarming command and converts it into a Alarming command class.
		/// </summary>
        /// <param name="node">BaseNodeType object that corresponds to the existing Alarming command.</param>
        internal Alarming(BaseNodeType node)
		{
            // The cast throws InvalidCastException if node is not a SectionType. Initialize is not
            // called, so the stored settings are kept.
            myNode = (SectionType)node;
		}

		/// <summary>
		/// Restores an existing Alarming command and converts it into a Alarming command class.
		/// </summary>
		/// <param name="node">SectionType object that corresponds to the existing Alarming command.</param>
		internal Alarming(SectionType node)
		{
			// The node is wrapped without Initialize so existing settings are not reset to
			// defaults.
			myNode = node;
		}

		/// <summary>
		/// Creates an empty Alarming command that can be passed into the Command constructor.
		/// </summary>                                                                                   
		internal Alarming()
		{
			// Every property dereferences myNode, so nothing may be read or written until myNode
			// is assigned.
			myNode = null;
		}

		/// <summary>
		/// Creates and initializes an Alarming command.
		/// </summary>
		/// <param name="Name">Name for the command.</param>
		/// <param name="Description">Description for the command.</param>
		/// <param name="Priority">Priority of the alarm.</param>
		/// <param name="DefaultState">Default state of an alarm.</param>
		/// <param name="Alarm">The alarm to set after this command executes.</param>
		/// <param name="Delay">Delay in seconds between the change in channel value
        /// and an actual change in alarm state.</param>
		/// <param name="Procedure">Procedure to execute when the alarm is tripped.</param>
		/// <param name="AlarmChannel">Channel that alarm uses to determine alarm state.</param>
		/// <param name="UpperLimit">Upper limit for the alarm. The alarm is tripped  if the
		/// channel value is greater than this value.</param>
		/// <param name="LowerLimit">Lower limit for the alarm. The alarm is tripped  if the
		/// channel value is less than this value.</param>
		public Alarming(string Name, string Description , AlarmPriority Priority , AlarmState DefaultState, 
			BaseNode Alarm , double Delay, BaseNode Procedure, BaseNode AlarmChannel
            , double UpperLimit, double LowerLimit) 
		{
            myNode = new SectionType(Name, "e203af68-4b16-4bae-a211-7502c28a5642");
			Initialize();

			// set the properties of the command
			_Description = Description;
			_Function = AlarmingStepFunction.AdjustSettings; 
			// This stores priority number 0, 11 or 22 for High, Medium or Low.
			_Priority = Priority; 
			_DefaultState = DefaultState;
            _Alarm = Alarm;
            _Delay = Delay;
			_Procedure = Procedure;
			_AlarmChannel = AlarmChannel;
            // Both limits become constants here. The overloads below switch one or both limits to
            // a channel instead.
            SetUpperLimit(UpperLimit);
            SetLowerLimit(LowerLimit);
		}

		/// <summary>                                                                              
		/// Creates and initializes an Alarming command.
		/// </summary>
		/// <param name="Name">Name for the command.</param>
		/// <param name="Description">Description for the command.</param>
		/// <param name="Priority">Priority of the alarm.</param>
		/// <param name="DefaultState">Default state of an alarm.</param>
		/// <param name="Alarm">The alarm to set after this command executes.</param>
        /// <param name="Delay">Delay in seconds between the change in channel value
        /// and an actual change in alarm state.</param>
		/// <param name="Procedure">Procedure to execute when the alarm is tripped.</param>
		/// <param name="AlarmChannel">Channel that alarm uses to determine alarm state.</param>
		/// <param name="UpperLimit">Upper limit for the alarm. The alarm is tripped  if the
		/// channel value is greater than this value.</param>
		/// <param name="LowerLimit">Lower limit for the alarm. The alarm is tripped  if the
		/// channel value is less than this value.</param>
		public Alarming(string Name, string Description , AlarmPriority Priority , AlarmState DefaultState, 
			BaseNode Alarm , double Delay, BaseNode Procedure, BaseNode AlarmChannel, 
			double UpperLimit, BaseNode LowerLimit) 
		{
            myNode = new SectionType(Name, "e203af68-4b16-4bae-a211-7502c28a5642");
			Initialize();

			// set the properties of the command
			_Description = Description;
			_Function = AlarmingStepFunction.AdjustSettings; 
			_Priority = Priority; 
			_DefaultState = DefaultState;
            _Alarm = Alarm;
            _Delay = Delay;
			_Procedure = Procedure;
			_AlarmChannel = AlarmChannel;
            // The upper limit stays a constant while the lower limit becomes a channel, so UL
            // Const reads true and LL Const reads false.
            SetUpperLimit(UpperLimit);
            SetLowerLimit(LowerLimit);
		}

        /// <summary>
        /// Creates and initializes an Alarming command.
        /// </summary>
        /// <param name="Name">Name for the command.</param>
        /// <param name="Description">Description for the command.</param>
        /// <param name="Priority">Priority of the alarm.</param>
        /// <param name="DefaultState">Default state of an alarm.</param>
        /// <param name="Alarm">The alarm to set after this command executes.</param>
        /// <param name="Delay">Delay in seconds between the change in channel value
        /// and an actual change in alarm state.</param>
        /// <param name="Procedure">Procedure to execute when the alarm is tripped.</param>
        /// <param name="AlarmChannel">Channel that alarm uses to determine alarm state.</param>
        /// <param name="UpperLimit">Upper limit for the alarm. The alarm is tripped  if the
        /// channel value is greater than this value.</param>
        /// <param name="LowerLimit">Lower limit for the alarm. The alarm is tripped  if the
        /// channel value is less than this value.</param>
        public Alarming(string Name, string Description , AlarmPriority Priority , AlarmState DefaultState, 
			BaseNode Alarm , double Delay, BaseNode Procedure, BaseNode AlarmChannel
			, BaseNode UpperLimit, double LowerLimit) 
		{
            myNode = new SectionType(Name, "e203af68-4b16-4bae-a211-7502c28a5642");
			Initialize();

			// set the properties of the command
			_Description = Description;
			_Function = AlarmingStepFunction.AdjustSettings; 
			_Priority = Priority; 
			_DefaultState = DefaultState;
            _Alarm = Alarm;
            _Delay = Delay;
			_Procedure = Procedure;
			_AlarmChannel = AlarmChannel;
			// The upper limit becomes a channel and the lower limit a constant, so UL Const reads
			// false and LL Const reads true.
			SetUpperLimit(UpperLimit);
			SetLowerLimit(LowerLimit);
		}

		/// <summary>
		/// Creates and initializes an Alarming command.
		/// </summary>
		/// <param name="Name">Name for the command.</param>
		/// <param name="Description">Description for the command.</param>
		/// <param name="Priority">Priority of the alarm.</param>
		/// <param name="DefaultState">Default state of an alarm.</param>
		/// <param name="Alarm">The alarm to set after this command executes.</param>
		/// <param name="Delay">Delay in seconds between the change in channel value
        /// and an actual change in alarm state.</param>
		/// <param name="Procedure">Procedure to execute when the alarm is tripped.</param>
		/// <param name="AlarmChannel">Channel that alarm uses to determine alarm state.</param>
		/// <param name="UpperLimit">Upper limit for the alarm. The alarm is tripped  if the
		/// channel value is greater than this value.</param>
		/// <param name="LowerLimit">Lower limit for the alarm. The alarm is tripped  if the
		/// channel value is less than this value.</param>
		public Alarming(string Name, string Description , AlarmPriority Priority , AlarmState DefaultState, 
			BaseNode Alarm , double Delay, BaseNode Procedure, BaseNode AlarmChannel
			, BaseNode UpperLimit, BaseNode LowerLimit) 
		{
            myNode = new SectionType(Name, "e203af68-4b16-4bae-a211-7502c28a5642");
			Initialize();

			// set the properties of the command
			_Description = Description;
			_Function = AlarmingStepFunction.AdjustSettings; 
			_Priority = Priority; 
			_DefaultState = DefaultState;
            _Alarm = Alarm;
            _Delay = Delay;
			_Procedure = Procedure;
			_AlarmChannel = AlarmChannel;
			// Both limits become channels. The constants 1 and 0 written by Initialize stay
			// stored, but both flags read false.
			SetUpperLimit(UpperLimit);
			SetLowerLimit(LowerLimit);
		}

        /// <summary>
        /// Creates and initializes an Alarming command that performs the given function.
        /// </summary>
        /// <param name="Name">Name for the command.</param>
        /// <param name="Description">Description for the command.</param>
        /// <param name="Function">Alarming step function to perform.</param>
        /// <param name="Alarm">The alarm the function applies to.</param>
        public Alarming(string Name, string Description, AlarmingStepFunction Function, BaseNode Alarm)
		{
            myNode = new SectionType(Name, "e203af68-4b16-4bae-a211-7502c28a5642");
			Initialize();

			_Description = Description;
			// Any function other than AdjustSettings removes the Procedure and Watch Channel
			// entries that Initialize created and zeroes both limits.
			_Function = Function; 
			_Alarm = Alarm;
			// Both limits are set to the constant 0 for every function. When Function is
			// AdjustSettings, this overrides the upper limit default of 1 written by Initialize.
			SetUpperLimit(0);
			SetLowerLimit(0);
		}   

		/// <summary>
		/// Destructor.
		/// </summary>
		~Alarming()
		{
			// Avoid deleting the myNode in the SectionType destructor. Will cause an exception if any other
			// instances are using the same myNode. 
           
			myNode = null;
		}

        /// <summary>
        /// Initializes the Alarming command class.
        /// </summary>
        internal override void Initialize()
		{
            base.Initialize();

            // set defaults
			_Priority = AlarmPriority.Low;
			_DefaultState = AlarmState.Enabled;
            myNode.SetDoubleProperty("Command.Delay", 0); 
            myNode.SetDoubleProperty("Command.Upper Limit", 1);
            myNode.SetDoubleProperty("Command.Lower Limit", 0);
			// With AdjustSettings this only adds Procedure and Watch Channel if they are absent.
			// The lines below then write them empty regardless.
			_Function = AlarmingStepFunction.AdjustSettings;
            myNode.SetBooleanProperty("Command.UL Const", true);
            myNode.SetBooleanProperty("Command.LL Const", true);

			// Alarm is written directly rather than through _Alarm, so Command.Trip Alarm is not
			// set by Initialize.
			myNode.SetDependentNodeValue("Alarm", "");
			myNode.SetDependentNodeValue("Watch Channel", "");
			myNode.SetDependentNodeValue("Procedure", "");
		}

        #region Get and set command info

        /// <summary>
        /// Delay in seconds between the change in channel value 
        /// and an actual change in alarms state.
        /// </summary>
        internal virtual double _Delay
        {
            get
            {
                double time;
                myNode.GetDoubleProperty("Command.Delay", out time);
                return time; 
            }
            set
            {
                myNode.SetDoubleProperty("Command.Delay", value);
            }
        }

        /// <summary>
        /// Delay in seconds between the change in channel value 
        /// and an actual change in alarms state.
        /// </summary>
        public virtual double Delay
        {
            get { return _Delay; }
            set { _Delay = value; }
        }


        /// <summary>
        /// Gets the condition that must be be exceeded to trip the alarm.
        /// </summary>
		internal virtual double _UpperLimitConstant
        {
            get 
			{
				double ulimit;
                myNode.GetDoubleProperty("Command.Upper Limit", out ulimit);
				return ulimit;
			}
            set
            {
                myNode.SetDoubleProperty("Command.Upper Limit", value);
            }
        }

        /// <summary>
        /// Gets the condition that must be be exceeded to trip the alarm.
        /// </summary>
        public virtual double UpperLimitConstant
        {
            // This is read-only so the constant only changes through SetUpperLimit, which also
            // sets the UL Const flag.
            get { return _UpperLimitConstant; }
        }

		/// <summary>
        /// Gets the condition that must be be exceeded to trip the alarm.
		/// </summary>
        internal virtual double _LowerLimitConstant
        {
			get 
			{
				double llimit;
                myNode.GetDoubleProperty("Command.Lower Limit", out llimit);
				return llimit;
			}
			set
			{
                myNode.SetDoubleProperty("Command.Lower Limit", value);
			}
        }

        /// <summary>
        /// Gets the condition that must be be exceeded to trip the alarm.
        /// </summary>
        public virtual double LowerLimitConstant
        {
            // This is read-only so the constant only changes through SetLowerLimit, which also
            // sets the LL Const flag.
            get { return _LowerLimitConstant; }
        }

        /// <summary>
		/// Gets if the upper limit of an alarm is a constant.
		/// </summary>
		internal virtual bool _UpperLimitIsConstant
		{
			get
			{
				bool constant;
                myNode.GetBooleanProperty("Command.UL Const", out constant);
				return constant;
			}
            set
            {
                myNode.SetBooleanProperty("Command.UL Const", value);
            }
        }

        /// <summary>
        /// Gets if the upper limit of an alarm is a constant.
        /// </summary>
        public virtual bool UpperLimitIsConstant
        {
            get { return _UpperLimitIsConstant; }
        }

        /// <summary>
		/// Gets if the lower limit of an alarm is a constant.
		/// </summary>
        internal virtual bool _LowerLimitIsConstant
        {
            get
            {
                bool constant;
                myNode.GetBooleanProperty("Command.LL Const", out constant);
                return constant;
            }
            set
            {
                myNode.SetBooleanProperty("Command.LL Const", value);
            }
        }

        /// <summary>
		/// Gets if the lower limit of an alarm is a constant.
		/// </summary>
        public virtual bool LowerLimitIsConstant
        {
            get { return _LowerLimitIsConstant; }
        }

        /// <summary>
        /// This has no public setter; the flag changes only through the _Alarm setter.
        /// </summary>
        internal virtual bool _UsingTrippedAlarm
        {
            get
            {
                bool tripped;
                myNode.GetBooleanProperty("Command.Trip Alarm", out tripped);
                return tripped;
            }
            set
            {
                myNode.SetBooleanProperty("Command.Trip Alarm", value);
            }
        }

        // Gets whether the command uses the tripped alarm instead of a selected alarm.
        public virtual bool UsingTrippedAlarm
        {
            get { return _UsingTrippedAlarm; }

        }

        // Selected alarm to watch.
        internal virtual BaseNode _Alarm
        {
            get
            {
                BaseNodeType node;
                myNode.GetDependentNodeValue("Alarm", out node);

                // When no node is stored, the result is null rather than a wrapper around nothing.
                // The other node getters below follow the same rule.
                if (node == null)
                    return null;

                return Utilities.BaseNodeFixType(new BaseNode(node));
            }
            set
            {
                // Removing the entry and setting the trip flag always happen together, and so do
                // storing a node and clearing the flag. Through this setter, Command.Trip Alarm is
                // true exactly when no alarm node is stored.
                if (value == null)
                {
                    myNode.RemoveProperty("Alarm");
                    _UsingTrippedAlarm = true;
                }
                else
                {
                    myNode.SetDependentNodeValue("Alarm", value.myNode);
                    _UsingTrippedAlarm = false;
                }

            }
        }
        // Selects the alarm
        // To avoid breaking binary compatibility with existing commands, the type of the alarm parameter
        // cannot be changed. 
        public virtual BaseNode Alarm
        {
            get { return _Alarm; }
            set { _Alarm = value; }

        }

		/// <summary>
		/// Gets the channel that the alarm is watching.
		/// </summary>
		internal virtual BaseNode _AlarmChannel
        {
			get 
			{	
				BaseNodeType temp;
                myNode.GetDependentNodeValue("Watch Channel", out temp);

                if (temp == null)
                    return null;

                return Utilities.BaseNodeFixType(new BaseNode(temp));
			}
			set
			{
				// A null channel is written as a null node. Unlike _Alarm, the entry stays and no
				// flag changes.
				myNode.SetDependentNodeValue("Watch Channel",value == null?null:value.myNode);
			}
        }

        /// <summary>
		/// Gets the channel that the alarm is watching.
		/// </summary>
        public virtual BaseNode AlarmChannel
        {
            get { return _AlarmChannel; }
            set { _AlarmChannel = value; }
        }

		/// <summary>
		/// Gets the procedure that the alarm is set to execute.
		/// </summary>
		internal virtual BaseNode _Procedure
        {
			get 
			{	
				BaseNodeType temp;
                myNode.GetDependentNodeValue("Procedure", out temp);
                if (temp == null)
                    return null;

                return Utilities.BaseNodeFixType(new BaseNode(temp));
			}
			set
			{
				myNode.SetDependentNodeValue("Procedure", value == null ? null : value.myNode);
			}
        }

        /// <summary>
		/// Gets the procedure that the alarm is set to execute.
		/// </summary>
        public virtual BaseNode Procedure
        {
            get { return _Procedure; }
            set { _Procedure = value; }
        }

		/// <summary>
		/// Gets the channel for the upper limit if the alarm is a channel based alarm.
		/// </summary>
		internal virtual BaseNode _UpperLimitChannel
        {
			get 
			{	
				BaseNodeType temp;
                myNode.GetDependentNodeValue("Upper Limit", out temp);
                if (temp == null)
                    return null;

                return Utilities.BaseNodeFixType(new BaseNode(temp));
			}
			set
			{
				myNode.SetDependentNodeValue("Upper Limit", value == null?null:value.myNode);
			}
        }

        /// <summary>
		/// Gets the channel for the upper limit if the alarm is a channel based alarm.
		/// </summary>
        public virtual BaseNode UpperLimitChannel
        {
            // This is read-only; set the channel through SetUpperLimit so that UL Const is cleared
            // with it.
            get { return _UpperLimitChannel; }
        }

		/// <summary>
		/// Gets the channel for the lower limit if the alarm is a channel based alarm.
		/// </summary>
		internal virtual BaseNode _LowerLimitChannel
        {
			get 
			{	
				BaseNodeType temp;
                myNode.GetDependentNodeValue("Lower Limit", out temp);
                if (temp == null)
                    return null;

                return Utilities.BaseNodeFixType(new BaseNode(temp));
			}
			set
			{
				myNode.SetDependentNodeValue("Lower Limit", value == null?null:value.myNode);
			}
        }

        /// <summary>
		/// Gets the channel for the lower limit if the alarm is a channel based alarm.
		/// </summary>
        public virtual BaseNode LowerLimitChannel
        {
            // This is read-only; set the channel through SetLowerLimit so that LL Const is cleared
            // with it.
            get { return _LowerLimitChannel; }
        }
        #endregion
        #endregion
    }
}
