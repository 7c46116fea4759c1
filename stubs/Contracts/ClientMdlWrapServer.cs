// Stand-in for NI VeriStand's NationalInstruments.VeriStand.Contracts assembly (not available here); written from its callers in src/.
//
// The model wrapper loads a compiled model and reports its interface. Here a "compiled model" is a plain text file,
// one record per line, fields separated by '|' (spaces around fields are ignored; blank lines and lines starting with
// '#' are skipped):
//
//   timestep  | <base time step in seconds>
//   bitness   | <32 or 64>
//   inport    | <name> | <rows>x<cols>
//   outport   | <name> | <rows>x<cols>
//   parameter | <ID> | <name> | <data type> | <rows>x<cols> | <values, rows*cols numbers separated by spaces>
//   signal    | <ID> | <block name> | <port> | <name, may be empty> | <data type> | <rows>x<cols>
//
// timestep and bitness are required. Ports are numbered in file order per direction (inports 0.., outports 0..),
// parameters and signals in file order from 0. The model has one task (task ID 0). A file that is missing, cannot be
// read or breaks these rules is not a model: InitializeLibrary returns a negative handle.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NationalInstruments.VeriStand.Contracts
{
    /// <summary>
    /// Client of the out-of-process model wrapper server (MdlWrapExe), which loads a compiled model for a 64-bit
    /// process; the same logic serves the in-process wrapper of a 32-bit process. Models are read from the text format
    /// described at the top of this file and answered from what was read.
    /// </summary>
    public class ClientMdlWrapServer
    {
        /// <summary>Returned by GetExtIOSpec, GetSignalSpec and GetParamSpec for an index past the last item.</summary>
        public const int SpecFinishedFlag = 1;

        /// <summary>Returned for a handle that no loaded model has.</summary>
        public const int UnknownHandleError = -1;

        /// <summary>Returned when the caller's dimensions do not match the parameter's.</summary>
        public const int DimensionMismatchError = -2;

        private const int NoError = 0;
        private static readonly IntPtr WrapperLibraryHandle = new IntPtr(1);

        private readonly Dictionary<int, ModelFile> _models = new Dictionary<int, ModelFile>();
        private readonly object _lock = new object();
        private int _nextHandle = 1;
        private bool _wrapperLoaded;
        private bool _connected;
        private bool _disposed;

        public void MakeConnection()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(ClientMdlWrapServer));
            }
            // Only a flag is set here; no connection to a server process is opened, unlike
            // VeriStand.
            _connected = true;
        }

        /// <summary>
        /// Asks the server to shut down; needs a connection.
        /// </summary>
        public void ShutDown()
        {
            if (!_connected)
            {
                throw new InvalidOperationException("The model wrapper server is not connected.");
            }
            _connected = false;
        }

        public void DisposeChannel()
        {
            _connected = false;
            _disposed = true;
        }

        /// <summary>
        /// Loads the wrapper library; returns its handle (never zero).
        /// </summary>
        public IntPtr LoadMDLWrapDLL()
        {
            // No library is loaded here, and the handle is always the fixed value 1; VeriStand
            // loads the wrapper DLL and returns its module handle.
            _wrapperLoaded = true;
            return WrapperLibraryHandle;
        }

        public bool UnloadMDLWrapDLL(IntPtr libModule)
        {
            if (!_wrapperLoaded || libModule != WrapperLibraryHandle)
            {
                return false;
            }
            _wrapperLoaded = false;
            return true;
        }

        /// <summary>
        /// Reads the model file; returns a handle (greater than zero), or a negative number if the file is not a model.
        /// </summary>
        public int InitializeLibrary(string libPath)
        {
            ModelFile model = ModelFile.Read(libPath);
            if (model == null)
            {
                return UnknownHandleError;
            }
            lock (_lock)
            {
                int handle = _nextHandle++;
                _models.Add(handle, model);
                return handle;
            }
        }

        public void FinalizeLibrary(int library)
        {
            lock (_lock)
            {
                _models.Remove(library);
            }
        }

        public int InitializeModel(int library, double finalTime, out double timestep, out int numInports, out int numOutports, out int numTasks)
        {
            ModelFile model = Find(library);
            if (model == null)
            {
                timestep = 0;
                numInports = numOutports = numTasks = 0;
                return UnknownHandleError;
            }
            timestep = model.TimeStep;
            numInports = model.Ports.Count(p => !p.IsOutport);
            numOutports = model.Ports.Count(p => p.IsOutport);
            // Always one task in this stub; VeriStand reports the number of tasks the compiled
            // model has.
            numTasks = 1;
            return NoError;
        }

        /// <summary>
        /// Ends the model's run; its interface stays readable until FinalizeLibrary.
        /// </summary>
        public void FinalizeModel(int library)
        {
        }

        /// <summary>
        /// Index -1 gives the number of ports; a port index gives 0 and the port; past the last port the end flag.
        /// </summary>
        public int GetExtIOSpec(int library, int index, out int idx, out string name, out int tid, out int type, out int[] dims)
        {
            idx = tid = type = 0;
            name = string.Empty;
            dims = new int[0];
            ModelFile model = Find(library);
            if (model == null)
            {
                return UnknownHandleError;
            }
            if (index < 0)
            {
                return model.Ports.Count;
            }
            if (index >= model.Ports.Count)
            {
                return SpecFinishedFlag;
            }
            Port port = model.Ports[index];
            idx = port.Number;
            name = port.Name;
            type = port.IsOutport ? 1 : 0;
            dims = (int[])port.Dims.Clone();
            return NoError;
        }

        /// <summary>
        /// Index -1 gives the number of signals; a signal index gives 0 and the signal; past the last signal the end flag.
        /// </summary>
        public int GetSignalSpec(int library, ref int sigIdx, out string ID, out string blkname, out int portnum, out string signalName, out int datatype, out int[] dims)
        {
            ID = blkname = signalName = string.Empty;
            portnum = datatype = 0;
            dims = new int[0];
            ModelFile model = Find(library);
            if (model == null)
            {
                return UnknownHandleError;
            }
            if (sigIdx < 0)
            {
                return model.Signals.Count;
            }
            if (sigIdx >= model.Signals.Count)
            {
                return SpecFinishedFlag;
            }
            Signal signal = model.Signals[sigIdx];
            ID = signal.ID;
            blkname = signal.BlockName;
            portnum = signal.Port;
            signalName = signal.Name;
            datatype = signal.DataType;
            dims = (int[])signal.Dims.Clone();
            return NoError;
        }

        /// <summary>
        /// Index -1 gives the number of parameters; a parameter index gives 0 and the parameter; past the last one the end flag.
        /// </summary>
        public int GetParamSpec(int library, ref int paramIdx, out string ID, out string paramname, out int datatype, out int[] dims)
        {
            ID = paramname = string.Empty;
            datatype = 0;
            dims = new int[0];
            ModelFile model = Find(library);
            if (model == null)
            {
                return UnknownHandleError;
            }
            if (paramIdx < 0)
            {
                return model.Parameters.Count;
            }
            if (paramIdx >= model.Parameters.Count)
            {
                return SpecFinishedFlag;
            }
            Parameter parameter = model.Parameters[paramIdx];
            ID = parameter.ID;
            paramname = parameter.Name;
            datatype = parameter.DataType;
            dims = (int[])parameter.Dims.Clone();
            return NoError;
        }

        /// <summary>
        /// Gives the indices of the parameters, at most maxNumOfIndicesToRetrieve of them (all if negative).
        /// </summary>
        public int GetParameterIndices(int library, int maxNumOfIndicesToRetrieve, out int[] indices)
        {
            ModelFile model = Find(library);
            indices = model == null ? new int[0] : Enumerable.Range(0, Limit(model.Parameters.Count, maxNumOfIndicesToRetrieve)).ToArray();
            return model == null ? UnknownHandleError : NoError;
        }

        public int GetParameter(int library, int index, int subindex, out double value)
        {
            value = 0;
            ModelFile model = Find(library);
            if (model == null)
            {
                return UnknownHandleError;
            }
            if (index < 0 || index >= model.Parameters.Count || subindex < 0 || subindex >= model.Parameters[index].Values.Length)
            {
                return SpecFinishedFlag;
            }
            value = model.Parameters[index].Values[subindex];
            return NoError;
        }

        public int GetParameterValue(int library, int index, int[] dimensions, out double[] valueArray)
        {
            valueArray = new double[0];
            ModelFile model = Find(library);
            if (model == null)
            {
                return UnknownHandleError;
            }
            if (index < 0 || index >= model.Parameters.Count)
            {
                return SpecFinishedFlag;
            }
            Parameter parameter = model.Parameters[index];
            if (dimensions == null || !dimensions.SequenceEqual(parameter.Dims))
            {
                return DimensionMismatchError;
            }
            valueArray = (double[])parameter.Values.Clone();
            return NoError;
        }

        /// <summary>
        /// Gives the first maxNumOfParameters parameters (all if negative) with their values.
        /// </summary>
        public int GetParameters(int library, int maxNumOfParameters, out int[] paramIndices, out string[] ids, out string[] names, out int[] dataTypes, out int[][] dims, out double[][] values)
        {
            ModelFile model = Find(library);
            List<Parameter> parameters = model == null ? new List<Parameter>()
                : model.Parameters.Take(Limit(model.Parameters.Count, maxNumOfParameters)).ToList();
            paramIndices = parameters.Select(p => p.Index).ToArray();
            ids = parameters.Select(p => p.ID).ToArray();
            names = parameters.Select(p => p.Name).ToArray();
            dataTypes = parameters.Select(p => p.DataType).ToArray();
            dims = parameters.Select(p => (int[])p.Dims.Clone()).ToArray();
            values = parameters.Select(p => (double[])p.Values.Clone()).ToArray();
            return model == null ? UnknownHandleError : NoError;
        }

        public int GetModelBitness(int library, out int bitness)
        {
            ModelFile model = Find(library);
            bitness = model == null ? 0 : model.Bitness;
            return model == null ? UnknownHandleError : NoError;
        }

        private ModelFile Find(int library)
        {
            lock (_lock)
            {
                ModelFile model;
                return _models.TryGetValue(library, out model) ? model : null;
            }
        }

        private static int Limit(int count, int max)
        {
            return max < 0 ? count : Math.Min(count, max);
        }

        private class Port
        {
            public int Number;
            public string Name;
            public bool IsOutport;
            public int[] Dims;
        }

        private class Parameter
        {
            public int Index;
            public string ID;
            public string Name;
            public int DataType;
            public int[] Dims;
            public double[] Values;
        }

        private class Signal
        {
            public string ID;
            public string BlockName;
            public int Port;
            public string Name;
            public int DataType;
            public int[] Dims;
        }

        /// <summary>
        /// The interface of one model as read from its file.
        /// </summary>
        private class ModelFile
        {
            public double TimeStep;
            public int Bitness;
            public readonly List<Port> Ports = new List<Port>();
            public readonly List<Parameter> Parameters = new List<Parameter>();
            public readonly List<Signal> Signals = new List<Signal>();

            /// <summary>
            /// Reads a model file; null if it is missing, unreadable or not in the model format.
            /// </summary>
            public static ModelFile Read(string path)
            {
                string[] lines;
                try
                {
                    lines = File.ReadAllLines(path);
                }
                catch (Exception)
                {
                    return null;
                }

                var model = new ModelFile();
                bool hasTimeStep = false, hasBitness = false;
                foreach (string line in lines)
                {
                    if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#", StringComparison.Ordinal))
                    {
                        continue;
                    }
                    string[] f = line.Split('|').Select(s => s.Trim()).ToArray();
                    switch (f[0] + "/" + f.Length)
                    {
                        case "timestep/2":
                            hasTimeStep = double.TryParse(f[1], NumberStyles.Float, CultureInfo.InvariantCulture, out model.TimeStep) && model.TimeStep > 0;
                            break;
                        case "bitness/2":
                            hasBitness = int.TryParse(f[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out model.Bitness);
                            break;
                        case "inport/3":
                        case "outport/3":
                            bool isOutport = f[0] == "outport";
                            var port = new Port { Number = model.Ports.Count(p => p.IsOutport == isOutport), Name = f[1], IsOutport = isOutport, Dims = ReadDims(f[2]) };
                            if (port.Dims == null)
                            {
                                return null;
                            }
                            model.Ports.Add(port);
                            break;
                        case "parameter/6":
                            var parameter = new Parameter { Index = model.Parameters.Count, ID = f[1], Name = f[2], Dims = ReadDims(f[4]), Values = ReadValues(f[5]) };
                            if (!int.TryParse(f[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out parameter.DataType)
                                || parameter.Dims == null || parameter.Values == null || parameter.Values.Length != parameter.Dims[0] * parameter.Dims[1])
                            {
                                return null;
                            }
                            model.Parameters.Add(parameter);
                            break;
                        case "signal/7":
                            var signal = new Signal { ID = f[1], BlockName = f[2], Name = f[4], Dims = ReadDims(f[6]) };
                            if (!int.TryParse(f[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out signal.Port)
                                || !int.TryParse(f[5], NumberStyles.Integer, CultureInfo.InvariantCulture, out signal.DataType) || signal.Dims == null)
                            {
                                return null;
                            }
                            model.Signals.Add(signal);
                            break;
                        default:
                            return null;
                    }
                }
                return hasTimeStep && hasBitness ? model : null;
            }

            /// <summary>
            /// Reads "rows x cols" as two numbers (zero allowed); null if malformed.
            /// </summary>
            private static int[] ReadDims(string text)
            {
                string[] parts = text.Split('x');
                int rows, cols;
                if (parts.Length != 2
                    || !int.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out rows)
                    || !int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out cols))
                {
                    return null;
                }
                return new[] { rows, cols };
            }

            private static double[] ReadValues(string text)
            {
                string[] parts = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                var values = new double[parts.Length];
                for (int i = 0; i < parts.Length; i++)
                {
                    if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
                    {
                        return null;
                    }
                }
                return values;
            }
        }
    }
}
