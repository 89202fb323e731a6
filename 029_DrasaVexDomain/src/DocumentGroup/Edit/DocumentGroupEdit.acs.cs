/*
 * Holds one row of a document group as a CSLA editable child object, with display data,
 * identifiers and the result of a check. The descriptive properties, through RowId, are written
 * with LoadProperty, so filling them or changing the selection does not count as an edit. The
 * properties from DocFormReceiver on go through SetProperty, so changing them marks the object
 * dirty and runs its rules. AllError is rebuilt from ErrorCount and WarningCount whenever either
 * of those is assigned. New instances are created in the calling process and marked as children,
 * so they are saved through their parent list.
 */
using System;
using Csla;

namespace DrasaVex.Domain.DocumentGroup.Edit
{ 
	/// <summary>
	/// DocumentGroupEdit
	/// </summary>
	[Serializable()] 
	public class DocumentGroupEdit : BusinessBase<DocumentGroupEdit>
	{
		#region Свойства
		
		/// <summary>
		/// The IsSelected setter uses LoadProperty, so ticking or clearing a row leaves IsDirty and
		/// the business rules untouched, and selection alone never makes the object need saving.
		/// Its getter uses GetProperty, which applies CSLA read authorization.
		/// </summary>
		public static readonly PropertyInfo<bool> IsSelectedProperty = RegisterProperty<bool>(c => c.IsSelected);
		/// <summary>
		/// Признак выделения.   
		/// </summary>
		public bool IsSelected
		{
			get { return GetProperty(IsSelectedProperty); }
            set { LoadProperty(IsSelectedProperty, value); }
		}

		public static readonly PropertyInfo<int> ImageIndexProperty = RegisterProperty<int>(c => c.ImageIndex);
		/// <summary>
		/// Номер картинки.   
		/// </summary>
		public int ImageIndex
		{
			// ReadProperty skips the read authorization check that GetProperty applies, so
			// ImageIndex is returned even where that check would deny the caller.
			get { return ReadProperty(ImageIndexProperty); }
            set { LoadProperty(ImageIndexProperty, value); }
		}

		public static readonly PropertyInfo<int> StateProperty = RegisterProperty<int>(c => c.State);
		/// <summary>
		/// Состояние.   
		/// </summary>
		public int State
		{
			get { return ReadProperty(StateProperty); }
            set { LoadProperty(StateProperty, value); }
		}

		public static readonly PropertyInfo<string> DocFormTypeNameProperty = RegisterProperty<string>(c => c.DocFormTypeName);
		/// <summary>
		/// Акроним формы.   
		/// </summary>
		public string DocFormTypeName
		{
			get { return ReadProperty(DocFormTypeNameProperty); }
            set { LoadProperty(DocFormTypeNameProperty, value); }
		}

		/// <summary>
		/// CorrectionNumber is nullable, so null stays distinct from a loaded correction number of
		/// 0.
		/// </summary>
		public static readonly PropertyInfo<int?> CorrectionNumberProperty = RegisterProperty<int?>(c => c.CorrectionNumber);
		/// <summary>
		/// Номер корректировки.   
		/// </summary>
		public int? CorrectionNumber
		{
			get { return ReadProperty(CorrectionNumberProperty); }
            set { LoadProperty(CorrectionNumberProperty, value); }
		}

		public static readonly PropertyInfo<int?> InstanceNumberProperty = RegisterProperty<int?>(c => c.InstanceNumber);
		/// <summary>
		/// Номер экземпляра.   
		/// </summary>
		public int? InstanceNumber
		{
			get { return ReadProperty(InstanceNumberProperty); }
            set { LoadProperty(InstanceNumberProperty, value); }
		}

		public static readonly PropertyInfo<string> PeriodProperty = RegisterProperty<string>(c => c.Period);
		/// <summary>
		/// Период.   
		/// </summary>
		public string Period
		{
			get { return GetProperty(PeriodProperty); }
            set { LoadProperty(PeriodProperty, value); }
		}

		public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
		/// <summary>
		/// ИНН.   
		/// </summary>
		public string Inn
		{
			get { return GetProperty(InnProperty); }
            set { LoadProperty(InnProperty, value); }
		}

		public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
		/// <summary>
		/// КПП.   
		/// </summary>
		public string Kpp
		{
			get { return ReadProperty(KppProperty); }
            set { LoadProperty(KppProperty, value); }
		}

		public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
		/// <summary>
		/// Наименование или ФИО.   
		/// </summary>
		public string Name
		{
			get { return GetProperty(NameProperty); }
            set { LoadProperty(NameProperty, value); }
		}

		public static readonly PropertyInfo<string> ReportSlotNameProperty = RegisterProperty<string>(c => c.ReportSlotName);
		/// <summary>
		/// Блок отчетности.   
		/// </summary>
		public string ReportSlotName
		{
			get { return ReadProperty(ReportSlotNameProperty); }
            set { LoadProperty(ReportSlotNameProperty, value); }
		}

		public static readonly PropertyInfo<string> KoNameProperty = RegisterProperty<string>(c => c.KoName);
		/// <summary>
		/// Контрольные отношения.   
		/// </summary>
		public string KoName
		{
			get { return ReadProperty(KoNameProperty); }
            set { LoadProperty(KoNameProperty, value); }
		}

		public static readonly PropertyInfo<Guid?> DocumentIdProperty = RegisterProperty<Guid?>(c => c.DocumentId);
		/// <summary>
		/// Идентификатор документа.   
		/// </summary>
		public Guid? DocumentId
		{
			// DocumentId is nullable and returns null when no document id has been loaded, while
			// RowId below is a plain Guid that defaults to Guid.Empty.
			get { return ReadProperty(DocumentIdProperty); }
            set { LoadProperty(DocumentIdProperty, value); }
		}

		public static readonly PropertyInfo<Guid> RowIdProperty = RegisterProperty<Guid>(c => c.RowId);
		/// <summary>
		/// Идентификатор записи.   
		/// </summary>
		public Guid RowId
		{
			get { return GetProperty(RowIdProperty); }
            set { LoadProperty(RowIdProperty, value); }
		}

		public static readonly PropertyInfo<int> DocFormReceiverProperty = RegisterProperty<int>(c => c.DocFormReceiver);
		/// <summary>
		/// Получатель.   
		/// </summary>
		public int DocFormReceiver
		{
			get { return GetProperty(DocFormReceiverProperty); }
			// From here on, setters use SetProperty, which checks write authorization, runs the
			// property's business rules and marks the object dirty, so these values count as
			// changes to be saved.
			set { SetProperty(DocFormReceiverProperty, value); }
		}

		public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(c => c.Result);
		/// <summary>
		/// Результат проверки.   
		/// </summary>
		public bool Result
		{
			get { return GetProperty(ResultProperty); }
			set { SetProperty(ResultProperty, value); }
		}

		public static readonly PropertyInfo<int> ErrorCountProperty = RegisterProperty<int>(c => c.ErrorCount);
		/// <summary>
		/// Количество ошибок.   
		/// </summary>
		public int ErrorCount
		{
			get { return GetProperty(ErrorCountProperty); }
			// After storing the new count, the setter rebuilds AllError, and the ErrorCount getter
			// then reads the value just set. For example, with WarningCount at 2, setting
			// ErrorCount to 3 gives AllError "3 / 2".
			set { SetProperty(ErrorCountProperty, value); SetProperty(AllErrorProperty, ErrorCount + " / " + WarningCount); }
		}

		public static readonly PropertyInfo<int> WarningCountProperty = RegisterProperty<int>(c => c.WarningCount);
		/// <summary>
		/// Количество предупреждений.   
		/// </summary>
		public int WarningCount
		{
			get { return GetProperty(WarningCountProperty); }
			// This mirrors the ErrorCount setter. Starting from a new object, setting ErrorCount
			// to 5 gives "5 / 0", and then setting WarningCount to 1 gives "5 / 1". Both counts
			// must be assigned before the text shows both values.
			set { SetProperty(WarningCountProperty, value); SetProperty(AllErrorProperty, ErrorCount + " / " + WarningCount); }
		}

		public static readonly PropertyInfo<object> ResultLogProperty = RegisterProperty<object>(c => c.ResultLog);
		/// <summary>
		/// Протокол проверки.   
		/// </summary>
		public object ResultLog
		{
			// ResultLog is typed as object, so any value is stored as given and callers must cast
			// it back themselves.
			get { return GetProperty(ResultLogProperty); }
			set { SetProperty(ResultLogProperty, value); }
		}

		public static readonly PropertyInfo<string> NoteProperty = RegisterProperty<string>(c => c.Note);
		/// <summary>
		/// Примечание.   
		/// </summary>
		public string Note
		{
			get { return GetProperty(NoteProperty); }
			set { SetProperty(NoteProperty, value); }
		}

		public static readonly PropertyInfo<string> ReportStreamNameProperty = RegisterProperty<string>(c => c.ReportStreamName);
		/// <summary>
		/// Поток.   
		/// </summary>
		public string ReportStreamName
		{
			get { return GetProperty(ReportStreamNameProperty); }
			set { SetProperty(ReportStreamNameProperty, value); }
		}

		public static readonly PropertyInfo<string> AllErrorProperty = RegisterProperty<string>(c => c.AllError);
		/// <summary>
		/// Ошибки и предупреждения.
		/// </summary>
		public string AllError
		{
			get { return GetProperty(AllErrorProperty); }
			// AllError can be assigned directly, but the next change to ErrorCount or WarningCount
			// overwrites that text with the "errors / warnings" form.
			set { SetProperty(AllErrorProperty, value); }
		}


		/// <summary>
		/// RunLocal makes the data portal run this create in the calling process instead of sending
		/// it to an application server.
		/// </summary>
		[RunLocal]
		protected override void DataPortal_Create()
		{
			// Marking the object as a child means it must be saved through a parent collection
			// such as DocumentGroupEditList, because CSLA refuses to save a child object on its
			// own.
			MarkAsChild();
		}

		#endregion

	}

}
