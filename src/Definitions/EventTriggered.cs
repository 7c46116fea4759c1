/*
 * Represents an event-triggered section that holds two kinds of frame child sections, signal-based
 * and raw-data-based, with a list reader and an add pair for each. The readers walk the section's
 * children in pre-order, keep those whose type GUID matches the frame kind, and wrap each one
 * through Utilities.BaseNodeFixType. They return an empty array when nothing matches. The add
 * methods reject null, pass the frame's section node to the storage bulk add with duplicates left
 * unchanged, and report a caught VeriStandException as an Error. Each obsolete one-argument
 * overload calls its Error form and returns true whenever no Error was set.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class EventTriggered : Section
    {
        internal EventTriggered(SystemStorage.BaseNodeType node)
        {
            myNode = (SystemStorage.SectionType)node;
        }

        internal EventTriggered(SystemStorage.SectionType node)
        {
            myNode = node;
        }

        internal EventTriggered()
        {
            myNode = null;
        }

        internal EventTriggered(string Name)
        {
            // This constructor is internal, so only code in this assembly can create a new
            // event-triggered section.
            myNode = new SystemStorage.SectionType(Name, "dd4eaad3-0383-4505-ab6d-8316d212ad71");
            Initialize();
        }

        ~EventTriggered()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }
		
		#region SignalBasedFrame-specific functions
		public SignalBasedFrame[] GetSignalBasedFrameList()
        {	
			// Only the signal-based frame type GUID is matched, so raw-data frames in the same
			// section are left out of this list.
			string[] typeGUIDs = new string[] { "d5626480-e059-11de-8a39-0800200c9a66" };
            List<SignalBasedFrame> list = new List<SignalBasedFrame>();
            var nodes = myNode.GetNodeChildren(false, SystemStorage.TraversalMode.PreOrder);
            foreach (var node in nodes)
            {
                if (typeGUIDs.Contains(node.TypeGUID)) 
                    list.Add((SignalBasedFrame)(Utilities.BaseNodeFixType(new SignalBasedFrame((SystemStorage.SectionType) node))));
            }
            return list.ToArray();
        }
		#endregion
		
		#region RawDataBasedFrame-specific functions
		public RawDataBasedFrame[] GetRawDataBasedFrameList()
        {	
			// Only the raw-data frame type GUID is matched. GetSignalBasedFrameList returns the
			// other kind, so the two lists never overlap.
			string[] typeGUIDs = new string[] { "7d79db30-e05a-11de-8a39-0800200c9a66" };
            List<RawDataBasedFrame> list = new List<RawDataBasedFrame>();
            var nodes = myNode.GetNodeChildren(false, SystemStorage.TraversalMode.PreOrder);
            foreach (var node in nodes)
            {
                if (typeGUIDs.Contains(node.TypeGUID)) 
                    list.Add((RawDataBasedFrame)(Utilities.BaseNodeFixType(new RawDataBasedFrame((SystemStorage.SectionType) node))));
            }
            return list.ToArray();
        }
		#endregion
		
		#region SignalBasedFrame-specific functions
		[System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddSignalBasedFrame(SignalBasedFrame signalBasedFrame)
        {
            Error error;
            AddSignalBasedFrame(signalBasedFrame, out error);
            // The bool from the add is dropped here. If the add returns false without throwing,
            // this still reports success.
            return !error.IsError;
        }

        public bool AddSignalBasedFrame(SignalBasedFrame signalBasedFrame, out Error error)
        {
            if (signalBasedFrame == null)
            {
                // This error code is the one used for every null input check in these section
                // classes, each with a type-specific message.
                error = new Error((ErrorCode)(-307676), "Input SignalBasedFrame cannot be null.");
                return false;
            }
            
			// The storage add takes an array, so the single frame node is wrapped in a one-element
			// array and passed by ref.
			SystemStorage.SectionType[] myStorageArr = new SystemStorage.SectionType[] { (SystemStorage.SectionType) signalBasedFrame.myNode };

            try
            {
                error = Error.NoError;
                return myNode.AddMultipleSectionType(ref myStorageArr, SystemStorage.DuplicateOp.ReturnWithNoChange);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }
		#endregion
		
		#region RawDataBasedFrame-specific functions
		[System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
		public bool AddRawDataBasedFrame(RawDataBasedFrame rawDataBasedFrame)
        {
            Error error;
            AddRawDataBasedFrame(rawDataBasedFrame, out error);
            // Like the signal-based overload, success here means only that no Error was set.
            return !error.IsError;
        }

        public bool AddRawDataBasedFrame(RawDataBasedFrame rawDataBasedFrame, out Error error)
        {
            if (rawDataBasedFrame == null)
            {
                error = new Error((ErrorCode)(-307676), "Input RawDataBasedFrame cannot be null.");
                return false;
            }
            
			SystemStorage.SectionType[] myStorageArr = new SystemStorage.SectionType[] { (SystemStorage.SectionType) rawDataBasedFrame.myNode };

            try
            {
                // error is preset to NoError and only a caught VeriStandException replaces it. Any
                // other exception type propagates to the caller.
                error = Error.NoError;
                return myNode.AddMultipleSectionType(ref myStorageArr, SystemStorage.DuplicateOp.ReturnWithNoChange);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }
		#endregion
    }
}
