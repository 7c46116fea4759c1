/*
 * Represents a data sharing network section that carries a status number and a dynamic data size
 * and can hold a reflective memory network subsection. Both settings live as node properties, and
 * only the data size has a public accessor. The Get method returns the first child, in pre-order,
 * whose type GUID marks a reflective memory network, or null if there is none. The Add methods
 * build a new network from a name and pass its node to the storage bulk add, which leaves a
 * duplicate unchanged, and report failures through an Error.
 */
using System.Linq;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class DataSharingNetwork : Section
    {
        internal DataSharingNetwork(SystemStorage.BaseNodeType node)
        {
            myNode = (SystemStorage.SectionType)node;
        }

        internal DataSharingNetwork(SystemStorage.SectionType node)
        {
            myNode = node;
        }

        internal DataSharingNetwork()
        {
            myNode = null;
        }

        internal DataSharingNetwork(string Name)
        {
            myNode = new SystemStorage.SectionType(Name, "8288dbb9-8c87-4fda-9c66-acec90c46c03");
            Initialize();
        }

        ~DataSharingNetwork()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
             // The defaults are a status of 2 and a dynamic data size of 30. The accessors below
             // read these same keys, so renaming a key here breaks them.
             this.myNode.SetU32Property("CD Status", 2);
             this.myNode.SetI32Property("DSN Dynamic Data Size", 30);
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

        internal virtual int _DynamicDataSize
        {
            get
            {
                int tmpVal;
                // The value is read as a signed 32-bit integer through the I32 accessor, matching
                // how Initialize writes it.
                myNode.GetI32Property("DSN Dynamic Data Size", out tmpVal);
 
	            return tmpVal;
            }
            set
            {
                myNode.SetI32Property("DSN Dynamic Data Size", value);
            }
        }

        public virtual int DynamicDataSize
        {
			get => _DynamicDataSize; 
			set
			{
				_DynamicDataSize = value;
			}
        }
		
		#region ReflectiveMemoryNetwork-specific functions
		public ReflectiveMemoryNetwork GetReflectiveMemoryNetwork()
		{
			string[] typeGUIDs = new string[] { "5e0eef22-cd03-48ac-8e67-397cd5bfd951" };
			var nodes = myNode.GetNodeChildren(false, SystemStorage.TraversalMode.PreOrder);
			foreach (var node in nodes)
            {
                if (typeGUIDs.Contains(node.TypeGUID)) 
                    return (ReflectiveMemoryNetwork)(Utilities.BaseNodeFixType(new ReflectiveMemoryNetwork((SystemStorage.SectionType) node)));
            }
			return null;
		}
		
		[System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddReflectiveMemoryNetwork(string Name)
		{
			Error error;
			AddReflectiveMemoryNetwork(Name, out error);
			// The bool from the add is dropped, so this reports success whenever no Error was set.
			return !error.IsError;
		}

        public bool AddReflectiveMemoryNetwork(string Name, out Error error)
        {
            // The network is built before the try, so an exception from its constructor escapes
            // instead of becoming an Error.
            ReflectiveMemoryNetwork network = new ReflectiveMemoryNetwork(Name);
			SystemStorage.SectionType[] myStorageArr = new SystemStorage.SectionType[] { (SystemStorage.SectionType) network.myNode };
            
            try
            {
                error = Error.NoError;
                // error is preset to NoError, so only a caught VeriStandException changes it.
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
