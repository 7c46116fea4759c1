using System;
using System.IO;
using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class SystemDefinitionTests
    {
        internal static SystemDefinition NewDefinition(string path = "unsaved.nivssdf")
        {
            // Always gives one target, RT1 on Linux_x64. The other tests depend on its name for
            // node paths.
            return new SystemDefinition("Demo", "demo", "me", "", "RT1", "Linux_x64", path);
        }

        [Fact]
        public void NewSystemDefinitionHasRootTargetAndDefaultSections()
        {
            SystemDefinition sd = NewDefinition();
            Root root = sd.Root;

            Assert.Equal(new Version(2020, 0, 0, 0), sd.Version);
            Assert.Equal("1.0.0.0", root.Version);
            Assert.Equal("me", root.Creator);
            // The root sections always appear in this order.
            Assert.Equal(new[] { "Targets", "Aliases", "Scales", "System Mappings", "Data Sharing Network", "System Initialization" },
                root.GetChildren().Select(c => c.Name));
            Assert.NotNull(root.GetAliases());
            Assert.NotNull(root.GetScales());
            Assert.NotNull(root.GetSystemMappings());
            Assert.NotNull(root.GetDataSharingNetwork());
            Assert.NotNull(root.GetSystemInitialization());

            Target target = root.GetTargets().GetTargetList().Single();
            Assert.Equal("RT1", target.Name);
            Assert.Equal("Linux_x64", target.OperatingSystem);
            Assert.Equal(100, target.TargetRate);
            Assert.Equal(TargetExecutionMode.Parallel, target.ExecutionMode);
            Assert.Equal("Targets/RT1/Hardware/Chassis", target.GetHardware().GetChassisList().Single().NodePath);
            // Every new target starts with 100 system channels.
            Assert.Equal(100, target.GetSystemChannels().GetSystemChannels().Length);
            Assert.NotNull(target.GetCustomDevices());
            Assert.NotNull(target.GetSimulationModels());
            Assert.NotNull(target.GetUserChannels());
            Assert.NotNull(target.GetCalculatedChannels());
            Assert.NotNull(target.GetStimulus());
            Assert.NotNull(target.GetAlarms());
            Assert.NotNull(target.GetProcedures());
            Assert.NotNull(target.GetXNETDatabases());
            Assert.NotEqual(0ul, target.NodeID);
        }

        [Fact]
        public void EmptyTargetNameBecomesController()
        {
            // An empty target name becomes "Controller".
            var sd = new SystemDefinition("Demo", "", "", "2.0", "", "Windows", "x.nivssdf");
            Assert.Equal("Controller", sd.Root.GetTargets().GetTargetList().Single().Name);
            Assert.Equal("2.0", sd.Root.Version);
        }

        [Fact]
        public void SaveIsRefusedWithoutLicence()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".nivssdf");
            string error;

            // Without a license, save returns false with this message and no file is written.
            Assert.False(NewDefinition(path).SaveSystemDefinitionFile(out error));
            Assert.Equal("The license is not available or is not valid. NI VeriStand must have a valid license to save.", error);
            Assert.False(File.Exists(path));
        }
    }
}
