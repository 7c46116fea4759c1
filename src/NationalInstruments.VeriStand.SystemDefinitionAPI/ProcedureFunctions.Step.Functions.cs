using System;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
   /// <summary>
   /// The Procedure class represents a VeriStand Procedure definition 
   /// in a SystemDefinition file that has been opened with the class
   /// SystemDefinition.
   /// </summary>
   /// <remarks>
   /// This helper file provides methods for adding steps to a procedure
   /// </remarks>
   public partial class Procedure
   {
      #region Add Alarming Functions

      /// <summary>
      /// Creates an Alarming step new to this Procedure and adds it to the names collection.
      /// </summary>
      /// <param name="Name">The Name of the Alarming step per new.  Might be optional.</param>
      /// <param name="Description">The description of the Alarming step per new.  Might be optional.</param>
      /// <param name="Priority">The action to take if this command is executed.</param>
      /// <param name="DefaultState">The default(initial) state of the alarm.</param>
      /// <param name="Alarm">The alarm target in this Procedure for this step.</param>
      /// <param name="Delay">The alarm delay in seconds.</param>
      /// <param name="Procedure">The procedure to call.</param>
      /// <param name="AlarmChannel">The channel to set [Set] or -1 to 'Clear'.  The channel might have more types/channel specific Max range than -1.</param>
      /// <param name="UpperLimit">The upperlimit for the 'Check' action.</param>
      /// <param name="LowerLimit">The lowerlimit for the 'Check' action.</param>
      /// <returns>True if the AlarmingStep was added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewAlarming(string Name, string Description, AlarmPriority Priority, AlarmState DefaultState,
                                 BaseNode Alarm, double Delay, BaseNode Procedure, BaseNode AlarmChannel,
                                 double UpperLimit, double LowerLimit)
      {
         Error error;
         // Every obsolete overload in this file forwards to the overload with an Error parameter
         // and then drops the Error object.
         AddNewAlarming(Name, Description, Priority, DefaultState, Alarm, Delay, Procedure, AlarmChannel,
                        UpperLimit, LowerLimit, out error);
         // Success is read from error.IsError alone; a false result from the storage call that
         // raised no exception still returns true.
         return !error.IsError;
      }

      /// <summary>
      /// Creates an Alarming step new to this Procedure and adds it to the names collection.
      /// </summary>
      /// <param name="Name">The Name of the Alarming step per new.  Might be optional.</param>
      /// <param name="Description">The description of the Alarming step per new.  Might be optional.</param>
      /// <param name="Priority">The action to take if this command is executed.</param>
      /// <param name="DefaultState">The default(initial) state of the alarm.</param>
      /// <param name="Alarm">The alarm target in this Procedure for this step.</param>
      /// <param name="Delay">The alarm delay in seconds.</param>
      /// <param name="Procedure">The procedure to call.</param>
      /// <param name="AlarmChannel">The channel to set [Set] or -1 to 'Clear'.  The channel might have more types/channel specific Max range than -1.</param>
      /// <param name="UpperLimit">The upperlimit for the 'Check' action.</param>
      /// <param name="LowerLimit">The lowerlimit for the 'Check' action.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the AlarmingStep was added to this Procedure.</returns>
      public bool AddNewAlarming(string Name, string Description, AlarmPriority Priority,
                                 AlarmState DefaultState, BaseNode Alarm, double Delay, BaseNode Procedure,
                                 BaseNode AlarmChannel, double UpperLimit, double LowerLimit,
                                 out Error error)
      {
         // The step is built before the try, so an exception from the Alarming constructor, a
         // VeriStandException included, reaches the caller instead of being stored in error.
         Alarming ans = new Alarming(Name,
                                     Description,
                                     Priority, DefaultState,
                                     Alarm, Delay,
                                     Procedure, AlarmChannel,
                                     UpperLimit, LowerLimit);
         // A one-element array because AddMultipleSectionType works on an array passed by ref;
         // every step type in this file is added the same way.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // ans.myNode must be a SectionType or this cast throws InvalidCastException, also outside
         // the try.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // Assigned before the call so error is always set when the call returns normally; the
            // catch overwrites it.
            error = Error.NoError;
            // DuplicateOp.Error is the same duplicate mode AddCommand uses. The boolean result is
            // passed through unchanged.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Only VeriStandException is converted; other exception types propagate and leave no
            // Error for the caller.
            error = new Error(exception);
         }

         // Reached only after a caught VeriStandException, so error holds that failure whenever
         // false comes from here.
         return false;
      }

      /// <summary>
      /// Creates an Alarming step new to this Procedure and adds it to the names collection.
      /// </summary>
      /// <param name="Name">The Name of the Alarming step per new.  Might be optional.</param>
      /// <param name="Description">The description of the Alarming step per new.  Might be optional.</param>
      /// <param name="Priority">The action to take if this command is executed.</param>
      /// <param name="DefaultState">The default(initial) state of the alarm.</param>
      /// <param name="Alarm">The alarm target in this Procedure for this step.</param>
      /// <param name="Delay">The alarm delay in seconds.</param>
      /// <param name="Procedure">The procedure to call.</param>
      /// <param name="AlarmChannel">The channel to set [Set] or -1 to 'Clear'.  The channel might have more types/channel specific Max range than -1.</param>
      /// <param name="UpperLimit">The upperlimit for the 'Check' action.</param>
      /// <param name="LowerLimit">The lowerlimit for the 'Check' action.</param>
      /// <returns>True if the AlarmingStep was added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewAlarming(string Name, string Description, AlarmPriority Priority, AlarmState DefaultState,
                                 BaseNode Alarm, double Delay, BaseNode Procedure, BaseNode AlarmChannel,
                                 double UpperLimit, BaseNode LowerLimit)
      {

         Error error;
         // The Alarming overloads differ only in whether UpperLimit and LowerLimit are doubles or
         // BaseNodes, giving four combinations; this one takes LowerLimit as a BaseNode.
         AddNewAlarming(Name, Description, Priority, DefaultState, Alarm, Delay, Procedure, AlarmChannel,
                        UpperLimit, LowerLimit, out error);
         // As with every wrapper here, the result reflects error.IsError, not the inner return
         // value.
         return !error.IsError;
      }

      /// <summary>
      /// Creates an Alarming step new to this Procedure and adds it to the names collection.
      /// </summary>
      /// <param name="Name">The Name of the Alarming step per new.  Might be optional.</param>
      /// <param name="Description">The description of the Alarming step per new.  Might be optional.</param>
      /// <param name="Priority">The action to take if this command is executed.</param>
      /// <param name="DefaultState">The default(initial) state of the alarm.</param>
      /// <param name="Alarm">The alarm target in this Procedure for this step.</param>
      /// <param name="Delay">The alarm delay in seconds.</param>
      /// <param name="Procedure">The procedure to call.</param>
      /// <param name="AlarmChannel">The channel to set [Set] or -1 to 'Clear'.  The channel might have more types/channel specific Max range than -1.</param>
      /// <param name="UpperLimit">The upperlimit for the 'Check' action.</param>
      /// <param name="LowerLimit">The lowerlimit for the 'Check' action.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the AlarmingStep was added to this Procedure.</returns>
      public bool AddNewAlarming(string Name, string Description, AlarmPriority Priority,
                                 AlarmState DefaultState, BaseNode Alarm, double Delay,
                                 BaseNode Procedure, BaseNode AlarmChannel, double UpperLimit,
                                 BaseNode LowerLimit, out Error error)
      {
         // Same flow as the double-limit overload; only the Alarming constructor chosen changes,
         // selected by the static types of UpperLimit and LowerLimit.
         Alarming ans = new Alarming(Name,
                                     Description,
                                     Priority,
                                     DefaultState,
                                     Alarm,
                                     Delay,
                                     Procedure,
                                     AlarmChannel,
                                     UpperLimit,
                                     LowerLimit);
         // A single step wrapped in an array for AddMultipleSectionType, as in the other
         // overloads.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // Throws InvalidCastException outside the try if the step's node is not a SectionType.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // Set first so error is assigned if the call returns without throwing.
            error = Error.NoError;
            // Duplicates are handled under DuplicateOp.Error; the return value passes straight
            // through.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Other exception types are not caught here.
            error = new Error(exception);
         }

         // False from this line always comes with a non-empty error.
         return false;
      }

      /// <summary>
      /// Creates an Alarming step new to this Procedure and adds it to the names collection.
      /// </summary>
      /// <param name="Name">The Name of the Alarming step per new.  Might be optional.</param>
      /// <param name="Description">The description of the Alarming step per new.  Might be optional.</param>
      /// <param name="Priority">The action to take if this command is executed.</param>
      /// <param name="DefaultState">The default(initial) state of the alarm.</param>
      /// <param name="Alarm">The alarm target in this Procedure for this step.</param>
      /// <param name="Delay">The alarm delay in seconds.</param>
      /// <param name="Procedure">The procedure to call.</param>
      /// <param name="AlarmChannel">The channel to set [Set] or -1 to 'Clear'.  The channel might have more types/channel specific Max range than -1.</param>
      /// <param name="UpperLimit">The upperlimit for the 'Check' action.</param>
      /// <param name="LowerLimit">The lowerlimit for the 'Check' action.</param>
      /// <returns>True if the AlarmingStep was added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewAlarming(string Name, string Description, AlarmPriority Priority,
                                 AlarmState DefaultState, BaseNode Alarm, double Delay,
                                 BaseNode Procedure, BaseNode AlarmChannel,
                                 BaseNode UpperLimit, double LowerLimit)
      {

         Error error;
         // UpperLimit is a BaseNode and LowerLimit a double; overload resolution picks the
         // matching Error overload.
         AddNewAlarming(Name, Description, Priority, DefaultState, Alarm, Delay, Procedure, AlarmChannel,
                        UpperLimit, LowerLimit, out error);
         // Result taken from error.IsError only.
         return !error.IsError;
      }

      /// <summary>
      /// Creates an Alarming step new to this Procedure and adds it to the names collection.
      /// </summary>
      /// <param name="Name">The Name of the Alarming step per new.  Might be optional.</param>
      /// <param name="Description">The description of the Alarming step per new.  Might be optional.</param>
      /// <param name="Priority">The action to take if this command is executed.</param>
      /// <param name="DefaultState">The default(initial) state of the alarm.</param>
      /// <param name="Alarm">The alarm target in this Procedure for this step.</param>
      /// <param name="Delay">The alarm delay in seconds.</param>
      /// <param name="Procedure">The procedure to call.</param>
      /// <param name="AlarmChannel">The channel to set [Set] or -1 to 'Clear'.  The channel might have more types/channel specific Max range than -1.</param>
      /// <param name="UpperLimit">The upperlimit for the 'Check' action.</param>
      /// <param name="LowerLimit">The lowerlimit for the 'Check' action.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the AlarmingStep was added to this Procedure.</returns>
      public bool AddNewAlarming(string Name, string Description, AlarmPriority Priority,
                                 AlarmState DefaultState, BaseNode Alarm, double Delay,
                                 BaseNode Procedure, BaseNode AlarmChannel,
                                 BaseNode UpperLimit, double LowerLimit, out Error error)
      {
         // Exceptions from the Alarming constructor are not caught, because it runs before the
         // try.
         Alarming ans = new Alarming(Name,
                                     Description,
                                     Priority,
                                     DefaultState,
                                     Alarm,
                                     Delay,
                                     Procedure,
                                     AlarmChannel,
                                     UpperLimit,
                                     LowerLimit);
         // One-element array for the by-ref add call.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // The cast runs outside the try as well.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // NoError stands unless a VeriStandException is caught.
            error = Error.NoError;
            // A false return without an exception leaves error as NoError.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Only VeriStandException is turned into an Error.
            error = new Error(exception);
         }

         // Reached only through the catch block.
         return false;
      }

      /// <summary>
      /// Creates an Alarming step new to this Procedure and adds it to the names collection.
      /// </summary>
      /// <param name="Name">The Name of the Alarming step per new.  Might be optional.</param>
      /// <param name="Description">The description of the Alarming step per new.  Might be optional.</param>
      /// <param name="Priority">The action to take if this command is executed.</param>
      /// <param name="DefaultState">The default(initial) state of the alarm.</param>
      /// <param name="Alarm">The alarm target in this Procedure for this step.</param>
      /// <param name="Delay">The alarm delay in seconds.</param>
      /// <param name="Procedure">The procedure to call.</param>
      /// <param name="AlarmChannel">The channel to set [Set] or -1 to 'Clear'.  The channel might have more types/channel specific Max range than -1.</param>
      /// <param name="UpperLimit">The upperlimit for the 'Check' action.</param>
      /// <param name="LowerLimit">The lowerlimit for the 'Check' action.</param>
      /// <returns>True if the AlarmingStep was added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewAlarming(string Name, string Description, AlarmPriority Priority,
                                 AlarmState DefaultState, BaseNode Alarm, double Delay,
                                 BaseNode Procedure, BaseNode AlarmChannel,
                                 BaseNode UpperLimit, BaseNode LowerLimit)
      {

         Error error;
         // Both limits are BaseNodes in this overload.
         AddNewAlarming(Name, Description, Priority, DefaultState, Alarm, Delay, Procedure, AlarmChannel,
                        UpperLimit, LowerLimit, out error);
         // Reports success whenever no error was recorded.
         return !error.IsError;
      }

      /// <summary>
      /// Creates an Alarming step new to this Procedure and adds it to the names collection.
      /// </summary>
      /// <param name="Name">The Name of the Alarming step per new.  Might be optional.</param>
      /// <param name="Description">The description of the Alarming step per new.  Might be optional.</param>
      /// <param name="Priority">The action to take if this command is executed.</param>
      /// <param name="DefaultState">The default(initial) state of the alarm.</param>
      /// <param name="Alarm">The alarm target in this Procedure for this step.</param>
      /// <param name="Delay">The alarm delay in seconds.</param>
      /// <param name="Procedure">The procedure to call.</param>
      /// <param name="AlarmChannel">The channel to set [Set] or -1 to 'Clear'.  The channel might have more types/channel specific Max range than -1.</param>
      /// <param name="UpperLimit">The upperlimit for the 'Check' action.</param>
      /// <param name="LowerLimit">The lowerlimit for the 'Check' action.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the AlarmingStep was added to this Procedure.</returns>
      public bool AddNewAlarming(string Name, string Description, AlarmPriority Priority,
                                 AlarmState DefaultState, BaseNode Alarm, double Delay,
                                 BaseNode Procedure, BaseNode AlarmChannel,
                                 BaseNode UpperLimit, BaseNode LowerLimit, out Error error)
      {
         // Same construction as the other limit combinations, with both limits taken from nodes.
         Alarming ans = new Alarming(Name,
                                     Description,
                                     Priority,
                                     DefaultState,
                                     Alarm,
                                     Delay,
                                     Procedure,
                                     AlarmChannel,
                                     UpperLimit,
                                     LowerLimit);
         // Array of one element for AddMultipleSectionType.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // Cast outside the try; a non-SectionType node throws to the caller.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // Assigned before the call so the success path has a defined error.
            error = Error.NoError;
            // DuplicateOp.Error applies here as in every other add.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Converts only VeriStandException.
            error = new Error(exception);
         }

         // False here always follows a caught exception.
         return false;
      }

      /// <summary>
      /// Creates an Alarming step new to this Procedure and adds it to the names collection.
      /// </summary>
      /// <param name="Name">The Name of the Alarming step per new.  Might be optional.</param>
      /// <param name="Description">The description of the Alarming step per new.  Might be optional.</param>
      /// <param name="Function">The check function to perform.</param>
      /// <param name="Alarm">The alarm target in this Procedure for this step.</param>
      /// <returns>True if the step was added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewAlarming(string Name, string Description, AlarmingStepFunction Function,
                                 BaseNode Alarm)
      {
         Error error;
         // Forwards to the AlarmingStepFunction overload and drops the Error object.
         AddNewAlarming(Name, Description, Function, Alarm, out error);
         // Result comes from error.IsError only.
         return !error.IsError;
      }

      /// <summary>
      /// Creates an Alarming step new to this Procedure and adds it to the names collection.
      /// </summary>
      /// <param name="Name">The Name of the Alarming step per new.  Might be optional.</param>
      /// <param name="Description">The description of the Alarming step per new.  Might be optional.</param>
      /// <param name="Function">The check function to perform.</param>
      /// <param name="Alarm">The alarm target in this Procedure for this step.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the step was added to this Procedure.</returns>
      public bool AddNewAlarming(string Name, string Description, AlarmingStepFunction Function,
                                 BaseNode Alarm, out Error error)
      {
         // This constructor takes a step function and an alarm only; Priority, DefaultState,
         // Delay, the procedure, the channel and the limits are not supplied.
         Alarming ans = new Alarming(Name,
                                     Description,
                                     Function,
                                     Alarm);
         // Single-element array for the by-ref add.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // The cast throws outside the try if the node is not a SectionType.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // Set first so error is assigned on a normal return.
            error = Error.NoError;
            // The storage result is returned unchanged.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Only VeriStandException is captured.
            error = new Error(exception);
         }

         // Reached only after the catch.
         return false;
      }

      #endregion Add Alarming Functions

      #region Add Call Procedure Functions

      /// <summary>
      /// Creates a call Procedure step new to this Procedure and
      /// adds it to the names collection.
      /// </summary>
      /// <param name="Name">Name of the call Procedure step.</param>
      /// <param name="Description">Description of the call Procedure step.</param>
      /// <param name="Procedure">The Procedure to call.</param>
      /// <returns>True if the call Procedure step was added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewCallProcedure(string Name, string Description, Procedure Procedure)
      {
         Error error;
         // Forwards with the Error overload and drops the Error object.
         AddNewCallProcedure(Name, Description, Procedure, out error);
         // Success is read from error.IsError alone.
         return !error.IsError;
      }

      /// <summary>
      /// Creates a call Procedure step new to this Procedure and
      /// adds it to the names collection.
      /// </summary>
      /// <param name="Name">Name of the call Procedure step.</param>
      /// <param name="Description">Description of the call Procedure step.</param>
      /// <param name="Procedure">The Procedure to call.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the call Procedure step was added to this Procedure.</returns>
      public bool AddNewCallProcedure(string Name, string Description, Procedure Procedure, out Error error)
      {
         // The target procedure goes to CallProcedure unchanged; nothing in this method adds it to
         // a system definition.
         CallProcedure ans = new CallProcedure(Name, Description, Procedure);
         // One-element array, as AddMultipleSectionType takes an array by ref.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // This cast and the constructor above run outside the try, so their exceptions reach the
         // caller.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // NoError unless the catch below runs.
            error = Error.NoError;
            // A duplicate is handled under DuplicateOp.Error.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Other exception types propagate.
            error = new Error(exception);
         }

         // False here always carries the caught error.
         return false;
      }

      #endregion Add Call Procedure Functions

      #region Add Condition Functions

      /// <summary>
      /// Adds a condition step to this procedure.
      /// </summary>
      /// <param name="Name">The name of the condition step.</param>
      /// <param name="Description">The description for the condition step.</param>
      /// <param name="Variable">The variable to decide.</param>
      /// <param name="Comparison">The action to take if this command is executed.</param>
      /// <param name="Value">The value used for comparison.</param>
      /// <param name="GotoLabel">The goto label command used if this step comparison is passed.</param>
      /// <returns>True if this condition step was added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewCondition(string Name, string Description, BaseNode Variable,
                                  ConditionStepComparison Comparison, double Value,
                                  Command GotoLabel)
      {

         Error error;
         // Value is a constant double in this overload; the next one takes a BaseNode.
         AddNewCondition(Name, Description, Variable, Comparison, Value, GotoLabel, out error);
         // Result from error.IsError only.
         return !error.IsError;
      }

      /// <summary>
      /// Adds a condition step to this procedure.
      /// </summary>
      /// <param name="Name">The name of the condition step.</param>
      /// <param name="Description">The description for the condition step.</param>
      /// <param name="Variable">The variable to decide.</param>
      /// <param name="Comparison">The comparison to make.</param>
      /// <param name="Value">The value used for comparison.</param>
      /// <param name="GotoLabel">The goto label command used if this step comparison is passed.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if this condition step was added to this Procedure.</returns>
      public bool AddNewCondition(string Name, string Description, BaseNode Variable,
                                  ConditionStepComparison Comparison, double Value,
                                  Command GotoLabel, out Error error)
      {
         // GotoLabel is passed as given to the Condition constructor, which runs outside the try.
         Condition ans = new Condition(Name, Description, Variable, Comparison, Value, GotoLabel);
         // Single-element array for the by-ref add.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // The cast throws to the caller if the node is not a SectionType.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // Assigned before the call so the success path has a defined error.
            error = Error.NoError;
            // Returned unchanged; false without an exception leaves error as NoError.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Only VeriStandException is converted.
            error = new Error(exception);
         }

         // Reached only after the catch.
         return false;
      }

      /// <summary>
      /// Adds a condition step to this procedure.
      /// </summary>
      /// <param name="Name">The name of this condition step.</param>
      /// <param name="Description">The description of this condition step.</param>
      /// <param name="Variable">The variable to decide.</param>
      /// <param name="Comparison">The comparison to make.</param>
      /// <param name="Value">The value used for comparison.</param>
      /// <param name="GotoLabel">The goto label command used if this step comparison is passed.</param>
      /// <returns>True if this condition step was added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewCondition(string Name, string Description, BaseNode Variable,
                                  ConditionStepComparison Comparison, BaseNode Value,
                                  Command GotoLabel)
      {
         Error error;
         // Value is a BaseNode here instead of a constant.
         AddNewCondition(Name, Description, Variable, Comparison, Value, GotoLabel, out error);
         // Success comes from error.IsError.
         return !error.IsError;
      }

      /// <summary>
      /// Adds a condition step to this procedure.
      /// </summary>
      /// <param name="Name">The name of the condition step.</param>
      /// <param name="Description">The description for the condition step.</param>
      /// <param name="Variable">The variable to decide.</param>
      /// <param name="Comparison">The action to take if this command is executed.</param>
      /// <param name="Value">The value used for comparison.</param>
      /// <param name="GotoLabel">The goto label command used if this step comparison is passed.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if this condition step was added to this Procedure.</returns>
      public bool AddNewCondition(string Name, string Description, BaseNode Variable,
                                  ConditionStepComparison Comparison, BaseNode Value,
                                  Command GotoLabel, out Error error)
      {
         // Same flow as the constant-value overload, with Value taken from a node.
         Condition ans = new Condition(Name, Description, Variable, Comparison, Value, GotoLabel);
         // One-element array for AddMultipleSectionType.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // Cast outside the try.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // NoError unless a VeriStandException is caught.
            error = Error.NoError;
            // Duplicate mode is DuplicateOp.Error.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Other exception types propagate.
            error = new Error(exception);
         }

         // False here always comes with the caught error.
         return false;
      }
      #endregion Add Condition Functions

      #region Add Dwell Functions

      /// <summary>
      /// Creates a Dwell step for the Procedure.
      /// </summary>
      /// <param name="Name">Name of the dwell step.</param>
      /// <param name="Description">Description of the dwell step.</param>
      /// <param name="DwellTime">The time to dwell in seconds.</param>
      /// <returns>True if the step was successfully created.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewDwell(string Name, string Description, double DwellTime)
      {
         Error error;
         // DwellTime is a constant in seconds in this overload.
         AddNewDwell(Name, Description, DwellTime, out error);
         // Result taken from error.IsError only.
         return !error.IsError;
      }

      /// <summary>
      /// Creates a Dwell step for the Procedure.
      /// </summary>
      /// <param name="Name">Name of the dwell step.</param>
      /// <param name="Description">Description of the dwell step.</param>
      /// <param name="DwellTime">The time to dwell in seconds.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the step was successfully created.</returns>
      public bool AddNewDwell(string Name, string Description, double DwellTime,
                              out Error error)
      {
         // The Dwell constructor runs outside the try; its exceptions are not turned into an
         // Error.
         Dwell ans = new Dwell(Name, Description, DwellTime);
         // Single step wrapped in an array.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // The cast throws to the caller if the node is not a SectionType.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // Set before the call.
            error = Error.NoError;
            // The storage result is returned unchanged.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Only VeriStandException is captured.
            error = new Error(exception);
         }

         // Reached only through the catch.
         return false;
      }

      /// <summary>
      /// Creates a Dwell step for the Procedure.
      /// </summary>
      /// <param name="Name">Name of the dwell step.</param>
      /// <param name="Description">Description of the dwell step.</param>
      /// <param name="DwellTime">The time to dwell in seconds.</param>
      /// <returns>True if the step was successfully created.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewDwell(string Name, string Description, BaseNode DwellTime)
      {
         Error error;
         // DwellTime comes from a BaseNode in this overload.
         AddNewDwell(Name, Description, DwellTime, out error);
         // Success from error.IsError alone.
         return !error.IsError;
      }

      /// <summary>
      /// Creates a Dwell step for the Procedure.
      /// </summary>
      /// <param name="Name">Name of the dwell step.</param>
      /// <param name="Description">Description of the dwell step.</param>
      /// <param name="DwellTime">The time to dwell in seconds.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the step was successfully created.</returns>
      public bool AddNewDwell(string Name, string Description, BaseNode DwellTime,
                              out Error error)
      {
         // Same flow as the constant-time overload, with a node-based time.
         Dwell ans = new Dwell(Name, Description, DwellTime);
         // One-element array for the by-ref add.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // Cast outside the try.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // NoError unless the catch runs.
            error = Error.NoError;
            // Duplicates are handled under DuplicateOp.Error.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Other exception types propagate.
            error = new Error(exception);
         }

         // False here always carries an error.
         return false;
      }

      #endregion Add Dwell Functions

      #region Add End Functions

      /// <summary>
      /// Creates an End step to be added to the end of a Command list for a Procedure.
      /// </summary>
      /// <param name="Name">Name for this End Command.  Might be optional.</param>
      /// <param name="Description">Description for this End Command.  Might be optional.</param>
      /// <returns>True if the command was successfully added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewEnd(string Name, string Description)
      {
         Error error;
         // Forwards to the Error overload and drops the Error object.
         AddNewEnd(Name, Description, out error);
         // Result from error.IsError only.
         return !error.IsError;
      }

      /// <summary>
      /// Creates a 'End' step for the Procedure.
      /// </summary>
      /// <param name="Name">Name of the End step.</param>
      /// <param name="Description">Description of the End step.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the step was successfully created.</returns>
      public bool AddNewEnd(string Name, string Description, out Error error)
      {
         // Name and Description go to End unchanged; the constructor runs outside the try.
         End ans = new End(Name, Description);
         // One-element array, as in every add here.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // The cast throws to the caller if the node is not a SectionType.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // Set before the call so error is defined on return.
            error = Error.NoError;
            // Returned unchanged; false without an exception leaves NoError.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Only VeriStandException is converted.
            error = new Error(exception);
         }

         // Reached only after the catch.
         return false;
      }

      #endregion Add End Functions

      #region Add Exit Subroutine Functions

      /// <summary>
      /// This function creates a Exit SubRoutine step new to this Procedure
      /// with the input values provided.
      /// </summary>
      /// <param name="Name">Name of the exit subroutine step.</param>
      /// <param name="Description">Description of the exit subroutine step.</param>
      /// <returns>True if the step was added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewExitSubroutine(string Name, string Description)
      {
         Error error;
         // Forwards to the Error overload and drops the Error object.
         AddNewExitSubroutine(Name, Description, out error);
         // Success read from error.IsError.
         return !error.IsError;
      }

      /// <summary>
      /// This function creates a Exit SubRoutine step new to this Procedure
      /// with the input values provided.
      /// </summary>
      /// <param name="Name">Name of the exit subroutine step.</param>
      /// <param name="Description">Description of the exit subroutine step.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the step was added to this Procedure.</returns>
      public bool AddNewExitSubroutine(string Name, string Description, out Error error)
      {
         // The ExitSubroutine constructor runs outside the try.
         ExitSubroutine ans = new ExitSubroutine(Name, Description);
         // Single-element array for the by-ref add.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // Cast outside the try.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // NoError unless an exception is caught.
            error = Error.NoError;
            // Duplicate mode is DuplicateOp.Error.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Other exception types are not caught.
            error = new Error(exception);
         }

         // False here always follows the catch.
         return false;
      }

      #endregion Add Exit Subroutine Functions

      #region Add Goto Functions

      /// <summary>
      /// Creates a Goto Label step new to this Procedure.
      /// </summary>
      /// <param name="Name">Name of the goto label step.</param>
      /// <param name="Description">Description of the goto label step.</param>
      /// <param name="Label">The label for the Goto statement.  If this is -1 Goto Command will jump to the next step.</param>
      /// <returns>True if the step was added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewGotoLabel(string Name, string Description, Command Label)
      {
         Error error;
         // Forwards to the Error overload and drops the Error object.
         AddNewGotoLabel(Name, Description, Label, out error);
         // Result from error.IsError only.
         return !error.IsError;
      }

      /// <summary>
      /// Creates a Goto Label step new to this Procedure.
      /// </summary>
      /// <param name="Name">Name of the goto label step.</param>
      /// <param name="Description">Description of the goto label step.</param>
      /// <param name="Label">The label for the Goto statement.  If this is -1 Goto Command will jump to the next step.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the step was added to this Procedure.</returns>
      public bool AddNewGotoLabel(string Name, string Description, Command Label, out Error error)
      {
         // Label is a Command and is passed to GotoLabel as given, before the try.
         GotoLabel ans = new GotoLabel(Name, Description, Label);
         // One-element array for AddMultipleSectionType.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // The cast throws to the caller if the node is not a SectionType.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // Set before the call.
            error = Error.NoError;
            // The storage result is returned unchanged.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Only VeriStandException is captured.
            error = new Error(exception);
         }

         // Reached only through the catch.
         return false;
      }

      #endregion Add Goto Functions

      #region Add Set Variable Functions

      /// <summary>
      /// Creates a set multiple variables new to this Procedure.
      /// </summary>
      /// <param name="Name">Name of the set multiple variables step.</param>
      /// <param name="Description">Description of the set multiple variables step.</param>
      /// <param name="Channels">Array of variables to use.</param>
      /// <param name="Values">Array of values to assign to each variable.</param>
      /// <returns>True if the step was added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewSetMultipleVariables(string Name, string Description, BaseNode[] Channels, double[] Values)
      {
         Error error;
         // Forwards to the Error overload and drops the Error object.
         AddNewSetMultipleVariables(Name, Description, Channels, Values, out error);
         // Success from error.IsError alone.
         return !error.IsError;
      }

      /// <summary>
      /// Creates a set multiple variables new to this Procedure.
      /// </summary>
      /// <param name="Name">Name of the set multiple variables step.</param>
      /// <param name="Description">Description of the set multiple variables step.</param>
      /// <param name="Channels">Array of variables to use.</param>
      /// <param name="Values">Array of values to assign to each variable.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the step was added to this Procedure.</returns>
      public bool AddNewSetMultipleVariables(string Name, string Description, BaseNode[] Channels, double[] Values,
                                             out Error error)
      {
         // Channels and Values are handed to SetMultipleVariables as given; per the parameter docs
         // each value belongs to the variable at the same index.
         SetMultipleVariables ans = new SetMultipleVariables(Name, Description, Channels, Values);
         // The whole multi-variable step is one command, so the array still has one element.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // Cast outside the try.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // NoError unless the catch runs.
            error = Error.NoError;
            // Duplicates are handled under DuplicateOp.Error.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Other exception types propagate.
            error = new Error(exception);
         }

         // False here always carries the caught error.
         return false;
      }

      /// <summary>
      /// Creates set variable step to assign a variable a value.
      /// </summary>
      /// <param name="Name">Name of the set variable step.</param>
      /// <param name="Description">Description of the set variable step.</param>
      /// <param name="Variable">Variable to assign the given value.</param>
      /// <param name="Value">Value to assign to the variable.</param>
      /// <returns>True if the command was successfully added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewSetVariable(string Name, string Description, BaseNode Variable, double Value)
      {
         Error error;
         // Value is a constant double in this overload.
         AddNewSetVariable(Name, Description, Variable, Value, out error);
         // Result from error.IsError only.
         return !error.IsError;
      }

      /// <summary>
      /// Creates set variable step to assign a variable a value.
      /// </summary>
      /// <param name="Name">Name of the set variable step.</param>
      /// <param name="Description">Description of the set variable step.</param>
      /// <param name="Variable">Variable to assign the given value.</param>
      /// <param name="Value">Value to assign to the variable.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the command was successfully added to this Procedure.</returns>
      public bool AddNewSetVariable(string Name, string Description, BaseNode Variable, double Value,
                                    out Error error)
      {
         // Plain assignment form of SetVariable; the Function overloads below compute the value
         // from two operands.
         SetVariable ans = new SetVariable(Name, Description, Variable, Value);
         // One-element array for the by-ref add.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // The cast throws to the caller if the node is not a SectionType.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // Set before the call.
            error = Error.NoError;
            // Returned unchanged.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Only VeriStandException is converted.
            error = new Error(exception);
         }

         // Reached only after the catch.
         return false;
      }

      /// <summary>
      /// Creates set variable step to assign a variable a value.
      /// </summary>
      /// <param name="Name">Name of the set variable step.</param>
      /// <param name="Description">Description of the set variable step.</param>
      /// <param name="Variable">Variable to assign the given value.</param>
      /// <param name="Value">Value to assign to the variable.</param>
      /// <returns>True if the command was successfully added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewSetVariable(string Name, string Description, BaseNode Variable, BaseNode Value)
      {
         Error error;
         // Value is taken from a BaseNode in this overload.
         AddNewSetVariable(Name, Description, Variable, Value, out error);
         // Success from error.IsError.
         return !error.IsError;
      }

      /// <summary>
      /// Creates set variable step to assign a variable a value.
      /// </summary>
      /// <param name="Name">Name of the set variable step.</param>
      /// <param name="Description">Description of the set variable step.</param>
      /// <param name="Variable">Variable to assign the given value.</param>
      /// <param name="Value">Value to assign to the variable.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the command was successfully added to this Procedure.</returns>
      public bool AddNewSetVariable(string Name, string Description, BaseNode Variable, BaseNode Value,
                                    out Error error)
      {
         // Same as the constant form, with the assigned value taken from a node.
         SetVariable ans = new SetVariable(Name, Description, Variable, Value);
         // Single-element array.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // Cast outside the try.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // NoError unless an exception is caught.
            error = Error.NoError;
            // DuplicateOp.Error applies.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Other exception types propagate.
            error = new Error(exception);
         }

         // False here always follows the catch.
         return false;
      }

      /// <summary>
      /// Creates set variable step to perform an operation 
      /// to assign a variable a value to a variable.
      /// </summary>
      /// <param name="Name">Name of the set variable step.</param>
      /// <param name="Description">Description of the set variable step.</param>
      /// <param name="Variable">Variable to assign the value to.</param>
      /// <param name="Function">The function to perform to calculate the value for the variable.</param>
      /// <param name="Value1">The first operand to the function.</param>
      /// <param name="Value2">The second operand to the function.</param>
      /// <returns>True if the command was successfully added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewSetVariable(string Name, string Description,
                                    BaseNode Variable, SetVariableStepFunction Function, double Value1,
                                    double Value2)
      {
         Error error;
         // Value1 and Value2 can each be a double or a BaseNode, giving four Function overloads;
         // both are doubles here.
         AddNewSetVariable(Name, Description, Variable, Function, Value1, Value2, out error);
         // Result from error.IsError only.
         return !error.IsError;
      }

      /// <summary>
      /// Creates set variable step to perform an operation 
      /// to assign a variable a value to a variable.
      /// </summary>
      /// <param name="Name">Name of the set variable step.</param>
      /// <param name="Description">Description of the set variable step.</param>
      /// <param name="Variable">Variable to assign the value to.</param>
      /// <param name="Function">The function to perform to calculate the value for the variable.</param>
      /// <param name="Value1">The first operand to the function.</param>
      /// <param name="Value2">The second operand to the function.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the command was successfully added to this Procedure.</returns>
      public bool AddNewSetVariable(string Name, string Description,
                                    BaseNode Variable, SetVariableStepFunction Function, double Value1,
                                    double Value2, out Error error)
      {
         // Function is applied to Value1 and Value2 to produce the value assigned to Variable.
         SetVariable ans = new SetVariable(Name, Description, Variable, Function, Value1, Value2);
         // One-element array for the by-ref add.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // The cast throws to the caller if the node is not a SectionType.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // Set before the call.
            error = Error.NoError;
            // The storage result is returned unchanged.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Only VeriStandException is captured.
            error = new Error(exception);
         }

         // Reached only through the catch.
         return false;
      }

      /// <summary>
      /// Creates set variable step to perform an operation 
      /// to assign a variable a value to a variable.
      /// </summary>
      /// <param name="Name">Name of the set variable step.</param>
      /// <param name="Description">Description of the set variable step.</param>
      /// <param name="Variable">Variable to assign the value to.</param>
      /// <param name="Function">The function to perform to calculate the value for the variable.</param>
      /// <param name="Value1">The first operand to the function.</param>
      /// <param name="Value2">The second operand to the function.</param>
      /// <returns>True if the command was successfully added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewSetVariable(string Name, string Description,
                                    BaseNode Variable, SetVariableStepFunction Function, double Value1,
                                    BaseNode Value2)
      {
         Error error;
         // Value1 is a double and Value2 a BaseNode.
         AddNewSetVariable(Name, Description, Variable, Function, Value1, Value2, out error);
         // Success from error.IsError alone.
         return !error.IsError;
      }

      /// <summary>
      /// Creates set variable step to perform an operation 
      /// to assign a variable a value to a variable.
      /// </summary>
      /// <param name="Name">Name of the set variable step.</param>
      /// <param name="Description">Description of the set variable step.</param>
      /// <param name="Variable">Variable to assign the value to.</param>
      /// <param name="Function">The function to perform to calculate the value for the variable.</param>
      /// <param name="Value1">The first operand to the function.</param>
      /// <param name="Value2">The second operand to the function.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the command was successfully added to this Procedure.</returns>
      public bool AddNewSetVariable(string Name, string Description,
                                    BaseNode Variable, SetVariableStepFunction Function,
                                    double Value1, BaseNode Value2, out Error error)
      {
         // Same flow as the two-constant form; only the operand types change.
         SetVariable ans = new SetVariable(Name, Description, Variable, Function, Value1, Value2);
         // Single-element array.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // Cast outside the try.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // NoError unless the catch runs.
            error = Error.NoError;
            // Duplicates handled under DuplicateOp.Error.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Other exception types propagate.
            error = new Error(exception);
         }

         // False here always carries an error.
         return false;
      }

      /// <summary>
      /// Creates set variable step to perform an operation 
      /// to assign a variable a value to a variable.
      /// </summary>
      /// <param name="Name">Name of the set variable step.</param>
      /// <param name="Description">Description of the set variable step.</param>
      /// <param name="Variable">Variable to assign the value to.</param>
      /// <param name="Function">The function to perform to calculate the value for the variable.</param>
      /// <param name="Value1">The first operand to the function.</param>
      /// <param name="Value2">The second operand to the function.</param>
      /// <returns>True if the command was successfully added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewSetVariable(string Name, string Description,
                                    BaseNode Variable, SetVariableStepFunction Function, BaseNode Value1,
                                    double Value2)
      {
         Error error;
         // Value1 is a BaseNode and Value2 a double.
         AddNewSetVariable(Name, Description, Variable, Function, Value1, Value2, out error);
         // Result from error.IsError only.
         return !error.IsError;
      }

      /// <summary>
      /// Creates set variable step to perform an operation 
      /// to assign a variable a value to a variable.
      /// </summary>
      /// <param name="Name">Name of the set variable step.</param>
      /// <param name="Description">Description of the set variable step.</param>
      /// <param name="Variable">Variable to assign the value to.</param>
      /// <param name="Function">The function to perform to calculate the value for the variable.</param>
      /// <param name="Value1">The first operand to the function.</param>
      /// <param name="Value2">The second operand to the function.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the command was successfully added to this Procedure.</returns>
      public bool AddNewSetVariable(string Name, string Description,
                                    BaseNode Variable, SetVariableStepFunction Function, BaseNode Value1,
                                    double Value2, out Error error)
      {
         // Operand order matters for Function: Value1 is the first operand, Value2 the second.
         SetVariable ans = new SetVariable(Name, Description, Variable, Function, Value1, Value2);
         // One-element array for the by-ref add.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // The cast throws to the caller if the node is not a SectionType.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // Set before the call.
            error = Error.NoError;
            // Returned unchanged.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Only VeriStandException is converted.
            error = new Error(exception);
         }

         // Reached only after the catch.
         return false;
      }

      /// <summary>
      /// Creates set variable step to perform an operation 
      /// to assign a variable a value to a variable.
      /// </summary>
      /// <param name="Name">Name of the set variable step.</param>
      /// <param name="Description">Description of the set variable step.</param>
      /// <param name="Variable">Variable to assign the value to.</param>
      /// <param name="Function">The function to perform to calculate the value for the variable.</param>
      /// <param name="Value1">The first operand to the function.</param>
      /// <param name="Value2">The second operand to the function.</param>
      /// <returns>True if the command was successfully added to this Procedure.</returns>
      [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
      public bool AddNewSetVariable(string Name, string Description,
                                    BaseNode Variable, SetVariableStepFunction Function, BaseNode Value1,
                                    BaseNode Value2)
      {
         Error error;
         // Both operands are BaseNodes in this overload.
         AddNewSetVariable(Name, Description, Variable, Function, Value1, Value2, out error);
         // Success from error.IsError.
         return !error.IsError;
      }

      /// <summary>
      /// Creates set variable step to perform an operation 
      /// to assign a variable a value to a variable.
      /// </summary>
      /// <param name="Name">Name of the set variable step.</param>
      /// <param name="Description">Description of the set variable step.</param>
      /// <param name="Variable">Variable to assign the value to.</param>
      /// <param name="Function">The function to perform to calculate the value for the variable.</param>
      /// <param name="Value1">The first operand to the function.</param>
      /// <param name="Value2">The second operand to the function.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>True if the command was successfully added to this Procedure.</returns>
      public bool AddNewSetVariable(string Name, string Description,
                                    BaseNode Variable, SetVariableStepFunction Function, BaseNode Value1,
                                    BaseNode Value2, out Error error)
      {
         // Both operands are taken from nodes.
         SetVariable ans = new SetVariable(Name, Description, Variable, Function, Value1, Value2);
         // Single-element array.
         SystemStorage.SectionType[] commands = new SystemStorage.SectionType[1];
         // Cast outside the try.
         commands[0] = (SystemStorage.SectionType)ans.myNode;
         try
         {
            // NoError unless an exception is caught.
            error = Error.NoError;
            // DuplicateOp.Error applies.
            return ((SystemStorage.SectionType)myNode).AddMultipleSectionType(ref commands, SystemStorage.DuplicateOp.Error);
         }
         catch (VeriStandException exception)
         {
            // Other exception types propagate.
            error = new Error(exception);
         }
         // False here always follows the catch.
         return false;
      }

      #endregion Add Set Variable Functions

      #region Convenience RealTimeSequenceCommand Functions

      /// <summary>
      /// Creates an RealTimeSequenceCommand new to this Procedure and
      /// adds it to the names collection.
      /// </summary>
      /// <param name="name">The name of the Command.  Might be optional.</param>
      /// <param name="description">The description of the Command.  Might be optional.</param>
      /// <param name="sequenceCommand">The RealtimeSequenceTool command to process.</param>
      /// <param name="waitForSequencesToComplete">True to wait for sequences to complete before executing the next command.</param>
      /// <param name="waitTimeout">A timeout when waiting for sequences to complete.</param>
      /// <param name="abortSequencesOnTimeout">True if the sequence should abort on a wait timeout.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>The new instance of an RealTimeSequenceCommand, or null if the command could not be added.</returns>
      public RealTimeSequenceCommand AddNewRealTimeSequenceCommand(string name, 
         string description, 
         GlobalSequenceCommand sequenceCommand,
         bool waitForSequencesToComplete,
         double waitTimeout,
         bool abortSequencesOnTimeout,
         out Error error)
      {
         // Null or empty names are rejected before anything is built, so this failure leaves the
         // procedure unchanged.
         if (String.IsNullOrEmpty(name))
         {
            error = new Error(ErrorCode.InvalidNameError);
            return null;
         }
         SystemStorage.BaseNodeType result;
         // The name is checked against existing children before the command is built, so a clash
         // is reported as VariableNameConflictError carrying the name.
         if (myNode.FindFirstChildNodeWithName(name, out result))
         {
            error = new Error(ErrorCode.VariableNameConflictError, name);
            return null;
         }

         // now create new instance
         var rtsc = new RealTimeSequenceCommand(name, sequenceCommand, waitForSequencesToComplete, waitTimeout, abortSequencesOnTimeout);
         // The constructor takes no description, so it is set here, before the command is added.
         rtsc.Description = description;

         // and add it to procedure
         if (AddCommand(rtsc, out error))
         {
            // Returned only when AddCommand reports true; error is the value AddCommand produced.
            return rtsc;
         }
         
         // The command object was built but is not returned; error holds AddCommand's result.
         // AddCommand's null check cannot fire, because rtsc is never null.
         return null;
      }

      /// <summary>
      /// Creates an RealTimeSequenceCommand new to this Procedure and
      /// adds it to the names collection.
      /// </summary>
      /// <param name="name">The name of the Command.  Might be optional.</param>
      /// <param name="description">The description of the Command.  Might be optional.</param>
      /// <param name="sequenceCommand">The RealtimeSequenceTool command to process.</param>
      /// <param name="waitForSequencesToComplete">True to wait for sequences to complete before executing the next command.</param>
      /// <param name="waitTimeout">A timeout when waiting for sequences to complete.</param>
      /// <param name="abortSequencesOnTimeout">True if the sequence should abort on a wait timeout.</param>
      /// <param name="groupNumber">The sequence group number.</param>
      /// <param name="error">Error information for the operation.</param>
      /// <returns>The new instance of an RealTimeSequenceCommand, or null if the command could not be added.</returns>
      public RealTimeSequenceCommand AddNewRealTimeSequenceCommand(string name,
         string description,
         GlobalSequenceCommand sequenceCommand,
         bool waitForSequencesToComplete,
         double waitTimeout,
         bool abortSequencesOnTimeout,
         int groupNumber,
         out Error error)
      {
         // Same name checks as the overload without groupNumber.
         if (String.IsNullOrEmpty(name))
         {
            error = new Error(ErrorCode.InvalidNameError);
            return null;
         }
         SystemStorage.BaseNodeType result;
         // A name clash returns before any command is built.
         if (myNode.FindFirstChildNodeWithName(name, out result))
         {
            error = new Error(ErrorCode.VariableNameConflictError, name);
            return null;
         }

         RealTimeSequenceCommand rtsc;
         // now create new instance
         if (sequenceCommand == GlobalSequenceCommand.StopGroup)
         {
            // groupNumber reaches the command only for StopGroup; for every other sequenceCommand
            // it is ignored.
            rtsc = new RealTimeSequenceCommand(name, sequenceCommand, waitForSequencesToComplete, waitTimeout, abortSequencesOnTimeout, groupNumber);
         }
         else
         {
            rtsc = new RealTimeSequenceCommand(name, sequenceCommand, waitForSequencesToComplete, waitTimeout, abortSequencesOnTimeout);
         }
         // Set after construction, since neither constructor takes a description.
         rtsc.Description = description;

         // and add it to procedure
         if (AddCommand(rtsc, out error))
         {
            // Returned only when AddCommand succeeds.
            return rtsc;
         }

         // On failure error holds AddCommand's result and the built command is dropped.
         return null;
      }
      #endregion Convenience RealTimeSequenceCommand Functions
   }
}
