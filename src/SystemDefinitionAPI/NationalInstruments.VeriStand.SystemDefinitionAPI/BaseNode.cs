using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Base NodeType class for all SystemDefinition Nodes<br/>
    /// For more information, refer to the VeriStand Help
    /// </summary>
    public class BaseNode
    {
        /// <summary>
        /// @SDKOmit
        /// </summary>
        internal SystemStorage.BaseNodeType myNode;        

        /// <summary>
        /// @SDKOmit
        /// </summary>
        public SystemStorage.BaseNodeType BaseNodeType { get { return myNode; } }

        /// <summary>
        /// Gets the name of the node
        /// </summary>
        public string Name { get { return myNode.Name; } }

        /// <summary>
        /// Gets the node path of the node
        /// </summary>
        public string NodePath { get { return myNode.NodePath; } }

        /// <summary>
        /// Gets the node's ID as an unsigned 64-bit integer.<br/>
        /// Returns 0 if the node is not yet added to the system definition.
        /// </summary>
        public ulong NodeID { get { return myNode.ID; } }

        /// <summary>
        /// <b>[Alpha]</b> Gets or sets whether this instance is defined to produce log files at runtime.
        /// </summary>
        public bool LogFileProducer
        {
            get
            {
                bool retVal;
                // A node without this property reads as false.
                if (this.myNode.GetBooleanProperty("nivs.Log File Producer", out retVal))
                {
                    return retVal;
                }
                else
                {
                    return false;
                }
            }
            internal set
            {
                this.myNode.SetBooleanProperty("nivs.Log File Producer", value);
            }
        }

        /// <summary>
        /// Returns the parent of the calling Node
        /// </summary>
        /// <param name="Parent">The Parent of the calling Node</param>
        /// <returns>True if no system definition API Error occurred.</returns>
        public Boolean GetParent(out BaseNode Parent)
        {
            SystemStorage.BaseNodeType parent;
            // The return value reports API errors only. Parent can be null while the call still
            // returns true.
            Boolean retVal = myNode.GetParent(out parent);
            if (!ReferenceEquals(parent, null))
            {
                Parent = Utilities.BaseNodeFixType(new BaseNode(parent));
                return retVal;
            }
            else
            {
                Parent = null;
                return retVal;
            }
        }

        /// <summary>
        /// Gets a collection of the direct children of the calling Node
        /// </summary>
        /// <returns>The collection of children</returns>
        public BaseNode[] GetChildren()
        {
            // Only direct children are returned. Each is wrapped in its most specific API type.
            SystemStorage.BaseNodeType[] children = myNode.GetNodeChildren(false, SystemStorage.TraversalMode.OneLevel);
            var retVal = new List<BaseNode>();
            foreach (var child in children)
            {
                retVal.Add(Utilities.BaseNodeFixType(new BaseNode(child)));
            }
            return retVal.ToArray();
        }

        /// <summary>
        /// Finds a child node by its TypeGUID.
        /// </summary>
        /// <param name="TypeGUID">The TypeGUID to search for.</param>
        /// <returns>A collection of child nodes with the provided TypeGUID.</returns>
        public BaseNode[] FindChildrenByGUID(string TypeGUID)
        {
            var retVal = new List<BaseNode>();
            var children = myNode.FindNodeMatchGUID(TypeGUID, true);
            foreach (var child in children)
            {
                retVal.Add(Utilities.BaseNodeFixType(new BaseNode(child)));
            }
            return retVal.ToArray();
        }

        /// <summary>
        /// Find the first child node with the specified name, searching optionally at all levels of the system definition (deep level of 2) or just the top level of the system definition (deep level of 1).
        /// </summary>
        /// <param name="Name">The name of the node to search for.</param>
        /// <param name="Child">Returned child node.</param>
        /// <param name="DeepHierarchy">Whether to search to all levels of the system definition (true) or only the top level (false).</param>
        /// <returns>Returns true or false whether the node was found.</returns>
        public Boolean FindFirstChildWithName(string Name, out BaseNode Child, Boolean DeepHierarchy)
        {
            // When DeepHierarchy is false, Name is resolved as a node path below this node, not
            // matched as a plain name.
            if(DeepHierarchy)
            {
                SystemStorage.BaseNodeType child;
                Boolean retVal = myNode.FindFirstChildNodeWithName(Name, out child);
                if (!ReferenceEquals(child, null))
                {
                    Child = Utilities.BaseNodeFixType(new BaseNode(child));
                    return retVal;
                }
                else
                {
                    Child = null;
                    return retVal;
                }
            }
            else
            {
                return FindNodeByPath(Name, out Child);
            }
        }
        
        /// <summary>
        /// Gets a node at the node path, which must be a child of the node that this method was called on.
        /// </summary>
        /// <param name="nodepath">The node path to the desired node.</param>
        /// <param name="Node">The retrieved node.</param>
        /// <returns>Whether a node was found at the provided node path.</returns>
        public Boolean FindNodeByPath(string nodepath, out BaseNode Node)
        {
            // A null path is treated as an empty path.
            string[] parts = StringArrayToNodePathUtils.NodePathToStringArray(nodepath ?? string.Empty);
            bool retVal;
            SystemStorage.BaseNodeType node;
            retVal = myNode.FindNode(parts, out node);
            // Node is null whenever the lookup fails.
            Node = retVal ? Utilities.BaseNodeFixType(new BaseNode(node)) : null;
            return retVal;
        }

        /// <summary>
        /// Returns the system definition root of the node
        /// </summary>
        /// <returns>The containing root or null if it is not in a system definition</returns>
        public Root GetDocumentRoot()
        {
            SystemStorage.RootType root = myNode.GetNodeRoot();
            if (!ReferenceEquals(root, null))
            {
                return new Root(root);
            }
            return null;
        }

        /// <summary>
        /// Gets the file path of the document containing the node
        /// </summary>
        /// <returns>The file path of the owning document or an empty string if the node is not in a system definition</returns>
        public String GetDocumentPath()
        {
            Root rootDocument = GetDocumentRoot();
            if (!ReferenceEquals(rootDocument, null))
            {
                return ((SystemStorage.RootType)rootDocument.myNode).GetOwningDocumentFilePath();
            }
            // Nodes outside any system definition have no document, so an empty string is
            // returned.
            return String.Empty;
        }

        /// <summary>
        /// Removes this node from its system explorer parent, along with all children.
        /// </summary>
        public virtual Boolean RemoveNode()
        {
            NationalInstruments.VeriStand.SystemExplorer.SystemExplorerPage page;
            // Removal is refused only when this type's System Explorer page sets DeleteProtection.
            // Types without a page can always be removed.
            bool cannotDelete = NationalInstruments.VeriStand.XMLReader.XMLCache.theInstance.SystemExplorerPages.TryGetValue(TypeGUID, out page) ? page.DeleteProtection : false;
            if (cannotDelete)
            {
                return false;
            }
            
            myNode.RemoveNode();
            return true;
        }



        /// <summary>
        /// Renames the node
        /// </summary>
        public virtual Boolean RenameNode(string NewName)
        {
            return RenameNode(NewName, false);
        }

        /// <summary>
        ///Returns all of the errors and warnings associated with a given node. 
        /// </summary>
        /// <returns>The errors generated by the target node.</returns>
        /// <example> 
        /// <include file='EXAMPLES.XML' path='Examples/Example[@name="NodeErrors"]/*'/>
        /// </example>
        public IEnumerable<Error> GetNodeErrors()
        {
            var retVal = new List<Error>();
            var errors = myNode.getAllErrors();
            foreach (var e in errors)
            {
                retVal.Add(new Error((uint)e.Code,e.Message));
            }

            return retVal;

        }

        
        /// <summary>
        /// ForceRename bypasses the page's DisallowRenaming setting. The public overload always
        /// passes false.
        /// </summary>
        internal bool RenameNode(string NewName, bool ForceRename)
        {
            if (ForceRename)
                return myNode.RenameNode(NewName);

            NationalInstruments.VeriStand.SystemExplorer.SystemExplorerPage page;
            bool disallowRenaming = NationalInstruments.VeriStand.XMLReader.XMLCache.theInstance.SystemExplorerPages.TryGetValue(TypeGUID, out page) ? page.DisallowRenaming : false;
            if (disallowRenaming)
            {
                return false;
            }
            return myNode.RenameNode(NewName);
        }

        /// <summary>
        /// Determines whether objects are equal by comparing the underlying NodeType.
        /// </summary>
        /// <param name="obj">The other object instance to compare with this object instance.</param>
        /// <returns> true if this object instance and the other object instance both have an underlying NodeType, and the NodeType.Equals method returns true. Otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            BaseNode other = obj as BaseNode;

            if (other == null)
            {
                return false;
            }
            // Equality depends only on the underlying node, so two wrappers of different API types
            // over the same node are equal.
            return this.myNode.Equals(other.myNode);
        }

        /// <summary>
        /// Returns the hash code for the underlying NodeType of this instance.
        /// </summary>
        /// <returns>A hash code for the underlying NodeType of this instance.</returns>
        public override int GetHashCode()
        {
            // The hash comes from the same underlying node as Equals, which keeps wrappers usable
            // as dictionary keys.
            return this.myNode.GetHashCode();
        }

        /// <summary>
        /// Determines whether two instances of BaseNode are equal by comparing their underlying NodeTypes.
        /// </summary>
        /// <param name="left">An instance of BaseNode.</param>
        /// <param name="right">Another instance of BaseNode.</param>
        /// <returns>true if the two objects' underlying NodeTypes are equal or are both null; otherwise, false.</returns>
        public static bool operator == (BaseNode left, BaseNode right)
        {
            // The casts to object avoid calling this operator recursively when checking for null.
            if ((object)left == null)
            {
                return (object)right == null;
            }
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether two instances of BaseNode are not equal by comparing their underlying NodeTypes.
        /// </summary>
        /// <param name="left">An instance of BaseNode.</param>
        /// <param name="right">Another instance of BaseNode.</param>
        /// <returns>true if the two objects' underlying NodeTypes are not equal or exactly one of the two is null; otherwise, false.</returns>
        public static bool operator !=(BaseNode left, BaseNode right)
        {
            if ((object)left == null)
            {
                // Two nulls are equal, so this returns true only when exactly one side is null.
                return (object)right != null;
            }
            return !left.Equals(right);
        }

        internal BaseNode(SystemStorage.BaseNodeType node)
        {
            this.myNode = node;
        }
        internal BaseNode()
        {
            this.myNode = null;
        }
        ~BaseNode()
        {
            this.myNode = null;
        }
        internal virtual void Initialize()
        {
        }

        internal virtual string _Description
        {
            get { return myNode.Description; }
            set { myNode.Description = value; }
        }
        /// <summary>
        /// Gets or sets the description of the node
        /// </summary>
        public virtual string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }        
        
        internal virtual string _TypeGUID
        {
            get { return myNode.TypeGUID; }
            set { myNode.TypeGUID = value; }
        }
        /// <summary>
        /// Gets the node's type
        /// </summary>
        public virtual string TypeGUID
        {
            get { return _TypeGUID; }
            // TypeGUID is read-only through the public API. Derived code sets it through
            // _TypeGUID.
            set { throw new System.Exception("VeriStand Error: -307933\r\nCannot set TypeGUID; it is read-only"); }
        }        
    }
}
