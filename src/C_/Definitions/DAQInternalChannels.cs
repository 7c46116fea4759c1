/*
 * Represents a section node that holds DAQ internal channels, reads them back as typed wrappers
 * and adds new ones. Reading walks the section's children in pre-order and keeps those whose type
 * GUID matches the one DAQInternalChannel gives new nodes. Adding hands the new channel's node to
 * the storage layer's bulk add with duplicates left unchanged. Failures come back as an Error
 * value rather than as a thrown exception.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class DAQInternalChannels : Section
    {
        internal DAQInternalChannels(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal DAQInternalChannels(SectionType node)
        {
            myNode = node;
        }

        internal DAQInternalChannels()
        {
            myNode = null;
        }

        internal DAQInternalChannels(string Name)
        {
            myNode = new SectionType(Name, "7755073B-1485-13A6-56E9DD589E79E46B");
            Initialize();
        }

        ~DAQInternalChannels()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
		
        public DAQInternalChannel[] GetInternalChannelList()
        {	
			string[] typeGUIDs = new string[] { "7755074B-1485-13A6-566C0AE4675FBA4A" };
            List<DAQInternalChannel> list = new List<DAQInternalChannel>();
            BaseNodeType[] nodes = myNode.GetNodeChildren(false, TraversalMode.PreOrder);
            foreach (BaseNodeType node in nodes)
            {
                // Each match is wrapped, passed through Utilities.BaseNodeFixType and cast back.
                // With no matches the result is an empty array, not null.
                if (typeGUIDs.Contains(node.TypeGUID)) 
                    list.Add((DAQInternalChannel)(Utilities.BaseNodeFixType(new DAQInternalChannel((ChannelType) node))));
            }
            return list.ToArray();
        }

        [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddInternalChannel(DAQInternalChannel internalChannel)
        {
            Error error;
			AddInternalChannel(internalChannel, out error);
            // The bool from the add is discarded, so this result reflects only whether an Error
            // was set.
            return !error.IsError;
        }

        public bool AddInternalChannel(DAQInternalChannel internalChannel, out Error error)
        {
            if (internalChannel == null)
            {
                // A null channel is rejected before its node is touched, so no storage call is
                // made.
                error = new Error((ErrorCode)(-307676), "Input DAQInternalChannel cannot be null.");
                return false;
            }
            
			ChannelType[] myStorageArr = new ChannelType[] { (ChannelType) internalChannel.myNode };

            try
            {
                // error is set to NoError before the call, so a normal return leaves it at
                // NoError. A VeriStandException replaces it in the catch, and any other exception
                // propagates to the caller.
                error = Error.NoError;
                return myNode.AddMultipleChannelType(ref myStorageArr, DuplicateOp.ReturnWithNoChange);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }
    }
}
