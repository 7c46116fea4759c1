// Stand-in for NI VeriStand's NationalInstruments.VeriStand.SystemStorage assembly (not available here);
// written from its callers in src/. Enumerations of the system-definition store.
namespace NationalInstruments.VeriStand.SystemStorage
{
    public enum DocumentTypeContent
    {
        BaseNode,
        CustomDeviceContent,
    }

    public enum NodeType
    {
        Section = 0,
        Channel = 1,
        Waveform = 2,
        Alias = 3,
        SECTION = Section,
        CHANNEL = Channel,
        WAVEFORM = Waveform,
    }

    public enum PropertyContent
    {
        Boolean,
        Double,
        String,
        I16,
        I32,
        I64,
        U16,
        U32,
        U64,
        BinaryString,
        DoubleArray,
        StringArray,
        I32Array,
        U32Array,
        Variant,
        Dictionary,
        DictionaryArray,
        DependentNode,
        DependentFile,
        DataSource,
    }

    public enum DependentFilePropertyType
    {
        Absolute,
        Relative,
        ToAppDataDir,
        ToCommonDocDir,
        TargetDependantFileRoot,
        ReadFileVersioned,
    }

    public enum WaveformTypeDataType
    {
        Double,
        PluginWaveform,
    }

    /// <summary>
    /// What adding a node does when its parent already has a child of that name. The many names of the
    /// callers stand for four behaviours: fail (throw a VeriStandException, the default), skip (keep the
    /// existing node), replace (the new node takes the existing one's place) and rename (give the new node
    /// a unique name).
    /// </summary>
    public enum DuplicateOp
    {
        Fail = 0,
        Abort, BlockDouble, ClonedAdd, DI_DUPLICATE_OP_ERROR, DUPLICATE_ERROR, DUPLICATE_INFEASIBLE, DupOpThrow,
        DuplicateOpThrowOnDuplicate, Error, ErrorIfExisting, NoDuplication, RaiseError, STOP, Throw, ThrowError,
        Warning,
        Skip, DoNothing, Ignore, NONE, ReturnWithNoChange, SkipDuplicates, Reference,
        ForceReplace, Override, Overwrite, Overwritte, REPLACE, Update,
        Rename, eChangeNameToUnique, Auto,
    }

    /// <summary>
    /// The traversal modes that the callers name. The store walks children in their order, and a deep walk
    /// visits each node before its children (pre-order), whatever the mode.
    /// </summary>
    public enum TraversalMode
    {
        OneLevel, PreOrder, Deep, BreadthFirst, Breadth_First, ChangeOnlyRecursive, Channel, Children,
        ChildrenByReference, ChildrenOnly, Depth, DepthFirst, DepthFirstTopDownNoRecursion, Depth_First,
        ExecutionOrder, FolderFirst, HierarchyImports, Immediate, ImmediateChildrenOnly, ImmediateOnly,
        LevelOrder, Linear, ListsOnly, Logical, ModeFolders, ModeNonHidden, NODE_GET_DIRECT_CHILDREN, NoChildren,
        NoRecurse, NonRecursive, Recursive, Scale, Section, Shallow, ShallowBypass, ShallowChildren, TypeGUID,
    }
}
