#region VeriStandâ–¸Manage using directives

using System;
using NationalInstruments.VeriStand.SystemStorage;
using SysDef = NationalInstruments.VeriStand.SystemDefinitionAPI;
using DAQPlugin = NationalInstruments.VeriStand.DAQPlugin;

#endregion VeriStandâ–¸Manage using directives

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a waveform that can be streamed into a VeriStand model.  Specific derived types exist to provide helpers for different types of waveforms.  
    /// This object represents all a default DAQmx AnalogInput task with the addition that triggering information is added to it.  This requires the use of the 
    /// DAQmx_Base_TriggeredAnalogInput plugin.  The waveform type represents the AnalogInput component of this plugin.
    /// 
    /// For Edge trigger types:
    ///     The property "A/D Settle Time" is only active and exposed for LabVIEW RT targets.
    ///     The property "Transitions" is only active and exposed for Windows targets.
    /// </summary>
    public abstract class DAQWaveform : Waveform
    {
        /// <summary>
        /// Every plugin property read and write in this class goes through this helper.
        /// </summary>
        DAQPluginUtility pluginUtility;

        /// <summary>
        /// Wraps a stored node. Units are not re-derived here, so the stored value is kept.
        /// </summary>
        internal DAQWaveform(BaseNodeType node)
            : base(node)
        {
            pluginUtility = new DAQPluginUtility(node);
        }

        /// <summary>
        /// Base constructor for derived classes that are Analog Input types.
        /// </summary>
        /// <param name="name">The name of the object.</param>
        /// <param name="pluginGUID">The GUID specifying which plugin the object should use.</param>
        /// <param name="waveformGUID">The GUID specifying which waveform type the object should use.</param>
        protected internal DAQWaveform(string name, string pluginGUID, string waveformGUID)
            : base(name, waveformGUID, WaveformTypeDataType.PluginWaveform)
        {
            // Initialize runs before the helper is built on myNode. SetWaveformProperties must
            // come last because it reads the plugin through the helper.
            Initialize();
            // pluginGUID selects which plugin definition the helper uses for property names, types
            // and defaults.
            pluginUtility = new DAQPluginUtility(myNode, pluginGUID);
            SetWaveformProperties();
        }

        /// <summary>
        /// The GUID to use to run the desired plugin.
        /// </summary>
        public string PluginGUID
        {
            get
            {
                return pluginUtility.PluginGUID;
            }
            // Only code in this assembly can switch the plugin, so derived public types fix it at
            // construction.
            internal set
            {
                pluginUtility.PluginGUID = value;
            }
        }

        /// <summary>
        /// Provides a way to determine the measurement type of this waveform based on the plugin GUID configured for this object
        /// </summary>
        public DAQMeasurementType MeasurementType
        {
            get
            {
                // Derived from the plugin GUID on every read, so it always follows the current
                // PluginGUID.
                return DAQPluginUtility.GetMeasurementType(PluginGUID);
            }
        }
        #region PropertyList getters

        /// <summary>
        /// Gets the double precision property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to get.</param>
        public void GetDoubleProperty(string propertyName, out double value)
        {
            // propertyName must be one of the names returned by GetProperties for this plugin.
            pluginUtility.GetDoubleProperty(propertyName, out value);
        }

        /// <summary>
        /// Gets the unsigned 64 bit property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to get.</param>
        public void GetU64Property(string propertyName, out UInt64 value)
        {
            pluginUtility.GetU64Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the unsigned 32 bit property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to get.</param>
        public void GetU32Property(string propertyName, out UInt32 value)
        {
            pluginUtility.GetU32Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the unsigned 16 bit property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to get.</param>
        public void GetU16Property(string propertyName, out UInt16 value)
        {
            pluginUtility.GetU16Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the signed 64 bit property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to get.</param>
        public void GetI64Property(string propertyName, out Int64 value)
        {
            pluginUtility.GetI64Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the signed 32 bit property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to get.</param>
        public void GetI32Property(string propertyName, out Int32 value)
        {
            pluginUtility.GetI32Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the signed 16 bit property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to get.</param>
        public void GetI16Property(string propertyName, out Int16 value)
        {
            pluginUtility.GetI16Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the Boolean property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to get.</param>
        public void GetBooleanProperty(string propertyName, out Boolean value)
        {
            pluginUtility.GetBooleanProperty(propertyName, out value);
        }

        /// <summary>
        /// Gets the string property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to get.</param>
        public void GetStringProperty(string propertyName, out String value)
        {
            pluginUtility.GetStringProperty(propertyName, out value);
        }

        /// <summary>
        /// Gets the enumerated property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="enumString">The string representation of the enumerated value.</param>
        /// <param name="enumValue">The underlying value of the enumerated value.</param>
        public void GetEnumProperty(string propertyName, out String enumString, out Int32 enumValue)
        {
            // Returns the same enumerated value both as its text and as its underlying integer.
            pluginUtility.GetEnumProperty(propertyName, out enumString, out enumValue);
        }

        /// <summary>
        /// Gets the value of the wired in properties
        /// </summary>
        /// <param name="propertyNames">The names of the wired properties</param>
        /// <param name="propertyTypes">The types of the wired properies</param>
        public void GetProperties(out string[] propertyNames, out DAQPlugin.ValueDataType[] propertyTypes)
        {
            // Lists the plugin's property names and their value types, in matching order.
            pluginUtility.GetProperties(out propertyNames, out propertyTypes);
        }

        #endregion

        /// <summary>
        /// Resets all plugin properties to their defaults.
        /// </summary>
        public void ResetPropertyValues()
        {
            // Units are derived from the plugin again after defaults are restored, the same way as
            // at construction.
            pluginUtility.SetDefaultProperties();
            SetWaveformProperties();
        }
        #region PropertyList setters

        /// <summary>
        /// Sets the double precision property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to set.</param>
        public void SetDoubleProperty(string propertyName, double value)
        {
            // propertyName must name a property of this plugin, and value must match its declared
            // type.
            pluginUtility.SetDoubleProperty(propertyName, value);
        }

        /// <summary>
        /// Sets the unsigned 64 bit property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to set.</param>
        public void SetU64Property(string propertyName, UInt64 value)
        {
            pluginUtility.SetU64Property(propertyName, value);
        }

        /// <summary>
        /// Sets the unsigned 32 bit property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to set.</param>
        public void SetU32Property(string propertyName, UInt32 value)
        {
            pluginUtility.SetU32Property(propertyName, value);
        }

        /// <summary>
        /// Sets the unsigned 16 bit property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to set.</param>
        public void SetU16Property(string propertyName, UInt16 value)
        {
            pluginUtility.SetU16Property(propertyName, value);
        }

        /// <summary>
        /// Sets the signed 64 bit property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to set.</param>
        public void SetI64Property(string propertyName, Int64 value)
        {
            pluginUtility.SetI64Property(propertyName, value);
        }

        /// <summary>
        /// Sets the signed 32 bit property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to set.</param>
        public void SetI32Property(string propertyName, Int32 value)
        {
            pluginUtility.SetI32Property(propertyName, value);
        }

        /// <summary>
        /// Sets the signed 16 bit property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to set.</param>
        public void SetI16Property(string propertyName, Int16 value)
        {
            pluginUtility.SetI16Property(propertyName, value);
        }

        /// <summary>
        /// Sets the Boolean property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to set.</param>
        public void SetBooleanProperty(string propertyName, Boolean value)
        {
            pluginUtility.SetBooleanProperty(propertyName, value);
        }

        /// <summary>
        /// Sets the string property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The value to set.</param>
        public void SetStringProperty(string propertyName, String value)
        {
            pluginUtility.SetStringProperty(propertyName, value);
        }

        /// <summary>
        /// Sets the enumerated property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="enumString">The string value to use for the enumerated property.</param>
        public void SetEnumProperty(string propertyName, String enumString)
        {
            // Selects the enumerated value by its text. The overload below selects it by its
            // underlying integer.
            pluginUtility.SetEnumProperty(propertyName, enumString);
        }

        /// <summary>
        /// Sets the enumerated property from the plugin identified by the passed in name.
        /// </summary>
        /// <param name="propertyName">The name of the property corresponding to the GetProperties list for this plugin.</param>
        /// <param name="value">The underlying value to use for the enumerated property.</param>
        public void SetEnumProperty(string propertyName, Int32 value)
        {
            pluginUtility.SetEnumProperty(propertyName, value);
        }
        #endregion

        /// <summary>
        /// Copies the plugin's unit into Units. For an enumerated unit, the enumeration default is
        /// used.
        /// </summary>
        internal void SetWaveformProperties()
        {
            if (pluginUtility.Plugin.Plugin.Node.Units.Item is DAQPlugin.Enumerations)
            {
                Units = (pluginUtility.Plugin.Plugin.Node.Units.Item as DAQPlugin.Enumerations).Default;
            }
            else
            {
                // When Item is not a string either, the "as" cast yields null and Units becomes
                // null.
                Units = pluginUtility.Plugin.Plugin.Node.Units.Item as string;
            }
        }
    }
}
