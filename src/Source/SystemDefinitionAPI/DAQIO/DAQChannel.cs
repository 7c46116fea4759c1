using System;
using NationalInstruments.VeriStand.DAQPlugin;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI 
{
    /// <summary>
    /// Represents an abstract DAQ channel on the system definition file.
    /// </summary>
    public abstract class DAQChannel : Channel
    {
        #region Instance variables
        /// <summary>
        /// All typed property reads and writes in this class go through this utility, which wraps
        /// the same node as myNode.
        /// </summary>
        private DAQPluginUtility pluginUtility;
        #endregion

        #region Internal/Protected constructors
        internal DAQChannel(BaseNodeType node)
        {
            // The cast throws InvalidCastException when the node is not a ChannelType. The utility
            // is built from the same node, so both views stay on one object.
            myNode = (ChannelType)node;
            pluginUtility = new DAQPluginUtility(node);
        }

        internal DAQChannel()
        {
            // The utility is still created with a null node, so pluginUtility is never null in any
            // constructor shown here.
            myNode = null;
            pluginUtility = new DAQPluginUtility((BaseNodeType)null);
        }

        internal protected DAQChannel(string name, string pluginGUID, string channelGUID)
        {
            // The order of these steps matters. The node must exist before Initialize runs, and
            // the utility must exist before SetChannelProperties reads plugin data through it.
            myNode = new ChannelType(name, channelGUID);
            Initialize();
            pluginUtility = new DAQPluginUtility(myNode, pluginGUID); // this will handle setting up the channel including pluginguid
            SetChannelProperties();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the GUID of the DAQ plugin.
        /// </summary>
        /// <value>
        /// The plugin GUID.
        /// </value>
        public string PluginGUID
        {
            // The setter is internal, so callers outside the assembly can read the plugin GUID but
            // not change it.
            get { return pluginUtility.PluginGUID; }
            internal set { pluginUtility.PluginGUID = value; }
        }

        /// <summary>
        /// Gets the DAQ measurement type of the DAQ plugin.
        /// </summary>
        /// <value>
        /// The type of the measurement.
        /// </value>
        public DAQMeasurementType MeasurementType
        {
            // This is looked up from the plugin GUID on every read and is not stored on the node.
            // Changing PluginGUID changes the result.
            get { return DAQPluginUtility.GetMeasurementType(PluginGUID); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets the value of a double property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void GetDoubleProperty(string propertyName, out double value)
        {
            // Each typed getter forwards to the plugin utility. Valid names and their types can be
            // listed with GetProperties.
            pluginUtility.GetDoubleProperty(propertyName, out value);
        }

        /// <summary>
        /// Gets the value of a U64 property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void GetU64Property(string propertyName, out ulong value)    // Unsigned long
        {
            pluginUtility.GetU64Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the value of a U32 property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void GetU32Property(string propertyName, out UInt32 value)      // Unsigned Integer
        {
            pluginUtility.GetU32Property(propertyName, out value);
        }
        
        /// <summary>
        /// Gets the value of a U16 property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void GetU16Property(string propertyName, out UInt16 value)     // Unsigned Short
        {
            pluginUtility.GetU16Property(propertyName, out value);
        }
        
        /// <summary>
        /// Gets the value of a I64 property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void GetI64Property(string propertyName, out long value)    // Long
        {
            pluginUtility.GetI64Property(propertyName, out value);
        }
        
        /// <summary>
        /// Gets the value of a I32 property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void GetI32Property(string propertyName, out Int32 value)       // Integer
        {
            pluginUtility.GetI32Property(propertyName, out value);
        }
        
        /// <summary>
        /// Gets the value of a I16 property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void GetI16Property(string propertyName, out Int16 value)      // Short
        {
            pluginUtility.GetI16Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the value of a boolean property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void GetBooleanProperty(string propertyName, out bool value)
        {
            pluginUtility.GetBooleanProperty(propertyName, out value);
        }
        
        /// <summary>
        /// Gets the value of a string property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void GetStringProperty(string propertyName, out string value)
        {
            pluginUtility.GetStringProperty(propertyName, out value);
        }
        
        /// <summary>
        /// Gets the value of an enumeration property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="enumString">The enumeration str</param>
        /// <param name="enumValue">The enumeration value.</param>
        public void GetEnumProperty(string propertyName, out string enumString, out int enumValue)
        {
            // Both the enumeration's text and its integer value are returned.
            pluginUtility.GetEnumProperty(propertyName, out enumString, out enumValue);
            
        }

        /// <summary>
        /// Gets the list of property names and types of this DAQ channel.
        /// </summary>
        /// <param name="propertyNames">The property names.</param>
        /// <param name="propertyTypes">The property types.</param>
        public void GetProperties(out string[] propertyNames, out ValueDataType[] propertyTypes)
        {
            pluginUtility.GetProperties(out propertyNames, out propertyTypes);
        }

        /// <summary>
        /// Resets the channel's on-disk property values to their default values.
        /// </summary>
        public void ResetPropertyValues()
        {
            // SetChannelProperties also overwrites _DefaultValue and _Units, so any changes made
            // to those on the channel are lost as well.
            pluginUtility.SetDefaultProperties();   // Set the DAQ plugin defaults first
            SetChannelProperties();                 // Set the channel on-disk values
        }

        /// <summary>
        /// Sets the value of a double property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void SetDoubleProperty(string propertyName, double value)
        {
            // Each typed setter forwards to the plugin utility without checks of its own.
            pluginUtility.SetDoubleProperty(propertyName, value);
        }

        /// <summary>
        /// Sets the value of a U64 property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void SetU64Property(string propertyName, ulong value)
        {
            pluginUtility.SetU64Property(propertyName, value);
        }


        /// <summary>
        /// Sets the value of a U32 property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void SetU32Property(string propertyName, UInt32 value)
        {
            pluginUtility.SetU32Property(propertyName, value);
        }
        
        /// <summary>
        /// Sets the value of a U16 property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void SetU16Property(string propertyName, UInt16 value)
        {
            pluginUtility.SetU16Property(propertyName, value);
        }
        
        /// <summary>
        /// Sets the value of a I64 property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void SetI64Property(string propertyName, long value)
        {
            pluginUtility.SetI64Property(propertyName, value);
        }
        
        /// <summary>
        /// Sets the value of a I32 property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void SetI32Property(string propertyName, Int32 value)
        {
            pluginUtility.SetI32Property(propertyName, value);
        }

        /// <summary>
        /// Sets the value of a I16 property
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void SetI16Property(string propertyName, Int16 value)
        {
            pluginUtility.SetI16Property(propertyName, value);
        }

        /// <summary>
        /// Sets the value of a boolean property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void SetBooleanProperty(string propertyName, bool value)
        {
            pluginUtility.SetBooleanProperty(propertyName, value);
        }

        /// <summary>
        /// Sets the value of a string property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void SetStringProperty(string propertyName, string value)
        {
            pluginUtility.SetStringProperty(propertyName, value);
        }

        /// <summary>
        /// Sets the value of an enumeration property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="enumString">The enumeration str.</param>
        public void SetEnumProperty(string propertyName, string enumString)
        {
            // An enumeration can be set either by its text or by its integer value through the
            // overload below.
            pluginUtility.SetEnumProperty(propertyName, enumString);
        }

        /// <summary>
        /// Sets the value of an enumeration property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The property value.</param>
        public void SetEnumProperty(string propertyName, int value)
        {
            pluginUtility.SetEnumProperty(propertyName, value);
        }
        #endregion



        /// <summary>
        /// Sets or resets the value of this Channel's properties. This method is called during 
        /// construction of a new channel instance, and after calls to ResetPropertyValues.
        /// </summary>
        internal void SetChannelProperties()
        {
            // The channel default always comes from the plugin node's initial value.
            _DefaultValue = pluginUtility.Plugin.Plugin.Node.InitialValue;

            // For enumerations
            if (pluginUtility.Plugin.Plugin.Node.Units.Item is Enumerations)
            {
                _Units = (pluginUtility.Plugin.Plugin.Node.Units.Item as Enumerations).Default;
            }
            else // For strings
            {
                _Units = pluginUtility.Plugin.Plugin.Node.Units.Item as string;
            }
        }
    }
}
