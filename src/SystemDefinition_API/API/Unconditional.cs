using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents Unconditional Section
    /// </summary>
    public class Unconditional : Section
    {
        #region Constructors

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal Unconditional(BaseNodeType node) { myNode = (SectionType) node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal Unconditional(SectionType node) { myNode = node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a class instance but set the internal node to null.
        /// </summary>
        internal Unconditional() { myNode = null; }

        internal Unconditional(string Name)
        {
            // The type GUID fixes the node kind. Initialize adds nothing beyond the base defaults.
            myNode = new SectionType(Name, "ae9b58c1-7396-44d2-8bb1-fab501da0c92");

            Initialize();
        }

        /// <summary>
        /// Destructor. Nulls the internal node.
        /// </summary>
        ~Unconditional()
        {
            myNode = null;
        }

        #endregion

        /// <summary>
        /// This method initializes the properties with appropriate suggested defaults.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Gets SignalBasedFrame List of the instance.
        /// </summary>
        /// <returns>An array of SignalBasedFrame objects.</returns>
        public SignalBasedFrame[] GetSignalBasedFrameList()
        {
            // A child is kept only when its TypeGUID equals this string exactly. The match is
            // case-sensitive, so raw data frames and all other children are skipped.
            var SignalBasedFramesGUID = new[] {"d5626480-e059-11de-8a39-0800200c9a66"};
            var SignalBasedFrameList = new List<SignalBasedFrame>();
            foreach(var node in myNode.GetNodeChildren())
                if( SignalBasedFramesGUID.Contains(node.TypeGUID) )
                    SignalBasedFrameList.Add((SignalBasedFrame) Utilities.BaseNodeFixType(new SignalBasedFrame((SectionType) node)));
            // Never null; with no matching child this is an empty array. Order follows
            // GetNodeChildren, and every call builds new wrapper objects.
            return SignalBasedFrameList.ToArray();
        }

        /// <summary>
        /// Gets RawDataBasedFrame List of the instance.
        /// </summary>
        /// <returns>An array of RawDataBasedFrame objects.</returns>
        public RawDataBasedFrame[] GetRawDataBasedFrameList()
        {
            // Same filtering as GetSignalBasedFrameList, keyed on the raw data frame type GUID.
            var RawDataBasedFramesGUID = new[] {"7d79db30-e05a-11de-8a39-0800200c9a66"};
            var RawDataBasedFrameList = new List<RawDataBasedFrame>();
            foreach(var node in myNode.GetNodeChildren())
                if( RawDataBasedFramesGUID.Contains(node.TypeGUID) )
                    RawDataBasedFrameList.Add((RawDataBasedFrame) Utilities.BaseNodeFixType(new RawDataBasedFrame((SectionType) node)));
            return RawDataBasedFrameList.ToArray();
        }

        /// <summary>
        /// Add a signal based frame. Please use AddSignalBasedFrame(SignalBasedFrame signalBasedFrame, out Error Error) instead, since this method is obsolete.
        /// </summary>
        /// <param name="signalBasedFrame">SignalBasedFrame to add</param>
        /// <returns>True if successful; false otherwise.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddSignalBasedFrame(SignalBasedFrame signalBasedFrame)
        {
            // The result depends only on whether an error was reported, not on the bool returned
            // by the overload it calls.
            Error Error;
            
            AddSignalBasedFrame(signalBasedFrame, out Error);
            
            return Error.IsError ? false : true;
        }

        /// <summary>
        /// Add a signal based frame.
        /// </summary>
        /// <param name="signalBasedFrame">SignalBasedFrame to add.</param>
        /// <param name="error">The error codes of the method indicating if the operation is successful or not.</param>
        /// <returns>True if successful; false otherwise.</returns>
        public bool AddSignalBasedFrame(SignalBasedFrame signalBasedFrame, out Error error)
        {
            // A null frame is reported through error instead of being thrown. The other Add
            // methods in these classes use the same code.
            if(signalBasedFrame == null)
            {
                error = new Error((ErrorCode)(-307676), "Input SignalBasedFrame cannot be null.");
                return false;
            }

            // The storage call takes an array by ref, so the single frame node goes into a
            // one-element array.
            var sectionArray = new[]
            {
                (SectionType) signalBasedFrame.myNode
            };
            try
            {
                // Assigned before the call because an out parameter must be set on every path. The
                // catch overwrites it on failure.
                error = Error.NoError;
                // DuplicateOp is passed as its zero value. The storage call's own result is
                // returned unchanged.
                return ((SectionType) myNode).AddMultipleSectionType(ref sectionArray,
                    default(DuplicateOp));
            }
            catch(VeriStandException e)
            {
                // Only VeriStandException becomes an error here; any other exception propagates to
                // the caller.
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// Add a raw data based frame. Please use AddRawDataBasedFrame(RawDataBasedFrame rawDataBasedFrame, out Error Error) instead, since this method is obsolete.
        /// </summary>
        /// <param name="rawDataBasedFrame">RawDataBasedFrame to add</param>
        /// <returns>True if successful; false otherwise.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddRawDataBasedFrame(RawDataBasedFrame rawDataBasedFrame)
        {
            Error Error;
            
            AddRawDataBasedFrame(rawDataBasedFrame, out Error);
            
            return Error.IsError ? false : true;
        }

        /// <summary>
        /// Add a raw data based frame.
        /// </summary>
        /// <param name="rawDataBasedFrame">RawDataBasedFrame to add.</param>
        /// <param name="error">The error codes of the method indicating if the operation is successful or not.</param>
        /// <returns>True if successful; false otherwise.</returns>
        public bool AddRawDataBasedFrame(RawDataBasedFrame rawDataBasedFrame, out Error error)
        {
            // Same null rule as AddSignalBasedFrame, with its own message.
            if(rawDataBasedFrame == null)
            {
                error = new Error((ErrorCode)(-307676), "Input RawDataBasedFrame cannot be null.");
                return false;
            }

            // The node is added through the same section call as signal based frames. Only
            // GetRawDataBasedFrameList's GUID filter tells the two kinds apart.
            var sectionArray = new[]
            {
                (SectionType) rawDataBasedFrame.myNode
            };
            try
            {
                error = Error.NoError;
                return ((SectionType) myNode).AddMultipleSectionType(ref sectionArray,
                    default(DuplicateOp));
            }
            catch(VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
    }
}
