/*
 * Internal helpers that read and change channel settings on system-definition nodes. Most take a
 * BaseNode and pass its BaseNodeType to ResolveToChannel. That method accepts a ChannelType as is,
 * follows an AliasType to the channel it refers to, and throws for any other node type. When an
 * alias does not resolve to a channel, getters return a neutral default (null, 0, false or empty
 * arrays) while setters throw. A data-source mapping is kept as a property on the destination
 * node, and SetDataSource checks writability, readability and matching dimensions before storing
 * it. Two further helpers build a channel named from its GUID and add it to a section only when
 * that GUID is not already present.
 */
using System;

using NationalInstruments.VeriStand.SystemStorage;
using ArgumentException = System.ArgumentException;
using ArgumentNullException = System.ArgumentNullException;
using ChannelType = NationalInstruments.VeriStand.SystemStorage.ChannelType;
using SectionType = NationalInstruments.VeriStand.SystemStorage.SectionType;
using ErrorCode = NationalInstruments.VeriStand.ErrorCode;
using VeriStandException = NationalInstruments.VeriStand.VeriStandException;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI.ChannelSupport
{   
    /// <devdoc>
    /// All methods in  this class are internal as they are just internal building blocks which are 
    /// assembled into different types of channels. The channels however can offer all of these as public methods.
    /// </devdoc>
    static class ChannelUtilities
    {
        /// <summary>
        /// Property key shared by the get, set and remove helpers below. Changing it changes the
        /// key that all three read and write.
        /// </summary>
        static readonly string DataSourcePropertyName = "DataSource";

        /// <summary>
        /// isMapped is the return value of GetDataSourceNodeValue, while the source node comes back
        /// through its out parameter. Callers need both to tell whether a mapping exists.
        /// </summary>
        internal static BaseNodeType GetDataSource(BaseNodeType destination, out bool isMapped)
        {
            BaseNodeType source;
            isMapped = destination.GetDataSourceNodeValue(DataSourcePropertyName, out source);
            return source;
        }

        /// <summary>
        /// A null source is returned as null without wrapping. Otherwise the raw node is wrapped in
        /// a BaseNode and passed through BaseNodeFixType before it is returned.
        /// </summary>
        internal static BaseNode GetDataSource(BaseNode destination, out bool isMapped)
        {
            BaseNodeType source = GetDataSource(destination.BaseNodeType, out isMapped);
            return source == null ? null : Utilities.BaseNodeFixType(new BaseNode(source));
        }

        /// <summary>
        /// Overload for callers that only want the source node and not the mapping flag.
        /// </summary>
        internal static BaseNode GetDataSource(BaseNode destination)
        {
            bool isMapped;
            return ChannelUtilities.GetDataSource(destination, out isMapped);
        }

        internal static void SetValueTable(BaseNode node, string[] names, double[] values)
        {
            // ResolveToChannel already throws for nodes that are neither channels nor aliases, so
            // the null check below only catches an alias whose reference is not a ChannelType.
            ChannelType type = ResolveToChannel(node.BaseNodeType);
            if (type == null)
                throw new VeriStandException(ErrorCode.LabVIEWInvalidDataInOut, node.NodePath);
            ChannelType.SetValueTable(type, names, values);
        }

        /// <summary>
        /// Each name gets its own index as its value. For example, names {"Off", "On"} yields
        /// values {0, 1}. An empty names array passes two empty arrays through.
        /// </summary>
        internal static void SetValueTable(BaseNode node, string[] names)
        {
            var values = new double[names.Length];
            for (int i = 0; i < names.Length; i++)
                values[i] = i;
            ChannelUtilities.SetValueTable(node, names, values);
        }

        /// <summary>
        /// An unresolved alias yields empty arrays rather than null, so callers can loop over the
        /// results without a null check, and the method returns false. Otherwise the result comes
        /// straight from ChannelType.GetValueTable.
        /// </summary>
        internal static bool GetValueTable(BaseNode node, out string[] names, out double[] values)
        {
            ChannelType type = ResolveToChannel(node.BaseNodeType);
            if (type != null)
                return ChannelType.GetValueTable(type, out names, out values);
            names = new string[0];
            values = new double[0];
            return false;
        }

        /// <summary>
        /// Returns null when an alias does not resolve to a channel.
        /// </summary>
        internal static string GetUnits(BaseNode node)
        {
            ChannelType type = ResolveToChannel(node.BaseNodeType);
            return type == null ? null : type.Units;
        }

        internal static void SetUnits(BaseNode node, string value)
        {
            ChannelType type = ResolveToChannel(node.BaseNodeType);
            if (type == null)
                throw new VeriStandException(ErrorCode.LabVIEWInvalidDataInOut, node.NodePath);
            type.Units = value;
        }

        /// <summary>
        /// Returns 0 rather than throwing when an alias does not resolve to a channel.
        /// GetColumnDimensions follows the same rule.
        /// </summary>
        internal static int GetRowDimensions(BaseNode node)
        {
            ChannelType type = ResolveToChannel(node.BaseNodeType);
            return type == null ? 0 : type.RowDim;
        }

        /// <summary>
        /// Setters throw on an unresolved alias, unlike the matching getters, so that a write is
        /// never silently dropped.
        /// </summary>
        internal static void SetRowDimensions(BaseNode node, int value)
        {
            ChannelType type = ResolveToChannel(node.BaseNodeType);
            if (type == null)
                throw new VeriStandException(ErrorCode.LabVIEWInvalidDataInOut, node.NodePath);
            type.RowDim = value;
        }

        internal static int GetColumnDimensions(BaseNode node)
        {
            ChannelType type = ResolveToChannel(node.BaseNodeType);
            return type == null ? 0 : type.ColDim;
        }

        internal static void SetColumnDimensions(BaseNode node, int value)
        {
            ChannelType type = ResolveToChannel(node.BaseNodeType);
            if (type == null)
                throw new VeriStandException(ErrorCode.LabVIEWInvalidDataInOut, node.NodePath);
            type.ColDim = value;
        }

        /// <summary>
        /// Returns false for an unresolved alias. GetChannelWritability behaves the same way.
        /// </summary>
        internal static bool GetChannelReadability(BaseNode node)
        {
            ChannelType type = ResolveToChannel(node.BaseNodeType);
            return type == null ? false : type.IsReadable;
        }

        internal static bool GetChannelWritability(BaseNode node)
        {
            ChannelType type = ResolveToChannel(node.BaseNodeType);
            return type == null ? false : type.IsWritable;
        }

        /// <summary>
        /// If the channel has a non-null dependent node under "Scale Path", the "Scale Unit" string
        /// of that scale node is returned. Otherwise the channel's own units are returned.
        /// </summary>
        internal static string GetScaledUnits(BaseNode node)
        {
            BaseNodeType scaleNode = null;
            // The null-conditional call combined with "== true" sends an unresolved alias to the
            // GetUnits fallback, which then returns null. The same happens when there is no scale
            // dependency.
            if (ResolveToChannel(node.BaseNodeType)?.GetDependentNodeValue("Scale Path", out scaleNode) == true && scaleNode != null)
            {
                String units;
                // The return value of GetStringProperty is ignored, so units is whatever the out
                // parameter holds.
                scaleNode.GetStringProperty("Scale Unit", out units);
                return units;
            }
            return ChannelUtilities.GetUnits(node);            
        }

        /// <summary>
        /// Removing the property is the only step, so the node is not checked for being a channel
        /// here. The BaseNode overload below reaches the same code.
        /// </summary>
        internal static void RemoveDataSource(BaseNodeType destination)
        {
            if (destination == null)
                throw new ArgumentNullException(nameof(destination));
            destination.RemoveProperty(DataSourcePropertyName);
        }

        internal static void RemoveDataSource(BaseNode destination)
        {
            if (destination == null)
                throw new ArgumentNullException(nameof(destination));
            ChannelUtilities.RemoveDataSource(destination.BaseNodeType);
        }

        /// <summary>
        /// Passing a null source is the way to unmap: it removes the property instead of failing.
        /// Both nodes must resolve to channels before any check runs.
        /// </summary>
        internal static void SetDataSource(BaseNodeType destination, BaseNodeType source)
        {
            if (destination == null)
                throw new ArgumentNullException(nameof(destination));

            if (source == null)
            {
                ChannelUtilities.RemoveDataSource(destination);
                return;
            }

            ChannelType destType = ResolveToChannel(destination);
            if (destType == null)
                throw new VeriStandException(ErrorCode.LabVIEWInvalidDataInOut, destination.NodePath);

            ChannelType sourceType = ResolveToChannel(source);
            if (sourceType == null)
                throw new VeriStandException(ErrorCode.LabVIEWInvalidDataInOut, source.NodePath);

            // is destination a writeable channel?
            if ((destType.BitFields & Channel.K_WRITABLE) == 0)
                throw new VeriStandException(ErrorCode.SetDataSourceDestinationNodeIsAlreadaWriteable, destination.NodePath);
            // is source a readable channel?
            if ((sourceType.BitFields & Channel.K_READABLE) == 0)
                throw new VeriStandException(ErrorCode.SetDataSourceSourceNodeMustBeReadable, source.NodePath);
            //is there dimension mismatch?
            if (sourceType.RowDim != destType.RowDim || sourceType.ColDim != destType.ColDim)
                throw new VeriStandException(ErrorCode.SetDataSourceChannelDimensionMismatch);
            // ok - set the source
            destination.SetDataSourceValue(ChannelUtilities.DataSourcePropertyName, source);
        }

        /// <summary>
        /// Handles the null source here, because reading source.BaseNodeType on a null source would
        /// throw before the inner overload could treat null as a removal.
        /// </summary>
        internal static void SetDataSource(BaseNode destination, BaseNode source)
        {
            if (destination == null)
                throw new ArgumentNullException(nameof(destination));

            if (source == null)
            {
                ChannelUtilities.RemoveDataSource(destination);
                return;
            }

            ChannelUtilities.SetDataSource(destination.BaseNodeType, source.BaseNodeType);
        }
        
        /// <summary>
        /// Utility function to create a new channel with the specified GUID, named
        /// with the localized name of the channel based on its GUID.
        /// </summary>
        /// <param name="guid">The channel's GUID.</param>
        /// <param name="bitfield">The bitfield of the channel.</param>
        internal static Channel CreateChannelWithDefaultName(string guid, uint bitfield)
        {
            // The display name is looked up from the GUID. Both the name and the GUID are passed
            // to the ChannelType, and the bitfield is set through the object initializer after
            // construction.
            ChannelType channelType = new ChannelType(Utilities.GetLocalizedNameByGUID(guid), guid);
            return new Channel(channelType)
            {
                _BitFields = bitfield
            };
        }

        /// <summary>
        /// Utility function to add a new Channel to the specified section, if a Channel with 
        /// its GUID doesn't already exist.
        /// </summary>
        /// <param name="section">The section to add the channel to.</param>
        /// <param name="channel">The channel to add to the section.</param>
        /// <param name="error">Contains the error that occurred while adding the channel to the section.</param>
        /// <returns>True if the channel was added successfully to the section; otherwise, returns false.</returns>
        internal static bool AddChannelIfGuidIsUnique(Section section, Channel channel, out Error error)
        {
            // A null channel is reported through the out error and a false return rather than by
            // an exception.
            if (channel == null)
            {
                error = new Error(ErrorCode.UtilityCallNotCalledFromUsrWindow,
                    Properties.Resources.ChannelMustNotBeNull);
                return false;
            }
            // If any node matching the channel's type GUID is found from the section node, nothing
            // is added.
            if (section.myNode.FindNodeMatchGUID(channel.TypeGUID) != null)
            {
                error = new Error(ErrorCode.UtilityPropertyNoPropertyInterfaceSet,
                    Properties.Resources.ChannelWithGuidAlreadyExists);
                return false;
            }

            error = Error.NoError;
            // AddMultipleChannelType takes an array by reference, so the single channel is wrapped
            // in a one-element array. error is set to NoError first so that every non-throwing
            // path leaves it assigned.
            ChannelType[] channelTypeArray = new [] { (ChannelType)channel.myNode };

            try
            {
                // The boolean from AddMultipleChannelType is returned as is, so a false result
                // here still leaves error as NoError.
                return ((SectionType)section.myNode).AddMultipleChannelType(ref channelTypeArray,
                    NationalInstruments.VeriStand.SystemStorage.DuplicateOp.eChangeNameToUnique);
            }
            catch (VeriStandException ex)
            {
                // Only a VeriStandException is converted into an Error. Any other exception
                // propagates to the caller.
                error = new Error(ex);
                return false;
            }
        }

        /// <summary>
        /// A null node throws ArgumentException, and a node that is neither a ChannelType nor an
        /// AliasType throws VeriStandException. An alias whose reference is not a ChannelType gives
        /// null, which each caller handles in its own way.
        /// </summary>
        private static ChannelType ResolveToChannel(BaseNodeType node)
        {
            ChannelType type;
            if (node == null)
                throw new ArgumentException("node");
            if (node is ChannelType)
                type = node as ChannelType;
            else if (node is AliasType)
                type = ((AliasType)node).ResolveAliasReference as ChannelType;
            else
                throw new VeriStandException(ErrorCode.LabVIEWInvalidDataInOut, node.NodePath);
            return type;
        }

    }
}
