using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Section that holds the parameter-file settings plus the Models and Execution Order child
    /// sections of a simulation.
    /// </summary>
    public class SimulationModels : Section
    {
        /// <summary>
        /// Apply a parameter file upon execution start.
        /// </summary>
        /// <value>This property defines if the file has to be applied or not.</value>
        public bool ApplyParameterFile
        {
            get
            {
                bool boolValue;
                // A missing property gets no explicit fallback here, unlike ParameterAccess.
                myNode.GetBooleanProperty("ApplyParamFile", out boolValue);
                return boolValue;
            }

            set
            {
                myNode.SetBooleanProperty("ApplyParamFile", value);

                // Turning the option off drops the delimiter, temp-variable flag, parameter file
                // and alias file, so turning it on again starts with none of them set.
                // ParameterAccess is kept.
                if (false == value)
                {
                    myNode.RemoveProperty("Delimiter");
                    myNode.RemoveProperty("AllowTempVar");
                    myNode.RemoveProperty("ParameterFile");
                    myNode.RemoveProperty("ParamAliasFile");
                }
            }
        }

        /// <summary>
        /// Specifies the file delimiter is a tab.
        /// </summary>
        /// <value>This property defines what delimiter is being used by the file.</value>
        public Delimiter ParameterFileDelimiter
        {
            get
            {
                uint intValue;
                myNode.GetU32Property("Delimiter", out intValue);
                // The cast is not range-checked, so a stored number outside Delimiter comes back
                // as an undefined enum value.
                return (Delimiter)intValue;
            }
            set
            {
                myNode.SetU32Property("Delimiter", (uint)value);
            }
        }

        /// <summary>
        /// Specifies the level of access to parameters.
        /// </summary>
        /// <value>This property defines what level of access to parameters the SystemDefinitionAPI should allow.</value>
        public ParameterAccess ParameterAccess
        {
            get
            {
                int intValue;
                // A section whose node lacks this property reads as OnlyImportedParameters.
                // Sections built by name get AnyParameter from Initialize instead.
                if (!myNode.GetI32Property("ParameterAccess", out intValue))
                {
                    return ParameterAccess.OnlyImportedParameters;
                }
                return (ParameterAccess)intValue;
            }
            set
            {
                myNode.SetI32Property("ParameterAccess", (int)value);
            }
        }

        /// <summary>
        /// Indicate if this file may include temporary variables and whether these temporary variables should be written
        /// to disk with their values.
        /// </summary>
        /// <value>This property defines if the parameter file should allow temporary variables.</value>
        public bool ParameterFileAllowTempVariable
        {
            get
            {
                bool boolValue;
                myNode.GetBooleanProperty("AllowTempVar", out boolValue);
                return boolValue;
            }

            set
            {
                myNode.SetBooleanProperty("AllowTempVar", value);
            }
        }

        /// <summary>
        /// The parameter file that contains a list of parameters and the values they are set to.
        /// </summary>
        /// <value>Absolute path to the parameter file.</value>
        public string ParameterFile
        {
            get
            {
                string path, absPath, description, tool, confCenter;
                DependentFilePropertyType pathType;
                bool isPrim = false;

                myNode.GetDependentFileValue("ParameterFile", out path, out pathType, out description,
                    out isPrim, out tool, out confCenter, out absPath);

                // A default path type means the path is returned exactly as stored. Any other type
                // is resolved against the directory of the system definition document.
                if (pathType != default(DependentFilePropertyType))
                {
                    return Utilities.PathTypePairToAbsolutePath(path, pathType, Utilities.StripPath(GetDocumentPath()));
                }
                else
                {
                    return path;
                }
            }
            set
            {
                // ResolvePathType can rewrite value through ref, so the stored path may differ
                // from the string the caller passed in.
                DependentFileType pathType = Utilities.ResolvePathType(GetDocumentPath(), ref value);
                // Stored the same way as ParamAliasFile. Only the property name differs.
                myNode.SetDependentFileValue("ParameterFile", value, Utilities.DFTtoDFPT(pathType), "0",
                    false, string.Empty, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// The parameter alias file that contains alias mappings for parameters whose names are incompatible with VeriStand nomenclature.
        /// </summary>
        /// <value>Absolute path to the parameter alias file.</value>
        public string ParameterAliasFile
        {
            get
            {
                string path, absPath, description, tool, confCenter;
                DependentFilePropertyType pathType;
                bool isPrim = false;

                myNode.GetDependentFileValue("ParamAliasFile", out path, out pathType, out description,
                    out isPrim, out tool, out confCenter, out absPath);

                if (pathType != default(DependentFilePropertyType))
                {
                    return Utilities.PathTypePairToAbsolutePath(path, pathType, Utilities.StripPath(GetDocumentPath()));
                }
                else
                {
                    return path;
                }
            }
            set
            {
                DependentFileType pathType = Utilities.ResolvePathType(GetDocumentPath(), ref value);
                myNode.SetDependentFileValue("ParamAliasFile", value, Utilities.DFTtoDFPT(pathType), "0",
                    false, string.Empty, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Removes the parameter alias file.
        /// </summary>
        public void RemoveParameterAliasFile()
        {
            // Only the alias file is removed. ApplyParameterFile and ParameterFile stay as they
            // are.
            myNode.RemoveProperty("ParamAliasFile");
        }

        // this internal constructor is added to allow for casting from BaseNode to derived Section Types
        internal SimulationModels(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        // this internal constructor is added to allow for casting from BaseNode to derived Section Types
        internal SimulationModels(SectionType node)
        {
            myNode = node;
        }

        // to make sure initialize will work well this is needed
        internal SimulationModels() { myNode = null; }

        // to make sure initialize will work well this is needed
        internal SimulationModels(string Name)
        {
            // Only sections created through this constructor always get both a Models and an
            // Execution Order child. Sections wrapped from existing nodes may lack them, and then
            // the getters return null.
            myNode = new SectionType(Name, "03D3B937-1485-13A6-5600F2871E269F9A");
            Initialize();
            // create the only two child collections that a simulation model should have
            // add Models
            AddModels(new Models("Models"));
            // add ExecutionOrder
            AddExecutionOrder(new ExecutionOrder("Execution Order"));
        }

        ~SimulationModels() { myNode=null; }

        internal override void Initialize()
        {
            // Set before base.Initialize, so a newly named section allows any parameter by
            // default.
            ParameterAccess = ParameterAccess.AnyParameter;
            // setup the base class
            base.Initialize();
        }

        /// <summary>
        /// Lists the Models for this Simulation Type.
        /// </summary>
        /// <returns>Returns a Models Type.</returns>
        public Models GetModels()
        {
            string[] TargetGUIDs = { "03D3B976-1485-13A6-5604255F981010CE" };
            // results in the return of the first set of child nodes
            BaseNodeType[] sectionTypes = myNode.GetNodeChildren(false, TraversalMode.Children);
            foreach (BaseNodeType child in sectionTypes)
            {
                if (TargetGUIDs.Contains(child.TypeGUID))
                {
                    return (Models)(Utilities.BaseNodeFixType(new Models((SectionType)child)));
                }
            }
            return null;
        }

        /// <summary>
        /// Lists the GetExecutionOrder.
        /// </summary>
        /// <returns>Returns a ExecutionOrder Type.</returns>
        public ExecutionOrder GetExecutionOrder()
        {
            // Same lookup as GetModels, matching the Execution Order type GUID instead.
            string[] TargetGUIDs = { "03D3B966-1485-13A6-569CFF8A449BF90A" };
            // results in the return of the first set of child nodes
            BaseNodeType[] sectionTypes = myNode.GetNodeChildren(false, TraversalMode.Children);
            foreach (BaseNodeType child in sectionTypes)
            {
                if (TargetGUIDs.Contains(child.TypeGUID))
                {
                    return (ExecutionOrder)(Utilities.BaseNodeFixType(new ExecutionOrder((SectionType)child)));
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the SimulationModels object's Models and adds it to Section
        /// </summary>
        /// <param name="models">Models section containing the list of simulation models.</param>
        /// <returns>Returns a Boolean indicating whether the SimulationModels were added to Section.</returns>
        //  Only expose one constructor that doesn't allow possible empty ExeuctionOrders
        //  Only expose Getters for Models, ExecutionOrder
        internal bool AddModels(Models models)
        {
            // A null argument returns false and leaves the node untouched.
            if (models == null) return false;
            SectionType[] mods = new SectionType[1];
            mods[0] = (SectionType)models.myNode;
            // The single section is wrapped in an array because AddMultipleSectionType takes one.
            // Its result is passed straight back.
            return ((SectionType)myNode).AddMultipleSectionType(ref mods, default(DuplicateOp));
        }

        /// <summary>
        /// Sets the SimulationModels object's ExecutionOrder and adds it to Section
        /// </summary>
        /// <param name="executionOrder">ExecutionOrder section containing the mapping between simulation models and task that execute them.</param>
        /// <returns>Returns a Boolean indicating whether the SimulationModels were added to Section.</returns>
        internal bool AddExecutionOrder(ExecutionOrder executionOrder)
        {
            if (executionOrder == null) return false;
            SectionType[] mods = new SectionType[1];
            mods[0] = (SectionType)executionOrder.myNode;
            return ((SectionType)myNode).AddMultipleSectionType(ref mods, default(DuplicateOp));
        }
    }
}
