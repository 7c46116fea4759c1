// Stand-in for NI VeriStand's NationalInstruments.VeriStand.DAQPlugin assembly (not available here); written from its callers in src/.
namespace NationalInstruments.VeriStand.DAQPlugin
{
    /// <summary>
    /// The kind of DAQ channel a plug-in applies to (the Type attribute of a plug-in file); a Both plug-in applies
    /// to every kind.
    /// </summary>
    public enum PluginType
    {
        AnalogInput,
        AnalogOutput,
        CounterInput,
        CounterOutput,
        Channel,
        Both
    }

    /// <summary>
    /// The type of a plug-in setting.
    /// </summary>
    public enum ValueDataType
    {
        String,
        Doubles,
        U64S,
        U32S,
        U16S,
        I64S,
        I32S,
        I16S,
        Enumerations,
        Booleans
    }
}
