using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Use this object to configure Hardware settings for your target.
	/// </summary>
	public class Hardware : Section
	{
		/// <summary>
		/// The field is assigned in every constructor except the parameterless one, where it stays
		/// null.
		/// </summary>
		private readonly SLSC slsc;
		internal Hardware(SystemStorage.BaseNodeType node)
		{
			myNode = (SystemStorage.SectionType)node;
			// Whatever FindNodeMatchGUID returns is wrapped without a check, so GetSLSC reflects
			// this lookup at construction time.
			slsc = new SLSC(myNode.FindNodeMatchGUID("3ea8ee87-daf4-4abc-a6e6-9c54a9452824"));
		}

		internal Hardware(SystemStorage.SectionType node)
		{
			myNode = node;
			slsc = new SLSC(myNode.FindNodeMatchGUID("3ea8ee87-daf4-4abc-a6e6-9c54a9452824"));
		}

		internal Hardware()
		{
			myNode = null;
		}

		internal Hardware(string Name)
		{
			myNode = new SystemStorage.SectionType(Name, "775504AB-1485-13A6-560018C1F4E3EEE1");
			Initialize();
			// The default chassis is added and its error is discarded. SLSC failures below, by
			// contrast, throw.
			AddChassis(new Chassis("Chassis"), out Error _);
			slsc = new SLSC("SLSC");
			AddSLSC(slsc, out Error err);
			// A failure to add the SLSC root aborts construction with a VeriStandException.
			if (err.IsError)
			{
				throw new VeriStandException(err);
			}
		}

		~Hardware()
		{
			myNode = null;
		}

		internal override void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// Returns a list of all the Chassis objects that have been added to this Hardware section.
		/// </summary>
		/// <returns>Chassis array where each entry in the array is a Chassis object</returns>
		public Chassis[] GetChassisList()
		{
			string[] myGUID = new string[] { "03D3BACD-1485-13A6-56E99D97B7543BAF" };//Chassis GUID

			List<Chassis> chasList = new List<Chassis>();
			foreach (SystemStorage.BaseNodeType node in myNode.GetNodeChildren(false, SystemStorage.TraversalMode.ImmediateChildrenOnly))
			{
				if (myGUID.Contains(node.TypeGUID))
				{
					chasList.Add((Chassis)Utilities.BaseNodeFixType(new Chassis((SystemStorage.SectionType)node)));
				}
			}

			return chasList.ToArray();
		}

		/// <summary>
		/// Returns the SLSC tree that is associated with this Hardware object.
		/// </summary>
		/// <returns>SLSC object.</returns>
		public SLSC GetSLSC()
		{
			// Returns the object captured at construction rather than searching the children
			// again.
			return slsc;
		}

		/// <summary>
		/// Add a Chassis object to this Hardware section.
		/// </summary>
		/// <param name="chassis">Chassis object.</param>
		/// <returns>True if successful.</returns>
		[System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddChassis(Chassis chassis)
		{
			// Success here means that no error was reported.
			AddChassis(chassis, out Error error);
			return !error.IsError;
		}

		/// <summary>
		/// Add a Chassis object to this Hardware section.
		/// </summary>
		/// <param name="chassis">Chassis object.</param>
		/// <param name="error">Extended error information if the return is false.</param>
		/// <returns>True if successful.</returns>
		public bool AddChassis(Chassis chassis, out Error error)
		{
			// A null chassis is reported through the error and false, not thrown.
			if (chassis == null)
			{
				error = new Error(Error.COMMON_ERROR_CODE, "Input Chassis cannot be null.");
				return false;
			}

			SystemStorage.SectionType[] T = new SystemStorage.SectionType[] { (SystemStorage.SectionType)chassis.myNode };
			// Only VeriStandException is turned into an Error; any other exception propagates to
			// the caller.
			try
			{
				error = Error.NoError;
				return myNode.AddMultipleSectionType(ref T, SystemStorage.DuplicateOp.Update);
			}
			catch (VeriStandException e)
			{
				error = new Error(e);
				return false;
			}
		}

		/// <summary>
		/// Add an SLSC object to this Hardware section.
		/// </summary>
		/// <param name="slsc">SLSC object.</param>
		/// <param name="error">Extended error information if the return is false.</param>
		/// <returns>True if successful.</returns>
		internal bool AddSLSC(SLSC slsc, out Error error)
		{
			if (slsc == null)
			{
				error = new Error(Error.COMMON_ERROR_CODE, "SLSC root node cannot be null.");
				return false;
			}

			SystemStorage.SectionType[] T = new SystemStorage.SectionType[] { (SystemStorage.SectionType)slsc.myNode };
			try
			{
				error = Error.NoError;
				return myNode.AddMultipleSectionType(ref T, SystemStorage.DuplicateOp.Update);
			}
			catch (VeriStandException e)
			{
				error = new Error(e);
				return false;
			}
		}

		/// <summary>
		/// Add a chassis object to this Hardware section.
		/// </summary>
		/// <param name="Name">Name of the new Chassis.</param>
		/// <returns>True if successful.</returns>
		[System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddNewChassis(string Name)
		{
			// Success here means that no error was reported; the new chassis object is discarded.
			AddNewChassis(Name, out Error error);
			return !error.IsError;
		}

		/// <summary>
		/// Add a chassis object to this Hardware section.
		/// </summary>
		/// <param name="Name">Name of the new Chassis.</param>
		/// <param name="error">Extended error information if the add fails.</param>
		/// <returns>The new Chassis object.</returns>
		public Chassis AddNewChassis(string Name, out Error error)
		{
			// The new chassis is returned even when the add fails, so callers must check the
			// error.
			Chassis newchassis = new Chassis(Name);
			SystemStorage.SectionType[] T = new SystemStorage.SectionType[] { (SystemStorage.SectionType)newchassis.myNode };
			try
			{
				error = Error.NoError;
				myNode.AddMultipleSectionType(ref T, SystemStorage.DuplicateOp.Update);
			}
			catch (VeriStandException e)
			{
				error = new Error(e);
			}
			return newchassis;
		}
	}
}
