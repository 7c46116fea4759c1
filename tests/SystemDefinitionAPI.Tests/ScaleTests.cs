/*
 * Creates scales in a definition's Scales section and in a scale folder. It then attaches them to
 * channels that accept scales: a DAQ internal channel and a custom-device channel marked Scalable.
 * Refusals come in two forms. Assigning an unfit scale to a channel throws ArgumentException and
 * leaves the channel unscaled, while adding an unfit scale to Scales returns false with an Error
 * and leaves the list unchanged.
 */
using System;
using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class ScaleTests
    {
        // A DAQ internal channel is readable and scalable without any DAQ plug-in.
        private static DAQInternalChannel ScalableChannel(Target target, string name)
        {
            Error e;
            // Adds the device to the first chassis of the target, so the definition must already
            // provide one with a DAQ section.
            var device = new DAQDevice("Dev1", "", DAQDeviceInputConfiguration.Differential);
            target.GetHardware().GetChassisList()[0].GetDAQ().AddDevice(device, out e);
            var channel = new DAQInternalChannel(name, 0);
            // CreateInternalChannels returns the section the new channel is added to.
            device.CreateInternalChannels(out e).AddInternalChannel(channel, out e);
            return channel;
        }

        // A custom device of no installed kind gives a custom-device channel, which has its own Scale setter.
        private static CustomDeviceChannel ScalableCustomDeviceChannel(Target target, string name)
        {
            Error e;
            var device = new CustomDevice("Device", "9cb8c2a1-1111-4b7e-9c55-000000000001");
            target.GetCustomDevices().AddCustomDevice(device, out e);
            bool isNew;
            CustomDeviceChannel channel = device.AddCustomDeviceChannelIfNotFound(name, "9cb8c2a1-1111-4b7e-9c55-000000000002", out isNew);
            // Marked Scalable so that its Scale setter accepts a scale.
            channel.Scalable = true;
            return channel;
        }

        [Fact]
        public void CreatesScalesAndAttachesThemToAChannel()
        {
            SystemDefinition sd = SystemDefinitionTests.NewDefinition();
            Target target = sd.Root.GetTargets().GetTargetList()[0];
            DAQInternalChannel tc = ScalableChannel(target, "TC");
            CustomDeviceChannel cdTc = ScalableCustomDeviceChannel(target, "CD TC");
            UserChannel cjc = target.GetUserChannels().AddNewUserChannel("CJC", "", "C", 25, out _);
            Scales scales = sd.Root.GetScales();
            Error e;

            // CreateScale returns the base type, hence the cast. It also adds the scale to the
            // list, as the listing below shows.
            var x2 = (PolynomialScale)scales.CreateScale("x2", ScaleType.Polynomial, out e);
            Assert.False(e.IsError);
            x2.PolynomialCoeff = new[] { 0.0, 2.0 };
            // The cold-junction source is the user channel CJC on the same target.
            var k = new ThermocoupleScale("K", ThermocoupleType.K, ThermocoupleCJCType.Temperature, TemperatureUnit.Celsius, cjc);
            Assert.True(scales.AddScale(k, out e));
            Assert.True(scales.AddNewScaleFolder("Tables", "", out e));
            ScaleFolder folder = scales.GetScaleFolderList().Single();
            // Two points, 0 mapping to 1 and 10 mapping to 21.
            var lut = new LookupTable("LUT", new[] { new LUTValue { PreScaled = 0, Scaled = 1 }, new LUTValue { PreScaled = 10, Scaled = 21 } }, "mV");
            Assert.True(folder.AddScale(lut, out e));

            // Without an argument only top-level scales are listed. Passing true adds folder
            // contents, so LUT comes after them.
            Assert.Equal(new[] { "x2", "K" }, scales.GetScaleList().Select(s => s.Name));
            Assert.Equal(new[] { "x2", "K", "LUT" }, scales.GetScaleList(true).Select(s => s.Name));
            Assert.Equal(new[] { ScaleType.Polynomial, ScaleType.Thermocouple, ScaleType.LookupTable }, scales.GetScaleList(true).Select(s => s.ScaleType));
            Assert.Equal("CJC", ((ThermocoupleScale)scales.GetScaleList()[1]).ThermocoupleCJCSource.Name);
            Assert.Equal(21, ((LookupTable)folder.GetScaleList().Single()).LookupTableValues[1].Scaled);
            Assert.Null(tc.Scale);

            // Each assignment replaces the previous scale, even with a scale of another kind.
            tc.Scale = x2;
            Assert.Equal(new[] { 0.0, 2.0 }, ((PolynomialScale)tc.Scale).PolynomialCoeff);
            tc.Scale = k;
            Assert.Equal("K", Assert.IsType<ThermocoupleScale>(tc.Scale).Name);
            cdTc.Scale = k;
            Assert.Equal("K", cdTc.Scale.Name);
            tc.Scale = lut;
            Assert.Equal("LUT", Assert.IsType<LookupTable>(tc.Scale).Name);
        }

        [Fact]
        public void RefusesScalesThatDoNotFit()
        {
            SystemDefinition sd = SystemDefinitionTests.NewDefinition();
            Target target = sd.Root.GetTargets().GetTargetList()[0];
            var rt2 = new Target("RT2", "Linux_x64");
            sd.Root.GetTargets().AddTarget(rt2, out _);
            DAQInternalChannel tc = ScalableChannel(target, "TC");
            // A user channel, which the test expects to reject any scale.
            UserChannel setpoint = target.GetUserChannels().AddNewUserChannel("Setpoint", "", "V", 0, out _);
            UserChannel otherCjc = rt2.GetUserChannels().AddNewUserChannel("CJC", "", "C", 25, out _);
            Scales scales = sd.Root.GetScales();
            Error e;
            var x2 = (PolynomialScale)scales.CreateScale("x2", ScaleType.Polynomial, out e);
            x2.PolynomialCoeff = new[] { 0.0, 2.0 };
            // Created with no coefficients, and assigning it is refused.
            var empty = (PolynomialScale)scales.CreateScale("empty", ScaleType.Polynomial, out e);
            // Its cold-junction channel lives on RT2, while tc is on the first target.
            var k = new ThermocoupleScale("K", ThermocoupleType.K, ThermocoupleCJCType.Temperature, TemperatureUnit.Celsius, otherCjc);
            // Adding succeeds despite the CJC being on another target; only attaching it to tc is
            // refused below.
            scales.AddScale(k, out e);

            Assert.Throws<ArgumentException>(() => setpoint.Scale = x2);
            Assert.Throws<ArgumentException>(() => tc.Scale = empty);
            Assert.Throws<ArgumentException>(() => tc.Scale = k);
            // A scale that was never added to Scales is refused.
            Assert.Throws<ArgumentException>(() => tc.Scale = new PolynomialScale("outside", new[] { 1.0 }, new[] { 1.0 }, "V"));
            // Every refused assignment left the channel unscaled.
            Assert.Null(tc.Scale);

            Assert.False(scales.AddScale(null, out e));
            Assert.Equal(-307676, e.Code);
            // The CJC source is a section, not a channel.
            var notAChannel = new ThermocoupleScale("T", ThermocoupleType.J, ThermocoupleCJCType.Temperature, TemperatureUnit.Celsius, target.GetUserChannels());
            Assert.False(scales.AddScale(notAChannel, out e));
            Assert.True(e.IsError);
            // The CJC comes from a different definition.
            var otherTree = new ThermocoupleScale("T", ThermocoupleType.J, ThermocoupleCJCType.Temperature, TemperatureUnit.Celsius,
                SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList()[0].GetUserChannels().AddNewUserChannel("CJC", "", "C", 0, out _));
            Assert.False(scales.AddScale(otherTree, out e));
            // None of the refused adds changed the list.
            Assert.Equal(new[] { "x2", "empty", "K" }, scales.GetScaleList().Select(s => s.Name));
        }
    }
}
