namespace NationalInstruments.VeriStand.SystemDefinitionAPI.FPGA_Support
{
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// Setting attached to a channel, parsed from one element child of Parameters; as with
    /// channels, the tag name selects the representation. It has no bit position, so the size from
    /// the table is not used.
    /// </summary>
    class FPGAParameter
    {
        internal string name;
        internal double value;
        internal string controlname;
        internal uint controloffset;
        internal uint representation;
        internal double scaling;
        internal double scalingoffset;
        internal byte scalingfxpwl;
        internal short scalingfxpiwl;
        internal uint scalingperiodpwm;

        /// <summary>
        /// Initializes a new instance of the FPGAParameter class
        /// </summary>
        internal FPGAParameter(XmlNode myElement)
        {
            controloffset = 0;  //This gets assigned later, when a physical control is created

            byte sizeInBits;
            double scaleMax;
            // A missing or unparsable Scale falls back to the type's range, e.g. 65535 for U16.
            FPGAChannel.GetRepSizeRangeTagName(myElement.Name, out representation, out sizeInBits, out scaleMax);

            XmlNode scaleNode = myElement.SelectSingleNode(@"Scale");
            if (scaleNode != null)
            {
                // Invariant culture, so the decimal point is always ".".
                if (!double.TryParse(scaleNode.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out scaling))
                    scaling = scaleMax;
            }
            else
                scaling = scaleMax;
            scaleNode = myElement.SelectSingleNode(@"Offset");
            if (scaleNode != null)
            {
                if (!double.TryParse(scaleNode.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out scalingoffset))
                    scalingoffset = 0;
            }
            else
                scalingoffset = 0;

            // A PWM period defaults to 100000, and fixed-point word lengths default to 0.
            FPGAChannel.GetFXPPWMProps(myElement, this.representation, out scalingperiodpwm, out scalingfxpiwl, out scalingfxpwl);

            XmlNode nameElement = myElement.SelectSingleNode(@"Name");
            if (nameElement != null)
                name = nameElement.InnerText;
            else
                name = string.Empty;
            // A missing ControlName becomes an empty string.
            nameElement = myElement.SelectSingleNode(@"ControlName");
            if (nameElement != null)
                controlname = nameElement.InnerText;
            else
                controlname = string.Empty;

            // The initial value is stored in value; a missing or unparsable one becomes 0.
            nameElement = myElement.SelectSingleNode(@"InitialValue");
            if (nameElement != null)
            {
                if (!double.TryParse(nameElement.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out this.value))
                    this.value = 0;
            }
            else
                this.value = 0;
        }

        /// <summary>
        /// Gets the name of the parameter
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the initial value of the parameter
        /// </summary>
        public double Value
        {
            get { return this.value; }
        }

        /// <summary>
        /// Gets the parameter name in the control panel
        /// </summary>
        public string ControlName
        {
            get { return this.controlname; }
        }

        /// <summary>
        /// Gets the offset for the parameter data in the Control panel cluster
        /// </summary>
        public uint ControlOffset
        {
            get { return this.controloffset; }
        }

        /// <summary>
        /// Gets the representation of the data of the parameter
        /// </summary>
        public uint Representation
        {
            get { return this.representation; }
        }

        /// <summary>
        /// Gets the scaling factor applied to raw data
        /// </summary>
        public double Scaling
        {
            get { return this.scaling; }
        }

        /// <summary>
        /// Gets the offset applied to raw data
        /// </summary>
        public double ScalingOffset
        {
            get { return this.scalingoffset; }
        }

        /// <summary>
        /// Gets the word length used for fixed-point representations
        /// </summary>
        public byte FXPWL
        {
            get { return this.scalingfxpwl; }
        }

        /// <summary>
        /// Gets the integer word length used for fixed-point representations
        /// </summary>
        public short FXPIWL
        {
            get { return this.scalingfxpiwl; }
        }

        /// <summary>
        /// Gets the PWM period for this control
        /// </summary>
        public double PeriodPWM
        {
            // The stored uint is widened to double, e.g. the default 100000 gives 100000.0.
            get { return this.scalingperiodpwm; }
        }

        /// <summary>
        /// Returns a string representing this parameter
        /// </summary>
        /// <returns>A string containing the parameter name</returns>
        public override string ToString()
        {
            return ToString(0);
        }

        /// <summary>
        /// Builds a string representation of the channel parameter
        /// </summary>
        /// <param name="depth">The depth of this parameter in the tree</param>
        /// <returns>A string representing the state of the FPGA channel parameter based on its depth</returns>
        internal string ToString(int depth)
        {
            // Example: depth 3 and name "Gain" give "| | +-<Param>Gain".
            return (FPGACategory.DepthString(depth)
                + "<Param>"
                + this.name
                + "\r\n");
        }
    }
}
