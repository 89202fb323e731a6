/*
 * Supplies a report engine, through IPrnProvider, with the data and print templates of one
 * reporting document. Each constructor picks a source: a navigator slot, a document id with
 * dynamic-list parameters, or big-data row parameters. It then fetches a DocumentPrintingInfo
 * through the CSLA DataPortal into static properties, so those values belong to whichever instance
 * was built last. Template methods search the client template folder for files named after the
 * document's form number. Value, count and part lookups go to RetrivingData or, for big data, to a
 * BigDataProvider. Separate members check for and start PDF417 barcode printing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Csla;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.Main.PrintDoc.Containers;
using DrasaVex.Client.Main.PrintDoc.Forms;
using DrasaVex.Client.Main.PrintDoc.Forms.DialogControl;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Document.Criteria;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.DocumentPrinting.Criteria;
using DrasaVex.Domain.DocumentPrinting.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportStream.Info;
using RENBERIO.Report;

namespace DrasaVex.Client.Main.PrintDoc
{
    /// <summary>
    /// Constructors do all the fetching, so every IPrnProvider call afterwards works on data that
    /// is already loaded; none of the methods reload it.
    /// </summary>
    public class PrintingDoc : IPrnProvider
    {
        /// <summary>
        /// Set only by the dynamic-list constructor; while it is null, GetPfrPart passes no
        /// subdocument filter and GetParameters falls through to null.
        /// </summary>
        private readonly DynamicListPrintParameters _dynamicList;
        public readonly BigDataRowPrintParameters BigDataParams;
		/// <summary>
		/// Resolved from the service locator when the instance is created, so a container must
		/// already be registered before any constructor runs.
		/// </summary>
		private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
		/// <summary>
		/// Static and shared by all instances: each constructor first clears it and then replaces
		/// it, so an older PrintingDoc that reads it sees the newest document.
		/// </summary>
		internal static DocumentPrintingInfo DocPrintInfo { get; set; }
        /// <summary>
        /// Parallel lists built from the document's cells: index i in Keys, Values and IsEdited all
        /// describe the same cell. The big-data constructor never rebuilds them.
        /// </summary>
        internal static CellContainer Cells;
        internal static OiDataList<Domain.Document.Info.Dynamic.Dynamic> Dynamic { get; set; }
	    public bool BanPdf417Print, BanApiDiadocKonturruPdf;
        public static LegalPersonInfo PersonInfo { get; set; }
        private readonly NavigatorReportSlotInfo _slot;
        private readonly bool _isGroupPrinting;
        private string _docFormNum;
        private static string _pathToXml;
        private static StreamWriter fs;
        /// <summary>
        /// Only the big-data constructor sets this; GetBigPart prefers it over RetrivingData
        /// whenever it is non-null.
        /// </summary>
        private BigDataProvider bdProvider;

        static PrintingDoc()
        {
            // Every template path is built from the client's template folder (Templates, where
            // B2DocumentManager reads the main templates); PrintTemplate is a subfolder of it.
            _pathToXml = Application.StartupPath + "\\" + DrasaVex.Core.Properties.Settings.Default.MainTemplatePath + "\\";
        }
        /// <summary>
        /// Для больших данных
        /// </summary>
        /// <param name="bigDataParams"></param>
        public PrintingDoc(BigDataRowPrintParameters bigDataParams)
        {
            // The parameters are stored before the slot lookup and fetch because both read their
            // ids from this object.
            BigDataParams = bigDataParams;
            // The slot is still needed after the fetch: ExportToImnsFormat,
            // CanPrintDocumentByPDF417 and PrintDocumentByPDF417 read its DocumentId and
            // ExportFormatType.
            _slot = NavigatorReportSlotInfo.GetObject(BigDataParams.DocumentId);
            // Unlike the other constructors, this one skips the not-completed warning and the wait
            // form and leaves Cells and Dynamic untouched.
            GetDocumentDataBd();
        }

        /// <summary>
        /// Builds the provider for a document picked from a dynamic list; the list parameters later
        /// narrow GetPfrPart to their subdocument ids.
        /// </summary>
        public PrintingDoc(Guid docId,DynamicListPrintParameters dynamicList)
        {
            _dynamicList = dynamicList;
            _slot = NavigatorReportSlotInfo.GetObject(docId);
            GetDocumentData(_slot);
            Cells = new CellContainer();
            Dynamic = new OiDataList<Domain.Document.Info.Dynamic.Dynamic>();
            // Each list is projected from the same cell sequence in the same order, which keeps
            // the three lists aligned index by index.
            Cells = new CellContainer{ Keys = DocPrintInfo.Document.Cells.Select(k => k.Key).ToList(), Values = DocPrintInfo.Document.Cells.Select(k => k.Value).ToList(), IsEdited = DocPrintInfo.Document.Cells.Select(k => k.IsEdited).ToList() };
            Dynamic = DocPrintInfo.Document.Dynamics;
        }

        /// <summary>
        /// Обычный конструктор
        /// </summary>
        /// <param name="slot">Блок отчетного документа</param>
        /// <param name="isGroupPrinting">Групповая печать</param>
        public PrintingDoc(NavigatorReportSlotInfo slot, bool isGroupPrinting = false)
        {
	        // The slot and flag are stored before CheckAndWarning because the warning check reads
	        // _isGroupPrinting.
	        _slot = slot;
            _isGroupPrinting = isGroupPrinting;
            
                // Can throw when the user declines to print an unfinished document; construction
                // then stops before any data is fetched.
                CheckAndWarning(slot);

                GetDocumentData(slot);
            
                // Cells and Dynamic keep the previous document's values unless the fetch left
                // DocPrintInfo set.
                if (DocPrintInfo != null)
                {
                    Cells = new CellContainer { Keys = DocPrintInfo.Document.Cells.Select(k => k.Key).ToList(), Values = DocPrintInfo.Document.Cells.Select(k=>k.Value).ToList(), IsEdited = DocPrintInfo.Document.Cells.Select(k => k.IsEdited).ToList() };
                    Dynamic = DocPrintInfo.Document.Dynamics;
                }
        }

        /// <summary>
        /// Fetches print data for the big-data case; the receiver id always comes from the report
        /// stream, with no fallback to a slot office.
        /// </summary>
        private void GetDocumentDataBd()
        {
            if (DocPrintInfo != null)
                DocPrintInfo = null;
            // The report stream is fetched only to get its ReceiverId for the criteria.
            var reportStreamInfo = DataPortal.Fetch<ReportStreamInfo>(BigDataParams.ReportStreamId);
            var criteria = new DocumentPrintingCriteria(BigDataParams.DocumentId, BigDataParams.TaxPayerId, reportStreamInfo.ReceiverId,BigDataParams.ReportStreamId, false, null);
           
			DocPrintInfo = DataPortal.Fetch<DocumentPrintingInfo>(criteria);
            _docFormNum = DocPrintInfo.Document.DocFormNum;
            // The provider is positioned on one table, part and row from the parameters, so
            // GetBigPart serves only that slice.
            bdProvider = new BigDataProvider(BigDataParams.DocumentId, BigDataParams.DbName, BigDataParams.TableNo, BigDataParams.PartNumber, BigDataParams.RowNumber);
        }

        /// <summary>
        /// Shows a confirmation only for an in-progress document printed on its own; group printing
        /// and finished documents pass straight through.
        /// </summary>
        private void CheckAndWarning(NavigatorReportSlotInfo slot)
        {
            // This if has no braces and governs the whole switch; setting values other than the
            // two cases leave the switch without doing anything.
            if (slot.DocStatus == DocumentStatus.InProgress && !_isGroupPrinting)
            switch (LocalSettings.Instance.PrintWarningDocumentNotCompleted)
            {
                case PrintWarningDocumentNotCompleted.NoWarning:
                    return;

                // When CanContinue returns false, the exception below ("printing stopped by the
                // user") reaches the constructor's caller.
                case PrintWarningDocumentNotCompleted.AlwaysWarning:
                    var wr = new WarningRequest();
                    bool isNeedToDelete = wr.CanContinue();
                    if (!isNeedToDelete)
                        throw new Exception("Печать остановлена пользователем");
                    break;
            }
        }

        /// <summary>
        /// Builds criteria from the slot, fetches DocumentPrintingInfo under a wait form, then
        /// records the form number that every template lookup uses.
        /// </summary>
        private void GetDocumentData(NavigatorReportSlotInfo slot)
		{

			if (DocPrintInfo != null)
			    DocPrintInfo = null;

            ReportStreamInfo resStreamInfo = DataPortal.Fetch<ReportStreamInfo>(slot.ReportStreamId);
		    // A null DocumentId or TaxPayerId stays Guid.Empty in the criteria instead of failing
		    // the cast.
		    var documentId = new Guid();
		    if (slot.DocumentId!=null)
		        documentId = (Guid)slot.DocumentId;
		    var taxPayerId = new Guid();
		    if (slot.TaxPayerId != null)
		        taxPayerId = (Guid)slot.TaxPayerId;
		    // The slot's office wins when set; a slot with Guid.Empty falls back to the report
		    // stream's receiver, as the big-data path always does.
		    var stateAgencyOfficeId = slot.StateAgencyOfficeId == Guid.Empty
                ? resStreamInfo.ReceiverId
                : slot.StateAgencyOfficeId;
			var criteria = new DocumentPrintingCriteria(documentId, taxPayerId, stateAgencyOfficeId, slot.ReportStreamId, true, null);
			// The wait form is created per fetch and disposed in the finally block, so a failed
			// fetch does not leave it open.
			var splashScreenManager = new SplashScreenManager(null, typeof(WaitForm5), true, true) { ClosingDelay = 500 };
			// The wait form is closed when the fetch ends, whether or not it succeeds.
			splashScreenManager.ShowWaitForm();
			try
			{
				splashScreenManager.SetWaitFormDescription("Идет обработка данных..");

				DocPrintInfo = DataPortal.Fetch<DocumentPrintingInfo>(criteria);
			}
			finally
			{
				splashScreenManager.CloseWaitForm();
				splashScreenManager.Dispose();
			}
			// Reached only when the fetch succeeded; an exception from DataPortal propagates after
			// the wait form has closed.
			_docFormNum = DocPrintInfo.Document.DocFormNum;
		}

        private void CheckRsv()
        {
            if (!HasPfrPart())
                return;
            var ndflProv = (IPfrPrintProvider)GetPfrPart("РСВ");
            int n = ndflProv.GetSubdocCount();


            var Values = new Dictionary<object, object>();

            var strs = new List<string> { "Имя", "Отчество", "Фамилия", "НомерСведения", "НомерКорректировки" };

            var vals200 = new List<int> { 200, 201, 202, 203, 206, 210, 211, 221, 222, 223 };
            var vals300 = new List<int> { 501, 502, 503, 504, 505, 506, 507, 508, 509, 510, 511, 512, 513, 514, 515, 516, 517, 701, 702, 703, 704, 705, 706, 707, 708, 709 };

            for (int i = 0; i < 1; i++)
            {
                ndflProv.SetSubdoc(i);
                foreach (var item in vals200)
                    Values.Add(item, ndflProv.GetScalarValue((PfrKey)item));
                foreach (var item in strs)
                    Values.Add(item, ndflProv.GetValue(item));
                foreach (var item in vals300)
                    Values.Add(item, ndflProv.GetValue((PfrKey)item));

                int rows = ndflProv.GetCount((PfrKey)500);
                Values.Add(500, rows);

                int rowsRectification = ndflProv.GetCount((PfrKey)700);
                Values.Add(700, rowsRectification);
            }
        }

        private void CheckSzvm()
        {
            if (!HasPfrPart())
                return;
            var ndflProv = (IPfrPrintProvider)GetPfrPart("СЗВМ");
            int n = ndflProv.GetSubdocCount();
            ndflProv.SetSubdoc(0);

            object LastName = ndflProv.GetValue("Имя"),
                Name = ndflProv.GetValue("Отчество"),
                Sur = ndflProv.GetValue("Фамилия"),
                Snils = ndflProv.GetValue("СНИЛС"),
                Inn = ndflProv.GetValue("ИНН"),
                Tform = ndflProv.GetValue("Тип формы"),
                Year = ndflProv.GetValue("Год"),
                Mounth = ndflProv.GetValue("Месяц"),
                Tip = ndflProv.GetValue("");
        }

        private void CheckPersuch()
        {
            var st = new Stopwatch();
            st.Start();
            if (!HasPfrPart())
                return;
            var ndflprov = (IPfrPrintProvider)GetPfrPart();

            var values2 = new List<int> { 1002, 1003, 1004, 1005, 1006, 9999, };

            values2.Select(item => (object)ndflprov.GetStaticValue((PfrKey)item).ToString()).Cast<string>().ToList();

            var values = new List<int>();

            values.Add(400); values.Add(403);

            values.Add(201);
            values.Add(202);
            values.Add(203);
            values.Add(204);
            values.Add(400);

            values.Add(400);

            int n = ndflprov.GetSubdocCount();

            var Sur = ndflprov.GetValue("Фамилия");
            var innppl = ndflprov.GetValue(PfrKey.NdflInn);
            var ppm = st.ElapsedMilliseconds;

            ndflprov.SetSubdoc(0);
            Sur = ndflprov.GetValue("Фамилия");
            innppl = ndflprov.GetValue(PfrKey.NdflInn);
            ppm = st.ElapsedMilliseconds;

            ndflprov.SetSubdoc(1);
            Sur = ndflprov.GetValue("Фамилия");
            innppl = ndflprov.GetValue(PfrKey.NdflInn);
            ppm = st.ElapsedMilliseconds;

            ndflprov.SetSubdoc(2);
            Sur = ndflprov.GetValue("Фамилия");
            innppl = ndflprov.GetValue(PfrKey.NdflInn);

            if (ndflprov.SetSubdoc(0))
            {
                for (int i = 0; i <= 4; i++)
                    ndflprov.GetValue(PfrKey.NdflBirthDate, (PfrKey)i);

                ndflprov.GetScalarValue(PfrKey.ТипЗаписиПризнак);
                ndflprov.GetScalarValue(PfrKey.NdflInn);
                ndflprov.GetScalarValue(PfrKey.СтатусЗастрахованного);
                ndflprov.GetScalarValue(PfrKey.КоличествоСуммСтажаЗаЯнварьФевраль);
                ndflprov.GetScalarValue(PfrKey.КоличествоСуммСтажаЗаМартАпрель);
                ndflprov.GetScalarValue(PfrKey.КоличествоСуммСтажаЗаМайИюнь);

                var n500 = ndflprov.GetCount(PfrKey.ДанныеЗастрахованногоЛица_Кол);
                for (int i = 0; i < n500; i++)
                {
                    ndflprov.GetValue(i, PfrKey.ДанныеЗастрахованногоЛица_Дата);
                    ndflprov.GetValue(i, PfrKey.ДанныеЗастрахованногоЛица_ИдМер);

                    int n600 = ndflprov.GetCount(i, PfrKey.ВидМероприятия_Кол);
                    for (int j = 0; j < n600; j++)
                    {
                        (ndflprov.GetValue(i, j, PfrKey.ВидМероприятия_ДатаНачала)).ToString();
                        ndflprov.GetValue(i, j, PfrKey.ВидМероприятия_ДатаОкончания).ToString();
                        ndflprov.GetValue(i, j, PfrKey.ВидМероприятия_Количество).ToString();

                        int n62 = ndflprov.GetCount(i, j, PfrKey.КоличествоСуммСтажаЗаПериод_Кол);
                        for (int k = 0; k < n62; k++)
                        {
                            ndflprov.GetValue(i, j, k, PfrKey.КоличествоСуммСтажаЗаПериод_Год).ToString();
                            ndflprov.GetValue(i, j, k, PfrKey.КоличествоСуммСтажаЗаПериод_Стаж).ToString();
                        }
                    }
                }
            }
            var el = st.ElapsedMilliseconds;
        }

        private void Example()
        {
            var isCommentKey = GetAttribute("ПО.Версия");                                                           // VariableVersion,IsComment
            var curnalo = GetAttribute("НО.Код");                                                                   //CurrentNalog

            var rpd = GetAttribute("ЮрПредставитель");                                                              // IsRepresentativePayer. в ФН тоже

            var imgsigrpj1 = GetAttribute("ПодписьЮрПредс");                                                        //IsSignLegalRepresentative
            var imgsigrpj2 = GetAttribute("ПодписьПредс");                                                          //IsSignRepresentative
            var civilinn = GetAttribute("Представитель.Адрес.Индекс");                                              //Fl_Index
            var docspds = GetAttribute("Представитель.Паспорт.Серия");                                              //Fl_PasSeria
            var valoffcode = GetAttribute("ЕдиницаИзмеренияПоОКЕИ.ОКЕИ");                                           //ValueOfficeCode
            var post = GetAttribute("ЮЛ.ГлавныйБухгалтер.Должность");                                               //PostGlavTxpYl
            var docsglbuhser = GetAttribute("ЮЛ.ГлавныйБухгалтер.Паспорт.Серия");                                   //DocSglBuhSeries
            var yul2 = GetAttribute("КПП");                                                                         //YL_KPP           
            var yul3 = GetAttribute("ЮЛ.ИностраннаяОрг.Наименование");                                              //FL_ForeignOrgName
            var pfr1 = GetAttribute("ПФР.ЗаСебя");                                                                  //PfrOnYouSelf     
            var pfr2 = GetAttribute("ПФР");                                                                         //PFR
            var pbyul1 = GetAttribute("ПБОЮЛ.РегНом_вКГРКО");                                                       //PBYL_RegnumVKGRKO
            var pbyul2 = GetAttribute("ПБОЮЛ.ПорНом_вКГРКО");                                                       //PBYL_PornumVKGRKO
            var buyl1 = GetAttribute("ЮЛ.РегНом_вКГРКО");                                                           //BuhgYL_RegnumVKGRKO
            var buyl2 = GetAttribute("ЮЛ.ПорНом_вКГРКО");                                                           //BuhgYL_PornumVKGRKO
            var imgsigrpjsp = GetAttribute("Bool.ПодписьПредс");                                                    //IsImageSignRepresentativeSp
            var ofr = GetAttribute("ОФР.ВидЗаявителя");                                                             //OFR_TAXPAYER_KIND
            var imgsigruj = GetAttribute("ЮрПредставитель");                                                        //ImgSignRepLegal
            var imgsigbh = GetAttribute("ПодписьБух");                                                              //ImgSignGlBuh
            var imgsigrpjul = GetAttribute("ПодписьЮрПредс");                                                       //IsImageSignLegalRepresentativeUl
            var imgsigruk = GetAttribute("ПодписьРук");                                                             //IsImageSignHeadOrg         
            var fss1 = GetAttribute("РегНомерФСС.ЗаСебя");                                                          //РегНомерФСС.ЗаСебя (имя аттрибута)
            var fss2 = GetAttribute("РегНомерФСС");                                                                 //РегНомерФСС (имя динамика) //FSS_Z_S        
            var zipindexul = GetAttribute("ЮЛ.АдресЮр.Субъект.Кладр");                                              //ZipIndexYL
            var numinstencel = GetAttribute("НомерЭкземпляра");                                                     //NumInstence
            var post2f = GetAttribute("Представитель.Должность");                                                   //POST2F	Должность представителя
            var gidxtxpo = GetAttribute("Представитель.Доверенность.GUID");                                         //GIDXTXPO
            var gidxgb = GetAttribute("ГлавныйБухгалтер.Доверенность.GUID");                                        //GIDXGB
            var gidxispol = GetAttribute("Исполнитель.Доверенность.GUID");                                          //GIDXISPOL  
            var gidxruk = GetAttribute("Руководитель.Доверенность.GUID");                                           //GIDXRUK      
            var gidxoul = GetAttribute("ЮЛ.ГлавныйБухгалтер.Доверенность.GUID");                                    //GIDXOUL

            var s1 = RetrivingData.MutateKeyToB2N("9005Wn000178", 0, 0);

            foreach (var dyn in DocPrintInfo.Document.Dynamics.Where(a => a.Type == 2 && a.RowKey == "080001100000"))
            {

            }
        }

        /// <summary>
        /// Reports whether a form has any print template. Example: form "995" matches PrintTemplate
        /// files like "995p1.xml"; with none, the PDF417 template check for that form and begin
        /// date decides.
        /// </summary>
        public static bool PresentPrintTemplete(string docFormNum, DateTime beginDate)
        {
            // _pathToXml already ends with a backslash, so this yields "<startup>\<template
            // folder>\PrintTemplate\".
            var pathToXml = _pathToXml + "PrintTemplate\\";
            // A missing folder returns false right away, before the PDF417 template check is
            // reached.
            if (!Directory.Exists(pathToXml))
			{
				return false;
			}
            var files = Directory.GetFiles(pathToXml, docFormNum + "p*.xml");
            return files.Any() || TemplateProvider.Has417Template(docFormNum, beginDate);
        }

		public static void PreviewMechanic()
		{
			var b2wdoc = new OiXMLDoc();
            var filePath = Application.StartupPath;
		}

        #region IPrnProvider Members

        /// <summary>
        /// Loads the form's main template "&lt;form&gt;.xml" from the template root, not from
        /// PrintTemplate.
        /// </summary>
        public object DocXML()
        {
            var doc = new XmlDocument();
            var pathToXml = _pathToXml;
            var docName = _docFormNum + ".xml";
            var fullDocName = pathToXml + docName;

            try
            {
                doc.Load(fullDocName);
            }
            catch (Exception)
            {
                // Any load failure, such as a missing or malformed file, makes the method return
                // null instead of throwing.
                doc = null;
            }

            return doc;
        }

        /// <summary>
        /// Gathers the print templates matching "&lt;form&gt;p*.xml", following a link attribute
        /// where a file only points to another template.
        /// </summary>
        public object PrintXML()
        {
            var collDoc = new Collection<XmlDocument>();
            var pathToXml = _pathToXml + "PrintTemplate\\";
            // No existence check is done here, so Directory.GetFiles throws if the PrintTemplate
            // folder is absent.
            var files = Directory.GetFiles(pathToXml, _docFormNum + "p*.xml");

            // With no matching files the result is null, not an empty collection; when files
            // exist, collDoc stays non-null.
            if (files.Length == 0)
                collDoc = null;

            foreach (var file in files)
            {
                try
                {
                    var doc = new XmlDocument();
                    doc.Load(file);

                    // A file whose root is TemplateDoc with a non-empty Link is replaced by the
                    // linked file. Example: Link="995p0" loads "PrintTemplate\995p0.xml" in its
                    // place.
                    var tn = (XmlElement)doc.SelectSingleNode("TemplateDoc");
                    if (tn != null)
                    {
                        // Typed dynamic, so the comparison with "" is resolved at run time on the
                        // string GetAttribute returns; a missing attribute gives "".
                        dynamic templeteAlias = tn.GetAttribute("Link");
                        if (templeteAlias != "")
                        {
                            doc = new XmlDocument();
                            // If this load fails, the catch below skips the whole entry, so
                            // neither the linking file nor the target is added.
                            doc.Load(pathToXml + templeteAlias + ".xml");
                        }
                    }

                    if (collDoc != null)
                        collDoc.Add(doc);

                }
                catch (Exception)
                {
                }
            }
            return collDoc;
        }

        /// <summary>
        /// Same search as PrintXML but for "&lt;form&gt;d*.xml" files, without link resolution;
        /// unreadable files are skipped and an empty match returns null.
        /// </summary>
        public object PrintDxml()
        {
            var collDoc = new Collection<XmlDocument>();
            var pathToXml = _pathToXml + "PrintTemplate\\";
            var files = Directory.GetFiles(pathToXml, _docFormNum + "d*.xml");

            if (files.Length == 0)
                collDoc = null;

            foreach (var file in files)
            {
                try
                {
                    var doc = new XmlDocument();
                    doc.Load(file);
                    if (collDoc != null)
                        collDoc.Add(doc);

                }
                catch (Exception)
                {
                }
            }
            return collDoc;
        }

        public object GetValueByKey(string aKey, int aCellKey, bool aSetDefault = true)
        {
            return null;
        }

        /// <summary>
        /// Table counts come from GetDynamicCount and row counts from GetTotalRowsCount; any other
        /// count type leaves res at 0.
        /// </summary>
        public uint GetDynamicCount(string aKey, EnDynamicCount aType)
        {
            uint res = 0;

            if (aType == EnDynamicCount.dcTable)
                res = RetrivingData.GetDynamicCount(aKey);
            else if (aType == EnDynamicCount.dcRow)
                res = RetrivingData.GetTotalRowsCount(aKey);

            // The floor of 1 means a layout always gets at least one table or row. Example: a
            // table with 0 rows reports 1.
            return Math.Max(1, res);
        }

        /// <summary>
        /// Same as the overload above, except that row counts are taken for the table at
        /// aIndexTable (the first table by default).
        /// </summary>
        public uint GetDynamicCount(string aKey, EnDynamicCount aType, int aIndexTable = 0)
        {
            uint res = 0;

            if (aType == EnDynamicCount.dcTable)
                res = RetrivingData.GetDynamicCount(aKey);
            else if (aType == EnDynamicCount.dcRow)
                res = RetrivingData.GetTotalRowsCount(aKey, aIndexTable);

            return Math.Max(1, res);
        }

        public object GetAttribute(string aAttrKey, object aDefault = null)
        {
            return RetrivingData.GetAttribute(aAttrKey);
        }

        /// <summary>
        /// Получить "человекочитаемое" значение по ключу
        /// </summary>
        /// <param name="aKey">ключ или выражение к ячейке</param>
        /// <param name="aCellKey">Ключ из шаблона ячейки</param>
        /// <param name="aXmlNodeCell">Ссылка на XMLNode данного элемента</param>
        /// <param name="aIndexTable">Индекс таблицы, если ищется Гридовая таблица</param>
        /// <param name="aIndexRow">Индекс строки, если ищется Гридовая таблица</param>
        /// <returns>Человекочитаемое значение H_</returns>
        public object GetVisualValueByKey(string aKey, int aCellKey, object aXmlNodeCell = null, int aIndexTable = 0, int aIndexRow = 0)
        {
            // The arguments are reordered for RetrivingData: table and row indexes come before the
            // XML node.
            var result = RetrivingData.GetVisualValueByKey(aKey, aCellKey, aIndexTable, aIndexRow, aXmlNodeCell);

            return result;
        }

        public bool IsEmptyTable(string aKeyTbl, int aOff)
        {
            return RetrivingData.IsEmptyTable(aKeyTbl, aOff);
        }

        /// <summary>
        /// Exports the slot's document to a new, uniquely named folder under the system temp path
        /// and returns the first file produced.
        /// </summary>
        public string ExportToImnsFormat()
        {
            // A fresh Guid folder name keeps separate exports from overwriting each other's files.
            var tempPath = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString());
            var result = "";
            var exporter = new Exporter();
            try
            {
				// A slot without a DocumentId skips the export, and the method returns "".
				if (_slot.DocumentId != null)
				{
					if (exporter.ExportDocument((Guid)_slot.DocumentId, tempPath))
					{
					    // Only the first file name is returned, even if the export produced
					    // several.
					    result = exporter.ExportResult.AllFileNames()[0];
					}
					else
					{
						// The exporter's own error text is shown when it has one; otherwise a
						// generic message points the user to the program log. The method then
						// returns "".
						string sMessage = exporter.ExportResult.HasErrorToShow()
							? exporter.ExportResult.GetErrorToShow()
							: "При подготовке данных для печати произошла ошибка.\nБолее подробную информацию можно просмотреть в протоколе работы программы.";
						XtraMessageBox.Show(sMessage, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
            }
            catch
            {
                //ignored
            }
            // Any exception during export is swallowed, so callers see only "" or a file path.
            return result;
        }

        /// <summary>
        /// Проверяет, установлена ли библиотека 
        /// </summary>
        /// <returns></returns>
        public bool IsPDF417LibraryInstalled()
        {
            var result = true;
            try
            {
                // In a 32-bit process the check instantiates the COM class in process; in a 64-bit
                // process it runs a helper executable instead.
                if (!Environment.Is64BitProcess)
                {
                    // With throwOnError set to true, an unregistered ProgID throws here, and the
                    // catch below turns that into false.
                    Type t = Type.GetTypeFromProgID("TAXDOCPrt.TAXDOCPrint", true);
                    var obj = Activator.CreateInstance(t);
                    if (obj == null)
                        result = false;
                }
                else
                {
                    // The helper is asked to check the component with "/iscom"; if it cannot be
                    // started, Process.Start throws and the result is false.
                    var p = Process.Start("Pdf417Print.exe", "/iscom");

                    using (p)
                    {
                        // Polls every 300 ms until the helper exits, with no overall timeout.
                        do
                        {
							//ignored
                        } while (!p.WaitForExit(300));
                        // Exit code 0 means the library is present; any other code means it is
                        // not.
                        result = p.ExitCode == 0;
                    }
                }

            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Requires the slot's export format to be "xml" and a PDF417 template for the form and the
        /// document's begin date, read from the static DocPrintInfo.
        /// </summary>
        public bool CanPrintDocumentByPDF417()
        {
            string formNum = DocPrintInfo.Document.DocFormNum;
            // Form 994 is checked against the 995 template, so a 994 document is allowed PDF417
            // printing whenever a 995 template exists.
            if (formNum == "994")
                formNum = "995";
            return _slot.ExportFormatType == "xml" &&
                TemplateProvider.Has417Template(formNum, DocPrintInfo.Document.BeginDate);
        }

        public bool MayPrintDocumentByPdf417 { get; set; }
        public void PrintDocumentByPDF417()
        {
            // The print form comes from the Unity container on every call; a slot without a
            // DocumentId prints nothing.
            var form = _container.Resolve<IB2StandardPrint>();
			if (_slot.DocumentId != null)
			    form.StandardPrint((Guid)_slot.DocumentId);
        }

        public string GetPDF417ReportName()
        {
            return "Машиночитаемая печатная форма с 2-мерным штрих-кодом PDF417 (от АО ГНИВЦ)";
        }
        #endregion

        #region Большие данные

        public bool HasBigPart()
        {
            return RetrivingData.HasBigPart();
        }
        
        public object GetBigPart()
        {
            // The big-data constructor's provider takes priority; instances built any other way
            // ask RetrivingData for the big part.
            return (bdProvider != null) ? bdProvider : RetrivingData.GetBigPart();
        }

        #endregion

        #region ПФР

        public bool HasPfrPart()
        {
            return RetrivingData.HasPfrPart();
        }

        public object GetPfrPart()
        {
	        // With dynamic-list parameters only their subdocument ids are passed on; otherwise
	        // null is passed and no id filter is applied.
	        List<long> list = ( _dynamicList != null ) ? _dynamicList.SubdocumetIdList : null;
            return RetrivingData.GetPfrPart(list);
        }

        /// <summary>
        /// Same id filtering as the overload above, plus a form alias and a sort type (0 by
        /// default) passed on to RetrivingData.
        /// </summary>
        public object GetPfrPart(string formAlias, int sortType = 0)
        {
            var list = _dynamicList != null ? _dynamicList.SubdocumetIdList : null;
            return RetrivingData.GetPfrPart(formAlias, sortType, list);
        }
        #endregion

        /// <summary>
        /// Returns whichever parameter object the constructor received. Big-data parameters win if
        /// both are set; the slot constructor yields null.
        /// </summary>
        public object GetParameters()
        {
            object ret = null;
            if (BigDataParams != null)
            {
                ret = BigDataParams;
            }
            else if (_dynamicList != null)
            {
                ret = _dynamicList;
            }

            return ret;
        }

        #region тест
        public void TestBd()
        {
			var bdProv=new BigDataProvider(DocPrintInfo.Document.Id,DocPrintInfo.Document.DbName,DocPrintInfo.Document.TableNo);

            int i=bdProv.FindVolume("12");
	        var ii = bdProv.GetSubDocsCountInVolume(i);
	        var s=bdProv.IsVolumeContainAnySubDoc(i);
            var qq=bdProv.GetSubDocsInVolume(i);
            bdProv.GetDate(1,2,0);
            bdProv.GetString(1,3,0);

			bdProv.GetVMoney(1,8,0).ToString();
        }
        #endregion

    }
}
