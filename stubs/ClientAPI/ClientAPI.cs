// Stand-in for NI VeriStand's NationalInstruments.VeriStand.ClientAPI assembly (not available here); written from its callers in src/.
// Of these namespaces src/ uses only Version.AstroServerError; the others are named by `using` directives and just
// have to exist. Plain `System` is avoided below: inside NationalInstruments.VeriStand.ClientAPI it would mean
// NationalInstruments.VeriStand.ClientAPI.System.
using System;

namespace NationalInstruments.VeriStand.ClientAPI
{
    internal static class NamespaceMarker
    {
    }
}

namespace NationalInstruments.VeriStand.ClientAPI.System
{
    internal static class NamespaceMarker
    {
    }
}

namespace NationalInstruments.VeriStand.ClientAPI.Internal
{
    public class Version
    {
        /// <summary>
        /// Error codes of the VeriStand server.
        /// </summary>
        public enum AstroServerError
        {
            /// <summary>
            /// Only this error code is present here; VeriStand's enum defines many more.
            /// </summary>
            VeriStandInvalidVariantValueError = -307650
        }
    }
}

namespace NationalInstruments.VeriStand.DataTypes
{
    internal static class NamespaceMarker
    {
    }
}

namespace NationalInstruments.VeriStand.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Marks a type as left out of CLS-compliance checks.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class CLSComplianceExcludeAttribute : Attribute
    {
    }
}
