// Stand-in for NI VeriStand's NationalInstruments.VeriStand.SystemExplorer types (not available here); written from their callers in src/.
namespace NationalInstruments.VeriStand.SystemExplorer
{
    /// <summary>
    /// What VeriStand knows about one node type of the System Explorer tree.
    /// </summary>
    public class SystemExplorerPage
    {
        public LocalizedString Name { get; set; }

        /// <summary>
        /// Free-form text; for an SCXI module "&lt;kind&gt;;&lt;number of channels&gt;", e.g. "analog input;32".
        /// </summary>
        public string AdditionalInformation { get; set; }

        /// <summary>
        /// True when a node of this type may not be removed.
        /// </summary>
        public bool DeleteProtection { get; set; }

        /// <summary>
        /// True when a node of this type may not be renamed.
        /// </summary>
        public bool DisallowRenaming { get; set; }
    }

    /// <summary>
    /// A text in English and in the current language.
    /// </summary>
    public class LocalizedString
    {
        public string eng { get; set; }

        public string loc { get; set; }
    }
}
