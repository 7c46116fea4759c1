/*
 * Imports a compiled model file that sits beside the test binaries into the first target's Models
 * section, then inspects the execution channels, inports, outports, parameters and signals the
 * import produces. Later tests pick and remove single parameters and signals, refresh them, and
 * reload the model from rewritten copies of the file. Those copies are made by text edits that
 * drop or change lines, so each one stands for a changed model version. The remaining tests cover
 * the details dictionary, relative dependent paths, renaming, parameter-file settings, and
 * constructor failures for uncompiled or missing files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Resolved against AppContext.BaseDirectory so the path does not depend on the working
        /// directory. It is internal so other test classes can reuse it.
        /// </summary>
        internal static readonly string EngineFile = Path.Combine(AppContext.BaseDirectory, "Data", "Engine.so");

        /// <summary>
        /// importAll fills two constructor arguments. With false, the parameters section starts
        /// empty while the section holding every parameter is still filled.
        /// </summary>
        private static Model NewModel(string name, string path, bool importAll)
        {
            return new Model(name, "", path, Model.AutomaticProcessorValue, 1, 1, true, importAll, "", GlobalParameterScopes.Target,
                importAll, "", false, 6012);
        }

        /// <summary>
        /// Navigates the tree again on each call. Every call reaches the same Models list, so
        /// models added earlier stay visible.
        /// </summary>
        private static Models ModelsOf(SystemDefinition sd)
        {
            return sd.Root.GetTargets().GetTargetList()[0].GetSimulationModels().GetModels();
        }

        [Fact]
        public void ImportsAModelWithItsInterface()
        {
            var sd = SystemDefinitionTests.NewDefinition();
            Model m = NewModel("Engine", EngineFile, true);
            Error error;
            Assert.True(ModelsOf(sd).AddModel(m, out error));

            Assert.True(m.LoadSuccess);
            // The NodePath joins the target, the section names and the model name with slashes.
            Assert.Equal("Targets/RT1/Simulation Models/Models/Engine", m.NodePath);
            Assert.Equal(EngineFile, m.DLLPath.Path);
            Assert.Equal("Linux_x64", m.DLLPath.SupportedTarget);
            Assert.EndsWith("Engine.so", m.DLLPath.RTDestination);
            Assert.Equal(64, m.ModelBitness);
            // Compares doubles to 6 decimal places rather than exactly.
            Assert.Equal(1000, m.BaseRate, 6);
            Assert.Equal(new FileInfo(EngineFile).Length, m.DLLSize);
            // 32 characters is the length of an MD5 hash written as hexadecimal text.
            Assert.Equal(32, m.MD5.Length);

            Execution execution = m.GetExecutionSection();
            Assert.Equal(new[] { "Model Command", "Model Time", "Model Status", "Time Step Duration" }, execution.GetChildren().Select(c => c.Name));
            Assert.NotNull(execution.GetModelCommand());
            Assert.NotNull(execution.GetModelStatus());
            Assert.NotNull(execution.GetModelTime());
            // GetInports(true) and GetOutports(true) return the channels in the order the file
            // declares them.
            Assert.Equal(new[] { "Throttle", "Load" }, m.GetInportsSection().GetInports(true).Select(c => c.Name));
            Assert.Equal(new[] { "Speed", "Temperatures(1,1)", "Temperatures(1,2)", "Temperatures(1,3)" },
                m.GetOutportsSection().GetOutports(true).Select(c => c.Name));

            ModelParameter[] parameters = m.GetParametersSection().GetParameters(true);
            Assert.Equal(new[] { "Kp", "Limits", "Gain" }, parameters.Select(p => p.Name));
            // With Target scope, grouped parameters are prefixed by the model name while the
            // ungrouped Gain stays bare. The Model-scope tests below show Gain gaining the prefix
            // too.
            Assert.Equal(new[] { "Engine/Controller/Kp", "Engine/Controller/Limits", "Gain" }, parameters.Select(p => p.Expression));
            Assert.Equal("Controller", m.GetParametersSection().GetModelParameterGroups().Single().Name);
            Assert.Equal(new[] { -100.0, 100.0 }, parameters[1].DefaultValue);
            Assert.Equal(2, parameters[1].Index);

            ModelSignal[] signals = m.GetSignalsSection().GetSignals(true);
            Assert.Equal(new[] { "error", "speeds", "0" }, signals.Select(s => s.Name));
            Assert.Equal(new[] { "engine/Controller/Sum/error", "engine/Plant/Integrator/speeds", "engine/Plant/Gain/0" }, signals.Select(s => s.Path));
            Assert.Equal(2, signals[1].DefaultValue.Length);
            Assert.Equal(new[] { "Controller", "Plant" }, m.GetSignalsSection().GetModelSignalGroups().Select(g => g.Name));

            // The expected results show that the two filter strings keep only the Controller
            // parameters and only the Plant signals. The pattern "^controller" still matches the
            // group Controller despite the different case.
            var filtered = new Model("Filtered", "", EngineFile, Model.AutomaticProcessorValue, 1, 1, false, true, "^controller",
                GlobalParameterScopes.Model, true, "Plant", true, 6012);
            Assert.True(ModelsOf(sd).AddModel(filtered, out error));
            Assert.Equal(new[] { "Filtered/Controller/Kp", "Filtered/Controller/Limits" },
                filtered.GetParametersSection().GetParameters(true).Select(p => p.Expression));
            Assert.Equal(new[] { "speeds" }, filtered.GetSignalsSection().GetSignals(true).Select(s => s.Name));
            // Unlike the first model, these flags keep Temperatures as a single outport.
            Assert.Equal(new[] { "Speed", "Temperatures" }, filtered.GetOutportsSection().GetOutports(true).Select(c => c.Name));

            Assert.Equal(new[] { "Engine", "Filtered" }, ModelsOf(sd).GetModels().Select(x => x.Name));
            // A second model named Engine in the same list is refused.
            Assert.False(ModelsOf(sd).AddModel(NewModel("Engine", EngineFile, false), out error));
            Assert.True(error.IsError);
            // A null model is refused with InvalidArgument rather than an exception.
            Assert.False(ModelsOf(sd).AddModel(null, out error));
            Assert.Equal((int)ErrorCode.InvalidArgument, error.Code);
        }

        [Fact]
        public void PicksRemovesAndReloadsParametersAndSignals()
        {
            var sd = SystemDefinitionTests.NewDefinition();
            Model m = NewModel("Engine", EngineFile, false);
            Error error;
            ModelsOf(sd).AddModel(m, out error);
            // Built with importAll false, so nothing is imported yet. The section with all
            // parameters still lists all three.
            Assert.Empty(m.GetParametersSection().GetParameters(true));

            ModelParameter[] allParameters = m.GetSectionWithAllParameters().GetParameters(true);
            Assert.Equal(3, allParameters.Length);
            // Importing copies items out of the all-parameters section without removing them from
            // it, so the count there stays 3.
            Assert.True(m.ImportParameters(allParameters.Where(p => p.Name != "Limits")));
            Assert.Equal(3, m.GetSectionWithAllParameters().GetParameters(true).Length);
            // Importing all three again, including two already present, yields no duplicates. The
            // imported list keeps the file's order (Kp, Limits, Gain), not the order of the import
            // calls.
            Assert.True(m.ImportParameters(m.GetSectionWithAllParameters().GetParameters(true)));
            Assert.Equal(new[] { "Kp", "Limits", "Gain" }, m.GetParametersSection().GetParameters(true).Select(p => p.Name));
            Assert.True(m.ImportSignals(m.GetSectionWithAllSignals().GetSignals(true).Where(s => s.Name == "speeds")));
            // An imported signal sits under its group path. For example, the model path plus
            // "/Signals/Plant/Integrator/speeds" is trimmed to "Signals/Plant/Integrator/speeds".
            Assert.Equal("Signals/Plant/Integrator/speeds", RelativePath(m, m.GetSignalsSection().GetSignals(true).Single()));
            Assert.Equal(3, m.GetSectionWithAllSignals().GetSignals(true).Length);

            m.RemoveParameters(m.GetParametersSection().GetParameters(true).Where(p => p.Name != "Gain"));
            Assert.Equal(new[] { "Gain" }, m.GetParametersSection().GetChildren().Select(c => c.Name));
            m.RemoveSignals(m.GetSignalsSection().GetSignals(true));
            Assert.Empty(m.GetSignalsSection().GetChildren());

            // After the removals above, this call refills both sections to three items each.
            m.RefreshModelInformation(false, true, true);
            Assert.Equal(3, m.GetParametersSection().GetParameters(true).Length);
            Assert.Equal(3, m.GetSignalsSection().GetSignals(true).Length);

            // A fresh folder named by a Guid keeps runs from colliding on the copied file.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string v2 = Path.Combine(folder, "Engine.so");
            // Drops every line that mentions Load, Limits or speeds, producing a model without
            // that inport, parameter and signal.
            File.WriteAllLines(v2, File.ReadAllLines(EngineFile).Where(l => !l.Contains("Load") && !l.Contains("Limits") && !l.Contains("speeds")));
            string[] gone;
            m.ReloadModelFromPath(v2, out gone);
            // gone lists the relative paths of imported items that vanished, and the path now
            // points at the new file.
            Assert.Equal(new[] { "Inports/Load", "Parameters/Controller/Limits", "Signals/Plant/Integrator/speeds" }, gone);
            Assert.Equal(new[] { "Kp", "Gain" }, m.GetParametersSection().GetParameters(true).Select(p => p.Name));
            Assert.Equal(v2, m.DLLPath.Path);
            Assert.Equal(2, m.GetSectionWithAllSignals().GetSignals(true).Length);

            // Rewrites the error signal's dimensions from 1x1 to 0x1. Reloading such a file throws
            // instead of returning a result.
            File.WriteAllText(v2, File.ReadAllText(EngineFile).Replace("error | 0 | 1x1", "error | 0 | 0x1"));
            Assert.Throws<ArgumentException>(() => m.ReloadModelFromPath(v2, out gone));
            // The setter rejects a negative execution group with ArgumentException.
            Assert.Throws<ArgumentException>(() => m.ModelExecutionGroup = -1);
        }

        /// <summary>
        /// The +1 skips the slash after the model path. The node must lie under m, or the result is
        /// wrong or Substring throws.
        /// </summary>
        private static string RelativePath(Model m, BaseNode node)
        {
            return node.NodePath.Substring(m.NodePath.Length + 1);
        }

        [Fact]
        public void DetailsRelativePathRenameAndParameterFile()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // The definition's file lives in the temp folder, so a model file placed in that same
            // folder can be stored by relative path.
            var sd = SystemDefinitionTests.NewDefinition(Path.Combine(folder, "Demo.nivssdf"));
            Model m = NewModel("Engine", EngineFile, true);
            Error error;
            ModelsOf(sd).AddModel(m, out error);

            // A dictionary of text values keyed by display labels.
            var details = m.GetModelDetails();
            Assert.Equal("64", details["Bitness"]);
            Assert.Equal("1000", details["Model rate (Hz)"]);
            Assert.Equal(new FileInfo(EngineFile).Length.ToString(), details["File size (bytes)"]);
            // Parsed with the invariant culture. The result is compared with the local last-write
            // time within one second rather than exactly.
            DateTime modified = DateTime.Parse(details["Modification date/time"], CultureInfo.InvariantCulture);
            Assert.True(Math.Abs((modified - File.GetLastWriteTime(EngineFile)).TotalSeconds) < 1);

            string copy = Path.Combine(folder, "Engine.so");
            File.Copy(EngineFile, copy);
            string[] gone;
            // The copy has the same content, so nothing is reported gone. Because it sits beside
            // the definition file, the path is stored relative as just "Engine.so".
            m.ReloadModelFromPath(copy, out gone);
            Assert.Empty(gone);
            Assert.Equal("Engine.so", m.DLLPath.Path);
            Assert.Equal(DependentFileType.Relative, m.DLLPath.Type);
            Assert.Equal(3, ModelsOf(sd).GetModels().Single().GetSectionWithAllParameters().GetParameters(true).Length);

            // Renaming under Model scope rewrites every expression with the new name, including
            // the ungrouped Gain, which becomes "Motor/Gain".
            m.GlobalParameterScope = GlobalParameterScopes.Model;
            Assert.True(m.RenameNode("Motor"));
            Assert.Equal(new[] { "Motor/Controller/Kp", "Motor/Controller/Limits", "Motor/Gain" },
                m.GetParametersSection().GetParameters(true).Select(p => p.Expression));

            SimulationModels simulationModels = sd.Root.GetTargets().GetTargetList()[0].GetSimulationModels();
            simulationModels.ApplyParameterFile = true;
            simulationModels.ParameterFile = Path.Combine(folder, "parameters.txt");
            simulationModels.ParameterAliasFile = Path.Combine(folder, "aliases.txt");
            simulationModels.ParameterFileDelimiter = Delimiter.Comma;
            Assert.Equal(Path.Combine(folder, "parameters.txt"), simulationModels.ParameterFile);
            Assert.Equal(Delimiter.Comma, simulationModels.ParameterFileDelimiter);
            // Clears only the alias file, leaving it as an empty string.
            simulationModels.RemoveParameterAliasFile();
            Assert.Equal("", simulationModels.ParameterAliasFile);
            // Turning the parameter file off also clears its path and resets the delimiter to Tab,
            // undoing the Comma set above.
            simulationModels.ApplyParameterFile = false;
            Assert.Equal("", simulationModels.ParameterFile);
            Assert.Equal(Delimiter.Tab, simulationModels.ParameterFileDelimiter);
        }

        [Fact]
        public void RefusesUncompiledAndMissingModels()
        {
            // Refused in the constructor itself, before any AddModel call, because the file is not
            // a compiled model.
            var uncompiled = Assert.Throws<VeriStandException>(() => NewModel("Engine", "engine.mdl", true));
            Assert.Equal((int)ErrorCode.ModelExceptionImportModel, uncompiled.Error.Code);
            Assert.Contains("does not support uncompiled", uncompiled.Message);

            // A random name under the temp folder, so the file surely does not exist.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".so");
            var notLoaded = Assert.Throws<VeriStandException>(() => NewModel("Engine", missing, true));
            Assert.Equal((int)ErrorCode.ModelExceptionImportModel, notLoaded.Error.Code);
            Assert.Contains("Failed to load " + missing, notLoaded.Message);
        }
    }
}
