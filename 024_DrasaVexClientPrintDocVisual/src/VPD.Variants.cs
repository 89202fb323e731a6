/*
 * Builds the list of print variants offered for the current document and reports the document
 * title and last error state. CollectAvailableReportVariants picks between a PDF417 report and XML
 * print templates, based on the printing option and on what the provider can do. Templates come
 * from CollectAvailablePrintTemplatesTo, which filters them by service ban and by overlap with the
 * reporting period. CalculateVariantNames then assigns menu names. Last, each plain template
 * variant goes through the cf callback, when one is set, and CalculatePrintingParts.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Xml;
using System.Windows.Forms;
using RENBERIO.Report;
using RENBERIO.SysLib.Lib2;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.PrintDoc.Eval;
using DrasaVex.Client.PrintDoc.PrnServices;

namespace DrasaVex.Client.PrintDoc.Visual
{
    /// <summary>
    /// Сервис визуальной печати документов
    /// </summary>
    public partial class VPD
    {
        /// <summary>
        /// Получить имя документа
        /// </summary>
        /// <returns>Имя документа</returns>
        private string GetDocumentTitle()
        {
            // The title is the "name" attribute of the "package" child of fDocTemplate, and the
            // result is "" when that node is missing or the attribute is empty.
            var xPackge = (XmlElement)fDocTemplate.SelectSingleNode("package");
            string xTitle = "";
            if (xPackge != null)
            {
                var xName = xPackge.GetAttribute("name");
                if (xName != "")
                    xTitle = xName;
            }
            return xTitle;
        }

        /// <summary>
        /// Есть ли ошибка
        /// </summary>
        /// <returns>F: нет ошибке</returns>
        public bool IsLastError()
        {
            return fIsLastError;
        }

        /// <summary>
        /// Текст последней ошибки
        /// </summary>
        /// <returns>Текст ошибки</returns>
        public string LastErrorText()
        {
            return fLastErrorText;
        }

        /// <summary>
        /// CollectAvailableReportVariants
        /// </summary>
        /// <param name="aOnlyMainVariant">T: оставлять только главную версию, F: учитывая применимость альтернативных форм печати</param>
        /// <returns>ReportVariants</returns>
        private ReportVariants CollectAvailableReportVariants(bool aOnlyMainVariant)
        {
            ReportVariants xReportVariants = new ReportVariants();

            // Without a provider the method returns an empty ReportVariants.
            if (fProvider != null)
            {
                Options.EnB2Pdf417Printing xPrintOption;
                bool canPrint417 = false;
                // Asking for the main variant only forces the never-PDF417 branch, so canPrint417
                // stays false and only templates are collected.
                if (aOnlyMainVariant)
                    xPrintOption = Options.EnB2Pdf417Printing.pprNeverPrint417;
                else
                {
                    // canPrint417 is true only when the configured option allows PDF417 and the
                    // provider confirms it can print this document that way.
                    xPrintOption = Options.Get_TdpPrinting();
                    if (xPrintOption != Options.EnB2Pdf417Printing.pprNeverPrint417 &&
                            fProvider.CanPrintDocumentByPDF417())
                    {
                        canPrint417 = true;
                    }
                }
                // Always adds the PDF417 report alone, falling back to templates when it cannot be
                // printed. Never adds templates only. pprZzzMin adds templates and then appends
                // the PDF417 report last. An option value matching no case adds nothing.
                switch (xPrintOption)
                {
                    case Options.EnB2Pdf417Printing.pprAlwaysPrint417:
                        if (canPrint417)
                        {
                            xReportVariants.AddPdf417(fProvider.GetPDF417ReportName());
                        }
                        else
                        {
                            CollectAvailablePrintTemplatesTo(xReportVariants);
                        }
                        break;
                    case Options.EnB2Pdf417Printing.pprNeverPrint417:
                        CollectAvailablePrintTemplatesTo(xReportVariants);
                        break;
                    case Options.EnB2Pdf417Printing.pprZzzMin:
                        CollectAvailablePrintTemplatesTo(xReportVariants);
                        if (canPrint417)
                        {
                            xReportVariants.AddPdf417(fProvider.GetPDF417ReportName());
                        }
                        break;
                }

                // Names are settled before the loop below, which reads the variants by the same
                // 1-based index.
                CalculateVariantNames(xReportVariants);

                for (int i = 1; i <= xReportVariants.Count(); i++)
                {
                    ReportVariant xReportVariant = xReportVariants.Variants(i);
                    // PDF417 variants and templates carrying a ServiceType skip both the callback
                    // and the printing-parts calculation. The callback runs before
                    // CalculatePrintingParts for the same template.
                    if (!xReportVariant.IsPdf417 && String.IsNullOrEmpty(xReportVariant.ServiceType))
                    {
                        if (this.cf != null)
                        {
                            cf(xReportVariant.PrintTemplate);
                        }
                        CalculatePrintingParts(xReportVariant);
                    }
                }
            }
            return xReportVariants;
        }

        /// <summary>
        /// Расчет имен шаблонов
        /// </summary>
        /// <param name="aVariants">Наборы шаблонов</param>
        private void CalculateVariantNames(ReportVariants aVariants)
        {
            // First pass: a template whose root node has a non-empty PrintMenuName takes it as its
            // name and is marked strong, so the second pass leaves it alone.
            for (int i = 1; i <= aVariants.Count(); i++)
            {
                if (!aVariants.Variants(i).IsPdf417)
                {
                    XmlElement xXmlElement = GetPrintTemplateRootNode(aVariants.Variants(i).PrintTemplate, false);
                    var xPrintMenuName = xXmlElement.GetAttribute("PrintMenuName");
                    if (xPrintMenuName != "")
                    {
                        aVariants.Variants(i).Name = Convert.ToString(xPrintMenuName);
                        aVariants.Variants(i).IsStrongName = true;
                    }
                }
            }

            // Second pass over the remaining unnamed templates. A lone one is named "Печать
            // средствами Баланса-2Н". When a second one appears, the first is renamed to the FNS
            // format name, and the second and every later one get the Minfin name. Example:
            // unnamed A, B, C become A = FNS, B = Minfin, C = Minfin.
            ReportVariant xRefReportVariant = null;

            for (int i = 1; i <= aVariants.Count(); i++)
            {
                if (!aVariants.Variants(i).IsStrongName && !aVariants.Variants(i).IsPdf417)
                {
                    if (xRefReportVariant == null)
                    {
                        xRefReportVariant = aVariants.Variants(i);
                        if (!aVariants.Variants(i).IsStrongName)
                        {
                            aVariants.Variants(i).Name = "Печать средствами Баланса-2Н";
                        }
                    }
                    else
                    {
                        if (!xRefReportVariant.IsStrongName)
                        {
                            xRefReportVariant.Name = "В формате, рекомендованном ФНС РФ";
                        }
                        aVariants.Variants(i).Name = "В соответствии с Приказом Минфина";
                    }
                }
            }
        }

        /// <summary>
        /// Заполнение списка доступных шаблонов
        /// </summary>
        /// <param name="aVariants">Список шаблонов</param>
        private void CollectAvailablePrintTemplatesTo(ReportVariants aVariants)
        {
            object xPrintedResult;
            // Without parameters the provider's PrintXML is used, otherwise PrintDxml.
            if (fParameters == null)
            {
                xPrintedResult = this.fProvider.PrintXML();
            }
            else
            {
                xPrintedResult = this.fProvider.PrintDxml();
            }
            if (xPrintedResult != null)
            {
                // The result is classified by runtime type name. A single XmlDocument is added
                // without filtering. Anything else is cast to Collection<XmlDocument>, and each of
                // its items is filtered.
                if (xPrintedResult.GetType().Name == "XmlDocument")
                {
                    aVariants.AddTemplate("", (XmlDocument)xPrintedResult, null);
                }
                else
                {
                    // The reporting period bounds are evaluated once, before the loop, and are
                    // shared by every template.
                    DateTime xDateBegin = _Lib2.SmToDate(fEvaluator.ExecuteAlgoritm("ОтчетныйПериодС", (DrasaVex.Client.PrintDoc.Eval.Evaluator.TTypeUser)1, (DrasaVex.Client.PrintDoc.Eval.Evaluator.TModeEval)1, (DrasaVex.Client.PrintDoc.Eval.Evaluator.TModeCondition)1, false));
                    DateTime xDateEnd = _Lib2.SmToDate(fEvaluator.ExecuteAlgoritm("ОтчетныйПериодПо", (DrasaVex.Client.PrintDoc.Eval.Evaluator.TTypeUser)1, (DrasaVex.Client.PrintDoc.Eval.Evaluator.TModeEval)1, (DrasaVex.Client.PrintDoc.Eval.Evaluator.TModeCondition)1, false));
                    foreach (XmlDocument xXmlDoc in (Collection<XmlDocument>)xPrintedResult)
                    {
                        XmlElement xXmlElement = GetPrintTemplateRootNode(xXmlDoc, false);

                        var xServiceType = xXmlElement.GetAttribute("ServiceType");
                        string xService = "";
                        if (Convert.ToString(xServiceType) != "")
                            xService = Convert.ToString(xServiceType);
                        // Templates for the ApiDiadocKonturruPdf service are dropped when the
                        // provider bans it. The cast to PrintingDoc is evaluated only for that
                        // service because of short-circuiting.
                        if (xService != "ApiDiadocKonturruPdf" || !((PrintingDoc)this.fProvider).BanApiDiadocKonturruPdf)
                        {

                            // xServiceType is reused here to hold the raw date attribute values.
                            xServiceType = xXmlElement.GetAttribute("DateBegin");
                            DateTime xTemplateDateBegin = _Lib2.SmToDate(xServiceType);
                            xServiceType = xXmlElement.GetAttribute("DateEnd");
                            DateTime xTemplateDateEnd = _Lib2.SmToDate(xServiceType);
                            // An end date equal to default(DateTime) is treated as open-ended by
                            // replacing it with 1 January 3000. A default begin date is
                            // DateTime.MinValue, so it never excludes a template.
                            if (xTemplateDateEnd == new DateTime())
                            {
                                xTemplateDateEnd = new DateTime(3000, 1, 1);
                            }
                            // Inclusive overlap test between the template validity and the
                            // reporting period. Example: template 1 Jan to 31 Mar against period 1
                            // Mar to 30 Jun gives 1 Jan <= 30 Jun and 31 Mar >= 1 Mar, so the
                            // template is added. A template ending 28 Feb would be skipped.
                            if (xTemplateDateBegin <= xDateEnd && xTemplateDateEnd >= xDateBegin)
                            {
                                aVariants.AddTemplate("", xXmlDoc, null);
                            }
                        }
                    }
                }
            }
        }
    }
}
