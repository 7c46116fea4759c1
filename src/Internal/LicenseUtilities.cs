// Stand-in for NI VeriStand's licence manager, which is not here: it always refuses, so that
// SystemDefinition.SaveSystemDefinitionFile reports that no valid licence is available.
namespace NationalInstruments.VeriStand.SystemDefinitionAPI.Internal
{
    internal enum LicenseType
    {
        Desktop,
    }

    internal static class LicenseUtilities
    {
        /// <summary>No signing key is here to match.</summary>
        internal static bool CallingAssemblyKeyMatchesExecutingAssembly()
        {
            return false;
        }

        /// <summary>No licence manager is here to grant one.</summary>
        internal static bool HaveLicense(LicenseType type)
        {
            return false;
        }
    }
}
