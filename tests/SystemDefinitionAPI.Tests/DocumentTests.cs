/*
 * Exercises loading, navigating and editing a system definition, starting from a sample file kept
 * beside the test assembly. Each test works on its own freshly loaded definition, blank definition
 * or standalone node, so edits in one test never reach another. Reads go through the node tree
 * (child lists, paths, GUID and name searches, parents), and edits are checked by looking nodes up
 * again and through linked nodes such as an alias. Refusals show up as false returns, thrown
 * exceptions or per-node error records.
 */
using System;
using System.IO;
using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// Built from AppContext.BaseDirectory, so the Data folder must be copied to the build
        /// output; the runner's working directory does not matter. Internal so other test classes
        /// can open the same sample.
        /// </summary>
        internal static readonly string DemoFile = Path.Combine(AppContext.BaseDirectory, "Data", "Demo.nivssdf");

        [Fact]
        public void OpensAFileAndFindsItsNodes()
        {
            var sd = new SystemDefinition(DemoFile);
            Root root = sd.Root;

            // The comparison is ordered, so the section order of the sample file is part of what
            // is tested.
            Assert.Equal(new[] { "Targets", "Aliases", "Scales", "System Mappings", "Data Sharing Network", "System Initialization" },
                root.GetChildren().Select(c => c.Name));
            BaseNode daq;
            // Paths are slash-separated child names starting below the root, without the root's
            // own name.
            Assert.True(root.FindNodeByPath("Targets/RT1/Hardware/Chassis/DAQ", out daq));
            Assert.IsType<DAQ>(daq);
            BaseNode chassis;
            Assert.True(daq.GetParent(out chassis));
            Assert.IsType<Chassis>(chassis);
            Assert.Equal(DemoFile, daq.GetDocumentPath());
            Assert.Equal("Demo", daq.GetDocumentRoot().Name);

            Target target = root.GetTargets().GetTargetList().Single();
            Assert.Equal("localhost", target.IPAddress);
            Assert.Equal(new[] { "Speed", "Setpoint" }, target.GetUserChannels().GetUserChannelList().Select(c => c.Name));
            // Both user channels share this GUID, so the search returns every matching node rather
            // than a single one.
            Assert.Equal(2, root.FindChildrenByGUID("03D3B6C6-1485-13A6-56609EA3AE19E356").OfType<UserChannel>().Count());
            BaseNode found;
            // The last argument controls depth: true finds Setpoint under Targets, while false
            // searches only the root's direct children, so Setpoint is missed but the Aliases
            // section is found.
            Assert.True(root.FindFirstChildWithName("Setpoint", out found, true));
            Assert.Equal("Targets/RT1/User Channels/Setpoint", found.NodePath);
            Assert.False(root.FindFirstChildWithName("Setpoint", out found, false));
            Assert.True(root.FindFirstChildWithName("Aliases", out found, false));
            Assert.IsType<Aliases>(found);

            Alias alias = root.GetAliases().GetAliasesList().Single();
            Assert.Equal("Targets/RT1/User Channels/Speed", alias.LinkedChannel.NodePath);
            Assert.Equal(100, target.GetSystemChannels().GetSystemChannels().Length);
        }

        [Fact]
        public void MissingOrMalformedFileIsRefused()
        {
            // Unclosed XML that exists on disk, as opposed to the missing path below; both must
            // fail the same way.
            string malformed = Path.GetTempFileName();
            File.WriteAllText(malformed, "<SystemDefinitionFile");

            // Neither a missing file nor broken XML escapes as an IO or XML exception; the
            // constructor reports both as ArgumentException.
            Assert.Throws<ArgumentException>(() => new SystemDefinition(Path.Combine(Path.GetTempPath(), "missing.nivssdf")));
            Assert.Throws<ArgumentException>(() => new SystemDefinition(malformed));
        }

        [Fact]
        public void RenamesAndRemovesNodes()
        {
            var sd = new SystemDefinition(DemoFile);
            Target target = sd.Root.GetTargets().GetTargetList().Single();
            UserChannel speed = target.GetUserChannels().GetUserChannelList().First();
            Alias alias = sd.Root.GetAliases().GetAliasesList().Single();

            Assert.NotEqual(0ul, speed.NodeID);
            Assert.Equal("Engine speed", speed.Description);
            speed.Description = "Shaft speed";
            // A slash in the new name is escaped with a backslash in NodePath (the C# literal
            // holds backslash then slash), so the name stays one path segment.
            Assert.True(speed.RenameNode("Shaft/Speed"));
            Assert.Equal("Targets/RT1/User Channels/Shaft\\/Speed", speed.NodePath);
            // The alias reports the new path right after the rename.
            Assert.Equal(speed.NodePath, alias.LinkedChannel.NodePath);
            BaseNode found;
            // The escaped path resolves back to the same node, and the Description set before the
            // rename is still there.
            Assert.True(sd.Root.FindNodeByPath(speed.NodePath, out found));
            Assert.Equal("Shaft speed", found.Description);
            // Renaming onto the name of an existing sibling returns false instead of throwing.
            Assert.False(speed.RenameNode("Setpoint"));

            Assert.True(speed.RemoveNode());
            Assert.Equal(new[] { "Setpoint" }, target.GetUserChannels().GetUserChannelList().Select(c => c.Name));
            // Removing the linked channel leaves the alias with a null link.
            Assert.Null(alias.LinkedChannel);
        }

        [Fact]
        public void ProtectedNodesRefuseRemovalAndRenaming()
        {
            Target target = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList().Single();
            Hardware hardware = target.GetHardware();

            // The Hardware section refuses removal and renaming by returning false, and its name
            // stays unchanged.
            Assert.False(hardware.RemoveNode());
            Assert.False(hardware.RenameNode("Other"));
            Assert.Equal("Hardware", target.GetHardware().Name);
            // Changing the type GUID throws instead, and the test checks only that the code
            // appears in the message.
            Exception e = Assert.ThrowsAny<Exception>(() => hardware.TypeGUID = "x");
            Assert.Contains("-307933", e.Message);
        }

        [Fact]
        public void NodeErrorsAreReportedAndRemoved()
        {
            // A section can be built with just a name and GUID, without belonging to any document.
            var section = new CustomDeviceSection("Section", "9cb8c2a1-1111-4b7e-9c55-000000000001");
            // The first argument is a key: RemoveError deletes by it, and the boolean sets IsError
            // on the stored record.
            section.ReportError("broken", true, -307000, "Something is broken.");
            section.ReportError("note", false, 12, "Just a note.");

            Error[] errors = section.GetNodeErrors().ToArray();
            // Errors come back in the order they were reported.
            Assert.Equal(new[] { "Something is broken.", "Just a note." }, errors.Select(e => e.Message));
            Assert.Equal(new[] { true, false }, errors.Select(e => e.IsError));
            section.RemoveError("broken");
            Assert.Equal("Just a note.", section.GetNodeErrors().Single().Message);
        }
    }
}
