using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Holds the configuration for RawFrame Datalogging
    /// </summary>
    public class RawFrameDataLogging : Section
    {
        /// <summary>
        /// Throws InvalidCastException unless the node is a SectionType. The existing node is
        /// wrapped as found, and Initialize is not run.
        /// </summary>
        internal RawFrameDataLogging(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal RawFrameDataLogging(SectionType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Leaves the wrapper without a node. GetDataLoggingFileList and AddDataLoggingFile
        /// dereference myNode, so they need a node assigned first.
        /// </summary>
        internal RawFrameDataLogging()
        {
            myNode = null;
        }

        internal RawFrameDataLogging(string Name)
        {

            myNode = new SectionType(Name, "d7b01d6e-e7de-4310-ac7b-1a2edc386fb7");

            Initialize();

        }

        ~RawFrameDataLogging()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Method to get an array of DataLoggingFile
        /// </summary>
        /// <returns>An array of DataLoggingFile</returns>
        public DataLoggingFile[] GetDataLoggingFileList()
        {
            string[] Filter = new string[1] { "4ce9d3a0-e42c-11de-8a39-0800200c9a66" };
            List<DataLoggingFile> list = new List<DataLoggingFile>();
            // Only direct children are visited, so files nested under another child are not
            // listed. When nothing matches, an empty array is returned, not null.
            foreach (BaseNodeType node in this.myNode.GetNodeChildren(false, TraversalMode.ChildrenOnly))
            {
                if (Filter.Contains(node.TypeGUID))
                {
                    list.Add((DataLoggingFile)Utilities.BaseNodeFixType(new DataLoggingFile((SectionType)node)));
                }
            }
            return list.ToArray<DataLoggingFile>();
        }

        /// <summary>
        /// Method to add a new DataLoggingFile
        /// </summary>
        /// <param name="dataLoggingFile">The DataLoggingFile to add</param>
        /// <returns>True and error.isNoError if success. False if the dataLoggingFile is null or an error occurs.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddDataLoggingFile(DataLoggingFile dataLoggingFile)
        {
            Error error;
            this.AddDataLoggingFile(dataLoggingFile, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Method to add a new DataLoggingFile
        /// </summary>
        /// <param name="dataLoggingFile">The DataLoggingFile to add</param>
        /// <param name="error">An error that contains information if an error occured, otherwise error.IsError will be false.</param>
        /// <returns>True and error.isNoError if success. False if the dataLoggingFile is null or an error occurs.</returns>
        public bool AddDataLoggingFile(DataLoggingFile dataLoggingFile, out Error error)
        {
            // Rejected here so the cast of dataLoggingFile.myNode below is never reached through a
            // null reference.
            if (dataLoggingFile == null)
            {
                error = new Error(ErrorCode.InvalidParameter, "Input DataLoggingFile cannot be null.");
                return false;
            }
            SectionType[] Item = new SectionType[1] { (SectionType)dataLoggingFile.myNode };
            try
            {
                // The out parameter must hold a value on the success path. A caught
                // VeriStandException replaces it, and any other exception propagates.
                error = Error.NoError;
                return ((SectionType)this.myNode).AddMultipleSectionType(ref Item);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }
    }
}
