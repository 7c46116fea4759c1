namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	using NationalInstruments.VeriStand.SystemStorage;

	/// <summary>
	/// Represents an SLSC module container.
	/// </summary>
	internal class SLSCModule : Section
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SLSCModule"/> class with the specified SLSCModule name.
		/// </summary>
		/// <param name="name">The name to assign to the SLSC Module.</param>
		internal SLSCModule(string name)
		{
			// Every module built from a name gets this same fixed GUID string next to its name,
			// unlike the other constructors, which take an existing node.
			myNode = new SectionType(name, "8a754f70-4d3d-42e2-9846-157cb4981bb4");
			// Called only after myNode is assigned, so Initialize sees the new node.
			Initialize();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SLSCModule"/> class.
		/// </summary>
		/// <param name="node">The SLSC module container node to use for initialization.</param>
		internal SLSCModule(BaseNodeType node)
			: base(node)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SLSCModule"/> class.
		/// </summary>
		/// <param name="node">The SLSC module container node to use for initialization.</param>
		internal SLSCModule(SectionType node)
			: base(node)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SLSCModule"/> class.
		/// </summary>
		internal SLSCModule()
		{
		}
	}
}
