using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Check;
using DrasaVex.Client.Main.Pfr.Check.Rsv.Y2023;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Export.SzvM;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023
{
	/// <summary>
	/// This implementer for document SzvM of 2023 year.
	/// </summary>
	internal class ImplDoc : IPfrDocImplementer
	{
		#region Menu names

		private const string cMenuName_GetSumsFromRsv = "Popup_GetSumsFromRsv";

		#endregion

		#region Arrays (AST)

		/// <summary>
		/// Only the root subdocument type is listed as usable, the same type used for new persons
		/// and for person linking.
		/// </summary>
		private static readonly PfrSubDocType[] cSolvUsableSubDocs = new[] { PfrSubDocType.SzvM_2023_Root };

		#endregion

		#region Имплементация интерфейса программно-доступной формы ПФР

		/// <summary>
		/// Получить определения колонок строк верхнего грида иерархического списка.
		/// </summary>
		public SubDocColumns GetSubDocsListColumns(IVolumeContext aVolume)
		{
			// Total width 430 is the sum of the caption column (210) and the two 100-wide columns
			// below: 210 + 100 + 100 = 430.
			var lColumns = new SubDocColumns { Width = 430 };
			lColumns.AddStdCaption(210);
			// The Snils column shows ExData1 and the Inn column ExData2; FillPerson in ImplSubDoc
			// reads SNILS and INN from the same two fields, so the mapping must change in both
			// places together.
			lColumns.Add(new SubDocColumn("Snils") { Expr = x => x.ExData1, Caption = "СНИЛС", Width = 100 });
			lColumns.Add(new SubDocColumn("Inn") { Expr = x => x.ExData2, Caption = "ИНН", Width = 100 });
			return lColumns;
		}

		/// <summary>
		/// Возвращает тип нового дочернего, который необходимо добавить документу когда формируется новый персонифицированный объект.
		/// </summary>
		public PfrSubDocType GetSubDocTypeForNewPersonAdded(IVolumeContext aVolume)
		{
			return PfrSubDocType.SzvMData2023;
		}

		PfrSubDocType[] IPfrDocImplementer.GetSolvUsableSubDocs() => cSolvUsableSubDocs;

		/// <summary>
		/// Добавить необходимые документу дочерние составляющие.
		/// </summary>
		/// <param name="aDocContext">Контекст нужного подраздела.</param>
		public void AddNecessarySubDocs(PfrDocContext aDocContext)
		{
			// The special RSV persons subdocument is added only when absent, so repeated calls do
			// not create duplicates.
			aDocContext.AddSpecialSubdocIfAbsent("static", PfrSubDocType.SzvMHeader2023);
		}

		/// <summary>
		/// Какой метод контроля XSD использовать для данного документа.
		/// </summary>
		ExporterCheckMethod IPfrDocImplementer.GetXsdCheckMethod()
		{
			return ExporterCheckMethod.CheckExportedBySchema;
		}

		/// <summary>
		/// Определить, доступен ли контроль документа.
		/// </summary>
		public bool CanCheck()
		{
			return true;
		}

		/// <summary>
		/// Выдать имплеменатацию контроля для документа.
		/// </summary>
		public IPfrDocChecker GetChecker()
		{
			return new Check_SzvM_2023();
		}

		/// <summary>
		/// Определить, что для документа доступно формирование XML.
		/// </summary>
		public bool CanExport()
		{
			return true;
		}

		/// <summary>
		/// Выдать код мастера экспорта документа.
		/// </summary>
		public IPfrExportMaster GetExporter()
		{
			return new Master_SzvM_2023();
		}

		/// <summary>
		/// Определить, что мы можем сделать для данного документа XSD-контроль.
		/// </summary>
		public bool CanXsdCheck()
		{
			return true;
		}

		/// <summary>
		/// Определить, что для документа доступен перерасчёт.
		/// </summary>
		public bool CanRecalc()
		{
			return false;
		}

		/// <summary>
		/// Выдать код интерфейса перерасчёта для документа.
		/// </summary>
		public IPfrDocRecalcer GetRecalcer()
		{
			// Null matches CanRecalc returning false; callers must check CanRecalc first.
			return null;
		}

		/// <summary>
		/// Получить список динамических альтернативных меню формы редактирования.
		/// </summary>
		/// <param name="aDocContext">Контекст документа.</param>
		public List<PfrMenuItem> GetEditorMenus(PfrDocContext aDocContext)
		{
			// No editor menus are added; an empty list is returned rather than null.
			var lMenus = new List<PfrMenuItem>();
			return lMenus;
		}

		/// <summary>
		/// Получить динамические элементы контекстного (всплытого) меню строк списка.
		/// </summary>
		/// <param name="aContext">Контекст меню.</param>
		/// <returns>Список описаний динамических элементов меню, или Null, если меню не модифицируется.</returns>
		public List<PfrMenuItem> GetPopupMenus(PopupMenuContext aContext)
		{
			// With an unknown selection null is returned, meaning the menu is left unmodified, not
			// emptied.
			if (aContext.Selection.SelType == PfrVolumeControl.SelectionType.None)
				return null;
			var lMenus = new List<PfrMenuItem>();
			// The fill-from-RSV item is offered only for editable lists, because the action writes
			// income sums into the document.
			if (!aContext.Control.ReadOnly)
			{
				lMenus.Add(new PfrMenuItem
				{
					Name = cMenuName_GetSumsFromRsv,
					Caption = "Заполнить суммы доходов из документа РСВ",
					Links = new List<PfrMenuLink>
						{
							new PfrMenuLink {Path = null, BeforeItem = null, BeginGroup = true}
						}
				});
			}
			return lMenus;
		}

		/// <summary>
		/// Обработать событие щелчка на элементе динамического пользовательского меню.
		/// </summary>
		/// <param name="aName">Имя выбранного элемента меню.</param>
		/// <param name="aArgs">Параметры меню.</param>
		/// <param name="rHandled">[out] Признак: событие было обработано.</param>
		public void OnMenuItemClick(
			string aName,
			PfrMenuItemClickEventArgs aArgs,
			ref bool rHandled)
		{
			switch (aName)
			{
				case cMenuName_GetSumsFromRsv:
					// The document id and the control come from the popup context, so this case
					// works only for clicks raised from the popup menu built in GetPopupMenus.
					Rsv_SzvM_Interact_2023.TransferFromRsvToSzvM(aArgs.PopupContext.Control.DocId, aArgs.PopupContext.Control);
					// Handled is set only for the known menu name; other names leave rHandled
					// untouched so other handlers can process them.
					rHandled = true;
					break;
			}
		}

		/// <summary>
		/// Метод, вызываемый для документа при каждом его открытии для редактирования.
		/// </summary>
		/// <param name="aEditor">Редактор документа.</param>
		public void OnEditorOpen(PfrEditorSide aEditor)
		{
		}

		/// <summary>
		/// Метод, вызываемый для документа при каждом его закрытии после редактирования.
		/// </summary>
		/// <param name="aEditor">Редактор документа.</param>
		public void OnEditorClosing(PfrEditorSide aEditor)
		{
		}

		/// <summary>
		/// Определить, доступно ли для данного раздела массовое редактирование.
		/// </summary>
		/// <param name="aVolumeCode">Код раздела.</param>
		/// <returns>true, если для раздела доступно массовое редактирование, иначе false.</returns>
		public bool CanMassEdit(string aVolumeCode)
		{
			return false;
		}

		/// <summary>
		/// Выдать общую реализацию массового редактирования для данного документа.
		/// </summary>
		/// <param name="aVolumeCode">Код раздела.</param>
		/// <returns>Общая реализация массового редактирования для данного документа.</returns>
		public IPfrMassEditor GetMassEditor(string aVolumeCode)
		{
			// Null matches CanMassEdit returning false for every volume code.
			return null;
		}

		/// <summary>
		/// Определить, доступен ли для документа помощник заполнения данных ЦФОД.
		/// </summary>
		public bool CanCfod(PfrDocContext aDocContext)
		{
			return true;
		}

		/// <summary>
		/// Выдать исполнитель пакетных операций над подразделами выгрузки ЦФОД.
		/// </summary>
		public IPfrCfodExecutor GetCfodExecutor()
		{
			// The column set is built with a null volume, so GetSubDocsListColumns must never
			// dereference its argument.
			return new GenericCfodExecutor
			{
				SubDocListColumns = GetSubDocsListColumns(null)
			};
		}

		/// <summary>
		/// Получить заголовок колонок ошибок по конкретным подразделам документов данного типа (классическая ошибка) на вкладке "Ошибки ПФР".
		/// </summary>
		public string GetPfrErrorsTabName()
		{
			return "Сведения о физлицах";
		}

		/// <summary>
		/// Признак, что документы данного типа можно импортировать в существующий документ.
		/// </summary>
		public bool CanImportToDocument()
		{
			return true;
		}

		/// <summary>
		/// Выдает фильтр файлов для импорта в документ (возможно зависит от отчетной даты документа).
		/// </summary>
		public void GetFiltersForImport(DocSlot aDoc, out string rFilterName, out string rFilterMask)
		{
			// The mask does not depend on the document's reporting date, so every document of this
			// form gets the same filter.
			rFilterMask = "NO_PERSSVFL_*.xml";
			rFilterName = "Файлы данной отчетной формы (" + rFilterMask + ")";
		}

		/// <summary>
		/// Выдает обработчик для заполнения документов данного типа из ПФР XML-файлов.
		/// </summary>
		/// <returns>Обработчик для заполнения документов данного типа из ПФР XML-файлов.</returns>
		public IPfrImportBase GetImporterToDocument()
		{
			return new Import.SzvM.Import_SzvM_2023();
		}

		/// <summary>
		/// Возвращает дату для фильтрации ЗЛ (null, если фильтрация не нужна).
		/// </summary>
		public DateTime? GetDismissFilterDate(PfrDocContext aDocContext)
		{
			// Persons are filtered by the start of the reporting period; a null context, null
			// document or missing period date gives null, which means no filtering.
			return aDocContext?.Doc?.Period.BeginDate;
		}

		/// <summary>
		/// Определяет, разрешен ли импорт в документ из сырых данных.
		/// </summary>
		public bool CanRawImportToDocument()
		{
			return true;
		}

		/// <summary>
		/// Возвращает обработчик для импорта документа из сырых данных.
		/// </summary>
		public IPfrRawImportBase GetRawImporterToDocument()
		{
			return new Import.SzvM.RawImport_SzvM_2023();
		}

		/// <summary>
		/// Возвращает тип дочернего, в котором хранятся данные о физлицах.
		/// </summary>
		PfrSubDocType IPfrDocImplementer.GetSubDocTypeForPersonLinking() => PfrSubDocType.SzvMData2023;

		/// <summary>
		/// Определяет, разрешен ли сырой экспорт из документа в XML.
		/// </summary>
		bool IPfrDocImplementer.CanRawExport()
		{
			return true;
		}

		/// <summary>
		/// Возвращает обработчик для сырого экспорта в XML.
		/// </summary>
		IPfrRawExportBase IPfrDocImplementer.GetRawExporter()
		{
			return new PfrRawCommonExporter();
		}


		#endregion
	}
}
