/*
 * Wraps a system-definition channel node with a fixed type GUID that reports alarm states. One
 * constructor validates an existing node; the parameterless one builds a new node whose value
 * table and description both come from the two static parallel arrays.
 */
using System;
using System.Linq;
using System.Text;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Channel containing an array of Alarms;<br/>
    /// For more information, refer to the VeriStand Help
    /// </summary>
    public class AlarmStatus : Channel
    {
        private const string DefaultName = "Alarm Status";

        internal AlarmStatus(BaseNodeType node)
            : this((ChannelType)node)
        {
        }
        internal AlarmStatus(ChannelType node)
        {
            // The GUID check is an exact, case-sensitive string comparison, so the same GUID
            // stored with different letter case is rejected.
            if (node.TypeGUID != "837825EF-DE97-4EE9-93A2-1B2F3E0E5C86")
                throw new System.ArgumentException("node must represent an AlarmStatus channel.");
            this.myNode = node;
        }
        internal AlarmStatus()
        {
            ChannelType node = new ChannelType(DefaultName, "837825EF-DE97-4EE9-93A2-1B2F3E0E5C86");
            
            // Names and values are paired by index, so both arrays must stay the same length.
            ChannelType.SetValueTable(node, _valueTableNames, _valueTableValues);
            node.Description = BuildDescription();
            node.BitFields = 1u;
            // The default is a single 1x1 element of 0, which maps to "Disabled".
            node.DefaultValue = new double[1];
            node.ColDim = 1;
            node.RowDim = 1;
            

            myNode = node;
        }

        private static string BuildDescription()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < _valueTableNames.Length; i++)
            {
                // Only the last pair skips the line break, giving "Disabled: 0" through "Indicate:
                // 4" with no trailing newline.
                if (i < _valueTableNames.Length - 1)
                {
                    sb.AppendLine(string.Format("{0}: {1}", _valueTableNames[i], _valueTableValues[i]));
                }
                else
                {
                    sb.Append(string.Format("{0}: {1}", _valueTableNames[i], _valueTableValues[i]));
                }
            }
            return sb.ToString();
        }

        static readonly string[] _valueTableNames = { "Disabled", "Enabled", "Tripped", "Delayed Trip", "Indicate" };
        static readonly double[] _valueTableValues = { 0d, 1d, 2d, 3d, 4d };


    }
}
