using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Holds a list of Reflective Memory Channels and Folders for Reflective Memory case.
    /// </summary>
    public class ReflectiveMemoryDataChannels : Section
    {
        /// <summary>
        /// Throws InvalidCastException unless the node is a SectionType. The stored node is used as
        /// found, and Initialize is skipped.
        /// </summary>
        internal ReflectiveMemoryDataChannels(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal ReflectiveMemoryDataChannels(SectionType node)
        {
            myNode = node;
        }

        internal ReflectiveMemoryDataChannels()
        {
            myNode = null;
        }

        internal ReflectiveMemoryDataChannels(string Name)
        {

            // Only this constructor creates a fresh node and runs Initialize. The others wrap a
            // node that already exists.
            myNode = new SectionType(Name, "426cfe1b-4832-4281-87cb-ef49433cf524");

            Initialize();
        }

        ~ReflectiveMemoryDataChannels()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Method to get the list of Reflective Memory Channels in this parent Section.
        /// </summary>
        /// <returns>Array if ReflectiveMemoryDataChannels</returns>
        public ReflectiveMemoryDataChannel[] GetDataChannels()
        {
            // Only children with exactly this TypeGUID are returned. Folder children at the same
            // level are left to GetFolders.
            string[] Filter = new string[] { "3695afe4-0e75-4b15-9979-d06124f55f6d" };
            List<ReflectiveMemoryDataChannel> list = new List<ReflectiveMemoryDataChannel>();
            // Direct children only. Channels inside nested folders are reached through GetFolders
            // and then each folder's own GetDataChannels.
            foreach (BaseNodeType node in this.myNode.GetNodeChildren(false, TraversalMode.ChildrenOnly))
            {
                if (Filter.Contains(node.TypeGUID))
                {
                    // Matches are cast to ChannelType, so a child carrying this GUID under another
                    // node type throws InvalidCastException.
                    list.Add((ReflectiveMemoryDataChannel)Utilities.BaseNodeFixType(new ReflectiveMemoryDataChannel((ChannelType)node)));
                }
            }
            return list.ToArray<ReflectiveMemoryDataChannel>();
        }

        /// <summary>
        /// Method to get the list of Reflective Memory folders in this parent Section.
        /// </summary>
        /// <returns>Array if ReflectiveMemoryFolders</returns>
        public ReflectiveMemoryFolder[] GetFolders()
        {
            // This is the same GUID that the ReflectiveMemoryFolder(Name, Description) constructor
            // gives new folders, so folders built there are listed here.
            string[] Filter = new string[] { "ecd2325f-eb2b-4bdd-a30d-13a458e23a57" };
            List<ReflectiveMemoryFolder> list = new List<ReflectiveMemoryFolder>();
            foreach (BaseNodeType node in this.myNode.GetNodeChildren(false, TraversalMode.ChildrenOnly))
            {
                if (Filter.Contains(node.TypeGUID))
                {
                    list.Add((ReflectiveMemoryFolder)Utilities.BaseNodeFixType(new ReflectiveMemoryFolder((SectionType)node)));
                }
            }
            return list.ToArray<ReflectiveMemoryFolder>();
        }

        /// <summary>
        /// Adds a ReflectiveMemoryDataChannel to this Section
        /// </summary>
        /// <param name="reflectiveMemoryDataChannel">The ReflectiveMemoryDataChannel</param>
        /// <returns>True if successful, false if not. Null not allowed</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddDataChannel(ReflectiveMemoryDataChannel reflectiveMemoryDataChannel)
        {
            Error error;
            this.AddDataChannel(reflectiveMemoryDataChannel, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a ReflectiveMemoryDataChannel to this Section
        /// </summary>
        /// <param name="reflectiveMemoryDataChannel">The ReflectiveMemoryDataChannel</param>
        /// <param name="error">An error that contains information if an error occured, otherwise error.IsError will be false.</param>
        /// <returns>True if successful, false if not. Null not allowed</returns>
        public bool AddDataChannel(ReflectiveMemoryDataChannel reflectiveMemoryDataChannel, out Error error)
        {
            if (reflectiveMemoryDataChannel == null)
            {
                error = new Error(ErrorCode.InvalidParameter, "Input ReflectiveMemoryDataChannel cannot be null.");
                return false;
            }
            // The single node goes into a one-element array because AddMultipleChannelType takes
            // an array by reference.
            ChannelType[] Item = new ChannelType[1] { (ChannelType)reflectiveMemoryDataChannel.myNode };
            try
            {
                // Set before the call so the out parameter is assigned on success. A caught
                // VeriStandException replaces it, and other exceptions propagate.
                error = Error.NoError;
                return ((SectionType)this.myNode).AddMultipleChannelType(ref Item);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
                return false;
            }
        }

        /// <summary>
        /// Adds a ReflectiveMemoryFolder to this Section
        /// </summary>
        /// <param name="reflectiveMemoryFolder">The ReflectiveMemoryFolder</param>
        /// <returns>True if successful, false if not. Null not allowed</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddFolder(ReflectiveMemoryFolder reflectiveMemoryFolder)
        {
            Error error;
            this.AddFolder(reflectiveMemoryFolder, out error);
            return !error.IsError;
        }

        /// <summary>
        /// Adds a ReflectiveMemoryFolder to this Section
        /// </summary>
        /// <param name="reflectiveMemoryFolder">The ReflectiveMemoryFolder</param>
        /// <param name="error">An error that contains information if an error occured, otherwise error.IsError will be false.</param>
        /// <returns>True if successful, false if not. Null not allowed</returns>
        public bool AddFolder(ReflectiveMemoryFolder reflectiveMemoryFolder, out Error error)
        {
            // A null folder becomes an InvalidParameter error rather than an exception.
            if (reflectiveMemoryFolder == null)
            {
                error = new Error(ErrorCode.InvalidParameter, "Input ReflectiveMemoryFolder cannot be null.");
                return false;
            }
            // Folders are added as sections through AddMultipleSectionType. Channels go through
            // AddMultipleChannelType instead.
            SectionType[] Item = new SectionType[1] { (SectionType)reflectiveMemoryFolder.myNode };
            try
            {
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
