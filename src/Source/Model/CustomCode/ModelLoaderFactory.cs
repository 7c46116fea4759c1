/*
 * Every call to Create returns a new MITModelLoader for the given path, typed only as
 * IModelLoader.
 */
using NationalInstruments.VeriStand.SystemDefinitionAPI.ModelSupport;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI.CustomCode.ModelSupport
{
    internal static class ModelLoaderFactory
    {
        internal static IModelLoader Create(string modelPath)
        {
            return new MITModelLoader(modelPath);
        }
    }
}
