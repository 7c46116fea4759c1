/*
 * Tests custom devices and timing-and-sync devices created from a type GUID. The constructor looks
 * up the installed definition for that GUID and takes the driver VIs, dependencies, version and
 * execution mode from it. A device then gets sections, channels and waveforms, each added only
 * when not already present, plus typed properties, including a node property that follows its node
 * through a rename. A timing-and-sync device can become the chassis master and the control loop
 * timing source. The error test covers null and duplicate devices, unknown GUIDs, a channel named
 * like an existing section and a device without a timing source VI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using NationalInstruments.VeriStand.SystemStorage;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class CustomDeviceTests
    {
        // The definitions shipped in stubs/data/Custom Devices and stubs/data/Timing and Sync.
        internal const string ScopeGuid = "f036abd0-ffeb-4962-a81f-d216bf8f9ee7";
        internal const string SyncGuid = "5671839f-6b96-42a2-811e-3bd92f0368be";

        [Fact]
        public void AddsACustomDeviceFromItsInstalledDefinition()
        {
            // This definition is built directly with target RT1 instead of through NewDefinition,
            // and the node path asserted after the rename depends on that target name.
            var sd = new SystemDefinition("Demo", "", "", "", "RT1", "Windows", "unsaved.nivssdf");
            Target target = sd.Root.GetTargets().GetTargetList().Single();
            var scope = new CustomDevice("Scope", ScopeGuid);
            Error error;
            Assert.True(target.GetCustomDevices().AddCustomDevice(scope, out error));

            CustomDevice cd = target.GetCustomDevices().GetCustomDeviceList().Single();
            Assert.Equal(ScopeGuid, cd.TypeGUID);
            // The enabled state, Asynchronous mode and version 1.0.0 come from the installed
            // definition, since the constructor received only a name and a GUID.
            Assert.True(cd.DeviceEnabledState);
            Assert.Equal(CDDriverExecMode.Asynchronous, cd.DriverVIExecutionMode);
            Assert.Equal("1.0.0", cd.Version);
            // Driver VIs are listed one per supported target, and the second entry is deployed to
            // the app data directory and ends in RT Driver.vi.
            Assert.Equal(new[] { "Linux_x64", "PharLap & Windows" }, cd.GetDriverVIs().Select(f => f.SupportedTarget));
            Assert.Equal(DependentFileType.ToAppDataDir, cd.GetDriverVIs()[1].Type);
            Assert.EndsWith("RT Driver.vi", cd.GetDriverVIs()[1].Path);
            DependentFile dependency = cd.GetDependencies().Single();
            Assert.Equal("1.0.0", dependency.Version);
            // The dependency's host path is relative, under Custom Devices and the device folder,
            // while RTDestination is an absolute path on the real-time system.
            Assert.Equal(Path.Combine("Custom Devices", "Scope", "Scope Support.llb"), dependency.Path);
            Assert.Equal(@"c:\ni-rt\NIVeriStand\Custom Devices\Scope\Scope Support.llb", dependency.RTDestination);

            bool isNew;
            // The IfNotFound adders report through isNew whether they created the node, so the
            // repeated Out1 call with the same name and GUID gives false.
            CustomDeviceSection inputs = cd.AddCustomDeviceSectionIfNotFound("Inputs", "9cb8c2a1-1111-4b7e-9c55-000000000002", out isNew);
            Assert.True(isNew);
            CustomDeviceChannel out1 = inputs.AddCustomDeviceChannelIfNotFound("Out1", "9cb8c2a1-1111-4b7e-9c55-000000000003", out isNew);
            Assert.True(isNew);
            inputs.AddCustomDeviceChannelIfNotFound("Out1", "9cb8c2a1-1111-4b7e-9c55-000000000003", out isNew);
            Assert.False(isNew);
            cd.AddCustomDeviceWaveformIfNotFound("Trace", "9cb8c2a1-1111-4b7e-9c55-000000000004", WaveformTypeDataType.Double, out isNew);
            cd.AddErrorChannel("Error");
            // Each typed list holds only its own kind, so Error is the only plain channel here,
            // since Out1 sits in the Inputs section, while GetChildren returns section, waveform
            // and channel in the order they were added.
            Assert.Equal(new[] { "Error" }, cd.GetCustomDeviceChannelList().Select(c => c.Name));
            Assert.Equal("Trace", cd.GetCustomDeviceWaveformList().Single().Name);
            Assert.Equal("Inputs", cd.GetCustomDeviceSectionList().Single().Name);
            Assert.Equal(new[] { "Inputs", "Trace", "Error" }, cd.GetChildren().Select(c => c.Name));
            Assert.IsType<CustomDeviceSection>(cd.GetChildren()[0]);
            Assert.IsType<CustomDeviceWaveform>(cd.GetChildren()[1]);
            Assert.IsType<CustomDeviceChannel>(inputs.GetChildren().Single());

            Assert.True(cd.SetDoubleProperty("Gain", 2.0));
            // The property holds the node out1, not its path text, so the rename below shows up
            // when the property is read.
            Assert.True(cd.SetDependentNodeProperty("Source", out1));
            double gain;
            Assert.True(cd.GetDoubleProperty("Gain", out gain));
            Assert.Equal(2.0, gain);
            // Property names come back in the order they were set.
            Assert.Equal(new[] { "Gain", "Source" }, cd.GetPropertyNames());
            Assert.True(out1.RenameNode("Output 1", false));
            BaseNode source;
            Assert.True(cd.GetDependentNodeProperty("Source", out source));
            // The stored reference now yields the renamed path ending in Output 1.
            Assert.Equal("Targets/RT1/Custom Devices/Scope/Inputs/Output 1", source.NodePath);
            Assert.True(cd.RemoveProperty("Gain", out error));
            // RemoveProperty drops Gain and leaves Source in place.
            Assert.Equal(new[] { "Source" }, cd.GetPropertyNames());
        }

        [Fact]
        public void TimingAndSyncDeviceTimesTheChassisAndTheControlLoop()
        {
            Target target = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList().Single();
            Chassis chassis = target.GetHardware().GetChassisList().Single();
            Error error;
            // Timing-and-sync devices are kept under the chassis, not in the target's custom
            // device list.
            Assert.True(chassis.GetTimingAndSync().AddTimingAndSyncDevice(new TimingAndSyncDevice("Sync", SyncGuid), out error));

            TimingAndSyncDevice sync = chassis.GetTimingAndSync().GetTimingAndSyncDeviceList().Single();
            // InlineTimingAndSync mode, the single driver VI and a timing source init VI for All
            // targets all come from the installed definition.
            Assert.Equal(CDDriverExecMode.InlineTimingAndSync, sync.DriverVIExecutionMode);
            Assert.False(sync.IsRTSI0Capable);
            Assert.EndsWith("RT Driver.vi", sync.GetDriverVIs().Single().Path);
            Assert.Equal("All", sync.GetTimingSourceInitVIs().Single().SupportedTarget);
            // The chassis master is found by the device's name within this chassis.
            Assert.True(chassis.SetChassisMasterToTimingAndSync("Sync", out error));
            Assert.False(error.IsError);

            // This succeeds because the device has a timing source VI, and the target then reports
            // CustomDeviceTiming with CustomTimingDevice pointing at the device node.
            Assert.True(target.SetControlLoopTimingSourceToCustomDevice("Sync", out error));
            Assert.Equal(TargetControlLoopTimingSource.CustomDeviceTiming, target.ControlLoopTimingSource);
            Assert.Equal(sync.NodePath, target.CustomTimingDevice.NodePath);
        }

        [Fact]
        public void CustomDeviceErrors()
        {
            Target target = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList().Single();
            CustomDevices devices = target.GetCustomDevices();
            TimingAndSync timingAndSync = target.GetHardware().GetChassisList().Single().GetTimingAndSync();
            Error error;

            // Both null adds return false and report the same error code.
            Assert.False(devices.AddCustomDevice(null, out error));
            Assert.Equal(-307676, error.Code);
            Assert.False(timingAndSync.AddTimingAndSyncDevice(null, out error));
            Assert.Equal(-307676, error.Code);

            // An unknown custom device is accepted without a driver; an unknown timing & sync device is not.
            var unknown = new CustomDevice("Unknown", "9cb8c2a1-1111-4b7e-9c55-0000000000ff");
            Assert.Empty(unknown.GetDriverVIs());
            Assert.Throws<KeyNotFoundException>(() => new TimingAndSyncDevice("Unknown", "9cb8c2a1-1111-4b7e-9c55-0000000000ff"));

            Assert.True(devices.AddCustomDevice(new CustomDevice("Scope", ScopeGuid), out error));
            // A second device named Scope is refused with an error.
            Assert.False(devices.AddCustomDevice(new CustomDevice("Scope", ScopeGuid), out error));
            Assert.True(error.IsError);

            CustomDevice scope = devices.GetCustomDeviceList().Single();
            bool isNew;
            scope.AddCustomDeviceSectionIfNotFound("Inputs", "9cb8c2a1-1111-4b7e-9c55-000000000002", out isNew);
            // A channel may not take the name Inputs that a section on the same device already
            // uses; the call throws ArgumentException instead of reporting through isNew.
            Assert.Throws<ArgumentException>(() => scope.AddCustomDeviceChannelIfNotFound("Inputs", "9cb8c2a1-1111-4b7e-9c55-000000000003", out isNew));

            // Only a device with a timing source VI for the target's system can time the control loop.
            Assert.False(target.SetControlLoopTimingSourceToCustomDevice("Missing", out error));
            Assert.Equal("Could not find custom device.", error.Message);
            Assert.False(target.SetControlLoopTimingSourceToCustomDevice("Scope", out error));
            Assert.StartsWith("Decive must have at least one timing source VI", error.Message);
            // The failed calls leave the target on AutomaticTiming.
            Assert.Equal(TargetControlLoopTimingSource.AutomaticTiming, target.ControlLoopTimingSource);
        }
    }
}
