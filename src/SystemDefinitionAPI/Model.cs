using System;
using System.Globalization;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemDefinitionAPI.ModelSupport;
using NationalInstruments.VeriStand.SystemDefinitionAPI.Properties;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.SystemStorage.Utilities;
using ModelLoaderFactory = NationalInstruments.VeriStand.SystemDefinitionAPI.CustomCode.ModelSupport.ModelLoaderFactory;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Represents a model in a NI VeriStand system definition file.
	/// </summary>
	public class Model : Section
	{
        #region Public Properties

        /// <summary>
        /// Indicates if model load is successful or not
        /// </summary>
        public bool LoadSuccess { get; private set; }

		#endregion

		#region Public Methods

	    /// <summary>
	    /// Constructs a new Model object and imports model information.
	    /// </summary>
	    /// <param name="Name">Name of model</param>
	    /// <param name="Description">Description of model</param>
	    /// <param name="ModelPath">Full path to model</param>
	    /// <param name="Processor">Processor where model should execute</param>
	    /// <param name="Decimation">Decimation</param>
	    /// <param name="InitialState">Starts execution in deployed or configured state. 1 indicates deployed state, and 2 indicates configured state.</param>
	    /// <param name="SegmentVectors">Specifies whether to segment one-dimensional model signals and model parameters into elements</param>
	    /// <param name="ImportParameters">specifies if the parameters should be read from the model and added to the system definition</param>
	    /// <param name="ParameterRegularExpression">if ImportParameters is set to true, then adds the specified model parameters that match the regular expression to the system definition</param>
	    /// <param name="GlobalParameterScope">if ImportParameters is set to true, then specifies the default scope of new parameters</param>
	    /// <param name="ImportSignals">specifies if the signals should be read from the model and added to the system definition</param>
	    /// <param name="SignalRegularExpression">if ImportSignals is set to true, then adds the specified model signals that match the regular expression to the system definition</param>
	    /// <param name="ImportOnlyNamedSignals">specifies if should the system ignore unnamed model signals or not</param>
	    /// <param name="NIVeriStandServerPort">Obsolete parameter.</param>
	    public Model(string Name, string Description, string ModelPath, int Processor, int Decimation, UInt16 InitialState, bool SegmentVectors, bool ImportParameters, string ParameterRegularExpression, GlobalParameterScopes GlobalParameterScope, bool ImportSignals, string SignalRegularExpression, bool ImportOnlyNamedSignals, UInt32 NIVeriStandServerPort)
	    {
	        myNode = new SectionType(Name, "03D3B9C4-1485-13A6-561FC9BB21813875");
	        // Initialize writes the defaults (Decimation 1, Processor AutomaticProcessorValue,
	        // Segment Vectors true). It must run before the assignments below, or it would
	        // overwrite the caller's values.
	        Initialize();
	        _Description = Description;
	        _Processor = Processor;
	        _Decimation = Decimation;
	        // SegmentVectors must be stored before the import, because CreateInportsAndOutports
	        // reads it to decide how vector ports are laid out.
	        _SegmentVectors = SegmentVectors;

	        Error error;
	        ImportModelInformation(Name, ModelPath, InitialState, ImportParameters, ParameterRegularExpression, GlobalParameterScope, ImportSignals,
	            SignalRegularExpression, ImportOnlyNamedSignals, out error);
	        if (error.IsError)
	        {
	            throw new VeriStandException(error);
	        }
	    }

	    /// <summary>
	    /// Constructs a new Model object and imports model information.
	    /// </summary>
	    /// <param name="Name">Name of model</param>
	    /// <param name="Description">Description of model</param>
	    /// <param name="ModelPath">Full path to model</param>
	    /// <param name="Processor">Processor where model should execute</param>
	    /// <param name="Decimation">Decimation</param>
	    /// <param name="InitialState">Starts execution in deployed or configured state. 1 indicates deployed state, and 2 indicates configured state.</param>
	    /// <param name="SegmentVectors">Specifies whether to segment one-dimensional model signals and model parameters into elements</param>
	    /// <param name="ImportParameters">specifies if the parameters should be read from the model and added to the system definition</param>
	    /// <param name="ParameterRegularExpression">if ImportParameters is set to true, then adds the specified model parameters that match the regular expression to the system definition</param>
		/// <param name="ImportSignals">specifies if the signals should be read from the model and added to the system definition</param>
	    /// <param name="SignalRegularExpression">if ImportSignals is set to true, then adds the specified model signals that match the regular expression to the system definition</param>
	    /// <param name="ImportOnlyNamedSignals">specifies if should the system ignore unnamed model signals or not</param>
	    public Model(string Name, string Description, string ModelPath, int Processor, int Decimation, UInt16 InitialState, bool SegmentVectors, bool ImportParameters, string ParameterRegularExpression, bool ImportSignals, string SignalRegularExpression, bool ImportOnlyNamedSignals)
			: this(Name, Description, ModelPath, Processor, Decimation, InitialState, SegmentVectors, ImportParameters, ParameterRegularExpression, GlobalParameterScopes.Target, ImportSignals, SignalRegularExpression, ImportOnlyNamedSignals, 6012)
		{
		}

		/// <summary>
		/// Constructs a new Model object and imports model information.
		/// </summary>
		/// <param name="Name">Name of model</param>
		/// <param name="Description">Description of model</param>
		/// <param name="ModelPath">Full path to model</param>
		/// <param name="Processor">Processor where model should execute</param>
		/// <param name="Decimation">Decimation</param>
		/// <param name="InitialState">Starts execution in deployed or configured state. 1 indicates deployed state, and 2 indicates configured state.</param>
		/// <param name="SegmentVectors">Specifies whether to segment one-dimensional model signals and model parameters into elements</param>
		/// <param name="ImportParameters">specifies if the parameters should be read from the model and added to the system definition</param>
		/// <param name="ParameterRegularExpression">if ImportParameters is set to true, then adds the specified model parameters that match the regular expression to the system definition</param>
		/// <param name="ImportSignals">specifies if the signals should be read from the model and added to the system definition</param>
		/// <param name="SignalRegularExpression">if ImportSignals is set to true, then adds the specified model signals that match the regular expression to the system definition</param>
		/// <param name="ImportOnlyNamedSignals">specifies if should the system ignore unnamed model signals or not</param>
		/// <param name="NIVeriStandServerPort">Obsolete parameter.</param>
		public Model(string Name, string Description, string ModelPath, int Processor, int Decimation, UInt16 InitialState, bool SegmentVectors, bool ImportParameters, string ParameterRegularExpression, bool ImportSignals, string SignalRegularExpression, bool ImportOnlyNamedSignals, UInt32 NIVeriStandServerPort)
			: this(Name, Description, ModelPath, Processor, Decimation, InitialState, SegmentVectors, ImportParameters, ParameterRegularExpression, GlobalParameterScopes.Target, ImportSignals, SignalRegularExpression, ImportOnlyNamedSignals, NIVeriStandServerPort)
		{
		}

		/// <summary>
		/// Indicates if the parameters from this model will be exported to project, target, or model scope
		/// of the software target. This value will be applied upon system export.
		/// </summary>
		public GlobalParameterScopes GlobalParameterScope
		{
			get
			{
				int Value;
				// A missing property reads as 0 and is cast to the enum.
				if (!myNode.GetI32Property("GlobalParameterScopes", out Value))
				{
					Value = 0;
				}
				return (GlobalParameterScopes)Value;
			}
			set
			{
				// Nothing is written or rewritten when the scope does not change.
				if (GlobalParameterScope == value)
				{
					return;
				}
				myNode.SetI32Property("GlobalParameterScopes", (int)value);
				// The parameters section is found by type GUID. Without it, or without parameters,
				// only the stored scope changes.
				var modelParameters = FindChildrenByGUID("03D3BB0C-1485-13A6-56E10CEFF755E7D3");
				if (modelParameters.Length == 0)
				{
					return;
				}
				var parameters = ((ModelParameters)modelParameters[0]).GetParameters();
				if (parameters.Length == 0)
				{
					return;
				}

				// Only one-token and two-token expressions are rewritten. Switching to Model scope
				// turns [Gain] into [Name, Gain]. Switching away turns [Name, Gain] back into
				// [Gain]. Deeper paths are left unchanged.
				if (value == GlobalParameterScopes.Model)
				{
					foreach (ModelParameter param in parameters)
					{
						var strs = new List<String>(StringArrayToNodePathUtils.NodePathToStringArray(param.Expression));
						if (strs.Count == 1)
						{
							strs.Insert(0, Name);
							param._Expression = StringArrayToNodePathUtils.PathArrayToString(strs.ToArray());
						}
					}
				}
				else
				{
					foreach (ModelParameter param in parameters)
					{
						var strs = new List<String>(StringArrayToNodePathUtils.NodePathToStringArray(param.Expression));
						if (strs.Count == 2)
						{
							strs.RemoveAt(0);
							param._Expression = StringArrayToNodePathUtils.PathArrayToString(strs.ToArray());
						}
					}
				}
			}
		}

		/// <summary>
		/// Execution group this model should execute within
		/// </summary>
		public int ModelExecutionGroup
		{
			get
			{
				int value;
				myNode.GetI32Property("Group", out value);
				return value;
			}
			set
			{
				// Zero is accepted and only negative values throw.
				if (value >= 0)
				{
					myNode.SetI32Property("Group", value);
				}
				else
				{
					throw new ArgumentException(Resources.ValueMustBeGreaterThanZero, "value");
				}
			}
		}

		/// <summary>
		/// Gets access to the section containing all model parameters, even if they were not added to the
		/// system definition.
		/// </summary>
		/// <returns>ModelParameters section containg all model parameters</returns>
		public ModelParameters GetSectionWithAllParameters()
		{
			// The cache is built on first use by loading the model from DLLPath. Later calls
			// return it until ReloadModelFromPath clears it.
			if (_allParameters == null)
			{
				IModelLoader modelLoader = null;
				try
				{
					modelLoader = CreateModelLoaderAndInitializeModel();
					CacheAvailableParameters(Name, modelLoader).ThrowIfError();
				}
				finally
				{
					// This runs even when loading or caching throws. It tolerates a null loader
					// when creation itself failed.
					FinalizeModelAndDestroyModelLoader(modelLoader);
				}
			}
			return _allParameters;
		}

		/// <summary>
		///  Gets access to the section containing all model signals, even if they were not added to the
		///  system definition.
		/// </summary>
		/// <returns>ModelSignals section containing all model signals</returns>
		public ModelSignals GetSectionWithAllSignals()
		{
			if (_allSignals == null)
			{
				IModelLoader modelLoader = null;
				try
				{
					modelLoader = CreateModelLoaderAndInitializeModel();
					CacheAvailableSignals(false, modelLoader).ThrowIfError();
				}
				finally
				{
					FinalizeModelAndDestroyModelLoader(modelLoader);
				}
			}
			return _allSignals;
		}

		/// <summary>
		/// Imports information about a model into a system definition.
		/// </summary>
		/// <param name="ModelName">Name of the model.</param>
		/// <param name="ModelPath">Full path to model.</param>
		/// <param name="InitialState">Initial execution state. 1 indicates deployed state, and 2 indicates configured state.</param>        
		/// <param name="ImportParameters">specifies if the parameters should be read from the model and added to the system definition</param>
		/// <param name="ImportSignals">specifies if the signals should be read from the model and added to the system definition</param>
		/// <param name="error">Outputs error information, if any occurs.</param>
		internal void ImportModelInformation(string ModelName, string ModelPath, UInt16 InitialState, bool ImportParameters, bool ImportSignals, out Error error)
		{
			ImportModelInformation(ModelName, ModelPath, InitialState, ImportParameters, String.Empty, GlobalParameterScopes.Target, ImportSignals, String.Empty,
				false, out error);
		}

		/// <summary>
		/// Imports information about a model into a system definition. This function serves as a last-pass for when everything 
		/// but the model path is known.
		/// </summary>
		/// <param name="ModelName">Name of the model.</param>
		/// <param name="ModelPath">Full path to model.</param>
		/// <param name="InitialState">Initial execution state. 1 indicates deployed state, and 2 indicates configured state.</param>        
		/// <param name="ImportParameters">specifies if the parameters should be read from the model and added to the system definition</param>
		/// <param name="ParameterRegularExpression">if ImportParameters is set to true, then adds the specified model parameters that match the regular expression to the system definition</param>
		/// <param name="GlobalParameterScope">if ImportParameters is set to true, then specifies the default scope of new parameters</param>      
		/// <param name="ImportSignals">specifies if the signals should be read from the model and added to the system definition</param>
		/// <param name="SignalRegularExpression">if ImportSignals is set to true, then adds the specified model signals that match the regular expression to the system definition</param>
		/// <param name="ImportOnlyNamedSignals">specifies if should the system ignore unnamed model signals or not</param>
		/// <param name="error">Outputs error information, if any occurs.</param>
		internal void ImportModelInformation(string ModelName, string ModelPath, UInt16 InitialState, bool ImportParameters, string ParameterRegularExpression, GlobalParameterScopes GlobalParameterScope, bool ImportSignals, 
			string SignalRegularExpression, bool ImportOnlyNamedSignals, out Error error)
		{
			// LoadModelAndSetProperties has already initialized the library and model and written
			// the file properties. The loader is disposed when this block exits.
			using (var modelLoader = LoadModelAndSetProperties(ModelPath))
			{
				// LoadSuccess becomes true only after every step below completes, so an exception
				// leaves it false.
				LoadSuccess = false;
				// The Execution section holds the initial state. RefreshModelInformation reads it
				// back from DefaultValue[0] of its model command.
				AddExecutionSection(new Execution(Utilities.GetLocalizedNameByGUID("03D3BA9F-1485-13A6-56E3D5196780015F"), InitialState));

				var Outputs = new Outports(Utilities.GetLocalizedNameByGUID("03D3B9F3-1485-13A6-5698C14838D6AA3C"));
				var Inputs = new Inports(Utilities.GetLocalizedNameByGUID("03D3B9E3-1485-13A6-56035B19B2245EB3"));

				ModelPortType[] inputPorts;
				ModelPortType[] outputPorts;

				modelLoader.GetInputOutputPorts(out inputPorts, out outputPorts);
				var portList = inputPorts.ToList();
				portList.AddRange(outputPorts);
				var invalidChannelsUnused = new List<BaseNodeType>();
				// With update false, no existing channels are reconciled. The out list comes back
				// null and is not used.
				CreateInportsAndOutports(portList, Outputs, Inputs, false, out invalidChannelsUnused);

				AddInportsSection(Inputs);
				AddOutportsSection(Outputs);

				var Params = new ModelParameters(Utilities.GetLocalizedNameByGUID("03D3BB0C-1485-13A6-56E10CEFF755E7D3"));
				// The scope is stored even when parameters are not imported.
				// CacheAvailableParameters at the end reads it back through GlobalParameterScope,
				// so this must happen before that call.
				myNode.SetI32Property("GlobalParameterScopes", (int)GlobalParameterScope);
				if (ImportParameters)
				{
					CreateParameters(modelLoader.GetParameters(ParameterRegularExpression), Params, GlobalParameterScope, ModelName, out error);
				}
				// Sections are added even when empty so the Get...Section lookups always find
				// them.
				AddParametersSection(Params);

				var Sigs = new ModelSignals(Utilities.GetLocalizedNameByGUID("03D3BA31-1485-13A6-567CA69E9D2E71D5"));
				if (ImportSignals)
				{
					CreateSignals(modelLoader.GetSignals(SignalRegularExpression, ImportOnlyNamedSignals), Sigs, out error);
				}
				AddSignalsSection(Sigs);

				// The caches hold every signal and parameter the model exposes, whatever the
				// import expressions were. Only the signal cache follows ImportOnlyNamedSignals.
				CacheAvailableSignals(ImportOnlyNamedSignals, modelLoader).ThrowIfError();
				CacheAvailableParameters(ModelName, modelLoader).ThrowIfError();				

				//Finalize the model itself
				modelLoader.FinalizeModel();

				//Free the VeriStand Model DLL from memory
				modelLoader.FinalizeLibrary();
				
				// The MD5 is taken from the caller's path after the load has succeeded.
				_MD5 = MD5Utilities.getMD5ForFile(ModelPath);
				LoadSuccess = true;
				error = Error.NoError;
			}
		}

		private Error CacheAvailableSignals(bool importOnlyNamedSignals, IModelLoader modelLoader)
		{
			var modelsignals = modelLoader.GetSignals(String.Empty, importOnlyNamedSignals);
			return CacheAvailableSignals(modelsignals);
		}

		private Error CacheAvailableSignals(ModelSignalType[] modelsignals)
		{
			// The cache section is new and is never added under myNode, so it is not saved with
			// the system definition.
			_allSignals = new ModelSignals(Utilities.GetLocalizedNameByGUID("03D3BA31-1485-13A6-567CA69E9D2E71D5"));
			Error error;
			CreateSignals(modelsignals, _allSignals, out error);
			return error;
		}

		private Error CacheAvailableParameters(string modelName, IModelLoader modelLoader)
		{
			var modelParamTypes = modelLoader.GetParameters(String.Empty);
			return CacheAvailableParameters(modelName, modelParamTypes);
		}

		private Error CacheAvailableParameters(string modelName, ModelParamType[] modelParamTypes)
		{
			_allParameters = new ModelParameters(Utilities.GetLocalizedNameByGUID("03D3BB0C-1485-13A6-56E10CEFF755E7D3"));
			Error error;
			// Names follow the scope currently stored on the node.
			CreateParameters(modelParamTypes, _allParameters, GlobalParameterScope, modelName, out error);
			return error;
		}        
        
        private IModelLoader LoadModelAndSetProperties(string ModelPath)
        {
			string ModelDestination;
			string SupportedTarget;
			// The extension is compared lower-cased, so ".DLL" matches ".dll". A null extension
			// falls to the default case.
			switch (Path.GetExtension(ModelPath)?.ToLower(CultureInfo.InstalledUICulture))
			{
				case ".mdl":
					ModelDestination = string.Empty;
					SupportedTarget = string.Empty;
					// Uncompiled models are rejected through the same exception path as other load
					// failures. The empty values above only keep both locals definitely assigned.
					ThrowIncompatibleModelExceptionIfError(new Error(ErrorCode.ModelExceptionImportModel, "NI VeriStand does not support uncompiled The MathWorks, Inc. Simulink® models. To resolve this issue, compile the model into a compatible binary."));
					break;
				case ".dll":
				case ".lvmodel":
					ModelDestination = Utilities.BuildPath(Utilities.RtMainPath(), "Models");
					SupportedTarget = "PharLap & Windows";
					break;
				case ".lvmodelso":
					ModelDestination = Utilities.BuildPath(Utilities.RtMainPath(), "Models");
					SupportedTarget = "Linux";
					break;
				case ".out":
					ModelDestination = "c:\\ni-rt\\system";
					SupportedTarget = "VxWorks";
					break;
				case ".so":
					ModelDestination = Utilities.BuildPath(Utilities.RtMainPath(), "Models");
					SupportedTarget = "Linux";
					break;
				case ".fmu":
					ModelDestination = Utilities.BuildPath(Utilities.RtMainPath(), "Models");
					SupportedTarget = "All";
					break;
				default:
					// Unknown extensions are handled like .fmu: Models folder under RtMainPath,
					// all targets.
					ModelDestination = Utilities.BuildPath(Utilities.RtMainPath(), "Models");
					SupportedTarget = "All";
					break;
			}
	        string modelFilename;
	        // Only the file name is kept, and it is joined to ModelDestination for the target-side
	        // path.
	        Utilities.StripPath(ModelPath, out modelFilename);
	        var modelLoader = ModelLoaderFactory.Create(ModelPath);
			InitializeLibrary(modelLoader);
			// An import error left over from an earlier failed load is removed from the shared
			// error list once this library has initialized.
			if (BaseNodeType.getAllErrors().Any(err => err.Code == ((int)ErrorCode.ModelExceptionImportModel)))
			{
				BaseNodeType.RemoveError(ErrorCode.ModelExceptionImportModel.ToString("d"));
			}

			double baseRate;
			int numberOfInports, numberOfOutports;
			int stateAccess;
			// Only the base rate is used; the port counts and state access outputs are discarded.
			Error error = modelLoader.InitializeModel(0, out baseRate, out numberOfInports, out numberOfOutports, out stateAccess);
			ThrowIncompatibleModelExceptionIfError(error);
			// The loader reports the base period, which is scaled by 1e6 so BaseRate is held in
			// microseconds. For example, 0.001 becomes 1000. GetModelDetails later turns this back
			// into a rate of 1e6 / 1000 = 1000 Hz.
			_BaseRate = 1e6 * baseRate;
			// The user rate is kept equal to the base rate.
			_UserRate = 1e6 * baseRate;

			int modelBitness = 0;
			modelLoader.GetModelBitness(out modelBitness);
			ModelBitness = modelBitness;
			// "Linux" is narrowed by bitness. 32 gives Linux_32_ARM, 64 gives Linux_x64, and any
			// other value (including 0 when the loader reports nothing) leaves "Linux".
			if (SupportedTarget == "Linux")
			{
				if (modelBitness == 32)
				{
					SupportedTarget = "Linux_32_ARM";
				}
				else if (modelBitness == 64)
				{
					SupportedTarget = "Linux_x64";
				}
			}

	        var modelFileInfo = new FileInfo(ModelPath);
	        var modelVersionInfo = FileVersionInfo.GetVersionInfo(ModelPath);
	        // Version fields are null when the file has no version resource. They are stored as
	        // empty strings, which GetModelDetails then omits.
	        var modelFileVersion = modelVersionInfo.FileVersion ?? String.Empty;
	        // FileInfo and FileVersionInfo were read above, before this call, because
	        // ResolvePathType takes ModelPath by ref and may rewrite it. Size, timestamp and
	        // version must come from the path the caller passed, while the DependentFile stores
	        // the resolved form.
	        var type = Utilities.ResolvePathType(GetDocumentPath(), ref ModelPath);
	        _DLLPath = new DependentFile(ModelPath, type, modelFileVersion, false, Utilities.BuildPath(ModelDestination, modelFilename), SupportedTarget, String.Empty);
	        _DLLSize = (int)modelFileInfo.Length;
	        // Stored as a double. GetModelDetails converts it back with
	        // LabVIEWTimestampToDateTime.
	        _DLLTimestamp = Utilities.DateTimeToDouble(modelFileInfo.LastWriteTime);

	        _FileVersion = modelFileVersion;
	        _ProductName = modelVersionInfo.ProductName ?? String.Empty;
	        _InternalName = modelVersionInfo.InternalName ?? String.Empty;
	        _CompanyName = modelVersionInfo.CompanyName ?? String.Empty;
	        _LegalCopyright = modelVersionInfo.LegalCopyright ?? String.Empty;
	        _FileDescription = modelVersionInfo.FileDescription ?? String.Empty;
            return modelLoader;
		}

        /// <summary>
        /// Refreshes model information, but loses persistent models, duplicate names among signals and duplicate names among parameters.
        /// Deprecated. Use ReloadModelFromPath() instead.
        /// </summary>
        /// <param name="SegmentVectors">Specifies whether to segment one-dimensional model signals and model parameters into elements</param>
        /// <param name="ImportParameters">specifies if the parameters should be read from the model and added to the system definition</param>
        /// <param name="ParameterRegularExpression">if ImportParameters is set to true, then adds the specified model parameters that match the regular expression to the system definition</param>
        /// <param name="ImportSignals">specifies if the signals should be read from the model and added to the system definition</param>
        /// <param name="SignalRegularExpression">if ImportSignals is set to true, then adds the specified model signals that match the regular expression to the system definition</param>
        /// <param name="ImportOnlyNamedSignals">specifies if should the system ignore unnamed model signals or not</param>
        [Obsolete("Use ReloadModelFromPath() or create a new Model object.", false)]
        public void RefreshModelInformation(bool SegmentVectors, bool ImportParameters, string ParameterRegularExpression, bool ImportSignals, string SignalRegularExpression, bool ImportOnlyNamedSignals)
        {
            _SegmentVectors = SegmentVectors;
            // The initial state is read before the Execution section is removed below.
            var InitialState = (UInt16)GetExecutionSection().GetModelCommand().DefaultValue[0];
            // The current scope is passed back in so the refresh keeps it instead of taking the
            // Target default.
            var gps = GlobalParameterScope;
            GetExecutionSection().myNode.RemoveNode();
            GetInportsSection().myNode.RemoveNode();
            GetOutportsSection().myNode.RemoveNode();
            GetParametersSection().myNode.RemoveNode();
            GetSignalsSection().myNode.RemoveNode();
            Error error;
            // The model path is resolved from the stored DLLPath against the document path.
            var ModelPath = DLLPath.GetAbsolutePath(Utilities.StripPath(GetDocumentPath()));
            ImportModelInformation(Name, ModelPath, InitialState, ImportParameters, ParameterRegularExpression, gps, ImportSignals,
                SignalRegularExpression, ImportOnlyNamedSignals, out error);
            if (error.IsError)
            {
                throw new VeriStandException(error);
            }
        }

        /// <summary>
        ///  Changes the model path and reloads the settings for this model. Dependent entities like channels will be made obsolete if they are no longer present on the newly specified model.
        /// The DLL name in the System Definition File (the filename in the path) must still match the actual shared library build specification filename. 
        /// Configs which are overrides should be included in out channel list.
        /// Further note that specifying a new path that matches the current model path will result in an unnecessary reload. 
        /// This method should only be called when updating one or more channels because AddSignal() and AddParameter() will make the attempt to revalidate channels that depend on CachedAvailable(Signals/Parameters) caches.
        /// </summary>
        /// <param name="newPath"> Specifies the new model path.</param>
        /// <param name="segmentVectors"> Determines whether the new and updated signals should include signals for Model/Parameters such as SigName(1,1). Setting this parameter to true does not change the state of system elements that already exist.</param>
        /// <param name="invalidNames"> A collection of channel names that will refer to obsolete entities upon successful execution of this method.</param>
        public void ReloadModelFromPath(string newPath, bool segmentVectors, out string[] invalidNames)
        {
            // The new value is stored before the reload, since the port rebuild reads
            // SegmentVectors.
            _SegmentVectors = segmentVectors;
            ReloadModelFromPath(newPath, out invalidNames);
        }

        /// <summary>
        ///  Changes the model path and reloads the settings for this model. Dependent entities like channels will be made obsolete if they are no longer present on the newly specified model.
        /// The DLL name in the System Definition File (the filename in the path) must still match the actual shared library build specification filename.
        /// Configs which are overrides should be included in out channel list.
        /// Further note that specifying a new path that matches the current model path will result in an unnecessary reload. 
        /// This method should only be called when updating one or more channels because AddSignal() and AddParameter() will make the attempt to revalidate channels that depend on CachedAvailable(Signals/Parameters) caches.
        /// </summary>
        /// <param name="newPath"> Specifies the new model path.</param>
        /// <param name="invalidNames"> A collection of channel names that will refer to obsolete entities upon successful execution of this method.</param>
        public void ReloadModelFromPath(string newPath, out string[] invalidNames)
        {
            // The caches are dropped before loading, so a reload that throws never leaves caches
            // from the previous model. The GetSectionWithAll methods then rebuild them lazily from
            // DLLPath.
            _allParameters = null;
            _allSignals = null;
            using (var modelLoader = LoadModelAndSetProperties(newPath))
            {
                LoadSuccess = false;

                ModelPortType[] inputPorts;
                ModelPortType[] outputPorts;
                modelLoader.GetInputOutputPorts(out inputPorts, out outputPorts);

                var portList = outputPorts.ToList();
                portList.AddRange(inputPorts.ToList());
                List<BaseNodeType> invalidBaseNodes;
                // With update true, every existing inport and outport starts on the invalid list.
                // Each channel matched to a port of the new model is taken off. Whatever remains
                // is reported and deleted below.
                CreateInportsAndOutports(portList, GetOutportsSection(), GetInportsSection(), true, out invalidBaseNodes);

                var modelparams = modelLoader.GetParameters(String.Empty);
                // Parameters are matched by ModelPath against the new ID, and signals by Path
                // against GetPathString().
                var newParametersHashSet = new HashSet<string>(modelparams.Select(modelParamType => modelParamType.ID));
                var parameters = GetParametersSection().GetParameters(true).ToList();
                invalidBaseNodes.AddRange(parameters.Where(curr => !newParametersHashSet.Contains(curr.ModelPath)).Select(x => x.BaseNodeType));

                //Update all Parameters and their dims/default value
                foreach (var v in (from curr in parameters join newParam in modelparams on curr.ModelPath equals newParam.ID select new { newParam, curr }))
                {
                    // Dims[0] is the row count and Dims[1] the column count.
                    v.curr._RowDimensions = v.newParam.Dims[0];
                    v.curr._ColumnDimensions = v.newParam.Dims[1];
                    v.curr._DefaultValue = v.newParam.Value;
                    v.curr.BaseNodeType.SetI32Property("Parameter Index", v.newParam.Idx);
                }

                var modelSignals = modelLoader.GetSignals(String.Empty, false);
                var newSignalPathHashSet = new HashSet<string>(modelSignals.Select(modelSignalType => modelSignalType.GetPathString()));
                var signals = GetSignalsSection().GetSignals(true).ToList();
                invalidBaseNodes.AddRange(signals.Where(curr => !newSignalPathHashSet.Contains(curr.Path)).Select(x => x.BaseNodeType));

                //Update all Signals and their dims/default value
                foreach (var v in (from curr in signals join newSig in modelSignals on curr.Path equals newSig.GetPathString() select new { newSig, curr }))
                {
                    v.curr._RowDimensions = v.newSig.Dims[0];
                    v.curr._ColumnDimensions = v.newSig.Dims[1];
                    v.curr.BaseNodeType.SetI32Property("Signal Index", v.newSig.Idx);
                    v.curr._ModelPath = v.newSig.ID;
                    // Each signal's default becomes rows*cols zeros, so 3x2 gives 6. A zero or
                    // negative product aborts the reload.
                    var size = (v.newSig.Dims[0] * v.newSig.Dims[1]);
                    if (size <= 0)
                    {
                        throw new ArgumentException("Invalid row or column dimension. Dimension values must be greater than zero.");
                    }
                    v.curr._DefaultValue = new double[size];
                }
                // Names are built before the deletions below, while every node still has its path.
                // Each name is relative to this model's node using '/', and the full node path is
                // used when no relative path is found.
                invalidNames = invalidBaseNodes.Select(x =>
                {
                    var relativePath = PathUtilities.FindRelativePath(NodePath, x.NodePath, '/');
                    return relativePath ?? x.NodePath;
                }).ToArray();

                // Delete all invalid channels
                foreach (var x in invalidBaseNodes)
                {
                    BaseNodeType temp;
                    // A node is looked up by ID first, then by name. Nodes that are already gone,
                    // for example removed with a parent group, are skipped.
                    if (BaseNodeType.FindNode(x.ID, out temp) || BaseNodeType.FindNode(new[] { x.Name }, out temp))
                    {
                        temp.RemoveNode(true);
                    }
                }

				// The caches are rebuilt from the arrays already read above, without another call
				// into the loader.
				CacheAvailableParameters(Name, modelparams).ThrowIfError();
				CacheAvailableSignals(modelSignals).ThrowIfError();
				
				//Finalize the model itself
				modelLoader.FinalizeModel();

				//Free the VeriStand Model DLL from memory
				modelLoader.FinalizeLibrary();
				
                // The hash comes from newPath, after all channels have been reconciled.
                _MD5 = MD5Utilities.getMD5ForFile(newPath);
                LoadSuccess = true;
            }
        }

        /// <summary>
        /// Deprecated. Use ReloadModelFromPath() instead.
        /// </summary>
        /// <param name="SegmentVectors">Specifies whether to segment one-dimensional model signals and model parameters into elements</param>
        /// <param name="ImportParameters">specifies if the parameters should be read from the model and added to the system definition</param>
        /// <param name="ImportSignals">specifies if the signals should be read from the model and added to the system definition</param>
        [Obsolete("Use ReloadModelFromPath() or create a new Model object.", false)]
        public void RefreshModelInformation(bool SegmentVectors, bool ImportParameters, bool ImportSignals)
        {
            RefreshModelInformation(SegmentVectors, ImportParameters, String.Empty, ImportSignals, String.Empty, false);
        }

	    internal void CreateDefaultGroupHierarchy(Section parent, List<String> path, out ModelDefaultGroup bottom, out Error error)
	    {
	        // update is false, so this list is never read.
	        var list = new List<BaseNodeType>();
	        CreateDefaultGroupHierarchy(parent, path, out bottom, false, ref list, out error);
	    }

	    /// <summary>
        /// Creates the default group hierarchy.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="path">The path.</param>
        /// <param name="update"> If true, this function will check/dissociate ChannelTypes from the passed invalidChannels parameter.</param>
        /// <param name="bottom">The instance of the bottom-most default group.</param>
        /// <param name="invalidChannels"> Channels that are present before the call to this method. They will be removed from this list as found.</param>
        /// <param name="error">If an error occurs, this will contain information about the error, otherwise it wil be Error.NoError</param>
	    internal void CreateDefaultGroupHierarchy(Section parent, List<String> path, out ModelDefaultGroup bottom, bool update, ref List<BaseNodeType> invalidChannels, out Error error)
	    {
	        // An empty path yields a null bottom, which callers treat as "add at the section
	        // root".
	        bottom = null;
	        if (path.Count == 0)
	        {
	            error = Error.NoError;
	            return;
	        }

	        BaseNode n;
	        var section = parent;

	        foreach (var s in path)
	        {
	            // This keeps only the runtime class name, e.g. "Outports" or "InportGroup", which
	            // the switches below use to pick the group type for the next level.
	            var sectionType = section.GetType().ToString();
	            sectionType = sectionType.Substring(sectionType.LastIndexOf(".") + 1);
	            // A '/' inside a group name is doubled for the lookup, so "a/b" is searched for as
	            // "a//b".
	            var exists = section.FindFirstChildWithName(s.Replace("/", "//"), out n, false);
	            // A non-section node with the group's name is removed from both trees, and a group
	            // is created in its place.
	            if (exists && !(n is Section))
	            {
	                n.BaseNodeType.RemoveNode(true);
	                n.RemoveNode();
	                exists = false;
	            }

	            if (exists)
	            {
					// During an update, a group that still exists is taken off the invalid list so
					// it is not deleted afterwards.
					if (update)
					{
						invalidChannels.Remove(n.BaseNodeType);
					}

					switch (sectionType)
	                {
	                    case "Outports":
	                    case "OutportGroup":
	                        section = bottom = new OutportGroup(n.BaseNodeType);
	                        break;

	                    case "Inports":
	                    case "InportGroup":
	                        section = bottom = new InportGroup(n.BaseNodeType);
	                        break;
	                    case "ModelParameters":
	                    case "ModelParameterGroup":
	                        section = bottom = new ModelParameterGroup(n.BaseNodeType);
	                        break;
	                    case "ModelSignals":
	                    case "ModelSignalGroup":
	                        section = bottom = new ModelSignalGroup(n.BaseNodeType);
	                        break;
	                }
	            }
	            else
	            {
	                switch (sectionType)
	                {
	                    case "Outports":
	                        var og1 = new OutportGroup(s);
	                        ((Outports)section).AddOutportGroup(og1);
	                        section = bottom = og1;
	                        break;
	                    case "OutportGroup":
	                        var og2 = new OutportGroup(s);
	                        ((OutportGroup)section).AddOutportGroup(og2);
	                        section = bottom = og2;
	                        break;

	                    case "Inports":
	                        var ig1 = new InportGroup(s);
	                        ((Inports)section).AddInportGroup(ig1);
	                        section = bottom = ig1;
	                        break;
	                    case "InportGroup":
	                        var ig2 = new InportGroup(s);
	                        ((InportGroup)section).AddInportGroup(ig2);
	                        section = bottom = ig2;
	                        break;
	                    case "ModelParameters":
	                        var mpg1 = new ModelParameterGroup(s);
	                        ((ModelParameters)section).AddModelParameterGroup(mpg1, out error);
	                        section = bottom = mpg1;
	                        break;
	                    case "ModelParameterGroup":
	                        var mpg2 = new ModelParameterGroup(s);
	                        ((ModelParameterGroup)section).AddModelParameterGroup(mpg2, out error);
	                        section = bottom = mpg2;
	                        break;
	                    case "ModelSignals":
	                        var msg1 = new ModelSignalGroup(s);
	                        ((ModelSignals)section).AddModelSignalGroup(msg1, out error);
	                        section = bottom = msg1;
	                        break;
	                    case "ModelSignalGroup":
	                        var msg2 = new ModelSignalGroup(s);
	                        ((ModelSignalGroup)section).AddModelSignalGroup(msg2, out error);
	                        section = bottom = msg2;
	                        break;
	                    // An unrecognized section type leaves bottom null. The section stays
	                    // unchanged for the next token.
	                    default:
	                        bottom = null;
	                        break;
	                }
	            }
	        }
	        error = Error.NoError;
	    }

        /// <param name="ports"> a collection of the signals to create</param>
        /// <param name="outports"> The outports object that will be used to record created outports including segemented vector data.</param>
        /// <param name="inports"> The inports model object that will be used to record created outports including segemented vector data.</param>
        /// <param name="update"> If true, the passed inports and outports model objects will be used to cast any preexiting channels into the appropriate subtype.</param>
        /// <param name="invalidChannels"> If update is true, the passed list of channels is the entire list of channels that the model objects encapsulated prior to this method call.</param>
		internal void CreateInportsAndOutports(List<ModelPortType> ports, Outports outports, Inports inports, bool update, out List<BaseNodeType> invalidChannels)
	    {
	        // invalidChannels is left null when update is false. It is only read on paths where
	        // update is true.
	        invalidChannels = null;
	        if (update)
	        {
                var channels = GetOutportsSection().GetOutports(true).ToList<Channel>();
                channels.AddRange(GetInportsSection().GetInports(true).ToList<Channel>());
	            invalidChannels = channels.Select(x => x.BaseNodeType).ToList();
	        }

	        foreach (var port in ports)
	        {
	            // This is the element count, e.g. Dims [3,2] gives 6. Empty Dims gives 1.
	            var portDim = 1;
	            foreach (var n in port.Dims)
	            {
	                portDim *= n;
	            }

	            var path = new List<string>(StringArrayToNodePathUtils.NodePathToStringArray(port.Name));
	            var channelName = path.Last();
	            // The last path token is normally the channel and is dropped from the group path.
	            // When a vector is segmented it stays in the path, so the port becomes a group
	            // that holds one channel per element.
	            if (!SegmentVectors || portDim <= 1)
	            {
	                path = path.GetRange(0, path.Count - 1);
	            }

	            var section = port.IsInput ? (Section) inports : outports;
	            ModelDefaultGroup bottom;
	            Error e;
	            CreateDefaultGroupHierarchy(section, path, out bottom, update, ref invalidChannels, out e);
				if (e.IsError)
	            {
	                throw new VeriStandException(e);
	            }

	            if (SegmentVectors && portDim > 1)
	            {
	                var rows = port.Dims[1];
	                var segmentsChanged = false;
	                // When the element count of an existing group differs from the port's, reused
	                // elements get their default reset to a single zero.
	                if (bottom is InportGroup)
	                {
	                    if (((InportGroup)bottom).GetInports().Length != portDim)
	                    {
	                        segmentsChanged = true;
	                    }
	                }
	                else
	                {
	                    if (((OutportGroup)bottom).GetOutports().Length != portDim)
	                    {
	                        segmentsChanged = true;
	                    }
	                }

	                for (var j = 0; j < portDim; j++)
	                {
	                    // Element names use "rows" (Dims[1]) as the stride. For Dims [2,3], j =
	                    // 0..5 gives x(1,1), x(1,2), x(1,3), x(2,1), x(2,2), x(2,3). For Dims
	                    // [1,3] it gives x(1,1), x(1,2), x(1,3).
	                    var formattedName = string.Format(CultureInfo.InvariantCulture, "{0}({1},{2})", channelName, (j / rows) + 1, (j % rows) + 1);
	                    if (port.IsInput)
	                    {
	                        BaseNodeType n;
	                        // When not updating, or when the element is missing, a new 1x1 element
	                        // with default 0 is added.
	                        if (!update || !bottom.BaseNodeType.FindNode(new[] {formattedName}, out n))
	                        {
	                            ((InportGroup) bottom).AddInport(new Inport(formattedName, String.Empty, String.Empty, 1, 1, new[] {0.0}, port.Index, port.Name));
	                        }
	                        else
	                        {
	                            // A reused element is retyped to the inport type and given inport
	                            // flags. This covers an element that was an outport before.
	                            // Outports below get the same treatment without the writable flag.
	                            n.TypeGUID = "03D3B985-1485-13A6-56FC3200A1C00087";
	                            invalidChannels.Remove(n);
                                ((ChannelType)n).BitFields = Channel.K_READABLE | Channel.K_FAULTABLE | Channel.K_WRITABLE;
	                            n.SetI32Property("Index", port.Index);
	                            n.SetStringProperty("Model Path", port.Name);
	                            if (segmentsChanged)
	                            {
	                                ((ChannelType)n).DefaultValue = new double[1];
	                            }
	                        }
	                    }
	                    else
	                    {
                            BaseNodeType n;
                            if (!update || !bottom.BaseNodeType.FindNode(new[] { formattedName }, out n))
                            {
                                ((OutportGroup)bottom).AddOutport(new Outport(formattedName, String.Empty, String.Empty, 1, 1, new[] { 0.0 }, port.Index, port.Name));
                            }
                            else
                            {
                                n.TypeGUID = "03D3B995-1485-13A6-56ABA0860ADF91DF";
                                invalidChannels.Remove(n);
                                ((ChannelType)n).BitFields =  Channel.K_READABLE | Channel.K_FAULTABLE;
                                n.SetI32Property("Index", port.Index);
                                n.SetStringProperty("Model Path", port.Name);
                                if (segmentsChanged)
                                {
                                    ((ChannelType)n).DefaultValue = new double[1];
                                }
                            }
                        }
                    }
                }
                else
                {
                    // An unsegmented port becomes a single rows x cols channel.
                    var rows = port.Dims[0];
                    var cols = port.Dims[1];
                    var size = rows*cols;
                    var defaultValue = new double[size];
                    // A zero or negative dimension, e.g. Dims [0,4], is rejected.
                    if (size <= 0)
                    {
                        throw new ArgumentException("Invalid row or column dimension. Dimension values must be greater than zero.");
                    }

		            BaseNodeType temp;
		            // The channel is looked up in the bottom group, or at the section root when
		            // there is no group.
		            var existsInGroup = bottom != null? bottom.BaseNodeType.FindNode(new[] { channelName }, out temp) :
		                port.IsInput ? inports.BaseNodeType.FindNode(new[] { channelName }, out temp) : outports.BaseNodeType.FindNode(new[] { channelName }, out temp);

		            // A non-channel node with the channel's name is removed and recreated as a
		            // channel.
		            if (existsInGroup && !(temp is ChannelType))
		            {
		                temp.RemoveNode(true);
		                existsInGroup = false;
		            }

					if (update && existsInGroup)
					{
						temp.TypeGUID = port.IsInput ? "03D3B985-1485-13A6-56FC3200A1C00087" : "03D3B995-1485-13A6-56ABA0860ADF91DF";
						invalidChannels.Remove(temp);
						((ChannelType) temp).ColDim = cols;
						((ChannelType) temp).RowDim = rows;
                        ((ChannelType) temp).BitFields = port.IsInput ? Channel.K_READABLE | Channel.K_FAULTABLE | Channel.K_WRITABLE : Channel.K_READABLE | Channel.K_FAULTABLE; 
                        temp.SetI32Property("Index", port.Index);
						temp.SetStringProperty("Model Path", port.Name);
						// An existing default value is kept when its length still matches
						// rows*cols. Otherwise it is replaced with zeros of the new size.
						if (((ChannelType)temp).DefaultValue.Length != size)
						{
							((ChannelType)temp).DefaultValue = defaultValue;
						}
					}
					else
					{
						if (port.IsInput)
						{
							if (bottom == null)
							{
								inports.AddInport(new Inport(channelName, string.Empty, string.Empty, rows, cols, defaultValue, port.Index, port.Name));
							}
							else
							{
								((InportGroup) bottom).AddInport(new Inport(channelName, string.Empty, string.Empty, rows, cols, defaultValue, port.Index, port.Name));
							}
						}
						else
						{
							if (bottom == null)
							{
								outports.AddOutport(new Outport(channelName, string.Empty, string.Empty, rows, cols, defaultValue, port.Index, port.Name));
							}
							else
							{
								((OutportGroup) bottom).AddOutport(new Outport(channelName, string.Empty, string.Empty, rows, cols, defaultValue, port.Index, port.Name));
							}
						}
					}
				}
			}
		}

		internal void CreateParameters(ModelParamType[] modelparams, ModelParameters parameters, GlobalParameterScopes scope, string modelname, out Error error)
		{
			var noGroupList = new List<ModelParameter>();
			var groupedList = new Dictionary<ModelParameterGroup, List<ModelParameter>>();

			foreach (var s in modelparams)
			{
				var realTokens = new List<String>(StringArrayToNodePathUtils.NodePathToStringArray(s.ID));
				var createName = realTokens.Count == 2;
				var nameTokens = new List<String>(realTokens);
				string name;
				// Two-token IDs go to the section root. Under Target scope the first token is
				// dropped, so [M, Gain] is named from [Gain]. Otherwise it is replaced by
				// modelname, giving [modelname, Gain]. Longer IDs always get modelname as the
				// first token.
				if (createName && scope == GlobalParameterScopes.Target)
				{
					nameTokens.RemoveAt(0);
					name = StringArrayToNodePathUtils.PathArrayToString(nameTokens.ToArray());
				}
				else
				{
					nameTokens.RemoveAt(0);
					nameTokens.Insert(0, modelname);
					name = StringArrayToNodePathUtils.PathArrayToString(nameTokens.ToArray());
				}

				// The group path is the ID without its first and last tokens. For example, [M, A,
				// B, Gain] is placed under groups A then B.
				realTokens.RemoveAt(0);
				realTokens.RemoveAt(realTokens.Count - 1);
				var modelParam = new ModelParameter(s, name);

				if (createName)
				{
					noGroupList.Add(modelParam);
				}
				else
				{
					ModelDefaultGroup parent;
					CreateDefaultGroupHierarchy(parameters, realTokens, out parent, out error);
					List<ModelParameter> paramList;
					// Parameters are batched per group so each group gets one AddModelParameters
					// call. When the batch reports failure, each parameter is retried on its own.
					if (groupedList.TryGetValue((ModelParameterGroup) parent, out paramList))
					{
						paramList.Add(modelParam);
					}
					else
					{
						groupedList.Add((ModelParameterGroup) parent, new List<ModelParameter> {modelParam});
					}
				}
			}

			if (noGroupList.Count > 0)
			{
				if (!parameters.AddParameters(noGroupList.ToArray(), out error))
				{
					foreach (var param in noGroupList)
					{
						parameters.AddParameter(param, out error);
					}
				}
			}

			foreach (var paramGroups in groupedList)
			{
				if (!paramGroups.Key.AddModelParameters(paramGroups.Value.ToArray(), out error))
				{
					foreach (var param in paramGroups.Value)
					{
						paramGroups.Key.AddModelParameter(param, out error);
					}
				}
			}
			error = Error.NoError;
		}

		internal void CreateSignals(ModelSignalType[] modelsignals, ModelSignals signals, out Error error)
		{
			foreach (var val in modelsignals)
			{
				var path = val.GetPathString();
				var realTokens = new List<String>(StringArrayToNodePathUtils.NodePathToStringArray(path));
				var nameTokens = new List<String>(realTokens);
				// The last token is the signal name. The group path drops the first and last
				// tokens, so [M, A, sig] goes into group A, and [M, sig] goes to the section root.
				var name = nameTokens[nameTokens.Count - 1];
				realTokens.RemoveAt(0);
				realTokens.RemoveAt(realTokens.Count - 1);

				var modelSig = new ModelSignal(name, String.Empty, val.Dims[0], val.Dims[1], null, val.Idx, val.ID, path);
				// The flag is true when the model gives the signal no name (null or empty).
				modelSig.BaseNodeType.SetBooleanProperty("NoName?", string.IsNullOrEmpty(val.Name));
				if (realTokens.Count == 0)
				{
					signals.AddSignal(modelSig, out error);
				}
				else
				{
					ModelDefaultGroup parent;
					CreateDefaultGroupHierarchy(signals, realTokens, out parent, out error);
					((ModelSignalGroup)parent).AddModelSignal(modelSig, out error);
				}
			}
			error = Error.NoError;
		}

		private void InitializeLibrary(IModelLoader loader)
		{
			var error = loader.InitializeModelDLL();
			ThrowIncompatibleModelExceptionIfError(error);
		}

		/// <summary>
		/// Renames the model. Updates parameters exposing channels on the model, and any parameters that have
		/// an expression on a parameter of the model.
		/// </summary>
		/// <param name="NewName">New name of the model.</param>
		/// <returns>returns true if rename is successful, false otherwise.</returns>
		/// <seealso cref="BaseNode.RenameNode"/>
		public override bool RenameNode(string NewName)
		{
			// Parameter expressions are updated only after the rename succeeds, and use the new
			// name.
			bool result = base.RenameNode(NewName);
			if(result)
			{
				ModelUtilities.UpdateParameterExpressions(NewName, myNode);
			}
			return result;
		}

		/// <summary>
		/// Returns information about the model, such as modified time and dll size.
		/// </summary>
		/// <returns>Dictionary of properties</returns>
		public Dictionary<string, string> GetModelDetails()
		{
			Dictionary<string, string> properties = new Dictionary<string, string>();
			// Details are gathered only when DLLPath resolves to a non-empty path.
			if (!String.IsNullOrEmpty(DLLPath.GetAbsolutePath(Utilities.StripPath(GetDocumentPath()))))
			{
				try
				{
					var modTime = TimeConvertor.LabVIEWTimestampToDateTime(_DLLTimestamp);
                    // A base rate of 1000 microseconds gives 1000 Hz. A zero base rate gives
                    // infinity rather than an exception.
                    var modRate = 1e6 / BaseRate;
					properties.Add(ModificationDatePropertyName, modTime.ToString(CultureInfo.InvariantCulture));
					properties.Add(FileSizePropertyName, _DLLSize.ToString(CultureInfo.InvariantCulture));
					if (!String.IsNullOrEmpty(FileVersion))
					{
						properties.Add(FileVersionPropertyName, FileVersion);
					}
					if (!String.IsNullOrEmpty(ProductName))
					{
						properties.Add(ProductNamePropertyName, ProductName);
					}
					if (!String.IsNullOrEmpty(InternalName))
					{
						properties.Add(InternalNamePropertyName, InternalName);
					}
					if (!String.IsNullOrEmpty(CompanyName))
					{
						properties.Add(CompanyNamePropertyName, CompanyName);
					}
					if (!String.IsNullOrEmpty(LegalCopyright))
					{
						properties.Add(LegalCopyrightPropertyName, LegalCopyright);
					}
					if (!String.IsNullOrEmpty(FileDescription))
					{
						properties.Add(FileDescriptionPropertyName, FileDescription);
					}
					properties.Add(BitnessPropertyName, ModelBitness.ToString(CultureInfo.InvariantCulture));
					properties.Add(ModelRatePropertyName, modRate.ToString(CultureInfo.InvariantCulture));
				}
				// File processing errors are silently ignored
				catch (Exception)
				{
				}
			}
			// When an exception occurs part way through, the entries added before it remain in the
			// result.
			return properties;
		}

		/// <summary>
		/// Imports specified parameters from modelparams section into the model.
		/// </summary>
		/// <param name="parameters">Collection of parameters to import</param>
		public bool ImportParameters(IEnumerable<ModelParameter> parameters)
		{
			var invalidNames = new List<BaseNodeType>();
			var paramsSuccess = true;
			// This snapshot is taken before the section's parameter lists are cleared below, so
			// the duplicate check sees the parameters present when the call began.
			var oldParams = GetParametersSection().GetParameters(true);
            RemoveTemporaryParameters((SectionType)GetParametersSection().BaseNodeType);

            foreach (var param in parameters)
			{
			    if (!oldParams.Any(importedParam => importedParam.ModelPath.Equals(param.ModelPath)))
				{
					// The first token is dropped and the last is the parameter name, leaving
					// Length-2 group levels. [M, A, B, Gain] gives l = 2 (groups A, B). [M, Gain]
					// gives l = 0, and the parameter is added at the section root.
					var names = StringArrayToNodePathUtils.NodePathToStringArray(param.ModelPath);
					Error e = Error.NoError;
					// err starts as a failure, so a parent that is not a ModelParameterGroup (the
					// null-conditional call is skipped) still counts as a failed add.
					Error err = new Error(ErrorCode.SDFModel_AddParameterFailure);
					var l = names.Length - 2;
					if (l > 0)
					{
						var list = names.ToList().GetRange(1, l);
						ModelDefaultGroup parent;
						// update is true only so found groups are removed from invalidNames. The
						// list starts empty, so nothing else reads it.
						CreateDefaultGroupHierarchy(GetParametersSection(), list, out parent, true, ref invalidNames, out e);
						var parentParamsGroup = parent as ModelParameterGroup;
						parentParamsGroup?.AddModelParameter(param, out err);
                    }
                    else
                    {
                        GetParametersSection().AddParameter(param, out err);
                    }
					// Continue to return false to the caller if we've already failed to add a parameter.
					if (e.IsError || err.IsError)
					{
						paramsSuccess = false;
					}
				}
			}
			return paramsSuccess;
        }

        private void RemoveTemporaryParameters(SectionType section)
        {
            // This replaces the Parameter list of this section and, recursively, of every nested
            // section with an empty list.
            section.Parameter = new List<ParameterType>();
            foreach (SectionType s in section.Section)
            {
                RemoveTemporaryParameters(s);
            }
        }

		/// <summary>
		/// Imports specified signals into the model.
		/// </summary>
		/// <param name="signals">Collection of signals to import</param>
		public bool ImportSignals(IEnumerable<ModelSignal> signals)
		{
            var invalidNames = new List<BaseNodeType>();
			var signalsSuccess = true;
			var oldSignals = GetSignalsSection().GetSignals(true);

			foreach (var sig in signals)
			{
				if (!oldSignals.Any(importedSignal => importedSignal.ModelPath.Equals(sig.ModelPath)))
				{
					// Group placement uses Path, while the duplicate check above compares
					// ModelPath.
					var names = StringArrayToNodePathUtils.NodePathToStringArray(sig.Path);
                    Error e = Error.NoError;
                    Error err = new Error(ErrorCode.SDFModel_AddParameterFailure);
					var l = names.Length - 2;
					if (l > 0)
					{
						var list = names.ToList().GetRange(1, l);
						ModelDefaultGroup parent;
						CreateDefaultGroupHierarchy(GetSignalsSection(), list, out parent, true, ref invalidNames, out e);
						var parentSignalsGroup = parent as ModelSignalGroup;
						parentSignalsGroup?.AddModelSignal(sig, out err);
					}
					else
					{
						GetSignalsSection().AddSignal(sig, out err);
					}
					// Continue to return false to the caller if we've already failed to add a signal.
					if (e.IsError || err.IsError)
					{
						signalsSuccess = false;
					}
				}
			}

			return signalsSuccess;
		}

		/// <summary>
		/// Removes the specified parameters from the model.
		/// </summary>
		/// <param name="parameters">Collection of parameters to remove</param>
		/// <remarks>Any parameter groups that are left empty as a result of removing the parameters will
		/// also be removed from the model.</remarks>
		public void RemoveParameters(IEnumerable<ModelParameter> parameters)
		{
			// ToDictionary throws when two existing parameters share a ModelPath.
			var existingParameters = GetParametersSection().GetParameters(true).ToDictionary(p => p.ModelPath);
			foreach (var param in parameters)
			{
				ModelParameter existing;
				if (existingParameters.TryGetValue(param.ModelPath, out existing))
				{
					existing?.BaseNodeType.RemoveNode(true);
				}
			}
			// Empty groups are pruned only when something was requested for removal.
			if (parameters.Any())
			{
				RemoveEmptySections(GetParametersSection());
			}
		}

		/// <summary>
		/// Removes the specified signals from the model.
		/// </summary>
		/// <param name="signals">Collection of signals to remove</param>
		/// <remarks>Any signal groups that are left empty as a result of removing the signals will also
		/// be removed from the model.</remarks>
		public void RemoveSignals(IEnumerable<ModelSignal> signals)
		{
			var existingSignals = GetSignalsSection().GetSignals(true).ToDictionary(s => s.ModelPath);
			foreach (var sig in signals)
			{
				ModelSignal existing;
				if (existingSignals.TryGetValue(sig.ModelPath, out existing))
				{
					existing?.BaseNodeType.RemoveNode(true);
				}
			}
			if (signals.Any())
			{
				RemoveEmptySections(GetSignalsSection());
			}
		}

		/// <summary>
		/// This is depth first: children are pruned before their parent is checked, so a group
		/// holding only empty groups is removed too. Non-section nodes end the recursion and are
		/// never removed here.
		/// </summary>
		private void RemoveEmptySections(BaseNode node)
		{
			if (node as Section == null)
			{
				return;
			}
			foreach (var n in node.GetChildren())
            {
                RemoveEmptySections(n);
            }
            if (node.GetChildren().Length == 0)
            {
                node.RemoveNode();
            }
        }

        private void ThrowIncompatibleModelExceptionIfError(Error error)
		{
			// A null or non-error value passes. Otherwise the error is rethrown under
			// ModelExceptionImportModel, and {0:d} prints the enum's numeric value.
			if (ReferenceEquals(error, null) || !error.IsError)
			{
				return;
			}

			throw new VeriStandException(ErrorCode.ModelExceptionImportModel, String.Format(CultureInfo.InvariantCulture, "NI VeriStand Error {0:d}: {1}", ErrorCode.ModelExceptionImportModel, error.Message));
		}
		
		/// <summary>
		/// This loads from the stored DLLPath. The rate outputs are discarded, so stored properties
		/// are not changed.
		/// </summary>
		private IModelLoader CreateModelLoaderAndInitializeModel()
		{
			var modelLoader = ModelLoaderFactory.Create(DLLPath.GetAbsolutePath(Utilities.StripPath(GetDocumentPath())));
			InitializeLibrary(modelLoader);
			double baseRate;
			int numberOfInports, numberOfOutports;
			int stateAccess;
			var error = modelLoader.InitializeModel(0, out baseRate, out numberOfInports, out numberOfOutports, out stateAccess);
			ThrowIncompatibleModelExceptionIfError(error);
			return modelLoader;
		}
		
		/// <summary>
		/// Each call is null-conditional so this can run in a finally when creation failed. The
		/// order is: finalize the model, free the library, dispose the loader.
		/// </summary>
		private void FinalizeModelAndDestroyModelLoader(IModelLoader modelLoader)
		{
			//Finalize the model itself
			modelLoader?.FinalizeModel();
			//Free the VeriStand Model DLL from memory
			modelLoader?.FinalizeLibrary();
			//Free the model factory resources
			modelLoader?.Dispose();
		}
		#endregion
        
        #region Internal Methods

        /// <summary>
        /// This wraps an existing node without calling Initialize, so its stored properties are
        /// kept.
        /// </summary>
        internal Model(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}

		internal Model(SectionType node)
		{
			myNode = node;
		}

		/// <summary>
		/// Default Constructor for type System.SystemDefinitionAPI.Model.
		/// </summary>
		internal Model()
		{
			// A node must be assigned before any property is accessed.
			myNode = null;
		}

		/// <summary>
		/// Constructs a new Model object.
		/// </summary>
		/// <param name="Name">Name of model</param>
		/// <param name="Description">Description of model</param>
		/// <param name="ModelPath">Full path to model</param>
		/// <param name="Processor">Processor where model should execute</param>
		/// <param name="Decimation">Decimation</param>
		/// <param name="InitialState">Starts execution in deployed or configured state. 1 indicates deployed state, and 2 indicates configured state.</param>
		/// <param name="SegmentVectors">Specifies whether to segment one-dimensional model signals and model parameters into elements</param>
		/// <param name="ImportParameters">specifies if the parameters should be read from the model and added to the system definition</param>
		/// <param name="ImportSignals">specifies if the signals should be read from the model and added to the system definition</param>
        public Model(string Name, string Description, string ModelPath, int Processor, int Decimation, UInt16 InitialState, bool SegmentVectors, bool ImportParameters, bool ImportSignals)
		{
			myNode = new SectionType(Name, "03D3B9C4-1485-13A6-561FC9BB21813875");
			Initialize();
			_Description = Description;
			_Processor = Processor;
			_Decimation = Decimation;
			_SegmentVectors = SegmentVectors;
			Error error;
			ImportModelInformation(Name, ModelPath, InitialState, ImportParameters, ImportSignals, out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}

		/// <summary>
		/// Constructs a new Model object.
		/// </summary>
		/// <param name="Name">Name of model</param>
		/// <param name="Description">Description of model</param>
		/// <param name="ModelPath">Full path to model</param>
		/// <param name="Processor">Processor where model should execute</param>
		/// <param name="Decimation">Decimation</param>
		/// <param name="InitialState">Starts execution in deployed or configured state. 1 indicates deployed state, and 2 indicates configured state.</param>
		/// <param name="SegmentVectors">Specifies whether to segment one-dimensional model signals and model parameters into elements</param>
		/// <param name="ImportParameters">specifies if the parameters should be read from the model and added to the system definition</param>
		/// <param name="ImportSignals">specifies if the signals should be read from the model and added to the system definition</param>
		/// <param name="NIVeriStandServerPort">The port the model's NI VeriStand server should listen on (obsolete)</param>
		public Model(string Name, string Description, string ModelPath, int Processor, int Decimation, UInt16 InitialState, bool SegmentVectors, bool ImportParameters, bool ImportSignals, UInt32 NIVeriStandServerPort)
		{
			myNode = new SectionType(Name, "03D3B9C4-1485-13A6-561FC9BB21813875");
			Initialize();
			_Description = Description;
			_Processor = Processor;
			_Decimation = Decimation;
			_SegmentVectors = SegmentVectors;
			Error error;
			ImportModelInformation(Name, ModelPath, InitialState, ImportParameters, ImportSignals, out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}

		/// <summary>
		/// ~ Destructor for type System.SystemDefinitionAPI.Model.
		/// </summary>
#pragma warning disable 0628
		~Model()
		{
			myNode = null;
		}
#pragma warning restore 0628
		internal override void Initialize()
		{
			base.Initialize();

			myNode.SetDoubleProperty("Base Rate", Convert.ToDouble(0, CultureInfo.InvariantCulture));
			myNode.SetI32Property("DLL Size", Convert.ToInt32(0, CultureInfo.InvariantCulture));
			myNode.SetDoubleProperty("DLL Timestamp", Convert.ToDouble(0, CultureInfo.InvariantCulture));
			myNode.SetI32Property("Decimation", Convert.ToInt32(1, CultureInfo.InvariantCulture));
			myNode.SetI32Property("Import Definition ID", Convert.ToInt32(0, CultureInfo.InvariantCulture));
			myNode.SetI32Property("ID", Convert.ToInt32(0, CultureInfo.InvariantCulture));
			myNode.SetDoubleProperty("Model Timestamp", Convert.ToDouble(0, CultureInfo.InvariantCulture));
			// AutomaticProcessorValue (-2) is the default processor.
			myNode.SetI32Property("Processor", Convert.ToInt32(AutomaticProcessorValue, CultureInfo.InvariantCulture));
			myNode.SetBooleanProperty("Show Unnamed Signals", Convert.ToBoolean(false, CultureInfo.InvariantCulture));
			myNode.SetDoubleProperty("User Rate", Convert.ToDouble(0, CultureInfo.InvariantCulture));
			myNode.SetU32Property("visible", Convert.ToUInt32(0, CultureInfo.InvariantCulture));
			myNode.SetBooleanProperty("blocks only", Convert.ToBoolean(false, CultureInfo.InvariantCulture));
			myNode.SetBooleanProperty("Segment Vectors", Convert.ToBoolean(true, CultureInfo.InvariantCulture));
			myNode.SetStringProperty("MD5", Convert.ToString(string.Empty, CultureInfo.InvariantCulture));
			// 6012 is the same value the overloads without a port pass for the obsolete parameter.
			myNode.SetU32Property("NIVeriStandServer Port", Convert.ToUInt32(6012, CultureInfo.InvariantCulture));
		}

		internal virtual double _BaseRate
		{
			get
			{
				double value;
				myNode.GetDoubleProperty("Base Rate", out value);
				return value;
			}
			set
			{
				myNode.SetDoubleProperty("Base Rate", value);
			}
		}

		/// <summary>
		/// The base rate, in microseconds, of the current model
		/// </summary>
		public virtual double BaseRate
		{
			get
			{
				return _BaseRate;
			}
		}

		internal virtual int _DLLSize
		{
			get
			{
				int value;
				myNode.GetI32Property("DLL Size", out value);
				return value;
			}
			set
			{
				myNode.SetI32Property("DLL Size", value);
			}
		}

		/// <summary>
		/// Size of model in bytes
		/// </summary>
		public virtual int DLLSize
		{
			get
			{
				return _DLLSize;
			}
		}

		internal virtual double _DLLTimestamp
		{
			get
			{
				Double value;
				myNode.GetDoubleProperty("DLL Timestamp", out value);
				return value;
			}
			set
			{
				myNode.SetDoubleProperty("DLL Timestamp", value);
			}
		}

		/// <summary>
		/// DLL timestamp of model
		/// </summary>
		public virtual double DLLTimestamp
		{
			get
			{
				return _DLLTimestamp;
			}
		}

		/// <summary>
		/// Gets the bitness of the model.
		/// </summary>
		public virtual int ModelBitness
		{
			get
			{
				Int32 value;
				myNode.GetI32Property("Model Bitness", out value);
				return value;
			}
			internal set
			{
				myNode.SetI32Property("Model Bitness", value);
			}
		}

		internal virtual int _Decimation
		{
			get
			{
				int value;
				myNode.GetI32Property("Decimation", out value);
				return value;
			}
			set
			{
				myNode.SetI32Property("Decimation", value);
			}
		}

		/// <summary>
		/// Model execution decimation. Dictates rate at which the model will execute channel values on the target.
		/// Model rate = (model base rate) * (model decimation).
		/// </summary>
		public virtual int Decimation
		{
			get
			{
				return _Decimation;
			}
			set
			{
				_Decimation = value;
			}
		}

		internal virtual int _ImportDefinitionID
		{
			get
			{
				int value;
				myNode.GetI32Property("Import Definition ID", out value);
				return value;
			}
			set
			{
				myNode.SetI32Property("Import Definition ID", value);
			}
		}

		internal virtual int ImportDefinitionID
		{
			get
			{
				return _ImportDefinitionID;
			}
		}

		internal virtual int _ModelID
		{
			get
			{
				int value;
				myNode.GetI32Property("ID", out value);
				return value;
			}
			set
			{
				myNode.SetI32Property("ID", value);
			}
		}

		internal virtual int ModelID
		{
			get
			{
				return _ModelID;
			}
		}

		internal virtual double _ModelTimestamp
		{
			get
			{
				double value;
				myNode.GetDoubleProperty("Model Timestamp", out value);
				return value;
			}
			set
			{
				myNode.SetDoubleProperty("Model Timestamp", value);
			}
		}

		/// <summary>
		/// Timestamp of model
		/// </summary>
		public virtual double ModelTimestamp
		{
			get
			{
				return _ModelTimestamp;
			}
		}

		internal virtual int _Processor
		{
			get
			{
				int value;
				myNode.GetI32Property("Processor", out value);
				return value;
			}
			set
			{
				myNode.SetI32Property("Processor", value);
			}
		}

		/// <summary>
		/// Processor that model should execute on.
		/// </summary>
		public virtual int Processor
		{
			get
			{
				return _Processor;					
			}
			set
			{
                _Processor = value;
            }
		}

		internal virtual bool _ShowUnnamedSignals
		{
			get
			{
				bool value;
				myNode.GetBooleanProperty("Show Unnamed Signals", out value);
				return value;
			}
			set
			{
				myNode.SetBooleanProperty("Show Unnamed Signals", value);
			}
		}

		/// <summary>
		/// Deprecated.
		/// </summary>
		public virtual bool ShowUnnamedSignals
		{
			get
			{
				return _ShowUnnamedSignals;
			}
		}

		internal virtual double _UserRate
		{
			get
			{
				double value;
				myNode.GetDoubleProperty("User Rate", out value);
				return value;
			}
			set
			{
				myNode.SetDoubleProperty("User Rate", value);
			}
		}

		/// <summary>
		/// Deprecated.
		/// </summary>
        [Obsolete("This property is obsolete. Use BaseRate instead.", false)]
		public virtual double UserRate
		{
			get
			{
				return _UserRate;
			}
		}

		internal virtual UInt32 _Visible
		{
			get
			{
				UInt32 value;
				myNode.GetU32Property("visible", out value);
				return value;
			}
			set
			{
				myNode.SetU32Property("visible", value);
			}
		}

		internal virtual UInt32 Visible
		{
			get
			{
				return _Visible;
			}
		}

		internal virtual bool _BlocksOnly
		{
			get
			{
				bool value;
				myNode.GetBooleanProperty("blocks only", out value);
				return value;
			}
			set
			{
				myNode.SetBooleanProperty("blocks only", value);
			}
		}

		internal virtual bool BlocksOnly
		{
			get
			{
				return _BlocksOnly;
			}
		}

		internal virtual bool _SegmentVectors
		{
			get
			{
				bool value;
				myNode.GetBooleanProperty("Segment Vectors", out value);
				return value;
			}
			set
			{
				myNode.SetBooleanProperty("Segment Vectors", value);
			}
		}

		/// <summary>
		/// Indicates whether model signals are segmented.
		/// </summary>
		public virtual bool SegmentVectors
		{
			get
			{
				return _SegmentVectors;
			}
		}

		internal virtual string _MD5
		{
			get
			{
				string value;
				myNode.GetStringProperty("MD5", out value);
				return value;
			}
			set
			{
				myNode.SetStringProperty("MD5", value);
			}
		}

		/// <summary>
		/// MD5 signature of model.
		/// </summary>
		public virtual string MD5
		{
			get
			{
				return _MD5;
			}
		}

		/// <summary>
		/// Deprecated. NI VeriStand does not support uncompiled The MathWorks, Inc. Simulink® models. To resolve this issue, compile the model into a compatible binary.
		/// </summary>
		[Obsolete("This property is obsolete. NI VeriStand does not support uncompiled The MathWorks, Inc. Simulink® models. To resolve this issue, compile the model into a compatible binary.", false)]
		public virtual UInt32 NIVeriStandServerPort { get; set; }

	    internal virtual DependentFile _DLLPath
	    {
	        // Each read builds a new DependentFile from the node. Changes to the returned object
	        // are not stored unless it is assigned back.
	        get
	        {
	            string path;
	            DependentFilePropertyType type;
	            string version;
	            bool forceDownload;
	            string rtDestination;
	            string supportedTarget;
	            string md5;
	            myNode.GetDependentFileValue("DLL Path", out path, out type, out version, out forceDownload,
	                out rtDestination, out supportedTarget, out md5);
	            return new DependentFile(path, Utilities.DFPTtoDFT(type), version, forceDownload, rtDestination, supportedTarget,
	                md5);
	        }
	        set
	        {
	            // Assigning null leaves the stored value unchanged.
	            if (value != null)
	            {
	                myNode.SetDependentFileValue("DLL Path", value.Path, Utilities.DFTtoDFPT(value.Type), value.Version,
	                    value.ForceDownload, value.RTDestination, value.SupportedTarget, value.MD5);
                }
            }
        }

        /// <summary>
        /// Path to model.
        /// </summary>
        public virtual DependentFile DLLPath
		{
			get
			{
				return _DLLPath;
			}
		}

		internal virtual DependentFile _ModelPath
		{
			get
			{
				string path;
				DependentFilePropertyType type;
				string version;
				bool forceDownload;
				string rtDestination;
				string supportedTarget;
				string md5;
				myNode.GetDependentFileValue("Model Path", out path, out type, out version, out forceDownload, out rtDestination, out supportedTarget, out md5);
				return new DependentFile(path, Utilities.DFPTtoDFT(type), version, forceDownload, rtDestination, supportedTarget, md5);
			}
			set
			{
				if (value != null)
				{
					myNode.SetDependentFileValue("Model Path", value.Path, Utilities.DFTtoDFPT(value.Type), value.Version, value.ForceDownload, value.RTDestination, value.SupportedTarget, value.MD5);
				}
			}
		}

		/// <summary>
		/// Path to original model, where DLL Path is path to model on target system.
		/// </summary>
		public virtual DependentFile ModelPath
		{
			get
			{
				return _ModelPath;
			}
		}

		internal virtual string _FileVersion
		{
			get
			{
				string value;
				myNode.GetStringProperty("File Version", out value);
				return value;
			}
			set
			{
				myNode.SetStringProperty("File Version", value);
			}
		}

		/// <summary>
		/// File version of model.
		/// </summary>
		public virtual string FileVersion
		{
			get
			{
				return _FileVersion;
			}
		}

		internal virtual string _ProductName
		{
			get
			{
				string value;
				myNode.GetStringProperty("Product Name", out value);
				return value;
			}
			set
			{
				myNode.SetStringProperty("Product Name", value);
			}
		}

		/// <summary>
		/// Product name of model.
		/// </summary>
		public virtual string ProductName
		{
			get
			{
				return _ProductName;
			}
		}

		internal virtual string _InternalName
		{
			get
			{
				string value;
				myNode.GetStringProperty("Internal Name", out value);
				return value;
			}
			set
			{
				myNode.SetStringProperty("Internal Name", value);
			}
		}

		/// <summary>
		/// Internal Name of model.
		/// </summary>
		public virtual string InternalName
		{
			get
			{
				return _InternalName;
			}
		}

		internal virtual string _CompanyName
		{
			get
			{
				string value;
				myNode.GetStringProperty("Company Name", out value);
				return value;
			}
			set
			{
				myNode.SetStringProperty("Company Name", value);
			}
		}

		/// <summary>
		/// Company name of model.
		/// </summary>
		public virtual string CompanyName
		{
			get
			{
				return _CompanyName;
			}
		}

		internal virtual string _LegalCopyright
		{
			get
			{
				string value;
				myNode.GetStringProperty("Legal Copyright", out value);
				return value;
			}
			set
			{
				myNode.SetStringProperty("Legal Copyright", value);
			}
		}

		/// <summary>
		/// Copyright of model.
		/// </summary>
		public virtual string LegalCopyright
		{
			get
			{
				return _LegalCopyright;
			}
		}

		internal virtual string _FileDescription
		{
			get
			{
				string value;
				myNode.GetStringProperty("File Description", out value);
				return value;
			}
			set
			{
				myNode.SetStringProperty("File Description", value);
			}
		}

		/// <summary>
		/// File description of model.
		/// </summary>
		public virtual string FileDescription
		{
			get
			{
				return _FileDescription;
			}
		}

		/// <summary>
		/// Gets the Execution section.
		/// </summary>
		/// <returns>Returns Execution Section.</returns>
		public Execution GetExecutionSection()
		{
			var acceptableGUIDs = new[]{"03D3BA9F-1485-13A6-56E3D5196780015F"};

			// Only direct children are searched. The first child with the matching type GUID is
			// returned, and null when there is none.
			foreach (var s in myNode.GetNodeChildren(false))
			{
				if (acceptableGUIDs.Contains(s.TypeGUID))
				{
					return (Execution)Utilities.BaseNodeFixType(new Execution((SectionType)s));
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the Inports section.
		/// </summary>
		/// <returns>Returns Inports Section.</returns>
		public Inports GetInportsSection()
		{
			var acceptableGUIDs = new[]{"03D3B9E3-1485-13A6-56035B19B2245EB3"};

			foreach (var s in myNode.GetNodeChildren(false))
			{
				if (acceptableGUIDs.Contains(s.TypeGUID))
				{
					return (Inports)Utilities.BaseNodeFixType(new Inports((SectionType)s));
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the Outports section.
		/// </summary>
		/// <returns>Returns Outports Section</returns>
		public Outports GetOutportsSection()
		{
			var acceptableGUIDs = new[]{"03D3B9F3-1485-13A6-5698C14838D6AA3C"};

			foreach (var s in myNode.GetNodeChildren(false))
			{
				if (acceptableGUIDs.Contains(s.TypeGUID))
				{
					return (Outports)Utilities.BaseNodeFixType(new Outports((SectionType)s));
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the ModelParameters section.
		/// </summary>
		/// <returns>Returns ModelParameters section.</returns>
		public ModelParameters GetParametersSection()
		{
			var acceptableGUIDs = new[]{"03D3BB0C-1485-13A6-56E10CEFF755E7D3"};

			foreach (var s in myNode.GetNodeChildren(false))
			{
				if (acceptableGUIDs.Contains(s.TypeGUID))
				{
					return (ModelParameters)Utilities.BaseNodeFixType(new ModelParameters((SectionType)s));
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the ModelSignals section.
		/// </summary>
		/// <returns>Returns the ModelSignals section.</returns>
		public ModelSignals GetSignalsSection()
		{
			var acceptableGUIDs = new[]{"03D3BA31-1485-13A6-567CA69E9D2E71D5"};

			foreach (var s in myNode.GetNodeChildren(false))
			{
				if (acceptableGUIDs.Contains(s.TypeGUID))
				{
					return (ModelSignals)Utilities.BaseNodeFixType(new ModelSignals((SectionType)s));
				}
			}

			return null;
		}

		internal bool AddExecutionSection(Execution execution)
		{
			// A null section is not added and reports false.
			if (execution == null)
			{
				return false;
			}

			var sections = new[]{(SectionType)execution.myNode};
			// DuplicateOp.Skip skips a duplicate instead of replacing it.
			return myNode.AddMultipleSectionType(ref sections, DuplicateOp.Skip);
		}

		internal bool AddInportsSection(Inports inports)
		{
			if (inports == null)
			{
				return false;
			}

			var sections = new[]{(SectionType)inports.myNode};
			return myNode.AddMultipleSectionType(ref sections, DuplicateOp.Skip);
		}

		internal bool AddOutportsSection(Outports outports)
		{
			if (outports == null)
			{
				return false;
			}

			var sections = new[]{(SectionType)outports.myNode};
			return myNode.AddMultipleSectionType(ref sections, DuplicateOp.Skip);
		}

		internal bool AddParametersSection(ModelParameters parameters)
		{
			if (parameters == null)
			{
				return false;
			}

			var sections = new[]{(SectionType)parameters.myNode};
			return myNode.AddMultipleSectionType(ref sections, DuplicateOp.Skip);
		}

		internal bool AddSignalsSection(ModelSignals signals)
		{
			if (signals == null)
			{
				return false;
			}

			var sections = new[]{(SectionType)signals.myNode};
			return myNode.AddMultipleSectionType(ref sections, DuplicateOp.Skip);
		}
		#endregion
        #region Constants

		/// <summary>Default value of Processor property</summary>
		public const int AutomaticProcessorValue = -2;

        #endregion

        #region Private Fields

        /// <summary>
        /// A null field means the cache has not been built yet, or was cleared by a reload.
        /// </summary>
        private ModelParameters _allParameters;
        private ModelSignals _allSignals;

        #endregion

        #region Constants

        /// <summary>
        /// These are the keys of the dictionary returned by GetModelDetails.
        /// </summary>
        internal const string ModificationDatePropertyName = "Modification date/time";
		internal const string FileSizePropertyName = "File size (bytes)";
		internal const string FileVersionPropertyName = "File version";
		internal const string ProductNamePropertyName = "Product name";
		internal const string InternalNamePropertyName = "Internal name";
		internal const string CompanyNamePropertyName = "Company name";
		internal const string LegalCopyrightPropertyName = "Legal copyright";
		internal const string FileDescriptionPropertyName = "File description";
		internal const string BitnessPropertyName = "Bitness";
		internal const string ModelRatePropertyName = "Model rate (Hz)";

		#endregion
	}
}
