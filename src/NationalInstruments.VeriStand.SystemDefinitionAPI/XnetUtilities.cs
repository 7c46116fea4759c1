/*
 * Finds a frame's direction by searching the node and its ancestors for either of two type IDs. It
 * returns false when neither ID is found.
 */
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	internal static class XnetUtilities
	{
		internal static bool TryGetFrameDirection(BaseNode node, out bool outgoing)
		{
			string[] typeIds = { "d075fd3c-26e0-441d-9251-d2f3a94279ee", "0ac15bb8-b436-4a40-a28b-ffdadc8f9663" };
			SystemStorage.BaseNodeType foundUpNode;
			string foundUpGUID;
			node.BaseNodeType.FindGUIDUp(typeIds, out foundUpNode, out foundUpGUID);
			if (foundUpNode == null)
			{
				outgoing = false;
				return false;
			}
			else
			{
				// The result is outgoing only when the matched ID is the first of the two. The
				// second ID gives false.
				outgoing = foundUpGUID == "d075fd3c-26e0-441d-9251-d2f3a94279ee";
				return true;
			}
		}
	}
}
