using System;
using System.Xml.Serialization;

using DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
    /// <summary>
    /// Специализация для дочерних элементов документан в формате ТРН, 
    /// работающих по формату UT_UVKNRSD, с учётом версии 5.0.4
    /// </summary>
    public class FileStringer784 : FileStringerUT_UVKNRSD
    {
        protected ExportData784 Data { get { return _exportData as ExportData784; } }

        /// <summary>
        /// Builds the root Файл element over ExportData784 data; tmpDummy only exists because
        /// factory needs a ref argument, and its result is not kept.
        /// </summary>
        new static public FileStringer stringer784(DocSlot aSlot, ExportingParams aExpParams)
        {
            Файл tmpDummy = null;
            return NoXMLStringer.factory<Файл>(ref tmpDummy, new ExportData784(aSlot, aExpParams));
        }
    }

    /// <summary>
    /// Специализация для дочерних элементов документа в формате ТРН, 
    /// работающих по формату UT_UVKNRSD, с учётом версии 5.0.4
    /// </summary>
    public class NoXMLStringer784 : NoXMLStringer
    {
        protected ExportData784 Data { get { return _exportData as ExportData784; } }
    }



    /// <summary>
    /// Файл для передачи сообщений СПО в налоговые органы
    /// </summary>
    public class Файл : FileStringer784
    {
        #region Атрибуты
        /// <summary>
        /// Версия программы, сформировавшей выгрузку в виде XML-файла
        /// </summary>
        private string ВерсПрог
        {
            // Program version is escaped before output, while the format version below is written
            // as it is.
            get { return Data != null ? ecranedString(Data.ВерсПрог) : String.Empty; }
        }

        /// <summary>
        /// Версия формата передачи персонифицированных сведений
        /// </summary>
        [XmlAttribute]
        private string ВерсФорм
        {
            get { return Data != null ? Data.ВерсФорм : String.Empty; }
        }

        /// <summary>
        /// В реальных версиях дб что то другое, но пока совпадает с текущим
        /// </summary>
        [XmlAttribute]
        private string ИдФайлИсх
        {
            get { return ИдФайл; }
        }

        /// <summary>
        /// В реальных версиях дб что то другое, но пока совпадает с текущим
        /// </summary>
        [XmlAttribute]
        private string ИдФайлПерв
        {
            get { return ИдФайл; }
        }


        /// <summary>
        /// Общее количество файлов данных, передаваемых в составе пакета для приема.
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        private string КолФайл
        {
            get { return Data != null ? Data.КолФайл : String.Empty; }
        }

        /// <summary>
        /// Номер файла данных, передаваемого в составе пакета.
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        private string НомФайл
        {
            get { return Data != null ? Data.НомФайл : String.Empty; }
        }

        #endregion

        #region Элементы

        private Документ _документ;
        /// <summary>
        /// The element is made by factory on first access and stored in _документ, so later reads
        /// return the same instance.
        /// </summary>
        public Документ Документ { get { return factory<Документ>(ref _документ, Data); } }

        #endregion

        #region Реализация

        public Файл() : base() { }
         
        /// <summary>
        /// The base initialisation runs first so that Data is available before Документ is built
        /// from it.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(Документ);
        }

        protected override void fillAttribs()
        {
            // The XML Schema instance namespace is declared first so the root element carries it
            // before the other attributes.
            AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance", true);
            AddAttrib("ИдФайл", ИдФайл, true);
            AddAttrib("ВерсПрог", ВерсПрог, true);
            AddAttrib("ВерсФорм", ВерсФорм, true);
            AddAttrib("ИдФайлИсх", ИдФайлИсх, true);
            AddAttrib("ИдФайлПерв", ИдФайлПерв, true);
            AddAttrib("КолФайл", КолФайл, true);
            AddAttrib("НомФайл", НомФайл, true);
        }
        #endregion
    }
}
