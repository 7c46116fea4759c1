using System;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.SystemDefinitionAPI.ModelSupport;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
    /// Specialized channel class representing a model signal
    /// </summary>
	public class ModelSignal : Channel
	{
		/// <summary>
        /// Legacy constructor. Only included for backwards compatibility.
        /// </summary>
        /// <param name="signal"></param>
        public ModelSignal(ModelSignalType signal)
            : this((signal.Name == string.Empty) ? StringArrayToNodePathUtils.NodePathToStringArray(signal.ID).Last() : signal.Name,
                    string.Empty, signal.Dims[0], signal.Dims[1], null, signal.Idx, signal.ID,
                    (signal.Name == string.Empty) ? signal.ID : signal.BlockName + "/" + signal.Name)
        {
        }

        /// <summary>
        /// An internal constructor which requires a BaseNodeType parameter specifying the internal SystemStorageAPI node.
        /// Do not use this constructor.
        /// </summary>
        internal ModelSignal(SystemStorage.BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }

        /// <summary>
        /// An internal constructor which requires a ChannelType parameter specifying the internal SystemStorageAPI node.
        /// Do not use this constructor.
        /// </summary>
        internal ModelSignal(SystemStorage.ChannelType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Do not use this constructor.
        /// </summary>
        internal ModelSignal() { myNode = null; }

        internal ModelSignal(string Name, string Units, int RowDimensions, int ColumnDimensions,
            double[] DefaultValue, int Index, string ModelPath, string Path)
        {
            // This is the element count of the default value: 2 rows × 3 columns gives 6. A
            // product of zero or less throws ArgumentException.
            int size = RowDimensions * ColumnDimensions;
            // Enforce row and column bounds
            if (size <= 0)
            {
                throw new ArgumentException("Invalid row or column dimension. Dimension values must be greater than zero.");
            }
            // The size check runs before the node is created, so a rejected size never creates a
            // node.
            myNode = new ChannelType(Name, "03D3B9B4-1485-13A6-568B54858FA75EDA");
            // Set defaults for all channel properties
            this.Initialize();
            // These values are applied after Initialize, which resets the units to empty.
            _Units = Units;
            _RowDimensions = RowDimensions;
            _ColumnDimensions = ColumnDimensions;
            _Index = Index;
            _ModelPath = ModelPath;
            _Path = Path;
            // The default is built as size zeros. For example, 2 × 3 gives six 0.0 elements.
            List<double> newVals = new List<double>(size);
            for (int i = 0; i < size; i++)
            {
                newVals.Add(0.0);
            }
            _DefaultValue = newVals.ToArray();
        }

        ~ModelSignal()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            _BitFields = K_READABLE;
            _Units = string.Empty;
        }

        internal virtual int _Index
        {
            // Stored under "Signal Index", distinct from ModelParameter's "Parameter Index".
            get { myNode.GetI32Property("Signal Index", out int temp); return temp; }
            set { myNode.SetI32Property("Signal Index", value); }
        }
        /// <summary>
        /// The Index of the SIM signal
        /// </summary>
        public virtual int Index
        {
            get { return _Index; }
            // removed set because we want this property read-only
        }

        /// <summary>
        /// These have internal setters only. The public properties are read-only, so the values are
        /// fixed at construction.
        /// </summary>
        internal virtual string _ModelPath
        {
            get { myNode.GetStringProperty("Model Path", out string temp); return temp; }
            set { myNode.SetStringProperty("Model Path", value); }
        }
        /// <summary>
        /// The Model Path for the Simulation Model Signal
        /// </summary>
        public virtual string ModelPath
        {
            get { return _ModelPath; }
            // removed set because we want this property read-only
        }

        /// <summary>
        /// For signals built by the legacy constructor, Path is the ID when the name is empty.
        /// Otherwise it is the block name and signal name joined by "/", e.g. "Gain1/out".
        /// </summary>
        internal virtual string _Path
        {
            get { myNode.GetStringProperty("Path", out string temp); return temp; }
            set { myNode.SetStringProperty("Path", value); }
        }
        /// <summary>
        /// The path for the SIM signal
        /// </summary>
        public virtual string Path
        {
            get { return _Path; }
            // removed set because we want this property read-only
        }
	}
}
