// Stand-in for NI VeriStand's NationalInstruments.VeriStand.XMLReader assembly (not available here); written from its callers in src/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemExplorer;

namespace NationalInstruments.VeriStand.XMLReader
{
    /// <summary>
    /// The definitions VeriStand reads from its data folder, keyed by type GUID (case-insensitive).
    /// The System Explorer pages are read once, on first use, from
    /// DirectoryUtilities.CommonApplicationData/System Explorer/SystemExplorerPages.xml.
    /// </summary>
    public class XMLCache
    {
        private const string PagesFolder = "System Explorer";
        private const string PagesFile = "SystemExplorerPages.xml";

        private static readonly Lazy<XMLCache> _instance = new Lazy<XMLCache>(() => new XMLCache());

        private readonly Lazy<Dictionary<string, SystemExplorerPage>> _systemExplorerPages;
        private readonly Dictionary<string, CustomDevice.CustomDevice> _customDevices;
        private readonly Dictionary<string, CustomDevice.CustomDevice> _timingAndSync;

        private XMLCache()
        {
            _systemExplorerPages = new Lazy<Dictionary<string, SystemExplorerPage>>(LoadSystemExplorerPages);
            _customDevices = new Dictionary<string, CustomDevice.CustomDevice>(StringComparer.OrdinalIgnoreCase);
            _timingAndSync = new Dictionary<string, CustomDevice.CustomDevice>(StringComparer.OrdinalIgnoreCase);
        }

        public static XMLCache theInstance
        {
            get { return _instance.Value; }
        }

        public Dictionary<string, SystemExplorerPage> SystemExplorerPages
        {
            get { return _systemExplorerPages.Value; }
        }

        public Dictionary<string, CustomDevice.CustomDevice> CustomDevices
        {
            get { return _customDevices; }
        }

        public Dictionary<string, CustomDevice.CustomDevice> TimingAndSync
        {
            get { return _timingAndSync; }
        }

        /// <summary>
        /// Reads the pages file: &lt;SystemExplorerPages&gt;&lt;Page GUID=".." Name=".." DeleteProtection="true"
        /// DisallowRenaming="false" AdditionalInformation=".." /&gt;...; only GUID and Name are required.
        /// A missing file gives no pages.
        /// </summary>
        private static Dictionary<string, SystemExplorerPage> LoadSystemExplorerPages()
        {
            var pages = new Dictionary<string, SystemExplorerPage>(StringComparer.OrdinalIgnoreCase);
            string file = Path.Combine(DirectoryUtilities.CommonApplicationData, PagesFolder, PagesFile);
            if (!File.Exists(file))
            {
                return pages;
            }

            XDocument document = XDocument.Load(file);
            foreach (XElement element in document.Root.Elements("Page"))
            {
                string guid = (string)element.Attribute("GUID");
                string name = (string)element.Attribute("Name");
                if (string.IsNullOrEmpty(guid) || name == null)
                {
                    throw new InvalidDataException(string.Format("{0}: every Page needs a GUID and a Name attribute.", file));
                }

                var page = new SystemExplorerPage();
                page.Name = new LocalizedString { eng = name, loc = name };
                page.AdditionalInformation = (string)element.Attribute("AdditionalInformation") ?? string.Empty;
                page.DeleteProtection = ReadBoolean(element, "DeleteProtection");
                page.DisallowRenaming = ReadBoolean(element, "DisallowRenaming");
                pages[guid] = page;
            }
            return pages;
        }

        private static bool ReadBoolean(XElement element, string attributeName)
        {
            XAttribute attribute = element.Attribute(attributeName);
            return attribute != null && XmlConvert.ToBoolean(attribute.Value.Trim().ToLowerInvariant());
        }
    }
}
