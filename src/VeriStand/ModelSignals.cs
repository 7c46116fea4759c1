using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Contains collections of the different types of model signals.
    /// </summary>
    /// <remarks>
    /// Device signals are available under the ModelSignals section when they are used in a cluster in a Model Interface tool model.
    /// </remarks>
    public class ModelSignalGroup : ModelDefaultGroup
    {
        #region Construction

        // Called from native code in the core.
        internal ModelSignalGroup(NationalInstruments.VeriStand.SystemStorage.BaseNodeType node)
        {
            // The cast throws InvalidCastException unless the native core passes a section node
            // here.
            myNode = (NationalInstruments.VeriStand.SystemStorage.SectionType)node;
        }

        // Called from native code in the core.
        // Note: If you modify this constructor, please also take a look at the SystemDefinitionAPIHelper::RebindTypesToManaged2010 method
        // in the native API as well.
        internal ModelSignalGroup(NationalInstruments.VeriStand.SystemStorage.SectionType node)
        {
            myNode = node;
        }

        /* Provided for serialization */

        internal ModelSignalGroup()
        {
            // This leaves the group unbound. Every Get and Add method dereferences myNode, so they
            // throw NullReferenceException until a node is assigned.
            myNode = null;
        }

        /// <summary>
        /// Create a new ModelSignalGroup with a specified name.
        /// </summary>
        /// <param name="Name">The name of the new ModelSignalGroup.</param>
        public ModelSignalGroup(String Name)
        {
            // This type GUID must match the one GetModelSignalGroups filters on. Otherwise a group
            // built here is never returned when its parent lists its groups.
            myNode = new NationalInstruments.VeriStand.SystemStorage.SectionType(Name, "03D3B9D3-1485-13A6-56351D6DFA577AE9");
            // Only this public path runs Initialize; the constructors that bind an existing node
            // skip it.
            Initialize();
        }

        ~ModelSignalGroup()
        {
            myNode = null;
        }

        #endregion Construction

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Gets all the ModelSignalGroup objects in this ModelSignalGroup.
        /// </summary>
        /// <returns>Array of ModelSignalGroup objects that have been added to this ModelSignalGroup.</returns>
        public ModelSignalGroup[] GetModelSignalGroups()
        {
            // deep is false below, so only direct child groups are returned. Groups nested inside
            // them need another call on each child.
            String[] types = { "03D3B9D3-1485-13A6-56351D6DFA577AE9" };
            List<ModelSignalGroup> modelSignalGroups = new List<ModelSignalGroup>();

            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType child in
                myNode.GetNodeChildren(false, NationalInstruments.VeriStand.SystemStorage.TraversalMode.Logical))
            {
                if (types.Contains(child.TypeGUID))
                {
                    // The cast to SectionType assumes every node carrying this type GUID is a
                    // section node. The result of BaseNodeFixType is cast back to ModelSignalGroup
                    // and throws if it returns another type.
                    modelSignalGroups.Add((ModelSignalGroup)Utilities.BaseNodeFixType(new ModelSignalGroup((NationalInstruments.VeriStand.SystemStorage.SectionType)child)));
                }
            }

            return modelSignalGroups.ToArray();
        }

        /// <summary>
        /// Gets the ModelSignal objects in this ModelSignalGroup.
        /// </summary>
        /// <returns>Array of ModelSignal objects that have been added to this ModelSignalGroup.</returns>
        public ModelSignal[] GetSignals()
        {
            return GetSignals(false);
        }

        /// <summary>
        /// Gets the ModelSignal objects in this ModelSignalGroup.
        /// </summary>
        /// <param name="deep">Specifies whether or not to return an array of all ModelSignal objects in this ModelSignalGroup and any of its ModelSignalGroups
        /// or just the ModelSignal objects in this ModelSignalGroup.</param>
        /// <returns>Array of ModelSignal objects that have been added to this ModelSignalGroup and, if deep, all of its ModelSignalGroups.</returns>
        public ModelSignal[] GetSignals(Boolean deep)
        {
            // Signals are matched by their own type GUID, so groups and other node types in the
            // tree are skipped even when deep walks through them.
            String[] types = { "03D3B9B4-1485-13A6-568B54858FA75EDA" };
            List<ModelSignal> signals = new List<ModelSignal>();

            // With deep set, signals inside nested ModelSignalGroups are returned in one flat
            // array. Without it, only signals directly under this group are returned.
            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType child in
                myNode.GetNodeChildren(deep, NationalInstruments.VeriStand.SystemStorage.TraversalMode.Logical))
            {
                if (types.Contains(child.TypeGUID))
                    signals.Add((ModelSignal)Utilities.BaseNodeFixType(new ModelSignal((NationalInstruments.VeriStand.SystemStorage.ChannelType)child)));
            }

            // An empty array, never null, is returned when nothing matches.
            return signals.ToArray();
        }

        /// <summary>
        /// Adds a ModelSignalGroup object to this ModelSignalGroup.
        /// </summary>
        /// <param name="modelSignalGroup">ModelSignalGroup object to add to this ModelSignalGroup.</param>
        /// <returns>True if adding the ModelSignalGroup is successful; false, otherwise.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public Boolean AddModelSignalGroup(ModelSignalGroup modelSignalGroup)
        {
            Error error;
            AddModelSignalGroup(modelSignalGroup, out error);
            // The overload assigns error on every path, so IsError is always defined here. Any
            // other exception from the overload still propagates.
            return !error.IsError;
        }

        /// <summary>
        /// Adds a ModelSignalGroup object to this ModelSignalGroup.
        /// </summary>
        /// <param name="modelSignalGroup">ModelSignalGroup object to add to this ModelSignalGroup.</param>
        /// <param name="error">Contains error information.</param>
        /// <returns>True if adding the ModelSignalGroup is successful; false, otherwise.</returns>
        public Boolean AddModelSignalGroup(ModelSignalGroup modelSignalGroup, out Error error)
        {
            // A null argument is reported through error as ArgError instead of throwing.
            if (modelSignalGroup == null)
            {
                error = new Error(Error.ArgError, "Input ModelSignalGroup cannot be null.");
                return false;
            }

            // The storage call takes a batch, so the single node is wrapped in a one-element
            // array. It is passed by ref, but the array is not read after the call.
            NationalInstruments.VeriStand.SystemStorage.SectionType[] signalGroups = { (SystemStorage.SectionType)modelSignalGroup.myNode };

            try
            {
                // error is set before the call so the out parameter is assigned when the call
                // returns normally. The catch below overwrites it if the call throws.
                error = Error.NoError;
                // DuplicateOp.Fail asks the storage to fail on a duplicate rather than accept it.
                return ((NationalInstruments.VeriStand.SystemStorage.SectionType)myNode).AddMultipleSectionType(ref signalGroups, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.Fail);
            }
            catch (VeriStandException ex)
            {
                // Only VeriStandException is turned into an Error; any other exception type
                // reaches the caller.
                error = new Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds a ModelSignal object to this ModelSignalGroup.
        /// </summary>
        /// <param name="modelSignal">ModelSignal object to add to this ModelSignalGroup.</param>
        /// <returns>True if adding the ModelSignal is successful; false, otherwise.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public Boolean AddModelSignal(ModelSignal modelSignal)
        {
            Error error;
            AddModelSignal(modelSignal, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a ModelSignal object to this ModelSignalGroup.
        /// </summary>
        /// <param name="modelSignal">ModelSignal object to add to this ModelSignalGroup.</param>
        /// <param name="error">Contains error information.</param>
        /// <returns>True if adding the ModelSignal is successful; false, otherwise.</returns>
        public Boolean AddModelSignal(ModelSignal modelSignal, out Error error)
        {
            if (modelSignal == null)
            {
                error = new Error(Error.ArgError, "Input ModelSignal cannot be null.");
                return false;
            }

            // The signal's node is cast to ChannelType, so the signal must wrap a channel node.
            // The group variant uses SectionType instead.
            NationalInstruments.VeriStand.SystemStorage.ChannelType[] signals = { (SystemStorage.ChannelType)modelSignal.myNode };

            try
            {
                error = Error.NoError;
                // This uses the same duplicate rule and error handling as AddModelSignalGroup, but
                // through the channel variant of the batch add.
                return ((NationalInstruments.VeriStand.SystemStorage.SectionType)myNode).AddMultipleChannelType(ref signals, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.Fail);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }
    }

    /// <summary>
    /// Contains collections of the different types of model signals.
    /// </summary>
    public class ModelSignals : Section
    {
        #region Construction

        // Called from native code in the core.
        internal ModelSignals(NationalInstruments.VeriStand.SystemStorage.BaseNodeType node)
        {
            // The cast throws InvalidCastException unless the core passes a section node.
            myNode = (NationalInstruments.VeriStand.SystemStorage.SectionType)node;
        }

        // Called from native code in the core.
        // Note: If you modify this constructor, please also take a look at the SystemDefinitionAPIHelper::RebindTypesToManaged2010 method
        // in the native API as well.
        internal ModelSignals(NationalInstruments.VeriStand.SystemStorage.SectionType node)
        {
            myNode = node;
        }

        /* Provided for serialization */

        internal ModelSignals()
        {
            // This leaves the section unbound; the Get and Add methods throw
            // NullReferenceException until myNode is set.
            myNode = null;
        }

        internal ModelSignals(String Name)
        {
            // This constructor is internal, so a ModelSignals section is created only from inside
            // this assembly, with its own section type GUID.
            myNode = new NationalInstruments.VeriStand.SystemStorage.SectionType(Name, "03D3BA31-1485-13A6-567CA69E9D2E71D5");
            Initialize();
        }

        ~ModelSignals()
        {
            myNode = null;
        }

        #endregion Construction

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Gets the ModelSignal objects in this ModelSignals.
        /// </summary>
        /// <returns>Array of ModelSignal objects that have been added to this ModelSignals.</returns>
        public ModelSignal[] GetSignals()
        {
            return GetSignals(false);
        }

        /// <summary>
        /// Gets the ModelSignal objects in this ModelSignals.
        /// </summary>
        /// <param name="deep">Specifies whether or not to return an array of all ModelSignal objects in this ModelSignals and any of its ModelSignalGroups
        /// or just the ModelSignal objects in this ModelSignals.</param>
        /// <returns>Array of ModelSignal objects that have been added to this ModelSignals and, if deep, all of its ModelSignalGroups.</returns>
        public ModelSignal[] GetSignals(Boolean deep)
        {
            // With deep set, this also collects signals held inside ModelSignalGroups under this
            // section.
            String[] types = { "03D3B9B4-1485-13A6-568B54858FA75EDA" };
            List<ModelSignal> signals = new List<ModelSignal>();

            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType child in
                myNode.GetNodeChildren(deep, NationalInstruments.VeriStand.SystemStorage.TraversalMode.Logical))
            {
                if (types.Contains(child.TypeGUID))
                    signals.Add((ModelSignal)Utilities.BaseNodeFixType(new ModelSignal((NationalInstruments.VeriStand.SystemStorage.ChannelType)child)));
            }

            return signals.ToArray();
        }

        /// <summary>
        /// Gets all the ModelSignalGroup objects in this ModelSignals.
        /// </summary>
        /// <returns>Array of ModelSignalGroup objects that have been added to this ModelSignals.</returns>
        public ModelSignalGroup[] GetModelSignalGroups()
        {
            // This matches the GUID ModelSignalGroup(String) creates with, so groups built through
            // that constructor are found here.
            String[] types = { "03D3B9D3-1485-13A6-56351D6DFA577AE9" };
            List<ModelSignalGroup> modelSignalGroups = new List<ModelSignalGroup>();

            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType child in
                myNode.GetNodeChildren(false, NationalInstruments.VeriStand.SystemStorage.TraversalMode.Logical))
            {
                if (types.Contains(child.TypeGUID))
                {
                    modelSignalGroups.Add((ModelSignalGroup)Utilities.BaseNodeFixType(new ModelSignalGroup((NationalInstruments.VeriStand.SystemStorage.SectionType)child)));
                }
            }

            return modelSignalGroups.ToArray();
        }

        /// <summary>
        /// Adds a ModelSignal object to this ModelSignals.
        /// </summary>
        /// <param name="signal">ModelSignal object to add to this ModelSignals.</param>
        /// <returns>True if adding the ModelSignal is successful; false, otherwise.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public Boolean AddSignal(ModelSignal signal)
        {
            Error error;
            AddSignal(signal, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a ModelSignal object to this ModelSignals.
        /// </summary>
        /// <param name="signal">ModelSignal object to add to this ModelSignals.</param>
        /// <param name="error">Contains error information.</param>
        /// <returns>True if adding the ModelSignal is successful; false, otherwise.</returns>
        public Boolean AddSignal(ModelSignal signal, out Error error)
        {
            if (signal == null)
            {
                error = new Error(Error.ArgError, "Input ModelSignal cannot be null.");
                return false;
            }

            // The node is cast to ChannelType, so the signal must wrap a channel node.
            NationalInstruments.VeriStand.SystemStorage.ChannelType[] signals = { (SystemStorage.ChannelType)signal.myNode };

            try
            {
                error = Error.NoError;
                // A duplicate is requested to fail. A VeriStandException becomes the returned
                // Error, while other exceptions propagate.
                return ((NationalInstruments.VeriStand.SystemStorage.SectionType)myNode).AddMultipleChannelType(ref signals, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.Fail);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds a ModelSignalGroup object to this ModelSignals.
        /// </summary>
        /// <param name="modelSignalGroup">ModelSignalGroup object to add to this ModelSignals.</param>
        /// <returns>True if adding the ModelSignalGroup is successful; false, otherwise.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public Boolean AddModelSignalGroup(ModelSignalGroup modelSignalGroup)
        {
            Error error;
            AddModelSignalGroup(modelSignalGroup, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a ModelSignalGroup object to this ModelSignals.
        /// </summary>
        /// <param name="modelSignalGroup">ModelSignalGroup object to add to this ModelSignals.</param>
        /// <param name="error">Contains error information.</param>
        /// <returns>True if adding the ModelSignalGroup is successful; false, otherwise.</returns>
        public Boolean AddModelSignalGroup(ModelSignalGroup modelSignalGroup, out Error error)
        {
            if (modelSignalGroup == null)
            {
                error = new Error(Error.ArgError, "Input ModelSignalGroup cannot be null.");
                return false;
            }

            NationalInstruments.VeriStand.SystemStorage.SectionType[] signalGroups = { (SystemStorage.SectionType)modelSignalGroup.myNode };

            try
            {
                error = Error.NoError;
                return ((NationalInstruments.VeriStand.SystemStorage.SectionType)myNode).AddMultipleSectionType(ref signalGroups, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.Fail);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }
    }
}
