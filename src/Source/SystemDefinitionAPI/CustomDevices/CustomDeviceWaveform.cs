using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a WDM custom device waveform section of the system definition.
    /// </summary>
    public class CustomDeviceWaveform : CustomDeviceBase
    {
        #region Constructors
        public CustomDeviceWaveform(string name, string guid, WaveformTypeDataType dataType)
            :base()
        {
            // The node's own type GUID is fixed. The caller's guid is stored separately through
            // _TypeGUID, after Initialize has run on the new node.
            myNode = new WaveformType(name, "03D3BD9C-1485-13A6-56C5FB7EB2768A98",  dataType);
            Initialize();
            _TypeGUID = guid;
        }
        #endregion

        #region Internal/Protected constructors

        internal CustomDeviceWaveform(BaseNodeType node)
        {
            // The cast throws InvalidCastException when the node is not a WaveformType.
            myNode = (WaveformType)node;
        }

        ~CustomDeviceWaveform()
        {
            myNode = null;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the units.
        /// </summary>
        /// <value>
        /// The units.
        /// </value>
        public string Units
        {
            get
            {
                // Units and DataType are read and written as members of the WaveformType node, not
                // as named properties.
                return ((WaveformType)myNode).Units;
            }
            set
            {
                ((WaveformType)myNode).Units = value;
            }
        }

        /// <summary>
        /// Gets or sets the data type.
        /// </summary>
        /// <value>
        /// The data type.
        /// </value>
        public WaveformTypeDataType DataType
        {
            get
            {
                return ((WaveformType)myNode).DataType;
            }
            set
            {
                ((WaveformType)myNode).DataType = value;
            }
        }
        #endregion
    }
}
