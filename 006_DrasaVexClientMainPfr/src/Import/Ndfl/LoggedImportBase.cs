/*
 * Holds the import result, unit and file that error messages are logged into. AddError sends each
 * error to the file's list when a file is set, and otherwise to the unit's common list.
 */
using DrasaVex.Enums;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Import;


namespace DrasaVex.Client.Main.Pfr.Import.Ndfl
{
  //
  //=====================================================================
  //
  public class LoggedImportBase
  {
    //
    //--------------------------------------------------------
    //
    protected ImportResult fImResult;
    /// <summary>
    /// When both fImFile and fImUnit are null, AddError records nothing.
    /// </summary>
    protected ImportedUnit fImUnit;
    protected ImportedFile fImFile;
    //
    //--------------------------------------------------------
    //
    protected virtual AffectedArea GetCurrentAffectedArea()
    {
      // The base version supplies no area; overrides can tag errors that are raised without an
      // explicit area.
      return null;
    }
    //
    //--------------------------------------------------------
    //
    protected void AddError(ErrorLevel aLevel, string aMessage, string aFileName = "", ErrorFlags aFlags = ErrorFlags.None, AffectedArea aArea = null)
    {
      if (aArea is null)
        aArea = GetCurrentAffectedArea();
      //
      if (fImFile != null)
        fImFile.Errors.Add(aLevel, aMessage, "", aFlags, aArea);
      else
        if (fImUnit != null)
          fImUnit.CommonErrors.Add(aLevel, aMessage, "", aFlags, aArea);
    }
    //
    //--------------------------------------------------------
    //
    protected ExchangeCriticalErrorException CriticalError(string aMessage)
    {
      // Only builds the exception; callers must throw it themselves.
      return new ExchangeCriticalErrorException(aMessage);
    }
  }
}
