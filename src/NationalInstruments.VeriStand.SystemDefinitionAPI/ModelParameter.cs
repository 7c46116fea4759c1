using System;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.SystemDefinitionAPI.ModelSupport;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
    /// Specialized channel class representing a model parameter
    /// </summary>
	public class ModelParameter : Channel
	{
		/// <summary>
        /// Legacy constructor. Only included for backwards compatibility.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="expression"></param>
        public ModelParameter(ModelParamType parameter, string expression)
            : this(StringArrayToNodePathUtils.NodePathToStringArray(parameter.ID).Last(), string.Empty,
                    parameter.Dims[0], parameter.Dims[1], parameter.Value, parameter.Idx, parameter.ID, expression)
        {
        }

        /// <summary>
        /// An internal constructor which requires a BaseNodeType parameter specifying the internal SystemStorageAPI node.
        /// Do not use this constructor.
        /// </summary>
        internal ModelParameter(SystemStorage.BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }

        /// <summary>
        /// An internal constructor which requires a ChannelType parameter specifying the internal SystemStorageAPI node.
        /// Do not use this constructor.
        /// </summary>
        internal ModelParameter(SystemStorage.ChannelType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Do not use this constructor.
        /// </summary>
        internal ModelParameter() { myNode = null; }

        internal ModelParameter(string Name, string Units, int RowDimensions, int ColumnDimensions,
            double[] DefaultValue, int Index, string ModelPath, string Expression)
        {
            // Initialize runs first and resets the units, model path, expression and index. The
            // arguments are applied after it, so they are not overwritten.
            myNode = new ChannelType(Name, "03D3B9A5-1485-13A6-56C6D6209A7E7998");
            // Set defaults for all channel properties
            this.Initialize();
            _Units = Units;
            _RowDimensions = RowDimensions;
            _ColumnDimensions = ColumnDimensions;
            _DefaultValue = DefaultValue;
            _Index = Index;
            _ModelPath = ModelPath;
            _Expression = Expression;
        }

        ~ModelParameter()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            // Parameters are readable only, never writable.
            _BitFields = K_READABLE;
            _Units = string.Empty;
            // The keys "Model Path", "Expression" and "Parameter Index" must match those used by
            // the properties below.
            myNode.SetStringProperty("Model Path", string.Empty);
            myNode.SetStringProperty("Expression", string.Empty);
            myNode.SetI32Property("Parameter Index", 0);
        }

        /// <summary>
        /// Only the internal setter exists; the public ModelPath is read-only, so the value is
        /// fixed when the parameter is built.
        /// </summary>
        internal virtual string _ModelPath
        {
            get { myNode.GetStringProperty("Model Path", out string temp); return temp; }
            set { myNode.SetStringProperty("Model Path", value); }
        }
        /// <summary>
        /// The Path of the SIM Parameter
        /// </summary>
        public virtual string ModelPath
        {
            get { return _ModelPath; }
            // removed set because we want this property read-only
        }

        /// <summary>
        /// Only the internal setter writes this; the public Expression is read-only.
        /// </summary>
        internal virtual string _Expression
        {
            get { myNode.GetStringProperty("Expression", out string temp); return temp; }
            set { myNode.SetStringProperty("Expression", value); }
        }
        /// <summary>
        /// The expression used to generate the channel name for a Simulation Interface Parameter
        /// </summary>
        public virtual string Expression
        {
            get { return _Expression; }
            // removed set because we want this property read-only
        }

        /// <summary>
        /// Stored under "Parameter Index"; ModelSignal stores its index under a different key,
        /// "Signal Index".
        /// </summary>
        internal virtual int _Index
        {
            get { myNode.GetI32Property("Parameter Index", out int temp); return temp; }
            set { myNode.SetI32Property("Parameter Index", value); }
        }
        /// <summary>
        /// The Index of the SIM Parameter
        /// </summary>
        public virtual int Index
        {
            get { return _Index; }
            // removed set because we want this property read-only
        }
	}
}
