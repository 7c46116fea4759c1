/*
 * Models a read-only channel for model time step duration, measured in microseconds, built on a
 * node with its own type GUID.
 */
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Model/Time Step Duration.
    /// </summary>
    public class TimeStepDuration : Channel
    {
        internal TimeStepDuration(ChannelType node)
            : base()
        {
            this.myNode = node;
        }

        internal TimeStepDuration(string name) : base()
        {
            this.myNode = new ChannelType(name, "8e7cc8ad-0a9f-4b63-b5f0-59c025358253");
            this.Initialize ();

            this._Description = Properties.Resources.ModelTimeStepDurationDescription;
            // Assigned after Initialize, so it replaces any flags Initialize set with readable
            // only.
            this._BitFields = K_READABLE;
            this._Units = "usec";
        }
    }
}
