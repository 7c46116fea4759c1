// Stand-in for NI VeriStand's NationalInstruments.VeriStand.XMLReader assembly (not available here); written from its callers in src/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemExplorer;

namespace NationalInstruments.VeriStand.XMLReader
{
    /// <summary>
    /// The definitions VeriStand reads from its data folder, keyed by type GUID (case-insensitive), each read once,
    /// on first use: the System Explorer pages from
    /// DirectoryUtilities.CommonApplicationData/System Explorer/SystemExplorerPages.xml, the installed custom devices
    /// from DirectoryUtilities.CommmonDocuments/Custom Devices/**/*.xml and the timing &amp; sync devices from
    /// DirectoryUtilities.CommmonDocuments/Timing and Sync/**/*.xml (see LoadCustomDevice for that format).
    /// </summary>
    public class XMLCache
    {
        private const string PagesFolder = "System Explorer";
        private const string PagesFile = "SystemExplorerPages.xml";
        private const string CustomDevicesFolder = "Custom Devices";
        private const string TimingAndSyncFolder = "Timing and Sync";

        private static readonly Lazy<XMLCache> _instance = new Lazy<XMLCache>(() => new XMLCache());

        private readonly Lazy<Dictionary<string, SystemExplorerPage>> _systemExplorerPages;
        private readonly Lazy<Dictionary<string, CustomDevice.CustomDevice>> _customDevices;
        private readonly Lazy<Dictionary<string, CustomDevice.CustomDevice>> _timingAndSync;

        private XMLCache()
        {
            _systemExplorerPages = new Lazy<Dictionary<string, SystemExplorerPage>>(LoadSystemExplorerPages);
            _customDevices = new Lazy<Dictionary<string, CustomDevice.CustomDevice>>(() => LoadCustomDevices(CustomDevicesFolder));
            _timingAndSync = new Lazy<Dictionary<string, CustomDevice.CustomDevice>>(() => LoadCustomDevices(TimingAndSyncFolder));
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
            get { return _customDevices.Value; }
        }

        public Dictionary<string, CustomDevice.CustomDevice> TimingAndSync
        {
            get { return _timingAndSync.Value; }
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

        /// <summary>
        /// Reads every definition file below DirectoryUtilities.CommmonDocuments/folder. A missing folder gives none.
        /// </summary>
        private static Dictionary<string, CustomDevice.CustomDevice> LoadCustomDevices(string folder)
        {
            var devices = new Dictionary<string, CustomDevice.CustomDevice>(StringComparer.OrdinalIgnoreCase);
            foreach (string file in DirectoryUtilities.SearchFilesByPattern(Path.Combine(DirectoryUtilities.CommmonDocuments, folder), "*.xml", true))
            {
                XElement root = XDocument.Load(file).Root;
                string guid = (string)root.Attribute("TypeGUID");
                if (root.Name != "CustomDevice" || string.IsNullOrEmpty(guid) || root.Element("CustomDeviceVI") == null)
                {
                    throw new InvalidDataException(string.Format("{0}: a CustomDevice needs a TypeGUID attribute and a CustomDeviceVI.", file));
                }
                devices[guid] = LoadCustomDevice(root);
            }
            return devices;
        }

        /// <summary>
        /// Reads one definition. Paths are element text with a PathType attribute (Absolute, Install,
        /// CommonApplication, CommonDocument; default Absolute); a SupportedTarget left out means "All".
        /// &lt;CustomDevice TypeGUID=".." Name=".." Type="Asynchronous" Version=".."&gt;
        ///   &lt;CustomDeviceVI RealTimeSystemDestination=".."&gt; (required)
        ///     &lt;Source PathType=".."&gt;driver VI&lt;/Source&gt; (optional)
        ///     &lt;SourceDistribution PathType=".." RealTimeSystemDestination=".." SupportedTarget=".."&gt;..&lt;/SourceDistribution&gt; (any number)
        ///   &lt;/CustomDeviceVI&gt;
        ///   &lt;Dependency PathType=".." Version=".." ForceDownload="false" RealTimeSystemDestination=".." SupportedTarget=".."&gt;..&lt;/Dependency&gt; (any number)
        ///   &lt;TimingSource&gt; (optional; present means the device can be a timing source)
        ///     &lt;SourceDistribution PathType=".." Version=".." RealTimeSystemDestination=".." SupportedTarget=".."&gt;..&lt;/SourceDistribution&gt; (any number)
        ///     &lt;Source PathType=".." RealTimeSystemDestination=".."&gt;..&lt;/Source&gt; (optional)
        ///   &lt;/TimingSource&gt;
        /// &lt;/CustomDevice&gt;
        /// Name only labels the file; Type is a CustomDeviceType name (default Asynchronous).
        /// </summary>
        private static CustomDevice.CustomDevice LoadCustomDevice(XElement root)
        {
            var device = new CustomDevice.CustomDevice();
            string type = (string)root.Attribute("Type");
            device.Type = type == null ? CustomDevice.CustomDeviceType.Asynchronous
                : (CustomDevice.CustomDeviceType)Enum.Parse(typeof(CustomDevice.CustomDeviceType), type);
            device.Version = (string)root.Attribute("Version");

            XElement vi = root.Element("CustomDeviceVI");
            device.CustomDeviceVI = new CustomDevice.CustomDeviceCustomDeviceVI();
            if (vi.Element("Source") != null)
            {
                device.CustomDeviceVI.Source = ReadPath(vi.Element("Source"), new CustomDevice.CustomDeviceCustomDeviceVISource());
            }
            device.CustomDeviceVI.RealTimeSystemDestination = new CustomDevice.CustomDeviceCustomDeviceVIRealTimeSystemDestination
            {
                Value = (string)vi.Attribute("RealTimeSystemDestination") ?? string.Empty
            };
            device.CustomDeviceVI.SourceDistribution = vi.Elements("SourceDistribution").Select(e => new CustomDevice.CustomDeviceCustomDeviceVISource1
            {
                Source = ReadPath(e, new CustomDevice.Path()),
                RealTimeSystemDestination = (string)e.Attribute("RealTimeSystemDestination") ?? string.Empty,
                SupportedTarget = new CustomDevice.SupportedTarget((string)e.Attribute("SupportedTarget"))
            }).ToArray();

            device.Dependencies = root.Elements("Dependency").Select(e => new CustomDevice.CustomDeviceDependency
            {
                Source = ReadPath(e, new CustomDevice.Path()),
                Version = (string)e.Attribute("Version") ?? string.Empty,
                ForceDownload = ReadBoolean(e, "ForceDownload"),
                RealTimeSystemDestination = (string)e.Attribute("RealTimeSystemDestination") ?? string.Empty,
                SupportedTarget = new CustomDevice.SupportedTarget((string)e.Attribute("SupportedTarget"))
            }).ToArray();

            XElement timing = root.Element("TimingSource");
            if (timing != null)
            {
                device.TimingSource = new CustomDevice.CustomDeviceTimingSource { HasTimingSourceCapability = true };
                device.TimingSource.SourceDistribution = timing.Elements("SourceDistribution").Select(e => new CustomDevice.CustomDeviceTimingSourceSource
                {
                    Location = ReadPath(e, new CustomDevice.Path()),
                    Version = (string)e.Attribute("Version") ?? string.Empty,
                    RealTimeSystemDestination = (string)e.Attribute("RealTimeSystemDestination") ?? string.Empty,
                    SupportedTarget = new CustomDevice.SupportedTarget((string)e.Attribute("SupportedTarget"))
                }).ToArray();
                XElement source = timing.Element("Source");
                if (source != null)
                {
                    device.TimingSource.Paths = new CustomDevice.CustomDeviceTimingSourcePaths
                    {
                        Source = ReadPath(source, new CustomDevice.Path()),
                        RealTimeSystemDestination = (string)source.Attribute("RealTimeSystemDestination") ?? string.Empty
                    };
                }
            }
            return device;
        }

        private static T ReadPath<T>(XElement element, T path) where T : CustomDevice.Path
        {
            string type = (string)element.Attribute("PathType");
            path.Path1 = element.Value.Trim();
            path.Type = type == null ? CustomDevice.PathType.Absolute
                : (CustomDevice.PathType)Enum.Parse(typeof(CustomDevice.PathType), type);
            return path;
        }

        private static bool ReadBoolean(XElement element, string attributeName)
        {
            XAttribute attribute = element.Attribute(attributeName);
            return attribute != null && XmlConvert.ToBoolean(attribute.Value.Trim().ToLowerInvariant());
        }
    }
}
