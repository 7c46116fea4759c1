using NationalInstruments.VeriStand.ClientAPI;
using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemStorage;
using System;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Contains the information of a device that is configured to use DAQ.  This includes the configuration of
    /// the physical channels that are exposed by this device.
    /// </summary>
    public class DAQDevice : Section
    {
        #region Properties

        /// <summary>Gets or sets the backplane reference clock.</summary>
        /// <value>The backplane reference clock.</value>
        public PXIBackplaneReferenceClock BackplaneReferenceClock
        {
            // The stored integer is cast without validation, so an out-of-range value reads back
            // as an undefined enum value.
            get { int tmpVal; myNode.GetI32Property("PXIBackplaneReferenceClock", out tmpVal); return ((PXIBackplaneReferenceClock)tmpVal); }
            set { myNode.SetI32Property("PXIBackplaneReferenceClock", (int)value); }
        }

        /// <summary>Gets or sets the product ID.</summary>
        /// <value>The product ID.</value>
        public UInt64 ProductID
        {
            get { UInt64 tmpVal; myNode.GetU64Property("Product ID", out tmpVal); return (tmpVal); }
            set { myNode.SetU64Property("Product ID", value); }
        }

        /// <summary>Gets or sets the product category.</summary>
        /// <value>The product category.</value>
        public Int32 ProductCategory
        {
            get { Int32 tmpVal; myNode.GetI32Property("Product Category", out tmpVal); return (tmpVal); }
            set { myNode.SetI32Property("Product Category", value); }
        }

        /// <summary>Gets or sets the name of the product.</summary>
        /// <value>The name of the product.</value>
        public string ProductName
        {
            get { string tmpVal; myNode.GetStringProperty("Product Name", out tmpVal); return (tmpVal); }
            set { myNode.SetStringProperty("Product Name", value); }
        }

        /// <summary>Gets or sets the input configuration.</summary>
        /// <value>The input configuration.</value>
        internal virtual DAQDeviceInputConfiguration _InputConfiguration
        {
            get { int tmpVal; myNode.GetI32Property("Input Configuration", out tmpVal); return ((DAQDeviceInputConfiguration)tmpVal); }
            set { myNode.SetI32Property("Input Configuration", (int)value); }
        }
        /// <summary>Gets or sets the input configuration.</summary>
        /// <value>The input configuration.</value>
        public virtual DAQDeviceInputConfiguration InputConfiguration { get { return _InputConfiguration; } set { _InputConfiguration = value; } }

        /// <summary>Gets or sets the daq conversion rate option.</summary>
        /// <value>The daq conversion rate option.</value>
        internal virtual DAQConversionRate _DAQConversionRateOption
        {
            // Stored as a 16-bit property. The enum is cast to ushort, so only values from 0 to
            // 65535 survive a write and read.
            get { ushort tmpVal; myNode.GetU16Property("Conversion Rate Option", out tmpVal); return ((DAQConversionRate)tmpVal); }
            set { myNode.SetU16Property("Conversion Rate Option", (ushort)value); }
        }
        /// <summary>Gets or sets the daq conversion rate option.</summary>
        /// <value>The daq conversion rate option.</value>
        public virtual DAQConversionRate DAQConversionRateOption { get { return _DAQConversionRateOption; } set { _DAQConversionRateOption = value; } }
        #endregion

        #region methods
        /// <summary>Creates the analog inputs.</summary>
        /// <param name="analogInputs">The analog inputs.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateAnalogInputs(out DAQAnalogInputs analogInputs)
        {
            Error error;
            analogInputs = CreateAnalogInputs(out error);
            return (!error.IsError);
        }

        /// <summary>
        /// Creates the analog inputs section and adds it to the DAQ Device.
        /// </summary>
        /// <param name="error">Error information.</param>
        /// <returns>
        /// A new instance of <see cref="DAQAnalogInputs"/> class.
        /// </returns>
        public DAQAnalogInputs CreateAnalogInputs(out Error error)
        {
            // If an analog input section exists in either sample mode, it is returned unchanged
            // along with a DuplicateNameOrGUID error.
            DAQAnalogInputs Result = this.GetAnalogInputSection();
            if (Result == null)
            {
                // The name is looked up from the single-point section GUID.
                Result = new DAQAnalogInputs(Utilities.GetLocalizedNameByGUID("77550680-1485-13A6-56222BCBF3D67F67"));

                // The new section is returned even when this add fails; the failure shows only in
                // error.
                this.AddAnalogInputs(Result, out error);
            }
            else
            {
                error = new Error(ErrorCode.DuplicateNameOrGUID, "Analog input section already exists.");
            }

            return Result;

        }

        /// <summary>
        /// Creates the analog inputs section, adds it to the DAQ Device and sets the Trigger mode.
        /// </summary>
        /// <param name="analogInputs">The analog inputs.</param>
        /// <param name="mode">Analog Trigger Mode, going to be added in the Device.</param>
        /// <returns></returns>
        public bool CreateAnalogInputs(out DAQAnalogInputs analogInputs, SampleMode mode)
        {
            Error error;
            analogInputs = this.CreateAnalogInputs(mode, out error);
            return (!error.IsError);
        }

        /// <summary>
        /// Creates the analog inputs section, adds it to the DAQ Device and sets the Trigger mode.
        /// </summary>
        /// <param name="mode">Analog Trigger Mode, going to be added in the Device.</param>
        /// <param name="error">Error information.</param>
        /// <returns>return the analog input</returns>
        public DAQAnalogInputs CreateAnalogInputs(SampleMode mode, out Error error)
        {
            // An existing section is returned as it is, so mode applies only to a newly created
            // section.
            DAQAnalogInputs Result = this.GetAnalogInputSection();
            if (Result == null)
            {
                // The name always comes from the single-point GUID, even for a waveform section.
                Result = new DAQAnalogInputs(Utilities.GetLocalizedNameByGUID("77550680-1485-13A6-56222BCBF3D67F67"), mode);

                this.AddAnalogInputs(Result, out error);
            }
            else
            {
                error = new Error(ErrorCode.DuplicateNameOrGUID, "Analog input section already exists.");
            }

            return Result;
        }

        #region AO
        /// <summary>Creates the analog outputs.</summary>
        /// <param name="analogOutputs">The analog outputs.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateAnalogOutputs(out DAQAnalogOutputs analogOutputs)
        {
            Error error;
            analogOutputs = this.CreateAnalogOutputs(out error);
            return (!error.IsError);

        }

        /// <summary>Creates the analog outputs.</summary>
        /// <param name="error">Error information.</param>
        /// <returns>An instance of the <see cref="DAQAnalogOutputs"/> class.</returns>
        public DAQAnalogOutputs CreateAnalogOutputs(out Error error)
        {
            // Same create-or-report-duplicate contract as CreateAnalogInputs, as are the counter,
            // digital, SCXI and internal channel versions below.
            DAQAnalogOutputs Result = this.GetAnalogOutputSection();
            if (Result == null)
            {
                Result = new DAQAnalogOutputs(Utilities.GetLocalizedNameByGUID("7755068F-1485-13A6-56B6F9724C6B7E7F"));

                this.AddAnalogOutputs(Result, out error);
            }
            else
            {
                error = new Error(ErrorCode.DuplicateNameOrGUID, "Analog output section already exists.");
            }

            return Result;
        }

        #endregion AO
        #region Counters
        /// <summary>Creates the counters.</summary>
        /// <param name="counters">The counters.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateCounters(out DAQCounters counters)
        {
            Error error;
            counters = this.CreateCounters(out error);
            return !error.IsError;
        }

        /// <summary>
        /// Creates the counters section and adds it to the DAQ Device.
        /// </summary>
        /// <param name="error">Error information.</param>
        /// <returns>An instance of the <see cref="DAQCounters"/> class.</returns>
        public DAQCounters CreateCounters(out Error error)
        {
            DAQCounters Result = this.GetCounterSection();
            if (Result == null)
            {
                Result = new DAQCounters(Utilities.GetLocalizedNameByGUID("775506BE-1485-13A6-56F5A61BC0B6E309"));

                this.AddCounters(Result, out error);
            }
            else
            {
                error = new Error(ErrorCode.DuplicateNameOrGUID, "Counter section already exists.");
            }

            return Result;
        }
        #endregion Counters

        #region DI
        /// <summary>Creates the digital inputs.</summary>
        /// <param name="digitalInputs">The digital inputs.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateDigitalInputs(out DAQDigitalInputs digitalInputs)
        {
            Error error;
            digitalInputs = this.CreateDigitalInputs(out error);
            return (!error.IsError);
        }

        /// <summary>
        /// Creates the digital inputs section and adds it to the DAQ Device.
        /// </summary>
        /// <param name="error">Error information.</param>
        /// <returns>An instance of the <see cref="DAQDigitalInputs"/> class.</returns>
        public DAQDigitalInputs CreateDigitalInputs(out Error error)
        {
            DAQDigitalInputs Result = this.GetDigitalInputSection();
            if (Result == null)
            {
                Result = new DAQDigitalInputs(Utilities.GetLocalizedNameByGUID("7755069F-1485-13A6-5611FCCCE7E29CCD"));

                this.AddDigitalInputs(Result, out error);
            }
            else
            {
                error = new Error(ErrorCode.DuplicateNameOrGUID, "Digital Input section already exists.");
            }

            return Result;
        }
        #endregion DI

        #region DO
        /// <summary>Creates the digital outputs.</summary>
        /// <param name="digitalOutputs">The digital outputs.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateDigitalOutputs(out DAQDigitalOutputs digitalOutputs)
        {
            Error error;
            digitalOutputs = this.CreateDigitalOutputs(out error);
            return (!error.IsError);
        }
        /// <summary>
        /// Creates the digital outputs section and adds it to the DAQ Device.
        /// </summary>
        /// <param name="error">Error information.</param>
        /// <returns>An instance of the <see cref="DAQDigitalOutputs"/> class.</returns>
        public DAQDigitalOutputs CreateDigitalOutputs(out Error error)
        {
            DAQDigitalOutputs Result = this.GetDigitalOutputSection();
            if (Result == null)
            {
                Result = new DAQDigitalOutputs(Utilities.GetLocalizedNameByGUID("775506AF-1485-13A6-56FF70AF05590A56"));

                this.AddDigitalOutputs(Result, out error);
            }
            else
            {
                error = new Error(ErrorCode.DuplicateNameOrGUID, "Digital Output section already exists.");
            }

            return Result;
        }
        #endregion DO

        #region SCXI
        /// <summary>Creates the SCXI chassis.</summary>
        /// <param name="scxiChassis">The SCXI chassis.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateSCXIChassis(out SCXIChassis scxiChassis)
        {
            Error error;
            scxiChassis = this.CreateSCXIChassis(out error);
            return (!error.IsError);
        }

        /// <summary>
        /// Creates the SCXI chassis section and adds it to the DAQ Device.
        /// </summary>
        /// <param name="error">Error information.</param>
        /// <returns>An instance of the <see cref="SCXIChassis"/> class.</returns>
        public SCXIChassis CreateSCXIChassis(out Error error)
        {
            SCXIChassis Result = this.GetSCXIChassisSection();
            if (Result == null)
            {
                Result = new SCXIChassis(Utilities.GetLocalizedNameByGUID("77550660-1485-13A6-566B70FDAD16361F"));

                this.AddSCXIChassis(Result, out error);
            }
            else
            {
                error = new Error(ErrorCode.DuplicateNameOrGUID, "SCXI Chassis section already exists.");
            }

            return Result;
        }
        #endregion SCXI

        #region Internal Channel
        /// <summary>Creates the internal channels.</summary>
        /// <param name="internalChannels">The internal channels.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool CreateInternalChannels(out DAQInternalChannels internalChannels)
        {
            Error error;
            internalChannels = this.CreateInternalChannels(out error);
            return (!error.IsError);
        }

        /// <summary>
        /// Creates the internal channels section and adds it to the DAQ Device.
        /// </summary>
        /// <param name="error">Error information.</param>
        /// <returns>An instance of the <see cref="DAQInternalChannels"/> class.</returns>
        public DAQInternalChannels CreateInternalChannels(out Error error)
        {
            DAQInternalChannels Result = this.GetInternalChannelsSection();
            if (Result == null)
            {
                Result = new DAQInternalChannels(Utilities.GetLocalizedNameByGUID("7755073B-1485-13A6-56E9DD589E79E46B"));

                this.AddInternalChannels(Result, out error);
            }
            else
            {
                error = new Error(ErrorCode.DuplicateNameOrGUID, "Internal Channel section already exists.");
            }

            return Result;
        }
        #endregion Internal Channel

        /// <summary>
        /// Populates the device with sections that indicate the number of each channel type (AI, AO, DI, DO and CTR)
        /// that the device has
        /// </summary>
        /// <param name="NumAIChannels">The number of analog input channels.</param>
        /// <param name="NumAOChannels">The number of analog output channels.</param>
        /// <param name="NumDIChannels">The number of digital input channels.</param>
        /// <param name="NumDOChannels">The number of digital output channels.</param>
        /// <param name="PortWidth">Width of the port.</param>
        public void PopulateDevice(UInt32 NumAIChannels, UInt32 NumAOChannels, UInt32 NumDIChannels,
                                    UInt32 NumDOChannels, UInt32 PortWidth)
        {
            // Shorthand with no counters and no internal channels; errors are thrown rather than
            // returned.
            Error tmpError;
            PopulateDevice(NumAIChannels, NumAOChannels, NumDIChannels, NumDOChannels, PortWidth,
                            new DAQCounterType[] { }, 0, out tmpError);
            if (tmpError.IsError)
            {
                throw new VeriStandException(tmpError);
            }
        }

        /// <summary>
        /// Populates the device with sections that indicate the number of each channel type (AI, AO, DI, DO and CTR)
        /// that the device has and the counters that are available on the device.
        /// </summary>
        /// <param name="NumAIChannels">The number of analog input channels.</param>
        /// <param name="NumAOChannels">The number of analog output channels.</param>
        /// <param name="NumDIChannels">The number of digital input channels.</param>
        /// <param name="NumDOChannels">The number of digital output channels.</param>
        /// <param name="PortWidth">Width of the port.</param>
        /// <param name="CounterTypes">The types of the count channels that exist.</param>
        /// <param name="NumInternalChannels">The number of internal channels.</param>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public void PopulateDevice(UInt32 NumAIChannels, UInt32 NumAOChannels, UInt32 NumDIChannels,
                                    UInt32 NumDOChannels, UInt32 PortWidth,
                                    DAQCounterType[] CounterTypes, UInt32 NumInternalChannels)
        {
            Error tmpError;
            PopulateDevice(NumAIChannels, NumAOChannels, NumDIChannels, NumDOChannels, PortWidth,
                            CounterTypes, NumInternalChannels, out tmpError);
            if (tmpError.IsError)
            {
                throw new VeriStandException(tmpError);
            }
        }

        /// <summary>
        /// Populates the device with sections that indicate the number of each channel type (AI, AO, DI, DO and CTR)
        /// that the device has and the counters that are available on the device.
        /// </summary>
        /// <param name="NumAIChannels">The number of analog input channels.</param>
        /// <param name="NumAOChannels">The number of analog output channels.</param>
        /// <param name="NumDIChannels">The number of digital input channels.</param>
        /// <param name="NumDOChannels">The number of digital output channels.</param>
        /// <param name="PortWidth">Width of the port.</param>
        /// <param name="CounterTypes">The types of the count channels that exist.</param>
        /// <param name="NumInternalChannels">The number of internal channels.</param>
        /// <param name="error">The error information.</param>
        public void PopulateDevice(UInt32 NumAIChannels, UInt32 NumAOChannels, UInt32 NumDIChannels,
                                    UInt32 NumDOChannels, UInt32 PortWidth,
                                    DAQCounterType[] CounterTypes, UInt32 NumInternalChannels, out Error error)
        {
            // Each step's Error is or-ed into tmpError, so later steps still run after one fails.
            // The combined result is handed back at the end.
            Error tmpError = Error.NoError;
            DAQAnalogInputs tmpAnalogInputs = null;
            DAQAnalogOutputs tmpAnalogOutputs = null;
            DAQDigitalInputs tmpDigitalInputs = null;
            DAQDigitalOutputs tmpDigitalOutputs = null;
            DAQCounters tmpCounters = null;
            DAQInternalChannels tmpInternalChannels = null;

            //Clear any existing sections.
            tmpAnalogInputs = GetAnalogInputSection();
            if (tmpAnalogInputs != null)
            {
                tmpAnalogInputs.RemoveNode();
            }
            tmpAnalogOutputs = GetAnalogOutputSection();
            if (tmpAnalogOutputs != null)
            {
                tmpAnalogOutputs.RemoveNode();
            }
            tmpDigitalInputs = GetDigitalInputSection();
            if (tmpDigitalInputs != null)
            {
                tmpDigitalInputs.RemoveNode();
            }
            tmpDigitalOutputs = GetDigitalOutputSection();
            if (tmpDigitalOutputs != null)
            {
                tmpDigitalOutputs.RemoveNode();
            }
            tmpCounters = GetCounterSection();
            if (tmpCounters != null)
            {
                tmpCounters.RemoveNode();
            }
            // The SCXI chassis section is removed too but never recreated below, so a populated
            // device has none.
            SCXIChassis tmpSCXIChassis = GetSCXIChassisSection();
            if(tmpSCXIChassis != null)
            {
                tmpSCXIChassis.RemoveNode();
            }
            tmpInternalChannels = GetInternalChannelsSection();
            if (tmpInternalChannels != null)
            {
                tmpInternalChannels.RemoveNode();
            }

            // Reset so each local refers only to a section created below, or stays null when its
            // count is zero.
            tmpAnalogInputs = null;
            tmpAnalogOutputs = null;
            tmpDigitalInputs = null;
            tmpDigitalOutputs = null;
            tmpCounters = null;
            tmpInternalChannels = null;

            //Create the remainder of the sections based on the given populated section and channel information.
            if (NumAIChannels > 0)
            {
                // If the section could not be attached, the returned section is still used.
                // Channels are added to it, and their errors are accumulated as well.
                tmpAnalogInputs = CreateAnalogInputs(out error); tmpError |= error;

                for (UInt32 i = 0; i < NumAIChannels; i++)
                {
                    // The channel index is the loop counter, so n channels are numbered 0 to n-1
                    // and named to match.
                    tmpAnalogInputs.AddAnalogInput(new DAQAnalogInput(String.Format("AI{0}", i),
                                                                    String.Empty,
                                                                    0.0, -10.0, 10.0,
                                                                    i, DAQAnalogChannelType.Voltage, false, String.Empty), out error); tmpError |= error;
                }
            }

            if (NumAOChannels > 0)
            {
                tmpAnalogOutputs = CreateAnalogOutputs(out error); tmpError |= error;

                for (UInt32 j = 0; j < NumAOChannels; j++)
                {
                    tmpAnalogOutputs.AddAnalogOutput(new DAQAnalogOutput(String.Format("AO{0}", j),
                                                                    String.Empty,
                                                                    0.0, -10.0, 10.0,
                                                                    j, DAQAnalogChannelType.Voltage, false, String.Empty), out error); tmpError |= error;
                }
            }

            // These record where the digital inputs end, as the last port number and the last line
            // index in it, so the outputs continue from the next line.
            UInt32 tmpPortNumber = 0;
            UInt32 tmpPortWidth = 0;

            if (NumDIChannels > 0)
            {
                tmpDigitalInputs = CreateDigitalInputs(out error); tmpError |= error;

                DAQDIOPort tmpDIOPort = null;
                for (UInt32 i = 0; i < NumDIChannels; i++)
                {
                    // PortWidth must be nonzero whenever digital channels are requested; the
                    // unsigned modulo throws DivideByZeroException on zero. A new port starts
                    // every PortWidth lines. With PortWidth 8 and 10 inputs, port 0 holds DI0..DI7
                    // and port 1 holds DI0..DI1, leaving tmpPortNumber 1 and tmpPortWidth 1.
                    if (i % PortWidth == 0)
                    {
                        tmpDIOPort = new DAQDIOPort(i / PortWidth, false);
                        tmpDigitalInputs.AddDIOPort(tmpDIOPort, out error); tmpError |= error;
                        tmpPortNumber = i / PortWidth;
                    }
                    // Line names restart in each port, so the same name appears once per port.
                    tmpDIOPort.AddDigitalInput(new DAQDigitalInput(String.Format("DI{0}", i % PortWidth),
                                                                    false,
                                                                    i % PortWidth, i / PortWidth, false), out error); tmpError |= error;
                    tmpPortWidth = i % PortWidth;
                }
            }

            if (NumDOChannels > 0)
            {
                tmpDigitalOutputs = CreateDigitalOutputs(out error); tmpError |= error;

                DAQDIOPort tmpDIOPort = null;
                if (NumDIChannels > 0)
                    tmpPortWidth++;
                // j counts line positions from the start of port tmpPortNumber. With PortWidth 8,
                // 10 inputs and 8 outputs, j runs 2..9. DO2..DO7 go to port 1 and DO0..DO1 to port
                // 2, while DI0..DI1 stay on port 1 in the input section.
                for (UInt32 j = tmpPortWidth; j < NumDOChannels + tmpPortWidth; j++)
                {
                    // The j == tmpPortWidth test opens a port for the first output even when it
                    // starts mid-port. When the inputs end on a port boundary, as with 8 inputs of
                    // width 8, tmpPortWidth becomes 8 and the outputs start on a fresh port 1.
                    if (j % PortWidth == 0 || j == tmpPortWidth)
                    {
                        tmpDIOPort = new DAQDIOPort(j / PortWidth + tmpPortNumber, false);
                        tmpDigitalOutputs.AddDIOPort(tmpDIOPort, out error); tmpError |= error;
                    }
                    tmpDIOPort.AddDigitalOutput(new DAQDigitalOutput(String.Format("DO{0}", j % PortWidth),
                                                                    false,
                                                                    j % PortWidth, j / PortWidth + tmpPortNumber, false), out error); tmpError |= error;
                }
            }

            // CounterTypes must not be null. An empty array skips the counters section entirely.
            if (CounterTypes.Length > 0)
            {
                tmpCounters = CreateCounters(out error); tmpError |= error;

                // counterNumber advances only for recognised types, so the names CTR0, CTR1, ...
                // and the counter numbers stay consecutive. Unrecognised entries use no number.
                uint counterNumber = 0;
                foreach (DAQCounterType type in CounterTypes)
                {
                    string s = String.Format("CTR{0}", counterNumber);
                    switch (type)
                    {
                        case DAQCounterType.CountUpDown:
                            {
                                tmpCounters.AddCounter(new DAQCountUpDown(s, String.Empty, counterNumber, 0.0, DAQCounterCountMode.Up, DAQCounterEdge.Rising, null), out error); tmpError |= error;
                                counterNumber++;
                            } break;
                        case DAQCounterType.FrequencyMeasurement:
                            {
                                tmpCounters.AddCounter(new DAQFrequencyMeasurement(s, String.Empty, counterNumber, 0.0, 100.0, 0.0, DAQCounterEdge.Rising), out error); tmpError |= error;
                                counterNumber++;
                            } break;
                        case DAQCounterType.PeriodMeasurement:
                            {
                                tmpCounters.AddCounter(new DAQPeriodMeasurement(s, String.Empty, counterNumber, 0.0, 1.0, 0.0, DAQCounterEdge.Rising), out error); tmpError |= error;
                                counterNumber++;
                            } break;
                        case DAQCounterType.PositionMeasurement:
                            {
                                tmpCounters.AddCounter(new DAQPositionMeasurement(s, String.Empty, counterNumber, 0.0, DAQCounterDecoding.Decoding1X, DAQCounterZIndexMode.AHighBHigh), out error); tmpError |= error;
                                counterNumber++;
                            } break;
                        default:
                            // This continue sits inside the foreach, so it moves to the next
                            // counter type and does not end the loop.
                            continue;
                    }
                }
            }

            if (NumInternalChannels > 0)
            {
                tmpInternalChannels = CreateInternalChannels(out error); tmpError |= error;
                for (int i = 0; i < NumInternalChannels; i++)
                {
                    tmpInternalChannels.AddInternalChannel(new DAQInternalChannel(String.Format("Channel {0}", i), 0.0), out error); tmpError |= error;
                }
            }

            // Replaces the last step's error with the combined one. When every count is zero and
            // CounterTypes is empty, this is the only assignment of the out parameter.
            error = tmpError;
        }

        /// <summary>
        /// Used by the deserialization methods to create the class instance.
        /// </summary>
        /// <param name="node">The node.</param>
        internal DAQDevice(BaseNodeType node)
        {
            // A node that is not a SectionType makes this cast throw InvalidCastException.
            myNode = (NationalInstruments.VeriStand.SystemStorage.SectionType)node;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DAQDevice"/> class.
        /// </summary>
        /// <param name="node">The node.</param>
        internal DAQDevice(SectionType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Used for serialization purpose only
        /// </summary>
        internal DAQDevice()
        {
            myNode = null;
        }

        #endregion methods

        #region ClassContructors

        /// <summary>
        /// Initializes an instance of the class.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="Description">The description.</param>
        /// <param name="InputConfiguration">The input configuration.</param>
        public DAQDevice(string Name, String Description, DAQDeviceInputConfiguration InputConfiguration)
        {
            myNode = new NationalInstruments.VeriStand.SystemStorage.SectionType(Name, "77550632-1485-13A6-562E22989AF1271F");

            Initialize();

            // Set after Initialize, which writes defaults, so the caller's description and input
            // configuration are kept.
            _Description = Description;
            _InputConfiguration = InputConfiguration;
        }

        /// <summary>
        /// Initializes an instance of the class.  By using these parameters it will create the appropriate
        /// sub-sections indicated by the section counts.  By doing this, the user doesn't have to create a variety
        /// of new DAQChannels, add them to a DAQSection and add those to the device.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="Description">The description.</param>
        /// <param name="InputConfiguration">The input configuration.</param>
        /// <param name="NumAIChannels">The number of analog input channels.</param>
        /// <param name="NumAOChannels">The number of analog output channels.</param>
        /// <param name="NumDIChannels">The number of digital input channels.</param>
        /// <param name="NumDOChannels">The number of digital output channels.</param>
        /// <param name="PortWidth">Width of the port.</param>
        public DAQDevice(string Name, String Description, DAQDeviceInputConfiguration InputConfiguration,
                            UInt32 NumAIChannels, UInt32 NumAOChannels, UInt32 NumDIChannels, UInt32 NumDOChannels,
                            ushort PortWidth)
            : this(Name, Description, InputConfiguration, NumAIChannels, NumAOChannels, NumDIChannels, NumDOChannels,
                        PortWidth, new DAQCounterType[] { }, 0)
        {

        }

        /// <summary>
        /// Initializes an instance of the class.  By using these parameters it will create the appropriate
        /// sub-sections indicated by the section counts.  By doing this, the user doesn't have to create a variety
        /// of new DAQChannels, add them to a DAQSection and add those to the device.  This constructor also
        /// adds counter inputs to/from the device, indicated by the CounterTypes array.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="Description">The description.</param>
        /// <param name="InputConfiguration">The input configuration.</param>
        /// <param name="NumAIChannels">The number of analog input channels.</param>
        /// <param name="NumAOChannels">The number of analog output channels.</param>
        /// <param name="NumDIChannels">The number of digital input channels.</param>
        /// <param name="NumDOChannels">The number of digital output channels.</param>
        /// <param name="PortWidth">Width of the port.</param>
        /// <param name="CounterTypes">The types of the count channels that exist.</param>
        /// <param name="NumInternalChannels">The number of internal channels.</param>
        public DAQDevice(string Name, String Description, DAQDeviceInputConfiguration InputConfiguration,
                            UInt32 NumAIChannels, UInt32 NumAOChannels, UInt32 NumDIChannels, UInt32 NumDOChannels,
                            ushort PortWidth, DAQCounterType[] CounterTypes, UInt32 NumInternalChannels)
        {
            myNode = new NationalInstruments.VeriStand.SystemStorage.SectionType(Name, "77550632-1485-13A6-562E22989AF1271F");

            Initialize();

            _Description = Description;
            _InputConfiguration = InputConfiguration;

            // Set after Initialize, so the given width replaces its default of 8. PopulateDevice
            // uses the argument directly, not this stored value.
            _PortWidth = PortWidth;

            Error tmpError;

            PopulateDevice(NumAIChannels, NumAOChannels, NumDIChannels, NumDOChannels, PortWidth,
                            CounterTypes, NumInternalChannels, out tmpError);
            // Any accumulated error is thrown, so the caller never receives a device whose
            // population partly failed.
            if (tmpError.IsError)
            {
                throw new VeriStandException(tmpError);
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="DAQDevice" /> class.
        /// </summary>
        ~DAQDevice()
        {
            myNode = null;
        }
        #endregion ClassConstructors

        #region Initialize
        /// <summary>Initializes this instance.</summary>
        internal override void Initialize()
        {
            // Defaults for a new device. Wrappers built from an existing node do not run this and
            // keep their stored values.
            base.Initialize();

            #region HWTSP AI
            this.myNode.SetBooleanProperty("HWTSP AI", false);
            #endregion HWTSP AI
            #region Port Width
            // Port Width is a 16-bit property, matching the ushort PortWidth accessors.
            this.myNode.SetU16Property("Port Width", 8);
            #endregion Port Width
            #region HWTSP AO
            this.myNode.SetBooleanProperty("HWTSP AO", false);
            #endregion HWTSP AO
            #region Product ID
            this.ProductID = 0;
            #endregion Product ID
            #region Product Name
            this.ProductName = "Not Specified";
            #endregion Product Name
            #region Product Category
            this.ProductCategory = 0;
            #endregion Product Category
        }
        #endregion Initialize

        #region DAQDevicePrimaryData

        /// <summary>Gets or sets the turn off hw timed single point ai.</summary>
        /// <value>The turn off hw timed single point ai.</value>
        internal virtual bool _TurnOffHWTimedSinglePointAI
        {
            get { bool tmpBool; this.myNode.GetBooleanProperty("HWTSP AI", out tmpBool); return tmpBool; }
            set { this.myNode.SetBooleanProperty("HWTSP AI", value); }
        }
        /// <summary>Gets or sets the turn off hw timed single point ai.</summary>
        /// <value>The turn off hw timed single point ai.</value>
        public virtual bool TurnOffHWTimedSinglePointAI { get { return _TurnOffHWTimedSinglePointAI; } set { _TurnOffHWTimedSinglePointAI = value; } }

        /// <summary>Gets or sets the Width of the port.</summary>
        /// <value>The Width of the port.</value>
        internal virtual ushort _PortWidth
        {
            get { ushort tmpVal; this.myNode.GetU16Property("Port Width", out tmpVal); return tmpVal; }
            set { this.myNode.SetU16Property("Port Width", value); }
        }
        /// <summary>Gets or sets the Width of the port.</summary>
        /// <value>The Width of the port.</value>
        public virtual ushort PortWidth { get { return _PortWidth; } set { _PortWidth = value; } }

        /// <summary>Gets or sets the turn off hw timed single point ao.</summary>
        /// <value>The turn off hw timed single point ao.</value>
        internal virtual bool _TurnOffHWTimedSinglePointAO
        {
            get { bool tmpBool; this.myNode.GetBooleanProperty("HWTSP AO", out tmpBool); return tmpBool; }
            set { this.myNode.SetBooleanProperty("HWTSP AO", value); }
        }
        /// <summary>Gets or sets the turn off hw timed single point ao.</summary>
        /// <value>The turn off hw timed single point ao.</value>
        public virtual bool TurnOffHWTimedSinglePointAO { get { return _TurnOffHWTimedSinglePointAO; } set { _TurnOffHWTimedSinglePointAO = value; } }
        #endregion DAQDevicePrimaryData

        #region getters
        /// <summary>Gets the type of the analog input section.</summary>
        /// <returns></returns>
        public DAQAnalogInputs GetAnalogInputSection()
        {
            // Both the single-point and the waveform section GUIDs are accepted, so the section is
            // found whatever its sample mode.
            string[] types = new string[]{"77550680-1485-13A6-56222BCBF3D67F67",
                                          "5C66C5ED-AAF0-446D-B23E-317FB174858C"};

            // The foreach casts each child to SectionType, so a child of any other type throws
            // InvalidCastException. The first match is returned, or null when none matches.
            foreach (SectionType section in myNode.GetNodeChildren(false, TraversalMode.BreadthFirst))
            {
                if (types.Contains(section.TypeGUID))
                    return (DAQAnalogInputs)Utilities.BaseNodeFixType(new DAQAnalogInputs(section));
            }
            return null;
        }

        /// <summary>Gets the type of the analog output section.</summary>
        /// <returns></returns>
        public DAQAnalogOutputs GetAnalogOutputSection()
        {
            string[] types = new string[]{"7755068F-1485-13A6-56B6F9724C6B7E7F"};

            foreach (SectionType section in myNode.GetNodeChildren(false, TraversalMode.BreadthFirst))
            {
                if (types.Contains(section.TypeGUID))
                    return (DAQAnalogOutputs)Utilities.BaseNodeFixType(new DAQAnalogOutputs(section));
            }
            return null;
        }

        /// <summary>Gets the type of the counter section.</summary>
        /// <returns></returns>
        public DAQCounters GetCounterSection()
        {
            string[] types = new string[]{"775506BE-1485-13A6-56F5A61BC0B6E309"};

            foreach (SectionType section in myNode.GetNodeChildren(false, TraversalMode.BreadthFirst))
            {
                if (types.Contains(section.TypeGUID))
                    return (DAQCounters)Utilities.BaseNodeFixType(new DAQCounters(section));
            }
            return null;
        }

        /// <summary>Gets the type of the digital input section.</summary>
        /// <returns></returns>
        public DAQDigitalInputs GetDigitalInputSection()
        {
            string[] types = new string[]{"7755069F-1485-13A6-5611FCCCE7E29CCD"};

            foreach (SectionType section in myNode.GetNodeChildren(false, TraversalMode.BreadthFirst))
            {
                if (types.Contains(section.TypeGUID))
                    return (DAQDigitalInputs)Utilities.BaseNodeFixType(new DAQDigitalInputs(section));
            }
            return null;
        }

        /// <summary>Gets the type of the digital output section.</summary>
        /// <returns></returns>
        public DAQDigitalOutputs GetDigitalOutputSection()
        {
            string[] types = new string[]{"775506AF-1485-13A6-56FF70AF05590A56"};

            foreach (SectionType section in myNode.GetNodeChildren(false, TraversalMode.BreadthFirst))
            {
                if (types.Contains(section.TypeGUID))
                    return (DAQDigitalOutputs)Utilities.BaseNodeFixType(new DAQDigitalOutputs(section));
            }
            return null;
        }

        /// <summary>Gets the type of the SCXI chassis section.</summary>
        /// <returns></returns>
        public SCXIChassis GetSCXIChassisSection()
        {
            string[] types = new string[]{"77550660-1485-13A6-566B70FDAD16361F"};

            foreach (SectionType section in myNode.GetNodeChildren(false, TraversalMode.BreadthFirst))
            {
                if (types.Contains(section.TypeGUID))
                    return (SCXIChassis)Utilities.BaseNodeFixType(new SCXIChassis(section));
            }
            return null;
        }

        /// <summary>Gets the type of the internal channel section.</summary>
        /// <returns></returns>
        public DAQInternalChannels GetInternalChannelsSection()
        {
            string[] types = new string[]{"7755073B-1485-13A6-56E9DD589E79E46B"};

            foreach (SectionType section in myNode.GetNodeChildren(false, TraversalMode.BreadthFirst))
            {
                if (types.Contains(section.TypeGUID))
                    return (DAQInternalChannels)Utilities.BaseNodeFixType(new DAQInternalChannels(section));
            }
            return null;
        }
        #endregion getter

        #region add
        #region Analog Input
        /// <summary>Adds the analog inputs.</summary>
        /// <param name="analogInputs">The analog inputs.</param>
        /// <returns></returns>
        internal bool AddAnalogInputs(DAQAnalogInputs analogInputs) { Error error; return AddAnalogInputs(analogInputs, out error); }

        /// <summary>
        /// Adds the analog inputs section to the DAQ Device.
        /// </summary>
        /// <param name="analogInputs">The analog inputs section.</param>
        /// <param name="error">Error information.</param>
        /// <returns>The boolean value indicating whether the section is added successfully or not.</returns>
        internal bool AddAnalogInputs(DAQAnalogInputs analogInputs, out Error error)
        {
            // A null section is reported with ErrorCode.SectionNotFound, as in the other add
            // methods below.
            if (analogInputs == null)
            {
                error = new Error(ErrorCode.SectionNotFound, "Analog Inputs to add cannot be null.");
                return false;
            }

            SectionType[] sectionTypes = new SectionType[] { (SectionType)analogInputs.myNode };

            try
            {
                error = Error.NoError;
                // The Create methods look for an existing section before calling this, so a second
                // section of the same kind is normally caught there first.
                return (myNode.AddMultipleSectionType(ref sectionTypes, DuplicateOp.Fail));
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        #endregion Analog Input

        #region Analog Output
        /// <summary>Adds the analog outputs.</summary>
        /// <param name="analogOutputs">The analog outputs.</param>
        /// <returns></returns>
        internal bool AddAnalogOutputs(DAQAnalogOutputs analogOutputs, out Error error)
        {
            if (analogOutputs == null)
            {
                error = new Error(ErrorCode.SectionNotFound, "Analog Outputs to add cannot be null.");
                return false;
            }

            SectionType[] sectionTypes = new SectionType[] { (SectionType)analogOutputs.myNode };

            try
            {
                error = Error.NoError;
                return (myNode.AddMultipleSectionType(ref sectionTypes, DuplicateOp.Fail));
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
        #endregion Analog Output

        #region Counters
        /// <summary>Adds the counters.</summary>
        /// <param name="counters">The counters.</param>
        /// <returns></returns>
        internal bool AddCounters(DAQCounters counters, out Error error)
        {
            if (counters == null)
            {
                error = new Error(ErrorCode.SectionNotFound, "Counters to add cannot be null.");
                return false;
            }

            SectionType[] sectionTypes = new SectionType[] { (SectionType)counters.myNode };

            try
            {
                error = Error.NoError;
                return (myNode.AddMultipleSectionType(ref sectionTypes, DuplicateOp.Fail));
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
        #endregion Counters


        #region Digital Input
        /// <summary>Adds the digital inputs.</summary>
        /// <param name="digitalInputs">The digital inputs.</param>
        /// <returns></returns>
        internal bool AddDigitalInputs(DAQDigitalInputs digitalInputs, out Error error)
        {
            if (digitalInputs == null)
            {
                error = new Error(ErrorCode.SectionNotFound, "Digital Inputs to add cannot be null.");
                return false;
            }

            SectionType[] sectionTypes = new SectionType[] { (SectionType)digitalInputs.myNode };

            try
            {
                error = Error.NoError;
                return (myNode.AddMultipleSectionType(ref sectionTypes, DuplicateOp.Fail));
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
        #endregion Digital Input

        #region Digital Output
        /// <summary>Adds the digital outputs.</summary>
        /// <param name="digitalOutputs">The digital outputs.</param>
        /// <returns></returns>
        internal bool AddDigitalOutputs(DAQDigitalOutputs digitalOutputs, out Error error)
        {
            if (digitalOutputs == null)
            {
                error = new Error(ErrorCode.SectionNotFound, "Digital Outputs to add cannot be null.");
                return false;
            }

            SectionType[] sectionTypes = new SectionType[] { (SectionType)digitalOutputs.myNode };

            try
            {
                error = Error.NoError;
                return (myNode.AddMultipleSectionType(ref sectionTypes, DuplicateOp.Fail));
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
        #endregion Digital Output

        #region SCXI
        /// <summary>Adds the SCXI chassis.</summary>
        /// <param name="chassis">The chassis.</param>
        /// <returns></returns>
        internal bool AddSCXIChassis(SCXIChassis chassis, out Error error)
        {
            if (chassis == null)
            {
                error = new Error(ErrorCode.SectionNotFound, "SCXI Chassis to add cannot be null.");
                return false;
            }

            SectionType[] sectionTypes = new SectionType[] { (SectionType)chassis.myNode };

            try
            {
                error = Error.NoError;
                return (myNode.AddMultipleSectionType(ref sectionTypes, DuplicateOp.Fail));
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
        #endregion SCXI

        #region Internal Channel
        /// <summary>Adds the internal channels.</summary>
        /// <param name="internalChannels">The internal channels.</param>
        /// <returns></returns>
        internal bool AddInternalChannels(DAQInternalChannels internalChannels, out Error error)
        {
            if (internalChannels == null)
            {
                error = new Error(ErrorCode.SectionNotFound, "Internal Channels to add cannot be null.");
                return false;
            }

            SectionType[] sectionTypes = new SectionType[] { (SectionType)internalChannels.myNode };

            try
            {
                error = Error.NoError;
                return (myNode.AddMultipleSectionType(ref sectionTypes, DuplicateOp.Fail));
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
        #endregion Internal Channel
        #endregion add
    }

}
