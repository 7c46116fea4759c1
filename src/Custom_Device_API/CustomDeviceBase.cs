using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System;
using System.IO;
using System.Resources;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.SystemStorage.Utilities;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Functionality common with Channels and Sections.
    /// </summary>
    public class CustomDeviceBase : BaseNode
    {
        /// <summary>
        /// Prefix for ordinary property names. Names that begin with an underscore use "_user.CD."
        /// instead; see QualifyPropName.
        /// </summary>
        private const string CustomDevicePropertyPrefix = "user.CD.";

        #region Public Properties

        /// <summary>
        /// Gets/sets the type GUID of this node.
        /// </summary>
        public override string TypeGUID
        {
            get
            {
                // Reads through _TypeGUID straight to the node. Every wrapper over the same node
                // sees the same value, because nothing is cached here.
                return _TypeGUID;
            }

            set
            {
                _TypeGUID = value;
            }
        }
        #endregion

        #region Public Methods
        #region Node Manipulation

        /// <summary>
        /// Changes the name of this node to the specified value, optionally forcing the node to rename despite any conflicts.
        /// </summary>
        /// <param name="NewName">New name to use for this node.</param>
        /// <param name="ForceRename">
        /// Flag to use with repeated names, when this node is moved to a new location.
        /// If false, this node will automatically be renamed to ensure uniqueness.
        /// If true (default), an error will occur if a node with the new name already exists.
        /// </param>
        /// <returns>
        /// Flag indicating if the name change was successful.
        /// </returns>
        public bool RenameNode(string NewName, bool ForceRename)
        {
            return base.RenameNode(NewName, ForceRename);
        }
        #endregion

        #region Property Manipulation

        /// <summary>
        /// Gets a Boolean property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetBooleanProperty(string name, out bool value)
        {
            // All typed getters and setters below follow this pattern: qualify the name, forward
            // it to the node, and return the node's flag unchanged.
            return myNode.GetBooleanProperty(QualifyPropName(name), out value);
        }        

        /// <summary>
        /// Gets a 16-bit, Unsigned, Integer property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetU16Property(string name, out ushort value)
        {
            return myNode.GetU16Property(QualifyPropName(name), out value);
        }        

        /// <summary>
        /// Gets a 32-bit, Unsigned, Integer property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetU32Property(string name, out uint value)
        {
            return myNode.GetU32Property(QualifyPropName(name), out value);
        }        

        /// <summary>
        /// Gets a 32-bit, Unsigned, Integer, array property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The array of values of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetU32ArrayProperty(string name, out uint[] value)
        {
            return myNode.GetU32ArrayProperty(QualifyPropName(name), out value);
        }        

        /// <summary>
        /// Gets a 64-bit, Unsigned, Integer property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetU64Property(string name, out ulong value)
        {
            return myNode.GetU64Property(QualifyPropName(name), out value);
        }

        /// <summary>
        /// Gets a 32-bit, Signed, Integer property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetI32Property(string name, out int value)
        {
            return myNode.GetI32Property(QualifyPropName(name), out value);
        }        

        /// <summary>
        /// Gets a 32-bit, Signed, Integer, array property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The array of values of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetI32ArrayProperty(string name, out int[] value)
        {
            return myNode.GetI32ArrayProperty(QualifyPropName(name), out value);
        }        

        /// <summary>
        /// Gets a double-precision floating-point property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetDoubleProperty(string name, out double value)
        {
            return myNode.GetDoubleProperty(QualifyPropName(name), out value);
        }        

        /// <summary>
        /// Gets a double-precision floating-point, array, numeric property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The array of values of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetDoubleArrayProperty(string name, out double[] value)
        {
            return myNode.GetDoubleArrayProperty(QualifyPropName(name), out value);
        }        

        /// <summary>
        /// Gets a String property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetStringProperty(string name, out string value)
        {
            return myNode.GetStringProperty(QualifyPropName(name), out value);
        }        

        /// <summary>
        /// Gets a variable-length, array of bytes property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetBinaryStringProperty(string name, out byte[] value)
        {
            return myNode.GetBinaryStringProperty(QualifyPropName(name), out value);
        }         

        /// <summary>
        /// Gets a String array property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetStringArrayProperty(string name, out string[] value)
        {
            return myNode.GetStringArrayProperty(QualifyPropName(name), out value);
        }        

        /// <summary>
        /// Gets a Dependent Node property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetDependentNodeProperty(string name, out BaseNode value)
        {
            BaseNodeType baseNode;
            bool toReturn = myNode.GetDependentNodeValue(QualifyPropName(name), out baseNode);
            // A missing dependency gives a null value, but the flag is still whatever the node
            // returned, so check both.
            if (baseNode == null)
            {
                value = null;
                return toReturn;
            }
            value = Utilities.BaseNodeFixType(new BaseNode(baseNode));

            return toReturn;
        }

        /// <summary>
        /// Gets a Dependent Node property path from this Custom Device as a string
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="nodePath">The node path from the property or empty if null.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetDependentNodeProperty(string name, out string nodePath)
        {
            BaseNodeType baseNode;
            bool toReturn = myNode.GetDependentNodeValue(QualifyPropName(name), out baseNode);
            // A null node gives string.Empty rather than null, so callers can test Length without
            // a null check.
            if (baseNode == null)
            {
                nodePath = string.Empty;
                return toReturn;
            }
            nodePath = baseNode.NodePath;

            return toReturn;
        }

        /// <summary>
        /// Gets the dependent file property.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">DependentFile object with the properties of the dependent file.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetDependentFileProperty(string name, out DependentFile value)
        {
            string filePath;
            DependentFilePropertyType dfPropType;
            string version;
            bool forceDwnld;
            string rtDest;
            string suppTarget;
            string md5;

            bool toReturn = myNode.GetDependentFileValue(QualifyPropName(name), out filePath, out dfPropType, out version,
                                                         out forceDwnld, out rtDest, out suppTarget, out md5);

            // The DependentFile is built even when the lookup failed, so check the returned flag
            // before trusting its fields. DFPTtoDFT translates the storage file type to the API
            // enum.
            value = new DependentFile(filePath, Utilities.DFPTtoDFT(dfPropType), version, forceDwnld, rtDest,
                                      suppTarget, md5);
            return toReturn;
        }

        /// <summary>
        /// Gets the dictionary property of the specified name.
        /// This can be used to create types of properties that are typically hidden from User Interfaces.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">Dictionary object with the properties of the requested dictionary.</param>
        /// <returns>Flag indicating of the operation was successful.</returns>
        public bool GetDictionaryProperty(string name, out Dictionary value)
        {
            DictionaryProperty dictValue;
            bool toReturn = myNode.GetDictionaryProperty(QualifyPropName(name), out dictValue);
            // The result is wrapped whether or not the lookup succeeded; check the returned flag.
            value = new Dictionary(dictValue);
            return toReturn;
        }

        /// <summary>
        /// Gets an array of dictionaries with the specified name.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">Dictionary objects that represent the requested dictionaries</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetDictionaryArrayProperty(string name, out Dictionary[] value)
        {
            DictionaryProperty[] temp;
            bool toReturn = myNode.GetDictionaryArrayProperty(QualifyPropName(name), out temp);
            List<Dictionary> dictionaryList = new List<Dictionary>();

            // Each storage dictionary is wrapped in order, so value has the same length and order
            // as the stored array.
            foreach (DictionaryProperty dict in temp)
            {
                dictionaryList.Add(new Dictionary(dict));
            }

            value = dictionaryList.ToArray();
            return toReturn;
        }

        /// <summary>
        /// Gets a variant property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="type">Type data for this variant.</param>
        /// <param name="value">Variant content in LabVIEW flat format.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool GetVariantProperty(string name, out byte[] type, out byte[] value)
        {
            return myNode.GetVariantValue(QualifyPropName(name), out type,out value);
        }

        /// <summary>
        /// Sets a Boolean property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetBooleanProperty(string name, bool value)
        {
            return myNode.SetBooleanProperty(QualifyPropName(name), value);
        }
        

        /// <summary>
        /// Sets a 16-bit, Unsigned, Integer property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetU16Property(string name, ushort value)
        {
            return myNode.SetU16Property(QualifyPropName(name), value);
        }
        

        /// <summary>
        /// Sets a 32-bit, Unsigned, Integer property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetU32Property(string name, uint value)
        {
            return myNode.SetU32Property(QualifyPropName(name), value);
        }
        

        /// <summary>
        /// Sets a 32-bit, Unsigned, Integer, array property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">The array of values of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetU32ArrayProperty(string name, uint[] value)
        {
            return myNode.SetU32ArrayProperty(QualifyPropName(name), value);
        }
        

        /// <summary>
        /// Sets a 64-bit, Unsigned, Integer property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetU64Property(string name, ulong value)
        {
            return myNode.SetU64Property(QualifyPropName(name), value);
        }
        

        /// <summary>
        /// Sets a 32-bit, Signed, Integer property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetI32Property(string name, int value)
        {
            return myNode.SetI32Property(QualifyPropName(name), value);
        }

        /// <summary>
        /// Sets a 32-bit, Signed, Integer, array property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to get.</param>
        /// <param name="value">The array of values of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetI32ArrayProperty(string name, int[] value)
        {
            return myNode.SetI32ArrayProperty(QualifyPropName(name), value);
        }
        

        /// <summary>
        /// Sets a double-precision floating-point property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetDoubleProperty(string name, double value)
        {
            return myNode.SetDoubleProperty(QualifyPropName(name), value);
        }
        

        /// <summary>
        /// Sets a double-precision floating-point, array, numeric property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">The array of values of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetDoubleArrayProperty(string name, double[] value)
        {
            return myNode.SetDoubleArrayProperty(QualifyPropName(name), value);
        }
        

        /// <summary>
        /// Sets a String property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetStringProperty(string name, string value)
        {
            return myNode.SetStringProperty(QualifyPropName(name), value);
        }
        

        /// <summary>
        /// Sets a variable-length, array of bytes property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetBinaryStringProperty(string name, byte[] value)
        {
            return myNode.SetBinaryStringProperty(QualifyPropName(name), value);
        }
        

        /// <summary>
        /// Sets a String array property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetStringArrayProperty(string name, string[] value)
        {
            return myNode.SetStringArrayProperty(QualifyPropName(name), value);
        }
        

        /// <summary>
        /// Sets a Dependent Node property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetDependentNodeProperty(string name, BaseNode value)
        {
            // A null node is forwarded as null rather than rejected.
            return myNode.SetDependentNodeValue(QualifyPropName(name), (value == null)?null:value.BaseNodeType);
        }

        /// <summary>
        /// Sets a Dependent Node property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="depNodePath">The node path to use as the value of the property.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetDependentNodeProperty(string name, string depNodePath)
        {
            return myNode.SetDependentNodeValue(QualifyPropName(name), depNodePath);
        }

        /// <summary>
        /// Sets the dependent file property.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">DependentFile object with the properties of the dependent file.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetDependentFileProperty(string name, DependentFile value)
        {
            // The path is copied to a local because ResolvePathType takes it by ref and may
            // rewrite it; value.Path itself stays as given.
            string filePath = value.Path;
            // The stored file type comes from resolving the path against this document's location,
            // not from any type carried on value.
            DependentFileType dependencyType = Utilities.ResolvePathType(GetDocumentPath(), ref filePath);
            return myNode.SetDependentFileValue(QualifyPropName(name), filePath,
                                                Utilities.DFTtoDFPT(dependencyType), value.Version,
                                                value.ForceDownload, value.RTDestination, value.SupportedTarget,
                                                value.MD5);
        }

        /// <summary>
        /// Sets the dictionary property of the specified name.
        /// This can be used to create types of properties that are typically hidden from User Interfaces.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">Dictionary object with the properties of the requested dictionary.</param>
        /// <returns>Flag indicating of the operation was successful.</returns>
        public bool SetDictionaryProperty(string name, Dictionary value)
        {
            // A null dictionary is forwarded as null rather than rejected.
            return myNode.SetDictionaryProperty(QualifyPropName(name), (value == null) ? null : value.myDictionary);
        }

        /// <summary>
        /// Sets an array of dictionaries with the specified name.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="value">Dictionary objects that represent the requested dictionaries</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetDictionaryArrayProperty(string name, Dictionary[] value)
        {
            List<DictionaryProperty> dictList = new List<DictionaryProperty>();
            // value itself must not be null, since foreach over null throws
            // NullReferenceException. Null entries stay null in the same slot, so the indices of
            // value and the stored array line up.
            foreach (Dictionary dictionary in value)
            {
                dictList.Add((dictionary == null) ? null : dictionary.myDictionary);
            }
            return myNode.SetDictionaryArrayProperty(QualifyPropName(name), dictList.ToArray());
        }

        /// <summary>
        /// Sets a variant property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to set.</param>
        /// <param name="type">Type data for this variant.</param>
        /// <param name="value">Variant content in LabVIEW flat format.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool SetVariantProperty(string name, byte[] type, byte[] value)
        {
            return myNode.SetVariantProperty(QualifyPropName(name), type, value);
        }
        
        /// <summary>
        /// Gets the names of all the added properties for the current node.
        /// Returns an array of names only if the query succeeds.
        /// </summary>
        /// <returns>Array of property names for this node.</returns>
        public string[] GetPropertyNames()
        {
            List<string> names = new List<string>();

            PropertyContent[] content;
            string[] fullnames;
            myNode.GetNodeProperties(out fullnames, out content);

            // Only names that carry one of the two custom-device prefixes are returned, with the
            // prefix removed. Any other node property comes back from UnqualifyPropName unchanged,
            // keeps its length, and is skipped. For example, "user.CD.Rate" gives "Rate" and
            // "_user.CD._Rate" gives "_Rate".
            foreach (string fullName in fullnames)
            {
                string name = UnqualifyPropName(fullName);
                if (name.Length != fullName.Length)
                {
                    names.Add(name);
                }
            }

            return names.ToArray();
        }

        /// <summary>
        /// Gets whether the specified property is a public, private, or ignored propery.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="type">The value indicating whether the property is public, private, or ignored.</param>
        /// <returns>Flag indicating whether the function succeeded.</returns>
        public bool GetPropertyType(string propertyName, out PropertyContent type)
        {
            return myNode.GetNodePropertyType(QualifyPropName(propertyName), out type);
        }

        /// <summary>
        /// Removes a property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to remove.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool RemoveProperty(string name)
        {
            // The name is qualified, so only properties under the custom-device prefixes can be
            // removed this way.
            return myNode.RemoveProperty(QualifyPropName(name));
        }
        /// <summary>
        /// Removes a property from this Custom Device.
        /// </summary>
        /// <param name="name">Name of property to remove.</param>
        /// <param name="error">An error object to hold error information.</param>
        /// <returns>Flag indicating if the operation was successful.</returns>
        public bool RemoveProperty(string name, out Error error)
        {
            return myNode.RemoveProperty(QualifyPropName(name), out error);
        }
        #endregion

        #region Misc

        /// <summary>
        /// Moves this Custom Device to a new location in the list of components directly under 
        /// the specified node.
        /// </summary>
        /// <param name="ParentType">Node controlling location for this move.</param>
        /// <returns>Flag indicating if the move was successful.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool MoveNodeTo(CustomDeviceBase ParentType)
        {
            // ParentType must not be null, because its node is dereferenced directly.
            return myNode.MoveNodeTo(ParentType.myNode);
        }

        /// <summary>
        /// Moves this Custom Device to a new location in the list of components directly under 
        /// the specified node.
        /// </summary>
        /// <param name="ParentType">Node controlling location for this move.</param>
        /// <param name="error">Holds information about an error if an error occurred while moving the node.</param>
        /// <returns>Flag indicating if the move was successful.</returns>
        public bool MoveNodeTo(CustomDeviceBase ParentType, out Error error)
        {
            return myNode.MoveNodeTo(ParentType.myNode, out error);
        }

        /// <summary>
        /// Removes a error node under this node. Use for informative errors only.
        /// </summary>
        /// <param name="ErrorID">Error ID to use for this error node.</param>
        public void RemoveError(string ErrorID)
        {
            // Pass the same ErrorID that was given to ReportError for that error node.
            myNode.RemoveError(ErrorID);
        }

        /// <summary>
        /// Adds a error node under this node. Use for informative errors only.
        /// </summary>
        /// <param name="ErrorID">Error ID to use for this error node.</param>
        /// <param name="isError">Flag indicating if this is an informative error or a information message.</param>
        /// <param name="errCode">Error Code to report to any client.</param>
        /// <param name="message">Error Message to report to any client.</param>
        public void ReportError(string ErrorID, bool isError, int errCode, string message)
        {
            myNode.AddError(ErrorID, isError, errCode, message);
        }

        /// <summary>
        /// Sets whether this Custom Device produces log files.
        /// </summary>
        /// <param name="isLogFileProducer">Flag indicating if this Custom Device produces log files.</param>
        public void SetLogFileProducerFlag(bool isLogFileProducer)
        {
            LogFileProducer = isLogFileProducer;
        }
        #endregion
        #endregion

        #region Private Methods

        /// <summary>
        /// Adds the namespace prefix. A name starting with "_" gets "_user.CD." so the stored name
        /// still starts with an underscore: "Rate" becomes "user.CD.Rate" and "_Rate" becomes
        /// "_user.CD._Rate". name must not be null, since StartsWith is called on it.
        /// </summary>
        private String QualifyPropName(string name)
        {
            if (name.StartsWith("_"))
            {
                return "_user.CD." + name;
            }
            return CustomDevicePropertyPrefix + name;
        }

        /// <summary>
        /// Inverse of QualifyPropName, so qualifying and then unqualifying returns the original
        /// name.
        /// </summary>
        private String UnqualifyPropName(string name)
        {
            if (name.StartsWith("_user.CD."))
            {
                // "_user.CD." is one character longer than CustomDevicePropertyPrefix (9 against
                // 8), hence the +1. For example, "_user.CD._Rate" becomes "_Rate".
                return name.Substring((CustomDevicePropertyPrefix.Length+1));
            }
            if (name.StartsWith(CustomDevicePropertyPrefix))
            {
                return name.Substring(CustomDevicePropertyPrefix.Length);
            }
            // A name with neither prefix comes back unchanged. GetPropertyNames relies on the
            // unchanged length to skip it.
            return name;
        }
        #endregion

        #region Internal Methods/Properties
        internal override string _TypeGUID
        {
            get
            {
                // The type GUID lives only on the node. TypeGUID and subclass constructors all go
                // through here.
                return myNode.TypeGUID;
            }

            set
            {
                myNode.TypeGUID = value;
            }
        }
        #endregion

        #region Constructors/Destructors
        internal CustomDeviceBase(BaseNodeType node)
        {
            myNode = node;
        }


        internal CustomDeviceBase()
        {
            // This leaves myNode null, so a node must be assigned before any member of this class
            // is used.
            myNode = null;
        }

        ~CustomDeviceBase()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        
    }
}
