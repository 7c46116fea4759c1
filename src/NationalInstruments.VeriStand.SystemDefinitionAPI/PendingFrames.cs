/*
 * Wraps a channel node as a pending-frames channel. The name-only constructor builds a new channel
 * node with a fixed type GUID and applies Initialize. The other constructors wrap an existing node
 * or none.
 */
using System;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// PendingFrames channel element of the CD
    /// </summary>
    public class PendingFrames : Channel
    {
        internal PendingFrames(BaseNodeType node)
        {
            this.myNode = node as ChannelType;
        }

        internal PendingFrames(ChannelType node)
        {
            this.myNode = node;
        }

        internal PendingFrames()
        {
            this.myNode = null;
        }

        internal PendingFrames(string Name)
        {
            this.myNode = new ChannelType(Name, "40511b8a-3ecf-412f-82a2-f2f8e8ce6c48");
            this.Initialize();
        }

        ~PendingFrames()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Makes the channel a readable 1x1 scalar with an initial value of 0.0 and an empty
        /// description and units. base.Initialize runs first, so these values replace any that it
        /// set.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
            this._Description = String.Empty;
            this._BitFields = Channel.K_READABLE;
            this._RowDimensions = 1;
            this._ColumnDimensions = 1;
            this._DefaultValue = new double[1]{ 0.0d };
            this._Units = String.Empty;
        }
    }
}
