/*
 * Represents a dwell command whose duration is stored either as a constant number in
 * "Command.Value" or as a reference to another node in "Duration Channel". "Command.Mode" records
 * which one applies: the constant overload of SetDwellTime writes 0 and the channel overload
 * writes 1. The public properties are read-only, so changes go through the SetDwellTime overloads.
 */
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    using SystemStorage;

    /// <summary>Simply represents a Dwell Command.</summary>
    public class Dwell : Command
    {

        public void SetDwellTime(double DwellTime)
        {
            // Mode is written first, then the value; removing "Duration Channel" keeps a stale
            // channel from staying attached once a constant is chosen.
            _DwellTimeIsConstant = 0;
            _DwellTimeConstant = DwellTime;
            myNode.RemoveProperty("Duration Channel");
        }
        
        /// <summary>
        /// Command.Value is left as it was, so DwellTimeConstant still returns the last constant (0
        /// after Initialize) while the mode is 1.
        /// </summary>
        public void SetDwellTime(BaseNode DwellTime)
        {
            _DwellTimeIsConstant = 1;
            _DwellTimeChannel = DwellTime;
        }

        internal Dwell(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }
        
        internal Dwell(SectionType node)
        {
            myNode = node;
        }

        internal Dwell()
        {
            myNode = null;
        }

        /// <param name="Name"> sdf name </param>
        public Dwell(string Name, string Description, double DwellTime)
        {
            myNode = new SectionType(Name, "6dde8411-8c68-408b-8558-d18c0909c789");
            // Must come before SetDwellTime, because Initialize writes Command.Value 0 and
            // Command.Mode 0 and would overwrite the chosen dwell time.
            Initialize();
            _Description = Description;
            SetDwellTime(DwellTime);
        }
        
        /// <param name="Name"> sdf name </param>
        /// <param name="DwellTime"> Seconds </param>
        public Dwell(string Name, string Description, BaseNode DwellTime)
        {
            myNode = new SectionType(Name, "6dde8411-8c68-408b-8558-d18c0909c789");
            Initialize();
            _Description = Description;
            SetDwellTime(DwellTime);
        }

        /// <summary>
        /// Destructor for <see cref="Dwell" />.
        /// </summary>
        ~Dwell()
        {
            myNode = null;
        }

        /// <summary>
        /// Initializes the sdf node type with default values. </summary>
        internal override void Initialize() 
        {
            base.Initialize();
            myNode.SetDoubleProperty("Command.Value", 0);
            myNode.SetU32Property("Command.Mode", 0);
        }

        internal virtual double _DwellTimeConstant
        {
            get
            {
                double paramOut;
                myNode.GetDoubleProperty("Command.Value", out paramOut);
                return paramOut;
            }
            set{ myNode.SetDoubleProperty("Command.Value", value);}
        }

        public virtual double DwellTimeConstant
        {
            get { return _DwellTimeConstant; }
        }

        internal virtual  BaseNode _DwellTimeChannel
        {
            get
            {
                BaseNodeType paramChannel;
                myNode.GetDependentNodeValue("Duration Channel", out paramChannel);
                // Returns null when no duration channel is referenced, as after
                // SetDwellTime(double) removed it.
                return paramChannel == null ? null : Utilities.BaseNodeFixType(new BaseNode(paramChannel));
            }
            set { myNode.SetDependentNodeValue("Duration Channel", value == null ? null : value.myNode); }
        }

        public virtual BaseNode DwellTimeChannel
        {
            get { return _DwellTimeChannel; }
        }

        internal virtual uint _DwellTimeIsConstant
        {
            get
            {
                uint paramOut;
                myNode.GetU32Property("Command.Mode", out paramOut);
                return paramOut;
            }
            set { myNode.SetU32Property("Command.Mode", value); }
        }

        public virtual uint DwellTimeIsConstant
        {
            get { return _DwellTimeIsConstant; }
        }
    }
}
