/*
 * Builds a register of 2015 NDFL subdocuments, along with document-level counters and a grouped
 * summary. Calculate reads each subdocument of that type with a progress bar. Each tax-rate sheet
 * becomes one TItem row; a cancelling or sheetless record becomes a single row. The same record
 * and sheet are fed into TSummaryDict, which keeps one TSummaryItem per combination of correction
 * type, payment indicator, resident status and rate. GetRepresentationList later merges those
 * items into coarser groups. GetSummaryHtmlReportText renders the counters as HTML and returns
 * null until Calculate has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Main.Common;

namespace DrasaVex.Client.Main.Pfr.Check.Ndfl
{
	//
	// Реестр НДФЛ
	//
	partial class Reestr_2015
	{
		PfrDocContext				fDocContext;

		/// <summary>
		/// Passed unchanged to SDBufferedReader on every Calculate run; its effect is decided
		/// there.
		/// </summary>
		public Boolean				IsUnleashed;

		/// <summary>
		/// Stays null until Calculate runs; GetSummaryHtmlReportText treats null as "nothing
		/// calculated".
		/// </summary>
		public List<TItem>			ReestrList;
		public TSummaryDict			Summary;

		/// <summary>
		/// Filled by EnsumSubDoc. They start at zero with the object, and Calculate only adds to
		/// them.
		/// </summary>
		public Int32				SubDocsCount;
		public Int32				SheetsCount;

		/// <summary>
		/// One bucket per correction type. The sheet-based counters below skip cancelling records.
		/// </summary>
		public Int32				SubDocsCount_ByCorr_Source;
		public Int32				SubDocsCount_ByCorr_Correction;
		public Int32				SubDocsCount_ByCorr_Cancel;
		public Int32				SubDocsCount_NoSheets;
		public Int32				SubDocsCount_MultiSheets;

		//
		public Reestr_2015( PfrDocContext aDocContext )
		{
			//
			fDocContext = aDocContext;
		}

		//
		public Boolean Calculate( IProgressBlock aProgress )
		{
			// Cleared before the query, so if the query throws the report method returns null
			// instead of rendering the previous list.
			ReestrList = null;

			//
			aProgress.SetAppearance( true, 1, 0 );
			// The stop button is checked after the loop, at the end of Calculate.
			aProgress.StopEnabled = true;

			aProgress.Caption = "Сбор сводных данных...";

			// Selects only Ndfl2Data2015 subdocuments of the "main" context.
			PfrDocContext.QuerySubdocsCollection aC = fDocContext.QuerySubdocs( "main", new List<PfrSubDocType> { PfrSubDocType.Ndfl2Data2015 }, true );

			ReestrList = new List<TItem>();

			// A new dictionary each run, so groups from an earlier run are dropped.
			Summary = new TSummaryDict();

			foreach ( ISDRootRecord aIr in ProgressManager.IterateWithProgress( new SDBufferedReader( fDocContext, aC, IsUnleashed ), aProgress ) )
			{
				RootRec aRoot = aIr as RootRec;

				// Runs before any sheet value is read, so CalculateItem and the summary both see
				// the record after its auto-calculation.
				aRoot.RecalcAutoCalc();

				// Cancelling records are never split by sheet. A source record with 3 sheets gives
				// 3 rows, while a cancelling record with 2 sheets gives one row with SheetIndex -1
				// and null money fields.
				if ( ( aRoot.Sheets.Count > 0 ) && ( aRoot.CorrType != PfrCorrType.Cancelling ) )
					foreach ( SheetRec aSheet in aRoot.Sheets )
					{
						TItem aItem = new TItem( aRoot, aSheet );
						ReestrList.Add( aItem );

						// The item is already in the list; CalculateItem fills it in place by
						// reference.
						CalculateItem( aRoot, aSheet, aItem );

						Summary.EnrichWith( aRoot, aSheet );
					}
				else
				{
					TItem aItem = new TItem( aRoot, null );
					ReestrList.Add( aItem );

					Summary.EnrichWith( aRoot, null );
				}

				// Counted once per record, however many rows the record produced.
				EnsumSubDoc( aRoot );
			}

			// After a stop, false is returned, but ReestrList, Summary and the counters keep
			// whatever was gathered before the stop.
			if ( ( aProgress.IsStopPressed( true ) ) )
				return false;

			return true;
		}


		//
		void CalculateItem( RootRec aRec, SheetRec aSheet, TItem aItem )
		{
			// Overwrites the zeros set by the TItem constructor, so only this sheet's values end
			// up in the row.
			aItem.TotalIncome = aSheet.TotalIncomesSum;

			// Monthly deductions plus all yearly ones: for example, 1000 monthly and 400 yearly
			// give 1400. TSummaryItem uses the same formula.
			aItem.TotalDeducts = aSheet.TotalMDeductsSum + aSheet.TotalYDeduct_All;

			aItem.TaxingIncome = aSheet.TaxingIncome;

			aItem.CalculTax = aSheet.CalculTax;

			aItem.TakenTax = aSheet.TakenTax;

			// Months and income codes come from raw incomes. Monthly deduction codes are nested
			// inside each income, and yearly ones sit on the sheet.
			foreach ( IncomeRec aI in aSheet.RawIncomes )
			{
				aItem.EnrichWithMonth( aI.Month );
				aItem.EnrichWithIncomeCode( aI.IncomeID);

				foreach ( MDeductRec aD in aI.Deducts )
					aItem.EnrichWithDeductCode( aD.DeductID );
			}

			foreach ( YDeductRec aD in aSheet.YDeducts )
				aItem.EnrichWithDeductCode( aD.DeductID );
		}

		//
		void EnsumSubDoc( RootRec aRec )
		{
			// Counted for every record, cancelling ones included.
			++SubDocsCount;

			// Cancelling records are left out of the sheet statistics, matching how Calculate
			// gives them no sheet rows. A source record with 0 sheets adds to
			// SubDocsCount_NoSheets; a cancelling one with 0 sheets does not.
			if ( aRec.CorrType != PfrCorrType.Cancelling )
			{
				SheetsCount += aRec.Sheets.Count;

				if ( aRec.Sheets.Count == 0 )
					++SubDocsCount_NoSheets;
				else if ( aRec.Sheets.Count > 1 )
					++SubDocsCount_MultiSheets;
			}

			// A CorrType outside these three cases increments none of the buckets.
			switch ( aRec.CorrType )
			{
				case PfrCorrType.Source:					++SubDocsCount_ByCorr_Source; break;
				case PfrCorrType.Correcting:				++SubDocsCount_ByCorr_Correction; break;
				case PfrCorrType.Cancelling:					++SubDocsCount_ByCorr_Cancel; break;
			}
		}

		//
		public String GetSummaryHtmlReportText()
		{
			// Null means Calculate has not run.
			if ( ReestrList == null )
				return null;

			HtmlReportMaker aHrm = new HtmlReportMaker( Encoding.UTF8 );

			aHrm.StartReport();

			// Four columns: a name, a count and two money columns (with and without cents).
			HtmlReportMaker.ColsDecl aCds = new HtmlReportMaker.ColsDecl
			{
				HtmlReportMaker.ColDecl.NewNameCol(),
				HtmlReportMaker.ColDecl.NewCountCol(),
				HtmlReportMaker.ColDecl.NewMoneyWithCentsCol(),
				HtmlReportMaker.ColDecl.NewMoneyNoCentsCol()
			};

			aHrm.StartTable( aCds );

			// Two header rows. "Наименование" spans both rows, and "Показатели" spans the three
			// value columns above Кол-во, Сумма and Налог.
			HtmlReportMaker.TableHeader aTh = new HtmlReportMaker.TableHeader
			{
				Rows =
				{
					new HtmlReportMaker.HeadRow
					{
						Cells =
						{
							new HtmlReportMaker.HeadCell{ Text = "Наименование", RowSpan = 2 },
							new HtmlReportMaker.HeadCell{ Text = "Показатели", ColSpan = 3 }
						}
					},
					new HtmlReportMaker.HeadRow
					{
						Cells =
						{
							new HtmlReportMaker.HeadCell{ Text = "Кол-во" },
							new HtmlReportMaker.HeadCell{ Text = "Сумма" },
							new HtmlReportMaker.HeadCell{ Text = "Налог" }
						}
					}
				}
			};

			aHrm.EmitTableHeader( aTh );

			aHrm.StartTableBody();

			// Each row passes only a count; the summary's money totals are not written here.
			aHrm.EmitSimpleTableRow( "Общее количество сведений", SubDocsCount );
			aHrm.EmitSimpleTableRow( "Общее количество ставок", SheetsCount );

			aHrm.EmitSimpleTableRow( "Количество исходных сведений", SubDocsCount_ByCorr_Source );
			aHrm.EmitSimpleTableRow( "Количество корректирующих сведений", SubDocsCount_ByCorr_Correction );
			aHrm.EmitSimpleTableRow( "Количество отменяющих сведений", SubDocsCount_ByCorr_Cancel );

			aHrm.EmitSimpleTableRow( "Количество сведений с более чем одной ставкой", SubDocsCount_MultiSheets );
			aHrm.EmitSimpleTableRow( "Количество сведений без единой ставки и не являющихся отменяющими", SubDocsCount_NoSheets );

			aHrm.EndTableBody();

			aHrm.EndTable();

			// Repeats the same seven counters as plain name/value pairs, passed in as raw text.
			aHrm.StartNameValueTable();

			aHrm.EmitNameValueTableRow( "Общее количество сведений", SubDocsCount.ToString(), HtmlReportMaker.CellType.RawText );
			aHrm.EmitNameValueTableRow( "Общее количество ставок", SheetsCount.ToString(), HtmlReportMaker.CellType.RawText );

			aHrm.EmitNameValueTableRow( "Количество исходных сведений", SubDocsCount_ByCorr_Source.ToString(), HtmlReportMaker.CellType.RawText );
			aHrm.EmitNameValueTableRow( "Количество корректирующих сведений", SubDocsCount_ByCorr_Correction.ToString(), HtmlReportMaker.CellType.RawText );
			aHrm.EmitNameValueTableRow( "Количество отменяющих сведений", SubDocsCount_ByCorr_Cancel.ToString(), HtmlReportMaker.CellType.RawText );

			aHrm.EmitNameValueTableRow( "Количество сведений с более чем одной ставкой", SubDocsCount_MultiSheets.ToString(), HtmlReportMaker.CellType.RawText );
			aHrm.EmitNameValueTableRow( "Количество сведений без единой ставки и не являющихся отменяющими", SubDocsCount_NoSheets.ToString(), HtmlReportMaker.CellType.RawText );

			aHrm.EndNameValueTable();

			aHrm.EndReport();

			return aHrm.GetText();
		}
	}

	// Сводная таблица построчных итогов
	partial class Reestr_2015					// .TSummary
	{
		// Сводная строка
		internal class TSummaryItem
		{
			/// <summary>
			/// "X" marks a month that has income; an empty string marks one that does not.
			/// </summary>
			const String				cMonthYes				= "X";
			const String				cMonthNo				= "";

			/// <summary>
			/// 13 slots so a month number indexes directly; slot 0 is never set.
			/// </summary>
			readonly Boolean[]			fIsMonth				= new Boolean[ 13 ];

			/// <summary>
			/// Sets, so a code repeated across sheets or months is stored once.
			/// </summary>
			readonly HashSet<Int32>		fIncomeCodes			= new HashSet<Int32>();
			readonly HashSet<Int32>		fDeductCodes			= new HashSet<Int32>();

			/// <summary>
			/// Cached joined strings; null means the string must be rebuilt on next read.
			/// </summary>
			String						fIncomeCodesStr			= null;
			String						fDeductCodesStr			= null;

			/// <summary>
			/// Set only by GetRepresentationList. When one is true, the matching *Str property
			/// shows "все" instead of the value.
			/// </summary>
			public Boolean				IsAllCorrType;
			public Boolean				IsAllPaymentIndicator;
			public Boolean				IsAllResidentship;
			public Boolean				IsAllRates;

			//
			public TSummaryItem( RootRec aRec, SheetRec aSheet )
			{
				// Starts a new group from its first record and sheet, with counts beginning at 1.
				EnrichWith( aRec, aSheet, true );
			}

			//
			public TSummaryItem( TSummaryItem aSrcItem )
			{
				// Copies the grouping keys and adds the source's totals, counts, months and codes
				// onto this empty item; the IsAll flags are not copied.
				EnrichWith( aSrcItem, true );
			}

			//
			public PfrCorrType? CorrType
			{
				get; set;
			}

			//
			public String CorrTypeStr
			{
				get
				{
#pragma warning disable 162
					return ( ( IsAllCorrType ) ? "все" : NdflDicts.CorrTypeToAbbrevName( CorrType ) );
#pragma warning restore 162
				}
			}

			//
			public EnPaymentIndicator? PaymentIndicator
			{
				get; set;
			}

			//
			public String PaymentIndicatorStr
			{
				get
				{
#pragma warning disable 162
					return ( ( IsAllPaymentIndicator ) ? "все" : NdflDicts.PaymentIndicatorToCode( PaymentIndicator ) );
#pragma warning restore 162
				}
			}

			//
			public PfrResidentStatus? Residentship
			{
				get; set;
			}

			//
			public String ResidentshipStr
			{
				get
				{
					return ( ( IsAllResidentship ) ? "все" : NdflUtils.GetResidentStatusAbbreviatedName( Residentship ) );
				}
			}

			//
			public Decimal? Rate
			{
				get; set;
			}

			//
			public String RateStr
			{
				get
				{
					// Nullable ToString gives an empty string when Rate has no value.
					return ( ( IsAllRates ) ? "все" : Rate.ToString() );
				}
			}

			//
			public Int32 SubDocsCount
			{
				// Incremented once per EnrichWith call, which means once per sheet row. A record
				// with two sheets at the same rate adds 2 here.
				get; set;
			}

			//
			public Int32 SheetsCount
			{
				get; set;
			}

			//
			public Decimal? TotalIncome
			{
				get; set;
			}
			
			//
			public Decimal? TotalDeducts
			{
				get; set;
			}

			//
			public Decimal? TaxingIncome
			{
				get; set;
			}

			//
			public Decimal? CalculTax
			{
				get; set;
			}

			//
			public Decimal? TakenTax
			{
				get; set;
			}

			//
			public void EnrichWithMonth( Int32 aMonth )
			{
				// Months outside 1..12 are ignored rather than throwing.
				if ( ( 1 <= aMonth ) && ( aMonth <= 12 ) )
					fIsMonth[ aMonth ] = true;
			}

			//
			void EnrichWithMonths( TSummaryItem aItem )
			{
				// ORs the flags, so a month is marked if any merged item had it.
				for ( Int32 aMonth = 1; aMonth <= 12; aMonth++ )
					fIsMonth[ aMonth ] |= aItem.IsMonth[ aMonth ];
			}

			//
			public Boolean[] IsMonth
			{
				get { return fIsMonth; }
			}

			//
			public String IsMonth01Str
			{
				get { return ( fIsMonth[ 1 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth02Str
			{
				get { return ( fIsMonth[ 2 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth03Str
			{
				get { return ( fIsMonth[ 3 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth04Str
			{
				get { return ( fIsMonth[ 4 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth05Str
			{
				get { return ( fIsMonth[ 5 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth06Str
			{
				get { return ( fIsMonth[ 6 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth07Str
			{
				get { return ( fIsMonth[ 7 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth08Str
			{
				get { return ( fIsMonth[ 8 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth09Str
			{
				get { return ( fIsMonth[ 9 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth10Str
			{
				get { return ( fIsMonth[ 10 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth11Str
			{
				get { return ( fIsMonth[ 11 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth12Str
			{
				get { return ( fIsMonth[ 12 ] ? cMonthYes : cMonthNo ); }
			}

			//
			void EnrichWithIncomeCode( Int32 aCode )
			{
				// The cached string is dropped only when the code is new.
				if ( fIncomeCodes.Add( aCode ) )
					fIncomeCodesStr = null;
			}

			//
			void EnrichWithIncomes( TSummaryItem aItem )
			{
				fIncomeCodes.UnionWith( aItem.fIncomeCodes );
			}

			//
			void EnrichWithDeductCode( Int32 aCode )
			{
				if ( fDeductCodes.Add( aCode ) )
					fDeductCodesStr = null;
			}

			//
			void EnrichWithDeducts( TSummaryItem aItem )
			{
				fDeductCodes.UnionWith( aItem.fDeductCodes );
			}

			//
			public String IncomeCodesStr
			{ 
				get
				{
					// Sorted by numeric ID, then each ID is mapped to its code and joined with ",
					// ".
					if ( fIncomeCodesStr == null )
						fIncomeCodesStr = Stuff.Denull( String.Join( ", ", from X in fIncomeCodes orderby X select NdflDicts.IncomeIDToCode( X ) ) );

					return fIncomeCodesStr;
				}
			}

			//
			public String DeductCodesStr
			{
				get
				{
					// Joined in the set's enumeration order; unlike income codes, these are not
					// sorted.
					if ( fDeductCodesStr == null )
						fDeductCodesStr = Stuff.Denull( String.Join( ", ", fDeductCodes.Select( X => NdflDicts.DeductIDToCode( X ) ) ) );

					return fDeductCodesStr;
				}
			}

			//
			public void EnrichWith( RootRec aRec, SheetRec aSheet )
			{
				EnrichWith( aRec, aSheet, false );
			}

			//
			void EnrichWith( RootRec aRec, SheetRec aSheet, Boolean aIsNew )
			{
				// Only a new item takes the grouping keys; later calls must share them because
				// they come through the same dictionary key.
				if ( aIsNew )
				{
					CorrType = aRec.CorrType;

					PaymentIndicator = aRec.PaymentIndicator;

					Residentship = aRec.ResidentStatus;

					// Money fields are zeroed only when a sheet exists. A group started without a
					// sheet keeps them null, and the lifted += below leaves null values null.
					if ( aSheet != null )
					{
						Rate = aSheet.Rate;
						TotalIncome = new Decimal( 0 );
						TotalDeducts = new Decimal( 0 );
						TaxingIncome = new Decimal( 0 );
						CalculTax = new Decimal( 0 );
						TakenTax = new Decimal( 0 );
					}

					// Reset so that the increments just below make a new item start at 1.
					SubDocsCount = 0;
					SheetsCount = 0;
				}

				++SubDocsCount;

				if ( aSheet != null )
				{
					++SheetsCount; 
					
					TotalIncome += aSheet.TotalIncomesSum;

					TotalDeducts += ( aSheet.TotalMDeductsSum + aSheet.TotalYDeduct_All );

					TaxingIncome += aSheet.TaxingIncome;
					CalculTax += aSheet.CalculTax;
					TakenTax += aSheet.TakenTax;

					// Collects months and codes for the whole group, as CalculateItem does for a
					// single row.
					foreach ( IncomeRec aI in aSheet.RawIncomes )
					{
						EnrichWithMonth( aI.Month );

						EnrichWithIncomeCode( aI.IncomeID );

						foreach ( MDeductRec aD in aI.Deducts )
							EnrichWithDeductCode( aD.DeductID );
					}

					foreach ( YDeductRec aD in aSheet.YDeducts )
						EnrichWithDeductCode( aD.DeductID );
				}
			}

			//
			public void EnrichWith( TSummaryItem aItem )
			{
				EnrichWith( aItem, false );
			}

			//
			public void EnrichWith( TSummaryItem aItem, Boolean aIsNew )
			{
				// Used by the copy constructor to take the keys of the first item in a merged
				// group.
				if ( aIsNew )
				{
					CorrType = aItem.CorrType;
					PaymentIndicator = aItem.PaymentIndicator;
					Residentship = aItem.Residentship;
					Rate = aItem.Rate;
				}

				TotalIncome = Stuff.NullableAdd( TotalIncome, aItem.TotalIncome );
				TotalDeducts = Stuff.NullableAdd( TotalDeducts, aItem.TotalDeducts );
				TaxingIncome = Stuff.NullableAdd( TaxingIncome, aItem.TaxingIncome );
				CalculTax = Stuff.NullableAdd( CalculTax, aItem.CalculTax );
				TakenTax = Stuff.NullableAdd( TakenTax, aItem.TakenTax );

				// Counts add directly; for example, groups with 3 and 2 sheet rows merge to 5.
				SubDocsCount += aItem.SubDocsCount;
				SheetsCount += aItem.SheetsCount;

				EnrichWithMonths( aItem );
				EnrichWithIncomes( aItem );
				EnrichWithDeducts( aItem );
			}
		}

		// Опции представления сводки
		internal class TSummaryRepresentationOptions
		{
			/// <summary>
			/// True keeps that dimension as a separate grouping; false merges all of its values
			/// into one row that shows "все".
			/// </summary>
			public Boolean			DistinctByCorrType;
			public Boolean			DistinctByPayment;
			public Boolean			DistinctByResidentship;
			public Boolean			DistinctByRates;
		}

		// Сводный словарь
		internal class TSummaryDict
		{
			/// <summary>
			/// The ordinal comparer makes keys match only on exact characters.
			/// </summary>
			readonly Dictionary<String, TSummaryItem> fItems = new Dictionary<String, TSummaryItem>( StringComparer.Ordinal );

			//
			public void Clear()
			{
				fItems.Clear();
			}

			// Формируем ключ для записи
			static String GetKey( PfrCorrType aCorrType, EnPaymentIndicator aPayment, PfrResidentStatus aResident, Decimal? aRate )
			{
				// Four parts joined by "|": correction type, payment indicator, resident status
				// and rate.
				return Stable.StableToString( (Int32)aCorrType ) + "|"
					+ Stable.StableToString( (Int32)aPayment ) + "|"
					+ Stable.StableToString( (Int32)aResident ) + "|"
					+ Stable.StableToString( aRate );
			}

			static String GetKey( RootRec aRec, SheetRec aSheet )
			{
				// A null resident status becomes -1 so it still forms a key part, and a missing
				// sheet gives a null rate. Two sheets with equal rates from similar records share
				// one key.
				return GetKey( aRec.CorrType, aRec.PaymentIndicator, aRec.ResidentStatus.Denull( unchecked( (PfrResidentStatus)(-1) ) ), ( aSheet == null ) ? (Decimal?)null : aSheet.Rate );
			}

			//
			public void EnrichWith( RootRec aRec, SheetRec aSheet )
			{
				// The first record for a key creates the item; later ones are added into it.
				String aKey = GetKey( aRec, aSheet );

				TSummaryItem aItem = fItems.GetValueDef( aKey );

				if ( aItem == null )
				{
					aItem = new TSummaryItem( aRec, aSheet );
					fItems.Add( aKey, aItem );
				}
				else
					aItem.EnrichWith( aRec, aSheet );
			}

			//
			public List<TSummaryItem> GetRepresentationList( TSummaryRepresentationOptions aOptions )
			{
				// Source items are copied, not changed, so this can be called again with other
				// options.
				Dictionary<String, TSummaryItem> aR = new Dictionary<String, TSummaryItem>( StringComparer.Ordinal );

				foreach ( TSummaryItem aItem in fItems.Values )
				{
					// A disabled dimension becomes "*", so every item matches on it. With only
					// DistinctByRates set, items that differ just in correction type, payment or
					// residency but share a rate merge into one row.
					String aKey = ( ( aOptions.DistinctByCorrType ) ? Stable.StableToString( (Int32?)aItem.CorrType ) : "*" ) + "|" + 
								  ( ( aOptions.DistinctByPayment ) ? Stable.StableToString( (Int32?)aItem.PaymentIndicator ) : "*" ) + "|" + 
								  ( ( aOptions.DistinctByResidentship ) ? Stable.StableToString( (Int32?)aItem.Residentship ) : "*" ) + "|" + 
								  ( ( aOptions.DistinctByRates ) ? Stable.StableToString( (Decimal?)aItem.Rate ) : "*" );

					TSummaryItem aFound = aR.GetValueDef( aKey );

					if ( aFound == null )
					{
						aFound = new TSummaryItem( aItem )
						{
							IsAllCorrType = !aOptions.DistinctByCorrType,
							IsAllPaymentIndicator = !aOptions.DistinctByPayment,
							IsAllResidentship = !aOptions.DistinctByResidentship,
							IsAllRates = !aOptions.DistinctByRates
						};

						aR.Add( aKey, aFound );
					}
					else
						aFound.EnrichWith( aItem );
				}

				// A merged dimension sorts as -100, ahead of any real value. Null values fall back
				// to 0 or -1 before comparing.
				List<TSummaryItem> aX =
					aR.Values.OrderBy( X => ( X.IsAllCorrType ) ? -100 : (Int32)X.CorrType.Denull( (PfrCorrType)0 ) )
						.ThenBy( X => ( X.IsAllPaymentIndicator ) ? -100 : (Int32)X.PaymentIndicator.Denull( (EnPaymentIndicator)(-1) ) )
						.ThenBy( X => ( X.IsAllResidentship ) ? -100 : (Int32)X.Residentship.Denull( unchecked( (PfrResidentStatus)(-1) ) ) )
						.ThenBy( X => ( X.IsAllRates ) ? (Decimal)(-100) : X.Rate.Denull() )
						.ToList();

				return aX;
			}
		}
	}

	//
	// Реестр НДФЛ
	//
	partial class Reestr_2015
	{
		// Одна запись одного сведения
		internal class TItem
		{
			const String				cMonthYes				= "X";
			const String				cMonthNo				= "";

			public Int64				SubDocID;
			/// <summary>
			/// Position of the sheet in the record's Sheets list, or -1 for a sheetless row.
			/// </summary>
			public Int32				SheetIndex;

			readonly Boolean[]			fIsMonth = new Boolean[ 13 ];
			readonly HashSet<Int32>		fIncomeCodes = new HashSet<Int32>();
			readonly HashSet<Int32>		fDeductCodes = new HashSet<Int32>();

			String						fIncomeCodesStr = null;
			String						fDeductCodesStr = null;

			/// <summary>
			/// Set when the record's PfrPersonID is not empty.
			/// </summary>
			public Boolean				IsPDLinked;

			//
			public TItem( RootRec aRec, SheetRec aSheet )
			{
				SubDocID = aRec.SubDocID;

				if ( aSheet != null )
					SheetIndex = aRec.Sheets.XIndexOfRef( aSheet );
				else
					SheetIndex = -1;

				SheetNum = aRec.SheetNum;

				Surname = aRec.Surname;
				Name = aRec.Name;
				Patronymic = aRec.Patronymic;

				Inn = aRec.Inn;
				Passport = aRec.GetPassportCaption();

				Residentship = NdflUtils.GetResidentStatusAbbreviatedName( aRec.ResidentStatus );

				BirthDate = aRec.BirthDate;

				// Zeros only for sheet rows, and CalculateItem then overwrites them. Sheetless and
				// cancelling rows keep null money fields.
				if ( aSheet != null )
				{
					Rate = aSheet.Rate;
					TotalIncome = new Decimal( 0 );
					TotalDeducts = new Decimal( 0 );
					TaxingIncome = new Decimal( 0 );
					CalculTax = new Decimal( 0 );
					TakenTax = new Decimal( 0 );
				}

				// A source record has no number, a correcting record uses its CorrNum via
				// NumToCode(2), and a cancelling record always shows "99".
				switch ( aRec.CorrType )
				{
					case PfrCorrType.Source:				CorrNum = null; break;
					case PfrCorrType.Correcting:			CorrNum = aRec.CorrNum.NumToCode( 2 ); break;
					case PfrCorrType.Cancelling:				CorrNum = "99"; break;
				}

				// Maps the four indicators to "1".."4"; any other value leaves PaymentIndicator
				// null.
				switch ( aRec.PaymentIndicator )
				{
					case EnPaymentIndicator.Taken:				PaymentIndicator = "1"; break;
					case EnPaymentIndicator.NonTaken:			PaymentIndicator = "2"; break;
					case EnPaymentIndicator.ReorgTaken:			PaymentIndicator = "3"; break;
					case EnPaymentIndicator.ReorgNonTaken:		PaymentIndicator = "4"; break;
				}

				IsPDLinked = ( aRec.PfrPersonID.NotEmpty() );
			}

			//
			public Int32? SheetNum
			{
				get; set;
			}

			//
			public String Surname
			{
				get; set;
			}

			//
			public String Name
			{
				get; set;
			}

			//
			public String Patronymic
			{
				get; set;
			}

			//
			public String Inn
			{
				get; set;
			}

			//
			public String Passport
			{
				get; set;
			}

			//
			public String Residentship
			{
				 get; set;
			}

			//
			public DateTime? BirthDate
			{
				get; set;
			}

			//
			public Decimal? Rate
			{
				get;  set;
			}

			//
			public Decimal? TotalIncome
			{
				get; set;
			}
			
			//
			public Decimal? TotalDeducts
			{
				get; set;
			}

			//
			public Decimal? TaxingIncome
			{
				get; set;
			}

			//
			public Decimal? CalculTax
			{
				get; set;
			}

			//
			public Decimal? TakenTax
			{
				get; set;
			}

			//
			public String CorrNum
			{
				get; set;
			}

			//
			public String PaymentIndicator
			{
				get; set;
			}

			//
			public void EnrichWithMonth( Int32 aMonth )
			{
				if ( ( 1 <= aMonth ) && ( aMonth <= 12 ) )
					fIsMonth[ aMonth ] = true;
			}

			//
			public Boolean[] IsMonth
			{
				get { return fIsMonth; }
			}

			//
			public String IsMonth01Str
			{
				get { return ( fIsMonth[ 1 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth02Str
			{
				get { return ( fIsMonth[ 2 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth03Str
			{
				get { return ( fIsMonth[ 3 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth04Str
			{
				get { return ( fIsMonth[ 4 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth05Str
			{
				get { return ( fIsMonth[ 5 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth06Str
			{
				get { return ( fIsMonth[ 6 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth07Str
			{
				get { return ( fIsMonth[ 7 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth08Str
			{
				get { return ( fIsMonth[ 8 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth09Str
			{
				get { return ( fIsMonth[ 9 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth10Str
			{
				get { return ( fIsMonth[ 10 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth11Str
			{
				get { return ( fIsMonth[ 11 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public String IsMonth12Str
			{
				get { return ( fIsMonth[ 12 ] ? cMonthYes : cMonthNo ); }
			}

			//
			public void EnrichWithIncomeCode( Int32 aCode )
			{
				// As in TSummaryItem, the cache is cleared only when the code is new.
				if ( fIncomeCodes.Add( aCode ) )
					fIncomeCodesStr = null;
			}

			//
			public void EnrichWithDeductCode( Int32 aCode )
			{
				if ( fDeductCodes.Add( aCode ) )
					fDeductCodesStr = null;
			}

			//
			public String IncomeCodesStr
			{ 
				get
				{
					// Income codes are sorted by ID before mapping, as in TSummaryItem.
					if ( fIncomeCodesStr == null )
						fIncomeCodesStr = Stuff.Denull( String.Join( ", ", from X in fIncomeCodes orderby X select NdflDicts.IncomeIDToCode( X ) ) );

					return fIncomeCodesStr;
				}
			}

			//
			public String DeductCodesStr
			{
				get
				{
					// Deduct codes follow set order and are not sorted.
					if ( fDeductCodesStr == null )
						fDeductCodesStr = Stuff.Denull( String.Join( ", ", fDeductCodes.Select( X => NdflDicts.DeductIDToCode( X ) ) ) );

					return fDeductCodesStr;
				}
			}

			//
			public String IsPDLinkedStr
			{
				get
				{
					return ( IsPDLinked ) ? "Да" : "Нет";
				}
			} 
		}
	}
}
