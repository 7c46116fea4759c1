/*
 * Overrides Initialize so a Procedure gets only the base Section setup, adding nothing of its own.
 */
namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
   public partial class Procedure
   {
      #region Methods

      /// <summary>
      /// Initializes this object.
      /// </summary>
      internal override void Initialize()
      {
         // Runs before the public constructor assigns _Description.
         base.Initialize();
      }

      #endregion Methods
   }
}
