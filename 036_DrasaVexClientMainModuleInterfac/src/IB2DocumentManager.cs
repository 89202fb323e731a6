using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Domain.Document.Edit;
using DrasaVex.Domain.NavigatorReportSlot.Info;

namespace DrasaVex.Client.Main.Module.Interface
{
	/// <summary>
	/// Central service for document lifetime and content. It creates and opens forms, loads and
	/// saves reports, and edits sections, dynamic sheets and values.
	/// </summary>
	public interface IB2DocumentManager
	{
		/// <summary>
		/// Заполнить список в колонке dictionary
		/// </summary>
		/// <param name="reportId">Ид документа</param>
		/// <param name="parts"> -  </param>
		void FillDictionaryCell(string reportId, List<string> parts = null);

		
		#region Блок процедур работы с секциями B2ReportPart

			/// <summary>
			/// Пустая секция?
			/// </summary>
			/// <param name="docId">InstanceId документа</param>
			/// <param name="partCode">код секции</param>
			bool IsEmptyPart(Guid docId, string partCode);

			/// <summary>
			/// Пустая секция? (обращение к БД)
			/// </summary>
			/// <param name="docId">InstanceId документа</param>
			/// <param name="partCode">код секции</param>
			bool IsEmptyPartDb(Guid docId, string partCode);

			/// <summary>
			/// Очистить секцию
			/// </summary>
			/// <param name="docId">InstanceId документа</param>
			/// <param name="partCode">код секции</param>
			void ClearPart(Guid docId, string partCode);

			/// <summary>
			/// Импорт динамической страницы
			/// </summary>
			/// <param name="docId">InstanceId документа</param>
			/// <param name="partCode">код секции</param>
			/// <param name="rowGroupCode">Список управляющих кодов строк</param>
			/// <param name="listValues">Данные для создания страницы</param>
			void ImportDynamicSheet(Guid docId, string partCode, List<string> rowGroupCode, Dictionary<string, string> listValues, bool addSheet = true);

			/// <summary>
			/// Частичный импорт динамической страницы.
			/// Значения ключей, которые не имеют новых значений, сохраняются со старыми значениями
			/// </summary>
			/// <param name="docId">InstanceId документа</param>
			/// <param name="partCode">код секции</param>
			/// <param name="rowGroupCode">Список управляющих кодов строк</param>
			/// <param name="listValues">Данные для создания страницы</param>
			/// <param name="addSheet">добавлть ли новый лист</param>
			void PartialImportDynamicSheet(Guid docId, string partCode, List<string> rowGroupCode, Dictionary<string, string> listValues, bool addSheet = true);

			/// <summary>
			/// Частичное обновление динамической страницы. Добавятся только те значения, 
			/// для которых уже есть страница с таким ключом.
			/// </summary>
			/// <param name="docId">InstanceId документа</param>
			/// <param name="listValues">Данные для создания страницы</param>
			void PartialImportCrsSheet(Guid docId, Dictionary<string, string> listValues);


			/// <summary>
			/// Частичный импорт динамической страницы.
			/// Обновляються только значения ключей страницы из входных данных.
			/// </summary>
			/// <param name="docId">InstanceId документа</param>
			/// <param name="partCode">код секции</param>
			/// <param name="rowGroupCode">Список управляющих кодов строк</param>
			/// <param name="listValues">Данные для создания страницы</param>
			/// <param name="addSheet">добавлть ли новый лист</param>
			void EncorePartialImportDynamicSheet(Guid docId, string partCode, List<string> rowGroupCode, Dictionary<string, string> listValues, bool addSheet = true);

			/// <summary>
			/// Частичный импорт динамической страницы.
			/// Обновляються только значения ключей страницы из входных данных.
			/// </summary>
			/// <param name="docId">InstanceId документа</param>
			/// <param name="listValues">Данные для создания страницы</param>
			void EncorePartialImportCrsSheet(Guid docId, Dictionary<string, string> listValues);


			/// <summary>
			/// Обновление счетов
			/// </summary>
			/// <param name="docId">Guid документа</param>
			/// <param name="listValues">Данные для создания страницы. 
			/// В качестве ключа идет StringKey, а в качестве данных СТРОКА, 
			/// полностью готовая для итоговой вставки (с разделителями). 
			/// Значения создаются. Есть - дополняются.
			/// Обратите внимание на имя вводимой строки</param>
			void UpdateImportCrsSheet(Guid docId, Dictionary<string, string> listValues);

			/// <summary>
			/// Создать новую динамическую страницу. 
			/// Генерируется новый первичный ключ документа. Если в ключе шаблона присутствуют "X", 
			/// то они должны сохраняться после создания страницы.
			/// Длина строки ключа составляет 64 символа.
			/// Проставляется атрибут DataTurnMode реального состояния потому как для cоздания страницы нужна загрузка
			/// всей существующей декларации. Что может быть трактовано как модификация декларации. Хотя пользователь модификацию
			/// не делал.
			/// Это нормальный режим, а не ошибка. 
			/// </summary>
			/// <param name="keyTemplate">Строка шаблона ключа страницы в формате Report.Part.Sheet[0], заканчивающаяся символом весовой матрицы</param>
			/// <param name="numSheet">Номер страницы в списке страниц столбцов</param>
			/// <param name="reportId">ИД документа</param>
			/// <returns>B2ReportPart, или null в случае ошибки</returns>
			B2ReportPart CreateDynamicSheet(string keyTemplate, int numSheet, string reportId, bool isCreateDynamicDate = true);
		#endregion

		#region Методы и блоки B2Report

			/// <summary>
			/// Загрузка движком предыдущего варианта отчета в новый (для корректирования).
			/// </summary>
			/// <param name="docId">InstanceID</param>
			/// <returns>B2Report</returns>
			B2Report LoadB2Report(Guid docId, short aWorkMode = 1);

            /// <summary>
            ///Корректировка отчета по информации о новом потоке  
            /// </summary>
            /// <returns>Guid InstanceId</returns>
            Guid CorrectReport(NavigatorReportSlotInfo slotInfo, bool copyPrevData, string parts = null);

           /// <summary>
			///Корректировка отчета по его Id  
			/// </summary>
			/// <returns>Guid InstanceId</returns>
			Guid CorrectReport(Guid docId, bool copyPrevData, string parts = null);

			/// <summary>
			/// Создание в БД версии отчета по информации о слоте
			/// </summary>
			/// <param name="slotInfo">Информация о слоте</param>
			/// <returns>InstanceId</returns>
			Guid InstantiateReport(NavigatorReportSlotInfo slotInfo, bool isCopyData = false, int firstYearInTree = 0);

			/// <summary>
			/// Открывает форму документа по прототипу
			/// </summary>
			/// <param name="spashMan">Ссылка на SplashScreenManager или null</param>
			/// <param name="reportSlot">Информация о слоте</param>
			/// <param name="mdiParent">родительское окно - вункция OpenDocument пихается прямо в закладку или синглтон главного окна</param>
			/// <param name="isReadonly">Признак открытия в режиме отображения/редактирования</param>
			/// <param name="navigatorId">Код навигатора</param>
			/// <returns>" В случае ошибки сообщение</returns>
			object CreateFormDocument(SplashScreenManager spashMan, NavigatorReportSlotInfo reportSlot, Form mdiParent = null, bool isReadonly = true, Guid navigatorId = new Guid(), bool askQuestion = true);
			
			/// <summary>
			/// Opens the form for an existing document by InstanceId. An empty navigatorId means no
			/// navigator.
			/// </summary>
			object CreateFormDocument(Guid docId, Form mdiParent = null, bool isReadonly = true, Guid navigatorId = new Guid());		

			/// <summary>
			/// Принудительное закрытие формы. Тот же самый Close, только с другим статусом DocumentFormState.ForceClose
			/// </summary>
			/// <param name="docId">InstanceId отчета </param>		
			/// <remarks>в нативной реализации Close( DocumentFormState dfs) есть checkstate, но формально он обоходится и это нарушает выход из формы</remarks>
			void ForceCloseDocument(Guid docId);

			/// <summary>
			/// Полная очистка содержимого отчета
			/// </summary>
			/// <param name="docId">InstanceId отчета </param>
			void ClearDocumentContent(Guid docId);

			/// <summary>
			/// Создание новой версии документа по слоту навигатора
			/// </summary>
			/// <returns>"InstanceId"</returns>
			Guid CreateNewDocument(Guid reportStreamId, Guid reportPeriodId, Guid docFormId, Guid taxPayerId, string docFormNum, Guid docTypeId);

			/// <summary>
			/// Сохранение отчета в базу
			/// </summary>
			/// <param name="reportId">Ид документа</param>		
			/// <returns>bool - удалось/нет</returns>
			bool SaveReport(Guid reportId);		

			/// <summary>
			/// InstanceId документа по ReportID
			/// </summary>
			/// <param name="reportId">ReportID</param>		
			/// <returns>Guid InstanceID</returns>
			Guid DocIdByReportId(Guid reportId);
		#endregion

		#region Блок методов работы с окнами		
			/// <summary>
			/// Brings an already open form for the document to the front. Returns whether one was
			/// found.
			/// </summary>
			bool ShowOpenDocumentForm(Guid docId);

			/// <summary>
			/// Закрыть ВСЕ окна документов с запросом
			/// </summary>
			/// <returns>bool - закрыть ли приложение</returns>
			bool RequestCloseUnsavedOpenDocuments();
			
			/// <summary>
			/// Asks the user to close one document. Returns whether it was closed.
			/// </summary>
			bool RequestCloseDocument(Guid docId);	
		#endregion

		#region Блок методов формирования содержимого документа
			/// <summary>
			/// Получить связки ключ-значение для определенного документа
			/// </summary>
			/// <param name="aReportId"></param>
			/// <returns>IB2KeyBindingContainer</returns>
			IB2KeyBindingContainer GetKeyBindingContainer(string aReportId);

			/// <summary>
			/// Получить коллекцию динамических структур для всех областей отчета
			/// </summary>
			/// <returns>IB2DynamicContainer</returns>		
			IB2DynamicContainer GetDynamicContainer();

			/// <summary>
			/// Загрузка декларации
			/// </summary>
			/// <param name="aDocId">Идентификатор документа. NillableString</param>
			/// <param name="reportId">Идентификатор вч документа. NillableString</param>
			object LoadReport(string aDocId, string reportId = null);

			/// <summary>
			/// Выгрузка декларации
			/// </summary>
			/// <param name="aDocId">Идентификатор документа. NillableString</param>
			void ClearReport(string aDocId);

			/// <summary>
			/// Выполнение приватных функций отчетности
			/// </summary>
			/// <param name="reportParams"> параметры</param>
			/// <param name="task"> задача</param>
			object execStandardReportTask(object reportParams, EnumStandardReportTasks task);

			/// <summary>
			/// Удаление отчета
			/// </summary>
			/// <param name="docId"></param>
			/// <returns></returns>
			bool DeleteReport(Guid docId);

			/// <summary>
			/// Удаление Пакета отчетов. Процедура рекурсивного погружения по массиву пакетов
			/// </summary>
			/// <param name="docId">InstanceId Пакета</param>
			/// <param name="isPacket"></param>
			/// <param name="rez">строка с ошибками</param>
			bool DeleteReportPacket(Guid docId, bool isPacket, ref string rez);

			/// <summary>
			/// Очистка Группы секций (раздела, страницы)
			/// </summary>
			/// <param name="reportId"></param>
			/// <param name="partCode"></param>		
			void ClearGroupPart(string reportId, string partCode);

			/// <summary>
			/// Добавить страницу, отдающую реальный порядковый номер при вставке страниц в произвольное место
			/// </summary>
			/// <param name="reportId">wRREPORT_ID</param>
			/// <param name="partCode">идентификатор динамического объекта Sheet</param>
			int AddSheet(string reportId, string partCode, out int orderNumSheet);

			/// <summary>
			/// Установить значение динамическому полю
			/// </summary>
			/// <param name="reportId">wRREPORT_ID</param>
			/// <param name="template">Формат Report.Part.Cell[0.3]</param>
			/// <param name="val">Значение. </param>
			/// <param name="numSheet">Номер страницы с 1</param>
			/// <param name="numRow">Номер строки с 1</param>
			void SetDynamicValue(string reportId, string template, string val = null, int numSheet = 0, int numRow = 0);

			/// <summary>
			/// Обновить данные вычисляемых ячеек
			/// </summary>
			/// <param name="reportId">wRREPORT_ID</param>
			void RefreshDocumentData(string reportId);

			/// <summary>
			/// Контроль срока подачи перед открытием документа.
			/// При устаревшем формате выдает диалог; результат OK или Cancel.
			/// </summary>
			/// <param name="owner"></param>
			/// <param name="slot"></param>
			/// <returns></returns>
			bool CheckDocForObsoleteBeforeOpen(IWin32Window owner, ref NavigatorReportSlotInfo slot);

			/// <summary>
			/// Максимальный номер страницы счетов
			/// </summary>
			/// <param name="reportId"></param>
			/// <returns></returns>
			int GetMaxCrsSheet(string reportId);

			/// <summary>
			/// Проверяет отчет по схеме
			/// </summary>
			/// <param name="docId">идентификатор документа</param>
			bool ValidateDocumentByScheme(Guid docId);

			/// <summary>
			/// Decides whether creating a document for this period and template is refused. It also
			/// reports whether the user should be asked.
			/// </summary>
			bool NoCreateDoc(Guid periodId, string template, out bool askQuestion);

			/// <summary>
			/// создание сырого снимка документа в БД
			/// </summary>
			void CreateDbDocRawSnapshot(Guid docId);

			#region Блок расчетных словарей
			/// <summary>
			/// Calculation dictionaries looked up by form number and name.
			/// </summary>
			IB2NDictionary GetB2NDictionary(int docFormNum, string dictName);
			string GetB2NPatternDelimeter(string reportId, string keyPattern);
			#endregion
		#endregion
	}
}
