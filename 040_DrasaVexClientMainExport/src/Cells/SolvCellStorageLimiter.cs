/*
 * Checks cell keys against sheet and row limits taken from a solver dynamic-info response and
 * records whether anything was cut. IsKeyMatchesLimits is called per key during an import. After
 * the import, CreateErrorsOnEpilogue turns the recorded truncation flags into one warning in
 * Errors.
 */
using DrasaVex.Client.Solver;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Enums;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Export.Cells
{
  /// <summary>
  /// Aux class to limit imports from server when dynamic on import exceeded.
  /// </summary>
  internal class SolvCellStorageLimiter
  {
    internal enum Operation
    {
      Import,
    }

    internal class TError
    {
      public ErrorLevel Level;
      public string Message;
    }
    public readonly List<TError> Errors = new List<TError>();

    public bool WasDataTruncating;
    public bool WasSheetsTruncating;
    public bool WasRowsTruncating;

    public SolvPower Power;
    public int SheetsLimit;
    public int RowsLimit;
    public TrSolvDynResponse SolvDynInfo;

    public SolvCellStorageLimiter()
    {
    }

    public SolvCellStorageLimiter(TrSolvDynResponse aSolvDynInfo)
    {
      this.Power = aSolvDynInfo.Power;
      this.SheetsLimit = aSolvDynInfo.SheetsLimit;
      this.RowsLimit = aSolvDynInfo.RowsLimit;
      this.SolvDynInfo = aSolvDynInfo;
    }

    public bool IsKeyMatchesLimits(CellKey aKey, bool aMarkCutting)
    {
      bool rok = true;
      // Index 0 always passes, whatever the limit. Example: with SheetsLimit 3, sheet indexes 0 to
      // 2 pass and 3 fails; with a limit of 0, as the parameterless constructor leaves it, only
      // index 0 passes.
      if (aKey.SheetIndex > 0 && aKey.SheetIndex >= this.SheetsLimit)
      {
        rok = false;
        // When aMarkCutting is false, the key is only tested and no flag changes.
        if (aMarkCutting)
        {
          WasSheetsTruncating = true;
          WasDataTruncating = true;
        }
      }
      // A key can fail on both the sheet and the row limit, setting both flags.
      if (aKey.RowIndex > 0 && aKey.RowIndex >= this.RowsLimit)
      {
        rok = false;
        if (aMarkCutting)
        {
          WasRowsTruncating = true;
          WasDataTruncating = true;
        }
      }
      return rok;
    }

    public void CreateErrorsOnEpilogue(Operation aOpeartion)
    {
      //- No error?
      if (!WasRowsTruncating && !WasSheetsTruncating)
        return;

      // Which message is chosen depends on which limits were hit; both together use the combined
      // message.
      string msg = null;
      if (WasRowsTruncating && WasSheetsTruncating)
      {
        msg = SolvMessages.GetMessage_DynamicExceededOnImport(SolvMessage.DynamicExceeded_SheetsAndRows, this.SolvDynInfo);
      }
      //- is either or
      else
      {
        if (WasRowsTruncating)
          msg = SolvMessages.GetMessage_DynamicExceededOnImport(SolvMessage.DynamicExceeded_Rows, this.SolvDynInfo);
        else if (WasSheetsTruncating)
          msg = SolvMessages.GetMessage_DynamicExceededOnImport(SolvMessage.DynamicExceeded_SheetsCount, this.SolvDynInfo);
      }
      // A fixed Russian sentence saying part of the data cannot be loaded is appended to every
      // message.
      msg += " Часть данных не может быть загружена.";
      // Truncation is reported as a warning, and each call adds another entry while the flags stay
      // set.
      this.Errors.Add(new TError()
      {
        Level = ErrorLevel.Warning,
        Message = msg,
      });
    }
  }
}
