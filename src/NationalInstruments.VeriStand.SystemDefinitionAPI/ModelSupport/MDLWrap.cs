using System;
using System.IO;
using System.Reflection;
using NationalInstruments.VeriStand.ClientAPI;
using NationalInstruments.VeriStand.Contracts;
using NationalInstruments.VeriStand.Internal;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI.ModelSupport
{
    // Read only object
    public class ModelParamType
    {
        public readonly int Idx;
        public readonly string ID;
        public readonly string Name;
        public readonly int DataType;

        private int[] m_dims;
        private double[] m_value;

        public int[] Dims
        {
            get
            {
                // Each read returns a fresh copy, so callers cannot change the stored dimensions;
                // each call allocates.
                int[] dims = new int[m_dims.Length];
                if (m_dims.Length != 0)
                    Array.Copy(m_dims, dims, m_dims.Length);
                return dims;
            }
        }
        public double[] Value
        {
            get
            {
                double[] values = new double[m_value.Length];
                if (m_value.Length != 0)
                    Array.Copy(m_value, values, m_value.Length);
                return values;
            }
        }

        public ModelParamType(int idx, string id, string name, int type, int[] dims, double[] value)
        {
            Idx = idx;
            ID = id;
            Name = name;
            DataType = type;
            // The inputs are copied, so later changes to the caller's arrays do not reach this
            // object; null dims or value throws.
            m_dims = new int[dims.Length];
            if (dims.Length != 0)
                Array.Copy(dims, m_dims, dims.Length);
            m_value = new double[value.Length];
            if (value.Length != 0)
                Array.Copy(value, m_value, value.Length);
        }
    }

    // Read-only object
    public class ModelPortType
    {
        public readonly string Name;
        public readonly int Index;
        public readonly int TaskID;
        public readonly bool IsInput;
        private int[] m_dims;

        public int[] Dims
        {
            get
            {
                int[] dims = new int[m_dims.Length];
                if (m_dims.Length != 0)
                    Array.Copy(m_dims, dims, m_dims.Length);
                return dims;
            }
        }

        public ModelPortType(string name, int index, int taskID, bool isInput, int[] dims)
        {
            Name = name;
            Index = index;
            TaskID = taskID;
            IsInput = isInput;
            m_dims = new int[dims.Length];
            if (dims.Length != 0)
                Array.Copy(dims, m_dims, dims.Length);
        }
    }
    
    /// <summary>
    /// Each call goes to the helper process when _server is set and to MdlWrapInternal in-process
    /// otherwise.
    /// </summary>
    public class MDLWrap
    {
        private static ClientMdlWrapServer _server;

        /// <summary>
        /// Runs once per AppDomain on first use of MDLWrap. Only 64-bit processes start the helper,
        /// so in a 32-bit process _server stays null and every call runs in-process. An exception
        /// thrown here surfaces as TypeInitializationException, and MDLWrap stays unusable for the
        /// rest of the AppDomain.
        /// </summary>
        static MDLWrap()
        {
            if (Environment.Is64BitProcess)
            {
                // The executable is searched for in this order: the data directory, the host
                // executable's directory, then this assembly's directory; the first existing file
                // wins.
                string exePath = Path.Combine(DirectoryUtilities.DataDirectory,"MdlWrapExe.exe");
                if (!File.Exists(exePath))
                {
                    exePath = Path.Combine(Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName), "MdlWrapExe.exe");
                    if (!File.Exists(exePath))
                    {
                        exePath = Path.Combine(PathUtilities.GetAssemblyDirectory(Assembly.GetExecutingAssembly()), "MdlWrapExe.exe");
                        if (!File.Exists(exePath))
                        {
                            // Thrown only when none of the three locations has the executable.
                            throw new NationalInstruments.VeriStand.VeriStandException(ErrorCode.FileNotFound, Properties.Resources.MissingMdlWrap);
                        }
                    }
                }
                System.Diagnostics.Process exeProcess = new System.Diagnostics.Process
                {
                    StartInfo = new System.Diagnostics.ProcessStartInfo()
                    {
                        FileName = exePath,
                        Arguments = System.Diagnostics.Process.GetCurrentProcess().Id.ToString() + " " + AppDomain.CurrentDomain.Id,
                        WorkingDirectory = System.IO.Directory.GetCurrentDirectory(),
                        WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                        UseShellExecute = false,
                        CreateNoWindow = true
                    }

                };
                // Start returns without waiting for the helper to accept connections, so the
                // connection is retried below.
                exeProcess.Start();
                Exception tmpEx;
                // Five attempts with a 1 s pause after each of the first four failures, so about 4
                // s of waiting before giving up.
                TryConnectToServer(5, out tmpEx);
                if (tmpEx != null)
                {
                    throw tmpEx;
                }
                // Registered only after a successful connection, so unloading the domain shuts
                // down a server that exists.
                AppDomain.CurrentDomain.DomainUnload += CurrentDomainOnDomainUnload;

            }
        }

        /// <summary>
        /// Errors are swallowed so that a failed shutdown cannot disrupt the AppDomain unload.
        /// </summary>
        private static void CurrentDomainOnDomainUnload(object sender, EventArgs eventArgs)
        {
            try
            {
                if (_server != null)
                {
                    _server.ShutDown();
                    _server.DisposeChannel();
                    _server = null;
                }
            }
            catch
            {
            }
        }
             

        /// <summary>
        /// At least one attempt is always made; if tryCount is 0 or less, the first failure returns
        /// its exception at once. On success ex stays null.
        /// </summary>
        private static void TryConnectToServer(int tryCount, out Exception ex)
        {
            ex = null;
            int loopCount = tryCount;
            while (true)
            {
                try
                {
                    _server = ClientServerManager<ClientMdlWrapServer>.TheInstance.GetClientServer(string.Empty);
                    _server.MakeConnection();
                    loopCount = 0;
                }
                catch (Exception tmpEx)
                {
                    // The failed attempt's channel is disposed before the next attempt replaces
                    // _server.
                    if (_server != null)
                        _server.DisposeChannel();
                    loopCount--;
                    if (loopCount > 0)
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                    else
                    {
                        // Only the last failure is reported; earlier exceptions are discarded.
                        ex = tmpEx;
                        return;
                    }
                    continue;
                }
                break;
            }
        }



        #region Methods

        /// <summary>
        /// Loads the MdlWrap.dll to the process. This should be called before loading any mdl wrap functions.
        /// </summary>
        /// <returns>Handle of the MdlWrap.dll if load is successful else returns 0.</returns>
        public static IntPtr LoadMDLWrapDLL()
        {
            // The routing test is repeated in every method, so the helper and MdlWrapInternal must
            // accept the same arguments and give the same out values.
            return _server != null ? _server.LoadMDLWrapDLL() : MdlWrapInternal.LoadMDLWrapDLL();
        }

        /// <summary>
        /// Unloads the MdlWrap.dll from the process memory.
        /// </summary>
        /// <param name="libModule">MdlWrap.dll module handle</param>
        /// <returns>True if unload is succesful else false</returns>
        public static bool UnloadMDLWrapDLL(IntPtr libModule)
        {
            return _server != null ? _server.UnloadMDLWrapDLL(libModule) : MdlWrapInternal.UnloadMDLWrapDLL(libModule);
        }

        /// <summary>
        /// initialize library
        /// </summary>
        /// <param name="libPath">library path</param>
        /// <returns>0 if successful, non-zero if fail</returns>
        public static int InitializeLibrary(string libPath)
        {
            return _server != null ? _server.InitializeLibrary(libPath) : MdlWrapInternal.InitializeLibrary(libPath);
        }

        /// <summary>
        /// finalize library
        /// </summary>
        /// <param name="library">library pointer</param>
        public static void FinalizeLibrary(int library)
        {
            // Exactly one of the two calls runs, depending on whether _server is set.
            _server?.FinalizeLibrary(library);
            if(_server == null)
                MdlWrapInternal.FinalizeLibrary(library);
        }

        /// <summary>
        /// initialize model
        /// </summary>
        /// <param name="library">library pointer</param> 
        /// <param name="finalTime">final time</param> 
        /// <param name="timestep">time step</param> 
        /// <param name="numInports">number of inports</param> 
        /// <param name="numOutports">number of outports</param> 
        /// <param name="numTasks">number of tasks</param> 
        /// <returns>0 if successful, non-zero if fail</returns>
        public static int InitializeModel(int library, double finalTime, out double timestep, out int numInports, out int numOutports, out int numTasks)
        {
            return _server != null ? _server.InitializeModel(library, finalTime, out timestep, out numInports, out numOutports, out numTasks) 
                                   : MdlWrapInternal.InitializeModel(library, finalTime, out timestep, out numInports, out numOutports, out numTasks);
        }

        /// <summary>
        /// finalize model
        /// </summary> 
        /// <param name="library">library pointer</param>
        public static void FinalizeModel(int library)
        {
            _server?.FinalizeModel(library);
            if(_server == null)
                MdlWrapInternal.FinalizeModel(library);
        }       

        /// <summary>
        /// get external I/O specification
        /// </summary> 
        /// <param name="library">library pointer</param>
        /// <param name="index">I/O index</param> 
        /// <param name="idx">updated I/O index</param> 
        /// <param name="name">external name (i.e. channel name)</param> 
        /// <param name="tid">task ID</param> 
        /// <param name="type">data type</param> 
        /// <param name="dims">signal dimensions</param> 
        /// <returns>0 if successful, IOSPEC_FIN_FLAG if index is past last I/O, positive number if error </returns>
        public static int GetExtIOSpec(int library, int index, out int idx, out string name, out int tid, out int type, out int[] dims)
        {
            return _server != null ? _server.GetExtIOSpec(library, index, out idx, out name, out tid, out type, out dims) 
                                   : MdlWrapInternal.GetExtIOSpec(library, index, out idx, out name, out tid, out type, out dims);
        }

        /// <summary>
        /// get signal spec
        /// </summary> 
        /// <param name="library">library pointer</param>
        /// <param name="sigIdx">absolute signal index</param>
        /// <param name="ID">block path and local signal index</param>
        /// <param name="blkname">block friendly name</param>
        /// <param name="portnum">signal port number</param>
        /// <param name="signalName">friendly signal name</param>
        /// <param name="datatype">signal data type</param>
        /// <param name="dims">dimension</param>
        /// <returns>0 if successful, non-zero if error</returns>
        public static int GetSignalSpec(int library, ref int sigIdx, out string ID, out string blkname, out int portnum, out string signalName, out int datatype, out int[] dims)
        {
            // sigIdx is passed by ref to either backend, so any index the backend writes back
            // reaches the caller.
            return _server != null ? _server.GetSignalSpec(library, ref sigIdx, out ID, out blkname, out portnum, out signalName, out datatype, out dims)
                                   : MdlWrapInternal.GetSignalSpec(library, ref sigIdx, out ID, out blkname, out portnum, out signalName, out datatype, out dims);
        }

        /// <summary>
        /// get parameter spec
        /// </summary>  
        /// <param name="library">library pointer</param>
        /// <param name="paramIdx">absolute param index</param>
        /// <param name="ID">block path and local param id</param>
        /// <param name="paramname">parameter friendly name</param>
        /// <param name="datatype">param data type</param>
        /// <param name="dims">dimension</param>
        /// <returns>0 if successful, non-zero if error</returns>
        public static int GetParamSpec(int library, ref int paramIdx, out string ID, out string paramname, out int datatype, out int[] dims)
        {
            // paramIdx is passed by ref the same way, so an index written back by the backend
            // reaches the caller.
            return _server != null ? _server.GetParamSpec(library, ref paramIdx, out ID, out paramname, out datatype, out dims) 
                                   : MdlWrapInternal.GetParamSpec(library, ref paramIdx, out ID, out paramname, out datatype, out dims);
        }


        /// <summary>
        /// get indices of all parameters
        /// </summary>  
        /// <param name="library">library pointer</param>
        /// <param name="maxNumOfIndicesToRetrieve">maximum size of the buffer of the indices to retrieve</param>
        /// <param name="indices">Indices of all parameters</param>
        /// <returns>status</returns>
        public static int GetParameterIndices(int library, int maxNumOfIndicesToRetrieve, out int[] indices)
        {
            return _server != null ? _server.GetParameterIndices(library, maxNumOfIndicesToRetrieve, out indices) 
                                   : MdlWrapInternal.GetParameterIndices(library, maxNumOfIndicesToRetrieve, out indices);
        }

        /// <summary>
        /// get parameter scalar value
        /// </summary>  
        /// <param name="library">library pointer</param>
        /// <param name="index">parameter index</param>
        /// <param name="subindex">subindex (0 for scalar)</param>
        /// <param name="value">parameter value</param>
        /// <returns>0 if successful, non-zero if error</returns>
        public static int GetParameter(int library, int index, int subindex, out double value)
        {
            return _server != null ? _server.GetParameter(library, index, subindex, out value) 
                                   : MdlWrapInternal.GetParameter(library, index, subindex, out value);
        }

        /// <summary>
        /// get parameter vector value
        /// </summary> 
        /// <param name="library">library pointer</param>
        /// <param name="index">parameter index</param>
        /// <param name="dimensions">dimensions of the param</param>
        /// <param name="valueArray">parameter values</param>
        /// <returns>0 if successful, non-zero if error</returns>
        public static int GetParameterValue(int library, int index, int[] dimensions, out double[] valueArray)
        {
            return _server != null ? _server.GetParameterValue(library, index, dimensions, out valueArray) 
                                   : MdlWrapInternal.GetParameterValue(library, index, dimensions, out valueArray);
        }

        /// <summary>
        /// get multiple parameters
        /// </summary> 
        /// <param name="library">library pointer</param>
        /// <param name="maxNumOfParameters">maximum number of parameters to get</param>
        /// <param name="paramIndices">indices of parameters</param>
        /// <param name="ids">ids of parameters</param>
        /// <param name="names">Array of parameter names</param>
        /// <param name="dataTypes">Array of data types for the parameter values</param> 
        /// <param name="dims">dimension values for each parameter</param>                                                            
        /// <param name="values">parameter values</param>
        /// <returns>0 if successful, non-zero if error</returns>
        public static int GetParameters(int library, int maxNumOfParameters, out int[] paramIndices, out string[] ids, out string[] names, out int[] dataTypes, out int[][] dims, out double[][] values)
        {
            return _server != null ? _server.GetParameters(library, maxNumOfParameters, out paramIndices, out ids, out names, out dataTypes, out dims, out values)
                                   : MdlWrapInternal.GetParameters(library, maxNumOfParameters, out paramIndices, out ids, out names, out dataTypes, out dims, out values);
        }

        /// <summary>
        /// get the bit size of the model
        /// </summary>
        /// <param name="library">library pointer object</param>
        /// <param name="bitness">Bit size of the library model executable. 32 or 64</param>
        /// <returns>0 if successful, non-zero if error</returns>
        public static int GetModelBitness(int library, out int bitness)
        {
            return _server != null ? _server.GetModelBitness(library, out bitness) : MdlWrapInternal.GetModelBitness(library, out bitness);
        }
        #endregion
    }
}
