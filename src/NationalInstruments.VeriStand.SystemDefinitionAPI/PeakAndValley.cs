using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// <para>The Peak And Valley Calculated Channel implements the logic for detecting 
    /// extrema of a single value. The Peak and Valley Calculated Channels are paired in 
    /// order to provide both features. In this design, the Valley is responsible for 
    /// providing the initial value to the Peak and checks its input value against its 
    /// set internal value every loop. If the value provided by the valley is less than 
    /// its current value, the Valley updates its value to be the lower value, but 
    /// otherwise does nothing.</para>
    /// <para>Both the Peak and Valley still check their reset conditions, and resets 
    /// the peak and valley as appropriate (e.g. resetting the Valley while a valley 
    /// event is true updates the valley value directly to the input value).</para>
    /// </summary>
    public class PeakAndValley : CalculatedChannel
    {
        /// <summary>
        /// The cast throws InvalidCastException when the node is not a ChannelType.
        /// </summary>
        internal PeakAndValley(BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }

        internal PeakAndValley(ChannelType node)
        {
            myNode = node;
        }

        /// <summary>
        /// With myNode null, every property accessor below throws NullReferenceException until a
        /// node is assigned.
        /// </summary>
        internal PeakAndValley()
        {
            myNode = null;
        }

        /// <summary>
        /// Basic Constructor of PeakAndValley
        /// </summary>
        /// <param name="Name">The name of the channel.</param>
        /// <param name="Description">A description for the channel.</param>
        /// <param name="ChannelToAnalyze">The source to scan for the minimum and maximum values.</param>
        /// <param name="ChannelForValley">The source to read from to update the valley value during the valley event.</param>
        /// <param name="ChannelForOffset">This channel is used to determine the relative value of the valley. If specified, the value of the correct <see cref="ChannelToAnalyze"/> value is subtracted from the minimum value before comparison with the hysteresis.  This channel is not used to offset the output of the Valley channel. The valley is calculated and output in the same units as the sampled channel (the one specified in the XChan field).</param>
        /// <param name="Reset">The amount of consecutive time, in milliseconds, that the data has to be within hysteresis to fire a reset event.</param>
        /// <param name="Hysteresis">The channel reset if the difference between the minimum value (only valley value for valleys) or the maximum value (only the peak value for peaks) and the most recently recorded value is greater than the hysteresis in a single reset period.Default = 0.2</param>
        public PeakAndValley(string Name, string Description, BaseNode ChannelToAnalyze, BaseNode ChannelForValley, BaseNode ChannelForOffset, uint Reset, double Hysteresis)
        {

            // The node must exist first, because Initialize and every property setter below write
            // into myNode.
            myNode = new ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");

            // Initialize writes defaults: null channels, hysteresis 0.2, reset 100 and an empty
            // formula. The assignments that follow must come after it, or these defaults would
            // replace the caller's values.
            Initialize();

            this._Description = Description;
            this._ChannelToAnalyze = ChannelToAnalyze;
            this._ChannelForValley = ChannelForValley;
            this._ChannelForOffset = ChannelForOffset;
            this._Hysteresis = Hysteresis;
            this._Reset = Reset;
        }

        ~PeakAndValley()
        {
            myNode = null;
        }

        /// <summary>
        /// Sets the calculated channel type and the defaults for every property this class exposes.
        /// A new property needs a default written here as well.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            _CalculatedChannelType = CalculatedChannel.PeakAndValley;
            ((ChannelType)myNode).SetDependentNodeValue("CC:Peak:XChan", null);
            ((ChannelType)myNode).SetDependentNodeValue("CC:Peak:ValleyChan", null);
            ((ChannelType)myNode).SetDependentNodeValue("CC:Peak:OffsetChan", null);
            ((ChannelType)myNode).SetDoubleProperty("CC:Peak:Hysteresis", 0.2);
            ((ChannelType)myNode).SetU32Property("CC:Peak:Reset", 100);
            ((ChannelType)myNode).SetStringArrayProperty("CalcCh:Formula:FormulaString", new string[]{});
        }

        /// <summary>
        /// Gets and sets the source to scan for the minimum and maximum values.
        /// </summary>
        internal virtual BaseNode _ChannelToAnalyze
        {
            // Returns null when no channel is linked. Otherwise a new BaseNode is built on every
            // read, so two reads do not give the same object reference.
            get
            {
                BaseNodeType node;
                ((ChannelType)myNode).GetDependentNodeValue("CC:Peak:XChan", out node);
                if (node == null)
                {
                    return null;
                }
                return Utilities.BaseNodeFixType(new BaseNode(node));
            }

            // Null unlinks the channel. Otherwise the wrapped node is stored, not the BaseNode
            // wrapper.
            set
            {
                ((ChannelType)myNode).SetDependentNodeValue("CC:Peak:XChan", value== null ? null : value.myNode);
            }
        }

        /// <summary>
        /// Gets and sets the source to scan for the minimum and maximum values.
        /// </summary>
        public virtual BaseNode ChannelToAnalyze
        {
            // The public properties only pass through to the internal virtual ones, so an override
            // of the internal member also changes the public behavior.
            get
            {
                return _ChannelToAnalyze;
            }

            set
            {
                _ChannelToAnalyze = value;
            }
        }

        /// <summary>
        /// Gets and sets the source to read from to update the valley value during the valley event.
        /// </summary>
        internal virtual BaseNode _ChannelForValley
        {
            // Same null and new-wrapper rules as _ChannelToAnalyze, stored under the ValleyChan
            // key.
            get
            {
                BaseNodeType node;
                ((ChannelType)myNode).GetDependentNodeValue("CC:Peak:ValleyChan", out node);
                if (node == null)
                {
                    return null;
                }
                return Utilities.BaseNodeFixType(new BaseNode(node));
            }

            set
            {
                ((ChannelType)myNode).SetDependentNodeValue("CC:Peak:ValleyChan", value == null ? null : value.myNode);
            }
        }

        /// <summary>
        /// Gets and sets the source to read from to update the valley value during the valley event.
        /// </summary>
        public virtual BaseNode ChannelForValley
        {
            get
            {
                return _ChannelForValley;
            }

            set
            {
                _ChannelForValley = value;
            }
        }

        /// <summary>
        /// Gets and sets the channel to read the current value of to offset the valley value.
        /// </summary>
        internal virtual BaseNode _ChannelForOffset
        {
            // Same null and new-wrapper rules as _ChannelToAnalyze, stored under the OffsetChan
            // key.
            get
            {
                BaseNodeType node;
                ((ChannelType)myNode).GetDependentNodeValue("CC:Peak:OffsetChan", out node);
                if (node == null)
                {
                    return null;
                }
                return Utilities.BaseNodeFixType(new BaseNode(node));
            }

            set
            {
                ((ChannelType)myNode).SetDependentNodeValue("CC:Peak:OffsetChan", value == null ? null : value.myNode);
            }
        }

        /// <summary>
        /// Gets and sets the channel to read the current value of to offset the valley value.
        /// </summary>
        public virtual BaseNode ChannelForOffset
        {
            get
            {
                return _ChannelForOffset;
            }

            set
            {
                _ChannelForOffset = value;
            }
        }

        /// <summary>
        /// Gets and sets the getThe channel reset if the difference between the minimum value
        /// (only valley value for valleys) or the maximum value (only the peak value for peaks)
        /// and the most recently recorded value is greater than the hysteresis in a single reset period.
        /// Default = 0.2
        /// </summary>
        internal virtual double _Hysteresis
        {
            // Returns the stored value. It is 0.2 until set, because Initialize writes that
            // default.
            get
            {
                double temp;
                ((ChannelType)myNode).GetDoubleProperty("CC:Peak:Hysteresis", out temp);
                return temp;
            }

            set
            {
                ((ChannelType)myNode).SetDoubleProperty("CC:Peak:Hysteresis", value);
            }
        }

        /// <summary>
        /// Gets and sets The channel resets if the difference between the minimum value
        /// (only valley value for valleys) or the maximum value (only the peak value for peaks)
        /// and the most recently recorded value is greater than the hysteresis in a single reset period.
        /// Default = 0.2
        /// </summary>
        public virtual double Hysteresis
        {
            get
            {
                return _Hysteresis;
            }

            set
            {
                _Hysteresis = value;
            }
        }

        /// <summary>
        /// Gets and sets the amount of consecutive time, in milliseconds, that the data has to be
        /// within hysteresis to fire a reset event.
        /// </summary>
        internal virtual uint _Reset
        {
            // The value is in milliseconds. uint rules out negative values, and Initialize sets a
            // default of 100.
            get
            {
                uint temp;
                ((ChannelType)myNode).GetU32Property("CC:Peak:Reset", out temp);
                return temp;
            }

            set
            {
                ((ChannelType)myNode).SetU32Property("CC:Peak:Reset", value);
            }
        }

        /// <summary>
        /// Gets and sets the amount of consecutive time, in milliseconds, that the data has to be
        /// within hysteresis to fire a reset event.
        /// </summary>
        public virtual uint Reset
        {
            get
            {
                return _Reset;
            }

            set
            {
                _Reset = value;
            }
        }
    }
}
