/*
 * Builds a document's print form without a dialog. SilentCreateOIP and SilentCreateOIPEx first
 * wire the provider into three helper providers and a fresh evaluator, then load the comment-free
 * document template and pick a report variant. PerformSilentCreateOIP then runs the document
 * script and drives a Report.OiXMLDoc that writes the form to a swap folder. Errors go through
 * DoSilentError: they are either shown in a message box or stored in fIsLastError/fLastErrorText,
 * depending on SilentLastError. ExportAndPreviewDocument works separately: the provider exports an
 * xml file, VPDX previews it, and the file's folder is then deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DevExpress.XtraGrid.Views.BandedGrid;
using Microsoft.VisualBasic;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using RENBERIO.SysLib;
using Report = RENBERIO.Report;


namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class VPD
    {
        /// <summary>
        /// The dynamic cast makes the GetAttribute overload be chosen at run time from the actual
        /// type of aDefault, so a null default is first replaced by an empty string to give it a
        /// string type.
        /// </summary>
        private object GetAttributeFT(string aAttrKey, object aDefault = default(object))
        {
            if (aDefault == null)
            {
                aDefault = "";
            }
            return fProvider.GetAttribute(aAttrKey, (dynamic)aDefault);
        }

        private bool IsEmptyTableFT(string aKeyTbl, uint aOff, EnCellTextExpressType aCellKey)
        {
            bool result;
            // Keys prefixed "RS:", "SRC:" or "PFR:" are reported as not empty without asking the
            // provider. For example, "RS:Tbl" gives false at once, while "Tbl" is passed on with
            // aOff cast to int.
            if (((Strings.Left(aKeyTbl, 3) == "RS:") || (Strings.Left(aKeyTbl, 4) == "SRC:") || (Strings.Left(aKeyTbl, 4) == "PFR:")))
            {
                result = false;
            }
            else
            {
                result = fProvider.IsEmptyTable(aKeyTbl, ((int)(aOff)));
            }
            return result;
        }

        private object GetDocTemplate()
        {
            // Comments are removed from the provider's XML in place, and callers cast the returned
            // object to XmlDocument.
            object ret = fProvider.DocXML();
            RemoveCommentFromXml(ret);
            return ret;
        }
        /// <summary>
        /// Recursively removes every comment node below oElement, at any depth.
        /// </summary>
        private void RemoveCommentFromXml(object oElement)
        {
            int nCountNodes;
            XmlNode item = (XmlNode)oElement;

            nCountNodes = item.ChildNodes.Count;

            // The loop walks backwards so removing a child does not shift the indexes of children
            // not yet visited; walking forwards would skip the node that follows each removed
            // comment.
            for (var i = nCountNodes - 1; i >= 0; i--)
            {
                if (item.ChildNodes[i].NodeType == XmlNodeType.Comment)
                    item.RemoveChild(item.ChildNodes[i]);
                else
                    this.RemoveCommentFromXml(item.ChildNodes[i]);
            }
        }

        /// <summary>
        /// Decides whether a cell text is worth printing: "" and "---" are not. After trimming and
        /// removing dashes, a lone x (Latin or Cyrillic, either case) is not either.
        /// </summary>
        private bool Pritable(string Text)
        {
            bool Pritable = false;
            if (((Text != "") && (Text != "---")))
            {
                string NumMask = Strings.Trim(Text);
                NumMask = Strings.Replace(NumMask, "-", "");
                if ((NumMask != "x") && (NumMask != "х") && (NumMask != "X") && (NumMask != "Х"))
                {
                    // A text holding zeros is unprintable when only "", "." or "," remains after
                    // the zeros are removed. For example, "0,00" leaves "," and gives false, "-0-"
                    // leaves "" and gives false, and "10" leaves "1" and gives true.
                    if (Strings.InStr(1, NumMask, "0") > 0)
                    {
                        NumMask = Strings.Replace(NumMask, "0", "");
                        if (((NumMask == "") || (NumMask == ".") || (NumMask == ",")))
                        {
                            return Pritable;
                        }
                    }
                    Pritable = true;
                }
            }
            return Pritable;
        }

        private void DoError(string aMessage, string aAddTitle = "")
        {
            // Unlike DoSilentError, this always shows a message box, whatever SilentLastError is
            // set to.
            System.Windows.Forms.MessageBox.Show(aMessage, cMessageBoxTitle + aAddTitle, System.Windows.Forms.MessageBoxButtons.OK);
        }

        /// <summary>
        /// Returns the /TemplateDoc root element or null. With aSafe true, a missing template or
        /// root gives null without any message.
        /// </summary>
        private XmlElement GetPrintTemplateRootNode(XmlDocument aTemplate, bool aSafe = false)
        {
            XmlElement Result = null;
            if (aTemplate != null)
            {
                Result = (XmlElement)aTemplate.SelectSingleNode("/TemplateDoc");
                if (Result == null && !aSafe)
                    DoError("В печатном шаблоне отсутствует корневой узел /TemplateDoc.", "GetPrintTemplateRootNode()");
            }
            else if (!aSafe)
                DoError("Сценарий (template) формирования печатной формы = Nothing." + "\r\n" + "Вероятно в ссылке Link указано некореектное имя файла." + "\r\n" + "В атрибуте Link указывается только имя файла (без пути к нему, и без расширения).",
                         "GetPrintTemplateRootNode()");
            return Result;
        }

        private void DoSilentError(string aMessage)
        {
            // When SilentLastError is set, the message is only recorded for the caller to read
            // later; otherwise the user sees a warning box.
            if (!SilentLastError)
                System.Windows.Forms.MessageBox.Show(aMessage, System.Windows.Forms.Application.ProductName + ": Печать документа", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            else
            {
                fIsLastError = true;
                fLastErrorText = aMessage;
            }
        }

        //
        //

        public object SilentCreateOIP(object aProvider, string aPathFolderSwap = null)
        {
            // Error state is reset first so an error from a previous run is not reported for this
            // one.
            fIsLastError = false;
            fLastErrorText = "";
            fProvider = (IPrnProvider)aProvider;
            fProviderB = new B2PrnProviderB();
            fProviderB.Provider4 = (IPrnProvider)aProvider;
            fProviderA = new B2PrnProviderA();
            fProviderA.PrnProvider = (IPrnProvider)aProvider;
            fProviderA.CellExpressType = CellExpressType;
            fProviderPFR = new B2PrnProviderPFR();
            fProviderPFR.Provider6 = (IPrnProvider)aProvider;

            fEvaluator = null;
            // A fresh evaluator is created for each run, and its GetValue event is answered by
            // fEvaluator_GetValue.
            fEvaluator = new Eval.Evaluator();
            fEvaluator.GetValue += this.fEvaluator_GetValue;

            fDocTemplate = (XmlDocument)GetDocTemplate();


            ReportVariants variants = CollectAvailableReportVariants(true);
            if (variants.Count() == 0)
            {
                DoSilentError("Не найден ни один шаблон печати, действующий в соответствующем периоде отчетности.");
                return null;
            }

            // Variants are numbered from 1, so this takes the first available variant.
            fVariant = variants.Variants(1);
            fParts = fVariant.Parts;
            variants = null;
            // PerformSilentCreateOIP uses fProviderPFR, so the helper providers may only be
            // cleared after it returns.
            object ret = PerformSilentCreateOIP(aPathFolderSwap);

            fProviderB = null;
            fProviderA = null;
            fProviderPFR = null;
            return ret;
        }

        /// <summary>
        /// arVariantIndex is a 1-based in/out cursor. After a successful run it moves to the next
        /// variant, and it becomes 0 after the last variant or on any error, so a caller can loop
        /// until it reads 0. With 3 variants, index 2 becomes 3 and index 3 becomes 0.
        /// </summary>
        public object SilentCreateOIPEx(object aProvider, ref int arVariantIndex, string aPathFolderSwap = null)
        {
            object result = null;

            fIsLastError = false;
            fLastErrorText = "";
            fProvider = (IPrnProvider)aProvider;
            fProviderB = new B2PrnProviderB();
            fProviderB.Provider4 = (IPrnProvider)aProvider;
            fProviderA = new B2PrnProviderA();
            fProviderA.PrnProvider = (IPrnProvider)aProvider;
            fProviderA.CellExpressType = CellExpressType;
            fProviderPFR = new B2PrnProviderPFR();
            fProviderPFR.Provider6 = (IPrnProvider)aProvider;
            //
            fEvaluator = null;
            fEvaluator = new Eval.Evaluator();
            fEvaluator.GetValue += this.fEvaluator_GetValue;
            //
            fDocTemplate = (XmlDocument)GetDocTemplate();
            //
            ReportVariants variants = CollectAvailableReportVariants(true);
            var cnt = variants.Count();
            if (cnt == 0)
            {
                DoSilentError("Не найден ни один шаблон печатной формы, действующий в соответствующем периоде отчетности.");
                arVariantIndex = 0;
            }

            else if (arVariantIndex < 1 | arVariantIndex > cnt)
            {
                DoSilentError("Неправильный номер варианта печатной формы = " + arVariantIndex + ".");
                arVariantIndex = 0;
            }

            else
            {
                fVariant = variants.Variants(arVariantIndex);

                // B2fromXML variants are built by mDocPrnX instead of PerformSilentCreateOIP. A
                // non-empty error text from that call is routed through DoSilentError, and the
                // index still advances.
                if (fVariant.ServiceType == "B2fromXML")
                {
                    var errText = "";
                    result = mDocPrnX.ExportAndSilentCreateOIP(aProvider, fVariant.PrintTemplate, out errText);
                    if (errText != "") DoSilentError(errText);

                    if (arVariantIndex < variants.Count()) arVariantIndex++;
                    else arVariantIndex = 0;
                }

                else if (fVariant.ServiceType == "ApiDiadocKonturruPdf")
                {
                    DoSilentError("Тип печатной формы \"ApiDiadocKonturruPdf\" здесь не поддерживается.");
                    arVariantIndex = 0;
                }

                else if (fVariant.IsPdf417)
                {
                    DoSilentError("Тип печатной формы \"PDF417\" здесь не поддерживается.");
                    arVariantIndex = 0;
                }

                else
                {
                    // The cursor advances before the form is built, so it moves on even if the
                    // build records an error.
                    if (arVariantIndex < variants.Count()) arVariantIndex++;
                    else arVariantIndex = 0;

                    
                    fParts = fVariant.Parts;
                    variants = null;
                    result = PerformSilentCreateOIP(aPathFolderSwap);
                }
            }
            
            fProviderB = null;
            fProviderA = null;
            fProviderPFR = null;

            return result;
        }

        private object PerformSilentCreateOIP(string aPathFolderSwap)
        {
            object result;
            //
            string oipTitle = GetDocumentTitle();
            mInfo = GetDocumentVersion();
            // The template version is passed to the PFR helper provider before the script or
            // printer runs.
            fProviderPFR.TemplateInfo = mInfo;
            //
            string oipScr = GetDocumentScript();
            // The document script runs only when it is non-empty, before the report printer is
            // created.
            if (oipScr != "")
                fEvaluator.ExecuteAlgoritm(oipScr, Eval.Evaluator.TTypeUser.tuBuhgalter, Eval.Evaluator.TModeEval.meCalculate, Eval.Evaluator.TModeCondition.mcForExecute, true);
            //
            fReportPrinter = new Report.OiXMLDoc();
            fReportPrinter.GetData += this.fReportPrinter_GetData;
            fReportPrinter.EvalAttr += this.fReportPrinter_EvalAttr;
            fReportPrinter.GetIteration += this.fReportPrinter_GetIteration;
            fReportPrinter.OnEndProgress += this.fReportPrinter_OnEndProgress;
            fReportPrinter.OnAddedNewPage += this.fReportPrinter_OnAddedNewPage;
            fReportPrinter.BeforePushPageBackground += this.fReportPrinter_BeforePushPageBackground;
            //
            RemoveCommentFromXml(fVariant.PrintTemplate);
            fReportPrinter.PrintTemplate = fVariant.PrintTemplate;
            fReportPrinter.SilentLastError = this.SilentLastError;
            //
            this.mStepCount = this.fVariant.Parts.GetStepsCount(true);
            this.mStepNumber = 0;
            this.mStepCancel = false;
            this.mFlagMessageDisparity = false;
            fCurrentPart = 0;
            mCachCountsOfPartitions = new Dictionary<string, uint>();
            mCachCountsOfPartitionsCalculated = new Dictionary<string, uint>();
            // cb is called with true here, while fVPDX_OnBeginProgress calls it with false.
            if (cb != null) cb(true);
            // The export file name is limited to the first 150 characters of the title.
            fReportPrinter.FileNameForExport = Strings.Left(oipTitle, 150);
            result = fReportPrinter.CreateReportToSwapFolder("", oipTitle, aPathFolderSwap);
            // Errors from the printer are copied into this object so callers can read them through
            // the same last-error fields.
            if (fReportPrinter.IsLastError())
            {
                fIsLastError = true;
                fLastErrorText = fReportPrinter.LastErrorText();
            }
            return result;
        }

        /// <summary>
        /// Returns null when the attribute is absent; XmlElement.GetAttribute alone would return ""
        /// and hide the difference from an empty value.
        /// </summary>
        private string GetAttributeWithNull(XmlElement aElement, string aAttributeName)
        {
            string result = null;

            if (aElement.HasAttribute(aAttributeName))
                result = aElement.GetAttribute(aAttributeName);

            return result;
        }

        //
        public Int32 ExportAndPreviewDocument(object aProvider, XmlDocument aXmlTemplate, out string rErrorMessage)
        {
            string lErrorMessage = "";
            Int32 result = 0;

            if (aProvider == null)
                lErrorMessage = "Не задан провайдер документа для формирования печатной формы.";
            else if (aXmlTemplate == null)
                lErrorMessage = "Не задан сценарий (шаблон) формирования печатной формы документа.";

            else
            {
                IPrnProvider lProvider = (IPrnProvider)aProvider;

                string lNameXmlFile = lProvider.ExportToImnsFormat(); // сгенерировать xml-файл в требуемом формате

                if (String.IsNullOrEmpty(lNameXmlFile))
                    lErrorMessage = "Для формирования печатной формы данного документа необходимо создать xml-файл. Не удалось создать xml-файл в утверждённом формате.";
                else
                {
                    VPDX lVPDX = new VPDX();
                    lVPDX.OnBeginProgress += fVPDX_OnBeginProgress;
                    lVPDX.OnAddedNewPage += fVPDX_OnAddedNewPage;
                    lVPDX.OnEndProgress += fVPDX_OnEndProgress;
                    // VPDX stores its errors instead of showing them, and they are read back
                    // through IsLastError and LastErrorText just below.
                    lVPDX.SilentLastError = true;
                    
                    lVPDX.DocPreview(lNameXmlFile, aXmlTemplate, "");
                    if (lVPDX.IsLastError())
                    {
                        lErrorMessage = lVPDX.LastErrorText();
                    }

                    result = 1;

                    lVPDX = null;

                    //*************** удержание от переполнения
                    var lPath = System.IO.Path.GetDirectoryName(lNameXmlFile);
                    // The whole directory containing the exported xml file is deleted, not just
                    // the file itself.
                    mFoldersFiles.DeleteFolder(lPath, true, true);
                }

                lProvider = null;
            }

            rErrorMessage = lErrorMessage;
            return result;
        }

        private void fVPDX_OnBeginProgress()
        {
            if (cb != null) cb(false);
        }

        private void fVPDX_OnAddedNewPage(Report.Report aReport, ref bool rCancel)
        {
            // A cancel already requested stays in force: once mStepCancel is true, every later
            // page is cancelled even if ce leaves the flag false.
            bool locCancel = mStepCancel;
            if (ce != null) ce(aReport, ref locCancel);
            if (locCancel)
            {
                rCancel = true;
                mStepCancel = true;
            }
        }

        private void fVPDX_OnEndProgress(Report.Report aReport)
        {
            // The end of VPDX progress is forwarded to cd when it is assigned.
            if (cd != null) cd(aReport);
        }

    }
}
