/*
 * Builds and reads the generator section of the system definition tree. Creating one by name makes
 * a new section node and fills it with twenty stimulus channels. The other constructors wrap a
 * node that already exists. Channels are read back by scanning the section's immediate children
 * for the stimulus channel type GUID, and are added by attaching the channel's storage node to
 * this section in Update mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Object to represent the generator section of an FPGA Device.
	/// </summary>
	public class Generator : Section
	{
		/// <summary>
		/// Wraps an existing storage node; the cast requires the node to be a section node.
		/// </summary>
		internal Generator(SystemStorage.BaseNodeType node)
		{
			myNode = (SystemStorage.SectionType)node;
		}

		internal Generator(SystemStorage.SectionType node)
		{
			myNode = node;
		}

		internal Generator()
		{
			myNode = null;
		}

		internal Generator(string Name)
		{
			// The type GUID marks the node as a generator section. Initialize runs the base setup
			// on this new node before any channels are attached to it.
			myNode = new SystemStorage.SectionType(Name, "03D3B80E-1485-13A6-56528B60DC00DC89");
			Initialize();
			//Add the 20 predefined stimulus channels.
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "State"), string.Empty, 1u, new double[1]);
			// Each name is the section name, a space and a suffix, so a section named "Gen 1" gets
			// "Gen 1 Rate". Each default value is a one-element array holding 0.
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Rate"), "sec/loop", 1u, new double[1]);
			// Current Step, Current Block, Ramp Setpoint and Ramp Rate pass a BitFields value of
			// 3u while the rest pass 1u. The value is handed to StimulusChannel unchanged.
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Current Step"), string.Empty, 3u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Current Function"), string.Empty, 1u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Hold Flag"), string.Empty, 1u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Hold Release"), string.Empty, 1u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Total # Steps"), string.Empty, 1u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Group"), string.Empty, 1u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Client"), string.Empty, 1u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Total # Blocks"), string.Empty, 1u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Current Block"), string.Empty, 3u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Cycle"), "cycles", 1u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Total Cycles"), "cycles", 1u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Time in Function"), "sec", 1u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Total Time"), "sec", 1u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Timer"), "sec", 1u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Output"), "EUs", 1u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Ramp Setpoint"), "EUs", 3u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Ramp Rate Eu/sec"), "EUs/sec", 3u, new double[1]);
			AddNewStimulusChannel(String.Format("{0} {1}", Name, "Spare"), string.Empty, 1u, new double[1]);
		}

		~Generator()
		{
			myNode = null;
		}

		internal override void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// Returns the all the stimulus channels in a list.
		/// </summary>
		/// <returns></returns>
		public StimulusChannel[] GetStimulusChannelList()
		{
			// Only immediate children whose type GUID equals this stimulus channel GUID are
			// returned, so other child nodes are skipped. A section with no matches yields an
			// empty array.
			string[] myGUID = new string[] { "03D3B83D-1485-13A6-567FA3A221DFFB5E" };//StimChan GUID

			List<StimulusChannel> chanList = new List<StimulusChannel>();
			foreach (SystemStorage.BaseNodeType node in myNode.GetNodeChildren(false, SystemStorage.TraversalMode.ImmediateChildrenOnly))
			{
				if (myGUID.Contains(node.TypeGUID))
				{
					// Each match is wrapped as a StimulusChannel, passed through
					// Utilities.BaseNodeFixType, and the result is cast back to StimulusChannel.
					chanList.Add((StimulusChannel)Utilities.BaseNodeFixType(new StimulusChannel((SystemStorage.ChannelType)node)));
				}
			}
			return chanList.ToArray();
		}

		/// <summary>
		/// Add a StimulusChannel object to this Generator section.
		/// </summary>
		/// <param name="stimulusChannel">StimulusChannel object</param>
		/// <returns>True if successful</returns>
		internal bool AddStimulusChannel(StimulusChannel stimulusChannel)
		{
			// A null channel returns false before the node tree is touched.
			if (stimulusChannel == null)
			{
				return false;
			}

			// The channel's own storage node is what gets attached. It goes into a one-element
			// array because AddMultipleChannelType takes an array by ref.
			SystemStorage.ChannelType[] T = new SystemStorage.ChannelType[] { (SystemStorage.ChannelType)stimulusChannel.myNode };
			return myNode.AddMultipleChannelType(ref T, SystemStorage.DuplicateOp.Update);
		}

		/// <summary>
		/// Add a new StimulusChannel to this Generator section.
		/// </summary>
		/// <param name="Name">Name</param>
		/// <param name="Units">Units</param>
		/// <param name="BitFields">Bitfield value to determine I/O.</param>
		/// <param name="DefaultValue">Initial Value</param>
		/// <returns>True if successful</returns>
		internal bool AddNewStimulusChannel(string Name, string Units, uint BitFields, double[] DefaultValue)
		{
			// There is no null check here, since the channel is built from the parameters. The
			// constructor above ignores the boolean this returns.
			StimulusChannel stimulusChannel = new StimulusChannel(Name, Units, BitFields, DefaultValue);
			SystemStorage.ChannelType[] T = new SystemStorage.ChannelType[] { (SystemStorage.ChannelType)stimulusChannel.myNode };
			return myNode.AddMultipleChannelType(ref T, SystemStorage.DuplicateOp.Update);
		}
	}
}
