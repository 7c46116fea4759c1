/*
 * Wraps a section node in the system definition tree that holds user channels and nested user
 * channel folders. The listing methods walk the node's non-hidden children, keep those whose type
 * GUID matches, and wrap each one through Utilities.BaseNodeFixType. The add methods put a single
 * node in a one-element array and pass it by ref to the section's AddMultipleChannelType or
 * AddMultipleSectionType, turning a thrown VeriStandException into an Error. The obsolete
 * overloads without an Error call the Error overloads and report only whether an error occurred.
 */
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class UserChannelsFolder : Section
	{
        #region Constructors

        /// <summary>
        /// The node is cast to SectionType, so it must be a section node.
        /// </summary>
        internal UserChannelsFolder(BaseNodeType node)
            : base()
        { myNode = (SectionType)node; }

        internal UserChannelsFolder(SectionType node)
            : base()
        { myNode = node; }

        /// <summary>
        /// This leaves myNode null, so myNode must be assigned before any list or add method runs,
        /// because each of them dereferences it.
        /// </summary>
        internal UserChannelsFolder()
            : base()
        { myNode = null; }
        
        #endregion

        #region Public Constructors

        /// <summary>
        /// Builds a fresh section with the folder type GUID, the same one that
        /// GetUserChannelFolderList matches. Initialize runs on the new node before the description
        /// is stored.
        /// </summary>
        public UserChannelsFolder(string Name, string Description)
            : base()
        {
            myNode = new SectionType(Name, "7f9b2ef4-f3fc-4448-975a7018fe511e0d");
            Initialize();
            _Description = Description;
        }

        #endregion

        #region Deconstructor

        ~UserChannelsFolder()
        { myNode = null; }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Only forwards to the base class. No folder-specific defaults are set here.
        /// </summary>
        internal override void Initialize()
        {
            //Invoke the initialize method of this element's super class
            base.Initialize();
        }
        #endregion

        #region Public Methods

        #region Get List
        public UserChannel[] GetUserChannelList()
        {
            return GetUserChannelList(false);
        }
        /// <summary>
        /// When deep is true, nested descendants are included as well as direct children. Matching
        /// is an exact, case-sensitive string comparison. When nothing matches, the result is an
        /// empty array. For example, a folder holding two channels and one subfolder returns two
        /// channels when deep is false.
        /// </summary>
        public UserChannel[] GetUserChannelList(bool deep)
        {
            List<UserChannel> result = new List<UserChannel>();
            foreach (var child in myNode.GetNodeChildren(deep, TraversalMode.ModeNonHidden))
            {
                if (child.TypeGUID == "03D3B6C6-1485-13A6-56609EA3AE19E356")
                {
                    // Each match is wrapped as a UserChannel and then passed through
                    // BaseNodeFixType, whose result is cast back to UserChannel.
                    result.Add((UserChannel)Utilities.BaseNodeFixType(new UserChannel((ChannelType)child)));
                }
            }
            return result.ToArray();
        }
        public UserChannelsFolder[] GetUserChannelFolderList()
        {
            return GetUserChannelFolderList(false);
        }
        /// <summary>
        /// Uses the same traversal as GetUserChannelList, but keeps folder sections instead of
        /// channels.
        /// </summary>
        public UserChannelsFolder[] GetUserChannelFolderList(bool deep)
        {
            List<UserChannelsFolder> result = new List<UserChannelsFolder>();
            foreach (var child in myNode.GetNodeChildren(deep, TraversalMode.ModeNonHidden))
            {
                if (child.TypeGUID == "7f9b2ef4-f3fc-4448-975a7018fe511e0d")
                {
                    result.Add((UserChannelsFolder)Utilities.BaseNodeFixType(new UserChannelsFolder((SectionType)child)));
                }
            }
            return result.ToArray();
        }
        #endregion

        #region Add Node
        [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddUserChannel(UserChannel channel)
        {
            Error error;
            // The Error details are discarded. The result is true only when the call reported no
            // error.
            AddUserChannel(channel, out error);

            return !error.IsError;
        }
        public bool AddUserChannel(UserChannel channel, out Error error)
        {
            // A null channel is rejected before the tree is touched, and false is returned.
            if (channel == null)
            {
                error = new Error(ErrorCode.UnexpectedPropertyType, "Input UserChannel cannot be null.");
                return false;
            }

            // The channel's own node is added to the section, not a copy.
            var addList = new ChannelType[] { (ChannelType)channel.myNode };
            try
            {
                // The out parameter is set to NoError before the call so it is assigned on the
                // success path. If the call throws, the catch block replaces it.
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleChannelType(ref addList);

            }
            catch (VeriStandException ex)
            {
                // Only VeriStandException is turned into an Error. Any other exception reaches the
                // caller.
                error = new Error(ex);
                return false;
            }
        }
        [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddUserChannelsFolder(UserChannelsFolder folder)
        {
            Error error;
            AddUserChannelsFolder(folder, out error);

            return !error.IsError;
        }
        /// <summary>
        /// Follows the same pattern as AddUserChannel, with a null check and a one-element array,
        /// but for a subfolder section.
        /// </summary>
        public bool AddUserChannelsFolder(UserChannelsFolder folder, out Error error)
        {
            if (folder == null)
            {
                error = new Error(ErrorCode.UnexpectedPropertyType, "Input UserChannelsFolder cannot be null.");
                return false;
            }

            var addList = new SectionType[] { (SectionType)folder.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleSectionType(ref addList);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }

        [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddNewUserChannel(string Name, string Description, string Units, double DefaultValue)
        {
            Error error;
            AddNewUserChannel(Name, Description, Units, DefaultValue, out error);

            return !error.IsError;
        }
        /// <summary>
        /// The new channel is returned even when adding it threw. Callers must check error to know
        /// whether the channel is actually in this folder.
        /// </summary>
        public UserChannel AddNewUserChannel(string Name, string Description, string Units, double DefaultValue, out Error error)
        {
            UserChannel newUC = new UserChannel(Name, Description, Units, DefaultValue);
            var addList = new ChannelType[] { (ChannelType)newUC.myNode };
            try
            {
                error = Error.NoError;
                ((SectionType)myNode).AddMultipleChannelType(ref addList);

            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
            }
            return newUC;
        }
        [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddNewUserChannelsFolder(string Name, string Description)
        {
            Error error;
            AddNewUserChannelsFolder(Name, Description, out error);

            return !error.IsError;
        }
        public UserChannelsFolder AddNewUserChannelsFolder(string Name, string Description, out Error error)
        {
            // The new folder gets its node and description from the public constructor before it
            // is attached.
            UserChannelsFolder newUCF = new UserChannelsFolder(Name, Description);
            var addList = new SectionType[] { (SectionType)newUCF.myNode };
            try
            {
                error = Error.NoError;
                ((SectionType)myNode).AddMultipleSectionType(ref addList);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
            }
            // As with AddNewUserChannel, the folder is returned whether or not the add succeeded.
            return newUCF;
        }

        #endregion
        #endregion
    }
}
