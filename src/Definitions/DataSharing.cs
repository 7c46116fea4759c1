/*
 * Represents a data sharing section that stores a status number and can hold a reflective memory
 * subsection. GetReflectiveMemory returns the first child, in pre-order, that carries the
 * reflective memory type GUID, or null if there is none. AddReflectiveMemory builds a new
 * ReflectiveMemory from a name and hands its node to the storage bulk add, which leaves a
 * duplicate unchanged. Errors from VeriStand come back through an Error value.
 */
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class DataSharing : Section
    {
        internal DataSharing(SystemStorage.BaseNodeType node)
        {
            myNode = (SystemStorage.SectionType)node;
        }

        internal DataSharing(SystemStorage.SectionType node)
        {
            myNode = node;
        }

        internal DataSharing()
        {
            myNode = null;
        }

        internal DataSharing(string Name)
        {
            myNode = new SystemStorage.SectionType(Name, "d56f3ac1-7b2c-422c-9d11-fd9cc7abf2a5");
            Initialize();
        }

        ~DataSharing()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            // New data sharing sections start with a status of 2, and _CDStatus reads and writes
            // this same key.
            myNode.SetU32Property("CD Status", 2);
        }

        internal virtual uint _CDStatus
        {
            get
            {
                uint tmpVal;
                myNode.GetU32Property("CD Status", out tmpVal);
 
	            return tmpVal;
            }
            set
            {
                myNode.SetU32Property("CD Status", value);
            }
        }
		
		#region ReflectiveMemory-specific functions
		public ReflectiveMemory GetReflectiveMemory()
		{
			string[] typeGUIDs = new string[] { "f1f7d89c-4dfe-4e48-977d-5e7b4eb6a333" };
			var nodes = myNode.GetNodeChildren(false, SystemStorage.TraversalMode.PreOrder);
			foreach (var node in nodes)
            {
                // The method returns on the first match, so any further reflective memory children
                // cannot be reached through it.
                if (typeGUIDs.Contains(node.TypeGUID)) 
                    return (ReflectiveMemory)(Utilities.BaseNodeFixType(new ReflectiveMemory((SystemStorage.SectionType) node)));
            }
			return null;
		}
		
		[System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddReflectiveMemory(string Name)
		{
			Error error;
			AddReflectiveMemory(Name, out error);
			// Success means no Error was set; the bool from the add itself is dropped.
			return !error.IsError;
		}

        public bool AddReflectiveMemory(string Name, out Error error)
        {
            // Name is not checked for null. The ReflectiveMemory constructor runs before the try,
            // so any exception it throws is not turned into an Error.
            ReflectiveMemory reflectiveMemory = new ReflectiveMemory(Name);
			SystemStorage.SectionType[] myStorageArr = new SystemStorage.SectionType[] { (SystemStorage.SectionType) reflectiveMemory.myNode };
            
            try
            {
                error = Error.NoError;
                return myNode.AddMultipleSectionType(ref myStorageArr, SystemStorage.DuplicateOp.ReturnWithNoChange);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }	
		#endregion
    }
}
