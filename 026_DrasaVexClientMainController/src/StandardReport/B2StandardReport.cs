/*
 * Builds the in-memory model of one report form for the desktop client: it loads two XML
 * templates, registers their formulas, cell rules and copy settings in shared registries, and then
 * creates the list of report parts. The constructor fixes the order. It resolves the document and
 * report ids, gets the per-report calculation and binding objects keyed by ReportId, and preloads
 * template data unless the report is read-only. For existing documents it merges the stored
 * parameters, runs the precalculation when needed, calls GetReport, and then creates or fetches
 * the DocumentEdit. IsDirty and DynLimits are computed later from the state this sequence leaves
 * behind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Calculate.PreviosCopy;
using DrasaVex.Client.Main.Controller.Pfr.Parts;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.PatternDialog;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Parsing.Others;
using DrasaVex.Client.Main.ViewModel.Pfr;
using DrasaVex.Client.Solver;
using DrasaVex.Core.Exceptions;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.Document.Edit;
using DrasaVex.Domain.Document.Info.Dynamic;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Solver;
using Unity;
using DrasaVex.Client.Main.Controller.Helpers;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Core;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.DocumentLock.Info;
using Csla;
namespace DrasaVex.Client.Main.Controller.StandardReport
{

    public partial class B2StandardReport : IB2StandardReport
    {
        private const string eight = "00000000";
        #region Поля
        /// <summary>
        /// Set from local settings in the constructor; GetReport includes a turn-mode main template
        /// only when its mode equals this value.
        /// </summary>
        private int _documentDataTurnMode;

        /// <summary>
        /// Stays DontChange only until the constructor sets it to No for new documents or to the
        /// stored value for existing ones.
        /// </summary>
        private DocCheckStatus _calcStatus = DocCheckStatus.DontChange;
        private DocumentEdit _document;
        private bool _isVerify;
        private DocCheckStatus _checkStatus;
        private DocCheckStatus _xsdCheckStatus;
        private TrSolvDynResponse _dynLimits;
        #endregion

        #region Свойства

        /// <summary>
        /// Changing this after construction only updates the field; Instance, which was built with
        /// the old value, is not rebuilt.
        /// </summary>
        public int DocumentDataTurnMode
        {
            get { return _documentDataTurnMode; }
            set { _documentDataTurnMode = value; }
        }

        /// <summary>
        /// Reads through ReportPar, so it is only valid once the constructor has assigned
        /// ReportPar; LoadDataStorage relies on this.
        /// </summary>
        public string ReportId { get { return ReportPar.ReportId; } }
        public XElement B2W { get; private set; }
        public XElement B2N { get; private set; }

        public B2Calculate Bc { get; private set; }

        public B2CalculateContextList Cc { get; private set; }
        public B2KeyBindingContainer Bk { get; private set; }
        public B2Report Instance { get; set; }
        public ReportParams ReportPar { get; private set; }
        public B2PreviosCopy Copy { get; private set; }
        public bool IsPrecalc { get; set; }
        public DocumentEdit Document
        {
            get { return _document; }
        }

        /// <summary>
        /// Returns the same ReportParams instance typed as object, so callers that change it change
        /// this report's parameters.
        /// </summary>
        public object getReportParams()
        {
            return ReportPar;
        }

        public DocCheckStatus CalcStatus
        {
            get { return _calcStatus; }
            set { _calcStatus = value; }
        }

        /// <summary>
        /// True when the report is editable and a new report, the document reports itself dirty, or
        /// a non-temporary binding differs from its saved state. Values are compared after
        /// trimming, with null treated as empty, so "12 " against "12" does not count, while "5"
        /// against null does. Deleted bindings and changes to the edited flag also count. Read-only
        /// reports are never dirty.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return (
                           ReportPar.IsNew ||
                           Bk.Bindings.Values.Any(
                               b =>
                               ((b.Value ?? "").Trim() != (b.OldValue ?? "").Trim() ||
                                b.IsEdited != b.IsEditedOld || string.IsNullOrWhiteSpace(b.Value) !=
                                string.IsNullOrWhiteSpace(b.OldValue) || b.IsDeleted) && !b.IsTemp) || Document.IsDirty) &&
                       !ReportPar.Readonly;
            }
        }


        public DocCheckStatus XsdCheckStatus
        {
            get { return _xsdCheckStatus; }
            set { _xsdCheckStatus = value; }
        }

        public TrSolvDynResponse DynLimits
        {
            get
            {
                // Queried lazily and cached. When DocId is set the limits are looked up by
                // document id; otherwise they come from stream, period and form. A null reply is
                // not cached, so the next read queries again.
                if (_dynLimits == null)
                {
                    _dynLimits = !string.IsNullOrEmpty(ReportPar.DocId)
                                 ? new SolverRequest().GetDynamicsLimits(Guid.Parse(ReportPar.DocId))
                                 : new SolverRequest().GetDynamicsLimits(ReportPar.ReportStreamId, ReportPar.PeriodId,
                                                                         ReportPar.DocFormId); 
                }
                return _dynLimits;
            }
        }
        #endregion

        #region Конструкторы

        /// <summary>
        /// Each step depends on the earlier ones. DocId becomes Guid.Empty in test mode, a fresh
        /// Guid for new reports, and the passed id otherwise. ReportId must be set before the keyed
        /// containers are fetched, and Copy must exist before LoadDataStorage registers
        /// previous-copy items. Cancellation through the wait form is checked between the long
        /// steps and raises B2CancelByUserException.
        /// </summary>
        public B2StandardReport(ReportParams rp, SplashScreenManager man = null)
        {
            DocumentDataTurnMode = LocalSettings.Instance.DocumentDataTurnMode;
            ListReport.Add(this);
            B2W = XDocument.Load(rp.MainTemplate).Root;
            B2N = XDocument.Load(rp.AddTemplate).Root;
            ReportPar = rp;
            IsPrecalc = false;
            ReportPar.DocId = rp.IsTestMode ? Guid.Empty.ToString() : rp.IsNew ? Guid.NewGuid().ToString() : rp.DocId;
            ReportPar.ReportId = string.IsNullOrEmpty(rp.ReportId) ? Guid.NewGuid().ToString() : rp.ReportId;
            Bc = B2Calculate.GetOrAddItem(ReportPar);
            Cc = B2CalculateContextList.GetItem(ReportPar.ReportId, ReportPar);
            Bk = B2KeyBindingContainer.GetContainer(ReportPar.ReportId, -1, rp.MainTemplate);
            B2PatternList.Instance.LoadStandartPattern();
            Copy = new B2PreviosCopy(ReportPar);
            if (!ReportPar.Readonly) LoadDataStorage(B2W);                                        
            // Registers dictionaries from a freshly loaded copy of the main template rather than
            // from B2W.
            B2DictionaryContainer.Instance.Registers(XDocument.Load(ReportPar.MainTemplate).Root, ReportPar.ReportId);
            if (B2W != null && B2W.Element("types") != null)
                B2PatternList.Instance.AddPatternList(B2W.Element("types"), ReportPar.ReportId);

            if (!ReportPar.IsNew && !ReportPar.IsTested)
            {
                if (B2LocalContext.WaitFormLocker.IsCanceled)
                    throw new B2CancelByUserException();
                // For stored documents the big-data location, part list and turn parts come from
                // the saved report. CrsBigData is then derived from the form number.
                ReportParams rTemp = LoadReport();

                ReportPar.DbName = rTemp.DbName;
                ReportPar.TableNo = rTemp.TableNo;
                ReportPar.BigParts = rTemp.BigParts;
                ReportPar.IncludeBigData = rTemp.IncludeBigData;
                ReportPar.turnParts = rTemp.turnParts;
                ReportPar.CrsBigData = TemplateUtils.IsOfrCrsBigData(ReportPar.DocFormNum);

            }
            if (B2LocalContext.WaitFormLocker.IsCanceled)
                throw new B2CancelByUserException();
            try
            {
                //если у нас предпросчет уже был, то делать его заново в любом случае не нужно.
                if (!ReportPar.IsTested)
                {
                    // Evaluated as (not yet precalculated and not an INO big-data form) or (an
                    // existing INO big-data form), so new INO big-data reports skip
                    // precalculation. Tested reports skip it entirely.
                    if (!IsPrecalc && !TemplateUtils.IsInoBigData(ReportPar.DocFormNum) ||
                        (!ReportPar.IsNew && TemplateUtils.IsInoBigData(ReportPar.DocFormNum)))
                    {
                        new B2NListCalculate().ListCalculate(ReportPar, Bk, Bc, "precalculate", B2W, man);
                        IsPrecalc = true;
                    }
                }
                if (B2LocalContext.WaitFormLocker.IsCanceled)
                    throw new B2CancelByUserException();
                // Built before the document is created, because GetReport can assign DbName and
                // TableNo for new big-data reports, and these are copied onto the document right
                // after.
                Instance = GetReport();

                if (ReportPar.IsNew)
                {
                    _document = new DocumentEdit
                    {
                        IsNewDocument = ReportPar.IsNew,
                        Id = Guid.Parse(ReportPar.DocId),
                        TaxPayerId = Guid.Parse(ReportPar.TaxPayerId),
                        TypeId = Guid.Parse(ReportPar.DocTypeId),
                        StreamId = ReportPar.ReportStreamId,
                        PeriodId = ReportPar.PeriodId,
                        DocFormId = ReportPar.DocFormId,
                        Unit = ReportPar.UnitDefault
                    };
                    _isVerify = false;
                    CalcStatus = DocCheckStatus.No;
                    _checkStatus = DocCheckStatus.No;
                    _xsdCheckStatus = DocCheckStatus.No;

                }
                else
                {
                    // Existing documents are fetched through CSLA's DataPortal, and the
                    // verification and status flags are taken from the stored document.
                    _document = DataPortal.Fetch<DocumentEdit>(ReportPar.DocId);
                    _isVerify = _document.IsVerified;
                    CalcStatus = _document.CalcStatus;
                    _checkStatus = _document.CheckStatus;
                    _xsdCheckStatus = _document.XsdCheckStatus;
                }
                _document.DbNo = ReportPar.DbName;
                _document.TabNo = ReportPar.TableNo;
            }
            finally
            {
                // Runs even when a cancellation or load error escapes, so the binding container is
                // never left with marking suppressed.
                Bk.IsNotMark = false;
            }
        }
        #endregion

        #region Методы

        #region Инициализация отчетности

        //Предварительно загрузить фомулы, словари и справочники
        public void LoadDataStorage(XElement doc)
        {                    
            // Each template must contain columns and rows elements, and the document must contain
            // a templates element, otherwise a NullReferenceException results. For every cell, a
            // non-blank express or scheme attribute is registered as a Value or Scheme formula,
            // which requires the cell to have a key attribute. Cells with a non-blank key get a
            // B2CellInfo whose ReadOnly is true when enable is missing, "0", or "EQUAL(0)" in any
            // case. A copy_custom value must parse as Int16, otherwise Convert throws.
            foreach (XElement tmpl in doc.Element("templates").Elements("template"))
            {               
                //Предыдущая копия      
                string tmplpc = tmpl.Attribute("previous_copy") != null ? tmpl.Attribute("previous_copy").Value : null;
                // The template key falls back to link_key. A previous-copy item is added only when
                // both the attribute and a key are non-blank.
                string lnk_key = tmpl.Attribute("key") != null ? tmpl.Attribute("key").Value : (tmpl.Attribute("link_key") != null ? tmpl.Attribute("link_key").Value : null);
                // Column visibility is registered only when the visible attribute has more than
                // one character, so a single-character value such as "1" adds no formula.
                if (!string.IsNullOrWhiteSpace(tmplpc) && !string.IsNullOrWhiteSpace(lnk_key))
                    Copy.AddPreviosCopyItem(lnk_key, tmplpc);                       

                //колонки            
                foreach (XElement column in tmpl.Element("columns").Elements("column"))
                {                    
                    //Visible col
                    if (column.Attribute("visible") != null && column.Attribute("visible").Value.Length > 1)
                        B2FormulaList.Instance.AddFormula(new B2Formula
                        {
                            KeyTemplate = column.Attribute("key") != null ? column.Attribute("key").Value : (column.Attribute("link_key") != null ? column.Attribute("link_key").Value : "1"),//по умолчанию первая colgroup или все
                            Attribute = CalculateAttributeEnum.VisibleCol,
                            ReportId = ReportPar.ReportId,
                            Formula = column.Attribute("visible").Value
                        }
                            );
                }
                //строки
                foreach (XElement row in tmpl.Element("rows").Elements("row"))
                {
                    // Dynamic rows mark their group with 2 under ReportId, an underscore and the
                    // first seven characters of the row key. For example, key "ABCDEFGHI" gives
                    // "<ReportId>_ABCDEFG". The key needs at least seven characters or Substring
                    // throws.
                    if (row.Attribute("type") != null && row.Attribute("type").Value == "dynamic" && row.Attribute("key") != null)
                        B2DynamicContainer.Instance.Groups[ReportId + "_" + row.Attribute("key").Value.Substring(0, 7)] = 2;

                    //Ячейки
                    foreach (XElement cell in row.Elements("cell"))
                    {
                        //Формулы
                        if (cell.Attribute("express") != null && !string.IsNullOrWhiteSpace(cell.Attribute("express").Value))
                            B2FormulaList.Instance.AddFormula(new B2Formula
                            {
                                KeyTemplate = cell.Attribute("key").Value,
                                Attribute = CalculateAttributeEnum.Value,
                                ReportId = ReportPar.ReportId,
                                Formula = cell.Attribute("express").Value
                            }
                                );
                        //Схемы контроля 
                        if (cell.Attribute("scheme") != null && !string.IsNullOrWhiteSpace(cell.Attribute("scheme").Value))
                            B2FormulaList.Instance.AddFormula(new B2Formula
                            {
                                KeyTemplate = cell.Attribute("key").Value,
                                Attribute = CalculateAttributeEnum.Scheme,
                                ReportId = ReportPar.ReportId,
                                Formula = cell.Attribute("scheme").Value
                            }
                                );

                        //Словари, справочники, базовая проверка и ссылки  //LINQ не нужно, несмотря на то, что XML-просто файл              
                        if (cell.Attribute("key") != null && !string.IsNullOrWhiteSpace(cell.Attribute("key").Value))
                            B2CellInfoList.Instance.RegisterCell(ReportPar.ReportId,
                                  new B2CellInfo
                                  {
                                      KeyCell = cell.Attribute("key").Value,
                                      ReportId = ReportPar.ReportId,
                                      TypeCell = cell.Attribute("value_type") != null ? cell.Attribute("value_type").Value : null,
                                      DictKey = cell.Attribute("dict_key") != null ? cell.Attribute("dict_key").Value : null,
                                      DictSet = cell.Attribute("dict_set") != null ? cell.Attribute("dict_set").Value : null,
                                      Recalculate = cell.Attribute("recalculate") != null ? cell.Attribute("recalculate").Value : null,
                                      FormatMask = cell.Attribute("format") != null ? cell.Attribute("format").Value : null,
                                      PatternKey = cell.Attribute("pattern_key") != null ? cell.Attribute("pattern_key").Value : null,
                                      PatternData = cell.Attribute("pattern_data") != null ? cell.Attribute("pattern_data").Value : null,
                                      ReadOnly = cell.Attribute("enable") == null || cell.Attribute("enable").Value == "0" ||
                                                                                            cell.Attribute("enable").Value.ToUpper() == "EQUAL(0)"
                                  }
                                  );
                        //Копировать при создании
                        if (cell.Attribute("copy_custom") != null)
                            Copy.AddCopyCustomItem(cell.Attribute("key").Value,
                                                   new CopyCustomElement
                                                   {
                                                       Key = cell.Attribute("key").Value,
                                                       TypeElement = CopyCustomElementEnum.ElCell,
                                                       Value = Convert.ToInt16(cell.Attribute("copy_custom").Value)
                                                   }
                                  );
                        
                    }
                }
                // Dynamic templates mark their group with 1 using only the first two key
                // characters. Assignment by indexer means a repeated key overwrites rather than
                // fails.
                if (tmpl.Attribute("type") != null && tmpl.Attribute("type").Value == "dynamic" && tmpl.Attribute("key") != null)
                    B2DynamicContainer.Instance.Groups[ReportId + "_" + tmpl.Attribute("key").Value.Substring(0, 2)] = 1;
            }
        }
        ///Вычитывание и импровизация
        public B2Report GetReport()
        {            
            // All part lists start empty. Every created part goes into its typed list and also
            // into AllParts, in template order.
            var template = new B2Report
            {
                Caption = ReportPar.DocFormCaption,
                Parts = new List<B2ReportPart>(),
                BigParts = new List<B2ReportBigPart>(),
                PfrParts = new List<B2ReportPfrPart>(),
                CrsParts = new List<B2CrsPart>(),
                AllParts = new List<IB2ReportPart>(),
                Id = ReportPar.ReportId,
                DocId = ReportPar.DocId,
                TemplateB2W = B2W,
                TemplateB2N = B2N,
                IsReadOnly = ReportPar.Readonly,
                FormatMask = B2W.Attribute("format") != null ? B2W.Attribute("format").Value : null,
                ShowThousandsSep = LocalSettings.Instance.ShowThousandsSeparator,
                MinRowHeight = LocalSettings.Instance.MinRowHeight,
                TabMultiLine = LocalSettings.Instance.TabMultiLine,
            };


            // The information block is optional, and each missing child leaves its property null.
            if (B2W.Element("information") != null)
            {
                XElement tmpl;
                tmpl = B2W.Element("information");
                template.NormativeDoc = tmpl.Element("document") != null ? tmpl.Element("document").Value : null;
                template.Instruction = tmpl.Element("instruction") != null ? tmpl.Element("instruction").Value : null;
                template.Recommendation = tmpl.Element("recommendation") != null
                                               ? tmpl.Element("recommendation").Value : null;
            }

            foreach (XElement xmltemplate in B2N.Element("main_templates").Elements("main_template"))
            {
                // int.MinValue means the template sets no turn mode, so it is always included.
                // Other values must match DocumentDataTurnMode.
                int parttemnum = GetTurnModeFromB2NTemplate(xmltemplate);                
                if (parttemnum == int.MinValue || parttemnum == DocumentDataTurnMode)
                {

                    if (xmltemplate.Attribute("type") != null)
                    {
                        var type = xmltemplate.Attribute("type").Value;
                        // The part code is taken from partCode, then from code, then falls back to
                        // an empty string.
                        var partcode = xmltemplate.Attribute("partCode") != null
                                           ? xmltemplate.Attribute("partCode").Value
                                           : xmltemplate.Attribute("code")!=null
                                                 ? xmltemplate.Attribute("code").Value
                                                 : "";
                        var partname = xmltemplate.Attribute("partName") != null
                                          ? xmltemplate.Attribute("partName").Value
                                          : "";
                        var parthint = xmltemplate.Attribute("partHint") != null
                                          ? xmltemplate.Attribute("partHint").Value
                                          : "";
                        
                        // Typed templates rejected by the visibility rules are skipped before any
                        // part or storage is created.
                        if (!PartVisibleDef.VisiblePart(type, partcode, ReportPar))
                            continue;

                        if (type == "bigdata")
                        {
                            // Runs once for a new report. Setting IncludeBigData to true stops
                            // later bigdata templates from repeating the setup.
                            if (ReportPar.IsNew && !ReportPar.IncludeBigData)
                            {
                                ReportPar.IncludeBigData = true;
                                ReportPar.BigParts = new Dictionary<int, string>();
                                int num = 1;
                                // Numbers every bigdata template from 1 in document order. For
                                // example, partCodes A, B, C become {1:A, 2:B, 3:C}. Each of these
                                // templates needs a partCode attribute.
                                foreach (var xel in B2N.Element("main_templates").Elements("main_template").Where(m => m.Attribute("type") != null && m.Attribute("type").Value == "bigdata"))
                                {
                                    ReportPar.BigParts.Add(num, xel.Attribute("partCode").Value);
                                    num++;
                                }
                                
                                // The work mode decides the storage: SQLite gets a database name,
                                // any other mode gets a table number. The list is then saved and
                                // read back, so BigParts holds the stored version.
                                BigDataDbType prefixScheme = RefreshWorkModeCommand.Execute();
                                if (prefixScheme == BigDataDbType.Sqlite)
                                {
                                    ReportPar.DbName = DataBaseBigDataCommand.Execute();
                                }
                                else
                                {
                                    ReportPar.TableNo = TableBigDataCommand.Execute();

                                  }
                                SaveListPartBigDataCommand.Execute(new Guid(ReportPar.DocId), ReportPar.DbName, ReportPar.TableNo, ReportPar.BigParts);
                                ReportPar.BigParts = GetListPartBigDataCommand.Execute(new Guid(ReportPar.DocId), ReportPar.DbName, ReportPar.TableNo);
                            }
                            // A null part from the selector means this part is not shown, and it
                            // is skipped without error.
                            var part = BigData.Parts.ModelSelector.GetPart(partcode, partname, parthint, ReportPar);
                            if (part == null) continue;
                            template.BigParts.Add(part);
                            template.AllParts.Add(part);
                            continue;
                        }
                        if (type.StartsWith("crs"))
                        {                                
                            // Appends the sheet count in braces. The doubled braces in the format
                            // escape literal ones, so partName "Accounts" with count 3 gives
                            // "Accounts {3}". The flag passed to the count command is true only
                            // for crsaccount. crs templates must have a partName attribute.
                            partname = xmltemplate.Attribute("partName").Value +
                                       string.Format(" {{{0}}}",
                                                     GetCountSheetCommand.Execute(new Guid(ReportPar.DocId),
                                                                                  type=="crsaccount"));
                            // When a crsaccount count is 0, "Accounts {0}" becomes "Accounts {1}".
                            // Replace changes every "{0}" in the name, not only the final one.
                            if(partname.EndsWith("{0}") && type=="crsaccount")
                                partname=partname.Replace("{0}","{1}");//Или "Счет (Остаток счета)":                                    
                            var part = GetCrsPart(template.Id, type, partcode, partname, parthint,
                                                  template.IsReadOnly, type=="crsaccount");

                            if (part == null) continue;
                            template.CrsParts.Add(part);
                            template.AllParts.Add(part);
                            continue;
                        }
                        // Typed templates whose type is not bigdata, crs* or pfr_part fall through
                        // to the standard handling below.
                        if (type == "pfr_part")
                        {
                            var part = Pfr.Parts.ModelSelector.BuildPartFromTemplateNode(this.ReportPar, xmltemplate);
                            if(part == null) continue;
                            template.PfrParts.Add(part);
                            template.AllParts.Add(part);
                            continue;
                        }
                    }

                    XElement xelement;
                    // TuneTemplate returns the template to build from and, through xelement, an
                    // extra element that is passed on to GetPart.
                    XElement xtmpl = TuneTemplate(parttemnum, xmltemplate, out xelement);
                    // Turn data is loaded only for templates that have a real turn number. Unset
                    // (int.MinValue) and 0 are excluded, and nothing is loaded without a link_key.
                    if (parttemnum != int.MinValue &&
                        parttemnum != 0)// '0' - шаблоны которые не попадают под фильтр(TurnOff)
                    { //Получение истории в зависимости от номера вкладки  | Eсли parttemnum=int.MinValue то считаем что  параметр не задан
                        XAttribute xatPartKey = xmltemplate.Attribute("link_key");
                        if (xatPartKey != null) TurnData(xatPartKey.Value);
                    }
                    // Parts are built statically unless the tuned template is marked dynamic.
                    // Afterwards, a visible attribute registers a VisiblePart formula keyed by key
                    // or else link_key, so one of them must be present.
                    if (xtmpl.Attribute("type") == null || xtmpl.Attribute("type").Value != "dynamic")
                    {
                        // The last argument is true for new or tested reports.
                        var part = GetPart(xtmpl, xmltemplate, xelement, false, ReportPar.IsNew || ReportPar.IsTested);
                        part.PreviosCopy = xtmpl.Attribute("previous_copy") != null
                                                   ? xtmpl.Attribute("previous_copy").Value
                                                   : null;
                        // Previous-copy sources found on part templates are added to those
                        // gathered in LoadDataStorage, keyed by the part's KeyTemplate.
                        if (!string.IsNullOrWhiteSpace(part.PreviosCopy))
                            Copy.AddPreviosCopyItem(part.KeyTemplate, part.PreviosCopy);
                        template.Parts.Add(part);
                        template.AllParts.Add(part);
                    }
                    else
                    {                        
                        var part = GetDynamicPart(xtmpl, template, xmltemplate);
                        // AddRange with a one-element array has the same effect as Add.
                        template.Parts.AddRange(new[] { part });                                
                        template.AllParts.Add(part);
                    }
                    //Формируем условия видимости
                    if (xtmpl.Attribute("visible") != null)
                        B2FormulaList.Instance.AddFormula(new B2Formula
                        {
                            KeyTemplate = xtmpl.Attribute("key") != null ? xtmpl.Attribute("key").Value : xtmpl.Attribute("link_key").Value,
                            Attribute = CalculateAttributeEnum.VisiblePart,
                            ReportId = ReportPar.ReportId,
                            Formula = xtmpl.Attribute("visible").Value
                        }
                    );
                }
            }
            //Добавление шаблонных ячеек. Пример: нужно отдельно выделить ячейку строки с пустым ключом, например: итоги/суммы
            if (B2N.Element("masters") != null)
            {
                // Master entries create template cells after all parts exist, for cells such as
                // totals whose row key is empty.
                foreach (var master in B2N.Element("masters").Elements("master"))
                    CreateTempCell(master);                
            }
            return template;
        }

        /// <summary>
        /// Создает объект часть для для вывода строки данных
        /// </summary>    
        private B2CrsPart GetCrsPart(string reportId, string type, string code, string name, string hint, bool isReadonly, bool isEditForm)
        {
            // One new Guid serves as both Id and ReportPartId, so every call gives a distinct part
            // id.
            Guid guid = Guid.NewGuid();
            var partId = guid.ToString();
            var part = new B2CrsPart
            {
                Caption = name,                
                Tooltip = hint,
                Controls = new List<IB2Control>(),
                Type = ControlTypeEnum.CrsPart,
                ReportId = reportId,
                ReportPartId = partId,
                Id = partId,
                IsVisible = true,
                KeyTemplate = code,
                IsReadOnly = isReadonly,
                IsEditForm = isEditForm,
            };
            // Only crsaccount types get a child group. The group has its own Guid and points back
            // through Parent and ReportPartId, so both lookups lead to this part.
            if (type.StartsWith("crsaccount"))
            {
                var crsAccountGroup = new B2CrsAccountGroup
                {
                    Caption = name,                    
                    Id = Guid.NewGuid().ToString(),                    
                    Tooltip = hint,
                    Controls = new List<IB2Control>(),
                    Type = ControlTypeEnum.CrsAccountGroup,
                    ReportId = reportId,
                    ReportPartId = part.Id,
                    IsReadOnly = part.IsReadOnly,
                    Parent = part,
                    IsEditForm = isEditForm,
                };
                part.Controls.AddRange(new[] {crsAccountGroup});
            }
            // Parts of other crs types return with an empty Controls list.
            return part;
        }        
        #endregion

        #endregion
    }
}
