using NationalInstruments.VeriStand.SystemStorage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Timing and Sync section of the system definition file.
    /// </summary>
    public class TimingAndSync : Section
    {
        /// <summary>
        /// Error code reported for null input. UserChannels uses the same value.
        /// </summary>
        private const int K_ERROR_INPUT_CANNOT_BE_NULL = -307676;

        /// <summary>
        /// Returns List of Configuration for Timing and Sync Devices
        /// </summary>
        public TimingAndSyncDevice[] GetTimingAndSyncDeviceList()
        {
            // Every child section is wrapped as a TimingAndSyncDevice without any type GUID check.
            // A section with no children gives an empty array.
            BaseNodeType[] nodelist = ((SectionType) myNode).GetSectionTypeChildNodes();
            List<TimingAndSyncDevice> timingAndsyncdevicelist = new List<TimingAndSyncDevice>();
            foreach (var node in nodelist)
            {
                timingAndsyncdevicelist.Add(new TimingAndSyncDevice(node));
            }
            return (timingAndsyncdevicelist.ToArray());
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal TimingAndSync(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal TimingAndSync(SectionType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal TimingAndSync()
        {
            myNode = null;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal TimingAndSync(string Name)
        {
            myNode = new SectionType(Name, "03D3BAED-1485-13A6-56E20B50F6E06D94");
            Initialize();
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        ~TimingAndSync()
        {
            myNode = null;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// This is obsolete. Use the overload that receives error.
        /// </summary>
        /// <paramref name="timingAndSyncDevice"/>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddTimingAndSyncDevice(TimingAndSyncDevice timingAndSyncDevice)
        {
            Error error;
            AddTimingAndSyncDevice(timingAndSyncDevice, out error);

            // Success here means only that no error was recorded. The boolean from the other
            // overload is not used.
            return (!error.IsError);
        }

        /// <summary>
        /// Add a Timing and Sync Device to the System Definition
        /// </summary>
        /// <paramref name="timingAndSyncDevice"/>
        public bool AddTimingAndSyncDevice(TimingAndSyncDevice timingAndSyncDevice, out Error error)
        {
            // A null device is reported through error instead of throwing.
            if (null == timingAndSyncDevice)
            {
                error = new Error((ErrorCode)K_ERROR_INPUT_CANNOT_BE_NULL, "Input TimingAndSyncDevice cannot be null.");
                return false;
            }

            // The add call takes an array by ref, so the single device goes in a one-element
            // array.
            SectionType[] addlist = new SectionType[1];
            addlist[0] = (SectionType)timingAndSyncDevice.myNode;
            try
            {
                // error is assigned before the call so it is set on the success path. The catch
                // replaces it.
                error = Error.NoError;
                // Only VeriStandException is turned into an Error, so any other exception reaches
                // the caller. A false result without an exception leaves error as NoError.
                return (((SectionType) myNode).AddMultipleSectionType(ref addlist, DuplicateOp.DUPLICATE_ERROR));
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }
            return false;
        }

    }
}
