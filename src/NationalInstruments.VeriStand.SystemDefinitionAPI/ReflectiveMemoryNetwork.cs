using System;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Reflective Memory Network
    /// </summary>
    public class ReflectiveMemoryNetwork : Section
    {
        internal ReflectiveMemoryNetwork(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal ReflectiveMemoryNetwork(SectionType node)
        {
            myNode = node;
        }

        internal ReflectiveMemoryNetwork()
        {
            myNode = null;
        }

        /// <summary>
        /// Only this constructor calls Initialize, so only networks built from a name receive the
        /// default properties.
        /// </summary>
        internal ReflectiveMemoryNetwork(string Name)
        {
            myNode = new SectionType(Name, "5e0eef22-cd03-48ac-8e67-397cd5bfd951");

            Initialize();
        }

        ~ReflectiveMemoryNetwork()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            // After the base setup, all four properties get defaults. Addresses 0 through
            // 134217727 inclusive span 134217728 (2^27) addresses, and export starts off. Wrapped
            // nodes skip this and keep whatever they already store.
            base.Initialize();

            ((SectionType)myNode).SetI32Property("user.CD.Base Address", 0);
            ((SectionType)myNode).SetI32Property("user.CD.Max End Address", 134217727);
            ((SectionType)myNode).SetBooleanProperty("user.CD.Export Memory Table", false);
            ((SectionType)myNode).SetBinaryStringProperty("user.CD.Export File", new byte[] {  });
        }

        /// <summary>
        /// Gets or sets the start address of memory allocation for this network
        /// </summary>
        internal virtual int _StartMemoryAddress
        {
            get
            {
                int temp;
                ((SectionType)myNode).GetI32Property("user.CD.Base Address", out temp);
                return temp;
            }
            set
            {
                ((SectionType)myNode).SetI32Property("user.CD.Base Address", value);
            }
        }

        /// <summary>
        /// Gets or sets the start address of memory allocation for this network
        /// </summary>
        public virtual int StartMemoryAddress
        {
            get
            {
                // The public property only forwards to the virtual internal one, so overriding
                // _StartMemoryAddress also changes what StartMemoryAddress reads and writes.
                return this._StartMemoryAddress;
            }
            set
            {
                // Any int is stored as given. Its relation to the maximum end address is not
                // checked here.
                this._StartMemoryAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum end address the network can allocate
        /// </summary>
        internal virtual int _MaximumEndMemoryAddress
        {
            get
            {
                int temp;
                ((SectionType)myNode).GetI32Property("user.CD.Max End Address", out temp);
                return temp;
            }
            set
            {
                ((SectionType)myNode).SetI32Property("user.CD.Max End Address", value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum end address the network can allocate
        /// </summary>
        public virtual int MaximumEndMemoryAddress
        {
            get
            {
                // Forwards to _MaximumEndMemoryAddress, so an override of that member changes this
                // property too.
                return this._MaximumEndMemoryAddress;
            }
            set
            {
                this._MaximumEndMemoryAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets flag indicating if memory table should be exported to file
        /// </summary>
        internal virtual bool _ExportMemoryTable
        {
            get
            {
                bool temp;
                ((SectionType)myNode).GetBooleanProperty("user.CD.Export Memory Table", out temp);
                return temp;
            }
            set
            {
                ((SectionType)myNode).SetBooleanProperty("user.CD.Export Memory Table", value);
            }
        }

        /// <summary>
        /// Gets or sets flag indicating if memory table should be exported to file
        /// </summary>
        public virtual bool ExportMemoryTable
        {
            get
            {
                return this._ExportMemoryTable;
            }
            set
            {
                this._ExportMemoryTable = value;
            }
        }

        /// <summary>
        /// Gets or sets filename of memroy table
        /// </summary>
        internal virtual byte[] _ExportMemoryTableFile
        {
            get
            {
                // The stored bytes are returned as they are, with no conversion to a string.
                byte[] temp;
                ((SectionType)myNode).GetBinaryStringProperty("user.CD.Export File", out temp);
                return temp;
            }
            set
            {
                ((SectionType)myNode).SetBinaryStringProperty("user.CD.Export File", value);
            }
        }

        /// <summary>
        /// Gets or sets filename of memroy table
        /// </summary>
        public virtual byte[] ExportMemoryTableFile
        {
            get
            {
                return this._ExportMemoryTableFile;
            }
            set
            {
                this._ExportMemoryTableFile = value;
            }
        }
    }
}
