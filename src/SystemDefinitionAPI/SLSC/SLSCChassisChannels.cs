/*
 * Wraps the chassis-channels section of an SLSC chassis. The parameterless constructor builds a
 * new section node, and the node constructors wrap one that already exists.
 * GetChassisChannelSections wraps the child nodes as channel sections.
 * AddSLSCChassisChannelSection attaches one section node and reports failure through an Error out
 * parameter instead of throwing.
 */
using NationalInstruments.VeriStand.SystemStorage;
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// This is within the channels section; it emerges from SLSCChassis and defines the collection of channel groups.
    /// </summary>
    public class SLSCChassisChannels : Section
    {
        private const string ChannelIsNull = "Input SLSC chassis channel category cannot be null.";
        internal SLSCChassisChannels() : base()
        {
            // The same GUID is used both to look up the localized display name and as the node's
            // type, which is what SLSCChassis.GetChassisChannelsSection searches for.
            base.myNode = new SectionType(Utilities.GetLocalizedNameByGUID("fa98037a-a524-4a77-b7d2-13997631fa25"), "fa98037a-a524-4a77-b7d2-13997631fa25");
            Initialize();
        }

        internal SLSCChassisChannels(BaseNodeType node) : base(node)
        {
        }

        internal SLSCChassisChannels(SectionType node) : base(node)
        {
        }

        /// <summary>
        /// Returns the list of chassis channel sections found in the SLSC chassis channel.
        /// </summary>
        /// <returns>Enumerate of the SLSC chassis channel sections.</returns>
        public SLSCChassisChannelSection[] GetChassisChannelSections()
        {
            List<SLSCChassisChannelSection> slscChassisChannelSections = new List<SLSCChassisChannelSection>();
            // Each node returned here is cast to SectionType below, so this relies on every child
            // being a section.
            var nodes = myNode.GetNodeChildren(false, TraversalMode.Recursive);

            foreach (var node in nodes)
            {
                slscChassisChannelSections.Add(new SLSCChassisChannelSection((SectionType)node));
            }

            return slscChassisChannelSections.ToArray();
        }

        internal void AddSLSCChassisChannelSection(SLSCChassisChannelSection slscChannelSection, out Error error)
        {
            if (slscChannelSection == null)
            {
                error = new Error(ErrorCode.NationalInstruments_VeriStand_SystemDefinitionApi_ErrorDevicesIsNull, ChannelIsNull);
                return;
            }

            SectionType[] secitonNodes = new[] { (SectionType)slscChannelSection.myNode };

            try
            {
                // The error is set before the call so the out parameter is assigned on success;
                // only a VeriStandException replaces it, and any other exception type reaches the
                // caller.
                error = Error.NoError;
                ((SectionType)myNode).AddMultipleSectionType(ref secitonNodes, DuplicateOp.RaiseError);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }
        }
    }
}
