using System;
using System.IO;
using System.Linq;
using System.Xml.Schema;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class HardwareTests
    {
        private static readonly string FpgaConfigFile = Path.Combine(AppContext.BaseDirectory, "Data", "Demo.fpgaconfig");

        private static Chassis NewChassis()
        {
            return SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList().Single().GetHardware().GetChassisList().Single();
        }

        [Fact]
        public void AddsAnFpgaDeviceFromItsConfigurationFile()
        {
            FPGA fpga = NewChassis().GetFPGA();
            Error error;
            FPGADevice device = fpga.AddFPGADevice(FpgaConfigFile, out error);

            Assert.False(error.IsError);
            Assert.Equal("RIO0", device.Name);
            Assert.Equal(1, device.ReadPackets);
            Assert.Equal(1, device.WritePackets);
            Assert.Equal(FpgaConfigFile, device.FPGAConfigFile.GetAbsolutePath(Path.GetDirectoryName(Path.GetFullPath("unsaved.nivssdf"))));
            Assert.EndsWith("Demo.lvbitx", device.FPGABitfile.Path);
            Assert.Equal(@"C:\ni-rt\NIVeriStand\FPGA\Demo.lvbitx", device.FPGABitfile.RTDestination.Replace('/', '\\'));

            FPGACategory[] categories = fpga.GetFPGADeviceList().Single().GetCategoryList();
            Assert.Equal(new[] { "Analog Inputs", "Digital", "PWM Outputs" }, categories.Select(c => c.Name));
            Assert.IsType<FPGAAICategory>(categories[0]);
            Assert.Equal("Voltage inputs", categories[0].Description);
            FPGAChannel[] inputs = categories[0].GetChannelList();
            Assert.Equal(new[] { "AI0", "AI1" }, inputs.Select(c => c.Name));
            Assert.IsType<FPGAAnalogInput>(inputs[0]);
            Assert.Equal("V", inputs[1].Units);
            Assert.Equal(16u, inputs[1].ChannelBitOffset);
            FPGACategory outputs = categories[1].GetCategoryList().Single();
            Assert.IsType<FPGADOCategory>(outputs);
            Assert.IsType<FPGADigitalOutput>(outputs.GetChannelList().Single());
            Assert.Equal(1.0, outputs.GetChannelList().Single().InitialValue);
            FPGAChannel pwm = categories[2].GetChannelList().Single();
            Assert.IsType<FPGAPWMOutput>(pwm);
            Assert.Equal(2000u, pwm.PeriodPWM);

            Assert.True(device.ChangeRIOAddress(2, out error));
            Assert.Equal("RIO2", fpga.GetFPGADeviceList().Single().Name);
            Assert.Equal("RIO0", fpga.AddFPGADevice(FpgaConfigFile, out error).Name);
        }

        [Fact]
        public void FpgaErrors()
        {
            FPGA fpga = NewChassis().GetFPGA();
            Error error;
            FPGADevice device = fpga.AddFPGADevice(out error);
            fpga.AddFPGADevice(out error);

            Assert.False(device.ChangeRIOAddress(63, out error));
            Assert.Equal("Address is outside the valid range of RIO addresses.", error.Message);
            Assert.False(device.ChangeRIOAddress(1, out error));
            Assert.Equal("The specified address is already in use.", error.Message);
            Assert.False(new FPGADevice("RIO9").ChangeRIOAddress(1, out error));
            Assert.Equal("This node is not part of the FPGA section.", error.Message);
            for (int i = 2; i <= 63; i++)
            {
                fpga.AddFPGADevice(out error);
            }
            Assert.Null(fpga.AddFPGADevice(out error));
            Assert.Equal("No remaining RIO Adresses", error.Message);

            // A file that fails the schema, and one with more packets than it declares.
            string config = File.ReadAllText(FpgaConfigFile);
            string invalid = Path.GetTempFileName();
            File.WriteAllText(invalid, config.Replace("<Packets>1</Packets>", "<Packets>one</Packets>"));
            Assert.Throws<XmlSchemaValidationException>(() => NewChassis().GetFPGA().AddFPGADevice(invalid, out error));
            File.WriteAllText(invalid, config.Replace("<Packets>1</Packets>", "<Packets>0</Packets>"));
            Exception e = Assert.Throws<Exception>(() => NewChassis().GetFPGA().AddFPGADevice(invalid, out error));
            Assert.Equal("Actual number of read packets exceeds given packet count.", e.Message);
            File.Delete(invalid);
        }
    }
}
