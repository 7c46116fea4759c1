using System;
using System.IO;
using System.Linq;
using NationalInstruments.Restricted.VeriStand.SystemDefinitionAPI;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void ResolvesNodesFromTheirNodeIDs()
        {
            Target target = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList().Single();
            Error error;
            UserChannel channel = target.GetUserChannels().AddNewUserChannel("SP", "", "V", 0, out error);
            var device = new CustomDevice("Scope", "6d1f7a52-0000-4c3d-9e2b-7f1c2a3b4c5d");
            target.GetCustomDevices().AddCustomDevice(device, out error);
            bool isNew;
            // The channel is fetched through the device after the device is attached to the
            // target, so its NodeID can be resolved by the lookups below.
            CustomDeviceChannel output = device.AddCustomDeviceChannelIfNotFound("Out1", "6d1f7a52-0001-4c3d-9e2b-7f1c2a3b4c5d", out isNew);

            Assert.IsType<UserChannel>(NodeIDUtil.IDToBaseNode(channel.NodeID));
            Assert.Equal("Out1", NodeIDUtil.IDToCustomDeviceChannel(output.NodeID).Name);
            Assert.Equal("Scope", NodeIDUtil.IDToCustomDevice(device.NodeID).Name);
            // ulong.MaxValue matches no node. Assert.Throws requires exactly System.Exception
            // here, so switching to a subclass breaks this check.
            Assert.Equal("Custom Device {0} references item at path {1} that does not exist", Assert.Throws<Exception>(() => NodeIDUtil.IDToBaseNode(ulong.MaxValue)).Message);
            // A user channel does not sit under a custom device, so resolving it as a
            // custom-device base throws instead of returning null.
            Assert.Equal("Item {0} is under a Custom Device section, so is already CD", Assert.Throws<Exception>(() => NodeIDUtil.IDToCustomDeviceBase(channel.NodeID)).Message);
        }

        [Fact]
        public void ReadsAndExtendsDataEnginePlugins()
        {
            // The fixture is read from a Data folder beside the test binaries, so it must be
            // copied to the output directory.
            var sd = new SystemDefinition(Path.Combine(AppContext.BaseDirectory, "Data", "DataEngine.nivssdf"));
            DataEngineTargets targets;
            Assert.True(DataEngineTargets.TryGetDataEngineTargets(sd, out targets));
            DataEnginePlugin plugin = targets.GetTargetList().Single().GetPlugins().Single();

            Assert.Equal("Filter", plugin.ProcessingElementType);
            Assert.True(plugin.IsSynchronous);
            Assert.Equal(new[] { "Cutoff Frequency", "Window" }, plugin.GetParameters().Select(p => p.Name));
            Assert.NotNull(plugin.GetInputChannel("Raw"));
            Channel output = plugin.AddOutputChannel("Filtered");
            Assert.Equal(output.NodePath, plugin.GetOutputChannel("Filtered").NodePath);
            Assert.False(output.IsWritable);
            Assert.True(plugin.AddInputChannel("Gain").IsWritable);

            // A definition with no data engine section yields false and sets the out value to
            // null.
            Assert.False(DataEngineTargets.TryGetDataEngineTargets(SystemDefinitionTests.NewDefinition(), out targets));
            Assert.Null(targets);
        }

        [Fact]
        public void ConvertsTimesVersionsNamesAndPaths()
        {
            // A point one day past the conversion's epoch gives 86400, so the double counts
            // seconds.
            Assert.Equal(86400.0, Utilities.DateTimeToDouble(new DateTime(1904, 1, 2, 0, 0, 0, DateTimeKind.Utc)));
            DateTime now = new DateTime(2026, 12, 10, 18, 0, 0, DateTimeKind.Local);
            // Round-tripping a Local time must give back the same instant.
            Assert.Equal(now, Utilities.DoubleToDateTime(Utilities.DateTimeToDouble(now)));
            // This pins CurrentVersion, so it has to change whenever that constant does.
            Assert.Equal(new Version(2020, 0, 0, 0), Utilities.VersionTypeToVersion(Utilities.CurrentVersion));
            Assert.Equal("Hardware", Utilities.GetLocalizedNameByGUID("775504AB-1485-13A6-560018C1F4E3EEE1"));
            // An unknown type name gives an empty string, not null.
            Assert.Equal(string.Empty, Utilities.GetLocalizedNameByGUID("not a type"));

            // Paths are built from the host separator so the assertions hold on any OS.
            string sep = Path.DirectorySeparatorChar.ToString();
            string relative;
            // The directory comes back without a trailing separator, and the out value holds only
            // the file name.
            Assert.Equal(sep + "a" + sep + "b", Utilities.StripPath(sep + "a" + sep + "b" + sep + "c.txt", out relative));
            Assert.Equal("c.txt", relative);
            Assert.Equal("c.txt", Utilities.GetFilename(Utilities.BuildPath(sep + "a", "c.txt")));
            // For a VI inside an .llb, only the library file name is kept.
            Assert.Equal("lib.llb", Utilities.StripPathIfInLLB("lib.llb" + sep + "vi.vi"));

            string file = Path.Combine(Path.GetTempPath(), "sub", "model.so");
            // A file beneath the definition's folder is rewritten through ref to a path relative
            // to that folder.
            Assert.Equal(DependentFileType.Relative, Utilities.ResolvePathType(Path.Combine(Path.GetTempPath(), "x.nivssdf"), ref file));
            Assert.Equal(Path.Combine("sub", "model.so"), file);
            string sibling = Path.Combine(Path.GetTempPath(), "proj2", "model.so");
            file = sibling;
            // A file in a sibling folder is not beneath proj, so it stays absolute and the ref
            // value is left untouched.
            Assert.Equal(DependentFileType.Absolute, Utilities.ResolvePathType(Path.Combine(Path.GetTempPath(), "proj", "x.nivssdf"), ref file));
            Assert.Equal(sibling, file);
            // With a trailing separator there is no file part, so "." is returned and the whole
            // input lands in the out value.
            Assert.Equal(".", Utilities.StripPath("folder" + sep, out relative));
            Assert.Equal("folder" + sep, relative);
        }

        [Fact]
        public void QueriesTheTree()
        {
            Target target = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList().Single();
            Error error;
            UserChannel channel = target.GetUserChannels().AddNewUserChannel("SP", "", "V", 0, out error);
            target.GetUserChannels().AddNewUserChannel("Old", "Deprecated", "V", 0, out error);

            Assert.Equal("RT1", channel.GetFirstAncestorOfType<Target>().Name);
            Assert.IsType<UserChannels>(channel.GetParent());
            Assert.True(target.IsSelfOrAncestorOf(channel));
            Assert.False(channel.IsSelfOrAncestorOf(target));
            // The second channel, whose description is "Deprecated", is left out of
            // GetDescendantChannels.
            Assert.Equal(new[] { "SP" }, target.GetUserChannels().GetDescendantChannels().Select(c => c.Name));
            Assert.IsType<UserChannel>(Utilities.CreateBaseNodeFromSystemStorageNode(channel.BaseNodeType));
            // IsDeprecated is called as an extension method, so a null receiver reaches its
            // argument check instead of raising NullReferenceException.
            Assert.Throws<ArgumentNullException>(() => ((NationalInstruments.VeriStand.SystemStorage.BaseNodeType)null).IsDeprecated());
        }
    }
}
