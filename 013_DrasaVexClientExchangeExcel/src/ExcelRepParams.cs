using System.Linq;

using DrasaVex.Client.Main.Common.ExcelExchange;
using System.Collections.Generic;
using System;

using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Interface.MessageBox;
using DrasaVex.Domain.NavigatorReportSlot.Info;

namespace DrasaVex.Client.Exchange.Excel
{
    /// <summary>
    /// Класс, предназначенный для хранения параметров формы "Выгрузка/Загрузка из Excel".
    /// </summary>
    public class ExcelRepParams
    {
        public IMainMenuForm mainMenuForm;
        public IB2StandardReport standardReport;
        public IB2ReportPart activePart;
        /// <summary>Rows per saved block of a large import (0: the importer's own size).</summary>
        public int rowCount;
        private int _imRowNo;
        /// <summary>First data row of a large import: as set, else the latest start row of the sheets chosen in the dialog.</summary>
        public int imRowNo
        {
            get { return 0 < _imRowNo || null == SheetDescriptors || 0 == SheetDescriptors.Length ? _imRowNo : SheetDescriptors.Max(d => d.startRowNo); }
            set { _imRowNo = value; }
        }
        public string activeKey;
        /// <summary>
        /// This is private, so it can only be set inside this class.
        /// </summary>
        NavigatorReportSlotInfo Slot { get; set; }
        public IList<ExcelSheetTemplateBind> binds;

        /// <summary>
        /// Reading returns the first file name, or an empty string when there are none. Setting it
        /// replaces the whole fileNames array with a single entry.
        /// </summary>
        [Obsolete("Не используйте это поле! Вместо него используйте fileNames!")]
        public string templatePath
        {
            get { return null == fileNames || !fileNames.Any() ? String.Empty : fileNames.First(); }
            set { fileNames = new string[] { value }; }
        }
        public string[] fileNames;

        public string dstPath;
        public string docFormNum;
        public Guid docID;
        public string dbName;
        public string tableName;
        public int turnMode;
        public string inn;
        public int CorrectionNo;
        public bool clearData;
        public IProgress<ProgressExcelExchangeMessage> progress;
        public sheetDescriptor[] SheetDescriptors;
        public string tag;
        /// <summary>
        /// The reference cannot be replaced, but messages are added to the same list through
        /// addErrorMessage.
        /// </summary>
        public readonly IList<string> errorMessages;
        public ISplashEnvelop splash;
        public DateTime? startDate;
        public DateTime? endDate;
        // base dates
        public DateTime periodStart;
        public DateTime periodEnd;
        public string Text;
        public IMessageBox MessageBox;
        public int MaxSheetCount;

        /// <summary>
        /// binds and errorMessages start empty; every other reference field starts as null.
        /// </summary>
        public ExcelRepParams()
        {
            binds = new List<ExcelSheetTemplateBind>();
            errorMessages = new List<string>();
            // Existing data is kept unless a caller asks for it to be cleared.
            clearData = false;
        }
        /// <summary> Формат текстов добавляемых сообщений: "Имя файла|Текст сообщения!|!Имя файла|Текст сообщения!|!..." </summary>
        /// <param name="message">Сообщение, в которое входит разделитель и Имя файла, и текст ошибки</param>
        public void addErrorMessage(string message)
        {
            // The message is stored as given; the caller supplies the file name and the
            // separators.
            errorMessages.Add(message);
        }
    }
}
