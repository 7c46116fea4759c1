using System;
using System.Collections.Generic;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Contains a list of Custom Devices that belong to this VeriStand configuration.
    /// </summary>
    public class CustomDevices : Section
    {
        #region Public Methods

        /// <summary>
        /// Gets the list of Custom Devices that are children nodes of this node.
        /// </summary>
        /// <returns>A list of Custom Devices, or empty list if this operation failed.</returns>
        public CustomDevice[] GetCustomDeviceList()
        {
            // Every child section is wrapped as a CustomDevice; no type filtering is done here.
            BaseNodeType[] nodes = ((SectionType)myNode).GetSectionTypeChildNodes();
            List<CustomDevice> customDevices = new List<CustomDevice>();

            foreach (BaseNodeType node in nodes)
                customDevices.Add(new CustomDevice(node));

            return customDevices.ToArray();
        }
        #endregion

        #region Internal Methods/Constructors

        internal CustomDevices(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal CustomDevices(SectionType node)
        {
            myNode = node;
        }

        internal CustomDevices()
        {
            myNode = null;
        }

        internal CustomDevices(string Name)
        {
            myNode = new SectionType(Name, "03D3BB79-1485-13A6-5605EB7AFD7405AC");
            Initialize();
        }

        ~CustomDevices()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        /// <summary>
        /// Adds a Custom Device to the list of Custom Devices available to this VeriStand system.
        /// </summary>
        /// <param name="customDevice">The Custom Device to add.</param>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddCustomDevice(CustomDevice customDevice)
        {
            Error error;
            AddCustomDevice(customDevice, out error);
            // Success is read only from error; the bool result of the add is not used.
            return !error.IsError;
        }

        /// <summary>
        /// Adds a Custom Device to the list of Custom Devices available to this VeriStand system.
        /// </summary>
        /// <param name="customDevice">The Custom Device to add.</param>
        /// <param name="error">An error object to hold error information.</param>
        public bool AddCustomDevice(CustomDevice customDevice, out Error error)
        {
            if (customDevice == null)
            {
                // A null device is reported through error with code -307676 and a false return,
                // not thrown.
                error = new Error(unchecked((ErrorCode)(-307676)), "Input CustomDevice cannot be null.");
                return false;
            }

            SectionType[] nodes = new SectionType[] { (SectionType)customDevice.myNode };

            try
            {
                // Set before the call, so a successful add leaves NoError. Only VeriStandException
                // is turned into an Error; any other exception propagates.
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleSectionType(ref nodes,
                                                                    (NationalInstruments.VeriStand.SystemStorage.
                                                                         DuplicateOp.STOP));
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
    }
}
