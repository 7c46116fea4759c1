/*
 * ThermocoupleScale wraps a SectionType node tagged with a fixed type GUID and exposes
 * thermocouple settings as typed properties stored in that node under named keys. The public
 * constructors create a new node, run Initialize, write the Thermocouple scale type, and then
 * write either defaults or the caller's values. The internal constructors adopt an existing node
 * after checking its GUID. Every accessor reads or writes myNode directly, so myNode must be set
 * before any property is touched.
 */
using NationalInstruments.VeriStand.SystemDefinitionAPI.Internal;
using NationalInstruments.VeriStand.SystemStorage;
using System;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class ThermocoupleScale : Scale
    {
        /// <summary>
        /// New Thermocouple Scale
        /// </summary>
        /// <paramref name="name"/>
        public ThermocoupleScale(string name)
        {
            // myNode is assigned first because SetScaleType and every property setter below write
            // into it.
            myNode = new SectionType(name, "cd329ab1-5480-6550-968d-1c9a5df7106c");            
            Initialize();
            SetScaleType(ScaleType.Thermocouple);
            // ScaleUnit holds the enum name as text (for example "Celsius"), while TemperatureUnit
            // stores the same choice as a number, so both are written to keep them consistent.
            ScaleUnit = TemperatureUnit.Celsius.ToString();
            ThermocoupleType = ThermocoupleType.B;
            ThermocoupleCJCType = ThermocoupleCJCType.ICSensor;
            // Passing null goes through the setter's null branch and stores no CJC source node.
            ThermocoupleCJCSource = null;
            TemperatureUnit = TemperatureUnit.Celsius;
        }

        /// <summary>
        /// New Thermocouple Scale with Parameters
        /// </summary>
        /// <paramref name="name"/>
        public ThermocoupleScale(string name, ThermocoupleType thermocoupleType, ThermocoupleCJCType thermocoupleCJCType, TemperatureUnit temperatureUnit, BaseNode thermocoupleCJCSource)
        {
            myNode = new SectionType(name, "cd329ab1-5480-6550-968d-1c9a5df7106c");
            Initialize();
            SetScaleType(ScaleType.Thermocouple);
            // The unit text comes from the caller's enum here, so it matches the TemperatureUnit
            // written on the last line.
            ScaleUnit = temperatureUnit.ToString();
            this.ThermocoupleType = thermocoupleType;
            this.ThermocoupleCJCType = thermocoupleCJCType;
            ThermocoupleCJCSource = thermocoupleCJCSource;
            TemperatureUnit = temperatureUnit;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal ThermocoupleScale(BaseNodeType node)
        {
            // check node type guid
            if (node.TypeGUID == "cd329ab1-5480-6550-968d-1c9a5df7106c")
            {
                // No Initialize or default values run here; the adopted node keeps its stored
                // settings and only Scale Type is rewritten.
                myNode = (SectionType)node;
                SetScaleType(ScaleType.Thermocouple);
            }
            else
                throw new ArgumentException("Object type mismatch", "Thermocouple Scale");
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal ThermocoupleScale(SectionType node)
        {
            // check node type guid
            if (node.TypeGUID == "cd329ab1-5480-6550-968d-1c9a5df7106c")
            {
                myNode = node;
                SetScaleType(ScaleType.Thermocouple);
            }
            else
                throw new ArgumentException("Object type mismatch", "Thermocouple Scale");
        }

        /// <summary>
        /// Internal use only.
        /// Used for initalizing the myNode property.
        /// </summary>
        internal ThermocoupleScale()
        {
            // A scale built this way has no node, so any property access throws until myNode is
            // assigned.
            myNode = null;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        ~ThermocoupleScale()
        {
            myNode = null;
        }
        
        /// <summary>
        /// Thermocouple scale property.
        /// </summary>
        public ThermocoupleType ThermocoupleType{ 
        get {
                uint returnval;
                // The stored uint is cast straight back to the enum, so a number with no matching
                // member comes back as that raw value.
                myNode.GetU32Property("Thermo Type", out returnval);
                return (ThermocoupleType)returnval;
            }
        set{ 
                // The enum is stored as its underlying number cast to uint, for example type B as
                // its integer value.
                myNode.SetU32Property("Thermo Type", (uint)value);
            }
        }

        /// <summary>
        /// CJC Type property.
        /// </summary>
        public ThermocoupleCJCType ThermocoupleCJCType{ 
        get {
                uint returnval;
                myNode.GetU32Property("Thermo CJC Type", out returnval);
                return (ThermocoupleCJCType)returnval;
            }
        set{ 
                myNode.SetU32Property("Thermo CJC Type", (uint)value);
            }
        }

        /// <summary>
        /// TemperatureUnit property.
        /// </summary>
        public TemperatureUnit TemperatureUnit{ 
        get {
                uint returnval;
                myNode.GetU32Property("Temperature Unit", out returnval);
                return (TemperatureUnit)returnval;
            }
        set{ 
                myNode.SetU32Property("Temperature Unit", (uint)value);
            }
        }

        /// <summary>
        /// CJC Source property.
        /// </summary>
        public BaseNode ThermocoupleCJCSource
        {
            get
            {
                BaseNodeType returnval;
                myNode.GetDependentNodeValue("Thermo CJC Source", out returnval);
                if (returnval == null) return null;
                // Each read wraps the node in a new plain BaseNode, so two reads give distinct
                // objects.
                return new BaseNode(returnval);
            }
            set
            {
                // The dependency stores the wrapper's underlying node; null clears it.
                myNode.SetDependentNodeValue("Thermo CJC Source", value == null ? null : value.myNode);
            }
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        #region private methods
        private void SetScaleType(ScaleType scaleType)
        {
            // Every constructor except the parameterless one writes this key, which marks the node
            // as a thermocouple scale.
            myNode.SetU32Property("Scale Type", (uint)scaleType);
        }
        #endregion private methods

    }
}
