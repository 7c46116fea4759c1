using NationalInstruments.VeriStand.SystemStorage;
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
   public class CalculatedChannelFolder : Section
   {
      //---------------------------------------------------------------------------
      // Name:    CalculatedChannelFolder
      // Inputs:  node: the node this class is to be spawned upon
      // Purpose: This is a bridge constructor.
      //---------------------------------------------------------------------------
      internal CalculatedChannelFolder(BaseNodeType node)
      {
         // Throws InvalidCastException when the node is not a SectionType.
         myNode = (SectionType)node;
      }

      //---------------------------------------------------------------------------
      // Name:    CalculatedChannelFolder
      // Inputs:  node: the node this class is to be spawned upon
      // Purpose: an internal use only constructor
      //---------------------------------------------------------------------------
      internal CalculatedChannelFolder(SectionType node)
      {
         myNode = node;
      }

      //---------------------------------------------------------------------------
      // Name:    CalculatedChannelFolder
      // Purpose: an internal use only constructor
      //---------------------------------------------------------------------------
      internal CalculatedChannelFolder()
      {
         // Leaves myNode null, and every method here dereferences it, so a node must be assigned
         // before any other call.
         myNode = null;
      }

      /// <summary>
      /// This object's constructor.
      /// </summary>
      /// <param name="Name">Name of this object.</param>
      /// <param name="Description">Description of this object.</param>
      public CalculatedChannelFolder(string Name, string Description)
      {
         // This type GUID is the one GetCalculatedChannelFolderList matches on, so the two must
         // stay equal.
         myNode = new SectionType(Name, "E5659EEC-4CDF-498C-BB01-7AB8AE1210E0");
         Initialize();
         // Assigned after Initialize, so the caller's description is what remains whatever
         // Initialize sets.
         _Description = Description;
      }

      //----------------------------------------------------------------------------
      // Name:          CalculatedChannelFolder (Destructor)
      // Inputs:        none 
      // Purpose:       destructor
      //----------------------------------------------------------------------------
      ~CalculatedChannelFolder()
      {
         myNode = null;
      }

      //----------------------------------------------------------------------------
      // Name:          Initialize
      // Inputs:        none 
      // Purpose:       used to init anything upon construction
      //----------------------------------------------------------------------------
      internal override void Initialize()
      {
         base.Initialize();
      }

      //---------------------------------------------------------------------------
      // Name:    GetCalculatedChannelsList
      // Inputs:  none
      // Purpose: Gets the list of CalculatedChannel in this node.
      // Return:   the list of CalculatedChannel this node has.
      //---------------------------------------------------------------------------
      public CalculatedChannel[] GetCalculatedChannelsList()
      {
         return GetCalculatedChannelsList(false);
      }

      //---------------------------------------------------------------------------
      // Name:    GetCalculatedChannelsList
      // Inputs:  deep if true search for CalculatedChannels recursively.
      // Purpose: Gets the list of CalculatedChannel in this node.
      // Return:   the list of CalculatedChannel this node has.
      //---------------------------------------------------------------------------
      public CalculatedChannel[] GetCalculatedChannelsList(bool deep)
          {
              List<CalculatedChannel> CalculatedChannelsList = new List<CalculatedChannel>();
              
              foreach(BaseNodeType baseNode in myNode.GetNodeChildren(deep, TraversalMode.ShallowChildren))
              {
                 // String == is an exact, case-sensitive match, so a GUID stored in other letter
                 // case is not picked up.
                 if (baseNode.TypeGUID == "03D3B772-1485-13A6-56D8DB23F9C234C2") //If this is a CalculatedChannel add it.
                 {
              // Passed through Utilities.BaseNodeFixType and cast back; the cast throws if it
              // returns something other than a CalculatedChannel.
              CalculatedChannelsList.Add((CalculatedChannel)(Utilities.BaseNodeFixType(new CalculatedChannel(baseNode))));
                 }
              }
              // Returns an empty array, never null, when no child matches.
              return CalculatedChannelsList.ToArray();
          }

      //---------------------------------------------------------------------------
      // Name:    GetCalculatedChannelFolderList
      // Inputs:  none
      // Purpose: Gets the list of CalculatedChannelFolder in this node.
      // Return:   the list of CalculatedChannelFolder this node has.
      //---------------------------------------------------------------------------
      public CalculatedChannelFolder[] GetCalculatedChannelFolderList()
      {
         return GetCalculatedChannelFolderList(false);
      }

      //---------------------------------------------------------------------------
      // Name:    GetCalculatedChannelFolderList
      // Inputs:  deep if true search for CalculatedChannelFolders recursively.
      // Purpose: Gets the list of CalculatedChannelFolder in this node.
      // Return:   the list of CalculatedChannelFolder this node has.
      //---------------------------------------------------------------------------
      public CalculatedChannelFolder[] GetCalculatedChannelFolderList(bool deep)
          {
              List<CalculatedChannelFolder> folderList = new List<CalculatedChannelFolder>();
              
              foreach(BaseNodeType baseNode in myNode.GetNodeChildren(deep, TraversalMode.ShallowChildren))
              {
                 // Same exact, case-sensitive match as for channels; the literal must equal the
                 // one used in the public constructor.
                 if (baseNode.TypeGUID == "E5659EEC-4CDF-498C-BB01-7AB8AE1210E0")
                 {
              // Wrapped directly, without Utilities.BaseNodeFixType.
              folderList.Add(new CalculatedChannelFolder(baseNode));
                 }
              }
              return folderList.ToArray();
          }

      /// <summary>
      /// Add a new calculatedchannel object to this collection.
      /// </summary>
      /// <param name="calculatedChannel">the calculated channel to add</param>
      /// <param name="error">an error that is updated with the information about the result of the add operation.</param>
      /// <returns>Returns true if the calculatedchannel object was added.</returns>
      public bool AddCalculatedChannel(CalculatedChannel calculatedChannel, out Error error)
      {
         // A null argument is reported through error and false rather than by throwing.
         if (calculatedChannel == null)
         {
            error = new Error(ErrorCode.UnspecifiedDefinitionException, "Input CalculatedChannel cannot be null.");
            return false;
         }
         // This cast sits outside the try, so a node of another type throws InvalidCastException
         // to the caller.
         ChannelType[] channelsToAdd = new ChannelType[1] { (ChannelType)calculatedChannel.myNode };
         try
         {
            // Set before the call, so a plain false return from the add leaves error as NoError.
            error = Error.NoError;
            return myNode.AddMultipleChannelType(ref channelsToAdd, DuplicateOp.NoDuplication);
         }
         catch (VeriStandException e)
         {
            // Only VeriStandException is turned into an Error; anything else propagates.
            error = new Error(e);
            return false;
         }
      }

      /// <summary>
      /// Add a new calculated channel folder to this CalculatedChannelFolder collection.
      /// </summary>
      /// <param name="folder">the folder to add</param>
      /// <param name="error">an error that is updated with the information about the result of the add operation.</param>
      /// <returns>Returns true if the folder was added.</returns>
      public bool AddCalculatedChannelFolder(CalculatedChannelFolder folder, out Error error)
      {
         if (folder == null)
         {
            // Null is reported through error and false rather than by throwing.
            error = new Error(ErrorCode.UnspecifiedDefinitionException, "Input CalculatedChannel Folder cannot be null.");
            return false;
         }
         // Outside the try, so a failed cast is not caught here.
         SectionType[] sectionsToAdd = new SectionType[1] { (SectionType)folder.myNode };
         try
         {
            // As with channels, a false return without an exception leaves error as NoError.
            error = Error.NoError;
            return myNode.AddMultipleSectionType(ref sectionsToAdd, DuplicateOp.NoDuplication);
         }
         catch (VeriStandException e)
         {
            error = new Error(e);
            return false;
         }
      }
   }
}
