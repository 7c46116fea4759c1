using System;
using NationalInstruments.VeriStand.DAQPlugin;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a sectiontype that supports the VeriStand DAQ Plugin Framework.
    /// </summary>
    public abstract class DAQSectionType : Section
    {
        #region Private Member Variables

        /// <summary>
        /// Gives access to the plugin properties stored on myNode. Every typed Get/Set below
        /// forwards to it, so each constructor must create it before any property is used.
        /// </summary>
        private DAQPluginUtility pluginUtility;
        /// <summary>
        /// Cache of the data channels. It stays null until DataChannels is first read. Once it is
        /// filled it is never rebuilt, so later changes to the node's channels do not show up here.
        /// </summary>
        private Channel[] channels;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DAQSectionType" /> class.
        /// </summary>
        /// <param name="node">A BaseNodeType object.</param>
        internal DAQSectionType(BaseNodeType node)
            : base()
        {
            // The cast throws InvalidCastException if node is not a SectionType. The plugin
            // utility is then bound to that same node.
            myNode = (SectionType)node;
            pluginUtility = new DAQPluginUtility(node);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DAQSectionType" /> class.
        /// </summary>
        /// <param name="name">The name to assign to this object.</param>
        /// <param name="pluginGUID">The unique ID for the Plugin.</param>
        /// <param name="sectionGUID">The SectionType GUID.</param>
        protected internal DAQSectionType(string name, string pluginGUID, string sectionGUID)
            : base()
        {
            // The node is created and initialized before the plugin utility is attached, so the
            // utility gets a node that has already been through Initialize, plus the plugin GUID.
            myNode = new SectionType(name, sectionGUID);
            // Initialize is virtual, so a derived override runs here before the derived
            // constructor body. Such an override must not rely on fields that the derived
            // constructor sets.
            Initialize();
            pluginUtility = new DAQPluginUtility(myNode, pluginGUID);
        }

        #endregion

        #region Public Methods

        #region Properties

        /// <summary>
        /// Gets or sets the unique ID for the Plugin associated with the SectionType object.
        /// </summary>
        public string PluginGUID
        {
            // The GUID is held by the plugin utility, not by this class. The internal setter
            // changes it there.
            get { return pluginUtility.PluginGUID; }
            internal set { pluginUtility.PluginGUID = value; }
        }

        /// <summary>
        /// Gets the measurement type.<br/>
        /// For retrieving the Instrument Type measurement, use DAQInstrumentUtilities.GetInstrumentMeasurementType(string).
        /// </summary>
        public DAQMeasurementType MeasurementType
        {
            // Worked out from the plugin GUID on every read and never cached, so a change to
            // PluginGUID shows up here at once.
            get { return DAQPluginUtility.GetMeasurementType(PluginGUID); }
        }

        /// <summary>
        /// Gets the data channels.
        /// </summary>
        public Channel[] DataChannels
        {
            get
            {
                // The first read builds the cache through the derived InitChannels. The base
                // version throws NotSupportedException, so without an override this property
                // throws on every read and nothing is cached.
                if (channels == null)
                {
                    channels = InitChannels();
                }
                return channels;
            }
        }

        #endregion

        #region Operations

        /// <summary>
        /// Gets the value of the double property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to retrieve.</param>
        /// <param name="value">A reference to a parameter where the output is to be stored.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a double precision number.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void GetDoubleProperty(string propertyName, out double value)
        {
            // Each typed accessor passes the name and value through unchanged. The checks and the
            // listed error codes come from the plugin utility, not from this class.
            this.pluginUtility.GetDoubleProperty(propertyName, out value);
        }

        /// <summary>
        /// Gets the value of the uint64 property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to retrieve.</param>
        /// <param name="value">A reference to a parameter where the output is to be stored.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a unsigned 64-bit integer.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void GetU64Property(string propertyName, out UInt64 value)
        {
            // Same forwarding as GetDoubleProperty. The out value is only meaningful if no
            // exception was thrown.
            this.pluginUtility.GetU64Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the value of the uint32 property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to retrieve.</param>
        /// <param name="value">A reference to a parameter where the output is to be stored.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a unsigned 32-bit integer.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void GetU32Property(string propertyName, out UInt32 value)
        {
            this.pluginUtility.GetU32Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the value of the uint16 property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to retrieve.</param>
        /// <param name="value">A reference to a parameter where the output is to be stored.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a unsigned 16-bit integer.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void GetU16Property(string propertyName, out UInt16 value)
        {
            this.pluginUtility.GetU16Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the value of the int64 property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to retrieve.</param>
        /// <param name="value">A reference to a parameter where the output is to be stored.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a signed 64-bit integer.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void GetI64Property(string propertyName, out Int64 value)
        {
            this.pluginUtility.GetI64Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the value of the int32 property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to retrieve.</param>
        /// <param name="value">A reference to a parameter where the output is to be stored.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a signed 32-bit integer.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void GetI32Property(string propertyName, out Int32 value)
        {
            this.pluginUtility.GetI32Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the value of the int16 property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to retrieve.</param>
        /// <param name="value">A reference to a parameter where the output is to be stored.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a signed 16-bit integer.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void GetI16Property(string propertyName, out Int16 value)
        {
            this.pluginUtility.GetI16Property(propertyName, out value);
        }

        /// <summary>
        /// Gets the value of the boolean property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to retrieve.</param>
        /// <param name="value">A reference to a parameter where the output is to be stored.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a Boolean.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void GetBooleanProperty(string propertyName, out bool value)
        {
            this.pluginUtility.GetBooleanProperty(propertyName, out value);
        }

        /// <summary>
        /// Gets the value of the string property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to retrieve.</param>
        /// <param name="value">A reference to a parameter where the output is to be stored.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a string.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void GetStringProperty(string propertyName, out string value)
        {
            this.pluginUtility.GetStringProperty(propertyName, out value);
        }

        /// <summary>
        /// Gets the value of the enum property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to retrieve.</param>
        /// <param name="enumString">A reference to a parameter where the string output is to be stored.</param>
        /// <param name="enumValue">A reference to a parameter where the integer output is to be stored.</param>
        public void GetEnumProperty(string propertyName, out string enumString, out int enumValue)
        {
            // Returns the same enum value in two forms: its text and its integer.
            this.pluginUtility.GetEnumProperty(propertyName, out enumString, out enumValue);
        }

        /// <summary>
        /// Returns an array of names and types of all properties of a TaskObject or Channel.
        /// </summary>
        /// <param name="propertyNames">A string array with the names of all the properties.</param>
        /// <param name="propertyTypes">A ValueDataType array with all the types of all the properties.</param>
        public void GetProperties(out string[] propertyNames, out ValueDataType[] propertyTypes)
        {
            // Both arrays are filled by the plugin utility and describe the same properties, one
            // entry per property.
            this.pluginUtility.GetProperties(out propertyNames, out propertyTypes);
        }

        /// <summary>
        /// Resets all properties to their defaults.
        /// </summary>
        public void ResetPropertyValues()
        {
            // Resets every property on the node, not only those changed through this object.
            this.pluginUtility.SetDefaultProperties();
        }

        /// <summary>
        /// Sets the value of the double property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to set.</param>
        /// <param name="value">A double containing the value to set for the specified property.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a double precision number.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void SetDoubleProperty(string propertyName, double value)
        {
            this.pluginUtility.SetDoubleProperty(propertyName, value);
        }

        /// <summary>
        /// Sets the value of the uint64 property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to set.</param>
        /// <param name="value">A uint64 containing the value to set for the specified property.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a unsigned 64-bit integer.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void SetU64Property(string propertyName, UInt64 value)
        {
            this.pluginUtility.SetU64Property(propertyName, value);
        }

        /// <summary>
        /// Sets the value of the uint32 property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to set.</param>
        /// <param name="value">A uint32 containing the value to set for the specified property.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a unsigned 32-bit integer.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void SetU32Property(string propertyName, UInt32 value)
        {
            this.pluginUtility.SetU32Property(propertyName, value);
        }

        /// <summary>
        /// Sets the value of the uint16 property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to set.</param>
        /// <param name="value">A uint16 containing the value to set for the specified property.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a unsigned 16-bit integer.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void SetU16Property(string propertyName, UInt16 value)
        {
            this.pluginUtility.SetU16Property(propertyName, value);
        }

        /// <summary>
        /// Sets the value of the int64 property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to set.</param>
        /// <param name="value">An int64 containing the value to set for the specified property.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a signed 64-bit integer.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void SetI64Property(string propertyName, Int64 value)
        {
            this.pluginUtility.SetI64Property(propertyName, value);
        }

        /// <summary>
        /// Sets the value of the int32 property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to set.</param>
        /// <param name="value">An int32 containing the value to set for the specified property.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a signed 32-bit integer.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void SetI32Property(string propertyName, Int32 value)
        {
            this.pluginUtility.SetI32Property(propertyName, value);
        }

        /// <summary>
        /// Sets the value of the int16 property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to set.</param>
        /// <param name="value">An int16 containing the value to set for the specified property.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a signed 16-bit integer.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void SetI16Property(string propertyName, Int16 value)
        {
            this.pluginUtility.SetI16Property(propertyName, value);
        }

        /// <summary>
        /// Sets the value of the boolean property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to set.</param>
        /// <param name="value">A boolean containing the value to set for the specified property.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a Boolean.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void SetBooleanProperty(string propertyName, bool value)
        {
            this.pluginUtility.SetBooleanProperty(propertyName, value);
        }

        /// <summary>
        /// Sets the value of the string property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to set.</param>
        /// <param name="value">A string containing the value to set for the specified property.</param>
        /// <exception cref="VeriStandException">Error code 31013 (Invalid property name): The Property Name input was empty.</exception>
        /// <exception cref="VeriStandException">Error code 31012 (Property type mismatch): The object at Property Name is not a string.</exception>
        /// <exception cref="VeriStandException">Error code 31003 (Cannot connect): The workspace object has not been connected to a session.</exception>
        public void SetStringProperty(string propertyName, string value)
        {
            this.pluginUtility.SetStringProperty(propertyName, value);
        }

        /// <summary>
        /// Sets the value of the enum property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to set.</param>
        /// <param name="enumString">A string containing the value to set for the specified property.</param>
        public void SetEnumProperty(string propertyName, string enumString)
        {
            // The two SetEnumProperty overloads set an enum either by its text or by its integer
            // value.
            this.pluginUtility.SetEnumProperty(propertyName, enumString);
        }

        /// <summary>
        /// Sets the value of the enum property.
        /// </summary>
        /// <param name="propertyName">A string containing the name of the property to set.</param>
        /// <param name="value">An int containing the value to set for the specified property.</param>
        public void SetEnumProperty(string propertyName, int value)
        {
            this.pluginUtility.SetEnumProperty(propertyName, value);
        }

        /// <summary>
        /// Gets the channel, based on the specified DataChannelType.
        /// </summary>
        /// <param name="type">Specifies which kind of DataChannel to return.</param>
        /// <returns>The data channels of the type specified.</returns>
        ///<exception cref="NotSupportedException">If the type is invalid.</exception>
        public virtual Channel GetDataChannel(DAQDataChannelType type)
        {
            // The base version rejects every type. A derived section that exposes typed data
            // channels has to override this.
            throw new NotSupportedException(
                Properties.Resources.InvalidDataChannelType);
        }

        #endregion

        #endregion

        #region Protected/Internal Methods

        /// <summary>
        /// Initializes the channels.
        /// </summary>
        /// <exception cref="NotSupportedException">If InitChannels is not overridden in the derived class.</exception>
        protected virtual Channel[] InitChannels()
        {
            // Must be overridden. DataChannels calls this to build its cache.
            throw new NotSupportedException();
        }

        #endregion
    }
}
