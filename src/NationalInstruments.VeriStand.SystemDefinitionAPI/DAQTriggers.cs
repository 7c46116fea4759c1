using System;
using System.ComponentModel;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Abstract base class for DAQ Triggers.
    /// </summary>
    public abstract class DAQTrigger
    {
        /// <summary>
        /// Held only in memory. Node-built triggers read their other fields from the node, but the
        /// type comes from the constructor.
        /// </summary>
        private TriggerType triggerType;

        /// <summary>
        /// Raised on every property set, even when the value is unchanged. It carries the property
        /// name and the new value.
        /// </summary>
        internal event EventHandler<DAQTriggerEventArgs> TriggerChanged;

        /// <summary>
        /// Each subclass assigns every property to itself, so TriggerChanged fires once per
        /// property, in a fixed order, with the current values.
        /// </summary>
        internal abstract void SetTrigger();

        /// <summary>
        /// Gets the TriggerType enum of this trigger.
        /// </summary>
        public TriggerType TriggerType
        {
            get
            {
                return triggerType;
            }
            internal set
            {
                // Undefined values are rejected before the field changes or the event fires.
                if (!Enum.IsDefined(typeof(TriggerType), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(TriggerType));
                triggerType = value;
            // Raised after the field is updated, so a handler that reads TriggerType sees the new
            // value.
            OnTriggerChanged(new DAQTriggerEventArgs("Trigger Type", value));
            }
        }

        internal void OnTriggerChanged(DAQTriggerEventArgs e)
        {
            // Copying to a local means a handler removed between the null check and the call
            // cannot cause a call on null.
            EventHandler<DAQTriggerEventArgs> handler = this.TriggerChanged;
            if (handler != null)
                handler(this, e);
        }
    }

    /// <summary>
    /// Represents a DAQTriggerNone object that works with the DAQ VIA.
    /// </summary>
    public class DAQTriggerNone : DAQTrigger
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DAQTriggerNone" /> class.
        /// </summary>
        public DAQTriggerNone()
            : base()
        {
            // No handler can be subscribed during construction, so this assignment raises nothing.
            TriggerType = TriggerType.None;
        }

        /// <summary>
        /// node and propertyPrefix are not read, because a None trigger has no stored settings.
        /// </summary>
        internal DAQTriggerNone(BaseNodeType node, string propertyPrefix)
            : base()
        {
            TriggerType = TriggerType.None;
        }

        internal override void SetTrigger()
        {
            // Re-raises only the Trigger Type event.
            TriggerType = TriggerType;
        }
    }

    /// <summary>
    /// Represents a DAQTriggerAnalogEdge object that works with the DAQ VIA.
    /// </summary>
    public class DAQTriggerAnalogEdge : DAQTrigger
    {
        private String source;
        private DirectionType slope;
        private double level;

        /// <summary>
        /// Initializes a new instance of the <see cref="DAQTriggerAnalogEdge" /> class.
        /// </summary>
        /// <param name="source">An initial value to assign to the DAQTriggerAnalogEdge.Source property.</param>
        /// <param name="slope">An initial value to assign to the DAQTriggerAnalogEdge.Slope property.</param>
        /// <param name="level">An initial value to assign to the DAQTriggerAnalogEdge.Level property.</param>
        public DAQTriggerAnalogEdge(String source, DirectionType slope, double level)
        {
            // The other fields are set directly, so no TriggerChanged is raised for the initial
            // values.
            TriggerType = TriggerType.AnalogEdge;
            this.source = source;
            this.slope = slope;
            this.level = level;
        }

        /// <summary>
        /// Properties are read as propertyPrefix followed by the name, so prefix P reads P +
        /// "Source", P + "Slope" and P + "Level".
        /// </summary>
        internal DAQTriggerAnalogEdge(BaseNodeType node, string propertyPrefix)
        {
            TriggerType = TriggerType.AnalogEdge;
            string sourceValue;
            int slopeValue;
            double levelValue;

            node.GetStringProperty(propertyPrefix + "Source", out sourceValue);
            source = sourceValue;

            node.GetI32Property(propertyPrefix + "Slope", out slopeValue);
            // The stored integer is cast without the Enum.IsDefined check that the Slope setter
            // applies.
            slope = (DirectionType)slopeValue;

            node.GetDoubleProperty(propertyPrefix + "Level", out levelValue);              
            level = levelValue;
        }

        /// <summary>
        /// Gets or sets the source terminal of the Start Trigger.
        /// </summary>
        /// <remarks>
        /// Ignored if Acquisition Trigger has been configured.
        /// </remarks>
        public String Source
        {
            get { return source; }
            set
            {
                // Not validated. Null or empty values are passed on to the event unchanged.
                source = value;
            OnTriggerChanged(new DAQTriggerEventArgs("Source", value));
            }
        }

        /// <summary>
        /// Gets or sets the edge of the Start Trigger.
        /// </summary>
        public DirectionType Slope
        {
            get 
            { 
                return slope; 
            }
            set 
            {
                if (!Enum.IsDefined(typeof(DirectionType), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(DirectionType));
                slope = value;
            OnTriggerChanged(new DAQTriggerEventArgs("Slope", value));
            }
        }

        /// <summary>
        /// Gets or sets the level of the Start Trigger. Of type double.
        /// </summary>
        public double Level
        {
            get 
            { 
                return level; 
            }
            set 
            { 
                // Any double is accepted, including NaN.
                level = value;
            OnTriggerChanged(new DAQTriggerEventArgs("Level", value));
            }
        }

        internal override void SetTrigger()
        {
            // Events fire in this order: type, source, slope, level.
            TriggerType = TriggerType;
            Source = source;
            Slope = slope;
            Level = level;
        }
    }

    /// <summary>
    /// Represents a DAQTriggerAnalogWindow object that works with the DAQ VIA.
    /// </summary>
    public class DAQTriggerAnalogWindow : DAQTrigger
    {
        private String source;
        private WindowConditionType windowCondition;
        private double windowTop;
        private double windowBottom;

        /// <summary>
        /// Initializes a new instance of the <see cref="DAQTriggerAnalogWindow" /> class.
        /// </summary>
        /// <param name="source">An initial value to assign to the DAQTriggerAnalogWindow.Source property.</param>
        /// <param name="windowTop">An initial value to assign to the DAQTriggerAnalogWindow.WindowTop property.</param>
        /// <param name="windowBottom">An initial value to assign to the DAQTriggerAnalogWindow.WindowBottom property.</param>
        /// <param name="windowCondition">An initial value to assign to the DAQTriggerAnalogWindow.WindowCondition property.</param>
        public DAQTriggerAnalogWindow(String source, double windowTop, double windowBottom, WindowConditionType windowCondition)
        {
            TriggerType = TriggerType.AnalogWindow;
            this.source = source;
            this.windowTop = windowTop;
            this.windowBottom = windowBottom;
            this.windowCondition = windowCondition;
        }

        /// <summary>
        /// Same prefix scheme, reading Source, Window Condition, Window Top and Window Bottom.
        /// </summary>
        internal DAQTriggerAnalogWindow(BaseNodeType node, string propertyPrefix)
        {
            TriggerType = TriggerType.AnalogWindow;
            string sourceValue;
            int windowConditionValue;
            double windowTopValue;
            double windowBottomValue;

            node.GetStringProperty(propertyPrefix + "Source", out sourceValue);
            source = sourceValue;

            node.GetI32Property(propertyPrefix + "Window Condition", out windowConditionValue);
            // Cast without the Enum.IsDefined check that the WindowCondition setter applies.
            windowCondition = (WindowConditionType)windowConditionValue;

            node.GetDoubleProperty(propertyPrefix + "Window Top", out windowTopValue);
            windowTop = windowTopValue;

            node.GetDoubleProperty(propertyPrefix + "Window Bottom", out windowBottomValue);
            windowBottom = windowBottomValue;
        }

        /// <summary>
        /// Gets or sets the source terminal of the Start Trigger.
        /// </summary>
        /// <remarks>
        /// Ignored if Acquisition Trigger has been configured.
        /// </remarks>
        public String Source
        {
            get { return source; }
            set
            {
                source = value;
            OnTriggerChanged(new DAQTriggerEventArgs("Source", value));
            }
        }

        /// <summary>
        /// Gets or sets the condition of the Analog Window to trigger on.
        /// </summary>
        public WindowConditionType WindowCondition
        {
            get 
            { 
                return windowCondition; 
            }
            set
            {
                if (!Enum.IsDefined(typeof(WindowConditionType), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(WindowConditionType));
                windowCondition = value;
            OnTriggerChanged(new DAQTriggerEventArgs("Window Condition", value));
            }
        }

        /// <summary>
        /// Gets or sets the top level of the Analog Window.
        /// </summary>
        public double WindowTop
        {
            get 
            { 
                return windowTop; 
            }
            set 
            { 
                windowTop = value;
            OnTriggerChanged(new DAQTriggerEventArgs("Window Top", value));
            }
        }

        /// <summary>
        /// Gets or sets the bottom level of the Analog Window.
        /// </summary>
        public double WindowBottom
        {
            get 
            { 
                return windowBottom; 
            }
            set 
            { 
                windowBottom = value; 
            OnTriggerChanged(new DAQTriggerEventArgs("Window Bottom", value));
            }
        }

        internal override void SetTrigger()
        {
            // Events fire in this order: type, source, condition, top, bottom.
            TriggerType = TriggerType;
            Source = source;
            WindowCondition = windowCondition;
            WindowTop = windowTop;
            WindowBottom = windowBottom;
        }
    }

    /// <summary>
    /// Represents a DAQTriggerDigitalEdge object that works with the DAQ VIA.
    /// </summary>
    public class DAQTriggerDigitalEdge : DAQTrigger
    {
        private String source;
        private DirectionType edge;

        /// <summary>
        /// Initializes a new instance of the <see cref="DAQTriggerDigitalEdge" /> class.
        /// </summary>
        /// <param name="source">An initial value to assign to the DAQTriggerDigitalEdge.Source property.</param>
        /// <param name="edge">An initial value to assign to the DAQTriggerDigitalEdge.Edge property.</param>
        public DAQTriggerDigitalEdge(String source, DirectionType edge)
        {
            TriggerType = TriggerType.DigitalEdge;
            this.source = source;
            this.edge = edge;
        }

        /// <summary>
        /// Same prefix scheme, reading Source and Edge. The edge value is cast without the check
        /// that the Edge setter applies.
        /// </summary>
        internal DAQTriggerDigitalEdge(BaseNodeType node, string propertyPrefix)
        {
            TriggerType = TriggerType.DigitalEdge;
            string sourceValue;
            int edgeValue;

            node.GetStringProperty(propertyPrefix + "Source", out sourceValue);
            source = sourceValue;

            node.GetI32Property(propertyPrefix + "Edge", out edgeValue);
            edge = (DirectionType)edgeValue;
        }

        /// <summary>
        /// Gets or sets the source terminal of the Start Trigger.
        /// </summary>
        /// <remarks>
        /// Ignored if Acquisition Trigger has been configured.
        /// </remarks>
        public String Source
        {
            get { return source; }
            set
            {
                source = value;
            OnTriggerChanged(new DAQTriggerEventArgs("Source", value));
            }
        }

        /// <summary>
        /// Gets or sets the edge of the Start Trigger.
        /// </summary>
        public DirectionType Edge
        {
            get 
            { 
                return edge; 
            }
            set
            {
                if (!Enum.IsDefined(typeof(DirectionType), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(DirectionType));
                edge = value;
            OnTriggerChanged(new DAQTriggerEventArgs("Edge", value));
            }
        }

        internal override void SetTrigger()
        {
            // Events fire in this order: type, source, edge.
            TriggerType = TriggerType;
            Source = source;
            Edge = edge;
        }
    }

    /// <summary>
    /// Carries the name of the changed property and its new value boxed as object. Apart from
    /// "Trigger Type", the names are spelled like the node properties the node constructors read.
    /// </summary>
    internal class DAQTriggerEventArgs : EventArgs
    {
        private string propertyName;
        private object propertyValue;

        internal DAQTriggerEventArgs(string name, object value)
        {
            this.propertyName = name;
            this.propertyValue = value;
        }

        internal string PropertyName
        {
            get 
            { 
                return propertyName; 
            }
        }

        internal object PropertyValue
        {
            get 
            { 
                return propertyValue; 
            }
        }
    }
}
