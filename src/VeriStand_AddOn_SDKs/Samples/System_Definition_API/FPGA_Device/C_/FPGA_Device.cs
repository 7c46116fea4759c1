using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.VeriStand.SystemDefinitionAPI.FPGA_Support;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Use this object to configure a projects targets with FPGA hardware support. It will contain a list of Categories with a list of Channels and be
    /// populated by an FPGA device configuration XML. Start by creating an FPGADevice object, then use the categories to get the channels.
    /// </summary>
    public class FPGADevice : Section
    {
        /// <summary>
        /// Constructor for FPGADevice objects.
        /// </summary>
        /// <param name="Name">Name of the FPGA Device.</param>
        public FPGADevice(string Name)
        {
            // The section type GUID identifies this node as an FPGA device, and Initialize must
            // run before any property is written to the node.
            myNode = new SystemStorage.SectionType(Name, "03D3B688-1485-13A6-564AFA03A5E17FD3");
            Initialize();
            // Writes an empty configuration-file entry, so a device created by name has the
            // property with an empty path before any XML is loaded.
            _fpgaConfigurationFile = new DependentFile(string.Empty, DependentFileType.Absolute, string.Empty, false, string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// This will change the resource name of this FPGA Device from "RIO0" to "RIO{AddressNumber}".
        /// </summary>
        /// <param name="AddressNumber">The new address number. Should be a number between 0-62.</param>
        /// <returns>Returns true if the change is successful and false if one is returned (ex: if the address number already exists).</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool ChangeRIOAddress(int AddressNumber)
        {
            // The error details are discarded, so every failure case below simply returns false.
            return ChangeRIOAddress(AddressNumber, out _);
        }

        /// <summary>
        /// This will change the resource name of this FPGA Device from "RIO0" to "RIO{AddressNumber}".
        /// </summary>
        /// <param name="AddressNumber">The new address number. Should be a number between 0-62.</param>
        /// <param name="error">Extended error information if the return is false.</param>
        /// <returns>Returns true if the change is successful and false if one is returned (ex: if the address number already exists).</returns>
        public bool ChangeRIOAddress(int AddressNumber, out Error error)
        {
            // RIO63 is always reserved.
            if (AddressNumber < 0 || AddressNumber >= 63)
            {
                error = new Error(Error.COMMON_ERROR_CODE, "Address is outside the valid range of RIO addresses.");
                return false;
            }

            // The address must be unique among the parent's children, so a device that has not
            // been added to a parent cannot be renamed.
            BaseNode parent;
            GetParent(out parent);
            if (parent == null)
            {
                error = new Error(Error.COMMON_ERROR_CODE, "This node is not part of the FPGA section.");
                return false;
            }

            // Ensure that destination node does not exist!
            string DestinationName = string.Format("RIO{0}", AddressNumber);
            // For example, address 3 fails if the parent already has a child named "RIO3",
            // including when that child is this device.
            bool exist = parent.FindFirstChildWithName(DestinationName, out _, false);
            if (exist)
            {
                error = new Error(Error.COMMON_ERROR_CODE, "The specified address is already in use.");
                return false;
            }
            // The error is set only by the checks above, and the rename's own result is returned
            // unchanged.
            error = Error.NoError;
            return RenameNode(DestinationName);
        }

        /// <summary>
        /// Loads an FPGA Device based off an xml file.
        /// </summary>
        /// <param name="xmlpath">The full path to the XML file.</param>
        /// <param name="systemDefinitionFilePath">The full path the system definition file. This is so that dependent files can locate any additional resources they may need.</param>
        internal void LoadFromXML(string xmlpath, string systemDefinitionFilePath)
        {
            // Nothing is written to the node until the loader reports success; on failure the
            // loader's message is thrown.
            FPGALoader loader = new FPGALoader(xmlpath);
            if (!loader.isLoaded)
            {
                throw new Exception(loader.errorMessage);
            }

            _ReadPackets = loader.ReadPackets;
            _WritePackets = loader.WritePackets;
            // The invariant culture keeps the separators and the AM/PM designator the same on
            // every machine. Hours and minutes are not zero-padded, so five past nine in the
            // evening becomes "9:5 PM".
            _LatestRefresh = DateTime.Now.ToString("M/d/yyyy - h:m tt", System.Globalization.CultureInfo.InvariantCulture);

            // FPGA bitfile needs to be resolved.
            string BitFile = Utilities.BuildPath(Utilities.StripPath(xmlpath), loader.BitFile);
            // The bitfile path from the XML is combined with the XML's own folder before
            // resolving. This must happen before the config path is resolved, because
            // ResolvePathType takes its path by ref and may rewrite xmlpath.
            DependentFileType type = Utilities.ResolvePathType(systemDefinitionFilePath, ref BitFile);
            // On the target, the bitfile goes to the RT FPGA folder under its original file name.
            _FPGABitfile = new DependentFile(BitFile, type, string.Empty, ForceDownload: false, Utilities.BuildPath(Utilities.RTFPGAPath(), Path.GetFileName(BitFile)), "All", string.Empty);

            // xmlpath may be rewritten here, and the rewritten form is what gets stored as the
            // configuration file path.
            DependentFileType configtype = Utilities.ResolvePathType(systemDefinitionFilePath, ref xmlpath);
            _fpgaConfigurationFile = new DependentFile(xmlpath, configtype, string.Empty, ForceDownload: false, string.Empty, string.Empty, string.Empty);

            // Each top-level category from the loader is built with its full subtree before it is
            // added to the device.
            foreach (FPGA_Support.FPGACategory category in loader.Categories)
            {
                AddCategory(CreateCategoryHierarchy(category));
            }
        }

        /// <summary>
        /// Recursive function to fully construct the category.
        /// </summary>
        /// <param name="category">The FPGACategory that is being constructed.</param>
        internal FPGACategory CreateCategoryHierarchy(FPGA_Support.FPGACategory category)
        {
            // Subcategories are attached before the category's own channels. The recursion goes as
            // deep as the category nesting in the loaded XML.
            FPGACategory newcat = CreateCategoryFromLoaderInfo(category);
            foreach (FPGA_Support.FPGACategory subcat in category.Categories)
            {
                newcat.AddCategory(CreateCategoryHierarchy(subcat));
            }

            foreach (FPGA_Support.FPGAChannel channel in category.Channels)
            {
                CreateAndAddChannel(newcat, channel);
            }
            return newcat;
        }

        /// <summary>
        /// Creates the FPGACategory and its derived classes only based on information from the FPGALoader.
        /// </summary>
        /// <param name="category">The FPGACategory that is being constructed.</param>
        /// <returns>Base FPGACategory object or one of the that derive from it.</returns>
        internal FPGACategory CreateCategoryFromLoaderInfo(FPGA_Support.FPGACategory category)
        {
            FPGACategory madeit;
            // Symbols are matched exactly, including case and spaces. Any other symbol produces a
            // plain FPGACategory.
            switch(category.Symbol)
            {
                case "AI":
                    madeit = new FPGAAICategory(category.Name, category.Description);
                    break;
                case "AO":
                    madeit = new FPGAAOCategory(category.Name, category.Description);
                    break;
                case "DI":
                    madeit = new FPGADICategory(category.Name, category.Description);
                    break;
                case "DO":
                    madeit = new FPGADOCategory(category.Name, category.Description);
                    break;
                case "PWM In":
                    madeit = new FPGAPWMInCategory(category.Name, category.Description);
                    break;
                case "PWM Out":
                    madeit = new FPGAPWMOutCategory(category.Name, category.Description);
                    break;
                default:
                    madeit = new FPGACategory(category.Name, category.Description);
                    break;
            }
            return madeit;
        }

        /// <summary>
        /// Creates a channel and its derived classes and adds it to the parent category.
        /// </summary>
        /// <param name="parent">The category to which the new channel will be added.</param>
        /// <param name="channel">The FPGAChannel object contaning the loaded channel information.</param>
        internal void CreateAndAddChannel(FPGACategory parent, FPGA_Support.FPGAChannel channel)
        {
            // Channels with the void representation are skipped and nothing is added for them.
            if (channel.Representation != FPGA_Support.FPGAChannel.Rep_Void)
            {
                // The write flag alone selects between the frame write and frame read channel
                // types.
                uint channelType = (uint)(channel.IsWrite ? ChannelType.FrameWriteChannel : ChannelType.FrameReadChannel);
                // Uses the same symbol set as the categories; an unknown symbol produces a plain
                // FPGAChannel with the same arguments.
                switch (channel.Symbol)
                {
                    case "AI":
                        parent.AddChannel(
                        new FPGAAnalogInput(channel.Name, channel.Description, channel.InitialValue, channel.Unit,
                        channelType, (uint)channel.BitOffset, (int)channel.FXPIWL, (uint)channel.FXPWL,
                        channel.ScalingOffset, channel.PacketIndex, channel.PeriodPWM, channel.Representation, channel.Scaling));
                        break;
                    case "AO":
                        parent.AddChannel(
                        new FPGAAnalogOutput(channel.Name, channel.Description, channel.InitialValue, channel.Unit,
                        channelType, (uint)channel.BitOffset, (int)channel.FXPIWL, (uint)channel.FXPWL,
                        channel.ScalingOffset, channel.PacketIndex, channel.PeriodPWM, channel.Representation, channel.Scaling));
                        break;
                    case "DI":
                        parent.AddChannel(
                        new FPGADigitalInput(channel.Name, channel.Description, channel.InitialValue, channel.Unit,
                        channelType, (uint)channel.BitOffset, (int)channel.FXPIWL, (uint)channel.FXPWL,
                        channel.ScalingOffset, channel.PacketIndex, channel.PeriodPWM, channel.Representation, channel.Scaling));
                        break;
                    case "DO":
                        parent.AddChannel(
                        new FPGADigitalOutput(channel.Name, channel.Description, channel.InitialValue, channel.Unit,
                        channelType, (uint)channel.BitOffset, (int)channel.FXPIWL, (uint)channel.FXPWL,
                        channel.ScalingOffset, channel.PacketIndex, channel.PeriodPWM, channel.Representation, channel.Scaling));
                        break;
                    case "PWM In":
                        parent.AddChannel(
                        new FPGAPWMInput(channel.Name, channel.Description, channel.InitialValue, channel.Unit,
                        channelType, (uint)channel.BitOffset, (int)channel.FXPIWL, (uint)channel.FXPWL,
                        channel.ScalingOffset, channel.PacketIndex, channel.PeriodPWM, channel.Representation, channel.Scaling));
                        break;
                    case "PWM Out":
                        parent.AddChannel(
                        new FPGAPWMOutput(channel.Name, channel.Description, channel.InitialValue, channel.Unit,
                        channelType, (uint)channel.BitOffset, (int)channel.FXPIWL, (uint)channel.FXPWL,
                        channel.ScalingOffset, channel.PacketIndex, channel.PeriodPWM, channel.Representation, channel.Scaling));
                        break;
                    default:
                        parent.AddChannel(
                        new FPGAChannel(channel.Name, channel.Description, channel.InitialValue, channel.Unit,
                        channelType, (uint)channel.BitOffset, (int)channel.FXPIWL, (uint)channel.FXPWL,
                        channel.ScalingOffset, channel.PacketIndex, channel.PeriodPWM, channel.Representation, channel.Scaling));
                        break;
                }
            }
        }

        /// <summary>
        /// Wraps an existing storage node without calling Initialize, so the stored properties are
        /// kept as they are.
        /// </summary>
        internal FPGADevice(SystemStorage.BaseNodeType node)
        {
            myNode = (SystemStorage.SectionType)node;
        }

        internal FPGADevice(SystemStorage.SectionType node)
        {
            myNode = node;
        }

        /// <summary>
        /// The node stays null, so any member that reads myNode throws until a node is assigned.
        /// </summary>
        internal FPGADevice()
        {
            myNode = null;
        }

        //creation constructor
        internal FPGADevice(string Name, string fpgaConfigurationFile, string systemDefinitionFilePath)
        {
            // Initialize runs before LoadFromXML because the load writes properties to the node. A
            // failed load throws out of this constructor.
            myNode = new SystemStorage.SectionType(Name, "03D3B688-1485-13A6-564AFA03A5E17FD3");
            Initialize();
            LoadFromXML(fpgaConfigurationFile, systemDefinitionFilePath);
        }

        ~FPGADevice()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        internal virtual int _ReadPackets
        {
            get
            {
                // The lookup's result is not checked; whatever the out value holds is returned.
                myNode.GetI32Property("Read Packets", out int _rp);
                return _rp;
            }
            set
            {
                // The setter is internal, so the public ReadPackets is read-only and is set by
                // LoadFromXML.
                myNode.SetI32Property("Read Packets", value);
            }
        }

        /// <summary>
        /// The numbers of read frames of the FPGA device.
        /// </summary>
        public virtual int ReadPackets
        {
            get { return _ReadPackets; }
        }

        internal virtual int _WritePackets
        {
            get
            {
                myNode.GetI32Property("Write Packets", out int _wp);
                return _wp;
            }
            set
            {
                myNode.SetI32Property("Write Packets", value);
            }
        }

        /// <summary>
        /// The numbers of write frames of the FPGA device
        /// </summary>
        public virtual int WritePackets
        {
            get { return _WritePackets; }
        }

        internal virtual DependentFile _fpgaConfigurationFile
        {
            get
            {
                myNode.GetDependentFileValue("FPGA Config File", out string p, out SystemStorage.DependentFilePropertyType t, out string v, out bool f, out string r, out string s, out string m);
                // Every read builds a new DependentFile from the stored fields, so changing the
                // returned object does not change the node.
                return new DependentFile(p, Utilities.DFPTtoDFT(t), v, f, r, s, m);
            }
            set
            {
                // Assigning null is ignored and leaves the stored entry unchanged.
                if (value != null)
                    myNode.SetDependentFileValue("FPGA Config File", value.Path, Utilities.DFTtoDFPT(value.Type), value.Version, value.ForceDownload, value.RTDestination, value.SupportedTarget, value.MD5);
            }
        }

        /// <summary>
        /// The dependent file for the configuration XML of the FPGA device.
        /// </summary>
        public virtual DependentFile FPGAConfigFile
        {
            get { return _fpgaConfigurationFile; }
        }

        internal virtual DependentFile _FPGABitfile
        {
            get
            {
                myNode.GetDependentFileValue("LVBITX File", out string p, out SystemStorage.DependentFilePropertyType t, out string v, out bool f, out string r, out string s, out string m);
                return new DependentFile(p, Utilities.DFPTtoDFT(t), v, f, r, s, m);
            }
            set
            {
                if (value != null)
                    myNode.SetDependentFileValue("LVBITX File", value.Path, Utilities.DFTtoDFPT(value.Type), value.Version, value.ForceDownload, value.RTDestination, value.SupportedTarget, value.MD5);
            }
        }

        /// <summary>
        /// The dependent file for the bitfile of the FPGA device.
        /// </summary>
        public virtual DependentFile FPGABitfile
        {
            get { return _FPGABitfile; }
        }

        internal virtual string _LatestRefresh
        {
            get
            {
                myNode.GetStringProperty("Last Refresh", out string _lr);
                return _lr;
            }
            set
            {
                myNode.SetStringProperty("Last Refresh", value);
            }
        }

        /// <summary>
        /// Date and time that the XML file was loaded.
        /// </summary>
        public virtual string LatestRefresh
        {
            get { return _LatestRefresh; }
        }

        /// <summary>
        /// Returns all the categories of this FPGA device in a list.
        /// </summary>
        /// <returns></returns>
        public FPGACategory[] GetCategoryList()
        {
            // Only immediate children whose type GUID is in this list are returned, and other
            // child sections are skipped. The result is never null; it is empty when no child
            // matches.
            string[] myGUID = new string[]
            {
            "D0B8D62E-C24D-11DD-8CA4-D35E56D89593",//Dev Category
            "96FA05EE-C305-11DD-9069-355555D89593",//AI Category
            "9BA9AC6A-C24D-11DD-A337-735B56D89593",//AO Category
            "CC38BA0C-C305-11DD-AD8B-F15655D89593",//DI Category
            "DBCCD3D6-C305-11DD-B13D-775755D89593",//DO Category
            "E7A92E98-C305-11DD-AFB9-F45755D89593",//PWMI Category
            "FB932F94-C305-11DD-BEE2-D05855D89593"//PWMO Category
            };

            List<FPGACategory> catList = new List<FPGACategory>();
            foreach (SystemStorage.BaseNodeType node in myNode.GetNodeChildren(false, SystemStorage.TraversalMode.ImmediateChildrenOnly))
            {
                if (myGUID.Contains(node.TypeGUID))
                {
                    catList.Add((FPGACategory)Utilities.BaseNodeFixType(new FPGACategory((SystemStorage.SectionType)node)));
                }
            }
            return catList.ToArray();
        }

        /// <summary>
        /// Add a General Purpose Category to the Model.
        /// </summary>
        /// <param name="category">General Purpose Category</param>
        /// <returns>True if successful</returns>
        internal bool AddCategory(FPGACategory category)
        {
            // A null category returns false and adds nothing, so a missing category is skipped
            // without an error.
            if (category == null)
            {
                return false;
            }

            SystemStorage.SectionType[] T = new SystemStorage.SectionType[] { (SystemStorage.SectionType)category.myNode };
            // The section is added with DuplicateOp.Update, and the storage call's result is
            // returned.
            return myNode.AddMultipleSectionType(ref T, SystemStorage.DuplicateOp.Update);
        }
    }
}
