using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Contains collections of the different types of model parameters.
    /// </summary>
    /// <remarks>
    /// Device parameters are available under the ModelParameters section when they are used in a cluster in a Model Interface tool model.
    /// </remarks>
    public class ModelParameters : Section
    {
        #region Construction

        // Called from native code in the core.
        internal ModelParameters(NationalInstruments.VeriStand.SystemStorage.BaseNodeType node)
        {
            // This cast throws InvalidCastException if the node is not a SectionType.
            myNode = (NationalInstruments.VeriStand.SystemStorage.SectionType)node;
        }

        // Called from native code in the core.
        // Note: If you modify this constructor, please also take a look at the SystemDefinitionAPIHelper::RebindTypesToManaged2010 method
        // in the native API as well.
        internal ModelParameters(NationalInstruments.VeriStand.SystemStorage.SectionType node)
        {
            myNode = node;
        }

        /* Provided for serialization */

        internal ModelParameters()
        {
            // Serialization fills in the node later, so myNode stays null until then. Any member
            // that touches myNode before that throws.
            myNode = null;
        }

        internal ModelParameters(String Name)
        {
            // This creates a new section node tagged with the ModelParameters type GUID, then runs
            // Initialize on it.
            myNode = new NationalInstruments.VeriStand.SystemStorage.SectionType(Name, "03D3BB0C-1485-13A6-56E10CEFF755E7D3");
            Initialize();
        }

        ~ModelParameters()
        {
            // The finalizer only drops the reference to the node and frees nothing itself.
            myNode = null;
        }

        #endregion Construction

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Gets the ModelParameter objects in this ModelParameters.
        /// </summary>
        /// <returns>Array of ModelParameter objects that have been added to this ModelParameters.</returns>
        public ModelParameter[] GetParameters()
        {
            return GetParameters(false);
        }

        /// <summary>
        /// Gets the ModelParameter objects in this ModelParameters.
        /// </summary>
        /// <param name="deep">Specifies whether or not to return an array of all ModelParameter objects in this ModelParameters and any of its ModelParameterGroups
        /// or just the ModelParameter objects in this ModelParameters.</param>
        /// <returns>Array of ModelParameter objects that have been added to this ModelParameters and, if deep, all of the ModelParameterGroups in this ModelParameters.</returns>
        public ModelParameter[] GetParameters(Boolean deep)
        {
            // Children are matched by type GUID, and nodes of any other type are skipped. With
            // deep set, GetNodeChildren also walks into the ModelParameterGroups, so their
            // parameters are included in the result.
            String[] types = { "03D3B9A5-1485-13A6-56C6D6209A7E7998" };
            List<ModelParameter> parameters = new List<ModelParameter>();

            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType child in
                myNode.GetNodeChildren(deep, NationalInstruments.VeriStand.SystemStorage.TraversalMode.Logical))
            {
                if (types.Contains(child.TypeGUID))
                {
                    // A new wrapper is built for every matching child on each call. Two calls
                    // therefore return different ModelParameter objects over the same nodes.
                    parameters.Add((ModelParameter)Utilities.BaseNodeFixType(new ModelParameter((NationalInstruments.VeriStand.SystemStorage.ChannelType)child)));
                }
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Gets all the ModelParameterGroup objects in this ModelParameters.
        /// </summary>
        /// <returns>Array of ModelParameterGroup objects that have been added to this ModelParameters.</returns>
        public ModelParameterGroup[] GetModelParameterGroups()
        {
            // This lookup is always shallow, so only groups that are direct children of this
            // section are returned.
            String[] types = { "03D3B9D3-1485-13A6-56351D6DFA577AE9" };
            List<ModelParameterGroup> modelParameterGroups = new List<ModelParameterGroup>();

            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType child in
                myNode.GetNodeChildren(false, NationalInstruments.VeriStand.SystemStorage.TraversalMode.Logical))
            {
                if (types.Contains(child.TypeGUID))
                {
                    modelParameterGroups.Add((ModelParameterGroup)Utilities.BaseNodeFixType(new ModelParameterGroup((NationalInstruments.VeriStand.SystemStorage.SectionType)child)));
                }
            }

            return modelParameterGroups.ToArray();
        }

        /// <summary>
        /// Adds a ModelParameter object to this ModelParameters.
        /// </summary>
        /// <param name="parameter">ModelParameter object to add to this ModelParameters.</param>
        /// <returns>True if adding the ModelParameter is successful; false, otherwise.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public Boolean AddParameter(ModelParameter parameter)
        {
            Error error;
            AddParameter(parameter, out error);
            // Only the error flag decides the result here. The Boolean returned by the
            // error-reporting overload is not used.
            return !error.IsError;
        }

        /// <summary>
        /// Adds a ModelParameter object to this ModelParameters.
        /// </summary>
        /// <param name="parameter">ModelParameter object to add to this ModelParameters.</param>
        /// <param name="error">Contains error information.</param>
        /// <returns>True if adding the ModelParameter is successful; false, otherwise.</returns>
        public Boolean AddParameter(ModelParameter parameter, out Error error) 
        {
            if (parameter == null)
            {
                error = new Error(Error.ArgError, "Input ModelParameter cannot be null.");
                return false;
            }

            // The core only offers a multiple-add call, so the single parameter is wrapped in a
            // one-element array. The cast sits outside the try, so only a VeriStandException from
            // the add below is turned into an Error.
            NationalInstruments.VeriStand.SystemStorage.ChannelType[] channels = {(SystemStorage.ChannelType)parameter.myNode};

            try
            {
                // The out parameter is set before the call so it is assigned on every path. If the
                // call returns false without throwing, error still reads NoError and only the
                // return value shows the failure.
                error = Error.NoError;
                // DuplicateOp.Fail is passed, so a duplicate is treated as a failure rather than
                // merged into the section.
                return ((NationalInstruments.VeriStand.SystemStorage.SectionType)myNode).AddMultipleChannelType(ref channels, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.Fail);
            }
            catch (VeriStandException ex)
            { 
                error = new Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds an array of ModelParameter objects to this ModelParameters.
        /// </summary>
        /// <param name="modelParameters">ModelParameter objects to add to this ModelParameters.</param>
        /// <returns>True if adding any of the ModelParameter objects is successful; false, otherwise.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public Boolean AddParameters(ModelParameter[] modelParameters)
        {
            Error error;
            AddParameters(modelParameters, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds an array of ModelParameter objects to this ModelParameters.
        /// </summary>
        /// <param name="modelParameters">ModelParameter objects to add to this ModelParameters.</param>
        /// <param name="error">Contains error information.</param>
        /// <returns>True if adding any of the ModelParameter objects is successful; false, otherwise.</returns>
        public Boolean AddParameters(ModelParameter[] modelParameters, out Error error)
        {
            if (modelParameters == null)
            {
                error = new Error(Error.ArgError, "Input ModelParameter cannot be null.");
                return false;
            }

            // The underlying nodes are copied in input order into the array the core expects. An
            // empty input array is passed through to the core unchanged.
            NationalInstruments.VeriStand.SystemStorage.ChannelType[] parameters = new NationalInstruments.VeriStand.SystemStorage.ChannelType[modelParameters.Length];
            for (int counter = 0; counter < modelParameters.Length; counter++)
            {
                parameters[counter] = (SystemStorage.ChannelType)modelParameters[counter].myNode;
            }

            try
            {
                error = Error.NoError;
                // The array is passed by ref, so the core may change its entries. The caller's
                // ModelParameter array is not touched.
                return ((NationalInstruments.VeriStand.SystemStorage.SectionType)myNode).AddMultipleChannelType(ref parameters, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.Fail);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds a ModelParameterGroup object to this ModelParameters.
        /// </summary>
        /// <param name="modelParameterGroup">ModelParameterGroup object to add to this ModelParameters.</param>
        /// <returns>True if adding the ModelParameterGroup is successful; false, otherwise.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public Boolean AddModelParameterGroup(ModelParameterGroup modelParameterGroup)
        {
            Error error;
            AddModelParameterGroup(modelParameterGroup, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a ModelParameterGroup object to this ModelParameters.
        /// </summary>
        /// <param name="modelParameterGroup">ModelParameterGroup object to add to this ModelParameters.</param>
        /// <param name="error">Contains error information.</param>
        /// <returns>True if adding the ModelParameterGroup is successful; false, otherwise.</returns>
        public Boolean AddModelParameterGroup(ModelParameterGroup modelParameterGroup, out Error error)
        {
            if (modelParameterGroup == null)
            {
                error = new Error(Error.ArgError, "Input ModelParameterGroup cannot be null.");
                return false;
            }

            // Groups are sections rather than channels, so they are added with
            // AddMultipleSectionType.
            NationalInstruments.VeriStand.SystemStorage.SectionType[] modelParameterGroups = {(SystemStorage.SectionType)modelParameterGroup.myNode};

            try
            {
                error = Error.NoError;
                return ((NationalInstruments.VeriStand.SystemStorage.SectionType)myNode).AddMultipleSectionType(ref modelParameterGroups, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.Fail);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }
    }
}
