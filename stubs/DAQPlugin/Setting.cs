// Stand-in for NI VeriStand's NationalInstruments.VeriStand.DAQPlugin assembly (not available here); written from its callers in src/.
namespace NationalInstruments.VeriStand.DAQPlugin
{
    /// <summary>
    /// One property that a DAQ plug-in adds to a channel.
    /// </summary>
    public class Setting
    {
        /// <summary>
        /// The name shown for the setting.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The name of the node property that holds the setting.
        /// </summary>
        public string ActualName { get; set; }

        public SettingValue Value { get; set; }
    }

    /// <summary>
    /// The type of a setting and its default; only the member that matches <see cref="DataType"/> is set.
    /// </summary>
    public class SettingValue
    {
        public ValueDataType DataType { get; set; }

        public TypedDefault<string> String { get; set; }

        public TypedDefault<double> Double { get; set; }

        public TypedDefault<ulong> U64 { get; set; }

        public TypedDefault<uint> U32 { get; set; }

        public TypedDefault<ushort> U16 { get; set; }

        public TypedDefault<long> I64 { get; set; }

        public TypedDefault<int> I32 { get; set; }

        public TypedDefault<short> I16 { get; set; }

        public TypedDefault<bool> Boolean { get; set; }

        public Enumerations Enumerations { get; set; }
    }

    public class TypedDefault<T>
    {
        public T Default { get; set; }
    }

    /// <summary>
    /// A list of named values with the name of the default one. A value without an explicit number is the
    /// previous value plus one (the first is 0).
    /// </summary>
    public class Enumerations
    {
        public string Default { get; set; }

        public Enum[] Enum { get; set; }
    }

    public class Enum
    {
        public string Name { get; set; }

        public int Value { get; set; }

        /// <summary>
        /// True when <see cref="Value"/> was given explicitly.
        /// </summary>
        public bool ValueSpecified { get; set; }
    }
}
