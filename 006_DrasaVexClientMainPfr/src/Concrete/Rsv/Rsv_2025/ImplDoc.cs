/*
 * Connects the 2025 RSV document form to the PFR document framework. It answers capability
 * questions and returns new checker, exporter, recalcer, importer and mass-editor instances. Menu
 * items are declared by name constant in GetEditorMenus and GetPopupMenus, and OnMenuItemClick
 * dispatches on the same constants, so those names must stay consistent. The "recalc base" path
 * runs through DoRecalcBase, which commits edits and asks for a mode, then through IntRecalcBase
 * under a progress window. IntRecalcBase streams the RsvData2025 subdocs of the "main" volume,
 * recalculates each one and writes back only those that changed. Mass editing and CFOD are tied to
 * the "main" volume code.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Export.Rsv;
using DrasaVex.Client.Main.Pfr.Check.Rsv.Y2025;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common;
using DrasaVex.Client.Main.Pfr.Import.Rsv;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025
{
	/// <summary>
	/// Класс-реализация для формы Rsv
	/// </summary>
	class ImplDoc : IPfrDocImplementer
	{
		/// <summary>
		/// Volume code shared by the recalc query, the mass-edit checks, the CFOD executor and the
		/// volume-changed notification; any other code gets no mass editor.
		/// </summary>
		public const string cMainVolumeCode = "main";

		/// <summary>
		/// These names link the menu definitions to the OnMenuItemClick switch cases and to the
		/// GetMenuByName lookup in OnEditorOpen.
		/// </summary>
		public const string cMenuName_RecalcBase = "biRsvRecalcBaseAndTax";
		public const string cMenuName_GetSumsFromSzvM = "Popup_GetSumsFromSzvM";


		#region IPfrDocImplementer Members

		/// <summary>
		/// aVolume is not read, which is why GetCfodExecutor can pass null; the result is the
		/// standard caption columns plus a 60-pixel centred column that shows "анн." only for
		/// cancelling corrections.
		/// </summary>
		public SubDocColumns GetSubDocsListColumns(IVolumeContext aVolume)
		{
			SubDocColumns xRes = new SubDocColumns();
			xRes.AddStdCaption();

			// без сумм
			xRes.Add(new SubDocColumn("Cancel")
			{
				Expr = x => x.CorrType == PfrCorrType.Cancelling ? "анн." : "",
				Caption = "анн.",
				Width = 60,
				ColumnAlignment = DevExpress.Utils.HorzAlignment.Center,
				HeaderAlignment = DevExpress.Utils.HorzAlignment.Center
			});

			return xRes;
		}

		public PfrSubDocType GetSubDocTypeForNewPersonAdded(IVolumeContext aVolume)
		{
			// таблица Person подраздела 1
			return PfrSubDocType.RsvData2025;
		}

		/// <summary>
		/// Подразделы, используемые в решателе
		/// </summary>
		private static readonly PfrSubDocType[] cSolvUsableSubDocs = new PfrSubDocType[]
		{
			PfrSubDocType.Rsv2025_Edlv1_Person,
		};

		/// <summary>
		/// Returns the shared static array itself rather than a copy, so changing its elements
		/// would affect every later caller.
		/// </summary>
		PfrSubDocType[] IPfrDocImplementer.GetSolvUsableSubDocs()
		{
			return cSolvUsableSubDocs;
		}

		/// <summary>
		/// Guarantees that the options subdoc exists under the "static" key;
		/// ImplSubDoc_Data.PopulateNewSubDoc reads it back with the same key and type to seed new
		/// person subdocs.
		/// </summary>
		public void AddNecessarySubDocs(PfrDocContext aDocContext)
		{
			aDocContext.AddSpecialSubdocIfAbsent(
				"static",
				PfrSubDocType.RsvOptions2025);
		}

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
			return new Check_Rsv_2025();
		}

		public bool CanExport()
		{
			return true;
		}

		public IPfrExportMaster GetExporter()
		{
			return new Exporter_Rsv_2025();
		}

		public bool CanXsdCheck()
		{
			return true;
		}

		/// <summary>
		/// Разрешен ли пересчет.
		/// </summary>
		public bool CanRecalc()
		{
			return true;
		}

		public IPfrDocRecalcer GetRecalcer()
		{
			return new Recalc_Rsv2025();
		}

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
						new PfrMenuLink()
						{
							Path = "@doc",
							BeforeItem = "biUnitAndRegDate"
						}
					}
				}
			};
		}

		/// <summary>
		/// Returns null when nothing is selected, and an empty list when something is selected but
		/// the control is read-only.
		/// </summary>
		public List<PfrMenuItem> GetPopupMenus(PopupMenuContext aContext)
		{
			// пункты меню не показывается при условии, что выбран документ.
			if (aContext.Selection.SelType == Volume.PfrVolumeControl.SelectionType.None)
				return null;

			List<PfrMenuItem> xRes = new List<PfrMenuItem>();

			// заполнение суммами доходов из документа "Персонифицированные сведения"
			// доступно только вне режима read-only
			if (!aContext.Control.ReadOnly)
			{
				xRes.Add(new PfrMenuItem
				{
					Name = cMenuName_GetSumsFromSzvM,
					Caption = "Заполнить суммы доходов из документа \"Персонифицированные сведения\"",
					Links = new List<PfrMenuLink>
					{
						new PfrMenuLink
						{
							Path = null,
							BeforeItem = null,
							BeginGroup = true
						}
					}
				});
			}

			return xRes;
		}

		/// <summary>
		/// Names that match neither case leave rHandled untouched.
		/// </summary>
		public void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled)
		{
			switch (aName)
			{
				case cMenuName_RecalcBase:
					{
						DoRecalcBase(aArgs.Editor);
						//
						rHandled = true;
						break;
					}

				case cMenuName_GetSumsFromSzvM:
					{
						// The transfer receives the popup control's document id together with the
						// control itself.
						Rsv_SzvM_Interact_2025.TransferFromSzvMToRsv(
							aArgs.PopupContext.Control.DocId, aArgs.PopupContext.Control);
						//
						rHandled = true;
						break;
					}
			}
		}

		/// <summary>
		/// Disables the recalc item for read-only editors, which matches the read-only early return
		/// in DoRecalcBase.
		/// </summary>
		public void OnEditorOpen(Editor.PfrEditorSide aEditor)
		{
			aEditor.GetMenuByName(cMenuName_RecalcBase).Enabled = !aEditor.ReadOnly;
		}

		public void OnEditorClosing(Editor.PfrEditorSide aEditor)
		{
			// nothing
		}

		/// <summary>
		/// Only the "main" volume supports mass edit, and GetMassEditor returns null for any other
		/// code, in line with this check.
		/// </summary>
		public bool CanMassEdit(string aVolumeCode)
		{
			if (aVolumeCode == cMainVolumeCode)
				return true;

			return false;
		}

		public MassEdit.IPfrMassEditor GetMassEditor(string aVolumeCode)
		{
			if (aVolumeCode == cMainVolumeCode)
				return new MassEdit.Rsv.Y2025.MEEditor();

			return null;
		}

		public bool CanCfod(PfrDocContext aDocContext)
		{
			return true;
		}

		/// <summary>
		/// Builds an executor bound to the "main" volume, reusing the same list columns and mass
		/// editor as the interactive paths.
		/// </summary>
		public MassEdit.IPfrCfodExecutor GetCfodExecutor()
		{
			MassEdit.GenericCfodExecutor xRes = new MassEdit.GenericCfodExecutor();
			xRes.VolumeCode = cMainVolumeCode;
			xRes.SubDocListColumns = GetSubDocsListColumns(null);
			xRes.MassEditor = GetMassEditor(xRes.VolumeCode);
			return xRes;
		}

		public string GetPfrErrorsTabName()
		{
			return @"Раздел 3";
		}

		public bool CanImportToDocument()
		{
			return true;
		}

		public void GetFiltersForImport(
			DocSlot aDoc,
			out string rFilterName,
			out string rFilterMask)
		{
			// The mask is assigned first because the filter name embeds it, giving "Файлы сведений
			// РСВ (NO_RASCHSV_*.xml)".
			rFilterMask = "NO_RASCHSV_*.xml";
			rFilterName = @"Файлы сведений РСВ (" + rFilterMask + ")";
		}

		public IPfrImportBase GetImporterToDocument()
		{
			return new Import_Rsv_2025();
		}

		/// <summary>
		/// Пересчет базы и суммы взносов с выбором режима пересчета
		/// </summary>
		/// <param name="aEditor"></param>
		private void DoRecalcBase(Editor.PfrEditorSide aEditor)
		{
			if (aEditor.ReadOnly)
				return;
			// Pending edits are committed before any subdocs are read, so the recalculation sees
			// values the user has just typed.
			aEditor.CommitPfrEditing();
			var xOptions = RecalcBaseOptionsForm_2017.Execute();

			// A null result means the options dialog was cancelled, and nothing is changed.
			if (xOptions == null)
				return;

			bool xRes = false;
			// xRes is set inside the lambda and stays false if IntRecalcBase reports a stop.
			ProgressManager.Execute(x =>
			{
				xRes = IntRecalcBase(aEditor, xOptions.RecalcType, x);
			}, "Пересчет базы и суммы взносов", null, true);
			// The notification is sent even after a stop, because records processed before the
			// stop have already been flushed.
			aEditor.NotifyVolumeChanged(cMainVolumeCode, false);

			// The success message appears only when the loop ran to the end without a stop.
			if (xRes)
				OiDialogs.InfoMsgBox("Пересчет произведен.", "Пересчет базы и суммы взносов");
		}

		/// <summary>
		/// Пересчет базы и суммы взносов по подразделам сведений о физических лицах
		/// </summary>
		/// <param name="aEditor"></param>
		/// <returns></returns>
		private bool IntRecalcBase(
			Editor.PfrEditorSide aEditor,
			EnRsvRecalcBase aRecalcType,
			IProgressBlock aProgress)
		{
			aProgress.SetAppearance(true, 1, 0);
			aProgress.Caption = "Пересчет базы и суммы взносов";
			aProgress.StopEnabled = true;
			PfrDocContext xDocCtx = aEditor.DocContext;
			// Clearing the cache makes the query and CalculateAfterLoading read the data as
			// committed just above, not earlier cached values.
			xDocCtx.InvalidateCache();
			//
			var xQuerySubdocs = xDocCtx.QuerySubdocs(
				cMainVolumeCode, new List<PfrSubDocType>
				{
					PfrSubDocType.RsvData2025
				},
				true);

			// The query takes the first 10% of the progress bar, and iterating the records fills
			// the range from 0.1 to 0.9.
			aProgress.Position = 0.1;

			SDBufferedWriter xWriter = new SDBufferedWriter(xDocCtx, 0);
			foreach (ISDRootRecord xItem in ProgressManager.IterateWithProgressInRange<ISDRootRecord>(new SDBufferedReader(xDocCtx, xQuerySubdocs, true), aProgress, 0.1, 0.9))
			{
				// Records that are not RootRec are skipped without being written.
				RootRec xRootRec = xItem as RootRec;
				if (xRootRec != null)
				{
					xRootRec.CalculateAfterLoading(xDocCtx.CalcCache);
					// All recalculates the main bases before the taxes; TaxOnly leaves the bases
					// as stored; any other mode value only saves whatever CalculateAfterLoading
					// changed.
					switch (aRecalcType)
					{
						case EnRsvRecalcBase.All:
							xRootRec.RecalcMainBases();
							xRootRec.RecalcTaxes();
							break;

						case EnRsvRecalcBase.TaxOnly:
							xRootRec.RecalcTaxes();
							break;
					}
					// Unchanged records are not written, so the writer buffers only real
					// modifications.
					xWriter.SaveExistingSubDocIfChanged(xRootRec, false);
				}
			}
			// The flush runs before the stop check, so edits made before a cancel are kept.
			xWriter.Flush();
			// A stop returns false, which suppresses the success message, although the work
			// already done stays saved.
			if (aProgress.IsStopPressed(true))
			{
				// Processing has been cancelled by user.
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the start date of the document's period, or null when there is no context or no
		/// document.
		/// </summary>
		public DateTime? GetDismissFilterDate(PfrDocContext aDocContext)
		{
			// Для РСВ фильтровать по дате начала периода
			if (aDocContext != null && aDocContext.Doc != null)
				return aDocContext.Doc.Period.BeginDate;

			return null;
		}

		public bool CanRawImportToDocument()
		{
			return true;
		}

		public IPfrRawImportBase GetRawImporterToDocument()
		{
			return new RawImport_Rsv_2025();
		}
		#endregion IPfrDocImplementer Members

		#region IPfrDocImplementer Members

		/// <summary>
		/// Person linking uses the same subdoc type as the one created for newly added persons.
		/// </summary>
		DrasaVex.Domain.Enums.PfrSubDocType IPfrDocImplementer.GetSubDocTypeForPersonLinking()
		{
			return PfrSubDocType.RsvData2025;
		}

		bool IPfrDocImplementer.CanRawExport()
		{
			return true;
		}

		IPfrRawExportBase IPfrDocImplementer.GetRawExporter()
		{
			return new PfrRawCommonExporter();
		}
		#endregion IPfrDocImplementer Members
	}
}
