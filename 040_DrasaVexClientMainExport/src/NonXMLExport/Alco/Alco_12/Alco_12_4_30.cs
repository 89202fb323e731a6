/*
 * Stringers for the 4.30 layout. NoXMLStringerAlco30 gives its subclasses Data typed as
 * ExportDataAlco500_30, and Файл is the root element. Файл writes ДатаДок, ВерсФорм and НаимПрог
 * as attributes. After the base init it adds ФормаОтч, Справочники and Документ as children in
 * that order, each created through factory and kept in its field.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12
{
    public class NoXMLStringer500 : alcoNoXMLStringer
    {

    }

    public class NoXMLStringerAlco30 : NoXMLStringer500
    {
        /// <summary>
        /// The cast uses as, so Data is null when the export data is of another type, and member
        /// access on it then throws NullReferenceException.
        /// </summary>
        protected new ExportDataAlco500_30 Data
        {
            get { return _exportData as ExportDataAlco500_30; }
        }

    }
}

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30
{
    public class Файл : alcoFileStringer500_30
    {
        #region Properties

        private string датаДок;

        private ФайлВерсФорм версФорм;

        private string наимПрог;

        private ФормаОтч формаОтч;

        private Справочники справочники;
        private Документ документ;

        public ФормаОтч ФормаОтч
        {
            get { return factory<ФормаОтч>(ref формаОтч, Data); }
        }

        public Справочники Справочники
        {
            get { return factory<Справочники>(ref справочники, Data); }
        }

        public Документ Документ
        {
            get { return factory<Документ>(ref документ, Data); }
        }



        public string ВерсФорм
        {
            get { return Data.ВерсФорм; }
        }

        public string ДатаДок
        {
            get { return Data.ДатаДок; }
        }

        /// <summary>
        /// Only the program version is escaped through ecranedString; the date and form version are
        /// passed as they are.
        /// </summary>
        public string НаимПрог
        {
            get { return ecranedString(Data.ВерсПрог); }
        }
        #endregion

        protected override void fillAttribs()
        {
            AddAttrib("ДатаДок", ДатаДок, true);
            AddAttrib("ВерсФорм", ВерсФорм, true);
            AddAttrib("НаимПрог", НаимПрог, true);
        }

        /// <summary>
        /// The base init runs before the three children are added.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(ФормаОтч);
            addSubElement(Справочники);
            addSubElement(Документ);
        }
    }
}
