// Stand-in for NI VeriStand's NationalInstruments.VeriStand.DAQPlugin assembly (not available here); written from its callers in src/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace NationalInstruments.VeriStand.DAQPlugin
{
    /// <summary>
    /// A DAQ plug-in definition file (System Explorer/DAQ Plugins/*.xml): one measurement or generation type and
    /// the settings it adds to a DAQ channel. The file is a plain format of this stand-in, not NI's:
    /// <code>
    /// &lt;DAQPlugin Version="1.0.0.0" Type="AnalogInput" Name="Voltage" GUID=".." Units="V" InitialValue="0"&gt;
    ///   &lt;Units Default="Deg C"&gt;&lt;Enum Name="Deg C" /&gt;&lt;Enum Name="Deg F" /&gt;&lt;/Units&gt;  (instead of the Units attribute)
    ///   &lt;Setting Name="Minimum" ActualName="Low Level" Type="Doubles" Default="-10" /&gt;
    ///   &lt;Setting Name="Edge" ActualName="Edge" Type="Enumerations" Default="Rising"&gt;
    ///     &lt;Enum Name="Rising" Value="0" /&gt;&lt;Enum Name="Falling" /&gt;
    ///   &lt;/Setting&gt;
    /// &lt;/DAQPlugin&gt;
    /// </code>
    /// Type is a <see cref="PluginType"/>, a setting's Type a <see cref="ValueDataType"/>; InitialValue is a list of
    /// numbers separated by spaces.
    /// </summary>
    public class DAQPlugin
    {
        private static readonly Dictionary<string, DAQPlugin> _cache = new Dictionary<string, DAQPlugin>(StringComparer.Ordinal);

        public DAQPluginVersion Version { get; set; }

        public DAQPluginPlugin Plugin { get; set; }

        /// <summary>
        /// Gets the plug-in defined by a file, read once per path. Returns false, with a message, when the file
        /// cannot be read.
        /// </summary>
        public static bool GetPluginFromCache(string pluginFile, out DAQPlugin plugin, out string message)
        {
            message = string.Empty;
            lock (_cache)
            {
                if (_cache.TryGetValue(pluginFile, out plugin))
                {
                    return true;
                }
            }

            try
            {
                plugin = Read(XDocument.Load(pluginFile).Root);
            }
            catch (Exception e) when (e is XmlException || e is FormatException || e is OverflowException || e is System.IO.IOException)
            {
                plugin = null;
                message = string.Format("{0}: {1}", pluginFile, e.Message);
                return false;
            }

            lock (_cache)
            {
                _cache[pluginFile] = plugin;
            }
            return true;
        }

        private static DAQPlugin Read(XElement root)
        {
            if (root.Name != "DAQPlugin")
            {
                throw new FormatException("the root element is not DAQPlugin.");
            }
            uint[] version = Required(root, "Version").Split('.').Select(part => uint.Parse(part, CultureInfo.InvariantCulture)).ToArray();
            if (version.Length != 4)
            {
                throw new FormatException("Version must have four parts.");
            }

            var node = new DAQPluginNode();
            node.GUID = Required(root, "GUID");
            node.InitialValue = ((string)root.Attribute("InitialValue") ?? string.Empty)
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(ParseDouble).ToArray();
            XElement units = root.Element("Units");
            node.Units = new DAQPluginUnits { Item = units != null ? (object)ReadEnumerations(units) : (string)root.Attribute("Units") ?? string.Empty };
            node.Properties = new DAQPluginProperties { Setting = root.Elements("Setting").Select(ReadSetting).ToArray() };

            var plugin = new DAQPlugin();
            plugin.Version = new DAQPluginVersion { Major = version[0], Minor = version[1], Fix = version[2], Build = version[3] };
            plugin.Plugin = new DAQPluginPlugin { PluginType = ParseEnum<PluginType>(Required(root, "Type")), PluginName = Required(root, "Name"), Node = node };
            return plugin;
        }

        private static Setting ReadSetting(XElement element)
        {
            var value = new SettingValue { DataType = ParseEnum<ValueDataType>(Required(element, "Type")) };
            string text = (string)element.Attribute("Default");
            switch (value.DataType)
            {
                case ValueDataType.String:
                    value.String = new TypedDefault<string> { Default = text ?? string.Empty };
                    break;
                case ValueDataType.Doubles:
                    value.Double = new TypedDefault<double> { Default = text == null ? 0 : ParseDouble(text) };
                    break;
                case ValueDataType.U64S:
                    value.U64 = new TypedDefault<ulong> { Default = text == null ? 0 : ulong.Parse(text, CultureInfo.InvariantCulture) };
                    break;
                case ValueDataType.U32S:
                    value.U32 = new TypedDefault<uint> { Default = text == null ? 0 : uint.Parse(text, CultureInfo.InvariantCulture) };
                    break;
                case ValueDataType.U16S:
                    value.U16 = new TypedDefault<ushort> { Default = text == null ? (ushort)0 : ushort.Parse(text, CultureInfo.InvariantCulture) };
                    break;
                case ValueDataType.I64S:
                    value.I64 = new TypedDefault<long> { Default = text == null ? 0 : long.Parse(text, CultureInfo.InvariantCulture) };
                    break;
                case ValueDataType.I32S:
                    value.I32 = new TypedDefault<int> { Default = text == null ? 0 : int.Parse(text, CultureInfo.InvariantCulture) };
                    break;
                case ValueDataType.I16S:
                    value.I16 = new TypedDefault<short> { Default = text == null ? (short)0 : short.Parse(text, CultureInfo.InvariantCulture) };
                    break;
                case ValueDataType.Booleans:
                    value.Boolean = new TypedDefault<bool> { Default = text != null && XmlConvert.ToBoolean(text) };
                    break;
                case ValueDataType.Enumerations:
                    value.Enumerations = ReadEnumerations(element);
                    break;
            }

            string actualName = Required(element, "ActualName");
            return new Setting { Name = (string)element.Attribute("Name") ?? actualName, ActualName = actualName, Value = value };
        }

        private static Enumerations ReadEnumerations(XElement element)
        {
            var enumerations = new Enumerations();
            enumerations.Enum = element.Elements("Enum").Select(item => new Enum
            {
                Name = Required(item, "Name"),
                Value = item.Attribute("Value") == null ? 0 : int.Parse(item.Attribute("Value").Value, CultureInfo.InvariantCulture),
                ValueSpecified = item.Attribute("Value") != null
            }).ToArray();
            enumerations.Default = (string)element.Attribute("Default") ?? string.Empty;
            if (enumerations.Enum.Length == 0 || !enumerations.Enum.Any(item => item.Name == enumerations.Default))
            {
                throw new FormatException(string.Format("the default of {0} is not one of its Enum items.", element.Name));
            }
            return enumerations;
        }

        private static string Required(XElement element, string attributeName)
        {
            string value = (string)element.Attribute(attributeName);
            if (string.IsNullOrEmpty(value))
            {
                throw new FormatException(string.Format("{0} has no {1} attribute.", element.Name, attributeName));
            }
            return value;
        }

        private static double ParseDouble(string text)
        {
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static T ParseEnum<T>(string text) where T : struct
        {
            T value;
            if (!System.Enum.TryParse(text, false, out value) || !System.Enum.IsDefined(typeof(T), value))
            {
                throw new FormatException(string.Format("'{0}' is not a {1}.", text, typeof(T).Name));
            }
            return value;
        }
    }

    public class DAQPluginVersion
    {
        public uint Major { get; set; }

        public uint Minor { get; set; }

        public uint Fix { get; set; }

        public uint Build { get; set; }
    }

    public class DAQPluginPlugin
    {
        public PluginType PluginType { get; set; }

        public string PluginName { get; set; }

        public DAQPluginNode Node { get; set; }
    }

    public class DAQPluginNode
    {
        /// <summary>
        /// The plug-in GUID that a DAQ channel refers to.
        /// </summary>
        public string GUID { get; set; }

        public double[] InitialValue { get; set; }

        public DAQPluginUnits Units { get; set; }

        public DAQPluginProperties Properties { get; set; }
    }

    public class DAQPluginUnits
    {
        /// <summary>
        /// Either a string (fixed units) or an <see cref="Enumerations"/> (choice of units with a default).
        /// </summary>
        public object Item { get; set; }
    }

    public class DAQPluginProperties
    {
        public Setting[] Setting { get; set; }
    }
}
