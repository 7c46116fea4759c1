using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemDefinitionAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Represents an alarm folder.  Alarms can be added to an alarm folder.
	/// Alarms with the same name and description can be added to the same folder multiple times.
	/// </summary>
	public class AlarmFolder : Section
	{
		#region Internal Constructors, Destructors, and Private Methods
		internal AlarmFolder(SystemStorage.BaseNodeType node)
		{
			// The cast throws InvalidCastException if the node is not a SectionType, so only
			// section nodes can back an alarm folder.
			myNode = (SystemStorage.SectionType)node;
		}
		internal AlarmFolder(SystemStorage.SectionType node)
		{
			myNode = node;
		}
		internal AlarmFolder()
		{
			// This leaves myNode null, so the list and add methods throw NullReferenceException
			// until a node is assigned.
			myNode = null;
		}
		#endregion
		#region API Constructors, Destructors, and Private Methods

		/// <summary>
		/// This method constructs a new alarm folder.
		/// </summary>
		public AlarmFolder(string Name, string Description)
		{
			// This type GUID must match the one GetAlarmFolderList filters on, or folders created
			// here will not be listed as alarm folders.
			myNode = new SystemStorage.SectionType(Name, "76AFF34A-9374-FCEB-1E7E-EE1084A48EF5");
			// Initialize runs once myNode exists, and the description is set only after it.
			Initialize();

			_Description = Description;
		}

		/// <summary>
		/// Destructor for this class.
		/// </summary>
		~AlarmFolder()
		{
			// The finalizer only drops the node reference and does not remove the node from its
			// parent.
			myNode = null;
		}

		internal override void Initialize()
		{
			base.Initialize();

		}

		/// <summary>
		/// This method returns all alarms at the top level of this alarm folder.
		/// </summary>
		/// <returns>Alarm[] array of alarms</returns>
		public Alarm[] GetAlarmList()
		{
			// Shallow search: only direct children of this folder are returned.
			return GetAlarmList(false);
		}

		/// <summary>
		/// This method finds all alarms, and optionally all deep alarms.
		///
		/// The deep parameter is an indicator of how to search for alarms.
		/// True means find all alarms at all levels of this alarm folder.
		/// False means find only alarms located directly within this alarm folder.
		/// </summary>
		/// <returns>Alarm[] array of alarms</returns>
		public Alarm[] GetAlarmList(bool deep)
		{
			List<Alarm> alarmList = new List<Alarm>();

			// Alarms and folders are both read with Channel traversal, and children of any other
			// type are skipped. No matching children gives an empty array, never null.
			foreach (var child in myNode.GetNodeChildren(deep, SystemStorage.TraversalMode.Channel))
			{
				// Only add nodes that are a true alarm type
				if (child.TypeGUID == "03D3B791-1485-13A6-56D2B019287A4256")
					alarmList.Add((Alarm)Utilities.BaseNodeFixType(new Alarm((SystemStorage.SectionType)child)));
			}
			return alarmList.ToArray();
		}

		/// <summary>
		/// This method returns all alarm folders at the top level of this alarm folder.
		/// </summary>
		/// <returns></returns>
		public AlarmFolder[] GetAlarmFolderList()
		{
			// Shallow search: only direct child folders are returned.
			return GetAlarmFolderList(false);
		}

		/// <summary>
		/// This method finds all alarm folders within this alarm folder.
		/// 
		/// The deep parameter is an indicator of how to search for alarm folders.
		/// True means find all alarm folders at all levels of this alarm folder.
		/// False means find only alarm folders located directly within this alarm folder.
		/// </summary>
		/// <returns>AlarmFolder[] array of alarm folders</returns>
		public AlarmFolder[] GetAlarmFolderList(bool deep)
		{
			List<AlarmFolder> alarmFolderList = new List<AlarmFolder>();

			foreach (var child in myNode.GetNodeChildren(deep, SystemStorage.TraversalMode.Channel))
			{
				// Only add nodes that are a true alarm folder type
				if (child.TypeGUID == "76AFF34A-9374-FCEB-1E7E-EE1084A48EF5")
					alarmFolderList.Add((AlarmFolder)Utilities.BaseNodeFixType(new AlarmFolder((SystemStorage.SectionType)child)));
			}

			return alarmFolderList.ToArray();
		}

		/// <summary>
		/// This method adds an alarm to this alarm folder.
		/// </summary>
		/// <param name="alarm">Alarm to be added to this alarm folder.</param>
		/// <returns>True if the alarm was added; false if it was not added (would introduce duplicate alarm).</returns>
		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddAlarm(Alarm alarm)
		{
			Error error;

			AddAlarm(alarm, out error);

			return !error.IsError;
		}

		/// <summary>
		/// This method adds an alarm to this alarm folder.
		/// </summary>
		/// <param name="alarm">Alarm to be added to this alarm folder.</param>
		/// <param name="error">Error that was encountered during the transaction.</param>
		/// <returns>True if the alarm was added; false if it was not added (would introduce duplicate alarm).</returns>
		public bool AddAlarm(Alarm alarm, out Error error)
		{
			// A null alarm is rejected before storage is touched, with InvalidDuplicateParams as
			// the error code.
			if (alarm == null)
			{
				error = new Error(ErrorCode.InvalidDuplicateParams, "Input alarm cannot be null.");
				return false;
			}

			SystemStorage.SectionType[] alarmArr = { (SystemStorage.SectionType)alarm.myNode };
			try
			{
				// error is set before the call so the out parameter is assigned on the success
				// path. The catch replaces it if storage throws.
				error = Error.NoError;
				// The result comes straight from storage. A false return without an exception
				// leaves error as NoError. Only VeriStandException is turned into an Error; any
				// other exception propagates to the caller.
				return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref alarmArr, SystemStorage.DuplicateOp.DUPLICATE_INFEASIBLE);
			}
			catch (VeriStandException vsException)
			{
				error = new Error(vsException);
				return false;
			}
		}

		/// <summary>
		/// This method adds an alarm folder to this alarm folder.
		/// </summary>
		/// <param name="folder">AlarmFolder that is being added.</param>
		/// <returns>True if the alarm folder was added; false if it was not added (would introduce duplicate folder).</returns>
		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddAlarmFolder(AlarmFolder folder)
		{
			Error error;

			AddAlarmFolder(folder, out error);

			return !error.IsError;
		}

		/// <summary>
		/// This method adds an alarm folder to this alarm folder.
		/// </summary>
		/// <param name="folder">AlarmFolder that is being added.</param>
		/// <param name="error">Error that was encountered during the transaction.</param>
		/// <returns>True if the alarm folder was added; false if it was not added (would introduce duplicate folder).</returns>
		public bool AddAlarmFolder(AlarmFolder folder, out Error error)
		{
			// A null folder is rejected before storage is touched, with InvalidDuplicateParams as
			// the error code.
			if (folder == null)
			{
				error = new Error(ErrorCode.InvalidDuplicateParams, "Input alarm folder cannot be null.");
				return false;
			}

			SystemStorage.SectionType[] folderArr = { (SystemStorage.SectionType)folder.myNode };
			try
			{
				error = Error.NoError;
				// As in AddAlarm, a false return without an exception leaves error as NoError, and
				// only VeriStandException is caught.
				return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref folderArr, SystemStorage.DuplicateOp.DUPLICATE_INFEASIBLE);
			}
			catch (VeriStandException vsException)
			{
				error = new Error(vsException);
				return false;
			}
		}

		/// <summary>
		/// This method adds a new alarm to this alarm folder.  No check is done to verify that the alarm created is not a duplicate.
		/// </summary>
		/// <param name="Name">Alarm name. Every alarm in this alarm folder must have a unique name</param>
		/// <param name="Description">Alarm description. Every alarm in this alarm folder must have a unique description.</param>
		/// <param name="AlarmSource">Data source to monitor for alarm situation.</param>
		/// <param name="UpperLimit">The upper limit which will trigger the alarm. The value can be either a constant source or an alternate data source.</param>
		/// <param name="LowerLimit">The lower limit which will trigger the alarm. The value can be either a constant source or an alternate data source.</param>
		/// <param name="AlarmAction">Associated alarm action procedure that is executed. Actions performed when in alarm state.</param>
		/// <param name="Mode">Specifies whether the alarm state is latching or non-latching.</param>
		/// <param name="DefaultState">Specifies the alarm state when a system deploymemt is first opened.</param>
		/// <param name="GroupNumber">Associated group number which is utilized to disable or enable a group of events.</param>
		/// <param name="PriorityNumber">The priority of the alarm.  Specifies which events take precedence when multiple alarms occur at the same time.</param>
		/// <param name="Delay">The time to wait before executing an alarm state change event.</param>
		/// <param name="TripMessage">The textual information that will act as a title to identify the event.</param>
		/// <returns>True if no error was encountered; otherwise false.</returns>
		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddNewAlarm(string Name, string Description, Channel AlarmSource,
			ValueSource UpperLimit, ValueSource LowerLimit, Procedure AlarmAction,
			AlarmMode Mode, AlarmState DefaultState, uint GroupNumber, uint PriorityNumber,
			double Delay, string TripMessage)
		{
			Error error;

			AddNewAlarm(Name, Description, AlarmSource,
				UpperLimit, LowerLimit, AlarmAction,
				Mode, DefaultState, GroupNumber, PriorityNumber,
				Delay, TripMessage, out error);

			return !error.IsError;
		}

		/// <summary>
		/// This method adds a new alarm to this alarm folder.  No check is done to verify that the alarm created is not a duplicate.
		/// </summary>
		/// <param name="Name">Alarm name. Every alarm in this alarm folder must have a unique name</param>
		/// <param name="Description">Alarm description. Every alarm in this alarm folder must have a unique description.</param>
		/// <param name="AlarmSource">Data source to monitor for alarm situation.</param>
		/// <param name="UpperLimit">The upper limit which will trigger the alarm. The value can be either a constant source or an alternate data source.</param>
		/// <param name="LowerLimit">The lower limit which will trigger the alarm. The value can be either a constant source or an alternate data source.</param>
		/// <param name="AlarmAction">Associated alarm action procedure that is executed. Actions performed when in alarm state.</param>
		/// <param name="Mode">Specifies whether the alarm state is latching or non-latching.</param>
		/// <param name="DefaultState">Specifies the alarm state when a system deploymemt is first opened.</param>
		/// <param name="GroupNumber">Associated group number which is utilized to disable or enable a group of events.</param>
		/// <param name="PriorityNumber">The priority of the alarm.  Specifies which events take precedence when multiple alarms occur at the same time.</param>
		/// <param name="Delay">The time to wait before executing an alarm state change event.</param>
		/// <param name="TripMessage">The textual information that will act as a title to identify the event.</param>
		/// <param name="error">Error that was encountered during the transaction</param>
		/// <returns>Returns an Alarm object that was newly created.</returns>
		public Alarm AddNewAlarm(string Name, string Description, Channel AlarmSource,
			ValueSource UpperLimit, ValueSource LowerLimit, Procedure AlarmAction,
			AlarmMode Mode, AlarmState DefaultState, uint GroupNumber, uint PriorityNumber,
			double Delay, string TripMessage, out Error error)
		{
			// The alarm is built before the add is tried, so it exists even when the folder
			// refuses it.
			Alarm newAlarm = new Alarm(Name,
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
				TripMessage);

			SystemStorage.SectionType[] alarmToAddArray = { (SystemStorage.SectionType)newAlarm.myNode };
			try
			{
				error = Error.NoError;
				// Unlike AddAlarm, a false result from storage is turned into an
				// InvalidDuplicateParams error here.
				if (!((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref alarmToAddArray, SystemStorage.DuplicateOp.DUPLICATE_INFEASIBLE))
					error = new Error(ErrorCode.InvalidDuplicateParams, "The alarm could not be added to this alarm folder.");
			}
			catch (VeriStandException vsException)
			{
				error = new Error(vsException);
			}

			// The new alarm is returned even when the add failed, so callers must check error to
			// know whether it is in this folder.
			return newAlarm;
		}

		/// <summary>
		/// This method adds a new alarm folder to this alarm folder.  No check is done to verify that the alarm folder created is not a duplicate.
		/// </summary>
		/// <param name="Name">Alarm folder name.  Every alarm folder in this alarm folder must have a unique name.</param>
		/// <param name="Description">Alarm folder description.  Every alarm folder in this alarm folder must have a unique description.</param>
		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddNewAlarmFolder(string Name, string Description)
		{
			Error error;

			AddNewAlarmFolder(Name, Description,
				out error);

			return !error.IsError;
		}

		/// <summary>
		/// This method adds a new alarm folder to this alarm folder.  No check is done to verify that the alarm folder created is not a duplicate.
		/// </summary>
		/// <param name="Name">Alarm folder name.  Every alarm folder in this alarm folder must have a unique name.</param>
		/// <param name="Description">Alarm folder description.  Every alarm folder in this alarm folder must have a unique description.</param>
		/// <param name="error">Error that was encountered during the transaction</param>
		/// <returns>Returns an AlarmFolder object that was newly created.</returns>
		public AlarmFolder AddNewAlarmFolder(string Name, string Description, out Error error)
		{
			// The new folder gets its own section node, which is not attached anywhere until the
			// add below.
			AlarmFolder newFolder = new AlarmFolder(Name, Description);

			SystemStorage.SectionType[] alarmFolderToAddArray = { (SystemStorage.SectionType)newFolder.myNode };
			try
			{
				error = Error.NoError;
				// A false result from storage is turned into an InvalidDuplicateParams error, in
				// the same way as AddNewAlarm.
				if (!((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref alarmFolderToAddArray, SystemStorage.DuplicateOp.DUPLICATE_INFEASIBLE))
					error = new Error(ErrorCode.InvalidDuplicateParams, "The alarm folder could not be added to this alarm folder.");
			}
			catch (VeriStandException vsException)
			{
				error = new Error(vsException);
			}

			// The folder is returned whether or not it was added, so callers must check error
			// before relying on it being a child here.
			return newFolder;
		}
		#endregion
	}
}
