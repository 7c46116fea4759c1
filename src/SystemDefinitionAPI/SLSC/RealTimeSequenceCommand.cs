using System;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Class representing a Real-Time Sequence Command for adding to the system definition.
    /// </summary>
    public class RealTimeSequenceCommand: Command
    {
        /// <summary>
        /// These strings are the property keys stored on the node. Renaming one means previously
        /// saved system definitions no longer read back through these properties.
        /// </summary>
        private const string CommandPropertyName = "Global Sequence Command";
        private const string WaitPropertyName = "Wait for Sequences";
        private const string WaitTimeoutPropertyName = "Wait Timeout (s)";
        private const string AbortOnTimeoutPropertyName = "Abort on Timeout";
        private const string GroupNumberPropertyName = "Group Number";
        private const string DefaultName = "Real-Time Sequence Command";
        
        /// <summary>
        /// Creates a new Real-Time Sequence Command with a name, a global sequence command, a wait flag, a wait timeout, and an abort on timeout flag.
        /// </summary>
        /// <param name="name">The name for the command step.</param>
        /// <param name="sequenceCommand">The real-time sequence command to be executed.</param>
        /// <param name="waitForSequencesToComplete">Wait for target real-time sequences to finish before command step completion.</param>
        /// <param name="waitTimeout">Maximum time (in seconds) to wait for sequences to finish.</param>
        /// <param name="abortSequencesOnTimeout">Abort command sequences once wait timeout is reached.</param>
        public RealTimeSequenceCommand(string name, GlobalSequenceCommand sequenceCommand, bool waitForSequencesToComplete, double waitTimeout, bool abortSequencesOnTimeout)
        {
            // This type GUID marks the section as a Real-Time Sequence Command step. The
            // node-based constructor rejects any node carrying a different TypeGUID, so the two
            // literals must stay identical.
            myNode = new SectionType(name, "2f0ec22d-5895-4a84-b694-3997f603f4e9");
            SequenceCommand = sequenceCommand;
            WaitForSequencesToComplete = waitForSequencesToComplete;
            WaitTimeout = waitTimeout;
            AbortSequencesOnTimeout = abortSequencesOnTimeout;
            // -1 is written explicitly so that the stored value equals the getter's fallback,
            // which means the command affects all sequences.
            GroupNumber = -1;
        }

        /// <summary>
        /// Creates a new Real-Time Sequence Command with a name, a global sequence command, a wait flag, a wait timeout, and an abort on timeout flag.
        /// </summary>
        /// <param name="name">The name for the command step.</param>
        /// <param name="sequenceCommand">The real-time sequence command to be executed.</param>
        /// <param name="waitForSequencesToComplete">Wait for target real-time sequences to finish before command step completion.</param>
        /// <param name="waitTimeout">Maximum time (in seconds) to wait for sequences to finish.</param>
        /// <param name="abortSequencesOnTimeout">Abort command sequences once wait timeout is reached.</param>
        /// <param name="groupNumber">Group ID of the real-time sequences controlled by this command.</param>
        public RealTimeSequenceCommand(string name, GlobalSequenceCommand sequenceCommand, bool waitForSequencesToComplete, double waitTimeout, bool abortSequencesOnTimeout, int groupNumber)
        {
            // This is the same type GUID as in the other constructors and the node check.
            myNode = new SectionType(name, "2f0ec22d-5895-4a84-b694-3997f603f4e9");
            SequenceCommand = sequenceCommand;
            WaitForSequencesToComplete = waitForSequencesToComplete;
            WaitTimeout = waitTimeout;
            AbortSequencesOnTimeout = abortSequencesOnTimeout;
            GroupNumber = groupNumber;
        }
        
        /// <summary>
        /// Creates a new Real-Time Sequence Command with default name of "Real-Time Sequence Command",
        /// default command of stopping all real-time sequences, wait disabled, wait timeout of zero seconds, and
        /// an abort on timeout of disabled.
        /// </summary>
        public RealTimeSequenceCommand()
            : this(DefaultName, GlobalSequenceCommand.StopAll, false, 0, false)
        {
        }

        /// <summary>
        /// Initializes a <see cref="RealTimeSequenceCommand"/> with a SectionType of a RealTimeSequenceCommand.
        /// </summary>
        /// <param name="node">The node to initialize a <see cref="RealTimeSequenceCommand"/> with.</param>
        internal RealTimeSequenceCommand(SectionType node)
            : base(node)
        {
            // This check runs after the base constructor has already wrapped the node. It rejects
            // sections that belong to other step types.
            if (node.TypeGUID != "2f0ec22d-5895-4a84-b694-3997f603f4e9")
                throw new ArgumentException("node does not represent a Real-Time Sequence Command step.");
        }

        /// <summary>
        /// Initializes a <see cref="RealTimeSequenceCommand"/> with the specified <see cref="BaseNodeType"/>.
        /// </summary>
        /// <param name="node">The node to initialize a <see cref="RealTimeSequenceCommand"/> with.</param>
        internal RealTimeSequenceCommand(BaseNodeType node)
            : this(node as SectionType)
        {
        }

        /// <summary>
        /// Specifies which sequence command to execute.
        /// </summary>
        public GlobalSequenceCommand SequenceCommand
        {
            get
            {
                uint cmd;
                bool success = myNode.GetU32Property(CommandPropertyName, out cmd);
                // A missing property reads as StopAll, the same default the parameterless
                // constructor uses. The cast does not validate, so any stored uint becomes a
                // GlobalSequenceCommand even if no member has that value.
                return success ? (GlobalSequenceCommand)cmd : GlobalSequenceCommand.StopAll;
            }
            set
            {
                // The enum is stored as its numeric value, so the members' numbers must stay
                // stable for saved definitions to keep their meaning.
                myNode.SetU32Property(CommandPropertyName, (uint)value);
            }
        }

        /// <summary>
        /// Wait for target real-time sequences to finish before command step completion.
        /// </summary>
        public bool WaitForSequencesToComplete
        {
            get
            {
                bool wait;
                bool success = myNode.GetBooleanProperty(WaitPropertyName, out wait);
                // A missing or unreadable property reads as false, which matches the default of no
                // waiting.
                return success && wait;
            }
            set
            {
                myNode.SetBooleanProperty(WaitPropertyName, value);
            }
        }

        /// <summary>
        /// Abort command sequences once wait timeout is reached.
        /// </summary>
        public bool AbortSequencesOnTimeout
        {
            get
            {
                bool abort;
                bool success = myNode.GetBooleanProperty(AbortOnTimeoutPropertyName, out abort);
                // A missing property reads as false.
                return success && abort;
            }
            set
            {
                myNode.SetBooleanProperty(AbortOnTimeoutPropertyName, value);
            }
        }

        /// <summary>
        /// Maximum time (in seconds) to wait for sequences to finish.
        /// </summary>
        public double WaitTimeout
        {
            get
            {
                double timeout;
                bool success = myNode.GetDoubleProperty(WaitTimeoutPropertyName, out timeout);
                // A missing property reads as 0 seconds. The setter does no range check, so a
                // negative value is stored exactly as given.
                return success ? timeout : 0.0;
            }
            set
            {
                myNode.SetDoubleProperty(WaitTimeoutPropertyName, value);
            }
        }

        /// <summary>
        /// The group ID of the real-time sequences.
        /// Group ID of -1 indicates the default behavior of it affecting all real-time sequences in the configuration.
        /// </summary>
        public int GroupNumber
        {
            get
            {
                int groupId;
                bool success = myNode.GetI32Property(GroupNumberPropertyName, out groupId);
                // A missing property reads as -1, which is the same as affecting every sequence.
                return success ? groupId : -1;
            }
            set
            {
                myNode.SetI32Property(GroupNumberPropertyName, value);
            }
        }
    }
}
