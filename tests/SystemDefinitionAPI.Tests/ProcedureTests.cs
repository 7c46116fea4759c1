/*
 * Builds procedures on the first target of a fresh definition. It adds one step of each kind,
 * reads each back by type and field, reorders procedures and steps, and checks refusals. The
 * AddNew step methods return a bool with an Error, except the real-time sequence command, which
 * returns the new command or null. A procedure must belong to the procedure list before it can be
 * called, armed by an alarm or made the startup procedure.
 */
using System;
using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class ProcedureTests
    {
        [Fact]
        public void BuildsAProcedureWithEveryKindOfStep()
        {
            Target target = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList()[0];
            Error e;
            UserChannel sp = target.GetUserChannels().AddNewUserChannel("Setpoint", "", "V", 0, out e);
            UserChannel limit = target.GetUserChannels().AddNewUserChannel("Limit", "", "V", 0, out e);
            Procedures procs = target.GetProcedures();
            // Created before the alarm because AddNewAlarm takes it as the procedure the alarm
            // refers to.
            var shutdown = new Procedure("Shutdown", "");
            var init = new Procedure("Init", "");
            Assert.True(procs.AddProcedure(init, out e));
            Assert.True(procs.AddProcedure(shutdown, out e));
            // The alarm watches Setpoint with a high limit of 100 and a low limit of -40.
            Alarm alarm = target.GetAlarms().AddNewAlarm("OverTemp", "", sp, new ValueSource(100.0), new ValueSource(-40.0), shutdown,
                AlarmMode.Normal, AlarmState.Enabled, 0, 5, 0.5, "Too hot", out e);

            Assert.True(init.AddNewSetVariable("Set SP", "", sp, 5.0, out e));
            Assert.True(init.AddNewDwell("Wait", "", 1.5, out e));
            // The label is added without a target. The Condition step below jumps to the command
            // at index 1, the Wait dwell, and the assertions expect the condition's GotoLabel to
            // be Wait.
            Assert.True(init.AddCommand(new GotoLabel("Loop", "", null), out e));
            Command label = init.GetCommandList()[1];
            Assert.True(init.AddNewCondition("Check", "", sp, ConditionStepComparison.Less, 3.0, label, out e));
            Assert.True(init.AddNewCallProcedure("Call", "", shutdown, out e));
            Assert.True(init.AddNewAlarming("Arm", "", AlarmingStepFunction.EnableAlarm, alarm, out e));
            Assert.True(init.AddNewSetMultipleVariables("Both", "", new BaseNode[] { sp, limit }, new[] { 1.0, 2.0 }, out e));
            // Returns the new command rather than a bool. This overload takes a group number (3),
            // which the refusal test's overload leaves out.
            Assert.NotNull(init.AddNewRealTimeSequenceCommand("Stop", "", GlobalSequenceCommand.StopGroup, true, 2.0, false, 3, out e));
            // Shutdown is called from Init as a subroutine, so it gets an exit step.
            Assert.True(shutdown.AddNewExitSubroutine("Leave", "", out e));
            Assert.True(init.AddNewEnd("Done", "", out e));
            // Accepted because Init is in this target's list. The refusal test shows that a loose
            // procedure and a procedure from another target are both rejected.
            procs.StartupProcedure = init;

            Command[] steps = init.GetCommandList();
            // The steps keep the order in which they were added.
            Assert.Equal(new[] { "Set SP", "Wait", "Loop", "Check", "Call", "Arm", "Both", "Stop", "Done" }, steps.Select(s => s.Name));
            var set = Assert.IsType<SetVariable>(steps[0]);
            // A step created by AddNewSetVariable has Function None.
            Assert.Equal(new object[] { "Setpoint", 5.0, SetVariableStepFunction.None }, new object[] { set.Variable.Name, set.Value1Constant, set.Function });
            Assert.Equal(1.5, Assert.IsType<Dwell>(steps[1]).DwellTimeConstant);
            Assert.IsType<GotoLabel>(steps[2]);
            var check = Assert.IsType<Condition>(steps[3]);
            Assert.Equal(new object[] { "Setpoint", ConditionStepComparison.Less, 3.0, "Wait" },
                new object[] { check.Variable.Name, check.Comparison, check.ValueConstant, check.GotoLabel.Name });
            Assert.Equal("Shutdown", Assert.IsType<CallProcedure>(steps[4]).Procedure.Name);
            var arm = Assert.IsType<Alarming>(steps[5]);
            Assert.Equal(new object[] { AlarmingStepFunction.EnableAlarm, "OverTemp" }, new object[] { arm.Function, arm.Alarm.Name });
            var both = Assert.IsType<SetMultipleVariables>(steps[6]);
            Assert.Equal(new[] { "Setpoint", "Limit" }, both.Channels.Select(c => c.Name));
            Assert.Equal(new[] { 1.0, 2.0 }, both.Values);
            var stop = Assert.IsType<RealTimeSequenceCommand>(steps[7]);
            Assert.Equal(new object[] { GlobalSequenceCommand.StopGroup, true, 2.0, false, 3 },
                new object[] { stop.SequenceCommand, stop.WaitForSequencesToComplete, stop.WaitTimeout, stop.AbortSequencesOnTimeout, stop.GroupNumber });
            Assert.IsType<End>(steps[8]);
            Assert.IsType<ExitSubroutine>(shutdown.GetCommandList().Single());
            Assert.Equal("Init", procs.StartupProcedure.Name);
        }

        [Fact]
        public void ReordersProceduresAndSteps()
        {
            Procedures procs = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList()[0].GetProcedures();
            Error e;
            var a = new Procedure("A", "");
            var b = new Procedure("B", "");
            procs.AddProcedure(a, out e);
            procs.AddProcedure(b, out e);
            a.AddNewDwell("One", "", 1, out e);
            a.AddNewEnd("Two", "", out e);

            // Both reorder calls take the complete new order of items that already exist.
            Assert.True(procs.ReorderProcedureList(new[] { b, a }, out e));
            Command[] steps = a.GetCommandList();
            Assert.True(a.ReorderCommandList(new[] { steps[1], steps[0] }, out e));

            Assert.Equal(new[] { "B", "A" }, procs.GetProceduresList().Select(p => p.Name));
            Assert.Equal(new[] { "Two", "One" }, a.GetCommandList().Select(c => c.Name));
        }

        [Fact]
        public void RefusedStepsAndProceduresGiveAnError()
        {
            SystemDefinition sd = SystemDefinitionTests.NewDefinition();
            Procedures procs = sd.Root.GetTargets().GetTargetList()[0].GetProcedures();
            var rt2 = new Target("RT2", "Linux_x64");
            // A second target, so a procedure can belong to a list other than procs.
            sd.Root.GetTargets().AddTarget(rt2, out _);
            Error e;
            var p = new Procedure("P", "");
            procs.AddProcedure(p, out e);
            p.AddNewDwell("Wait", "", 1, out e);

            // An empty name is refused with InvalidNameError, and the method returns null.
            Assert.Null(p.AddNewRealTimeSequenceCommand("", "", GlobalSequenceCommand.StopAll, false, 0, false, out e));
            Assert.Equal((int)ErrorCode.InvalidNameError, e.Code);
            // The name collides with the existing Wait step, which gives
            // VariableNameConflictError.
            Assert.Null(p.AddNewRealTimeSequenceCommand("Wait", "", GlobalSequenceCommand.StopAll, false, 0, false, out e));
            Assert.Equal((int)ErrorCode.VariableNameConflictError, e.Code);
            Assert.False(p.AddNewDwell("Wait", "", 2, out e));
            Assert.True(e.IsError);
            Assert.False(p.AddCommand(null, out e));
            Assert.True(e.IsError);
            Assert.False(procs.AddProcedure(null, out e));
            // A null procedure yields this exact code, the same one the scale tests expect for a
            // null scale.
            Assert.Equal(-307676, e.Code);
            // The refused calls left the step list unchanged.
            Assert.Equal(new[] { "Wait" }, p.GetCommandList().Select(c => c.Name));

            var other = new Procedure("Other", "");
            rt2.GetProcedures().AddProcedure(other, out e);
            // Both the loose procedure and the one belonging to RT2 are rejected by the setter,
            // and the startup procedure stays null.
            Assert.ThrowsAny<Exception>(() => procs.StartupProcedure = new Procedure("Loose", ""));
            Assert.ThrowsAny<Exception>(() => procs.StartupProcedure = other);
            Assert.Null(procs.StartupProcedure);
        }
    }
}
