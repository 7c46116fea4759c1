using NationalInstruments.VeriStand.SystemStorage;
using System;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Sets a variable to a value.
    /// </summary>
    [Serializable]
    public class SetVariable : Command
    {
        /// <summary>
        /// Stored as a ushort under "Command.Function" and cast back to SetVariableStepFunction on
        /// read.
        /// </summary>
        internal SetVariableStepFunction _Function
        {
            get
            {
                ushort val;
                myNode.GetU16Property("Command.Function", out val);
                return (SetVariableStepFunction)val;
            }
            set
            {
                myNode.SetU16Property("Command.Function", (ushort)value);
                // None means Value2 is unused, so any Channel 2 reference is dropped.
                if (value == SetVariableStepFunction.None)
                {
                    myNode.RemoveProperty("Channel 2");
                }
                else if (!Value2IsConstant)
                {
                    PropertyContent pc;
                    if (!myNode.HasNodeProperty("Channel 2", out pc))
                    {
                        myNode.SetDependentNodeValue("Channel 2", string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// How to interpret Value1 and Value2.
        /// </summary>
        public SetVariableStepFunction Function { get { return _Function; } set { _Function = value; } }

        /// <summary>
        /// Sets Value1 to a constant.
        /// </summary>
        public bool SetValue1(double Value1)
        {
            // Writing the constant and flag and removing Channel 1 keeps a single source for
            // Value1.
            _Value1Constant = Value1;
            _Value1IsConstant = true;
            myNode.RemoveProperty("Channel 1");
            return true;
        }

        /// <summary>
        /// Sets Value1 to a variable.
        /// </summary>
        public bool SetValue1(BaseNode Value1)
        {
            // Channel 1 is overwritten and the old Value1 constant is left in the node; the flag
            // decides which one applies.
            _Value1IsConstant = false;
            _Value1Channel = Value1;
            return true;
        }

        /// <summary>
        /// Sets Value2 to a constant.
        /// </summary>
        public bool SetValue2(double Value2)
        {
            // While Function is None, Value2 is rejected: nothing is written and false is
            // returned. The constructors rely on this by selecting Add first.
            if (Function != SetVariableStepFunction.None)
            {
                _Value2Constant = Value2;
                _Value2IsConstant = true;
                myNode.RemoveProperty("Channel 2");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets Value2 to a variable.
        /// </summary>
        public bool SetValue2(BaseNode Value2)
        {
            // Same None guard as the constant overload; nothing changes when false is returned.
            if (Function != SetVariableStepFunction.None)
            {
                _Value2IsConstant = false;
                _Value2Channel = Value2;
                return true;
            }
            return false;
        }

        internal SetVariable(BaseNodeType node)
        {
            this.myNode = (SectionType)node;
            // Initialize() cannot be called here because in this constructor, it cannot access any
            // variable in the node and they will be always be default.
        }

        internal SetVariable(SectionType node)
        {
            this.myNode = node;
            // Initialize() cannot be called here because in this constructor, it cannot access any
            // variable in the node and they will be always be default.
        }

        internal SetVariable()
        {
            myNode = null;
        }

        /// <summary>
        /// Constructor of new object.
        /// </summary>
        /// <param name="Name">Command name, shown in the VeriStand UI.</param>
        /// <param name="Description">Command description, shown in the VeriStand UI.</param>
        /// <param name="Variable">Variable which will be set to a value.</param>
        /// <param name="Value">A constant value to set the variable to.</param>
        public SetVariable(string Name, string Description, BaseNode Variable, double Value)
            : base(new SectionType(Name, "e41ddd95-eff3-4578-b5b7-4ad8fcaf6b9a"))
        {
            // Runs after the base constructor has created the node, so the default properties can
            // be written into it.
            Initialize();

            this._Description = Description;
            _Variable = Variable;
            // A temporary non-None function makes SetValue2 accept its value. Value2IsConstant is
            // still true from Initialize, so no Channel 2 entry is added here.
            _Function = SetVariableStepFunction.Add;
            SetValue1(Value);
            SetValue2((double)0);
            // Ending on None removes Channel 2; the zero Value2 constant stays stored.
            _Function = SetVariableStepFunction.None;
        }

        /// <summary>
        /// Constructor of new object.
        /// </summary>
        /// <param name="Name">Command name, shown in the VeriStand UI.</param>
        /// <param name="Description">Command description, shown in the VeriStand UI.</param>
        /// <param name="Variable">Variable which will be set to a value.</param>
        /// <param name="Value">A variable containing a value to set the variable to.</param>
        public SetVariable(string Name, string Description, BaseNode Variable, BaseNode Value)
            : base(new SectionType(Name, "e41ddd95-eff3-4578-b5b7-4ad8fcaf6b9a"))
        {
            // The node exists here, so the defaults can be written before the fields below.
            Initialize();

            this._Description = Description;
            _Variable = Variable;
            // Add is temporary so that SetValue2 is not rejected while Function is None.
            _Function = SetVariableStepFunction.Add;
            SetValue1(Value);
            SetValue2(0.0);
            _Function = SetVariableStepFunction.None;
        }

        /// <summary>
        /// Constructor of new object.
        /// </summary>
        /// <param name="Name">Command name, shown in the VeriStand UI.</param>
        /// <param name="Description">Command description, shown in the VeriStand UI.</param>
        /// <param name="Variable">Variable which will be set to a value.</param>
        /// <param name="Function">How to interpret Value1 and Value2.</param>
        /// <param name="Value1">A constant value to set the variable to, or for use with Function.</param>
        /// <param name="Value2">A constant value to use with Function.</param>
        public SetVariable(string Name, string Description, BaseNode Variable, SetVariableStepFunction Function, double Value1, double Value2)
            : base(new SectionType(Name, "e41ddd95-eff3-4578-b5b7-4ad8fcaf6b9a"))
        {
            // Defaults are written before the caller's values so that every property exists.
            Initialize();

            this._Description = Description;
            _Variable = Variable;
            // Add is temporary; the requested Function is applied only after both values are
            // stored, because SetValue2 would reject a value while Function is None.
            _Function = SetVariableStepFunction.Add;
            SetValue1(Value1);
            SetValue2(Value2);
            // If Function is None, this removes Channel 2 again. The Value2 constant stays stored.
            _Function = Function;
        }

        /// <summary>
        /// Constructor of new object.
        /// </summary>
        /// <param name="Name">Command name, shown in the VeriStand UI.</param>
        /// <param name="Description">Command description, shown in the VeriStand UI.</param>
        /// <param name="Variable">Variable which will be set to a value.</param>
        /// <param name="Function">How to interpret Value1 and Value2.</param>
        /// <param name="Value1">A constant value to set the variable to, or for use with Function.</param>
        /// <param name="Value2">A variable contianing a value to use with Function.</param>
        public SetVariable(string Name, string Description, BaseNode Variable, SetVariableStepFunction Function, double Value1, BaseNode Value2)
            : base(new SectionType(Name, "e41ddd95-eff3-4578-b5b7-4ad8fcaf6b9a"))
        {
            Initialize();

            this._Description = Description;
            _Variable = Variable;
            _Function = SetVariableStepFunction.Add;
            SetValue1(Value1);
            // SetValue2 sets the Value2 flag to false. If Function is None, the final assignment
            // removes the Channel 2 just written, and the flag stays false.
            SetValue2(Value2);
            _Function = Function;
        }

        /// <summary>
        /// Constructor of new object.
        /// </summary>
        /// <param name="Name">Command name, shown in the VeriStand UI.</param>
        /// <param name="Description">Command description, shown in the VeriStand UI.</param>
        /// <param name="Variable">Variable which will be set to a value.</param>
        /// <param name="Function">How to interpret Value1 and Value2.</param>
        /// <param name="Value1">A variable containing a value to set the variable to, or for use with Function.</param>
        /// <param name="Value2">A constant value to use with Function.</param>
        public SetVariable(string Name, string Description, BaseNode Variable, SetVariableStepFunction Function, BaseNode Value1, double Value2)
            : base(new SectionType(Name, "e41ddd95-eff3-4578-b5b7-4ad8fcaf6b9a"))
        {
            Initialize();

            this._Description = Description;
            _Variable = Variable;
            _Function = SetVariableStepFunction.Add;
            SetValue1(Value1);
            // Same order as the other constructors: temporary Add, both values, then the requested
            // Function.
            SetValue2(Value2);
            _Function = Function;
        }

        /// <summary>
        /// Constructor of new object.
        /// </summary>
        /// <param name="Name">Command name, shown in the VeriStand UI.</param>
        /// <param name="Description">Command description, shown in the VeriStand UI.</param>
        /// <param name="Variable">Variable which will be set to a value.</param>
        /// <param name="Function">How to interpret Value1 and Value2.</param>
        /// <param name="Value1">A variable containing a value to set the variable to, or for use with Function.</param>
        /// <param name="Value2">A variable containing a value to use with Function.</param>
        public SetVariable(string Name, string Description, BaseNode Variable, SetVariableStepFunction Function, BaseNode Value1, BaseNode Value2)
            : base(new SectionType(Name, "e41ddd95-eff3-4578-b5b7-4ad8fcaf6b9a"))
        {
            Initialize();

            this._Description = Description;
            _Variable = Variable;
            _Function = SetVariableStepFunction.Add;
            SetValue1(Value1);
            // If Function is None, Channel 2 is removed by the line below after being written
            // here.
            SetValue2(Value2);
            _Function = Function;
        }

        /// <summary>
        /// Drops the node reference at finalization.
        /// </summary>
        ~SetVariable()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();

            myNode.SetDoubleProperty("Command.Value 1", 0.0);
            myNode.SetDoubleProperty("Command.Value 2", 0.0);
            // Function is set to None before the Const flags are written. With None the setter
            // never reads "Command.Value 2 Const".
            _Function = SetVariableStepFunction.None;
            // Both values start as constants of 0.0, so a new command needs no channels.
            myNode.SetBooleanProperty("Command.Value 1 Const", true);
            myNode.SetBooleanProperty("Command.Value 2 Const", true);
        }

        internal virtual double _Value1Constant
        {
            get
            {
                double val;
                myNode.GetDoubleProperty("Command.Value 1", out val);
                return val;
            }
            set
            {
                myNode.SetDoubleProperty("Command.Value 1", value);
            }
        }

        /// <summary>
        /// Value1 constant, what it is set to if Value1IsConstant is true.
        /// </summary>
        public virtual double Value1Constant { get { return _Value1Constant; } }

        internal virtual double _Value2Constant
        {
            get
            {
                double val;
                myNode.GetDoubleProperty("Command.Value 2", out val);
                return val;
            }
            set
            {
                myNode.SetDoubleProperty("Command.Value 2", value);
            }
        }
        /// <summary>
        /// Value2 constant, what it is set to if Value2IsConstant is true.
        /// </summary>
        public virtual double Value2Constant { get { return _Value2Constant; } }

        internal virtual bool _Value1IsConstant
        {
            get
            {
                bool val;
                myNode.GetBooleanProperty("Command.Value 1 Const", out val);
                return val;
            }
            set
            {
                myNode.SetBooleanProperty("Command.Value 1 Const", value);
            }
        }
        /// <summary>
        /// If true, Value1 will always be set to the value in Value1Constant.
        /// </summary>
        public virtual bool Value1IsConstant { get { return _Value1IsConstant; } }

        internal virtual bool _Value2IsConstant
        {
            get
            {
                bool val;
                myNode.GetBooleanProperty("Command.Value 2 Const", out val);
                return val;
            }
            set
            {
                myNode.SetBooleanProperty("Command.Value 2 Const", value);
            }
        }
        /// <summary>
        /// If true, Value2 will always be set to the value in Value2Constant.
        /// </summary>
        public virtual bool Value2IsConstant { get { return _Value2IsConstant; } }

        /// <summary>
        /// Each read wraps the stored node in a new BaseNode, so repeated reads do not return the
        /// same instance. It returns null when no Variable is referenced.
        /// </summary>
        internal virtual BaseNode _Variable
        {
            get
            {
                BaseNodeType val;
                myNode.GetDependentNodeValue("Variable", out val);
                if (val == null) { return null; }
                return Utilities.BaseNodeFixType(new BaseNode(val));
            }
            set
            {
                // A null value stores a null reference instead of dereferencing myNode.
                myNode.SetDependentNodeValue("Variable", value == null? null : value.myNode);
            }
        }
        /// <summary>
        /// Variable each command will modify
        /// </summary>
        public virtual BaseNode Variable { get { return _Variable; } set { _Variable = value; } }

        /// <summary>
        /// Read-only in public; SetValue1 is the only public way to change Channel 1.
        /// </summary>
        internal virtual BaseNode _Value1Channel
        {
            get
            {
                BaseNodeType val;
                myNode.GetDependentNodeValue("Channel 1", out val);
                if (val == null) { return null; }
                return Utilities.BaseNodeFixType(new BaseNode(val));
            }
            set
            {
                myNode.SetDependentNodeValue("Channel 1", value == null ? null : value.myNode);
            }
        }
        /// <summary>
        /// Variable that holds the interpretation value of Value1
        /// </summary>
        public virtual BaseNode Value1Channel { get { return _Value1Channel; } }

        /// <summary>
        /// It returns null after Channel 2 is removed, for example when Function is set to None.
        /// </summary>
        internal virtual BaseNode _Value2Channel
        {
            get
            {
                BaseNodeType val;
                myNode.GetDependentNodeValue("Channel 2", out val);
                if (val == null) { return null; }
                return Utilities.BaseNodeFixType(new BaseNode(val));
            }
            set
            {
                myNode.SetDependentNodeValue("Channel 2", value == null? null : value.myNode);
            }
        }
        /// <summary>
        /// Variable that holds the interpretation value of Value2
        /// </summary>
        public virtual BaseNode Value2Channel { get { return _Value2Channel; } }
    }
}
