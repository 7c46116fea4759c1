using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Contains collections of the different types of models.
    /// </summary>
    public class Models : Section
    {
        #region Construction

        // Called from native code in the core.
        internal Models(NationalInstruments.VeriStand.SystemStorage.BaseNodeType node)
        {
            // The cast throws InvalidCastException unless the core passes a section node.
            myNode = (NationalInstruments.VeriStand.SystemStorage.SectionType)node;
        }

        // Called from native code in the core.
        // Note: If you modify this constructor, please also take a look at the SystemDefinitionAPIHelper::RebindTypesToManaged2010 method
        // in the native API as well.
        internal Models(NationalInstruments.VeriStand.SystemStorage.SectionType node)
        {
            myNode = node;
        }

        /* Provided for serialization */

        internal Models()
        {
            myNode = null;
        }

        internal Models(String Name)
        {
            // This section type GUID differs from the one GetModels filters on. A Models section
            // is therefore never listed as a Model.
            myNode = new NationalInstruments.VeriStand.SystemStorage.SectionType(Name, "03D3B976-1485-13A6-5604255F981010CE");
            Initialize();
        }

        ~Models()
        {
            myNode = null;
        }

        #endregion Construction

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Gets all the Model objects in this Models.
        /// </summary>
        /// <returns>Array of Model objects that have been added to this Models.</returns>
        public Model[] GetModels()
        {
            // Only direct children are scanned. Model nodes are wrapped as SectionType, so a node
            // with this GUID must be a section node.
            String[] types = { "03D3B9C4-1485-13A6-561FC9BB21813875" };
            List<Model> containers = new List<Model>();

            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType child in
                myNode.GetNodeChildren(false, NationalInstruments.VeriStand.SystemStorage.TraversalMode.Logical))
            {
                if (types.Contains(child.TypeGUID))
                    containers.Add((Model)Utilities.BaseNodeFixType(new Model((NationalInstruments.VeriStand.SystemStorage.SectionType)child)));
            }

            return containers.ToArray();
        }

        /// <summary>
        /// Adds a Model object to this Models.
        /// </summary>
        /// <param name="model">Model object to add to this Models.</param>
        /// <returns>True if adding the Model is successful; false, otherwise.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public Boolean AddModel(Model model)
        {
            Error error;
            AddModel(model, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a Model object to this Models.
        /// </summary>
        /// <param name="model">Model object to add to this Models.</param>
        /// <param name="error">Contains error information.</param>
        /// <returns>True if adding the Model is successful; false, otherwise.</returns>
        public Boolean AddModel(Model model, out Error error)
        {
            if (model == null)
            {
                error = new Error(Error.ArgError, "Input Model cannot be null.");
                return false;
            }

            // The single model is wrapped in an array for the batch add; the array is not read
            // after the call.
            NationalInstruments.VeriStand.SystemStorage.SectionType[] models = { (SystemStorage.SectionType)model.myNode };

            try
            {
                error = Error.NoError;
                // A duplicate is requested to fail, and error is assigned before the call so the
                // out parameter is set on normal return.
                return ((NationalInstruments.VeriStand.SystemStorage.SectionType)myNode).AddMultipleSectionType(ref models, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.Fail);
            }
            catch (VeriStandException ex)
            {
                // Only VeriStandException is captured into error; other exceptions reach the
                // caller.
                error = new Error(ex);
                return false;
            }
        }
    }
}
