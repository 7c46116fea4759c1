using System;
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
   /// <summary>
   /// The Procedure class represents a VeriStand Procedure definition 
   /// in a SystemDefinition file that has been opened with the class
   /// SystemDefinition.
   /// </summary>
   public partial class Procedure : Section
   {
      #region Constructors and Finalizers

      /// <summary>
      /// Do not instantiate this class.
      /// </summary>
      /// <param name="node">instance from SystemStorage</param>
      internal Procedure(SystemStorage.BaseNodeType node)
      {
         // The cast throws InvalidCastException when node is not a SectionType; a null node passes
         // the cast and leaves myNode null.
         myNode = (SystemStorage.SectionType)node;
      }

      /// <summary>
      /// Do not instantiate this class.
      /// </summary>
      /// <param name="node">instance from SystemStorage</param>
      internal Procedure(SystemStorage.SectionType node)
      {
         myNode = node;
      }

      /// <summary>
      /// Do not instantiate this class.
      /// </summary>
      internal Procedure()
      {
         // With no node, any member that dereferences myNode, such as ReorderCommandList or
         // GetCommandList, throws until a node is assigned.
         myNode = null;
      }

      /// <summary>
      /// Creates a new Procedure that can be added to a SystemDefinition object.
      /// </summary>
      /// <param name="Name">Name of the Procedure.</param>
      /// <param name="Description">Description of the Procedure.</param>
      public Procedure(string Name, string Description)
      {
         // myNode must be set before Initialize runs, and Description is assigned only after
         // initialization has finished.
         myNode = new SystemStorage.SectionType(Name, "03D3B7C0-1485-13A6-5652B22D1EEB1FA1");
         Initialize();
         _Description = Description;
      }

      /// <summary>
      /// Releases resources associated with the instance of this Procedure.
      /// </summary>
      ~Procedure()
      {
         // Only drops the reference to the storage node; nothing else is released here.
         myNode = null;
      }

      #endregion Constructors and Finalizers

      #region Methods

      /// <summary>
      /// Reorders the Commands by removing all and then adding them back in the order given.
      /// </summary>
      /// <param name="commands">The Commands in the desired order.</param>
      /// <returns>True if the Commands were successfully reordered.</returns>
      [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool ReorderCommandList(Command[] commands)
      {
         Error error;

         // This overload discards error and returns the inner result directly.
         return ReorderCommandList(commands, out error);
      }

      /// <summary>
      /// Reorders the Commands by removing all and then adding them back in the order given.
      /// </summary>
      /// <param name="commands">The Commands in the desired order.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the Commands were successfully reordered.</returns>
      public bool ReorderCommandList(Command[] commands, out Error error)
      {
         var allCommands = new List<SystemStorage.BaseNodeType>();
         // commands and every element must be non-null: this loop runs outside the try, so a null
         // throws NullReferenceException instead of being reported through error.
         foreach (var command in commands)
            allCommands.Add(command.BaseNodeType);

         try
         {
            // Set before the call so error is assigned on the success path; the catch replaces it.
            error = Error.NoError;
            // The array is the complete new order. A false return with no exception leaves error
            // as NoError.
            return ((SystemStorage.SectionType)myNode).ReorderSectionTypeChildNodes(allCommands.ToArray());
         }
         catch (VeriStandException exception)
         {
            // Only VeriStandException becomes an Error; any other exception type propagates to the
            // caller.
            error = new Error(exception);
         }

         return false;
      }

      #endregion Methods
   }
}
