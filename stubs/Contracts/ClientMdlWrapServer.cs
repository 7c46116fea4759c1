// Stand-in for NI VeriStand's NationalInstruments.VeriStand.Contracts assembly (not available here); written from its callers in src/.
using System;

namespace NationalInstruments.VeriStand.Contracts
{
    /// <summary>
    /// Client of the out-of-process model wrapper server (MdlWrapExe), which loads a compiled model for a 64-bit
    /// process. Only the connection life cycle works so far; the model calls are not implemented yet.
    /// </summary>
    public class ClientMdlWrapServer
    {
        private const string NotImplementedMessage = "model wrapper stand-in: not implemented yet";

        private bool _connected;
        private bool _disposed;

        public void MakeConnection()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(ClientMdlWrapServer));
            }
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

        public IntPtr LoadMDLWrapDLL()
        {
            throw new NotSupportedException(NotImplementedMessage);
        }

        public bool UnloadMDLWrapDLL(IntPtr libModule)
        {
            throw new NotSupportedException(NotImplementedMessage);
        }

        public int InitializeLibrary(string libPath)
        {
            throw new NotSupportedException(NotImplementedMessage);
        }

        public void FinalizeLibrary(int library)
        {
            throw new NotSupportedException(NotImplementedMessage);
        }

        public int InitializeModel(int library, double finalTime, out double timestep, out int numInports, out int numOutports, out int numTasks)
        {
            throw new NotSupportedException(NotImplementedMessage);
        }

        public void FinalizeModel(int library)
        {
            throw new NotSupportedException(NotImplementedMessage);
        }

        public int GetExtIOSpec(int library, int index, out int idx, out string name, out int tid, out int type, out int[] dims)
        {
            throw new NotSupportedException(NotImplementedMessage);
        }

        public int GetSignalSpec(int library, ref int sigIdx, out string ID, out string blkname, out int portnum, out string signalName, out int datatype, out int[] dims)
        {
            throw new NotSupportedException(NotImplementedMessage);
        }

        public int GetParamSpec(int library, ref int paramIdx, out string ID, out string paramname, out int datatype, out int[] dims)
        {
            throw new NotSupportedException(NotImplementedMessage);
        }

        public int GetParameterIndices(int library, int maxNumOfIndicesToRetrieve, out int[] indices)
        {
            throw new NotSupportedException(NotImplementedMessage);
        }

        public int GetParameter(int library, int index, int subindex, out double value)
        {
            throw new NotSupportedException(NotImplementedMessage);
        }

        public int GetParameterValue(int library, int index, int[] dimensions, out double[] valueArray)
        {
            throw new NotSupportedException(NotImplementedMessage);
        }

        public int GetParameters(int library, int maxNumOfParameters, out int[] paramIndices, out string[] ids, out string[] names, out int[] dataTypes, out int[][] dims, out double[][] values)
        {
            throw new NotSupportedException(NotImplementedMessage);
        }

        public int GetModelBitness(int library, out int bitness)
        {
            throw new NotSupportedException(NotImplementedMessage);
        }
    }
}
