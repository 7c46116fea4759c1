namespace NationalInstruments.VeriStand.SystemDefinitionAPI.CustomCode.ModelSupport
{
    using System;
    using NationalInstruments.VeriStand.SystemDefinitionAPI.ModelSupport;

    // Thread-safe class to load the MDLWrapDLL (e.g. RTWWrap_x.x.dll or SFunctiondWrap_x.x.dll)

    internal class MDL_DLL_Loader
    {
        /// <summary>
        /// The first read of this property creates the single instance, which loads the wrapper
        /// library once for the process.
        /// </summary>
        public static MDL_DLL_Loader TheInstance => SingletonCreator.TheInstance;

        // Using a static field initializer of a nested class for instance creation.
        // Singleton pattern: https://en.wikipedia.org/wiki/Singleton_pattern#C#
        private class SingletonCreator
        {
            internal static readonly MDL_DLL_Loader TheInstance = new MDL_DLL_Loader();
        }

        /// <summary>
        /// Private so that only the nested holder creates the instance; the runtime runs that
        /// static initializer once, even when several threads touch it first.
        /// </summary>
        private MDL_DLL_Loader()
        {
            _dllHandle = MDLWrap.LoadMDLWrapDLL();
        }

        /// <summary>
        /// Runs only at finalization; in a 64-bit process the handle is kept as is.
        /// </summary>
        ~MDL_DLL_Loader()
        {
            if (Environment.Is64BitProcess)
            {
                return; // RTWWrap_x.x.dll are never unloaded from the 64 bit process
            }

            MDLWrap.UnloadMDLWrapDLL(_dllHandle);
        }

        private readonly IntPtr _dllHandle; // Handle to SFunctionWrap_x.x.dll used to free
    }
}
