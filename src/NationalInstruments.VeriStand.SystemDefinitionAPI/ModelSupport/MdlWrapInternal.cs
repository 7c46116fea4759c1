/*
 * Exposes static methods that each pass their arguments unchanged to one shared
 * ClientMdlWrapServer and return its result as it is, including every out and ref value. None of
 * these methods adds a check, a conversion or a catch, so return codes, exceptions and output
 * arrays all come straight from that wrapper.
 */
using System;
using NationalInstruments.VeriStand.Contracts;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI.ModelSupport
{
    /// <summary>
    /// The in-process twin of the model wrapper server, used by <see cref="MDLWrap"/> in a 32-bit process.
    /// It forwards to the same model wrapper logic that the server runs.
    /// </summary>
    internal static class MdlWrapInternal
    {
        /// <summary>
        /// Being private, static and readonly, this one instance is created once for the class, and
        /// every call from any caller in the process reaches it and whatever state it keeps between
        /// calls.
        /// </summary>
        private static readonly ClientMdlWrapServer wrapper = new ClientMdlWrapServer();

        internal static IntPtr LoadMDLWrapDLL() { return wrapper.LoadMDLWrapDLL(); }
        internal static bool UnloadMDLWrapDLL(IntPtr libModule) { return wrapper.UnloadMDLWrapDLL(libModule); }
        internal static int InitializeLibrary(string libPath) { return wrapper.InitializeLibrary(libPath); }
        internal static void FinalizeLibrary(int library) { wrapper.FinalizeLibrary(library); }
        internal static void FinalizeModel(int library) { wrapper.FinalizeModel(library); }
        internal static int GetModelBitness(int library, out int bitness) { return wrapper.GetModelBitness(library, out bitness); }

        internal static int InitializeModel(int library, double finalTime, out double timestep, out int numInports, out int numOutports, out int numTasks)
        {
            return wrapper.InitializeModel(library, finalTime, out timestep, out numInports, out numOutports, out numTasks);
        }

        internal static int GetExtIOSpec(int library, int index, out int idx, out string name, out int tid, out int type, out int[] dims)
        {
            return wrapper.GetExtIOSpec(library, index, out idx, out name, out tid, out type, out dims);
        }

        /// <summary>
        /// sigIdx is passed by ref rather than by value, so any change the wrapper makes to it is
        /// seen by the caller after the call.
        /// </summary>
        internal static int GetSignalSpec(int library, ref int sigIdx, out string ID, out string blkname, out int portnum, out string signalName, out int datatype, out int[] dims)
        {
            return wrapper.GetSignalSpec(library, ref sigIdx, out ID, out blkname, out portnum, out signalName, out datatype, out dims);
        }

        /// <summary>
        /// paramIdx is passed by ref, like sigIdx above, so an index the wrapper changes comes back
        /// to the caller.
        /// </summary>
        internal static int GetParamSpec(int library, ref int paramIdx, out string ID, out string paramname, out int datatype, out int[] dims)
        {
            return wrapper.GetParamSpec(library, ref paramIdx, out ID, out paramname, out datatype, out dims);
        }

        internal static int GetParameterIndices(int library, int maxNumOfIndicesToRetrieve, out int[] indices)
        {
            return wrapper.GetParameterIndices(library, maxNumOfIndicesToRetrieve, out indices);
        }

        internal static int GetParameter(int library, int index, int subindex, out double value)
        {
            return wrapper.GetParameter(library, index, subindex, out value);
        }

        internal static int GetParameterValue(int library, int index, int[] dimensions, out double[] valueArray)
        {
            return wrapper.GetParameterValue(library, index, dimensions, out valueArray);
        }

        /// <summary>
        /// All six out arrays are filled by the wrapper in one call and handed back as they are, so
        /// their lengths and order are whatever the wrapper produces.
        /// </summary>
        internal static int GetParameters(int library, int maxNumOfParameters, out int[] paramIndices, out string[] ids, out string[] names, out int[] dataTypes, out int[][] dims, out double[][] values)
        {
            return wrapper.GetParameters(library, maxNumOfParameters, out paramIndices, out ids, out names, out dataTypes, out dims, out values);
        }
    }
}
