namespace DrasaVex.Client.Main.Export.Import
{
    /// <summary>Загруженный документ</summary>
    public class ImportedDocument
    {
        /// <summary>Блок файлов-источников, к которому относится этот документ</summary>
        public readonly ImportedUnit Parent;

        /// <summary>Загруженные из файла сведения о налогоплательщике (ИФНС, налогоплательщик, подписанты)</summary>
        public ExchangeSubjects Subjects;

        /// <summary>
        /// Комплект отчетности (набор данных на клиенте в развернутом виде), в который загружен файл.
        /// Может быть задан не для всех реализаций импорта и экспорта.
        /// </summary>
        public Client.Main.Common.Records.DocSlot Doc;

        /// <summary>
        /// Created only by ImportedUnit or import code in this assembly, so every document always
        /// points back to the unit that owns it; Parent cannot change afterwards.
        /// </summary>
        internal ImportedDocument(ImportedUnit aParent)
        {
            Parent = aParent;
        }
    }
}
