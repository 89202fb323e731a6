using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.Main.Pfr.Dicts;

using SzvMRootRec = DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023.RootRec;
using RsvRootRec = DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026.RootRec;
using RsvMainRec = DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026.MainRec;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2026
{
	internal class Rsv_SzvM_Interact_2026
	{
		// Типы сведений в формах:
		//
		//   СЗВ-М 2023 г. = 54
		//   РСВ 2026 г. = 73

		private const PfrSubDocType cSzvMSubDocType = PfrSubDocType.SzvMData2023;
        private const PfrSubDocType cRsvSubDocType = PfrSubDocType.RsvData2026;

        private readonly Guid cSzvMTemplateType = B2DocForms.SzvM_2023.Type_Guid;
        private readonly Guid cRsvTemplateType = B2DocForms.Rsv.Type_Guid;

		private const string cStdCaption = "Перенос суммы доходов";

		public string LastError;

		/// <summary>
		/// These fields hold state for a single run; each public entry point creates a new
		/// instance, so nothing carries over between runs.
		/// </summary>
		private Guid fDocID; // ID текущего документа.
		private DocSlot fDoc; // Текущий документ.
		private PfrDocContext fDestDocContext; // Контекст текущего документа.
		private bool fDestCanBeCalcelling = true;

		// Переменные для переноса данных из документа РСВ в текущий СЗВ:
		//
		private Period[] fSrcPeriods; // Список периодов, документы из которых будем переносить (3 месяца НАРАСТАЮЩИМ ИТОГОМ).
		private int fSrcSumNumber; // Номер суммы, которую мы будем переносить (1, 2 или 3).
		private string fSrcPeriodsName;

		// Переменные для переноса данных из текущего СЗВ в РСВ:
		//
		private bool[] fIsFoundSrcDocInPeriods; // Есть ли вообще документы в периодах (месяцы) fSrcPeriods[1..3].
		private decimal fMrot; // МРОТ.

		// Статистика по обработанным сведениям.
		//
		//   Общая логика обработки сведений в выбранных записях:
		//
		//     - Если в записи нет связи с сотрудником, отбрасывем такую запись.
		//     - Если в записи есть связь с сотрудником, то:
		//       - ищем нужное нам сведение в документах из других периодов - для РСВ->СЗВ ищем в одном РСВ, для СЗВ->РСВ ищем в трех СЗВ.
		//       - если не нашли, отбрасываем такую запись.
		//       - если нашли, выполняем копирование суммы.
		// Мы работаем от сведений документа С В Р Х О В (от СЗВ к РСВ или от РСВ к СЗВ), ибо весь смысл операции - перенести из готового документа в текущий.
		//
		private List<SubDocExItem> fDestLinkedItems; // Список выбранных и подходящих для обработки сведений.
		private int fDestTotalItemsCount; // Всего выбранных записей.
		private int fDestUnlinkedItemsCount; // [Информационная] Записей с несвязанным с сотрудником лицом.
		private int fDestProcessedItemsCount; // Записей с корректным получателем и в случае update - корректным источником.
		private int fDestNotFoundInSrcItemsCount; // Записей, по которым не найден получатель в исходном документе (для insert) или сведение-источник (для update).
		private int fDestFoundInSrcItemsCount; // Записей, по которым был найден получатель в исходном документе (для insert) или сведение-источник (для update).
		private int fDestChangedItemsCount; // Записей, по которым было что-то изменено.
		//
		private bool fChanged;
		private bool fIsStopped;

		// Сведения, обрабатываемые за одну пачку - 256 штук.
		//
		//   Запрос требует по 2 параметра для фильтрации по ID из группы аргументов для IN(), число элементов в группе которых ограничено 1000:
		//
		//     https://docs.microsoft.com/en-us/sql/t-sql/language-elements/in-transact-sql
		//
		//   Поэтому берем по 990/2 = 495 элементов из списка, но так как 990 не кратно 512, а у нас уже предусмотрен был расчет по 512 штук за одну пачку (и даже есть какие-то
		// отдельные тесты, что какие-то процессы обрабатывают по 512 штук за пачку), то просто берем меньшее множество, кратное 512, - 256 и делаем константой.
		private const int cChunkSize = 256;

		public static bool TransferFromRsvToSzvM(Guid aDocID, PfrVolumeControl aVolumeControl)
		{
			Rsv_SzvM_Interact_2026 o = new Rsv_SzvM_Interact_2026();
			bool r = o.DoTransferFromRsvToSzvM(aDocID, aVolumeControl);
			// Any LastError takes priority over the result: the error is shown and false is
			// returned even if something had been changed.
			if (Stuff.NotNullOrEmpty(o.LastError))
			{
				OiDialogs.ErrorMsgBox(o.LastError, cStdCaption);
				return false;
			}
			return r;
		}

		public static bool TransferFromSzvMToRsv(Guid aDocID, PfrVolumeControl aVolumeControl)
		{
			Rsv_SzvM_Interact_2026 o = new Rsv_SzvM_Interact_2026();
			bool r = o.DoTransferFromSzvMToRsv(aDocID, aVolumeControl);
			if (Stuff.NotNullOrEmpty(o.LastError))
			{
				OiDialogs.ErrorMsgBox(o.LastError, cStdCaption);
				return false;
			}
			return r;
		}

		protected bool DoTransferFromRsvToSzvM(Guid aDocID, PfrVolumeControl aVolumeControl)
		{
			LastError = null;
			//
			// Завершаем редактирование текущей ячейки в grid, если она открыта для редактирования.
			//
			aVolumeControl.CommitEditing();
			//
			// Загружаем документ, из которого выполняется операция.
			//
			fDocID = aDocID;
			fDoc = DocSlot.LoadRecord(fDocID);
			// An empty period ID on the loaded record means the document no longer exists, so the
			// run stops before any other call.
			if (Stuff.IsEmpty(fDoc.Period.ID))
			{
				LastError = "Текущий документ не найден в базе данных. Возможно, удален другим пользователем.";
				return false;
			}
			//
			// Получаем контекст обработки документа.
			//
			fDestDocContext = PfrDocContextProvider.GetDocContext(fDocID);
			// The cache is dropped so that records are read fresh, because other users or earlier
			// edits may have changed the document.
			fDestDocContext.InvalidateCache();
			//
			fDestCanBeCalcelling = fDoc.IsCorrection();
			//
			// Создаем список периодов для поиска документов, из которых мы будем переносить данные.
			// Мы будем переносить ОДНУ из трех сумм.
			//
			if (!BuildSrcPeriods_RsvToSzvM())
			{
				return false;
			}
			//
			// Получаем документ-источник - РСВ, из которого будем переносить данные.
			//
			// ! Каждый раз обращаемся к источнику. Документ СЗВ (текущий, fDoc) не закэширован из-за своего размера (50+ МБ).
			//
			if (!SzvM_CheckSrcDocPresence())
			{
				return false;
			}
			//
			// Проверяем настройки текущего документа для операции.
			//
			if (!SzvM_CollectAndCheckDestContext(aVolumeControl))
			{
				return false;
			}
			//
			// Переносим суммы.
			//
			Perform_RsvToSzvM(aVolumeControl);
			//
			// Показываем результаты.
			//
			ShowResults_RsvToSzvM();
			//
			return fChanged;
		}

		protected bool DoTransferFromSzvMToRsv(Guid aDocID, PfrVolumeControl aVolumeControl)
		{
			LastError = null;
			//
			// Завершаем редактирование текущей ячейки в grid, если она открыта для редактирования.
			//
			aVolumeControl.CommitEditing();
			//
			// Загружаем документ, из которого выполняется операция.
			//
			fDocID = aDocID;
			fDoc = DocSlot.LoadRecord(fDocID);
			if (Stuff.IsEmpty(fDoc.Period.ID))
			{
				LastError = "Текущий документ не найден в базе данных. Возможно, удален другим пользователем.";
				return false;
			}
			//
			// Получаем контекст обработки документа.
			//
			fDestDocContext = PfrDocContextProvider.GetDocContext(fDocID);
			fDestDocContext.InvalidateCache();
			//
			fDestCanBeCalcelling = fDoc.IsCorrection();
			//
			// Создаем список периодов для поиска документов, из которых мы будем переносить данные.
			// Мы будем переносить ВСЕ ТРИ суммы.
			//
			if (!BuildSrcPeriods_SzvMToRsv())
			{
				return false;
			}
			//
			// Получаем документы-источники - СЗВ, из которых будем переносить данные.
			//
			if (!Rsv_CheckSrcDocPresence())
			{
				return false;
			}
			//
			// Проверяем настройки текущего документа для операции.
			//
			if (!Rsv_CollectAndCheckDestContext(aVolumeControl))
			{
				return false;
			}
			//
			// Переносим суммы.
			//
			Perform_SzvMToRsv(aVolumeControl);
			//
			// Показываем результаты.
			//
			ShowResults_SzvMToRsv();
			//
			return fChanged;
		}

		private bool SzvM_CheckSrcDocPresence()
		{
			// Мы берем данные из РСВ.
			//
			// Ищем исходный документ.
			//
			Guid? aSrcDocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, fSrcPeriods[0].ID, cRsvTemplateType);
			//
			if (Stuff.IsNullOrEmpty(aSrcDocID))
			{
				LastError = "В отчетном периоде \"" + fSrcPeriods[0].Caption() + "\" не найдено ни одного документа РСВ.";
				return false;
			}
			//
			return true;
		}

		private bool Rsv_CheckSrcDocPresence()
		{
			// Мы берем данные из СЗВ.
			//
			// Ищем исходный документ.
			//
			// Так как у наc три периода, и для каждого периода может присутствовать разное кол-во документов, мы просто проверяем
			// наличие для каждого из трех.
			//
			Guid? aSrcDocID;
			// Each month is checked separately; the run goes ahead if any one month has a
			// document, and months without one are skipped later.
			fIsFoundSrcDocInPeriods = new bool[3];
			//
			//
			aSrcDocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, fSrcPeriods[0].ID, cSzvMTemplateType);
			fIsFoundSrcDocInPeriods[0] = Stuff.NotNullOrEmpty(aSrcDocID);
			//
			aSrcDocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, fSrcPeriods[1].ID, cSzvMTemplateType);
			fIsFoundSrcDocInPeriods[1] = Stuff.NotNullOrEmpty(aSrcDocID);
			//
			aSrcDocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, fSrcPeriods[2].ID, cSzvMTemplateType);
			fIsFoundSrcDocInPeriods[2] = Stuff.NotNullOrEmpty(aSrcDocID);
			//
			//
			if (fIsFoundSrcDocInPeriods[0] || fIsFoundSrcDocInPeriods[1] || fIsFoundSrcDocInPeriods[2])
			{
				return true;
			}
			//
			LastError = "В отчетных периодах \"" + fSrcPeriodsName + "\" не найдено ни одного документа \"Персонифицированные сведения\".";
			return false;
		}

		/// <summary>
		/// Counts only selected items of the monthly subdocument type; people without a link are
		/// counted but left out. An empty selection, or one with no linked items, fails with a
		/// message.
		/// </summary>
		private bool SzvM_CollectAndCheckDestContext(PfrVolumeControl aControl)
		{
			// Собираем только сведения, имеющие связь с сотрудником.
			//
			//
			fDestLinkedItems = new List<SubDocExItem>();
			fDestTotalItemsCount = 0;
			fDestUnlinkedItemsCount = 0;
			fDestNotFoundInSrcItemsCount = 0;
			fDestFoundInSrcItemsCount = 0;
			//
			foreach (SubDocExItem aDestItem in aControl.GetSelectedItems())
			{
				if (aDestItem.SubDocType == cSzvMSubDocType)
				{
					fDestTotalItemsCount++;
					//
					//
					Guid aDestItemPersonID = aDestItem.PersonID;
					if (Stuff.IsEmpty(aDestItemPersonID))
					{
						fDestUnlinkedItemsCount++;
					}
					else
					{
						fDestLinkedItems.Add(aDestItem);
					}
				}
			}
			//
			if (fDestTotalItemsCount == 0)
			{
				LastError = "Не выбрано ни одного сведения, подходящего для переноса.";
				return false;
			}
			//
			if (Stuff.IsNullOrEmpty(fDestLinkedItems))
			{
				if (fDestTotalItemsCount == 1)
				{
					LastError = "Выполнение данной операции возможно только для записей, в которых получатель дохода связан со справочником сотрудников.";
				}
				else
				{
					LastError = "Выполнение данной операции возможно только для записей, в которых получатель дохода связан со справочником сотрудников." + "\n" + "Ни одна из выбранных записей не связана со справочником сотрудников.";
				}
				return false;
			}
			//
			// Просим подтверждение.
			//
			if (fDestTotalItemsCount == 1)
			{
				if (fDestCanBeCalcelling)
				{
					SzvMRootRec o = fDestDocContext.ReadSubDoc(fDestLinkedItems[0].ID, false) as SzvMRootRec;
					if (o != null && o.IsCancelling)
					{
						LastError = "Выбранное сведение является аннулирующим. Перенос суммы в такое сведение не предусмотрен.";
						return false;
					}
				}
				string aMsg = "Выполнять перенос суммы дохода из РСВ для указанного сведения?";
				if (!OiDialogs.YesNoMsgBox(aMsg, cStdCaption, MessageBoxDefaultButton.Button1))
				{
					return false;
				}
			}
			else
			{
				string aMsg = null;
				//
				aMsg = "В каждом из выбранных записей поле \"Сведения о сумме выплат...\" будет заполнено суммой, найденной " +
					"в документе РСВ из соответствующего отчетного периода (р. 3.2.1 гр. 140)." + "\n" +
					"Из графы 140 РСВ будет взята сумма, соответствующая номеру месяца текущего документа." + "\n" +
					"Если документ РСВ имеет уточнения, для каждого получателя дохода из цепочки уточнений будет взято самое последнее корректирующее сведение." + "\n" +
					"\n" +

					"Обратите внимание: перенос сумм будет работать только для записей, связанных со справочником сотрудников." + "\n" +
					"Связь со справочником должна присутствовать во всех документах-участниках: и в текущем, и во всей цепочке уточнений РСВ." + "\n" +
					"Сведения, не связанные со справочником сотрудников (хоть в текущем документе, хоть в РСВ), участия в переносе сумм не принимают." + "\n" +
					"Если имеются сомнения, рекомендуется воспользоваться инструментом связывания (выпадающее меню по списку сведений, \"Связать со справочником сотрудников\")." + "\n" +
					"\n" +

					"Аннулирующие сведения в текущем документе изменены не будут. Отменённые сведения РСВ участия в переносе не принимают." + "\n" +
					"Если в текущем документе у одного сотрудника имеется несколько сведений, будут изменены все из них." + "\n" +
					"Если в цепочке РСВ у одного сотрудника имеется несколько актуальных неотменяющих сведений, будет взята сумма только из одного из них." + "\n" +
					"Если в РСВ у сотрудника имеется несколько категорий, сумма дохода по соответствующему месяцу будет просуммирована по всем категориям." + "\n" +
					"\n" +

					"Документ РСВ будет разыскиваться в следующем периоде: " + fSrcPeriods[0].Caption() + ". " +
					"Сумма из гр. 140 будет браться из " + fSrcSumNumber.ToString() + "-го месяца.\n" +

					"Вы выбрали " + Lingua.ToStringWithUnit(fDestTotalItemsCount, "запись", "записи", "записей") + ".\n" +
					"Из них связано со справочником сотрудников: " + fDestLinkedItems.Count.ToString() + ", не связано: " + fDestUnlinkedItemsCount.ToString() + ".\n" +
					"\n" +
					"Выполнять перенос сумм из РСВ?";
				//
				if (!OiDialogs.YesNoMsgBox(aMsg, cStdCaption, MessageBoxDefaultButton.Button1))
				{
					return false;
				}
			}
			//
			return true;
		}

		private bool Rsv_CollectAndCheckDestContext(PfrVolumeControl aControl)
		{
			// Собираем только сведения, имеющие связь с сотрудником.
			//
			//
			fDestLinkedItems = new List<SubDocExItem>();
			fDestTotalItemsCount = 0;
			fDestUnlinkedItemsCount = 0;
			fDestNotFoundInSrcItemsCount = 0;
			fDestFoundInSrcItemsCount = 0;
			//
			foreach (SubDocExItem aDestItem in aControl.GetSelectedItems())
			{
				if (aDestItem.SubDocType == cRsvSubDocType)
				{
					fDestTotalItemsCount++;
					//
					//
					Guid aDestItemPersonID = aDestItem.PersonID;
					if (Stuff.IsEmpty(aDestItemPersonID))
					{
						fDestUnlinkedItemsCount++;
					}
					else
					{
						fDestLinkedItems.Add(aDestItem);
					}
				}
			}
			//
			if (fDestTotalItemsCount == 0)
			{
				LastError = "Не выбрано ни одного сведения, подходящего для переноса.";
				return false;
			}
			//
			if (Stuff.IsNullOrEmpty(fDestLinkedItems))
			{
				if (fDestTotalItemsCount == 1)
				{
					LastError = "Выполнение данной операции возможно только для записей, в которых получатель дохода связан со справочником сотрудников.";
				}
				else
				{
					LastError = "Выполнение данной операции возможно только для записей, в которых получатель дохода связан со справочником сотрудников." + "\n" + "Ни одна из выбранных записей не связана со справочником сотрудников.";
				}
				return false;
			}
			//
			// Просим подтверждение.
			//
			if (fDestTotalItemsCount == 1)
			{
				// The cancelling check runs only for correction documents, since only those can
				// contain cancelling records.
				if (fDestCanBeCalcelling)
				{
					RsvRootRec o = fDestDocContext.ReadSubDoc(fDestLinkedItems[0].ID, false) as RsvRootRec;
					if (o != null && o.CorrType == PfrCorrType.Cancelling)
					{
						LastError = "Выбранное сведение является отменяющим. Перенос суммы в такое сведение не предусмотрен.";
						return false;
					}
				}
				string aMsg = "Выполнять перенос суммы дохода из \"Персонифицированных сведений\" для указанной записи?";
				if (!OiDialogs.YesNoMsgBox(aMsg, cStdCaption, MessageBoxDefaultButton.Button1))
				{
					return false;
				}
			}
			else
			{
				string aMsg = null;
				//
				string aPeriodsMsg = "";
				// The message lists only the months where a source document was found, so the user
				// sees which months will be filled.
				if (fIsFoundSrcDocInPeriods[0])
				{
					aPeriodsMsg = Stuff.Combine(aPeriodsMsg, ", ", fSrcPeriods[0].Caption());
				}
				if (fIsFoundSrcDocInPeriods[1])
				{
					aPeriodsMsg = Stuff.Combine(aPeriodsMsg, ", ", fSrcPeriods[1].Caption());
				}
				if (fIsFoundSrcDocInPeriods[2])
				{
					aPeriodsMsg = Stuff.Combine(aPeriodsMsg, ", ", fSrcPeriods[2].Caption());
				}
				//
				aMsg = "В каждой из выбранных записей поле \"Сведения о сумме выплат... (140)\" будет заполнено суммами, найденными " +
					"в документах \"Персонифицированные сведения\" из соответствующих отчетных периодов." + "\n" +
					"Для трёх сумм графы 140 РСВ будут взяты суммы, найденные в документах \"Персонифицированные сведения\" соответствующих месяцев." + "\n" +
					"Если документ \"Персонифицированные сведения\" имеет уточнения, для каждого получателя дохода из цепочки уточнений будет взято сведение с самым большим номером уточнения." + "\n" +
					"\n" +

					"Обратите внимание: перенос сумм будет работать только для записей, связанных со справочником сотрудников." + "\n" +
					"Связь со справочником должна присутствовать во всех документах-участниках: и в текущем, и во всей цепочке уточнений \"Персонифицированных сведений\"." + "\n" +
					"Сведения, не связанные со справочником сотрудников (хоть в текущем документе, хоть в \"Персонифицированных сведениях\"), участия в переносе сумм не принимают." + "\n" +
					"Если имеются сомнения, рекомендуется воспользоваться инструментом связывания (выпадающее меню по списку сведений, \"Связать со справочником сотрудников\")." + "\n" +
					"\n" +

					"Отменяющие сведения в текущем документе изменены не будут. Аннулирующие сведения \"Персонифицированных сведений\" участия в переносе не принимают." + "\n" +
					"Если в текущем документе у одного сотрудника имеется несколько сведений, будут изменены все из них." + "\n" +
					"Если в цепочке \"Персонифицированных сведений\" у одного сотрудника имеется несколько актуальных неаннулирующих сведений (что обычно не допускается), будет взята сумма только из одного из них." + "\n" +
					"Если документ \"Персонифицированные сведения\" в каком-то из месяцев отсутствует, сумма по этому месяцу в текущем документе изменена не будет." + "\n" +
					"Если нужный сотрудник не найден в \"Персонифицированных сведениях\" в каком-то из месяцев, сумма \"отсутствующих\" месяцев изменена не будет." + "\n" +
					"\n" +
					
					"Из документа РСВ в изменении сумм участвуют только следующие тарифы: НР (ВЖНР, ВПНР), МС (ВЖМС, ВПМС), ИЦС (ВЖЦС, ВПЦС), ОВЭД (ВЖОВ, ВПОВ)." + "\n" +
					"Прочие тарифы игнорируются, имеющиеся в них суммы не меняются и никак не учитываются." + "\n" +
					"Если у сотрудника имеется тариф НР (ВЖНР, ВПНР) и один из перечисленных тарифов (МС, ВЖМС, ...), сумма из \"Персонифицированных сведений\" будет разбита на МРОТ (помещается в НР) и остаток от неё (помещается в МС, ВЖМС...)." + "\n" +
					"Если же у сотрудника имеется или тариф НР (ВЖНР, ВПНР), или из перечисленных тарифов кроме НР (МС, ВЖМС, ...), но не обе группы одновременно, то сумма из \"Персонифицированных сведений\" будет целиком (без разбивки) помещена в этот тариф." + "\n" +
					"\n" +

					"Документ \"Персонифицированные сведения\" найден в периодах: " + aPeriodsMsg + "." + "\n" +

					"\n" +

					"Вы выбрали " + Lingua.ToStringWithUnit(fDestTotalItemsCount, "запись", "записи", "записей") + ".\n" +
					"Из них связано со справочником сотрудников: " + fDestLinkedItems.Count.ToString() + ", не связано: " + fDestUnlinkedItemsCount.ToString() + ".\n" +
					"\n" +
					"Выполнять перенос сумм из \"Персонифицированных сведений\"?";
				//
				if (!OiDialogs.YesNoMsgBox(aMsg, cStdCaption, MessageBoxDefaultButton.Button1))
				{
					return false;
				}
			}
			//
			return true;
		}

		private bool BuildSrcPeriods_RsvToSzvM()
		{
			// Мы работаем с 140 графой р. 3.2.1. Есть три суммы, по одной на каждый месяц квартала.
			//
			Domain.Enums.B2WMonth aMonth1 = default(B2WMonth);
			fSrcSumNumber = 0;
			//
			// Формируем период.
			//
			Period aSrcPeriod_1;
			//
			switch (fDoc.Period.Month)
			{
				case B2WMonth.Month01:
				case B2WMonth.Month02:
				case B2WMonth.Month03:
					aMonth1 = B2WMonth.Quartal1;
					break;
				case B2WMonth.Month04:
				case B2WMonth.Month05:
				case B2WMonth.Month06:
					aMonth1 = B2WMonth.Quartal2;
					break;
				case B2WMonth.Month07:
				case B2WMonth.Month08:
				case B2WMonth.Month09:
					aMonth1 = B2WMonth.Quartal3;
					break;
				case B2WMonth.Month10:
				case B2WMonth.Month11:
				case B2WMonth.Month12:
					aMonth1 = B2WMonth.Quartal4;
					break;
				default:
					LastError = "Период отчетности документа не поддерживается.";
					return false;
			}
			// The second switch needs no default because the first switch has already returned for
			// any month outside 1 to 12; May gives sum number 2.
			switch (fDoc.Period.Month)
			{
				case B2WMonth.Month01:
				case B2WMonth.Month04:
				case B2WMonth.Month07:
				case B2WMonth.Month10:
					fSrcSumNumber = 1;
					break;
				case B2WMonth.Month02:
				case B2WMonth.Month05:
				case B2WMonth.Month08:
				case B2WMonth.Month11:
					fSrcSumNumber = 2;
					break;
				case B2WMonth.Month03:
				case B2WMonth.Month06:
				case B2WMonth.Month09:
				case B2WMonth.Month12:
					fSrcSumNumber = 3;
					break;
			}
			//
			// Ищем периоды.
			//
			aSrcPeriod_1 = Period.LoadRecord(fDoc.Period.Year, aMonth1);
			if (Stuff.IsEmpty(aSrcPeriod_1.ID))
			{
				LastError = "Нужный период отчетности не найден.";
				return false;
			}
			//
			// Заполняем результат.
			//
			fSrcPeriods = new[] { aSrcPeriod_1 };
			//
			return true;
		}

		private bool BuildSrcPeriods_SzvMToRsv()
		{
			// Так как 140 графа РСВ содержит три суммы, а мы будем перебирать на этот раз сведения так, как они лежат в документе-источнике (СЗВ), - то нам придется иметь три списка - за каждый месяц.
			//
			// Формируем три периода.
			//
			Domain.Enums.B2WMonth aMonth1 = default(B2WMonth);
			Domain.Enums.B2WMonth aMonth2 = default(B2WMonth);
			Domain.Enums.B2WMonth aMonth3 = default(B2WMonth);
			fSrcSumNumber = 0;
			//
			Period aSrcPeriod_1;
			Period aSrcPeriod_2;
			Period aSrcPeriod_3;
			// A quarterly document yields its three months in order, so fSrcPeriods index i always
			// matches quarter month i + 1 and fees slot i + 1.
			switch (fDoc.Period.Month)
			{
				case B2WMonth.Quartal1:
					aMonth1 = B2WMonth.Month01;
					aMonth2 = B2WMonth.Month02;
					aMonth3 = B2WMonth.Month03;
					//
					// Сразу формируем строку с периодами для отображения.
					//
					fSrcPeriodsName = "январь, февраль, март";
					//
					break;
				case B2WMonth.Quartal2:
					aMonth1 = B2WMonth.Month04;
					aMonth2 = B2WMonth.Month05;
					aMonth3 = B2WMonth.Month06;
					//
					fSrcPeriodsName = "апрель, май, июнь";
					//
					break;
				case B2WMonth.Quartal3:
					aMonth1 = B2WMonth.Month07;
					aMonth2 = B2WMonth.Month08;
					aMonth3 = B2WMonth.Month09;
					//
					fSrcPeriodsName = "июль, август, сентябрь";
					//
					break;
				case B2WMonth.Quartal4:
					aMonth1 = B2WMonth.Month10;
					aMonth2 = B2WMonth.Month11;
					aMonth3 = B2WMonth.Month12;
					//
					fSrcPeriodsName = "октябрь, ноябрь, декабрь";
					//
					break;
				default:
					LastError = "Период отчетности документа не поддерживается.";
					return false;
			}
			//
			// Ищем периоды.
			//
			aSrcPeriod_1 = Period.LoadRecord(fDoc.Period.Year, aMonth1);
			aSrcPeriod_2 = Period.LoadRecord(fDoc.Period.Year, aMonth2);
			aSrcPeriod_3 = Period.LoadRecord(fDoc.Period.Year, aMonth3);
			// All three month periods must exist even if some have no document; otherwise the
			// operation stops before anything is changed.
			if (Stuff.IsEmpty(aSrcPeriod_1.ID) || (Stuff.IsEmpty(aSrcPeriod_2.ID)) || (Stuff.IsEmpty(aSrcPeriod_3.ID)))
			{
				LastError = "Нужный период отчетности не найден.";
				return false;
			}
			//
			// Заполняем результат.
			//
			fSrcPeriods = new[] { aSrcPeriod_1, aSrcPeriod_2, aSrcPeriod_3 };
			// The year is appended only after success, because messages that use this name read it
			// only after this method has returned true.
			fSrcPeriodsName = fSrcPeriodsName + " " + fDoc.Period.Year.ToString();
			//
			return true;
		}

		private PfrActualSubDocsIterator fSrcSubDocsIterator;

		private void Perform_RsvToSzvM(PfrVolumeControl aControl)
		{
			fDestProcessedItemsCount = 0;
			fDestNotFoundInSrcItemsCount = 0;
			fDestFoundInSrcItemsCount = 0;
			fDestChangedItemsCount = 0;
			//
			// Разбитие на более мелкие единицы работы (в данном случае всегда до 256 штук):
			//
			List<List<SubDocExItem>> aChunks = fDestLinkedItems.SplitIntoChunksList(cChunkSize);
			//
			fIsStopped = false;
			// The iterator lives only for the duration of one run and is cleared afterwards; chunk
			// processing relies on it being set.
			fSrcSubDocsIterator = new PfrActualSubDocsIterator();
			fSrcSubDocsIterator.DefaultIsUnleashed = false;
			// A progress window is shown only when there is more than one chunk; a stop request
			// raises OiUserBreakException between chunks, so the chunks already processed stay
			// saved.
			ProgressManager.ExecuteForMany(aChunks.Count > 1, delegate(IProgressBlock aProgressBlock)
				{
					aProgressBlock.SetAppearance(true, 1, 0);
					aProgressBlock.StopEnabled = true;
					//
					try
					{
					foreach (List<SubDocExItem> aItemsChunk in ProgressManager.IterateWithProgress(aChunks, aProgressBlock, new DrasaVex.Client.Main.Common.OiUserBreakException()))
					{
						Process_RsvToSzvM_Chunk(aItemsChunk);
					}
					}
					catch (DrasaVex.Client.Main.Common.OiUserBreakException)
					{
						// A stop only sets the flag; the counters and fChanged still report what
						// was done before the stop.
						fIsStopped = true;
					}
				},
				"Проверка наличия ссылок из документов на удаляемых сотрудников...", null);
			//
			fSrcSubDocsIterator = null;
		}

		private void Process_RsvToSzvM_Chunk(List<SubDocExItem> aItems)
		{
			// Из документа-источника - РСВ, грузим все необходимые сведения.
			//
			List<Guid> aPersonIDList = aItems.Select(x => x.PersonID).Distinct().ToList();
			//
			OiDataTable aActualRsvSubDocs = WcfPfrFormQueries.Rsv2026_GetRsvAllActualSubDocs_InPeriodForPersons(fDoc.Stream.ID, fSrcPeriods[0].ID, aPersonIDList);
			//
			Dictionary<Guid, RsvRootRec> aSubDocs = new Dictionary<Guid, RsvRootRec>(); // PersonID -> SubDocObj.
			//
			foreach (RsvRootRec aData in fSrcSubDocsIterator.EnumerateActualSubDocsTable<RsvRootRec>(aActualRsvSubDocs, cRsvSubDocType))
			{
				// Cancelling records and records without a person link never enter the map, so
				// such people count as not found in the source.
				if (aData.CorrType != PfrCorrType.Cancelling && !Stuff.IsEmpty(aData.PfrPersonID))
				{
					aSubDocs.Enrich(aData.PfrPersonID, aData);
				}
			}
			//
			// Выполняем перенос.
			//
			foreach (SubDocExItem aItem in aItems)
			{
				// Загружаем текущее сведение сразу на запись.
				//
				SzvMRootRec aRec = fDestDocContext.ReadSubDoc(aItem.ID, true) as SzvMRootRec;
				if (aRec != null)
				{
					// Защита на случай, если сведение помечено как аннулирующее в текущем документе, - переносить ничего не надо, - мы же в действительности его аннулируем, а не о2бновляем.
					//
					if (fDestCanBeCalcelling && aRec.IsCancelling)
					{
						continue;
					}
					//
					if (!Stuff.IsEmpty(aRec.PfrPersonID))
					{
						fDestProcessedItemsCount++;
						//
						// Ищем нужное сведение.
						//
						RsvRootRec aSrcRec = aSubDocs.GetValueDef(aRec.PfrPersonID);
						if (aSrcRec == null)
						{
							fDestNotFoundInSrcItemsCount++;
							continue;
						}
						// Only non-cancelling records reach the map; this check covers the
						// IsCancelling flag, which is separate from CorrType.
						if (aSrcRec.IsCancelling)
						{
							fDestNotFoundInSrcItemsCount++;
							continue;
						}
						//
						fDestFoundInSrcItemsCount++;
						//
						// Получаем выбранную сумму из док-та-источника, суммируя ее по всем категориям.
						//
						Decimal aFinalSum = 0;
						// Amounts from all categories of the source record are added, so a person
						// with several tariff rows gets their total for the chosen month.
						foreach (RsvMainRec aSrcRecMain in aSrcRec.MainRecs)
						{
							// fSrcSumNumber is the month's position in the quarter (1 to 3), taken
							// from the current monthly document's month.
							aFinalSum += aSrcRecMain.GetEfFees(fSrcSumNumber);
						}
						//
						// Определяем.
						//
						if (aRec.Income != aFinalSum)
						{
							// Изменяем.
							//
							aRec.Income = aFinalSum;
							//
							fDestDocContext.SaveExistingSubDoc(aRec);
							//
							fChanged = true;
							fDestChangedItemsCount++;
						}
					}
				}
			}
		}

		private void ShowResults_RsvToSzvM()
		{
			string aMsg = null;
			//
			if (fDestTotalItemsCount == 1)
			{
				if (fDestFoundInSrcItemsCount > 0)
				{
					aMsg = "Сумма перенесена.";
				}
				else
				{
					aMsg = "Сведения по указанному лицу не найдены в документе РСВ (или являются отменяющими в РСВ).";
				}
				//
				OiDialogs.InfoMsgBox(aMsg, cStdCaption);
			}
			else
			{
				aMsg = "Обработано неаннулирующих сведений в текущем документе: " + fDestProcessedItemsCount.ToString() + "." + "\n";
				if (fDestFoundInSrcItemsCount == 0)
				{
					aMsg = aMsg + "Ни по одному из этих сведений не найдено соответствующих им сведений в документе РСВ (не являющихся отменяющими).";
				}
				else
				{
					aMsg = aMsg + "Из них - тех, по которым найдены соответствующие сведения в документе РСВ: " + fDestFoundInSrcItemsCount.ToString() + " (суммы по ним перенесены в текущий документ)." + "\n" +
						"Из них - тех, по которым НЕ найдены соответствующие сведения в документе РСВ: " + fDestNotFoundInSrcItemsCount.ToString() + " (суммы по ним оставлены без изменений)." + "\n";
				}
				//
				if (fIsStopped)
				{
					aMsg += "\n" + "Процесс был прерван пользователем.";
				}
				//
				OiDialogs.InfoMsgBox(aMsg, cStdCaption);
			}
		}

		private void ShowResults_SzvMToRsv()
		{
			string aMsg = null;
			//
			if (fDestTotalItemsCount == 1)
			{
				if (fDestFoundInSrcItemsCount > 0)
				{
					aMsg = "Сумма перенесена.";
				}
				else
				{
					aMsg = "Сведения по указанному лицу не найдены в документах \"Персонифицированные сведения\" (или являются там аннулирующими).";
				}
				//
				OiDialogs.InfoMsgBox(aMsg, cStdCaption);
			}
			else
			{
				aMsg = "Обработано неотменяющих сведений в текущем документе: " + fDestProcessedItemsCount.ToString() + "." + "\n";
				if (fDestFoundInSrcItemsCount == 0)
				{
					aMsg = aMsg + "Ни по одному из этих сведений не найдено соответствующих им сведений в документах \"Персонифицированные сведения\" (не являющихся аннулирующими).";
				}
				else
				{
					aMsg = aMsg + "Из них - тех, по которым найдены соответствующие сведения в документах \"Персонифицированные сведения\": " + fDestFoundInSrcItemsCount.ToString() + " (суммы по ним перенесены в текущий документ)." + "\n" +
						"Из них - тех, по которым НЕ найдены соответствующие сведения в документах \"Персонифицированные сведения\": " + fDestNotFoundInSrcItemsCount.ToString() + " (суммы по ним оставлены без изменений)." + "\n";
				}
				//
				if (fIsStopped)
				{
					aMsg += "\n" + "Процесс был прерван пользователем.";
				}
				//
				OiDialogs.InfoMsgBox(aMsg, cStdCaption);
			}
		}

		private void Perform_SzvMToRsv(PfrVolumeControl aControl)
		{
			fDestProcessedItemsCount = 0;
			fDestNotFoundInSrcItemsCount = 0;
			fDestFoundInSrcItemsCount = 0;
			fDestChangedItemsCount = 0;
			//
			// Разбитие на более мелкие единицы работы (в данном случае всегда до 256 штук):
			//
			List<List<SubDocExItem>> aChunks = fDestLinkedItems.SplitIntoChunksList(cChunkSize);
			//
			fIsStopped = false;
			fSrcSubDocsIterator = new PfrActualSubDocsIterator();
			fSrcSubDocsIterator.DefaultIsUnleashed = false;
			// The minimum wage is read once per run for the current document's year and is used
			// for every record and month in the split.
			fMrot = PfrRatesDicts.GetMrot(fDoc.Period.Year);
			ProgressManager.ExecuteForMany(aChunks.Count > 1, delegate(IProgressBlock aProgressBlock)
				{
					aProgressBlock.SetAppearance(true, 1, 0);
					aProgressBlock.StopEnabled = true;
					//
					try
					{
					foreach (List<SubDocExItem> aItemsChunk in ProgressManager.IterateWithProgress(aChunks, aProgressBlock, new DrasaVex.Client.Main.Common.OiUserBreakException()))
					{
						Process_SzvMToRsv_Chunk(aItemsChunk);
					}
					}
					catch (DrasaVex.Client.Main.Common.OiUserBreakException)
					{
						fIsStopped = true;
					}
				},
				"Проверка наличия ссылок из документов на удаляемых сотрудников...", null);
			//
			fSrcSubDocsIterator = null;
		}

		internal class TSrcSubDocItem
		{
			public long SubDocID;
			public Guid DocID;
			public Guid PersonID;
			public PfrSubDocType SubDocType;
		}

		private void Process_SzvMToRsv_Chunk(List<SubDocExItem> aItems)
		{
			// Из док-тов-источников - СЗВ, грузим все необходимые сведения.
			//
			List<Guid> aPersonIDList = aItems.Select(x => x.PersonID).Distinct().ToList();
			//
			OiDataTable[] aActualSzvMSubDocs = new OiDataTable[3];
			for (int i = 0; i < 3; i++)
			{
				if (fIsFoundSrcDocInPeriods[i])
				{
					aActualSzvMSubDocs[i] = WcfPfrFormQueries.GetAllActualSubDocs_InPeriodForPersons(fDoc.Stream.ID, fSrcPeriods[i].ID, cSzvMTemplateType, cSzvMSubDocType, aPersonIDList);
				}
			}
			//
			Dictionary<Guid, SzvMRootRec>[] aSubDocs = new Dictionary<Guid, SzvMRootRec>[3]; // Месяц -> PersonID -> SubDocObj.
			//
			for (int i = 0; i < 3; i++)
			{
				aSubDocs[i] = new Dictionary<Guid, SzvMRootRec>();
			}
			//
			for (int i = 0; i < 3; i++)
			{
				if (fIsFoundSrcDocInPeriods[i])
				{
					foreach (SzvMRootRec aData in fSrcSubDocsIterator.EnumerateActualSubDocsTable<SzvMRootRec>(aActualSzvMSubDocs[i], cSzvMSubDocType))
					{
						// Cancelling source records and records without a person link are dropped;
						// Enrich keeps one record per person, so duplicates within a chain
						// contribute a single amount.
						if (!aData.IsCancelling && !Stuff.IsEmpty(aData.PfrPersonID))
						{
							aSubDocs[i].Enrich(aData.PfrPersonID, aData);
						}
					}
				}
			}
			//
			// Выполняем перенос.
			//
			foreach (SubDocExItem aItem in aItems)
			{
				// Загружаем текущее сведение сразу на запись.
				//
				RsvRootRec aRec = fDestDocContext.ReadSubDoc(aItem.ID, true) as RsvRootRec;
				if (aRec != null)
				{
					// Защита на случай, если сведение помечено как отменяющее в текущем документе, - мы же в действительности его аннулируем, а не обновляем.
					//
					if (fDestCanBeCalcelling && aRec.IsCancelling)
					{
						continue;
					}
					//
					if (!Stuff.IsEmpty(aRec.PfrPersonID))
					{
						fDestProcessedItemsCount++;
						//
						// Ищем нужное сведение.
						//
						SzvMRootRec[] aResults = new SzvMRootRec[3];
						for (int i = 0; i < 3; i++)
						{
							aResults[i] = null;
							if (fIsFoundSrcDocInPeriods[i])
							{
								aResults[i] = aSubDocs[i].GetValueDef(aRec.PfrPersonID);
							}
						}
						//
						if (aResults.Any(x => x != null && !x.IsCancelling))
						{
							fDestFoundInSrcItemsCount++;
						}
						else
						{
							fDestNotFoundInSrcItemsCount++;
							continue;
						}
						//
						// Получаем конечные записи из РСВ, в которые будем вносить результаты.
						//
						RsvMainRec aRecHR_Rec = FindRsvMainItem(aRec, "НР", "ВЖНР", "ВПНР");
						// Only the first matching group in this order is used (МС, then ИЦС, ИНТЦ,
						// ОВЭД, ПО); if a person has rows in several of these groups, the later
						// groups are never written.
						RsvMainRec aRecMS_Rec = FindRsvMainItem(aRec, "МС", "ВЖМС", "ВПМС");
						if (aRecMS_Rec == null)
						{
							aRecMS_Rec = FindRsvMainItem(aRec, "ИЦС", "ВЖЦС", "ВПЦС");
						}
						if (aRecMS_Rec == null)
						{
							aRecMS_Rec = FindRsvMainItem(aRec, "ИНТЦ", "ВЖТЦ", "ВПТЦ");
						}
						if (aRecMS_Rec == null)
						{
							aRecMS_Rec = FindRsvMainItem(aRec, "ОВЭД", "ВЖОВ", "ВПОВ");
						}
						if (aRecMS_Rec == null)
						{
							aRecMS_Rec = FindRsvMainItem(aRec, "ПО", "ВЖПО", "ВППО");
						}
						//
						if (aRecHR_Rec != null || aRecMS_Rec != null)
						{
							// Определяем.
							//
							bool aRecChanged = false;
							//
							for (int i = 0; i < 3; i++)
							{
								// A month whose source document is missing, or whose person has no
								// record or only a cancelling one, is skipped, so that month's
								// amount in the current record stays as it was.
								if (fIsFoundSrcDocInPeriods[i] && aResults[i] != null && !aResults[i].IsCancelling)
								{
									// Month i of the quarter maps to fees slot i + 1 of the tariff
									// rows, so January, April, July and October always land in
									// slot 1.
									Decimal aFinalSum = aResults[i].Income;
									//
									if (aRecHR_Rec != null && aRecMS_Rec != null)
									{
										// Перенос идет в 2 записи.
										//
										if (aFinalSum >= fMrot)
										{
											// Split at the minimum wage: with fMrot 20000 and a
											// monthly income of 35000, the НР row gets 20000 and
											// the МС-group row gets 15000; with an income of
											// 12000, НР gets 12000 and the МС-group row is set to
											// 0, so a stale amount from an earlier run does not
											// remain.
											aRecHR_Rec.SetFees(i + 1, fMrot);
											aRecMS_Rec.SetFees(i + 1, aFinalSum - fMrot);
										}
										else
										{
											aRecHR_Rec.SetFees(i + 1, aFinalSum);
											aRecMS_Rec.SetFees(i + 1, 0);
										}
									}
									else
									{
										// Записи НР/МС - не в паре, перенос идет в имеющуюся запись В ЦЕЛОМ.
										//
										// (У нас есть совспадение - у этого сотрудника что-то в НР(ВЖНР/ВПНР) или
										// что-то в МС(ВЖМС/ВПМС), просто - какого-то из этой пары нет - поэтому
										// в работающее пишем все в целом.)
										//
										RsvMainRec aFinalRecMainRec = aRecHR_Rec != null ? aRecHR_Rec : aRecMS_Rec;
										// Unreachable while the enclosing check requires at least
										// one row; if reached, break would also skip the remaining
										// months, not just the current one.
										if (aFinalRecMainRec == null)
										{
											break;
										}
										aFinalRecMainRec.SetFees(i + 1, aFinalSum);
									}
									aRecChanged = true;
								}
							}
							//
							if (aRecChanged)
							{
								// Производим перерасчет.
								//
								if (aRec.AutoCalc)
								{
									aRec.RecalcTaxes();
								}
								//
								// Сохраняем.
								//
								fDestDocContext.SaveExistingSubDoc(aRec);
								//
								fChanged = true;
								fDestChangedItemsCount++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the first main row whose Code equals aCode1, else aCode2, else aCode3, in that
		/// priority; empty or null codes are skipped; returns null when none match.
		/// </summary>
		private RsvMainRec FindRsvMainItem(RsvRootRec aRec, string aCode1, string aCode2, string aCode3)
		{
			// И находим основную запись.
			//
			RsvMainRec aRecMain = null;
			//
			if (Stuff.NotNullOrEmpty(aCode1))
			{
				aRecMain = aRec.MainRecs.FirstOrDefault(x => x.Code == aCode1);
				if (aRecMain != null)
				{
					return aRecMain;
				}
			}
			if (Stuff.NotNullOrEmpty(aCode2))
			{
				aRecMain = aRec.MainRecs.FirstOrDefault(x => x.Code == aCode2);
				if (aRecMain != null)
				{
					return aRecMain;
				}
			}
			if (Stuff.NotNullOrEmpty(aCode3))
			{
				aRecMain = aRec.MainRecs.FirstOrDefault(x => x.Code == aCode3);
				if (aRecMain != null)
				{
					return aRecMain;
				}
			}
			//
			return null;
		}
	}
}
