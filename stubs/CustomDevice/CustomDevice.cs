// Stand-in for NI VeriStand's NationalInstruments.VeriStand.CustomDevice assembly (not available here); written from its callers in src/.
namespace NationalInstruments.VeriStand.CustomDevice
{
    /// <summary>
    /// A custom device definition: how its driver runs, its driver VI, its timing source VIs and the files it
    /// depends on.
    /// </summary>
    public class CustomDevice
    {
        public CustomDeviceType Type { get; set; }

        public string Version { get; set; }

        public CustomDeviceCustomDeviceVI CustomDeviceVI { get; set; }

        public CustomDeviceTimingSource TimingSource { get; set; }

        public CustomDeviceDependency[] Dependencies { get; set; }
    }

    /// <summary>
    /// How the driver of a custom device runs; the numbers are those of the API's CDDriverExecMode, which src/
    /// converts this to.
    /// </summary>
    public enum CustomDeviceType
    {
        Asynchronous = 0,
        InlineHWInterface = 1,
        InlineModelInterface = 2,
        InlineTimingAndSync = 3,
        AsynchronousTimingAndSync = 4
    }

    /// <summary>
    /// What a <see cref="Path"/> is relative to.
    /// </summary>
    public enum PathType
    {
        Absolute,
        Install,
        CommonApplication,
        CommonDocument
    }

    /// <summary>
    /// A file path and what it is relative to.
    /// </summary>
    public class Path
    {
        public string Path1 { get; set; }

        public PathType Type { get; set; }
    }

    /// <summary>
    /// The operating systems a file is meant for, as text such as "Windows" or "PharLap &amp; Windows".
    /// Unset, it means all of them ("All").
    /// </summary>
    public struct SupportedTarget
    {
        private readonly string _name;

        public SupportedTarget(string name)
        {
            _name = name;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(_name) ? "All" : _name;
        }
    }

    public class CustomDeviceDependency
    {
        public Path Source { get; set; }

        public string RealTimeSystemDestination { get; set; }

        public string Version { get; set; }

        public bool ForceDownload { get; set; }

        public SupportedTarget SupportedTarget { get; set; }
    }

    public class CustomDeviceCustomDeviceVI
    {
        public CustomDeviceCustomDeviceVISource Source { get; set; }

        public CustomDeviceCustomDeviceVISource1[] SourceDistribution { get; set; }

        public CustomDeviceCustomDeviceVIRealTimeSystemDestination RealTimeSystemDestination { get; set; }
    }

    public class CustomDeviceCustomDeviceVISource : Path
    {
    }

    public class CustomDeviceCustomDeviceVISource1
    {
        public Path Source { get; set; }

        public string RealTimeSystemDestination { get; set; }

        public SupportedTarget SupportedTarget { get; set; }
    }

    public class CustomDeviceCustomDeviceVIRealTimeSystemDestination
    {
        public string Value { get; set; }
    }

    public class CustomDeviceTimingSource
    {
        public bool HasTimingSourceCapability { get; set; }

        public CustomDeviceTimingSourceSource[] SourceDistribution { get; set; }

        public CustomDeviceTimingSourcePaths Paths { get; set; }
    }

    public class CustomDeviceTimingSourceSource
    {
        public Path Location { get; set; }

        public string Version { get; set; }

        public string RealTimeSystemDestination { get; set; }

        public SupportedTarget SupportedTarget { get; set; }
    }

    public class CustomDeviceTimingSourcePaths
    {
        public Path Source { get; set; }

        public string RealTimeSystemDestination { get; set; }
    }
}
