/*
 * Recomputes subsections 1, 2 and 3 of section 1 of a 2023 contributions report from the section 3
 * per-person records, then writes them back into the report cells. DoRecalc drives the run. It
 * checks for records not linked to the employee directory and loads the current cells, plus, for
 * quarter 2–4 documents, the cells of the previous quarter's actual document. It then sums the
 * section 3 records of all actual documents, by rate code, into fMainRecs3 and fAddRecs3.
 * RecalcSection11, RecalcSection14 and RecalcSection19 rebuild their subsections from those sums
 * and the previous cells, and store the results in fRecs11, fRecs14 and fRecs19. RecalcSection19
 * uses fOneMainRate set by RecalcSection11, so the call order matters; the stored lists are
 * written on the main thread before the standard recalculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Check.Common;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2023
{
	/// <summary>
	/// Holds one run's state in fields, so a single DoRecalc call must fill them in order: loading,
	/// section 3 collection, the three recalcs, then writing.
	/// </summary>
	internal class Recalc_Rsv2023 : PfrRecalcBase
	{
		//--------------------------------------------------
		#region Fields
		//--------------------------------------------------
		IKprCellsStorage fKpr;

		//данные предыдущей корректировки, если это корректировка
		DrasaVex.Client.Main.Common.Records.DocSlot fPrevDoc; //null - это исходная (не корректировка)
		/// <summary>
		/// Set together with fPrevDoc by LoadPrevKpr. When it is null, every subsection recalc uses
		/// an empty previous list, so cumulative columns get no carry-over from an earlier report.
		/// </summary>
		IKprCellsStorage fPrevKpr; //null => fPrevDoc = null
		// - для первого подраздела корректировки на тот же год за отчетный месяц

		//информация из 1 подраздела основного КПР
		int fMainKprFeesCount = 0; //сколько всего строк ставок страх. вз. в основном КПР (если 1 - то фиксируем отдельно)
		/// <summary>
		/// Read by RecalcSection19 as the default Tariff19Code for new subsection 3 rows. It stays
		/// null when subsection 1 ends with zero or several rates, or when RecalcSection11 returns
		/// early.
		/// </summary>
		string fOneMainRate = null; //если в основном КПР одна ставка - сюда пишем ее код

		/// <summary>
		/// When true, CollectSection3 skips cancelling records, so their sums do not enter the
		/// aggregates.
		/// </summary>
		bool fIsCorrection = false;

		//результирующие данные для записи
		List<CalcRec> fRecs11 = null; //1 подраздел
		/// <summary>
		/// Null until RecalcSection14 finishes. WriteCalculatedKprSections writes a block only when
		/// its list is non-null, so a skipped subsection keeps its existing sheets.
		/// </summary>
		List<CalcRec> fRecs14 = null; //2 подраздел
		/// <summary>
		/// Unlike the other two subsections, this list is always built in a full run, because
		/// RecalcSection19 has no fill-flag check.
		/// </summary>
		List<CalcRec> fRecs19 = null; //подраздел 3
		#endregion



		//--------------------------------------------------
		#region Структура данных из сведений
		//--------------------------------------------------

		Dictionary<string, CalcRec> fMainRecs3 = new Dictionary<string, CalcRec>();
		/// <summary>
		/// Keyed by rate code, with a null code stored under "". It holds fees, taxes and per-month
		/// counts of persons with positive fees; base and civil columns are not summed here, unlike
		/// fMainRecs3.
		/// </summary>
		Dictionary<string, CalcRec> fAddRecs3 = new Dictionary<string, CalcRec>();
		#endregion



		#region Перекачка всех данных
		/// <summary>
		/// Progress runs from 0 to 1: loading up to 0.05, section 3 collection projected onto
		/// 0.05–0.85, calculation up to 0.9, and the standard recalculation from 0.95.
		/// CheckForUserBreak calls between stages let a stop request end the run before the next
		/// stage.
		/// </summary>
		protected override void DoRecalc()
		{
			fProgress.StopEnabled = true;
			fProgress.Position = 0;

			CheckForUserBreak();

			// Must be set before CollectSection3, which uses it to drop cancelling records.
			fIsCorrection = fDoc.IsCorrection();

			//пробуем запустить расчеты для неполного набора сведений
			switch (CheckForNonLinkedSubdocs())
			{
				// The user declined a partial run. Marking the run as aborted and returning skips
				// the standard recalculation as well.
				case EnCalcWay.Stop:
					fAbortedByUser = true;
					fProgress.Position = 1;
					return;
				// Short: the three subsections are not recalculated and no cells are written. Only
				// StdRecalcDocument after the switch runs.
				case EnCalcWay.Short:
					CheckForManualOverrideInStdRecalc(); //ручной выбор выполнения стандартного расчета
					break; //кончаем тем, что выполняем стандартный расчет
				case EnCalcWay.Full:
				default:
					CheckForManualOverrideInStdRecalc(); //ручной выбор выполнения стандартного расчета

					//читаем данные из форм раздела 1
					LoadCurrentKpr();
					// Must follow LoadCurrentKpr. The previous cells can remain null here, and
					// each Recalc method handles that case.
					LoadPrevKpr();

					fProgress.Position = 0.05;

					CheckForUserBreak();

					// Collection runs inside a projected progress block, so its row-by-row
					// progress maps onto the 0.05–0.85 range of the outer bar.
					fProgress.ExecuteProjected(
						(x) =>
						{
							x.StopEnabled = true;
							CollectSection3(x);
						}
						, 0.05, 0.85, ProjectedCaption.IgnoreCaption_IgnoreSubCaption);

					//расчеты
					RecalcSection11();
					RecalcSection14();
					// Subsection 3 reads fOneMainRate, which is assigned by RecalcSection11. Keep
					// this call after it.
					RecalcSection19();


					fProgress.Position = 0.9;

					CheckForUserBreak();

					//перекачка обратно в документ
					fProgress.InvokeInMainThread(() =>
					{
						// Cell storage is rewritten through the main thread, whereas the
						// calculations above run on the progress thread.
						WriteCalculatedKprSections();
					});

					// Runs after the write so the document reflects the new cells before
					// StdRecalcDocument recomputes the other sections.
					RefreshDataInDocument();

					break;
			}



			fProgress.Position = 0.95;

			CheckForUserBreak();

			// Reached in both the Short and Full paths, but not after Stop.
			StdRecalcDocument();

			fProgress.Position = 1;
		}
		#endregion



		private EnCalcWay CheckForNonLinkedSubdocs()
		{
			// Counts only RsvData2023 subdocuments in the volume with code "main". Any unlinked
			// record makes the per-person aggregation incomplete.
			var xDocInfo = DrasaVex.Domain.Queries.WcfPfrDocQueries.GetNonLinkedSubdocsStatistics_Solo(fDocContext.DbName, fDocContext.FindVolumeByCode("main"), new List<PfrSubDocType>(new[] { PfrSubDocType.RsvData2023 }));
			if (xDocInfo.NonLinked > 0)
			{
				var xMsg = $"В Разделе 3 имеются сведения, не привязанные к справочнику сотрудников ({xDocInfo.NonLinked} из {xDocInfo.Total} не привязано к справочнику).\r\n\r\n" +
					"Корректный расчет разделов 3, подразделов 1 и 2 раздела 1 невозможен и проводиться не будет. Имеется возможность рассчитать другие разделы, если в этом есть необходимость.\r\n\r\n" +
					"Провести расчет разделов 1-2, кроме указанных подразделов? (Не рекомендуется.)";
				// The default button is the second one, so pressing Enter chooses Stop rather than
				// a partial calculation.
				if (OiDialogs.YesNoMsgBox(xMsg, cStdTitle, System.Windows.Forms.MessageBoxDefaultButton.Button2))
				{
					return EnCalcWay.Short;
				}
				else
				{
					return EnCalcWay.Stop;
				}
			}

			return EnCalcWay.Full;
		}//CheckForNonLinkedSubdocs


		private void LoadCurrentKpr()
		{
			// Loaded fresh on every run, so results from an earlier DoRecalc are not reused.
			fKpr = StdReportStorage.CreateFromReportID(fReportID, fDoc.DocForm.FormNum, true);
		}//LoadCurrentKpr

		private void LoadPrevKpr()
		{
			// Reset first, so an early return below leaves both fields null rather than holding
			// data from a previous run.
			fPrevDoc = null;
			fPrevKpr = null;

			//только для корректировок за отчетные месяцы
			B2WMonth xPrevMonth = B2WMonth.None;
			// Only quarters 2 to 4 have a predecessor in the same year. For example, Quartal3 maps
			// to Quartal2, while Quartal1 and any other month return with no previous data.
			switch (fDoc.Period.Month)
			{
				case B2WMonth.Quartal2:
					xPrevMonth = B2WMonth.Quartal1;
					break;
				case B2WMonth.Quartal3:
					xPrevMonth = B2WMonth.Quartal2;
					break;
				case B2WMonth.Quartal4:
					xPrevMonth = B2WMonth.Quartal3;
					break;
				default:
					return; //для нереализованных месяцев не сделано корректировок 
			}

			//ищем документ нужного года и месяца
			var xPrevPeriodID = DrasaVex.Domain.Queries.WcfPeriodQueries.FindPeriodByYearAndB2WMonth_Solo(fDoc.Period.Year, xPrevMonth);
			// Either lookup can come back empty: no period for that year and quarter, or no actual
			// document of this form in the same stream. Both cases leave the previous cells null.
			if (xPrevPeriodID == null) return;

			var xPrevDocID = DrasaVex.Domain.Queries.WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, xPrevPeriodID.Value, B2DocForms.Rsv.Type_Guid);
			if (xPrevDocID == null) return;

			fPrevDoc = DrasaVex.Client.Main.Common.Records.DocSlot.LoadRecord(xPrevDocID.Value);

			// The previous cells are read-only storage. Only current cells are written back.
			fPrevKpr = RoCellsStorage.LoadFromDoc(fPrevDoc);
		}//LoadPrevKpr



		#region Перекачка данных раздела 3
		private void CollectSection3(IProgressBlock aProgress)
		{
			// Cleared at the start so a repeated run does not add to sums from an earlier one.
			fMainRecs3.Clear();
			fAddRecs3.Clear();

			// One DocInfo per source document, so the context, calc cache and year corrections
			// load once, however many of that document's records appear in the result set.
			Dictionary<Guid, DocInfo> xDocsCache = new Dictionary<Guid, DocInfo>();

			// Returns rows for the records of every actual document, not only this one. Records
			// from other documents are read through their own contexts.
			var xAllRaz = DrasaVex.Domain.Queries.WcfPfrFormQueries.Rsv2023_GetRsvAllActualSubDocs_Solo(fDoc.ID, false);
			var xRId = xAllRaz.FindColumn("ID");
			var xRPersonId = xAllRaz.FindColumn("PersonID");
			var xRType = xAllRaz.FindColumn("SubdocType");
			var xRDocId = xAllRaz.FindColumn("DocID");
			var xRDbNum = xAllRaz.FindColumn("DbNum");
			foreach (var xRRow in xAllRaz.Rows.IterateWithProgress(aProgress)) //перебор элементов Раздела 3 всех актуальных документов в НЮФ
			{
				var xRSubDocID = xRRow.GetInt64(xRId);
				var xRPersonID = xRRow.GetNuGuid(xRPersonId);
				var xRT = (PfrSubDocType)xRRow.GetInt32(xRType);
				var xRDocID = xRRow.GetGuid(xRDocId);
				var xRDbNumValue = xRRow.GetString(xRDbNum);

				// Rows of any other subdocument type are ignored entirely.
				if (xRT == PfrSubDocType.RsvData2023) //всегда =тому что надо, перестраховка
				{
					var xCurrentInfo = GetDocInfo(xDocsCache, xRDocID);
					var xRaz = default(Concrete.Rsv.Rsv_2023.RootRec);
					// Records in the current document go through the current context and may be
					// saved back after aggregation. Records from other documents are read-only,
					// and only their past sums are recalculated.
					var xIsCurDco = xRDocID == fDoc.ID;
					if (xIsCurDco) //читаем из текущего документа
					{
						// The true flag and CalculateAfterLoading refresh derived values before
						// summing, and that refresh can change the record, which is why it may be
						// saved later.
						xRaz = fDocContext.ReadSubDoc(xRSubDocID, true) as Concrete.Rsv.Rsv_2023.RootRec;
						xRaz.CalculateAfterLoading(fDocContext.CalcCache);
					}
					else //читаем из документа, откуда пришло сведение
					{
						// The cast result is used without a null check, so every row of this type
						// must hold a 2023 root record.
						xRaz = xCurrentInfo.DocContext.ReadSubDoc(xRSubDocID, false) as Concrete.Rsv.Rsv_2023.RootRec;
						xRaz.RecalcPastSums(xCurrentInfo.CalcCache);
					}

					CalcRec xRec3 = null;
					// For an original report every record counts. For a correction, records
					// flagged as cancelling are skipped, and they are also never saved back.
					if (!fIsCorrection || !xRaz.IsCancelling) //для корректировки не надо брать отменяющие сведения
					{
						//обработка строк сведений по льготникам
						foreach (var xRaz3Rec in xRaz.MainRecs)
						{
							// Records with the same rate code, across persons and documents, merge
							// into one CalcRec. For example, Fees1 of 1000.50 and 200.25 under the
							// same code give 1200.75.
							xRec3 = fMainRecs3.GetValueDef(xRaz3Rec.Code);
							if (xRec3 == null)
							{
								xRec3 = new CalcRec();
								xRec3.Code = xRaz3Rec.Code;
								// A null code is stored under the empty-string key.
								fMainRecs3.Add(xRec3.Code ?? "", xRec3);
							}

							// Rounding after each addition keeps every running sum at two
							// decimals.
							xRec3.Fees1 = RoundToCents(xRec3.Fees1 + xRaz3Rec.Fees1);
							xRec3.Fees2 = RoundToCents(xRec3.Fees2 + xRaz3Rec.Fees2);
							xRec3.Fees3 = RoundToCents(xRec3.Fees3 + xRaz3Rec.Fees3);

							xRec3.Base1 = RoundToCents(xRec3.Base1 + xRaz3Rec.Base1);
							xRec3.Base2 = RoundToCents(xRec3.Base2 + xRaz3Rec.Base2);
							xRec3.Base3 = RoundToCents(xRec3.Base3 + xRaz3Rec.Base3);

							xRec3.Civil1 = RoundToCents(xRec3.Civil1 + xRaz3Rec.CivilBase1);
							xRec3.Civil2 = RoundToCents(xRec3.Civil2 + xRaz3Rec.CivilBase2);
							xRec3.Civil3 = RoundToCents(xRec3.Civil3 + xRaz3Rec.CivilBase3);

							xRec3.Tax1 = RoundToCents(xRec3.Tax1 + xRaz3Rec.Tax1);
							xRec3.Tax2 = RoundToCents(xRec3.Tax2 + xRaz3Rec.Tax2);
							xRec3.Tax3 = RoundToCents(xRec3.Tax3 + xRaz3Rec.Tax3);
						}//foreach xRaz3Rec

						//обработка строк сведений по январским
						foreach (var xRaz3Rec in xRaz.AddRecs)
						{
							// Same merging by code as above, into the separate dictionary for this
							// second group of record lines.
							xRec3 = fAddRecs3.GetValueDef(xRaz3Rec.Code);
							if (xRec3 == null)
							{
								xRec3 = new CalcRec();
								xRec3.Code = xRaz3Rec.Code;
								fAddRecs3.Add(xRec3.Code ?? "", xRec3);
							}

							xRec3.Fees1 = RoundToCents(xRec3.Fees1 + xRaz3Rec.Fees1);
							xRec3.Fees2 = RoundToCents(xRec3.Fees2 + xRaz3Rec.Fees2);
							xRec3.Fees3 = RoundToCents(xRec3.Fees3 + xRaz3Rec.Fees3);

							xRec3.Tax1 = RoundToCents(xRec3.Tax1 + xRaz3Rec.Tax1);
							xRec3.Tax2 = RoundToCents(xRec3.Tax2 + xRaz3Rec.Tax2);
							xRec3.Tax3 = RoundToCents(xRec3.Tax3 + xRaz3Rec.Tax3);

							// Counts persons, not amounts. Fees1 of 50, 0 and 30 under one code
							// give Count1 = 2, because zero and negative fees are not counted.
							if (xRaz3Rec.Fees1 > 0) xRec3.Count1++;
							if (xRaz3Rec.Fees2 > 0) xRec3.Count2++;
							if (xRaz3Rec.Fees3 > 0) xRec3.Count3++;
						}//foreach xRaz3Rec

						//сохраняем то, что могло измениться
						if (xIsCurDco) fDocContext.SaveExistingSubDocIfChanged(xRSubDocID, xRaz, false);
					}//if !fIsCorrection
				}//if xRT = Raz3
			}//foreach xRRow

			// Lets a stop request made during the long loop end the run before the subsection
			// recalcs.
			CheckForUserBreak();
		}//CollectSection3

		/// <summary>
		/// Lazily builds and caches per-document data. The context cache is invalidated once, on
		/// first load, so values computed earlier for that document are not reused.
		/// </summary>
		private DocInfo GetDocInfo(Dictionary<Guid, DocInfo> aCache, Guid aDocID)
		{
			DocInfo xInfo = aCache.GetValueDef(aDocID);
			if (xInfo == null)
			{
				xInfo = new DocInfo();
				xInfo.DocID = aDocID;
				xInfo.Doc = DrasaVex.Client.Main.Common.Records.DocSlot.LoadRecord(aDocID);
				xInfo.DocContext = DrasaVex.Client.Main.Pfr.SDCore.PfrDocContextProvider.GetDocContext(xInfo.Doc);
				// Happens only when the entry is created, so later records from the same document
				// share the same fresh context.
				xInfo.DocContext.InvalidateCache();
				xInfo.YearDocCorrections =
					DrasaVex.Domain.Queries.WcfDocQueries.CollectYearCorrections_Solo(xInfo.Doc.Stream.ID, xInfo.Doc.Period.ID, B2DocForms.Rsv.Type_Guid, false, false);

				aCache.Add(aDocID, xInfo);
			}

			return xInfo;
		}//GetDocInfo

		/// <summary>
		/// Per-document bundle used by CollectSection3. CalcCache starts empty for each document
		/// and is passed to RecalcPastSums for every record from that document.
		/// </summary>
		class DocInfo
		{
			public Guid DocID;
			public DrasaVex.Client.Main.Common.Records.DocSlot Doc;
			public SDCore.PfrDocContext DocContext;
			public Domain.QueryRecords.Pfr.YearDocCorrections YearDocCorrections;
			public SDCore.IPfrCalcCacheStorage CalcCache = new SDCore.PfrCalcCacheStorage();
		}//class DocInfo

		/// <summary>
		/// The result of CheckForNonLinkedSubdocs. Full means all records are linked, Short means
		/// the user chose a partial run, and Stop means the user declined.
		/// </summary>
		private enum EnCalcWay
		{
			Stop = 0,
			Full = 1,
			Short = 2,
		}//enum EnCalcWay
		#endregion



		//==================================================
		#region Подраздел 1
		//==================================================

		private void RecalcSection11()
		{
			//список получаемых записей
			Dictionary<string, CalcRec> xMainRecs11 = null; //текущее
			// When the fill-flag cell for subsection 1 is true, the method returns at once.
			// fRecs11 then stays null, so the block is not rewritten, and fMainKprFeesCount and
			// fOneMainRate keep their previous values.
			Dictionary<string, CalcRec> xPrevRecs11 = null; //предыдущее

			//проверка наличия подраздела
			if (fKpr.GetBool("010005900002"/*справка о сумме начисленных страховых взносов, рассчитанных ..= 0*/, 0, 0, false) == true) return; //нет заполнения

			//текущие показатели
			xMainRecs11 = CollectSection11(fKpr);

			//прошлые показатели
			if (fPrevKpr != null)
			{
				// Previous rows are keyed by the same tariff code as current ones, which lets rows
				// be paired by code below.
				xPrevRecs11 = CollectSection11(fPrevKpr);
			}
			else
			{
				// With no previous report, every previous lookup returns null, and totals get no
				// carry-over.
				xPrevRecs11 = new Dictionary<string, CalcRec>();
			}

			//перенос строк для тарифов, которые не используются
			foreach (var xPrevRec in xPrevRecs11.Values)
			{
				// Any tariff present in the previous report is kept and activated, even with no
				// current data, so its cumulative values carry forward. Missing ones are added as
				// empty records.
				CalcRec xDummy = xMainRecs11.GetValueDef(xPrevRec.Code);
				if (xDummy == null)
				{
					xDummy = new CalcRec();
					xDummy.Code = xPrevRec.Code;
					xDummy.IsActivated = true;
					xMainRecs11.Add(xDummy.Code, xDummy);
				}
				else
				{
					xDummy.IsActivated = true;
				}
			}

			//обнуление переносимых бухгалтерских значений для выборки из XML
			foreach (CalcRec xRec in xMainRecs11.Values)
			{
				xRec.ZeroLine11(30, true, true, true, true, true);
				xRec.ZeroLine11(40, true, true, true, true, true);
				xRec.ZeroLine11(45, true, true, false, false, false);
				xRec.ZeroLine11(50, true, true, true, true, true);
				xRec.ZeroLine11(51, true, true, true, true, true);
				xRec.ZeroLine11(60, true, true, true, true, true);
				xRec.ZeroLine11(61, true, true, true, true, true);
				xRec.ZeroLine11(62, true, true, true, true, true);
			}//foreach xRec

			//перенос данных из раздела 3 сведений
			foreach (var xSour in fMainRecs3.Values.Where((x) => !(PfrRatesDicts.IsMD(x.Code))))
			{
				//преобразуем основные тарифы
				List<string> xRateCodes = RsvCalcCommon.ConvertMainRateToRateCode2023(xSour.Code, fDoc.Period.Year);
				// Each section 3 code yields candidate rate codes. A null or empty result means
				// the record contributes nothing to subsection 1.
				if (xRateCodes != null)
				{
					if (xRateCodes.Count > 0)
					{
						CalcRec xDest = null;
						// The first candidate that already has a row receives the data. When none
						// does, a new row is created under the first candidate.
						foreach (string xRateCodeVariant in xRateCodes)
						{
							xDest = xMainRecs11.GetValueDef(xRateCodeVariant);
							if (xDest != null) break;
						}
						if (xDest == null)
						{
							xDest = new CalcRec();
							xDest.Code = xRateCodes[0];
							xDest.IsActivated = false;
							xMainRecs11.Add(xDest.Code, xDest);
						}

						// A row receiving section 3 data is always activated. Rows read from the
						// cells and not activated here or by a previous-report match are dropped
						// below.
						xDest.IsActivated = true;

						xDest.AddToLineRsv11(30, 0, 0, xSour.Fees1, xSour.Fees2, xSour.Fees3);
						xDest.AddToLineRsv11(51, 0, 0, xSour.Base1, xSour.Base2, xSour.Base3);
						xDest.AddToLineRsv11(61, 0, 0, xSour.Tax1, xSour.Tax2, xSour.Tax3);

						// When several section 3 codes map to one row, each found tariff
						// overwrites the rates, so the last one processed wins.
						var xTariff = PfrRatesDicts.GetMainTariff(xSour.Code, fDoc.Period.Year);
						if (xTariff != null)
						{
							// The low rate is the sum of the two parts below the limit, and the
							// over-limit rate is the sum of the two over-limit parts.
							xDest.LowRate = xTariff.EnsurPart + xTariff.CumulPart;
							xDest.OverRate = xTariff.OverEnsurPart + xTariff.OverCumulPart;
							xDest.IsMainRateCalculated = true;
						}
					}
				}//if xRateCodes
			}//foreach xSour

			//пересчет
			List<CalcRec> xFinal = new List<CalcRec>();
			// Only activated rows are calculated and written.
			foreach (var xRec in xMainRecs11.Values)
			{
				if (xRec.IsActivated) xFinal.Add(xRec);
			}
			foreach (var xRec in xFinal)
			{
				// Null when the tariff did not exist in the previous report. The total helpers
				// then get no carry-over.
				CalcRec xPrevRec = xPrevRecs11.GetValueDef(xRec.Code);

				//сводка выборки и корректировки
				xRec.CalcTotalColumns11(30, xPrevRec);
				xRec.CalcTotalColumns11(45, xPrevRec);
				xRec.CalcTotalColumns11(51, xPrevRec);
				xRec.CalcTotalColumns11(52, xPrevRec);

				xRec.Value11[50, 3] = RoundToCents(xRec.Value11[51, 3].Denull() + xRec.Value11[52, 3].Denull());
				xRec.Value11[50, 4] = RoundToCents(xRec.Value11[51, 4].Denull() + xRec.Value11[52, 4].Denull());
				xRec.Value11[50, 5] = RoundToCents(xRec.Value11[51, 5].Denull() + xRec.Value11[52, 5].Denull());

				xRec.CalcTotalColumns11(50, xPrevRec);

				for (int xColN = 1; xColN <= 5; xColN++)
				{
					xRec.Value11[40, xColN] = RoundToCents(xRec.Value11[30, xColN].Denull() - xRec.Value11[50, xColN].Denull() - xRec.Value11[45, xColN].Denull());
				}
				xRec.CalcTotalColumns11(61, xPrevRec);

				decimal xOlduyTax = xPrevRec != null ? xPrevRec.Value11[52, 1].Denull() : 0;
				decimal xOldTariff = xPrevRec != null ? xPrevRec.Value11[62, 1].Denull() : 0;

				decimal xNewTax3;
				decimal xNewTax22;
				decimal xNewTax221;
				decimal xTaxOldTarif;

				//пересчет тарифа на выплату
				if (xRec.IsMainRateCalculated)
				{
					PfrUtils.CalculateMonthCharges(
						xRec.Value11[52, 3].Denull(),
						xRec.Value11[52, 4].Denull(),
						xRec.Value11[52, 5].Denull(),
						xOlduyTax,
						xRec.Value11[52, 1].Denull(),
						xRec.OverRate,
						out xNewTax3,
						out xNewTax22,
						out xNewTax221,
						out xOldTariff,
						out xTaxOldTarif);
				}
				else
				{
					xNewTax3 = 0;
					xNewTax22 = 0;
					xNewTax221 = 0;
					xTaxOldTarif = RoundToCents(xOldTariff);
				}

				xRec.Value11[62, 3] = xNewTax3;
				xRec.Value11[62, 4] = xNewTax22;
				xRec.Value11[62, 5] = xNewTax221;
				xRec.Value11[62, 1] = xTaxOldTarif;


				for (int xColN = 1; xColN <= 5; xColN++)
				{
					xRec.Value11[60, xColN] = RoundToCents(xRec.Value11[61, xColN].Denull() + xRec.Value11[62, xColN].Denull());
				}
			}//foreach xRec

			fRecs11 = xFinal.ToList(); //сохраняем отсорированные данные
			// Ordered by the code converted with StableToInt with fallback 0, which is a numeric
			// order.
			fRecs11 = fRecs11.OrderBy(x => x.Code.StableToInt(0)).ToList();

			// Counts the activated rows. A single rate becomes the default tariff for new
			// subsection 3 rows.
			fMainKprFeesCount = xFinal.Count;
			if (fMainKprFeesCount == 1)
			{
				fOneMainRate = xFinal.First().Code;
			}
			else
			{
				fOneMainRate = null;
			}
		}//RecalcSection11


		/// <summary>
		/// Reads one record per sheet of block 1, keyed by the tariff cell. Sheets with an empty
		/// tariff are skipped, and for a duplicate tariff only the first sheet is read.
		/// </summary>
		private Dictionary<string, CalcRec> CollectSection11(IKprCellsStorage aCells)
		{
			Dictionary<string, CalcRec> xRecs = new Dictionary<string, CalcRec>();

			// Sheet indices run from 0 to the count minus 1.
			int xSheetCount = aCells.GetSheetsCount(1);
			for (int xSheetN = 0; xSheetN < xSheetCount; xSheetN++)
			{
				var xTariff = aCells.GetString("010000100002"/*Ставка страхового тарифа*/, xSheetN, 0);

				if (xTariff.NotNullOrEmpty() == true)
				{
					if (!xRecs.ContainsKey(xTariff))
					{
						CalcRec xRec = new CalcRec();
						xRec.Code = xTariff;
						xRec.IsActivated = false;
						xRec.ReadRsv_11(aCells, xSheetN);

						xRecs.Add(xRec.Code, xRec);
					}
				}
			}//for xSheetN

			return xRecs;
		}//CollectSection11


		private void WriteCalculatedKprSections()
		{
			bool xFirst;
			int xWriteSheetN = 0;
			StdReportDirectStorage xStorage = null;

			// Writes to the report directly, replacing whole sheet blocks: 1 for subsection 1, 31
			// for subsection 2 and 4 for subsection 3.
			xStorage = StdReportDirectStorage.CreateFromReportID(fReportID);

			//section 1.1
			if (fRecs11 != null)
			{
				// The block is cleared before writing. The first record goes to sheet 0 and each
				// further record to a newly added sheet, so the sheet count ends up equal to the
				// record count, at least one.
				xStorage.ClearSheetsBlock(1);

				xFirst = true;
				foreach (var xRec in fRecs11)
				{
					if (xFirst)
					{
						xWriteSheetN = 0;
						xFirst = false;
					}
					else
					{
						// AddSheet returns the index of the new sheet, which the next write uses.
						xWriteSheetN = xStorage.AddSheet(1);
					}

					xRec.WriteRsv_11(xStorage, xWriteSheetN);
				}//foreach xRec
			}

			//section 1.4
			if (fRecs14 != null)
			{
				// Same clear-then-fill pattern as block 1, for the subsection 2 rows in their
				// sorted order.
				xStorage.ClearSheetsBlock(31);

				xFirst = true;
				foreach (var xRec in fRecs14)
				{
					if (xFirst)
					{
						xWriteSheetN = 0;
						xFirst = false;
					}
					else
					{
						xWriteSheetN = xStorage.AddSheet(31);
					}

					xRec.WriteRsv_14(xStorage, xWriteSheetN);
				}//foreach xRec
			}

			//section 1.19
			if (fRecs19 != null)
			{
				// Same pattern for subsection 3. An empty list clears the block and writes
				// nothing.
				xStorage.ClearSheetsBlock(4);

				xFirst = true;
				foreach (var xRec in fRecs19)
				{
					if (xFirst)
					{
						xWriteSheetN = 0;
						xFirst = false;
					}
					else
					{
						xWriteSheetN = xStorage.AddSheet(4);
					}

					xRec.WriteRsv_19(xStorage, xWriteSheetN);
				}//foreach xRec				
			}
		}//WriteCalculatedKprSections
		#endregion



		//==================================================
		#region Подраздел 2
		//==================================================
		private void RecalcSection14()
		{
			List<CalcRec> xMainRecs14 = null;
			List<CalcRec> xPrevRecs14 = null;
			// The row that receives the section 3 records with MD codes, referred to below as the
			// MD row. It stays null when no suitable row exists.
			CalcRec xMainWithBrain = null;

			//проверка наличия подраздела
			if (fKpr.GetBool("310005900002"/*справка о сумме начисленных страховых взносов, рассчитанных ..=10*/, 0, 0, false) == true) return; //нет заполнения

			//текущие показатели
			xMainRecs14 = CollectSection14(fKpr);

			//прошлые показатели
			if (fPrevKpr != null)
			{
				// Previous rows are a list, not a dictionary, because rows are identified by code
				// plus the three flags, and several rows can share a code.
				xPrevRecs14 = CollectSection14(fPrevKpr);
			}
			else
			{
				xPrevRecs14 = new List<CalcRec>();
			}

			//перенос строк для тарифов, которые не используются
			foreach (var xPrevRec in xPrevRecs14)
			{
				// Previous rows with an empty code are not carried over. A match needs the same
				// code and the same three flags.
				if (xPrevRec.Code.NotNullOrEmpty())
				{
					CalcRec xDummy = xMainRecs14.FirstOrDefault(
						(x) => x.Code.Denull() == xPrevRec.Code.Denull() &&
							x.OpsFlag == xPrevRec.OpsFlag &&
							x.OssFlag == xPrevRec.OssFlag &&
							x.OmsFlag == xPrevRec.OmsFlag);

					if (xDummy == null)
					{
						xDummy = new CalcRec();
						xDummy.Code = xPrevRec.Code;
						xDummy.OpsFlagStr = xPrevRec.OpsFlagStr;
						xDummy.OssFlagStr = xPrevRec.OssFlagStr;
						xDummy.OmsFlagStr = xPrevRec.OmsFlagStr;
						xDummy.IsActivated = true;
						xMainRecs14.Add(xDummy);
					}
					else
					{
						xDummy.IsActivated = true;
					}		
				}
			}//foreach xPrevRec

			//всегда проверяем наличие записи в 1 подразделе с флагом ОПС, если в разделе 3 заполнены столбцы для МД
			//это особый случай, когда сведения на "свернутый профиль" передаются без проставленного флага ОПС, а данные потом рассчитываются по профилю без флага
			bool xIsThereMD = fMainRecs3.Values.Any(x => PfrRatesDicts.IsMD(x.Code));
			// When section 3 has MD-coded records, a row with code 01 and the OPS flag must exist
			// to receive them. One is added with only OPS set if absent.
			if (xIsThereMD)
			{
				bool xIsThereBrain = xMainRecs14.Any(x => x.Code == "01" && x.OpsFlag);
				if (!xIsThereBrain)
				{
					CalcRec xDummy = new CalcRec();
					xDummy.Code = "01";
					xDummy.OpsFlagStr = "1";
					xDummy.OssFlagStr = null;
					xDummy.OmsFlagStr = null;
					xDummy.IsActivated = true;
					xMainRecs14.Add(xDummy);
				}
			}

			//собираем коллекцию в порядке сортировки, а так же ищем запись для МД, которая будет куда все заливать
			{
				// Sorts by code, with blank codes compared as "zz", then by the OPS, OSS and OMS
				// flags. The result is kept as the write order.
				xMainRecs14.Sort(CompareItems14InSortOrder);
				xMainWithBrain = null;

				//ищем запись для МД
				xMainWithBrain = xMainRecs14.FirstOrDefault(x => x.IsActivated && x.Code == "01" && x.OpsFlag == true && x.OssFlag == false && x.OmsFlag == false);
				if (xMainWithBrain == null)
				{
					// First choice is an activated 01 row with only OPS set, then any activated 01
					// row with OPS.
					xMainWithBrain = xMainRecs14.FirstOrDefault(x => x.IsActivated && x.Code == "01" && x.OpsFlag == true);
				}

				if (xIsThereMD)
				{
					// With MD data present, non-activated 01 OPS rows qualify too, with the same
					// preference order.
					if (xMainWithBrain == null) xMainWithBrain = xMainRecs14.FirstOrDefault(x => x.Code == "01" && x.OpsFlag == true && x.OssFlag == false && x.OmsFlag == false);
					
					if (xMainWithBrain == null) xMainWithBrain = xMainRecs14.FirstOrDefault(x => x.Code == "01" && x.OpsFlag == true);
				}

				//финальная коллекция
				List<CalcRec> xFinal = new List<CalcRec>();

				//ждем специального вычисления записи для МД, поэтому на время добавляем ее независимо от истинного флага
				foreach (var xRec in xMainRecs14)
				{
					// The MD row is always kept, whatever its activation. Other non-activated rows
					// are kept unless they are code 01 with OPS.
					if (object.ReferenceEquals(xRec, xMainWithBrain))
					{
						xFinal.Add(xRec);
					}
					else if (xRec.IsActivated)
					{
						xFinal.Add(xRec);
					}
					else if (xRec.Code == "01" && xRec.OpsFlag == true) //запись для МД - только переносится при отсутствии флага ОПС
					{
						//не добавлять
					}
					else
					{
						// Unlike subsection 1, non-activated rows with other codes stay in the
						// list and are recalculated below.
						xFinal.Add(xRec);
					}
				}
				xMainRecs14 = xFinal;
			}

			//обнуление полей в записи для МД, если она есть
			if (xMainWithBrain != null)
			{
				// Only the MD row is cleared before refilling. Other rows keep the line values
				// read from the cells.
				xMainWithBrain.ZeroLine14(30, true, true, true, true, true);
				xMainWithBrain.ZeroLine14(40, true, true, true, true, true);
				xMainWithBrain.ZeroLine14(45, true, true, false, false, false);
				xMainWithBrain.ZeroLine14(50, true, true, true, true, true);
				xMainWithBrain.ZeroLine14(51, true, true, true, true, true);
				xMainWithBrain.ZeroLine14(60, true, true, true, true, true);
				xMainWithBrain.ZeroLine14(61, true, true, true, true, true);
				xMainWithBrain.ZeroLine14(62, true, true, true, true, true);

				//перенос данных в запись для МД
				foreach (var xSour in fMainRecs3.Values.Where(x => PfrRatesDicts.IsMD(x.Code)))
				{
					//преобразуем основные тарифы
					List<string> xRateCodes = RsvCalcCommon.ConvertMainRateToRateCode2023(xSour.Code, fDoc.Period.Year);
					if (xRateCodes != null)
					{
						if (xRateCodes.Count > 0)
						{
							xMainWithBrain.AddToLineRsv14(30, 0, 0, xSour.Fees1, xSour.Fees2, xSour.Fees3);
							xMainWithBrain.AddToLineRsv14(51, 0, 0, xSour.Base1, xSour.Base2, xSour.Base3);
							xMainWithBrain.AddToLineRsv14(61, 0, 0, xSour.Tax1, xSour.Tax2, xSour.Tax3);

							var xTariff = PfrRatesDicts.GetMainTariff(xSour.Code, fDoc.Period.Year);
							if (xTariff != null)
							{
								// Rates and final factors come from the tariff of the last MD
								// source that has one.
								xMainWithBrain.LowRate = xTariff.LowRate;
								xMainWithBrain.OverRate = xTariff.OverRate;
								xMainWithBrain.FinalOpsRate = xTariff.FinalOpsRate;
								xMainWithBrain.FinalOssRate = xTariff.FinalOssRate;
								xMainWithBrain.FinalOmsRate = xTariff.FinalOmsRate;
								xMainWithBrain.IsMainRateCalculated = true;
							}
						}
					}//if xRateCodes
				}//foreach xSour
			}//if xMainWithBrain

			//расчет тарифов для строк, для которых тариф еще не установлен
			foreach (CalcRec xRec in xMainRecs14)
			{
				if (!xRec.IsMainRateCalculated)
				{
					decimal xLowRate;
					decimal xOverRate;

					// Rows not filled from section 3 get their rates from the tariff code alone.
					RsvCalcCommon.GetRsvRateValueByTariffCode2023(xRec.Code, fDoc.Period.Year, out xLowRate, out xOverRate);

					// When both rates come back zero, the row is left without a rate, and its
					// charges below become zero.
					if (xLowRate != 0 || xOverRate != 0)
					{
						xRec.LowRate = xLowRate;
						xRec.OverRate = xOverRate;
						xRec.FinalOpsRate = 1;
						xRec.FinalOssRate = 1;
						xRec.FinalOmsRate = 1;
						xRec.IsMainRateCalculated = true;
					}
				}
			}//foreach xRec



			//перенос данных всех строк 14 с флагом ОПС и без этого флага, если был единственный флаг ОПС, в записи для МД (она отдельно)
			if (xMainWithBrain != null)
			{
				// The previous row is matched on code and all three flags first, then on code and
				// OPS alone, so a flag change between reports still carries totals over.
				CalcRec xPrevRec = xPrevRecs14.FirstOrDefault(
						(x) => x.Code.Denull() == xMainWithBrain.Code.Denull() &&
							x.OpsFlag == xMainWithBrain.OpsFlag &&
							x.OssFlag == xMainWithBrain.OssFlag &&
							x.OmsFlag == xMainWithBrain.OmsFlag);

				if (xPrevRec == null)
				{
					xPrevRec = xPrevRecs14.FirstOrDefault(
						(x) => x.Code.Denull() == xMainWithBrain.Code.Denull() &&
							x.OpsFlag == xMainWithBrain.OpsFlag);
				}

				xMainWithBrain.CalcTotalColumns14(30, xPrevRec);
				xMainWithBrain.CalcTotalColumns14(45, xPrevRec);
				xMainWithBrain.CalcTotalColumns14(51, xPrevRec);
				xMainWithBrain.CalcTotalColumns14(52, xPrevRec);

				xMainWithBrain.Value14[50, 3] = RoundToCents(xMainWithBrain.Value14[51, 3].Denull() + xMainWithBrain.Value14[52, 3].Denull());
				xMainWithBrain.Value14[50, 4] = RoundToCents(xMainWithBrain.Value14[51, 4].Denull() + xMainWithBrain.Value14[52, 4].Denull());
				xMainWithBrain.Value14[50, 5] = RoundToCents(xMainWithBrain.Value14[51, 5].Denull() + xMainWithBrain.Value14[52, 5].Denull());

				xMainWithBrain.CalcTotalColumns14(50, xPrevRec);

				for (int xColN = 1; xColN <= 5; xColN++)
				{
					xMainWithBrain.Value14[40, xColN] = RoundToCents(xMainWithBrain.Value14[30, xColN].Denull() - xMainWithBrain.Value14[50, xColN].Denull() - xMainWithBrain.Value14[45, xColN].Denull());
				}
				xMainWithBrain.CalcTotalColumns14(61, xPrevRec);

				decimal xOlduyTax = xPrevRec != null ? xPrevRec.Value14[52, 1].Denull() : 0;
				decimal xOldTariff = xPrevRec != null ? xPrevRec.Value14[62, 1].Denull() : 0;

				decimal xNewTax3;
				decimal xNewTax22;
				decimal xNewTax221;
				decimal xTaxOldTarif;

				//пересчет тарифа на выплату
				if (xMainWithBrain.IsMainRateCalculated)
				{
					// Unlike subsection 1, the two-factor variant also takes the final OPS rate as
					// a factor.
					PfrUtils.CalculateMonthChargesTwoply(
						xMainWithBrain.Value14[52, 3].Denull(),
						xMainWithBrain.Value14[52, 4].Denull(),
						xMainWithBrain.Value14[52, 5].Denull(),
						xOlduyTax,
						xMainWithBrain.Value14[52, 1].Denull(),
						xMainWithBrain.OverRate, xMainWithBrain.FinalOpsRate,
						out xNewTax3,
						out xNewTax22,
						out xNewTax221,
						out xOldTariff,
						out xTaxOldTarif);
				}
				else
				{
					xNewTax3 = 0;
					xNewTax22 = 0;
					xNewTax221 = 0;
					xTaxOldTarif = RoundToCents(xOldTariff);
				}

				xMainWithBrain.Value14[62, 3] = xNewTax3;
				xMainWithBrain.Value14[62, 4] = xNewTax22;
				xMainWithBrain.Value14[62, 5] = xNewTax221;
				xMainWithBrain.Value14[62, 1] = xTaxOldTarif;


				for (int xColN = 1; xColN <= 5; xColN++)
				{
					xMainWithBrain.Value14[60, xColN] = RoundToCents(xMainWithBrain.Value14[61, xColN].Denull() + xMainWithBrain.Value14[62, xColN].Denull());
				}
			}//xMainWithBrain

			//пересчет для остальных строк
			foreach (CalcRec xRec in xMainRecs14)
			{
				// The MD row was already calculated above and is skipped.
				if (object.ReferenceEquals(xRec, xMainWithBrain)) continue;
				// Other rows with the OPS flag are skipped too. Their lines keep the values read
				// from the cells.
				if (xRec.OpsFlag) continue; //строки с ОПС отдельно в записи для МД

				// Matched on code and all three flags only, with no fallback. An unmatched row
				// gets no carry-over.
				CalcRec xPrevRec = xPrevRecs14.FirstOrDefault(
						(x) => x.Code.Denull() == xRec.Code.Denull() &&
							x.OpsFlag == xRec.OpsFlag &&
							x.OssFlag == xRec.OssFlag &&
							x.OmsFlag == xRec.OmsFlag);

				xRec.CalcTotalColumns14(30, xPrevRec);
				xRec.CalcTotalColumns14(45, xPrevRec);
				xRec.CalcTotalColumns14(51, xPrevRec);
				xRec.CalcTotalColumns14(52, xPrevRec);

				xRec.Value14[50, 3] = RoundToCents(xRec.Value14[51, 3].Denull() + xRec.Value14[52, 3].Denull());
				xRec.Value14[50, 4] = RoundToCents(xRec.Value14[51, 4].Denull() + xRec.Value14[52, 4].Denull());
				xRec.Value14[50, 5] = RoundToCents(xRec.Value14[51, 5].Denull() + xRec.Value14[52, 5].Denull());

				xRec.CalcTotalColumns14(50, xPrevRec);

				for (int xColN = 1; xColN <= 5; xColN++)
				{
					xRec.Value14[40, xColN] = RoundToCents(xRec.Value14[30, xColN].Denull() - xRec.Value14[50, xColN].Denull() - xRec.Value14[45, xColN].Denull());
				}
				xRec.CalcTotalColumns14(61, xPrevRec);

				if (xRec.OssFlag)
				{
					decimal xOlduyTax = xPrevRec != null ? xPrevRec.Value14[51, 1].Denull() : 0;
					decimal xOldTariff = xPrevRec != null ? xPrevRec.Value14[71, 1].Denull() : 0;

					decimal xNewTax3;
					decimal xNewTax22;
					decimal xNewTax221;
					decimal xTaxOldTarif;

					//пересчет тарифа на выплату
					if (xRec.IsMainRateCalculated)
					{
						PfrUtils.CalculateMonthChargesTwoply(
							xRec.Value14[51, 3].Denull(),
							xRec.Value14[51, 4].Denull(),
							xRec.Value14[51, 5].Denull(),
							xOlduyTax,
							xRec.Value14[51, 1].Denull(),
							xRec.LowRate,
							0.089m,
							out xNewTax3,
							out xNewTax22,
							out xNewTax221,
							out xOldTariff,
							out xTaxOldTarif);
					}
					else
					{
						xNewTax3 = 0;
						xNewTax22 = 0;
						xNewTax221 = 0;
						xTaxOldTarif = RoundToCents(xOldTariff);
					}

					xRec.Value14[71, 3] = xNewTax3;
					xRec.Value14[71, 4] = xNewTax22;
					xRec.Value14[71, 5] = xNewTax221;
					xRec.Value14[71, 1] = xTaxOldTarif;

					xOlduyTax = xPrevRec != null ? xPrevRec.Value14[52, 1].Denull() : 0;
					xOldTariff = xPrevRec != null ? xPrevRec.Value14[72, 1].Denull() : 0;

					//пересчет тарифа на выплату
					if (xRec.IsMainRateCalculated)
					{
						PfrUtils.CalculateMonthChargesTwoply(
							xRec.Value14[52, 3].Denull(),
							xRec.Value14[52, 4].Denull(),
							xRec.Value14[52, 5].Denull(),
							xOlduyTax,
							xRec.Value14[52, 1].Denull(),
							xRec.OverRate,
							0.089m,
							out xNewTax3,
							out xNewTax22,
							out xNewTax221,
							out xOldTariff,
							out xTaxOldTarif);
					}
					else
					{
						xNewTax3 = 0;
						xNewTax22 = 0;
						xNewTax221 = 0;
						xTaxOldTarif = RoundToCents(xOldTariff);
					}

					xRec.Value14[72, 3] = xNewTax3;
					xRec.Value14[72, 4] = xNewTax22;
					xRec.Value14[72, 5] = xNewTax221;
					xRec.Value14[72, 1] = xTaxOldTarif;
				}
				else //ОСС не включен - гарантированно нули
				{
					xRec.Value14[71, 3] = 0;
					xRec.Value14[71, 4] = 0;
					xRec.Value14[71, 5] = 0;
					xRec.CalcTotalColumns14(71, xPrevRec);

					xRec.Value14[72, 3] = 0;
					xRec.Value14[72, 4] = 0;
					xRec.Value14[72, 5] = 0;
					xRec.CalcTotalColumns14(72, xPrevRec);
				}

				for (int xColN = 1; xColN <= 5; xColN++)
				{
					xRec.Value14[70, xColN] = RoundToCents(xRec.Value14[71, xColN].Denull() + xRec.Value14[72, xColN].Denull());
				}

				if (xRec.OmsFlag)
				{
					decimal xOlduyTax = xPrevRec != null ? xPrevRec.Value14[51, 1].Denull() : 0;
					decimal xOldTariff = xPrevRec != null ? xPrevRec.Value14[81, 1].Denull() : 0;

					decimal xNewTax3;
					decimal xNewTax22;
					decimal xNewTax221;
					decimal xTaxOldTarif;

					//пересчет тарифа на выплату
					if (xRec.IsMainRateCalculated)
					{
						PfrUtils.CalculateMonthChargesTwoply(
							xRec.Value14[51, 3].Denull(),
							xRec.Value14[51, 4].Denull(),
							xRec.Value14[51, 5].Denull(),
							xOlduyTax,
							xRec.Value14[51, 1].Denull(),
							xRec.LowRate,
							0.183m,
							out xNewTax3,
							out xNewTax22,
							out xNewTax221,
							out xOldTariff,
							out xTaxOldTarif);
					}
					else
					{
						xNewTax3 = 0;
						xNewTax22 = 0;
						xNewTax221 = 0;
						xTaxOldTarif = RoundToCents(xOldTariff);
					}

					xRec.Value14[81, 3] = xNewTax3;
					xRec.Value14[81, 4] = xNewTax22;
					xRec.Value14[81, 5] = xNewTax221;
					xRec.Value14[81, 1] = xTaxOldTarif;

					xOlduyTax = xPrevRec != null ? xPrevRec.Value14[52, 1].Denull() : 0;
					xOldTariff = xPrevRec != null ? xPrevRec.Value14[82, 1].Denull() : 0;

					//пересчет тарифа на выплату
					if (xRec.IsMainRateCalculated)
					{
						PfrUtils.CalculateMonthChargesTwoply(
							xRec.Value14[52, 3].Denull(),
							xRec.Value14[52, 4].Denull(),
							xRec.Value14[52, 5].Denull(),
							xOlduyTax,
							xRec.Value14[52, 1].Denull(),
							xRec.OverRate,
							0.183m,
							out xNewTax3,
							out xNewTax22,
							out xNewTax221,
							out xOldTariff,
							out xTaxOldTarif);
					}
					else
					{
						xNewTax3 = 0;
						xNewTax22 = 0;
						xNewTax221 = 0;
						xTaxOldTarif = RoundToCents(xOldTariff);
					}

					xRec.Value14[82, 3] = xNewTax3;
					xRec.Value14[82, 4] = xNewTax22;
					xRec.Value14[82, 5] = xNewTax221;
					xRec.Value14[82, 1] = xTaxOldTarif;
				}
				else //ОМС не включен - гарантированно нули
				{
					xRec.Value14[81, 3] = 0;
					xRec.Value14[81, 4] = 0;
					xRec.Value14[81, 5] = 0;
					xRec.CalcTotalColumns14(81, xPrevRec);

					xRec.Value14[82, 3] = 0;
					xRec.Value14[82, 4] = 0;
					xRec.Value14[82, 5] = 0;
					xRec.CalcTotalColumns14(82, xPrevRec);
				}

				for (int xColN = 1; xColN <= 5; xColN++)
				{
					xRec.Value14[80, xColN] = RoundToCents(xRec.Value14[81, xColN].Denull() + xRec.Value14[82, xColN].Denull());
				}
			}//foreach xRec

			// The list keeps the order from the sort above.
			fRecs14 = xMainRecs14; //сохраняем отсорированные данные
		}//RecalcSection14

		private List<CalcRec> CollectSection14(IKprCellsStorage aCells)
		{
			List<CalcRec> xRecs = new List<CalcRec>();

			// Every sheet of block 31 is read. Only sheets with a code or any of the three flags
			// set are kept, and duplicates are not merged.
			int xSheetCount = aCells.GetSheetsCount(31);
			for (int xSheetN = 0; xSheetN < xSheetCount; xSheetN++)
			{
				CalcRec xRec = new CalcRec();
				xRec.IsActivated = false;
				xRec.ReadRsv_14(aCells, xSheetN);

				if (xRec.Code.NotNullOrEmpty() == true || xRec.OpsFlag == true || xRec.OssFlag == true || xRec.OmsFlag == true)
				{
					xRecs.Add(xRec);
				}
			}//for xSheetN

			return xRecs;
		}//CollectSection14

		/// <summary>
		/// Comparison used by List.Sort for subsection 2. Blank codes compare as "zz".
		/// </summary>
		private static int CompareItems14InSortOrder(CalcRec aItem1, CalcRec aItem2)
		{
			int xResult;

			xResult = SortUtils.Compare(aItem1.Code.CaseNullOrWhiteSpace("zz"), aItem2.Code.CaseNullOrWhiteSpace("zz"), false);
			xResult = xResult.ThenCompare(aItem1.OpsFlag, aItem2.OpsFlag, true);
			xResult = xResult.ThenCompare(aItem1.OssFlag, aItem2.OssFlag, true);
			xResult = xResult.ThenCompare(aItem1.OmsFlag, aItem2.OmsFlag, true);

			return xResult;
		}//CompareItems14InSortOrder
		#endregion



		//==================================================
		#region Подраздел 3
		//==================================================
		private void RecalcSection19()
		{
			// No fill-flag check here, so in a full run this subsection is always rebuilt.
			List<CalcRec> xMainRecs19 = null;
			List<CalcRec> xPrevRecs19 = null;

			//текущие показатели
			xMainRecs19 = CollectSection19(fKpr);

			//прошлые показатели
			if (fPrevKpr != null)
			{
				xPrevRecs19 = CollectSection19(fPrevKpr);
			}
			else
			{
				xPrevRecs19 = new List<CalcRec>();
			}

			//перенос строк для тарифов, которые не используются - добавляем записи, если в прошлом КПР они были
			if (fPrevKpr != null)
			{
				// Only previous rows with valid reason and class codes are carried over. An
				// existing current row is activated, and a missing one is created with the
				// previous tariff and rate.
				foreach (var xPrevRec in xPrevRecs19)
				{
					if (IsGoodCodes19(xPrevRec.ReasonCode, xPrevRec.ClassCode))
					{
						CalcRec xDummy = FindIn19(xMainRecs19, xPrevRec.ReasonCode, xPrevRec.ClassCode);
						if (xDummy != null)
						{
							xDummy.IsActivated = true;
						}
						else
						{
							xDummy = new CalcRec();									
							xDummy.Tariff19Code = xPrevRec.Tariff19Code;
							xDummy.ReasonCode = xPrevRec.ReasonCode;
							xDummy.ClassCode = xPrevRec.ClassCode;
							xDummy.AddRate = xPrevRec.AddRate;
							xDummy.IsActivated = true;
							xMainRecs19.Add(xDummy);
						}
					}
				}//foreach xPrevRec
			}


			//обнуление переносимых бухгалтерских значений для выборки из XML
			foreach (CalcRec xRec in xMainRecs19)
			{
				xRec.ZeroLine19(10, false, false, true, true, true);
				xRec.ZeroLine19(20, true, true, true, true, true);
				xRec.ZeroLine19(30, true, true, false, false, false);
				xRec.ZeroLine19(40, true, true, true, true, true);
				xRec.ZeroLine19(50, true, true, true, true, true);
			}//foreach xRec

			//перенос данных из раздела 3 сведений
			foreach (var xSour in fAddRecs3.Values)
			{
				// Writes the rate into the aggregate itself, so it is reused when the new row is
				// created below.
				var xTariff = PfrRatesDicts.GetAddTariff(xSour.Code, fDoc.Period.Year);
				if (xTariff != null)
				{
					xSour.AddRate = xTariff.Rate;
				}

				string xClassCode = null;
				string xReasonCode = null;
				// Section 3 codes that cannot be mapped to a reason and class contribute nothing
				// here.
				if (RsvCalcCommon.GetReasonAndClassFor322Code(xSour.Code, out xReasonCode, out xClassCode))
				{
					CalcRec xDest = FindIn19(xMainRecs19, xReasonCode, xClassCode);
					if (xDest == null)
					{
						// A new row takes fOneMainRate as its tariff. When the source rate is not
						// positive, the rate is looked up again by code.
						xDest = new CalcRec() { ClassCode = xClassCode, ReasonCode = xReasonCode, Tariff19Code = fOneMainRate, AddRate = (xSour.AddRate > 0)?xSour.AddRate:PfrRatesDicts.GetAddTariffRate(xSour.Code, fDoc.Period.Year) };						
						xMainRecs19.Add(xDest);
					}

					xDest.IsActivated = true;

					xDest.AddToLineRsv19(10, 0, 0, xSour.Count1, xSour.Count2, xSour.Count3);
					xDest.AddToLineRsv19(40, 0, 0, xSour.Fees1, xSour.Fees2, xSour.Fees3);
					xDest.AddToLineRsv19(50, 0, 0, xSour.Tax1, xSour.Tax2, xSour.Tax3);
				}

			}//foreach xSour

			// Non-activated rows read from the cells are dropped here.
			xMainRecs19 = xMainRecs19.Where(x => x.IsActivated).ToList();

			//пересчет записей xMainRecs19
			foreach (CalcRec xRec in xMainRecs19)
			{
				// For valid codes, the tariff code is replaced by the one derived from reason and
				// class when that lookup returns a non-empty value.
				if (IsGoodCodes19(xRec.ReasonCode, xRec.ClassCode))
				{
					string xTariff = RsvCalcCommon.Get322TariffCodeByReasonAndClass(xRec.ReasonCode, xRec.ClassCode);
					if (xTariff.NotNullOrEmpty())
					{
						xRec.Tariff19Code = xTariff;
					}
				}

				// Rows with invalid codes, for example reason 5, never get a previous match.
				var xPrevRec = IsGoodCodes19(xRec.ReasonCode, xRec.ClassCode) ?
					FindIn19(xPrevRecs19, xRec.ReasonCode, xRec.ClassCode) :
					null;

				//сводка выборки и корректировки
				xRec.CalcTotalColumns19(30, xPrevRec);
				xRec.CalcTotalColumns19(40, xPrevRec);

				for (int xColN = 1; xColN <= 5; xColN++)
				{
					xRec.Value19[20, xColN] = RoundToCents(xRec.Value19[40, xColN].Denull() + xRec.Value19[30, xColN].Denull());
				}

				xRec.CalcTotalColumns19(50, xPrevRec);
			}//foreach xRec

			fRecs19 = xMainRecs19; //сохраняем отсорированные данные
			// Ordered numerically by tariff code through StableToInt with fallback 0.
			fRecs19 = fRecs19.OrderBy(x => x.Tariff19Code.StableToInt(0)).ToList();
		}//RecalcSection19

		private List<CalcRec> CollectSection19(IKprCellsStorage aCells)
		{
			List<CalcRec> xRecs = new List<CalcRec>();

			int xSheetCount = aCells.GetSheetsCount(4);
			for (int xSheetN = 0; xSheetN < xSheetCount; xSheetN++)
			{
				// Empty sheets are skipped, and rows with invalid reason or class codes are
				// dropped.
				if (aCells.IsSheetEmpty(4, xSheetN)) continue;

				CalcRec xRec = new CalcRec();
				xRec.IsActivated = false;
				xRec.ReadRsv_19(aCells, xSheetN);

				if (IsGoodCodes19(xRec.ReasonCode, xRec.ClassCode))
				{
					xRecs.Add(xRec);
				}
			}//for xSheetN

			return xRecs;
		}//CollectSection19

		private CalcRec FindIn19(List<CalcRec> aList, string aReasonCode, string aClassCode)
		{
			// For reasons 1 and 2, or class "*", the first row with the same reason matches,
			// whatever its class.
			if (aReasonCode == "1" || aReasonCode == "2" || aClassCode == "*")
			{
				foreach (CalcRec xCalcMainRec in aList)
				{
					if (xCalcMainRec.ReasonCode == aReasonCode) return xCalcMainRec;
				}
			}
			else if (aReasonCode == "3" || aReasonCode == "4")
			{
				// For reasons 3 and 4, both reason and class must match, with both classes passed
				// through Denull first.
				aClassCode = aClassCode.Denull();
				foreach (CalcRec xCalcMainRec in aList)
				{
					if (xCalcMainRec.ReasonCode == aReasonCode && xCalcMainRec.ClassCode.Denull() == aClassCode) return xCalcMainRec;
				}
			}
			else //случай 5
			{
				// Any other reason uses the same reason-and-class matching as reasons 3 and 4.
				aClassCode = aClassCode.Denull();
				foreach (CalcRec xCalcMainRec in aList)
				{
					if (xCalcMainRec.ReasonCode == aReasonCode && xCalcMainRec.ClassCode.Denull() == aClassCode) return xCalcMainRec;
				}
			}

			return null;
		}//FindIn19

		private bool IsGoodCodes19(string aReasonCode, string aClassCode)
		{
			// Reasons 1 and 2 are always valid. Reasons 3 and 4 need a non-empty class, and every
			// other reason, including an empty one, is invalid.
			if (aReasonCode.NotNullOrEmpty())
			{
				switch (aReasonCode)
				{
					case "1":
					case "2":
						return true;

					case "3":
					case "4":
						return aClassCode.NotNullOrEmpty();
				}
			}

			return false;
		}//IsGoodCodes19

		#endregion



		/// <summary>
		/// Math.Round on a decimal with no mode rounds half to even. For example, 2.345 becomes
		/// 2.34 and 2.355 becomes 2.36.
		/// </summary>
		private static decimal RoundToCents(decimal aValue)
		{
			return Math.Round(aValue, 2);
		}//RoundToCents

	}//class Recalc_Rsv2023
}//ns
