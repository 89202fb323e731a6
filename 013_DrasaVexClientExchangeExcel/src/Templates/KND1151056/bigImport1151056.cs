/*
 * Imports sections 3 and 4, keeping their page headers as ordinary parts and sending detail
 * columns to buffered "big data" parts. Each accepted section-3 row feeds the handlers for parts
 * 32 and 33, and each section-4 row feeds part 42, keyed by the current unique number.
 * beforeImport must run before any row, because it builds one bigPartHandler per id in bigParts.
 * Handlers flush their buffers through docManager.saveBigDataPart when they pass a threshold, and
 * again in afterAllRowsWrited. clearParts empties parts 07 and 09 together with the big parts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Main.Common;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151056
{

  public class bigImport1151056 : CommonImport1151056
  {
    /// <summary>
    /// Ids are parsed to integers by bigPartHandler, and newBigRow32/33/42 look handlers up by 32,
    /// 33 and 42. An override that leaves one of these out makes First throw
    /// InvalidOperationException.
    /// </summary>
    protected virtual string[] bigParts { get { return new []{"32", "33", "42"}; } }
    protected virtual string[] Parts { get { return new[] { "07", "09" }; } }

    public bigImport1151056(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
      : base(xlDoc, Rp)
    {
      handlers = new List<bigPartHandler>();
    }

    protected override bool formatIsValid()
    {
      return true;
    }

    /// <summary>
    /// Unlike the base Import1151056, column K is read before the empty-A check, so
    /// ПорядковыйНомерДохода_3_2 changes even for skipped rows. Every accepted row goes to both
    /// part 32 and part 33.
    /// </summary>
    protected override void writerRow3(IList<Cell> cells)
    {
      string УникальныйНомер = extractColumnValue(cells, "A");
      ПорядковыйНомерДохода_3_2 = extractColumnValue(cells, "K");
      if (String.IsNullOrEmpty(УникальныйНомер)) return;
      if (УникальныйНомер != УникальныйНомер_3)
      {
        УникальныйНомер_3 = УникальныйНомер;
        newPage(cells, Part31, String.Empty);
      }

      newBigRow32(cells);
      newBigRow33(cells);
    }

    protected override void writerRow4(IList<Cell> cells)
    {
      string УникальныйНомер = extractColumnValue(cells, "A");
      if (String.IsNullOrEmpty(УникальныйНомер)) return;
      if (УникальныйНомер != УникальныйНомер_4)
      {
        УникальныйНомер_4 = УникальныйНомер;
        newPage(cells, Part41, String.Empty);
      }

      newBigRow42(cells);
    }

    protected readonly IList<bigPartHandler> handlers;

    protected override void beforeImport()
    {
      base.beforeImport();
      // Clearing stops a repeated import from doubling the handlers. It also drops any rows the
      // old handlers had buffered but not saved. Each new handler starts with rowNo 0.
      handlers.Clear();
      //добавляем наши хендлеры
      bigParts.ForEach(p => handlers.Add(new bigPartHandler(this, p)));
    }

    public void importByEnumerator(IEnumerator<Row> rows)
    {
    }

    protected override void clearParts()
    {
      docManager.ClearParts(Parts);
      //Чистка больших дат
      docManager.ClearBigDataParts(bigParts);
    }

    protected override void afterAllRowsWrited()
    {
      // Saves the ordinary parts first, then flushes whatever each handler still holds below the
      // threshold.
      saveImport();
      saveBigData();
    }

    private void saveBigData()
    {
      handlers.ForEach(h => h.saveBigData());
    }

    /// <summary>
    /// Column K is left out because its value already goes in as sequencNo, which is written as
    /// column 2 of the row head.
    /// </summary>
    private void newBigRow32(IList<Cell> xlRow)
    {
      // с "Б" И J с привязанной формой
      var h = handlers.First(x => 32 == x.intID);
      h.newBigRow(УникальныйНомер_3, ПорядковыйНомерДохода_3_2, getJunction(xlRow, Part32.Where(w => "K" != w.colRef)));
    }

    private void newBigRow33(IList<Cell> xlRow)
    {
      // с "В" И 29 колонок
      var h = handlers.First(x => 33 == x.intID);
      h.newBigRow(УникальныйНомер_3, ПорядковыйНомерДохода_3_2, getJunction(xlRow, Part33));
    }

    private void newBigRow42(IList<Cell> xlRow)
    {
      // с "В" И с привязанной формой
      var h = handlers.First(x => 42 == x.intID);
      // Section 4 has no sequence number, so the head holds only the unique number in column 1.
      h.newBigRow(УникальныйНомер_4, String.Empty, getJunction(xlRow, Part42));
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
    [SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewerThanFiveTypes")]
    protected class bigPartHandler
    {
      /// <summary>
      /// The check is strictly greater and runs after a whole row is added, so a flushed chunk
      /// holds at least 2001 entries and can exceed that by one row's width.
      /// </summary>
      private const int bigThreshold = 2000;

      public TemplateImporter importer;
      /// <summary>
      /// Not reset by newBigPart or saveBigData, so row numbers keep counting across flushed chunks
      /// of the same part.
      /// </summary>
      public int rowNo;

      /// <summary>
      /// Int32.Parse throws FormatException on a non-numeric id. ID is rebuilt from the integer, so
      /// "032" would become "32".
      /// </summary>
      public bigPartHandler(TemplateImporter importer, string id)
        : this(importer, Int32.Parse(id))
      {
      }

      public bigPartHandler(TemplateImporter importer, int id)
      {
        this.importer = importer;
        intID = id;
        ID = intID.ToString();
        rowNo = 0;
        newBigPart();
      }

      public void newBigPart()
      {
        bigPart = new List<B2BGLinearStruct>();
      }

      public string ID;
      public int intID;
      public List<B2BGLinearStruct> bigPart;

      /// <summary>
      /// A fresh list replaces the buffer instead of calling Clear, so the list handed to
      /// saveBigDataPart is not changed afterwards by this handler.
      /// </summary>
      public void saveBigData()
      {
        importer.docManager.saveBigDataPart(ID, bigPart);
        newBigPart();
      }

      /// <summary>
      /// Example: rowNo 4, sequencNo "2", cells at columns 5, 6 and 7 with values "x", "" and "y".
      /// rowNo becomes 5, and part 32 gets four entries: unicNo at column 1, "2" at column 2, "x"
      /// at column 5 and "y" at column 7. If every value is empty, rowNo goes back so no gap is
      /// left. bigJ is lazy, so processValue runs again during AddRange.
      /// </summary>
      public void newBigRow(string unicNo, string sequencNo, IList<cellType> J)
      {
        if (J.Any())
        {
          // смещение номеров строк
          rowNo++;
          var bigJ = J.Select(ct => new ValueWithColumn<string, int>(importer.processValue(ct), ct.p.colNo))
            .Where(w => !String.IsNullOrEmpty(w.v))
            .Select(s => new B2BGLinearStruct { cellValue = s.v, colNum = s.colNum, rowNum = rowNo, childColNum = 0, childRowNum = 0 });
          if (bigJ.Any())
          {
            B2BGLinearStruct[] head;
            if (!String.IsNullOrEmpty(sequencNo))
              head = new[]
              {
                new B2BGLinearStruct {cellValue = unicNo, colNum = 1, rowNum = rowNo, childColNum = 0, childRowNum = 0},
                new B2BGLinearStruct {cellValue = sequencNo, colNum = 2, rowNum = rowNo, childColNum = 0, childRowNum = 0}
              };
            else
              head = new[]
              {
                new B2BGLinearStruct {cellValue = unicNo, colNum = 1, rowNum = rowNo, childColNum = 0, childRowNum = 0}
              };

            bigPart.AddRange(head.Concat(bigJ));
          }
          else
            rowNo--;
        }
        //при превышении порога - выгружаем
        if (bigPart.Count > bigThreshold)
        {
          saveBigData();
        }
      }

      /// <summary>
      /// Same numbering, rollback and threshold as the overload above, but without head entries;
      /// only non-empty data cells are stored.
      /// </summary>
      public void newBigRow(IList<cellType> J)
      {
        // смещение номеров строк
        if (J.Any())
        {
          rowNo++;
          var bigJ = J.Select(ct => new ValueWithColumn<string, int>(importer.processValue(ct), ct.p.colNo))
            .Where(w => !String.IsNullOrEmpty(w.v))
            .Select(s => new B2BGLinearStruct { cellValue = s.v, colNum = s.colNum, rowNum = rowNo, childColNum = 0, childRowNum = 0 });
          if (bigJ.Any())
            bigPart.AddRange(bigJ);
          else
            rowNo--;
        }

        //при превышении порога - выгружаем
        if (bigPart.Count > bigThreshold)
        {
          saveBigData();
        }
      }
    }
  }
}
