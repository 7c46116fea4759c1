using NationalInstruments.VeriStand.SystemStorage;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a conditional calculated channel.  A conditional channel, if computation has a value of 0.0 it
    /// returns the value of the YChan or YValue, otherwise it returns the values of WChan or WValue
    /// </summary>
    /// <seealso cref="NationalInstruments.VeriStand.SystemDefinitionAPI.CalculatedChannel" />
    public class Conditional : CalculatedChannel
    {
        #region ConditionalMode
        /// <summary>
        /// Indicates greater than for the computation
        /// </summary>
        public const ushort Greater = 0;
        /// <summary>
        /// Indicates less than for the computation
        /// </summary>
        public const ushort Less = 1;
        /// <summary>
        /// Indicates equal than for the computation
        /// </summary>
        public const ushort Equal = 2;
        /// <summary>
        /// Indicates not equal than for the computation
        /// </summary>
        public const ushort NotEqual = 3;
        /// <summary>
        /// Indicates greater than or equal for the computation
        /// </summary>
        public const ushort GreaterOrEqual = 4;
        /// <summary>
        /// Indicates less than or equal for the computation
        /// </summary>
        public const ushort LessOrEqual = 5;
        /// <summary>
        /// Indicates logical AND for the computation
        /// </summary>
        public const ushort AND = 6;
        /// <summary>
        /// Indicates logical OR for the computation
        /// </summary>
        public const ushort OR = 7;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Conditional"/> class.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="Description">The description.</param>
        /// <param name="ComparisonMode">The comparison mode.</param>
        /// <param name="XValue">The left hand side of the conditional expression</param>
        /// <param name="YValue">If result of conditional expression is 0.0</param>
        /// <param name="WValue">If result of conditional expression is anything but 0.0</param>
        /// <param name="ZValue">If result of conditional expression is undefined, this value is returned</param>
        public Conditional(string Name, string Description, ushort ComparisonMode, BaseNode XValue, double YValue, double WValue, double ZValue)
        {
            // Every overload creates a new node with this same type GUID and then runs Initialize.
            // Initialize writes default comparison mode and X values on the node, so myNode must
            // exist before it runs.
            myNode = new ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
            // Initialize resets ComparisonMode to Greater and clears XChan. ComparisonMode and
            // XChannel must therefore be assigned after this call, or Initialize would overwrite
            // them.
            Initialize();
            this.Description = Description;
            this.ComparisonMode = ComparisonMode;
            this.XChannel = XValue;
            // Y, W and Z each have a Constant flag and a ConstValue slot. A constant operand sets
            // the flag to true, stores its value, and gets no channel link.
            myNode.SetBooleanProperty("CC:Cond:ZConstant", true);
            myNode.SetDoubleProperty("CC:Cond:ZConstValue", ZValue);
            myNode.SetBooleanProperty("CC:Cond:YConstant", true);
            myNode.SetDoubleProperty("CC:Cond:YConstValue", YValue);
            myNode.SetBooleanProperty("CC:Cond:WConstant", true);
            myNode.SetDoubleProperty("CC:Cond:WConstValue", WValue);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Conditional"/> class.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="Description">The description.</param>
        /// <param name="ComparisonMode">The comparison mode.</param>
        /// <param name="XValue">The left hand side of the conditional expression</param>
        /// <param name="YValue">If result of conditional expression is 0.0</param>
        /// <param name="WValue">If result of conditional expression is anything but 0.0</param>
        /// <param name="ZValue">If result of conditional expression is undefined, this value is returned</param>
        public Conditional(string Name, string Description, ushort ComparisonMode, BaseNode XValue, double YValue, double WValue, BaseNode ZValue)
        {
            // Same sequence as the constant overload, except that Z is taken from a channel.
            myNode = new ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
            Initialize();
            this.Description = Description;
            this.ComparisonMode = ComparisonMode;
            this.XChannel = XValue;
            // A channel operand sets its flag to false and writes 0.0 into its constant slot, so
            // the slot still exists with a known value.
            myNode.SetBooleanProperty("CC:Cond:ZConstant", false);
            myNode.SetDoubleProperty("CC:Cond:ZConstValue", 0.0);
            myNode.SetBooleanProperty("CC:Cond:YConstant", true);
            myNode.SetDoubleProperty("CC:Cond:YConstValue", YValue);
            myNode.SetBooleanProperty("CC:Cond:WConstant", true);
            myNode.SetDoubleProperty("CC:Cond:WConstValue", WValue);
            // A null node leaves ZChan unset while ZConstant stays false. Z then has neither a
            // channel nor a constant in use.
            if (ZValue != null)
            {
                myNode.SetDependentNodeValue("CC:Cond:ZChan", ZValue.myNode);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Conditional"/> class.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="Description">The description.</param>
        /// <param name="ComparisonMode">The comparison mode.</param>
        /// <param name="XValue">The left hand side of the conditional expression</param>
        /// <param name="YValue">If result of conditional expression is 0.0</param>
        /// <param name="WValue">If result of conditional expression is anything but 0.0</param>
        /// <param name="ZValue">If result of conditional expression is undefined, this value is returned</param>
        public Conditional(string Name, string Description, ushort ComparisonMode, BaseNode XValue, double YValue, BaseNode WValue, double ZValue)
        {
            // Y and Z are constants; W is taken from a channel.
            myNode = new ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
            Initialize();
            this.Description = Description;
            this.ComparisonMode = ComparisonMode;
            this.XChannel = XValue;
            myNode.SetBooleanProperty("CC:Cond:ZConstant", true);
            myNode.SetDoubleProperty("CC:Cond:ZConstValue", ZValue);
            myNode.SetBooleanProperty("CC:Cond:YConstant", true);
            myNode.SetDoubleProperty("CC:Cond:YConstValue", YValue);
            myNode.SetBooleanProperty("CC:Cond:WConstant", false);
            myNode.SetDoubleProperty("CC:Cond:WConstValue", 0.0);
            if (WValue != null)
            {
                myNode.SetDependentNodeValue("CC:Cond:WChan", WValue.myNode);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Conditional"/> class.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="Description">The description.</param>
        /// <param name="ComparisonMode">The comparison mode.</param>
        /// <param name="XValue">The left hand side of the conditional expression</param>
        /// <param name="YValue">If result of conditional expression is 0.0</param>
        /// <param name="WValue">If result of conditional expression is anything but 0.0</param>
        /// <param name="ZValue">If result of conditional expression is undefined, this value is returned</param>
        public Conditional(string Name, string Description, ushort ComparisonMode, BaseNode XValue, double YValue, BaseNode WValue, BaseNode ZValue)
        {
            // Y is a constant; W and Z are taken from channels.
            myNode = new ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
            Initialize();
            this.Description = Description;
            this.ComparisonMode = ComparisonMode;
            this.XChannel = XValue;
            myNode.SetBooleanProperty("CC:Cond:ZConstant", false);
            myNode.SetDoubleProperty("CC:Cond:ZConstValue", 0.0);
            myNode.SetBooleanProperty("CC:Cond:YConstant", true);
            myNode.SetDoubleProperty("CC:Cond:YConstValue", YValue);
            myNode.SetBooleanProperty("CC:Cond:WConstant", false);
            myNode.SetDoubleProperty("CC:Cond:WConstValue", 0.0);
            if (ZValue != null)
            {
                myNode.SetDependentNodeValue("CC:Cond:ZChan", ZValue.myNode);
            }
            if (WValue != null)
            {
                myNode.SetDependentNodeValue("CC:Cond:WChan", WValue.myNode);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Conditional"/> class.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="Description">The description.</param>
        /// <param name="ComparisonMode">The comparison mode.</param>
        /// <param name="XValue">The left hand side of the conditional expression</param>
        /// <param name="YValue">If result of conditional expression is 0.0</param>
        /// <param name="WValue">If result of conditional expression is anything but 0.0</param>
        /// <param name="ZValue">If result of conditional expression is undefined, this value is returned</param>
        public Conditional(string Name, string Description, ushort ComparisonMode, BaseNode XValue, BaseNode YValue, double WValue, double ZValue)
        {
            // Y is taken from a channel; W and Z are constants.
            myNode = new ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
            Initialize();
            this.Description = Description;
            this.ComparisonMode = ComparisonMode;
            this.XChannel = XValue;
            myNode.SetBooleanProperty("CC:Cond:ZConstant", true);
            myNode.SetDoubleProperty("CC:Cond:ZConstValue", ZValue);
            myNode.SetBooleanProperty("CC:Cond:YConstant", false);
            myNode.SetDoubleProperty("CC:Cond:YConstValue", 0.0);
            myNode.SetBooleanProperty("CC:Cond:WConstant", true);
            myNode.SetDoubleProperty("CC:Cond:WConstValue", WValue);
            if (YValue != null)
            {
                myNode.SetDependentNodeValue("CC:Cond:YChan", YValue.myNode);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Conditional"/> class.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="Description">The description.</param>
        /// <param name="ComparisonMode">The comparison mode.</param>
        /// <param name="XValue">The left hand side of the conditional expression</param>
        /// <param name="YValue">If result of conditional expression is 0.0</param>
        /// <param name="WValue">If result of conditional expression is anything but 0.0</param>
        /// <param name="ZValue">If result of conditional expression is undefined, this value is returned</param>
        public Conditional(string Name, string Description, ushort ComparisonMode, BaseNode XValue, BaseNode YValue, double WValue, BaseNode ZValue)
        {
            // Y and Z are taken from channels; W is a constant.
            myNode = new ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
            Initialize();
            this.Description = Description;
            this.ComparisonMode = ComparisonMode;
            this.XChannel = XValue;
            myNode.SetBooleanProperty("CC:Cond:ZConstant", false);
            myNode.SetDoubleProperty("CC:Cond:ZConstValue", 0.0);
            myNode.SetBooleanProperty("CC:Cond:YConstant", false);
            myNode.SetDoubleProperty("CC:Cond:YConstValue", 0.0);
            myNode.SetBooleanProperty("CC:Cond:WConstant", true);
            myNode.SetDoubleProperty("CC:Cond:WConstValue", WValue);
            if (ZValue != null)
            {
                myNode.SetDependentNodeValue("CC:Cond:ZChan", ZValue.myNode);
            }
            if (YValue != null)
            {
                myNode.SetDependentNodeValue("CC:Cond:YChan", YValue.myNode);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Conditional"/> class.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="Description">The description.</param>
        /// <param name="ComparisonMode">The comparison mode.</param>
        /// <param name="XValue">The left hand side of the conditional expression</param>
        /// <param name="YValue">If result of conditional expression is 0.0</param>
        /// <param name="WValue">If result of conditional expression is anything but 0.0</param>
        /// <param name="ZValue">If result of conditional expression is undefined, this value is returned</param>
        public Conditional(string Name, string Description, ushort ComparisonMode, BaseNode XValue, BaseNode YValue, BaseNode WValue, double ZValue)
        {
            // Y and W are taken from channels; Z is a constant.
            myNode = new ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
            Initialize();
            this.Description = Description;
            this.ComparisonMode = ComparisonMode;
            this.XChannel = XValue;
            myNode.SetBooleanProperty("CC:Cond:ZConstant", true);
            myNode.SetDoubleProperty("CC:Cond:ZConstValue", ZValue);
            myNode.SetBooleanProperty("CC:Cond:YConstant", false);
            myNode.SetDoubleProperty("CC:Cond:YConstValue", 0.0);
            myNode.SetBooleanProperty("CC:Cond:WConstant", false);
            myNode.SetDoubleProperty("CC:Cond:WConstValue", 0.0);
            if (YValue != null)
            {
                myNode.SetDependentNodeValue("CC:Cond:YChan", YValue.myNode);
            }
            if (WValue != null)
            {
                myNode.SetDependentNodeValue("CC:Cond:WChan", WValue.myNode);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Conditional"/> class.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="Description">The description.</param>
        /// <param name="ComparisonMode">The comparison mode.</param>
        /// <param name="XValue">The left hand side of the conditional expression</param>
        /// <param name="YValue">If result of conditional expression is 0.0</param>
        /// <param name="WValue">If result of conditional expression is anything but 0.0</param>
        /// <param name="ZValue">If result of conditional expression is undefined, this value is returned</param>
        public Conditional(string Name, string Description, ushort ComparisonMode, BaseNode XValue, BaseNode YValue, BaseNode WValue, BaseNode ZValue)
        {
            // All three operands are taken from channels, and each link is written only for a
            // non-null node.
            myNode = new ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");
            Initialize();
            this.Description = Description;
            this.ComparisonMode = ComparisonMode;
            this.XChannel = XValue;
            myNode.SetBooleanProperty("CC:Cond:ZConstant", false);
            myNode.SetDoubleProperty("CC:Cond:ZConstValue", 0.0);
            myNode.SetBooleanProperty("CC:Cond:YConstant", false);
            myNode.SetDoubleProperty("CC:Cond:YConstValue", 0.0);
            myNode.SetBooleanProperty("CC:Cond:WConstant", false);
            myNode.SetDoubleProperty("CC:Cond:WConstValue", 0.0);
            if (ZValue != null)
            {
                myNode.SetDependentNodeValue("CC:Cond:ZChan", ZValue.myNode);
            }
            if (YValue != null)
            {
                myNode.SetDependentNodeValue("CC:Cond:YChan", YValue.myNode);
            }
            if (WValue != null)
            {
                myNode.SetDependentNodeValue("CC:Cond:WChan", WValue.myNode);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// If conditional result is 0.0, this value is returned if the YChan is constant
        /// </summary>
        /// <value>
        /// The y constant value.
        /// </value>
        public double YConstantValue
        {
            // This reads only the constant slot and ignores YConstant. When Y comes from a
            // channel, it returns 0.0 from the constructor, or whatever constant was stored before
            // SetYValue(BaseNode).
            get
            {
                double ret;
                myNode.GetDoubleProperty("CC:Cond:YConstValue", out ret);
                return ret;
            }
        }

        /// <summary>
        /// If conditional result is anything but 0.0, this value is returned if the WChan is constant
        /// </summary>
        /// <value>
        /// The w constant value.
        /// </value>
        public double WConstantValue
        {
            // This ignores WConstant in the same way as YConstantValue does.
            get
            {
                double ret;
                myNode.GetDoubleProperty("CC:Cond:WConstValue", out ret);
                return ret;
            }
        }

        /// <summary>
        /// If conditional result is undefined, this value is returned if the ZChan is constant
        /// </summary>
        /// <value>
        /// The z constant value.
        /// </value>
        public double ZConstantValue
        {
            // This ignores ZConstant in the same way as YConstantValue does.
            get
            {
                double ret;
                myNode.GetDoubleProperty("CC:Cond:ZConstValue", out ret);
                return ret;
            }
        }

        /// <summary>
        /// If conditional result is 0.0 
        /// This is whatever node is assigned to the YValue Node, or if YChan is constant, YConstantValue
        /// </summary>
        /// <value>
        /// The m channel value, is whatever node is assigned to the YChan Node, or if YChan is constant, YConstantValue
        /// </value>
        public BaseNode YChannelValue
        {
            get
            {
                BaseNodeType ret;
                myNode.GetDependentNodeValue("CC:Cond:YChan", out ret);
                // This returns null when no YChan link exists, including whenever Y is constant.
                // It never returns YConstantValue.
                return (ret == null) ? null : Utilities.BaseNodeFixType(new BaseNode(ret));
            }

        }

        /// <summary>
        /// If conditional result is anything but 0.0, this is whatever node assigned to the WValue channel
        /// or if WChan is constant, WConstantValue
        /// </summary>
        /// <value>
        /// The m channel value, is whatever node is assigned to the WChan Node, or if WChan is constant, WConstantValue
        /// </value>
        public BaseNode WChannelValue
        {
            get
            {
                BaseNodeType ret;
                myNode.GetDependentNodeValue("CC:Cond:WChan", out ret);
                // This returns null when no WChan link exists. It never falls back to
                // WConstantValue.
                return (ret == null) ? null : Utilities.BaseNodeFixType(new BaseNode(ret));
            }

        }

        /// <summary>
        /// If conditional result is undefined, this is whatever channel is assigned to the ZValue
        /// or if ZChan is constant, ZConstantValue
        /// </summary>
        /// <value>
        /// The m channel value, is whatever node is assigned to the ZChan, or if ZChan is constant, ZConstValue
        /// </value>
        public BaseNode ZChannelValue
        {
            get
            {
                BaseNodeType ret;
                myNode.GetDependentNodeValue("CC:Cond:ZChan", out ret);
                // This returns null when no ZChan link exists. It never falls back to
                // ZConstantValue.
                return (ret == null) ? null : Utilities.BaseNodeFixType(new BaseNode(ret));
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the y constant value.
        /// </summary>
        /// <param name="YValue">The y value.</param>
        public void SetYValue(double YValue)
        {
            // Setting the flag, storing the value and removing the link together keep the three Y
            // properties in agreement. After this, YChannelValue returns null.
            myNode.SetBooleanProperty("CC:Cond:YConstant", true);
            myNode.SetDoubleProperty("CC:Cond:YConstValue", YValue);
            myNode.RemoveProperty("CC:Cond:YChan");
        }

        /// <summary>
        /// Sets the y channel value.
        /// </summary>
        /// <param name="YValue">The y value.</param>
        public void SetYValue(BaseNode YValue)
        {
            // A null node is ignored, so the previous constant or channel setting stays in force.
            // YConstValue is not cleared, so YConstantValue keeps its last value.
            if (YValue != null)
            {
                myNode.SetBooleanProperty("CC:Cond:YConstant", false);
                myNode.SetDependentNodeValue("CC:Cond:YChan", YValue.myNode);
            }
        }

        /// <summary>
        /// Sets the w constant value.
        /// </summary>
        /// <param name="WValue">The w value.</param>
        public void SetWValue(double WValue)
        {
            // This follows the same rule as SetYValue(double): after it, WChannelValue returns
            // null.
            myNode.SetBooleanProperty("CC:Cond:WConstant", true);
            myNode.SetDoubleProperty("CC:Cond:WConstValue", WValue);
            myNode.RemoveProperty("CC:Cond:WChan");
        }

        /// <summary>
        /// Sets the w channel value.
        /// </summary>
        /// <param name="WValue">The w value.</param>
        public void SetWValue(BaseNode WValue)
        {
            // A null node is ignored, and WConstValue keeps its last value.
            if (WValue != null)
            {
                myNode.SetBooleanProperty("CC:Cond:WConstant", false);
                myNode.SetDependentNodeValue("CC:Cond:WChan", WValue.myNode);
            }
        }

        /// <summary>
        /// Sets the z constant value.
        /// </summary>
        /// <param name="ZValue">The z value.</param>
        public void SetZValue(double ZValue)
        {
            // This follows the same rule as SetYValue(double): after it, ZChannelValue returns
            // null.
            myNode.SetBooleanProperty("CC:Cond:ZConstant", true);
            myNode.SetDoubleProperty("CC:Cond:ZConstValue", ZValue);
            myNode.RemoveProperty("CC:Cond:ZChan");
        }

        /// <summary>
        /// Sets the z channel value.
        /// </summary>
        /// <param name="ZValue">The z value.</param>
        public void SetZValue(BaseNode ZValue)
        {
            // A null node is ignored, and ZConstValue keeps its last value.
            if (ZValue != null)
            {
                myNode.SetBooleanProperty("CC:Cond:ZConstant", false);
                myNode.SetDependentNodeValue("CC:Cond:ZChan", ZValue.myNode);
            }
        }
        #endregion

        #region internal/protected methods and properties

        /// <summary>
        /// Initializes a new instance of the <see cref="Conditional"/> class.
        /// </summary>
        /// <param name="node">The node.</param>
        internal Conditional(BaseNodeType node)
        {
            // This wraps an existing node without calling Initialize, so its stored mode and links
            // are kept. The cast throws InvalidCastException when the node is not a ChannelType.
            myNode = (ChannelType)node;
        }

        internal Conditional(ChannelType node)
        {
            myNode = node;
        }

        /// <summary>
        /// myNode stays null here, so any property or method that touches the node fails until
        /// myNode is assigned.
        /// </summary>
        internal Conditional()
        {
            myNode = null;
        }

        ~Conditional()
        {
            myNode = null;
        }

        /// <summary>
        /// Initialize Node.
        /// </summary>
        internal override void Initialize()
        {
            // The base defaults are written first, and then the conditional-specific ones. The
            // formula string list is written as an empty array.
            base.Initialize();
            _CalculatedChannelType = CalculatedChannel.Conditional;
            myNode.SetU16Property("CC:Cond:ComparisonMode", Greater);
            myNode.SetDependentNodeValue("CC:Cond:XChan", null);
            myNode.SetStringArrayProperty("CalcCh:Formula:FormulaString", new string[] { });
        }


        /// <summary>
        /// internal to prevent system from changing the Conditional Mode
        /// The Conditional mode
        /// </summary>
        /// <value>
        /// The m comparison mode.
        /// </value>
        internal virtual ushort _ComparisonMode
        {
            get
            {
                ushort ret;
                myNode.GetU16Property("CC:Cond:ComparisonMode", out ret);
                return ret;
            }
            set
            {
                // No range check is made. Values outside Greater..OR (0 to 7) are stored as given.
                myNode.SetU16Property("CC:Cond:ComparisonMode", value);
            }
        }

        /// <summary>
        /// The conditional mode value
        /// </summary>
        /// <value>
        /// The comparison mode.
        /// </value>
        public virtual ushort ComparisonMode
        {
            get
            {
                return _ComparisonMode;
            }
            set
            {
                // The public property forwards to the internal virtual one, so a subclass can
                // override either the public or the internal property.
                _ComparisonMode = value;
            }
        }


        /// <summary>
        /// internal to prevent system from changing the conditional channel
        /// The First Data Channel of the Conditional Computation. This parameter corresponds
        /// to the LHS of the conditional expression
        /// </summary>
        /// <value>
        /// The LHS of the conditional expression
        /// </value>
        internal virtual BaseNode _XChannel
        {
            get
            {
                BaseNodeType ret;
                myNode.GetDependentNodeValue("CC:Cond:XChan", out ret);
                return (ret == null) ? null : Utilities.BaseNodeFixType(new BaseNode(ret));
            }
            set
            {
                // A null value clears the XChan link instead of dereferencing value.myNode.
                myNode.SetDependentNodeValue("CC:Cond:XChan", (value == null) ? null : value.myNode);
            }
        }

        /// <summary>
        /// The First Data Channel of the Conditional Computation. This parameter corresponds
        /// to the LHS of the conditional expression
        /// </summary>
        /// <value>
        /// The LHS of the conditional expression
        /// </value>
        public virtual BaseNode XChannel
        {
            get
            {
                return _XChannel;
            }
            set
            {
                _XChannel = value;
            }
        }
        #endregion
    }
}
