/*
 * Keeps a DAQ task's start and reference trigger settings as prefixed properties on one section
 * node, alongside the pretrigger settings. Setting either trigger unsubscribes from the old
 * trigger object, deletes every property under that trigger's prefix, subscribes to the new object
 * and calls its SetTrigger, so that whatever TriggerChanged events it raises are written back
 * through SetProperty. The start trigger also decides whether a software start-trigger command
 * channel exists. Both triggers, together with the parent analog input task's acquisition mode,
 * decide whether a retriggerable command channel exists. Loading from an existing node rebuilds
 * each trigger object from its stored "Trigger Type" value.
 */
#region VeriStandâ–¸Manage using directives

using NationalInstruments.VeriStand.ClientAPI;
using NationalInstruments.VeriStand.DAQPlugin;
using NationalInstruments.VeriStand.SystemStorage;
using System;
using System.ComponentModel;
using System.Linq;
using SysDef = NationalInstruments.VeriStand.SystemDefinitionAPI;
using System.Collections.Generic;
using NationalInstruments.VeriStand.XmlReader;

#endregion VeriStandâ–¸Manage using directives

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Specifies the settings for triggering a DAQ task.  This section contains everything you need to set up
    /// Start and Reference triggering, including the Sample Pretrigger settings.
    /// </summary>
    public class DAQTriggers : Section
    {
        /// <summary>
        /// Prefixes let both triggers share one node without key clashes, so a trigger property
        /// named X is stored as "Start.X" or "Reference.X". DeletePropertiesWithName matches on
        /// these same strings.
        /// </summary>
        private const string StartPrefix = "Start.";
        private const string ReferencePrefix = "Reference.";
        /// <summary>
        /// Backing fields stay null until the first setter call. CheckRetriggerableChan tolerates a
        /// null reference trigger because the StartTrigger setter runs before ReferenceTrigger is
        /// assigned.
        /// </summary>
        private DAQTrigger startTrigger;
        private DAQTrigger referenceTrigger;

        /// <summary>
        /// Creates a new instance of <see cref="DAQTriggers"/> with the specified name
        /// </summary>
        /// <param name="name">The name of the triggers section.</param>
        public DAQTriggers(string name)
        {
            // The same type GUID is checked by the loading constructor, so nodes created here can
            // be reopened as DAQTriggers.
            myNode = new SectionType(name, "DD3E90AD-D9D1-4205-B8B6-0144322D1E58");

            // The start trigger is assigned first, so its CheckRetriggerableChan call sees a null
            // referenceTrigger and does nothing; the reference assignment then performs the real
            // check.
            StartTrigger = new DAQTriggerNone();
            ReferenceTrigger = new DAQTriggerNone();
            // Pretrigger time defaults to 0.05 rather than 0 because the PretriggerTime setter
            // rejects values that are not greater than zero.
            PretriggerTime = .05;
            PretriggerSamples = 500;
            PretriggerUnits = AcquisitionUnits.Seconds;

            Initialize();
        }

        internal DAQTriggers(BaseNodeType node)
        {
            if (node.TypeGUID == "DD3E90AD-D9D1-4205-B8B6-0144322D1E58")
            {
                myNode = (SectionType)node;

                Int32 trigType;
                // The key read here is StartPrefix plus "Trigger Type", the form SetProperty
                // produces for a trigger property of that name.
                myNode.GetI32Property("Start.Trigger Type", out trigType);
                switch ((TriggerType)trigType)
                {
                    case TriggerType.None:
                        // Assigning through the setter deletes every "Start." property and then
                        // calls SetTrigger, so the stored values afterwards are whatever the new
                        // trigger object reports, not the originals as read.
                        StartTrigger = new DAQTriggerNone(myNode, StartPrefix);
                        break;
                    case TriggerType.AnalogEdge:
                        StartTrigger = new DAQTriggerAnalogEdge(myNode, StartPrefix);
                        break;
                    case TriggerType.AnalogWindow:
                        StartTrigger = new DAQTriggerAnalogWindow(myNode, StartPrefix);
                        break;
                    case TriggerType.DigitalEdge:
                        StartTrigger = new DAQTriggerDigitalEdge(myNode, StartPrefix);
                        break;
                    case TriggerType.Software:
                        StartTrigger = new DAQTriggerSoftware(myNode, StartPrefix);
                        break;
                    default:
                        // An integer that matches no listed trigger type stops loading with an
                        // exception rather than leaving StartTrigger null.
                        throw new Exception(Properties.Resources.InvalidTriggerType);
                }

                myNode.GetI32Property("Reference.Trigger Type", out trigType);
                // This switch has no Software case, so a stored Software reference type falls
                // through to default and throws, matching the ReferenceTrigger setter's rule.
                switch ((TriggerType)trigType)
                {
                    case TriggerType.None:
                        ReferenceTrigger = new DAQTriggerNone(myNode, ReferencePrefix);
                        break;
                    case TriggerType.AnalogEdge:
                        ReferenceTrigger = new DAQTriggerAnalogEdge(myNode, ReferencePrefix);
                        break;
                    case TriggerType.AnalogWindow:
                        ReferenceTrigger = new DAQTriggerAnalogWindow(myNode, ReferencePrefix);
                        break;
                    case TriggerType.DigitalEdge:
                        ReferenceTrigger = new DAQTriggerDigitalEdge(myNode, ReferencePrefix);
                        break;
                    default:
                        throw new Exception(Properties.Resources.InvalidTriggerType);
                }
            }
            else
                throw new ArgumentException(Properties.Resources.ObjectTypeMismatch, "node");
        }

        internal DAQTriggers()
        {
            // Every accessor dereferences myNode, so an object built this way must be given a node
            // before any member is used.
            myNode = null;
        }

        /// <summary>
        /// The Start Trigger defines the event used to start a finite or continuous acquisition.  Its default value is None.
        /// </summary>
        public DAQTrigger StartTrigger
        {
            get
            {
                return startTrigger;
            }
            set
            {
                // IsDefined rejects out-of-range cast values. A null value throws at
                // value.TriggerType before any state changes.
                if (System.Enum.IsDefined(typeof(TriggerType), value.TriggerType))
                {
                    if (startTrigger != null)
                    {
                        // Detaching the old trigger stops it from writing "Start." properties
                        // after it has been replaced.
                        startTrigger.TriggerChanged -= HandleStartTriggerChanged;
                    }
                    // Clears keys that the old trigger type wrote and the new type may not use.
                    // Pretrigger properties have no prefix and survive.
                    DeletePropertiesWithName(StartPrefix);
                    startTrigger = value;
                    startTrigger.TriggerChanged += HandleStartTriggerChanged;
                    // Called after subscribing, so any TriggerChanged it raises reaches
                    // HandleStartTriggerChanged and is stored under "Start.".
                    startTrigger.SetTrigger();
                    // Only the start setter runs this check, because only the start trigger may be
                    // Software.
                    CheckSWTrigChan();
                    CheckRetriggerableChan();
                }
                else
                    throw new InvalidEnumArgumentException("value", (int)value.TriggerType, typeof(TriggerType));
            }
        }

        /// <summary>
        /// The Reference Trigger defines the event used as the reference of the acquisition.  Its default value is None.
        /// </summary>
        public DAQTrigger ReferenceTrigger
        {
            get
            {
                return referenceTrigger;
            }
            set
            {
                if (System.Enum.IsDefined(typeof(TriggerType), value.TriggerType))
                {
                    // Software is a defined TriggerType, so it passes the IsDefined check and has
                    // to be rejected separately here, before any state changes.
                    if (value.TriggerType == TriggerType.Software)
                    {
                        throw new ArgumentException(Properties.Resources.SoftwareTrigNotValidForRefTrig, "value");
                    }
                    if (referenceTrigger != null)
                    {
                        referenceTrigger.TriggerChanged -= HandleReferenceTriggerChanged;
                    }
                    DeletePropertiesWithName(ReferencePrefix);
                    referenceTrigger = value;
                    referenceTrigger.TriggerChanged += HandleReferenceTriggerChanged;
                    referenceTrigger.SetTrigger();
                    CheckRetriggerableChan();
                }
                else
                    throw new InvalidEnumArgumentException("value", (int)value.TriggerType, typeof(TriggerType));
            }
        }
        /// <summary>
        /// Gets and sets the number of samples to retain from before the trigger.  This value must be greater than or equal to 0.
        /// </summary>
        public UInt32 PretriggerSamples
        {
            get
            {
                UInt32 val;
                // The value is stored as U32, so it cannot be negative; the "greater than or equal
                // to 0" rule holds by type.
                myNode.GetU32Property("Pretrigger Samples", out val);
                return val;
            }
            set
            {
                myNode.SetU32Property("Pretrigger Samples", value);
            }
        }
        /// <summary>
        /// Gets and sets the time duration of data to retain from before the trigger.  This value must be greater than 0
        /// </summary>
        public Double PretriggerTime
        {
            get
            {
                Double val;
                myNode.GetDoubleProperty("Pretrigger Time", out val);
                return val;
            }
            set
            {
                // Zero, negative values and NaN all fail this test and throw, so a stored time is
                // always positive when set through this setter.
                if (value > 0)
                {
                    myNode.SetDoubleProperty("Pretrigger Time", value);
                }
                else
                    throw new ArgumentOutOfRangeException("value", Properties.Resources.ValueMustBeGreaterThanZero);
            }
        }
        /// <summary>
        /// Gets and sets the time units for the Pretrigger channels.
        /// </summary>
        public AcquisitionUnits PretriggerUnits
        {
            get
            {
                Int32 val;
                myNode.GetI32Property("Pretrigger Units", out val);
                return (AcquisitionUnits)val;
            }
            set
            {
                if (System.Enum.IsDefined(typeof(AcquisitionUnits), value))
                {
                    myNode.SetI32Property("Pretrigger Units", (int)value);
                }
                else
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(AcquisitionUnits));
            }
        }
        /// <summary>
        /// Gets the Retriggerable channel, if exists, in this task. 
        /// The name of the <see cref="DAQTaskCommand"/> that is created will be "Retriggerable").
        /// This channel is required if the Trigger parameter is set to Retriggerable.
        /// This channel does not interact with the VeriStand model and requires no additional configuration. 
        /// </summary>
        public DAQTaskCommand GetRetriggerableChannel()
        {
            // Returns a wrapper around the first direct child with the retriggerable GUID, or
            // null. It never creates a channel; CheckRetriggerableChan does that.
            string[] RetriggerableChanList = { "9FFF885C-9C80-4194-B958-793A029D1138" };

            foreach (BaseNodeType childNode in myNode.GetNodeChildren(false, TraversalMode.Linear))
            {
                if (RetriggerableChanList.Contains(childNode.TypeGUID))
                {
                    return new DAQTaskCommand(childNode);
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the Start Trigger channel, if exists, in this task. 
        /// The name of the <see cref="DAQTaskCommand"/> that is created will be "StartTrigger"). 
        /// </summary>
        public DAQTaskCommand GetStartTriggerChannel()
        {
            // Uses the same GUID that CheckSWTrigChan creates and removes, so this returns
            // non-null only while the start trigger is Software.
            string[] SWTrigChanList = { "E4B35423-DDA3-4EBE-9B68-048E004A19BA" };
            foreach (BaseNodeType childNode in myNode.GetNodeChildren(false, TraversalMode.Linear))
            {
                if (SWTrigChanList.Contains(childNode.TypeGUID))
                {
                    return new DAQTaskCommand(childNode);
                }
            }
            return null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        internal void DeletePropertiesWithName(string startswith)
        {
            // Example: with prefix "Reference." this removes "Reference.Trigger Type" but keeps
            // "Start.Trigger Type" and "Pretrigger Time".
            string[] propertyNames = new string[0];
            PropertyContent[] pc = new PropertyContent[0];
            myNode.GetNodeProperties(out propertyNames, out pc);

            foreach (string name in propertyNames)
            {
                if (name.StartsWith(startswith))
                    myNode.RemoveProperty(name);
            }
        }

        internal void CheckSWTrigChan()
        {
            BaseNode[] foundChildren = null;
            DAQTaskCommand SWTrigChan = null;

            // The search runs once, and its result serves both branches: it prevents duplicate
            // adds and lists what to remove.
            foundChildren = FindChildrenByGUID("E4B35423-DDA3-4EBE-9B68-048E004A19BA");

            if (startTrigger.TriggerType == TriggerType.Software)
            {
                // A channel is added only when none exists, so setting a Software start trigger
                // repeatedly leaves exactly one.
                if (foundChildren.Length == 0)
                {
                    SWTrigChan = new DAQTaskCommand(Utilities.GetLocalizedNameByGUID("E4B35423-DDA3-4EBE-9B68-048E004A19BA"), 0, "E4B35423-DDA3-4EBE-9B68-048E004A19BA");
                    SWTrigChan.Description = Properties.Resources.StartTriggerDescription;
                    AddTaskCommandChannel(SWTrigChan);
                }
            }
            else
            {
                // Any non-software start trigger removes every matching channel, including
                // duplicates.
                foreach (BaseNode ch in foundChildren)
                {
                    ch.myNode.RemoveNode();
                }
            }
        }
        internal void CheckRetriggerableChan()
        {
            BaseNode parent = null;
            DAQTaskAI parentTask = null;
            BaseNode[] foundChildren = null;
            DAQTaskCommand RetriggerableChan = null;

            GetParent(out parent);
            // If the parent is not a DAQTaskAI, parentTask is null and nothing is added or
            // removed.
            parentTask = parent as DAQTaskAI;
            foundChildren = FindChildrenByGUID("9FFF885C-9C80-4194-B958-793A029D1138");

            if (parentTask != null && startTrigger != null && referenceTrigger != null)
            {
                // Example: finite mode with start None and reference AnalogEdge creates the
                // channel. Continuous mode, or both triggers None, removes every existing one.
                if (parentTask.AcquisitionMode == AcquisitionMode.Finite && (startTrigger.TriggerType != TriggerType.None || referenceTrigger.TriggerType != TriggerType.None))
                {
                    if (foundChildren.Length == 0)
                    {
                        RetriggerableChan = new DAQTaskCommand(Utilities.GetLocalizedNameByGUID("9FFF885C-9C80-4194-B958-793A029D1138"), 0, "9FFF885C-9C80-4194-B958-793A029D1138");
                        RetriggerableChan.Description = Properties.Resources.RetriggerableDescription;
                        AddTaskCommandChannel(RetriggerableChan);
                    }
                }
                else
                {
                    foreach (BaseNode ch in foundChildren)
                    {
                        ch.myNode.RemoveNode();
                    }
                }
            }
        }

        internal bool AddTaskCommandChannel(DAQTaskCommand channel)
        {
            // A null channel returns false without touching the node.
            if (channel == null)
            {
                return false;
            }

            ChannelType[] channels = { (ChannelType)channel.myNode };

            // SkipDuplicates makes adding an already present channel a no-op instead of creating a
            // second copy.
            return ((SectionType)myNode).AddMultipleChannelType(ref channels, DuplicateOp.SkipDuplicates);
        }

        private void HandleStartTriggerChanged(object sender, DAQTriggerEventArgs e)
        {
            SetProperty(e, StartPrefix);
        }

        private void HandleReferenceTriggerChanged(object sender, DAQTriggerEventArgs e)
        {
            SetProperty(e, ReferencePrefix);
        }

        private void SetProperty(DAQTriggerEventArgs e, string propertyPrefix)
        {
            // These types are written with SetI32Property. The (Int32) unbox below needs each
            // listed enum to have Int32 as its underlying type.
            List<Type> listI32_ReferenceTriggers = new List<Type>
            {
                typeof(Int32),
                typeof(DirectionType),
                typeof(WindowConditionType),
                typeof(TriggerType)
            };
            // Types are compared exactly. A null PropertyValue throws at GetType, and types
            // outside these three branches, such as bool or UInt32, reach the ArgumentException.
            if (e.PropertyValue.GetType() == typeof(String))
            {
                // Key example: prefix "Start." plus name "Trigger Type" gives "Start.Trigger
                // Type", the key the loading constructor reads.
                myNode.SetStringProperty(propertyPrefix + e.PropertyName, (String)e.PropertyValue);
            }

            else if (e.PropertyValue.GetType() == typeof(Double))
            {
                myNode.SetDoubleProperty(propertyPrefix + e.PropertyName, (Double)e.PropertyValue);
            }

            else if (listI32_ReferenceTriggers.Contains(e.PropertyValue.GetType()))
            {
                myNode.SetI32Property(propertyPrefix + e.PropertyName, (Int32)e.PropertyValue);
            }

            else
            {
                throw new ArgumentException(Properties.Resources.UnexpectedPropertyType, "e");
            }
        }
    }
}
