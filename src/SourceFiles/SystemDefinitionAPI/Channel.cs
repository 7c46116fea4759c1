using System;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;
using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemDefinitionAPI.ChannelSupport;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// This object represents a custom device or topological channel.
    /// </summary>
    public class Channel : BaseNode, IChannel
    {
        /// <summary>
        /// Gets the channel value table, if it exists.
        /// </summary>
        /// <param name="names">The array containing value names.</param>
        /// <param name="values">The values associated with their respective names.</param>
        /// <returns>True if there was a value table on the channel, otherwise, false.</returns>
        public bool GetValueTable(out string[] names, out double[] values)
        {
            return ChannelUtilities.GetValueTable(this, out names, out values);
        }

        // Channel implements this property but preserves the array layout as a multidimensional array
        internal void SetDefaultValue(double[,] value)
        {
            // The input must match the channel's current row and column counts exactly, otherwise
            // an ArgumentException is thrown and the stored default value is left unchanged.
            if ((value.GetLongLength(0) == RowDimensions) && (value.GetLongLength(1) == ColumnDimensions))
            {
                // The stored default value is flat, with one element per cell, so a 2 x 3 channel
                // holds 6 values.
                double[] targetArray = new double[RowDimensions * ColumnDimensions];
                for (int index = 0; index < RowDimensions * ColumnDimensions; index++)
                {
                    // This flattens column by column. For 2 rows and 3 columns, index 3 reads row
                    // 3 % 2 = 1 and column 3 / 2 = 1. Index 4 reads row 0 and column 2.
                    targetArray[index] = value[index % RowDimensions, index / RowDimensions];
                }
                // The whole array is replaced in a single assignment, so a rejected size never
                // leaves a partly written value.
                _DefaultValue = targetArray;
            }
            else
                throw new System.ArgumentException("Array size must match the outport row and column dimensions.");
        }

        // Channel implements this property but preserves the array layout as a multidimensional array
        internal double[,] GetDefaultValue()
        {
            // The result is sized from the current dimensions, not from the length of the stored
            // array.
            double[,] targetArray = new double[RowDimensions, ColumnDimensions];
            for (int index = 0; index < RowDimensions * ColumnDimensions; index++)
            {
                // This is the inverse of the column-by-column layout in SetDefaultValue. The
                // stored array must hold at least RowDimensions * ColumnDimensions values, or
                // indexing throws.
                targetArray[index % RowDimensions, index / RowDimensions] = _DefaultValue[index];
            }
            return targetArray;
        }

        /// <summary>
        /// Gets the units string based on the scale connections and other properties of the channel.
        /// </summary>
        public virtual string ScaleUnits => ChannelUtilities.GetScaledUnits(this);

        /// <summary>
        /// Gets a value indicating whether the channel can be read from.
        /// </summary>
        public bool IsReadable => ChannelUtilities.GetChannelReadability(this);

        /// <summary>
        /// Gets a value indicating whether the channel can be written to.
        /// </summary>
        public bool IsWritable => ChannelUtilities.GetChannelWritability(this);

        /// <summary>
        /// The readable bit field value.
        /// </summary>
        public static readonly uint K_READABLE = 0x1;

        /// <summary>
        /// The writable bit field value.
        /// </summary>
        public static readonly uint K_WRITABLE = 0x2;

        /// <summary>
        /// The faultable bit field value.
        /// </summary>
        public static readonly uint K_FAULTABLE = 0x4;

        /// <summary>
        /// The scalable bit field value.
        /// </summary>
        public static readonly uint K_SCALABLE = 0x8;

        /// <summary>
        /// Gets or sets the scale wrapper object attached to the channel. If not attached to a scale, this value will return a null reference.
        /// </summary>
        public Scale Scale
        {
            get
            {
                BaseNodeType tempTarget;
                // This returns null when no scale is linked. It also returns null when the linked
                // node's type GUID is none of the three below.
                if (this.BaseNodeType.GetDependentNodeValue("Scale Path", out tempTarget))
                {
                    switch (tempTarget.TypeGUID)
                    {
                        // Each case maps a scale node type GUID to its wrapper class. A new scale
                        // type needs a case here too, or the getter returns null for it.
                        case "efc327ee-9f55-5043-0433-babd68e52172":
                            return new PolynomialScale(tempTarget);

                        case "cd329ab1-5480-6550-968d-1c9a5df7106c":
                            return new ThermocoupleScale(tempTarget);

                        case "2e37de6d-be56-3367-4bd8-c77a6ea39ffa":
                            return new LookupTable(tempTarget);
                    }
                }
                return null;
            }
            set
            {
                // Null cannot be used to detach a scale here, because assigning null throws.
                if (value == null)
                    throw new System.ArgumentNullException("value");
                // Checks run in a fixed order: same node root, then the scalable bit, then the
                // per-type rules. The first failure decides which message is thrown.
                if (this.BaseNodeType.GetNodeRoot().IsReferenceSameObject(value.BaseNodeType.GetNodeRoot()))
                {
                    // K_SCALABLE (0x8) must be set in the channel's bit fields.
                    if ((BitFields & K_SCALABLE) != 0)
                    {
                        if (IsValidConnection(value, out string error_msg))
                        {
                            // Only a reference to the scale node is stored under "Scale Path". The
                            // scale itself is not copied.
                            this.BaseNodeType.SetDependentNodeValue("Scale Path", value.BaseNodeType);
                            return;
                        }
                        else
                            throw new System.ArgumentException(error_msg, "value");
                    }
                    else
                    {
                        throw new System.ArgumentException(Properties.Resources.ChannelNotScalable, "value");
                    }
                }
                // This is reached only when the scale belongs to a different node root than this
                // channel.
                throw new System.ArgumentException(Properties.Resources.ScaleNotPresent, "value");
            }
        }

        #region Scale Connection Rules

        // Checks whether the scale can be connected to this channel
        private bool IsValidConnection(Scale scale, out string error)
        {
            // The error text stays empty whenever the method returns true.
            error = string.Empty;
            switch (scale.ScaleType)
            {
                case ScaleType.Polynomial:
                    double[] coeffs;
                    // A writable channel is checked against the reverse coefficients, and a
                    // read-only one against the forward coefficients. Either way the relevant list
                    // must not be empty.
                    if ((BitFields & K_WRITABLE) == 0)
                        scale.BaseNodeType.GetDoubleArrayProperty("Polynomial Coeff", out coeffs);
                    else
                        scale.BaseNodeType.GetDoubleArrayProperty("Reverse Polynomial Coeff", out coeffs);
                    if (coeffs.Length == 0)
                    {
                        error = NationalInstruments.VeriStand.SystemDefinitionAPI.Properties.Resources.CoefficientsOutOfRange;
                        return false;
                    }
                    break;
                case ScaleType.Thermocouple:
                    // A thermocouple scale may only be attached to a channel without the
                    // K_WRITABLE (0x2) bit.
                    if ((BitFields & K_WRITABLE) != 0)
                    {
                        error = NationalInstruments.VeriStand.SystemDefinitionAPI.Properties.Resources.NoTConOutput;
                        return false;
                    }
                    BaseNodeType tempTarget;
                    // The cold-junction source node must sit under the same target as this
                    // channel, or the connection is refused.
                    scale.BaseNodeType.GetDependentNodeValue("Thermo CJC Source", out tempTarget);
                    if (!NationalInstruments.VeriStand.SystemStorage.Utilities.NodeLookup.IsNodeUnderSameTarget(this.BaseNodeType, tempTarget))
                    {
                        error = NationalInstruments.VeriStand.SystemDefinitionAPI.Properties.Resources.CJConDiffTarget;
                        return false;
                    }
                    break;
                case ScaleType.LookupTable:
                    // The scale node is rewrapped as a LookupTable so its values can be read. A
                    // null table and an empty table are both rejected.
                    LookupTable lTable = new LookupTable(scale.BaseNodeType);
                    if(lTable.LookupTableValues == null || lTable.LookupTableValues.Length == 0)
                    {
                        error = NationalInstruments.VeriStand.SystemDefinitionAPI.Properties.Resources.LUTempty;
                        return false;
                    }
                    break;
                // All other scale types are accepted without further checks.
                default:
                    break;
            }
            return true;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Channel wrapper object connected to an actual <see cref="BaseNodeType"/> object.
        /// </summary>
        /// <param name="node">
        /// The channel node to wrap.
        /// </param>
        public Channel(BaseNodeType node)
        {
            // The node type is checked before the cast, so a wrong kind of node throws
            // ArgumentException instead of InvalidCastException.
            if (node.GetNodeType() == NodeType.Channel)
                myNode = (ChannelType)node;
            else
                throw new System.ArgumentException(string.Format("Type mismatch: expecting object of type {0}", this.ToString()), "node");
        }

        /// <summary>
        /// Initializes a new instance of the Channel wrapper object connected to an actual <see cref="ChannelType"/> object.
        /// </summary>
        /// <param name="node">The channel node to wrap.</param>
        public Channel(ChannelType node)
        {
            myNode = node;
        }

        /// <summary>
        /// This leaves myNode null. Members that cast or dereference myNode cannot be used until a
        /// node is assigned.
        /// </summary>
        internal Channel()
        {
            myNode = null;
        }

        ~Channel()
        {
            myNode = null;
        }

        /// <summary>
        /// The base initialization runs first. The channel then resets to a 1 x 1 scalar with no
        /// bit flags and a default value of 0.0. The dimensions are set before the default value so
        /// that the two agree.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            _BitFields = 0;
            _RowDimensions = 1;
            _ColumnDimensions = 1;
            _DefaultValue = new double[] { 0.0 };
        }
        #endregion

        /// <summary>
        /// The units of the channel; internal.
        /// </summary>
        internal virtual string _Units
        {
            get
            {
                return ChannelUtilities.GetUnits(this);
            }
            set
            {
                ChannelUtilities.SetUnits(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the units of the channel.
        /// </summary>
        public virtual string Units
        {
            get
            {
                return _Units;
            }
            set
            {
                _Units = value;
            }
        }

        /// <summary>
        /// The bit fields of the channel; internal.
        /// </summary>
        internal virtual uint _BitFields
        {
            get
            {
                // myNode must be a ChannelType here, or the cast throws.
                return ((ChannelType)myNode).BitFields;
            }
            set
            {
                ((ChannelType)myNode).BitFields = value;
            }
        }

        /// <summary>
        /// Gets the bit fields of the channel; read-only.
        /// </summary>
        public virtual uint BitFields
        {
            get
            {
                return _BitFields;
            }
        }

        /// <summary>
        /// The row dimensions of the channel; internal.
        /// </summary>
        internal virtual int _RowDimensions
        {
            get
            {
                return ChannelUtilities.GetRowDimensions(this);
            }
            set
            {
                ChannelUtilities.SetRowDimensions(this, value);
            }
        }

        /// <summary>
        /// Gets the row dimensions of the channel; read-only.
        /// </summary>
        public virtual int RowDimensions
        {
            get
            {
                return _RowDimensions;
            }
        }

        /// <summary>
        /// The column dimensions of the channel; internal.
        /// </summary>
        internal virtual int _ColumnDimensions
        {
            get
            {
                return ChannelUtilities.GetColumnDimensions(this);
            }
            set
            {
                ChannelUtilities.SetColumnDimensions(this, value);
            }
        }

        /// <summary>
        /// Gets the column dimensions of the channel; read-only.
        /// </summary>
        public virtual int ColumnDimensions
        {
            get
            {
                return _ColumnDimensions;
            }
        }

        /// <summary>
        /// The default value of the channel; internal.
        /// </summary>
        internal virtual double[] _DefaultValue
        {
            get
            {
                return ((ChannelType)myNode).DefaultValue;
            }
            set
            {
                ((ChannelType)myNode).DefaultValue = value;
            }
        }

        /// <summary>
        /// Gets the default value of the channel; read-only.
        /// </summary>
        public virtual double[] DefaultValue
        {
            get
            {
                return _DefaultValue;
            }
        }

        /// <summary>
        /// The data source of the channel.
        /// </summary>
        public virtual BaseNode DataSource
        {
            get
            {
                return ChannelUtilities.GetDataSource(this);
            }
            set
            {
                ChannelUtilities.SetDataSource(this, value);
            }
        }

        /// <summary>
        /// Removes the data source from the channel.
        /// </summary>
        public void RemoveDataSource()
        {
            ChannelUtilities.RemoveDataSource(this);
        }
    }
}
