/*
 * Exercises channel mappings on a fresh system definition, where a mapping makes one channel the
 * data source of another. Mappings are written and read in two ways: through Root's methods that
 * take parallel arrays of node-path strings, and through each node's DataSource property or the
 * Utilities helpers. The tests check that both views agree, that auto-mapping pairs channels by
 * name, and that refused requests report an Error and leave no mapping behind.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class MappingTests
    {
        /// <summary>
        /// Path prefix of the user channels under the first target. The concatenated strings must
        /// match the NodePath of channels created below, so they depend on NewDefinition naming
        /// that target RT1.
        /// </summary>
        private const string Channels = "Targets/RT1/User Channels/";

        [Fact]
        public void MapsListsAndRemovesMappings()
        {
            SystemDefinition sd = SystemDefinitionTests.NewDefinition();
            Root root = sd.Root;
            UserChannels uc = root.GetTargets().GetTargetList()[0].GetUserChannels();
            Error e;
            UserChannel setpoint = uc.AddNewUserChannel("Setpoint", "", "V", 0, out e);
            UserChannel limit = uc.AddNewUserChannel("Limit", "", "V", 0, out e);
            UserChannel gain = uc.AddNewUserChannel("Gain", "", "", 0, out e);
            Alias alias = root.GetAliases().AddNewAliasByReference("GainAlias", "", gain, out e);

            // The first array holds sources and the second destinations. Index 0 of each pairs up,
            // so Limit gets Setpoint as its data source, as the assertion at the end of this block
            // confirms.
            Assert.True(root.AddChannelMappings(new[] { Channels + "Setpoint" }, new[] { Channels + "Limit" }, out e));
            // Setting an alias's DataSource also counts as a mapping. GetChannelMappings then
            // reports it with the destination path "Aliases/GainAlias".
            alias.DataSource = setpoint;
            string[] sources, destinations;
            // The two arrays run in parallel: destinations[i] is fed by sources[i], and a source
            // may appear more than once.
            root.GetChannelMappings(out sources, out destinations);
            Assert.Equal(new[] { Channels + "Setpoint", Channels + "Setpoint" }, sources);
            Assert.Equal(new[] { Channels + "Limit", "Aliases/GainAlias" }, destinations);
            Assert.Equal(setpoint.NodePath, limit.DataSource.NodePath);

            // Deletion is keyed only by destination path.
            root.DeleteChannelMappings(new[] { Channels + "Limit" });
            Assert.Null(limit.DataSource);
            // The first argument becomes the source of the second, so setpoint now reads from
            // limit, which reverses the direction of the earlier mapping.
            Utilities.AddMapping(limit, setpoint);
            Assert.Equal("Limit", setpoint.DataSource.Name);
            // Clearing is done on the destination node and removes its source.
            Utilities.ClearMapping(setpoint);
            Assert.Null(setpoint.DataSource);
            limit.DataSource = gain;
            // RemoveDataSource clears one mapping, while ClearChannelMappings below clears every
            // one, including the alias mapping set earlier.
            limit.RemoveDataSource();
            Assert.Null(limit.DataSource);
            limit.DataSource = gain;
            root.ClearChannelMappings();
            root.GetChannelMappings(out sources, out destinations);
            Assert.Empty(destinations);
        }

        [Fact]
        public void AutoMapsChannelsByName()
        {
            // The two folders hold names that differ only in case or in a space versus an
            // underscore, which lets the test probe how loosely names are matched.
            UserChannels uc = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList()[0].GetUserChannels();
            Error e;
            UserChannelsFolder outputs = uc.AddNewUserChannelsFolder("Outputs", "", out e);
            UserChannelsFolder inputs = uc.AddNewUserChannelsFolder("Inputs", "", out e);
            UserChannel speed = outputs.AddNewUserChannel("Engine Speed", "", "", 0, out e);
            UserChannel torque = outputs.AddNewUserChannel("torque", "", "", 0, out e);
            UserChannel mapped = outputs.AddNewUserChannel("Mapped", "", "", 0, out e);
            // Has no counterpart in Inputs, so the expected pairs contain no entry for it.
            outputs.AddNewUserChannel("Lonely", "", "", 0, out e);
            UserChannel speedIn = inputs.AddNewUserChannel("ENGINE_SPEED", "", "", 0, out e);
            UserChannel torqueIn = inputs.AddNewUserChannel("Torque", "", "", 0, out e);
            UserChannel mappedIn = inputs.AddNewUserChannel("mapped", "", "", 0, out e);
            // mappedIn already has a source. "Mapped" and "mapped" match by name, yet the expected
            // pairs leave them out, and the existing source (speed) survives the auto-map.
            mappedIn.DataSource = speed;

            // Keys come from the first folder (the sources) and Values from the second (the
            // destinations). ToList materializes the sequence before the assertions read it.
            List<KeyValuePair<IChannel, IChannel>> pairs = Utilities.AutoMapChannels(outputs, inputs).ToList();

            // Only two pairs are expected, in the order the output channels were added. "Engine
            // Speed" pairs with "ENGINE_SPEED", so the match ignores case and treats a space and
            // an underscore alike.
            Assert.Equal(new[] { "Engine Speed>ENGINE_SPEED", "torque>Torque" },
                pairs.Select(p => ((BaseNode)p.Key).Name + ">" + ((BaseNode)p.Value).Name));
            Assert.Equal(speed.NodePath, speedIn.DataSource.NodePath);
            Assert.Equal(torque.NodePath, torqueIn.DataSource.NodePath);
            Assert.Equal(speed.NodePath, mappedIn.DataSource.NodePath);
        }

        [Fact]
        public void RefusedMappingsGiveAnError()
        {
            Root root = SystemDefinitionTests.NewDefinition().Root;
            Target target = root.GetTargets().GetTargetList()[0];
            Error e;
            UserChannel setpoint = target.GetUserChannels().AddNewUserChannel("Setpoint", "", "V", 0, out e);
            // The Max calculated channel is the destination of a refused mapping further down.
            target.GetCalculatedChannels().AddMaximum(new Maximum("Max", "", setpoint, 0.0), out e);

            // Array lengths are compared first. One source against zero destinations is refused
            // with this exact message.
            Assert.False(root.AddChannelMappings(new[] { Channels + "Setpoint" }, new string[0], out e));
            Assert.Equal("The size of the source and destination arrays do not match.", e.Message);
            // An unknown source path is refused, and the message names the missing node.
            Assert.False(root.AddChannelMappings(new[] { Channels + "Missing" }, new[] { Channels + "Setpoint" }, out e));
            Assert.Contains("Missing", e.Message);
            // Mapping into a calculated channel is refused.
            Assert.False(root.AddChannelMappings(new[] { Channels + "Setpoint" }, new[] { "Targets/RT1/Calculated Channels/Max" }, out e));
            Assert.True(e.IsError);
            string[] sources, destinations;
            root.GetChannelMappings(out sources, out destinations);
            // None of the refused calls left a partial mapping behind.
            Assert.Empty(destinations);
        }
    }
}
