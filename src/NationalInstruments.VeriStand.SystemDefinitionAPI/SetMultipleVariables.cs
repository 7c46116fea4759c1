using NationalInstruments.VeriStand.SystemStorage;
using System;
using System.Collections.Generic;


namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Sets multiple variables to a value with one command, instead of many such commands.
    /// Each value to set must be assigned to a channel, and there may be up to 8 variables 
    /// per command.
    /// </summary>
    [Serializable]
    public class SetMultipleVariables : Command
    {
        /// <summary>
        /// Limit on both the "Variable n" slots and the number of values kept by
        /// SetChannelsAndValues.
        /// </summary>
        internal const int MaxChannels = 8;

        /// <summary>
        /// Channels to be assigned values.
        /// </summary>
        public BaseNode[] Channels
        {
            get
            {
                List<BaseNode> chans = new List<BaseNode>();

                BaseNodeType bnt;
                // Empty slots are skipped, so an index in the result can differ from its slot
                // index when an earlier slot holds no node.
                for (int i = 0; i < MaxChannels; i++)
                {
                    myNode.GetDependentNodeValue(string.Format("Variable {0}", i), out bnt);
                    if (bnt != null)
                    {
                        chans.Add(Utilities.BaseNodeFixType(new BaseNode(bnt)));
                    }
                }
                return chans.ToArray();
            }
            internal set
            {
                // No cap is applied here. Callers keep value at or below MaxChannels, as
                // SetChannelsAndValues does.
                for (int i = 0; i < value.Length; i++)
                {
                    myNode.SetDependentNodeValue(string.Format("Variable {0}", i), value[i] == null?null:value[i].BaseNodeType);
                }
                // Clears slots left over from an earlier, longer assignment. For example, 5
                // channels after 8 removes Variable 5 to Variable 7.
                for (int i = value.Length; i < MaxChannels; i++)
                {
                    myNode.RemoveProperty(string.Format("Variable {0}",i));
                }
            }
        }

        /// <summary>
        /// Sets channel and value parameters.
        /// </summary>
        /// <param name="Channels">Channels that will be assigned values.</param>
        /// <param name="Values">Values to be assigned to each channel.</param>
        public void SetChannelsAndValues(BaseNode[] Channels, double[] Values)
        {
            // Smallest of the two lengths and MaxChannels. For example, 10 channels and 5 values
            // give 5; 12 of each gives 8. A null array throws NullReferenceException.
            int length = Channels.Length > Values.Length ? Values.Length : Channels.Length;
            if (length > MaxChannels)
            {
                length = MaxChannels;
            }
            if (Values.Length != length)
            {
                // Array.Resize builds a new truncated array for the local parameter, so the
                // caller's arrays are left unchanged.
                Array.Resize<double>(ref Values, length);
            }
            if (Channels.Length != length)
            {
                Array.Resize<BaseNode>(ref Channels, length);
            }
            // Values and channels are stored at the same length, so value i pairs with Variable i.
            _Values = Values;
            this.Channels = Channels; // the setter will remove Variable n for all n >= length
        }

        internal SetMultipleVariables(BaseNodeType node)
        {
            this.myNode = (SectionType)node;
            // Initialize() cannot be called here because in this constructor, it cannot access any
            // variable in the node and they will be always be default.
        }

        internal SetMultipleVariables(SectionType node)
        {
            this.myNode = node;
            // Initialize() cannot be called here because in this constructor, it cannot access any
            // variable in the node and they will be always be default.
        }

        internal SetMultipleVariables()
        {
            myNode = null;
        }

        /// <summary>
        /// Constructor of new object.
        /// </summary>
        /// <param name="Name">Name of the command, shown in the VeriStand UI.</param>
        /// <param name="Description">Description of the command, shown in the VeriStand UI.</param>
        /// <param name="Channels">Channels that will be assigned values.</param>
        /// <param name="Values">Values to be assigned to each channel.</param>
        public SetMultipleVariables(string Name, string Description, BaseNode[] Channels, double[] Values)
            : base(new SectionType(Name, "9befd21d-52c4-436d-80e3-13ccac078e82"))
        {
            Initialize();

            this._Description = Description;
            SetChannelsAndValues(Channels, Values);
        }

        ~SetMultipleVariables()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();

            // Starts with an empty array so that "Command.Values" exists before any channels are
            // assigned.
            myNode.SetDoubleArrayProperty("Command.Values", new double[] { });
        }

        internal virtual double[] _Values
        {
            get
            {
                double[] val;
                myNode.GetDoubleArrayProperty("Command.Values", out val);
                return val;
            }
            set
            {
                myNode.SetDoubleArrayProperty("Command.Values", value);
            }
        }

        /// <summary>
        /// The values in the command.
        /// </summary>
        public virtual double[] Values { get { return _Values; } }
    }
}
