/*
 * Binds the 2026 RSV report to the generic document framework. Each interface method either
 * reports that a feature is available or returns the concrete checker, exporter, recalcer, mass
 * editor, importer or raw exporter for this report year. On the editor side it adds a "recalculate
 * base and contributions" command to the document menu and a popup command that fills income sums
 * from the personified-data document. Clicks on both reach OnMenuItemClick by menu name. The
 * recalculation commits pending edits and asks for options. It then streams the main volume's data
 * subdocs through a buffered reader and writer under a progress dialog and finally tells the
 * editor the volume changed.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.Client.Interface;
using DrasaVex.Client.UserInterface;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Export;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Implementers;
using DevExpress.Utils;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Import.Rsv;


namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026
{
	////////////////////////////////////////////////////////////////////////////
	// Реализация IPfrDocImplementer для отчетности РСВ. 
	// От ее рез-та зависит:
	//  - генерация нового документа
	//  - поведение в редакторе документа
	//  - реализация всех операций над документом: редактирование, экспорт, проверка

	class ImplDoc: IPfrDocImplementer
	{
		/// <summary>
		/// Code of the volume that holds the per-person data subdocs. Mass edit, group corrections,
		/// the recalculation query, the volume-changed notice and the raw subdoc export check all
		/// compare against this value.
		/// </summary>
		public const string cMainVolumeCode = "main";
		
		/// <summary>
		/// These menu names are the keys OnMenuItemClick switches on and OnEditorOpen looks up, so
		/// a rename must stay consistent everywhere the constants are used.
		/// </summary>
		public const string cMenuName_RecalcBase = "biRsvRecalcBaseAndTax";
		public const string cMenuName_GetSumsFromSzvM = "Popup_GetSumsFromSzvM";
		
		// Какие субдоки могут использоваться в Solver
		private static readonly PfrSubDocType[] cSolvUsableSubDocs = 
			new [] 
			{ 
				PfrSubDocType.SubDoc_RsvData_2026,
			};
		
		#region Группа методов Управление объемами и субдокументами

		public SubDocColumns GetSubDocsListColumns(IVolumeContext aVolume)
		{
			var res = new SubDocColumns();
			res.AddStdCaption();
			// The column shows "анн." only for subdocs whose correction type is Cancelling, and an
			// empty cell for every other type.
			res.Add(new SubDocColumn("Cancel")
			{
				Expr = x => (x as ISubDocExItem).CorrType == PfrCorrType.Cancelling ? "анн." : "",
				Caption = "анн.",
				Width = 60,
				ColumnAlignment = HorzAlignment.Center,
				HeaderAlignment = HorzAlignment.Center,
			});
			return res;
		}

		public PfrSubDocType GetSubDocTypeForNewPersonAdded(IVolumeContext aVolume)
		{
			return PfrSubDocType.RsvData2026;
		}

		PfrSubDocType[] IPfrDocImplementer.GetSolvUsableSubDocs()
		{
			return cSolvUsableSubDocs;
		}

		public void AddNecessarySubDocs(PfrDocContext aDocContext)
		{
			// Makes sure the options subdoc under the "static" key exists. New data subdocs read
			// their defaults from this subdoc when they are populated.
			aDocContext.AddSpecialSubdocIfAbsent("static", PfrSubDocType.RsvOptions2026);
		}

		#endregion Группа методов Управление объемами и субдокументами

		#region Группа методов генерации xml-файла данных документа
		
		ExporterCheckMethod IPfrDocImplementer.GetXsdCheckMethod()
		{
			return ExporterCheckMethod.CheckExportedBySchema;
		}
		
		public bool CanCheck()
		{
			return true;
		}

		public IPfrDocChecker GetChecker()
		{
			return new Check.Rsv.Y2026.Check_Rsv_2026();
		}

		public bool CanExport()
		{
			return true;
		}

		public IPfrExportMaster GetExporter()
		{
			return new Export.Rsv.Exporter_Rsv_2026();
		}

		#endregion Группа методов генерации xml-файла данных документа

		#region Группа методов для создания отчетности в xml-формате

		public bool CanXsdCheck()
		{
			return true;
		}

		#endregion

		#region Группа методов проведения автоматического обсчета

		public bool CanRecalc()
		{
			return true;
		}
		
		public IPfrDocRecalcer GetRecalcer()
		{
			return new Check.Rsv.Y2026.Recalc_Rsv2026();
		}

		#endregion Группа методов проведения автоматического обсчета

		#region Группа методов для работы с редактором форм
        
		/// <summary> Формирует массив меню, отображаемых в окне редактора. </summary>
		public List<PfrMenuItem> GetEditorMenus(PfrDocContext aDocContext)
		{
			return new List<PfrMenuItem>
			{
				new PfrMenuItem
				{
					Name = cMenuName_RecalcBase,
					Caption = "Пересчитать базу и сумму взносов",
					Links = new List<PfrMenuLink>
					{
						new PfrMenuLink{ Path = "@doc", BeforeItem = "biUnitAndRegDate" } 
					},
				},
			};
		}
		
		/// <summary> Формирует массив меню, который будет подставлен к всплывающему меню объема. </summary>
		public List<PfrMenuItem> GetPopupMenus(PopupMenuContext aContext)
		{
			// Returns null when nothing is selected, an empty list when the control is read-only,
			// and a single item otherwise.
			if(aContext.Selection.SelType == PfrVolumeControl.SelectionType.None)
				return null;  // нет выделения
			
			bool dIsDocEditable = !aContext.Control.ReadOnly;
			
			List<PfrMenuItem> dRes = new List<PfrMenuItem>();
			
			if(dIsDocEditable)
			{
				dRes.Add(new PfrMenuItem()
				{
					Name = cMenuName_GetSumsFromSzvM,
					Caption = "Заполнить суммы доходов из документа \"Персонифицированные сведения\"",
					Links = new List<PfrMenuLink>
					{
						new PfrMenuLink
						{
							// The link gives no path and no anchor item; it only asks for a new
							// group to begin with this item.
							Path = null,
							BeforeItem = null,
							BeginGroup = true,
						},
					},
				});
			}
			
			return dRes;
		}
		
		/// <summary> Обработчик выбора одного из пунктов меню. </summary>
		public void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled)
		{
			// A name that matches neither case leaves rHandled as it was passed in.
			switch(aName)
			{
			case cMenuName_RecalcBase:
				DoRecalcBase(aArgs.Editor);
				rHandled = true;
				break;

			case cMenuName_GetSumsFromSzvM:
				// Перенос сумм из документа СЗВ-М в РСВ
				Check.Rsv.Y2026.Rsv_SzvM_Interact_2026.TransferFromSzvMToRsv(aArgs.PopupContext.Control.DocId, aArgs.PopupContext.Control);
				rHandled = true;
				break;
			}
		}
		
		/// <summary> Конфигурирует рабочее окно редактора ПФР после загрузки формы. </summary>
		/// <param name="aEditor"> Текущий редактор </param>
		public void OnEditorOpen(PfrEditorSide aEditor)
		{
			// Запрещаем редактирование для режима только чтения
			aEditor.GetMenuByName(cMenuName_RecalcBase).Enabled = !(aEditor.ReadOnly);
		}

		public void OnEditorClosing(PfrEditorSide aEditor)
		{
			// Тут ничего делать не нужно
		}

		
		#endregion Группа методов для работы с редактором форм

		#region Массовый ввод
		
		/// <summary> Возвращает, доступен ли режим массовой заливки для данного объема </summary>
		/// <param name="aVolumeCode"> код объема </param>
		/// <returns> true, если надо включать в окне массового ввода данных </returns>
		public bool CanMassEdit(string aVolumeCode)
		{
			// Only the main volume supports mass entry. Any other code, including null, gives
			// false, which matches GetMassEditor returning null for the same codes.
			if(aVolumeCode == cMainVolumeCode)
				return true;
			return false;
		}
		
		public IPfrMassEditor GetMassEditor(string aVolumeCode)
		{
			if(aVolumeCode == cMainVolumeCode)
				return new MassEdit.Rsv.Y2026.MEEditor();
			return null;
		}

		#endregion Массовый ввод
		
		#region Групповые корректировки
	
		public bool CanCfod(PfrDocContext aDocContext)
		{
			return true;
		}

		public IPfrCfodExecutor GetCfodExecutor()
		{
			GenericCfodExecutor dCfodExecutor = new GenericCfodExecutor();
			dCfodExecutor.VolumeCode = cMainVolumeCode;
			// GetSubDocsListColumns ignores its volume argument, so passing null yields the same
			// columns as the subdoc list. The mass editor is the one GetMassEditor returns for the
			// main volume.
			dCfodExecutor.SubDocListColumns = GetSubDocsListColumns(null);
			dCfodExecutor.MassEditor = GetMassEditor(dCfodExecutor.VolumeCode);
			return dCfodExecutor;
		}
		
		#endregion Групповые корректировки

		public string GetPfrErrorsTabName()
		{
			return "Раздел 3";
		}

		#region Импорт
		
		public bool CanImportToDocument()
		{
			return true;
		}

		public void GetFiltersForImport(DocSlot aDoc, out string rFilterName, out string rFilterMask)
		{
			// The mask is assigned first because the display name embeds it, giving "Файлы
			// сведений РСВ (NO_RASCHSV_*.xml)".
			rFilterMask = "NO_RASCHSV_*.xml";
			rFilterName = "Файлы сведений РСВ (" + rFilterMask + ")";
		}
		
		public IPfrImportBase GetImporterToDocument()
		{
			return new Import_Rsv_2026();
		}

		private void DoRecalcBase(PfrEditorSide aEditor)
		{
			// A read-only editor skips the recalculation entirely; OnEditorOpen also disables the
			// menu item in that case.
			if(aEditor.ReadOnly)
				return;
			
			// Pending edits are committed first so that the subdocs read back through the document
			// context include them.
			aEditor.CommitPfrEditing();

			var dOptions = Common.RecalcBaseOptionsForm_2017.Execute();
			// A null result means the options dialog was cancelled, so nothing is recalculated.
			if(dOptions == null)
				return;

			bool dRes = false;
			// The lambda captures dRes, and IntRecalcBase sets it inside the progress run.
			ProgressManager.Execute((IProgressBlock x) =>
            {
				dRes = IntRecalcBase(aEditor, dOptions.RecalcType, x);
			}, "Пересчет базы и суммы взносов");
			
			// The volume is refreshed even when the run was stopped, because records handled
			// before the stop are already written. The success message appears only when
			// IntRecalcBase returned true.
			aEditor.NotifyVolumeChanged(cMainVolumeCode, false);

			if(dRes)
				OiDialogs.InfoMsgBox("Пересчет произведен.", "Пересчет базы и суммы взносов");
		}
		
		private bool IntRecalcBase(PfrEditorSide aEditor, Common.EnRsvRecalcBase aRecalcType, IProgressBlock aProgress)
		{
			aProgress.SetAppearance(true, 1, 0);
			aProgress.Caption = "Пересчет базы и суммы взносов";
			aProgress.StopEnabled = true;
			
			PfrDocContext dDocContext = aEditor.DocContext;
			// The context cache is cleared before the query so that records are read as the
			// document stands now, after the commit above.
			dDocContext.InvalidateCache();

			// Only RsvData2026 subdocs of the main volume take part in the recalculation.
			var dQcollRsvSubDocs = dDocContext.QuerySubdocs(
											cMainVolumeCode, 
											new List<PfrSubDocType> 
											{
												PfrSubDocType.RsvData2026, 
											}, 
											true);

			// The query counts as the first 10% of progress. The loop then maps its iteration onto
			// the range 0.10 to 0.9.
			aProgress.Position = 0.10;
			
			SDBufferedWriter dWriter = new SDBufferedWriter(dDocContext);
			foreach(ISDRootRecord dItem in ProgressManager.IterateWithProgressInRange(
													new SDBufferedReader(dDocContext, dQcollRsvSubDocs, true), 
													aProgress, 
													0.10, 
													0.9))
			{
				// Records that are not RootRec are skipped and never saved.
				RootRec dCurRec = dItem as RootRec;
				if(dCurRec == null)
					continue;

				// CalculateAfterLoading runs with the context's calc cache on every record before
				// the chosen recalculation.
				dCurRec.CalculateAfterLoading(dDocContext.CalcCache);

				// BaseAndTax recalculates the main bases and then the taxes. TaxOnly recalculates
				// only the taxes. Any other value runs only CalculateAfterLoading before the save
				// check.
				if(aRecalcType == Common.EnRsvRecalcBase.BaseAndTax)
				{
					dCurRec.RecalcMainBases();
					dCurRec.RecalcTaxes();
				}
				else if(aRecalcType == Common.EnRsvRecalcBase.TaxOnly)
					dCurRec.RecalcTaxes();
					
				// The buffered writer stores a record only if it changed.
				dWriter.SaveExistingSubDocIfChanged(dCurRec);
			}

			// Buffered writes are flushed before the stop check. A stopped run therefore keeps
			// every record handled up to that point and just returns false.
			dWriter.Flush();
			if(aProgress.IsStopPressed(true))
				return false;
			
			return true;
		}

		#endregion Импорт
		
		#region Реализация методов IPfrDocImplementer (внутренний интерфейс редактора)
	
		public DateTime? GetDismissFilterDate(PfrDocContext aDocContext)
		{	
			// A null context or document gives no filter date. Otherwise the filter date is the
			// start of the document's period.
			if(aDocContext == null || aDocContext.Doc == null)
				return null;
			
			return aDocContext.Doc.Period.BeginDate;
		}
		
		#endregion Реализация методов IPfrDocImplementer (внутренний интерфейс редактора)

		#region Поддержка RawImport и RawExport

		public bool CanRawImportToDocument()
		{
			return true;
		}
		
		public IPfrRawImportBase GetRawImporterToDocument()
		{
			return new RawImport_Rsv_2026();
		}

		#endregion Поддержка RawImport и RawExport
	
		#region Linking

		PfrSubDocType IPfrDocImplementer.GetSubDocTypeForPersonLinking()
		{
			return PfrSubDocType.RsvData2026;
		}

		#endregion Linking

		#region RawExport

		bool IPfrDocImplementer.CanRawExport()
		{
			return true;
		}

		IPfrRawExportBase IPfrDocImplementer.GetRawExporter()
		{
			return new PfrRawCommonExporter();
		}
		
		#endregion RawExport
	}
}
