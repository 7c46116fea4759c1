/*
 * Exercises alarm creation on the first target of a fresh system definition. Alarms are built from
 * a source user channel, upper and lower limits given as a channel or a constant, and an optional
 * procedure, and are placed at top level or in a folder before being read back through the alarm
 * lists. The first test also checks that a repeated alarm name is reported through the Error
 * instead of being added, that a status channel is created once, and that its node path and value
 * table match. The second test covers constructor range checking and a null add.
 */
using System;
using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class AlarmTests
    {
        [Fact]
        public void AddsAlarmsWithAProcedureFoldersAndAStatusChannel()
        {
            // The target is reached by index, and the status channel path asserted at the end
            // assumes this target is named RT1.
            Target target = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList()[0];
            Error e;
            UserChannel temp = target.GetUserChannels().AddNewUserChannel("Temp", "", "C", 20, out e);
            UserChannel max = target.GetUserChannels().AddNewUserChannel("Max", "", "C", 90, out e);
            var shutdown = new Procedure("Shutdown", "");
            target.GetProcedures().AddProcedure(shutdown, out e);
            Alarms alarms = target.GetAlarms();

            // The positional numbers 2, 5 and 0.5 come back below as GroupNumber 2, PriorityNumber
            // 5 and Delay 0.5, so the group comes before the priority in this parameter list.
            Alarm hot = alarms.AddNewAlarm("OverTemp", "", temp, new ValueSource(max), new ValueSource(-40.0), shutdown,
                AlarmMode.Normal, AlarmState.Enabled, 2, 5, 0.5, "Too hot", out e);
            Assert.False(e.IsError);
            AlarmFolder folder = alarms.AddNewAlarmFolder("Engine", "", out e);
            folder.AddNewAlarm("Cold", "", temp, new ValueSource(100.0), new ValueSource(0.0), null,
                AlarmMode.Normal, AlarmState.Disabled, 0, 30, 0, "", out e);
            // AddAlarmStatusChannel returns true only when it creates the channel, so a second
            // call on the same alarm returns false.
            Assert.True(hot.AddAlarmStatusChannel());
            Assert.False(hot.AddAlarmStatusChannel());
            hot.RequireAlarmAcknowledgement = true;
            hot.AutoResetAlarm = false;
            Assert.True(hot.RequireAlarmAcknowledgement);

            // A second top-level alarm named OverTemp fails with InvalidDuplicateParams, and the
            // top-level list stays at one entry.
            alarms.AddNewAlarm("OverTemp", "", temp, new ValueSource(0.0), new ValueSource(0.0), null,
                AlarmMode.Normal, AlarmState.Enabled, 0, 0, 0, "", out e);
            Assert.Equal((int)ErrorCode.InvalidDuplicateParams, e.Code);
            Assert.Equal(new[] { "OverTemp" }, alarms.GetAlarmList().Select(a => a.Name));
            // Passing true makes GetAlarmList walk folders too, so the folder's Cold follows the
            // top-level OverTemp.
            Assert.Equal(new[] { "OverTemp", "Cold" }, alarms.GetAlarmList(true).Select(a => a.Name));
            Alarm read = alarms.GetAlarmList()[0];
            // PriorityNumber and GroupNumber are unsigned, hence 5u and 2u; boxed int values would
            // not compare equal to them.
            Assert.Equal(new object[] { "Temp", "Shutdown", 5u, 2u, 0.5, "Too hot", AlarmState.Enabled },
                new object[] { read.AlarmSource.Name, read.AlarmAction.Name, read.PriorityNumber, read.GroupNumber, read.Delay, read.TripMessage, read.DefaultState });
            // A limit given as ValueSource(max) reads back through UpperLimitChannel, and the
            // numeric lower limit reads back through LowerLimitConstant.
            Assert.Equal("Max", read.UpperLimitChannel.Name);
            Assert.Equal(-40.0, read.LowerLimitConstant);
            Alarm cold = folder.GetAlarmList().Single();
            Assert.Equal(new object[] { 100.0, 0.0, AlarmState.Disabled }, new object[] { cold.UpperLimitConstant, cold.LowerLimitConstant, cold.DefaultState });
            Assert.Null(cold.AlarmAction);
            AlarmStatus status = read.GetAlarmStatusChannel();
            Assert.Equal("Targets/RT1/Alarms/OverTemp/Alarm Status", status.NodePath);
            string[] names;
            double[] values;
            Assert.True(status.GetValueTable(out names, out values));
            Assert.Equal(new[] { "Disabled", "Enabled", "Tripped", "Delayed Trip", "Indicate" }, names);
            // No status channel was requested for Cold, so the getter returns null instead of
            // creating one.
            Assert.Null(cold.GetAlarmStatusChannel());
        }

        [Fact]
        public void RefusesAWrongPriorityAndANullAlarm()
        {
            Alarms alarms = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList()[0].GetAlarms();
            Error e;

            // Given a priority of 40 and a null source, the constructor throws
            // ArgumentOutOfRangeException instead of returning an alarm.
            Assert.Throws<ArgumentOutOfRangeException>(() => new Alarm("A", "", null, new ValueSource(1.0), new ValueSource(0.0), null,
                AlarmMode.Normal, AlarmState.Enabled, 0, 40, 0, ""));
            // A null alarm is refused through the Error out-parameter with NullReference, not with
            // an exception, and nothing is added.
            Assert.False(alarms.AddAlarm(null, out e));
            Assert.Equal((int)ErrorCode.NullReference, e.Code);
            Assert.Empty(alarms.GetAlarmList());
        }
    }
}
