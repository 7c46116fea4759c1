using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI.ModelSupport
{
    /// <summary>
    /// Lifecycle as stated by the members below. InitializeModelDLL may be called first; otherwise
    /// InitializeModel does it. GetModelBitness needs one of the two to have run and reports 0 on
    /// error. FinalizeModel shuts the model down but keeps it loaded, so InitializeModel can be
    /// called again to restart. FinalizeLibrary ends the instance for good, and nothing may be
    /// called on it afterwards. GetInputOutputPorts takes outputs before inputs, the reverse of the
    /// inport-then-outport order of InitializeModel's out parameters, so arguments are easy to swap
    /// by mistake. In GetParameters and GetSignals an empty regular expression means no filtering.
    /// With importOnlyNamedSignals set, signals without a physical address are dropped.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
    interface IModelLoader : IDisposable
    {
        /// <summary>
        /// Initializes the DLL for this model instance.
        /// If InitializeDLL is not called before InitializeModel(),
        /// it is done automatically by InitializeModel().
        /// </summary>
        Error InitializeModelDLL();

        /// <summary>
        /// Calls the finalize entry point of the model. This completes the shutdown of the model.
        /// The model instance can no longer be used after this call is invoked.
        /// </summary>
        void FinalizeLibrary();

        /// <summary>
        /// Calls the terminate entry point of the model. This completes the shutdown of the model but does not unload it.
        /// In order to restart, InitializeModel() must be called afterwards
        /// </summary>
        void FinalizeModel();

        /// <summary>
        /// Calls the initialize entry point of the model and retrieves relevant data for the rest of the operations.
        /// </summary>
        /// <param name="finalTime">Final time of the simulation.</param>
        /// <param name="timeStep">The sample rate of the model as requested by the model.</param>
        /// <param name="numberOfInports">The number of inports of the model.</param>
        /// <param name="numberOfOutports">The number of outports of the model.</param>
        /// <param name="numberOfTasks">The number of tasks created by the model.</param>
        Error InitializeModel(
            double finalTime,
            out double timeStep,
            out int numberOfInports,
            out int numberOfOutports,
            out int numberOfTasks);

        /// <summary>
        /// Gets the bitness of the model. This function requires that InitializeModel()
        /// or InitializeDLL()  be called before using it.
        /// </summary>
        /// <param name="bitness">Returns the model bitness (32 or 64) as detected by the targetName string.
        ///     Returns 0 in case of error.
        /// </param>
        void GetModelBitness(out int bitness);

        /// <summary>
        /// Returns the inports and outports of the model.
        /// It invokes the outports() and inports() entry points in the library and populates two arrays with the ports information.
        /// </summary>
        /// <param name="outPorts">The outports of the model.</param>
        /// <param name="inPorts">The inports of the model.</param>
        /// <returns>The number of ports.</returns>
        int GetInputOutputPorts(out ModelPortType[] outPorts, out ModelPortType[] inPorts);

        /// <summary>
        /// Returns the information about all the parameters in the model, including the Title, Hierarchical Name,
        /// Physical Address, Minimum, Maximum, Type and whether it is a Tunable parameter. If control paths are 
        /// defined, it also includes Output information.
        /// </summary>
        /// <param name="regularExpression">The regular expression to be used for matching parameters, or an empty string ("") for
        /// no filtering.</param>
        /// <returns>The parameters information retrieved from model.</returns>
        ModelParamType[] GetParameters(string regularExpression);

        /// <summary>
        /// Returns the information about all the parameters in the model, including the Title, Hierarchical Name,
        /// Physical Address, Minimum, Maximum, Type and whether it is a Tunable parameter. If control paths are 
        /// defined, it also includes Output information.
        /// </summary>
        /// <returns>The parameters information retrieved from model.</returns>
        ModelParamType[] GetParameters();

        /// <summary>
        /// Returns the information about all the signals in the model, including the Title, Hierarchical Name,
        /// Physical Address, Array Size, Data Type and whether it has "Non direct feedthrough" capability. 
        /// </summary>
        /// <returns>The signal information retrieved from model.</returns>
        ModelSignalType[] GetSignals();

        /// <summary>
        /// Returns the information about the signals in the model, filtered using a regular expression
        /// in the "Import" field that matches either the Title or the Fully Qualified Path.
        /// Regular expressions use the .NET regex flavor, as described by the Microsoft .NET Framework documentation
        /// for the System.RegularExpressions namespace.
        /// </summary>
        /// <param name="regularExpression">
        /// The regular expression to be used for matching signals, or an empty string ("") for
        /// no filtering. 
        /// </param>
        /// <param name="importOnlyNamedSignals">
        /// If true, only signals with non-empty physical addresses are returned.
        /// </param>
        /// <returns> The signal information retrieved from model.</returns>
        ModelSignalType[] GetSignals(string regularExpression, bool importOnlyNamedSignals);
    }
}
