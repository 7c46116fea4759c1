using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a WDM section node in the system definition file.<br />
    /// This class is extended by counter output generations including
    /// pulse generation and toggle.
    /// </summary>
    public class DAQCounterOutput : DAQSectionType
    {
        #region Constructors
        internal DAQCounterOutput(BaseNodeType node)
            : base(node)
        {
            // The check runs after the base constructor has already wrapped the node. Any node
            // with a different type GUID is rejected with InvalidCastException.
            if (node.TypeGUID != "752db777-ef6c-46ec-bfb0-124f3214f4d1")
            {
                throw new System.InvalidCastException(Properties.Resources.InvalidNodeType);
            }
        }
        
        /// <summary>
        /// New sections get the same type GUID that the node constructor checks for, so FromNode
        /// can later accept them.
        /// </summary>
        internal protected DAQCounterOutput(string name, string pluginGUID)
            : base(name, pluginGUID, "752db777-ef6c-46ec-bfb0-124f3214f4d1")
        {
        }

        internal static DAQCounterOutput FromNode(BaseNodeType node)
        {
            // The node is wrapped once to read MeasurementType. Only pulse generation is rewrapped
            // as its subclass; every other counter output stays a DAQCounterOutput.
            DAQCounterOutput output = new DAQCounterOutput(node);
            return output.MeasurementType == DAQMeasurementType.CounterOutputPulseGeneration ? new DAQPulseGeneration(node) : output;
        }
        #endregion
    }

}
