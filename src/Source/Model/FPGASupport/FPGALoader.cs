/*
 * Loads an XML description of DMA channels and validates it against a schema kept in the common
 * documents FPGA folder. After the version and bitfile, it builds any declared category tree, then
 * walks the read packets and the write packets, creating a channel for each element child. A fresh
 * bit counter is used for each packet, and every channel is filed under its backslash-separated
 * category path, with missing categories created on the way. If the file holds more packets than
 * its declared counts, loading fails. Any failure inside the try block records the message, clears
 * isLoaded and is rethrown, so construction either finishes fully loaded or throws.
 */
namespace NationalInstruments.VeriStand.SystemDefinitionAPI.FPGA_Support
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using NationalInstruments.VeriStand.Internal;

    public class FPGALoader
    {
        internal List<FPGACategory> categories;
        internal string errorMessage;
        internal bool isLoaded;
        internal double version;
        internal string bitfile;
        internal int readpackets;
        internal int writepackets;

        public FPGALoader(string filePath)
        {
            // The schema path does not depend on filePath, so every file is checked against the
            // same schema.
            string defsPath = Path.Combine(Path.Combine(DirectoryUtilities.CommmonDocuments, "FPGA"), "NI VeriStand FPGA DMA.xsd");

            XmlDocument document = new XmlDocument();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            // This runs before the try block, so a failure to load the schema propagates without
            // setting errorMessage or isLoaded.
            settings.Schemas.Add(null, defsPath);
            // The reader opens the file itself from filePath, and this setting makes disposing the
            // reader close that file.
            settings.CloseInput = true;
            settings.CheckCharacters = false;

            this.categories = new List<FPGACategory>();

            try
            {
                //This throws if there's an error parsing the file
                using (XmlReader reader = XmlReader.Create(filePath, settings))
                {
                    // With schema validation on and no validation handler attached, an invalid
                    // document throws here, as the inline comment notes.
                    document.Load(reader);
                }

                XmlNode tempnode = document.SelectSingleNode(@"/FPGADMAChannelData/Version");
                if (tempnode != null)
                {
                    // Invariant-culture parsing with group separators, falling back to 0 when the
                    // element is missing or the text doesn't parse.
                    if (!double.TryParse(tempnode.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out this.version))
                    {
                        this.version = 0;
                    }
                }
                else
                {
                    this.version = 0;
                }
                tempnode = document.SelectSingleNode(@"/FPGADMAChannelData/Bitfile");
                if (tempnode != null)
                {
                    this.bitfile = tempnode.InnerText;
                }
                else
                {
                    this.bitfile = string.Empty;
                }

                // Declared categories are added before any channel, so channels whose paths name
                // them join those nodes instead of creating new ones.
                XmlNode categories = document.SelectSingleNode(@"/FPGADMAChannelData/Categories");
                if (categories != null)
                {
                    XmlNodeList nodesList = categories.SelectNodes("Category");
                    foreach (XmlNode category in nodesList)
                    {
                        this.categories.Add(new FPGACategory(category));
                    }
                }

                // The declared read packet count, which defaults to 0 when missing or unparsable
                // and is checked after the packets are walked.
                tempnode = document.SelectSingleNode(@"/FPGADMAChannelData/DMA_Read/Packets");
                if (tempnode != null)
                {
                    if (!int.TryParse(tempnode.InnerText, out this.readpackets))
                    {
                        this.readpackets = 0;
                    }
                }
                else
                {
                    this.readpackets = 0;
                }

                // Packet indexes follow document order starting at 0, and the same variable is
                // reset to 0 for the write section.
                uint currentPacketIndex = 0;
                XmlNodeList packets;

                packets = document.SelectNodes(@"/FPGADMAChannelData/DMA_Read/Packet");
                foreach (XmlNode packet in packets)
                {
                    // Resetting the counter for each packet makes each channel's BitOffset
                    // relative to its own packet.
                    byte bitOffset = 0;

                    foreach (XmlNode child in packet.ChildNodes)
                    {
                        if (child.NodeType == XmlNodeType.Element)
                        {
                            // Read channels without a category go under "Input" and are marked as
                            // not write.
                            this.AddChannel(new FPGAChannel(child, ref bitOffset, currentPacketIndex, "Input", false));
                        }
                    }

                    currentPacketIndex++;
                }

                // Fewer Packet elements than declared is accepted; more is not. With Packets = 2
                // and three Packet elements, 3 > 2 throws. When Packets is missing, the count is
                // 0, so any Packet element throws.
                if (currentPacketIndex > this.readpackets)
                {
                    this.isLoaded = false;
                    throw new Exception("Actual number of read packets exceeds given packet count.");
                }

                tempnode = document.SelectSingleNode(@"/FPGADMAChannelData/DMA_Write/Packets");
                if (tempnode != null)
                {
                    if (!int.TryParse(tempnode.InnerText, out this.writepackets))
                    {
                        this.writepackets = 0;
                    }
                }
                else
                {
                    this.writepackets = 0;
                }

                currentPacketIndex = 0;
                packets = document.SelectNodes(@"/FPGADMAChannelData/DMA_Write/Packet");
                foreach (XmlNode packet in packets)
                {
                    byte bitOffset = 0;

                    foreach (XmlNode child in packet.ChildNodes)
                    {
                        if (child.NodeType == XmlNodeType.Element)
                        {
                            // Write channels without a category go under "Output" and are marked
                            // as write.
                            this.AddChannel(new FPGAChannel(child, ref bitOffset, currentPacketIndex, "Output", true));
                        }
                    }

                    currentPacketIndex++;
                }

                // Same check as the read section, compared against the declared write count.
                if (currentPacketIndex > this.writepackets)
                {
                    this.isLoaded = false;
                    throw new Exception("Actual number of write packets exceeds given packet count.");
                }

                this.isLoaded = true;
            }
            catch (Exception ex)
            {
                this.isLoaded = false;
                this.errorMessage = ex.Message;
                // The message is stored before the exception is rethrown to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Gets the version given in the file
        /// </summary>
        public double Version
        {
            get { return this.version; }
        }

        /// <summary>
        /// Gets the bitfile given in the file
        /// </summary>
        public string BitFile
        {
            get { return this.bitfile; }
        }

        /// <summary>
        /// Gets the number of required read packets
        /// </summary>
        public int ReadPackets
        {
            get { return this.readpackets; }
        }

        /// <summary>
        /// Gets the number of required write packets
        /// </summary>
        public int WritePackets
        {
            get { return this.writepackets; }
        }

        /// <summary>
        /// Gets the top level categories
        /// </summary>
        public FPGACategory[] Categories
        {
            get { return this.categories.ToArray(); }
        }

        /// <summary>
        /// Returns a string representing the loaded channel tree
        /// </summary>
        /// <returns>A string representing the current state</returns>
        public override string ToString()
        {
            // The header line lists the bitfile and both packet counts, and top-level categories
            // start at depth 1 so they print indented under it.
            string ret = this.bitfile + " r: " + this.readpackets + " w: " + this.writepackets + "\r\n";

            foreach (FPGACategory category in this.categories)
            {
                ret += category.ToString(1);
            }

            return ret;
        }

        /// <summary>
        /// Splits the path on backslashes and walks down from the top-level list, taking the first
        /// child whose name matches each part exactly and creating one when none does. For
        /// "Input\Analog" on an empty tree, it adds "Input" at the top and "Analog" under it and
        /// returns "Analog"; a second call finds both and adds nothing. An empty path returns null.
        /// </summary>
        internal FPGACategory CreateCategoryHierarchy(string path)
        {
            FPGACategory ret = null;
            if (path == string.Empty)
            {
                return ret;
            }

            string[] parts = path.Split("\\".ToCharArray());
            bool alreadyLooked = false;
            foreach (string part in parts)
            {
                // Categories returns a copy made with ToArray, so adding a new category below
                // doesn't change the array being searched.
                FPGACategory[] checkArray;
                if (!alreadyLooked)
                    checkArray = this.Categories;
                else
                    checkArray = ret.Categories;
                foreach (FPGACategory cat in checkArray)
                {
                    if (cat.Name == part)
                    {
                        ret = cat;
                        break;
                    }
                }

                // ret is null at the top level when nothing has matched yet, or still points at
                // the parent when no child matched, and either case adds a new category at the
                // current level.
                if (ret == null
                    || ret.Name != part)
                {
                    FPGACategory newCat = new FPGACategory(part);
                    if (!alreadyLooked)
                    {
                        this.categories.Add(newCat);
                    }
                    else
                    {
                        ret.categories.Add(newCat);
                    }
                    ret = newCat;
                }
                alreadyLooked = true;
            }

            return ret;
        }

        /// <summary>
        /// Because an empty category path gives null, such a channel is not added to any category.
        /// </summary>
        internal void AddChannel(FPGAChannel channel)
        {
            var category = CreateCategoryHierarchy(channel.Category);

            if (category != null)
            {
                category.channels.Add(channel);
            }
        }
    }
}
