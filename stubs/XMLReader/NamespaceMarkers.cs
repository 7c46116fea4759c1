// Stand-in for NI VeriStand's NationalInstruments.VeriStand.XMLReader assembly (not available here); written from its callers in src/.
// src/ names these two namespaces in `using` directives only, so they just have to exist.
namespace NationalInstruments.VeriStand.XmlReader
{
    internal static class NamespaceMarker
    {
    }
}

namespace XMLReader
{
    internal static class NamespaceMarker
    {
    }
}
