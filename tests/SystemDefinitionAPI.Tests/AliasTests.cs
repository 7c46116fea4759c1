/*
 * Tests aliases at the system definition root. An alias points at a user channel either by node
 * reference or by node path, can sit in a folder, and is listed with or without folder contents.
 * Aliases export to a text file of channel path and alias path and are imported into another
 * definition, where the path text is resolved against that definition's channels. Import skips
 * malformed lines, relinks an alias that already exists and creates folders named in the alias
 * path. DeleteUnmappedAliases drops aliases whose channel was removed or never existed.
 */
using System.IO;
using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class AliasTests
    {
        /// <summary>
        /// Builds a fresh definition with two user channels on the first target and returns them
        /// through out parameters, so every definition made here, including the import target, has
        /// identically named channels at identical paths.
        /// </summary>
        private static SystemDefinition WithChannels(out UserChannel setpoint, out UserChannel speed)
        {
            SystemDefinition sd = SystemDefinitionTests.NewDefinition();
            UserChannels channels = sd.Root.GetTargets().GetTargetList()[0].GetUserChannels();
            Error e;
            setpoint = channels.AddNewUserChannel("Setpoint", "", "V", 2.5, out e);
            speed = channels.AddNewUserChannel("Speed", "", "rpm", 0, out e);
            return sd;
        }

        [Fact]
        public void AddsAliasesExportsAndImportsThem()
        {
            UserChannel setpoint, speed;
            SystemDefinition sd = WithChannels(out setpoint, out speed);
            Aliases aliases = sd.Root.GetAliases();
            Error e;

            Alias bySpeed = aliases.AddNewAliasByReference("Speed", "", speed, out e);
            Assert.False(e.IsError);
            // The alias is given only the text of setpoint's NodePath, yet LinkedChannel below
            // still resolves to that same channel.
            Alias bySetpoint = aliases.AddNewAliasByPath("SP", "", setpoint.NodePath, out e);
            AliasFolder folder = aliases.AddNewAliasFolder("Engine", "", out e);
            folder.AddNewAliasByReference("Rpm", "", speed, out e);
            Assert.True(aliases.AddAliasFolder(new AliasFolder("Empty", ""), out e));

            Assert.Equal(speed.NodePath, bySpeed.LinkedChannel.NodePath);
            Assert.Equal(setpoint.NodePath, bySetpoint.LinkedChannel.NodePath);
            // Units come from the linked channel, here the rpm given to Speed.
            Assert.Equal("rpm", bySpeed.Units);
            Assert.Equal(new[] { "Speed", "SP" }, aliases.GetAliasesList().Select(a => a.Name));
            // With true, folder aliases follow the top-level ones: Speed and SP, then Engine's
            // Rpm.
            Assert.Equal(new[] { "Speed", "SP", "Rpm" }, aliases.GetAliasesList(true).Select(a => a.Name));
            Assert.Equal(new[] { "Engine", "Empty" }, aliases.GetAliasFolderList().Select(f => f.Name));

            string file = Path.GetTempFileName();
            aliases.ExportAliasesToFile(file);
            // Each exported line is a channel node path, a tab, then the alias path, with a folder
            // alias written as Folder/Name.
            Assert.Contains("Targets/RT1/User Channels/Speed\tEngine/Rpm", File.ReadAllLines(file));

            // The helper gives the second definition matching channel paths, so the imported path
            // text resolves there; setpoint and speed now refer to the new definition's channels.
            SystemDefinition other = WithChannels(out setpoint, out speed);
            other.Root.GetAliases().ImportAliasesFromFile(file);
            File.Delete(file);
            Assert.Equal(new[] { "Speed", "SP", "Rpm" }, other.Root.GetAliases().GetAliasesList(true).Select(a => a.Name));
            // Engine is recreated from the exported Engine/Rpm path, while the empty folder Empty
            // contributes no lines and does not come back, so Single succeeds.
            Alias rpm = other.Root.GetAliases().GetAliasFolderList().Single().GetAliasesList().Single();
            Assert.Equal(speed.NodePath, rpm.LinkedChannel.NodePath);
        }

        [Fact]
        public void ImportSkipsMalformedLinesAndRelinksExistingAliases()
        {
            UserChannel setpoint, speed;
            SystemDefinition sd = WithChannels(out setpoint, out speed);
            Aliases aliases = sd.Root.GetAliases();
            Error e;
            aliases.AddNewAliasByReference("A", "", speed, out e);
            string file = Path.GetTempFileName();
            // The file holds a remap of the existing alias A to Setpoint, a line with no tab, a
            // line with two tabs, and a line whose alias path F/B names a folder; only the first
            // and last take effect.
            File.WriteAllLines(file, new[] { "Targets/RT1/User Channels/Setpoint\tA", "no tab here", "x\ty\tz", "Targets/RT1/User Channels/Speed\tF/B" });

            aliases.ImportAliasesFromFile(file);
            File.Delete(file);

            Assert.Equal(new[] { "A", "B" }, aliases.GetAliasesList(true).Select(a => a.Name));
            // A was linked to Speed, and the import relinks it to Setpoint instead of adding a
            // second A.
            Assert.Equal(setpoint.NodePath, aliases.GetAliasesList()[0].LinkedChannel.NodePath);
            Assert.Equal("F", aliases.GetAliasFolderList().Single().Name);
        }

        [Fact]
        public void DeletesUnmappedAliasesAndRefusesNull()
        {
            UserChannel setpoint, speed;
            SystemDefinition sd = WithChannels(out setpoint, out speed);
            Aliases aliases = sd.Root.GetAliases();
            Error e;
            aliases.AddNewAliasByReference("Kept", "", speed, out e);
            aliases.AddNewAliasFolder("F", "", out e).AddNewAliasByReference("Gone", "", setpoint, out e);
            // Dangling names a path with no node, and Gone loses its channel when setpoint is
            // removed next, so both count as unmapped.
            aliases.AddNewAliasByPath("Dangling", "", "Targets/RT1/User Channels/Missing", out e);
            setpoint.RemoveNode();

            // The deletion also reaches into folders, removing Gone from F and leaving only Kept.
            aliases.DeleteUnmappedAliases();

            Assert.Equal(new[] { "Kept" }, aliases.GetAliasesList(true).Select(a => a.Name));
            // A null alias is reported with AliasCannotBeNull through the Error rather than with
            // an exception.
            Assert.False(aliases.AddAlias(null, out e));
            Assert.Equal((int)ErrorCode.AliasCannotBeNull, e.Code);
        }
    }
}
