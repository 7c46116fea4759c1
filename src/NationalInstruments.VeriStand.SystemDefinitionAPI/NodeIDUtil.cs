using System;
using System.Collections.Generic;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Utility class to get SystemDefinition Nodes from an ID
	/// </summary>
	public class NodeIDUtil
	{
		/// <summary>
		/// Convert an ulong ID value to a BaseNode
		/// </summary>
		/// <param name="nodeID">ulong ID value</param>
		public static BaseNode IDToBaseNode(ulong nodeID)
		{
			BaseNodeType temp = null;
			// An ID missing from the cache throws instead of returning null.
			if (!IDCache.GetNodeFromCache(nodeID, out temp))
				throw new Exception(Properties.Resources.ItemRefDoesntExist);
			return Utilities.BaseNodeFixType(new BaseNode(temp));
		}
		
		/// <summary>
		/// Convert an ulong ID value to a CustomDeviceBase
		/// </summary>
		/// <param name="nodeID">ulong ID value</param>
		public static CustomDeviceBase IDToCustomDeviceBase(ulong nodeID)
		{
			BaseNodeType temp = null;
			if (!IDCache.GetNodeFromCache(nodeID, out temp))
				throw new Exception(Properties.Resources.ItemRefDoesntExist);
			// Any node inside a custom device subtree is accepted. It throws unless the node or an
			// ancestor has an active or inactive CD Status.
			if (!IsCustomDeviceItem(new BaseNode(temp)))
				throw new Exception(Properties.Resources.ItemRefNotInCustomDevices);
			return new CustomDeviceBase(temp);
		}
		
		/// <summary>
		/// Convert an ulong ID value to a CustomDeviceChannel
		/// </summary>
		/// <param name="nodeID">ulong ID value</param>
		public static CustomDeviceChannel IDToCustomDeviceChannel(ulong nodeID)
		{
			CustomDeviceBase custDeviceBase = IDToCustomDeviceBase(nodeID);
			// IDToCustomDeviceBase throws on every failure, so what is left to decide here is the
			// node type.
			if (custDeviceBase != null && custDeviceBase.myNode.GetNodeType() == NodeType.Channel)
				return new CustomDeviceChannel(custDeviceBase.myNode);
			else
				throw new Exception(Properties.Resources.ItemRefNotCDChannel);
		}
		
		/// <summary>
		/// Convert an ulong ID value to a CustomDeviceWaveform
		/// </summary>
		/// <param name="nodeID">ulong ID value</param>
		public static CustomDeviceWaveform IDToCustomDeviceWaveform(ulong nodeID)
		{
			CustomDeviceBase custDeviceBase = IDToCustomDeviceBase(nodeID);
			if (custDeviceBase != null && custDeviceBase.myNode.GetNodeType() == NodeType.Waveform)
				return new CustomDeviceWaveform(custDeviceBase.myNode);
			else
				throw new Exception(Properties.Resources.ItemRefNotCDWFM);
		}
		
		/// <summary>
		/// Convert an ulong ID value to a CustomDeviceSection
		/// </summary>
		/// <param name="nodeID">ulong ID value</param>
		public static CustomDeviceSection IDToCustomDeviceSection(ulong nodeID)
		{
			CustomDeviceBase custDeviceBase = IDToCustomDeviceBase(nodeID);
			if (custDeviceBase != null && custDeviceBase.myNode.GetNodeType() == NodeType.Section)
				return new CustomDeviceSection(custDeviceBase.myNode);
			else
				throw new Exception(Properties.Resources.ItemRefNotCDSection);
		}
		
		/// <summary>
		/// Convert an ulong ID value to a CustomDevice
		/// </summary>
		/// <param name="nodeID">ulong ID value</param>
		public static CustomDevice IDToCustomDevice(ulong nodeID)
		{
			CustomDeviceBase custDeviceBase = IDToCustomDeviceBase(nodeID);
			PropertyContent cDStatusProp;
			// Only the presence of CD Status on this node is tested here. Its value was already
			// checked on this node or an ancestor by IsCustomDeviceItem. A section inside a device
			// without the property throws.
			if (custDeviceBase != null && custDeviceBase.myNode.GetNodeType() == NodeType.Section && custDeviceBase.myNode.HasNodeProperty("CD Status", out cDStatusProp))
				return new CustomDevice(custDeviceBase.myNode);
			else
				throw new Exception(Properties.Resources.ItemRefNotCD);
		}
		
		/// <summary>
		/// Convert an ulong ID value to a TimingAndSyncDevice
		/// </summary>
		/// <param name="nodeID">ulong ID value</param>
		public static TimingAndSyncDevice IDToTimingSyncDevice(ulong nodeID)
		{
			CustomDeviceBase custDeviceBase = IDToCustomDeviceBase(nodeID);
			PropertyContent cDStatusProp;
			// This is the same test as IDToCustomDevice; only the returned type and the error
			// message differ.
			if (custDeviceBase != null && custDeviceBase.myNode.GetNodeType() == NodeType.Section && custDeviceBase.myNode.HasNodeProperty("CD Status", out cDStatusProp))
				return new TimingAndSyncDevice(custDeviceBase.myNode);
			else
				throw new Exception(Properties.Resources.ItemRefNotTAndSCD);
		}
		
		
		#region Private Methods
		/// <summary>
		/// Utility function to determine whether a node belongs to a custom device.  Will traverse up the parent nodes.
		/// </summary>
		/// <param name="node">The node to check.</param>
		/// <returns>True if the node or one of its parents is a custom device definition or instance.</returns>
		internal static bool IsCustomDeviceItem(BaseNode node)
		{
			// The node itself is checked first, then each ancestor in turn. The first active or
			// inactive CD Status found returns true; any other status value does not count.
			BaseNodeType nodeType = node.BaseNodeType;
			uint temp;
			nodeType.GetU32Property("CD Status", out temp);
			if (temp == CustomDevice.CustomDeviceFlag_ActiveCD || temp == CustomDevice.CustomDeviceFlag_InactiveCD)
				return true;
			IEnumerator<BaseNodeType> parents = nodeType.TravParentEnumerator;
			while (parents.MoveNext())
			{
				parents.Current.GetU32Property("CD Status", out temp);
				if (temp == CustomDevice.CustomDeviceFlag_ActiveCD || temp == CustomDevice.CustomDeviceFlag_InactiveCD)
					return true;
			}
			return false;
		}
		#endregion
	}
}
