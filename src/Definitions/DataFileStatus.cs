/*
 * Defines a scalar status channel that only this assembly can create, which Initialize fills with
 * a fixed description, read, fault and scale flags, a 1-by-1 shape, a zero default and empty
 * units.
 */
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{   
    public class DataFileStatus : Channel
    {
        internal DataFileStatus(SystemStorage.BaseNodeType node)
        {
            myNode = (SystemStorage.ChannelType)node;
        }

        internal DataFileStatus(SystemStorage.ChannelType node)
        {
            myNode = node;
        }

        internal DataFileStatus()
        {
            myNode = null;
        }

        internal DataFileStatus(string Name)
        {
            myNode = new SystemStorage.ChannelType(Name, "24e92ec7-adb8-470b-91b3-15f8be6f596a");
            Initialize();
        }

        ~DataFileStatus()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
            this._Description = "The status specifies the state of the process.";
             // The write flag is left out, so clients can read the status but not write it.
             this._BitFields = Channel.K_READABLE | Channel.K_FAULTABLE | Channel.K_SCALABLE;
             this._RowDimensions = 1;
             this._ColumnDimensions = 1;
             // This one-element array of 0.0 matches the 1-by-1 dimensions set just above.
             this._DefaultValue = new double[1];
             this._Units = string.Empty;    
        }
    }
}
