using NationalInstruments.VeriStand.SystemStorage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
   /// <summary>
   /// This section holds calculated channels and calculated channel folders. Its constructors, GUID
   /// filters and Add methods are below.
   /// </summary>
   public class CalculatedChannels : Section
   {

      //---------------------------------------------------------------------------
      // Name:    ReorderChannelList
      // Inputs:  CalculatedChannels: the CalculatedChannels to be reordered
      // Purpose: Sets the index of the CalculatedChannels in the given order,
      //          as used by GetOrderedChannelList.
      //---------------------------------------------------------------------------
      [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool ReorderChannelList(CalculatedChannel[] channels)
      {
         // The error detail is discarded and only its IsError flag is reported. This wrapper
         // therefore returns true whenever no error was recorded, whatever the add itself
         // returned.
         Error error;
         this.ReorderChannelList(channels, out error);
         return !error.IsError;
      }

      //---------------------------------------------------------------------------
      // Name:    ReorderChannelList
      // Inputs:  CalculatedChannels: the CalculatedChannels to be reordered
      // Purpose: Sets the index of the CalculatedChannels in the given order,
      //          as used by GetOrderedChannelList.
      //---------------------------------------------------------------------------
      public bool ReorderChannelList(CalculatedChannel[] channels, out Error error)
      {
         error = Error.NoError;
         // Indexes are assigned 0, 1, 2 and so on in array order. For example, [c, a, b] gives c =
         // 0, a = 1 and b = 2. A null array or a null element throws NullReferenceException before
         // any later channel is updated.
         uint index = 0;
         foreach (var channel in channels)
         {
            channel._Index = index;
            index++;
         }
         // This always returns true. Whether the channels belong to this section is not checked.
         return true;
      }

      //---------------------------------------------------------------------------
      // Name:    GetOrderedChannelList
      // Inputs:  none
      // Purpose: Sort the CalculatedChannels by their indexes.
      // Returns: list of CalculatedChannels sorted by index value
      //---------------------------------------------------------------------------
      public CalculatedChannel[] GetOrderedChannelList()
      {
         var calculatedChannelList = new List<CalculatedChannel>();
         // The search is deep, and only children whose type GUID equals this exact string are
         // kept. The comparison is ordinal and case-sensitive.
         foreach (var baseNode in myNode.GetNodeChildren(true, TraversalMode.ShallowChildren))
         {
            if (baseNode.TypeGUID == "03D3B772-1485-13A6-56D8DB23F9C234C2") // If this is a CalculatedChannel add it.
            {
               calculatedChannelList.Add((CalculatedChannel)(Utilities.BaseNodeFixType(new CalculatedChannel(baseNode))));
            }
         }
         // OrderBy is a stable sort. Channels that share an index keep the order in which they
         // were found.
         return calculatedChannelList.OrderBy(c => c._Index).ToArray();
      }

      //---------------------------------------------------------------------------
      // Name:    GetCalculatedChannelFolderList
      // Inputs:  none
      // Purpose: Gets the list of CalculatedChannelFolder in this node.
      // Returns: The list of CalculatedChannelFolder this node has.
      //---------------------------------------------------------------------------
      public CalculatedChannelFolder[] GetCalculatedChannelFolderList()
      {
         // Only direct children are searched. Use the overload taking true to include nested
         // folders.
         return GetCalculatedChannelFolderList(false);
      }

      //---------------------------------------------------------------------------
      // Name:    GetCalculatedChannelFolderList
      // Inputs:  deep if true search for CalculatedChannelFolders recursively.
      // Purpose: Gets the list of CalculatedChannelFolder in this node.
      // Returns: The list of CalculatedChannelFolder this node has.
      //---------------------------------------------------------------------------
      public CalculatedChannelFolder[] GetCalculatedChannelFolderList(bool deep)
          {
              List<CalculatedChannelFolder> folderList = new List<CalculatedChannelFolder>();
              
              foreach(BaseNodeType baseNode in myNode.GetNodeChildren(deep, TraversalMode.ShallowChildren))
              {
                 if (baseNode.TypeGUID == "E5659EEC-4CDF-498C-BB01-7AB8AE1210E0") //If this is a calculated channel folder add it.
                 {
              // A node with the folder GUID is assumed to be a SectionType, and the cast throws if
              // it is not.
              folderList.Add((CalculatedChannelFolder)(Utilities.BaseNodeFixType(new CalculatedChannelFolder((SectionType)baseNode))));
                 }
              }
              return folderList.ToArray();
          }

      //---------------------------------------------------------------------------
      // Name:    AddCalculatedChannelFolder
      // Inputs:  CalculatedChannelFolder
      // Purpose: Adds CalculatedChannelFolder to this CalculatedChannels node.
      // Returns: true if the folder was added
      //---------------------------------------------------------------------------
      public bool AddCalculatedChannelFolder(CalculatedChannelFolder folder, out Error error)
      {
         if (folder == null)
         {
            error = new Error(ErrorCode.UnspecifiedDefinitionException, "Input CalculatedChannel Folder cannot be null.");
            return false;
         }
         // The folder's underlying node is added. The wrapper object itself is not stored.
         SectionType[] sectionsToAdd = new SectionType[1] { (SectionType)folder.myNode };
         try
         {
            // error is set before the call. If the add returns false without throwing, error still
            // reports no error.
            error = Error.NoError;
            // DuplicateOp.NoDuplication governs how an already present folder is handled.
            return myNode.AddMultipleSectionType(ref sectionsToAdd, DuplicateOp.NoDuplication);
         }
         catch (VeriStandException e)
         {
            error = new Error(e);
            return false;
         }
      }

      //---------------------------------------------------------------------------
      // Name:    CalculatedChannels
      // Inputs:  node: the node this class is to be spawned upon
      // Purpose: This is the bridge constructor.
      //---------------------------------------------------------------------------
      internal CalculatedChannels(BaseNodeType node)
      {
         // The cast throws InvalidCastException if the node is not a SectionType.
         myNode = (SectionType)node;
      }

      //---------------------------------------------------------------------------
      // Name:    CalculatedChannels
      // Inputs:  node: the node this class is to be spawned upon
      // Purpose: an internal use only constructor
      //---------------------------------------------------------------------------
      internal CalculatedChannels(SectionType node)
      {
         myNode = node;
      }

      //---------------------------------------------------------------------------
      // Name:    CalculatedChannels
      // Purpose: an internal use only constructor
      //---------------------------------------------------------------------------
      internal CalculatedChannels()
      {
         // This leaves myNode null. Members that use myNode cannot be used until a node is
         // assigned.
         myNode = null;
      }

      /// <summary>
      /// An internal use only constructor.
      /// </summary>
      /// <param name="Name">interface name</param>
      internal CalculatedChannels(string Name)
      {
         // This creates a new section node with the given name and the calculated channels type
         // GUID, then runs Initialize.
         myNode = new SectionType(Name, "03D3B714-1485-13A6-56031C5F1CCB78A9");
         Initialize();
      }

      //----------------------------------------------------------------------------
      // Name:          CalculatedChannels (Destructor)
      // Inputs:        none 
      // Purpose:       destructor
      //----------------------------------------------------------------------------
      ~CalculatedChannels()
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
      // Name:    GetCalculatedChannelList
      // Inputs:  none
      // Purpose: Gets the list of channels in this node.
      // Returns: The list of channels this node has.
      //---------------------------------------------------------------------------
      public CalculatedChannel[] GetCalculatedChannelList()
      {
         // Only nodes with this exact type GUID are returned. It is the same GUID used by
         // GetOrderedChannelList.
         string[] CalculatedTypes = new string[1]{"03D3B772-1485-13A6-56D8DB23F9C234C2"};
         List<CalculatedChannel> ChannelList = new List<CalculatedChannel>();
         // This is not recursive, and it uses ListsOnly traversal rather than the ShallowChildren
         // traversal used in GetOrderedChannelList.
         foreach (BaseNodeType baseNode in myNode.GetNodeChildren(false, TraversalMode.ListsOnly))
         {
            if (CalculatedTypes.Contains(baseNode.TypeGUID)) //If this is a calculated channel add it.
            {
               // A node with the calculated channel GUID is assumed to be a ChannelType, and the
               // cast throws if it is not.
               ChannelList.Add((CalculatedChannel)(Utilities.BaseNodeFixType(new CalculatedChannel((ChannelType)baseNode))));
            }
         }
         return ChannelList.ToArray();
      }

      //---------------------------------------------------------------------------
      // Name:    AddCalculatedChannel
      // Inputs:  Channel (includes all derived from channel like Channel,ExpressionChannel)
      // Purpose: Adds a channel to the node.
      // Returns: true if the channel was added
      //---------------------------------------------------------------------------
      [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddCalculatedChannel(CalculatedChannel calculatedChannel)
      {
         Error error;
         // Like the other obsolete overloads, this returns only whether an error was recorded. It
         // does not return whether the channel was added.
         this.AddCalculatedChannel(calculatedChannel, out error);
         return !error.IsError;
      }

      /// <summary>
      /// Add a new channel to this coll.
      /// </summary>
      /// <param name="calculatedChannel">(includes all derived from channel like Channel,ExpressionChannel)</param>
      /// <param name="error">an error that is updated with the information about the result of the add operation.</param>
      /// <returns>Returns true if the channel was added.</returns>
      public bool AddCalculatedChannel(CalculatedChannel calculatedChannel, out Error error)
      {
         // Null is reported through error rather than thrown.
         if (calculatedChannel == null)
         {
            error = new Error(ErrorCode.UnspecifiedDefinitionException, "Input calculated channel cannot be null.");
            return false;
         }
         // Every Add method that takes an Error follows this pattern. It wraps one node in an
         // array, adds it with DuplicateOp.NoDuplication, and catches only VeriStandException.
         ChannelType[] channelsToAdd = new ChannelType[1] { (ChannelType)calculatedChannel.myNode };
         try
         {
            // This is set before the call, so a false result that throws no exception still
            // carries no error.
            error = Error.NoError;
            return myNode.AddMultipleChannelType(ref channelsToAdd, DuplicateOp.NoDuplication);
         }
         catch (VeriStandException e)
         {
            error = new Error(e);
            return false;
         }
      }

      //---------------------------------------------------------------------------
      // Name:    AddFormula
      // Inputs:  Formula
      // Purpose: Adds a formula to the node.
      // Returns: true if the formula was added
      //---------------------------------------------------------------------------
      [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddFormula(Formula formula)
      {
         Error error;
         this.AddFormula(formula, out error);
         return !error.IsError;
      }

      /// <summary>
      /// Add a new formula to this coll.
      /// </summary>
      /// <param name="formula">the formula to add</param>
      /// <param name="error">an error that is updated with the information about the result of the add operation.</param>
      /// <returns>Returns true if the formula was added.</returns>
      public bool AddFormula(Formula formula, out Error error)
      {
         if (formula == null)
         {
            error = new Error(ErrorCode.UnspecifiedDefinitionException, "Input formula cannot be null.");
            return false;
         }
         // Only the formula's underlying channel node is added.
         ChannelType[] channelsToAdd = new ChannelType[1] { (ChannelType)formula.myNode };
         try
         {
            error = Error.NoError;
            return myNode.AddMultipleChannelType(ref channelsToAdd, DuplicateOp.NoDuplication);
         }
         catch (VeriStandException e)
         {
            error = new Error(e);
            return false;
         }
      }

      //---------------------------------------------------------------------------
      // Name:    AddMaximum
      // Inputs:  Maximum
      // Purpose: Adds a maximum to the node.
      // Returns: true if the maximum was added
      //---------------------------------------------------------------------------
      [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddMaximum(Maximum maximum)
      {
         Error error;
         this.AddMaximum(maximum, out error);
         return !error.IsError;
      }

      /// <summary>
      /// Add a new maximum to this coll.
      /// </summary>
      /// <param name="maximum">the maximum to add</param>
      /// <param name="error">an error that is updated with the information about the result of the add operation.</param>
      /// <returns>Returns true if the maximum was added.</returns>
      public bool AddMaximum(Maximum maximum, out Error error)
      {
         if (maximum == null)
         {
            error = new Error(ErrorCode.UnspecifiedDefinitionException, "Input maximum cannot be null.");
            return false;
         }
         // Only the maximum's underlying channel node is added.
         ChannelType[] channelsToAdd = new ChannelType[1] { (ChannelType)maximum.myNode };
         try
         {
            error = Error.NoError;
            return myNode.AddMultipleChannelType(ref channelsToAdd, DuplicateOp.NoDuplication);
         }
         catch (VeriStandException e)
         {
            error = new Error(e);
            return false;
         }
      }

      //---------------------------------------------------------------------------
      // Name:    AddMinimum
      // Inputs:  Minimum
      // Purpose: Adds a minimum to the node.
      // Returns: true if the minimum was added
      //---------------------------------------------------------------------------
      [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddMinimum(Minimum minimum)
      {
         Error error;
         this.AddMinimum(minimum, out error);
         return !error.IsError;
      }

      /// <summary>
      /// Add a new minimum to this coll.
      /// </summary>
      /// <param name="minimum">the minimum to add</param>
      /// <param name="error">an error that is updated with the information about the result of the add operation.</param>
      /// <returns>Returns true if the minimum was added.</returns>
      public bool AddMinimum(Minimum minimum, out Error error)
      {
         if (minimum == null)
         {
            error = new Error(ErrorCode.UnspecifiedDefinitionException, "Input minimum cannot be null.");
            return false;
         }
         // Only the minimum's underlying channel node is added.
         ChannelType[] channelsToAdd = new ChannelType[1] { (ChannelType)minimum.myNode };
         try
         {
            error = Error.NoError;
            return myNode.AddMultipleChannelType(ref channelsToAdd, DuplicateOp.NoDuplication);
         }
         catch (VeriStandException e)
         {
            error = new Error(e);
            return false;
         }
      }

      //---------------------------------------------------------------------------
      // Name:    AddLowpassFilter
      // Inputs:  LowpassFilter
      // Purpose: Adds a LowpassFilter to the node.
      // Returns: true if the LowpassFilter was added
      //---------------------------------------------------------------------------
      [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddLowpassFilter(LowpassFilter lowpassFilter)
      {
         Error error;
         this.AddLowpassFilter(lowpassFilter, out error);
         return !error.IsError;
      }

      /// <summary>
      /// Add a new lowpassfilter to this coll.
      /// </summary>
      /// <param name="lowpassFilter">the lowpass filter to add</param>
      /// <param name="error">an error that is updated with the information about the result of the add operation.</param>
      /// <returns>Returns true if the lowpass filter was added.</returns>
      public bool AddLowpassFilter(LowpassFilter lowpassFilter, out Error error)
      {
         if (lowpassFilter == null)
         {
            error = new Error(ErrorCode.UnspecifiedDefinitionException, "Input LowPassFilter cannot be null.");
            return false;
         }
         // Only the lowpass filter's underlying channel node is added.
         ChannelType[] channelsToAdd = new ChannelType[1] { (ChannelType)lowpassFilter.myNode };
         try
         {
            error = Error.NoError;
            return myNode.AddMultipleChannelType(ref channelsToAdd, DuplicateOp.NoDuplication);
         }
         catch (VeriStandException e)
         {
            error = new Error(e);
            return false;
         }
      }

      //---------------------------------------------------------------------------
      // Name:    AddPeakAndValley
      // Inputs:  PeakAndValley
      // Purpose: Adds a PeakAndValley to the node.
      // Returns: true if the PeakAndValley was added
      //---------------------------------------------------------------------------
      [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddPeakAndValley(PeakAndValley peakAndValley)
      {
         Error error;
         this.AddPeakAndValley(peakAndValley, out error);
         return !error.IsError;
      }

      /// <summary>
      /// Add a new peakandvalley to this coll.
      /// </summary>
      /// <param name="peakAndValley">the peak and valley to add</param>
      /// <param name="error">an error that is updated with the information about the result of the add operation.</param>
      /// <returns>Returns true if the peak and valley was added.</returns>
      public bool AddPeakAndValley(PeakAndValley peakAndValley, out Error error)
      {
         if (peakAndValley == null)
         {
            error = new Error(ErrorCode.UnspecifiedDefinitionException, "Input PeakAndValley cannot be null.");
            return false;
         }
         // Only the peak and valley's underlying channel node is added.
         ChannelType[] channelsToAdd = new ChannelType[1] { (ChannelType)peakAndValley.myNode };
         try
         {
            error = Error.NoError;
            return myNode.AddMultipleChannelType(ref channelsToAdd, DuplicateOp.NoDuplication);
         }
         catch (VeriStandException e)
         {
            error = new Error(e);
            return false;
         }
      }

      //---------------------------------------------------------------------------
      // Name:    AddAcceleration
      // Inputs:  Acceleration
      // Purpose: Adds a Acceleration to the node.
      //---------------------------------------------------------------------------
      [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddAcceleration(Acceleration acceleration)
      {
         Error error;
         this.AddAcceleration(acceleration, out error);
         return !error.IsError;
      }

      /// <summary>
      /// Add a new acceleration to this coll.
      /// </summary>
      /// <param name="acceleration">the acceleration to add</param>
      /// <param name="error">an error that is updated with the information about the result of the add operation.</param>
      /// <returns>Returns true if the acceleration was added.</returns>
      public bool AddAcceleration(Acceleration acceleration, out Error error)
      {
         if (acceleration == null)
         {
            error = new Error(ErrorCode.UnspecifiedDefinitionException, "Input Acceleration cannot be null.");
            return false;
         }
         // Only the acceleration's underlying channel node is added.
         ChannelType[] channelsToAdd = new ChannelType[1] { (ChannelType)acceleration.myNode };
         try
         {
            error = Error.NoError;
            return myNode.AddMultipleChannelType(ref channelsToAdd, DuplicateOp.NoDuplication);
         }
         catch (VeriStandException e)
         {
            error = new Error(e);
            return false;
         }
      }

      //---------------------------------------------------------------------------
      // Name:    AddAverage
      // Inputs:  Average
      // Purpose: Adds a Average to the node.
      //---------------------------------------------------------------------------
      [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddAverage(Average average)
      {
         Error error;
         this.AddAverage(average, out error);
         return !error.IsError;
      }

      /// <summary>
      /// Add a new average to this coll.
      /// </summary>
      /// <param name="average">the average to add</param>
      /// <param name="error">an error that is updated with the information about the result of the add operation.</param>
      /// <returns>Returns true if the average was added.</returns>
      public bool AddAverage(Average average, out Error error)
      {
         if (average == null)
         {
            error = new Error(ErrorCode.UnspecifiedDefinitionException, "Input Average cannot be null.");
            return false;
         }
         // Only the average's underlying channel node is added.
         ChannelType[] channelsToAdd = new ChannelType[1] { (ChannelType)average.myNode };
         try
         {
            error = Error.NoError;
            return myNode.AddMultipleChannelType(ref channelsToAdd, DuplicateOp.NoDuplication);
         }
         catch (VeriStandException e)
         {
            error = new Error(e);
            return false;
         }
      }

      //---------------------------------------------------------------------------
      // Name:    AddConditional
      // Inputs:  Conditional
      // Purpose: Adds a Conditional to the node.
      //---------------------------------------------------------------------------
      [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddConditional(Conditional conditional)
      {
         Error error;
         this.AddConditional(conditional, out error);
         return !error.IsError;
      }

      /// <summary>
      /// Add a new conditional to this coll.
      /// </summary>
      /// <param name="conditional">the conditional to add</param>
      /// <param name="error">an error that is updated with the information about the result of the add operation.</param>
      /// <returns>Returns true if the conditional was added.</returns>
      public bool AddConditional(Conditional conditional, out Error error)
      {
         if (conditional == null)
         {
            error = new Error(ErrorCode.UnspecifiedDefinitionException, "Input Conditional cannot be null.");
            return false;
         }
         // Only the conditional's underlying channel node is added.
         ChannelType[] channelsToAdd = new ChannelType[1] { (ChannelType)conditional.myNode };
         try
         {
            error = Error.NoError;
            return myNode.AddMultipleChannelType(ref channelsToAdd, DuplicateOp.NoDuplication);
         }
         catch (VeriStandException e)
         {
            error = new Error(e);
            return false;
         }
      }
   }
}
