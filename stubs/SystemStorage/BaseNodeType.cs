// Stand-in for NI VeriStand's NationalInstruments.VeriStand.SystemStorage assembly (not available here);
// written from its callers in src/. The node of the system-definition tree: name, type GUID, description,
// NodeID, parent and ordered children, typed properties and node errors.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    public abstract class BaseNodeType
    {
        private string name;
        internal BaseNodeType parent;
        internal readonly List<BaseNodeType> children = new List<BaseNodeType>();
        internal readonly List<PropertyType> properties = new List<PropertyType>();
        private readonly List<NodeError> errors = new List<NodeError>();
        internal bool removed;

        protected BaseNodeType(string name, string typeGuid)
        {
            this.name = name ?? string.Empty;
            TypeGUID = typeGuid;
            Description = string.Empty;
            Identifier = Guid.NewGuid();
            DefaultValue = new double[0];
        }

        public string Name { get { return name; } }

        /// <summary>The names from the root (left out) down to this node, joined by '/'.</summary>
        public string NodePath
        {
            get
            {
                var names = new List<string>();
                for (BaseNodeType n = this; n != null && !(n.parent == null && n is RootType); n = n.parent)
                {
                    names.Insert(0, n.Name);
                }
                return StringArrayToNodePathUtils.PathArrayToString(names.ToArray());
            }
        }

        /// <summary>0 until the node joins a document.</summary>
        public ulong ID { get; internal set; }

        public string TypeGUID { get; set; }

        public Guid Identifier { get; set; }

        public string Description { get; set; }

        public double[] DefaultValue { get; set; }

        public IEnumerable<PropertyType> Properties { get { return properties.ToArray(); } }

        public IEnumerator<BaseNodeType> TravParentEnumerator
        {
            get
            {
                for (BaseNodeType n = parent; n != null; n = n.parent)
                {
                    yield return n;
                }
            }
        }

        public abstract NodeType GetNodeType();

        #region Tree

        internal BaseNodeType Top
        {
            get
            {
                BaseNodeType n = this;
                while (n.parent != null)
                {
                    n = n.parent;
                }
                return n;
            }
        }

        internal IEnumerable<BaseNodeType> SelfAndDescendants()
        {
            yield return this;
            foreach (var d in children.ToArray().SelectMany(c => c.SelfAndDescendants()))
            {
                yield return d;
            }
        }

        public bool GetParent(out BaseNodeType parent)
        {
            parent = this.parent;
            return parent != null;
        }

        /// <summary>
        /// The traversal mode is ignored in this stub, so a deep result always lists the nodes in
        /// pre-order, unlike VeriStand, which orders them by the mode passed in.
        /// </summary>
        public BaseNodeType[] GetNodeChildren(bool deep, TraversalMode mode)
        {
            return deep ? SelfAndDescendants().Skip(1).ToArray() : children.ToArray();
        }

        public List<BaseNodeType> GetNodeChildren(bool deep)
        {
            return GetNodeChildren(deep, TraversalMode.PreOrder).ToList();
        }

        public BaseNodeType[] GetNodeChildren()
        {
            return children.ToArray();
        }

        /// <summary>The nearest descendant (breadth first) with the type GUID, or null.</summary>
        public BaseNodeType FindNodeMatchGUID(string typeGuid)
        {
            var level = children.ToList();
            while (level.Count > 0)
            {
                var found = level.FirstOrDefault(n => SameGuid(n.TypeGUID, typeGuid));
                if (found != null)
                {
                    return found;
                }
                level = level.SelectMany(n => n.children).ToList();
            }
            return null;
        }

        public BaseNodeType[] FindNodeMatchGUID(string typeGuid, bool deep)
        {
            return GetNodeChildren(deep, TraversalMode.PreOrder).Where(n => SameGuid(n.TypeGUID, typeGuid)).ToArray();
        }

        internal static bool SameGuid(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public bool FindFirstChildNodeWithName(string name, out BaseNodeType child)
        {
            child = SelfAndDescendants().Skip(1).FirstOrDefault(n => n.Name == name);
            return child != null;
        }

        internal BaseNodeType Child(string childName)
        {
            return children.FirstOrDefault(c => c.Name == childName);
        }

        /// <summary>Finds the node at a path relative to this node.</summary>
        public bool FindNode(string[] nodePath, out BaseNodeType node)
        {
            node = this;
            foreach (string part in nodePath ?? new string[0])
            {
                node = node.Child(part);
                if (node == null)
                {
                    return false;
                }
            }
            return true;
        }

        public bool FindNode(ulong nodeId, out BaseNodeType node)
        {
            node = nodeId == 0 ? null : SelfAndDescendants().FirstOrDefault(n => n.ID == nodeId);
            return node != null;
        }

        public bool FindGUIDUp(string typeGuid, out BaseNodeType found)
        {
            string foundGuid;
            return FindGUIDUp(new[] { typeGuid }, out found, out foundGuid);
        }

        public bool FindGUIDUp(string[] typeGuids, out BaseNodeType found, out string foundGuid)
        {
            for (found = this; found != null; found = found.parent)
            {
                string guid = found.TypeGUID;
                if (typeGuids.Any(g => SameGuid(g, guid)))
                {
                    foundGuid = guid;
                    return true;
                }
            }
            foundGuid = null;
            return false;
        }

        public RootType GetNodeRoot()
        {
            return Top as RootType;
        }

        /// <summary>True when one of the two nodes stands under the other (or they are the same node).</summary>
        public bool IsNodeRelative(BaseNodeType other)
        {
            return other != null && (SelfAndAncestors().Contains(other) || other.SelfAndAncestors().Contains(this));
        }

        internal IEnumerable<BaseNodeType> SelfAndAncestors()
        {
            for (BaseNodeType n = this; n != null; n = n.parent)
            {
                yield return n;
            }
        }

        public bool IsReferenceSameObject(BaseNodeType other)
        {
            return ReferenceEquals(this, other);
        }

        /// <summary>Resolves a node path the way NodePath writes it (from the root, or from the top node of a tree
        /// that is not in a root).</summary>
        internal BaseNodeType ResolvePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            BaseNodeType top = Top, found;
            string[] parts = StringArrayToNodePathUtils.NodePathToStringArray(path);
            if (!(top is RootType))
            {
                if (parts[0] != top.Name)
                {
                    return null;
                }
                parts = parts.Skip(1).ToArray();
            }
            return top.FindNode(parts, out found) ? found : null;
        }

        #endregion

        #region Adding, removing, renaming, moving

        private enum Clash { Fail, Skip, Replace, Rename }

        private static Clash ClashBehaviour(DuplicateOp op)
        {
            switch (op)
            {
                case DuplicateOp.Skip:
                case DuplicateOp.DoNothing:
                case DuplicateOp.Ignore:
                case DuplicateOp.NONE:
                case DuplicateOp.ReturnWithNoChange:
                case DuplicateOp.SkipDuplicates:
                case DuplicateOp.Reference:
                    return Clash.Skip;
                case DuplicateOp.ForceReplace:
                case DuplicateOp.Override:
                case DuplicateOp.Overwrite:
                case DuplicateOp.Overwritte:
                case DuplicateOp.REPLACE:
                case DuplicateOp.Update:
                    return Clash.Replace;
                case DuplicateOp.Rename:
                case DuplicateOp.eChangeNameToUnique:
                case DuplicateOp.Auto:
                    return Clash.Rename;
                default:
                    return Clash.Fail;
            }
        }

        /// <summary>
        /// Adds the nodes as the last children of this node. On a name clash the DuplicateOp decides; afterwards
        /// the array holds the nodes that stand in the tree. Returns false when a node was skipped. A node that
        /// another parent lists stays listed there too (Model's section of all parameters relies on it).
        /// </summary>
        internal bool AddChildren<T>(ref T[] nodes, DuplicateOp op) where T : BaseNodeType
        {
            Clash clash = ClashBehaviour(op);
            if (clash == Clash.Fail)
            {
                var names = new HashSet<string>(children.Select(c => c.Name));
                foreach (T node in nodes)
                {
                    if (!names.Add(node.Name) && !ReferenceEquals(Child(node.Name), node))
                    {
                        throw new VeriStandException(ErrorCode.ElementAlreadyExists,
                            string.Format("A node named \"{0}\" already exists under \"{1}\".", node.Name, NodePath));
                    }
                }
            }
            bool allAdded = true;
            for (int i = 0; i < nodes.Length; i++)
            {
                T node = nodes[i];
                BaseNodeType existing = Child(node.Name);
                if (ReferenceEquals(existing, node))
                {
                    continue;
                }
                int index = children.Count;
                if (existing != null)
                {
                    if (clash == Clash.Skip)
                    {
                        allAdded = false;
                        if (existing is T)
                        {
                            nodes[i] = (T)existing;
                        }
                        continue;
                    }
                    if (clash == Clash.Replace)
                    {
                        index = children.IndexOf(existing);
                        existing.RemoveNode();
                    }
                    else
                    {
                        node.name = UniqueChildName(node.Name);
                    }
                }
                Attach(node, Math.Min(index, children.Count));
            }
            return allAdded;
        }

        internal string UniqueChildName(string baseName)
        {
            int n = 1;
            while (Child(baseName + " " + n) != null)
            {
                n++;
            }
            return baseName + " " + n;
        }

        internal void Attach(BaseNodeType node, int index)
        {
            node.parent = this;
            children.Insert(index, node);
            foreach (BaseNodeType n in node.SelfAndDescendants())
            {
                n.removed = false;
            }
            RootType root = GetNodeRoot();
            if (root != null && root.Document != null)
            {
                IDCache.AssignIDs(node);
            }
        }

        public bool AddMultipleSectionType(ref SectionType[] sections, DuplicateOp op)
        {
            return AddChildren(ref sections, op);
        }

        public bool AddMultipleSectionType(ref SectionType[] sections)
        {
            return AddChildren(ref sections, DuplicateOp.Fail);
        }

        public bool AddMultipleChannelType(ref ChannelType[] channels, DuplicateOp op)
        {
            return AddChildren(ref channels, op);
        }

        public bool AddMultipleChannelType(ref ChannelType[] channels)
        {
            return AddChildren(ref channels, DuplicateOp.Fail);
        }

        public bool AddMultipleAliasType(ref AliasType[] aliases, DuplicateOp op)
        {
            return AddChildren(ref aliases, op);
        }

        public bool AddMultipleWaveformType(ref WaveformType[] waveforms, DuplicateOp op)
        {
            return AddChildren(ref waveforms, op);
        }

        public void AttachedChildNode(BaseNodeType child)
        {
            var list = new[] { child };
            AddChildren(ref list, DuplicateOp.Fail);
        }

        public bool ReorderSectionTypeChildNodes(BaseNodeType[] orderedChildren)
        {
            if (orderedChildren.Any(c => c == null || !ReferenceEquals(c.parent, this)))
            {
                return false;
            }
            var rest = children.Where(c => !orderedChildren.Contains(c)).ToList();
            children.Clear();
            children.AddRange(orderedChildren.Distinct());
            children.AddRange(rest);
            return true;
        }

        /// <summary>Removes the node and its children from the tree.</summary>
        public bool RemoveNode()
        {
            if (parent == null)
            {
                return false;
            }
            parent.children.Remove(this);
            parent = null;
            foreach (var n in SelfAndDescendants())
            {
                n.removed = true;
                IDCache.Forget(n);
            }
            return true;
        }

        public bool RemoveNode(bool recursively)
        {
            return RemoveNode();
        }

        public bool RenameNode(string newName)
        {
            if (string.IsNullOrEmpty(newName) || (parent != null && !ReferenceEquals(parent.Child(newName) ?? this, this)))
            {
                return false;
            }
            RootType root = GetNodeRoot();
            if (root != null)
            {
                root.RefreshNodeDependencies();
            }
            name = newName;
            return true;
        }

        public bool MoveNodeTo(BaseNodeType newParent)
        {
            Error error;
            return MoveNodeTo(newParent, out error);
        }

        public bool MoveNodeTo(BaseNodeType newParent, out Error error)
        {
            if (newParent == null || SelfAndDescendants().Contains(newParent))
            {
                error = new Error(ErrorCode.InvalidArgument, "A node cannot move below itself or to no parent.");
                return false;
            }
            if (newParent.Child(Name) != null && !ReferenceEquals(newParent.Child(Name), this))
            {
                error = new Error(ErrorCode.ElementAlreadyExists,
                    string.Format("A node named \"{0}\" already exists under \"{1}\".", Name, newParent.NodePath));
                return false;
            }
            RootType root = GetNodeRoot();
            if (root != null)
            {
                root.RefreshNodeDependencies();
            }
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            newParent.Attach(this, newParent.children.Count);
            error = Error.NoError;
            return true;
        }

        #endregion

        #region Errors

        public void AddError(string errorId, bool isError, int code, string message)
        {
            RemoveError(errorId);
            errors.Add(new NodeError(errorId, isError, code, message));
        }

        public void RemoveError(string errorId)
        {
            errors.RemoveAll(e => e.ErrorId == errorId);
        }

        public IEnumerable<NodeError> getAllErrors()
        {
            return errors.ToArray();
        }

        #endregion

        #region Properties

        internal PropertyType FindProperty(string name)
        {
            return properties.FirstOrDefault(p => p.Name == name);
        }

        internal bool Set(string name, PropertyContent content, object value)
        {
            PropertyType p = FindProperty(name);
            if (p == null)
            {
                properties.Add(new PropertyType(name, content, PropertyType.Copy(value)));
            }
            else
            {
                p.Content = content;
                p.Value = PropertyType.Copy(value);
            }
            return true;
        }

        internal bool Get<T>(string name, PropertyContent content, out T value)
        {
            PropertyType p = FindProperty(name);
            if (p != null && p.Content == content)
            {
                value = (T)PropertyType.Copy(p.Value);
                return true;
            }
            value = default(T);
            return false;
        }

        public bool HasNodeProperty(string name, out PropertyContent content)
        {
            return GetNodePropertyType(name, out content);
        }

        public bool GetNodePropertyType(string name, out PropertyContent content)
        {
            PropertyType p = FindProperty(name);
            content = p == null ? default(PropertyContent) : p.Content;
            return p != null;
        }

        public void GetNodeProperties(out string[] names, out PropertyContent[] contents)
        {
            names = properties.Select(p => p.Name).ToArray();
            contents = properties.Select(p => p.Content).ToArray();
        }

        public string[] GetAllPropertiesWithType(PropertyContent content)
        {
            return properties.Where(p => p.Content == content).Select(p => p.Name).ToArray();
        }

        public bool RemoveProperty(string name)
        {
            return properties.RemoveAll(p => p.Name == name) > 0;
        }

        public bool RemoveProperty(string name, out Error error)
        {
            error = Error.NoError;
            return RemoveProperty(name);
        }

        public void DuplicateProperties(BaseNodeType source)
        {
            foreach (PropertyType p in source.properties)
            {
                Set(p.Name, p.Content, p.Value);
            }
        }

        public bool GetBooleanProperty(string name, out bool value) { return Get(name, PropertyContent.Boolean, out value); }
        public bool SetBooleanProperty(string name, bool value) { return Set(name, PropertyContent.Boolean, value); }
        public bool GetDoubleProperty(string name, out double value) { return Get(name, PropertyContent.Double, out value); }
        public bool SetDoubleProperty(string name, double value) { return Set(name, PropertyContent.Double, value); }
        public bool GetStringProperty(string name, out string value) { return Get(name, PropertyContent.String, out value); }
        public bool SetStringProperty(string name, string value) { return Set(name, PropertyContent.String, value); }
        public bool GetI16Property(string name, out short value) { return Get(name, PropertyContent.I16, out value); }
        public bool SetI16Property(string name, short value) { return Set(name, PropertyContent.I16, value); }
        public bool GetI32Property(string name, out int value) { return Get(name, PropertyContent.I32, out value); }
        public bool SetI32Property(string name, int value) { return Set(name, PropertyContent.I32, value); }
        public bool SetInt32Property(string name, int value) { return SetI32Property(name, value); }
        public bool GetI64Property(string name, out long value) { return Get(name, PropertyContent.I64, out value); }
        public bool SetI64Property(string name, long value) { return Set(name, PropertyContent.I64, value); }
        public bool GetU16Property(string name, out ushort value) { return Get(name, PropertyContent.U16, out value); }
        public bool SetU16Property(string name, ushort value) { return Set(name, PropertyContent.U16, value); }
        public bool GetU32Property(string name, out uint value) { return Get(name, PropertyContent.U32, out value); }
        public bool SetU32Property(string name, uint value) { return Set(name, PropertyContent.U32, value); }
        public bool GetU64Property(string name, out ulong value) { return Get(name, PropertyContent.U64, out value); }
        public bool SetU64Property(string name, ulong value) { return Set(name, PropertyContent.U64, value); }
        public bool GetBinaryStringProperty(string name, out byte[] value) { return Get(name, PropertyContent.BinaryString, out value); }
        public bool SetBinaryStringProperty(string name, byte[] value) { return Set(name, PropertyContent.BinaryString, value); }
        public bool GetDoubleArrayProperty(string name, out double[] value) { return Get(name, PropertyContent.DoubleArray, out value); }
        public bool SetDoubleArrayProperty(string name, double[] value) { return Set(name, PropertyContent.DoubleArray, value); }
        public bool GetStringArrayProperty(string name, out string[] value) { return Get(name, PropertyContent.StringArray, out value); }
        public bool SetStringArrayProperty(string name, string[] value) { return Set(name, PropertyContent.StringArray, value); }
        public bool GetI32ArrayProperty(string name, out int[] value) { return Get(name, PropertyContent.I32Array, out value); }
        public bool SetI32ArrayProperty(string name, int[] value) { return Set(name, PropertyContent.I32Array, value); }
        public bool GetU32ArrayProperty(string name, out uint[] value) { return Get(name, PropertyContent.U32Array, out value); }
        public bool SetU32ArrayProperty(string name, uint[] value) { return Set(name, PropertyContent.U32Array, value); }
        public bool GetDictionaryProperty(string name, out DictionaryProperty value) { return Get(name, PropertyContent.Dictionary, out value); }
        public bool SetDictionaryProperty(string name, DictionaryProperty value) { return Set(name, PropertyContent.Dictionary, value); }
        public bool GetDictionaryArrayProperty(string name, out DictionaryProperty[] value) { return Get(name, PropertyContent.DictionaryArray, out value); }
        public bool SetDictionaryArrayProperty(string name, DictionaryProperty[] value) { return Set(name, PropertyContent.DictionaryArray, value); }

        public bool GetVariantValue(string name, out byte[] type, out byte[] value)
        {
            byte[][] variant;
            bool found = Get(name, PropertyContent.Variant, out variant);
            type = found ? variant[0] : null;
            value = found ? variant[1] : null;
            return found;
        }

        public bool SetVariantProperty(string name, byte[] type, byte[] value)
        {
            return Set(name, PropertyContent.Variant, new[] { type, value });
        }

        /// <summary>Reads a reference to another node; the referenced node is null when it is unset, unresolved or removed.</summary>
        public bool GetDependentNodeValue(string name, out BaseNodeType value)
        {
            return GetReference(name, PropertyContent.DependentNode, out value);
        }

        public bool GetDependentNodeValue(string name, out string nodePath)
        {
            PropertyType p = FindProperty(name);
            var reference = p != null && p.Content == PropertyContent.DependentNode ? (NodeReference)p.Value : null;
            nodePath = reference == null ? null : reference.Path;
            return reference != null;
        }

        public bool SetDependentNodeValue(string name, BaseNodeType value)
        {
            return Set(name, PropertyContent.DependentNode, new NodeReference(value, null));
        }

        public bool GetDataSourceNodeValue(string name, out BaseNodeType source)
        {
            return GetReference(name, PropertyContent.DataSource, out source);
        }

        public bool SetDataSourceValue(string name, BaseNodeType source)
        {
            return Set(name, PropertyContent.DataSource, new NodeReference(source, null));
        }

        private bool GetReference(string name, PropertyContent content, out BaseNodeType value)
        {
            PropertyType p = FindProperty(name);
            var reference = p != null && p.Content == content ? (NodeReference)p.Value : null;
            value = reference == null ? null : reference.Resolve(this);
            return reference != null;
        }

        public bool GetDependentFileValue(string name, out string path, out DependentFilePropertyType type, out string version,
            out bool forceDownload, out string rtDestination, out string supportedTarget, out string md5)
        {
            DependentFileValue file;
            bool found = Get(name, PropertyContent.DependentFile, out file);
            file = file ?? new DependentFileValue();
            path = file.Path;
            type = file.Type;
            version = file.Version;
            forceDownload = file.ForceDownload;
            rtDestination = file.RTDestination;
            supportedTarget = file.SupportedTarget;
            md5 = file.MD5;
            return found;
        }

        public bool SetDependentFileValue(string name, string path, DependentFilePropertyType type, string version,
            bool forceDownload, string rtDestination, string supportedTarget, string md5)
        {
            return Set(name, PropertyContent.DependentFile, new DependentFileValue
            {
                Path = path, Type = type, Version = version, ForceDownload = forceDownload,
                RTDestination = rtDestination, SupportedTarget = supportedTarget, MD5 = md5,
            });
        }

        #endregion
    }
}
