/*
 * Wraps a section node that holds aliases and nested alias folders, letting callers list either
 * kind and attach existing or newly built ones. Listing filters the node's children by an exact
 * type identifier and wraps each hit. Every add puts the child's node in a one-element array for
 * AddMultipleAliasType or AddMultipleSectionType with DuplicateOp.Abort and turns a
 * VeriStandException into an Error. Each Obsolete overload forwards to its Error version and
 * returns !error.IsError.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.VeriStand.SystemStorage;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	public class AliasFolder : Section
	{
		/// <summary>
		/// Throws InvalidCastException when node is not a SectionType.
		/// </summary>
		internal AliasFolder(BaseNodeType node)
		{
			myNode = (SectionType)node;
			return;
		}

		internal AliasFolder(SectionType node)
		{
			myNode = node;
			return;
		}

		internal AliasFolder()
		{
			myNode = null;
			return;
		}

		public AliasFolder(string Name, string Description)
		{
			// GetAliasFolderList compares against this same identifier literal, so folders made
			// here are found by it; the == test there is case-sensitive.
			myNode = new SectionType(Name, "A579F6FF-5680-1F22-249C-2C499E16CDB8");
			Initialize();
			_Description = Description;
			return;
		}

		~AliasFolder()
		{
			myNode = null;
			return;
		}

		internal override void Initialize()
		{
			base.Initialize();
			return;
		}

		public Alias[] GetAliasesList()
		{
			// Uses deep = false.
			return GetAliasesList(false);
		}

		public Alias[] GetAliasesList(bool deep)
		{
			List<Alias> items = new List<Alias>();
			// deep is handed to GetNodeChildren unchanged, and breadth-first order sets the order
			// of the returned array.
			foreach (BaseNodeType baseNodeType in myNode.GetNodeChildren(deep, TraversalMode.Breadth_First))
			{
				if (baseNodeType.TypeGUID == "2c11e122-dad9-44da-989c-a66ff203fa31")
				{
					// A node whose identifier matches is cast to AliasType, which throws
					// InvalidCastException if it is some other type.
					items.Add((Alias)Utilities.BaseNodeFixType(new Alias((AliasType)baseNodeType)));
				}
			}
			return items.ToArray();
		}

		public AliasFolder[] GetAliasFolderList()
		{
			return GetAliasFolderList(false);
		}

		public AliasFolder[] GetAliasFolderList(bool deep)
		{
			List<AliasFolder> items = new List<AliasFolder>();
			foreach (BaseNodeType baseNodeType in myNode.GetNodeChildren(deep, TraversalMode.Breadth_First))
			{
				if (baseNodeType.TypeGUID == "A579F6FF-5680-1F22-249C-2C499E16CDB8")
				{
					items.Add((AliasFolder)Utilities.BaseNodeFixType(new AliasFolder((SectionType)baseNodeType)));
				}
			}
			// No match gives an empty array, not null.
			return items.ToArray();
		}

		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddAlias(Alias @alias)
		{
			Error error;
			AddAlias(@alias, out error);
			return !error.IsError;
		}

		public bool AddAlias(Alias @alias, out Error error)
		{
			if (@alias == null)
			{
				// Null is reported as ErrorCode.NullInput before the tree is touched.
				error = new Error(ErrorCode.NullInput, "Input Alias cannot be null.");
				return false;
			}
			AliasType[] array = new AliasType[]
			{
				(AliasType)@alias.myNode
			};
			try
			{
				// NoError is set first, so a false return from AddMultipleAliasType with no
				// exception still comes back with NoError.
				error = Error.NoError;
				return ((SectionType)myNode).AddMultipleAliasType(ref array, DuplicateOp.Abort);
			}
			catch (VeriStandException e)
			{
				error = new Error(e);
				return false;
			}
		}

		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddAliasFolder(AliasFolder folder)
		{
			Error error;
			AddAliasFolder(folder, out error);
			return !error.IsError;
		}

		public bool AddAliasFolder(AliasFolder folder, out Error error)
		{
			if (folder == null)
			{
				error = new Error(ErrorCode.NullInput, "Input Alias Folder cannot be null.");
				return false;
			}
			SectionType[] array = new SectionType[]
			{
				(SectionType)folder.myNode
			};
			try
			{
				error = Error.NoError;
				return ((SectionType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Abort);
			}
			catch (VeriStandException e)
			{
				error = new Error(e);
				return false;
			}
		}

		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddNewAliasByPath(string Name, string Description, string LinkedChannelPath)
		{
			Error error;
			AddNewAliasByPath(Name, Description, LinkedChannelPath, out error);
			return !error.IsError;
		}

		public Alias AddNewAliasByPath(string Name, string Description, string LinkedChannelPath, out Error error)
		{
			// The Alias is built outside the try, so exceptions from its constructor propagate
			// instead of becoming an Error.
			Alias alias = new Alias(Name, Description, LinkedChannelPath);
			AliasType[] array = new AliasType[]
			{
				(AliasType)alias.myNode
			};
			try
			{
				error = Error.NoError;
				((SectionType)myNode).AddMultipleAliasType(ref array, DuplicateOp.Abort);
			}
			catch (VeriStandException e)
			{
				error = new Error(e);
			}
			// The new alias is returned even when adding failed; only error shows whether it was
			// attached to this folder.
			return alias;
		}

		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddNewAliasByReference(string Name, string Description, Channel LinkedChannelReference)
		{
			Error error;
			AddNewAliasByReference(Name, Description, LinkedChannelReference, out error);
			return !error.IsError;
		}

		public Alias AddNewAliasByReference(string Name, string Description, Channel LinkedChannelReference, out Error error)
		{
			// Same flow as AddNewAliasByPath, but the alias is linked through a Channel object
			// rather than a path string.
			Alias alias = new Alias(Name, Description, LinkedChannelReference);
			AliasType[] array = new AliasType[]
			{
				(AliasType)alias.myNode
			};
			try
			{
				error = Error.NoError;
				((SectionType)myNode).AddMultipleAliasType(ref array, DuplicateOp.Abort);
			}
			catch (VeriStandException e)
			{
				error = new Error(e);
			}
			return alias;
		}

		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddNewAliasFolder(string Name, string Description)
		{
			Error error;
			AddNewAliasFolder(Name, Description, out error);
			return !error.IsError;
		}

		public AliasFolder AddNewAliasFolder(string Name, string Description, out Error error)
		{
			AliasFolder aliasFolder = new AliasFolder(Name, Description);
			SectionType[] array = new SectionType[]
			{
				(SectionType)aliasFolder.myNode
			};
			try
			{
				error = Error.NoError;
				((SectionType)myNode).AddMultipleSectionType(ref array, DuplicateOp.Abort);
			}
			catch (VeriStandException e)
			{
				error = new Error(e);
			}
			// Returned whether or not the add succeeded; check error before relying on it being in
			// the tree.
			return aliasFolder;
		}
	}
}
