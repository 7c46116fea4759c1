using System;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Model outport
    /// </summary>
    public class Outport : Channel
    {
        /// <summary>
        /// Initial value of outport.
        /// Represented as a 2-D array: <seealso cref="Port.ColumnDimensions"/> and
        /// <see cref="Port.RowDimensions"/> are respectively the indices for first and
        /// second dimension. In case of a scalar outport, this property will be double[0,0].
        /// </summary>
        public double[,] InitialValue
        {
            get
            {
                return GetDefaultValue();
            }
            set
            {
                SetDefaultValue(value);
            }
        }

        /// <summary>
        /// Outport constructor from generic base node.
        /// </summary>
        /// <param name="node">BaseNodeType</param>
        internal Outport(BaseNodeType node)
            : base()
        {
            // The cast throws InvalidCastException if node is not a ChannelType. No type GUID
            // check is made here.
            this.myNode = (ChannelType)node;
        }

        /// <summary>
        /// Outport constructor.
        /// </summary>
        /// <param name="node">ChannelType</param>
        internal Outport(ChannelType node)
            : base()
        {
            this.myNode = node;
        }

        /// <summary>
        /// Sets myNode to null.
        /// </summary>
        internal Outport()
            : base()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Outport constructor.
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="Description">Description</param>
        /// <param name="Units">Units</param>
        /// <param name="RowDimensions">Row dimensions</param>
        /// <param name="ColumnDimensions">Column dimensions</param>
        /// <param name="DefaultValue">Default value</param>
        /// <param name="Index">Index</param>
        /// <param name="ModelPath">Model path</param>
        internal Outport(string Name, string Description, string Units, int RowDimensions, int ColumnDimensions, double[] DefaultValue,
            int Index, string ModelPath)
            : base()
            {
            // A zero in either dimension makes the product zero and throws. For example, 2 x 3
            // gives 6 and passes, while 0 x 3 gives 0 and is rejected.
            if( (RowDimensions*ColumnDimensions) <= 0 )
            {
                throw new ArgumentException("Invalid row or column dimension. Dimension values must be greater than zero.");
            }

            // The node must exist before Initialize runs, because Initialize and every property
            // setter below write through myNode.
            this.myNode = new ChannelType(Name, "03D3B995-1485-13A6-56ABA0860ADF91DF");

            /// Initialize
            this.Initialize();

            /// Set properties
            this._Description = Description;
            // These assignments come after Initialize, so they overwrite the defaults it wrote,
            // including the empty units string.
            this._Units = Units;
            this._RowDimensions = RowDimensions;
            this._ColumnDimensions = ColumnDimensions;
            this._DefaultValue = DefaultValue;
            this._ModelPath = ModelPath;
            this._Index = Index;
        }

        /// <summary>
        /// Destructor that sets myNode to null.
        /// </summary>
        ~Outport()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Outport read/write flags.
        /// </summary>
        internal override void Initialize()
        {
            // The base defaults are written first, so the outport's own flag and units values
            // below replace them.
            base.Initialize();

            /// Initial flags values
            this._BitFields = 5u;

            /// Outports do not have units
            this._Units = string.Empty;

            return;
        }

        #region Force use of new keyword for overriden properties
        internal virtual string _ModelPath
        {
            get
            {
                string r;
                // The result of the get call is ignored, and r is returned as the node hands it
                // back.
                myNode.GetStringProperty("Model Path",out r);
                return r;
            }
            set
            {
                myNode.SetStringProperty("Model Path",value);
            }
        }
        internal virtual int _Index
        {
            get
            {
                int r;
                myNode.GetI32Property("Index",out r);
                return r;
            }
            set
            {
                myNode.SetI32Property("Index",value);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Index of port in hardware
        /// </summary>
        public virtual int Index
        {
            get
            {
                // Publicly read-only. The index is written only through the internal constructor
                // or _Index.
                return this._Index;
            }
        }
        #endregion
    }
}
