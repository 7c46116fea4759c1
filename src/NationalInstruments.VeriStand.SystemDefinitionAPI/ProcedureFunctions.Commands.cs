using System;
using System.Collections.Generic;
using System.Linq;


namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
   /// <summary>
   /// The Procedure class represents a VeriStand Procedure definition 
   /// in a SystemDefinition file that has been opened with the class
   /// SystemDefinition.
   /// </summary>
   /// <remarks>
   /// This helper file provides methods for adding new commands to a procedure
   /// and retrieving an existing command.
   /// </remarks>
   public partial class Procedure
   {
      #region GetCommand

      /// <summary>
      /// Retrieves the list of commands within this procedure with 
      /// associated errors.
      /// </summary>
      /// <returns>the list of commands with associated errors</returns>
      public Command[] GetCommandList()
      {
         // Only children whose TypeGUID appears in this list are returned; children of any other
         // type are left out.
         string[] validTypes = { "e203af68-4b16-4bae-a211-7502c28a5642",
                                   "78c1304c-b691-4751-853c-67994ac9a904",
                                   "f32eebe6-061f-487b-8d23-946e7a7024d0",
                                   "6dde8411-8c68-408b-8558-d18c0909c789",
                                   "536ad7a0-4f35-4c08-94b5-c651b94b0eee",
                                   "a48694e4-1904-4215-b4b8-a6c6f5e4d7ac",
                                   "b485fef3-012c-4c9e-acdb-c204000d11e5",
                                   "9befd21d-52c4-436d-80e3-13ccac078e82",
                                   "e41ddd95-eff3-4578-b5b7-4ad8fcaf6b9a",
                                   "2f0ec22d-5895-4a84-b694-3997f603f4e9"};


         var results = new List<Command>();

         // iterate over child types in the procedure that match a valid type 
         foreach (var node in myNode.GetNodeChildren(false, SystemStorage.TraversalMode.Depth))
         {
            // Enumerable.Contains on strings is ordinal and case-sensitive, so a TypeGUID must
            // match an entry exactly, letter case included.
            if (validTypes.Contains(node.TypeGUID))
            {
               // A matching node must be a SectionType or the cast throws; the object from
               // BaseNodeFixType must be a Command for the outer cast.
               results.Add((Command)Utilities.BaseNodeFixType(new Command((SystemStorage.SectionType)node)));
            }
         }

         // Never null; with no matching children the array is empty.
         return results.ToArray();
      }

      #endregion GetCommand

      #region Add Command

      /// <summary>
      /// Adds a command to the procedure.
      /// </summary>
      /// <param name="command">The command to add.</param>
      /// <returns>True if the command was added to this Procedure.</returns>
      [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddCommand(Command command)
      {
         Error error;
         AddCommand(command, out error);

         // Success comes from error.IsError, not from the inner return value, so a false return
         // with no exception still reads as true here.
         return !error.IsError;
      }

      /// <summary>
      /// Adds a command to the procedure.
      /// </summary>
      /// <param name="command">The command to add.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the command was added to this Procedure.</returns>
      public bool AddCommand(Command command, out Error error)
      {
         if (command == null)
         {
            // Checked first because command.myNode below would otherwise throw outside the try.
            error = new Error(ErrorCode.NullReferenceError, "Input Command cannot be null.");
            return false;
         }

         // AddMultipleSectionType takes the array by ref; the local is not read afterwards, so any
         // array it hands back is ignored.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         commands[0] = (SystemStorage.SectionType)command.myNode;
         try
         {
            error = Error.NoError;
            // DuplicateOp.Error is the duplicate mode used by every add path in this class.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException e)
         {
            error = new Error(e);
            return false;
         }
      }
      #endregion
   }
}
