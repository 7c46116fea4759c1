using System;
using NationalInstruments.VeriStand.SystemDefinitionAPI.Properties;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Used to organize individual channels, but doesn't implicitly apply any other
    /// functionality to the system. This object should not be inherited from by the
    /// end-user of this API.
    /// </summary>
    public class CustomDeviceSection : CustomDeviceBase
    {
        /// <summary>
        /// Adds a custom device section with the given name if one doesn't exist; otherwise, adds nothing.
        /// </summary>
        /// <param name="name">The name of the custom device section to add.</param>
        /// <param name="guid">The GUID to use for the custom device section to add.</param>
        /// <param name="newItem">
        /// An output parameter indicating whether the method added a new item. If false, the item
        /// was not added because it already existed.
        /// </param>
        /// <returns>The custom device section that was found or added.</returns>
        public CustomDeviceSection AddCustomDeviceSectionIfNotFound(string name, string guid, out bool newItem)
        {
            // newItem stays false on the found path and on the throw path.
            newItem = false;
            BaseNodeType bnt;
            // Looks up name as a one-element path under this section. An existing node with that
            // name but of another kind throws ArgumentException, so no second node with the same
            // name is added.
            if (myNode.FindNode(new string[] { name }, out bnt))
            {
                if (bnt.GetNodeType() == NodeType.SECTION)
                {
                    // The found section is returned as is; guid is not applied to it.
                    return new CustomDeviceSection(bnt);
                }
                throw new ArgumentException(Resources.AddCDSecFoundExistingNonSec, "name");
            }
            CustomDeviceSection cds = new CustomDeviceSection(name, guid);
            AddSection(cds);
            newItem = true;
            return cds;
        }

        /// <summary>
        /// Adds a custom device channel with the given name if one doesn't exist; otherwise, adds nothing.
        /// </summary>
        /// <param name="name">The name of the custom device channel to add.</param>
        /// <param name="guid">The GUID to use for the custom device channel to add.</param>
        /// <param name="newItem">
        /// An output parameter indicating whether the method added a new item. If false, the item
        /// was not added because it already existed.
        /// </param>
        /// <returns>The custom device channel that was found or added.</returns>
        public CustomDeviceChannel AddCustomDeviceChannelIfNotFound(string name, string guid, out bool newItem)
        {
            newItem = false;
            BaseNodeType bnt;
            // This follows the same lookup and kind check as AddCustomDeviceSectionIfNotFound, and
            // the found channel's type GUID is left untouched.
            if (myNode.FindNode(new string[] { name }, out bnt))
            {
                if (bnt.GetNodeType() == NodeType.CHANNEL)
                {
                    return new CustomDeviceChannel(bnt);
                }
                throw new ArgumentException(Resources.AddCDChFoundExistingNonCh, "name");
            }
            CustomDeviceChannel cdc = new CustomDeviceChannel(name, guid);
            AddChannel(cdc);
            newItem = true;
            return cdc;
        }

        /// <summary>
        /// Adds a custom device waveform with the given name if one doesn't exist; otherwise, adds nothing.
        /// </summary>
        /// <param name="name">The name of the custom device waveform to add.</param>
        /// <param name="guid">The GUID to use for the custom device waveform to add.</param>
        /// <param name="dataType">The data type of the waveform to add.</param>
        /// <param name="newItem">
        /// An output parameter indicating whether the method added a new item. If false, the item
        /// was not added because it already existed.
        /// </param>
        /// <returns>The custom device waveform that was found or added.</returns>
        public CustomDeviceWaveform AddCustomDeviceWaveformIfNotFound(string name, string guid,
                                                                      WaveformTypeDataType dataType, out bool newItem)
        {
            newItem = false;
            BaseNodeType bnt;
            // This follows the same lookup and kind check; dataType is used only when a new
            // waveform is created.
            if (myNode.FindNode(new string[] { name }, out bnt))
            {
                if (bnt.GetNodeType() == NodeType.WAVEFORM)
                {
                    return new CustomDeviceWaveform(bnt);
                }
                throw new ArgumentException(Resources.AddCDWFMFoundExistingNonWFM, "name");
            }
            CustomDeviceWaveform cdw = new CustomDeviceWaveform(name, guid, dataType);
            AddWaveform(cdw);
            newItem = true;
            return cdw;
        }

        #region AddParameter methods
        /// <summary>
        /// Creates a custom device channel and sets the properties to a reasonable default value
        /// that indicates the number of output underflows. The underflows are where the command is late, 
        /// messages are lost, or the processor cannot keep up with the system time. The behavior of the
        /// system depends on the error response but messaged will be missed at the very least. Only contains
        /// the output value. You can then modify any or all of the properties of the channel as needed.
        /// </summary>
        /// <param name="name">Name of the channel to add.</param>
        /// <returns>The channel.</returns>
        public CustomDeviceChannel AddOutputUnderflowCountChannel(string name)
        {
            bool newItem;
            // Found or new, the settings below are always applied. Any earlier settings on an
            // existing channel with this name are overwritten, and a non-channel node with this
            // name makes the lookup throw.
            CustomDeviceChannel cdc = AddCustomDeviceChannelIfNotFound(name, "03D3BCE1-1485-13A6-564AFE146E39BFDE",
                                                                       out newItem);
            cdc.Type = CDChannel_Type.Output;
            cdc.Units = string.Empty;
            cdc.DefaultValue = 0.0;
            cdc.Faultable = false;
            cdc.Scalable = false;
            return cdc;
        }

        /// <summary>
        /// Creates a custom device channel and sets the properties to a reasonable default value
        /// that indicates the number of input overflows. The overflows are where an input acquisition is
        /// overwritten with new incoming samples before the acquisition is read. The behavior of the 
        /// system depends on the error response. However, any overflow means data has been missed in the
        /// system. Only contains the input value. You can then modify any of or all of the properties of the channel as needed.
        /// </summary>
        /// <param name="name">Name of the channel to add.</param>
        /// <returns>The channel.</returns>
        public CustomDeviceChannel AddInputOverflowCountChannel(string name)
        {
            bool newItem;
            // Identical to AddOutputUnderflowCountChannel apart from the channel GUID; Type is set
            // to Output here as well.
            CustomDeviceChannel cdc = AddCustomDeviceChannelIfNotFound(name, "03D3BCF0-1485-13A6-562A4C7DA188FF7F",
                                                                       out newItem);
            cdc.Type = CDChannel_Type.Output;
            cdc.Units = string.Empty;
            cdc.DefaultValue = 0.0;
            cdc.Faultable = false;
            cdc.Scalable = false;
            return cdc;
        }

        /// <summary>
        /// Creates a custom device channel and sets the properties to a reasonable default value
        /// that indicates the stimulus profile engine is having an error. 
        /// Only contains the output value. You can then modify any of or all of the properties of the channel as needed.
        /// </summary>
        /// <param name="name">Name of the channel to add.</param>
        /// <returns>The channel.</returns>
        public CustomDeviceChannel AddErrorChannel(string name)
        {
            bool newItem;
            // Apart from the GUID, Units is the only setting that differs from the counter
            // channels above.
            CustomDeviceChannel cdc = AddCustomDeviceChannelIfNotFound(name, "b4969dd5-1b60-4f5a-95f1-baeddd0b1963",
                                                                       out newItem);
            cdc.Type = CDChannel_Type.Output;
            cdc.Units = "Error code";
            cdc.DefaultValue = 0.0;
            cdc.Faultable = false;
            cdc.Scalable = false;
            return cdc;
        }
        #endregion

        #region Internal Methods/Constructors
        internal CustomDeviceSection(BaseNodeType node)
        {
            // The node must be a SectionType; the cast throws InvalidCastException otherwise.
            myNode = (SectionType)node;
        }

        internal CustomDeviceSection(SectionType node)
        {
            myNode = node;
        }

        internal CustomDeviceSection()
        {
            myNode = null;
        }

        /// <summary>
        /// This function creates a section under a Custom Device. Can contain channels and sections.
        /// </summary>
        /// <param name="Name">Name of this section</param>
        /// <param name="GUID">GUID to use for this section.</param>
        public CustomDeviceSection(string Name, string GUID) 
        {
            myNode = new SectionType(Name, "03D3BD9C-1485-13A6-56C5FB7EB2768A98");
            Initialize();
            // Written after Initialize, so the node's type GUID ends up as the caller's GUID.
            _TypeGUID = GUID;
        }

        ~CustomDeviceSection()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        internal bool AddSection(CustomDeviceSection section)
        {
            // A null child returns false without touching the tree.
            if (section == null)
            {
                return false;
            }
            // The child goes in a one-element array because the node offers only a batch add. The
            // array is passed by ref, and DuplicateOp.STOP selects how the node handles a
            // duplicate.
            SectionType[] children = new SectionType[] { (SectionType)section.myNode };
            return ((SectionType)myNode).AddMultipleSectionType(ref children,(DuplicateOp.STOP));
        }

        internal bool AddChannel(CustomDeviceChannel channel)
        {
            if (channel == null)
            {
                return false;
            }
            ChannelType[] children = new ChannelType[] { (ChannelType)channel.myNode };
            return ((SectionType)myNode).AddMultipleChannelType(ref children, (DuplicateOp.STOP));
        }

        internal bool AddWaveform(CustomDeviceWaveform waveform)
        {
            if (waveform == null)
            {
                return false;
            }
            WaveformType[] children = new WaveformType[] { (WaveformType)waveform.myNode };
            return ((SectionType)myNode).AddMultipleWaveformType(ref children, (DuplicateOp.STOP));
        }
        #endregion

    }
}
