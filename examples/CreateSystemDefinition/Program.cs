using System;
using System.IO;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;

// Creates a system definition with two targets and a few user channels, prints its tree and tries to save it.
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

        Print(definition.Root, 0);

        string saveError;
        bool saved = definition.SaveSystemDefinitionFile(out saveError);
        Console.WriteLine(saved ? "Saved to " + path : "Not saved: " + saveError);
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
