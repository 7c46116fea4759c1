/*
 * Builds an SCXI module section in the system definition tree and fills it with channel children
 * taken from the module type's System Explorer page. The public constructor writes an input config
 * property, runs base initialization, then calls InitializeFromXML, which reads the cached page
 * for the type GUID. From that page it stores the English name as the module type and parses a
 * type token and a point count, which decide whether analog inputs, analog outputs or digital
 * ports are created. Optional internal channels go under a separate "Internal Channels" section.
 * The Get accessors read direct children back by matching fixed type GUIDs, and the Add helpers
 * insert one node at a time.
 */
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.XMLReader;
using System;
using System.Linq;
using static NationalInstruments.VeriStand.SystemDefinitionAPI.DAQPluginUtility;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// SCXI module modelled on an SCXI module found in the system explorer.
    /// </summary>
    [Serializable]
    public class SCXIModule : Section
    {
        /// <summary>
        /// Constructor of new object.
        /// </summary>
        /// <param name="Name">Name of the module</param>
        /// <param name="TypeGUID">GUID of the module found from the System Explorer</param>
        /// <param name="numInternalChannels">Number of internal channels in SCXI module</param>
        public SCXIModule(string Name, string TypeGUID, ushort numInternalChannels)
            : base(new SectionType(Name, TypeGUID))
        {
            myNode.SetI32Property("SCXI Module input config", -1);
            Initialize();
            Error error;
            // InitializeFromXML writes properties and children into myNode, so it runs after
            // Initialize. It always ends with error set to NoError, so the check below only sees
            // an error if the last internal channel add reported one.
            InitializeFromXML(TypeGUID, out error);
            if (numInternalChannels > 0)
            {
                DAQInternalChannels internalChannels = new DAQInternalChannels("Internal Channels");
                // Internal channels are named "Channel 0" to "Channel n-1", so 3 gives Channel 0,
                // Channel 1 and Channel 2, each built with 0 as its second argument.
                for (ushort i = 0; i < numInternalChannels; ++i)
                {
                    internalChannels.AddInternalChannel(new DAQInternalChannel(string.Format("Channel {0}", i), 0), out error);
                }
                SectionType[] temp = new SectionType[]
                {
                    (SectionType)internalChannels.myNode
                };
                // The whole internal channel section is added as one child, and
                // DuplicateOp.Overwrite decides what happens if a matching child already exists.
                myNode.AddMultipleSectionType(ref temp, DuplicateOp.Overwrite);
            }

            if (error.IsError)
            {
                throw new VeriStandException(error);
            }
        }

        internal void InitializeFromXML(string GUID, out Error error)
        {
            // The page comes from the shared XML cache, indexed by the module's type GUID.
            var type = (NationalInstruments.VeriStand.SystemExplorer.SystemExplorerPage)XMLCache.theInstance.SystemExplorerPages[GUID];

            _SCXIModuleType = type.Name.eng;

            // AdditionalInformation holds semicolon-separated fields. The first field is
            // lowercased so it can match the lowercase cases below. The second field is the point
            // count and falls back to 0 if it is not an integer, so "Analog Input;8" yields
            // "analog input" and 8.
            string[] moduleInfo = type.AdditionalInformation.Split(";".ToCharArray());
            string typeToken = moduleInfo[0].ToLower();
            int numPoints;
            if (!int.TryParse(moduleInfo[1], out numPoints))
                numPoints = 0;


            // A token that matches no case adds no channels.
            switch (typeToken)
            {
                case "analog input":
                    {
                        // The default plugin GUID comes from the voltage input measurement type.
                        // The switch replaces it for the five listed models, reading back the
                        // module type stored just above, and any other model keeps the default.
                        string pluginGUID = DAQPluginUtility.GetPluginGUID(DAQMeasurementType.AnalogInputVoltage);
                        //switch for SCXI module type needed in order to get the correct GUIDs for AI channels
                        switch (SCXIModuleType)
                        {
                            case "SCXI-1126":
                                {
                                    pluginGUID = Properties.DAQPlugin.SCXI_1126_PluginGUID;
                                }
                                break;
                            case "SCXI-1520":
                                {
                                    pluginGUID = Properties.DAQPlugin.SCXI_1520_PluginGUID;
                                }
                                break;
                            case "SCXI-1530":
                                {
                                    pluginGUID = Properties.DAQPlugin.SCXI_1530_PluginGUID;
                                }
                                break;
                            case "SCXI-1531":
                            {
                                    pluginGUID = Properties.DAQPlugin.SCXI_1531_PluginGUID;
                                }
                                break;
                            case "SCXI-1540":
                            {
                                    pluginGUID = Properties.DAQPlugin.SCXI_1540_PluginGUID;
                                }
                            break;
                            default:
                                break;
                        }

                        // Inputs are named AI0 to AI(n-1), use the loop index as their index, and
                        // are marked as SCXI with this module's type before being added.
                        for (uint i = 0; i < numPoints; i++)
                        {
                            DAQAnalogInput ai = new DAQAnalogInput(string.Format("AI{0}", i), i, pluginGUID);
                            ai._IsSCXI = true;
                            ai._SCXIModuleType = SCXIModuleType;
                            AddAnalogInput(ai);
                        }
                    }
                    break;
                case "analog output":
                    {
                        for (uint i = 0; i < numPoints; i++)
                        {
                            // Each output AOi gets the same fixed arguments ("V", 0, -10, 10,
                            // voltage type, true) plus its index and this module's type.
                            AddAnalogOutput(new DAQAnalogOutput(string.Format("AO{0}", i), "V", 0, -10, 10, i, DAQAnalogChannelType.Voltage, true, SCXIModuleType));
                        }
                    }
                    break;
                case "digital input":
                    {
                        DAQDIOPort port = null;
                        for (uint i = 0; i < numPoints; i++)
                        {
                            // Points are grouped eight per port, so point i becomes line i%8 of
                            // port i/8. With 10 points, port 0 holds DI0 to DI7 and port 1 holds
                            // DI0 and DI1. Because i = 0 always starts a port, port is set before
                            // the first add.
                            if (i % 8 == 0)
                            {
                                port = new DAQDIOPort(i / 8, false);
                                AddDIOPort(port);
                            }

                            port.AddDigitalInput(new DAQDigitalInput(
                                string.Format("DI{0}", (i % 8)), false, (i % 8), (i / 8), true)
                                , out error);
                        }
                    }
                    break;
                case "digital output":
                    {
                        DAQDIOPort port = null;
                        for (uint i = 0; i < numPoints; i++)
                        {
                            if (i % 8 == 0)
                            {
                                port = new DAQDIOPort(i / 8, false);
                                AddDIOPort(port);
                            }

                            // Outputs use the same eight-lines-per-port grouping as the digital
                            // inputs above.
                            port.AddDigitalOutput(new DAQDigitalOutput(string.Format("DO{0}", (i % 8)), false, (i % 8), (i / 8), true),out error);
                        }
                    }
                    break;
            }
            // This overwrites whatever the per-line adds reported, so the method always returns
            // NoError.
            error = Error.NoError;
        }

        /// <summary>
        /// Wraps a node that already exists in storage. Its stored properties and children are used
        /// as they are, and no defaults are written.
        /// </summary>
        internal SCXIModule(BaseNodeType node)
        {
            this.myNode = (SectionType)node;
            // Initialize() cannot be called here because in this constructor, it cannot access any
            // variable in the node and they will be always be default.
        }

        internal SCXIModule(SectionType node)
        {
            this.myNode = node;
            // Initialize() cannot be called here because in this constructor, it cannot access any
            // variable in the node and they will be always be default.
        }

        internal SCXIModule()
        {
            myNode = null;
        }

        ~SCXIModule()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Backed by the "SCXI module type" string property on the node. It is written only in
        /// InitializeFromXML, from the page's English name, and the public property is read-only.
        /// </summary>
        internal virtual string _SCXIModuleType
        {
            get
            {
                string value;
                myNode.GetStringProperty("SCXI module type", out value);
                return value;
            }
            set
            {
                myNode.SetStringProperty("SCXI module type", value);
            }
        }

        /// <summary>
        /// Module type
        /// </summary>
        public virtual string SCXIModuleType { get { return _SCXIModuleType; } }

        #region Child node accessors
        /// <summary>
        /// Gets the anaolog input children
        /// </summary>
        /// <returns>Array of analoginputs</returns>
        public DAQAnalogInput[] GetAnalogInputs()
        {
            // Only direct children are scanned (traversal mode NoChildren). A child is kept when
            // its TypeGUID exactly equals this string, since string-array Contains is
            // case-sensitive. Each match is wrapped and passed through BaseNodeFixType, then cast
            // back.
            string[] ais = new string[]
            {
                "775506CE-1485-13A6-56A13E7139081FC2"
            };
            System.Collections.Generic.List<DAQAnalogInput> analogInputs = new System.Collections.Generic.List<DAQAnalogInput>();
            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType bnt in myNode.GetNodeChildren(false, NationalInstruments.VeriStand.SystemStorage.TraversalMode.NoChildren))
            {
                if (ais.Contains(bnt.TypeGUID))
                {
                    analogInputs.Add((DAQAnalogInput)Utilities.BaseNodeFixType(new DAQAnalogInput((NationalInstruments.VeriStand.SystemStorage.ChannelType)bnt)));
                }
            }
            return analogInputs.ToArray();
        }

        /// <summary>
        /// Gets the anaolog output children
        /// </summary>
        /// <returns>Array of analogoutputs</returns>
        public DAQAnalogOutput[] GetAnalogOutputs()
        {
            // Uses the same child scan as GetAnalogInputs, with the analog output type GUID.
            string[] aos = new string[]
            {
                "775506DD-1485-13A6-569AA9AEB5FBC117"
            };
            System.Collections.Generic.List<DAQAnalogOutput> analogOutputs = new System.Collections.Generic.List<DAQAnalogOutput>();
            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType bnt in myNode.GetNodeChildren(false, NationalInstruments.VeriStand.SystemStorage.TraversalMode.NoChildren))
            {
                if (aos.Contains(bnt.TypeGUID))
                {
                    analogOutputs.Add((DAQAnalogOutput)Utilities.BaseNodeFixType(new DAQAnalogOutput((NationalInstruments.VeriStand.SystemStorage.ChannelType)bnt)));
                }
            }
            return analogOutputs.ToArray();
        }

        /// <summary>
        /// Gets the digital ports 
        /// </summary>
        /// <returns>Array of DAQDIOPorts</returns>
        public DAQDIOPort[] GetDIOPorts()
        {
            // Ports are sections rather than channels, so matching children are wrapped as
            // SectionType.
            string[] dios = new string[]
            {
                "7755071C-1485-13A6-563FB4C0B9899C30"
            };
            System.Collections.Generic.List<DAQDIOPort> dioPorts = new System.Collections.Generic.List<DAQDIOPort>();
            foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType bnt in myNode.GetNodeChildren(false, NationalInstruments.VeriStand.SystemStorage.TraversalMode.NoChildren))
            {
                if (dios.Contains(bnt.TypeGUID))
                {
                    dioPorts.Add((DAQDIOPort)Utilities.BaseNodeFixType(new DAQDIOPort((NationalInstruments.VeriStand.SystemStorage.SectionType)bnt)));
                }
            }
            return dioPorts.ToArray();
        }

        #endregion

        #region AddNodes (Internal)

        /// <summary>
        /// A null input returns false without changing the node. Otherwise the single node is
        /// wrapped in a one-element array for the batch add call, and duplicates are overwritten.
        /// The result of that call is returned.
        /// </summary>
        internal bool AddAnalogInput(DAQAnalogInput analogInput)
        {
            if (analogInput == null)
            {
                return false;
            }

            ChannelType[] temp = new ChannelType[]
            {
                (ChannelType)analogInput.myNode,
            };
            return myNode.AddMultipleChannelType(ref temp, DuplicateOp.Overwrite);
        }

        internal bool AddAnalogOutput(DAQAnalogOutput analogOutput)
        {
            if (analogOutput == null)
            {
                return false;
            }

            ChannelType[] temp = new ChannelType[]
            {
                (ChannelType)analogOutput.myNode,
            };
            return myNode.AddMultipleChannelType(ref temp, DuplicateOp.Overwrite);
        }

        /// <summary>
        /// Works like AddAnalogInput, but adds the port as a section child, which keeps its digital
        /// lines under it.
        /// </summary>
        internal bool AddDIOPort(DAQDIOPort dioPort)
        {
            if (dioPort == null)
            {
                return false;
            }

            SectionType[] temp = new SectionType[]
            {
                (SectionType)dioPort.myNode,
            };
            return myNode.AddMultipleSectionType(ref temp, DuplicateOp.Overwrite);
        }
        #endregion
    }
}
