using NationalInstruments.VeriStand.SystemStorage;
using System;
using System.Linq;
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// The FPGACategory that defines a group of FPGACategory or FPGAChannel children.
    /// </summary>
    public class FPGACategory : Section
    {

        /// <summary>
        /// Leaves myNode null, so GetCategoryList and GetChannelList would throw
        /// NullReferenceException until a node is assigned.
        /// </summary>
        internal FPGACategory() : base()
        {
            myNode = null;
        }

        internal FPGACategory(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal FPGACategory(SectionType node)
        {
            myNode = node;
        }

        // Constructor with user input
        internal FPGACategory(string Name, string Description)
        {
            myNode = new SectionType(Name, "D0B8D62E-C24D-11DD-8CA4-D35E56D89593");
            Initialize();
            _Description = Description;
        }
        
        ~FPGACategory()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
        
        /// <summary>
        /// Gets the categories in this FPGACategory
        /// </summary>
        /// <returns>Returns an array of FPGACategory</returns>
        public FPGACategory[] GetCategoryList()
        {
            // Matches the base category GUID plus the GUIDs set by FPGAAICategory, FPGAAOCategory,
            // FPGADICategory, FPGADOCategory, FPGAPWMInCategory and FPGAPWMOutCategory. A new
            // category subclass needs its GUID added here, or its sections are skipped.
            var FPGACategoryTypes = new string[] { "D0B8D62E-C24D-11DD-8CA4-D35E56D89593", "96FA05EE-C305-11DD-9069-355555D89593", "9BA9AC6A-C24D-11DD-A337-735B56D89593", "CC38BA0C-C305-11DD-AD8B-F15655D89593", "DBCCD3D6-C305-11DD-B13D-775755D89593", "E7A92E98-C305-11DD-AFB9-F45755D89593", "FB932F94-C305-11DD-BEE2-D05855D89593" };
            List<FPGACategory> FPGACategoryList = new List<FPGACategory>();
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, TraversalMode.ExecutionOrder))
            {
                if (FPGACategoryTypes.Contains<string>(child.TypeGUID))
                {
                    // Each match is wrapped as a base FPGACategory and passed through
                    // Utilities.BaseNodeFixType, and the result is cast back to FPGACategory.
                    FPGACategoryList.Add((FPGACategory)Utilities.BaseNodeFixType(new FPGACategory((SectionType)child)));
                }
            }
            // Returns an empty array, never null, when no child matches.
            return FPGACategoryList.ToArray();
        }

        /// <summary>
        /// Gets FPGAChannels from this FPGACategory
        /// </summary>
        /// <returns>Returns an array of FPGAChannels of this category</returns>
        public FPGAChannel[] GetChannelList()
        {
            // Includes the GUIDs used by the analog, digital and PWM input and output channel
            // classes. A channel whose type GUID is not listed here is skipped.
            var FPGAChannelTypes = new string[] { "393CE610-C305-11DD-A3C4-FB4F55D89593", "5F92BE66-C305-11DD-B8A3-E45255D89593", "9A756434-C305-11DD-8CF1-675555D89593", "CFB42AC2-C305-11DD-A2CF-045755D89593", "DF397312-C305-11DD-9AEF-AD5755D89593", "EB58352A-C305-11DD-B8C7-165855D89593", "FFB4F0E4-C305-11DD-96D3-EA5855D89593" };
            List<FPGAChannel> FPGAChannelList = new List<FPGAChannel>();
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, TraversalMode.ExecutionOrder))
            {
                if (FPGAChannelTypes.Contains<string>(child.TypeGUID))
                {
                    FPGAChannelList.Add((FPGAChannel)Utilities.BaseNodeFixType(new FPGAChannel((ChannelType)child)));
                }
            }
            return FPGAChannelList.ToArray();
        }

        
        /// <summary>
        /// Function for adding a category to this category
        /// </summary>
        /// <param name="category">Category to be added</param>
        /// <returns>Returns TRUE if category was added successfully, FALSE if a section with the same name already exists</returns>
        internal bool AddCategory(FPGACategory category)
        {
            // A null category returns false. Exceptions from AddMultipleSectionType are not caught
            // here and reach the caller.
            if (category == null) return false;
            var Secs = new SectionType[] { (SectionType)category.myNode };
            return ((SectionType)myNode).AddMultipleSectionType(ref Secs, DuplicateOp.Error);
        }
        
        /// <summary>
        /// Function for adding a input to this category
        /// </summary>
        /// <param name="channel">Input to be added</param>
        /// <returns>Returns TRUE if channel was added successfully, FALSE if a section with the same name already exists</returns>
        internal bool AddChannel(FPGAChannel channel)
        {
            if (channel == null) return false;
            // The channel is added as a one-element batch, and DuplicateOp.Error refuses a name
            // already in this category.
            var Secs = new ChannelType[] { (ChannelType)channel.myNode };
            return ((SectionType)myNode).AddMultipleChannelType(ref Secs, DuplicateOp.Error);
        }
    }
}
