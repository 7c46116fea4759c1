/*
 * Represents a data replay section that lists and adds data file replay child sections.
 * GetDataFileReplayList walks the section's children in pre-order, keeps the nodes with the data
 * file replay type GUID and wraps each one. The Add overloads pass one replay's section node to
 * the storage bulk add, which leaves any duplicate unchanged, and report problems through an
 * Error.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{   
    public class DataReplay : Section
    {   
        internal DataReplay(SystemStorage.BaseNodeType node)
        {
            myNode = (SystemStorage.SectionType)node;
        }

        internal DataReplay(SystemStorage.SectionType node)
        {
            myNode = node;
        }

        internal DataReplay()
        {
            myNode = null;
        }

        internal DataReplay(string Name)
        {
            // This constructor is internal, so only code in this assembly can create a new data
            // replay section.
            myNode = new SystemStorage.SectionType(Name, "09e18aa0-e038-11de-8a39-0800200c9a66");
            Initialize();
        }

        ~DataReplay()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
		
		public DataFileReplay[] GetDataFileReplayList()
        {
			string[] typeGUIDs = new string[] { "19e0cb30-e42c-11de-8a39-0800200c9a66" };
            List<DataFileReplay> list = new List<DataFileReplay>();
            var nodes = myNode.GetNodeChildren(false, SystemStorage.TraversalMode.PreOrder);
            foreach (var node in nodes)
            {
                if (typeGUIDs.Contains(node.TypeGUID)) 
                    list.Add((DataFileReplay)(Utilities.BaseNodeFixType(new DataFileReplay((SystemStorage.SectionType) node))));
            }
            return list.ToArray();
        }

        [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddDataFileReplay(DataFileReplay dataFileReplay)
        {
            Error error;
            AddDataFileReplay(dataFileReplay, out error);
            // The bool from the add is ignored, so success here means only that no Error was
            // reported.
            return !error.IsError;
        }

        public bool AddDataFileReplay(DataFileReplay dataFileReplay, out Error error)
        {
            if (dataFileReplay == null)
            {
                // A null input returns at once, before any storage call.
                error = new Error((ErrorCode)(-307676), "Input DataFileReplay cannot be null.");
                return false;
            }
                
			SystemStorage.SectionType[] myStorageArr = new SystemStorage.SectionType[] { (SystemStorage.SectionType) dataFileReplay.myNode };
            
            try
            {
                error = Error.NoError;
                // error is preset to NoError, so it changes only if a VeriStandException is caught
                // below.
                return myNode.AddMultipleSectionType(ref myStorageArr, SystemStorage.DuplicateOp.ReturnWithNoChange);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }
    }
}
