using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Used to gain access and/or modify the alarms section of the system definition file.
    /// </summary>
    public class Alarms : Section
    {
        #region Initialize
		/// <summary>                                        
		/// Restores an existing Alarms section and converts it into an Alarms section class.
		/// </summary>
		/// <param name="node">BaseNodeType object that corresponds to the existing Alarms section.</param>                                     
		internal Alarms(BaseNodeType node)
		{
            // The cast throws InvalidCastException if node is not a SectionType. Initialize is not
            // called, so the existing Alarm Rate and children are kept.
            myNode = (SectionType)node;
		}

		/// <summary>                                        
		/// Restores an existing Alarms section and converts it into an Alarms section class.
		/// </summary>
		/// <param name="node">SectionType object that corresponds to the existing Alarms section.</param>
		internal Alarms(SectionType node)
		{
			// The node is wrapped as is; no defaults are written.
			myNode = node;
		}

		/// <summary>
		/// Creates an empty Alarms section that can be passed into the Section constructor.
		/// </summary>
		internal Alarms()
		{
			// Every member dereferences myNode, so this instance cannot be used until myNode is
			// assigned.
			myNode = null;
		}

        /// <summary>
        /// Creates and initializes an Alarms section.
        /// </summary>
        /// <param name="Name">Name to set for the Alarms section.</param>                                     
		internal Alarms(string Name)
		{
            // The type GUID string marks this section as an Alarms section. GetAlarmList and
            // GetAlarmFolderList filter children by other GUIDs, not this one.
            myNode = new SectionType(Name, "03D3B782-1485-13A6-56F58B35B6CBA484");
			Initialize();
		}

		/// <summary>
		/// Destructor.
		/// </summary>
		~Alarms()
		{
			// Avoid deleting the node in the SectionType destructor. Will cause an exception if any other
			// instances are using the same myNode.
			myNode = null;
		}

		/// <summary>
		/// Sets defaults for an Alarms section object.
		/// </summary>
		internal override void Initialize()
		{
			base.Initialize();

			// Set some defaults
			myNode.SetI32Property("Alarm Rate", 1);
		}
        #endregion
        #region Get and set section info
		/// <summary>
		/// How often alarm states are evaluated.
		/// </summary>
		internal virtual int _AlarmRate
        {
			get 
			{
				int tempRate;
                myNode.GetI32Property("Alarm Rate", out tempRate);
                return tempRate;
			}
			set
			{
                myNode.SetI32Property("Alarm Rate", value);
			}
        }
        #endregion

        #region Alarm Functions
        /// <summary>
        /// Gets the list of alarms. Uses shallow search by default.
        /// </summary>
        /// <returns>Returns a list of alarm objects.</returns>
        public Alarm[] GetAlarmList()
        {
            // This is a shallow search: only direct children of this section are examined.
            return GetAlarmList(false);
        }


        /// <summary>
        /// Gets the list of alarms.
        /// </summary>
        /// <param name="deep">True to search all subfolders.</param>
        /// <returns>Returns a list of alarm objects.</returns>
        public Alarm[] GetAlarmList(bool deep)
        {
            List<Alarm> ret = new List<Alarm>();
            // With deep true the search also covers subfolders. The returned array keeps the order
            // GetNodeChildren gives for FolderFirst traversal.
            BaseNodeType[] alarms = myNode.GetNodeChildren(deep, TraversalMode.FolderFirst);

            foreach (BaseNodeType node in alarms)
            {
                // Only children with the Alarm type GUID are kept, and folders and other node
                // types are skipped. With deep false, alarms inside folders are therefore not
                // returned.
                if (node.TypeGUID != "03D3B791-1485-13A6-56D2B019287A4256")
                    continue;
                // A new Alarm wrapper is made for every match on every call. The cast throws
                // InvalidCastException if a matching node is not a SectionType.
                ret.Add((Alarm)Utilities.BaseNodeFixType(new Alarm((SectionType)node)));
            }
            // A section with no matching children gives an empty array, never null.
            return ret.ToArray();
        }


        /// <summary>
        /// Gets the list of alarm folders. Uses shallow search by default.
        /// </summary>
        /// <returns>Returns a list of alarm folder objects.</returns>
        public AlarmFolder[] GetAlarmFolderList()
        {
            // This is a shallow search: folders nested inside other folders are not returned.
            return GetAlarmFolderList(false);
        }


        /// <summary>
        /// Gets the list of alarm folders.
        /// </summary>
        /// <param name="deep">True to search all subfolders.</param>
        /// <returns>Returns a list of alarm folder objects.</returns>
        public AlarmFolder[] GetAlarmFolderList(bool deep)
        {
            List<AlarmFolder> ret = new List<AlarmFolder>();
            BaseNodeType[] alarms = myNode.GetNodeChildren(deep, TraversalMode.FolderFirst);

            foreach (BaseNodeType node in alarms)
            {
                // Only children with the alarm folder type GUID are kept, so alarms and other node
                // types are skipped.
                if (node.TypeGUID != "76AFF34A-9374-FCEB-1E7E-EE1084A48EF5")
                    continue;
                ret.Add((AlarmFolder)Utilities.BaseNodeFixType(new AlarmFolder((SectionType)node)));
            }
            // A section with no folders gives an empty array, never null.
            return ret.ToArray();
        }

        /// <summary>
        /// Adds the specified alarm to this section.
        /// </summary>
        /// <param name="alarm">Alarm object to add.</param>
        /// <returns>True if alarm was successfully added.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddAlarm(Alarm alarm)
        {
            Error error;
            this.AddAlarm(alarm, out error);

            // Success is judged from error alone, not from the value the other overload returns.
            return !error.IsError;
        }

        /// <summary>
        /// Adds the specified alarm to this section.
        /// </summary>
        /// <param name="alarm">Alarm object to add.</param>
        /// <param name="error">Error that occurred if any.</param>
        /// <returns>True if alarm was successfully added.</returns>
        public bool AddAlarm(Alarm alarm, out Error error)
        {
            // A null alarm is reported through error instead of throwing, and nothing is added.
            if (alarm == null)
            {
                error = new Error(ErrorCode.NullReference, "Input alarm cannot be null.");
                return false;
            }

            // AddMultipleSectionType takes the array by ref. The one-element array is not read
            // after the call.
            SectionType[] newChildren = { (SectionType)alarm.myNode };
            try
            {
                // error is set before the call so that it is assigned when the call returns
                // normally. The catch replaces it; C# requires the out parameter to be assigned on
                // every path.
                error = Error.NoError;
                return myNode.AddMultipleSectionType(ref newChildren, DuplicateOp.Reference);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }


        /// <summary>
        /// Adds the specified alarm folder to this section.
        /// </summary>
        /// <param name="folder">Alarm folder object to add.</param>
        /// <returns>True if folder was successfully added.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddAlarmFolder(AlarmFolder folder)
        {
            Error error;
            this.AddAlarmFolder(folder, out error);

            // Success is judged from error alone, not from the value the other overload returns.
            return !error.IsError;
        }

        /// <summary>
        /// Adds the specified alarm folder to this section.
        /// </summary>
        /// <param name="folder">Alarm folder object to add.</param>
        /// <param name="error">Error that occurred if any.</param>
        /// <returns>True if folder was successfully added.</returns>
        public bool AddAlarmFolder(AlarmFolder folder, out Error error)
        {
            // A null folder is reported through error instead of throwing, and nothing is added.
            if (folder == null)
            {
                error = new Error(ErrorCode.NullReference, "Input alarm folder cannot be null.");
                return false;
            }

            SectionType[] newChildren = { (SectionType)folder.myNode };
            try
            {
                // error is assigned before the call so every normal return path leaves it set; the
                // catch below replaces it.
                error = Error.NoError;
                return myNode.AddMultipleSectionType(ref newChildren, DuplicateOp.Reference);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// Add a new alarm object with the specified parameters to this section.
        /// Note: The delay is limited to a value between 0 - 9999.999 seconds. If
        /// an out of range value is used, this function will set the value to a
        /// corresponding 0 or 9999.999.
        /// </summary>
        /// <param name="Name">Name of the alarm.</param>
        /// <param name="Description">Description text of the alarm.</param>
        /// <param name="AlarmSource">Source of the alarm.</param>
        /// <param name="UpperLimit">Upper limit.</param>
        /// <param name="LowerLimit">Lower limit.</param>
        /// <param name="AlarmAction">Procedure to execute when tripped.</param>
        /// <param name="Mode">AlarmMode.Boolean or AlarmMode.Threshold.</param>
        /// <param name="DefaultState">AlarmState.Enabled or AlarmState.Disabled.</param>
        /// <param name="Priority">Alarm priority.</param>
        /// <param name="Delay">Delay for condition before alarm is tripped.</param>
        /// <param name="TripMessage">Message to show when the alarm has been tripped.</param>
        /// <returns>True if section was sucessfully added.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddNewAlarm(
                                string Name, 
                                string Description,
                                Channel AlarmSource,
                                double UpperLimit,
                                double LowerLimit,
                                Procedure AlarmAction,
                                AlarmMode Mode,
                                AlarmState DefaultState,
                                AlarmPriority Priority,
                                double Delay,
                                string TripMessage
                               )
        {
            Error error;
             // The returned alarm is discarded; only error decides the result.
             this.AddNewAlarm(
                Name,
                Description,
                AlarmSource,
                UpperLimit,
                LowerLimit,
                AlarmAction,
                Mode,
                DefaultState,
                Priority,
                Delay,
                TripMessage,
                out error);

            return !error.IsError;
        }

        /// <summary>
        /// Add a new alarm object with the specified parameters to this section.
        /// Note: The delay is limited to a value between 0 - 9999.999 seconds. If
        /// an out of range value is used, this function will set the value to a
        /// corresponding 0 or 9999.999.
        /// </summary>
        /// <param name="Name">Name of the alarm.</param>
        /// <param name="Description">Description text of the alarm.</param>
        /// <param name="AlarmSource">Source of the alarm.</param>
        /// <param name="UpperLimit">Upper limit.</param>
        /// <param name="LowerLimit">Lower limit.</param>
        /// <param name="AlarmAction">Procedure to execute when tripped.</param>
        /// <param name="Mode">AlarmMode.Boolean or AlarmMode.Threshold.</param>
        /// <param name="DefaultState">AlarmState.Enabled or AlarmState.Disabled.</param>
        /// <param name="Priority">Alarm priority.</param>
        /// <param name="Delay">Delay for condition before alarm is tripped.</param>
        /// <param name="TripMessage">Message to show when the alarm has been tripped.</param>
        /// <param name="error">Error that occurred if adding the alarm failed.</param>
        /// <returns>The newly created alarm if the section was sucessfully added.</returns>
        public Alarm AddNewAlarm(
                                string Name,
                                string Description,
                                Channel AlarmSource,
                                double UpperLimit,
                                double LowerLimit,
                                Procedure AlarmAction,
                                AlarmMode Mode,
                                AlarmState DefaultState,
                                AlarmPriority Priority,
                                double Delay,
                                string TripMessage,
                                out Error error
        )
        {
            // The alarm is built outside the try, so exceptions from its constructor are not
            // caught here and propagate to the caller.
            Alarm alarm = new Alarm(
                Name,
                Description,
                AlarmSource,
                UpperLimit,
                LowerLimit,
                AlarmAction,
                Mode,
                DefaultState,
                Priority,
                Delay,
                TripMessage
            );

            SectionType[] newChildren = { (SectionType)alarm.myNode };

            try
            {
                error = Error.NoError;
                // A false result without an exception becomes an InvalidDuplicateParams error.
                // Otherwise error would stay NoError.
                if (!myNode.AddMultipleSectionType(ref newChildren, DuplicateOp.Reference))
                    error = new Error(ErrorCode.InvalidDuplicateParams, "The alarm could not be added to this section.");
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }

            // The alarm is returned whether or not adding it succeeded, so callers must check
            // error before relying on it being in this section.
            return alarm;
        }

        /// <summary>
        /// Add a new alarm object with the specified parameters to this section.
        /// Note: The delay is limited to a value between 0 - 9999.999 seconds. If
        /// an out of range value is used, this function will set the value to a
        /// corresponding 0 or 9999.999.
        /// </summary>
        /// <param name="Name">Name of the alarm.</param>
        /// <param name="Description">Description text of the alarm.</param>
        /// <param name="AlarmSource">Source of the alarm.</param>
        /// <param name="UpperLimit">Upper limit.</param>
        /// <param name="LowerLimit">Lower limit.</param>
        /// <param name="AlarmAction">Procedure to execute when tripped.</param>
        /// <param name="Mode">AlarmMode.Boolean or AlarmMode.Threshold.</param>
        /// <param name="DefaultState">AlarmState.Enabled or AlarmState.Disabled.</param>
        /// <param name="Priority">Alarm priority.</param>
        /// <param name="Delay">Delay for condition before alarm is tripped.</param>
        /// <param name="TripMessage">Message to show when the alarm has been tripped.</param>
        /// <returns>True if section was sucessfully added.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddNewAlarm(
                                string Name, 
                                string Description,
                                Channel AlarmSource,
                                double UpperLimit,
                                BaseNode LowerLimit,
                                Procedure AlarmAction,
                                AlarmMode Mode,
                                AlarmState DefaultState,
                                AlarmPriority Priority,
                                double Delay,
                                string TripMessage
                               )
        {
            Error error;
             // The returned alarm is discarded; only error decides the result.
             this.AddNewAlarm(
                Name,
                Description,
                AlarmSource,
                UpperLimit,
                LowerLimit,
                AlarmAction,
                Mode,
                DefaultState,
                Priority,
                Delay,
                TripMessage,
                out error);

            return !error.IsError;
        }

        /// <summary>
        /// Add a new alarm object with the specified parameters to this section.
        /// Note: The delay is limited to a value between 0 - 9999.999 seconds. If
        /// an out of range value is used, this function will set the value to a
        /// corresponding 0 or 9999.999.
        /// </summary>
        /// <param name="Name">Name of the alarm.</param>
        /// <param name="Description">Description text of the alarm.</param>
        /// <param name="AlarmSource">Source of the alarm.</param>
        /// <param name="UpperLimit">Upper limit.</param>
        /// <param name="LowerLimit">Lower limit.</param>
        /// <param name="AlarmAction">Procedure to execute when tripped.</param>
        /// <param name="Mode">AlarmMode.Boolean or AlarmMode.Threshold.</param>
        /// <param name="DefaultState">AlarmState.Enabled or AlarmState.Disabled.</param>
        /// <param name="Priority">Alarm priority.</param>
        /// <param name="Delay">Delay for condition before alarm is tripped.</param>
        /// <param name="TripMessage">Message to show when the alarm has been tripped.</param>
        /// <param name="error">Error that occurred if adding the alarm failed.</param>
        /// <returns>The newly created alarm if the section was sucessfully added.</returns>
        public Alarm AddNewAlarm(
                                string Name,
                                string Description,
                                Channel AlarmSource,
                                double UpperLimit,
                                BaseNode LowerLimit,
                                Procedure AlarmAction,
                                AlarmMode Mode,
                                AlarmState DefaultState,
                                AlarmPriority Priority,
                                double Delay,
                                string TripMessage,
                                out Error error
        )
        {

            // This overload gives a constant upper limit and a channel lower limit. The alarm is
            // built outside the try, so its constructor's exceptions are not caught.
            Alarm alarm = new Alarm(
                Name, 
                Description, 
                AlarmSource, 
                UpperLimit, 
                LowerLimit, 
                AlarmAction, 
                Mode, 
                DefaultState, 
                Priority, 
                Delay, 
                TripMessage
            );

            SectionType[] newChildren = { (SectionType)alarm.myNode };

            try
            {
                error = Error.NoError;
                // A false result without an exception becomes an InvalidDuplicateParams error.
                if (!myNode.AddMultipleSectionType(ref newChildren, DuplicateOp.Reference))
                    error = new Error(ErrorCode.InvalidDuplicateParams, "The alarm could not be added to this section.");
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }

            // The alarm is returned even when adding failed, so check error.
            return alarm;
        }

        /// <summary>
        /// Add a new alarm object with the specified parameters to this section.
        /// Note: The delay is limited to a value between 0 - 9999.999 seconds. If
        /// an out of range value is used, this function will set the value to a
        /// corresponding 0 or 9999.999.
        /// </summary>
        /// <param name="Name">Name of the alarm.</param>
        /// <param name="Description">Description text of the alarm.</param>
        /// <param name="AlarmSource">Source of the alarm.</param>
        /// <param name="UpperLimit">Upper limit.</param>
        /// <param name="LowerLimit">Lower limit.</param>
        /// <param name="AlarmAction">Procedure to execute when tripped.</param>
        /// <param name="Mode">AlarmMode.Boolean or AlarmMode.Threshold.</param>
        /// <param name="DefaultState">AlarmState.Enabled or AlarmState.Disabled.</param>
        /// <param name="Priority">Alarm priority.</param>
        /// <param name="Delay">Delay for condition before alarm is tripped.</param>
        /// <param name="TripMessage">Message to show when the alarm has been tripped.</param>
        /// <returns>True if section was sucessfully added.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddNewAlarm(
                                string Name, 
                                string Description,
                                Channel AlarmSource,
                                BaseNode UpperLimit,
                                double LowerLimit,
                                Procedure AlarmAction,
                                AlarmMode Mode,
                                AlarmState DefaultState,
                                AlarmPriority Priority,
                                double Delay,
                                string TripMessage
                               )
        {
            Error error;
             // The returned alarm is discarded; only error decides the result.
             this.AddNewAlarm(
                Name,
                Description,
                AlarmSource,
                UpperLimit,
                LowerLimit,
                AlarmAction,
                Mode,
                DefaultState,
                Priority,
                Delay,
                TripMessage,
                out error);

            return !error.IsError;
        }

        /// <summary>
        /// Add a new alarm object with the specified parameters to this section.
        /// Note: The delay is limited to a value between 0 - 9999.999 seconds. If
        /// an out of range value is used, this function will set the value to a
        /// corresponding 0 or 9999.999.
        /// </summary>
        /// <param name="Name">Name of the alarm.</param>
        /// <param name="Description">Description text of the alarm.</param>
        /// <param name="AlarmSource">Source of the alarm.</param>
        /// <param name="UpperLimit">Upper limit.</param>
        /// <param name="LowerLimit">Lower limit.</param>
        /// <param name="AlarmAction">Procedure to execute when tripped.</param>
        /// <param name="Mode">AlarmMode.Boolean or AlarmMode.Threshold.</param>
        /// <param name="DefaultState">AlarmState.Enabled or AlarmState.Disabled.</param>
        /// <param name="Priority">Alarm priority.</param>
        /// <param name="Delay">Delay for condition before alarm is tripped.</param>
        /// <param name="TripMessage">Message to show when the alarm has been tripped.</param>
        /// <param name="error">Error that occurred if adding the alarm failed.</param>
        /// <returns>The newly created alarm if the section was sucessfully added.</returns>
        public Alarm AddNewAlarm(
                                string Name, 
                                string Description,
                                Channel AlarmSource,
                                BaseNode UpperLimit,
                                double LowerLimit,
                                Procedure AlarmAction,
                                AlarmMode Mode,
                                AlarmState DefaultState,
                                AlarmPriority Priority,
                                double Delay,
                                string TripMessage,
                                out Error error
                               )
        {
            // This overload gives a channel upper limit and a constant lower limit. The alarm is
            // built outside the try, so its constructor's exceptions are not caught.
            Alarm alarm = new Alarm(
                Name,
                Description,
                AlarmSource,
                UpperLimit,
                LowerLimit,
                AlarmAction,
                Mode,
                DefaultState,
                Priority,
                Delay,
                TripMessage
            );

            SectionType[] newChildren = { (SectionType)alarm.myNode };

            try
            {
                error = Error.NoError;
                // A false result without an exception becomes an InvalidDuplicateParams error.
                if (!myNode.AddMultipleSectionType(ref newChildren, DuplicateOp.Reference))
                    error = new Error(ErrorCode.InvalidDuplicateParams, "The alarm could not be added to this section.");
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }

            // The alarm is returned even when adding failed, so check error.
            return alarm;
        }

        /// <summary>
        /// Add a new alarm object with the specified parameters to this section.
        /// Note: The delay is limited to a value between 0 - 9999.999 seconds. If
        /// an out of range value is used, this function will set the value to a
        /// corresponding 0 or 9999.999.
        /// </summary>
        /// <param name="Name">Name of the alarm.</param>
        /// <param name="Description">Description text of the alarm.</param>
        /// <param name="AlarmSource">Source of the alarm.</param>
        /// <param name="UpperLimit">Upper limit.</param>
        /// <param name="LowerLimit">Lower limit.</param>
        /// <param name="AlarmAction">Procedure to execute when tripped.</param>
        /// <param name="Mode">AlarmMode.Boolean or AlarmMode.Threshold.</param>
        /// <param name="DefaultState">AlarmState.Enabled or AlarmState.Disabled.</param>
        /// <param name="Priority">Alarm priority.</param>
        /// <param name="Delay">Delay for condition before alarm is tripped.</param>
        /// <param name="TripMessage">Message to show when the alarm has been tripped.</param>
        /// <returns>True if section was sucessfully added.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddNewAlarm(
                                string Name, 
                                string Description,
                                Channel AlarmSource,
                                BaseNode UpperLimit,
                                BaseNode LowerLimit,
                                Procedure AlarmAction,
                                AlarmMode Mode,
                                AlarmState DefaultState,
                                AlarmPriority Priority,
                                double Delay,
                                string TripMessage
                               )
        {
            Error error;
             // The returned alarm is discarded; only error decides the result.
             this.AddNewAlarm(
                Name,
                Description,
                AlarmSource,
                UpperLimit,
                LowerLimit,
                AlarmAction,
                Mode,
                DefaultState,
                Priority,
                Delay,
                TripMessage,
                out error);

            return !error.IsError;
        }

        /// <summary>
        /// Add a new alarm object with the specified parameters to this section.
        /// Note: The delay is limited to a value between 0 - 9999.999 seconds. If
        /// an out of range value is used, this function will set the value to a
        /// corresponding 0 or 9999.999.
        /// </summary>
        /// <param name="Name">Name of the alarm.</param>
        /// <param name="Description">Description text of the alarm.</param>
        /// <param name="AlarmSource">Source of the alarm.</param>
        /// <param name="UpperLimit">Upper limit.</param>
        /// <param name="LowerLimit">Lower limit.</param>
        /// <param name="AlarmAction">Procedure to execute when tripped.</param>
        /// <param name="Mode">AlarmMode.Boolean or AlarmMode.Threshold.</param>
        /// <param name="DefaultState">AlarmState.Enabled or AlarmState.Disabled.</param>
        /// <param name="Priority">Alarm priority.</param>
        /// <param name="Delay">Delay for condition before alarm is tripped.</param>
        /// <param name="TripMessage">Message to show when the alarm has been tripped.</param>
        /// <param name="error">Error that occurred if adding the alarm failed.</param>
        /// <returns>The newly created alarm if the section was sucessfully added.</returns>
        public Alarm AddNewAlarm(
                                string Name, 
                                string Description,
                                Channel AlarmSource,
                                BaseNode UpperLimit,
                                BaseNode LowerLimit,
                                Procedure AlarmAction,
                                AlarmMode Mode,
                                AlarmState DefaultState,
                                AlarmPriority Priority,
                                double Delay,
                                string TripMessage,
                                out Error error
        )
        {
            // Both limits are channels here. The alarm is built outside the try, so its
            // constructor's exceptions are not caught.
            Alarm alarm = new Alarm(
                Name, 
                Description, 
                AlarmSource, 
                UpperLimit, 
                LowerLimit, 
                AlarmAction, 
                Mode, 
                DefaultState, 
                Priority, 
                Delay, 
                TripMessage
            );

            SectionType[] newChildren = { (SectionType)alarm.myNode };

            try
            {
                error = Error.NoError;
                // A false result without an exception becomes an InvalidDuplicateParams error.
                if (!myNode.AddMultipleSectionType(ref newChildren, DuplicateOp.Reference))
                    error = new Error(ErrorCode.InvalidDuplicateParams, "The alarm could not be added to this section.");
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }

            // The alarm is returned even when adding failed, so check error.
            return alarm;
        }

        /// <summary>
        /// Add a new alarm object with the specified parameters to this section.
        /// Note: The delay is limited to a value between 0 - 9999.999 seconds. If
        /// an out of range value is used, this function will set the value to a
        /// corresponding 0 or 9999.999.
        /// </summary>
        /// <param name="Name">Name of the alarm.</param>
        /// <param name="Description">Description text of the alarm.</param>
        /// <param name="AlarmSource">Source of the alarm.</param>
        /// <param name="UpperLimit">Upper limit.</param>
        /// <param name="LowerLimit">Lower limit.</param>
        /// <param name="AlarmAction">Procedure to execute when tripped.</param>
        /// <param name="Mode">AlarmMode.Boolean or AlarmMode.Threshold.</param>
        /// <param name="DefaultState">AlarmState.Enabled or AlarmState.Disabled.</param>
        /// <param name="GroupNumber">The group number this alarm belongs to.</param>
        /// <param name="PriorityNumber">The priority number this alarm belongs to.</param>
        /// <param name="Delay">Delay for condition before alarm is tripped.</param>
        /// <param name="TripMessage">Message to show when the alarm has been tripped.</param>
        /// <returns>True if section was sucessfully added.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddNewAlarm(
                                string Name, 
                                string Description,
                                Channel AlarmSource,
                                ValueSource UpperLimit,
                                ValueSource LowerLimit,
                                Procedure AlarmAction,
                                AlarmMode Mode,
                                AlarmState DefaultState,
                                uint GroupNumber,
                                uint PriorityNumber,
                                double Delay,
                                string TripMessage
                               )
        {
            Error error;
             // The returned alarm is discarded; only error decides the result.
             this.AddNewAlarm(
                Name,
                Description,
                AlarmSource,
                UpperLimit,
                LowerLimit,
                AlarmAction,
                Mode,
                DefaultState,
                GroupNumber,
                PriorityNumber,
                Delay,
                TripMessage,
                out error);

            return !error.IsError;
        }

        /// <summary>
        /// Add a new alarm object with the specified parameters to this section.
        /// Note: The delay is limited to a value between 0 - 9999.999 seconds. If
        /// an out of range value is used, this function will set the value to a
        /// corresponding 0 or 9999.999.
        /// </summary>
        /// <param name="Name">Name of the alarm.</param>
        /// <param name="Description">Description text of the alarm.</param>
        /// <param name="AlarmSource">Source of the alarm.</param>
        /// <param name="UpperLimit">Upper limit.</param>
        /// <param name="LowerLimit">Lower limit.</param>
        /// <param name="AlarmAction">Procedure to execute when tripped.</param>
        /// <param name="Mode">AlarmMode.Boolean or AlarmMode.Threshold.</param>
        /// <param name="DefaultState">AlarmState.Enabled or AlarmState.Disabled.</param>
        /// <param name="GroupNumber">The group number this alarm belongs to.</param>
        /// <param name="PriorityNumber">The priority number this alarm belongs to.</param>
        /// <param name="Delay">Delay for condition before alarm is tripped.</param>
        /// <param name="TripMessage">Message to show when the alarm has been tripped.</param>
        /// <param name="error">Error that occurred if adding the alarm failed.</param>
        /// <returns>The newly created alarm if the section was sucessfully added.</returns>
        public Alarm AddNewAlarm(
                                string Name, 
                                string Description,
                                Channel AlarmSource,
                                ValueSource UpperLimit,
                                ValueSource LowerLimit,
                                Procedure AlarmAction,
                                AlarmMode Mode,
                                AlarmState DefaultState,
                                uint GroupNumber,
                                uint PriorityNumber,
                                double Delay,
                                string TripMessage,
                                out Error error
                               )
        {
            // GroupNumber and PriorityNumber are passed straight to the Alarm constructor with no
            // check in this method. Exceptions from that constructor are not caught.
            Alarm alarm = new Alarm(
                Name, 
                Description, 
                AlarmSource, 
                UpperLimit, 
                LowerLimit, 
                AlarmAction, 
                Mode, 
                DefaultState, 
                GroupNumber,
                PriorityNumber,
                Delay, 
                TripMessage
            );

            SectionType[] newChildren = { (SectionType)alarm.myNode };

            try
            {
                error = Error.NoError;
                // A false result without an exception becomes an InvalidDuplicateParams error.
                if (!myNode.AddMultipleSectionType(ref newChildren, DuplicateOp.Reference))
                    error = new Error(ErrorCode.InvalidDuplicateParams, "The alarm could not be added to this section.");
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }

            // The alarm is returned even when adding failed, so check error.
            return alarm;
        }

        /// <summary>
        /// Add a new alarm folder object with the specified parameters to this section.
        /// </summary>
        /// <param name="Name">Name of the folder.</param>
        /// <param name="Description">Description text of the folder.</param>
        /// <returns>True if section was sucessfully added.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddNewAlarmFolder(string Name, string Description)
        {
            Error error;
             // The returned folder is discarded; only error decides the result.
             this.AddNewAlarmFolder(Name, Description, out error);

            return !error.IsError;
        }

        /// <summary>
        /// Add a new alarm folder object with the specified parameters to this section.
        /// </summary>
        /// <param name="Name">Name of the folder.</param>
        /// <param name="Description">Description text of the folder.</param>
        /// <param name="error">Error that occurred if adding the folder failed.</param>
        /// <returns>The newly created alarm folder if the section was sucessfully added.</returns>
        public AlarmFolder AddNewAlarmFolder(string Name, string Description, out Error error)
        {
            // The folder is built outside the try, so exceptions from its constructor propagate to
            // the caller.
            AlarmFolder folder = new AlarmFolder(Name, Description);

            SectionType[] newChildren = { (SectionType)folder.myNode };

            try
            {
                error = Error.NoError;
                // A false result without an exception becomes an InvalidDuplicateParams error,
                // with a message naming the folder rather than an alarm.
                if (!myNode.AddMultipleSectionType(ref newChildren, DuplicateOp.Reference))
                    error = new Error(ErrorCode.InvalidDuplicateParams, "The alarm folder could not be added to this section.");
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }

            // The folder is returned even when adding failed, so check error before relying on it
            // being in this section.
            return folder;
        }
        #endregion
    }
}
