using System;
using System.ComponentModel;
using System.Linq;

using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Contains DAQ Task log viewer information. Allows users to easily log DAQ Task data channels.
    /// </summary>
    public class DAQLogging : Section
    {
        internal DAQLogging(string name, DAQTask task)
        {
            this.myNode = new SectionType(name, "4975420A-F6A2-47A2-B933-7908221F7514");
            // Goes through the LoggingEnabled setter, so whether channels are touched here depends
            // on what the getter returns for the new node.
            this.LoggingEnabled = false;
            this.ActionOnNew = ActionOnNew.NewGroup;
            this.UseTaskAsGroupName = true;
            // The group name and file name are taken from the task name once, at construction.
            this.GroupName = task.Name;
            this.LoggingMode = LogMode.LogAndRead;
            this.SpanMultipleFiles = false;
            this.SamplesPerFile = 100000;
            this.UseTaskAsFilename = true;
            this.FilenameBase = task.Name;
            this.LogDirectory = @"c:\logs";
            this.TimestampFilename = false;

            // Runs only after all defaults are written. The node-wrapping constructor does not
            // call it.
            this.Initialize();
        }

        internal DAQLogging(BaseNodeType node)
        {
            // Must match the type GUID used when creating the node, otherwise wrapping a stored
            // node fails.
            if (node.TypeGUID == "4975420A-F6A2-47A2-B933-7908221F7514")
            {
                this.myNode = (SectionType)node;
            }
            else
            {
                // Any node of another type is rejected instead of being cast.
                throw new System.ArgumentException(Properties.Resources.ObjectTypeMismatch, "node");
            }
        }
        /// <summary>
        /// Leaves myNode null; every property and method here dereferences it, so it must be
        /// assigned before use.
        /// </summary>
        internal DAQLogging()
            : base()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Gets or sets standalone log file name to be same as the task name
        /// </summary>
        /// <value>
        /// <c>true</c> if the filename will be set the same as the task name; otherwise, <c>false</c>.
        /// </value>
        public bool UseTaskAsFilename
        {
            get
            {
                bool useTaskAsFilename;
                this.myNode.GetBooleanProperty("Use Task As Filename", out useTaskAsFilename);
                return useTaskAsFilename;
            }
            set
            {
                this.myNode.SetBooleanProperty("Use Task As Filename", value);
            }
        }

        /// <summary>
        /// Gets or sets the standalone log filename
        /// </summary>
        /// <value>
        /// The log filename.
        /// </value>
        public string FilenameBase
        {
            get
            {
                string filenameBase;
                this.myNode.GetStringProperty("Filename Base", out filenameBase);
                return filenameBase;
            }
            set
            {
                this.myNode.SetStringProperty("Filename Base", value);
            }
        }

        /// <summary>
        /// Gets or sets the standalone log directory.
        /// </summary>
        /// <value>
        /// The log directory.
        /// </value>
        public string LogDirectory
        {
            get
            {
                string logDirectory;
                this.myNode.GetStringProperty("Log Directory", out logDirectory);
                return logDirectory;
            }
            set
            {
                this.myNode.SetStringProperty("Log Directory", value);
            }
        }

        /// <summary>
        /// Gets or sets whether to append a timestamp to the standalone log filename
        /// </summary>
        /// <value>
        /// <c>true</c> if the filename will have the timestamp appended; otherwise, <c>false</c>.
        /// </value>
        public bool TimestampFilename
        {
            get
            {
                bool timestampFilename;
                this.myNode.GetBooleanProperty("Timestamp Filename", out timestampFilename);
                return timestampFilename;
            }
            set
            {
                this.myNode.SetBooleanProperty("Timestamp Filename", value);
            }
        }

        /// <summary>
        /// Gets or sets the action to take when encountering a new log file.
        /// </summary>
        /// <value>
        /// The action to take when encountering a new log file.
        /// </value>
        public ActionOnNew ActionOnNew
        {
            get
            {
                int actionOnNew;
                this.myNode.GetI32Property("Action On New", out actionOnNew);
                // No range check on read, so a stored integer outside ActionOnNew comes back as an
                // undefined enum value.
                return (ActionOnNew)actionOnNew;
            }
            set
            {
                // Only defined ActionOnNew values are stored; anything else throws before the node
                // changes.
                if (Enum.IsDefined(typeof(ActionOnNew), value))
                {
                    this.myNode.SetI32Property("Action On New", (int)value);
                }
                else
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(ActionOnNew));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the group name will be set to the task name.
        /// </summary>
        /// <value>
        /// <c>true</c> if the group name will be set to the task name; otherwise, <c>false</c>.
        /// </value>
        public bool UseTaskAsGroupName
        {
            get
            {
                bool useTaskAsGroupName;
                this.myNode.GetBooleanProperty("Use Task As Group Name", out useTaskAsGroupName);
                return useTaskAsGroupName;
            }
            set
            {
                this.myNode.SetBooleanProperty("Use Task As Group Name", value);
            }
        }

        /// <summary>
        /// Gets or sets the group name to use for the DAQLogging section.
        /// </summary>
        /// <value>
        /// The group name.
        /// </value>
        public string GroupName
        {
            get
            {
                string groupName;
                this.myNode.GetStringProperty("Group Name", out groupName);
                return groupName;
            }
            set
            {
                this.myNode.SetStringProperty("Group Name", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether logging will be enabled or disabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if logging will be enabled; otherwise, <c>false</c>.
        /// </value>
        public bool LoggingEnabled
        {
            get
            {
                bool loggingEnabled;
                this.myNode.GetBooleanProperty("Logging Enabled", out loggingEnabled);
                return loggingEnabled;
            }
            set
            {
                // Writes happen only when the value differs from what the getter reports, so
                // setting the current value again does not re-sync the command channels.
                if (value != this.LoggingEnabled)
                {
                    this.myNode.SetBooleanProperty("Logging Enabled", value);
                    // LogFileProducer is kept equal to LoggingEnabled on every change made through
                    // this setter.
                    this.LogFileProducer = value;
                    // Must run after the property is written, because CheckLoggingChans reads
                    // LoggingEnabled to decide whether to add or remove the command channels.
                    this.CheckLoggingChans();
                }
            }
        }

        /// <summary>
        /// Gets or sets what mode the DAQLogging section operates in.
        /// </summary>
        /// <value>
        /// The log mode.
        /// </value>
        public LogMode LoggingMode
        {
            get
            {
                int loggingMode;
                this.myNode.GetI32Property("Logging Mode", out loggingMode);
                // As with ActionOnNew, a stored value outside LogMode is returned unchecked.
                return (LogMode)loggingMode;
            }
            set
            {
                // Rejects undefined LogMode values without writing anything.
                if (Enum.IsDefined(typeof(LogMode), value))
                {
                    this.myNode.SetI32Property("Logging Mode", (int)value);
                }
                else
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(LogMode));
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the log should span multiple files.
        /// </summary>
        /// <value>
        /// True if the log will span multiple files, false otherwise.
        /// </value>
        public bool SpanMultipleFiles
        {
            get
            {
                bool spanMultipleFiles;
                this.myNode.GetBooleanProperty("Span Multiple Files", out spanMultipleFiles);
                return spanMultipleFiles;
            }
            set
            {
                this.myNode.SetBooleanProperty("Span Multiple Files", value);
            }
        }

        /// <summary>
        /// Gets or sets the number of samples to log per file.
        /// </summary>
        /// <value>
        /// The number of samples to log per file.
        /// </value>
        public ulong SamplesPerFile
        {
            get
            {
                ulong samplesPerFile;
                this.myNode.GetU64Property("Samples Per File", out samplesPerFile);
                return samplesPerFile;
            }
            set
            {
                this.myNode.SetU64Property("Samples Per File", value);
            }
        }

        /// <summary>
        /// Gets the Logging Enabled channel.
        /// </summary>
        /// <returns>The Logging Enabled channel.</returns>
        public DAQTaskCommand GetLoggingEnabledChannel()
        {
            // Must stay in step with the GUID used in CheckLoggingChans. Only immediate children
            // are searched, the first match wins, and null comes back when logging is disabled and
            // the channel has been removed.
            string[] loggingEnabledChanGuids = new string[] { "502D5299-2C3D-492F-B911-AC0E402A710E" };

            foreach (BaseNodeType child in this.myNode.GetNodeChildren(false, TraversalMode.Immediate))
            {
                if (loggingEnabledChanGuids.Contains(child.TypeGUID))
                {
                    return new DAQTaskCommand(child);
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the Start New File channel.
        /// </summary>
        /// <returns>The Start New File channel.</returns>
        public DAQTaskCommand GetStartNewFileChannel()
        {
            // Must stay in step with the start-new-file GUID in CheckLoggingChans. Returns null
            // when no such child exists.
            string[] startNewFileChanGuids = new string[] { "8AC37631-C79D-4EE8-9A2B-C030163FF173" };

            foreach (BaseNodeType child in this.myNode.GetNodeChildren(false, TraversalMode.Immediate))
            {
                if (startNewFileChanGuids.Contains(child.TypeGUID))
                {
                    return new DAQTaskCommand(child);
                }
            }

            return null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        internal void CheckLoggingChans()
        {
            BaseNode[] chans = null;
            BaseNode[] startNewFileChans = null;

            chans = this.FindChildrenByGUID("502D5299-2C3D-492F-B911-AC0E402A710E");
            startNewFileChans = this.FindChildrenByGUID("8AC37631-C79D-4EE8-9A2B-C030163FF173");

            // Disabled removes every child with either command GUID, duplicates included. Enabled
            // adds one of each only when none exists and leaves any extra copies in place.
            if (!this.LoggingEnabled)
            {
                foreach (BaseNode n in chans)
                {
                    n.myNode.RemoveNode();
                }

                foreach (BaseNode n in startNewFileChans)
                {
                    n.myNode.RemoveNode();
                }
            }
            else
            {
                DAQTaskCommand daqLoggingChan = null;
                if (chans.Length == 0)
                {
                    // The command is created with an initial value of 0, and its GUID must match
                    // the one searched for above and in GetLoggingEnabledChannel.
                    daqLoggingChan = new DAQTaskCommand(Utilities.GetLocalizedNameByGUID("502D5299-2C3D-492F-B911-AC0E402A710E"), 0, "502D5299-2C3D-492F-B911-AC0E402A710E");
                    daqLoggingChan.Description = Properties.Resources.LoggingEnabledDescription;
                    this.AddTaskCommandChannel(daqLoggingChan);
                }

                if (startNewFileChans.Length == 0)
                {
                    // Reuses the same local; the first channel has already been added, so
                    // overwriting the reference loses nothing.
                    daqLoggingChan = new DAQTaskCommand(Utilities.GetLocalizedNameByGUID("8AC37631-C79D-4EE8-9A2B-C030163FF173"), 0, "8AC37631-C79D-4EE8-9A2B-C030163FF173");
                    daqLoggingChan.Description = Properties.Resources.StartNewFileDescription;
                    this.AddTaskCommandChannel(daqLoggingChan);
                }
            }
        }

        internal bool AddTaskCommandChannel(DAQTaskCommand channel)
        {
            bool returnStatus = false;
            // A null channel adds nothing and returns false.
            if (channel != null)
            {
                ChannelType[] addChannel = new ChannelType[] { (ChannelType)channel.myNode };
                // DuplicateOp.Overwrite means a channel that already exists under this section is
                // replaced rather than rejected.
                returnStatus = ((SectionType)this.myNode).AddMultipleChannelType(ref addChannel, DuplicateOp.Overwrite);
            }

            return returnStatus;
        }
    }
}
