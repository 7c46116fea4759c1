using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class TargetTests
    {
        [Fact]
        public void AddsASecondTargetWithItsOptions()
        {
            SystemDefinition sd = SystemDefinitionTests.NewDefinition();
            Targets targets = sd.Root.GetTargets();
            var t2 = new Target("RT2", "PharLap");
            Error e;

            // The new target goes after RT1 and gets its own Hardware/Chassis and 100 system
            // channels.
            Assert.True(targets.AddTarget(t2, out e));
            Assert.False(e.IsError);
            t2.IPAddress = "10.0.0.2";
            t2.TargetRate = 1000;
            t2.DataRate = 50;
            t2.ExecutionMode = TargetExecutionMode.LowLatency;
            t2.FilterDAQErrors = true;
            t2.DAQDigitalLinesRate = 500;
            t2.DisableTarget = true;
            sd.Root.GetSystemInitialization().AutoStart = true;

            // Values set on t2 after adding are read back through the target list.
            Target read = targets.GetTargetList()[1];
            Assert.Equal(new[] { "RT1", "RT2" }, targets.GetTargetList().Select(t => t.Name));
            Assert.Equal("PharLap", read.OperatingSystem);
            Assert.Equal("10.0.0.2", read.IPAddress);
            Assert.Equal(1000, read.TargetRate);
            Assert.Equal(50, read.DataRate);
            Assert.Equal(TargetExecutionMode.LowLatency, read.ExecutionMode);
            Assert.True(read.FilterDAQErrors);
            Assert.Equal(500, read.DAQDigitalLinesRate);
            Assert.True(read.DisableTarget);
            Assert.Equal("Targets/RT2/Hardware/Chassis", read.GetHardware().GetChassisList().Single().NodePath);
            SystemChannel[] channels = read.GetSystemChannels().GetSystemChannels();
            Assert.Equal(100, channels.Length);
            Assert.Equal("sec", channels.Single(c => c.Name == "System Time").Units);
            Assert.True(sd.Root.GetSystemInitialization().AutoStart);
        }

        [Fact]
        public void NullOrDuplicateTargetGivesAnError()
        {
            Targets targets = SystemDefinitionTests.NewDefinition().Root.GetTargets();
            Error e;

            // A null target gives -307676, and a second RT1 is refused. Either way the list keeps
            // only the original target.
            Assert.False(targets.AddTarget(null, out e));
            Assert.Equal(-307676, e.Code);
            Assert.False(targets.AddTarget(new Target("RT1", "Linux_x64"), out e));
            Assert.True(e.IsError);
            Assert.Single(targets.GetTargetList());
        }
    }
}
