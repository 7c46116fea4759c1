using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a  WDM section node in the system definition file.<br />
    /// This class is extended by counter input measurements that include
    /// pulse counting, pulse measurement, and period measurement.
    /// </summary>
    public class DAQCounterInput : DAQSectionType
    {
        #region Constructors
        internal DAQCounterInput(BaseNodeType node)
            : base(node)
        {
            // The check runs after the base constructor has already wrapped the node. Any node
            // with a different type GUID is rejected with InvalidCastException.
            if (node.TypeGUID != "cb007fea-be21-4d5d-955c-7b79ed787936")
            {
                throw new System.InvalidCastException(Properties.Resources.InvalidNodeType);
            }
        }

        /// <summary>
        /// New sections get the same type GUID that the node constructor checks for, so FromNode
        /// can later accept them.
        /// </summary>
        internal protected DAQCounterInput(string name, string pluginGUID)
            : base(name, pluginGUID, "cb007fea-be21-4d5d-955c-7b79ed787936")
        {
        }

        internal static DAQCounterInput FromNode(BaseNodeType node)
        {
            // The node is wrapped once to read MeasurementType. Only pulse measurement is
            // rewrapped as its subclass; every other counter input stays a DAQCounterInput.
            DAQCounterInput input = new DAQCounterInput(node);
            return input.MeasurementType == DAQMeasurementType.CounterInputPulseMeasurement ? new DAQPulseMeasurement(node) : input;
        }
        #endregion
    }
}
