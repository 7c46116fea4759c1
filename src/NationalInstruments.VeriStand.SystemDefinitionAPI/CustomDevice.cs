/*
 * Wraps a section node of the system definition as a custom device and keeps every setting as a
 * named property on that node, read and written through paired internal and public properties. The
 * public constructor writes defaults, then looks up the device's type GUID in the XML cache and
 * copies the execution mode, version, driver VIs, timing-source initialization VIs and
 * dependencies onto the node. Each file is stored as a dependent-file property whose name is a
 * prefix plus a numeric index. Driver and timing-source VIs are replaced as a whole and numbered
 * from 0, while dependencies are appended after the highest existing index. Readers pick files by
 * prefix. Dependencies and the per-target driver VI are also filtered by whether the file's
 * supported-target string covers the operating system of the nearest ancestor target node.
 */
using System;
using NationalInstruments.VeriStand.SystemStorage;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Custom Device element (<see cref="CustomDevice"/>) of the System Definition File
    /// </summary>
    public class CustomDevice : CustomDeviceSection
    {
        /// <summary>
        /// A stored file's property name is one of these prefixes followed by a decimal index, for
        /// example "Driver VI Path_0" or "Dependency_3". Every reader and setter below selects
        /// entries by prefix match alone.
        /// </summary>
        internal const string DependencyPropertyPrefix = "Dependency_";
        internal const string DriverVIPropertyPrefix = "Driver VI Path_";
        internal const string TimingSourceInitializeVIPropertyPrefix = "Timing Source Init VI_";

        /// <summary>
        /// These are the values kept in the "CD Status" property. DeviceEnabledState reports
        /// enabled only for ActiveCD, so NotACD and InactiveCD both read as disabled.
        /// </summary>
        internal const uint CustomDeviceFlag_NotACD = 0;
        internal const uint CustomDeviceFlag_ActiveCD = 1;
        internal const uint CustomDeviceFlag_InactiveCD = 2;

        /// <summary>
        /// With "CustomDevices", the GUID is checked first in the custom-device cache and then in
        /// the timing-and-sync cache, and the method returns without writing anything if neither
        /// has it. With "TimingAndSync", that cache is indexed with no ContainsKey check. Any other
        /// cache name returns at once.
        /// </summary>
        internal void InitializeFromGUID(String GUID, String CacheName)
        {
            NationalInstruments.VeriStand.CustomDevice.CustomDevice myCD;
            switch (CacheName)
            {
                case "CustomDevices":
                    if (NationalInstruments.VeriStand.XMLReader.XMLCache.theInstance.CustomDevices.ContainsKey(GUID))
                    {
                        myCD = NationalInstruments.VeriStand.XMLReader.XMLCache.theInstance.CustomDevices[GUID];
                    }
                    else if (NationalInstruments.VeriStand.XMLReader.XMLCache.theInstance.TimingAndSync.ContainsKey(GUID))
                    {
                        myCD = NationalInstruments.VeriStand.XMLReader.XMLCache.theInstance.TimingAndSync[GUID];
                    }
                    else
                    {
                        return;
                    }
                    break;
                case "TimingAndSync":
                    myCD = NationalInstruments.VeriStand.XMLReader.XMLCache.theInstance.TimingAndSync[GUID];
                    break;
                default:
                    return;
            }
            // The cached numeric Type is cast straight to CDDriverExecMode, so its numbers are
            // taken as enum values as they stand.
            this.DriverVIExecutionMode = (CDDriverExecMode)myCD.Type;
            // The raw cached version is passed here, so driver VI entries can carry a null
            // version. The Version property set on the next line gets string.Empty in place of
            // null.
            this.AddDriverVIs(myCD.CustomDeviceVI,myCD.Version);
            this.Version = (myCD.Version == null) ? string.Empty : myCD.Version;
            // Timing-source VIs are written only when the cached timing source is non-null and
            // reports the capability. Otherwise any existing timing-source entries stay as they
            // were.
            this.AddTimingSourceInitializationVIs(myCD.TimingSource);

            // Dependencies are appended after the highest existing Dependency_ index, so repeated
            // calls add the same files again under new indices.
            this.AddDependencies(myCD.Dependencies);

            // The device is marked active only when a cache entry was found. The early returns
            // above leave "CD Status" unchanged.
            _CustomDeviceFlag = CustomDeviceFlag_ActiveCD;
        }
        
        #region Custom Device internal & public properties

        /// <summary>
        /// The priority is stored as a plain U32 and cast back on read, so a stored number with no
        /// matching enum member comes back as an unnamed CDTimeLoopPriority value.
        /// </summary>
        internal virtual CDTimeLoopPriority _TimedLoopPriority
        {
            get
            {
                uint Result;
                this.myNode.GetU32Property("TL Priority", out Result);
                return (CDTimeLoopPriority)Result;
            }
            set
            {
                this.myNode.SetU32Property("TL Priority", (uint)value);
            }
        }

        /// <summary>
        /// Custom Device timed loop priority (<see cref="CDTimeLoopPriority"/>)
        /// </summary>
        public virtual CDTimeLoopPriority TimedLoopPriority
        {
            get
            {
                return _TimedLoopPriority;
            }
            set
            {
                _TimedLoopPriority = value;
            }
        }

        /// <summary>
        /// The loop type is stored as a U32 under "Loop type", with the same unchecked cast in both
        /// directions.
        /// </summary>
        internal virtual CDLoopType _LoopType
        {
            get
            {
                uint Result;
                this.myNode.GetU32Property("Loop type", out Result);
                return (CDLoopType)Result;
            }
            set
            {
                this.myNode.SetU32Property("Loop type", (uint)value);
            }
        }

        /// <summary>
        /// Custom Device loop type (<see cref="CDLoopType"/>)
        /// </summary>
        public virtual CDLoopType LoopType
        {
            get
            {
                return _LoopType;
            }
            set
            {
                _LoopType = value;
            }
        }

        /// <summary>
        /// The execution mode is stored as a U32. InitializeFromGUID writes it from the cached
        /// device Type, after the constructor's default.
        /// </summary>
        internal virtual CDDriverExecMode _DriverVIExecutionMode
        {
            get
            {
                uint Result;
                this.myNode.GetU32Property("Driver VI Exec Mode", out Result);
                return (CDDriverExecMode)Result;
            }
            set
            {
                this.myNode.SetU32Property("Driver VI Exec Mode", (uint)value);
            }
        }

        /// <summary>
        /// Driver VI execution mode (<see cref="CDDriverExecMode"/>)
        /// </summary>
        public virtual CDDriverExecMode DriverVIExecutionMode
        {
            get
            {
                return _DriverVIExecutionMode;
            }
            set
            {
                _DriverVIExecutionMode = value;
            }
        }

        #endregion
        /// <summary>
        /// Reads true only when the flag equals ActiveCD. Assigning false writes InactiveCD, never
        /// NotACD, so a NotACD device becomes active or inactive once this is set.
        /// </summary>
        public bool DeviceEnabledState
        {
            get
            {
                if (_CustomDeviceFlag == CustomDeviceFlag_ActiveCD)
                    return true;
                else
                    return false;
            }
            set
            {
                if(value == true)
                    _CustomDeviceFlag = CustomDeviceFlag_ActiveCD;
                else
                    _CustomDeviceFlag = CustomDeviceFlag_InactiveCD;
            }
        }
        /// <summary>
        /// Each call wraps every channel-typed child node in a new CustomDeviceChannel, in the
        /// order the node returns them. myNode must be a SectionType for the cast to succeed.
        /// </summary>
        public CustomDeviceChannel[] GetCustomDeviceChannelList()
        {
            BaseNodeType[] ChannelBaseNodeArray = ((SectionType)this.myNode).GetChannelTypeChildNodes();
            List<CustomDeviceChannel> CustomDeviceChannelList = new List<CustomDeviceChannel>();
            foreach (BaseNodeType n in ChannelBaseNodeArray)
            {
                CustomDeviceChannelList.Add(new CustomDeviceChannel(n));
            }
            return CustomDeviceChannelList.ToArray();
        }

        /// <summary>
        /// Builds new CustomDeviceWaveform wrappers for the waveform-typed child nodes, in the same
        /// way as the channel list.
        /// </summary>
        public CustomDeviceWaveform[] GetCustomDeviceWaveformList()
        {
            BaseNodeType[] WaveformBaseNodeArray = ((SectionType)this.myNode).GetWaveformTypeChildNodes();
            List<CustomDeviceWaveform> CustomDeviceWaveformList = new List<CustomDeviceWaveform>();
            foreach (BaseNodeType n in WaveformBaseNodeArray)
            {
                CustomDeviceWaveformList.Add(new CustomDeviceWaveform(n));
            }
            return CustomDeviceWaveformList.ToArray();
        }
        /// <summary>
        /// Builds new CustomDeviceSection wrappers for the section-typed child nodes, in the same
        /// way as the channel list.
        /// </summary>
        public CustomDeviceSection[] GetCustomDeviceSectionList()
        {
            BaseNodeType[] SectionBaseNodeArray = ((SectionType)this.myNode).GetSectionTypeChildNodes();
            List<CustomDeviceSection> CustomDeviceSectionList = new List<CustomDeviceSection>();
            foreach (BaseNodeType n in SectionBaseNodeArray)
            {
                CustomDeviceSectionList.Add(new CustomDeviceSection(n));
            }
            return CustomDeviceSectionList.ToArray();
        }

        /// <summary>
        /// Walks up the ancestors and returns the operating system of the first one whose type GUID
        /// matches the target type. Because of the break, the nearest such ancestor wins. If no
        /// ancestor matches, the result stays "Windows".
        /// </summary>
        private string GetOwningTargetOperatingSystem()
        {
            string OwningTargetOperatingSystem = "Windows";
            IEnumerator<BaseNodeType> parents = this.myNode.TravParentEnumerator;
            while (parents.MoveNext())
            {
                BaseNodeType n = parents.Current;
                if (n.TypeGUID == "775504BB-1485-13A6-56755DBF2C326980")
                {
                    OwningTargetOperatingSystem = new Target(n).OperatingSystem;
                    break;
                }
            }
            return OwningTargetOperatingSystem;
        }

        // Returns true if a CD with path "targetType" is associated with driver VI with a target of "driverVIType"
        private bool isDriverVIMatchTargetType(String targetType, String driverVIType)
        {
            // Turns the supported-target string into three OS flags, then returns the flag for
            // targetType. Both comparisons are exact and case-sensitive, so an unlisted string
            // such as "Windows & PharLap" sets no flag, and any targetType other than the three
            // names returns false. Example: driverVIType "PharLap & Windows" with targetType
            // "VxWorks" leaves containsVxWorks false, so the result is false.
            bool containsWindows = false;
            bool containsPharLap = false;
            bool containsVxWorks = false;
            if (driverVIType == "All")
            {
                containsWindows = true;
                containsPharLap = true;
                containsVxWorks = true;
            }
            else if (driverVIType == "PharLap")
                containsPharLap = true;
            else if (driverVIType == "VxWorks")
                containsVxWorks = true;
            else if (driverVIType == "Windows")
                containsWindows = true;
            else if (driverVIType == "PharLap & Windows")
            {
                containsPharLap = true;
                containsWindows = true;
            }
            else if (driverVIType == "PharLap & VxWorks")
            {
                containsPharLap = true;
                containsVxWorks = true;
            }
            else if (driverVIType == "VxWorks & Windows")
            {
                containsVxWorks = true;
                containsWindows = true;
            }
            // Only the three names below yield true, and each does so only if its flag was set
            // above.
            if (targetType == "Windows")
                return containsWindows;
            else if (targetType == "PharLap")
                return containsPharLap;
            else if (targetType == "VxWorks")
                return containsVxWorks;
            return false;
        }

        /// <summary>
        /// Returns only Dependency_ entries whose supported target covers the owning target's OS.
        /// The order is the order that GetAllPropertiesWithType yields, not the numeric index.
        /// </summary>
        public DependentFile[] GetDependencies()
        {
            String OwningTargetOperatingSystem = GetOwningTargetOperatingSystem();
            List<DependentFile> DependentFileList = new List<DependentFile>();
            foreach (string s in myNode.GetAllPropertiesWithType(PropertyContent.DependentFile))
            {
                if (!s.StartsWith(DependencyPropertyPrefix))
                    continue;

                string path;
                DependentFilePropertyType dfpt;
                string version;
                bool forceDownload;
                string rtDestination, supportedTarget, md5;
                // The bool result of GetDependentFileValue is not checked here, because the name
                // came from the node's own property list.
                this.myNode.GetDependentFileValue(s, out path, out dfpt, out version,
                                   out forceDownload, out rtDestination, out supportedTarget, out md5);
                // Example: under a PharLap target, an entry marked "VxWorks & Windows" is skipped,
                // while entries marked "All" or "PharLap & VxWorks" are kept.
                if (isDriverVIMatchTargetType(OwningTargetOperatingSystem, supportedTarget))
                    DependentFileList.Add(
                        new DependentFile(path, Utilities.DFPTtoDFT(dfpt), version,
                                   forceDownload,
                                   rtDestination, supportedTarget, md5));
            }
            return DependentFileList.ToArray();
        }

        /// <summary>
        /// Probes Driver VI Path_0, Path_1 and so on in index order and returns the first entry
        /// whose supported target covers the owning OS, or null if none does. The scan stops at the
        /// first missing index, so an entry placed after a gap is never reached. SetDriverVIs
        /// numbers entries contiguously from 0, which keeps every entry reachable.
        /// </summary>
        public DependentFile GetDriverVIForOwnerTargetType()
        {
            String OwningTargetOperatingSystem = GetOwningTargetOperatingSystem();
            // The loop has no condition and ends only at the break on a missing index or at a
            // return.
            for (int i = 0; ; i++)
            {
                string path;
                DependentFilePropertyType dfpt;
                string version;
                bool forceDownload;
                string rtDestination, supportedTarget, md5;
                if (!this.myNode.GetDependentFileValue(DriverVIPropertyPrefix + i.ToString(), out path, out dfpt, out version,
                                   out forceDownload, out rtDestination, out supportedTarget, out md5))
                {
                    break;
                }
                else
                {
                    if (isDriverVIMatchTargetType(OwningTargetOperatingSystem, supportedTarget))
                        return new DependentFile(path, Utilities.DFPTtoDFT(dfpt), version,
                                   forceDownload,
                                   rtDestination, supportedTarget, md5);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the driver VI's that are present
        /// </summary>
        public DependentFile[] GetDriverVIs()
        {
            // Lists every driver VI entry regardless of target, in property-list order, unlike
            // GetDriverVIForOwnerTargetType.
            List<DependentFile> DependentFileList = new List<DependentFile>();
            foreach (string s in myNode.GetAllPropertiesWithType(PropertyContent.DependentFile))
            {
                if (!s.StartsWith(DriverVIPropertyPrefix))
                    continue;

                string path;
                DependentFilePropertyType dfpt;
                string version;
                bool forceDownload;
                string rtDestination, supportedTarget, md5;
                this.myNode.GetDependentFileValue(s, out path, out dfpt, out version,
                                   out forceDownload, out rtDestination, out supportedTarget, out md5);
                DependentFileList.Add(
                    new DependentFile(path, Utilities.DFPTtoDFT(dfpt), version,
                               forceDownload,
                               rtDestination, supportedTarget, md5));
            }
            return DependentFileList.ToArray();
        }

        /// <summary>
        /// Returns the timing source init VI's that are present
        /// </summary>
        public DependentFile[] GetTimingSourceInitVIs()
        {
            // Lists every timing-source init VI entry without target filtering, in property-list
            // order.
            List<DependentFile> DependentFileList = new List<DependentFile>();
            foreach (string s in myNode.GetAllPropertiesWithType(PropertyContent.DependentFile))
            {
                if (!s.StartsWith(TimingSourceInitializeVIPropertyPrefix))
                    continue;

                string path;
                DependentFilePropertyType dfpt;
                string version;
                bool forceDownload;
                string rtDestination, supportedTarget, md5;
                this.myNode.GetDependentFileValue(s, out path, out dfpt, out version,
                                   out forceDownload, out rtDestination, out supportedTarget, out md5);
                DependentFileList.Add(
                    new DependentFile(path, Utilities.DFPTtoDFT(dfpt), version,
                               forceDownload,
                               rtDestination, supportedTarget, md5));
            }
            return DependentFileList.ToArray();
        }


        /// <summary>
        /// First finds the highest index among Dependency_ properties; suffixes that do not parse
        /// as an int are ignored. New files are numbered from that maximum plus one. Example: with
        /// Dependency_1 and Dependency_4 present, two new files become Dependency_5 and
        /// Dependency_6. With none present, numbering starts at 1, whereas driver VIs start at 0.
        /// </summary>
        public void AddDependencies(DependentFile[] dependencies)
        {
            int dependencyNumber = 0;
            foreach (string s in myNode.GetAllPropertiesWithType(PropertyContent.DependentFile))
            {
                int val;
                if (s.StartsWith(DependencyPropertyPrefix) && int.TryParse(s.Substring(DependencyPropertyPrefix.Length), out val))
                {
                    dependencyNumber = (val > dependencyNumber) ? val : dependencyNumber;
                }
            }
            // Moves past the highest index in use, so existing entries are never overwritten.
            dependencyNumber++;
            foreach (DependentFile d in dependencies)
            {
                this.myNode.SetDependentFileValue(string.Format("{0}{1}", DependencyPropertyPrefix, dependencyNumber), d.Path, Utilities.DFTtoDFPT(d.Type),
                                   d.Version, d.ForceDownload, d.RTDestination, d.SupportedTarget, d.MD5);
                dependencyNumber++;
            }
        }

        /// <summary>
        /// Sets the driver VIs to those provided in the array
        /// </summary>
        public void SetDriverVIs(DependentFile[] driverVIs)
        {
            // Every existing driver VI entry is removed first, so passing an empty array clears
            // them all. The new entries are then numbered 0, 1, 2 and so on in array order.
            foreach (string s in myNode.GetAllPropertiesWithType(PropertyContent.DependentFile))
            {
                if (s.StartsWith(DriverVIPropertyPrefix))
                    this.myNode.RemoveProperty(s);
            }
            int driverVINumber = 0;
            foreach (DependentFile d in driverVIs)
            {
                this.myNode.SetDependentFileValue(string.Format("{0}{1}", DriverVIPropertyPrefix, driverVINumber), d.Path, Utilities.DFTtoDFPT(d.Type),
                                   d.Version, d.ForceDownload, d.RTDestination, d.SupportedTarget, d.MD5);
                driverVINumber++;
            }
        }

        /// <summary>
        /// Sets the timing source init VIs to those provided in the array
        /// </summary>
        public void SetTimingSourceInitVIs(DependentFile[] timingSourceInitVIs)
        {
            // Removes every timing-source init VI entry, then writes the array as contiguous
            // indices from 0. An empty array leaves none.
            foreach (string s in myNode.GetAllPropertiesWithType(PropertyContent.DependentFile))
            {
                if (s.StartsWith(TimingSourceInitializeVIPropertyPrefix))
                    this.myNode.RemoveProperty(s);
            }
            int timingSourceInitVINumber = 0;
            foreach (DependentFile d in timingSourceInitVIs)
            {
                this.myNode.SetDependentFileValue(string.Format("{0}{1}", TimingSourceInitializeVIPropertyPrefix, timingSourceInitVINumber), d.Path, Utilities.DFTtoDFPT(d.Type),
                                   d.Version, d.ForceDownload, d.RTDestination, d.SupportedTarget, d.MD5);
                timingSourceInitVINumber++;
            }
        }


        /// <summary>
        /// Removes Dependencies listed in this Custom Device
        /// </summary>
        public void ResetDependencies()
        {
            // Removes only Dependency_ entries and leaves driver and timing-source VI entries
            // alone. Afterwards AddDependencies numbers new entries from 1 again.
            foreach (string s in myNode.GetAllPropertiesWithType(PropertyContent.DependentFile))
            {
                if (s.StartsWith(DependencyPropertyPrefix))
                    this.myNode.RemoveProperty(s);
            }
        }
        
        
        /// <summary>
        /// Converts cached dependency records and appends them through the public overload. The
        /// path fields of the passed records are rewritten in place. Each path/type pair becomes an
        /// absolute path, and ResolvePathType may then rewrite that path relative to the document
        /// and choose its file type. The MD5 is left empty.
        /// </summary>
        internal void AddDependencies(NationalInstruments.VeriStand.CustomDevice.CustomDeviceDependency[] deps)
        {
            List<DependentFile> DependentFileList = new List<DependentFile>();
            foreach (NationalInstruments.VeriStand.CustomDevice.CustomDeviceDependency d in deps)
            {
                // for each property, first check if it's in an LLB. if it is, strip it off
                // relative paths are allowed with LLBs, but it's confusing to people.
                d.Source.Path1 = Utilities.StripPathIfInLLB(d.Source.Path1);
                // The real-time destination gets the same LLB stripping as the source path.
                d.RealTimeSystemDestination = Utilities.StripPathIfInLLB(d.RealTimeSystemDestination);
                string absPath = Utilities.PathTypePairToAbsolutePath(d.Source.Path1, d.Source.Type);
                DependentFileType dft = Utilities.ResolvePathType(this.GetDocumentPath(), ref absPath);
                DependentFileList.Add(new DependentFile(absPath, dft, d.Version, d.ForceDownload,
                                d.RealTimeSystemDestination, d.SupportedTarget.ToString(), String.Empty));
            }
            AddDependencies(DependentFileList.ToArray());
        }

        /// <summary>
        /// Builds the complete driver VI list and replaces any existing one. Distribution entries
        /// are added in reverse, and the single source comes last. Example: distribution A, B, C
        /// plus source S gives Path_0=C, Path_1=B, Path_2=A, Path_3=S. Because
        /// GetDriverVIForOwnerTargetType returns the first match, C wins over A, B and S for any
        /// target it covers.
        /// </summary>
        internal void AddDriverVIs(NationalInstruments.VeriStand.CustomDevice.CustomDeviceCustomDeviceVI customDeviceVI, string version)
        {
            List<DependentFile> DependentFileList = new List<DependentFile>();
            // Add SMR Files
            if (customDeviceVI.SourceDistribution != null)
            {
                foreach (NationalInstruments.VeriStand.CustomDevice.CustomDeviceCustomDeviceVISource1 src in customDeviceVI.SourceDistribution.Reverse())
                {
                    string absPath = Utilities.PathTypePairToAbsolutePath(src.Source.Path1, src.Source.Type);
                    DependentFileType dft = Utilities.ResolvePathType(this.GetDocumentPath(), ref absPath);
                    DependentFileList.Add(new DependentFile(absPath, dft, version, false, src.RealTimeSystemDestination, src.SupportedTarget.ToString(), String.Empty));
                }
            }
            if (customDeviceVI.Source != null)
            {
                // Add Single Source File
                NationalInstruments.VeriStand.CustomDevice.CustomDeviceCustomDeviceVISource src = customDeviceVI.Source;
                // The single source uses the VI's own real-time destination. Its supported target
                // is fixed to "PharLap & Windows", so it is never chosen for a VxWorks target.
                NationalInstruments.VeriStand.CustomDevice.CustomDeviceCustomDeviceVIRealTimeSystemDestination rtd = customDeviceVI.RealTimeSystemDestination;
                string absPath = Utilities.PathTypePairToAbsolutePath(((NationalInstruments.VeriStand.CustomDevice.Path)src).Path1,((NationalInstruments.VeriStand.CustomDevice.Path)src).Type);
                DependentFileType dft = Utilities.ResolvePathType(this.GetDocumentPath(), ref absPath);
                DependentFileList.Add(new DependentFile(absPath, dft, version, false, rtd.Value, "PharLap & Windows", String.Empty));
            }

            SetDriverVIs(DependentFileList.ToArray());
        }
        
        /// <summary>
        /// Applies the same ordering as AddDriverVIs: reversed distribution entries first, then the
        /// single source. Distribution entries keep their own version, while the single source gets
        /// an empty version and forced download. Once the capability check passes,
        /// SetTimingSourceInitVIs runs even with an empty list, which clears existing entries.
        /// </summary>
        internal void AddTimingSourceInitializationVIs(NationalInstruments.VeriStand.CustomDevice.CustomDeviceTimingSource timingSource)
        {
            if (timingSource != null && timingSource.HasTimingSourceCapability)
            {
                List<DependentFile> DependentFileList = new List<DependentFile>();

                // Add SMR Files
                if (timingSource.SourceDistribution != null)
                {
                    foreach (NationalInstruments.VeriStand.CustomDevice.CustomDeviceTimingSourceSource src in timingSource.SourceDistribution.Reverse())
                    {
                        string absPath = Utilities.PathTypePairToAbsolutePath(src.Location.Path1, src.Location.Type);
                        DependentFileType dft = Utilities.ResolvePathType(this.GetDocumentPath(), ref absPath);
                        DependentFileList.Add(new DependentFile(absPath, dft, src.Version, false, src.RealTimeSystemDestination, src.SupportedTarget.ToString(), String.Empty));
                    }
                }
                if (timingSource.Paths != null)
                {
                    // Add Single Source File
                    NationalInstruments.VeriStand.CustomDevice.Path src = timingSource.Paths.Source;
                    string rtd = timingSource.Paths.RealTimeSystemDestination;
                    string absPath = Utilities.PathTypePairToAbsolutePath(src.Path1, src.Type);
                    DependentFileType dft = Utilities.ResolvePathType(this.GetDocumentPath(), ref absPath);
                    DependentFileList.Add(new DependentFile(absPath, dft, String.Empty, true, rtd, "PharLap & Windows", String.Empty));
                }
                
                SetTimingSourceInitVIs(DependentFileList.ToArray());
            }
        }

        


        /// <summary>
        /// The as-cast leaves myNode null when the given node is not a SectionType.
        /// </summary>
        internal CustomDevice(BaseNodeType node)
        {
            this.myNode = node as SectionType;
        }

        internal CustomDevice(SectionType node)
        {
            this.myNode = node;
		}

        internal CustomDevice()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Create a new Custom Device in the sdf file
        /// </summary>
        /// <param name="Name">Name of the Custom Device</param>
        /// <param name="GUID">Type of the Custom Device</param>
        public CustomDevice(string Name, string GUID)
        {
            // The section's own type GUID is fixed, and the Name and GUID arguments become its
            // name and _TypeGUID. The order matters: Initialize writes base defaults, then
            // priority, loop type and execution mode are set, and InitializeFromGUID runs last so
            // cached values can overwrite the execution mode and version. An unknown GUID keeps
            // all the defaults.
            this.myNode = new SectionType(Name, "03D3BD9C-1485-13A6-56C5FB7EB2768A98");
			this.Initialize();
            this._TypeGUID = GUID;
            this._TimedLoopPriority = CDTimeLoopPriority.Low;
            this._LoopType = CDLoopType.WhileLoop;
            this._DriverVIExecutionMode = CDDriverExecMode.Asynchronous;
            InitializeFromGUID(GUID,"CustomDevices");
        }        
        
        ~CustomDevice()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Writes the defaults for a new node: active status, asynchronous execution, empty
        /// version, while loop, no device clock, decimation 1, and FIFO depths of 1.
        /// base.Initialize runs first, so any of the same keys it writes are overwritten here.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            ((SectionType)this.myNode).SetU32Property("CD Status",CustomDeviceFlag_ActiveCD);
            this._DriverVIExecutionMode = CDDriverExecMode.Asynchronous;
            ((SectionType)this.myNode).SetStringProperty("Version",string.Empty);
            this._LoopType = CDLoopType.WhileLoop;
            ((SectionType)this.myNode).SetBooleanProperty("Use Dev Clk",false);
            ((SectionType)this.myNode).SetI32Property("Decimation",1);
            ((SectionType)this.myNode).SetU32Property("FIFO Source",1);
            ((SectionType)this.myNode).SetU32Property("FIFO Sink",1);
            
        }

		/// <summary>
		/// This is the raw "CD Status" value, expected to be one of the CustomDeviceFlag constants.
		/// DeviceEnabledState is the public view of it.
		/// </summary>
		internal virtual uint _CustomDeviceFlag
		{
			get
			{
               uint Result;
               this.myNode.GetU32Property( "CD Status", out Result );
               return Result;
            }
			set
			{
                 this.myNode.SetU32Property( "CD Status", value );
            }
		}

        /// <summary>
        /// Read straight from the node with no null handling. InitializeFromGUID stores
        /// string.Empty when the cached version is null.
        /// </summary>
        internal virtual string _Version
        {
            get
            {
                string Result;
                this.myNode.GetStringProperty("Version", out Result);
                return Result;
            }
            set
            {
               this.myNode.SetStringProperty( "Version", value );
            }
        }

        /// <summary>
        /// Version of the Custom Device 
        /// </summary>
        public virtual string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
            }
        }

		/// <summary>
		/// Stored under "Use Dev Clk"; it is false by default from Initialize.
		/// </summary>
		internal virtual bool _UseDeviceClock
		{
			get
			{
               bool Result;
               this.myNode.GetBooleanProperty( "Use Dev Clk", out Result );
               return Result;
            }
			set
			{
                 this.myNode.SetBooleanProperty( "Use Dev Clk", value );
            }
		}

		/// <summary>
		/// True if this Custom Device is timed by its device clock
		/// rather than a LabVIEW Timed Loop
		/// </summary>
		public virtual bool UseDeviceClock
		{
			get
			{
                return _UseDeviceClock;
			}
			set
			{
               _UseDeviceClock = value;
            }
		}

		/// <summary>
		/// The value is a signed 32-bit integer stored under "Decimation", set to 1 by Initialize.
		/// No range check is applied on write.
		/// </summary>
		internal virtual int _Decimation
		{
			get
			{
               int Result;
               this.myNode.GetI32Property( "Decimation", out Result );
               return Result;
            }
			set
			{
                 this.myNode.SetI32Property( "Decimation", value );
            }
		}

		/// <summary>
		/// Decimation value of the Custom Device
		/// </summary>
		public virtual int Decimation
		{
			get
			{
                return _Decimation;
			}
			set
			{
               _Decimation = value;
            }
		}

		/// <summary>
		/// The unsigned depth is stored under "FIFO Source", set to 1 by Initialize.
		/// </summary>
		internal virtual uint _FIFOSourceDepth
		{
			get
			{
               uint Result;
               this.myNode.GetU32Property( "FIFO Source", out Result );
               return Result;
            }
			set
			{
                 this.myNode.SetU32Property( "FIFO Source", value );
            }
		}

		/// <summary>
		/// Virtual FIFO Source element depth
		/// </summary>
		public virtual uint FIFOSourceDepth
		{
			get
			{
                return _FIFOSourceDepth;
			}
			set
			{
               _FIFOSourceDepth = value;
            }
		}

		/// <summary>
		/// The unsigned depth is stored under "FIFO Sink", set to 1 by Initialize.
		/// </summary>
		internal virtual uint _FIFOSinkDepth
		{
			get
			{
               uint Result;
               this.myNode.GetU32Property( "FIFO Sink", out Result );
               return Result;
            }
			set
			{
                 this.myNode.SetU32Property( "FIFO Sink", value );
            }
		}

		/// <summary>
		/// Virtual FIFO Sink element depth
		/// </summary>
		public virtual uint FIFOSinkDepth
		{
			get
			{
                return _FIFOSinkDepth;
			}
			set
			{
               _FIFOSinkDepth = value;
            }
		}

    }
}
