using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Export
{
	/// <summary>
	/// Exporting parameters for XBRL/OpenXbrl exporters.
	/// </summary>
	public class ExportingParams
	{
		/// <summary>
		/// Sender properties written into the exported document.
		/// </summary>
		public SenderProperties Sender;

		/// <summary>
		/// True if schema check required, false otherwise.
		/// </summary>
		public bool CheckSchema;

		/// <summary>
		/// When true, all signatures without certificates replaced by a dummy emulation in the exported document.
		/// Signatures with certificates are unchanged.
		/// </summary>
		public bool ImitateSignaturesIfAbsent;

		/// <summary>
		/// Collect statistics for PostStat.
		/// </summary>
		public bool CollectPostStatistics;

		/// <summary>
		/// Прогресс-бар для отображения процесса формирования документа.
		/// </summary>
		public IProgressBlock ProgressBlock;

        /// <summary>
        /// Экспорт был прерван пользователем.
        /// </summary>
        public bool AbortedByUser;

		/// <summary>
		/// Применяется для Crs
		/// </summary>
		public bool IsCrsFullExport;

		/// <summary>
		/// Номер листа Crs экспорта
		/// </summary>
		public int? NumSheetCrsExport;

        /// <summary>
        /// Использовать ID оригинального сообщения для ConsMessageRefId.
        /// </summary>
        public bool ConsMessageRefId;

		/// <summary>
		/// Признак отсутствия необходимости добавления файлов в экспорт.
		/// Используется для запроса на подпись документа.
		/// </summary>
		public bool ForChecking;

        /// <summary>
        /// Вложения не экспортируются при выгрузке
        /// </summary>
        public bool DontExportAttachedFiles;
    }
}
