using System;
using System.IO;
using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class XNETTests
    {
        private static Target NewTarget()
        {
            // The default definition holds exactly one target, and Single throws if that ever
            // changes.
            return SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList().Single();
        }

        private static Database AddDatabase(Target target)
        {
            var database = new Database("Powertrain");
            Error error;
            // The assert sits inside the helper, so a failed setup is reported here rather than as
            // a confusing failure later.
            Assert.True(target.GetXNETDatabases().AddDatabase(database, out error));
            return database;
        }

        private static CANPort AddCANPort(Target target, Database database)
        {
            XNET xnet = target.GetHardware().GetChassisList()[0].GetXNET();
            // XNET is enabled on chassis 0 before the CAN port is added.
            xnet.EnableXNET();
            // 500000 must be a standard rate, because the constructor throws for others (see
            // CANPortMisusesAreReported).
            var port = new CANPort("CAN1", 1, database, "HS", 500000);
            Error error;
            Assert.True(xnet.GetCAN().AddCANPort(port, out error));
            return port;
        }

        [Fact]
        public void CANPortCarriesFramesSignalsAndInterfaceChannels()
        {
            Target target = NewTarget();
            Database database = AddDatabase(target);
            CANPort port = AddCANPort(target, database);
            Error error;

            Assert.Equal("Powertrain", target.GetXNETDatabases().GetDatabaseList().Single().Name);
            CANPort listed = target.GetHardware().GetChassisList()[0].GetXNET().GetCAN().GetCANPortList().Single();
            Assert.Equal("Targets/RT1/Hardware/Chassis/NI-XNET/CAN/CAN1", listed.NodePath);
            // BaudRateBitfield is the encoded form the constructor derives from 500000, while
            // BaudRate reports the plain rate.
            Assert.Equal(217432989956ul, listed.BaudRateBitfield);
            Assert.Equal(500000u, listed.BaudRate);
            Assert.Equal(database.NodePath, listed.LinkedDatabase.NodePath);

            // A frame has to be attached to a port section before signals are created on it. A
            // detached frame yields null and a "Parent cannot be null." error.
            var outgoing = new SignalBasedFrame("EngineData", 0x100, database, "HS", 8, 0, false, new[] { "RPM" });
            Assert.True(port.GetOutgoing().GetCyclic().AddSignalBasedFrame(outgoing, out error));
            SignalBasedSignal rpm = outgoing.CreateSignalBasedSignal("RPM", "", "rpm", 0, out error);
            Assert.False(error.IsError);
            var incoming = new SignalBasedFrame("Status", 0x200, database, "HS", 8, 0, false, new[] { "Temp" });
            Assert.True(port.GetIncoming().GetSinglePoint().AddSignalBasedFrame(incoming, out error));
            incoming.CreateSignalBasedSignal("Temp", "", "degC", 20, out error);
            Assert.False(error.IsError);
            var eventFrame = new SignalBasedFrame("Request", 0x300, database, "HS", 8, 0, false, new string[0]);
            Assert.True(port.GetOutgoing().GetEventTriggered().AddSignalBasedFrame(eventFrame, out error));
            var cyclicEventFrame = new SignalBasedFrame("Heartbeat", 0x301, database, "HS", 8, 0, false, new string[0]);
            Assert.True(port.GetOutgoing().GetCyclicEvent().AddSignalBasedFrame(cyclicEventFrame, out error));

            SignalBasedFrame readBack = port.GetOutgoing().GetCyclic().GetSignalBasedFrameList().Single();
            Assert.Equal(0x100u, readBack.ID);
            Assert.Equal(database.NodePath, readBack.OwningDatabase.NodePath);
            Assert.Equal("Powertrain", readBack.DatabaseAlias);
            Assert.NotEmpty(readBack.MD5);
            // Signals on outgoing frames are writable, while those on incoming frames, checked
            // next, are not.
            Assert.True(readBack.GetSignalBasedSignalList().Single().IsWritable);
            SignalBasedSignal temp = port.GetIncoming().GetSinglePoint().GetSignalBasedFrameList().Single().GetSignalBasedSignalList().Single();
            Assert.False(temp.IsWritable);
            Assert.Equal(20, temp.DefaultValue[0]);
            Assert.Equal("Request", port.GetOutgoing().GetEventTriggered().GetSignalBasedFrameList().Single().Name);
            Assert.Equal("Heartbeat", port.GetOutgoing().GetCyclicEvent().GetSignalBasedFrameList().Single().Name);

            // Raw frames take null in place of a signal list.
            var rawOut = new RawDataBasedFrame("RawOut", 0x400, database, "HS", 8, 0, false, null);
            Assert.True(port.GetOutgoing().GetCyclic().AddRawDataBasedFrame(rawOut, out error));
            rawOut.CreateRawDataBasedChannel(0, 16, out error);
            Assert.False(error.IsError);
            var rawIn = new RawDataBasedFrame("RawIn", 0x401, database, "HS", 8, 0, false, null);
            Assert.True(port.GetIncoming().GetSinglePoint().AddRawDataBasedFrame(rawIn, out error));
            rawIn.CreateRawDataBasedChannel(8, 8, out error);
            Assert.False(error.IsError);
            RawDataBasedChannel outChannel = port.GetOutgoing().GetCyclic().GetRawDataBasedFrameList().Single().GetRawDataBasedChannelList().Single();
            // The channel name is derived from the frame name and the two arguments: RawOut with
            // (0, 16) gives "RawOut (0, 16)".
            Assert.Equal("RawOut (0, 16)", outChannel.Name);
            Assert.True(outChannel.IsWritable);
            Assert.False(port.GetIncoming().GetSinglePoint().GetRawDataBasedFrameList().Single().GetRawDataBasedChannelList().Single().IsWritable);

            CANInterfaceChannels interfaceChannels = port.CreateInterfaceSection(out error);
            Assert.NotNull(interfaceChannels.CreateCommunicationStateChannel(out error));
            Assert.NotNull(interfaceChannels.CreateLastErrorTimestampChannel(out error));
            Assert.True(interfaceChannels.AddSleepModeChannel(new SleepMode(rpm.NodePath), out error));
            CANInterfaceChannels readInterface = port.GetInterfaceSection();
            Assert.Equal("Communication State", readInterface.GetCommunicationStateChannel().Name);
            Assert.Equal("sec", readInterface.GetLastErrorTimestampChannel().Units);
            Assert.Equal(rpm.NodePath, readInterface.GetSleepModeChannel().TriggerChannel.NodePath);
            // Only the channels created above exist in the section, so the fault channel getter
            // returns null.
            Assert.Null(readInterface.GetFaultChannel());
        }

        [Fact]
        public void FramesCarryModesInformationFaultingAutomaticProcessingAndTriggers()
        {
            Target target = NewTarget();
            Database database = AddDatabase(target);
            CANPort port = AddCANPort(target, database);
            Error error;
            UserChannel trigger = target.GetUserChannels().AddNewUserChannel("Trigger", "", "", 0, out error);
            var frame = new SignalBasedFrame("EngineData", 0x100, database, "HS", 8, 0, false, new[] { "RPM" });
            port.GetOutgoing().GetCyclic().AddSignalBasedFrame(frame, out error);

            // The multiplexer value passed here (3) is read back below from the listed frame.
            frame.CreateMultiplexer(3, out error);
            Assert.False(error.IsError);
            // Mode names come from the first argument ("Mode 1"). The signal named here becomes
            // the first dynamic signal, ahead of Load.
            Mode mode = frame.CreateMode(1, "Torque", "", "Nm", 0, out error);
            Assert.False(error.IsError);
            Assert.True(mode.AddDynamicSignal("Load", "", "%", 0, out error));
            Assert.NotNull(mode.CreateModeInformation(out error).GetReceiveTime());
            Assert.False(error.IsError);
            // Wrappers fetched from the list see nodes created later on the same frame, such as
            // faulting and frame processing.
            SignalBasedFrame readBack = port.GetOutgoing().GetCyclic().GetSignalBasedFrameList().Single();
            Assert.Equal(3, readBack.GetMultiplexer().MultiplexerValue);
            Assert.True(readBack.GetMultiplexer().IsWritable);
            Mode readMode = readBack.GetModeList().Single();
            Assert.Equal("Mode 1", readMode.Name);
            Assert.Equal(new[] { "Torque", "Load" }, readMode.GetAllDynamicSignals().Select(s => s.Name));
            Assert.True(readMode.GetAllDynamicSignals().All(s => s.IsWritable));
            Assert.NotNull(readMode.GetModeInformation().GetTimeDifference());

            // Faulting needs a frame in a Cyclic section and at least one flag set. Otherwise null
            // is returned with an error (see FrameFeaturesInTheWrongPlaceAreReported).
            FrameFaulting faulting = frame.CreateFrameFaulting(true, true, out error);
            Assert.False(error.IsError);
            faulting.GetTransmitTime().SetTriggerChannel(trigger);
            FrameFaulting readFaulting = readBack.GetFrameFaulting();
            Assert.NotNull(readFaulting.GetSkipCyclicFrames());
            Assert.True(readFaulting.GetTransmitTime().UseTriggerChannel);
            Assert.Equal(trigger.NodePath, readFaulting.GetTransmitTime().TriggerChannel.NodePath);

            // Automatic frame processing must be configured on the port before a frame can create
            // its section. The binary is deployed under a fixed RT folder, and backslashes are
            // swapped so the comparison passes on any OS.
            port.SetAutomaticFrameProcessing("afp.ini", "CWNIXNET.out", new uint[] { 1, 2 });
            Assert.Equal("C:\\ni-rt\\NIVeriStand\\XNET\\AFP\\CWNIXNET.out".Replace('\\', Path.DirectorySeparatorChar), port.AFPBinaryFile.RTDestination);
            AutomaticFrameProcessing afp = frame.CreateAutomaticFrameProcessing(out error);
            Assert.False(error.IsError);
            afp.GetCRC().SetAlternateChannel(trigger);
            Assert.Equal(trigger.NodePath, readBack.GetAutomaticFrameProcessing().GetCRC().AlternateChannel.NodePath);
            Assert.Equal(3, readBack.GetAutomaticFrameProcessing().GetCounter().IndexCounter);

            frame.SetTransmitTrigger(FrameTriggerType.TriggerChannelNotZero, trigger);
            Assert.Equal(FrameTriggerType.TriggerChannelNotZero, readBack.TransmitTrigger);
            Assert.Equal(trigger.NodePath, readBack.TriggerChannel.NodePath);
            // Switching back to a cyclic trigger with null clears the stored trigger channel.
            frame.SetTransmitTrigger(FrameTriggerType.XnetFrameTriggerCyclic, null);
            Assert.Equal(FrameTriggerType.XnetFrameTriggerCyclic, readBack.TransmitTrigger);
            Assert.Null(readBack.TriggerChannel);

            var incoming = new SignalBasedFrame("Status", 0x200, database, "HS", 8, 0, false, new string[0]);
            port.GetIncoming().GetSinglePoint().AddSignalBasedFrame(incoming, out error);
            // Frame information is only allowed under the incoming section.
            incoming.CreateFrameInformation(out error);
            Assert.False(error.IsError);
            FrameInformation information = port.GetIncoming().GetSinglePoint().GetSignalBasedFrameList().Single().GetFrameInformation();
            Assert.Equal("sec", information.GetReceiveTime().Units);
            Assert.NotNull(information.GetTimeDifference());
            Assert.Null(information.GetFrameID());

            var raw = new RawDataBasedFrame("RawIn", 0x401, database, "HS", 8, 0, false, null);
            port.GetIncoming().GetSinglePoint().AddRawDataBasedFrame(raw, out error);
            // With these flags the receive-time channel is omitted and the frame-ID channel is
            // created, the reverse of the signal-based default above.
            raw.CreateFrameInformation(false, true, out error);
            Assert.False(error.IsError);
            FrameInformation rawInformation = port.GetIncoming().GetSinglePoint().GetRawDataBasedFrameList().Single().GetFrameInformation();
            Assert.Null(rawInformation.GetReceiveTime());
            Assert.NotNull(rawInformation.GetFrameID());

            var rawOut = new RawDataBasedFrame("RawOut", 0x400, database, "HS", 8, 0, false, null);
            port.GetOutgoing().GetCyclic().AddRawDataBasedFrame(rawOut, out error);
            rawOut.SetTransmitTrigger(FrameTriggerType.TriggerChannelAnyValueChange, trigger);
            Assert.Equal(FrameTriggerType.TriggerChannelAnyValueChange, rawOut.TransmitTrigger);
            rawOut.SetTransmitTrigger(FrameTriggerType.Primary, null);
            Assert.Equal(FrameTriggerType.Primary, rawOut.TransmitTrigger);
        }

        [Fact]
        public void LINPortHasSchedulerAndInterfaceChannels()
        {
            Target target = NewTarget();
            Database database = AddDatabase(target);
            XNET xnet = target.GetHardware().GetChassisList()[0].GetXNET();
            Error error;

            // Schedules are separated by semicolons, and the first one is active until changed.
            var port = new LINPort("LIN1", 1, database, "LINCluster", 19200, "Normal;Diag");
            Assert.True(xnet.GetLIN().AddLINPort(port, out error));
            LINPort listed = xnet.GetLIN().GetLINPortList().Single();
            Assert.Equal(19200u, listed.BaudRate);
            Assert.Equal("Normal;Diag", listed.LINSchedules);
            Assert.Equal(database.NodePath, listed.LinkedDatabase.NodePath);
            Assert.NotNull(listed.GetIncoming().GetSinglePoint());
            Assert.NotNull(listed.GetOutgoing().GetSporadic());
            Assert.NotNull(listed.GetOutgoing().GetUnconditional());
            // LIN ports have no cyclic outgoing section, so the getter returns null.
            Assert.Null(listed.GetOutgoing().GetCyclic());

            LINScheduler scheduler = listed.GetLINScheduler();
            Assert.Equal("LIN Scheduler", scheduler.Name);
            Assert.Equal("Normal", scheduler.ActiveSchedule);
            Assert.True(scheduler.SetActiveSchedule(new[] { "Normal", "Diag" }, "Diag"));
            // The scheduler's default value is the index of the active schedule in the list
            // passed, so Diag gives 1.
            Assert.Equal(1, listed.GetLINScheduler().DefaultValue[0]);
            Assert.Equal("Diag", listed.GetLINScheduler().ActiveSchedule);

            LINInterfaceChannels interfaceChannels = port.CreateInterfaceSection(out error);
            Assert.NotNull(interfaceChannels.CreateSleepChannel(out error));
            Assert.NotNull(interfaceChannels.CreateTransceiverStateChannel(out error));
            Assert.Equal("Sleep", listed.GetInterfaceSection().GetSleepChannel().Name);
            // This getter returns the channel made by CreateTransceiverStateChannel.
            Assert.Equal("Transceiver State", listed.GetInterfaceSection().GetTransceiverReadyChannel().Name);
            Assert.Null(listed.GetInterfaceSection().GetFaultChannel());
        }

        [Fact]
        public void FlexRayPortHasInterfaceChannels()
        {
            Target target = NewTarget();
            Database database = AddDatabase(target);
            XNET xnet = target.GetHardware().GetChassisList()[0].GetXNET();
            Error error;

            var port = new FlexRayPort("FR1", 1, database, "FRCluster", 10000000);
            Assert.True(xnet.GetFlexRay().AddFlexRayPort(port, out error));
            // A value set through the original object is visible through the wrapper listed from
            // the port.
            port.EnablePassiveToActive = 31;
            FlexRayPort listed = xnet.GetFlexRay().GetFlexRayPortList().Single();
            Assert.Equal(10000000u, listed.BaudRate);
            Assert.Equal(31u, listed.EnablePassiveToActive);
            Assert.NotNull(listed.GetIncoming().GetSinglePoint());
            Assert.NotNull(listed.GetOutgoing().GetCyclic());
            Assert.NotNull(listed.GetOutgoing().GetEventTriggered());
            // FlexRay ports have no data replay section.
            Assert.Null(listed.GetOutgoing().GetDataReplay());
            listed.Disabled = true;
            Assert.True(xnet.GetFlexRay().GetFlexRayPortList().Single().Disabled);

            FlexRayInterfaceChannels interfaceChannels = port.CreateInterfaceSection(out error);
            Assert.NotNull(interfaceChannels.CreatePOCStateChannel(out error));
            Assert.NotNull(interfaceChannels.CreateChannelASleepChannel(out error));
            Assert.Equal("POC State", listed.GetInterfaceSection().GetPOCStateChannel().Name);
            Assert.Equal("Channel A Sleep", listed.GetInterfaceSection().GetChannelASleepChannel().Name);
            Assert.Null(listed.GetInterfaceSection().GetFaultChannel());
        }

        [Fact]
        public void PortsLogRawFramesAndReplayDataFiles()
        {
            Target target = NewTarget();
            CANPort port = AddCANPort(target, AddDatabase(target));
            Error error;

            RawFrameDataLogging logging = port.GetIncoming().GetRawFrameDataLogging();
            // Only the name, file and destination are given, and the enum values asserted below
            // are the defaults a new file gets.
            Assert.True(logging.AddDataLoggingFile(new DataLoggingFile("Log1", "can.tdms", "c:\\logs"), out error));
            DataLoggingFile file = port.GetIncoming().GetRawFrameDataLogging().GetDataLoggingFileList().Single();
            Assert.Equal("can.tdms", file.Filename);
            Assert.Equal("c:\\logs", file.Destination);
            Assert.Equal(FileLimitationType.Footprint, file.LimitType);
            Assert.Equal(DataLoggingTriggerType.StartLoggingOnNonZero, file.TriggerType);
            Assert.Equal(DataLoggingFilterType.LogEntireBusTraffic, file.Filter);
            Assert.Equal(DataLoggingOperationType.ContinueLoggingInNewFile, file.Operation);
            Assert.Equal("Error", file.GetDataFileError().Name);
            Assert.Equal("Status", file.GetDataFileStatus().Name);

            DataReplay replay = port.GetOutgoing().GetDataReplay();
            string replayPath = Path.Combine(Path.GetTempPath(), "rep.tdms");
            Assert.True(replay.AddDataFileReplay(new DataFileReplay("Rep1", replayPath, "Group", "Frames"), out error));
            DataFileReplay replayFile = port.GetOutgoing().GetDataReplay().GetDataFileReplayList().Single();
            Assert.Equal("Group", replayFile.TDMSGroupName);
            Assert.Equal("Frames", replayFile.TDMSChannelName);
            Assert.Equal(replayPath, replayFile.Path.Path);
            // Replay files are deployed under a fixed RT folder, keeping only the file name.
            Assert.Equal("C:\\ni-rt\\NIVeriStand\\XNET\\Data Replay\\rep.tdms".Replace('\\', Path.DirectorySeparatorChar), replayFile.Path.RTDestination);
            Assert.Equal(512u, replayFile.FrameCacheSize);
            Assert.Equal(100, replayFile.LoopRate);
            Assert.Equal(ReplayBehavior.ReplayEntireFile, replayFile.Behavior);
            Assert.NotNull(replayFile.GetDataFileError());
            Assert.NotNull(replayFile.GetDataFileStatus());
        }

        [Fact]
        public void CANPortMisusesAreReported()
        {
            Target target = NewTarget();
            Database database = AddDatabase(target);
            CANPort port = AddCANPort(target, database);
            Error error;

            // A nonstandard rate throws at construction, before any add.
            var e = Assert.Throws<VeriStandException>(() => new CANPort("CAN2", 2, database, "HS", 123456));
            Assert.Equal("The specified baud rate is not a standard baud rate.", e.Message);
            // The port name CAN1 is already taken, so the add fails even with a different second
            // argument.
            Assert.False(target.GetHardware().GetChassisList()[0].GetXNET().GetCAN().AddCANPort(new CANPort("CAN1", 2, database, "HS", 250000), out error));
            Assert.True(error.IsError);

            var detached = new SignalBasedFrame("EngineData", 0x100, database, "HS", 8, 0, false, new[] { "RPM" });
            // Null is returned because the frame was never added to a port section.
            Assert.Null(detached.CreateSignalBasedSignal("RPM", "", "rpm", 0, out error));
            Assert.Equal("Parent cannot be null.", error.Message);

            CANInterfaceChannels interfaceChannels = port.CreateInterfaceSection(out error);
            interfaceChannels.CreateFaultChannel(out error);
            // A second fault channel is refused with null and an error, so only one child remains.
            Assert.Null(interfaceChannels.CreateFaultChannel(out error));
            Assert.True(error.IsError);
            Assert.Equal("Channel with GUID {0} already exists", error.Message);
            Assert.Single(port.GetInterfaceSection().GetChildren());
        }

        [Fact]
        public void FrameFeaturesInTheWrongPlaceAreReported()
        {
            Target target = NewTarget();
            Database database = AddDatabase(target);
            CANPort port = AddCANPort(target, database);
            Error error;
            var outgoing = new SignalBasedFrame("EngineData", 0x100, database, "HS", 8, 0, false, new[] { "RPM" });
            port.GetOutgoing().GetCyclic().AddSignalBasedFrame(outgoing, out error);
            var incoming = new SignalBasedFrame("Status", 0x200, database, "HS", 8, 0, false, new string[0]);
            port.GetIncoming().GetSinglePoint().AddSignalBasedFrame(incoming, out error);

            Assert.Null(outgoing.CreateFrameInformation(out error));
            Assert.Equal("Frame is not under the incoming frames section.", error.Message);
            Assert.Null(outgoing.CreateFrameFaulting(false, false, out error));
            Assert.Equal("No sections needed to be created.", error.Message);
            Assert.Null(incoming.CreateFrameFaulting(true, false, out error));
            Assert.Equal("Frame is not attached to a Cyclic object.", error.Message);
            Assert.Null(outgoing.CreateAutomaticFrameProcessing(out error));
            Assert.Equal("Automatic Frame Processing is not configured.", error.Message);

            outgoing.CreateMultiplexer(0, out error);
            // A second CreateMultiplexer returns the existing node with its original value 0
            // instead of null, and it still sets an error.
            Assert.Equal(0, outgoing.CreateMultiplexer(1, out error).MultiplexerValue);
            Assert.Equal("Multiplexer already existed", error.Message);
            Mode mode = outgoing.CreateMode(1, "Torque", "", "Nm", 0, out error);
            ModeInformation information = mode.CreateModeInformation(out error);
            // A repeated CreateModeInformation also returns the existing node, with IsError set.
            Assert.Same(information.BaseNodeType, mode.CreateModeInformation(out error).BaseNodeType);
            Assert.Equal("{0} already has Mode Information", error.Message);
            Assert.True(error.IsError);
            // The failed creations above must leave no partial nodes behind.
            Assert.Null(outgoing.GetFrameInformation());
            Assert.Null(outgoing.GetFrameFaulting());
            Assert.Null(incoming.GetFrameFaulting());
            Assert.Null(outgoing.GetAutomaticFrameProcessing());
        }

        [Fact]
        public void LINScheduleAndFlexRayPassiveToActiveRejectInvalidValues()
        {
            Target target = NewTarget();
            Database database = AddDatabase(target);
            XNET xnet = target.GetHardware().GetChassisList()[0].GetXNET();
            Error error;
            var lin = new LINPort("LIN1", 1, database, "LINCluster", 19200, "Normal;Diag");
            xnet.GetLIN().AddLINPort(lin, out error);
            var flexRay = new FlexRayPort("FR1", 1, database, "FRCluster", 10000000);
            xnet.GetFlexRay().AddFlexRayPort(flexRay, out error);

            // An unknown schedule returns false and leaves both the active name and the default
            // index unchanged.
            Assert.False(lin.GetLINScheduler().SetActiveSchedule(new[] { "Normal", "Diag" }, "Sleep"));
            Assert.Equal("Normal", lin.GetLINScheduler().ActiveSchedule);
            Assert.Equal(0, lin.GetLINScheduler().DefaultValue[0]);

            flexRay.EnablePassiveToActive = 4;
            // 31 and 4 are accepted, but 32 throws and the previous value remains.
            var e = Assert.Throws<VeriStandException>(() => flexRay.EnablePassiveToActive = 32);
            Assert.Equal("Enable passive to active switching can only be enabled when reference mode is 2 wire", e.Message);
            Assert.Equal(4u, flexRay.EnablePassiveToActive);
        }

        [Fact]
        public void XNETAddsRefuseNullInputs()
        {
            Target target = NewTarget();
            CANPort port = AddCANPort(target, AddDatabase(target));
            XNET xnet = target.GetHardware().GetChassisList()[0].GetXNET();
            Error error;

            Assert.False(target.GetXNETDatabases().AddDatabase(null, out error));
            Assert.Equal("Input Database cannot be null.", error.Message);
            Assert.False(xnet.GetCAN().AddCANPort(null, out error));
            Assert.Equal("Input CANPort cannot be null.", error.Message);
            Assert.False(xnet.GetLIN().AddLINPort(null, out error));
            // Null adds all return false, but the error is checked by message, numeric code or
            // ErrorCode depending on the container.
            Assert.Equal(-307676, error.Code);
            Assert.False(xnet.GetFlexRay().AddFlexRayPort(null, out error));
            Assert.Equal(ErrorCode.AddFlexRayPortNullParameter, (ErrorCode)error.Code);
            Assert.False(port.GetOutgoing().GetCyclic().AddSignalBasedFrame(null, out error));
            Assert.Equal("Input SignalBasedFrame cannot be null.", error.Message);
            Assert.False(port.GetIncoming().GetRawFrameDataLogging().AddDataLoggingFile(null, out error));
            Assert.Equal("Input DataLoggingFile cannot be null.", error.Message);
            Assert.False(port.GetOutgoing().GetDataReplay().AddDataFileReplay(null, out error));
            Assert.Equal("Input DataFileReplay cannot be null.", error.Message);
        }
    }
}
