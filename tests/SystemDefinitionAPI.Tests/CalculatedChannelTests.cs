/*
 * Tests calculated channels on a target. Each typed Add method accepts one channel kind, the list
 * getter returns base CalculatedChannel nodes, and Downcast recovers the concrete type so its
 * settings can be read back. Operands may be channels, constants or null, and the tests confirm
 * which getter reflects each. Folder contents stay out of GetCalculatedChannelList but appear in
 * GetOrderedChannelList, which ReorderChannelList rewrites. Null and duplicate-name adds return
 * false with an error.
 */
using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class CalculatedChannelTests
    {
        [Fact]
        public void AddsEveryKindOfCalculatedChannelAndReadsItBack()
        {
            Target target = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList()[0];
            Error e;
            UserChannel a = target.GetUserChannels().AddNewUserChannel("a", "", "", 0, out e);
            UserChannel b = target.GetUserChannels().AddNewUserChannel("b", "", "", 0, out e);
            CalculatedChannels cc = target.GetCalculatedChannels();

            // Variable names pair with nodes by index, so "a" binds to channel a and "b" to
            // channel b.
            Assert.True(cc.AddFormula(new Formula("Sum", "", "a+b", new[] { "a", "b" }, new BaseNode[] { a, b }), out e));
            // Each operand of Maximum is given as a channel or a double: here X is channel a and Y
            // is the constant 3.0, read back as XChannelValue and YConstantValue.
            Assert.True(cc.AddMaximum(new Maximum("Max", "", a, 3.0), out e));
            // Minimum reverses the pattern: X is the constant 1.0, so XIsConstant is true, and Y
            // is channel b.
            Assert.True(cc.AddMinimum(new Minimum("Min", "", 1.0, b), out e));
            Assert.True(cc.AddLowpassFilter(new LowpassFilter("Low", "", a, 0.25, 2), out e));
            // The null third channel leaves ChannelForOffset null, while 50 and 0.5 come back as
            // Reset and Hysteresis.
            Assert.True(cc.AddPeakAndValley(new PeakAndValley("Peak", "", a, b, null, 50, 0.5), out e));
            Assert.True(cc.AddAcceleration(new Acceleration("Acc", "", "m/s2", a, b), out e));
            Assert.True(cc.AddAverage(new Average("Avg", "", 20, b), out e));
            // Conditional.Less selects the comparison, a and b are the X and Y channels, and 1.0
            // and 2.0 read back as the W and Z constants.
            Assert.True(cc.AddConditional(new Conditional("Cond", "", Conditional.Less, a, b, 1.0, 2.0), out e));
            CalculatedChannelFolder folder = new CalculatedChannelFolder("Folder", "");
            Assert.True(cc.AddCalculatedChannelFolder(folder, out e));
            Assert.True(folder.AddCalculatedChannel(new Average("Inner", "", 5, a), out e));

            // Downcast turns each base node into its concrete class so that Assert.IsType can
            // check it; the list keeps insertion order and leaves out the folder's channel.
            CalculatedChannel[] list = cc.GetCalculatedChannelList().Select(c => c.Downcast()).ToArray();
            Assert.Equal(new[] { "Sum", "Max", "Min", "Low", "Peak", "Acc", "Avg", "Cond" }, list.Select(c => c.Name));
            Assert.Equal("a+b", Assert.IsType<Formula>(list[0]).FormulaString);
            var max = Assert.IsType<Maximum>(list[1]);
            Assert.Equal("a", max.XChannelValue.Name);
            Assert.Equal(3.0, max.YConstantValue);
            var min = Assert.IsType<Minimum>(list[2]);
            Assert.True(min.XIsConstant);
            Assert.Equal("b", min.YChannelValue.Name);
            var low = Assert.IsType<LowpassFilter>(list[3]);
            Assert.Equal(new object[] { "a", 0.25, 2 }, new object[] { low.ChannelToFilter.Name, low.LowCutoffFrequency, low.FilterOrder });
            var peak = Assert.IsType<PeakAndValley>(list[4]);
            // Reset is unsigned, so the expected value is written as 50u; an int 50 would not
            // compare equal once boxed.
            Assert.Equal(new object[] { "a", "b", 50u, 0.5 }, new object[] { peak.ChannelToAnalyze.Name, peak.ChannelForValley.Name, peak.Reset, peak.Hysteresis });
            Assert.Null(peak.ChannelForOffset);
            var acc = Assert.IsType<Acceleration>(list[5]);
            Assert.Equal(new[] { "a", "b" }, new[] { acc.XChannel.Name, acc.VelocityChannel.Name });
            var avg = Assert.IsType<Average>(list[6]);
            Assert.Equal(new object[] { "b", 20u }, new object[] { avg.ChannelToAverage.Name, avg.NumberOfPoints });
            var cond = Assert.IsType<Conditional>(list[7]);
            Assert.Equal(new object[] { Conditional.Less, "a", "b", 1.0, 2.0 },
                new object[] { cond.ComparisonMode, cond.XChannel.Name, cond.YChannelValue.Name, cond.WConstantValue, cond.ZConstantValue });
            Assert.Equal("Folder", cc.GetCalculatedChannelFolderList().Single().Name);
            // The folder's own list holds Inner, which also downcasts to Average.
            Assert.Equal("Inner", Assert.IsType<Average>(folder.GetCalculatedChannelsList().Single().Downcast()).Name);
        }

        [Fact]
        public void ReordersCalculatedChannels()
        {
            CalculatedChannels cc = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList()[0].GetCalculatedChannels();
            Error e;
            cc.AddMaximum(new Maximum("One", "", 1.0, 2.0), out e);
            cc.AddMinimum(new Minimum("Two", "", 1.0, 2.0), out e);
            var folder = new CalculatedChannelFolder("Folder", "");
            cc.AddCalculatedChannelFolder(folder, out e);
            // An Average accepts a null input channel, which is enough for a test that only checks
            // order by name.
            folder.AddCalculatedChannel(new Average("Three", "", 5, null), out e);
            // The ordered list spans top-level channels and folder contents, here One, Two, then
            // Three from the folder.
            CalculatedChannel[] all = cc.GetOrderedChannelList();

            // The array passed in is the complete new order: Three moves to the front, and One and
            // Two keep their relative order.
            Assert.True(cc.ReorderChannelList(new[] { all[2], all[0], all[1] }, out e));

            Assert.Equal(new[] { "Three", "One", "Two" }, cc.GetOrderedChannelList().Select(c => c.Name));
        }

        [Fact]
        public void NullOrDuplicateCalculatedChannelGivesAnError()
        {
            CalculatedChannels cc = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList()[0].GetCalculatedChannels();
            Error e;

            // A null input is reported through the Error, and for AddFormula the message names the
            // formula.
            Assert.False(cc.AddFormula(null, out e));
            Assert.Equal("Input formula cannot be null.", e.Message);
            Assert.False(cc.AddConditional(null, out e));
            Assert.True(e.IsError);
            cc.AddMaximum(new Maximum("One", "", 1.0, 2.0), out e);
            // The Average named One clashes with the Maximum named One, so the name check spans
            // channel kinds, and the list still holds only the Maximum.
            Assert.False(cc.AddAverage(new Average("One", "", 5, null), out e));
            Assert.True(e.IsError);
            Assert.IsType<Maximum>(cc.GetCalculatedChannelList().Single().Downcast());
        }
    }
}
