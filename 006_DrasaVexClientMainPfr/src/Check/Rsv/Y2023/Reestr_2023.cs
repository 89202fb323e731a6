/*
 * Reads every root record of one subdocument type from the current document, turns each into one
 * or more flat TItem rows for a register list, and keeps record counters plus per-tariff-code
 * totals in a TSummaryDict. Calculate drives the work: it resets all state, streams the records,
 * and passes each one to ProcessRec, which appends rows and then calls Summary.EnrichWith. Within
 * one record, the first row of the main group and the first row of the add group act as total rows
 * that accumulate the sums of their group. After Calculate, GetSummaryHtmlReportText renders the
 * counters as an HTML table. TSummaryDict.GetRepresentationList regroups the per-code totals and
 * needs the Reestr_2023 counters to fill in record counts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Pfr.Check.Rsv.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2023 {

	/// <summary>
	/// Holds the results of the last Calculate call; the public lists and counters mean something
	/// only after it has run, and a second call discards them.
	/// </summary>
	internal class Reestr_2023 {
		/// <summary>
		/// Only subdocuments of this type are queried, so records of other kinds never reach
		/// ProcessRec.
		/// </summary>
		private const PfrSubDocType cSubDocType = PfrSubDocType.RsvData2023;

		private PfrDocContext fDocContext;

		/// <summary>
		/// Passed unchanged to SDBufferedReader on each Calculate, so it must be set before that
		/// call to take effect.
		/// </summary>
		public bool IsUnleashed;
		/// <summary>
		/// Rows in the order they were built: each record's root row, then its remaining main rows,
		/// then its add rows; null until Calculate starts.
		/// </summary>
		public List<TItem> ReestrList;
		public TSummaryDict Summary;
		public int SubDocsCount;
		public int SubRecsCount;

		/// <summary>
		/// For every processed record exactly one of Source and Cancel is incremented, so their sum
		/// equals SubDocsCount; NoTariffs counts a subset of Source.
		/// </summary>
		public int SubDocsCount_Source;
		public int SubDocsCount_Cancel;
		public int SubDocsCount_NoTariffs;

		/// <summary>
		/// Their sum equals SubRecsCount; rows of cancelling records are never visited, so they add
		/// nothing here.
		/// </summary>
		public int SubRecsCount_MainRecs;
		public int SubRecsCount_AddRecs;

		private HashSet<Guid> fAdjustedPersonIDs;
		/// <summary>
		/// Recreated on each Calculate, so document info is looked up afresh per run and reused
		/// across the records of that run.
		/// </summary>
		private CalcDocInfoCache fDocInfoCache;

		/// <summary>
		/// Incremented only for records that are RootRec, so root rows are numbered 1, 2, 3 without
		/// gaps even if the reader yields other record kinds.
		/// </summary>
		private int fOrderNum;

		public Reestr_2023( PfrDocContext aDocContext ) {
			this.fDocContext = aDocContext;
		}

		/// <summary>
		/// Returns false when the user pressed stop and true otherwise; on false, the list, summary
		/// and counters keep whatever was gathered before the stop, since nothing clears them.
		/// </summary>
		public bool Calculate( IProgressBlock aProgress ) {
			// Cleared first, so the report method returns null if anything below throws before the
			// new list is assigned.
			this.ReestrList = null;
			aProgress.SetAppearance( true, 1 );
			aProgress.StopEnabled = true;

			aProgress.Caption = "Сбор сводных данных...";
			// The "main" name and the one-element type list select the subdocuments; the reader
			// then streams them with progress and stop support.
			PfrDocContext.QuerySubdocsCollection docs = this.fDocContext.QuerySubdocs( "main", new List<PfrSubDocType> { cSubDocType } );
			this.ReestrList = new List<TItem>();
			this.Summary = new TSummaryDict();
			this.fDocInfoCache = new CalcDocInfoCache();
			// All counters and caches are reset here, so Calculate can run repeatedly on one
			// instance without totals adding up across runs.
			this.fOrderNum = 0;
			this.SubDocsCount = 0;
			this.SubRecsCount = 0;

			this.SubDocsCount_Source = 0;
			this.SubDocsCount_Cancel = 0;
			this.SubDocsCount_NoTariffs = 0;

			this.SubRecsCount_MainRecs = 0;
			this.SubRecsCount_AddRecs = 0;
			SDBufferedReader brdr = new SDBufferedReader( this.fDocContext, docs, this.IsUnleashed );
			foreach( ISDRootRecord iRec in brdr.IterateWithProgress( aProgress ) ) {
				// Records of other classes are skipped and get no order number.
				RootRec rec = iRec as RootRec;
				if( rec != null ) {
					this.fOrderNum++;
					this.ProcessRec( this.fDocContext.DocId, rec, this.fOrderNum );
				}
			}

			if( aProgress.IsStopPressed() ) { return false; }

			return true;
		}

		/// <summary>
		/// Appends at least one TItem for the record and updates the counters and Summary; list
		/// order matters because later rows link back to the root and total rows created before
		/// them.
		/// </summary>
		private void ProcessRec( Guid aDocID, RootRec aRec, Int32 aOrderNum ) {
			CalcDocInfo docInfo = this.fDocInfoCache.GetDocInfo( aDocID );
			// The record is recalculated with its document's year corrections before any value is
			// read, so the counts and sums below see recalculated data.
			aRec.RecalcOnLoad( false, docInfo.YearDocCorrections );

			this.SubDocsCount++;
			// In a document whose CorrectionNumber is 0, every record is treated as source
			// whatever its own CorrType says; only correction documents take the type from the
			// record.
			PfrCorrType corrType= PfrCorrType.Source;
			if( docInfo.Doc.CorrectionNumber > 0 ) { corrType = aRec.CorrType; }
			if( corrType == PfrCorrType.Cancelling ) { 
				this.SubDocsCount_Cancel++;
			} else {
				this.SubDocsCount_Source++;
				// A source record with neither main nor add rows still gets its root row, which
				// then stays RootOnly.
				if( Stuff.IsNullOrEmpty( aRec.MainRecs ) && Stuff.IsNullOrEmpty( aRec.AddRecs ) ) { this.SubDocsCount_NoTariffs++; }
			}

			// The root row carries the person data; its ParentRootItem points at itself, so root
			// and child rows can be handled alike when following the parent link.
			TItem rootItem = new TItem( aRec, corrType );
			rootItem.LineType = EnLineType.RootOnly;
			rootItem.IsRootItem = true;
			rootItem.Num = aOrderNum;
			rootItem.ParentRootItem = rootItem;

			this.ReestrList.Add( rootItem );
			// Tracks whether the root row has already been reused as the first data row, so it is
			// reused at most once per record.
			Boolean rootItemIsProcessed = false;

			TItem totalItem = null;
			// Cancelling records get only the root row; their main and add rows are neither listed
			// nor counted.
			if( corrType != PfrCorrType.Cancelling ) {
				Int32 subItemIndex = -1;

				totalItem = null;
				foreach( MainRec subRec in aRec.MainRecs ) {
					subItemIndex++;
					TItem rec = null;
					this.SubRecsCount++;
					this.SubRecsCount_MainRecs++;

					// The first row of each group becomes that group's total row. For the main
					// group it is the root row itself, so a person with tariffs takes one line
					// rather than two. For the add group it is the root row only when the main
					// group was empty; otherwise it is a new row.
					if( subItemIndex == 0 ) {
						if( !rootItemIsProcessed ) {
							rootItemIsProcessed = true;
							rec = rootItem; // очень лихо ...
						} else {
							rec = new TItem( aRec, corrType );
							this.ReestrList.Add( rec );
						}
						// Example: MainRecs [A, B] gives two list rows: the root row (IsTotalItem,
						// SubItemIndex 0, LineType switched from RootOnly to Main) and a new row
						// for B with SubItemIndex 1.
						rec.IsTotalItem = true;
						totalItem = rec;
					} else {
						rec = new TItem( aRec, corrType );
						this.ReestrList.Add( rec );
					}

					rec.LineType = EnLineType.Main;
					rec.SubItemIndex = subItemIndex;

					rec.AssignMainData( subRec );
					rec.ParentRootItem = rootItem;
					rec.ParentTotalItem = totalItem;

					// Also called for the total row itself, so its totals include its own values;
					// with Fees1 of 100 and 50 on two rows, the total row ends with TotalFees1
					// 150, assuming both are set.
					totalItem.EnrichMainTotalSum( rec );
				}

				subItemIndex = -1;

				// Reset so the add group gets its own total row instead of adding into the main
				// group's total.
				totalItem = null;
				// Same scheme as the main loop, but AssignAddData and EnrichAddTotalSum carry fees
				// and tax only, so this loop leaves base and civil base values of add rows unset.
				foreach( AddRec subRec in aRec.AddRecs ) {
					subItemIndex++;
					TItem rec = null;
					this.SubRecsCount++;
					this.SubRecsCount_AddRecs++;

					if( subItemIndex == 0 ) {
						if( !rootItemIsProcessed ) {
							rootItemIsProcessed = true;
							rec = rootItem; // очень лихо ...
						} else {
							rec = new TItem( aRec, corrType );
							this.ReestrList.Add( rec );
						}
						rec.IsTotalItem = true;
						totalItem = rec;
					} else {
						rec = new TItem( aRec, corrType );
						this.ReestrList.Add( rec );
					}

					rec.LineType = EnLineType.Add;
					rec.SubItemIndex = subItemIndex;

					rec.AssignAddData( subRec );
					rec.ParentRootItem = rootItem;
					rec.ParentTotalItem = totalItem;

					totalItem.EnrichAddTotalSum( rec );
				}
			}

			// Summary is fed for every record, cancelling ones included, after the rows are built,
			// so both views see the same recalculated record.
			this.Summary.EnrichWith( aRec, corrType );
		}

		/// <summary>
		/// Returns null before the first Calculate; otherwise it renders only the record and row
		/// counters, not the per-tariff summary.
		/// </summary>
		public String GetSummaryHtmlReportText() {
			if( this.ReestrList == null ) { return null; }

			HtmlReportMaker rep = new HtmlReportMaker( Encoding.UTF8 );
			rep.StartReport();

			// Four column formats: a name, a count and two money formats; each simple row below
			// fills the name and count columns.
			HtmlReportMaker.ColsDecl cols = new HtmlReportMaker.ColsDecl {
				HtmlReportMaker.ColDecl.NewNameCol(),
				HtmlReportMaker.ColDecl.NewCountCol(),
				HtmlReportMaker.ColDecl.NewMoneyWithCentsCol(),
				HtmlReportMaker.ColDecl.NewMoneyNoCentsCol()
			};

			// Two header rows: the name cell spans both rows, and the indicators cell spans the
			// three value columns, whose captions form the second row.
			HtmlReportMaker.TableHeader headers = new HtmlReportMaker.TableHeader {
				Rows = {
					new HtmlReportMaker.HeadRow {
						Cells = {
							new HtmlReportMaker.HeadCell { Text = "Наименование", RowSpan = 2 },
							new HtmlReportMaker.HeadCell { Text = "Показатели", ColSpan = 3 }
						}
					},
					new HtmlReportMaker.HeadRow {
						Cells = {
							new HtmlReportMaker.HeadCell { Text = "Кол-во" },
							new HtmlReportMaker.HeadCell { Text = "Сумма" },
							new HtmlReportMaker.HeadCell { Text = "Налог" }
						}
					}
				}
			};

			rep.StartTable( cols );
			rep.EmitTableHeader( headers );
			rep.StartTableBody();

			rep.EmitSimpleTableRow( "Общее количество сведений", this.SubDocsCount );
			rep.EmitSimpleTableRow( "Общее количество записей о категориях / доптарифах", this.SubRecsCount );
			rep.EmitSimpleTableRow( "- из них основных", this.SubRecsCount_MainRecs );
			rep.EmitSimpleTableRow( "- из них дополнительных", this.SubRecsCount_AddRecs );
			rep.EmitSimpleTableRow( "Количество исходных сведений", this.SubDocsCount_Source );
			rep.EmitSimpleTableRow( "Количество аннулирующих сведений", this.SubDocsCount_Cancel );
			rep.EmitSimpleTableRow( "Количество исходных сведений без единого тарифа", this.SubDocsCount_NoTariffs );

			rep.EndTableBody();
			rep.EndTable();

			// An empty name-value table is opened and closed after the main table.
			rep.StartNameValueTable();
			rep.EndNameValueTable();

			rep.EndReport();
			return rep.GetText();
		}

		/// <summary>
		/// Builds the set of non-empty PersonID values returned by the query for the given
		/// document; a null table gives an empty set, and duplicate IDs collapse into one entry.
		/// </summary>
		private HashSet<Guid> LoadAdjustedPersons( Guid aDocID ) {
			HashSet<Guid> res = new HashSet<Guid>();

			OiDataTable tbl = WcfPfrFormQueries.Ndfl2022_GetInfoForReestr_Solo( aDocID );
			if( tbl == null ) return res;
			OiDataColumn col = tbl.FindColumn( "PersonID" );

			foreach( OiDataRow row in tbl.Rows ) {
				var personID = row.GetGuid( col );
				if( personID.NotEmpty() ) { res.Add( personID ); }
			}

			return res;
		}

		/// <summary>
		/// One register line: person data from the root record plus, on data lines, one main or add
		/// tariff row; total lines also hold the sums of their group.
		/// </summary>
		internal class TItem {
			public Int64 SubDocID;																				// id подчиненной записи физлица
			public EnLineType LineType;																		// тип строки
			public Int32 SubItemIndex;																		// порядковый номер в списке для конкретного физлица и вида строки
			public Boolean IsRootItem;																		// признак, что строка является корневой записью о физлице
			public Boolean IsTotalItem;																		// признак, что строка является итоговой записью о физлице, что-то считающей
			public TItem ParentRootItem;																	// ссылка на корневой элемент, к которому этот объект относится
			public TItem ParentTotalItem;																	// ссылка на итоговый элемент, к которому этот объект относится
			public PfrCorrType CorrType;																	// тип корректировки записи об операции
			public Boolean IsPDLinked;																      // признак, что физлицо привязано к "центральному" физлицу

	        /// <summary>
	        /// Every row of a record copies the person data, so each line can be shown without
	        /// following ParentRootItem.
	        /// </summary>
	        public TItem(RootRec aRec, PfrCorrType aCorrType) {
				this.SubDocID = aRec.SubDocID;
				this.AssignRootData(aRec, aCorrType);
	        }

	        internal void AssignRootData( RootRec aRec, PfrCorrType aCorrType) {
				this.Surname = aRec.Surname;
				this.Name = aRec.Name;
				this.Patronymic = aRec.Patronymic;
				this.Snils = aRec.Snils;
				this.Inn = aRec.Inn;
				this.BirthDate = aRec.BirthDate;
				this.Passport = aRec.GetPassportCaption();
				this.CorrType = aCorrType;
				// True when the record carries a non-empty PfrPersonID.
				this.IsPDLinked = aRec.PfrPersonID.NotEmpty();
	        }
			
	        /// <summary>
	        /// Overwrites this row's tariff values with those of one main row; Num, person data and
	        /// flags are left alone.
	        /// </summary>
	        internal void AssignMainData( MainRec aRec ) {
				this.TariffCode = aRec.Code;
				this.Fees1 = aRec.Fees1;
				this.Fees2 = aRec.Fees2;
				this.Fees3 = aRec.Fees3;
				this.FeesPast = aRec.FeesPast;
				this.Base1 = aRec.Base1;
				this.Base2 = aRec.Base2;
				this.Base3 = aRec.Base3;
				this.BasePast = aRec.BasePast;
				this.CivilBase1 = aRec.CivilBase1;
				this.CivilBase2 = aRec.CivilBase2;
				this.CivilBase3 = aRec.CivilBase3;
				this.CivilBasePast = aRec.CivilBasePast;
				this.Tax1 = aRec.Tax1;
				this.Tax2 = aRec.Tax2;
				this.Tax3 = aRec.Tax3;
				this.TaxPast = aRec.TaxPast;
	        }

	        /// <summary>
	        /// Add rows carry no base or civil base values, so those properties keep what they had,
	        /// which for the rows built in ProcessRec is null.
	        /// </summary>
	        internal void AssignAddData( AddRec aRec ) {
				this.TariffCode = aRec.Code;
				this.Fees1 = aRec.Fees1;
				this.Fees2 = aRec.Fees2;
				this.Fees3 = aRec.Fees3;
				this.FeesPast = aRec.FeesPast;
				this.Tax1 = aRec.Tax1;
				this.Tax2 = aRec.Tax2;
				this.Tax3 = aRec.Tax3;
				this.TaxPast = aRec.TaxPast;
	        }

	        /// <summary>
	        /// Adds a row's values to this total row's running totals; called once per row of the
	        /// group, the total row included.
	        /// </summary>
	        internal void EnrichMainTotalSum( TItem aRec ) {
				this.TotalFees1 = Stuff.NullableAdd( this.TotalFees1, aRec.Fees1 );
				this.TotalFees2 = Stuff.NullableAdd( this.TotalFees2, aRec.Fees2 );
				this.TotalFees3 = Stuff.NullableAdd( this.TotalFees3, aRec.Fees3 );
				this.TotalFeesPast = Stuff.NullableAdd( this.TotalFeesPast, aRec.FeesPast );

				this.TotalBase1 = Stuff.NullableAdd( this.TotalBase1, aRec.Base1 );
				this.TotalBase2 = Stuff.NullableAdd( this.TotalBase2, aRec.Base2 );
				this.TotalBase3 = Stuff.NullableAdd( this.TotalBase3, aRec.Base3 );
				this.TotalBasePast = Stuff.NullableAdd( this.TotalBasePast, aRec.BasePast );

				this.TotalCivilBase1 = Stuff.NullableAdd( this.TotalCivilBase1, aRec.CivilBase1 );
				this.TotalCivilBase2 = Stuff.NullableAdd( this.TotalCivilBase2, aRec.CivilBase2 );
				this.TotalCivilBase3 = Stuff.NullableAdd( this.TotalCivilBase3, aRec.CivilBase3 );
				this.TotalCivilBasePast = Stuff.NullableAdd( this.TotalCivilBasePast, aRec.CivilBasePast );

				this.TotalTax1 = Stuff.NullableAdd( this.TotalTax1, aRec.Tax1 );
				this.TotalTax2 = Stuff.NullableAdd( this.TotalTax2, aRec.Tax2 );
				this.TotalTax3 = Stuff.NullableAdd( this.TotalTax3, aRec.Tax3 );
				this.TotalTaxPast = Stuff.NullableAdd( this.TotalTaxPast, aRec.TaxPast );
	        }

	        internal void EnrichAddTotalSum( TItem aRec ) {
				this.TotalFees1 = Stuff.NullableAdd( this.TotalFees1, aRec.Fees1 );
				this.TotalFees2 = Stuff.NullableAdd( this.TotalFees2, aRec.Fees2 );
				this.TotalFees3 = Stuff.NullableAdd( this.TotalFees3, aRec.Fees3 );
				this.TotalFeesPast = Stuff.NullableAdd( this.TotalFeesPast, aRec.FeesPast );

				this.TotalTax1 = Stuff.NullableAdd( this.TotalTax1, aRec.Tax1 );
				this.TotalTax2 = Stuff.NullableAdd( this.TotalTax2, aRec.Tax2 );
				this.TotalTax3 = Stuff.NullableAdd( this.TotalTax3, aRec.Tax3 );
				this.TotalTaxPast = Stuff.NullableAdd( this.TotalTaxPast, aRec.TaxPast );
	        }

			/// <summary>
			/// Set only on root rows; the other rows of a record keep null.
			/// </summary>
			public Int32? Num { get; set; }
			public String Surname { get; set; }
			public String Name { get; set; }
			public String Patronymic { get; set; }
			public String Snils { get; set; }
			public String Inn { get; set; }
			public DateTime? BirthDate { get; set; }
	        public String Passport { get; set; }

			/// <summary>
			/// A mark shown for cancelling records; empty otherwise.
			/// </summary>
			public String IsCancellingStr { get {
				if( this.CorrType != PfrCorrType.Cancelling ) { return ""; }
				return "(анн)";
			} }

			public String TariffCode { get; set; }
			public Decimal? Fees1 { get; set; }
			public Decimal? Fees2 { get; set; }
			public Decimal? Fees3 { get; set; }
			public Decimal? FeesPast { get; set; }
			public Decimal? Base1 { get; set; }
			public Decimal? Base2 { get; set; }
			public Decimal? Base3 { get; set; }
			public Decimal? BasePast { get; set; }
			public Decimal? CivilBase1 { get; set; }
			public Decimal? CivilBase2 { get; set; }
			public Decimal? CivilBase3 { get; set; }
			public Decimal? CivilBasePast { get; set; }
			public Decimal? Tax1 { get; set; }
			public Decimal? Tax2 { get; set; }
			public Decimal? Tax3 { get; set; }
			public Decimal? TaxPast { get; set; }

			public Decimal? TotalFees1 { get; set; }
			public Decimal? TotalFees2 { get; set; }
			public Decimal? TotalFees3 { get; set; }
			public Decimal? TotalFeesPast { get; set; }

			public Decimal? TotalBase1 { get; set; }
			public Decimal? TotalBase2 { get; set; }
			public Decimal? TotalBase3 { get; set; }
			public Decimal? TotalBasePast { get; set; }

			public Decimal? TotalCivilBase1 { get; set; }
			public Decimal? TotalCivilBase2 { get; set; }
			public Decimal? TotalCivilBase3 { get; set; }
			public Decimal? TotalCivilBasePast { get; set; }

			public Decimal? TotalTax1 { get; set; }
			public Decimal? TotalTax2 { get; set; }
			public Decimal? TotalTax3 { get; set; }
			public Decimal? TotalTaxPast { get; set; }

			/// <summary>
			/// Every V total is null on a row that is not a total row; on a total row, Q adds the
			/// 1, 2 and 3 totals, P is the Past total alone, and Y adds all four.
			/// </summary>
			public Decimal? VTotalFeesQ { get { return this.IsTotalItem ? Stuff.NullableAdd( this.TotalFees1, this.TotalFees2, this.TotalFees3 ) : null; } }
			public Decimal? VTotalFeesP { get { return this.IsTotalItem ? this.TotalFeesPast : null; } }
			public Decimal? VTotalFeesY { get { return this.IsTotalItem ? Stuff.NullableAdd( this.TotalFees1, this.TotalFees2, this.TotalFees3, this.TotalFeesPast ) : null; } }

			public Decimal? VTotalBaseQ { get { return this.IsTotalItem ? Stuff.NullableAdd( this.TotalBase1, this.TotalBase2, this.TotalBase3 ) : null; } }
			public Decimal? VTotalBaseP { get { return this.IsTotalItem ? this.TotalBasePast : null; } }
			public Decimal? VTotalBaseY { get { return this.IsTotalItem ? Stuff.NullableAdd( this.TotalBase1, this.TotalBase2, this.TotalBase3, this.TotalBasePast ) : null; } }

			public Decimal? VTotalCivilBaseQ { get { return this.IsTotalItem ? Stuff.NullableAdd( this.TotalCivilBase1, this.TotalCivilBase2, this.TotalCivilBase3 ) : null; } }
			public Decimal? VTotalCivilBaseP { get { return this.IsTotalItem ? this.TotalCivilBasePast : null; } }
			public Decimal? VTotalCivilBaseY { get { return this.IsTotalItem ? Stuff.NullableAdd( this.TotalCivilBase1, this.TotalCivilBase2, this.TotalCivilBase3, this.TotalCivilBasePast ) : null; } }

			public Decimal? VTotalTaxQ { get { return this.IsTotalItem ? Stuff.NullableAdd( this.TotalTax1, this.TotalTax2, this.TotalTax3 ) : null; } }
			public Decimal? VTotalTaxP { get { return this.IsTotalItem ? this.TotalTaxPast : null; } }
			public Decimal? VTotalTaxY { get { return this.IsTotalItem ? Stuff.NullableAdd( this.TotalTax1, this.TotalTax2, this.TotalTax3, this.TotalTaxPast ) : null; } }


			public Boolean IsAdjusted { get; set; }

			/// <summary>
			/// The mark for rows whose IsAdjusted is true; empty string otherwise.
			/// </summary>
			public String IsAdjustedStr { get {
				if( this.IsAdjusted == false ) { return ""; }
				return "У";
			} }

			public string IsPDLinkedStr { get {
				if( this.IsPDLinked == false ) { return "Нет"; }
				return "Да";
			} }
		}

		/// <summary>
		/// Totals for one tariff code, for cancelling records, or, after regrouping, for all codes
		/// together.
		/// </summary>
		internal class TSummaryItem {
			public Boolean IsAllTariffs;

			/// <summary>
			/// The cancelling entry keeps no tariff code; TSummaryDict only counts records on it.
			/// </summary>
			public static TSummaryItem CreateCancelled() {
				return new TSummaryItem { 
					IsCancelling = true
				};
			}

			public static TSummaryItem CreateAllTariffs() {
				return new TSummaryItem { 
					IsAllTariffs = true
				};
			}

			public TSummaryItem() { }

			/// <summary>
			/// Copies only the code and flags, leaving sums and counts empty; GetRepresentationList
			/// adds them afterwards with EnrichWith, so the source values are counted once.
			/// </summary>
			public TSummaryItem( TSummaryItem aSrc ) {
				// Вроде, копирование не нужно
				this.TariffCode = aSrc.TariffCode;
				this.IsCancelling = aSrc.IsCancelling;
				this.IsAllTariffs = aSrc.IsAllTariffs;
			}
			
			public TSummaryItem( MainRec aRec ) {
				this.TariffCode = aRec.Code;
			}
			
			public TSummaryItem( AddRec aRec ) {
				this.TariffCode = aRec.Code;
			}
			
			public String TariffCode { get; set; }

			public Boolean IsCancelling { get; set; }

			public Int32 SubDocsCount { get; set; }
			public Int32 SubRecsCount { get; set; }

			/// <summary>
			/// Flag precedence: all-tariffs wins over cancelling, and the code itself is shown only
			/// when neither flag is set.
			/// </summary>
			public String VTariffOrType { get {
				if( this.IsAllTariffs ) { return "(все)"; }
				if( this.IsCancelling ) { return "(анн)"; }
				return this.TariffCode;
	        } }

			public Decimal? Fees1 { get; set; }
			public Decimal? Fees2 { get; set; }
			public Decimal? Fees3 { get; set; }
			public Decimal? FeesPast { get; set; }

			public Decimal? Base1 { get; set; }
			public Decimal? Base2 { get; set; }
			public Decimal? Base3 { get; set; }
			public Decimal? BasePast { get; set; }

			public Decimal? CivilBase1 { get; set; }
			public Decimal? CivilBase2 { get; set; }
			public Decimal? CivilBase3 { get; set; }
			public Decimal? CivilBasePast { get; set; }

			public Decimal? Tax1 { get; set; }
			public Decimal? Tax2 { get; set; }
			public Decimal? Tax3 { get; set; }
			public Decimal? TaxPast { get; set; }

			/// <summary>
			/// Q adds the 1, 2 and 3 values; Y also adds the Past value.
			/// </summary>
			public Decimal? VFeesQ { get { return Stuff.NullableAdd( this.Fees1, this.Fees2, this.Fees3 ); } }
			public Decimal? VFeesY { get { return Stuff.NullableAdd( this.Fees1, this.Fees2, this.Fees3, this.FeesPast ); } }

			public Decimal? VBaseQ { get { return Stuff.NullableAdd( this.Base1, this.Base2, this.Base3 ); } }
			public Decimal? VBaseY { get { return Stuff.NullableAdd( this.Base1, this.Base2, this.Base3, this.BasePast ); } }

			public Decimal? VCivilBaseQ { get { return Stuff.NullableAdd( this.CivilBase1, this.CivilBase2, this.CivilBase3 ); } }
			public Decimal? VCivilBaseY { get { return Stuff.NullableAdd( this.CivilBase1, this.CivilBase2, this.CivilBase3, this.CivilBasePast ); } }

			public Decimal? VTaxQ { get { return Stuff.NullableAdd( this.Tax1, this.Tax2, this.Tax3 ); } }
			public Decimal? VTaxY { get { return Stuff.NullableAdd( this.Tax1, this.Tax2, this.Tax3, this.TaxPast ); } }
			
			/// <summary>
			/// Counts one more row and adds all sixteen sums; SubDocsCount is left to the caller,
			/// which increments it once per record and code.
			/// </summary>
			public void EnrichWith( MainRec aRec ) {
				this.SubRecsCount++;

				this.Fees1 = Stuff.NullableAdd( this.Fees1, aRec.Fees1 );
				this.Fees2 = Stuff.NullableAdd( this.Fees2, aRec.Fees2 );
				this.Fees3 = Stuff.NullableAdd( this.Fees3, aRec.Fees3 );
				this.FeesPast = Stuff.NullableAdd( this.FeesPast, aRec.FeesPast );

				this.Base1 = Stuff.NullableAdd( this.Base1, aRec.Base1 );
				this.Base2 = Stuff.NullableAdd( this.Base2, aRec.Base2 );
				this.Base3 = Stuff.NullableAdd( this.Base3, aRec.Base3 );
				this.BasePast = Stuff.NullableAdd( this.BasePast, aRec.BasePast );

				this.CivilBase1 = Stuff.NullableAdd( this.CivilBase1, aRec.CivilBase1 );
				this.CivilBase2 = Stuff.NullableAdd( this.CivilBase2, aRec.CivilBase2 );
				this.CivilBase3 = Stuff.NullableAdd( this.CivilBase3, aRec.CivilBase3 );
				this.CivilBasePast = Stuff.NullableAdd( this.CivilBasePast, aRec.CivilBasePast );

				this.Tax1 = Stuff.NullableAdd( this.Tax1, aRec.Tax1 );
				this.Tax2 = Stuff.NullableAdd( this.Tax2, aRec.Tax2 );
				this.Tax3 = Stuff.NullableAdd( this.Tax3, aRec.Tax3 );
				this.TaxPast = Stuff.NullableAdd( this.TaxPast, aRec.TaxPast );
			}

			/// <summary>
			/// Adds only fees and tax, since add rows have no base values.
			/// </summary>
			public void EnrichWith( AddRec aRec ) {
				this.SubRecsCount++;

				this.Fees1 = Stuff.NullableAdd( this.Fees1, aRec.Fees1 );
				this.Fees2 = Stuff.NullableAdd( this.Fees2, aRec.Fees2 );
				this.Fees3 = Stuff.NullableAdd( this.Fees3, aRec.Fees3 );
				this.FeesPast = Stuff.NullableAdd( this.FeesPast, aRec.FeesPast );

				this.Tax1 = Stuff.NullableAdd( this.Tax1, aRec.Tax1 );
				this.Tax2 = Stuff.NullableAdd( this.Tax2, aRec.Tax2 );
				this.Tax3 = Stuff.NullableAdd( this.Tax3, aRec.Tax3 );
				this.TaxPast = Stuff.NullableAdd( this.TaxPast, aRec.TaxPast );
			}

			/// <summary>
			/// Merges a whole item, sums plus both counters; the code and flags of this item stay
			/// as they were.
			/// </summary>
			public void EnrichWith( TSummaryItem aItem ) {
				this.Fees1 = Stuff.NullableAdd( this.Fees1, aItem.Fees1 );
				this.Fees2 = Stuff.NullableAdd( this.Fees2, aItem.Fees2 );
				this.Fees3 = Stuff.NullableAdd( this.Fees3, aItem.Fees3 );
				this.FeesPast = Stuff.NullableAdd( this.FeesPast, aItem.FeesPast );

				this.Base1 = Stuff.NullableAdd( this.Base1, aItem.Base1 );
				this.Base2 = Stuff.NullableAdd( this.Base2, aItem.Base2 );
				this.Base3 = Stuff.NullableAdd( this.Base3, aItem.Base3 );
				this.BasePast = Stuff.NullableAdd( this.BasePast, aItem.BasePast );

				this.CivilBase1 = Stuff.NullableAdd( this.CivilBase1, aItem.CivilBase1 );
				this.CivilBase2 = Stuff.NullableAdd( this.CivilBase2, aItem.CivilBase2 );
				this.CivilBase3 = Stuff.NullableAdd( this.CivilBase3, aItem.CivilBase3 );
				this.CivilBasePast = Stuff.NullableAdd( this.CivilBasePast, aItem.CivilBasePast );

				this.Tax1 = Stuff.NullableAdd( this.Tax1, aItem.Tax1 );
				this.Tax2 = Stuff.NullableAdd( this.Tax2, aItem.Tax2 );
				this.Tax3 = Stuff.NullableAdd( this.Tax3, aItem.Tax3 );
				this.TaxPast = Stuff.NullableAdd( this.TaxPast, aItem.TaxPast );

				this.SubDocsCount += aItem.SubDocsCount;
				this.SubRecsCount += aItem.SubRecsCount;
			}
		}

		/// <summary>
		/// When DistinctByTariffCode is true, the summary keeps one line per code; when false, all
		/// non-cancelling codes merge into one line.
		/// </summary>
		internal class TSummaryRepresentationOptions {
			public Boolean DistinctByTariffCode;
		}

		/// <summary>
		/// Per-code totals gathered during Calculate, keyed ordinally by code, plus one entry for
		/// cancelling records.
		/// </summary>
		internal class TSummaryDict {
			private readonly Dictionary<String, TSummaryItem> fItems = new Dictionary<String, TSummaryItem>( StringComparer.Ordinal );

			public void Clear() {
				this.fItems.Clear();
			}

			/// <summary>
			/// Codes pass through Denull before use as keys, so codes that Denull maps to the same
			/// string share one entry.
			/// </summary>
			private static String GetKey( String aTariffCode ) {
				return aTariffCode.Denull();
			}
			
			/// <summary>
			/// Shared key for all cancelling records.
			/// </summary>
			private static String GetKey_IsCancelled() { return "@cancelled"; }
			
			private static String GetKey( MainRec aSubRec ) {
				return GetKey( aSubRec.Code );
			}
			
			private static String GetKey( AddRec aSubRec ) {
				return GetKey( aSubRec.Code );
			}

			/// <summary>
			/// Cancelling records add only to the record count of the cancelling entry. For other
			/// records, each main and add row adds its sums to its code's entry, while a code's
			/// record counter grows once per list. Example: MainRecs codes [A, B, A] add 2 rows and
			/// 1 record to A, and 1 row and 1 record to B. Main and add rows share one key space,
			/// so a code found in both lists counts the record twice.
			/// </summary>
			public void EnrichWith( RootRec aRec, PfrCorrType aCorrType ) {
				if( aCorrType == PfrCorrType.Cancelling ) {
					String key = GetKey_IsCancelled();
					TSummaryItem item = this.fItems.GetValueDef( key );
					if( item == null ) {
						item = TSummaryItem.CreateCancelled();
						this.fItems.Add( key, item );
					}
					item.SubDocsCount++;
				} else {
					foreach( MainRec subRec in aRec.MainRecs ) {
						String key = GetKey( subRec );
						TSummaryItem item = this.fItems.GetValueDef( key );
						if( item == null ) {
							item = new TSummaryItem( subRec );
							this.fItems.Add( key, item );
						}

						item.EnrichWith( subRec );
						if( !WasTariffBefore( aRec, subRec ) ) { item.SubDocsCount++; }
					}

					foreach( AddRec subRec in aRec.AddRecs ) {
						String key = GetKey( subRec );
						TSummaryItem item = this.fItems.GetValueDef( key );
						if( item == null ) {
							item = new TSummaryItem( subRec );
							this.fItems.Add( key, item );
						}

						item.EnrichWith( subRec );
						if( !WasTariffBefore( aRec, subRec ) ) { item.SubDocsCount++; }
					}
				}
			}

			/// <summary>
			/// Returns true when a row with the same code comes before aSubRec in MainRecs; the
			/// scan stops at aSubRec by reference, so the first occurrence of a code returns false.
			/// </summary>
			private static Boolean WasTariffBefore( RootRec aRec, MainRec aSubRec ) {
				String code = aSubRec.Code.Denull();
				foreach( MainRec subRec in aRec.MainRecs ) {
					if( Object.ReferenceEquals( aSubRec, subRec ) ) { return false; }
					if( subRec.Code.Denull() == code ) { return true; }
				}
				
				return false;
			}

			/// <summary>
			/// Same scan over AddRecs only; main rows are not looked at.
			/// </summary>
			private static Boolean WasTariffBefore( RootRec aRec, AddRec aSubRec ) {
				String code = aSubRec.Code.Denull();
				foreach( AddRec subRec in aRec.AddRecs ) {
					if( Object.ReferenceEquals( aSubRec, subRec ) ) { return false; }
					if( subRec.Code.Denull() == code ) { return true; }
				}
				
				return false;
			}

			/// <summary>
			/// Regroups the stored entries into output lines as aOptions selects, then sorts them
			/// by GetTariffCodeWeight.
			/// </summary>
			public List<TSummaryItem> GetRepresentationList( TSummaryRepresentationOptions aOptions, Reestr_2023 aReestr ) {
				Dictionary<String, TSummaryItem> dict = new Dictionary<String, TSummaryItem>( StringComparer.Ordinal );
				foreach( TSummaryItem item in this.fItems.Values ) {
					String key;
					// Cancelling entries always get their own key and are never merged with tariff
					// codes.
					if( item.IsCancelling ) {
						key = "@cancelling";
					} else { 
						key = aOptions.DistinctByTariffCode ? item.TariffCode.Denull() : "*";
					}


					TSummaryItem item1 = dict.GetValueDef(key);
					// The copy constructor carries only flags, and EnrichWith then adds the first
					// entry's sums and counts, so each entry is added exactly once whether it
					// starts a group or joins one.
					if( item1 == null ) {
						if( item.IsCancelling ) {
							item1 = new TSummaryItem( item ) { IsCancelling = true };
						} else {
							item1 = new TSummaryItem( item ) { IsAllTariffs = !aOptions.DistinctByTariffCode, TariffCode = aOptions.DistinctByTariffCode ? item.TariffCode : "" };
						}

						item1.EnrichWith( item );
						dict.Add( key, item1 );
					} else {
						item1.EnrichWith( item );
					}
				}

				// Summed record counts would count a record once per distinct code it holds, so
				// the merged line and the cancelling line take the record-level counters from
				// aReestr instead; per-code lines keep their own counts.
				foreach( TSummaryItem item in dict.Values ) {
					if( item.IsAllTariffs ) {
						item.SubDocsCount = aReestr.SubDocsCount_Source;
					} else if( item.IsCancelling ) {
						item.SubDocsCount = aReestr.SubDocsCount_Cancel;
					}
				}
				
				// The weights give this order: "НР" first, then codes without a prefix, then the
				// "ВЖ" group, the "ВП" group, empty codes, and cancelling lines last. Equal
				// weights keep their enumeration order because OrderBy is stable.
				return dict.Values.OrderBy( x => GetTariffCodeWeight( x.IsCancelling, x.TariffCode ) ).ToList();
			}
			
			/// <summary>
			/// Builds a sort key from the two characters that follow an optional two-letter prefix;
			/// later characters do not affect it.
			/// </summary>
			private static Int32 GetTariffCodeWeight( Boolean aIsCancelling, String aCode ) {
				if( aIsCancelling ) { return 100000000; }
				if( aCode.IsNullOrEmpty() ) { return 90000000; }

				if( aCode == "НР" ) { return 1; }
				
				Int32 w = 0;
				Int32 p = 0;
				if( aCode.Left( 2 ) == "ВЖ" ) { w = 10000000; p = 2; } else if( aCode.Left( 2 ) == "ВП" ) { w = 20000000; p = 2; }
				
				Int32 w2 = 0;
				Int32 w3 = 0;
				// Each character is masked to 11 bits (0 to 2047), so w2 * 2048 + w3 stays below
				// 4194304 and never reaches the next prefix band of 10000000. Example: "ВЖ01"
				// gives w 10000000, w2 48 and w3 49, for a weight of 10000000 + 98304 + 49 =
				// 10098353.
				if( aCode.XLength() > p + 0 ) { w2 = aCode[p + 0] & 2047; }
				if( aCode.XLength() > p + 1 ) { w3 = aCode[p + 1] & 2047; }

				return w3 + (w2 * 2048) + w;
			}
		}

		/// <summary>
		/// RootOnly remains only on rows of cancelling records and of source records without main
		/// or add rows; any other root row is switched to Main or Add when it is reused.
		/// </summary>
		internal enum EnLineType {
			None						// незаполнено
		,	RootOnly					// только корневая строка
		,	Main						// основная строка
		,	Add							// дополнительная строка
		}

	}
}
