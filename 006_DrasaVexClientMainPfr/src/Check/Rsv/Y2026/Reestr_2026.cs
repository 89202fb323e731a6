/*
 * Builds a registry and a summary from the RsvData2026 sub-documents of one document. Calculate
 * resets every counter and collection, reads the sub-documents through a buffered reader under a
 * progress block, and passes each RootRec to ProcessRec. ProcessRec adds one or more TItem rows to
 * ReestrList and feeds TSummaryDict. The rows form a tree: a root row points to itself, and each
 * sub-record row points to its root row and to the first row of its Main or Add group, which
 * carries that group's totals. Calculate must run before GetSummaryHtmlReportText or
 * GetRepresentationList, since both read the counters it fills.
 */
namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2026
{

using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Pfr.Check.Rsv.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Client.Main.Common;

internal class Reestr_2026
{
   /// <summary>
   /// Calculate queries only sub-documents of this type.
   /// </summary>
   private const PfrSubDocType cSubDocType = PfrSubDocType.RsvData2026;

   private readonly PfrDocContext fDocContext;
   /// <summary>
   /// Passed unchanged to SDBufferedReader on each Calculate; this class does not set it.
   /// </summary>
   public bool IsUnleashed;
   /// <summary>
   /// Null until Calculate starts. Then it holds root rows and sub-record rows in reading order,
   /// with each root's extra rows added right after it.
   /// </summary>
   public List<TItem> ReestrList;
   public TSummaryDict Summary;
   /// <summary>
   /// SubDocsCount counts every RootRec processed. SubRecsCount counts the MainRecs plus AddRecs of
   /// non-cancelling roots and is split into the _MainRecs and _AddRecs counters below.
   /// </summary>
   public int SubDocsCount;
   public int SubRecsCount;
   /// <summary>
   /// Source and Cancel partition SubDocsCount, because a root is either cancelling or counted as
   /// source. NoTariffs is the part of Source with no MainRecs and no AddRecs.
   /// </summary>
   public int SubDocsCount_Source;
   public int SubDocsCount_Cancel;
   public int SubDocsCount_NoTariffs;
   public int SubRecsCount_MainRecs;
   public int SubRecsCount_AddRecs;
   private HashSet<Guid> fAdjustedPersonIDs;
   /// <summary>
   /// Recreated at the start of each Calculate, so nothing it holds outlives one run.
   /// </summary>
   private CalcDocInfoCache fDocInfoCache;
   /// <summary>
   /// 1-based running number given to each RootRec in reading order; records that are not RootRec
   /// do not advance it.
   /// </summary>
   private int fOrderNum;

   public Reestr_2026(PfrDocContext aDocContext)
   {
      fDocContext = aDocContext;
   }

   public bool Calculate(IProgressBlock aProgress)
   {
      // Because the list is cleared first, GetSummaryHtmlReportText returns null if anything below
      // throws before the new list is assigned.
      ReestrList = null;

      aProgress.SetAppearance(true, 1, 0);
      aProgress.StopEnabled = true;
      aProgress.Caption = "Сбор сводных данных...";
      var queryLoader = fDocContext.QuerySubdocs("main", new List<PfrSubDocType> { cSubDocType }, true);
      ReestrList = new List<TItem>();
      Summary = new TSummaryDict();
      fDocInfoCache = new CalcDocInfoCache();
      // All counters are reset so a second Calculate on the same instance starts from zero rather
      // than adding to the previous run.
      fOrderNum = 0;
      this.SubDocsCount = 0;
      this.SubRecsCount = 0;
      this.SubDocsCount_Source = 0;
      this.SubDocsCount_Cancel = 0;
      this.SubDocsCount_NoTariffs = 0;
      this.SubRecsCount_MainRecs = 0;
      this.SubRecsCount_AddRecs = 0;
      // Records that are not RootRec are skipped without being numbered.
      foreach (ISDRootRecord rootRec in ProgressManager.IterateWithProgress<ISDRootRecord>(new SDBufferedReader(fDocContext, queryLoader, IsUnleashed), aProgress))
      {
         var rootRecObj = rootRec as RootRec;
         if (rootRecObj != null)
         {
            ++fOrderNum;
            ProcessRec(fDocContext.DocId, rootRecObj, fOrderNum);
         }
      }

      // The result reports whether stop was pressed; rows already built stay in ReestrList and
      // Summary either way.
      if (aProgress.IsStopPressed(true)) return false;
      return true;
   }

   /// <summary>
   /// Turns one RootRec into registry rows and feeds it to the summary. Example: MainRecs [A, B]
   /// and AddRecs [C] give three rows. The root row itself takes A as the Main total, a new row for
   /// B points to the root row as its total, and a new row for C becomes the Add total. A
   /// cancelling root, or one with no sub-records, gives a single RootOnly row.
   /// </summary>
   private void ProcessRec(Guid aDocID, RootRec aRec, int aOrderNum)
   {
      var calcDocInfo = fDocInfoCache.GetDocInfo(aDocID);
      // Runs before any sub-record values are copied below, so the rows and Summary see the
      // recalculated record with the document's year corrections.
      aRec.RecalcOnLoad(false, calcDocInfo.YearDocCorrections);
      this.SubDocsCount++;

      // A document that is not a correction always counts as Source, whatever the record's own
      // CorrType holds.
      PfrCorrType corrType = PfrCorrType.Source;
      if (calcDocInfo.Doc.CorrectionNumber > 0) //corrType есть лишь у коррект. док
         corrType = aRec.CorrType;
      if (corrType == PfrCorrType.Cancelling)
      {
         this.SubDocsCount_Cancel++;
      }
      else
      {
         SubDocsCount_Source++;
         // Counted as no-tariff only when both lists are null or empty.
         if (aRec.MainRecs.IsNullOrEmpty() && aRec.AddRecs.IsNullOrEmpty())
            this.SubDocsCount_NoTariffs++;
      }

      var item = new TItem(aRec, corrType)
      {
         LineType = EnLineType.RootOnly,
         IsRootItem = true,
         Num = aOrderNum,
      };
      // A root row is its own root, so a walk along ParentRootItem stops at a root row.
      item.ParentRootItem = item;
      ReestrList.Add(item);

      // Shared by both loops. Only the very first sub-record of the root is merged into the root
      // row: the first Main record if there is one, otherwise the first Add record. The first Add
      // record after non-empty MainRecs gets its own row.
      bool isFirstTime = false;
      TItem parentTotalItem = null;
      if (corrType != PfrCorrType.Cancelling)
      {
         int subItemIndex = -1;
         parentTotalItem = null;
         foreach (var kid in aRec.MainRecs)
         {
            ++subItemIndex;
            TItem kidItem = null;
            ++SubRecsCount;
            SubRecsCount_MainRecs++;

            // Index 0 opens the group and becomes its total row; later records in the same group
            // point to it.
            var isTotalKid = subItemIndex == 0;
            if (isTotalKid)
            {
               if (!isFirstTime)
               {
                  isFirstTime = true;
                  kidItem = item;
               }
               else
               {
                  kidItem = new TItem(aRec, corrType);
                  ReestrList.Add(kidItem);
               }
               kidItem.IsTotalItem = true;
               parentTotalItem = kidItem;
            }
            else
            {
               kidItem = new TItem(aRec, corrType);
               ReestrList.Add(kidItem);
            }
            // Overwrites RootOnly when the root row itself receives the first sub-record.
            kidItem.LineType = EnLineType.Main;
            kidItem.SubItemIndex = subItemIndex;
            kidItem.AssignMainData(kid);
            kidItem.ParentRootItem = item;
            kidItem.ParentTotalItem = parentTotalItem;
            // For index 0 the total row adds its own values, so the group total includes the first
            // record. Example: Fees1 of 100 and 50 in two MainRecs leave TotalFees1 of the total
            // row at 150.
            parentTotalItem.EnrichMainTotalSum(kidItem);
         }

         // Resetting lets the Add group open its own total row instead of adding into the Main
         // total.
         subItemIndex = -1;
         parentTotalItem = null;
         foreach (var kid in aRec.AddRecs)
         {
            ++subItemIndex;
            TItem kidItem = null;
            ++SubRecsCount;
            SubRecsCount_AddRecs++;

            var isTotalKid = subItemIndex == 0;
            if (isTotalKid)
            {
               if (!isFirstTime)
               {
                  isFirstTime = true;
                  kidItem = item;
               }
               else
               {
                  kidItem = new TItem(aRec, corrType);
                  ReestrList.Add(kidItem);
               }
               kidItem.IsTotalItem = true;
               parentTotalItem = kidItem;
            }
            else
            {
               kidItem = new TItem(aRec, corrType);
               ReestrList.Add(kidItem);
            }
            kidItem.LineType = EnLineType.Add;
            kidItem.SubItemIndex = subItemIndex;
            kidItem.AssignAddData(kid);
            kidItem.ParentRootItem = item;
            kidItem.ParentTotalItem = parentTotalItem;
            // Add records carry only fees and tax, so only those totals grow.
            parentTotalItem.EnrichAddTotalSum(kidItem);
         }
      }

      // Also called for cancelling roots, which the summary counts under a separate key.
      Summary.EnrichWith(aRec, corrType);
   }

   /// <summary>
   /// Returns null before Calculate has built ReestrList. The table shows the counters from the
   /// last run, one named row each. Its two-row header has a name cell that spans both rows and an
   /// indicator cell that spans the three value columns.
   /// </summary>
   public string GetSummaryHtmlReportText()
   {
      if (ReestrList == null)
         return null; // не готов
      var repMaker = new HtmlReportMaker(System.Text.Encoding.UTF8);
      repMaker.StartReport();

      var cols = new HtmlReportMaker.ColsDecl
                 {
                    HtmlReportMaker.ColDecl.NewNameCol(),
                    HtmlReportMaker.ColDecl.NewCountCol(),
                    HtmlReportMaker.ColDecl.NewMoneyWithCentsCol(),
                    HtmlReportMaker.ColDecl.NewMoneyNoCentsCol()
                 };
      var head = new HtmlReportMaker.TableHeader
                 {
                    Rows =
                    {
                       new HtmlReportMaker.HeadRow
                       {
                          Cells =
                          {
                             new HtmlReportMaker.HeadCell {Text = "Наименование", RowSpan = 2},
                             new HtmlReportMaker.HeadCell {Text = "Показатели", ColSpan = 3}
                          }
                       },
                       new HtmlReportMaker.HeadRow
                       {
                          Cells =
                          {
                             new HtmlReportMaker.HeadCell {Text = "Кол-во"},
                             new HtmlReportMaker.HeadCell {Text = "Сумма"},
                             new HtmlReportMaker.HeadCell {Text = "Налог"}
                          }
                       }
                    }
                 };
      repMaker.StartTable(cols);
      repMaker.EmitTableHeader(head);
      repMaker.StartTableBody(null, null, null, null);
      repMaker.EmitSimpleTableRow("Общее количество сведений", SubDocsCount);
      repMaker.EmitSimpleTableRow("Общее количество записей о категориях / доптарифах", SubRecsCount);
      repMaker.EmitSimpleTableRow("- из них основных", SubRecsCount_MainRecs);
      repMaker.EmitSimpleTableRow("- из них дополнительных", SubRecsCount_AddRecs);
      repMaker.EmitSimpleTableRow("Количество исходных сведений", SubDocsCount_Source);
      repMaker.EmitSimpleTableRow("Количество аннулирующих сведений", SubDocsCount_Cancel);
      repMaker.EmitSimpleTableRow("Количество исходных сведений без единого тарифа", SubDocsCount_NoTariffs);
      repMaker.EndTableBody();
      repMaker.EndTable();

      repMaker.StartNameValueTable();
      repMaker.EndNameValueTable();


      repMaker.EndReport();
      return repMaker.GetText();
   }

   /// <summary>
   /// Collects the non-empty PersonID values from the query result for the given document, without
   /// duplicates. A null table yields an empty set, so callers need no null check.
   /// </summary>
   private HashSet<Guid> LoadAdjustedPersons(Guid aDocID)
   {
      var result = new HashSet<Guid>();
      var dt = WcfPfrFormQueries.Ndfl2022_GetInfoForReestr_Solo(aDocID);
      if (dt is null) //не загрузились данные
         return result;

      OiDataColumn personIDsCol = dt.FindColumn("PersonID");
      foreach (OiDataRow row in dt.Rows)
      {
         var personID = row.GetGuid(personIDsCol);
         if (personID.NotEmpty())
            result.Add(personID);
      }

      return result;
   }


   // Элемент реестра
   internal class TItem
   {
      /// <summary>
      /// One row of the registry. Every row carries the person fields of its root record. Main and
      /// Add rows also hold tariff values, and total rows hold the group sums.
      /// </summary>
      public long SubDocID;
      public EnLineType LineType;
      public int SubItemIndex;
      /// <summary>
      /// IsRootItem is set only on the first row of a root. IsTotalItem marks the row that carries
      /// a group's Total* sums, and that can be the same root row.
      /// </summary>
      public bool IsRootItem;
      public bool IsTotalItem;
      public TItem ParentRootItem;
      public TItem ParentTotalItem;

      public PfrCorrType CorrType;
      public bool IsPDLinked;

      /// <summary>
      /// Every row, root or sub-record, copies the root's person data, so each row can be shown on
      /// its own.
      /// </summary>
      public TItem(RootRec aRec, PfrCorrType aCorrType)
      {
         SubDocID = aRec.SubDocID;
         AssignRootData(aRec, aCorrType);
      }

      internal void AssignRootData(RootRec aRec, PfrCorrType aCorrType)
      {
         this.Surname = aRec.Surname;
         Name = aRec.Name;
         Patronymic = aRec.Patronymic;
         Snils = aRec.Snils;
         Inn = aRec.Inn;
         BirthDate = aRec.BirthDate;
         Passport = aRec.GetPassportCaption();
         
         CorrType = aCorrType;
         IsPDLinked = aRec.PfrPersonID.NotEmpty();
      }

      /// <summary>
      /// Main rows get fees, base, their Civil variants and tax. Periods 1 to 3 come from the Ef*
      /// properties, and the Past column comes from the plain ones.
      /// </summary>
      internal void AssignMainData(MainRec aRec)
      {
         this.TariffCode = aRec.Code;
         Fees1 = aRec.EfFees1;
         Fees2 = aRec.EfFees2;
         Fees3 = aRec.EfFees3;
         FeesPast = aRec.FeesPast;
         CivilFees1 = aRec.EfCivilFees1;
         CivilFees2 = aRec.EfCivilFees2;
         CivilFees3 = aRec.EfCivilFees3;
         CivilFeesPast = aRec.CivilFeesPast;
         Base1 = aRec.EfBase1;
         Base2 = aRec.EfBase2;
         Base3 = aRec.EfBase3;
         BasePast = aRec.BasePast;
         CivilBase1 = aRec.EfCivilBase1;
         CivilBase2 = aRec.EfCivilBase2;
         CivilBase3 = aRec.EfCivilBase3;
         CivilBasePast = aRec.CivilBasePast;
         Tax1 = aRec.EfTax1;
         Tax2 = aRec.EfTax2;
         Tax3 = aRec.EfTax3;
         TaxPast = aRec.TaxPast;
      }

      /// <summary>
      /// Add rows fill only the tariff code, fees and tax; their Civil and Base values stay null.
      /// </summary>
      internal void AssignAddData(AddRec aRec)
      {
         this.TariffCode = aRec.Code;
         Fees1 = aRec.EfFees1;
         Fees2 = aRec.EfFees2;
         Fees3 = aRec.EfFees3;
         FeesPast = aRec.FeesPast;
         Tax1 = aRec.EfTax1;
         Tax2 = aRec.EfTax2;
         Tax3 = aRec.EfTax3;
         TaxPast = aRec.TaxPast;
      }

      /// <summary>
      /// Adds the given row's values to this total row. ProcessRec calls it on the group's total
      /// row once per row of the group, including the total row itself.
      /// </summary>
      internal void EnrichMainTotalSum(TItem aRec)
      {
         TotalFees1 = aRec.Fees1.NullableAdd(TotalFees1);
         TotalFees2 = aRec.Fees2.NullableAdd(TotalFees2);
         TotalFees3 = aRec.Fees3.NullableAdd(TotalFees3);
         TotalFeesPast = aRec.FeesPast.NullableAdd(TotalFeesPast);
         TotalCivilFees1 = aRec.CivilFees1.NullableAdd(TotalCivilFees1);
         TotalCivilFees2 = aRec.CivilFees2.NullableAdd(TotalCivilFees2);
         TotalCivilFees3 = aRec.CivilFees3.NullableAdd(TotalCivilFees3);
         TotalCivilFeesPast = aRec.CivilFeesPast.NullableAdd(TotalCivilFeesPast);
         TotalBase1 = aRec.Base1.NullableAdd(TotalBase1);
         TotalBase2 = aRec.Base2.NullableAdd(TotalBase2);
         TotalBase3 = aRec.Base3.NullableAdd(TotalBase3);
         TotalBasePast = aRec.BasePast.NullableAdd(TotalBasePast);
         TotalCivilBase1 = aRec.CivilBase1.NullableAdd(TotalCivilBase1);
         TotalCivilBase2 = aRec.CivilBase2.NullableAdd(TotalCivilBase2);
         TotalCivilBase3 = aRec.CivilBase3.NullableAdd(TotalCivilBase3);
         TotalCivilBasePast = aRec.CivilBasePast.NullableAdd(TotalCivilBasePast);
         TotalTax1 = aRec.Tax1.NullableAdd(TotalTax1);
         TotalTax2 = aRec.Tax2.NullableAdd(TotalTax2);
         TotalTax3 = aRec.Tax3.NullableAdd(TotalTax3);
         TotalTaxPast = aRec.TaxPast.NullableAdd(TotalTaxPast);
      }

      internal void EnrichAddTotalSum(TItem aRec)
      {
         TotalFees1 = aRec.Fees1.NullableAdd(TotalFees1);
         TotalFees2 = aRec.Fees2.NullableAdd(TotalFees2);
         TotalFees3 = aRec.Fees3.NullableAdd(TotalFees3);
         TotalFeesPast = aRec.FeesPast.NullableAdd(TotalFeesPast);
         TotalTax1 = aRec.Tax1.NullableAdd(TotalTax1);
         TotalTax2 = aRec.Tax2.NullableAdd(TotalTax2);
         TotalTax3 = aRec.Tax3.NullableAdd(TotalTax3);
         TotalTaxPast = aRec.TaxPast.NullableAdd(TotalTaxPast);
      }

      public int? Num { get; set; }
      public string Surname { get; set; }
      public string Name { get; set; }
      public string Patronymic { get; set; }
      public string Snils { get; set; }
      public string Inn { get; set; }
      public DateTime? BirthDate { get; set; }
      public string Passport { get; set; }
      /// <summary>
      /// Marks cancelling rows for display.
      /// </summary>
      public string IsCancellingStr
      {
         get { return CorrType == PfrCorrType.Cancelling ? "(анн)" : ""; }
      }
      public string TariffCode { get; set; }
      public decimal? Fees1 { get; set; }
      public decimal? Fees2 { get; set; }
      public decimal? Fees3 { get; set; }
      public decimal? FeesPast { get; set; }
      public decimal? CivilFees1 { get; set; }
      public decimal? CivilFees2 { get; set; }
      public decimal? CivilFees3 { get; set; }
      public decimal? CivilFeesPast { get; set; }
      public decimal? Base1 { get; set; }
      public decimal? Base2 { get; set; }
      public decimal? Base3 { get; set; }
      public decimal? BasePast { get; set; }
      public decimal? CivilBase1 { get; set; }
      public decimal? CivilBase2 { get; set; }
      public decimal? CivilBase3 { get; set; }
      public decimal? CivilBasePast { get; set; }
      public decimal? Tax1 { get; set; }
      public decimal? Tax2 { get; set; }
      public decimal? Tax3 { get; set; }
      public decimal? TaxPast { get; set; }
      public decimal? TotalFees1 { get; set; }
      public decimal? TotalFees2 { get; set; }
      public decimal? TotalFees3 { get; set; }
      public decimal? TotalFeesPast { get; set; }
      public decimal? TotalCivilFees1 { get; set; }
      public decimal? TotalCivilFees2 { get; set; }
      public decimal? TotalCivilFees3 { get; set; }
      public decimal? TotalCivilFeesPast { get; set; }
      public decimal? TotalBase1 { get; set; }
      public decimal? TotalBase2 { get; set; }
      public decimal? TotalBase3 { get; set; }
      public decimal? TotalBasePast { get; set; }
      public decimal? TotalCivilBase1 { get; set; }
      public decimal? TotalCivilBase2 { get; set; }
      public decimal? TotalCivilBase3 { get; set; }
      public decimal? TotalCivilBasePast { get; set; }
      public decimal? TotalTax1 { get; set; }
      public decimal? TotalTax2 { get; set; }
      public decimal? TotalTax3 { get; set; }
      public decimal? TotalTaxPast { get; set; }

      /// <summary>
      /// Every total view is null on a row that is not a total row. Q sums periods 1 to 3, P is the
      /// Past value alone, and Y is Q plus Past.
      /// </summary>
      public decimal? VTotalFeesQ => !IsTotalItem ? null : TotalFees1.NullableAdd(TotalFees2, TotalFees3);
      public decimal? VTotalFeesP => !IsTotalItem ? null : TotalFeesPast;
      public decimal? VTotalFeesY => !IsTotalItem ? null : TotalFees1.NullableAdd(TotalFees2, TotalFees3, TotalFeesPast);
      public decimal? VTotalCivilFeesQ => !IsTotalItem ? null : TotalCivilFees1.NullableAdd(TotalCivilFees2, TotalCivilFees3);
      public decimal? VTotalCivilFeesP => !IsTotalItem ? null : TotalCivilFeesPast;
      public decimal? VTotalCivilFeesY => !IsTotalItem ? null : TotalCivilFees1.NullableAdd(TotalCivilFees2, TotalCivilFees3, TotalCivilFeesPast);
      public decimal? VTotalBaseQ => !IsTotalItem ? null : TotalBase1.NullableAdd(TotalBase2, TotalBase3);
      public decimal? VTotalBaseP => !IsTotalItem ? null : TotalBasePast;
      public decimal? VTotalBaseY => !IsTotalItem ? null : TotalBase1.NullableAdd(TotalBase2, TotalBase3, TotalBasePast);
      public decimal? VTotalCivilBaseQ => !IsTotalItem ? null : TotalCivilBase1.NullableAdd(TotalCivilBase2, TotalCivilBase3);
      public decimal? VTotalCivilBaseP => !IsTotalItem ? null : TotalCivilBasePast;
      public decimal? VTotalCivilBaseY => !IsTotalItem ? null : TotalCivilBase1.NullableAdd(TotalCivilBase2, TotalCivilBase3, TotalCivilBasePast);

      public decimal? VTotalTaxQ => !IsTotalItem ? null : TotalTax1.NullableAdd(TotalTax2, TotalTax3);
      public decimal? VTotalTaxP => !IsTotalItem ? null : TotalTaxPast;
      public decimal? VTotalTaxY => !IsTotalItem ? null : TotalTax1.NullableAdd(TotalTax2, TotalTax3, TotalTaxPast);

      public bool IsAdjusted { get; set; }
      public string IsAdjustedStr => IsAdjusted ? "У" : "";
      public string IsPDLinkedStr => IsPDLinked ? "Да" : "Нет";
   }

   /// <summary>
   /// One summary line for a tariff, for cancelling roots, or for all tariffs merged. It holds the
   /// period sums of every sub-record under one key, with counts of sub-records and of documents.
   /// </summary>
   internal class TSummaryItem
   {
      /// <summary>
      /// Set only on the merged line that groups every tariff. VTariffOrType checks it before
      /// IsCancelling.
      /// </summary>
      public bool IsAllTariffs;

      public static TSummaryItem CreateCancelled()
      {
         return new TSummaryItem { IsCancelling = true };
      }

      public static TSummaryItem CreateAllTariffs()
      {
         return new TSummaryItem { IsAllTariffs = true };
      }

      public TSummaryItem()
      {
      }

      /// <summary>
      /// Copies only the identity fields, not sums or counts. GetRepresentationList adds those
      /// afterwards through EnrichWith.
      /// </summary>
      public TSummaryItem(TSummaryItem aSrc)
      {
         TariffCode = aSrc.TariffCode;
         IsCancelling = aSrc.IsCancelling;
         IsAllTariffs = aSrc.IsAllTariffs;
      }

      public TSummaryItem(MainRec aRec)
      {
         TariffCode = aRec.Code;
      }

      public TSummaryItem(AddRec aRec)
      {
         TariffCode = aRec.Code;
      }

      public string TariffCode { get; set; }
      public bool IsCancelling { get; set; }
      public int SubDocsCount { get; set; }
      public int SubRecsCount { get; set; }

      public string VTariffOrType
      {
         get
         {
            if (IsAllTariffs) return "(все)"; //fIsCancelling иметь пересечения не может, да и смысла нет
            if (IsCancelling) return "(анн)";
            return TariffCode;
         }
      }

      public decimal? Fees1 { get; set; }
      public decimal? Fees2 { get; set; }
      public decimal? Fees3 { get; set; }
      public decimal? FeesPast { get; set; }
      public decimal? CivilFees1 { get; set; }
      public decimal? CivilFees2 { get; set; }
      public decimal? CivilFees3 { get; set; }
      public decimal? CivilFeesPast { get; set; }
      public decimal? Base1 { get; set; }
      public decimal? Base2 { get; set; }
      public decimal? Base3 { get; set; }
      public decimal? BasePast { get; set; }
      public decimal? CivilBase1 { get; set; }
      public decimal? CivilBase2 { get; set; }
      public decimal? CivilBase3 { get; set; }
      public decimal? CivilBasePast { get; set; }
      public decimal? Tax1 { get; set; }
      public decimal? Tax2 { get; set; }
      public decimal? Tax3 { get; set; }
      public decimal? TaxPast { get; set; }

      /// <summary>
      /// Q sums periods 1 to 3, and Y adds the Past value on top.
      /// </summary>
      public decimal? VFeesQ => Fees1.NullableAdd(Fees2, Fees3);
      public decimal? VFeesY => Fees1.NullableAdd(Fees2, Fees3, FeesPast);
      public decimal? VCivilFeesQ => CivilFees1.NullableAdd(CivilFees2, CivilFees3);
      public decimal? VCivilFeesY => CivilFees1.NullableAdd(CivilFees2, CivilFees3, CivilFeesPast);
      public decimal? VBaseQ => Base1.NullableAdd(Base2, Base3);
      public decimal? VBaseY => Base1.NullableAdd(Base2, Base3, BasePast);
      public decimal? VCivilBaseQ => CivilBase1.NullableAdd(CivilBase2, CivilBase3);
      public decimal? VCivilBaseY => CivilBase1.NullableAdd(CivilBase2, CivilBase3, CivilBasePast);
      public decimal? VTaxQ => Tax1.NullableAdd(Tax2, Tax3);
      public decimal? VTaxY => Tax1.NullableAdd(Tax2, Tax3, TaxPast);

      /// <summary>
      /// Adds one Main record. A period whose IsDisabled flag is set contributes nothing for that
      /// period, while Past values are always added. SubRecsCount grows even when all three periods
      /// are disabled.
      /// </summary>
      public void EnrichWith(MainRec aRec)
      {
         SubRecsCount++;
         if (!aRec.IsDisabled1)
         {
            Fees1 = Fees1.NullableAdd(aRec.EfFees1);
            CivilFees1 = CivilFees1.NullableAdd(aRec.EfCivilFees1);
            Base1 = Base1.NullableAdd(aRec.EfBase1);
            CivilBase1 = CivilBase1.NullableAdd(aRec.EfCivilBase1);
            Tax1 = Tax1.NullableAdd(aRec.EfTax1);
         }
         if (!aRec.IsDisabled2)
         {
            Fees2 = Fees2.NullableAdd(aRec.EfFees2);
            CivilFees2 = CivilFees2.NullableAdd(aRec.EfCivilFees2);
            Base2 = Base2.NullableAdd(aRec.EfBase2);
            CivilBase2 = CivilBase2.NullableAdd(aRec.EfCivilBase2);
            Tax2 = Tax2.NullableAdd(aRec.EfTax2);
         }
         if (!aRec.IsDisabled3)
         {
            Fees3 = Fees3.NullableAdd(aRec.EfFees3);
            CivilFees3 = CivilFees3.NullableAdd(aRec.EfCivilFees3);
            Base3 = Base3.NullableAdd(aRec.EfBase3);
            CivilBase3 = CivilBase3.NullableAdd(aRec.EfCivilBase3);
            Tax3 = Tax3.NullableAdd(aRec.EfTax3);
         }
         FeesPast = FeesPast.NullableAdd(aRec.FeesPast);
         CivilFeesPast = CivilFeesPast.NullableAdd(aRec.CivilFeesPast);
         BasePast = BasePast.NullableAdd(aRec.BasePast);
         CivilBasePast = CivilBasePast.NullableAdd(aRec.CivilBasePast);
         TaxPast = TaxPast.NullableAdd(aRec.TaxPast);
      }

      /// <summary>
      /// Same rule as for Main records, limited to fees and tax.
      /// </summary>
      public void EnrichWith(AddRec aRec)
      {
         SubRecsCount++;
         if (!aRec.IsDisabled1)
         {
            Fees1 = Fees1.NullableAdd(aRec.EfFees1);
            Tax1 = Tax1.NullableAdd(aRec.EfTax1);
         }
         if (!aRec.IsDisabled2)
         {
            Fees2 = Fees2.NullableAdd(aRec.EfFees2);
            Tax2 = Tax2.NullableAdd(aRec.EfTax2);
         }
         if (!aRec.IsDisabled3)
         {
            Fees3 = Fees3.NullableAdd(aRec.EfFees3);
            Tax3 = Tax3.NullableAdd(aRec.EfTax3);
         }
         FeesPast = FeesPast.NullableAdd(aRec.FeesPast);
         TaxPast = TaxPast.NullableAdd(aRec.TaxPast);
      }

      /// <summary>
      /// Merges another summary line: all sums and both counts are added, and the identity fields
      /// stay as they are.
      /// </summary>
      public void EnrichWith(TSummaryItem aItem)
      {
         Fees1 = aItem.Fees1.NullableAdd(Fees1);
         Fees2 = aItem.Fees2.NullableAdd(Fees2);
         Fees3 = aItem.Fees3.NullableAdd(Fees3);
         FeesPast = aItem.FeesPast.NullableAdd(FeesPast);
         CivilFees1 = aItem.CivilFees1.NullableAdd(CivilFees1);
         CivilFees2 = aItem.CivilFees2.NullableAdd(CivilFees2);
         CivilFees3 = aItem.CivilFees3.NullableAdd(CivilFees3);
         CivilFeesPast = aItem.CivilFeesPast.NullableAdd(CivilFeesPast);
         Base1 = aItem.Base1.NullableAdd(Base1);
         Base2 = aItem.Base2.NullableAdd(Base2);
         Base3 = aItem.Base3.NullableAdd(Base3);
         BasePast = aItem.BasePast.NullableAdd(BasePast);
         CivilBase1 = aItem.CivilBase1.NullableAdd(CivilBase1);
         CivilBase2 = aItem.CivilBase2.NullableAdd(CivilBase2);
         CivilBase3 = aItem.CivilBase3.NullableAdd(CivilBase3);
         CivilBasePast = aItem.CivilBasePast.NullableAdd(CivilBasePast);
         Tax1 = aItem.Tax1.NullableAdd(Tax1);
         Tax2 = aItem.Tax2.NullableAdd(Tax2);
         Tax3 = aItem.Tax3.NullableAdd(Tax3);
         TaxPast = aItem.TaxPast.NullableAdd(TaxPast);

         SubDocsCount += aItem.SubDocsCount;
         SubRecsCount += aItem.SubRecsCount;
      }
   }

   /// <summary>
   /// When DistinctByTariffCode is false, all non-cancelling lines merge into one all-tariffs line.
   /// </summary>
   internal class TSummaryRepresentationOptions
   {
      public bool DistinctByTariffCode;
   }

   /// <summary>
   /// Accumulates summary lines during Calculate. Lines are keyed by tariff code with ordinal
   /// comparison, plus one line for cancelling roots.
   /// </summary>
   internal class TSummaryDict
   {
      private readonly Dictionary<string, TSummaryItem> fItems = new Dictionary<string, TSummaryItem>(StringComparer.Ordinal);

      public void Clear()
      {
         fItems.Clear();
      }

      private static string GetKey(string aTariffCode)
      {
         return aTariffCode.Denull();
      }

      private static string GetKey_IsCancelled()
      {
         const string xKEY_CANCELLED = "@cancelled";
         return xKEY_CANCELLED;
      }

      private static string GetKey(MainRec aSubRec)
      {
         return GetKey(aSubRec.Code);
      }

      private static string GetKey(AddRec aSubRec)
      {
         return GetKey(aSubRec.Code);
      }

      public void EnrichWith(RootRec aRec, PfrCorrType aCorrType)
      {
         string key;
         TSummaryItem item;

         if (aCorrType == PfrCorrType.Cancelling)
         {
            key = GetKey_IsCancelled();
            item = fItems.GetValueDef(key);
            if (item == null)
            {
               item = TSummaryItem.CreateCancelled();
               fItems.Add(key, item);
            }
            item.SubDocsCount++;
            return;
         }

         foreach (var subRec in aRec.MainRecs)
         {
            key = GetKey(subRec);
            item = fItems.GetValueDef(key);
            if (item == null)
            {
               item = new TSummaryItem(subRec);
               fItems.Add(key, item);
            }
            item.EnrichWith(subRec);
            if (!WasTariffBefore(aRec, subRec))
               item.SubDocsCount++;
         }

         foreach (var subRec in aRec.AddRecs)
         {
            key = GetKey(subRec);
            item = fItems.GetValueDef(key);
            if (item == null)
            {
               item = new TSummaryItem(subRec);
               fItems.Add(key, item);
            }
            item.EnrichWith(subRec);
            if (!WasTariffBefore(aRec, subRec))
               item.SubDocsCount++;
         }
      }

      /// <summary>
      /// Scans the list up to the given record, matched by reference. Returns true if an earlier
      /// record has the same code after Denull, and false if none does or the record is not in the
      /// list.
      /// </summary>
      private static bool WasTariffBefore(RootRec aRec, MainRec aSubRec)
      {
         var tariffCode = aSubRec.Code.Denull();
         foreach (var subRec in aRec.MainRecs)
         {
            if (ReferenceEquals(aSubRec, subRec))
               return false;
            if (subRec.Code.Denull() == tariffCode)
               return true;
         }

         return false;
      }

      /// <summary>
      /// Same scan over AddRecs only, so codes that appear in MainRecs are not seen here.
      /// </summary>
      private static bool WasTariffBefore(RootRec aRec, AddRec aSubRec)
      {
         var tariffCode = aSubRec.Code.Denull();
         foreach (var subRec in aRec.AddRecs)
         {
            if (ReferenceEquals(aSubRec, subRec))
               return false;
            if (subRec.Code.Denull() == tariffCode)
               return true;
         }

         return false;
      }

      /// <summary>
      /// Regroups the accumulated lines for display. The cancel line keeps its own group, and the
      /// other lines go under one key or one key per code, depending on aOptions. Each group starts
      /// as an identity copy of its first source line and then adds every source line, including
      /// that first one, so sums and counts are not doubled.
      /// </summary>
      public List<TSummaryItem> GetRepresentationList(TSummaryRepresentationOptions aOptions, Reestr_2026 aReestr)
      {
         string key;
         var dict = new Dictionary<string, TSummaryItem>(StringComparer.Ordinal);
         TSummaryItem item;
         foreach (var srcItem in fItems.Values)
         {
            if (srcItem.IsCancelling)
               key = "@cancelling";
            else
               key = !aOptions.DistinctByTariffCode ? "*" : srcItem.TariffCode.Denull();
            item = dict.GetValueDef(key);
            if (item == null)
            {
               if (srcItem.IsCancelling)
                  item = new TSummaryItem(srcItem) { IsCancelling = true };
               else
                  item = new TSummaryItem(srcItem)
                         {
                            IsAllTariffs = !aOptions.DistinctByTariffCode,
                            TariffCode = aOptions.DistinctByTariffCode ? srcItem.TariffCode : ""
                         };
               item.EnrichWith(srcItem);
               dict.Add(key, item);
            }
            else
               item.EnrichWith(srcItem);
         }

         //Коррекция количества записей
         foreach (var _summaryItem in dict.Values)
         {
            // Summed per-code document counts would count a document once for each of its codes,
            // so the all-tariffs and cancel lines take the exact counts from the registry instead.
            // Example: one root with codes 01 and 02 gives 2 before this step and 1 after. The
            // source count also includes roots without tariffs. Per-code lines keep their summed
            // counts.
            if (_summaryItem.IsAllTariffs)
               _summaryItem.SubDocsCount = aReestr.SubDocsCount_Source;
            else if (_summaryItem.IsCancelling)
               _summaryItem.SubDocsCount = aReestr.SubDocsCount_Cancel;
         }

         // Sorted ascending by GetTariffCodeWeight, which places the cancel line last.
         return dict.Values
                       .OrderBy(x => GetTariffCodeWeight(x.IsCancelling, x.TariffCode))
                       .ToList();
      }

      /// <summary>
      /// Builds a sort key. The cancel line goes last, lines with no code come just before it, and
      /// НР gets 1. Codes whose Left(2) is ВЖ or ВП follow all other codes, in that order. Within a
      /// family the two characters after the prefix decide; each is masked to 11 bits, and the
      /// first is weighted by 2048 so it dominates. Example: ВЖ01 gives 10000000 + 48*2048 + 49 =
      /// 10098353.
      /// </summary>
      private static int GetTariffCodeWeight(bool aIsCancelling, string aCode) //для более удачной сортировки
      {
         if (aIsCancelling)
            return 100000000;
         if (aCode.IsNullOrEmpty())
            return 90000000; //почти как после отмены
         if (aCode == "НР")
            return 1;

         int weightFam = 0;
         int famLen = 0;
         if (aCode.Left(2) == "ВЖ")
         {
            weightFam = 1 * 10000000;
            famLen = 2;
         }
         else if (aCode.Left(2) == "ВП")
         {
            weightFam = 2 * 10000000;
            famLen = 2;
         }

         int weight7 = 0;
         int weight6 = 0;
         // A short code leaves the missing character weights at zero. Characters beyond the second
         // one after the prefix are ignored, so codes that differ only there get equal weights.
         if (aCode.XLength() > famLen)
            weight7 = aCode[famLen] & 0x7ff;
         if (aCode.XLength() > famLen + 1)
            weight6 = aCode[famLen + 1] & 0x7ff;
         var w = weight6 + weight7 * 2048 + weightFam;

         return w;
      }
   }

   /// <summary>
   /// RootOnly stays on a root row that has no sub-records. Main and Add mark rows that hold a
   /// MainRec or an AddRec.
   /// </summary>
   internal enum EnLineType
   {
      None,
      RootOnly,
      Main,
      Add
   };
}

}
