/*
 * Gathers everything needed to open one document as a report. The main constructor fetches the
 * document through the CSLA DataPortal, then its report stream and taxpayer. It copies their
 * values, builds template paths from the form number and reads the main template to find the
 * page-turn parts. The copy constructor repeats that fetch for the same document and report id,
 * then restores the session values of the source. The parameterless constructor only sets empty
 * collections, and two indexers translate between part ids and part codes in BigParts.
 */
namespace DrasaVex.Client.Main.Controller.StandardReport
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using DrasaVex.Core;
    using DrasaVex.Core.Properties;
    using DrasaVex.Core.Utils;
    using DrasaVex.Domain.Document.Command;
    using DrasaVex.Domain.Document.Criteria;
    using DrasaVex.Domain.Document.Info;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Domain.ReportStream.Info;
    using DrasaVex.Domain.TaxPayer.Info;
    using Csla;
    #endregion

    /// <summary>Параметры для отчёта</summary>
    public class ReportParams
    {
        public string DocId;
        public string DocFormNum;
        public string ReportId;
        public int CorrectionNumber;
        public int InstanceNumber;
        /// <summary>
        /// True exactly when the fetched document came with a part list.
        /// </summary>
        public bool IncludeBigData;
        public string DbName;
        public string TableNo;
        /// <summary>
        /// Maps part id to part code; the two indexers look it up in both directions, and the code
        /// lookup returns -1 when the code is absent.
        /// </summary>
        public Dictionary<int, string> BigParts;
        public bool IncludePFR;
        public string DocTypeId;
        public string DocFormCaption;
        public int Status;
        public string TaxPayerId;
        public Guid SubjectId;
        public int DocNumber;
        public byte[] DocVersion;
        public bool VisibleAll;
        public bool IsTested;
        public bool IsNew;
        public bool IsTestMode;
        public bool Readonly;
        public Guid LocId;
        public bool OnlyKeys;
        public bool MultiWrite;
        public Guid? MultiEditor;
        public string ExportFormatType;
        public string MainTemplate;
        public string AddTemplate;
        public bool IsNonExists;
        public int PossibleAtt;
        public DocumentUnit UnitDefault;
        /// <summary>
        /// Template keys read from the main template; IsPartTurn compares keys against this list.
        /// </summary>
        public List<string> turnParts;
        public Guid NavigatorId;
        public DateTime? DateOfReport;
        public bool CrsBigData;
        public string Knd;

        /// <summary>Параметры для отчёта</summary>
        /// <param name="docId">Guid отчёта</param>
        /// <param name="reportId">Guid отчёта в стриме</param>
        /// <param name="multiWrite">Является ли частью коллекции (использовать для синхронизации)</param>
        /// <param name="multiEditor">Выполнить редактиование этого же отчёта</param>
        public ReportParams(string docId, string reportId = null, bool multiWrite = false, Guid? multiEditor = null)
        {
            // docId must be a Guid string, since new Guid throws on any other format; a null
            // result from the fetch is the only early exit.
            var docPar = DataPortal.Fetch<DocumentInfo>(new DocumentInfoCriteria(new Guid(docId), false, null));

            if (docPar == null)
            {
                // Nothing else is filled in on this path: turnParts and BigParts stay null and the
                // period, stream and template fields keep their defaults.
                IsNonExists = true;
                return;
            }

            // Both lookups use ids taken from the fetched document.
            var stream = DataPortal.Fetch<ReportStreamInfo>(docPar.ReportStreamId);
            var taxInfo = DataPortal.Fetch<TaxPayerInfo>(docPar.TaxPayerId);

            this.DocId = docId;
            this.VisibleAll = B2LocalContext.IsVisibleAll;
            this.IsTested = B2LocalContext.IsTestReport;
            this.OnlyKeys = B2LocalContext.ShowOnlyCellkey;

            this.PeriodId = docPar.PeriodId;
            this.PeriodEnd = docPar.EndDate;
            this.PeriodStart = docPar.BeginDate;

            this.ReportStreamId = docPar.ReportStreamId;
            this.ReportStreamType = stream.ReportStreamTypeValue.Value;

            this.DocFormId = docPar.DocFormId;
            // A null or empty reportId gets a fresh Guid. The copy constructor passes the source's
            // id, so the copy keeps the same report identity.
            this.ReportId = string.IsNullOrEmpty(reportId) ? Guid.NewGuid().ToString() : reportId;
            this.CorrectionNumber = docPar.CorrectionNumber;
            this.InstanceNumber = docPar.InstanceNumber;
            this.DocTypeId = docPar.TypeId.ToString();
            this.DocFormCaption = docPar.TypeName;
            this.Knd = docPar.Knd;

            this.Status = docPar.Status;
            // Editable only when the status is 1 and the cell-key-only view is off; for example,
            // status 2 or ShowOnlyCellkey on gives Readonly true.
            this.Readonly = docPar.Status != 1 || B2LocalContext.ShowOnlyCellkey;
            this.MultiWrite = multiWrite;
            this.MultiEditor = multiEditor;
            this.TaxPayerId = docPar.TaxPayerId.ToString();
            this.SubjectId = taxInfo.SubjectId;
            this.DocNumber = docPar.DocNum;
            this.DocVersion = docPar.DocVersion;

            // For form number "F01" this gives startup folder, configured MainTemplatePath folder,
            // then "F01.xml"; a blank form number gives an empty path.
            this.MainTemplate = string.IsNullOrWhiteSpace(docPar.DocFormNum) ? ""
                : Application.StartupPath + "\\" + Settings.Default.MainTemplatePath + "\\" + docPar.DocFormNum + ".xml";

            // Same pattern as the main template, but from the AddTemplatePath setting and with the
            // suffix "_B2N.xml".
            this.AddTemplate = string.IsNullOrWhiteSpace(docPar.DocFormNum) ? ""
                                   : Application.StartupPath + "\\" + Settings.Default.AddTemplatePath + "\\" + docPar.DocFormNum + "_B2N.xml";

            this.ExportFormatType = docPar.ExportFormatType;
            this.DocFormNum = docPar.DocFormNum;
            this.DbName = docPar.DbName;
            this.TableNo = docPar.TableNo;

            // Without a part list the report gets an empty dictionary, so the indexers return null
            // or -1. With one, the same dictionary instance from the document is kept.
            if (docPar.PartList == null)
            {
                IncludeBigData = false;
                BigParts = new Dictionary<int, string>();
            }
            else
            {
                IncludeBigData = true;
                BigParts = docPar.PartList;
            }

            this.IncludePFR = TemplateUtils.IsPfrForm(docPar.DocFormNum);
            UnitDefault = docPar.UnitDefault;
            PossibleAtt = docPar.PossibleAtt;
            WorkMode = 0;

            // The main template is loaded unconditionally, so this step needs a readable file at
            // MainTemplate whose root has a templates element.
            XDocument tmplDoc = XDocument.Load(MainTemplate);
            XElement tmpl = tmplDoc.Root;

            // Список частей по которым будет перераспределяться номер страницы
            turnParts = new List<string>();
            // Only template elements carrying both a key and a turn attribute are taken, and the
            // value of turn is not read, so turn="0" still counts.
            foreach (var tmplt in tmpl.Element("templates").Elements("template").Where(e => e.Attribute("key") != null && e.Attribute("turn") != null))
            {
                turnParts.Add(tmplt.Attribute("key").Value);
            }

            // new Guid() is Guid.Empty, not a generated id.
            NavigatorId = new Guid();

            DateOfReport = docPar.DateOfReport;
            CrsBigData = TemplateUtils.IsOfrCrsBigData(DocFormNum);
        }

        /// <summary>Конструктор копирования</summary>
        /// <param name="rp">Параметры</param>
        public ReportParams(ReportParams rp) : this(rp.DocId, rp.ReportId)
        {
            // Everything else comes fresh from the fetch in the chained constructor. These session
            // values, which the fetch would overwrite or leave unset, are taken back from the
            // source.
            this.Readonly = rp.Readonly;
            this.LocId = rp.LocId;
            this.NavigatorId = rp.NavigatorId;
            this.WorkMode = rp.WorkMode;
            this.OnlyKeys = rp.OnlyKeys;
            this.SubjectId = rp.SubjectId;

            this.MultiWrite = rp.MultiWrite;
            this.MultiEditor = rp.MultiEditor;
        }

        #region Public
        /// <summary>
        /// Like the period and stream properties below, set only by the main constructor from the
        /// fetched document and stream.
        /// </summary>
        public Guid DocFormId { get; set; }

        public Guid PeriodId { get; set; }

        public DateTime PeriodStart { get; set; }

        public DateTime PeriodEnd { get; set; }

        public Guid ReportStreamId { get; set; }

        public ReportStreamType ReportStreamType { get; set; }

        /// <summary>
        /// 0 after the main and parameterless constructors; only the copy constructor carries over
        /// another value.
        /// </summary>
        public short WorkMode { get; set; }
        #endregion

        #region Public
        /// <summary>Часть отчёта (возрващает код части отчёта)</summary>
        /// <param name="idPart">Id part</param>
        /// <returns>МНС код части</returns>
        public string this[int idPart] => this.BigParts?.ContainsKey(idPart) == true ? this.BigParts[idPart] : null;

        /// <summary>Часть отчёта (возрващает ID части отчёта)</summary>
        /// <param name="partCode">МНС код части</param>
        /// <returns>Id part</returns>
        public int this[string partCode] => this.BigParts?.ContainsValue(partCode) == true ? this.BigParts.ToList().First(l => l.Value == partCode).Key : -1;

        /// <summary>Является ли отчёт, редактором кэш-потоков</summary>
        /// <param name="keyTemplate">Шаблон</param>
        /// <returns>Является ли отчёт, редактором кэш-потоков</returns>
        public bool IsPartTurn(string keyTemplate) => this.turnParts.Any(p => p == keyTemplate);

        #endregion

        /// <summary>
        /// Does no fetch. The collections are made empty so the indexers and IsPartTurn work, and
        /// every other member keeps its default, with IsNonExists false.
        /// </summary>
        public ReportParams()
        {
            this.turnParts = new List<string>();
            this.IncludeBigData = false;
            this.BigParts = new Dictionary<int, string>();
            this.WorkMode = 0;
            // Guid.Empty, the same value the main constructor sets.
            this.NavigatorId = new Guid();
        }
    }
}
