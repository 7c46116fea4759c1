namespace NationalInstruments.VeriStand.SystemDefinitionAPI.FPGA_Support
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Node of the channel tree, holding child categories and channels. It is built either from a
    /// Category element or by name when a channel's category path is created.
    /// </summary>
    public class FPGACategory
    {
        internal string name;
        internal string description;
        internal string symbol;
        internal List<FPGACategory> categories;
        internal List<FPGAChannel> channels;

        /// <summary>
        /// Only Category elements are accepted; anything else throws. Missing Name, Description or
        /// Symbol become empty strings, never null.
        /// </summary>
        internal FPGACategory(XmlNode myElement)
        {
            this.categories = new List<FPGACategory>();
            this.channels = new List<FPGAChannel>();

            if (myElement.Name == "Category")
            {
                XmlNode nameElement = myElement.SelectSingleNode("Name");
                if (nameElement != null)
                    this.name = nameElement.InnerText;
                else
                    this.name = string.Empty;

                nameElement = myElement.SelectSingleNode("Description");
                if (nameElement != null)
                    this.description = nameElement.InnerText;
                else
                    this.description = string.Empty;

                nameElement = myElement.SelectSingleNode("Symbol");
                if (nameElement != null)
                    this.symbol = nameElement.InnerText;
                else
                    this.symbol = string.Empty;

                //Recurse to build new category list

                XmlNodeList nodesList = myElement.SelectNodes("Category");
                // Nested categories are parsed recursively; channels are not read here but added
                // later through FPGALoader.AddChannel.
                foreach (XmlNode node in nodesList)
                {
                    this.categories.Add(new FPGACategory(node));
                }
            }
            else
                throw new Exception("Invalid element type passed to FPGACategory constructor");
        }

        /// <summary>
        /// Used to create a path segment that no declared category matched.
        /// </summary>
        internal FPGACategory(string name)
        {
            this.name = name;
            this.symbol = string.Empty;
            this.description = string.Empty;
            this.channels = new List<FPGAChannel>();
            this.categories = new List<FPGACategory>();
        }

        /// <summary>
        /// Gets the Category Name
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the  Category Description
        /// </summary>
        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// Gets the Category Symbol
        /// </summary>
        public string Symbol
        {
            get { return symbol; }
        }

        /// <summary>
        /// Gets all child categories of this category
        /// </summary>
        public FPGACategory[] Categories
        {
            // Returns a copy, so adding to the array does not change the tree; internal code adds
            // through the field.
            get { return this.categories.ToArray(); }
        }

        /// <summary>
        /// Gets all child channels of this category
        /// </summary>
        public FPGAChannel[] Channels
        {
            get { return this.channels.ToArray(); }
        }

        /// <summary>
        /// Returns a string representing the tree below this object
        /// </summary>
        /// <returns>A string representing the tree below this object</returns>
        public override string ToString()
        {
            return ToString(0);
        }

        /// <summary>
        /// Returns a string representing the tree below this object at the specified depth
        /// </summary>
        /// <returns>A string representing the tree below this object</returns>
        internal string ToString(int depth)
        {
            // The symbol is shown in angle brackets only when it is not empty, e.g. depth 1 gives
            // "+-<S>Speed".
            string ret = DepthString(depth)
                + (this.symbol == string.Empty ? string.Empty : "<" + this.symbol + ">")
                + this.name
                + "\r\n";

            // Child categories are listed before this category's channels.
            foreach (FPGACategory category in this.categories)
            {
                ret += category.ToString(depth + 1);
            }

            foreach (FPGAChannel channel in this.channels)
            {
                ret += channel.ToString(depth + 1);
            }

            return ret;
        }

        /// <summary>
        /// Builds the visual tree representation of this object at the specified depth
        /// </summary>
        /// <param name="depth">The depth of the object in the object graph.</param>
        /// <returns>A string representation of the visual tree</returns>
        internal static string DepthString(int depth)
        {
            // Examples: depth 0 gives "", depth 1 gives "+-", depth 3 gives "| | +-".
            if (depth == 0)
                return string.Empty;
            else
            {
                string ret = string.Empty;
                for (int i = 0; i < depth - 1; i++)
                    ret += "| ";
                ret += "+-";
                return ret;
            }
        }

        /// <summary>
        /// Joins with a single backslash: ("", "A") gives "A", and both ("A\", "B") and ("A", "B")
        /// give "A\B".
        /// </summary>
        internal string BuildCategoryPath(string path, string toAdd)
        {
            if (path == string.Empty)
                return toAdd;
            else if (path.EndsWith("\\"))
                return path + toAdd;
            else
                return path + "\\" + toAdd;
        }
    }
}
