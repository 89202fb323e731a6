using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Exchange.Excel.ExcelReport
{
    /// <summary>
    /// Класс является оберткой для классов B2ReportPart, XLReportPart, ReportDS
    /// Содержит внутри себя один объект ReportDS, который используется всеми XLReportPart и B2ReportPart объектами.
    /// Задача класса XLSharedDataSourceParts - сформировать ReportDS объект и хранить его для доступа объектов 
    /// XLReportPart и в XLReportPart в методе insertData:value = data.Value("CS7")
    /// </summary>
    public class XLSharedDataSourceParts : B2ReportPart
    {
        private List<B2ReportPart> _parts;
        public List<B2ReportPart> xlParts
        {
            get { return _parts ?? (_parts = new List<B2ReportPart>()); }
        }

        /// <summary>
        /// The factory is called at most once, and only on the first access to Data.
        /// </summary>
        Func<List<bindParserPart>, SharedData> dsFactory;
        SharedData _data;
        public SharedData Data
        {
            get
            {
                // The data source is built from the couples that exist at the first access.
                // Couples added afterwards are not passed to the factory again.
                return _data ??
                    (_data = dsFactory(couples)); 
            }
        }

        /// <summary>
        /// В конструкторе присваивается dsFactory - фабрика, создающая объект SharedData по списку связок.
        /// Также устанавливается массив, который добавляется в список parts
        /// </summary>
        public XLSharedDataSourceParts(Func<List<bindParserPart>, SharedData> dsFactory, B2ReportPart[] parts)
        {
            this.dsFactory = dsFactory;
            // A null array is allowed, and null entries in it are skipped.
            if (null != parts) parts.ForEach(p => { if (null != p) xlParts.Add(p); });
        }

        /// <summary>
        /// Binds a report part to the sheet parser that reads its template.
        /// </summary>
        public void addCouple(XLReportPart part, xlSheetParser parser)
        {
            couples.Add(new bindParserPart() { part = part, parser = parser });
        }

        List<bindParserPart> _couples;
        public List<bindParserPart> couples
        {
            get { return _couples ?? (_couples = new List<bindParserPart>()); }
        }
    }
}
