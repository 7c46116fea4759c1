/*
 * Covers the hardware sections below a target: FPGA devices built from a configuration file, RIO
 * address management, SLSC chassis with slot modules, a chassis-level reflective memory device,
 * and the reflective memory network under the data sharing network. Each test starts from
 * SystemDefinitionTests.NewDefinition, whose single target and chassis give a blank hardware tree,
 * so no state is shared between tests. Many checks re-fetch a node through the getters after
 * writing to it, so the value must survive in the definition and not only on the object that was
 * written. Failures show up in three ways that the tests keep apart: a false or null return with
 * an Error out value, an Error with a code, or a thrown exception.
 */
using System;
using System.Globalization;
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
        /// <summary>
        /// Resolved like DemoFile, so it must sit in the build output next to the bitfile it names.
        /// </summary>
        private static readonly string FpgaConfigFile = Path.Combine(AppContext.BaseDirectory, "Data", "Demo.fpgaconfig");

        /// <summary>
        /// Walks to the chassis of a blank definition; Single throws if the template ever holds
        /// zero or several targets or chassis.
        /// </summary>
        private static Chassis NewChassis()
        {
            return SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList().Single().GetHardware().GetChassisList().Single();
        }

        [Fact]
        public void AddsAnFpgaDeviceFromItsConfigurationFile()
        {
            FPGA fpga = NewChassis().GetFPGA();
            Error error;
            // Parses the file and builds the device with its categories and channels; problems
            // that do not throw are reported through error.
            FPGADevice device = fpga.AddFPGADevice(FpgaConfigFile, out error);

            Assert.False(error.IsError);
            // The first device added takes the lowest RIO address, 0.
            Assert.Equal("RIO0", device.Name);
            Assert.Equal(1, device.ReadPackets);
            Assert.Equal(1, device.WritePackets);
            // The stored reference is relative to the definition. Because nothing has been saved,
            // it is resolved against the directory an unsaved file in the current directory would
            // have, and must give back the original absolute path.
            Assert.Equal(FpgaConfigFile, device.FPGAConfigFile.GetAbsolutePath(Path.GetDirectoryName(Path.GetFullPath("unsaved.nivssdf"))));
            Assert.EndsWith("Demo.lvbitx", device.FPGABitfile.Path);
            // Separators are normalized before comparing, so either slash style in RTDestination
            // passes.
            Assert.Equal(@"C:\ni-rt\NIVeriStand\FPGA\Demo.lvbitx", device.FPGABitfile.RTDestination.Replace('/', '\\'));

            // The file yields three top-level categories; the Digital one holds a digital-output
            // subcategory rather than channels of its own.
            FPGACategory[] categories = fpga.GetFPGADeviceList().Single().GetCategoryList();
            Assert.Equal(new[] { "Analog Inputs", "Digital", "PWM Outputs" }, categories.Select(c => c.Name));
            Assert.IsType<FPGAAICategory>(categories[0]);
            Assert.Equal("Voltage inputs", categories[0].Description);
            FPGAChannel[] inputs = categories[0].GetChannelList();
            Assert.Equal(new[] { "AI0", "AI1" }, inputs.Select(c => c.Name));
            Assert.IsType<FPGAAnalogInput>(inputs[0]);
            Assert.Equal("V", inputs[1].Units);
            Assert.Equal(16u, inputs[1].ChannelBitOffset);
            // Readable and writable flags follow the channel's direction: analog inputs read only,
            // digital outputs writable.
            Assert.True(inputs[1].IsReadable);
            Assert.False(inputs[1].IsWritable);
            FPGACategory outputs = categories[1].GetCategoryList().Single();
            Assert.IsType<FPGADOCategory>(outputs);
            Assert.IsType<FPGADigitalOutput>(outputs.GetChannelList().Single());
            Assert.Equal(1.0, outputs.GetChannelList().Single().InitialValue);
            Assert.True(outputs.GetChannelList().Single().IsWritable);
            FPGAChannel pwm = categories[2].GetChannelList().Single();
            Assert.IsType<FPGAPWMOutput>(pwm);
            Assert.Equal(2000u, pwm.PeriodPWM);

            // The new address renames the device to RIO2, which frees RIO0 for the next device
            // added.
            Assert.True(device.ChangeRIOAddress(2, out error));
            Assert.Equal("RIO2", fpga.GetFPGADeviceList().Single().Name);
            Assert.Equal("RIO0", fpga.AddFPGADevice(FpgaConfigFile, out error).Name);

            // Under a culture that writes decimals with a comma, the scaling value must still come
            // out as 0.0003, so numbers in the config file are read independently of the current
            // culture.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(0.0003, fpga.AddFPGADevice(FpgaConfigFile, out error).GetCategoryList()[0].GetChannelList()[0].Scaling);
            }
            finally
            {
                // Restores the culture in finally so a failed assert cannot leave later tests on
                // the thread running under German formatting.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void FpgaErrors()
        {
            FPGA fpga = NewChassis().GetFPGA();
            Error error;
            // The file-less overload adds empty devices; these two take RIO0 and RIO1.
            FPGADevice device = fpga.AddFPGADevice(out error);
            fpga.AddFPGADevice(out error);

            // 63 is refused with a message, not an exception.
            Assert.False(device.ChangeRIOAddress(63, out error));
            Assert.Equal("Address is outside the valid range of RIO addresses.", error.Message);
            // Address 1 is held by the second device.
            Assert.False(device.ChangeRIOAddress(1, out error));
            Assert.Equal("The specified address is already in use.", error.Message);
            // A device built on its own has no FPGA section to check addresses against, so the
            // change fails.
            Assert.False(new FPGADevice("RIO9").ChangeRIOAddress(1, out error));
            Assert.Equal("This node is not part of the FPGA section.", error.Message);
            // Keeps adding devices until the free addresses run out; the next add returns null and
            // explains why in error.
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
            // A non-numeric packet count fails schema validation, which throws instead of filling
            // error. A fresh chassis is used because the FPGA section above has no addresses left.
            Assert.Throws<XmlSchemaValidationException>(() => NewChassis().GetFPGA().AddFPGADevice(invalid, out error));
            File.WriteAllText(invalid, config.Replace("<Packets>1</Packets>", "<Packets>0</Packets>"));
            // Zero passes the schema, but the file still describes a read packet, so the
            // packet-count check throws a plain Exception.
            Exception e = Assert.Throws<Exception>(() => NewChassis().GetFPGA().AddFPGADevice(invalid, out error));
            Assert.Equal("Actual number of read packets exceeds given packet count.", e.Message);
            File.Delete(invalid);
        }

        [Fact]
        public void SlscChassisModulesAreExportedAndImported()
        {
            SLSC slsc = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList().Single().GetHardware().GetSLSC();
            // The chassis is built standalone from a type enum and then attached.
            var chassis = new SLSCChassis("SLSC1", SLSCChassis.SLSCChassisType.e12001_CHASSIS_TYPE);
            Error error;
            slsc.AddSLSCChassis(chassis, out error);
            Assert.False(error.IsError);
            chassis.ChassisID = "slsc-rack-1";
            SLSCModules modules = chassis.GetModulesSection();
            // The slot argument and the module's own slot number must agree (see SlscErrors), both
            // 3 here.
            Assert.True(modules.SetModule(3, new SLSCModuleCustomDevice("DIO", CustomDeviceTests.ScopeGuid, 3), out error));

            SLSCChassis added = slsc.GetSLSCChassisList().Single();
            Assert.Equal("SLSC-12001", added.ChassisType);
            // New chassis come with their two sensor channels already present.
            Assert.Equal(new[] { "BatteryVoltageSensor", "FanVoltageSensor" }, added.GetChassisChannelsSection().GetChildren().Select(c => c.Name));
            // An empty slot returns null.
            Assert.Null(added.GetModulesSection().GetModule(1, out error));
            SLSCModuleCustomDevice dio = added.GetModulesSection().GetModule(3, out error);
            Assert.Equal("DIO", dio.Name);
            Assert.Equal(3, dio.SlotNumber);
            // The modules section lists a child for every slot, with placeholders for empty ones;
            // slots are one-based, so slot 3 is child index 2 and holds the real module type.
            Assert.Equal(new[] { "Slot 1 (Empty)", "Slot 2 (Empty)", "DIO", "Slot 4 (Empty)" },
                added.GetModulesSection().GetChildren().Take(4).Select(c => c.Name));
            Assert.IsType<SLSCModuleCustomDevice>(added.GetModulesSection().GetChildren()[2]);

            string file = Path.GetTempFileName();
            slsc.ExportConfiguration(file, out error);
            Assert.False(error.IsError);
            SLSC other = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList().Single().GetHardware().GetSLSC();
            // Importing the same file twice adds two copies; only the error from the second import
            // is checked.
            other.ImportConfigurations(file, out error);
            other.ImportConfigurations(file, out error);
            File.Delete(file);

            Assert.False(error.IsError);
            // The second copy is renamed by appending " 1" so it does not clash with the first.
            Assert.Equal(new[] { "SLSC1", "SLSC1 1" }, other.GetSLSCChassisList().Select(c => c.Name));
            SLSCChassis imported = other.GetSLSCChassisList()[0];
            // The chassis ID and slot modules survive the export and import.
            Assert.Equal("slsc-rack-1", imported.ChassisID);
            Assert.Equal("DIO", imported.GetModulesSection().GetModule(3, out error).Name);
            // Exporting one chassis and importing it again gives a third copy, named with the next
            // suffix.
            imported.ExportConfiguration(file, out error);
            other.ImportConfigurations(file, out error);
            File.Delete(file);
            SLSCChassis single = other.GetSLSCChassisList().Last();
            Assert.Equal(("SLSC1 2", "DIO"), (single.Name, single.GetModulesSection().GetModule(3, out error).Name));
            // The two imported chassis report different node type identifiers.
            Assert.NotEqual(imported.BaseNodeType.Identifier, single.BaseNodeType.Identifier);
            // Removing the module from the original chassis leaves the imported copy's module in
            // place, so importing copies modules rather than linking them.
            Assert.True(dio.RemoveNode());
            Assert.Null(added.GetModulesSection().GetModule(3, out error));
            Assert.Equal("DIO", imported.GetModulesSection().GetModule(3, out error).Name);
        }

        [Fact]
        public void SlscErrors()
        {
            SLSC slsc = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList().Single().GetHardware().GetSLSC();
            Error error;
            // A null chassis is reported through error, not thrown.
            slsc.AddSLSCChassis(null, out error);
            Assert.Equal("Input SLSCChassis cannot be null.", error.Message);
            slsc.AddSLSCChassis(new SLSCChassis("SLSC1", SLSCChassis.SLSCChassisType.e12001_CHASSIS_TYPE), out error);
            // A second chassis with the same name is rejected, so the list still holds one
            // chassis.
            slsc.AddSLSCChassis(new SLSCChassis("SLSC1", SLSCChassis.SLSCChassisType.e12001_CHASSIS_TYPE), out error);
            Assert.True(error.IsError);
            Assert.Single(slsc.GetSLSCChassisList());

            SLSCModules modules = slsc.GetSLSCChassisList().Single().GetModulesSection();
            // Slot 13 is refused; the message text is compared verbatim.
            Assert.False(modules.SetModule(13, new SLSCModuleCustomDevice("DIO", CustomDeviceTests.ScopeGuid, 13), out error));
            Assert.Equal("One indexed slot number must be greater than zero", error.Message);
            // Slot 0 is invalid because slots are one-based, so the result is null and error is
            // set.
            Assert.Null(modules.GetModule(0, out error));
            Assert.True(error.IsError);
            // Slot 2 does not match the module's own slot 3, so the call is refused.
            Assert.False(modules.SetModule(2, new SLSCModuleCustomDevice("DIO", CustomDeviceTests.ScopeGuid, 3), out error));
            Assert.Equal("Slot number does not match custom device with slot number {0}", error.Message);

            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<SystemDefinitionFile");
            // Unreadable XML is reported through the error code, not as an exception.
            slsc.ImportConfigurations(file, out error);
            File.Delete(file);
            Assert.Equal(-307691, error.Code);
        }
        [Fact]
        public void ReflectiveMemoryDeviceHasDataChannelsFoldersAndInterrupts()
        {
            Chassis chassis = NewChassis();
            DataSharing dataSharing = chassis.GetDataSharing();
            Error error;
            // A chassis holds at most the one device returned by GetReflectiveMemory, so the
            // device is fetched back instead of being built directly.
            Assert.True(dataSharing.AddReflectiveMemory("RFM1", out error));
            ReflectiveMemory rfm = dataSharing.GetReflectiveMemory();
            rfm.VISAResource = "PXI0::14::INSTR";

            ReflectiveMemoryDataChannels data = rfm.GetDataChannels();
            // Arguments are name, description, memory address, data type, initial value and access
            // direction.
            Assert.True(data.AddDataChannel(new ReflectiveMemoryDataChannel("Speed", "", 256, ReflectiveMemoryDataChannelDataType.Double, 1.5,
                ReflectiveMemoryDataChannelAccessType.Write), out error));
            Assert.True(data.AddFolder(new ReflectiveMemoryFolder("Engine", "Engine values"), out error));
            // Folders keep their own channel lists. 264 is 256 plus the 8 bytes of a Double, so
            // Torque sits directly after Speed in memory.
            data.GetFolders().Single().AddDataChannel(new ReflectiveMemoryDataChannel("Torque", "", 264, ReflectiveMemoryDataChannelDataType.Int32, 0,
                ReflectiveMemoryDataChannelAccessType.Read), out error);

            // Re-fetched from the chassis, so every value below must have been stored in the
            // definition.
            ReflectiveMemory read = chassis.GetDataSharing().GetReflectiveMemory();
            Assert.Equal("PXI0::14::INSTR", read.VISAResource);
            ReflectiveMemoryDataChannel speed = read.GetDataChannels().GetDataChannels().Single();
            Assert.Equal(256, speed.MemoryAddress);
            Assert.Equal(ReflectiveMemoryDataChannelDataType.Double, speed.DataType);
            Assert.Equal(ReflectiveMemoryDataChannelAccessType.Write, speed.Type);
            Assert.Equal(1.5, speed.InitialValue);
            ReflectiveMemoryDataChannel torque = read.GetDataChannels().GetFolders().Single().GetDataChannels().Single();
            Assert.Equal(ReflectiveMemoryDataChannelAccessType.Read, torque.Type);
            Assert.Equal("Ring Read Late Count", read.GetInformationChannels().GetRingReadLateCount().Name);
            Assert.Equal("Node Write Late Count", read.GetInformationChannels().GetWriteLateCount().Name);

            // Interrupting a single node (5) with data taken from a channel clears the all-nodes
            // and constant-data flags.
            read.EnableInterrupt(5, ReflectiveMemoryInterruptType.NetworkInterrupt2, speed);
            Assert.True(read.GenerateInterrupt);
            Assert.False(read.InterruptAllNodes);
            Assert.Equal(5, read.InterruptTargetNode);
            Assert.Equal((ushort)ReflectiveMemoryInterruptType.NetworkInterrupt2, read.InterruptType);
            Assert.False(read.InterruptDataConstant);
            Assert.Equal(speed.NodePath, read.InterruptChannelData.NodePath);
            // The overload without a node interrupts all nodes with constant data and drops the
            // channel link.
            read.EnableInterrupt(ReflectiveMemoryInterruptType.NetworkInterrupt1, 7u);
            Assert.True(read.InterruptAllNodes);
            Assert.True(read.InterruptDataConstant);
            Assert.Equal(7u, read.InterruptConstantData);
            Assert.Null(read.InterruptChannelData);
            // Disabling clears the flag and resets the constant data to 0.
            read.DisableInterrupt();
            Assert.False(read.GenerateInterrupt);
            Assert.Equal(0u, read.InterruptConstantData);

            // A null channel returns false with InvalidParameter instead of throwing.
            Assert.False(data.AddDataChannel(null, out error));
            Assert.Equal(ErrorCode.InvalidParameter, (ErrorCode)error.Code);
        }

        [Fact]
        public void DataSharingNetworkHoldsAReflectiveMemoryNetwork()
        {
            SystemDefinition sd = SystemDefinitionTests.NewDefinition();
            DataSharingNetwork network = sd.Root.GetDataSharingNetwork();
            Error error;
            // A blank definition has no network until one is added.
            Assert.Null(network.GetReflectiveMemoryNetwork());
            Assert.True(network.AddReflectiveMemoryNetwork("RFM Net", out error));
            ReflectiveMemoryNetwork rfm = network.GetReflectiveMemoryNetwork();
            // 0x1000 is 4096; the value is checked again after re-fetching the network.
            rfm.StartMemoryAddress = 0x1000;
            rfm.ExportMemoryTable = true;

            ReflectiveMemoryNetwork read = sd.Root.GetDataSharingNetwork().GetReflectiveMemoryNetwork();
            Assert.Equal("RFM Net", read.Name);
            Assert.Equal(0x1000, read.StartMemoryAddress);
            // The test never sets this value, so it is the default that comes with a new network.
            Assert.Equal(134217727, read.MaximumEndMemoryAddress);
            Assert.True(read.ExportMemoryTable);
            // The dynamic data size of a blank definition's data sharing network is 30.
            Assert.Equal(30, sd.Root.GetDataSharingNetwork().DynamicDataSize);
        }
    }
}
