/*
 * Binds a system definition node to a DAQ plugin definition loaded from the XML files in the DAQ
 * Plugins folder, and reads and writes the node's properties only through the settings that plugin
 * declares. The node's "Plugin GUID" string property selects the plugin. ReadPlugin pairs that
 * GUID with a plugin kind derived from the node's TypeGUID, takes the first matching cached plugin
 * file and stores it in _plugin. The typed getters and setters then check each property name and
 * data type against that plugin before touching the node. Property values live on the node, not in
 * this class, and enumerations are stored there as I32 numbers computed from the plugin's ordered
 * enum items. Two static maps convert between built-in measurement types and their plugin GUIDs.
 */
using System;
using System.Collections.Generic;
using System.Text;

using NationalInstruments.VeriStand.DAQPlugin;
using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemDefinitionAPI.Properties;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Wraps one node. A usable instance needs both a non-null node and a loaded _plugin; the
    /// constructors either arrange this or throw an ArgumentException.
    /// </summary>
    internal class DAQPluginUtility
    {
        /// <summary>
        /// Maps each built-in measurement type to its plugin GUID. Lookups use the default
        /// case-sensitive string comparer, so the exact spelling and letter case of each GUID
        /// matter.
        /// </summary>
        static Dictionary<DAQMeasurementType, string> _measurementType2PluginGUID = new Dictionary<DAQMeasurementType, string>()
        {
            {DAQMeasurementType.CounterInputCountEdges,"66A3E10F-8B47-4222-925D-6189442BAC97" },
            {DAQMeasurementType.CounterInputFrequency,"313B56B5-FA14-4c3c-BE60-D89AE94C1A45" },
            {DAQMeasurementType.CounterInputPeriod,"C15CEEAE-0513-4cd6-8F17-F3C3827DD8DE" },
            {DAQMeasurementType.CounterInputPositionLinearEncoder,"6E0AA8D2-CF36-4802-B7EB-085A3BE47128" },
            {DAQMeasurementType.CounterInputPulseMeasurement,"aae76be8-882e-439c-91d7-5d80fd7b625a" },
            {DAQMeasurementType.CounterOutputPulseGeneration,"dd99bd66-7fe6-4410-93e1-0ada322c414d" },
            {DAQMeasurementType.AnalogOutputVoltage,"76464909-DD37-43bb-853D-5B30FEC680A6" },
            {DAQMeasurementType.AnalogInputTemperatureThermocouple,"A216BE6D-E50C-4a84-AA2F-B08EA7CDB6C1" },
            {DAQMeasurementType.AnalogInputTemperatureThermistorVex,"556279AA-2C50-40d1-B602-E4FC379F7DDC" },
            {DAQMeasurementType.AnalogInputTemperatureThermistorIex,"4F1A9FA7-D80B-40aa-A2F2-5261519C8D2A" },
            {DAQMeasurementType.AnalogInputTemperatureRTD,"713AD5B0-8273-4b52-B207-C07825CD1384" },
            {DAQMeasurementType.AnalogInputStrainGage,"5AC38C4B-3E9B-4a75-8930-CB5E1BC673DC" },
            {DAQMeasurementType.DigitalInput,"6E9F0EA1-8AE2-48ad-93C2-952AFD051A22" },
            {DAQMeasurementType.DigitalOutput,"48CBF585-8E29-47e5-A0CA-5E0C9B4E434F" },
            {DAQMeasurementType.AnalogOutputCurrent,"480637E7-B0FD-4775-A078-2788CAC5B6AE" },
            {DAQMeasurementType.AnalogInputCurrent,"DCF3DCA2-BC11-42ee-9A82-D9DBB95148D4" },
            {DAQMeasurementType.AnalogInputVoltage,"9AABD2BE-2507-48b4-A80B-A12FD4B130CF" },
            {DAQMeasurementType.AnalogInputAccelerometer,"af0b4dc9-f853-41c3-9dd3-53fbd64bcdc2" },
            {DAQMeasurementType.AnalogInputBridge,"523ae85b-34cb-41ac-9348-343a15456ad0" },
            {DAQMeasurementType.AnalogInputForce,"67201b30-782d-40c3-9994-15abe2b07f71" },
            {DAQMeasurementType.AnalogInputPressure,"332193d6-5e56-4009-af49-a5eaf956a99f" },
            {DAQMeasurementType.AnalogInputTorque,"7b473393-28df-4c38-89a7-88c62db1f7df" },
            {DAQMeasurementType.AnalogInputPositionLVDT,"B038D873-6280-4FA6-A95F-5657F9902A6D" },
            {DAQMeasurementType.AnalogInputPositionRVDT,"655459C0-B8AB-4A28-B659-EE664541349E" }
        };

        /// <summary>
        /// Exact reverse of the map above, used by GetMeasurementType. An entry added to one map
        /// needs its mirror in the other, or that type converts in one direction only.
        /// </summary>
        static Dictionary<string, DAQMeasurementType> _pluginGUID2MeasurementType = new Dictionary<string, DAQMeasurementType>()
        {
            {"66A3E10F-8B47-4222-925D-6189442BAC97",DAQMeasurementType.CounterInputCountEdges},
            {"313B56B5-FA14-4c3c-BE60-D89AE94C1A45",DAQMeasurementType.CounterInputFrequency},
            {"C15CEEAE-0513-4cd6-8F17-F3C3827DD8DE",DAQMeasurementType.CounterInputPeriod},
            {"6E0AA8D2-CF36-4802-B7EB-085A3BE47128",DAQMeasurementType.CounterInputPositionLinearEncoder},
            {"aae76be8-882e-439c-91d7-5d80fd7b625a",DAQMeasurementType.CounterInputPulseMeasurement},
            {"dd99bd66-7fe6-4410-93e1-0ada322c414d",DAQMeasurementType.CounterOutputPulseGeneration},
            {"76464909-DD37-43bb-853D-5B30FEC680A6",DAQMeasurementType.AnalogOutputVoltage},
            {"A216BE6D-E50C-4a84-AA2F-B08EA7CDB6C1",DAQMeasurementType.AnalogInputTemperatureThermocouple},
            {"556279AA-2C50-40d1-B602-E4FC379F7DDC",DAQMeasurementType.AnalogInputTemperatureThermistorVex },
            {"4F1A9FA7-D80B-40aa-A2F2-5261519C8D2A",DAQMeasurementType.AnalogInputTemperatureThermistorIex },
            {"713AD5B0-8273-4b52-B207-C07825CD1384",DAQMeasurementType.AnalogInputTemperatureRTD },
            {"5AC38C4B-3E9B-4a75-8930-CB5E1BC673DC",DAQMeasurementType.AnalogInputStrainGage},
            {"6E9F0EA1-8AE2-48ad-93C2-952AFD051A22",DAQMeasurementType.DigitalInput},
            {"48CBF585-8E29-47e5-A0CA-5E0C9B4E434F",DAQMeasurementType.DigitalOutput},
            {"480637E7-B0FD-4775-A078-2788CAC5B6AE",DAQMeasurementType.AnalogOutputCurrent},
            {"DCF3DCA2-BC11-42ee-9A82-D9DBB95148D4",DAQMeasurementType.AnalogInputCurrent},
            {"9AABD2BE-2507-48b4-A80B-A12FD4B130CF",DAQMeasurementType.AnalogInputVoltage },
            {"af0b4dc9-f853-41c3-9dd3-53fbd64bcdc2",DAQMeasurementType.AnalogInputAccelerometer },
            {"523ae85b-34cb-41ac-9348-343a15456ad0",DAQMeasurementType.AnalogInputBridge },
            {"67201b30-782d-40c3-9994-15abe2b07f71",DAQMeasurementType.AnalogInputForce },
            {"332193d6-5e56-4009-af49-a5eaf956a99f",DAQMeasurementType.AnalogInputPressure },
            {"7b473393-28df-4c38-89a7-88c62db1f7df",DAQMeasurementType.AnalogInputTorque },
            {"B038D873-6280-4FA6-A95F-5657F9902A6D",DAQMeasurementType.AnalogInputPositionLVDT },
            {"655459C0-B8AB-4A28-B659-EE664541349E",DAQMeasurementType.AnalogInputPositionRVDT }
        };


        /// <summary>
        /// Creates a new binding. It writes pluginGUID to the node, loads the matching plugin, and
        /// then overwrites the node's properties with that plugin's declared defaults.
        /// </summary>
        internal DAQPluginUtility(BaseNodeType node, string pluginGUID)
        {
            _myNode = node;
            // The GUID has to be on the node before ReadPlugin runs, because ReadPlugin reads it
            // back through PluginGUID. If no plugin matches, the GUID stays written on the node
            // when the exception is thrown.
            _myNode.SetStringProperty("Plugin GUID", pluginGUID);
            string error;
            // SetDefaultProperties dereferences _plugin, so it can only run after a successful
            // read. On failure, the exception text names GetMeasurementType of the GUID, which is
            // UserDefined for any GUID not in the static maps, together with the load errors that
            // ReadPlugin collected.
            if (ReadPlugin(out error))
                SetDefaultProperties();
            else
                throw new ArgumentException(string.Format(Resources.InvalidPluginGUIDException, GetMeasurementType(PluginGUID).ToString(), pluginGUID, error), "pluginGUID");
        }

        /// <summary>
        /// Attaches to a node that already carries a Plugin GUID. It keeps the property values
        /// already stored on the node and does not reset them to defaults.
        /// </summary>
        internal DAQPluginUtility(BaseNodeType node)
        {
            _myNode = node;
            string error;
            // A null node skips the lookup entirely, leaving both _myNode and _plugin null, so the
            // instance can't serve any property call. A non-null node whose GUID matches no plugin
            // file of its kind raises an ArgumentException.
            if (node != null && !ReadPlugin(out error))
            {
                throw new ArgumentException(string.Format(Resources.InvalidPluginGUIDException, GetMeasurementType(PluginGUID).ToString(), PluginGUID, error), "node");
            }
        }

        /// <summary>
        /// The GUID is stored only on the node, so reading it needs a non-null _myNode.
        /// </summary>
        internal string PluginGUID
        {
            get
            {
                string returnValue;
                _myNode.GetStringProperty("Plugin GUID", out returnValue);
                return returnValue;
            }
            set
            {
                // The new GUID is written first and the plugin is reloaded afterwards. If the
                // reload fails, the node keeps the new GUID while _plugin still holds the
                // previously loaded plugin. Unlike the first constructor, a successful change does
                // not reset existing property values to the new plugin's defaults.
                _myNode.SetStringProperty("Plugin GUID", value);
                string error;
                if (!ReadPlugin(out error))
                    throw new ArgumentException(string.Format(Resources.InvalidPluginGUIDException, GetMeasurementType(value).ToString(), value, error), "value");
            }
        }

        /// <summary>
        /// The loaded plugin definition. It stays null until ReadPlugin or GetProperties finds a
        /// match.
        /// </summary>
        internal DAQPlugin.DAQPlugin Plugin
        {
            get { return _plugin; }
        }

        /// <summary>
        /// Maps a plugin GUID to its built-in measurement type and falls back to UserDefined for
        /// anything not in the map. The lookup is case-sensitive:
        /// "9aabd2be-2507-48b4-a80b-a12fd4b130cf" gives UserDefined, although the mixed-case
        /// spelling in the map gives AnalogInputVoltage. A null GUID makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        internal static DAQMeasurementType GetMeasurementType(string pluginGUID)
        {
            DAQMeasurementType retVal;
            if (!_pluginGUID2MeasurementType.TryGetValue(pluginGUID, out retVal))
                retVal = DAQMeasurementType.UserDefined;
            return retVal;
        }

        /// <summary>
        /// Inverse of GetMeasurementType, but strict. A type with no entry, such as UserDefined,
        /// throws ArgumentException instead of returning a fallback value.
        /// </summary>
        internal static string GetPluginGUID(DAQMeasurementType measurementType)
        {
            string retVal;
            if (!_measurementType2PluginGUID.TryGetValue(measurementType, out retVal))
                throw new ArgumentException(Resources.NonNativeMeasurementTypeException, "measurementType");
            return retVal;
        }

        /// <summary>
        /// Writes each setting's declared default onto the node under its ActualName, using the
        /// setter that matches its data type. Settings whose data type has no case in the switch
        /// are left untouched. _plugin must already be loaded.
        /// </summary>
        internal void SetDefaultProperties()
        {
            string version = string.Format("{0}.{1}.{2}.{3}", _plugin.Version.Major, _plugin.Version.Minor, _plugin.Version.Fix, _plugin.Version.Build);
            foreach (Setting setting in _plugin.Plugin.Node.Properties.Setting)
            {
                switch (setting.Value.DataType)
                {
                    case ValueDataType.String:
                        _myNode.SetStringProperty(setting.ActualName, setting.Value.String.Default);
                        break;
                    case ValueDataType.Doubles:
                        _myNode.SetDoubleProperty(setting.ActualName, setting.Value.Double.Default);
                        break;
                    case ValueDataType.U64S:
                        _myNode.SetU64Property(setting.ActualName, setting.Value.U64.Default);
                        break;
                    case ValueDataType.U32S:
                        _myNode.SetU32Property(setting.ActualName, setting.Value.U32.Default);
                        break;
                    case ValueDataType.U16S:
                        _myNode.SetU16Property(setting.ActualName, setting.Value.U16.Default);
                        break;
                    case ValueDataType.I64S:
                        _myNode.SetI64Property(setting.ActualName, setting.Value.I64.Default);
                        break;
                    case ValueDataType.I32S:
                        _myNode.SetI32Property(setting.ActualName, setting.Value.I32.Default);
                        break;
                    case ValueDataType.I16S:
                        _myNode.SetI16Property(setting.ActualName, setting.Value.I16.Default);
                        break;
                    // Enumerations are stored as I32. An item's number is its explicit Value when
                    // ValueSpecified is set; otherwise it is one more than the previous item's
                    // number, with the first item starting at 0. Example: items A, B (Value 5) and
                    // C with default C number as A=0, B=5, C=6, so 6 is stored.
                    case ValueDataType.Enumerations:
                        int defaultVal = 0;
                        foreach (DAQPlugin.Enum inum in setting.Value.Enumerations.Enum)
                        {
                            if (inum.ValueSpecified)
                                defaultVal = inum.Value;
                            // If no item name equals the default, the loop runs to the end and the
                            // stored number is one past the last item's number. An empty item list
                            // stores 0.
                            if (inum.Name == setting.Value.Enumerations.Default)
                                break;
                            defaultVal++;
                        }
                        _myNode.SetI32Property(setting.ActualName, defaultVal);
                        break;
                    case ValueDataType.Booleans:
                        _myNode.SetBooleanProperty(setting.ActualName, setting.Value.Boolean.Default);
                        break;
                }
            }
        }

        /// <summary>
        /// Finds the plugin file for this node, stores it in _plugin and returns whether one
        /// matched. error gathers the messages from plugin files that failed to load, one per line,
        /// for use in exception text.
        /// </summary>
        internal bool ReadPlugin(out string error)
        {
            PluginType pluginType = default(PluginType);
            StringBuilder exceptionMessage = new StringBuilder();
            // The node's TypeGUID decides which plugin kind may match. A TypeGUID not listed below
            // leaves pluginType at the enum's default value. A plugin declared as Both matches any
            // node kind.
            switch (_myNode.TypeGUID)
            {
                case "7755070C-1485-13A6-56E9A76A19C3486D":
                case "cb007fea-be21-4d5d-955c-7b79ed787936":
                    //CounterInput
                    pluginType = PluginType.CounterInput;
                    break;
                case "752db777-ef6c-46ec-bfb0-124f3214f4d1":
                    //CounterOutput
                    pluginType = PluginType.CounterOutput;
                    break;
                case "775506CE-1485-13A6-56A13E7139081FC2":
                    //AnalogInput
                    pluginType = PluginType.AnalogInput;
                    break;
                case "775506DD-1485-13A6-569AA9AEB5FBC117":
                    //AnalogOutput
                    pluginType = PluginType.AnalogOutput;
                    break;
                case "775506ED-1485-13A6-56B51E84EB822783":
                case "775506FD-1485-13A6-56399B676D4C3FBE":
                    //Channel
                    pluginType = PluginType.Channel;
                    break;
            }

            // Every .xml file in the DAQ Plugins folder under the common application data
            // directory is a candidate. GetProperties runs the same search.
            List<string> plugins = DirectoryUtilities.SearchFilesByPattern(DirectoryUtilities.CommonApplicationData + "\\System Explorer\\DAQ Plugins", "*.xml", false);

            bool pluginFound = false;

            foreach (string pluginFile in plugins)
            {
                string msg;
                DAQPlugin.DAQPlugin plugin;

                // GetPluginFromCache returns false for a file it can't load. That file's message,
                // if it has one, is added to the error text.
                if (DAQPlugin.DAQPlugin.GetPluginFromCache(pluginFile, out plugin, out msg))
                {
                    if (plugin.Plugin.PluginType == pluginType || plugin.Plugin.PluginType == PluginType.Both)
                    {
                        // GUIDs are compared with ordinal string equality, so letter case must
                        // match exactly. The first matching file wins and ends the scan, so load
                        // errors from files after it are never gathered.
                        if (plugin.Plugin.Node.GUID == PluginGUID)
                        {
                            _plugin = plugin;
                            pluginFound = true;
                            break;
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(msg))
                    {
                        exceptionMessage.Append(msg);
                        exceptionMessage.AppendLine();
                    }
                }
            }

            // When nothing matches, _plugin is left unchanged and may still hold an earlier
            // plugin.
            error = exceptionMessage.ToString();
            return pluginFound;
        }

        /// <summary>
        /// Each typed getter and setter follows the same rule. The name must be a setting of the
        /// loaded plugin, and its declared data type must match the accessor; otherwise an
        /// ArgumentException naming the property and the plugin is thrown before the node is read
        /// or written.
        /// </summary>
        internal void GetDoubleProperty(string propertyName, out double value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.Doubles))
                throw new ArgumentException(string.Format(Resources.InvalidDoubleProperty, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.GetDoubleProperty(propertyName, out value);
        }

        internal void GetU64Property(string propertyName, out ulong value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.U64S))
                throw new ArgumentException(string.Format(Resources.InvalidU64Property, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.GetU64Property(propertyName, out value);
        }

        internal void GetU32Property(string propertyName, out uint value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.U32S))
                throw new ArgumentException(string.Format(Resources.InvalidU32Property, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.GetU32Property(propertyName, out value);
        }

        internal void GetU16Property(string propertyName, out ushort value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.U16S))
                throw new ArgumentException(string.Format(Resources.InvalidU16Property, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.GetU16Property(propertyName, out value);
        }

        internal void GetI64Property(string propertyName, out long value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.I64S))
                throw new ArgumentException(string.Format(Resources.InvalidI64Property, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.GetI64Property(propertyName, out value);
        }

        internal void GetI32Property(string propertyName, out int value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.I32S))
                throw new ArgumentException(string.Format(Resources.InvalidI32Property, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.GetI32Property(propertyName, out value);
        }

        internal void GetI16Property(string propertyName, out short value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.I16S))
                throw new ArgumentException(string.Format(Resources.InvalidI16Property, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.GetI16Property(propertyName, out value);
        }

        /// <summary>
        /// Booleans is also GetPropertyType's placeholder type for unknown names. The &amp;&amp;
        /// check still rejects those names, because GetPropertyType returns false for them.
        /// </summary>
        internal void GetBooleanProperty(string propertyName, out bool value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.Booleans))
                throw new ArgumentException(string.Format(Resources.InvalidBooleanProperty, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.GetBooleanProperty(propertyName, out value);
        }

        internal void GetStringProperty(string propertyName, out string value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.String))
                throw new ArgumentException(string.Format(Resources.InvalidStringProperty, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.GetStringProperty(propertyName, out value);
        }

        /// <summary>
        /// Reads the stored I32 of an enumeration setting. It returns that number together with the
        /// name of the item whose computed number equals it, using the same numbering as
        /// SetDefaultProperties.
        /// </summary>
        internal void GetEnumProperty(string propertyName, out string enumString, out int enumValue)
        {
            // Scans the settings directly rather than calling GetPropertyType, because it also
            // needs the setting's enum item list.
            foreach (Setting setting in _plugin.Plugin.Node.Properties.Setting)
            {
                if (setting.ActualName == propertyName)
                {
                    // A name that matches a setting which isn't an enumeration breaks out to the
                    // final "not an enum property" exception, the same as an unknown name.
                    if (setting.Value.DataType != ValueDataType.Enumerations)
                        break;
                    _myNode.GetI32Property(propertyName, out enumValue);
                    int cur = 0;
                    foreach (DAQPlugin.Enum inum in setting.Value.Enumerations.Enum)
                    {
                        if (inum.ValueSpecified)
                            cur = inum.Value;
                        // Example: for items A, B (Value 5) and C, a stored 6 returns "C", while a
                        // stored 1 matches no item.
                        if (cur == enumValue)
                        {
                            enumString = inum.Name;
                            return;
                        }
                        cur++;
                    }
                    // A stored number that matches no item raises ApplicationException, unlike the
                    // name checks, which raise ArgumentException.
                    throw new ApplicationException(string.Format(Resources.InvalidEnumeration, enumValue, propertyName));
                }
            }
            throw new ArgumentException(string.Format(Resources.InvalidEnumProperty, propertyName, _plugin.Plugin.PluginName), "propertyName");
        }

        /// <summary>
        /// Lists the names and data types of the plugin's settings in declaration order, as two
        /// parallel arrays of equal length. It redoes the plugin search itself rather than relying
        /// on _plugin, and on a match it replaces _plugin just as ReadPlugin does.
        /// </summary>
        internal void GetProperties(out string[] propertyNames, out ValueDataType[] propertyTypes)
        {
            List<string> retSymbolNames = new List<string>();
            List<ValueDataType> retSymbolTypes = new List<ValueDataType>();
            List<string> plugins = DirectoryUtilities.SearchFilesByPattern(DirectoryUtilities.CommonApplicationData + "\\System Explorer\\DAQ Plugins", "*.xml", false);

            PluginType pluginType = default(PluginType);
            switch (_myNode.TypeGUID)
            {
                case "7755070C-1485-13A6-56E9A76A19C3486D":
                case "cb007fea-be21-4d5d-955c-7b79ed787936":
                    //CounterInput
                    pluginType = PluginType.CounterInput;
                    break;
                case "752db777-ef6c-46ec-bfb0-124f3214f4d1":
                    //CounterOutput
                    pluginType = PluginType.CounterOutput;
                    break;
                case "775506CE-1485-13A6-56A13E7139081FC2":
                    //AnalogInput
                    pluginType = PluginType.AnalogInput;
                    break;
                case "775506DD-1485-13A6-569AA9AEB5FBC117":
                    //AnalogOutput
                    pluginType = PluginType.AnalogOutput;
                    break;
                case "775506ED-1485-13A6-56B51E84EB822783":
                case "775506FD-1485-13A6-56399B676D4C3FBE":
                    //Channel
                    pluginType = PluginType.Channel;
                    break;
            }

            // Load failures are skipped silently here, and no error text is gathered.
            bool pluginFound = false;

            foreach (string pluginFile in plugins)
            {
                string msg;
                DAQPlugin.DAQPlugin plugin;

                if (DAQPlugin.DAQPlugin.GetPluginFromCache(pluginFile, out plugin, out msg))
                {
                    if (plugin.Plugin.PluginType == pluginType || plugin.Plugin.PluginType == PluginType.Both)
                    {
                        if (plugin.Plugin.Node.GUID == PluginGUID)
                        {
                            _plugin = plugin;
                            pluginFound = true;
                            break;
                        }
                    }
                }
            }
            // With no matching plugin both arrays are empty, even when _plugin holds an earlier
            // plugin.
            if (pluginFound)
            {
                // Plugin returns the _plugin that the loop just assigned.
                foreach (Setting setting in Plugin.Plugin.Node.Properties.Setting)
                {
                    retSymbolNames.Add(setting.ActualName);
                    retSymbolTypes.Add(setting.Value.DataType);
                }
                propertyNames = retSymbolNames.ToArray();
                propertyTypes = retSymbolTypes.ToArray();
            }
            else
            {
                propertyNames = new string[0];
                propertyTypes = new ValueDataType[0];
            }
        }

        /// <summary>
        /// Looks up a setting by exact ActualName; the first match wins if names repeat. Requires a
        /// loaded _plugin.
        /// </summary>
        internal bool GetPropertyType(string propertyName, out ValueDataType type)
        {
            bool retVal = false;
            // Booleans is only a placeholder for a name that isn't found. Callers must check the
            // returned bool before trusting type.
            type = ValueDataType.Booleans;
            foreach (Setting setting in _plugin.Plugin.Node.Properties.Setting)
            {
                if (setting.ActualName == propertyName)
                {
                    retVal = true;
                    type = setting.Value.DataType;
                    break;
                }
            }
            return retVal;
        }

        internal void SetDoubleProperty(string propertyName, double value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.Doubles))
                throw new ArgumentException(string.Format(Resources.InvalidDoubleProperty, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.SetDoubleProperty(propertyName, value);
        }

        internal void SetU64Property(string propertyName, ulong value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.U64S))
                throw new ArgumentException(string.Format(Resources.InvalidU64Property, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.SetU64Property(propertyName, value);
        }

        internal void SetU32Property(string propertyName, uint value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.U32S))
                throw new ArgumentException(string.Format(Resources.InvalidU32Property, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.SetU32Property(propertyName, value);
        }

        internal void SetU16Property(string propertyName, ushort value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.U16S))
                throw new ArgumentException(string.Format(Resources.InvalidU16Property, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.SetU16Property(propertyName, value);
        }

        internal void SetI64Property(string propertyName, long value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.I64S))
                throw new ArgumentException(string.Format(Resources.InvalidI64Property, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.SetI64Property(propertyName, value);
        }

        internal void SetI32Property(string propertyName, int value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.I32S))
                throw new ArgumentException(string.Format(Resources.InvalidI32Property, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.SetI32Property(propertyName, value);
        }

        internal void SetI16Property(string propertyName, short value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.I16S))
                throw new ArgumentException(string.Format(Resources.InvalidI16Property, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.SetI16Property(propertyName, value);
        }

        internal void SetBooleanProperty(string propertyName, bool value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.Booleans))
                throw new ArgumentException(string.Format(Resources.InvalidBooleanProperty, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.SetBooleanProperty(propertyName, value);
        }

        internal void SetStringProperty(string propertyName, string value)
        {
            ValueDataType type;
            if (!(GetPropertyType(propertyName, out type) && type == ValueDataType.String))
                throw new ArgumentException(string.Format(Resources.InvalidStringProperty, propertyName, _plugin.Plugin.PluginName), "propertyName");
            _myNode.SetStringProperty(propertyName, value);
        }

        /// <summary>
        /// Stores the number of the item named enumString, numbered as in SetDefaultProperties.
        /// Example: for items A, B (Value 5) and C, enumString "C" stores 6. Item names are
        /// compared exactly, and the first match wins if names repeat.
        /// </summary>
        internal void SetEnumProperty(string propertyName, string enumString)
        {
            foreach (Setting setting in _plugin.Plugin.Node.Properties.Setting)
            {
                if (setting.ActualName == propertyName)
                {
                    if (setting.Value.DataType != ValueDataType.Enumerations)
                        break;
                    int cur = 0;
                    foreach (DAQPlugin.Enum inum in setting.Value.Enumerations.Enum)
                    {
                        if (inum.ValueSpecified)
                            cur = inum.Value;
                        if (inum.Name == enumString)
                        {
                            _myNode.SetI32Property(propertyName, cur);
                            return;
                        }
                        cur++;
                    }
                    // A setting that exists but has no item with this name blames enumString, not
                    // propertyName.
                    throw new ArgumentException(string.Format(Resources.InvalidEnumeration, enumString, propertyName), "enumString");
                }
            }
            throw new ArgumentException(string.Format(Resources.InvalidEnumProperty, propertyName, _plugin.Plugin.PluginName), "propertyName");
        }

        /// <summary>
        /// Accepts a raw number only if some item's computed number equals it, then stores the
        /// number unchanged. Example: for items A, B (Value 5) and C, the accepted numbers are 0, 5
        /// and 6, and 1 is rejected.
        /// </summary>
        internal void SetEnumProperty(string propertyName, int value)
        {
            foreach (Setting setting in _plugin.Plugin.Node.Properties.Setting)
            {
                if (setting.ActualName == propertyName)
                {
                    if (setting.Value.DataType != ValueDataType.Enumerations)
                        break;
                    // Numbering restarts at 0 on every call, so it agrees with GetEnumProperty and
                    // SetDefaultProperties.
                    int cur = 0;
                    foreach (DAQPlugin.Enum inum in setting.Value.Enumerations.Enum)
                    {
                        if (inum.ValueSpecified)
                            cur = inum.Value;
                        if (cur == value)
                        {
                            _myNode.SetI32Property(propertyName, value);
                            return;
                        }
                        cur++;
                    }
                    throw new ArgumentException(string.Format(Resources.InvalidEnumeration, value, propertyName), "value");
                }
            }
            // Reached both for an unknown name and for a name whose setting isn't an enumeration.
            throw new ArgumentException(string.Format(Resources.InvalidEnumProperty, propertyName, _plugin.Plugin.PluginName), "propertyName");
        }

        #region Fields

        /// <summary>
        /// Plugin definition found by the last successful search. All setting lookups read it, so
        /// it must be non-null before any typed accessor is called.
        /// </summary>
        DAQPlugin.DAQPlugin _plugin;
        /// <summary>
        /// Node that holds the Plugin GUID and every property value. Only a constructor assigns it.
        /// </summary>
        BaseNodeType _myNode;

        #endregion
    }
}
