// Stand-in for NI VeriStand's NationalInstruments.VeriStand.DAQPlugin assembly (not available here); written from its callers in src/.
namespace NationalInstruments.VeriStand.DAQPlugin
{
    /// <summary>
    /// A DAQ plug-in definition file (System Explorer/DAQ Plugins/*.xml): one measurement or generation type and
    /// the settings it adds to a DAQ channel.
    /// </summary>
    public class DAQPlugin
    {
        private const string NotImplementedMessage = "DAQ plug-in stand-in: not implemented yet";

        public DAQPluginVersion Version { get; set; }

        public DAQPluginPlugin Plugin { get; set; }

        /// <summary>
        /// Gets the plug-in defined by a file. Returns false, with a message, when the file cannot be read.
        /// </summary>
        public static bool GetPluginFromCache(string pluginFile, out DAQPlugin plugin, out string message)
        {
            plugin = null;
            message = NotImplementedMessage;
            return false;
        }
    }

    public class DAQPluginVersion
    {
        public uint Major { get; set; }

        public uint Minor { get; set; }

        public uint Fix { get; set; }

        public uint Build { get; set; }
    }

    public class DAQPluginPlugin
    {
        public PluginType PluginType { get; set; }

        public string PluginName { get; set; }

        public DAQPluginNode Node { get; set; }
    }

    public class DAQPluginNode
    {
        /// <summary>
        /// The plug-in GUID that a DAQ channel refers to.
        /// </summary>
        public string GUID { get; set; }

        public double[] InitialValue { get; set; }

        public DAQPluginUnits Units { get; set; }

        public DAQPluginProperties Properties { get; set; }
    }

    public class DAQPluginUnits
    {
        /// <summary>
        /// Either a string (fixed units) or an <see cref="Enumerations"/> (choice of units with a default).
        /// </summary>
        public object Item { get; set; }
    }

    public class DAQPluginProperties
    {
        public Setting[] Setting { get; set; }
    }
}
