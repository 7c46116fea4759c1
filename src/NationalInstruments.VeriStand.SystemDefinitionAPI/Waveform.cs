/*
 * Wraps a stored waveform node and exposes its units and data type as properties that read and
 * write straight through to that node. A constructor either creates a new waveform node or adopts
 * an existing one. The general-node constructor checks the node's type before storing it.
 */
using System;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Represents information about a waveform channel.
	/// </summary>
	public class Waveform : BaseNode
	{
		#region Internal Constructors, Destructors
		internal Waveform(string nodeName, string type_guid, SystemStorage.WaveformTypeDataType dataType)
		{
			myNode = new SystemStorage.WaveformType(nodeName, type_guid, dataType);
		}
		internal Waveform(SystemStorage.BaseNodeType node)
		{
			// Any other node type throws ArgumentException here, instead of an invalid cast later
			// in a property accessor.
			if (node.GetNodeType() == SystemStorage.NodeType.Waveform)
			{
				myNode = (SystemStorage.WaveformType) node;
			}
			else
			{
				throw new ArgumentException(string.Format("Type mismatch: expecting object of type {0}", this.ToString()), "node");
			}
		}
		internal Waveform(SystemStorage.WaveformType node)
		{
			myNode = node;
		}
		~Waveform()
		{
			myNode = null;
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Gets/sets the units for the waveform.
		/// </summary>
		public string Units
		{
			get
			{
				// Each accessor casts myNode to the waveform type. The cast succeeds because every
				// constructor here stores only a waveform node.
				SystemStorage.WaveformType myWaveformNode = (SystemStorage.WaveformType) myNode;
				return myWaveformNode.Units;
			}
			set
			{
				SystemStorage.WaveformType myWaveformNode = (SystemStorage.WaveformType) myNode;
				myWaveformNode.Units = value;
			}
		}

		/// <summary>
		/// Gets/sets the waveform data type.
		/// </summary>
		public SystemStorage.WaveformTypeDataType DataType
		{
			get
			{
				SystemStorage.WaveformType myWaveformNode = (SystemStorage.WaveformType) myNode;
				return myWaveformNode.DataType;
			}
			set
			{
				SystemStorage.WaveformType myWaveformNode = (SystemStorage.WaveformType) myNode;
				myWaveformNode.DataType = value;
			}
		}
		#endregion
	}
}
