using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// The Aliases section of the system definition.<br/>
    /// For more information, refer to the VeriStand Help
    /// </summary>
    public class Aliases : Section
    {        
        /// <summary>
        /// Separates the linked channel path in the first column from the alias path in the second,
        /// for both import and export.
        /// </summary>
        const char TabDelimiter = '\t';

        /// <summary>
        /// Deletes all aliases which have no referenced channel.
        /// </summary>
        public void DeleteUnmappedAliases()
        {
            // Matches are collected first and removed only after the traversal is disposed, so
            // nodes are not removed while the tree is being walked.
            var aliasesToDelete = new List<NationalInstruments.VeriStand.SystemStorage.AliasType>();

            var filter = new SystemStorage.TravNdMatchNodeTypeFilter((NationalInstruments.VeriStand.SystemStorage.NodeType)ConstantsAndUtilities.NodeTypes.AliasNodeType);
            using (var travNd = new SystemStorage.TraverseNodes(NationalInstruments.VeriStand.SystemStorage.TraversalMode.Deep, this.BaseNodeType, filter))
            {
                while (travNd.Next())
                {
                    var currentAliasNode = travNd.Current() as SystemStorage.AliasType;
                    SystemStorage.BaseNodeType referencedChannelNode;
                    // The key "Referenced Channel" must match the one written in
                    // CreateOrUpdateExistingAlias.
                    currentAliasNode.GetDependentNodeValue("Referenced Channel", out referencedChannelNode);
                    if (referencedChannelNode == null)
                    {
                        aliasesToDelete.Add(currentAliasNode);
                    }
                }
            }
            // Removes each unmapped alias together with any children.
            aliasesToDelete.ForEach(x => x.RemoveNode(recursively: true));
        }

        /// <summary>
        /// Imports aliases from another alias file.
        /// </summary>
        /// <param name="filePath">The file containing the aliases to be imported.</param>
        /// <param name="inclusionFilter">An optional predicate for imported aliases.  Only aliases that match the predicate will be considered for import.</param>
        public void ImportAliasesFromFile(string filePath, Predicate<string> inclusionFilter = null)
        {
            // Each line is expected as "linkedChannelPath<TAB>aliasPath", where the alias path may
            // be quoted.
            using (StreamReader file = new StreamReader(filePath))
            {
                //Parse the file content as a tab-delimited values to aliases to import.
                //Also strip the quotes from the beginning and end of the alias reference strings.
                IEnumerable<string[]> aliasParametersGroups = from line in file.ReadToEnd().Split(Environment.NewLine.ToCharArray())
                                                              select line.Split(TabDelimiter);

                // Splitting on each newline character separately can leave empty strings, for
                // example between '\r' and '\n'. These split to one field and are skipped, along
                // with any line that does not have exactly one tab.
                foreach (string[] aliasParams in aliasParametersGroups.Where(line => line.Length == 2))
                {
                    // Only the alias column has its quotes stripped. The linked channel column is
                    // passed on as read.
                    string[] aliasPathParsed = StringArrayToNodePathUtils.NodePathToStringArray(aliasParams[1].Trim('"'));
                    // The filter always sees the full path starting with this section's name,
                    // whether or not the file included it.
                    if (inclusionFilter == null || inclusionFilter(PrependLeadingAliasesRootToParsedNodePathArray(aliasPathParsed)))
                    {
                        // The last segment is the alias name. The segments before it are folders,
                        // which are found or created in order.
                        string aliasName = aliasPathParsed.Last();
                        aliasPathParsed = aliasPathParsed.Take(aliasPathParsed.Length - 1).ToArray();

                        SystemStorage.SectionType aliasOwningFolder = (SystemStorage.SectionType)this.myNode;
                        foreach (string folderToTraverse in aliasPathParsed)
                        {
                            aliasOwningFolder = FindOrCreateChildFolder(aliasOwningFolder, folderToTraverse);
                        }
                        // Column 0 is the linked channel path.
                        CreateOrUpdateExistingAlias(aliasOwningFolder, aliasName, aliasParams[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Exports alias data to a tab-delimited file.
        /// </summary>
        /// <param name="filePath">The destination "path" of the exported alias file.</param>
        /// <param name="inclusionFilter">An optional predicate for exported aliases.  Only aliases that match the predicate will be considered for export.  May be used for strictly filtering, as well as filtering for a given branch.</param>
        /// <param name="recursePredicate">An optional predicate to determine whether child folders with a given name should be traversed in the export process.</param>
        public void ExportAliasesToFile(string filePath, Predicate<IChannel> inclusionFilter = null, Predicate<BaseNode> recursePredicate = null)
        {
            // StreamWriter truncates an existing file at this path.
            using (StreamWriter file = new StreamWriter(filePath))
            {
                foreach (Alias alias in this.GetDescendantChannels(inclusionFilter, recursePredicate).OfType<Alias>())
                {
                    // The alias path is written relative to this section, so ImportAliasesFromFile
                    // reads it back under the same folders.
                    file.WriteLine(alias.LinkedChannel.NodePath + TabDelimiter + StripLeadingAliasesRootFromNodePath(alias.NodePath));
                }
            }
        }

        /// <summary>
        /// Example: with section name "Aliases", ["F","A"] becomes the path of ["Aliases","F","A"],
        /// while ["Aliases","F","A"] is used as is.
        /// </summary>
        string PrependLeadingAliasesRootToParsedNodePathArray(string[] aliasPathArray)
        {
            if(aliasPathArray[0] == this.Name)
            {
                return StringArrayToNodePathUtils.PathArrayToString(aliasPathArray);
            }
            else
            {
                string[] completeNodePathStringArray = new string[aliasPathArray.Length + 1];
                completeNodePathStringArray[0] = this.Name;
                Array.Copy(aliasPathArray, 0, completeNodePathStringArray, 1, aliasPathArray.Length);
                return StringArrayToNodePathUtils.PathArrayToString(completeNodePathStringArray);
            }
        }

        /// <summary>
        /// Paths outside this section are returned unchanged. Paths inside it lose only their first
        /// segment, the section name.
        /// </summary>
        string StripLeadingAliasesRootFromNodePath(string aliasNodePath)
        {
            if (!aliasNodePath.StartsWith(this.NodePath))
            {
                return aliasNodePath;
            }
            var pathArray = StringArrayToNodePathUtils.NodePathToStringArray(aliasNodePath).Skip(1).ToArray();
            return StringArrayToNodePathUtils.PathArrayToString(pathArray);
        }

        /// <summary>
        /// Returns the first existing child folder with that name, and creates one only when none
        /// matches.
        /// </summary>
        SystemStorage.SectionType FindOrCreateChildFolder(SystemStorage.SectionType owningFolder, string folderName)
        {
            var folders = owningFolder.GetNodeChildren(false, SystemStorage.TraversalMode.OneLevel).OfType<SystemStorage.SectionType>().Where(s => s.Name == folderName).ToArray();
            if (folders.Length == 0)
            {
                folders = new[] { (SystemStorage.SectionType)new AliasFolder(folderName, String.Empty).BaseNodeType };
                // The array is passed by ref, and the element read from it afterwards is the
                // folder used for the rest of the descent.
                owningFolder.AddMultipleSectionType(ref folders, SystemStorage.DuplicateOp.ClonedAdd);
            }
            owningFolder = folders.First();
            return owningFolder;
        }

        /// <summary>
        /// A new alias is created with the given link. An existing alias keeps its node and
        /// description and has only its referenced channel replaced.
        /// </summary>
        void CreateOrUpdateExistingAlias(SystemStorage.SectionType owningFolder, string aliasName, string linkedNodePath)
        {
            //Create a new alias under the owning folder if none with that name exists yet.
            var createdAliases = owningFolder.GetNodeChildren(false, SystemStorage.TraversalMode.OneLevel).OfType<SystemStorage.AliasType>().Where(s => s.Name == aliasName).ToArray();
            if (createdAliases.Length == 0)
            {
                createdAliases = new[] { (SystemStorage.AliasType)new Alias(aliasName, String.Empty, linkedNodePath).BaseNodeType };
                owningFolder.AddMultipleAliasType(ref createdAliases, SystemStorage.DuplicateOp.ClonedAdd);
            }
            else
            {
                //Alias already exists, so we are required to update its linked channel instead.
                BaseNode parentForSearching, referencedChannel;
                // The linked path is resolved from this section's parent. If there is no parent or
                // the path is not found, the existing alias is left unchanged and no error is
                // reported.
                if (GetParent(out parentForSearching) && parentForSearching.FindNodeByPath(linkedNodePath, out referencedChannel))
                {
                    createdAliases.First().SetDependentNodeValue("Referenced Channel", referencedChannel.BaseNodeType);
                }
            }
        }

        internal Aliases(SystemStorage.BaseNodeType node)
        {
            this.myNode = (SystemStorage.SectionType)node;
        }
        internal Aliases(SystemStorage.SectionType node)
        {
            this.myNode = node;
        }
        internal Aliases()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Creating a section by name also runs Initialize, which the node-wrapping constructors
        /// skip.
        /// </summary>
        internal Aliases(string Name)
        {
            myNode = new SystemStorage.SectionType(Name, "e11f4519-09e6-4fb0-99df-2967c4313d67");
            this.Initialize();
        }
        ~Aliases()
        {
            this.myNode = null;
        }

        /// <summary>
        /// @SDKOmit
        /// </summary>
        internal override void Initialize()
        {
            // New Aliases sections are created with DoNotAllowUnmappedAliases set to true.
            myNode.SetBooleanProperty("DoNotAllowUnmappedAliases", true);
            base.Initialize();
        }

        /// <summary>
        /// Get a list of the direct Alias children.
        /// </summary>
        /// <returns>An array of Aliases</returns>
        public Alias[] GetAliasesList()
        {
            return GetAliasesList(false);
        }

        /// <summary>
        /// Get a list of Alias children.
        /// </summary>
        /// <param name="deep">True to include child Aliases.</param>
        /// <returns>An array of Aliases</returns>
        public Alias[] GetAliasesList(bool deep)
        {
            var children = new List<Alias>();
            foreach (SystemStorage.BaseNodeType currchild in myNode.GetNodeChildren(deep, SystemStorage.TraversalMode.Deep))
            {
                // Only children with the Alias type GUID are returned. Other node types are
                // skipped.
                if (currchild.TypeGUID == "2c11e122-dad9-44da-989c-a66ff203fa31")
                {
                    children.Add((Alias)Utilities.BaseNodeFixType(new Alias((SystemStorage.AliasType)currchild)));
                }
            }
            return children.ToArray();
        }

        /// <summary>
        /// Get a list of the direct AliasFolder children.
        /// </summary>
        /// <returns>An array of AliasFolders</returns>
        public AliasFolder[] GetAliasFolderList()
        {
            return GetAliasFolderList(false);
        }

        /// <summary>
        /// Get a list of AliasFolder children.
        /// </summary>
        /// <param name="deep">True to include child AliasFolders.</param>
        /// <returns>An array of AliasFolders</returns>
        public AliasFolder[] GetAliasFolderList(bool deep)
        {
            var children = new List<AliasFolder>();
            foreach (SystemStorage.BaseNodeType currchild in myNode.GetNodeChildren(deep, SystemStorage.TraversalMode.Deep))
            {
                // Only children with the AliasFolder type GUID are returned. Other node types are
                // skipped.
                if (currchild.TypeGUID == "A579F6FF-5680-1F22-249C-2C499E16CDB8")
                {
                    children.Add((AliasFolder)Utilities.BaseNodeFixType(new AliasFolder((SystemStorage.SectionType)currchild)));
                }
            }
            return children.ToArray();
        }

        /// <summary>
        /// @SDKOmit.  Methods which do not report errors are obsolete.  Please use the overload method with the same name that has an Error parameter.
        /// </summary>
        /// <param name="alias">N/A</param>
        /// <returns>N/A</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public Boolean AddAlias(Alias alias)
        {
            Error error;
            this.AddAlias(alias, out error);
            // Only success or failure is returned. The error details are discarded.
            return !error.IsError;
        }

        /// <summary>
        /// Add an alias.
        /// </summary>
        /// <param name="alias">An Alias</param>
        /// <param name="error">error</param>
        /// <returns>True if the Alias was successfully added to the aliases section</returns>
        public Boolean AddAlias(Alias alias, out Error error)
        {
            // ReferenceEquals avoids the overloaded == operator on BaseNode.
            if (ReferenceEquals(alias, null))
            {
                error = new Error(ErrorCode.AliasCannotBeNull, "Input Alias cannot be null.");
                return false;
            }

            var childList = new SystemStorage.AliasType[1] { (SystemStorage.AliasType)alias.myNode };
            try
            {
                // The error is set before the call, so a false return without an exception still
                // reports NoError.
                error = Error.NoError;
                // BlockDouble is the duplicate mode used by every Add method here.
                // ImportAliasesFromFile uses ClonedAdd instead.
                return ((SystemStorage.SectionType)myNode).AddMultipleAliasType(ref childList, SystemStorage.DuplicateOp.BlockDouble);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// @SDKOmit.  Methods which do not report errors are obsolete.  Please use the overload method with the same name that has an Error parameter.
        /// </summary>
        /// <param name="folder">N/A</param>
        /// <returns>N/A</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public Boolean AddAliasFolder(AliasFolder folder)
        {
            Error error;
            this.AddAliasFolder(folder, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Add an AliasFolder.
        /// </summary>
        /// <param name="folder">An AliasFolder</param>
        /// <param name="error">error</param>
        /// <returns>True if the folder was successfully added to the aliases section</returns>
        public Boolean AddAliasFolder(AliasFolder folder, out Error error)
        {
            if (ReferenceEquals(folder, null))
            {
                error = new Error(ErrorCode.AliasCannotBeNull,"Input Alias Folder cannot be null.");
                return false;
            }
                        
            var childList = new SystemStorage.SectionType[1] { (SystemStorage.SectionType)folder.myNode };
            try
            {
                error = Error.NoError;
                return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref childList, SystemStorage.DuplicateOp.BlockDouble);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// @SDKOmit.  Methods which do not report errors are obsolete.  Please use the overload method with the same name that has an Error parameter.
        /// </summary>
        /// <param name="Name">N/A</param>
        /// <param name="Description">N/A</param>
        /// <param name="LinkedChannelPath">N/A</param>
        /// <returns>N/A</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public Boolean AddNewAliasByPath(string Name, string Description, string LinkedChannelPath)
        {
            Error error;
            this.AddNewAliasByPath(Name, Description, LinkedChannelPath, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a new Alias by referencing the node path of the destination channel.
        /// </summary>
        /// <param name="Name">The name of the new Alias.</param>
        /// <param name="Description">The description of the new Alias.</param>
        /// <param name="LinkedChannelPath">The node path of the destination channel.</param>
        /// <param name="error">error</param>
        /// <returns>A reference to the new Alias</returns>
        public Alias AddNewAliasByPath(string Name, string Description, string LinkedChannelPath, out Error error)
        {
            // The new Alias is returned even when adding fails, so callers must check the error
            // before using it.
            var newItem = new Alias(Name, Description, LinkedChannelPath);

            var childList = new SystemStorage.AliasType[1] { (SystemStorage.AliasType)newItem.myNode };
            try
            {
                error = Error.NoError;
                ((SystemStorage.SectionType)myNode).AddMultipleAliasType(ref childList, SystemStorage.DuplicateOp.BlockDouble);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);                
            }
            
            return newItem;
        }


        /// <summary>
        /// @SDKOmit.  Methods which do not report errors are obsolete.  Please use the overload method with the same name that has an Error parameter.
        /// </summary>
        /// <param name="Name">N/A</param>
        /// <param name="Description">N/A</param>
        /// <param name="LinkedChannelReference">N/A</param>
        /// <returns>N/A</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public Boolean AddNewAliasByReference(string Name, string Description, Channel LinkedChannelReference)
        {
            Error error;
            this.AddNewAliasByReference(Name, Description, LinkedChannelReference, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a new Alias by referencing a Channel within the system definition.
        /// </summary>
        /// <param name="Name">The name of the new Alias.</param>
        /// <param name="Description">The description of the new Alias.</param>
        /// <param name="LinkedChannelReference">The Channel to link to</param>
        /// <param name="error">error</param>
        /// <returns>A reference to the new Alias</returns>
        public Alias AddNewAliasByReference(string Name, string Description, Channel LinkedChannelReference, out Error error)
        {
            // The new Alias is returned even when adding fails, so callers must check the error
            // before using it.
            var newItem = new Alias(Name, Description, LinkedChannelReference);

            var childList = new SystemStorage.AliasType[1] { (SystemStorage.AliasType)newItem.myNode };
            try
            {
                error = Error.NoError;
                ((SystemStorage.SectionType)myNode).AddMultipleAliasType(ref childList, SystemStorage.DuplicateOp.BlockDouble);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }

            return newItem;
        }

        /// <summary>
        /// @SDKOmit.  Methods which do not report errors are obsolete.  Please use the overload method with the same name that has an Error parameter.
        /// </summary>
        /// <param name="Name">N/A</param>
        /// <param name="Description">N/A</param>
        /// <returns>N/A</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public Boolean AddNewAliasFolder(string Name, string Description)
        {
            Error error;
            this.AddNewAliasFolder(Name, Description, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a new AliasFolder.
        /// </summary>
        /// <param name="Name">The name of the new AliasFolder.</param>
        /// <param name="Description">The description of the new AliasFolder.</param>
        /// <param name="error">error</param>
        /// <returns>A reference to the new AliasFolder</returns>
        public AliasFolder AddNewAliasFolder(string Name, string Description, out Error error)
        {
            // The new AliasFolder is returned even when adding fails, so callers must check the
            // error before using it.
            var newItem = new AliasFolder(Name, Description);
            
            var childList = new SystemStorage.SectionType[1] { (SystemStorage.SectionType)newItem.myNode };
            try
            {
                error = Error.NoError;
                ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref childList, SystemStorage.DuplicateOp.BlockDouble);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);                
            }
            return newItem;
        }

    }
}
