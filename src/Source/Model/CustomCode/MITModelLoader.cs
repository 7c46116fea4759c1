/*
 * Loads one model library file and exposes its ports, parameters and signals through the
 * IModelLoader interface. Every query goes through MDLWrap static calls keyed by the integer
 * handle that InitializeModelDLL stores, so that method must run before any other call. The port
 * and signal queries first call with index -1 to get a count and then fetch one entry per index,
 * while parameters come back as parallel arrays from a single -1 call. Dispose releases the
 * library once through FinalizeLibrary and then marks the object disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemDefinitionAPI.ModelSupport;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI.CustomCode.ModelSupport
{
    internal class MITModelLoader : IModelLoader
    {
        /// <summary>
        /// Shared error code for both a failed library load and a failed model initialization, so
        /// callers can only tell the two apart by the call that returned it.
        /// </summary>
        private const uint ModelDllNotLoadedError = 4294659593u;

        internal string ModelPath { get; }

        // Indicates whether the model is loaded successfully
        private int _modelHandle;

        internal MITModelLoader(string filePath)
        {
            // Reading TheInstance runs the nested SingletonCreator's static initializer, which
            // loads the wrapper DLL once per process before any MDLWrap call on this object; the
            // value itself is discarded.
            var unused = MDL_DLL_Loader.TheInstance; // To ensure that SFunctionWrap.dll is loaded.
            ModelPath = filePath;
        }

        public Error InitializeModelDLL()
        {
            var fileInfo = new FileInfo(ModelPath); // Sanity check
            // The handle is kept even when it is negative, so FinalizeLibrary and FinalizeModel
            // can see the failure and skip their wrapper calls.
            _modelHandle = MDLWrap.InitializeLibrary(ModelPath);
            if (_modelHandle < 0)
            {
                return new Error(ModelDllNotLoadedError, @"Failed to load " + ModelPath);
            }

            return Error.NoError;
        }

        /// <summary>
        /// Negative handles mark a library that never loaded, so there is nothing to release.
        /// </summary>
        public void FinalizeLibrary()
        {
            if (_modelHandle < 0)
            {
                return;
            }

            MDLWrap.FinalizeLibrary(_modelHandle);
        }

        public void FinalizeModel()
        {
            if (_modelHandle < 0)
            {
                return;
            }

            MDLWrap.FinalizeModel(_modelHandle);
        }

        public Error InitializeModel(double finalTime, out double timeStep, out int numInports, out int numOutports, out int numTasks)
        {
            // The out values come straight from the wrapper; only a nonzero return code is treated
            // as failure.
            var errorCode = MDLWrap.InitializeModel(_modelHandle, finalTime, out timeStep, out numInports, out numOutports, out numTasks);
            if (errorCode !=  0)
            {
                // Reuses the load-failure code and message, so an initialization failure reads the
                // same as a failed library load.
                return new Error(ModelDllNotLoadedError, @"Failed to load " + ModelPath);
            }

            return Error.NoError;
        }

        public void GetModelBitness(out int bitness)
        {
            MDLWrap.GetModelBitness(_modelHandle, out bitness);
        }

        public int GetInputOutputPorts(out ModelPortType[] outPorts, out ModelPortType[] inPorts)
        {
            // Index -1 asks only for the port count; all other outputs of this call are discarded.
            var numberOfPorts = MDLWrap.GetExtIOSpec(_modelHandle, -1, out int _, out string _, out int _, out int _, out int[] _);
            var outPortList = new List<ModelPortType>();
            var inPortList = new List<ModelPortType>();

            for (var i = 0; i < numberOfPorts; i++)
            {
                MDLWrap.GetExtIOSpec(_modelHandle, i, out int portNumber, out string id, out int bitf, out int isOutport, out int[] dims);
                // The fourth argument is true for inputs, so isOutport 0 gives an input port and
                // any nonzero value, such as 1, gives an output port.
                var port = new ModelPortType(id, portNumber, bitf, isOutport == 0, dims);

                if (isOutport == 0)
                {
                    inPortList.Add(port);
                }
                else
                {
                    outPortList.Add(port);
                }
            }

            outPorts = outPortList.ToArray();
            inPorts = inPortList.ToArray();

            // Returns the total of both kinds, which equals outPorts.Length plus inPorts.Length.
            return numberOfPorts;
        }

        public ModelParamType[] GetParameters(string regularExpression)
        {
            var parameterList = new List<ModelParamType>();
            // Unlike ports and signals, a single -1 call here fills parallel arrays for every
            // parameter, and the loop walks them by the length of modelParamData.
            MDLWrap.GetParameters(_modelHandle, -1, out var modelParamData, out var parameterId, out var parameterName, out var paramTypes, out var paramDims, out var paramData);

            for (var i = 0; i < modelParamData.Length; i++)
            {
                // A null or empty pattern keeps every parameter. Otherwise the match is
                // case-insensitive and may hit anywhere in the name, so "gain" keeps a parameter
                // named "Kgain1".
                if (string.IsNullOrEmpty(regularExpression) || Regex.IsMatch(parameterName[i], regularExpression, RegexOptions.IgnoreCase))
                {
                    parameterList.Add(new ModelParamType(modelParamData[i], parameterId[i], parameterName[i], paramTypes[i], paramDims[i], paramData[i]));
                }
            }

            return parameterList.ToArray();
        }

        public ModelSignalType[] GetSignals(string regularExpression, bool importOnlyNamedSignals)
        {
            // Passed by ref, so after each call the variable holds whatever index the wrapper
            // writes back, and that value becomes the signal's Idx.
            var modelSignalData = -1; // Input -1 to get number of model signals
            var numberOfSignals = MDLWrap.GetSignalSpec(_modelHandle, ref modelSignalData, out var sid, out var bpath, out var portNum, out var sname, out var dtype, out var dims);

            var signalList = new List<ModelSignalType>();
            for (var i = 0; i < numberOfSignals; i++)
            {
                modelSignalData = i;
                MDLWrap.GetSignalSpec(_modelHandle, ref modelSignalData, out sid, out bpath, out portNum, out sname, out dtype, out dims);
                var signal = new ModelSignalType(modelSignalData, sid, sname, bpath, portNum, dtype, dims);

                // Unnamed signals are dropped only when importOnlyNamedSignals is set. Named
                // signals always reach the pattern test.
                if (!string.IsNullOrEmpty(sname) || !importOnlyNamedSignals)
                {
                    if (!string.IsNullOrEmpty(regularExpression))
                    {
                        // The text matched is the signal id for unnamed signals and "block
                        // path/name" otherwise, the same text ModelSignalType.GetPathString
                        // builds; for example, block "Model/Gain" and name "out" give
                        // "Model/Gain/out".
                        if (Regex.IsMatch(string.IsNullOrEmpty(sname) ? sid : (bpath + "/" + sname), regularExpression,
                            RegexOptions.IgnoreCase))
                        {
                            signalList.Add(signal);
                        }
                    }
                    else
                    {
                        signalList.Add(signal);
                    }
                }
            }

            return signalList.ToArray();
        }

        /// <summary>
        /// An empty pattern skips the regex filter, so every parameter is returned.
        /// </summary>
        public ModelParamType[] GetParameters()
        {
            return GetParameters(string.Empty);
        }

        /// <summary>
        /// An empty pattern with importOnlyNamedSignals false returns every signal, named or not.
        /// </summary>
        public ModelSignalType[] GetSignals()
        {
            return GetSignals(string.Empty, false);
        }

        #region IDisposable pattern

        /// <summary>
        /// Makes repeated Dispose calls no-ops, so the library is finalized at most once.
        /// </summary>
        private bool _disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// FinalizeLibrary runs only on the disposing path; with disposing false, only the handle
        /// and the flag change.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Dispose only managed resources
                FinalizeLibrary(); // Required to free up the memory by calling MDLWrap_Finalize_Library
            }

            // Free any unmanaged objects here
            _modelHandle = 0;
            _disposed = true;
        }

        #endregion
    }
}
