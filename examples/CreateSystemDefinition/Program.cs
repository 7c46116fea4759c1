using System;
using System.IO;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;

// Creates a system definition with two targets, a few user channels and an imported model, prints its tree and tries to save it;
// then opens the shipped Demo.nivssdf and prints part of it.
class Program
{
    static void Main()
    {
        string path = Path.Combine(Path.GetTempPath(), "Example.nivssdf");
        var definition = new SystemDefinition("Example", "An example system definition", "example", "1.0.0.0", "Controller", "Linux_x64", path);

        Error error;
        definition.Root.GetTargets().AddTarget(new Target("Second Target", "Windows"), out error);
        UserChannels userChannels = definition.Root.GetTargets().GetTargetList()[0].GetUserChannels();
        foreach (string name in new[] { "Speed", "Torque", "Temperature" })
        {
            userChannels.AddNewUserChannel(name, "A user channel", "units", 0.0, out error);
        }

        // Import the model file that ships with the example into the first target.
        var model = new Model("Engine", "An example model", Path.Combine(AppContext.BaseDirectory, "Engine.so"),
            Model.AutomaticProcessorValue, 1, 1, true, true, "", true, "", false);
        definition.Root.GetTargets().GetTargetList()[0].GetSimulationModels().GetModels().AddModel(model, out error);
        Console.WriteLine("Model {0}: {1} parameters, {2} signals", model.Name,
            model.GetParametersSection().GetParameters(true).Length, model.GetSignalsSection().GetSignals(true).Length);

        Print(definition.Root, 0);

        string saveError;
        bool saved = definition.SaveSystemDefinitionFile(out saveError);
        Console.WriteLine(saved ? "Saved to " + path : "Not saved: " + saveError);

        // Open the system definition file that ships with the example and print part of it.
        var demo = new SystemDefinition(Path.Combine(AppContext.BaseDirectory, "Demo.nivssdf"));
        Target target = demo.Root.GetTargets().GetTargetList()[0];
        Console.WriteLine("{0}: target {1} at {2}", demo.Root.Name, target.Name, target.IPAddress);
        Print(target.GetUserChannels(), 1);
        foreach (Alias alias in demo.Root.GetAliases().GetAliasesList())
        {
            Console.WriteLine("  alias {0} -> {1}", alias.Name, alias.LinkedChannel.NodePath);
        }
    }

    static void Print(BaseNode node, int depth)
    {
        if (node is SystemChannels)
        {
            Console.WriteLine("{0}{1} ({2} channels)", new string(' ', depth * 2), node.Name, node.GetChildren().Length);
            return;
        }
        Console.WriteLine("{0}{1} [{2}]", new string(' ', depth * 2), node.Name, node.GetType().Name);
        foreach (BaseNode child in node.GetChildren())
        {
            Print(child, depth + 1);
        }
    }
}
