/*
 * Holds one attached-file row of a document's route: identifiers, codes, names, the file object,
 * size, dates and display flags. Every value is a CSLA managed property: a static PropertyInfo
 * registered once per type, plus an instance accessor that reads through GetProperty and writes
 * through SetProperty. The class has no logic, rules or data access of its own, so all state
 * changes go through CSLA's field manager. That manager tracks dirtiness and raises change
 * notifications. Instances are meant to be the items of WorkflowEditList, whose loading and saving
 * run through the object factory named on that list.
 */
using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.Workflow.Edit
{   
    /// <summary>
    /// Вложенный файл
    /// </summary>
    /// <module>Главная - Электронный документооборот</module>
    [Serializable]
    public class WorkflowEdit : BusinessBase<WorkflowEdit>
    {
        #region Свойства Dependency Property

        #region IsSave
        
        /// <summary>
        /// Признак сохранения
        /// </summary>
        public static readonly PropertyInfo<bool> IsSaveProperty =
            RegisterProperty<bool>(c => c.IsSave);

        /// <summary>
        /// Признак сохранения
        /// </summary>
        public bool IsSave
        {
            // GetProperty applies CSLA's read authorization before returning the stored value.
            // This differs from ReadProperty in the command classes, which bypasses that check.
            // With no stored value, a bool reads as false.
            get { return GetProperty(IsSaveProperty); }
            // SetProperty checks write authorization and compares the new value with the stored
            // one. Only when they differ does it store the value, mark the object dirty, run rules
            // and raise PropertyChanged. For example, setting IsSave to false on a fresh object
            // changes nothing.
            set { SetProperty(IsSaveProperty, value); }
        }

        #endregion


        #region Id

        /// <summary>
        /// Идентификатор файла
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty =
            RegisterProperty<Guid>(c => c.Id);

        /// <summary>
        /// Идентификатор файла
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            // Id defaults to Guid.Empty until it is assigned. Nothing in this class generates or
            // validates it, so an unassigned row carries the empty Guid.
            set { SetProperty(IdProperty, value); }
        }

        #endregion

        #region WorkflowCode

        /// <summary>
        /// Код маршрута
        /// </summary>
        public static readonly PropertyInfo<string> WorkflowCodeProperty =
            RegisterProperty<string>(c => c.WorkflowCode);

        /// <summary>
        /// Код маршрута
        /// </summary>
        public string WorkflowCode
        {
            get { return GetProperty(WorkflowCodeProperty); }
            // WorkflowCode is a free string: null by default, and any length or content is
            // accepted here.
            set { SetProperty(WorkflowCodeProperty, value); }
        }

        #endregion

        #region DocumentCode

        /// <summary>
        /// Код документа
        /// </summary>
        public static readonly PropertyInfo<string> DocumentCodeProperty =
            RegisterProperty<string>(c => c.DocumentCode);

        /// <summary>
        /// Код документа
        /// </summary>
        public string DocumentCode
        {
            get { return GetProperty(DocumentCodeProperty); }
            set { SetProperty(DocumentCodeProperty, value); }
        }

        #endregion

        #region DocumentName

        /// <summary>
        /// Наименование документа
        /// </summary>
        public static readonly PropertyInfo<string> DocumentNameProperty =
            RegisterProperty<string>(c => c.DocumentName);

        /// <summary>
        /// Наименование документа
        /// </summary>
        public string DocumentName
        {
            get { return GetProperty(DocumentNameProperty); }
            // DocumentName, like the other string properties, is stored exactly as given. No
            // trimming or null-to-empty conversion happens in this class.
            set { SetProperty(DocumentNameProperty, value); }
        }

        #endregion

        #region DocId

        /// <summary>
        /// Документ
        /// </summary>
        public static readonly PropertyInfo<Guid> DocIdProperty =
            RegisterProperty<Guid>(c => c.DocId);

        /// <summary>
        /// Документ
        /// </summary>
        public Guid DocId
        {
            get { return GetProperty(DocIdProperty); }
            // DocId is kept separately from Id. One object can therefore carry both its own
            // identifier and the document's, and the two can hold different Guids.
            set { SetProperty(DocIdProperty, value); }
        }

        #endregion

        #region ParentId

        /// <summary>
        /// Связанный родительский файл
        /// </summary>
        public static readonly PropertyInfo<Guid?> ParentIdProperty =
            RegisterProperty<Guid?>(c => c.ParentId);

        /// <summary>
        /// Связанный родительский файл
        /// </summary>
        public Guid? ParentId
        {
            get { return GetProperty(ParentIdProperty); }
            // ParentId is nullable. Null is the default and is stored as given, so a row without a
            // parent link keeps null rather than Guid.Empty.
            set { SetProperty(ParentIdProperty, value); }
        }

        #endregion

        #region LinkType

        /// <summary>
        /// Тип связки вложенного файла
        /// </summary>
        public static readonly PropertyInfo<short> LinkTypeProperty=
            RegisterProperty<short>(c => c.LinkType);

        /// <summary>
        /// Тип связки вложенного файла
        /// </summary>
        public short LinkType
        {
            get { return GetProperty(LinkTypeProperty); }
            // LinkType is a short with no range check here, so any value from -32768 to 32767 is
            // accepted. Its meaning is left to the code that reads it.
            set { SetProperty(LinkTypeProperty, value); }
        }

        #endregion
        
        #region File

        /// <summary>
        /// Файл
        /// </summary>
        public static readonly PropertyInfo<File.Edit.FileEdit> FileProperty =
            RegisterProperty<File.Edit.FileEdit>(c => c.File);

        /// <summary>
        /// Файл
        /// </summary>
        public File.Edit.FileEdit File
        {
            get { return GetProperty(FileProperty); }
            // Setting File stores the given FileEdit reference. This class neither copies nor
            // inspects it, and assigning null is accepted.
            set { SetProperty(FileProperty, value); }
        }

        #endregion

        #region FullFileName

        /// <summary>
        /// Полное имя файла
        /// </summary>
        public static readonly PropertyInfo<string> FullFileNameProperty =
            RegisterProperty<string>(c => c.FullFileName);

        /// <summary>
        /// Полное имя файла
        /// </summary>
        public string FullFileName
        {
            get { return GetProperty(FullFileNameProperty); }
            // FullFileName is held independently of File. Changing one does not update the other,
            // so callers must keep them consistent.
            set { SetProperty(FullFileNameProperty, value); }
        }

        #endregion

        #region ReceiverDate

        /// <summary>
        /// Дата отправки
        /// </summary>
        public static readonly PropertyInfo<DateTime?> ReceiverDateProperty =
            RegisterProperty<DateTime?>(c => c.ReceiverDate);

        /// <summary>
        /// Дата отправки
        /// </summary>
        public DateTime? ReceiverDate
        {
            get { return GetProperty(ReceiverDateProperty); }
            set { SetProperty(ReceiverDateProperty, value); }
        }

        #endregion

        #region Size

        /// <summary>
        /// Размер файла
        /// </summary>
        public static readonly PropertyInfo<long> SizeProperty =
            RegisterProperty<long>(c => c.Size);

        /// <summary>
        /// Размер файла
        /// </summary>
        public long Size
        {
            get { return GetProperty(SizeProperty); }
            // Size is a long, so values above 2^31-1 bytes fit. Nothing here stops a negative
            // value or ties it to the length of File's data.
            set { SetProperty(SizeProperty, value); }
        }

        #endregion

        #region Knd_Code

        /// <summary>
        /// Вид
        /// </summary>
        public static readonly PropertyInfo<string> Knd_CodeProperty =
            RegisterProperty<string>(c => c.Knd_Code);

        /// <summary>
        /// Вид
        /// </summary>
        public string Knd_Code
        {
            get { return GetProperty(Knd_CodeProperty); }
            set { SetProperty(Knd_CodeProperty, value); }
        }

        #endregion

        #region IdFile

        /// <summary>
        /// Имя файла для связанной формы
        /// </summary>
        public static readonly PropertyInfo<string> IdFileProperty =
            RegisterProperty<string>(c => c.IdFile);

        /// <summary>
        /// Имя файла для связанной формы
        /// </summary>
        public string IdFile
        {
            get { return GetProperty(IdFileProperty); }
            // IdFile is a string, unrelated in type to the Guid Id. No conversion happens between
            // the two.
            set { SetProperty(IdFileProperty, value); }
        }

        #endregion

        #region LinkDocId

        /// <summary>
        /// Id связанного документа
        /// </summary>
        public static readonly PropertyInfo<string> LinkDocIdProperty =
            RegisterProperty<string>(c => c.LinkDocId);

        /// <summary>
        /// Id связанного документа
        /// </summary>
        public string LinkDocId
        {
            get { return GetProperty(LinkDocIdProperty); }
            // LinkDocId is a string, unlike the Guid DocId. Any text, including one that is not a
            // valid Guid, is stored unchanged.
            set { SetProperty(LinkDocIdProperty, value); }
        }

        #endregion

        #region OrderNo

        /// <summary>
        /// Порядок приоритета
        /// </summary>
        public static readonly PropertyInfo<int> OrderNoProperty =
            RegisterProperty<int>(c => c.OrderNo);

        /// <summary>
        /// Порядок приоритета
        /// </summary>
        public int OrderNo
        {
            get { return GetProperty(OrderNoProperty); }
            // OrderNo defaults to 0. This class stores it but does no sorting, and duplicate
            // values among rows are not rejected.
            set { SetProperty(OrderNoProperty, value); }
        }
        #endregion

        #region IsColor

        /// <summary>
        /// Цвет
        /// </summary>
        public static readonly PropertyInfo<System.Drawing.Color?> IsColorProperty =
            RegisterProperty<System.Drawing.Color?>(c => c.IsColor);

        /// <summary>
        /// Цвет
        /// </summary>
        public System.Drawing.Color? IsColor
        {
            get { return GetProperty(IsColorProperty); }
            // IsColor is a nullable Color despite its flag-like name. Null is the default and
            // means no color value has been set.
            set { SetProperty(IsColorProperty, value); }
        }
        #endregion

        #region SourceFileName

        /// <summary>
        /// Пути и имени файла с сервера
        /// </summary>
        public static readonly PropertyInfo<string> SourceFileNameProperty=
            RegisterProperty<string>(c => c.SourceFileName);

        /// <summary>
        /// Пути и имени файла с сервера
        /// </summary>
        public string SourceFileName
        {
            get { return GetProperty(SourceFileNameProperty); }
            // SourceFileName is a separate string from FullFileName and IdFile. None of the three
            // is derived from another here.
            set { SetProperty(SourceFileNameProperty, value); }
        }
        #endregion

        #region TimeStamp

        /// <summary>
        /// Таймштамп
        /// </summary>
        public static readonly PropertyInfo<DateTime?> TimeStampProperty=
            RegisterProperty<DateTime?>(c => c.TimeStamp);

        /// <summary>
        /// Таймштамп
        /// </summary>
        public DateTime? TimeStamp
        {
            get { return GetProperty(TimeStampProperty); }
            // TimeStamp is nullable and defaults to null. It is an ordinary settable value, and
            // nothing here updates it when other properties change.
            set { SetProperty(TimeStampProperty, value); }
        }
        #endregion

        #region PeriodText

        /// <summary>
        /// Период
        /// </summary>
        public static readonly PropertyInfo<string> PeriodTextProperty=
            RegisterProperty<string>(c => c.PeriodText);

        /// <summary>
        /// Период
        /// </summary>
        public string PeriodText
        {
            get { return GetProperty(PeriodTextProperty); }
            // PeriodText is plain text with no parsing into dates, so any format is accepted.
            set { SetProperty(PeriodTextProperty, value); }
        }
        #endregion

        #region IsErrorSign

        /// <summary>
        /// Признак ошибки
        /// </summary>
        public static readonly PropertyInfo<bool> IsErrorSignProperty=
            RegisterProperty<bool>(c => c.IsErrorSign);

        /// <summary>
        /// Признак ошибки
        /// </summary>
        public bool IsErrorSign
        {
            get { return GetProperty(IsErrorSignProperty); }
            // IsErrorSign defaults to false. Setting it raises PropertyChanged like any other
            // property but triggers no rule in this class.
            set { SetProperty(IsErrorSignProperty, value); }
        }
        #endregion
        #endregion
    }
}
