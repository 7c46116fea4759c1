using XMLReader;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.ClientAPI;
using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemStorage;
using Version = NationalInstruments.VeriStand.ClientAPI.Internal.Version;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents the FPGA settings under the Communication Devices section of the System Definition file.
    /// FPGA is initialized with all child section objects necessary to function.
    /// </summary>
    public class FPGA : Section
    {
        /// <summary>
        /// Highest RIO index the naming loops try. Names run RIO0 through RIO63, so at most 64
        /// devices can be added through AddFPGADevice before it reports that no address is left.
        /// </summary>
        internal const int MaxRIOAddress = 63;

        /// <summary>
        /// Adds an FPGA device to the list of FPGA devices contained in this section. It determines the available RIO address for the configured device.
        /// </summary>
        /// <param name="FPGAConfigFile">The FPGA configuration file used to set up the FPGA hardware on the RT target.</param>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddFPGADevice(string FPGAConfigFile)
        {
            // Obsolete wrapper: the created device is dropped and the Error is reduced to a bool.
            Error error;
            this.AddFPGADevice(FPGAConfigFile, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds an FPGA device to the list of FPGA devices contained in this section. It determines the available RIO address for the configured device.
        /// </summary>
        /// <param name="FPGAConfigFile">The FPGA configuration file used to set up the FPGA hardware on the RT target.</param>
        /// <param name="error">Outputs any error that may occur.</param>.
        /// <returns></returns>
        public FPGADevice AddFPGADevice(string FPGAConfigFile, out Error error)
        {
            // Use RIO{i} to make sure we get a unique address in all cases.
            BaseNode outVar;
            int i;
            string proposedName = "RIO0";
            // Takes the lowest free name, so a gap is reused before higher numbers. With RIO0 and
            // RIO2 present, the new device becomes RIO1.
            for (i = 0; i <= MaxRIOAddress; i++)
            {
                proposedName = String.Format("RIO{0}", i);
                if (FindFirstChildWithName(proposedName, out outVar, false) == false)
                {
                    break;
                }
            }
            
            // i is declared outside the loop so it can be read here. It only ends past the limit
            // when all 64 names were taken.
            if (i > MaxRIOAddress)
            {
                error = new Error((int)Version.AstroServerError.VeriStandInvalidVariantValueError, "No remaining RIO Adresses");
                return null;
            }
            string docpath = GetDocumentPath();
            FPGADevice sdDevice = new FPGADevice(proposedName, FPGAConfigFile, docpath);

            // The device is returned whatever the add reports, so callers must check error for the
            // outcome.
            this.AddFPGADevice(sdDevice, out error);
            return sdDevice;
        }

        /// <summary>
        /// Adds an empty FPGA device to the list of FPGA devices contained in this section. It determines the available RIO address for the device.
        /// </summary>
        /// <returns></returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddFPGADevice()
        {
            // Obsolete wrapper: the created device is dropped and the Error is reduced to a bool.
            Error error;
            this.AddFPGADevice(out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds an empty FPGA device to the list of FPGA devices contained in this section. It determines the available RIO address for the device.
        /// </summary>
        /// <param name="error">Outputs any error that may occur.</param>.
        /// <returns></returns>
        public FPGADevice AddFPGADevice( out Error error)
        {
            // Use RIO{i} to make sure we get a unique address in all cases.
            BaseNode outVar;
            int i;
            string proposedName = "RIO0";
            // Same lowest-free-name search as the overload that takes a configuration file.
            for ( i = 0; i <= MaxRIOAddress; i++)
            {
                proposedName = String.Format("RIO{0}", i);
                if (FindFirstChildWithName(proposedName, out outVar, false) == false)
                {
                    break;
                }
            }

            if (i > MaxRIOAddress)
            {
                error = new Error((int)Version.AstroServerError.VeriStandInvalidVariantValueError, "No remaining RIO Adresses");
                return null;
            }
            FPGADevice sdDevice = new FPGADevice(proposedName);
            // The blank device gets an absolute, empty configuration file reference, so the
            // property exists without naming a file.
            sdDevice._fpgaConfigurationFile = new DependentFile(String.Empty, DependentFileType.Absolute, String.Empty, false, String.Empty, String.Empty, String.Empty);
            this.AddFPGADevice(sdDevice, out error);
            return sdDevice;
        }

        /// <summary>
        /// Throws InvalidCastException if the node is not a SectionType.
        /// </summary>
        internal FPGA(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal FPGA(SectionType node)
        {
            myNode = node;
        }

        /// <summary>
        /// myNode stays null, so any member that uses it throws until a node is assigned.
        /// </summary>
        internal FPGA()
        {
            myNode = null;
        }

        /// <summary>
        /// Initializes a new instance of the FPGA class.
        /// </summary>
        /// <param name="Name">The name of the FPGA section.</param>
        internal FPGA(string Name)
        {
            myNode = new SectionType(Name, "03D3B659-1485-13A6-5652D8A07328ECB7");

            Initialize();
        }

        ~FPGA()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Returns a list of FPGA device section classes that are contained within this section.
        /// </summary>
        /// <returns></returns>
        public FPGADevice[] GetFPGADeviceList()
        {
            // Only direct children whose TypeGUID matches this entry count as devices; all other
            // children are skipped.
            string[] gList = { "03D3B688-1485-13A6-564AFA03A5E17FD3" };
            List<FPGADevice> fpgaDevList = new List<FPGADevice>();

            foreach (var x in myNode.GetNodeChildren(false, TraversalMode.NonRecursive))
            {
                if (gList.Contains(x.TypeGUID))
                {
                    // BaseNodeFixType returns a BaseNode, so the result is cast back to
                    // FPGADevice.
                    fpgaDevList.Add((FPGADevice)Utilities.BaseNodeFixType(new FPGADevice((SectionType)x)));
                }
            }

            return fpgaDevList.ToArray();
        }

        internal bool AddFPGADevice(FPGADevice fpgaDevice, out Error error)
        {
            // A null device adds nothing and reports the error instead of throwing.
            if (fpgaDevice == null)
            {
                error = new Error((int)Version.AstroServerError.VeriStandInvalidVariantValueError, "DAQ Device to add cannot be null.");
                return false;
            }

            // The storage call adds sections in bulk, so the single node is wrapped in a
            // one-element array.
            SectionType[] arrayTemp = new SectionType[] { (SectionType)fpgaDevice.myNode };
            
            try
            {
                // Set before the call, so a false return without an exception still reports no
                // error.
                error = Error.NoError;
                // With ForceReplace, a child that counts as a duplicate is replaced rather than
                // rejected.
                return ((SectionType)myNode).AddMultipleSectionType(ref arrayTemp, DuplicateOp.ForceReplace);
            }
            catch(VeriStandException e)
            {
                // Only VeriStandException is turned into an Error; any other exception propagates.
                error = new Error(e);
                return false;
            }
        }
    }
}
