/*
 * Wraps a mode section node that holds dynamic signal channels and a mode information section. The
 * readers find these by scanning the node's children for matching type GUIDs. The public
 * AddDynamicSignal reads a frame ID from the parent frame, a multiplexer value from the mode's
 * name and a direction from XnetUtilities. It then builds the signal and adds it through the
 * internal overload, which turns a VeriStandException into an Error.
 */
#pragma warning disable 1591

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Security.Permissions;
	using System.Xml.Serialization;
	using NationalInstruments.VeriStand.SystemStorage;
	using System.Text.RegularExpressions;
	using NationalInstruments.VeriStand.XMLReader;

	public class Mode : Section
	{
		internal Mode(BaseNodeType node)
		{
			this.myNode = (SectionType)node;
		}
		
		internal Mode(SectionType node)
		{
			this.myNode = node;
		}

		internal Mode()
		{
			this.myNode = null;
		}

		internal Mode(string name)
		{
			this.myNode = new SectionType(name,@"6f84c50d-cd5e-484f-8221-92e199e1ab83");

			Initialize();
		}
		
		~Mode()
		{
			this.myNode = null;
		}
		
		internal override void Initialize()
		{
			base.Initialize();
		}
		
		/// <summary>
		/// Returns the first match from GetAllDynamicSignals, or null when there is none.
		/// </summary>
		public DynamicSignal GetDynamicSignal()
		{
			DynamicSignal[] signals = this.GetAllDynamicSignals();
			if (signals.Length > 0)
				return signals[0];
			
			return null;
		}
		
		/// <summary>
		/// Collects every child whose TypeGUID matches, in child order; the result is an empty
		/// array when none match.
		/// </summary>
		public DynamicSignal[] GetAllDynamicSignals()
		{
			string[] dynamicSignalTypeGUIDs = new string[]
			{
				"b7c9fefb-a53e-4671-832e-1a04393a28a7"
			};

			NationalInstruments.VeriStand.SystemStorage.BaseNodeType[] children = this.myNode.GetNodeChildren(false, TraversalMode.HierarchyImports);
			List<DynamicSignal> returnArray = new List<DynamicSignal>(children.Length);
			foreach (NationalInstruments.VeriStand.SystemStorage.BaseNodeType channel in children)
			{
				if (dynamicSignalTypeGUIDs.Contains(channel.TypeGUID))
					returnArray.Add((DynamicSignal)Utilities.BaseNodeFixType(new DynamicSignal((ChannelType) channel)));
			}
			
			return returnArray.ToArray();
		}
		
		public ModeInformation GetModeInformation()
		{
			BaseNodeType childNode = this.myNode.FindNodeMatchGUID("9f30a6c5-dd84-4124-96ac-db63c262b580");
			
			if (childNode == null)
				return null;

			return new ModeInformation((SectionType)childNode);
		}
		
		/// <summary>
		/// When mode information already exists, this returns it with an ELEMENT_ALREADY_EXISTS
		/// error and does not add a second one. Otherwise it creates one with the localized name
		/// and adds it, and the error comes from that add; the new object is returned either way.
		/// </summary>
		public ModeInformation CreateModeInformation(out Error error)
		{
			ModeInformation modeInformation = this.GetModeInformation();
			if (modeInformation == null)
			{
				modeInformation = new ModeInformation(Utilities.GetLocalizedNameByGUID("9f30a6c5-dd84-4124-96ac-db63c262b580"), true);
				this.AddModeInformation(modeInformation, out error);
			}
			else
				error = new Error((ErrorCode)ErrorCodes.ELEMENT_ALREADY_EXISTS, Properties.Resources.ModeInformationAlreadyExists);
			return modeInformation;
		}

		/// <summary>
		/// Keeps only success or failure and drops the error detail.
		/// </summary>
		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddDynamicSignal(string signalName, string description, string units, double defaultValue)
		{
			Error error;
			this.AddDynamicSignal(signalName, description, units, defaultValue, out error);
			return !error.IsError;
		}
		
		/// <summary>
		/// Requires the parent to be a SignalBasedFrame. The multiplexer value is the first run of
		/// digits in the mode's name: "Mode 12" gives 12. A name without digits gives an empty
		/// match, so TryParse fails, as it also does for digits beyond the uint range. Each failure
		/// returns false with an INVALID_SIZE error.
		/// </summary>
		public bool AddDynamicSignal(string signalName, string description, string units, double defaultValue, out Error error)
		{
			BaseNode parentNode;
			bool hasParent = this.GetParent(out parentNode);

			if (hasParent && parentNode != null && parentNode is SignalBasedFrame)
			{
				uint id = (parentNode as SignalBasedFrame).ID;
				Match multiplexerMatch = Regex.Match(this.Name, @"\d+");
				if (!uint.TryParse(multiplexerMatch.Value, out uint multiplexerValue))
				{
					error = new Error((ErrorCode)ErrorCodes.INVALID_SIZE, "Could not find multiplexer value from node name.");
					return false;
				}
				if (!XnetUtilities.TryGetFrameDirection(this, out bool isOutput))
				{
					error = new Error((ErrorCode)ErrorCodes.INVALID_SIZE, "Could not get frame direction.");
					return false;
				}

				DynamicSignal dynamicSignal = new DynamicSignal(signalName, description, isOutput, units, defaultValue, id, multiplexerValue);
				return this.AddDynamicSignal(dynamicSignal, out error);
			}
			else
			{
				error = new Error((ErrorCode)ErrorCodes.INVALID_SIZE, "Parent is not a signal based frame.");
				return false;
			}
		}

		internal bool AddDynamicSignal(DynamicSignal dynamicSignal)
		{
			Error error;
			this.AddDynamicSignal(dynamicSignal, out error);
			return !error.IsError;
		}

		/// <summary>
		/// Sets error to NoError before the add so that the success path reports no error; a
		/// VeriStandException becomes the error and the method returns false.
		/// </summary>
		internal bool AddDynamicSignal(DynamicSignal dynamicSignal, out Error error)
		{
			if (dynamicSignal == null)
			{
				error = new Error((ErrorCode)ErrorCodes.INVALID_SIZE, "Input DynamicSignal cannot be null.");
				return false;
			}
			ChannelType[] dynamicSignals = {(ChannelType)dynamicSignal.myNode};
			try
			{
				error = Error.NoError;
				return ((SectionType)this.myNode).AddMultipleChannelType(ref dynamicSignals, DuplicateOp.NONE);
			}
			catch (VeriStandException ex)
			{
				error = new Error(ex);
				return false;
			}
		}
		
		/// <summary>
		/// Dereferences modeInformation without a null check, and its only caller always passes a
		/// new instance.
		/// </summary>
		private bool AddModeInformation(ModeInformation modeInformation, out Error error)
		{
			SectionType[] modeInformations = {(SectionType)modeInformation.myNode};
			try
			{
				error = Error.NoError;
				return ((SectionType)this.myNode).AddMultipleSectionType(ref modeInformations, DuplicateOp.NONE);
			}
			catch (VeriStandException ex)
			{
				error = new Error(ex);
				return false;
			}
		}
	}
}

#pragma warning restore 1591
