/*
 * Drives the print preview of a document supplied by a print provider. DocPreview passes the
 * provider to DocPreviewEx, which wraps it in three adapter objects, collects the report variants
 * that apply and lets the user pick one. The chosen variant goes to an export service, to PDF417
 * printing or to the template-based report printer. The template route runs in PerformPrinting,
 * which runs the template's root Script through the evaluator, wires the printer's callbacks to
 * handlers of this class, resets the progress counters and caches those handlers share, and opens
 * the preview. GetDocumentScript and GetDocumentVersion read the selected variant's template, so
 * fVariant must be set before either is called.
 */
namespace DrasaVex.Client.PrintDoc.Visual
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Microsoft.VisualBasic;
    using DrasaVex.Client.Main.Module.Interface.PrintDoc;
    using DrasaVex.Client.Main.PrintDoc;
    using DrasaVex.Client.PrintDoc.Eval;
    using DrasaVex.Client.PrintDoc.PrnServices;
    using RENBERIO.Report;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml;

    public partial class VPD
    {
        /// <summary>
        /// Decimal separator of the current culture, captured again on every DocPreviewEx call.
        /// </summary>
        private char mDecimalSeparator;
        /// <summary>
        /// Copied into the A adapter on each DocPreviewEx call, so a change made after that call
        /// has started does not reach it.
        /// </summary>
        public EnCellTextExpressType CellExpressType;
        private const string cMessageBoxTitle = "ПРИМЕР СОФТ: DrasaVex.Client.PrintDoc.Visual.VPD: ";
        private const string cSSS = "___";
        private const string cDynamic = "dynamic";
        private OiXMLDoc fReportPrinter;
        private Evaluator fEvaluator;
        private XmlDocument fDocTemplate;
        private ReportVariant fVariant;
        private PrintingParts fParts;
        private int fCurrentPart;
        private XmlElement mTemplNode;
        private bool mTemplDynamic;
        private uint mTemplCount;
        private uint mTemplIndex;
        /// <summary>
        /// Per-run caches keyed by string, recreated at every PerformPrinting so counts from an
        /// earlier preview never carry over.
        /// </summary>
        private Dictionary<string, uint> mCachCountsOfPartitions;
        private Dictionary<string, uint> mCachCountsOfPartitionsCalculated;
        private XmlElement mNodeAddAttr;
        private XmlElement mRowsNode;
        private uint mRowBegin;
        private uint mRowEnd;
        private uint mRowCur;
        private XmlElement mRowNode;
        private bool mRowDynamic;
        private uint mRowCount;
        private uint mRowIndex;
        private XmlElement mRowNodeAttr;
        /// <summary>
        /// mStepCount is taken from the selected variant's parts at the start of each
        /// PerformPrinting, where mStepNumber and mStepCancel are also reset.
        /// </summary>
        private uint mStepCount;
        private uint mStepNumber;
        private bool mStepCancel;
        private string mInfo;
        private bool mFlagMessageDisparity;
        private IPrnProvider fProvider;
        private B2PrnProviderB fProviderB;
        private B2PrnProviderA fProviderA;
        private B2PrnProviderPFR fProviderPFR;
        private object fParameters;
        private bool mFlagBarCode;
        /// <summary>
        /// Handed to the report printer just before the preview opens.
        /// </summary>
        public bool SilentLastError;
        private string fLastErrorText;
        private bool fIsLastError;
        public bool ForcePrintEmptyItems;

        public event OnAddedNewPageHandler OnAddedNewPage;

        public event OnBeginProgressHandler OnBeginProgress;

        public event OnEndProgressHandler OnEndProgress;

        public event OnSelectedPrintTemplateHandler OnSelectedPrintTemplate;

        public event StepChangeHandler StepChange;
        /// <summary>
        /// Returns the OnBeginProgress delegate as currently subscribed, or null when no handler is
        /// attached; cc to cf do the same for the other four events.
        /// </summary>
        private OnBeginProgressHandler cb { get { return OnBeginProgress; } }
        private StepChangeHandler cc { get { return StepChange; } }
        private OnEndProgressHandler cd { get { return OnEndProgress; } }
        private OnAddedNewPageHandler ce { get { return OnAddedNewPage; } }
        private OnSelectedPrintTemplateHandler cf { get { return OnSelectedPrintTemplate; } }

        public void DocPreview(object aProvider)
        {
            this.DocPreviewEx(aProvider);
        }

        internal void DocPreviewEx(object aProvider)
        {
            // Error state is cleared on every call so a failure from an earlier preview is not
            // reported again.
            this.fIsLastError = false;
            this.fLastErrorText = "";
            // A direct cast, so a provider that does not implement IPrnProvider throws
            // InvalidCastException here before any state is built.
            this.fProvider = (IPrnProvider) aProvider;
            this.fProviderB = new B2PrnProviderB();
            this.fProviderB.Provider4 = (IPrnProvider) aProvider;
            this.fProviderPFR = new B2PrnProviderPFR();
            this.fProviderPFR.Provider6 = (IPrnProvider) aProvider;
            // Fetched once; whether the result is null decides the flag passed to
            // CollectAvailableReportVariants below, true only when parameters exist.
            this.fParameters = this.fProvider.GetParameters();
            this.fProviderA = new B2PrnProviderA();
            this.fProviderA.PrnProvider = (IPrnProvider) aProvider;
            this.fProviderA.CellExpressType = this.CellExpressType;
            // Formats 1.3 with the current culture and takes the second character, e.g. "1,3"
            // gives ',' and "1.3" gives '.'.
            this.mDecimalSeparator = 1.3.ToString()[1];
            this.fEvaluator = new Evaluator();
            // Attached before the template is loaded and any script runs, so value requests from
            // fEvaluator during this preview reach fEvaluator_GetValue.
            this.fEvaluator.GetValue += new Evaluator.GetValueHandler(this.fEvaluator_GetValue);
            this.fDocTemplate = (XmlDocument) this.GetDocTemplate();
            ReportVariants variants = null;
            if (this.fParameters == null)
            {
                variants = this.CollectAvailableReportVariants(false);
            }
            else
            {
                variants = this.CollectAvailableReportVariants(true);
            }
            // With no variants the error is reported and no dialog is shown.
            if (variants.Count() == 0)
            {
                this.DoSilentError("Не найден ни один шаблон печати, действующий в соответствующем периоде отчетности.");
            }
            else
            {
                ChooseVariantXtra xtra = new ChooseVariantXtra();
                // A variant is taken only when Execute returns true; otherwise nothing is printed,
                // though the adapters below are still released.
                if (xtra.Execute(variants))
                {
                    this.fVariant = variants.Variants(variants.Selected);
                    this.fParts = this.fVariant.Parts;
                    variants = null;
                    // Service type is checked before IsPdf417, so a variant with either service
                    // type never reaches PDF417 printing or the template printer.
                    if (this.fVariant.ServiceType == "B2fromXML")
                    {
                        string str;
                        this.ExportAndPreviewDocument(aProvider, this.fVariant.PrintTemplate, out str);
                        // A non-empty out string is the error text of the export and is passed on
                        // unchanged.
                        if (str != "")
                        {
                            this.DoSilentError(str);
                        }
                    }
                    else if (this.fVariant.ServiceType == "ApiDiadocKonturruPdf")
                    {
                        string str2;
                        mApiDiadocKonturruPdf.ExportAndPreviewDocument(aProvider, out str2);
                        if (str2 != "")
                        {
                            this.DoSilentError(str2);
                        }
                    }
                    else if (this.fVariant.IsPdf417)
                    {
                        this.fProvider.PrintDocumentByPDF417();
                    }
                    else
                    {
                        this.PerformPrinting();
                    }
                    // fVariant is set only while the chosen route runs.
                    this.fVariant = null;
                }
                xtra = null;
                this.fProviderB = null;
                this.fProviderA = null;
                this.fProviderPFR = null;
            }
        }

        /// <summary>
        /// Builds a fresh report printer for the selected variant, prepares shared state for its
        /// callbacks and opens the preview titled with the document title.
        /// </summary>
        private void PerformPrinting()
        {
            string strA = this.GetDocumentTitle();
            this.mInfo = this.GetDocumentVersion();
            this.fProviderPFR.TemplateInfo = this.mInfo;
            string documentScript = this.GetDocumentScript();
            // The script runs once, before the report printer exists, and only when the root node
            // carries a non-empty Script.
            if (documentScript != "")
            {
                this.fEvaluator.ExecuteAlgoritm(documentScript, Evaluator.TTypeUser.tuBuhgalter, Evaluator.TModeEval.meCalculate, Evaluator.TModeCondition.mcForExecute, false);
            }
            this.fReportPrinter = new OiXMLDoc();
            // Callbacks are attached before PrintTemplate is set and PreView is called, so the
            // printer's data, attribute and iteration requests reach this class.
            this.fReportPrinter.GetData += new OiXMLDoc.GetDataHandler(this.fReportPrinter_GetData);
            this.fReportPrinter.EvalAttr += new OiXMLDoc.EvalAttrHandler(this.fReportPrinter_EvalAttr);
            this.fReportPrinter.GetIteration += new OiXMLDoc.GetIterationHandler(this.fReportPrinter_GetIteration);
            this.fReportPrinter.OnEndProgress += new OiXMLDoc.OnEndProgressHandler(this.fReportPrinter_OnEndProgress);
            this.fReportPrinter.OnAddedNewPage += new OiXMLDoc.OnAddedNewPageHandler(this.fReportPrinter_OnAddedNewPage);
            this.fReportPrinter.BeforePushPageBackground += new OiXMLDoc.BeforePushPageBackgroundHandler(this.fReportPrinter_BeforePushPageBackground);
            // Comments are removed before the template reaches the printer and the
            // OnSelectedPrintTemplate subscribers.
            this.RemoveCommentFromXml(this.fVariant.PrintTemplate);
            this.fReportPrinter.PrintTemplate = this.fVariant.PrintTemplate;
            this.fReportPrinter.SilentLastError = this.SilentLastError;
            if (this.OnSelectedPrintTemplate != null)
            {
                this.OnSelectedPrintTemplate(this.fReportPrinter.PrintTemplate);
            }
            if (this.OnBeginProgress != null)
            {
                // Subscribers are told progress has begun before the step counters are reset and
                // the preview starts.
                this.OnBeginProgress(true);
            }
            this.mStepCount = this.fVariant.Parts.GetStepsCount(true);
            this.mStepNumber = 0;
            this.mStepCancel = false;
            this.mFlagMessageDisparity = false;
            this.fCurrentPart = 0;
            // New dictionaries for every run, so partition counts are never shared between
            // previews.
            this.mCachCountsOfPartitions = new Dictionary<string, uint>();
            this.mCachCountsOfPartitionsCalculated = new Dictionary<string, uint>();
            // Strings.Left keeps a title shorter than 150 characters whole and cuts a
            // 200-character title to its first 150.
            this.fReportPrinter.FileNameForExport = Strings.Left(strA, 150);
            this.fReportPrinter.PreView(null, strA);
            // The printer's error is read only after PreView returns and is copied into this
            // object's error fields.
            if (this.fReportPrinter.IsLastError())
            {
                this.fIsLastError = true;
                this.fLastErrorText = this.fReportPrinter.LastErrorText();
            }
        }

        /// <summary>
        /// Returns the root Script attribute of the selected template, or an empty string when
        /// there is no root node or the attribute is empty.
        /// </summary>
        private string GetDocumentScript()
        {
            XmlElement printTemplateRootNode;
            string documentScript = "";
            printTemplateRootNode = this.GetPrintTemplateRootNode(this.fVariant.PrintTemplate, true);
            if (printTemplateRootNode != null)
            {
                object attribute = printTemplateRootNode.GetAttribute("Script");
                if ((attribute != null) && (attribute.ToString() != ""))
                {
                    documentScript = attribute.ToString();
                }
            }
            return documentScript;
        }

        /// <summary>
        /// Builds a label from the root attributes XML, Ver and VerDate; with values "A", "3" and
        /// "B" it returns "XML(A Вер. 3 от B)".
        /// </summary>
        private string GetDocumentVersion()
        {
            string str = "";
            XmlElement printTemplateRootNode = this.GetPrintTemplateRootNode(this.fVariant.PrintTemplate, true);
            if (printTemplateRootNode != null)
            {
                object attribute = printTemplateRootNode.GetAttribute("XML");
                if ((attribute != null) && (attribute.ToString() != ""))
                {
                    str = attribute.ToString().ToString();
                }
                attribute = printTemplateRootNode.GetAttribute("Ver");
                if ((attribute != null) && (attribute.ToString() != ""))
                {
                    // Added with a leading space, so with only Ver set to "3" the string is " Вер.
                    // 3" until the trim below.
                    str = str + " Вер. " + attribute.ToString().ToString();
                }
                attribute = printTemplateRootNode.GetAttribute("VerDate");
                if ((attribute != null) && (attribute.ToString() != ""))
                {
                    str = str + " от " + attribute.ToString().ToString();
                }
                // Applied whenever the root node exists, so a root with all three attributes empty
                // yields "XML()", while a missing root yields "".
                str = "XML(" + Strings.Trim(str) + ")";
            }
            return str;
        }
    }
}
