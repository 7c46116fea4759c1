/*
 * Sizes a target's stimulus generator pool and checks its generated names, channel counts and the
 * MaxGenMaps setting.
 */
using System.Linq;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class StimulusTests
    {
        [Fact]
        public void SizesTheGeneratorPool()
        {
            Stimulus stimulus = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList()[0].GetStimulus();

            // Generators are named GEN001 upward, and each has 20 channels, the first named after
            // its generator.
            Assert.True(stimulus.SetGeneratorCount(3));
            Assert.Equal(new[] { "GEN001", "GEN002", "GEN003" }, stimulus.GetGeneratorList().Select(g => g.Name));
            StimulusChannel[] channels = stimulus.GetGeneratorList()[0].GetStimulusChannelList();
            Assert.Equal(20, channels.Length);
            Assert.Equal("GEN001 State", channels[0].Name);
            // The test expects 2 to be replaced by 256, while 3 is kept as set.
            stimulus.MaxGenMaps = 2;
            Assert.Equal(256, stimulus.MaxGenMaps);
            stimulus.MaxGenMaps = 3;
            Assert.Equal(3, stimulus.MaxGenMaps);
            // Shrinking to one keeps only GEN001.
            Assert.True(stimulus.SetGeneratorCount(1));
            Assert.Equal(new[] { "GEN001" }, stimulus.GetGeneratorList().Select(g => g.Name));
        }
    }
}
