#region VeriStandâ–¸Manage using directives

using System;
using NationalInstruments.VeriStand.SystemStorage;

#endregion VeriStandâ–¸Manage using directives

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a channel that is writable through the SystemControlAPI.  These channels extend the base <see cref="Channel"/> instance but are 
    /// an artificial construct of the API because the type is technically a variable node 
    /// with a bitfield set to writable. Note that setting the <see cref="Channel.IsReadable"/> property to false will result in creation of a
    /// variable node type instead of an inport type.
    /// </summary>
    public class Inport : Channel
    {
        /// <summary>
        /// Gets and sets the default value associated with this channel. 
        /// If you set Initial Value in the <see cref="Waveform"/> or Command Value in the <see cref="DAQTaskCommand"/>, this property is ignored. 
        /// The arrangement of the table corresponds to the specified dimensions that represent rows and columns. 
        /// For example, if Row Dimension is 2 and Column Dimension is 3, a value of 6 (corresponding to row 2 and column 3) is represented in the second row and third column of the grid.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">Thrown if the value being set is null</exception>
        /// <exception cref="System.IndexOutOfRangeException">Thrown if the value being set does not have an Array.Length that is equal to the product of <see cref="RowDimensions"/> and <see cref="ColumnDimensions"/>.</exception>
        public double[,] InitialValue
        {
            get
            {
                // The table shape follows RowDimensions and ColumnDimensions, so 2 rows by 3
                // columns give a 2×3 array.
                return GetDefaultValue();
            }
            set
            {
                SetDefaultValue(value);
            }
        }

        internal Inport(BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }
        internal Inport(ChannelType node)
        {
            myNode = node;
        }
        internal Inport()
        {
            myNode = null;
        }
        
        internal Inport(string Name, string Description, string Units, int RowDimensions, int ColumnDimensions, double[] DefaultValue, int Index, string ModelPath)
        {
            // The product must be positive. For example, 2 rows by 3 columns gives 6 values.
            if (RowDimensions * ColumnDimensions <= 0)
            {
                throw new System.ArgumentException("Invalid row or column dimension. Dimension values must be greater than zero.");
            }

            // This type GUID is the one used for Channel nodes. The writable bit in Initialize is
            // what makes this node an inport.
            myNode = new ChannelType(Name, "03D3B985-1485-13A6-56FC3200A1C00087");//from Channel node "currently"
            
            // Initialize must run first, because it resets Units to empty. The assignments below
            // then overwrite it with the argument.
            Initialize();

            _Description = Description;
            _Units = Units;
            _RowDimensions = RowDimensions;
            _ColumnDimensions = ColumnDimensions;
            _DefaultValue = DefaultValue;
            _ModelPath = ModelPath;
            _Index = Index;
        }


        /// <summary>
        /// The finalizer only drops the reference to the storage node.
        /// </summary>
        ~Inport()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            // 7 = 4 (visible) | 2 (writable) | 1 (readable).
            _BitFields = 7;//7 bits flags: 4(visible) 2(writable) 1(readable) 
            _Units = string.Empty;
        }

        internal virtual string _ModelPath 
        {
            get
            {
                string val;
                myNode.GetStringProperty("Model Path", out val);
                return val;
            }
            set
            {
                myNode.SetStringProperty("Model Path", value);
            }
        }

        /// <summary>
        /// Stored as the I32 "Index" property. Only this assembly can set it, and the public Index
        /// only reads it.
        /// </summary>
        internal virtual int _Index 
        {
            get
            {
                Int32 val;
                myNode.GetI32Property("Index", out val);
                return val;
            }
            set
            {
                myNode.SetI32Property("Index", value);

            }
        }

        /// <summary>
        /// Gets the index of an inport.
        /// </summary>
        public virtual int Index
        {
            get
            {
                return _Index;
            }
        }
    }
}
