using System;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.SystemDefinitionAPI.ChannelSupport;
using NationalInstruments.VeriStand.SystemDefinitionAPI.Properties;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Contains properties for individual channels that belong to a Custom Device.
    /// </summary>
    public class CustomDeviceChannel : CustomDeviceBase, IChannel
    {
        #region Public Properties

        /// <summary>
        /// Gets/sets the type (single-input or single-output) for this channel.
        /// </summary>
        public CDChannel_Type Type 
        { 
            // Direction is stored only in the K_WRITABLE bit: set reads as Input, clear reads as
            // Output.
            get 
            {
                if ((((ChannelType)myNode).BitFields & Channel.K_WRITABLE) != 0)
                    return CDChannel_Type.Input;
                else
                    return CDChannel_Type.Output;
            }

            set
            {
                // Only K_WRITABLE changes here; the other bits, such as K_FAULTABLE and
                // K_SCALABLE, are kept.
                if (value == CDChannel_Type.Input)
                    ((ChannelType)myNode).BitFields |= Channel.K_WRITABLE;
                else
                    ((ChannelType)myNode).BitFields &= ~Channel.K_WRITABLE;
            }
        }

        /// <summary>
        /// Gets whether this channel can be read.
        /// </summary>
        public bool IsReadable
        {
            get { return ChannelUtilities.GetChannelReadability(this); }
        }

        /// <summary>
        /// Gets whether this channel can be written.
        /// </summary>
        public bool IsWritable
        {
            get { return ChannelUtilities.GetChannelWritability(this); }
        }

        /// <summary>
        /// Gets/sets whether this channel can be marked as faulted by VeriStand.
        /// </summary>
        public bool Faultable
        {
            // This uses the same single-bit pattern as Type; the setter touches only K_FAULTABLE.
            get { return (((ChannelType) myNode).BitFields & Channel.K_FAULTABLE) > 0; }
            set { if (value) ((ChannelType) myNode).BitFields |= Channel.K_FAULTABLE; else ((ChannelType) myNode).BitFields &= ~Channel.K_FAULTABLE; }
        }

        /// <summary>
        /// Gets/sets whether this channel can be scaled. If true, a scale must be assigned to this channel.
        /// </summary>
        public bool Scalable
        {
            get { return (((ChannelType) myNode).BitFields & Channel.K_SCALABLE) > 0; }
            set { if (value) ((ChannelType) myNode).BitFields |= Channel.K_SCALABLE; else ((ChannelType) myNode).BitFields &= ~Channel.K_SCALABLE; }
        }

        /// <summary>
        /// Gets/sets the node that this node is dependent upon. It can be './' if this channel is readable
        /// and its readability IS bound to the system definition file, or 'Local' if its readability should not be bound
        /// to the system definition file.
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
        /// Gets/sets the default value for this channel. 
        /// </summary>
        public double DefaultValue 
        { 
            get 
            {
                // An empty stored array reads as 0.0. Only the first element is exposed.
                if (_DefaultValue.Length > 0)
                    return _DefaultValue[0];
                else
                    return 0.0;
            }
            set
            {
                // Replaces the whole stored array with a one-element array, dropping any further
                // elements.
                _DefaultValue = new double[]{ value };
            }
        }

        /// <summary>
        /// Returns the scaled units if this channel is scalable, or the parameter
        /// type if not scalable.
        /// </summary>
        public virtual string ScaleUnits
        {
            get 
            {
                return ChannelUtilities.GetScaledUnits(this);
            }
        }
        
        /// <summary>
        /// Gets/sets the scale for this channel.
        /// </summary>
        public Scale Scale
        {
            get
            {
                BaseNodeType scale;
                // Returns null when no scale is set or when its type GUID matches none of the
                // three handled scale types.
                if (BaseNodeType.GetDependentNodeValue("Scale Path", out scale))
                {
                    switch (scale.TypeGUID)
                    {
                        case "efc327ee-9f55-5043-0433-babd68e52172":
                            return new PolynomialScale(scale);
                        case "cd329ab1-5480-6550-968d-1c9a5df7106c":
                            return new ThermocoupleScale(scale);
                        case "2e37de6d-be56-3367-4bd8-c77a6ea39ffa":
                            return new LookupTable(scale);
                    }
                }
                return null;
            }

            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                // Don't add the scale if there is no place for it, or
                // the checks for the scale or this channel fail.  Also, don't
                // try to set a scale for a non-scalable channel
                if (BaseNodeType.GetNodeRoot().IsReferenceSameObject(value.BaseNodeType.GetNodeRoot()))
                {
                    if (Scalable)
                    {
                        string error;
                        // Validation depends on this channel's current direction, so set Type
                        // before assigning a scale.
                        if (IsValidConnection(value, out error))
                        {
                            // Do not write property using this object's represented specific scale type as
                            // this could strip the type-specific subclass of any relevant scale data that may
                            // have been added previously.
                            BaseNodeType.SetDependentNodeValue("Scale Path", value.BaseNodeType);
                        }
                        else
                        {
                            throw new ArgumentException(error, "value");
                        }
                    }
                    else
                    {
                        throw new ArgumentException(Resources.ChannelNotScalable, "value");
                    }
                }
                else
                {
                    throw new ArgumentException(Resources.ScaleNotPresent, "value");
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the value table for this channel.
        /// </summary>
        /// <param name="names">Names in the value table.</param>
        /// <param name="values">Values corresponding the the names in the value table.</param>
        public void SetValueTable(string[] names, double[] values)
        {
            ChannelUtilities.SetValueTable(this, names, values);
        }

        /// <summary>
        /// Gets the value table for this channel.
        /// </summary>
        /// <param name="names">Names in the value table.</param>
        /// <param name="values">Values corresponding the the names in the value table.</param>
        /// <returns>Flag indicating if the query was successful.</returns>
        public bool GetValueTable(out string[] names, out double[] values)
        {
            return ChannelUtilities.GetValueTable(this, out names, out values);
        }
        #endregion

    #region Private Methods

        /// <summary>
        /// This function determines if a given scale is valid to be 
        /// used by this channel.
        /// </summary>
        private bool IsValidConnection(Scale scale, out string error)
        {
            // Non-writable channels are checked against the forward coefficients. Writable (Input)
            // channels are checked against the reverse coefficients and cannot take a thermocouple
            // scale. Scale types not listed here pass without checks.
            error = string.Empty;
            switch (scale.ScaleType)
            {
                case ScaleType.Polynomial:
                    double[] cPoly;
                    if ((BitFields & Channel.K_WRITABLE) == 0)
                        scale.BaseNodeType.GetDoubleArrayProperty("Polynomial Coeff", out cPoly);
                    else
                        scale.BaseNodeType.GetDoubleArrayProperty("Reverse Polynomial Coeff", out cPoly);
                    // An empty coefficient set is rejected for the direction selected above.
                    if (cPoly.Length == 0)
                    {
                        error = Resources.CoefficientsOutOfRange;
                        return false;
                    }
                    break;
                case ScaleType.Thermocouple:
                    if ((BitFields & Channel.K_WRITABLE) != 0)
                    {
                        error = Resources.NoTConOutput;
                        return false;
                    }
                    BaseNodeType cjcNode;
                    scale.BaseNodeType.GetDependentNodeValue("Thermo CJC Source", out cjcNode);
                    // Check for same target.
                    if (!SystemStorage.Utilities.NodeLookup.IsNodeUnderSameTarget(BaseNodeType, cjcNode))
                    {
                        error = Resources.CJConDiffTarget;
                        return false;
                    }
                    break;
                case ScaleType.LookupTable:
                    LookupTable lut = new LookupTable(scale.BaseNodeType);
                    // A LookupTable wrapper is built over the scale's node so its values can be
                    // read whatever Scale subclass was passed in.
                    if (lut.LookupTableValues == null || lut.LookupTableValues.Length == 0)
                    {
                        error = Resources.LUTempty;
                        return false;
                    }
                    break;
            } // end switch
            return true;
        }


        /// <summary>
        /// Removes the data source node from this node.
        /// </summary>
        public void RemoveDataSource()
        {
            ChannelUtilities.RemoveDataSource(this);
        }
        #endregion

        #region Internal Methods/Properties
        #region Refactored
        internal virtual string _Units
        {
            get
            {
                return ((ChannelType)myNode).Units;
            }

            set
            {
                ((ChannelType)myNode).Units = value;
            }
        }

        /// <summary>
        /// String containing the user-specified units of this channel.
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

        internal virtual UInt32 _BitFields
        {
            get
            {
                return ((ChannelType)myNode).BitFields;
            }

            set
            {
                ((ChannelType)myNode).BitFields = value;
            }
        }

        /// <summary>
        /// Bit-Wise (Read-Only) description of aspects of this channel, such as whether the channel is Faultable or scalable, or read only. 
        /// Use the Type property to set the input or output type of the Custom Device Channel.
        /// </summary>
        public virtual UInt32 BitFields 
        {
            get
            {
                return _BitFields;
            }
        }

        internal virtual Int32 _RowDimensions
        {
            get
            {
                return ((ChannelType)myNode).RowDim;
            }

            set
            {
                ((ChannelType)myNode).RowDim = value;
            }
        }

        /// <summary>
        /// Gets the number of row dimensions of this channel. Set to 1 if this is a single channel, 0 if an array.
        /// </summary>
        public virtual Int32 RowDimensions 
        {
            get
            {
                return _RowDimensions;
            }
        }

        internal virtual Int32 _ColumnDimensions
        {
            get
            {
                return ((ChannelType)myNode).ColDim;
            }

            set
            {
                ((ChannelType)myNode).ColDim = value;
            }
        }

        /// <summary>
        /// Gets the number of column dimensions of this channel. 
        /// This property is always 1, because VeriStand doesn't currently support multi-dimensional arrays.
        /// </summary>
        public virtual Int32 ColumnDimensions 
        {
            get
            {
                return _ColumnDimensions;
            }
        }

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
        #endregion

        #endregion

        #region Constructors/Destructors
        internal CustomDeviceChannel(BaseNodeType node)
        {
            // The node must be a ChannelType; the cast throws InvalidCastException otherwise.
            myNode = (ChannelType)node;
        }

        internal CustomDeviceChannel(ChannelType node)
        {
            myNode = node;
        }

        internal CustomDeviceChannel()
        {
            myNode = null;
        }
        /// <summary>
        /// This function creates an individual channel that belongs to a Custom Device. It should not be called by the end-user of this API.
        /// </summary>
        /// <param name="Name">Name of this channel</param>
        /// <param name="GUID">GUID to use for this channel.</param>
        public CustomDeviceChannel(string Name, string GUID)
        {
            myNode = new ChannelType(Name, "03D3BD9C-1485-13A6-56C5FB7EB2768A98");
            Initialize();
            // Written after Initialize, so the node's type GUID ends up as the caller's GUID.
            _TypeGUID = GUID;
        }

        ~CustomDeviceChannel()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            // A new channel starts with only K_READABLE set. It is not writable (Type reads as
            // Output), not faultable and not scalable, and it is a 1 by 1 scalar with a single
            // default of 0.
            _BitFields = Channel.K_READABLE;
            _RowDimensions = 1;
            _ColumnDimensions = 1;
            _DefaultValue = new double[1];
        }
        #endregion
    }
}
