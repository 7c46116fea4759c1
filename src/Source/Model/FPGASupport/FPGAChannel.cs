/*
 * Builds one DMA channel from an XML element whose tag name selects the data type, such as U16 or
 * FXPI32. The constructor reads scale, offset, fixed-point or PWM settings, naming text, the
 * initial value and child parameters, each falling back to a default when missing or unparsable.
 * It also advances a bit counter owned by the caller by the type's size, so consecutive channels
 * in one packet get packed bit offsets. The static helpers GetRepSizeRangeTagName and
 * GetFXPPWMProps are shared with FPGAParameter, and ToString(depth) plugs into the tree text that
 * FPGACategory draws.
 */
namespace NationalInstruments.VeriStand.SystemDefinitionAPI.FPGA_Support
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;

    public class FPGAChannel
    {
        /// <summary>
        /// Representation codes stored in Representation. GetRepSizeRangeTagName chooses one of
        /// them from the element's tag name.
        /// </summary>
        internal const uint Rep_Boolean = 0;
        internal const uint Rep_FXPI32 = 10;
        internal const uint Rep_FXPI64 = 12;
        internal const uint Rep_FXPU32 = 9;
        internal const uint Rep_FXPU64 = 11;
        internal const uint Rep_I16 = 4;
        internal const uint Rep_I32 = 6;
        internal const uint Rep_I64 = 8;
        internal const uint Rep_I8 = 2;
        internal const uint Rep_Invalid = 15;
        internal const uint Rep_PWM = 13;
        internal const uint Rep_U16 = 3;
        internal const uint Rep_U32 = 5;
        internal const uint Rep_U64 = 7;
        internal const uint Rep_U8 = 1;
        internal const uint Rep_Void = 14;

        internal string category;
        /// <summary>
        /// Bit position of this channel inside its packet, taken from the caller's running counter
        /// before it is advanced.
        /// </summary>
        internal byte bitoffset;
        /// <summary>
        /// The constructor always sets this to 0. It is exposed through DataOffset.
        /// </summary>
        internal int dataoffset;
        internal string description;
        internal bool iswrite;
        internal double initialvalue;
        internal string name;
        internal List<FPGAParameter> parameters;
        /// <summary>
        /// Zero-based index of the packet, counted in document order within its read or write
        /// section.
        /// </summary>
        internal uint packetindex;
        internal uint representation;
        /// <summary>
        /// Taken from the Scale element. When that element is missing or unparsable, it defaults to
        /// the type's range from GetRepSizeRangeTagName, for example 255 for U8.
        /// </summary>
        internal double scaling;
        internal double scalingoffset;
        internal byte scalingfxpwl;
        /// <summary>
        /// Meaningful only for fixed-point representations; other types leave it 0.
        /// </summary>
        internal short scalingfxpiwl;
        /// <summary>
        /// Meaningful only for PWM channels; other types leave it 0.
        /// </summary>
        internal uint scalingperiodpwm;
        internal string symbol;
        internal string unit;

        /// <summary>
        /// Fills only the settings that apply to the representation and zeroes the rest. For PWM,
        /// the period comes from PWMPeriod and falls back to 100000. For the four fixed-point
        /// codes, FXPWL is parsed as a byte and FXPIWL as a short, each defaulting to 0. Every
        /// other code gets all zeros.
        /// </summary>
        internal static void GetFXPPWMProps(XmlNode myElement, uint representation, out uint periodPWM, out short fixedPointIntegerWordLength, out byte fixedPointWordLength)
        {
            switch (representation)
            {
                case Rep_PWM:
                    {
                        XmlNode pwmPeriodNode = myElement.SelectSingleNode(@"PWMPeriod");
                        if (pwmPeriodNode != null)
                        {
                            // An empty value, a negative value or text that is not a number fails
                            // the parse, so the default period is used.
                            if (!uint.TryParse(pwmPeriodNode.InnerText, out periodPWM))
                            {
                                periodPWM = 100000;
                            }
                        }
                        else
                        {
                            periodPWM = 100000;
                        }
                        fixedPointIntegerWordLength = 0;
                        fixedPointWordLength = 0;
                        return;
                    }
                case Rep_FXPU32:
                case Rep_FXPI32:
                case Rep_FXPU64:
                case Rep_FXPI64:
                    {
                        XmlNode fxpwlNode = myElement.SelectSingleNode(@"FXPWL");
                        if (fxpwlNode != null)
                        {
                            // A word length above 255, such as "300", does not fit a byte, so the
                            // parse fails and gives 0.
                            if (!byte.TryParse(fxpwlNode.InnerText, out fixedPointWordLength))
                            {
                                fixedPointWordLength = 0;
                            }
                        }
                        else
                        {
                            fixedPointWordLength = 0;
                        }
                        XmlNode fxpiwlNode = myElement.SelectSingleNode(@"FXPIWL");
                        if (fxpiwlNode != null)
                        {
                            // Unlike the word length, this value is signed, so a negative integer
                            // word length such as "-4" parses.
                            if (!short.TryParse(fxpiwlNode.InnerText, out fixedPointIntegerWordLength))
                            {
                                fixedPointIntegerWordLength = 0;
                            }
                        }
                        else
                        {
                            fixedPointIntegerWordLength = 0;
                        }
                        periodPWM = 0;
                        return;
                    }
            }
            periodPWM = 0;
            fixedPointIntegerWordLength = 0;
            fixedPointWordLength = 0;
        }

        /// <summary>
        /// offset is the caller's running bit counter for the current packet and is advanced here.
        /// defaultCategory replaces a missing or empty Category element. isWrite marks channels
        /// that come from the write section.
        /// </summary>
        internal FPGAChannel(XmlNode myElement, ref byte offset, uint packetIndex, string defaultCategory, bool isWrite)
        {
            this.dataoffset = 0;
            this.bitoffset = offset;
            this.packetindex = packetIndex;
            this.iswrite = isWrite;

            byte sizeInBits;
            double scaleMax;
            // The tag name alone fixes the representation, the bit size used to advance offset,
            // and the default scale.
            GetRepSizeRangeTagName(myElement.Name, out this.representation, out sizeInBits, out scaleMax);

            XmlNode scaleNode = myElement.SelectSingleNode(@"Scale");
            if (scaleNode != null)
            {
                // Parsing uses the invariant culture and accepts group separators, so "1,000.5"
                // reads as 1000.5 whatever the machine's locale.
                if (!double.TryParse(scaleNode.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out this.scaling))
                {
                    this.scaling = scaleMax;
                }
            }
            else
            {
                this.scaling = scaleMax;
            }
            scaleNode = myElement.SelectSingleNode(@"Offset");
            if (scaleNode != null)
            {
                if (!double.TryParse(scaleNode.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out this.scalingoffset))
                {
                    this.scalingoffset = 0;
                }
            }
            else
            {
                this.scalingoffset = 0;
            }

            // Must follow GetRepSizeRangeTagName, because it branches on the representation that
            // call just stored.
            GetFXPPWMProps(myElement, this.representation, out this.scalingperiodpwm, out this.scalingfxpiwl, out this.scalingfxpwl);

            // Advancing the shared counter here gives packed offsets: Boolean, U8 and U16 channels
            // in that order get offsets 0, 1 and 9, leaving the counter at 25. The sum is narrowed
            // back to a byte, so with overflow checking off, 200 plus 64 wraps to 8.
            offset += sizeInBits; //size of current type

            var nameElement = myElement.SelectSingleNode(@"Name");
            if (nameElement != null)
            {
                this.name = nameElement.InnerText;
            }
            else
            {
                this.name = string.Empty;
            }

            nameElement = myElement.SelectSingleNode(@"Category");
            if (nameElement != null)
            {
                this.category = nameElement.InnerText;
            }
            else
            {
                this.category = string.Empty;
            }

            // An empty Category element is treated like a missing one, so the channel falls back
            // to the caller's default category path.
            if (this.category == string.Empty)
            {
                this.category = defaultCategory;
            }

            nameElement = myElement.SelectSingleNode(@"Symbol");
            if (nameElement != null)
            {
                this.symbol = nameElement.InnerText;
            }
            else
            {
                this.symbol = string.Empty;
            }

            nameElement = myElement.SelectSingleNode(@"Unit");
            if (nameElement != null)
            {
                this.unit = nameElement.InnerText;
            }
            else
            {
                this.unit = string.Empty;
            }

            nameElement = myElement.SelectSingleNode(@"Description");
            if (nameElement != null)
            {
                this.description = nameElement.InnerText;
            }
            else
            {
                this.description = string.Empty;
            }

            nameElement = myElement.SelectSingleNode(@"InitialValue");
            if (nameElement != null)
            {
                // Uses the same invariant-culture parsing as Scale and Offset, with 0 when the
                // element is missing or the text doesn't parse.
                if (!double.TryParse(nameElement.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out this.initialvalue))
                {
                    this.initialvalue = 0;
                }
            }
            else
            {
                this.initialvalue = 0;
            }

            //Create a list of this channel's parameters
            this.parameters = new List<FPGAParameter>();
            var parametersList = myElement.SelectSingleNode(@"Parameters");
            if (parametersList != null)
            {
                foreach (XmlNode childNode in parametersList.ChildNodes)
                {
                    // Only element children become parameters, so comments and whitespace nodes
                    // inside Parameters are skipped.
                    if (childNode.NodeType == XmlNodeType.Element)
                    {
                        this.parameters.Add(new FPGAParameter(childNode));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the name of the channel
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Gets the category for the channel
        /// </summary>
        public string Category
        {
            get { return this.category; }
        }

        /// <summary>
        /// Gets the symbol for the channel
        /// </summary>
        public string Symbol
        {
            get { return this.symbol; }
        }

        /// <summary>
        /// Gets the channel description
        /// </summary>
        public string Description
        {
            get { return this.description; }
        }

        /// <summary>
        /// Gets the channels units
        /// </summary>
        public string Unit
        {
            get { return this.unit; }
        }

        /// <summary>
        /// Gets the channel initial value
        /// </summary>
        public double InitialValue
        {
            get { return this.initialvalue; }
        }

        /// <summary>
        /// Gets the index of the packet on which the data is packed
        /// </summary>
        public uint PacketIndex
        {
            get { return this.packetindex; }
        }

        /// <summary>
        /// Gets offset within the packet for the channel data
        /// </summary>
        public byte BitOffset
        {
            // Counted from 0 at the start of this channel's own packet, because the loader resets
            // its counter for each packet.
            get { return this.bitoffset; }
        }

        /// <summary>
        /// Gets the representation of the data in the channel
        /// </summary>
        public uint Representation
        {
            get { return this.representation; }
        }

        /// <summary>
        /// Gets the scaling factor for the channel
        /// </summary>
        public double Scaling
        {
            // When the file gives no usable Scale, this holds the type's range: 1 for Boolean,
            // fixed-point and PWM, and 0 for void types.
            get { return this.scaling; }
        }

        /// <summary>
        /// Gets the scaling offset for the channel
        /// </summary>
        public double ScalingOffset
        {
            get { return this.scalingoffset; }
        }

        /// <summary>
        /// Gets the word length of the channel for fixed-point channels
        /// </summary>
        public byte FXPWL
        {
            get { return this.scalingfxpwl; }
        }

        /// <summary>
        /// Gets the integer word length of the channel for fixed-point channels
        /// </summary>
        public short FXPIWL
        {
            get { return this.scalingfxpiwl; }
        }

        /// <summary>
        /// Gets the period of this channel for PWM channels
        /// </summary>
        public uint PeriodPWM
        {
            get { return this.scalingperiodpwm; }
        }

        /// <summary>
        /// Gets the offset within the channel group for this channels data
        /// </summary>
        public int DataOffset
        {
            get { return this.dataoffset; }
        }

        /// <summary>
        /// Gets a value indicatng if the channel is a write channel
        /// </summary>
        public bool IsWrite
        {
            get { return this.iswrite; }
        }

        /// <summary>
        /// Returns a string representing this channel
        /// </summary>
        /// <returns>A string containing the channel name</returns>
        public override string ToString()
        {
            // Unlike ToString(depth), this form has no indentation and leaves out the parameters.
            return '*' + this.name + "\r\n";
        }

        /// <summary>
        /// Builds a string representation of the channel
        /// </summary>
        /// <param name="depth">The depth of this channel in the tree</param>
        /// <returns>A string representing the state of the FPGA channel based on its depth</returns>
        internal string ToString(int depth)
        {
            // Uses the same prefix as categories, with parameters one level deeper. At depth 2 a
            // channel named Speed prints "| +-*Speed".
            string ret = FPGACategory.DepthString(depth) + '*' + this.name + "\r\n";

            foreach (FPGAParameter param in this.parameters)
            {
                ret += param.ToString(depth + 1);
            }

            return ret;
        }

        /// <summary>
        /// Determines Representation and BitLength based on the node name
        /// </summary>
        /// <param name="tagName">The XmlNode tag name</param>
        /// <param name="rep">The representation to populate</param>
        /// <param name="size">The size in bits</param>
        /// <param name="range">The range of values</param>
        internal static void GetRepSizeRangeTagName(string tagName, out uint rep, out byte size, out double range)
        {
            //Match on tag name
            switch (tagName)
            {
                case "Boolean": //Boolean 
                    {
                        rep = Rep_Boolean;
                        size = 1;
                        range = 1;
                        break;
                    }
                case "U8": //U8
                    {
                        rep = Rep_U8;
                        size = 8;
                        range = Math.Pow(2, size) - 1;
                        break;
                    }
                case "I8": //I8
                    {
                        rep = Rep_I8;
                        size = 8;
                        range = Math.Pow(2, size - 1) - 1;
                        break;
                    }
                case "U16": //U16
                    {
                        rep = Rep_U16;
                        size = 16;
                        range = Math.Pow(2, size) - 1;
                        break;
                    }
                case "I16": //I16
                    {
                        rep = Rep_I16;
                        size = 16;
                        range = Math.Pow(2, size - 1) - 1;
                        break;
                    }
                case "U32": //U32
                    {
                        rep = Rep_U32;
                        size = 32;
                        range = Math.Pow(2, size) - 1;
                        break;
                    }
                case "I32": //I32
                    {
                        rep = Rep_I32;
                        size = 32;
                        range = Math.Pow(2, size - 1) - 1;
                        break;
                    }
                case "U64": //U64
                    {
                        rep = Rep_U64;
                        size = 64;
                        // As a double, 2^64 - 1 equals 2^64, because subtracting 1 is below double
                        // precision at that magnitude. The I64 case likewise equals 2^63.
                        range = Math.Pow(2, size) - 1;
                        break;
                    }
                case "I64": //I64
                    {
                        rep = Rep_I64;
                        size = 64;
                        range = Math.Pow(2, size - 1) - 1;
                        break;
                    }
                case "FXPU32": //U32 FXP
                    {
                        rep = Rep_FXPU32;
                        size = 32;
                        range = 1;
                        break;
                    }
                case "FXPI32": //I32 FXP
                    {
                        rep = Rep_FXPI32;
                        size = 32;
                        range = 1;
                        break;
                    }
                case "FXPU64": //U64 FXP
                    {
                        rep = Rep_FXPU64;
                        size = 64;
                        range = 1;
                        break;
                    }
                case "FXPI64": //I64 FXP
                    {
                        rep = Rep_FXPI64;
                        size = 64;
                        range = 1;
                        break;
                    }
                case "PWM": //PWM
                    {
                        rep = Rep_PWM;
                        // PWM takes 64 bits in the packet, like the 64-bit fixed-point types.
                        size = 64;
                        range = 1;
                        break;
                    }
                case "Void":
                case "Invalid":
                // The "Invalid" tag and any unknown tag map to Rep_Void, not Rep_Invalid. With
                // size 0, such a channel occupies no bits, so the next channel starts at the same
                // offset.
                default: //Invalid
                    {
                        rep = Rep_Void;
                        size = 0;
                        range = 0;
                        break;
                    }
            }
        }
    }
}
