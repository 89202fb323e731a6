using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Export.SzvM;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.Import.SzvM;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023
{
	/// <summary>
	/// This implementer for subdoc of document SzvM of 2023 year.
	/// </summary>
	internal class ImplSubDoc :
			IPfrSubDocImplementer,
			IPfrSubDocPersonLinkingImplementer,
			IPfrRawSubDocExporter
	{
		/// <summary>
		/// The list stays empty, so person-linking search loads no extra cells; FillPerson uses
		/// only the express fields.
		/// </summary>
		static readonly List<PfrKey> c__CellKeysForLoadPersonRecord = new List<PfrKey>();

		#region Имплементация интерфейса программнодоступного подраздела ПФР

		/// <summary>
		/// Получить бокс подраздела из кеша, создав новый бокс, если его нет.
		/// </summary>
		/// <param name="aVolume">Контекст редактора текущего отдела документа ПФР.</param>
		/// <param name="aCache">Контекст кеша подразделов.</param>
		/// <returns>Бокс подраздела.</returns>
		public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
		{
			// The box is cached under the class name, so all calls sharing the cache reuse one
			// RootBox.
			return aCache.GetOrCreateBox(GetType().Name, () => new RootBox());
		}

		/// <summary>
		/// Создать и заполнить минимальными значениями полей запись нового подраздела.
		/// </summary>
		/// <returns>Реализация интерфейса записи</returns>
		public ISDRootRecord CreateRecord()
		{
			return new RootRec();
		}

		/// <summary> Заполнить новый подраздел документа предопределёнными данными. </summary>
		/// <param name="aRecord">Запись нового подраздела.</param>
		/// <param name="aDocCtx">Контекст документа с данными.</param>
		/// <param name="aPfrPerson">Запись реестра физлиц, по которой заполнить подраздел (если NULL - создание без привязки к физлицу).</param>
		/// <param name="aBatchMode">Режим массового создания подразделов.</param>
		/// <param name="aBatchCache">Массовый кэш данных подразделов</param>
		public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
		{
			// The record is assumed to be a RootRec created by CreateRecord; any other type makes
			// r null and the assignments below throw.
			var r = aRecord as RootRec;
			// A null person means the subdocument is created without a link, so the name, INN and
			// SNILS fields stay at the defaults from RootRec.
			if (aPfrPerson != null)
			{
				r.Surname = aPfrPerson.Surname;
				r.Name = aPfrPerson.Name;
				r.Patronymic = aPfrPerson.Patronymic;
				r.Inn = aPfrPerson.Inn;
				r.Snils = aPfrPerson.Snils;
			}
		}

		/// <summary>
		/// Определить, является ли подраздел спецраздлом.
		/// </summary>
		public bool IsSpecial()
		{
			return false;
		}

		/// <summary>
		/// Получить правило для формирования заголовка подраздела, используемого в списке разделов.
		/// </summary>
		public SubDocCaptionRule CaptionRule()
		{
			return SubDocCaptionRule.Fio;
		}

		/// <summary>
		/// Получить заголовок, которым подраздел будет представляться во всех режимах строках списка присутствующих в нём разделов
		/// </summary>
		/// <param name="aItem">Элемент записи.</param>
		/// <returns>строка в виде заголовка.</returns>
		public string GetCaption(ISubDocExItem aItem = null)
		{
			return null;
		}

		/// <summary>
		/// Получить вес интерфейса для сортировки списка.
		/// </summary>
		/// <returns>Вес для сортировки.</returns>
		public int GetSortWeight()
		{
			return 0;
		}

		/// <summary>
		/// Можно ли для данного подраздела сформировать его дубликат.
		/// </summary>
		/// <param name="aVolume">Контекст текущего редактора раздела документа ПФР.</param>
		/// <param name="aItem">Подраздел.</param>
		/// <returns>True, если для данного подраздел можно сформировать его дубликат, иначе false.</returns>
		public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
		{
			return false;
		}

		/// <summary>
		/// Определить, что за компоненты содержатся в данном подразделе для привязки чела.
		/// </summary>
		PersonLinkFieldSet IPfrSubDocPersonLinkingImplementer.GetFieldSet()
		{
			// The link field set declares SNILS and INN, matching the two values FillPerson
			// copies.
			return PersonLinkFieldSet.HasSnils | PersonLinkFieldSet.HasInn;
		}

		/// <summary>
		/// Какие ячейки будут доступны для чтения в поиске для привязки чела.
		/// </summary>
		List<PfrKey> IPfrSubDocPersonLinkingImplementer.GetCellKeysForLoadRecord()
		{
			// The same static list instance is returned on every call, so a caller that modifies
			// it changes it for all later calls.
			return c__CellKeysForLoadPersonRecord;
		}

		/// <summary>
		/// Заполнить запись о чеоеке из расширенных полей подраздела.
		/// </summary>
		void IPfrSubDocPersonLinkingImplementer.FillPerson(PfrSubDocExpressFields aExFields, LightCellsStorage aCells, FilePerson aResPerson)
		{
			aResPerson.Surname = aExFields.Surname;
			aResPerson.Name = aExFields.Name;
			aResPerson.Patronymic = aExFields.Patronymic;
			// SNILS comes from ExData1 and INN from ExData2, the same fields the document's list
			// columns display.
			aResPerson.Snils = aExFields.ExData1;
			aResPerson.Inn = aExFields.ExData2;
		}

		#endregion

		/// <summary>
		/// Определяет, доступен ли для данного документа "сырой" (по выбранному шаблону) экспорт данного DocSubDoc.
		/// </summary>
		bool IPfrRawSubDocExporter.CanRawExportSubDoc(ISDRootRecord aRecord, string aVolumeCode)
		{
			// Raw export is allowed only for root records in the "main" volume; other subdocument
			// types and volumes are skipped.
			return aRecord.SubDocType == PfrSubDocType.SzvMData2023 && aVolumeCode == "main";
		}

		/// <summary>
		/// Выполняет "сырой" экспорт в XML.
		/// </summary>
		/// <param name="aXml">Файл XML.</param>
		/// <param name="aRecord">Запись подраздела.</param>
		void IPfrRawSubDocExporter.RawExportSubDoc(XmlFormer aXml, ISDRootRecord aRecord)
		{
			Raw_SzvM.RawExportSubDoc_SzvM_2023(aXml, aRecord);
		}
	}
}
