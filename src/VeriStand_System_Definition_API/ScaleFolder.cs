using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Channel scaling folder.
    /// </summary>
    public class ScaleFolder : Section
    {
        /// <summary>
        /// Shared by the null check and the thermocouple source check, so both failures report the
        /// same code.
        /// </summary>
        private const int InvalidParameterErrorCode = -307676;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="description">Description</param>
        public ScaleFolder(string name, string description)
            : base()
        {
            /// Create object
            this.myNode = new SectionType(name, "A57BCA23-5B39-4f1b-B2F9-4444E13891F3");

            /// Initialize
            this.Initialize();

            /// Set data
            this._Description = description;
        }

        internal ScaleFolder(BaseNodeType node)
            : base()
        {
            // Wrapping is refused unless the node carries the folder type GUID. The compare is
            // case-sensitive, so the mixed-case GUID must be copied exactly.
            if (node.TypeGUID == "A57BCA23-5B39-4f1b-B2F9-4444E13891F3")
            {
                // Initialize is not called, so the wrapped node keeps its stored flags and
                // description.
                this.myNode = (SectionType)node;
                return;
            }
            throw new ArgumentException("Object type mismatch", "Scale Folder Node");
        }

        internal ScaleFolder(SectionType node)
            : base()
        {
            if (node.TypeGUID == "A57BCA23-5B39-4f1b-B2F9-4444E13891F3")
            {
                this.myNode = node;
                return;
            }
            throw new ArgumentException("Object type mismatch", "Scale Folder Node");
        }

        internal ScaleFolder() : base()
        {
            // Used when the node is bound later. Until then, every method that touches myNode
            // throws NullReferenceException.
            this.myNode = null;
        }

        /// <summary>
        /// Destructor that sets myNode to null.
        /// </summary>
        ~ScaleFolder()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Computes the Scales in the Target Node folder specified. This function is shallow.
        /// </summary>
        /// <returns>Array of Scales in the Target Node folder</returns>
        public Scale[] GetScaleList()
        {
            return GetScaleList(deep : false);
        }

        /// <summary>
        /// Computes the Scales in the Target Node folder specified
        /// </summary>
        /// <param name="deep">True for deep iteration over the target folder</param>
        /// <returns>Array of Scales in the Target Node folder</returns>
        public Scale[] GetScaleList(bool deep)
        {
            List<Scale> scaleList = new List<Scale>();
            // Uses Scale traversal, and with deep false only direct children are visited. Nodes
            // with any other type GUID, sub folders included, are skipped rather than reported.
            foreach (BaseNodeType node in this.myNode.GetNodeChildren(deep, TraversalMode.Scale))
            {
                switch (node.TypeGUID)
                {
                    // These GUIDs must stay identical to the ones the scale subclasses write when
                    // they create their nodes, or created scales will not be listed.
                    case "efc327ee-9f55-5043-0433-babd68e52172":
                        scaleList.Add(new PolynomialScale((SectionType)node));
                        break;
                    case "cd329ab1-5480-6550-968d-1c9a5df7106c":
                        scaleList.Add(new ThermocoupleScale((SectionType)node));
                        break;
                    case "2e37de6d-be56-3367-4bd8-c77a6ea39ffa":
                        scaleList.Add(new LookupTable((SectionType)node));
                        break;
                    default:
                        break;
                }
            }
            return scaleList.ToArray();
        }

        /// <summary>
        /// Computes the ScaleFolders in the Target Node folder specified. This function is shallow.
        /// </summary>
        /// <returns>Array of ScaleFolders in the Target Node folder</returns>
        public ScaleFolder[] GetScaleFolderList()
        {
            return GetScaleFolderList(deep: false);
        }

        /// <summary>
        /// Computes the ScaleFolders in the Target Node folder specified
        /// </summary>
        /// <param name="deep">True for deep iteration over the target folder</param>
        /// <returns>Array of ScaleFolders in the Target Node folder</returns>
        public ScaleFolder[] GetScaleFolderList(bool deep)
        {
            List<ScaleFolder> scaleFolderList = new List<ScaleFolder>();
            foreach (BaseNodeType node in this.myNode.GetNodeChildren(deep, TraversalMode.Scale))
            {
                // Only sub folders are collected. Scales found by the same traversal are dropped.
                if (node.TypeGUID == "A57BCA23-5B39-4f1b-B2F9-4444E13891F3")
                {
                    scaleFolderList.Add(new ScaleFolder((SectionType)node));
                }
            }
            return scaleFolderList.ToArray();
        }

        /// <summary>
        /// Instantiates the specified Scale type and adds it to the target node folder.
        /// This function is obsolete. Please switch to the overload method with the same name, that reports an error instead of returning false on failure.
        /// </summary>
        /// <param name="name">Name of Scale</param>
        /// <param name="type">Scale type</param>
        /// <returns>True if successful, false otherwise</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.", error: false)]
        public bool CreateScale(string name, ScaleType type)
        {
            Error error;
            this.CreateScale(name, type, out error);
            // Success is judged only from error. The value returned by the add is not consulted.
            return !error.IsError;
        }

        /// <summary>
        /// Instantiates the specified Scale type and adds it to the target node folder.
        /// </summary>
        /// <param name="name">Name of Scale</param>
        /// <param name="type">Scale type</param>
        /// <param name="error">On failure, reports the error that occurred adding the scale.</param>
        /// <returns>Corresponding Scale object</returns>
        public Scale CreateScale(string name, ScaleType type, out Error error)
        {
            Scale scale = null;
            // An unsupported type leaves scale null, so AddScale reports the null-parameter error
            // and null is returned.
            switch (type)
            {
                case ScaleType.Polynomial:
                    scale = new PolynomialScale(name);
                    break;
                case ScaleType.Thermocouple:
                    scale = new ThermocoupleScale(name);
                    break;
                case ScaleType.LookupTable:
                    scale = new LookupTable(name);
                    break;
                default:
                   break;
            }
            // The scale node is created before it is added. If the add fails, the caller still
            // gets the detached scale object.
            this.AddScale(scale, out error);
            return scale;
        }

        /// <summary>
        /// Adds an existing Scale type to the target node folder
        /// This function is obsolete. Please switch to the overload method with the same name, that reports an error instead of returning false on failure.
        /// </summary>
        /// <param name="scale">Existing scale node object</param>
        /// <returns>True if successful, false otherwise</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.", error: false)]
        public bool AddScale(Scale scale)
        {
            Error error;
            this.AddScale(scale, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds an existing Scale type to the target node folder
        /// </summary>
        /// <param name="scale">Existing scale node object</param>
        /// <param name="error">On failure, reports the error that occurred adding the scale.</param>
        /// <returns>True if successful, false otherwise</returns>
        public bool AddScale(Scale scale, out Error error)
        {
            if (scale == null)
            {
                error = new Error((ErrorCode)InvalidParameterErrorCode, "Scale to add cannot be null");
                return false;
            }
            // A thermocouple scale's CJC source must be a channel in the same tree as this folder.
            if (scale.ScaleType == ScaleType.Thermocouple)
            {
                // The scale is rewrapped as a ThermocoupleScale so its CJC source can be read
                // through that class.
                BaseNode thermocoupleCJCSource = new ThermocoupleScale(scale.myNode).ThermocoupleCJCSource;
                // A null source passes. Only a source that is set is checked for node type and
                // shared root.
                if (thermocoupleCJCSource != null &&
                    (thermocoupleCJCSource.BaseNodeType.GetNodeType() != NodeType.Channel ||
                    !this.BaseNodeType.GetNodeRoot().IsReferenceSameObject(thermocoupleCJCSource.BaseNodeType.GetNodeRoot())))
                {
                    error = new Error((ErrorCode)InvalidParameterErrorCode, "Source is not a channel or it does not exist in the same tree as the scales node.");
                    return false;
                }
            }

            // AddMultipleSectionType takes the sections by ref as an array, so the single node
            // goes into a one-element array.
            SectionType[] scaleArray = { (SectionType)scale.myNode };
            try
            {
                // error is assigned before the call so it is set on the normal return path. A
                // VeriStandException replaces it with the exception's error.
                error = Error.NoError;
                return ((SectionType)this.myNode).AddMultipleSectionType(ref scaleArray, DuplicateOp.Warning);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// Adds an existing ScaleFolder type to the target node folder
        /// 
        /// This function is obsolete. Please switch to the overload method with the same name, that reports an error instead of returning false on failure.
        /// </summary>
        /// <param name="folder">Existing node object</param>
        /// <returns>True if successful, false otherwise</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.", error: false)]
        public bool AddScaleFolder(ScaleFolder folder)
        {
            Error error;
            this.AddScaleFolder(folder, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds an existing ScaleFolder type to the target node folder
        /// </summary>
        /// <param name="folder">Existing node object</param>
        /// <param name="error">On failure, reports the error that occurred adding the folder.</param>
        /// <returns>True if successful, false otherwise</returns>
        public bool AddScaleFolder(ScaleFolder folder, out Error error)
        {
            // A null folder is reported through error instead of thrown.
            if (folder == null)
            {
                error = new Error((ErrorCode)InvalidParameterErrorCode, "Scale Folder to add cannot be null.");
                return false;
            }

            SectionType[] folderArray = { (SectionType)folder.myNode };
            try
            {
                error = Error.NoError;
                // Same add path as AddScale: single-element array passed by ref, with error preset
                // to NoError.
                return ((SectionType)this.myNode).AddMultipleSectionType(ref folderArray, DuplicateOp.Warning);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// Creates and adds a new ScaleFolder node to the target node folder
        /// 
        /// This function is obsolete. Please switch to the overload method with the same name, that reports an error instead of returning false on failure.
        /// </summary>
        /// <param name="name">Name of new folder</param>
        /// <param name="description">Description of new folder</param>
        /// <returns>True if successful, false otherwise</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.", error : false)]
        public bool AddNewScaleFolder(string name, string description)
        {
            Error error;
            this.AddNewScaleFolder(name, description, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Creates and adds a new ScaleFolder node to the target node folder
        /// </summary>
        /// <param name="name">Name of new folder</param>
        /// <param name="description">Description of new folder</param>
        /// <param name="error">On failure, reports the error that occurred adding the scale folder.</param>
        /// <returns>True if successful, false otherwise</returns>
        public bool AddNewScaleFolder(string name, string description, out Error error)
        {
            // The new folder runs its own Initialize and description setup before it is attached
            // to this node.
            ScaleFolder scaleFolder = new ScaleFolder(name, description);
            SectionType[] scaleFolderArray = { (SectionType)scaleFolder.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)this.myNode).AddMultipleSectionType(ref scaleFolderArray, DuplicateOp.Warning);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// Initialize the section flags.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            return;
        }
    }
}
