/*
 * Builds a read-only DocumentInfo for one document from the PostgreSQL context, or returns null
 * when no document has the requested id. Fetch first loads the document row with its form, type
 * and report period, and fills the scalar properties from it. Only when the criteria ask for
 * dynamic content does it open further contexts to read sheets, rows and cells. Each of those
 * reads is narrowed by the criteria's two-character prefix filter unless that filter is empty. The
 * instance is unlocked before loading and locked again on both paths that return it.
 */
using Csla;
using Csla.Server;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Document.Criteria;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSql.BigData.Operation;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Info
{
  internal class DocumentInfoFactory : ObjectFactory
  {
    #region Fetch Object

    /// <summary>
    /// Получить описание документа.
    /// </summary>
    /// <param name="docum">Критерии поиска</param>
    [RunLocal]
    public DocumentInfo Fetch(DocumentInfoCriteria docum)
    {
      DocumentInfo inst = new DocumentInfo();
      // LoadProperty needs the object writable; it is locked again before either return that
      // yields it.
      SetIsReadOnly(inst, false);

      List<B2NReportProfDetails> reportProfDetailses = new List<B2NReportProfDetails>();
      B2NDocument slot;

      using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // The Include calls load the form, type, period and level here, because those navigation
        // properties are read after this context is closed.
        slot = ctx.DbContext.B2NDocument.Include(s => s.B2NDocForm.DocType).Include(s => s.B2NReportPeriod.B2NReportLevel)
          .FirstOrDefault(s => s.Id == docum.DocId);

        // Profile details are read only for an existing document, and they are narrowed to its
        // period later, in memory.
        if (slot != null)
          reportProfDetailses = ctx.DbContext.B2NReportProfDetails.Where(s => s.B2NDocForm.Id == slot.DocFormId).ToList();
      }

      // The null check comes after the using block, so the context is already closed when the
      // method returns here.
      if (slot == null) return null;

      LoadProperty(inst, DocumentInfo.IdProperty, docum.DocId);
      LoadProperty(inst, DocumentInfo.DocNumProperty, slot.DocNumber);
      LoadProperty(inst, DocumentInfo.CorrectionNumberProperty, slot.CorrectionNumber);        
      LoadProperty(inst, DocumentInfo.InstanceNumberProperty, slot.InstanceNumber);
      LoadProperty(inst, DocumentInfo.IsNewDocumentProperty, false);
      LoadProperty(inst, DocumentInfo.DocFormNumProperty, slot.B2NDocForm.DocFormNum);
      LoadProperty(inst, DocumentInfo.StatusProperty, (int)slot.Status);
      LoadProperty(inst, DocumentInfo.TaxPayerIdProperty, slot.TaxPayerId);
      LoadProperty(inst, DocumentInfo.TypeIdProperty, slot.DocTypeId);
      LoadProperty(inst, DocumentInfo.TypeNameProperty, slot.B2NDocForm.DocType.RegularName);
      LoadProperty(inst, DocumentInfo.KndProperty, slot.B2NDocForm.DocType.Knd);
      // DocVersion is set to a new three-byte array, not to a value from the row.
      LoadProperty(inst, DocumentInfo.DocVersionProperty, new byte[3]);
      LoadProperty(inst, DocumentInfo.ExportFormatTypeProperty, slot.B2NDocForm.ExportFormatType);
      LoadProperty(inst, DocumentInfo.UnitProperty, (DocumentUnit)slot.Unit);
      LoadProperty(inst, DocumentInfo.PossibleAttProperty, (int)slot.B2NDocForm.AttachmentsSet);
      
      LoadProperty(inst, DocumentInfo.BeginDateProperty, slot.B2NReportPeriod.BeginDate);
      LoadProperty(inst, DocumentInfo.EndDateProperty, slot.B2NReportPeriod.EndDate);
      LoadProperty(inst, DocumentInfo.PeriodAliasProperty, slot.B2NReportPeriod.PeriodAlias);
      // The cast to int? matches the nullable property type.
      LoadProperty(inst, DocumentInfo.B2WLevelIdProperty, (int?)slot.B2NReportPeriod.B2NReportLevel.B2WLevelId);
      LoadProperty(inst, DocumentInfo.PeriodIdProperty, slot.ReportPeriodId);
      LoadProperty(inst, DocumentInfo.ReportStreamIdProperty, slot.ReportStreamId);
      LoadProperty(inst, DocumentInfo.DocFormIdProperty, slot.DocFormId);
      LoadProperty(inst, DocumentInfo.NoteProperty, slot.DocNote);

      // A form may have details for several periods; only the one for this document's period is
      // used, and DateOfReport stays null if none matches.
      B2NReportProfDetails profDetailse = reportProfDetailses.FirstOrDefault(f => f.ReportPeriodId == slot.ReportPeriodId);
      LoadProperty(inst, DocumentInfo.DateOfReportProperty, profDetailse?.DateOfReport);
      
      //Нумерация страниц для бумажного отчета
      if (!string.IsNullOrWhiteSpace(slot.DbNo) || !string.IsNullOrWhiteSpace(slot.TableNo))
      {
        // The part list and both names are loaded only when DbNo or TableNo has non-blank text.
        LoadProperty(inst, DocumentInfo.PartListProperty, PartOperationFactory.GetPartList(docum.DocId, slot.DbNo, slot.TableNo));
        LoadProperty(inst, DocumentInfo.DbNameProperty, slot.DbNo);
        LoadProperty(inst, DocumentInfo.TableNoProperty, slot.TableNo);
      }

      // Without dynamic loading, the result has neither cells nor dynamics loaded.
      if (!docum.IsLoadDynamic)
      {
        SetIsReadOnly(inst, true);
        return inst;
      }

      // добавим в описание документа сами динамики
      OiDataList<Domain.Document.Info.Dynamic.Dynamic> dynamics = new OiDataList<Domain.Document.Info.Dynamic.Dynamic>();

      // Используем фильтр если надо получить не все строки и не все динамики

      // Динамики
      List<B2NDynamicSheet> sheets;
      using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // An empty Filter keeps every sheet; otherwise a sheet is kept only when the first two
        // characters of its key are in Filter, so key "AB1234" passes with "AB" in Filter.
        sheets = ctx.DbContext.B2NDynamicSheet.Where(p => p.DocId == docum.DocId && (docum.Filter.Count == 0 || docum.Filter.Contains(p.ReportPartKey.Substring(0, 2)))).OrderBy(o => o.ReportPartKey).ThenBy(t => t.OrderNum).ToList();
      }
      foreach (B2NDynamicSheet itm in sheets)
      {
        // Type 1 marks a sheet and Type 2 a row; both share one list, with all sheets added before
        // any row.
        dynamics.Add(new Domain.Document.Info.Dynamic.Dynamic
        {
          SheetKey = itm.ReportPartKey,
          SheetNum = itm.SheetNum,
          SheetOrderNum = itm.OrderNum,

          Type = 1
        });
      }

      // Строки
      List<B2NDynamicRow> rowsList;
      using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        rowsList = ctx.DbContext.B2NDynamicRow.Where(p => p.DocId == docum.DocId && (docum.Filter.Count == 0 || docum.Filter.Contains(p.RowKey.Substring(0, 2)))).OrderBy(o => o.RowKey).ThenBy(o => o.SheetNum).ThenBy(tt => tt.OrderNum).ToList();
      }
      foreach (B2NDynamicRow itm in rowsList)
      {
        dynamics.Add(new Domain.Document.Info.Dynamic.Dynamic
        {
          SheetKey = itm.RowKey.Substring(0, 2).PadRight(12, '0'),
          SheetNum = itm.SheetNum,
          RowKey = itm.RowKey,
          RowNum = itm.RowNum,
          RowOrderNum = itm.OrderNum,

          Type = 2
        });
      }

      // Ячейки
      using (var ctxB2Pg = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        var cells = new OiDataList<Domain.Document.Info.Cell.CellInfo>();

        // The query is deferred and runs during AddRange, while the context is still open.
        var ll = ctxB2Pg.DbContext.B2NDocKeyValue.Include(i => i.B2NSlobObject).Where(p => p.DocId == docum.DocId && (docum.Filter.Count == 0 || docum.Filter.Contains(p.KeyCell.Substring(0,2))));

        // A linked large object's ObjValue takes the place of the inline Value, and the edited
        // flag becomes 1 or 0.
        cells.AddRange(ll.Select(dkv => new Domain.Document.Info.Cell.CellInfo
        {
          Key = dkv.KeyCell,
          Value = dkv.B2NSlobObject == null ? dkv.Value : dkv.B2NSlobObject.ObjValue,
          IsEdited = (short)(dkv.Isedited ? 1 : 0)
        }));

        LoadProperty(inst, DocumentInfo.CellsProperty, cells);
      }

      // The dynamics list is locked before it is attached to the instance.
      SetIsReadOnly(dynamics, true);

      LoadProperty(inst, DocumentInfo.DynamicsProperty, dynamics);

      SetIsReadOnly(inst, true);

      return inst;
    }

    #endregion    
  }
}
