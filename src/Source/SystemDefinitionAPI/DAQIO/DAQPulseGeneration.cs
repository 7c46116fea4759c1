using System;
using NationalInstruments.VeriStand.DAQPlugin;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Section node that generates square waves using a counter output
    /// </summary>
    public class DAQPulseGeneration : DAQCounterOutput
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DAQPulseGeneration"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        /// <param name="index">The index.</param>
        public DAQPulseGeneration(string name, string description, uint index)
            : base(name, DAQPluginUtility.GetPluginGUID(DAQMeasurementType.CounterOutputPulseGeneration))
        {
            myNode.Description = description;
            // The counter is stored as text built from the index, such as "CTR0" for 0.
            SetCounterIndex(index);
            // These channel GUIDs must match the ones InitChannels searches for. Frequency must
            // come first and Duty Cycle second, because GetDataChannel indexes DataChannels by
            // that order.
            ChannelType reqdChan = new ChannelType("Frequency", "D0E0AD4A-0211-11E2-9E7C-F95C6188709B");
            ChannelType optChan = new ChannelType("Duty Cycle", "C988A160-0211-11E2-8F86-F85C6188709B");
            reqdChan.Units = "Hz";
            // Both channels include K_WRITABLE because they are generation values. The pulse
            // measurement channels omit that flag.
            reqdChan.BitFields = optChan.BitFields = Channel.K_WRITABLE |
                                   Channel.K_READABLE |
                                   Channel.K_SCALABLE |
                                   Channel.K_FAULTABLE;

            // A new generation defaults to 1000 Hz with a 0.5 duty cycle.
            reqdChan.DefaultValue = new double[] { 1000.0 };
            optChan.DefaultValue = new double[] { 0.5 };
            ChannelType[] channels = { reqdChan, optChan };
            // Both channels are added in a single call, in the order Frequency then Duty Cycle.
            myNode.AddMultipleChannelType(ref channels);
        }
        #endregion

        #region Internal/Protected constructors
        /// <summary>
        /// This only wraps the node. Nothing checks here that the node is a pulse generation, so
        /// FromNode is the path that makes sure of it.
        /// </summary>
        internal DAQPulseGeneration(BaseNodeType node)
            : base(node)
        {

        }
        #endregion

        #region Properties
        /// <summary>
        /// Counter that should have a pulse generated on it
        /// </summary>
        /// <value>
        /// The counter.
        /// </value>
        public string Counter
        {
            get
            {
                string ret;
                myNode.GetStringProperty("Counter", out ret);
                return ret;
            }
            // The setter is private, so SetCounterIndex is the only way to change the counter and
            // its format stays CTR plus a number.
            private set
            {
                myNode.SetStringProperty("Counter", value);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sets the counter index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void SetCounterIndex(uint index)
        {
            // For example, an index of 3 stores "CTR3". The index is not checked against any
            // counter count.
            Counter = string.Format("CTR{0}", index);
        }

        /// <summary>
        /// Gets the data channel.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentException">Invalid DAQDataChannelType</exception>
        public override Channel GetDataChannel(DAQDataChannelType type)
        {
            // The indexes follow the order in InitChannels: 0 is Frequency and 1 is Duty Cycle.
            // Any other type throws ArgumentException.
            switch (type)
            {
                case DAQDataChannelType.Frequency:
                    return DataChannels[0];
                case DAQDataChannelType.DutyCycle:
                    return DataChannels[1];
                default:
                    throw new ArgumentException(Properties.Resources.InvalidDataChannelType, "type");
            }
        }

        protected override Channel[] InitChannels()
        {
            // Each lookup takes the first match. If a channel with that GUID is missing from the
            // node, the [0] access throws.
            return new Channel[]
            {
                new Channel((ChannelType)myNode.FindNodeMatchGUID("D0E0AD4A-0211-11E2-9E7C-F95C6188709B", false)[0]),
                new Channel((ChannelType)myNode.FindNodeMatchGUID("C988A160-0211-11E2-8F86-F85C6188709B", false)[0])
            };
        }
        #endregion
    }
}
