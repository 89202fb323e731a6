/*
 * Imports a code page 866 text file of colon-separated key:value lines into a report document. A
 * header block is read into a dictionary, checked, and copied onto the document's subject and
 * period data, and then the data lines are written into cells. execExtraImport picks the subclass
 * from the document and runs every step on one reader. prepareExtraImport picks it from the
 * header's КНД value, and impFile must then be set before loadDataSection reopens the file and
 * skips the header. Setting header, impResult and impFile each runs a hook, and afterSetImpFile
 * reads fields that afterSetHeader fills, so the header goes first. Data sections are separated by
 * the lines in signs; each key is looked up in dictPages.allRows to find its page, row group and
 * cell key, and dynamic pages and rows get numbered instances that complete a 28-character cell
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Recognizing;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Interface;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Client.Main.Export.ExtraImpExp.Import {
    public class ExtraImport : Extra {

        /// <summary>
        /// Pairs a header key with an expected value; headerIsValid treats a null value as "must be
        /// present and non-empty" and any other value as "must be present and equal".
        /// </summary>
        public struct KV { 
            public string key;
            public string value; 
            public KV(string key, string value = null) {
                this.key = key;
                this.value = value;
            }
        }

        protected ImportedFile _impFile;
        protected ImportResult _impResult;

        private IDictionary<string, string> data;
        private IDictionary<string, string> _header;


        //===================
        static string[] signs = new string[] { "###", "@@@", "===" };


        #region impFile

        /// <summary>
        /// Assigning impFile fills the document's subject, period and correction data from header
        /// fields, so header must already be set; impDoc also needs _impFile.Parent.Doc to be
        /// non-null.
        /// </summary>
        public ImportedFile impFile
        {
            get { return _impFile; }
            set { 
                _impFile = value;
                afterSetImpFile();
            }
        }

        /// <summary>
        /// Assigning runs afterSetImpResult, which does nothing in this class and is a hook for
        /// subclasses.
        /// </summary>
        public ImportResult impResult
        {
            get { return _impResult; }
            set { 
                _impResult = value;
                afterSetImpResult();
            }
        }

        protected ImportedDocument impDoc { get { return _impFile.Parent.Doc; } }

        /// <summary>
        /// innFL, when present, overrides INNYL, clears Kpp and replaces NaimYLPol with FIO, so a
        /// file with both keeps the innFL values. Example: an Inn of 12 characters gives Nature
        /// PrivatePerson; a non-empty Inn of any other length gives LegalPerson.
        /// </summary>
        protected virtual void afterSetImpFile() { 
            //признаки юр.лица
            if (impDoc.Subjects == null) { 
                impDoc.Subjects = new ExchangeSubjects();
            }

            if (!String.IsNullOrEmpty(INNYL)) {
                impDoc.Subjects.Tp.Inn = INNYL;
                impDoc.Subjects.Tp.Kpp = KPPYL;
            }


            if (!String.IsNullOrEmpty(innFL)) {
                impDoc.Subjects.Tp.Inn = innFL;
                impDoc.Subjects.Tp.Kpp = "";
                this.NaimYLPol = this.FIO;
            }

            if (!String.IsNullOrEmpty(impDoc.Subjects.Tp.Inn)) {
                impDoc.Subjects.Tp.Nature = 12 == impDoc.Subjects.Tp.Inn.Length ? Domain.Enums.PersonNature.PrivatePerson : Domain.Enums.PersonNature.LegalPerson;
            }

            impDoc.Subjects.Receiver.AgencyCode_Imns = IdPol;
            impDoc.Subjects.Doc.Okei = OKEI;
            // An unparsable or missing GodPeriodOtch stores year -1 instead of failing.
            int godpo = 0;
            if (Int32.TryParse(GodPeriodOtch, out godpo)) {
                impDoc.Subjects.Doc.Period.Year = godpo;
            } else {
                impDoc.Subjects.Doc.Period.Year = -1;
            }
            impDoc.Subjects.Doc.Period.Month = periodToB2WMonth();
            // NomerCorr is 0 when the header lacked НомерКорр or held a non-number, because
            // afterSetHeader parses it with TryParse.
            impDoc.Subjects.Doc.CorrectionNum = NomerCorr;
            impDoc.Subjects.Tp.FullName = this.NaimYLPol;
        }

        protected virtual void afterSetImpResult() {
        }

        /// <summary>
        /// An unparsable NomerPeriodOtch counts as 0. Example: PrizPeriodOtch 3 with
        /// NomerPeriodOtch 2 returns Quartal2, while 3 with 5 falls through to OtherInYear.
        /// </summary>
        public virtual B2WMonth periodToB2WMonth() {
            int n = 0;
            Int32.TryParse(NomerPeriodOtch, out n);

            int pp;
            if (Int32.TryParse(PrizPeriodOtch, out pp)) {
                switch (pp) {
                    case 0:
                    case 7:
                    case 8:
                    case 9:
                        break;
                    case 1://месяц
                        // The number is cast directly, so it must equal the underlying value of
                        // the intended B2WMonth member; no range check is made.
                        return (B2WMonth)n;
                    case 3: //квартал
                        switch (n) {
                            case 1: return B2WMonth.Quartal1;
                            case 2: return B2WMonth.Quartal2;
                            case 3: return B2WMonth.Quartal3;
                            case 4: return B2WMonth.Quartal4;
                        }
                        break;
                    case 6: //полугодие
                        // Any number other than 1, including 0 from a failed parse, gives
                        // HalfYear2.
                        return 1 == n ? B2WMonth.HalfYear1 : B2WMonth.HalfYear2;
                    case 2:
                        return B2WMonth.OtherInYear;
                }
            }
            // Reached for codes 0, 7, 8, 9, any unlisted code, an unparsable code, and quarter
            // numbers outside 1 to 4.
            return B2WMonth.OtherInYear;
        }

        #endregion impFile

        #region header
        /// <summary>
        /// Private; setting it copies header values into fields through afterSetHeader.
        /// </summary>
        private IDictionary<string, string> header
        {
            get { return _header; }
            set {
                _header = value;
                afterSetHeader();
            }
        }

        /// <summary>
        /// A key that is absent leaves its field null, because extractHeaderValue clears the out
        /// value first. KND is overwritten with the file's value too, which is why execExtraImport
        /// saves and restores KND around this step.
        /// </summary>
        protected virtual void afterSetHeader() { 
            //идентификатор файла
            this.extractHeaderValue("ИдФайл", out this.idFile);

            //формат файла
            this.extractHeaderValue("ВерсФорм", out this.VersForm);

            //КНД
            this.extractHeaderValue("КНД", out this.KND);

            //период подачи
            this.extractHeaderValue("ГодПериодОтч", out this.GodPeriodOtch);
            this.extractHeaderValue("ПризПериодОтч", out this.PrizPeriodOtch);
            this.extractHeaderValue("НомерПериодОтч", out this.NomerPeriodOtch);

            //налоговый орган
            this.extractHeaderValue("ИдПол", out this.IdPol);

            //ИНН/КПП юр лица
            this.extractHeaderValue("ИННЮЛ", out this.INNYL);
            this.extractHeaderValue("КППЮЛ", out this.KPPYL);

            //код ОКЕИ
            this.extractHeaderValue("ОКЕИ", out this.OKEI);

            //ИННФЛ - сведения о плательщике - физ.лице
            this.extractHeaderValue("ИННФЛ", out this.innFL);
            this.extractHeaderValue("ФИО", out this.FIO);
            string s;
            this.extractHeaderValue("НомерКорр", out s);
            // A missing or non-numeric НомерКорр leaves NomerCorr at 0.
            Int32.TryParse(s, out this.NomerCorr);
            this.extractHeaderValue("НаимЮЛПол", out this.NaimYLPol);
            this.extractHeaderValue("ДокПредст", out this.DocPredst);
        }
        #endregion header

        /// <summary>
        /// The importer class is chosen from impFile.Parent.Doc.Doc, header and data are read in
        /// sequence from one reader, and impFile.Parent.IsImported ends true only when
        /// parseDataSection succeeds.
        /// </summary>
        public static void execExtraImport(ImportedFile impFile, ImportResult impResult, RecognizedData recData = null) {
            ExtraImport extraImp = null;
            Dictionary<string, string> hdr = null;
            using (StreamReader sr = new StreamReader(new FileStream(impFile.FileName, FileMode.Open, FileAccess.Read), Encoding.GetEncoding(866))) {

                // document form number
                DocSlot Doc = impFile.Parent.Doc.Doc;

                //according to document form number create an appropriate instance of class ExtraImport 
                extraImp = (ExtraImport)new factoryImport().createImpExpObject(Doc);

                hdr = readHeader(sr, impResult);
                // KND is saved before the header is applied and restored after it, so
                // headerSectionValidated compares the file's КНД with the instance's own value and
                // not with itself.
                var kndInHdr = extraImp.KND;
                extraImp.header = hdr;
                extraImp.KND = kndInHdr;

                //out to extraImport instance import result and import file
                extraImp.impResult = impResult;
                // impFile is assigned last because afterSetImpFile reads the fields that the
                // header assignment filled.
                extraImp.impFile = impFile;
                impFile.Parent.IsImported = false;
                // A failed check marks the result aborted and leaves the data untouched; otherwise
                // the reader, already past the header's ### line, continues into the data.
                if (!extraImp.headerSectionValidated()) {
                    impResult.Aborted = true;
                    impFile.Parent.IsImported = false;
                } else {
                    impFile.Parent.IsImported = extraImp.parseDataSection(sr);
                }
            }
        }
        /// <summary>
        /// Returns null when the header can't be read, has no КНД, or the factory returns null. The
        /// returned instance has header set but no impFile, which loadDataSection needs.
        /// </summary>
        public static ExtraImport prepareExtraImport(string fileName) {
            Dictionary<string, string> hdr = null;
            using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read), Encoding.GetEncoding(866)))
                hdr = readHeader(sr, null);

            string kND = null;
            if (hdr != null)
                kND = extractHeaderValue("КНД", hdr);

            ExtraImport ei = null;
            if (!String.IsNullOrEmpty(kND)) {
                ei = (ExtraImport)new factoryImport().createImpExpObject(kND);
                if (ei != null)
                    ei.header = hdr;
            }
            return ei;
        }

        /// <summary>
        /// Returns null for an empty key or a key missing from hdr; hdr itself must not be null.
        /// </summary>
        public static string extractHeaderValue(string key, IDictionary<string, string> hdr) {
            string V = null;
            if (!String.IsNullOrEmpty(key))
                if (hdr.ContainsKey(key))
                    V = hdr[key];
            return V;
        }
        /// <summary>
        /// Returns false and leaves V null when the key is empty or missing from the header
        /// property.
        /// </summary>
        protected Boolean extractHeaderValue(string key, out string V) {
            V = null;
            string s = null;
            if (!String.IsNullOrEmpty(key))
                if (header.ContainsKey(key))
                    s = header[key];
            if (null == s)
                return false;
            else 
                V = s;
            return true;
        }

        public static ExtraImport createImporter(ImportResult impResult, StreamReader sr, Dictionary<string, string> hdr, ExportOneOptionsForm.Options aOptions = null) {
            return null;
        }

        /// <summary>
        /// The object returned by the new-report-params task for docID is passed to the load task,
        /// whose result goes into standardReport, and is then returned.
        /// </summary>
        protected override object initReportParams() {
            //создать сохранить незаполненый документ
            object inputPar = mgr.execStandardReportTask(this.docID.ToString(), EnumStandardReportTasks.rtNewReportParams); 
            //получить отчет нового документа
            standardReport = mgr.execStandardReportTask(inputPar, EnumStandardReportTasks.rtLoad);
            return inputPar;
        }

        private void clearDocument() {
            mgr.execStandardReportTask(this.reportParams, EnumStandardReportTasks.rtClear);
        }

        private void logWrite(string msg) {
            string logpath = @"S:\balance_n\Выгрузка\111.txt";
            using (StreamWriter outfile = new StreamWriter(logpath, true)) {
                outfile.WriteLine(msg);
            }
        }


        // 
        // static interface-methods
        public static bool headerIsValid(string aFileName, ImportedFile impFile, IDictionary<string, string> hdr,  KV[] headerKeysValues = null) {

            // Every problem is collected instead of stopping at the first: a null hdr, each
            // missing or empty key, and each value differing from a non-null expected value adds a
            // Critical error to impFile when one is given, and any of them makes the result false.
            // Example: KV("КНД", "A") against a file value "B" records the mismatch message and
            // returns false.
            bool ok = true;
            if (null == hdr) {
                ok = false;
                if (null != impFile)
                    impFile.Errors.Add(new ExchangeError(Enums.ErrorLevel.Critical, errReading, aFileName));
            }
            else if (null != headerKeysValues) {
                foreach (KV kv in headerKeysValues) {

                    string V = extractHeaderValue(kv.key, hdr);
                    if (String.IsNullOrEmpty(V)) {
                        ok = false;
                        if (null != impFile) impFile.Errors.Add(new ExchangeError(Enums.ErrorLevel.Critical, String.Format("В загружаемом файле не заполнен, либо отсутствует параметр {0}.", kv.key), aFileName));
                        continue;
                    }
                    // String.Equals here is ordinal and case-sensitive.
                    if (null != kv.value && !V.Equals(kv.value)) {
                        ok = false;

                        string s = String.Format("Параметр {0} в загружаемом файле имеет значение {1}, не соответствуя {0} для загружаемого документа ({2})", kv.key, V, kv.value);
                        if (null != impFile)
                            impFile.Errors.Add(new ExchangeError(Enums.ErrorLevel.Critical, s, aFileName));
                    }
                }
            }
            return ok;
        }
        /// <summary>
        /// True only when both strings are non-null and equal ordinally; a missing key gives false.
        /// </summary>
        public static bool isParamEQU(IDictionary<string, string> hdr, string paramKey, string valueToCompare) {
            string V = extractHeaderValue(paramKey, hdr);
            return null != valueToCompare && null != V && valueToCompare.Equals(V);
        }

        /// <summary>
        /// Only КНД is checked: it must be present and equal this.KND, and when KND is null only
        /// its presence is required.
        /// </summary>
        private bool headerSectionValidated() {
            string aFileName = impFile.FileName;
            return headerIsValid(aFileName, impFile, header, new KV[] { 
                new KV("КНД", this.KND),
                } );
        }
        /// <summary>
        /// readHeader consumes lines through the ### after КолПокФОтч, leaving sr at the first data
        /// line; the returned map is discarded.
        /// </summary>
        private void skipHeader(StreamReader sr) {
            readHeader(sr, null);
        }

        /// <summary>
        /// Second step of the prepareExtraImport route: reopens impFile.FileName, sets docID from
        /// the document, skips the header and imports the data. impFile must have been assigned
        /// first.
        /// </summary>
        public void loadDataSection() {
            string aFileName = impFile.FileName;

            using (StreamReader sr = new StreamReader(new FileStream(aFileName, FileMode.Open, FileAccess.Read), Encoding.GetEncoding(866))) {
                docID = impFile.Parent.Doc.Doc.ID;
                skipHeader(sr);
                impFile.Parent.IsImported = parseDataSection(sr);
            }
        }

        /// <summary>
        /// No page or row part is passed, so a 12-character docPredstCell is padded with sixteen
        /// zeros and a 28-character one is used as it stands.
        /// </summary>
        private void fixDocPredst() {
            if (!String.IsNullOrEmpty(DocPredst))
                setCellValue(docPredstCell, DocPredst, null, null);
        }

        /// <summary>
        /// The report is cleared, DocPredst written, data read into cells, then saved, in that
        /// order. Any exception in these steps records errReading, aborts impResult and returns
        /// false; saveImport is then skipped, but the clear task has already run. sr.BaseStream
        /// must be a FileStream to supply the file name.
        /// </summary>
        private bool parseDataSection(StreamReader sr) {
            bool importOK = false;
            string aFileName = (sr.BaseStream as FileStream).Name;

            try {
                // Было выполнено обнуление отчета (а по нему обнуление базы) 
                clearDocument();

                fixDocPredst();

                readData(sr);
                saveImport();
                importOK = true;
            }
            catch (Exception) {
                impResult.CommonErrors.Add(new ExchangeError(Enums.ErrorLevel.Critical, errReading, aFileName));
                impResult.Aborted = true;
            }

            return importOK;
        }

        private string errKND;
        private bool kndValid() {
            string s = extractHeaderValue("КНД", header);
            if (String.IsNullOrEmpty(s)) {
                this.errKND = "В загружаемом файле отсктствует КНД документа.";
                return false;
            }
            bool ok = KND.Equals(s);
            if (!ok) 
                this.errKND = String.Format("Несоответствие КНД документа {0} и КНД загружаемого файла {1}.", KND, s);
            return ok;
        }






        /// <summary>
        /// Shared message for every header or data read failure.
        /// </summary>
        static string errReading = "Ошибка чтения данных из файла, либо неверный формат данных";
        class readHeaderException : Exception {
            public readHeaderException() : base() { }
        }

        /// <summary>
        /// Trims each line and skips lines that are empty after trimming, returning null only at
        /// end of stream; callers' IsNullOrEmpty checks therefore only ever see null.
        /// </summary>
        private static string readLine(StreamReader sr) {
            String ln;

            do {
                if ((ln = sr.ReadLine()) == null) {
                    // EOF
                    return null;
                }

                ln = ln.Trim();
            }
            while (String.Empty.Equals(ln));
            return ln;
        }

        /// <summary>
        /// The first non-blank line must have key ИдФайл, then key:value lines follow (section-sign
        /// lines skipped) up to КолПокФОтч, which must be followed directly by ###. Any violation,
        /// including a duplicate key rejected by Dictionary.Add, returns null and, if impResult is
        /// given, adds errReading with the file name.
        /// </summary>
        internal static Dictionary<string, string> readHeader(StreamReader sr, ImportResult impResult) {
            Dictionary<string, string> hdr = new Dictionary<string, string>();
            string ln;
            string K, V;

            try {
                if ((ln = readLine(sr)) == null)
                    throw new Exception();
                extractKeyValue(ln, out K, out V);
                // первый ключ в начале: 
                if (!"ИдФайл".Equals(K))
                    throw new Exception();
                // Reaching end of stream before КолПокФОтч leaves this loop and returns null
                // without adding an error.
                while ((ln = readLine(sr)) != null) {
                    if (signs.Contains<string>(ln)) {
                        // сигнатура раздела документа
                        continue;
                    }
                    extractKeyValue(ln, out K, out V);
                    hdr.Add(K, V);
                    if ("КолПокФОтч".Equals(K)) {
                        // в конце заголовка сигнатура ###
                        if ((ln = readLine(sr)) == null || !signs[0].Equals(ln))
                            throw new Exception();
                        return hdr;
                    }
                }
            }
            catch (Exception) {
                if (null != impResult) { 
                    FileStream fs = sr.BaseStream as FileStream;
                    impResult.CommonErrors.Add(new ExchangeError(Enums.ErrorLevel.Critical, errReading, null != fs ? fs.Name : ""));
                }
            }

            return null;
        }

        // 
        private string pageCode(string mns) {
            if (!String.IsNullOrEmpty(mns) && mns.Length > 9)
                return mns.Substring(0, 9);
            return String.Empty;
        }

        #region struct PageInfo, RowInfo
        /// <summary>
        /// One-entry cache for mnsIndex: the last key looked up and its index.
        /// </summary>
        struct link_mns_idx {
            internal int idx;
            internal string mns;
        }
        link_mns_idx cahe_mns_idx;

        /// <summary>
        /// Immutable position data shared by page and row instances: dynamic flag, report id, page
        /// key and page number.
        /// </summary>
        protected class Nfo {
            string _reportID = "";
            string _pageKey = "";
            int _pageNo = 0;
            bool _isDynamic = true;
            public Nfo(bool isDynamic, string reportID, string pageKey, int pageNo) {
                this._reportID = reportID;
                this._pageKey = pageKey; this._pageNo = pageNo; this._isDynamic = isDynamic;
            } 
            public string reportID { get { return _reportID; } }
            public string pageKey { get { return _pageKey; } }
            public int PageNo { get { return _pageNo; } }
            public bool isDynamic { get { return _isDynamic; } }
        }

        protected class PageInfo : Nfo {
            public PageInfo(bool isDynamic, string reportID, string pageKey, int pageNo) : 
                base(isDynamic, reportID, pageKey, pageNo) {}
            /// <summary>
            /// Page number as eight digits, for example 3 becomes 00000003; setCellValue appends it
            /// after a 12-character cell code.
            /// </summary>
            public string pageCellKeyPart {
                get {
                    return (PageNo).ToString().PadLeft(8, '0');
                }
            }
        }
        protected class RowInfo : Nfo {
            /// <summary>
            /// Fallback row key of twelve zeros.
            /// </summary>
            public const string rc12 = "000000000000";

            int _rowNo;
            string _rowKey = rc12;
            public RowInfo(bool isDynamic, string reportID, string pageKey, int pageNo, string rowKey, int rowNo) : 
                base(isDynamic, reportID,pageKey,pageNo) {
                    this._rowNo = rowNo;
                this._rowKey = extractRowKey(rowKey);}

            /// <summary>
            /// Row group key: the first ten characters of the cell key plus 00, or rc12 when the
            /// key is shorter than 12. Example: 123456789012 becomes 123456789000.
            /// </summary>
            public static string extractRowKey(string cellKey) {
                return (!String.IsNullOrEmpty(cellKey) && 12<= cellKey.Length) ? 
                     String.Concat(cellKey.Substring(0, 10), "00") : RowInfo.rc12;
            }
            public int RowNo { get { return _rowNo; } }
            public string rowKey { get { return _rowKey; } }
            /// <summary>
            /// Row number as eight digits; it follows the page part in the 28-character cell code.
            /// </summary>
            public string rowCellKeyPart {
                get {
                    return (_rowNo).ToString().PadLeft(8, '0');
                }
            }
        }
        #endregion struct PageInfo, RowInfo

        #region struct dynaPageCounter
        /// <summary>
        /// count holds how many times this dynamic page was seen after its first occurrence.
        /// </summary>
        class dynaPageCounter {
            public dictDynaPage dynaPage;
            public int count;
            public dynaPageCounter(dictDynaPage dp) { this.dynaPage = dp; }
        }
        class dynaPageCounters {
            IList<dynaPageCounter> _pgs;
            public IList<dynaPageCounter> dynaPages {
                get {
                    if (null == _pgs)
                        _pgs = new List<dynaPageCounter>();
                    return _pgs;
                }
            }
            /// <summary>
            /// Returns 0 the first time a page is seen and one more on each later call for the same
            /// page, so successive instances of a dynamic page are numbered 0, 1, 2. A null page
            /// throws.
            /// </summary>
            public int addDynaPage(dictDynaPage pg) {
                if (null == pg)
                    throw new Exception("Ошибка динамического листа");
                dynaPageCounter dpc = dynaPages.FirstOrDefault<dynaPageCounter>(c => c.dynaPage == pg);
                if (null == dpc) {
                    dpc = new dynaPageCounter(pg);
                    dynaPages.Add(dpc);
                } else ++dpc.count;
                return dpc.count;
            }
        }
        dynaPageCounters _dpc;
        /// <summary>
        /// Created lazily and kept for the instance's lifetime, so page numbering is not reset
        /// between readData calls.
        /// </summary>
        dynaPageCounters DPC {
            get {
                if (null == _dpc) 
                    _dpc = new dynaPageCounters();
                return _dpc;
            }
        }
        #endregion struct dynaPageCounter

        #region sectionsDictRow
        /// <summary>
        /// Row groups met on the current instance of a dynamic page, compared by reference.
        /// </summary>
        class sectionsDictRow {
            IList<dictRows> _rows;
            public IList<dictRows> ROWS {
                get {
                    if (null == _rows)
                        _rows = new List<dictRows>();
                    return _rows;
                }
            }
            /// <summary>
            /// Returns the group's index, appending the group first if it is new.
            /// </summary>
            public int addROWS(dictRows aRows) {
                int i = indexROWS(aRows);
                if (0 > i) {
                    ROWS.Add(aRows);
                    i = ROWS.Count - 1;
                }
                return i;
            }
            int indexROWS(dictRows aRows) {
                return ROWS.FindIndex(s => ReferenceEquals(aRows, s));
            }
            bool existsROWS(dictRows aRows) {
                int i = indexROWS(aRows);
                return 0 <= i && i < ROWS.Count;
            }
            /// <summary>
            /// True for a group already met on this page instance that is not dynamic; endOfPage
            /// uses it to start a new instance of the page when such a group repeats.
            /// </summary>
            public bool alredyImportedROWS(dictRows aRows) {
                return existsROWS(aRows) && !aRows.isDynamic;
            }
            public void clear() {
                ROWS.Clear();
            }
        }
        #endregion sectionsDictRow

        /// <summary>
        /// The first key of each section selects a row of dictPages.allRows and so a page. A
        /// dynamic page gets a new sheet and number before its sections are written. A dynamic row
        /// group gets a new row, numbered from 0 and raised by one for each following section that
        /// starts with the same key. Example: three consecutive sections starting with the same key
        /// of a dynamic group become rows 0, 1 and 2.
        /// </summary>
        private void readData(StreamReader sr) {
            int rowks = 0;
            string ln = readLine(sr);
            while (null != ln) {
                ++rowks;
                // Section-sign lines between pages are skipped.
                if (signs.Contains<string>(ln)) {
                    ln = readLine(sr);
                    continue;
                }

                string K, V;
                extractKeyValue(ln, out K, out V);

                sectionsDictRow sdr = null;
                
                int idx = String.IsNullOrEmpty(K) ? -1 : mnsIndex(K);
                // An unknown first key leaves dp null, and the exception from reading dp.isDynamic
                // ends the import through parseDataSection's catch.
                dictPage dp = (0 <= idx) ? dictPages.allRows[idx].dictPage : null;
                dictPage dp_Prev = null;
                int pageNo = 0;
                do {
                    PageInfo pi = null;
                    if (dp.isDynamic) {    
                        pageNo = DPC.addDynaPage(dp as dictDynaPage);
                         sdr = new sectionsDictRow();
                        pi = new PageInfo(dp.isDynamic, fReportID, dp.pgCode, pageNo);
                            appendDynaSheet(pi);
                    }
	                RowInfo ri = null;
                    // Each pass handles one section; the loop stops when the next section belongs
                    // to another page, when the data runs out, or when a non-dynamic group repeats
                    // on a dynamic page.
                    while (!endOfPage(dp, idx, sdr)) {
                        var rows = 0 > idx ? null : dictPages.allRows[idx].rows;
                        if (null != sdr) 
                            sdr.addROWS(rows);
                        
                        if (rows.isDynamic) {
                                int rowNo = 0;
                            string cellKey = dictPages.allRows[idx].cellKey;
                            if (null != ri && ri.rowKey.Equals(RowInfo.extractRowKey(cellKey))) rowNo = 1 + ri.RowNo;
                            ri = new RowInfo(dp.isDynamic, fReportID, dp.pgCode, pageNo, cellKey, rowNo);
                                appendDynaRow(ri);
                        }
                        // Writes the section's lines and consumes the sign line that ends it.
                        parceRowSection(sr, V, idx, pi, ri);
	                    // The line after that sign starts the next section; end of data or a
	                    // second sign sets idx to -1, which endOfPage treats as the end of the
	                    // page.
	                    if (string.IsNullOrEmpty(ln = readLine(sr)) || signs.Contains<string>(ln)) {    
                            idx = -1;
                            continue;
		                }
	                    int prev_idx = idx;
                        extractKeyValue(ln, out K, out V);
                        idx = String.IsNullOrEmpty(K) ? -1 : mnsIndex(K);
                        // A different first key restarts row numbering, since only a kept ri
                        // yields RowNo + 1.
                        if (prev_idx != idx) ri = null;
	                }
                    // The do loop repeats only for a dynamic page whose next section maps to the
                    // same page, starting a new sheet instance; otherwise the outer loop takes ln,
                    // which already holds the next section's first line.
                    sdr = null;
                } while (dp.isDynamic && ((dp_Prev=dp) == (dp=getDictPage(idx))));
            }
        }
        
        private dictPage getDictPage(int idx) {
            return 0 <= idx ? dictPages.allRows[idx].dictPage : null;
        }
        private bool endOfRows(dictPage pg, int idx) {
            return false;
        }
        /// <summary>
        /// The page ends when idx is negative or its row maps to another page; on a dynamic page
        /// tracked by sdr, it also ends when the row's group was already met and is not dynamic.
        /// </summary>
        private bool endOfPage(dictPage pg, int idx, sectionsDictRow sdr) {
            bool endPG = false;;
            dictPage ndp = 0 <= idx ? dictPages.allRows[idx].dictPage : null;
            endPG = null == ndp || !(pg == ndp);
            if (!endPG && pg.isDynamic && ndp.isDynamic && null != sdr) {
                dictRows rws = dictPages.allRows[idx].rows;
                endPG =  sdr.alredyImportedROWS(rws);
            }
            return endPG;
        }
        //
        private int mnsIndex(string mnsKey) {
            // The key is searched by mns only when it differs from the cached key; an unknown key
            // caches and returns -1. The key must not be null.
            if (!mnsKey.Equals(cahe_mns_idx.mns)) {
                cahe_mns_idx.idx = dictPages.allRows.FindIndex(ri => mnsKey.Equals(ri.mns));
                cahe_mns_idx.mns = mnsKey;
            }
            return cahe_mns_idx.idx;
        }

        //
        private void parceRowSection(StreamReader sr, string firstValue, int firstIDX, PageInfo pgInfo, RowInfo rwInfo) {
            int idx = firstIDX;
            string V = firstValue;
            bool endTable = false;
            // Each line's value goes to its row's cell key, skipping empty values and rows without
            // a cell key; a key inside the section that is missing from dictPages gives index -1,
            // and the next indexing throws, aborting the import.
            while (!endTable) {
                 string key = dictPages.allRows[idx].cellKey;
                if (!String.IsNullOrEmpty(V) && !String.IsNullOrEmpty(key))
                    setCellValue(key, V, pgInfo, rwInfo);
                string ln = readLine(sr);
                // Since readLine skips blank lines, the section ends only at end of data or at a
                // sign line, which is consumed here.
                endTable = string.IsNullOrEmpty(ln) || signs.Contains<string>(ln);
                if (endTable) continue;
                string K;
                extractKeyValue(ln, out K, out V);
                idx = String.IsNullOrEmpty(K) ? -1 : mnsIndex(K);
            }
        }

        private string findCellCode(string key, out dictPage pg, out dictRows rws) {
            pg=null; rws=null;
            int idx = dictPages.allRows.FindIndex(ri => key.Equals(ri.mns));
            if (0 <= idx && idx < dictPages.allRows.Count) { 
                pg = dictPages.allRows[idx].dictPage;
                rws = dictPages.allRows[idx].rows;
                return dictPages.allRows[idx].cellKey;
            }
            return String.Empty;
        }

        #region интерфейсы вызова методов расширенного уровня KnowledgeBase, ReportsAndDocs, MetaDataManager
        /// <summary>
        /// Registers a new sheet for the dynamic page under its report id and page key.
        /// </summary>
        private void appendDynaSheet(ExtraImport.PageInfo nfo) {
            dynContainer.AddSheet(nfo.reportID, nfo.pageKey, -1);
        }
        /// <summary>
        /// Registers a new row under the report id, page key, page number as text and row group
        /// key.
        /// </summary>
        private void appendDynaRow(ExtraImport.RowInfo nfo) {
            dynContainer.AddRow(nfo.reportID, nfo.pageKey, nfo.PageNo.ToString(), nfo.rowKey, true, -1);
        }

        /// <summary>
        /// A 12-character code is completed with the page part and row part, each eight zeros when
        /// its info is missing; only 28-character codes are written, and any other length is
        /// dropped without notice. Example: 010000000100 with page 2 and no row gives 010000000100
        /// + 00000002 + 00000000.
        /// </summary>
        private void setCellValue(string cellCode, string value, PageInfo pgInfo=null, RowInfo rwInfo=null) {
            string cc = cellCode;
            if (12 == cc.Length)
                cc = cellCode + (null != pgInfo? pgInfo.pageCellKeyPart : "00000000") + 
                      (null != rwInfo?rwInfo.rowCellKeyPart:"00000000");
            if (28 == cc.Length)
                kbContainer.SetValue(cc, value, true, true, false, true);
        }
        /// <summary>
        /// parseDataSection calls this only after all data lines were read without an exception.
        /// </summary>
        protected void saveImport() {
            mgr.execStandardReportTask(this.reportParams, EnumStandardReportTasks.rtSave);
        }
        #endregion

        #region Statics
        /// <summary>
        /// Splits on every colon and keeps the first two parts: A:B:C gives key A and value B, and
        /// a line without a colon gives an empty value.
        /// </summary>
        private static void extractKeyValue(string line, out string K, out string V) {
            K = string.Empty;
            V = string.Empty;
            string[] key_value = line.Split(new char[] { ':' });
            if (key_value.Length > 0) K = key_value[0];
            if (key_value.Length > 1) V = key_value[1];
        }

        /// <summary>
        /// Links each document form number and KND string to its importer class; through
        /// createImpExpObject, execExtraImport looks up by document slot and prepareExtraImport by
        /// the header's KND string.
        /// </summary>
        protected class factoryImport : factoryImpExp {

            protected override FormInfo[] stuffFormInfo() {
                return new FormInfo[] { 
                    new FormInfo { docFormNum = 163, formType = typeof(Import163), KND = "1151024" },
                    new FormInfo { docFormNum = 167,   formType = typeof(Import167), KND = "1151038" },
                    new FormInfo { docFormNum = 174, formType = typeof(Import174), KND = "1151026" },
                    new FormInfo { docFormNum = 278, formType = typeof(Import278), KND = "1110012" },
                    new FormInfo { docFormNum = 291, formType = typeof(Import291), KND = "1151074" },
                    new FormInfo { docFormNum = 223, formType = typeof(Import223), KND = "1151040" },
                };
            }
        }
        #endregion
    }

}
