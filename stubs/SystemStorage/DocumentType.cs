// Stand-in for NI VeriStand's NationalInstruments.VeriStand.SystemStorage assembly (not available here);
// written from its callers in src/. A system definition document and its file: a plain XML file in which
// each node is an element named after its kind (Root, TargetSections, Target, Section, Channel, Alias,
// Waveform) with its Name, TypeGUID, Description and Identifier, its properties (<Property Name Content
// Type>value</Property>), its errors and its children. Node references are written as node paths.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Writes a document to an XML file and reads it back. The file's root element,
    /// SystemDefinitionFile, carries a Version attribute in the form "Major.Minor.Fix.Build" and a
    /// Content attribute, and it holds exactly one node element. WriteNode and ReadNode recurse
    /// through children and share a naming scheme: WriteValue tags each value with a Type
    /// attribute, such as "Null", "Dictionary", "Binary", "I32" or "Double[]", and ReadValue
    /// switches on that attribute to rebuild the value. Setting Item to a RootType links the root
    /// to the document and calls IDCache.AssignIDs. After loading, node references hold only their
    /// path, and the loader then calls RefreshNodeDependencies on the root. Save and load catch any
    /// exception and return false with its message.
    /// </summary>
    public class DocumentType
    {
        private BaseNodeType item;

        public DocumentType()
        {
            Version = new VersionType();
            DocumentFilePath = string.Empty;
        }

        public VersionType Version { get; set; }

        public DocumentTypeContent Content { get; set; }

        public string DocumentFilePath { get; set; }

        /// <summary>The document's content; a root joins the document, and its nodes get their NodeIDs.</summary>
        public BaseNodeType Item
        {
            get
            {
                return item;
            }
            set
            {
                item = value;
                var root = value as RootType;
                if (root != null)
                {
                    root.Document = this;
                    IDCache.AssignIDs(root);
                }
            }
        }

        public void SetContent(BaseNodeType content)
        {
            Item = content;
        }

        public bool SaveSystemStorageFile(string filePath, out string errors)
        {
            try
            {
                var file = new XElement("SystemDefinitionFile",
                    new XAttribute("Version", string.Format("{0}.{1}.{2}.{3}", Version.Major, Version.Minor, Version.Fix, Version.Build)),
                    new XAttribute("Content", Content),
                    WriteNode(Item));
                File.WriteAllText(filePath, file.ToString());
                DocumentFilePath = filePath;
                errors = string.Empty;
                return true;
            }
            catch (Exception e)
            {
                errors = e.Message;
                return false;
            }
        }

        /// <summary>Reads a file that SaveSystemStorageFile wrote; the schema is not used.</summary>
        public bool LoadSystemStorageFile(string filePath, string schemaUri, out string errors)
        {
            try
            {
                XElement file = XDocument.Load(filePath, LoadOptions.PreserveWhitespace).Root;
                if (file.Name != "SystemDefinitionFile" || file.Elements().Count() != 1)
                {
                    throw new FormatException("The file is not a system definition file.");
                }
                uint[] version = ((string)file.Attribute("Version")).Split('.').Select(uint.Parse).ToArray();
                Version = new VersionType { Major = version[0], Minor = version[1], Fix = version[2], Build = version[3] };
                Content = (DocumentTypeContent)Enum.Parse(typeof(DocumentTypeContent), (string)file.Attribute("Content"));
                DocumentFilePath = filePath;
                Item = ReadNode(file.Elements().Single());
                var root = Item as RootType;
                if (root != null)
                {
                    root.RefreshNodeDependencies();
                }
                errors = string.Empty;
                return true;
            }
            catch (Exception e)
            {
                errors = string.Format("Could not load \"{0}\": {1}", filePath, e.Message);
                return false;
            }
        }

        #region Writing

        private static XElement WriteNode(BaseNodeType node)
        {
            var e = new XElement(Kind(node),
                new XAttribute("Name", node.Name),
                new XAttribute("TypeGUID", node.TypeGUID ?? string.Empty),
                new XAttribute("Description", node.Description ?? string.Empty),
                new XAttribute("Identifier", node.Identifier));
            var channel = node as ChannelType;
            if (channel != null)
            {
                e.Add(new XAttribute("Units", channel.Units ?? string.Empty), new XAttribute("BitFields", channel.BitFields),
                    new XAttribute("RowDim", channel.RowDim), new XAttribute("ColDim", channel.ColDim));
                if (channel.valueTableNames.Length > 0)
                {
                    e.Add(new XElement("ValueTable", channel.valueTableNames.Select((n, i) =>
                        new XElement("Entry", new XAttribute("Name", n), new XAttribute("Value", Text(channel.valueTableValues[i]))))));
                }
            }
            var waveform = node as WaveformType;
            if (waveform != null)
            {
                e.Add(new XAttribute("Units", waveform.Units ?? string.Empty), new XAttribute("DataType", waveform.DataType));
            }
            if (node.DefaultValue == null || node.DefaultValue.Length > 0 || channel != null)
            {
                e.Add(WriteValue(new XElement("DefaultValue"), node.DefaultValue));
            }
            foreach (PropertyType p in node.properties)
            {
                var property = new XElement("Property", new XAttribute("Name", p.Name), new XAttribute("Content", p.Content));
                var reference = p.Value as NodeReference;
                var file = p.Value as DependentFileValue;
                if (reference != null)
                {
                    property.Value = reference.Path ?? string.Empty;
                }
                else if (file != null)
                {
                    property.Add(new XAttribute("Path", file.Path ?? string.Empty), new XAttribute("FileType", file.Type),
                        new XAttribute("Version", file.Version ?? string.Empty), new XAttribute("ForceDownload", file.ForceDownload),
                        new XAttribute("RTDestination", file.RTDestination ?? string.Empty),
                        new XAttribute("SupportedTarget", file.SupportedTarget ?? string.Empty), new XAttribute("MD5", file.MD5 ?? string.Empty));
                }
                else
                {
                    WriteValue(property, p.Value);
                }
                e.Add(property);
            }
            foreach (NodeError error in node.getAllErrors())
            {
                e.Add(new XElement("Error", new XAttribute("Id", error.ErrorId ?? string.Empty), new XAttribute("IsError", error.IsError),
                    new XAttribute("Code", error.Code), new XAttribute("Message", error.Message ?? string.Empty)));
            }
            e.Add(node.children.Select(WriteNode));
            return e;
        }

        private static string Kind(BaseNodeType node)
        {
            return node is RootType ? "Root" : node is TargetSectionsType ? "TargetSections" : node is TargetType ? "Target"
                : node is SectionType ? "Section" : node is ChannelType ? "Channel" : node is AliasType ? "Alias" : "Waveform";
        }

        private static readonly Dictionary<string, Type> ScalarTypes = new Dictionary<string, Type>
        {
            { "Boolean", typeof(bool) }, { "U16", typeof(ushort) }, { "U32", typeof(uint) }, { "U64", typeof(ulong) },
            { "I16", typeof(short) }, { "I32", typeof(int) }, { "I64", typeof(long) }, { "Double", typeof(double) },
            { "String", typeof(string) },
        };

        private static string Text(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Writes a value into the element, with a Type attribute that says how to read it back.</summary>
        private static XElement WriteValue(XElement e, object value)
        {
            var dictionary = value as DictionaryProperty;
            var dictionaries = value as DictionaryProperty[];
            var variant = value as byte[][];
            var bytes = value as byte[];
            var array = value as Array;
            string type;
            if (value == null)
            {
                type = "Null";
            }
            else if (dictionary != null)
            {
                type = "Dictionary";
                e.Add(dictionary.Elem.Select(d => WriteValue(new XElement("Element", new XAttribute("Key", d.Key ?? string.Empty)), d.Item)));
            }
            else if (dictionaries != null)
            {
                type = "DictionaryArray";
                e.Add(dictionaries.Select(d => WriteValue(new XElement("Item"), d)));
            }
            else if (variant != null)
            {
                type = "Variant";
                e.Add(variant.Select(b => WriteValue(new XElement("Item"), b)));
            }
            else if (bytes != null)
            {
                type = "Binary";
                e.Value = Convert.ToBase64String(bytes);
            }
            else if (array != null)
            {
                type = ScalarTypes.First(t => t.Value == array.GetType().GetElementType()).Key + "[]";
                e.Add(array.Cast<object>().Select(v => new XElement("Item", Text(v))));
            }
            else
            {
                type = ScalarTypes.First(t => t.Value == value.GetType()).Key;
                e.Value = Text(value);
            }
            e.Add(new XAttribute("Type", type));
            return e;
        }

        #endregion

        #region Reading

        private static BaseNodeType ReadNode(XElement e)
        {
            string name = (string)e.Attribute("Name"), guid = (string)e.Attribute("TypeGUID");
            BaseNodeType node;
            switch (e.Name.LocalName)
            {
                case "Root": node = new RootType(name, guid); break;
                case "TargetSections": node = new TargetSectionsType(name, guid); break;
                case "Target": node = new TargetType(name, guid); break;
                case "Section": node = new SectionType(name, guid); break;
                case "Alias": node = new AliasType(name, guid); break;
                case "Channel":
                    var channel = new ChannelType(name, guid)
                    {
                        Units = (string)e.Attribute("Units"),
                        BitFields = (uint)e.Attribute("BitFields"),
                        RowDim = (int)e.Attribute("RowDim"),
                        ColDim = (int)e.Attribute("ColDim"),
                    };
                    var entries = e.Elements("ValueTable").Elements("Entry").ToArray();
                    ChannelType.SetValueTable(channel, entries.Select(x => (string)x.Attribute("Name")).ToArray(),
                        entries.Select(x => (double)ReadScalar("Double", (string)x.Attribute("Value"))).ToArray());
                    node = channel;
                    break;
                case "Waveform":
                    node = new WaveformType(name, guid, (WaveformTypeDataType)Enum.Parse(typeof(WaveformTypeDataType), (string)e.Attribute("DataType")))
                    {
                        Units = (string)e.Attribute("Units"),
                    };
                    break;
                default:
                    throw new FormatException("Unknown node kind " + e.Name.LocalName);
            }
            node.Description = (string)e.Attribute("Description");
            node.Identifier = Guid.Parse((string)e.Attribute("Identifier"));
            if (e.Element("DefaultValue") != null)
            {
                node.DefaultValue = (double[])ReadValue(e.Element("DefaultValue"));
            }
            foreach (XElement p in e.Elements("Property"))
            {
                var content = (PropertyContent)Enum.Parse(typeof(PropertyContent), (string)p.Attribute("Content"));
                object value;
                if (content == PropertyContent.DependentNode || content == PropertyContent.DataSource)
                {
                    value = new NodeReference(null, p.Value);
                }
                else if (content == PropertyContent.DependentFile)
                {
                    value = new DependentFileValue
                    {
                        Path = (string)p.Attribute("Path"),
                        Type = (DependentFilePropertyType)Enum.Parse(typeof(DependentFilePropertyType), (string)p.Attribute("FileType")),
                        Version = (string)p.Attribute("Version"),
                        ForceDownload = (bool)p.Attribute("ForceDownload"),
                        RTDestination = (string)p.Attribute("RTDestination"),
                        SupportedTarget = (string)p.Attribute("SupportedTarget"),
                        MD5 = (string)p.Attribute("MD5"),
                    };
                }
                else
                {
                    value = ReadValue(p);
                }
                node.properties.Add(new PropertyType((string)p.Attribute("Name"), content, value));
            }
            foreach (XElement error in e.Elements("Error"))
            {
                node.AddError((string)error.Attribute("Id"), (bool)error.Attribute("IsError"), (int)error.Attribute("Code"),
                    (string)error.Attribute("Message"));
            }
            foreach (XElement child in e.Elements().Where(c => !new[] { "DefaultValue", "Property", "Error", "ValueTable" }.Contains(c.Name.LocalName)))
            {
                node.Attach(ReadNode(child), node.children.Count);
            }
            return node;
        }

        private static object ReadScalar(string type, string text)
        {
            return Convert.ChangeType(text, ScalarTypes[type], CultureInfo.InvariantCulture);
        }

        private static object ReadValue(XElement e)
        {
            string type = (string)e.Attribute("Type");
            switch (type)
            {
                case "Null":
                    return null;
                case "Dictionary":
                    var dictionary = new DictionaryProperty();
                    foreach (XElement element in e.Elements("Element"))
                    {
                        dictionary.Add((string)element.Attribute("Key"), ReadValue(element));
                    }
                    return dictionary;
                case "DictionaryArray":
                    return e.Elements("Item").Select(i => (DictionaryProperty)ReadValue(i)).ToArray();
                case "Variant":
                    return e.Elements("Item").Select(i => (byte[])ReadValue(i)).ToArray();
                case "Binary":
                    return Convert.FromBase64String(e.Value);
            }
            if (type.EndsWith("[]"))
            {
                string elementType = type.Substring(0, type.Length - 2);
                var items = e.Elements("Item").Select(i => ReadScalar(elementType, i.Value)).ToArray();
                Array array = Array.CreateInstance(ScalarTypes[elementType], items.Length);
                Array.Copy(items, array, items.Length);
                return array;
            }
            return ReadScalar(type, e.Value);
        }

        #endregion
    }
}
