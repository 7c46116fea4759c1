using System.Collections.Generic;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents an SLSC System Definition model and its list of SLSC chassis.
    /// </summary>
    public class SLSC : Section
    {
        internal SLSC(string name)
        {
            // This type GUID identifies the SLSC model section.
            myNode = new SectionType(name, "3ea8ee87-daf4-4abc-a6e6-9c54a9452824");
            Initialize();

        }
        /// <summary>
        /// Initializes a <see cref="SLSC"/> with the specified <see cref="BaseNodeType"/>.
        /// </summary>
        /// <remarks>This constructor is required for COM and must have an internal scope or greater visibility.</remarks>
        /// <param name="node">Either a SectionType or ChannelType node.</param>
        internal SLSC(BaseNodeType node)
            : base(node)
        {
        }

        /// <summary>
        /// The finalizer only drops the reference to the storage node.
        /// </summary>
        ~SLSC()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Get all the enabled SLSC chassis in the SLSC model system definition.
        /// </summary>
        /// <returns>List of enabled SLSC chassis.</returns>
        public SLSCChassis[] GetSLSCChassisList()
        {
            List<SLSCChassis> listChassis = new List<SLSCChassis>();
            // Every child is cast to SectionType, so a child of any other node kind makes this
            // throw InvalidCastException.
            var nodes = myNode.GetNodeChildren(false, TraversalMode.Recursive);

            foreach (var node in nodes)
            {
                listChassis.Add(new SLSCChassis((SectionType)node));
            }

            return listChassis.ToArray();
        }

        /// <summary>
        /// Serialize and export the current SLSC chassis configuration to an XML file.
        /// </summary>
        /// <param name="filepath">Path to where the file will be saved to. This path must include the file name and extension.</param>
        /// <param name="error">Error code and error message from any errors encountered during the file export process.</param>
        public void ExportConfiguration(string filepath, out Error error)
        {
            Utilities.SerializeSLSC(filepath, out error, myNode);
        }

        /// <summary>
        /// Serialize and export SLSC chassis' configuration files, embedding the contents as child nodes.
        /// </summary>
        /// <param name="filepath">Path to the parent directory.</param>
        /// <param name="error">Error code and error message from any errors encountered during the file export process.</param>
        public void ImportConfigurations(string filepath, out Error error)
        {
            Utilities.DeserializeSLSC(filepath, out error, myNode);
        }

        /// <summary>
        /// Adds an instance of <see cref="SLSCChassis"/> to an SLSC model system definition.
        /// </summary>
        /// <param name="slscChassis">An <see cref="SLSCChassis"/> to be added.</param>
        /// <param name="error">Error code and error message from any errors encountered.</param>
        public void AddSLSCChassis(SLSCChassis slscChassis, out Error error)
        {
            if (slscChassis == null)
            {
                error = new Error(ErrorCode.NationalInstruments_VeriStand_SystemDefinitionApi_ErrorDevicesIsNull, "Input SLSCChassis cannot be null.");
                return;
            }

            // The add call takes a batch array by ref, so the single chassis node is wrapped in a
            // one-element array.
            SectionType[] slsc = new[] { (SectionType)slscChassis.myNode };

            try
            {
                // The error is preset before the add, so a call that completes reports NoError.
                // Only VeriStandException is turned into an Error; any other exception propagates
                // to the caller.
                error = Error.NoError;
                ((SectionType)myNode).AddMultipleSectionType(ref slsc, DuplicateOp.RaiseError);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }

        }

        internal override void Initialize()
        {
            base.Initialize();
        }
    }
}
