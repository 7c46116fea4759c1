using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.XMLReader;
using System;
using System.Linq;
namespace NationalInstruments.VeriStand.SystemDefinitionAPI{
/// <summary>
/// Chassis section. The chassis master is recorded twice: once as "Master type" on this node, and
/// once as the full set of master properties on exactly one DAQ, FPGA or Timing and Sync device
/// node.
/// </summary>
public class Chassis : Section { //Section
   private const string K_CHASSIS_MASTER_TYPE_U32 = "Master type";
   private const string K_CHASSIS_MASTER_CLOCK_SOURCE_U16 = "Chassis master clock source";
   private const string K_CHASSIS_MASTER_EXPORT_SAMPLE_CLOCK_U16 = "Chassis master export sample clock";
   private const string K_CHASSIS_MASTER_TRIGGER_LINE_U16 = "Chassis master trigger line";
   private const string K_CHASSIS_MASTER_SLOPE_I32 = "Chassis master slope";
   private const string K_CHASSIS_MASTER_EXPORT_CLOCK_ON_LINE_U16 = "Chassis master export clock on line";
   private const string K_CHASSIS_MASTER_ACTIVE_EDGE_I32 = "Chassis master active edge";
   private const string K_CHASSIS_MASTER_START_TRIGGER_LINE_U16 = "Chassis Master export start trigger on line";
   private const string K_CHASSIS_MASTER_START_TRIGGER_U16 = "Chassis Master export start trigger";
        /// <summary>
        /// Removes all nine chassis master properties from one device node. Any key added to the
        /// constants above must also be removed here, or it outlives a change of master.
        /// </summary>
        private void ResetPropertyOnBaseNode(ref BaseNodeType baseNode)
        {
            baseNode.RemoveProperty(K_CHASSIS_MASTER_TYPE_U32);
            baseNode.RemoveProperty(K_CHASSIS_MASTER_CLOCK_SOURCE_U16);
            baseNode.RemoveProperty(K_CHASSIS_MASTER_EXPORT_SAMPLE_CLOCK_U16);
            baseNode.RemoveProperty(K_CHASSIS_MASTER_TRIGGER_LINE_U16);
            baseNode.RemoveProperty(K_CHASSIS_MASTER_SLOPE_I32);
            baseNode.RemoveProperty(K_CHASSIS_MASTER_EXPORT_CLOCK_ON_LINE_U16);
            baseNode.RemoveProperty(K_CHASSIS_MASTER_ACTIVE_EDGE_I32);
            baseNode.RemoveProperty(K_CHASSIS_MASTER_START_TRIGGER_LINE_U16);
            baseNode.RemoveProperty(K_CHASSIS_MASTER_START_TRIGGER_U16);
        }

        /// <summary>
        /// Strips master properties from every DAQ, FPGA and Timing and Sync device, but leaves
        /// this chassis node alone. XNET and Data Sharing devices are never touched. The DAQ, FPGA
        /// and Timing and Sync sections must exist, because a missing one makes its getter return
        /// null and the call on it throws.
        /// </summary>
        private void ResetChassisMasterConfiguration()
        {
            var daq = GetDAQ();
            var daqList = daq.GetDeviceList();
            foreach (var device in daqList)
            {
                ResetPropertyOnBaseNode(ref device.myNode);
            }
            var fpga = GetFPGA();
            var fpgaList = fpga.GetFPGADeviceList();
            foreach (var device in fpgaList)
            {
                ResetPropertyOnBaseNode(ref device.myNode);
            }
            var timingAndSync = GetTimingAndSync();
            var timingAndSyncList = timingAndSync.GetTimingAndSyncDeviceList();
            foreach (var device in timingAndSyncList)
            {
                ResetPropertyOnBaseNode(ref device.myNode);
            }
        }

        /// <summary>
        /// Clears any previously-set chassis master setting.  Removes the "Master type" property from the Chassis and from all Target (DAQ, FPGA, Timing and Sync) devices.
        /// </summary>
        public void ClearChassisMasterDevice()
        {
            // Devices are cleared first, then the chassis node's own "Master type", which the
            // reset helper does not remove.
            ResetChassisMasterConfiguration();
            myNode.RemoveProperty(K_CHASSIS_MASTER_TYPE_U32);
        }


        /// <summary>
        /// Designates the Chassis master as a device on the <paramref name="DAQ"/> target.  Removes any previously assigned Chassis master, if any.  Returns true on success, and false on failure.
        /// </summary>
        /// <param name="DAQName">The name of the DAQ target to designate as the master timing source.</param>
        /// <param name="clkSrc">Clock source.</param>
        /// <param name="activeEdge">Clock active edge.</param>
        /// <param name="exportClk">Export sample clock.</param>
        /// <param name="exportClkToLine">Export clock to line.</param>
        /// <param name="triggerLine">Trigger line.</param>
        /// <param name="triggerSlope">Trigger slope.</param>
        /// <param name="startTrigger">Export start trigger.</param>
        /// <param name="startTriggerLine">Export start trigger to line.</param>
        /// <returns>True on success, false on failure.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool SetChassisMasterToDAQ(string DAQName, DAQCM_Clock_Source clkSrc, DAQCM_Active_Edge activeEdge, DAQCM_Export_Sample_Clock exportClk, DAQCM_Export_Clk_On_Line exportClkToLine,
                                        DAQCM_Trigger_Line triggerLine, DAQCM_Slope triggerSlope, DAQCM_Export_Start_Trigger startTrigger, DAQCM_Export_StartTrigger_On_Line startTriggerLine)
        {
            Error error;
            return SetChassisMasterToDAQ(DAQName, clkSrc, activeEdge, exportClk, exportClkToLine, triggerLine, triggerSlope, startTrigger, startTriggerLine, out error);
        }

        /// <summary>
        /// Designates the Chassis master as a device on the <paramref name="DAQ"/> target.  Removes any previously assigned Chassis master, if any.  Returns true on success, and false on failure.
        /// </summary>
        /// <param name="DAQName">The name of the DAQ target to designate as the master timing source.</param>
        /// <param name="clkSrc">Clock source.</param>
        /// <param name="activeEdge">Clock active edge.</param>
        /// <param name="exportClk">Export sample clock.</param>
        /// <param name="exportClkToLine">Export clock to line.</param>
        /// <param name="triggerLine">Trigger line.</param>
        /// <param name="triggerSlope">Trigger slope.</param>
        /// <param name="startTrigger">Export start trigger.</param>
        /// <param name="startTriggerLine">Export start trigger to line.</param>
        /// <param name="error">An error object containing error information from the method's execution.  NoError on success, a non-zero error code on failure.</param>
        /// <returns>True on success, false on failure.</returns>
        public bool SetChassisMasterToDAQ(string DAQName, DAQCM_Clock_Source clkSrc, DAQCM_Active_Edge activeEdge, DAQCM_Export_Sample_Clock exportClk, DAQCM_Export_Clk_On_Line exportClkToLine,
                                        DAQCM_Trigger_Line triggerLine, DAQCM_Slope triggerSlope, DAQCM_Export_Start_Trigger startTrigger, DAQCM_Export_StartTrigger_On_Line startTriggerLine,
                                        out Error error)
        {
            // The lookup runs before any reset. If the name is not found, the call returns false
            // with the previous master still in place.
            var daqTarget = GetDAQ();
            var daqList = daqTarget.GetDeviceList();
            DAQDevice device = null;
            foreach (var item in daqList)
            {
                // Exact, case-sensitive string match, and the first device with that name wins.
                if (item.Name == DAQName)
                {
                    device = item;
                    break;
                }
            }
            if (device == null)
            {
                error = new Error((ErrorCode)PlatformStateError.PlatformStateMasterDeviceNotFound, "Could not find specified master device.");
                return false;
            }
            // Runs only after a device is found, so at most one device carries master properties
            // once this call succeeds.
            ResetChassisMasterConfiguration();
            // A DAQ master is stored as ChassisMasterType.Target on both the chassis and the
            // device, so both nodes agree on the master type.
            myNode.SetU32Property(K_CHASSIS_MASTER_TYPE_U32, (uint)ChassisMasterType.Target);
            device.myNode.SetU32Property(K_CHASSIS_MASTER_TYPE_U32, (uint)ChassisMasterType.Target);
            // Each enum is stored with the width named by its key suffix: U16 for lines, sources
            // and exports, I32 for the active edge and the slope.
            device.myNode.SetU16Property(K_CHASSIS_MASTER_CLOCK_SOURCE_U16, (UInt16)clkSrc);
            device.myNode.SetI32Property(K_CHASSIS_MASTER_ACTIVE_EDGE_I32, (Int32)activeEdge);
            device.myNode.SetU16Property(K_CHASSIS_MASTER_EXPORT_SAMPLE_CLOCK_U16, (UInt16)exportClk);
            device.myNode.SetU16Property(K_CHASSIS_MASTER_EXPORT_CLOCK_ON_LINE_U16, (UInt16)exportClkToLine);
            device.myNode.SetU16Property(K_CHASSIS_MASTER_TRIGGER_LINE_U16, (UInt16)triggerLine);
            device.myNode.SetI32Property(K_CHASSIS_MASTER_SLOPE_I32, (Int32)triggerSlope);
            device.myNode.SetU16Property(K_CHASSIS_MASTER_START_TRIGGER_U16, (UInt16)startTrigger);
            device.myNode.SetU16Property(K_CHASSIS_MASTER_START_TRIGGER_LINE_U16, (UInt16)startTriggerLine);
            error = Error.NoError;
            return true;
        }

        /// <summary>
        /// Designates the Chassis master as a device on the <paramref name="FPGA"/> target.  Removes any previously assigned Chassis master, if any.  Returns true on success, and false on failure.
        /// </summary>
        /// <param name="FPGAName">The name of the FPGA target device to designate as the master timing source.</param>
        /// <returns>True on success, false on failure.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool SetChassisMasterToFPGA(string FPGAName)
        {
            Error error;
            return SetChassisMasterToFPGA(FPGAName, out error);
        }

        /// <summary>
        /// Designates the Chassis master as a device on the <paramref name="FPGA"/> target.  Removes any previously assigned Chassis master, if any.  Returns true on success, and false on failure.
        /// </summary>
        /// <param name="FPGAName">The name of the FPGA target device to designate as the master timing source.</param>
        /// <param name="error">An error object containing error information from the method's execution.  NoError on success, a non-zero error code on failure.</param>
        /// <returns>True on success, false on failure.</returns>
        public bool SetChassisMasterToFPGA(string FPGAName, out Error error)
        {
            var fpgaTarget = GetFPGA();
            var fpgaList = fpgaTarget.GetFPGADeviceList();
            FPGADevice fpgaDevice = null;
            foreach (var item in fpgaList)
            {
                if (item.Name == FPGAName)
                {
                    fpgaDevice = item;
                    break;
                }
            }
            if (fpgaDevice == null)
            {
                error = new Error((ErrorCode)PlatformStateError.PlatformStateMasterDeviceNotFound, "Could not find specified master device.");
                return false;
            }
            // An FPGA master stores only the master type. Clock and trigger keys stay removed from
            // every device.
            ResetChassisMasterConfiguration();
            myNode.SetU32Property(K_CHASSIS_MASTER_TYPE_U32, (uint)ChassisMasterType.FPGA);
            fpgaDevice.myNode.SetU32Property(K_CHASSIS_MASTER_TYPE_U32, (uint)ChassisMasterType.FPGA);
            error = Error.NoError;
            return true;
        }

        /// <summary>
        /// Designates the Chassis master as a device on the <paramref name="TimingAndSync"/> target.  Removes any previously assigned Chassis master, if any.  Returns true on success, and false on failure.
        /// </summary>
        /// <param name="TimingAndSyncName">The name of the Timing and Sync target to designate as the master timing source.</param>
        /// <returns>True on success, false on failure.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool SetChassisMasterToTimingAndSync(string TimingAndSyncName)
        {
            Error error;
            // The result comes from the error rather than the returned bool. Both agree, because
            // the overload sets NoError exactly when it returns true.
            SetChassisMasterToTimingAndSync(TimingAndSyncName, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Designates the Chassis master as a device on the <paramref name="TimingAndSync"/> target.  Removes any previously assigned Chassis master, if any.  Returns true on success, and false on failure.
        /// </summary>
        /// <param name="TimingAndSyncName">The name of the Timing and Sync target to designate as the master timing source.</param>
        /// <param name="error">An error object containing error information from the method's execution.  NoError on success, a non-zero error code on failure.</param>
        /// <returns>True on success, false on failure.</returns>
        public bool SetChassisMasterToTimingAndSync(string TimingAndSyncName, out Error error)
        {
            var timingAndSyncTarget = GetTimingAndSync();
            var timingAndSyncList = timingAndSyncTarget.GetTimingAndSyncDeviceList();
            TimingAndSyncDevice timingAndSyncDevice = null;
            foreach (var item in timingAndSyncList)
            {
                if (item.Name == TimingAndSyncName)
                {
                    timingAndSyncDevice = item;
                    break;
                }
            }
            if (timingAndSyncDevice == null)
            {
                error = new Error((ErrorCode)PlatformStateError.PlatformStateMasterDeviceNotFound, "Could not find specified master device.");
                return false;
            }
            // Like the FPGA case, only the master type is written for a Timing and Sync master.
            ResetChassisMasterConfiguration();
            myNode.SetU32Property(K_CHASSIS_MASTER_TYPE_U32, (uint)ChassisMasterType.TimingAndSync);
            timingAndSyncDevice.myNode.SetU32Property(K_CHASSIS_MASTER_TYPE_U32, (uint)ChassisMasterType.TimingAndSync); 
            error = Error.NoError;
            return true;
        }

//'internal CLASSNAME(BaseNodeType node)' constructor goes here-----
internal Chassis(BaseNodeType node)
{
    // Throws InvalidCastException if the node is not a SectionType.
    myNode = (SectionType)node;
}
//'internal CLASSNAME(SectionType node)' constructor goes here-----
internal Chassis(SectionType node)
{
    myNode = node;
}
//'internal Chassis()' constructor goes here-----
internal Chassis()
{
   // Leaves the object without a node. Any member that reads myNode throws until one is assigned.
   myNode = null; 
}
//'public Constructor' constructor goes here-----
public Chassis(String Name)
{
    // This type GUID marks the node as a chassis section. The node must exist before Initialize,
    // which writes properties onto it.
    myNode = new SectionType(Name, "03D3BACD-1485-13A6-56E99D97B7543BAF");
    // Initialize sets the chassis "Master type" to Target, so a new chassis reports Target even
    // though no device carries master properties yet.
    Initialize();





// The five child sections are created with fixed display names. The getters below find them by
// type GUID, not by these names.
AddTimingAndSync(new TimingAndSync("Timing and Sync"));
AddDAQ(new DAQ("DAQ"));
AddFPGA(new FPGA("FPGA"));
AddXNET(new XNET("NI-XNET"));
AddDataSharing(new DataSharing("Data Sharing"));
}
~Chassis()
{
    myNode = null; 
}
internal override void Initialize()
{
   base.Initialize();
        myNode.SetU32Property(K_CHASSIS_MASTER_TYPE_U32, (uint)ChassisMasterType.Target);
}
public TimingAndSync GetTimingAndSync() {
  var childTypes = new string[]{"03D3BAED-1485-13A6-56E20B50F6E06D94"};
  // Recursive search that returns the first node whose type GUID matches, in traversal order, or
  // null if none matches.
  foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.Recursive)) {
    if (childTypes.Contains(node.TypeGUID)) {
      return (TimingAndSync)Utilities.BaseNodeFixType(new TimingAndSync(node));
    }
  }
  return null;
}
public DAQ GetDAQ() {
  var childTypes = new string[]{"77550612-1485-13A6-56570AB5032158E9"};
  foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.Recursive)) {
    if (childTypes.Contains(node.TypeGUID)) {
      return (DAQ)Utilities.BaseNodeFixType(new DAQ(node));
    }
  }
  return null;
}
public FPGA GetFPGA() {
  var childTypes = new string[]{"03D3B659-1485-13A6-5652D8A07328ECB7"};
  foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.Recursive)) {
    if (childTypes.Contains(node.TypeGUID)) {
      return (FPGA)Utilities.BaseNodeFixType(new FPGA(node));
    }
  }
  return null;
}
public XNET GetXNET() {
  var childTypes = new string[]{"6b693e6d-67b1-40b8-8108-4a4cc3147721"};
  foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.Recursive)) {
    if (childTypes.Contains(node.TypeGUID)) {
      return (XNET)Utilities.BaseNodeFixType(new XNET(node));
    }
  }
  return null;
}
public DataSharing GetDataSharing() {
  var childTypes = new string[]{"d56f3ac1-7b2c-422c-9d11-fd9cc7abf2a5"};
  foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.Recursive)) {
    if (childTypes.Contains(node.TypeGUID)) {
      return (DataSharing)Utilities.BaseNodeFixType(new DataSharing(node));
    }
  }
  return null;
}
internal bool AddTimingAndSync(TimingAndSync timingAndSync)
{
        // A null section is rejected and returns false without changing the node.
        if (timingAndSync == null)
        {
            return false;
        }
        else 	{
   // The child is added as a one-element array with the REPLACE duplicate option, and the add
   // result is passed back to the caller.
   var item = new [] { (SectionType)timingAndSync.myNode }; 
    return (myNode.AddMultipleSectionType(ref item, DuplicateOp.REPLACE));
    }}
internal bool AddDAQ(DAQ daq)
{
        if (daq == null)
        {
            return false;
        }
        else 	{
   var item = new [] { (SectionType)daq.myNode }; 
    return (myNode.AddMultipleSectionType(ref item, DuplicateOp.REPLACE));
    }}
internal bool AddFPGA(FPGA fpga)
{
        if (fpga == null)
        {
            return false;
        }
        else 	{
   var item = new [] { (SectionType)fpga.myNode }; 
    return (myNode.AddMultipleSectionType(ref item, DuplicateOp.REPLACE));
    }}
internal bool AddXNET(XNET xnet)
{
        if (xnet == null)
        {
            return false;
        }
        else 	{
   var item = new [] { (SectionType)xnet.myNode }; 
    return (myNode.AddMultipleSectionType(ref item, DuplicateOp.REPLACE));
    }}
internal bool AddDataSharing(DataSharing dataSharing)
{
        if (dataSharing == null)
        {
            return false;
        }
        else 	{
   var item = new [] { (SectionType)dataSharing.myNode }; 
    return (myNode.AddMultipleSectionType(ref item, DuplicateOp.REPLACE));
    }}
	
} // End Class -Section- 

//*********************************************************************************


public class Condition : Command { //Command

/// <summary>
/// The comparison is stored as an I32 under "Command.Comparison" and cast back to the enum on read.
/// </summary>
internal ConditionStepComparison _Comparison
{
	get	
	{
		Int32 val;
		myNode.GetI32Property("Command.Comparison", out val);
		return (ConditionStepComparison)val;
	}
	set {myNode.SetI32Property("Command.Comparison", (int)value);}
}

public ConditionStepComparison Comparison
{
	get	{ return _Comparison;} 
	set {_Comparison = value;}
}
/// <summary>
/// Switches the condition to a constant operand. Removing "Comparison Channel" leaves only one
/// operand source stored.
/// </summary>
public void SetValue(double Value)
{
    _ValueConstant = Value;
    _ValueIsConstant = true;
    myNode.RemoveProperty("Comparison Channel");
}
/// <summary>
/// Switches to a channel operand. "Command.Value1" keeps its previous number, so ValueIsConstant,
/// not ValueConstant, tells which operand applies. A null Value stores a null channel reference.
/// </summary>
public void SetValue(BaseNode Value)
{
    _ValueIsConstant = false;
    _ValueChannel = Value;
}
    
   
//'internal CLASSNAME(BaseNodeType node)' constructor goes here-----
internal Condition(BaseNodeType node)
{
    myNode = (SectionType)node;
}
//'internal CLASSNAME(SectionType node)' constructor goes here-----
internal Condition(SectionType node)
{
    myNode = node;
}
//'internal Condition()' constructor goes here-----
internal Condition()
{
   myNode = null; 
}
//'public Constructor' constructor goes here-----
public Condition(String Name, String Description, BaseNode Variable, ConditionStepComparison Comparison, Double Value, Command GotoLabel)
{
    // Both constructors share this type GUID. Initialize runs first so that its defaults (Greater,
    // 0.0, constant) are then overwritten by the arguments.
    myNode = new SectionType(Name, "f32eebe6-061f-487b-8d23-946e7a7024d0");
    Initialize();
   
    _Description = Description;
    _Variable = Variable;
    _Comparison = Comparison; 
    // Overload resolution picks SetValue(double) here and SetValue(BaseNode) in the other
    // constructor, which sets the constant flag to match.
    SetValue(Value);
    _GotoLabel = GotoLabel;
}
public Condition(String Name, String Description, BaseNode Variable, ConditionStepComparison Comparison, BaseNode Value, Command GotoLabel)
{
    myNode = new SectionType(Name, "f32eebe6-061f-487b-8d23-946e7a7024d0");
    Initialize();
   
    _Description = Description;
    _Variable = Variable;
    _Comparison = Comparison; 
    SetValue(Value);
    _GotoLabel = GotoLabel;
}
~Condition()
{
    myNode = null; 
}
internal override void Initialize()
{
   base.Initialize();
   // The defaults form a consistent constant operand of 0.0 with no channel reference set.
   myNode.SetDoubleProperty("Command.Value1", 0.0);
   _Comparison = ConditionStepComparison.Greater;
   myNode.SetBooleanProperty("Command.Value 1 Const", true);
   myNode.SetDependentNodeValue("Conditional Goto Label", String.Empty);
}//------------------------------------------------------------

internal virtual double _ValueConstant
  {
  get
   {
        double val;
  		myNode.GetDoubleProperty("Command.Value1", out val);
 		return val;
     }
   set { myNode.SetDoubleProperty("Command.Value1", value); }
  }
/// <summary>
/// Read-only, so the constant can only be changed through SetValue, which also sets the constant
/// flag.
/// </summary>
public virtual double ValueConstant
{
 get { return _ValueConstant; }
}
		 
internal virtual bool _ValueIsConstant
  {
  get
   {
        bool val;
  		myNode.GetBooleanProperty("Command.Value 1 Const", out val);
 		return val;
     }
   set { myNode.SetBooleanProperty("Command.Value 1 Const", value); }
  }
public virtual bool ValueIsConstant
{
 get { return _ValueIsConstant; }
}
		
internal virtual BaseNode _GotoLabel
  {
 	 get
      {
      BaseNodeType nd;
  	  myNode.GetDependentNodeValue("Conditional Goto Label", out nd);
// A missing dependent node reads back as null, not as an empty wrapper.
if(nd == null) {return null;}    else    {
	       	    return Utilities.BaseNodeFixType(new BaseNode(nd));
   	   }
   	  }
   	  // Assigning null stores a null dependent node, which reads back as null.
   	  set {  myNode.SetDependentNodeValue("Conditional Goto Label", value == null ? null : value.myNode);}
  }
public virtual BaseNode GotoLabel
  {
 	 get {return _GotoLabel;}
   	  set { _GotoLabel = value;}
  }
		 
internal virtual BaseNode _Variable
  {
 	 get
      {
      BaseNodeType nd;
  	  myNode.GetDependentNodeValue("Variable", out nd);
if(nd == null) {return null;}    else    {
	       	    return Utilities.BaseNodeFixType(new BaseNode(nd));
   	   }
   	  }
   	  set {  myNode.SetDependentNodeValue("Variable", value == null ? null : value.myNode);}
  }
public virtual BaseNode Variable
  {
 	 get {return _Variable;}
   	  set { _Variable = value;}
  }
		 
internal virtual BaseNode _ValueChannel
  {
 	 get
      {
      BaseNodeType nd;
  	  myNode.GetDependentNodeValue("Comparison Channel", out nd);
if(nd == null) {return null;}    else    {
	       	    return Utilities.BaseNodeFixType(new BaseNode(nd));
   	   }
   	  }
   	  set {  myNode.SetDependentNodeValue("Comparison Channel", value == null ? null : value.myNode);}
  }
/// <summary>
/// Read-only, so the channel can only be set through SetValue(BaseNode), which also clears the
/// constant flag.
/// </summary>
public virtual BaseNode ValueChannel
  {
 	 get {return _ValueChannel;}
  }
		 
	
} // End Class -Command- 

} // End Namespace
