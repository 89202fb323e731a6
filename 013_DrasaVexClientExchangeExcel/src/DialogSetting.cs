using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Exchange.Excel
{
    public class DialogSetting
    {
        /// <summary>
        /// Everything not set here starts as null: the file name, the active key, the owner form
        /// and the part-empty predicate.
        /// </summary>
        public DialogSetting()
        {
            this.docFormMum = String.Empty;
            this.correctionMo = 0;
            // This flag starts as true and the clear flag starts as false, so data is kept before
            // import unless a caller sets otherwise.
            this.bTag1 = true;
            this.isPartEmpty = null;
            this.clearPart = false;

            // -1 means that no template book description is selected yet.
            this.descXlBooksIdx = -1;
            // The lists and the dictionary start empty rather than null, so callers can add to
            // them without checking.
            this.codeNames = new List<codeName>();
            this.colSeparators = new Dictionary<string, IList<ColumnVSeparatorDesc>>();
            this.xlSheetNames = new List<string>();
            this.b2nTabNames = new List<string>();
            this.descXlBooks = new List<sheetDescriptor>();
        }
        public object OwnerForm;
        /// <summary>
        /// Путь к выбранному для обработки Excel файлу BJ.
        /// </summary>
        public string xlFileName;
        /// <summary>
        /// Перечень описаний шаблонов листов Excel книг BJC.
        /// </summary>
        public IList<sheetDescriptor> descXlBooks;
        /// <summary>
        /// Индекс в наборе описаний книг выводимой шаблонизированной формы.
        /// </summary>
        public int descXlBooksIdx;
        /// <summary>
        /// Удаляются ли данные перед импортом.
        /// </summary>
        public bool clearPart;
        /// <summary>
        /// Предикат проверки укомплектованности Часта в Декларации
        /// </summary>
        public Func<string, bool> isPartEmpty;
        /// <summary>
        /// Ключ выделенного на форме элемента.
        /// </summary>
        public string activeKey;
        /// <summary>
        /// перечень кодов для взаимно однозначного преобразоввания русских имён и имён таблиц B2Next
        /// </summary>
        public IList<codeName> codeNames;
        /// <summary>
        /// колонки для разбора по символу сепаратору xlUuid -> [(colXl, colST, sep)]
        /// </summary>
        public IDictionary<string, IList<ColumnVSeparatorDesc>> colSeparators;
        /// <summary>
        /// имена (метки) листов XL книг
        /// </summary>
        public IList<string> xlSheetNames;
        /// <summary>
        /// имена(метки) закладок B2 в XL книгах
        /// </summary>
        public IList<string> b2nTabNames;
        /// <summary>
        /// !! Для рации не действует отдельный чек-бокс CB_1_LS
        /// </summary>
        public bool bTag1;
        /// <summary>
        /// корректирующий номер
        /// </summary>
        public int correctionMo;
        /// <summary>
        /// формы отчётов строками,
        /// разделёнными запятыми
        /// </summary>
        public string docFormMum;
    }
}
