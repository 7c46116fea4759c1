/*
 * Wraps the LIN scheduler channel of a LIN port, a readable and writable 1×1 channel. Its default
 * value holds the index of the active schedule, and the schedule's name is kept in a separate
 * string property. SetActiveSchedule writes both from a schedule list the caller supplies.
 */
#pragma warning disable 1591

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	using System;
	using System.Linq;
	using System.Security.Permissions;
	using System.Xml.Serialization;
	using NationalInstruments.VeriStand.SystemStorage;
	
	public class LINScheduler : Channel
	{
		/// <summary>
		/// Accepts the index only when it is below the list length. For example, ["A","B"] with 1
		/// writes default value 1 and name "B", while index 2 returns false and changes nothing.
		/// </summary>
		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool SetActiveSchedule(string[] LINSchedules, UInt32 ActiveScheduleIndex)
		{
			if (ActiveScheduleIndex < LINSchedules.Length)
			{
				this._DefaultValue = new double[] { ActiveScheduleIndex };
				this._ActiveSchedule = LINSchedules[ActiveScheduleIndex];
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Stores the position of the first entry equal to the name. For example, ["A","B","A"]
		/// with "A" stores 0. If the name is absent, this returns false and changes nothing.
		/// </summary>
		public bool SetActiveSchedule(string[] LINSchedules, string ActiveSchedule)
		{
			if (LINSchedules.Contains(ActiveSchedule))
			{
				int index;
				for (index = 0; index < LINSchedules.Length; index++)
				{
					if (LINSchedules[index] == ActiveSchedule)
						break;
				}
				this._DefaultValue = new double[] { index };
				this._ActiveSchedule = ActiveSchedule;
				return true;
			}
			return false;
		}

		internal LINScheduler(BaseNodeType node)
		{
			this.myNode = (ChannelType)node;
		}
		
		internal LINScheduler(ChannelType node)
		{
			this.myNode = node;
		}

		internal LINScheduler()
		{
			this.myNode = null;
		}

		/// <summary>
		/// Only the name is written here; the default value keeps the 0 that Initialize set.
		/// </summary>
		internal LINScheduler(string Name, string ActiveSchedule)
		{
			this.myNode = new ChannelType(Name,@"a1e6e7b0-e276-4f0a-ba9c-3fa68643b91a");

			Initialize();
			this._ActiveSchedule = ActiveSchedule;
		}
		
		~LINScheduler()
		{
			this.myNode = null;
		}
		
		internal override void Initialize()
		{
			base.Initialize();
			this._BitFields = K_READABLE | K_WRITABLE;
			this._DefaultValue = new Double[1];
			this._RowDimensions = 1;
			this._ColumnDimensions = 1;
			this._Units = string.Empty;
		}
		
		/// <summary>
		/// Units live in ChannelType.Units rather than in a named property, and the public Units
		/// property is read-only.
		/// </summary>
		internal override string _Units
		{
			get { return ((ChannelType)this.myNode).Units; }
			set { ((ChannelType)this.myNode).Units = value; }
		}
		
		public override String Units
		{
			get { return this._Units; }
		}

		internal virtual String _ActiveSchedule
		{
			get
			{
				string value;
				this.myNode.GetStringProperty(@"user.CD.LIN active schedule", out value);
				return value;
			}
			set { this.myNode.SetStringProperty(@"user.CD.LIN active schedule", value); }
		}
		
		public virtual String ActiveSchedule
		{
			get { return this._ActiveSchedule; }
			set { this._ActiveSchedule = value; }
		}
	}
}

#pragma warning restore 1591
