/*
 * Wraps storage-layer nodes from NationalInstruments.VeriStand.SystemStorage in API objects.
 * SystemDefinition owns a DocumentType whose Item holds the root node, SystemChannels wraps a
 * SectionType whose direct children are channel nodes, and LUTValue is a plain pair of doubles. A
 * definition is either built fresh (document created, Root attached, file path recorded) or loaded
 * from a file, and it is written back through SaveSystemDefinitionFile after a license check.
 * SystemChannels.CreateAndPopulate builds the fixed set of engine system channels by constructing
 * each SystemChannel and inserting its node through AddSystemChannel, while GetSystemChannels
 * reads them back by type GUID. Wrappers keep their storage node in myNode, and getters such as
 * Root and GetSystemChannels construct new wrapper objects around the stored nodes on each call.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using ich = NationalInstruments.VeriStand.SystemDefinitionAPI.ChannelSupport;
using ichUtils = NationalInstruments.VeriStand.SystemDefinitionAPI.ChannelSupport.ChannelUtilities;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Section wrapper whose myNode is the storage SectionType holding system channel nodes; every
	/// method here reads or writes that node, so an instance built with the parameterless
	/// constructor has a null myNode and cannot serve GetSystemChannels or AddSystemChannel.
	/// </summary>
	public class SystemChannels : NationalInstruments.VeriStand.SystemDefinitionAPI.Section
	{

		/// <summary>
		/// Constructor for NationalInstruments.VeriStand.SystemDefinitionAPI.SystemChannels
		/// json skip
		/// </summary>
		/// <param name="node">The underlying datamodel object.</param>
		internal SystemChannels(NationalInstruments.VeriStand.SystemStorage.BaseNodeType node)
		{
			// Casts the general node to SectionType; passing any other node type throws
			// InvalidCastException here at construction rather than later when the section is
			// used.
			this.myNode = (NationalInstruments.VeriStand.SystemStorage.SectionType) node;
		}

		/// <summary>
		/// Constructor for NationalInstruments.VeriStand.SystemDefinitionAPI.SystemChannels
		/// </summary>
		/// <param name="node">The underlying datamodel object.</param>
		internal SystemChannels(NationalInstruments.VeriStand.SystemStorage.SectionType node)
		{
			// Stores the given section node as is; a null node is accepted here and only fails
			// once a method dereferences myNode.
			this.myNode = node;
		}

		/// <summary>
		/// Constructor for NationalInstruments.VeriStand.SystemDefinitionAPI.SystemChannels
		/// json skip
		/// </summary>
		internal SystemChannels()
		{
			this.myNode = null;
		}

		/// <summary>
		/// Finalizer to avoid finalization of unreferenced parent object
		/// </summary>
		~SystemChannels()
		{
			// Clears the wrapper's reference to the storage node when it is finalized; the node
			// itself is not otherwise touched here.
			this.myNode = null;
		}

		#region Methods

		/// <summary>
		/// Builds a new section named "System Channels" and fills it with the engine's system
		/// channels in a fixed sequence; each channel gets a name, description, unit, flag value
		/// and one-element default array, then is inserted with AddSystemChannel, whose bool result
		/// is discarded here.
		/// </summary>
		internal static SystemChannels CreateAndPopulate()
		{
			// The section node is created with its display name and a fixed identifier string,
			// then wrapped through the SectionType constructor overload.
			SystemChannels retVal = new SystemChannels(new NationalInstruments.VeriStand.SystemStorage.SectionType("System Channels", "03D3B753-1485-13A6-56B10ED0820CF410"));

			// One-element default arrays; the same array instances are handed to many channel
			// constructors below rather than a new array per channel.
			double[] defaultOne = new double[] { 1.0 };
			double[] defaultZero = new double[] { 0.0 };
			double[] defaultNegOne = new double[] { -1.0 };

			// The fourth argument is an unsigned flag value: raw literals 0u, 1u and 3u appear in
			// this list, and a few later channels build it from Channel.K_READABLE and
			// Channel.K_WRITABLE instead.
			retVal.AddSystemChannel(new SystemChannel("Actual Loop Rate", "The execution rate of the Primary Control Loop", "Hz", 1u, defaultZero));
			// Some entries, like this one and the Stack Index channels, default to -1.0 through
			// defaultNegOne rather than zero.
			retVal.AddSystemChannel(new SystemChannel("Command Index", "Deprecated", string.Empty, 3u, defaultNegOne));
			retVal.AddSystemChannel(new SystemChannel("Command Rate", "The decimation of the Data Processing Loop", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Time", "The relative system time of the VeriStand Engine according to the iteration count and Delta T of the Primary Control Loop", "sec", 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Alarm Rate", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("DAQ Error", "The last reported error code from a DAQmx function call. The value zero indicates no error has occurred.", "Error Code", 3u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Delta T", "The period in seconds of the Primary Control Loop", "sec", 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Compiler Error", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Stack Index 1", "Deprecated", string.Empty, 1u, defaultNegOne));
			retVal.AddSystemChannel(new SystemChannel("Stack Index 2", "Deprecated", string.Empty, 1u, defaultNegOne));
			retVal.AddSystemChannel(new SystemChannel("Stack Index 3", "Deprecated", string.Empty, 1u, defaultNegOne));
			retVal.AddSystemChannel(new SystemChannel("Resume Flag", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Stack Index 4", "Deprecated", string.Empty, 1u, defaultNegOne));
			retVal.AddSystemChannel(new SystemChannel("Stack Index 5", "Deprecated", string.Empty, 1u, defaultNegOne));
			retVal.AddSystemChannel(new SystemChannel("Stack Index 6", "Deprecated", string.Empty, 1u, defaultNegOne));
			retVal.AddSystemChannel(new SystemChannel("Tripped Low Alarm", "Deprecated", "ID", 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Tripped Medium Alarm", "Deprecated", "ID", 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Tripped High Alarm", "Deprecated", "ID", 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Tripped Low Value", "Deprecated", "EUs", 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Tripped Medium Value", "Deprecated", "EUs", 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Tripped High Value", "Deprecated", "EUs", 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("RT Engine Build", "A value representing the build number of the NI VeriStand Engine", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("HP Loop Duration", "The duration of the Primary Control Loop in nanoseconds", "nsec", 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("LP Loop Duration", "The duration of the Data Processing Loop in nanoseconds", "nsec", 1u, defaultZero));

			// Enumerated channels are created first, given a value table with
			// ichUtils.SetValueTable, and only then added, so the table is already on the channel
			// when its node is inserted into the section.
			SystemChannel systemCommand = new SystemChannel("System Command", "Internally commands the RT system with the following numeric values:\n\n0: None\n1: Restart System\n2: Reset System\n3: Shut Down System\n4: Reboot System", "Enum", 3u, defaultZero);
			// The name array lists the labels in the same order as the numbered list inside the
			// description string; this overload takes names only, with no explicit numeric values.
			ichUtils.SetValueTable(systemCommand, new string[] { "None", "Restart System", "Reset System", "Shut Down System", "Reboot System" });
			retVal.AddSystemChannel(systemCommand);

			retVal.AddSystemChannel(new SystemChannel("Streamed Channel Count", "The number of channels that the VeriStand Engine is currently streaming to the host", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Max Streamed Channels", "The maximum number of channels that the VeriStand Engine can stream to the host", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Model Count", "The number of times the models have not completed their execution in time", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Clients", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Maximum GENs", "The number of stimulus profile generators instantiated by the system", string.Empty, 1u, defaultZero));

			SystemChannel generatorState = new SystemChannel("Generator Engine State", "The current state of the stimulus profile generator engine\n\n0: Idle\n1: Running\n2: Stopped\n3: Paused", "Enum", 3u, defaultZero);
			// Same pattern as System Command: four labels in the order the description numbers
			// them, Idle through Paused.
			ichUtils.SetValueTable(generatorState, new string[] { "Idle", "Running", "Stopped", "Paused" });
			retVal.AddSystemChannel(generatorState);

			retVal.AddSystemChannel(new SystemChannel("Watchdog Timer", "The amount of time in nanoseconds since the Watchdog Timer Loop last executed. The Watchdog Timer Loop is set to execute at a rate of 10Hz.", "nsec", 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("HS TCP Overflow Count", "The number of times the streaming data gets overwritten.", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Host IP", "The 32-bit integer IP Address of the connected host. A zero value indicates no host is connected to the VeriStand Engine.", string.Empty, 1u, defaultZero));

			SystemChannel traceEnabled = new SystemChannel("Trace Enabled Flag", "Specifies whether execution tracing is currently active on the RT Target.  Set to 1 to start tracing.  Set to 0 to stop tracing and send result to host (if no host is present it is logged to disk).  Set to -1 to stop tracing and write result to disk.", string.Empty, 3u, defaultZero);
			// This overload pairs each name with an explicit value by position: -1.0 maps to "Stop
			// and Write to Disk", 0.0 to "Stop and Send to Host" and 1.0 to "Start Trace",
			// matching the three settings the description gives. Keep both arrays the same length
			// and order so each name stays beside its value.
			ichUtils.SetValueTable(traceEnabled, new string[] { "Stop and Write to Disk", "Stop and Send to Host", "Start Trace" }, new double[] { -1.0, 0.0, 1.0 });
			retVal.AddSystemChannel(traceEnabled);

			// The tracing detail flags here and below default to 1.0 via defaultOne, unlike most
			// channels in this list.
			retVal.AddSystemChannel(new SystemChannel("Detailed Tracing Flag", "Specifies whether detailed execution tracing is enabled on the RT Target.", string.Empty, 3u, defaultOne));
			retVal.AddSystemChannel(new SystemChannel("VI Tracing Flag", "Specifies whether VI execution tracing is enabled on the RT Target.", string.Empty, 3u, defaultOne));
			// A fresh array is built for this default, 250000.0, in the Bytes unit given beside
			// it.
			retVal.AddSystemChannel(new SystemChannel("Trace Buffer Size", "Specifies the size in bytes of the execution trace buffer on the RT Target.", "Bytes", 3u, new double[] { 250000.0 }));
			retVal.AddSystemChannel(new SystemChannel("Thread Tracing Flag", "Specifies whether thread execution tracing is enabled on the RT Target.", string.Empty, 3u, defaultOne));
			retVal.AddSystemChannel(new SystemChannel("Absolute Time", "Returns the current date and time in seconds relative to 12:00 a.m., Friday, January 1, 1904, Universal Time [01-01-1904 00:00:00]. This value is coerced from a 128-bit value to double precision, which may impact resolution.", "sec", 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Time - Microseconds", "The relative system time in microseconds of the VeriStand Engine according to the iteration count and Delta T of the Primary Control Loop", "usec", 1u, defaultZero));
			// These two channels spell out their flag as Channel.K_READABLE | Channel.K_WRITABLE
			// instead of a numeric literal.
			retVal.AddSystemChannel(new SystemChannel("ASAM XIL EESPort Trigger", "Trigger the next EES Error Set from the EES Error Configuration.", string.Empty, Channel.K_READABLE | Channel.K_WRITABLE, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("ASAM XIL EESPort Trigger Count", "Count the number of EESPort Triggers.", string.Empty, Channel.K_READABLE | Channel.K_WRITABLE, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 43", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 44", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("PC Timing - Iterations", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("PC Timing - Min Wait", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("PC Timing - Actual Wait", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Failure Count", "The failure count of current analysis settings", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Analysis State", "The state of the analysis sub-system on the RT execution host", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("TCP Data Packet Loss", "The number of times the VeriStand Engine fails to send a data packet to the host. A non-zero number can indicate data loss in logged data. The value is reset every time a Workspace connects to the VeriStand Engine.", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("WPL Overflow Count", "The number of times the waveform processing loop attempted to write to a waveform read session within the NI VeriStand engine and timed out.", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("WPL TCP Overflow Count", "The number of times the waveform processing loop attempted to write to the TCP loop (for a host waveform stream session) and timed out.", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("WPL Error Count", "The number of times the waveform processing loop encountered an error.", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("WPL Error Code", "The last error code encountered by the waveform processing loop.", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Streamed Waveform Count", "The number of waveforms that the VeriStand Engine is currently streaming to the host", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Iteration", "The iteration count of the Primary Control Loop.", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Last Late Iteration", "The iteration count of the Primary Control Loop that last recorded a late count. If the Primary Control Loop has not recorded a late count, this value is -1.", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 58", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 59", "Deprecated", string.Empty, 0u, defaultZero));

			// As with the earlier enumerations, the value table's name order follows the numbered
			// list in the description: None, Stop All, Abort All.
			SystemChannel sequenceCommand = new SystemChannel("Real-Time Sequence Command", "Internally commands the active real-time sequences with the following numeric values:\n\n0: None\n1: Stop All\n2: Abort All", string.Empty, Channel.K_READABLE | Channel.K_WRITABLE, defaultZero);
			ichUtils.SetValueTable(sequenceCommand, new string[] { "None", "Stop All", "Abort All" });
			retVal.AddSystemChannel(sequenceCommand);

			// Uses Channel.K_READABLE alone as its flag.
			retVal.AddSystemChannel(new SystemChannel("Real-Time Sequence Count", "The number of real-time sequences currently running.", string.Empty, Channel.K_READABLE, defaultZero));
			// A long run of "System Reserved" entries with flag 0u and the description
			// "Deprecated" follows; each still gets its own channel node in the section.
			retVal.AddSystemChannel(new SystemChannel("System Reserved 62", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 63", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 64", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 65", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 66", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 67", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 68", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 69", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 70", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 71", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 72", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 73", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 74", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 75", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 76", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 77", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 78", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 79", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 80", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 81", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 82", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 83", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 84", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 85", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 86", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 87", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 88", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 89", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 90", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("System Reserved 91", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("AO1 Error", "Deprecated", string.Empty, 0u, defaultZero));

			// This enumeration carries flag 1u, while the other enumerated channels above use 3u
			// or Channel.K_READABLE | Channel.K_WRITABLE.
			SystemChannel wakeupStatus = new SystemChannel("HP Loop Wakeup Status", "The wakeup status of the Primary Control Loop.\n\n0: Normal\n1: Aborted\n2: Asynchronous wakeup\n3: Timing source error\n4: Timed loop error\n5: Timeout", "Enum", 1u, defaultZero);
			// The label capitalisation here differs slightly from the description text; it is the
			// array values that become the table entries.
			ichUtils.SetValueTable(wakeupStatus, new string[] { "Normal", "Aborted", "Asynchronous Wakeup", "Timing Source Error", "Timed Loop Error", "Timeout" });
			retVal.AddSystemChannel(wakeupStatus);

			retVal.AddSystemChannel(new SystemChannel("HD Free Space", "Deprecated", string.Empty, 0u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("HP-LP Overwrite", "The number of times the Primary Control Loop timed out writing channel data to the Data Processing Loop", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("LP Data Count", "The number of times the Data Processing Loop timed out writing channel data to the Communication Send Loop", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("HP Count", "The number of times the Primary Control Loop reported being late", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("LP Count", "The number of times the Data Processing Loop reported being late", string.Empty, 1u, defaultZero));
			retVal.AddSystemChannel(new SystemChannel("Log Status", "The state of the logging sub-system on the RT execution host", string.Empty, 1u, defaultZero));

			// This method does not attach the section to any parent; placing it into a system
			// definition is up to the caller.
			return retVal;
		}

		/// <summary>
		/// Adds no work of its own beyond Section.Initialize.
		/// </summary>
		internal override void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// Returns all SystemChannels in this section. 
		/// </summary>
		/// <returns>Array of 'NationalInstruments.VeriStand.SystemDefinitionAPI.SystemChannel'</returns>
		public SystemChannel[] GetSystemChannels()
		{
			// Only direct children whose TypeGUID appears in this one-entry array are returned;
			// children of any other type are skipped.
			string[] desc = { "03D3B762-1485-13A6-56F0D6D728909E23" };
			System.Collections.Generic.List <SystemChannel> ret = new System.Collections.Generic.List<SystemChannel>();
			// TraversalMode.NoRecurse limits the scan to the section's immediate children, so
			// channel nodes nested deeper are not collected.
			foreach (var c in myNode.GetNodeChildren(false,NationalInstruments.VeriStand.SystemStorage.TraversalMode.NoRecurse))
			{
				if (desc.Contains(c.TypeGUID))
				{
					// Each match is wrapped in a new SystemChannel and passed through
					// Utilities.BaseNodeFixType; the result is cast back to SystemChannel, which
					// throws InvalidCastException if that call returns a different type.
					ret.Add((SystemChannel)Utilities.BaseNodeFixType (new SystemChannel((NationalInstruments.VeriStand.SystemStorage.ChannelType)c)));
				}
			}
			// A section with no matching children yields an empty array rather than null; each
			// call creates new wrapper objects.
			return ret.ToArray();
		}

		/// <summary>
		/// Add a 'NationalInstruments.VeriStand.SystemDefinitionAPI.SystemChannel' object to this section.
		/// </summary>
		/// <param name="channel">The 'NationalInstruments.VeriStand.SystemDefinitionAPI.SystemChannel' object to add.</param>
		/// <returns>True if the import was successful, false if unsuccessful.</returns>
		internal bool AddSystemChannel(SystemChannel channel)
		{
			// A null channel is rejected with false before any storage call is made.
			if(channel == null)
				return false;

			// AddMultipleChannelType takes its channels by ref as an array, so the single node is
			// placed in a one-element array; the cast throws InvalidCastException if the channel's
			// node is not a ChannelType.
			NationalInstruments.VeriStand.SystemStorage.ChannelType[] aryCn = { (NationalInstruments.VeriStand.SystemStorage.ChannelType)channel.myNode };
			// DuplicateOp.Ignore is passed as the duplicate policy, and the storage call's bool
			// result becomes this method's return value.
			return ((NationalInstruments.VeriStand.SystemStorage.SectionType)myNode).AddMultipleChannelType (ref aryCn, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.Ignore);
		}
		#endregion
	}

	/// <summary>
	/// Top-level wrapper around a storage DocumentType: the document carries the format version and
	/// file path, and its Item holds the RootType node exposed through Root.
	/// </summary>
	public class SystemDefinition
	{
	/// <summary>
	/// The storage document; null only when built through the parameterless internal constructor,
	/// in which case Version, Root and both save methods would dereference null.
	/// </summary>
	SystemStorage.DocumentType myNode = null;

		/// <summary>
		/// Constructor for NationalInstruments.VeriStand.SystemDefinitionAPI.SystemDefinition
		/// </summary>
		/// <param name="Name">the name of the new system definition</param>
		/// <param name="Description">comments about the new system definition</param>
		/// <param name="Creator">the creator of this system definition</param>
		/// <param name="Version">the version of this system definition</param>
		/// <param name="TargetName">The target name this system definition will correspond to. Use empty string to emit a generic system definition file</param>
		/// <param name="TargetType">The target type this system definition will correspond to. Use empty string to emit a generic system definition file</param>		
		/// <param name="filepath">the file location to save this system definition file to</param>
		public SystemDefinition (string Name, string Description, string Creator, string Version, string TargetName, string TargetType, string filepath)
		{
			// The document has to exist before _Root is assigned below, because the _Root setter
			// writes into myNode.Item.
			myNode = new SystemStorage.DocumentType();
			myNode.Content = SystemStorage.DocumentTypeContent.BaseNode;
			// The document's own Version is set to Utilities.CurrentVersion; this is what the
			// Version property later reports, while the Version argument goes to the Root instead.
			myNode.Version = Utilities.CurrentVersion;
			if(Version==null || Version.Equals(string.Empty))
				Version = "1.0.0.0";
			_Root = new Root(Name, Description, Creator, Version, TargetName, TargetType);
			// Reading _Root here goes through the getter, which wraps myNode.Item in a new Root,
			// so the node handed to SetContent is the one the setter just stored.
			myNode.SetContent(_Root.myNode);
			// Only the path is recorded; nothing is written to disk until SaveSystemDefinitionFile
			// runs, and the parameterless save overload reads this path back.
			myNode.DocumentFilePath = filepath;
		}

		/// <summary>
		/// Constructor for NationalInstruments.VeriStand.SystemDefinitionAPI.SystemDefinition
		/// </summary>
		/// <param name="nivssdfFile">the file location to open an existing system definition file</param>
		public SystemDefinition (string nivssdfFile)
		{
			myNode = new SystemStorage.DocumentType();
			string error;
			// The second argument names the System Definition.xsd resource in pack URI form; if
			// loading reports failure, the loader's error text is thrown as an ArgumentException.
			if(!myNode.LoadSystemStorageFile(nivssdfFile, "pack://application:,,,/NationalInstruments.VeriStand.SystemStorage;component/System Definition.xsd", out error))
			{
				throw new System.ArgumentException(error,"nivssdfile");
			}
		}

		/// <summary>
		/// Gets the version of this 'NationalInstruments.VeriStand.SystemDefinitionAPI.SystemDefinition'.
		/// The version value is set either when creating the system definition file or
		/// when loading the file.
		/// Setting this value is not supported.
		/// </summary>
		/// <value>The version of the system definition file.</value>
		public System.Version Version
		{
			get
			{
				// Converts the document's stored version, which for a newly created definition is
				// Utilities.CurrentVersion rather than the Version argument given to the
				// constructor.
				return Utilities.VersionTypeToVersion(this.myNode.Version);
			}
		}

		/// <summary>
		/// Gets the DocumentType node of this API object. This object is read-only and it can be used to pass 
		/// data to the VeriStand.SystemStorage library.
		/// </summary>
		/// <value>The VeriStand.SystemStorage.DocumentType node of this API object.</value>
		public NationalInstruments.VeriStand.SystemStorage.DocumentType DocumentType
		{
			get
			{
				// Returns the held DocumentType itself; the property has no setter, but changes
				// made through the returned node act on this definition's data.
				return this.myNode;
			}
		}


		/// <summary>
		/// Writes this 'NationalInstruments.VeriStand.SystemDefinitionAPI.SystemDefinition' to an .nisysdef file on
		/// disk at the specified path.
		/// </summary>
		/// <param name="filepath">The target directory of this save operation.</param>
		/// <param name="error">Any errors that were encountered during saving.</param>
		/// <returns>True if the save succeeded, false if the save failed.</returns>
		public bool SaveSystemDefinitionFile(string filepath, out string error)
		{
			// Both checks must pass: the calling assembly's key must match this assembly's and a
			// Desktop license must be present. If either fails, error is set and false is returned
			// without calling the storage save.
			if(!Internal.LicenseUtilities.CallingAssemblyKeyMatchesExecutingAssembly() || !Internal.LicenseUtilities.HaveLicense (Internal.LicenseType.Desktop))
			{
				error = "The license is not available or is not valid. NI VeriStand must have a valid license to save.";
				return false;
			}
			// The storage layer's result and error text are passed straight through to the caller.
			return myNode.SaveSystemStorageFile(filepath, out error);
		}

		/// <summary>
		/// Writes this 'NationalInstruments.VeriStand.SystemDefinitionAPI.SystemDefinition' to an .nivssdf file on
		/// disk at the location that was specified when first created.
		/// </summary>
		/// <param name="error">Any errors that were encountered during saving.</param>
		/// <returns>True if the save succeeded, false if the save failed.</returns>
		public bool SaveSystemDefinitionFile(out string error)
		{
			// Uses the path stored in DocumentFilePath and goes through the same license check;
			// for a definition made with the creating constructor this is the filepath argument.
			return SaveSystemDefinitionFile(myNode.DocumentFilePath, out error);
		}

		/// <summary>
		/// Constructor for NationalInstruments.VeriStand.SystemDefinitionAPI.SystemDefinition.
		/// </summary>
		/// <param name="node">Deprecated in NI VeriStand 2014. Use public SystemDefinition(string nivssdfFile) constructor to create a file from disk.</param>
		internal SystemDefinition (NationalInstruments.VeriStand.SystemStorage.DocumentType node)
		{
			// Wraps an existing document without loading or validating anything.
			this.myNode = node;
		}

		/// <summary>
		/// Constructor for NationalInstruments.VeriStand.SystemDefinitionAPI.SystemDefinition.
		/// </summary>
		internal SystemDefinition()
		{
			this.myNode = null;
		}

		/// <summary>
		/// Finalizer to avoid finalization of unreferenced parent object.
		/// </summary>
		~SystemDefinition()
		{
			this.myNode = null;
		}

		/// <summary>
		/// Performs no work in this class.
		/// </summary>
		internal virtual void Initialize()
		{}

		internal virtual Root _Root
		{
			get
			{
				// Each read wraps myNode.Item in a new Root, so two reads give different Root
				// objects over the same node; the cast throws InvalidCastException if Item is not
				// a RootType.
				return new Root ((NationalInstruments.VeriStand.SystemStorage.RootType)this.myNode.Item);
			}
			set
			{
				// Assigning null clears Item; otherwise the Root's underlying node is stored, cast
				// to RootType and then to BaseNodeType.
				this.myNode.Item = (NationalInstruments.VeriStand.SystemStorage.BaseNodeType) (value == null ? null : (NationalInstruments.VeriStand.SystemStorage.RootType)value.myNode);
			}
		}

		/// <summary>
		/// Get the root node of this system definition.
		/// </summary>
		public virtual Root Root
		{
			get
			{
				// Delegates to _Root, so every access creates a new Root wrapper around the
				// document's Item.
				return this._Root;
			}
		}
	}

	/// <summary>
	/// Pair of doubles, a pre-scaled value and its scaled value, both starting at 0.0; the
	/// properties store and return values without any check or conversion.
	/// </summary>
	public class LUTValue
	{
		double preScaled = 0.0;
		double scaled=0.0;
		/// <summary>
		/// Gets the preScaled
		/// </summary>
		public double PreScaled
		{
					get
					{
						return this.preScaled;
					}
					set
					{
						this.preScaled = value;
					}
		}

		/// <summary>
		/// Gets the scaled
		/// </summary>
		public double Scaled
		{
					get
					{
						return this.scaled;
					}
					set
					{
						this.scaled = value;
					}
		}
	}
}
