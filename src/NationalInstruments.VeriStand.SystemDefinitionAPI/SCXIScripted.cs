/*
 * Wraps system-definition section nodes for SCXI hardware in typed .NET classes: one class per
 * module model, each derived from SCXIModule, plus an SCXIChassis class derived from Section.
 * Every class keeps its storage node in the inherited myNode field. The internal constructors
 * adopt an existing node. The public named constructors create a fresh SectionType stamped with a
 * fixed type GUID, then call Initialize and InitializeFromXML. SCXIChassis ties them together:
 * GetSCXIModules scans the chassis node's children and rewraps those whose type GUID is in its
 * accepted list, and AddSCXIModule attaches a module's node under the chassis node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Model-specific module wrapper that adds no members beyond SCXIModule; its sibling classes
	/// below repeat the same shape and differ only in the type GUID given to a newly created node.
	/// </summary>
	public class SCXI1104 : SCXIModule
	{
		/// <summary>
		/// Adopts an existing node; the explicit cast throws InvalidCastException when node is not
		/// a SectionType, while a null node passes through and leaves myNode null.
		/// </summary>
		internal SCXI1104(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		/// <summary>
		/// Adopts the given section node as is, without calling Initialize or InitializeFromXML.
		/// </summary>
		internal SCXI1104(SectionType node)
		{
			myNode = node;
		}
		/// <summary>
		/// Leaves myNode null, so an instance built this way has no backing node until one is
		/// assigned.
		/// </summary>
		internal SCXI1104()
		{
			myNode = null;
		}
		/// <summary>
		/// Creates a new section named Name and tagged with this model's type GUID. myNode is
		/// assigned first so that Initialize and InitializeFromXML, which run afterwards on this
		/// instance, see the new node. InitializeFromXML receives the inherited TypeGUID value, and
		/// any error it reports through the out value is raised as a VeriStandException, so this
		/// constructor either finishes without error or throws.
		/// </summary>
		public SCXI1104(string Name) : base()
		{
			myNode = new SectionType(Name, "77550835-1485-13A6-56A66E4E36E572F7");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		/// <summary>
		/// The finalizer only drops the reference to the node; it releases nothing else.
		/// </summary>
		~SCXI1104()
		{
			this.myNode = null;
		}

		#region Private Methods
		/// <summary>
		/// Adds no behaviour; it defers entirely to the SCXIModule implementation.
		/// </summary>
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same constructors, finalizer and Initialize override as SCXI1104; only the type GUID for new
	/// nodes differs, and that GUID is one of those GetSCXIModules accepts.
	/// </summary>
	public class SCXI1104C : SCXIModule
	{
		internal SCXI1104C(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1104C(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1104C()
		{
			myNode = null;
		}
		/// <summary>
		/// For example, new SCXI1104C("Mod1") builds a section named "Mod1" with this class's GUID
		/// and throws VeriStandException if InitializeFromXML reports an error.
		/// </summary>
		public SCXI1104C(string Name) : base()
		{
			myNode = new SectionType(Name, "77550845-1485-13A6-567A592BFB0EA6CF");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1104C()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Follows the SCXI1104 pattern; a node created here carries a GUID listed in
	/// SCXIChassis.GetSCXIModules, so it is found again once added to a chassis.
	/// </summary>
	public class SCXI1112 : SCXIModule
	{
		internal SCXI1112(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1112(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1112()
		{
			myNode = null;
		}
		public SCXI1112(string Name) : base()
		{
			myNode = new SectionType(Name, "77550854-1485-13A6-56F66852D02BE54D");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1112()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same structure as SCXI1104, with its own type GUID for nodes it creates.
	/// </summary>
	public class SCXI1120 : SCXIModule
	{
		/// <summary>
		/// As in every class here, a non-SectionType node makes this cast throw.
		/// </summary>
		internal SCXI1120(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1120(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1120()
		{
			myNode = null;
		}
		public SCXI1120(string Name) : base()
		{
			myNode = new SectionType(Name, "77550864-1485-13A6-564ABD0025FA5409");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1120()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Mirrors SCXI1104; only the GUID string passed to SectionType differs.
	/// </summary>
	public class SCXI1120D : SCXIModule
	{
		internal SCXI1120D(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1120D(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1120D()
		{
			myNode = null;
		}
		public SCXI1120D(string Name) : base()
		{
			myNode = new SectionType(Name, "77550874-1485-13A6-564725CFBD9CE981");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1120D()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same pattern as SCXI1104; the named constructor is the only path here that builds a new
	/// node.
	/// </summary>
	public class SCXI1121 : SCXIModule
	{
		internal SCXI1121(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1121(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1121()
		{
			myNode = null;
		}
		public SCXI1121(string Name) : base()
		{
			myNode = new SectionType(Name, "77550883-1485-13A6-56CE4951E6DA4B0C");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1121()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Identical in shape to SCXI1104, differing only in the type GUID.
	/// </summary>
	public class SCXI1122 : SCXIModule
	{
		internal SCXI1122(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1122(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1122()
		{
			myNode = null;
		}
		public SCXI1122(string Name) : base()
		{
			myNode = new SectionType(Name, "77550893-1485-13A6-56CCA107FFFE7E29");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1122()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same pattern as SCXI1104 with its own type GUID, which also appears in the chassis lookup
	/// list.
	/// </summary>
	public class SCXI1124 : SCXIModule
	{
		internal SCXI1124(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1124(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1124()
		{
			myNode = null;
		}
		public SCXI1124(string Name) : base()
		{
			myNode = new SectionType(Name, "7755093F-1485-13A6-5629370001403A5F");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1124()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Mirrors SCXI1104; the BaseNodeType and SectionType constructors adopt a node, the named one
	/// creates it.
	/// </summary>
	public class SCXI1125 : SCXIModule
	{
		internal SCXI1125(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1125(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1125()
		{
			myNode = null;
		}
		public SCXI1125(string Name) : base()
		{
			myNode = new SectionType(Name, "775508A3-1485-13A6-56D14871AF6A242B");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1125()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same structure as SCXI1104 with a distinct type GUID.
	/// </summary>
	public class SCXI1126 : SCXIModule
	{
		internal SCXI1126(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1126(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1126()
		{
			myNode = null;
		}
		public SCXI1126(string Name) : base()
		{
			myNode = new SectionType(Name, "775508B2-1485-13A6-5676DD7AF50519DD");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1126()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Follows the SCXI1104 pattern; Initialize only defers to SCXIModule.
	/// </summary>
	public class SCXI1127 : SCXIModule
	{
		internal SCXI1127(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1127(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1127()
		{
			myNode = null;
		}
		public SCXI1127(string Name) : base()
		{
			myNode = new SectionType(Name, "7755098D-1485-13A6-56724158DDF55459");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1127()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same as SCXI1104 apart from the type GUID for new nodes.
	/// </summary>
	public class SCXI1128 : SCXIModule
	{
		internal SCXI1128(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1128(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1128()
		{
			myNode = null;
		}
		public SCXI1128(string Name) : base()
		{
			myNode = new SectionType(Name, "7755099D-1485-13A6-56E92C19323ECF5E");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1128()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Mirrors SCXI1104; an error from InitializeFromXML in the named constructor becomes a
	/// VeriStandException.
	/// </summary>
	public class SCXI1140 : SCXIModule
	{
		internal SCXI1140(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1140(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1140()
		{
			myNode = null;
		}
		public SCXI1140(string Name) : base()
		{
			myNode = new SectionType(Name, "775508C2-1485-13A6-565198E61EC22E55");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1140()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same pattern as SCXI1104 with its own type GUID.
	/// </summary>
	public class SCXI1141 : SCXIModule
	{
		internal SCXI1141(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1141(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1141()
		{
			myNode = null;
		}
		public SCXI1141(string Name) : base()
		{
			myNode = new SectionType(Name, "775508D1-1485-13A6-56CE6029AACED48A");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1141()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Identical in shape to SCXI1104; only the GUID differs.
	/// </summary>
	public class SCXI1142 : SCXIModule
	{
		internal SCXI1142(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1142(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1142()
		{
			myNode = null;
		}
		public SCXI1142(string Name) : base()
		{
			myNode = new SectionType(Name, "775508E1-1485-13A6-560392BA5179D58F");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1142()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same structure as SCXI1104, with a type GUID also accepted by GetSCXIModules.
	/// </summary>
	public class SCXI1143 : SCXIModule
	{
		internal SCXI1143(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1143(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1143()
		{
			myNode = null;
		}
		public SCXI1143(string Name) : base()
		{
			myNode = new SectionType(Name, "775508F1-1485-13A6-56EDB81A086063F1");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1143()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Follows the SCXI1104 pattern with its own type GUID.
	/// </summary>
	public class SCXI1160 : SCXIModule
	{
		internal SCXI1160(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1160(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1160()
		{
			myNode = null;
		}
		public SCXI1160(string Name) : base()
		{
			myNode = new SectionType(Name, "775509BC-1485-13A6-5638BE57FB70F317");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1160()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Mirrors SCXI1104; the parameterless constructor leaves the instance without a node.
	/// </summary>
	public class SCXI1161 : SCXIModule
	{
		internal SCXI1161(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1161(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1161()
		{
			myNode = null;
		}
		public SCXI1161(string Name) : base()
		{
			myNode = new SectionType(Name, "775509CB-1485-13A6-56A12D8D476F339E");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1161()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same as SCXI1104 apart from the GUID string.
	/// </summary>
	public class SCXI1162 : SCXIModule
	{
		internal SCXI1162(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1162(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1162()
		{
			myNode = null;
		}
		public SCXI1162(string Name) : base()
		{
			myNode = new SectionType(Name, "7755095E-1485-13A6-565F11AF0204A938");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1162()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same structure as SCXI1104, with its own type GUID.
	/// </summary>
	public class SCXI1162HV : SCXIModule
	{
		internal SCXI1162HV(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1162HV(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1162HV()
		{
			myNode = null;
		}
		public SCXI1162HV(string Name) : base()
		{
			myNode = new SectionType(Name, "7755096E-1485-13A6-562A04146EFAB4F4");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1162HV()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Follows the SCXI1104 pattern; the finalizer only clears myNode.
	/// </summary>
	public class SCXI1163 : SCXIModule
	{
		internal SCXI1163(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1163(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1163()
		{
			myNode = null;
		}
		public SCXI1163(string Name) : base()
		{
			myNode = new SectionType(Name, "7755097D-1485-13A6-567CBE27CF343746");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1163()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Mirrors SCXI1104 with a distinct type GUID.
	/// </summary>
	public class SCXI1163R : SCXIModule
	{
		internal SCXI1163R(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1163R(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1163R()
		{
			myNode = null;
		}
		public SCXI1163R(string Name) : base()
		{
			myNode = new SectionType(Name, "775509DB-1485-13A6-5648614F249D1445");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1163R()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same pattern as SCXI1104, differing only in the type GUID.
	/// </summary>
	public class SCXI1190 : SCXIModule
	{
		internal SCXI1190(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1190(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1190()
		{
			myNode = null;
		}
		public SCXI1190(string Name) : base()
		{
			myNode = new SectionType(Name, "775509EB-1485-13A6-56C2231C6A5412A8");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1190()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Identical in shape to SCXI1104, with a GUID listed in the chassis lookup.
	/// </summary>
	public class SCXI1191 : SCXIModule
	{
		internal SCXI1191(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1191(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1191()
		{
			myNode = null;
		}
		public SCXI1191(string Name) : base()
		{
			myNode = new SectionType(Name, "775509FA-1485-13A6-56978E2F1C0AFC30");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1191()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same structure as SCXI1104 with its own type GUID.
	/// </summary>
	public class SCXI1192 : SCXIModule
	{
		internal SCXI1192(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1192(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1192()
		{
			myNode = null;
		}
		public SCXI1192(string Name) : base()
		{
			myNode = new SectionType(Name, "77550A0A-1485-13A6-56569AF94D25A4BC");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1192()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Follows the SCXI1104 pattern; only the GUID given to new sections differs.
	/// </summary>
	public class SCXI1520 : SCXIModule
	{
		internal SCXI1520(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1520(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1520()
		{
			myNode = null;
		}
		public SCXI1520(string Name) : base()
		{
			myNode = new SectionType(Name, "77550900-1485-13A6-56D7C2ED807979A3");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1520()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Mirrors SCXI1104 with a distinct type GUID.
	/// </summary>
	public class SCXI1530 : SCXIModule
	{
		internal SCXI1530(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1530(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1530()
		{
			myNode = null;
		}
		public SCXI1530(string Name) : base()
		{
			myNode = new SectionType(Name, "77550910-1485-13A6-56709E324CCA0AAB");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1530()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same as SCXI1104 apart from the type GUID.
	/// </summary>
	public class SCXI1531 : SCXIModule
	{
		internal SCXI1531(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1531(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1531()
		{
			myNode = null;
		}
		public SCXI1531(string Name) : base()
		{
			myNode = new SectionType(Name, "77550920-1485-13A6-56C67856834B2103");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1531()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Same pattern as SCXI1104 with its own GUID.
	/// </summary>
	public class SCXI1540 : SCXIModule
	{
		internal SCXI1540(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1540(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1540()
		{
			myNode = null;
		}
		public SCXI1540(string Name) : base()
		{
			myNode = new SectionType(Name, "7755092F-1485-13A6-56961FCEBFD220B7");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1540()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Follows the SCXI1104 pattern; its GUID is also accepted by GetSCXIModules.
	/// </summary>
	public class SCXI1581 : SCXIModule
	{
		internal SCXI1581(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXI1581(SectionType node)
		{
			myNode = node;
		}
		internal SCXI1581()
		{
			myNode = null;
		}
		public SCXI1581(string Name) : base()
		{
			myNode = new SectionType(Name, "7755094E-1485-13A6-56A477DCB9023A3D");
			Initialize();
			NationalInstruments.VeriStand.Error error;
			InitializeFromXML(TypeGUID,out error);
			if (error.IsError)
			{
				throw new VeriStandException(error);
			}
		}
		~SCXI1581()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion
	}
	/// <summary>
	/// Chassis-level section whose node holds module nodes as children. Unlike the module classes
	/// it derives from Section, and its named constructor is internal, so only code in this
	/// assembly can create a new chassis node by name.
	/// </summary>
	public class SCXIChassis : Section
	{
		internal SCXIChassis(BaseNodeType node)
		{
			myNode = (SectionType)node;
		}
		internal SCXIChassis(SectionType node)
		{
			myNode = node;
		}
		internal SCXIChassis()
		{
			myNode = null;
		}
		/// <summary>
		/// Builds a new chassis node and runs Initialize, but unlike the module constructors it
		/// does not call InitializeFromXML, so it has no error to turn into an exception.
		/// </summary>
		internal SCXIChassis(string Name) : base()
		{
			myNode = new SectionType(Name, "77550660-1485-13A6-566B70FDAD16361F");
			Initialize();
		}
		~SCXIChassis()
		{
			this.myNode = null;
		}

		#region Private Methods
		internal override void Initialize()
		{
			base.Initialize();
		}

		#endregion

		#region API Methods/Functions/etc
		/// <summary>
		/// Collects the chassis node's children whose type GUID is in the accepted list and rewraps
		/// each as a module object. A chassis with no matching children yields an empty array,
		/// never null, and the results keep the order in which GetNodeChildren returns the nodes.
		/// </summary>
		public  SCXIModule [] GetSCXIModules()
		{
			// Accepted module type GUIDs; every model class in this file stamps new nodes with one
			// of these. Contains uses exact, case-sensitive string equality, so a child whose GUID
			// is absent or differs only in letter case is skipped.
			string[] typeGuids = new string[]{"77550826-1485-13A6-56883AF18ED1D0D4",
			"77550816-1485-13A6-56886C3A47887C2F",
			"77550806-1485-13A6-56E32CFD48C28D93",
			"77550845-1485-13A6-567A592BFB0EA6CF",
			"77550835-1485-13A6-56A66E4E36E572F7",
			"77550854-1485-13A6-56F66852D02BE54D",
			"77550874-1485-13A6-564725CFBD9CE981",
			"77550864-1485-13A6-564ABD0025FA5409",
			"77550883-1485-13A6-56CE4951E6DA4B0C",
			"77550893-1485-13A6-56CCA107FFFE7E29",
			"7755093F-1485-13A6-5629370001403A5F",
			"775508A3-1485-13A6-56D14871AF6A242B",
			"775508B2-1485-13A6-5676DD7AF50519DD",
			"7755098D-1485-13A6-56724158DDF55459",
			"7755099D-1485-13A6-56E92C19323ECF5E",
			"775508C2-1485-13A6-565198E61EC22E55",
			"775508D1-1485-13A6-56CE6029AACED48A",
			"775508E1-1485-13A6-560392BA5179D58F",
			"775508F1-1485-13A6-56EDB81A086063F1",
			"775509BC-1485-13A6-5638BE57FB70F317",
			"775509CB-1485-13A6-56A12D8D476F339E",
			"7755096E-1485-13A6-562A04146EFAB4F4",
			"7755095E-1485-13A6-565F11AF0204A938",
			"775509DB-1485-13A6-5648614F249D1445",
			"7755097D-1485-13A6-567CBE27CF343746",
			"775509EB-1485-13A6-56C2231C6A5412A8",
			"775509FA-1485-13A6-56978E2F1C0AFC30",
			"77550A0A-1485-13A6-56569AF94D25A4BC",
			"77550900-1485-13A6-56D7C2ED807979A3",
			"77550910-1485-13A6-56709E324CCA0AAB",
			"77550920-1485-13A6-56C67856834B2103",
			"7755092F-1485-13A6-56961FCEBFD220B7",
			"7755094E-1485-13A6-56A477DCB9023A3D",
			"848aac287b8d474fac7ca31662b821d022222"};
			List<SCXIModule> returnList = new List<SCXIModule>();
			// Each child is checked against the list in turn; the lookup in the array is linear,
			// so the cost grows with both the child count and the list length.
			foreach (BaseNodeType n in myNode.GetNodeChildren(false,  NationalInstruments.VeriStand.SystemStorage.TraversalMode.TypeGUID))
			{
				if (typeGuids.Contains(n.TypeGUID))
				{
					// The child is first wrapped as a plain SCXIModule and then passed to
					// Utilities.BaseNodeFixType; the cast back to SCXIModule throws if that call
					// returns an object of another type.
					returnList.Add((SCXIModule)Utilities.BaseNodeFixType(new SCXIModule((SectionType)n)));
				}
			}
			return returnList.ToArray();
		}
		/// <summary>
		/// Forwards to the overload with an Error out value and returns true exactly when no error
		/// was set; the overload's own boolean result is not consulted.
		/// </summary>
		[Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddSCXIModule(SCXIModule scxiModule)
		{
			AddSCXIModule(scxiModule, out NationalInstruments.VeriStand.Error error);
			return !error.IsError;
		}
		public bool AddSCXIModule(SCXIModule scxiModule, out NationalInstruments.VeriStand.Error error)
		{
			// A null module is rejected with DAQSectionConstants.InvalidInputError and false
			// instead of throwing.
			if (scxiModule == null)
			{
				error = new NationalInstruments.VeriStand.Error(DAQSectionConstants.InvalidInputError, "Input SCXIModule cannot be null.");
				return false;
			}
			// The storage call takes an array by ref, so the single module node is placed in a
			// one-element array; the array is not read again afterwards.
			SectionType[] addArray = new SectionType[]{(SectionType)scxiModule.myNode};
			try
			{
				// error is cleared before the call, so a normal return reports no error whether
				// the result is true or false; only a thrown VeriStandException sets an error.
				error = NationalInstruments.VeriStand.Error.NoError;
				// Passes DuplicateOp.ErrorIfExisting as the duplicate-handling mode and returns
				// whatever AddMultipleSectionType returns.
				return ((SectionType)myNode).AddMultipleSectionType(ref addArray, NationalInstruments.VeriStand.SystemStorage.DuplicateOp.ErrorIfExisting);
			}
			catch (VeriStandException vsex)
			{
				// Turns the exception into the out error and reports false; exceptions of other
				// types are not caught here and reach the caller.
				error = new NationalInstruments.VeriStand.Error(vsex);
				return false;
			}
		}

		#endregion
	}
}
