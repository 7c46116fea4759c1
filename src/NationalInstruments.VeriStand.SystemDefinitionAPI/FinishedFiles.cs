using System.Linq;
using NationalInstruments.VeriStand.SystemDefinitionAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	/// <summary>
	/// Represents the extraction of finished files from logged data.
	/// finished files are a subset of logged data.
	/// </summary>
	public class FinishedFiles : Channel
	{
		#region Internal Constructors, Destructors, and Private Methods

		internal FinishedFiles(SystemStorage.BaseNodeType node)
		{
			// Throws InvalidCastException if the node is not a ChannelType.
			myNode = (SystemStorage.ChannelType)node;
		}
		internal FinishedFiles(SystemStorage.ChannelType node)
		{
			myNode = node;
		}
		internal FinishedFiles()
		{
			myNode = null;
		}

		/// <summary>
		/// Only this constructor calls Initialize. Wrapped existing nodes keep their stored values.
		/// </summary>
		internal FinishedFiles(string Name)
		{
			myNode = new SystemStorage.ChannelType(Name, "7a8b0fda-5a4b-4ce7-988b-4b652e30d655");

			Initialize();
		}

		/// <summary>
		/// Destructor.
		/// </summary>
		~FinishedFiles()
		{
			myNode = null;
		}

		internal override void Initialize()
		{
			base.Initialize();

			_Description = string.Empty;
			// Readable only, as a 1x1 scalar whose default value is a single 0.0.
			_BitFields = Channel.K_READABLE;
			_RowDimensions = 1;
			_ColumnDimensions = 1;
			_DefaultValue = new double[1];
			_Units = string.Empty;
		}
		#endregion
	}
}
