// Stand-in for NI VeriStand's NationalInstruments.VeriStand.SystemStorage assembly (not available here);
// written from its callers in src/. The node kinds of the tree and the values they hold.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace NationalInstruments.VeriStand.SystemStorage
{
    public class SectionType : BaseNodeType
    {
        public SectionType(string name, string typeGuid) : base(name, typeGuid)
        {
            Parameter = new List<ParameterType>();
        }

        public override NodeType GetNodeType() { return NodeType.Section; }

        public List<ParameterType> Parameter { get; set; }

        public List<SectionType> Section { get { return children.OfType<SectionType>().ToList(); } }

        public BaseNodeType[] GetSectionTypeChildNodes() { return children.OfType<SectionType>().ToArray(); }

        public BaseNodeType[] GetChannelTypeChildNodes() { return children.OfType<ChannelType>().ToArray(); }

        public BaseNodeType[] GetWaveformTypeChildNodes() { return children.OfType<WaveformType>().ToArray(); }
    }

    public class ChannelType : BaseNodeType
    {
        private const uint Readable = 0x1;
        private const uint Writable = 0x2;
        internal string[] valueTableNames = new string[0];
        internal double[] valueTableValues = new double[0];

        public ChannelType(string name, string typeGuid) : base(name, typeGuid)
        {
            Units = string.Empty;
            RowDim = 1;
            ColDim = 1;
            DefaultValue = new double[] { 0 };
        }

        public override NodeType GetNodeType() { return NodeType.Channel; }

        public uint BitFields { get; set; }
        public string Units { get; set; }
        public int RowDim { get; set; }
        public int ColDim { get; set; }
        public bool IsReadable { get { return (BitFields & Readable) != 0; } }
        public bool IsWritable { get { return (BitFields & Writable) != 0; } }

        public static bool GetValueTable(ChannelType channel, out string[] names, out double[] values)
        {
            names = (string[])channel.valueTableNames.Clone();
            values = (double[])channel.valueTableValues.Clone();
            return names.Length > 0;
        }

        public static void SetValueTable(ChannelType channel, string[] names, double[] values)
        {
            channel.valueTableNames = (string[])names.Clone();
            channel.valueTableValues = (double[])values.Clone();
        }
    }

    public class AliasType : BaseNodeType
    {
        public AliasType(string name, string typeGuid) : base(name, typeGuid) { }

        public override NodeType GetNodeType() { return NodeType.Alias; }

        /// <summary>The node that the alias's "Referenced Channel" leads to, through any chain of aliases.</summary>
        public BaseNodeType ResolveAliasReference
        {
            get
            {
                BaseNodeType node = this;
                var seen = new HashSet<BaseNodeType>();
                while (node is AliasType && seen.Add(node))
                {
                    node.GetDependentNodeValue("Referenced Channel", out node);
                }
                return node is AliasType ? null : node;
            }
        }
    }

    public class WaveformType : BaseNodeType
    {
        public WaveformType(string name, string typeGuid, WaveformTypeDataType dataType) : base(name, typeGuid)
        {
            Units = string.Empty;
            DataType = dataType;
        }

        public override NodeType GetNodeType() { return NodeType.Waveform; }

        public string Units { get; set; }
        public WaveformTypeDataType DataType { get; set; }
    }

    public class RootType : SectionType
    {
        internal DocumentType Document;

        public RootType(string name, string typeGuid) : base(name, typeGuid) { }

        public TargetSectionsType TargetSections { get { return children.OfType<TargetSectionsType>().FirstOrDefault(); } }

        /// <summary>Puts the targets section first among the root's children, in place of the existing one.</summary>
        public void SetTargetSection(TargetSectionsType targets, bool replace)
        {
            TargetSectionsType existing = TargetSections;
            if (existing != null && (replace || targets == null))
            {
                existing.RemoveNode();
            }
            if (targets != null && (replace || existing == null))
            {
                Attach(targets, 0);
            }
        }

        public string GetOwningDocumentFilePath()
        {
            return Document == null || Document.DocumentFilePath == null ? string.Empty : Document.DocumentFilePath;
        }

        /// <summary>Binds references that were given as node paths to the nodes they name.</summary>
        public void RefreshNodeDependencies()
        {
            foreach (BaseNodeType node in SelfAndDescendants())
            {
                foreach (PropertyType p in node.properties)
                {
                    var reference = p.Value as NodeReference;
                    if (reference != null)
                    {
                        reference.Resolve(node);
                    }
                }
            }
        }
    }

    public class TargetType : SectionType
    {
        public TargetType(string name, string typeGuid) : base(name, typeGuid) { }
    }

    public class TargetSectionsType : SectionType
    {
        public TargetSectionsType(string name, string typeGuid) : base(name, typeGuid) { }

        public bool AddMultipleTargetType(ref TargetType[] targets, DuplicateOp op)
        {
            return AddChildren(ref targets, op);
        }
    }

    public class NodeError
    {
        internal NodeError(string errorId, bool isError, int code, string message)
        {
            ErrorId = errorId;
            IsError = isError;
            Code = code;
            Message = message;
        }

        public string ErrorId { get; private set; }
        public bool IsError { get; private set; }
        public int Code { get; private set; }
        public string Message { get; private set; }
    }

    /// <summary>A named, typed property of a node.</summary>
    public class PropertyType
    {
        internal PropertyType(string name, PropertyContent content, object value)
        {
            Name = name;
            Content = content;
            Value = value;
        }

        public string Name { get; private set; }
        public PropertyContent Content { get; internal set; }
        public object Value { get; internal set; }

        /// <summary>Copies arrays and dictionaries so that a stored value does not change with the caller's.</summary>
        internal static object Copy(object value)
        {
            var dictionary = value as DictionaryProperty;
            if (dictionary != null)
            {
                return dictionary.Clone();
            }
            var dictionaries = value as DictionaryProperty[];
            if (dictionaries != null)
            {
                return dictionaries.Select(d => d == null ? null : d.Clone()).ToArray();
            }
            var array = value as Array;
            return array == null ? value : array.Clone();
        }
    }

    public class ParameterType
    {
    }

    /// <summary>The value of a dependent-node or data-source property: a node, or the path of one not bound yet.</summary>
    internal class NodeReference
    {
        private BaseNodeType node;
        private readonly string path;

        internal NodeReference(BaseNodeType node, string path)
        {
            this.node = node;
            this.path = path;
        }

        internal string Path { get { return node != null ? node.NodePath : path; } }

        internal BaseNodeType Resolve(BaseNodeType owner)
        {
            if (node == null && !string.IsNullOrEmpty(path))
            {
                node = owner.ResolvePath(path);
            }
            return node == null || node.removed ? null : node;
        }
    }

    internal class DependentFileValue
    {
        internal string Path = string.Empty;
        internal DependentFilePropertyType Type;
        internal string Version = string.Empty;
        internal bool ForceDownload;
        internal string RTDestination = string.Empty;
        internal string SupportedTarget = string.Empty;
        internal string MD5 = string.Empty;
    }

    public class VersionType
    {
        public uint Major { get; set; }
        public uint Minor { get; set; }
        public uint Fix { get; set; }
        public uint Build { get; set; }
    }

    /// <summary>The nodes of the open documents by NodeID.</summary>
    public static class IDCache
    {
        private static readonly Dictionary<ulong, WeakReference<BaseNodeType>> nodes = new Dictionary<ulong, WeakReference<BaseNodeType>>();
        private static long lastID;

        public static bool GetNodeFromCache(ulong nodeId, out BaseNodeType node)
        {
            WeakReference<BaseNodeType> reference;
            lock (nodes)
            {
                node = null;
                return nodes.TryGetValue(nodeId, out reference) && reference.TryGetTarget(out node);
            }
        }

        internal static void AssignIDs(BaseNodeType subtree)
        {
            lock (nodes)
            {
                foreach (BaseNodeType node in subtree.SelfAndDescendants())
                {
                    if (node.ID == 0)
                    {
                        node.ID = (ulong)Interlocked.Increment(ref lastID);
                    }
                    nodes[node.ID] = new WeakReference<BaseNodeType>(node);
                }
            }
        }

        internal static void Forget(BaseNodeType node)
        {
            lock (nodes)
            {
                nodes.Remove(node.ID);
            }
        }
    }
}

namespace NationalInstruments.VeriStand
{
    using NationalInstruments.VeriStand.SystemStorage;

    /// <summary>The string overload of SetDependentNodeValue: a reference given by node path.</summary>
    public static class BaseNodeTypeStringOverloads
    {
        public static bool SetDependentNodeValue(this BaseNodeType node, string name, string nodePath)
        {
            return node.Set(name, PropertyContent.DependentNode, new NodeReference(null, nodePath));
        }
    }
}
