/*
 * Splits the rows of one sheet row group in a cell storage into consecutive blocks. The context
 * holds the position (Sheet, SheetIndex, Row) and two predicates. _Enumerate walks relative row
 * indexes from 0 up to the storage's row count. It skips leading rows until WhereCondition accepts
 * one, then starts a new block at each accepted row for which IsSubRowCondition is false. Both
 * predicates receive the context itself, so they read the current RowIndex and StartRowIndex
 * through helper tests such as IsCellsEmpty and SameAsStartRow. The yielded block is one shared
 * object whose indexes change after each step, so a consumer must read them before advancing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.Cells
{
  /// <summary>
  /// Koncept pseudodynamickych bloku bunek.
  /// </summary>
  /// <remarks>
  /// <para>
  /// Deklaruje se predikat, ktery rika, co je radek (WhereCondition), a predikat,
  /// ktery rika, zda radek jeste patri do bloku (IsSubRowCondition). Prochazi se
  /// primo dane bunky.
  /// </para>
  /// <para>
  /// Predikat je typu Predicate, ktery pak muze porovnavat i s vyuzitim okolnich
  /// bunek, prazdnost vubec atp.
  /// </para>
  /// </remarks>
  public class KprPseudoDynBlock
  {
    /// <summary>
    /// Storage and filter are copied from the context when _Enumerate creates the block.
    /// </summary>
    public IKprCellsStorage Cells;
    public Predicate<KprPseudoDynBlockContext> WhereCondition;

    //-
    //- Atributy:
    //-
    public KprPseudoDynBlockContext Context;
    /// <summary>
    /// The range is inclusive, and EndRowIndex can land on a trailing row that WhereCondition
    /// rejected, because the end advances over every row.
    /// </summary>
    public int StartRowIndex, EndRowIndex;  // tady jsou relativni hodnoty
  }

  /// <summary>
  /// Kontextova trida - reprezentuje navic vychozi bod zpracovani bloku bunek.
  /// </summary>
  public class KprPseudoDynBlockContext
  {
    /// <summary>
    /// Vlastni enumerator. Vraci bloky bunek na enumerovanem contextu.
    /// </summary>
    public IEnumerable<KprPseudoDynBlock> _Enumerate()
    {
      // One block instance is created per enumeration and reused: after each yield its
      // StartRowIndex is overwritten, so callers that keep blocks must copy the indexes.
      var block = new KprPseudoDynBlock()
      {
        Cells = this.Cells,
        WhereCondition = this.WhereCondition,
        Context = this,
      };
      // The row count comes from the storage for this context's position. A count of zero (which
      // RoCellsStorage also returns for a negative SheetIndex) ends the enumeration with no
      // blocks.
      int rowsCount = this.Cells.GetRowsCount(Sheet, SheetIndex, Row);
      this.RowIndex = -1;
      this.StartRowIndex = -1;
      // Finds the first row accepted by WhereCondition, or row 0 when it is null; if no row is
      // accepted, nothing is yielded.
      do
      {
        this.RowIndex++;
        if (this.RowIndex >= rowsCount)
          yield break;
      }
      while (this.WhereCondition != null && !this.WhereCondition(this));
      // Block start and context start are kept equal so that SameAsStartRow compares against the
      // current block's first row.
      block.StartRowIndex = this.RowIndex;
      this.StartRowIndex = this.RowIndex;

      // Vlastni blokovani:
      while (true)
      {
        // EndRowIndex moves to the row just processed before the next row is tested. Example with
        // 5 rows, no WhereCondition and IsSubRowCondition true only for rows 1 and 2: row 3 fails
        // and yields 0..2, row 4 fails and yields 3..3, then running out of rows yields 4..4.
        block.EndRowIndex = this.RowIndex;
        this.RowIndex++;
        if (this.RowIndex >= rowsCount)
        {
          // Once a start row was found, the last open block is always yielded when the rows run
          // out.
          yield return block;
          yield break;
        }
        if (this.WhereCondition != null)
        {
          // A row rejected here neither starts a new block nor is tested as a sub-row; it stays
          // inside the current block's range.
          if (!this.WhereCondition(this))
            continue; // Cekej na plny radek
        }
        // in-block test:
        if (!this.IsSubRowCondition(this))
        {
          // Reached when IsSubRowCondition rejects the row. That predicate is invoked without a
          // null check, so it must be set whenever rows follow the first accepted one. The
          // finished block is yielded first, then the same object is reset to start at this row.
          yield return block;
          block.StartRowIndex = this.RowIndex;
          this.StartRowIndex = this.RowIndex;
        }
      }
    }
    public IKprCellsStorage Cells;
    public int Sheet;
    public int Row;
    public int SheetIndex;
    /// <summary>
    /// Decides whether the row at RowIndex still belongs to the block started at StartRowIndex;
    /// false starts a new block.
    /// </summary>
    public Predicate<KprPseudoDynBlockContext> IsSubRowCondition;
    /// <summary>
    /// Filters which rows take part at all; null accepts every row.
    /// </summary>
    public Predicate<KprPseudoDynBlockContext> WhereCondition;

    public bool IsRowEmpty()
    {
      // Asks the storage whether any cell exists at the current relative RowIndex of this row
      // group.
      return this.Cells.IsRowEmpty(Sheet, SheetIndex, Row, RowIndex);
    }

    /// <summary>
    /// Opak IsRowEmpty().
    /// </summary>
    public bool RowNonEmpty()
    {
      return !this.Cells.IsRowEmpty(Sheet, SheetIndex, Row, RowIndex);
    }

    /// <summary>
    /// Test na to, zda je radek prazdny na dane bunce.
    /// </summary>
    public bool IsCellsEmpty(int aCol1)
    {
      // A cell counts as empty when its string is null or empty; RoCellsStorage returns an empty
      // string for missing cells.
      return this.Cells.GetString(Sheet, Row, aCol1, SheetIndex, RowIndex).IsNullOrEmpty();
    }
    /// <summary>
    /// The multi-column overloads are true only when every listed column is empty, and they stop
    /// reading at the first non-empty one.
    /// </summary>
    public bool IsCellsEmpty(int aCol1, int aCol2)
    {
      return this.Cells.GetString(Sheet, Row, aCol1, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol2, SheetIndex, RowIndex).IsNullOrEmpty();
    }
    public bool IsCellsEmpty(int aCol1, int aCol2, int aCol3)
    {
      return this.Cells.GetString(Sheet, Row, aCol1, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol2, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol3, SheetIndex, RowIndex).IsNullOrEmpty();
    }
    public bool IsCellsEmpty(int aCol1, int aCol2, int aCol3, int aCol4)
    {
      return this.Cells.GetString(Sheet, Row, aCol1, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol2, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol3, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol4, SheetIndex, RowIndex).IsNullOrEmpty();
    }
    public bool IsCellsEmpty(int aCol1, int aCol2, int aCol3, int aCol4, int aCol5)
    {
      return this.Cells.GetString(Sheet, Row, aCol1, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol2, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol3, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol4, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol5, SheetIndex, RowIndex).IsNullOrEmpty();
    }
    public bool IsCellsEmpty(int aCol1, int aCol2, int aCol3, int aCol4, int aCol5, int aCol6)
    {
      return this.Cells.GetString(Sheet, Row, aCol1, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol2, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol3, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol4, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol5, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol6, SheetIndex, RowIndex).IsNullOrEmpty();
    }
    public bool IsCellsEmpty(int aCol1, int aCol2, int aCol3, int aCol4, int aCol5, int aCol6, int aCol7)
    {
      return this.Cells.GetString(Sheet, Row, aCol1, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol2, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol3, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol4, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol5, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol6, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol7, SheetIndex, RowIndex).IsNullOrEmpty();
    }
    public bool IsCellsEmpty(int aCol1, int aCol2, int aCol3, int aCol4, int aCol5, int aCol6, int aCol7, int aCol8)
    {
      return this.Cells.GetString(Sheet, Row, aCol1, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol2, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol3, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol4, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol5, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol6, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol7, SheetIndex, RowIndex).IsNullOrEmpty()
        && this.Cells.GetString(Sheet, Row, aCol8, SheetIndex, RowIndex).IsNullOrEmpty();
    }

    /// <summary>
    /// Test na to, zda je radek stejny jako startovaci radek, tedy radek z bloku.
    /// Pozor: Nastavene RowIndex musi odpovidat radku z bloku!
    /// </summary>
    public bool SameAsStartRow(int aCol1)
    {
      // StartRowIndex is -1 until a block starts, so calls made from WhereCondition during the
      // initial search always return false.
      if (StartRowIndex < 0)
        return false;
      // Uses ordinal string equality of the column at the current row and at the block's start
      // row; with RoCellsStorage, two missing cells both read as empty and compare equal.
      return this.Cells.GetString(Sheet, Row, aCol1, SheetIndex, RowIndex)
        == this.Cells.GetString(Sheet, Row, aCol1, SheetIndex, StartRowIndex);
    }
    public bool SameAsStartRow(int aCol1, int aCol2)
    {
      if (StartRowIndex < 0)
        return false;
      // Both columns must match the start row for a true result.
      return this.Cells.GetString(Sheet, Row, aCol1, SheetIndex, RowIndex)
        == this.Cells.GetString(Sheet, Row, aCol1, SheetIndex, StartRowIndex)
        && this.Cells.GetString(Sheet, Row, aCol2, SheetIndex, RowIndex)
        == this.Cells.GetString(Sheet, Row, aCol2, SheetIndex, StartRowIndex);
    }

    //-
    //- Atributy:
    //-
    public int RowIndex = -1, StartRowIndex = -1;   // tady se objevuji relativni hodnoty
  }
}
