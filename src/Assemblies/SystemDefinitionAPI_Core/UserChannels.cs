using NationalInstruments.VeriStand.SystemStorage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Object that represents an User Channels Section of the System Definition.
    /// </summary>
    public class UserChannels : Section
    {
        /// <summary>
        /// Error code reported for null input. It is the same value TimingAndSync uses.
        /// </summary>
        private const int K_ERROR_INPUT_CANNOT_BE_NULL = -307676;

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal UserChannels(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

         /// <summary>
        /// Internal use only.
        /// </summary>
        internal UserChannels(SectionType node)
        {
            myNode = node;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal UserChannels()
        {
            myNode = null;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal UserChannels(string Name)
        {
            myNode = new SectionType(Name, "03D3B6B7-1485-13A6-567BE1E1E0DF999A");
            Initialize();
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        ~UserChannels()
        {
            myNode = null;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Returns an array of User Channels
        /// </summary>
        public UserChannel[] GetUserChannelList()
        {
            // The shallow form passes deep as false.
            return GetUserChannelList(false);
        }

         /// <summary>
         /// returns an array of user channels
        /// </summary>
        public UserChannel[] GetUserChannelList(bool deep)
        {
            List<UserChannel> returnList = new List<UserChannel>();
            // deep is passed through together with NODE_GET_DIRECT_CHILDREN. The result is
            // filtered by type GUID, so folders and other node types are skipped.
            BaseNodeType[] nodelist = myNode.GetNodeChildren(deep, TraversalMode.NODE_GET_DIRECT_CHILDREN);
            foreach (var node in nodelist)
            {
                // This is the GUID a new UserChannel gets in its public constructor. String == is
                // an ordinal, case-sensitive compare, so the stored GUID must match in case.
                if (node.TypeGUID == "03D3B6C6-1485-13A6-56609EA3AE19E356")
                    returnList.Add((UserChannel)Utilities.BaseNodeFixType(new UserChannel((ChannelType)node)));
            }
            return returnList.ToArray();
        }

        /// <summary>
        /// Returns an array of User Channels Folders
        /// </summary>
        public UserChannelsFolder[] GetUserChannelFolderList()
        {
            return GetUserChannelFolderList(false);
        }

         /// <summary>
         /// returns an array of User Channels Folders
        /// </summary>
        public UserChannelsFolder[] GetUserChannelFolderList(bool deep)
        {
            List<UserChannelsFolder> returnList = new List<UserChannelsFolder>();
            BaseNodeType[] nodelist = myNode.GetNodeChildren(deep, TraversalMode.NODE_GET_DIRECT_CHILDREN);
            foreach (var node in nodelist)
            {
                // Only nodes whose type GUID is exactly this string, in this case, are returned as
                // folders.
                if (node.TypeGUID == "7f9b2ef4-f3fc-4448-975a7018fe511e0d")
                    returnList.Add((UserChannelsFolder)Utilities.BaseNodeFixType(new UserChannelsFolder((SectionType)node)));
            }
            return returnList.ToArray();
        }

         /// <summary>
         /// This is obsolete. Use the overload receiving error.
        /// </summary>
        /// <paramref name="channel"/>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
       public bool AddUserChannel(UserChannel channel)
        {
            Error error;
            AddUserChannel(channel, out error);

            // Returns true when no error was recorded, whatever the other overload returned.
            return (!error.IsError);
        }

        /// <summary>
        /// Method to add a previously constructed User Channel
        /// </summary>
        /// <paramref name="channel"/>
        public bool AddUserChannel(UserChannel channel, out Error error)
        {
            // A null channel is reported through error instead of throwing.
            if (null == channel)
            {
                error = new Error((ErrorCode)K_ERROR_INPUT_CANNOT_BE_NULL, "Input UserChannel cannot be null.");
                return false;
            }

            // The add call takes an array by ref, so the single channel goes in a one-element
            // array.
            ChannelType[] addlist = new ChannelType[1];
            addlist[0] = (ChannelType)channel.myNode;
            try
            {
                error = Error.NoError;
                // The add's own boolean is returned. A false result without an exception leaves
                // error as NoError.
                return (((SectionType)myNode).AddMultipleChannelType(ref addlist, DuplicateOp.DUPLICATE_ERROR));
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }
            return false;
        }

        /// <summary>
        /// This is obsolete. Use the overload receiving error.
        /// </summary>
        /// <paramref name="folder"/>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddUserChannelsFolder(UserChannelsFolder folder)
        {
            Error error;
            AddUserChannelsFolder(folder, out error);

            // Returns true when no error was recorded, whatever the other overload returned.
            return (!error.IsError);

        }

        /// <summary>
        /// Method to add previously constructed User Channel Folder
        /// </summary>
        /// <paramref name="folder"/>
        public bool AddUserChannelsFolder(UserChannelsFolder folder, out Error error)
        {
            // A null folder is reported through error instead of throwing.
            if (null == folder)
            {
                error = new Error((ErrorCode)K_ERROR_INPUT_CANNOT_BE_NULL, "Input UserChannelsFolder cannot be null.");
                return false;
            }

            SectionType[] addlist = new SectionType[1];
            addlist[0] = (SectionType)folder.myNode;
            try
            {
                error = Error.NoError;
                // Only VeriStandException is caught, so other exceptions reach the caller.
                return (((SectionType)myNode).AddMultipleSectionType(ref addlist, DuplicateOp.DUPLICATE_ERROR));
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }
            return false;

        }

        /// <summary>
        /// This is obsolete. Use the overload receiving error.
        /// </summary>
        /// <paramref name="Name"/>
        /// <paramref name="Description"/>
        /// <paramref name="Units"/>
        /// <paramref name="DefaultValue"/>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddNewUserChannel(string Name, string Description, string Units, double DefaultValue)
        {
            Error error;
            AddNewUserChannel(Name, Description, Units, DefaultValue, out error);

            // Success means no error was recorded. The created channel is not available from this
            // overload.
            return (!error.IsError);
        }


        /// <summary>
        /// Method to define and add a new User Channel
        /// </summary>
        /// <paramref name="Name"/>
        /// <paramref name="Description"/>
        /// <paramref name="Units"/>
        /// <paramref name="DefaultValue"/>
        public UserChannel AddNewUserChannel(string Name, string Description, string Units, double DefaultValue, out Error error)
        {
            // The channel is built before the add and returned even when the add fails. Callers
            // must check error, not the return value, to know whether it was added.
            UserChannel channel = new UserChannel(Name, Description, Units, DefaultValue);
            ChannelType[] addlist = new ChannelType[1];
            addlist[0] = (ChannelType)channel.myNode;
            try
            {
                // The add's boolean result is discarded here. Only an exception marks failure.
                error = Error.NoError;
                ((SectionType)myNode).AddMultipleChannelType(ref addlist, DuplicateOp.DUPLICATE_ERROR);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }
            return channel;
        }

        /// <summary>
        /// This is obsolete. Use the overload receiving error.
        /// </summary>
        /// <paramref name="Name"/>
        /// <paramref name="Description"/>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddNewUserChannelsFolder(string Name, string Description)
        {
            Error error;
            AddNewUserChannelsFolder(Name, Description, out error);

            return (!error.IsError);
        }

        /// <summary>
        /// Method to define and add a new User Channel Folder
        /// </summary>
        /// <paramref name="Name"/>
        /// <paramref name="Description"/>
        public UserChannelsFolder AddNewUserChannelsFolder(string Name, string Description, out Error error)
        {
            // The folder is returned even when the add fails. Check error to know whether it was
            // added.
            UserChannelsFolder folder = new UserChannelsFolder(Name, Description);
            SectionType[] addlist = new SectionType[1];
            addlist[0] = (SectionType)folder.myNode;
            try
            {
                // The add's boolean result is discarded here. Only an exception marks failure.
                error = Error.NoError;
                ((SectionType)myNode).AddMultipleSectionType(ref addlist, DuplicateOp.DUPLICATE_ERROR);
            }
            catch (VeriStandException e)
            {
                error = new Error(e);
            }
            return folder;
        }
    }
}
