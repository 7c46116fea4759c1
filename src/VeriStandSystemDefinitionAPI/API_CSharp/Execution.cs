using NationalInstruments.VeriStand.SystemStorage;
using System;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// The execution settings which the system engine will execute.
    /// </summary>
    public class Execution : Section
    {

        /// <summary>
        /// Leaves myNode null, so GetModelCommand and the other getters would throw
        /// NullReferenceException until a node is assigned.
        /// </summary>
        internal Execution() : base()
        {
            myNode = null;
        }

        /// <summary>
        /// Wraps an existing node. The cast throws InvalidCastException if the node is not a
        /// SectionType.
        /// </summary>
        internal Execution(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal Execution(SectionType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Builds a new execution section and adds its four standard channels. Each channel's name
        /// is a localized string looked up from its type GUID, and InitialState goes only to the
        /// ModelCommand channel.
        /// </summary>
        internal Execution(string Name, ushort InitialState)
        {
            myNode = new SectionType(Name, "03D3BA9F-1485-13A6-56E3D5196780015F");
            // Initialize runs after myNode is created and before any channel is added, so the adds
            // work on the new section.
            Initialize();
            // Each add uses DuplicateOp.Error, so a channel name already present in the section is
            // treated as an error rather than merged.
            AddModelCommand(new ModelCommand(Utilities.GetLocalizedNameByGUID("03D3BABE-1485-13A6-56C34B877844B2C1"), InitialState));
            AddModelTime(new ModelTime(Utilities.GetLocalizedNameByGUID("03D3BAAE-1485-13A6-5606A77AB57A7FC9")));
            AddModelStatus(new ModelStatus(Utilities.GetLocalizedNameByGUID("03D3BB6A-1485-13A6-5643A7AFDA3A2658")));
            AddTimeStepDuration(new TimeStepDuration(Utilities.GetLocalizedNameByGUID("8e7cc8ad-0a9f-4b63-b5f0-59c025358253")));
        }

        ~Execution()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Gets the model command channel.
        /// </summary>
        /// <returns>Returns the current ModelCommand.</returns>
        /// <remarks>Use the ModelCommand on the system to control operation of the model. For example, to start 
        /// and stop execution of the model. For more information about the ModelCommand channel,
        /// refer to the VeriStand Help.</remarks>
        public ModelCommand GetModelCommand()
        {
            // Matching is by type GUID, not by name, because the channel names come from localized
            // strings. This GUID must stay equal to the one the constructor uses for ModelCommand.
            string[] ModelCommandTypes = new string[] { "03D3BABE-1485-13A6-56C34B877844B2C1" };
            // Children are visited in execution order. The first match is returned, and null is
            // returned when none matches.
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, TraversalMode.ExecutionOrder))
            {
                if (ModelCommandTypes.Contains<string>(child.TypeGUID))
                {
                    // The wrapper goes through Utilities.BaseNodeFixType before the cast, and the
                    // cast throws if the result is not a ModelCommand.
                    return (ModelCommand)Utilities.BaseNodeFixType(new ModelCommand((ChannelType)child));
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the model status channel.
        /// </summary>
        /// <returns>Returns the current ModelStatus.</returns>
        /// <remarks>For more information about the ModelStatus channel,
        /// refer to the VeriStand Help.</remarks>
        public ModelStatus GetModelStatus()
        {
            // Same lookup as GetModelCommand, keyed on the ModelStatus type GUID used in the
            // constructor.
            string[] ModelStatusTypes = new string[] { "03D3BB6A-1485-13A6-5643A7AFDA3A2658" };
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, TraversalMode.ExecutionOrder))
            {
                if (ModelStatusTypes.Contains<string>(child.TypeGUID))
                {
                    return (ModelStatus)Utilities.BaseNodeFixType(new ModelStatus((ChannelType)child));
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the model time channel.
        /// </summary>
        /// <returns>Returns the current ModelTime.</returns>
        /// <remarks>For more information about the ModelTime channel,
        /// refer to the VeriStand Help.</remarks>
        public ModelTime GetModelTime()
        {
            // Same lookup as GetModelCommand, keyed on the ModelTime type GUID used in the
            // constructor.
            string[] ModelTimeTypes = new string[] { "03D3BAAE-1485-13A6-5606A77AB57A7FC9" };
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, TraversalMode.ExecutionOrder))
            {
                if (ModelTimeTypes.Contains<string>(child.TypeGUID))
                {
                    return (ModelTime)Utilities.BaseNodeFixType(new ModelTime((ChannelType)child));
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the ModelCommand to the execution settings. 
        /// </summary>
        /// <param name="modelCommand">The ModelCommand channel to be added to the execution. 
        /// An existing channel cannot be added to the target models.</param>
        /// <returns>True on success or false on failure.</returns>
        internal bool AddModelCommand(ModelCommand modelCommand)
        {
            // A null channel returns false before the section is touched.
            if (modelCommand == null)
                return false;
            // AddMultipleChannelType takes a batch by ref, so the single channel node is passed as
            // a one-element array.
            var Chans = new ChannelType[] { (ChannelType)modelCommand.myNode };
            return ((SectionType)myNode).AddMultipleChannelType(ref Chans, DuplicateOp.Error);
        }

        /// <summary>
        /// Adds the ModelStatus channel to the execution settings. 
        /// </summary>
        /// <param name="modelStatus">The ModelStatus channel to be added to the execution. 
        /// An existing channel cannot be added to the target models.</param>
        /// <returns>True on success or false on failure.</returns>
        internal bool AddModelStatus(ModelStatus modelStatus)
        {
            if (modelStatus == null)
                return false;
            var Chans = new ChannelType[] { (ChannelType)modelStatus.myNode };
            return ((SectionType)myNode).AddMultipleChannelType(ref Chans, DuplicateOp.Error);
        }

        /// <summary>
        /// Adds the ModelTime channel to the execution settings. 
        /// </summary>
        /// <param name="modelTime">The ModelTime channel to be added to the execution. 
        /// An existing channel cannot be added to the target models.</param>
        /// <returns>True on success or false on failure.</returns>
        internal bool AddModelTime(ModelTime modelTime)
        {
            if (modelTime == null)
                return false;
            var Chans = new ChannelType[] { (ChannelType)modelTime.myNode };
            return ((SectionType)myNode).AddMultipleChannelType(ref Chans, DuplicateOp.Error);
        }

        /// <summary>
        /// Adds the TimeStepDuration channel to the execution settings.  
        /// </summary>
        /// <param name="timeStepDuration">The TimeStepDuration channel to be added. 
        /// An existing channel cannot be added to the target models.</param>
        /// <returns>True on success or false on failure.</returns>
        internal bool AddTimeStepDuration(TimeStepDuration timeStepDuration)
        {
            if (timeStepDuration == null)
                return false;
            var Chans = new ChannelType[] { (ChannelType)timeStepDuration.myNode };
            return ((SectionType)myNode).AddMultipleChannelType(ref Chans, DuplicateOp.Error);
        }
    }
}
