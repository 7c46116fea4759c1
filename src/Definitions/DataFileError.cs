/*
 * Defines a scalar, read-only error channel that only this assembly can create, which Initialize
 * fills with a fixed description, flags, a 1-by-1 shape, a zero default and empty units.
 */
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class DataFileError : Channel
    {
        internal DataFileError(SystemStorage.BaseNodeType node)
        {
            myNode = (SystemStorage.ChannelType)node;
        }

        internal DataFileError(SystemStorage.ChannelType node)
        {
            myNode = node;
        }

        internal DataFileError()
        {
            myNode = null;
        }

        internal DataFileError(string Name)
        {
            myNode = new SystemStorage.ChannelType(Name, "7965545b-a94b-4683-aaff-56f96b858c49");
            Initialize();
        }

        ~DataFileError()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
             this._Description = "The error specifies the most recent error.";
             // The write flag is left out, so clients can read, fault and scale this channel but
             // not write it.
             this._BitFields = Channel.K_READABLE | Channel.K_FAULTABLE | Channel.K_SCALABLE;
             this._RowDimensions = 1;
             this._ColumnDimensions = 1;
             // A new one-element array holds 0.0, so the error channel starts at zero.
             this._DefaultValue = new double[1];
             this._Units = string.Empty;
        }
    }
}
