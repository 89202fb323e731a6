/*
 * Renders a print form from an XML template and an XML data file, either as an on-screen preview
 * or as a report written to a swap folder. Each public entry point resets its per-run state,
 * strips comments from both documents, creates an Evaluator, and runs the template's root Script.
 * It then wires an OiXMLDoc printer to this class's handlers and starts printing. While printing,
 * the printer calls back for iterations, cell values and attributes. Those callbacks share
 * fStackLevels, one entry per nesting level of the template bodies, which holds the current data
 * node and index that expressions read through the evaluator's GetValue callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using RENBERIO.Report;
using RENBERIO.SysLib;
using Lib2 = RENBERIO.SysLib.Lib2;
using DrasaVex.Client.PrintDoc.Eval;
using DrasaVex.Domain;
using System.Linq.Expressions;
using System.Reflection;
using Csla;
using DrasaVex.Client.PrintDoc.PrnServices;

namespace DrasaVex.Client.PrintDoc.Visual
{
    /// <summary>
    /// Класс вывода печатных форм на основе xml
    /// </summary>
    public class VPDX
    {
        /// <summary>
        /// Prefix of every exception message raised by DoError.
        /// </summary>
        private const string cMessageBoxTitle = "ЭКСЕМПЛ СОФТ: DrasaVex.Client.PrintDoc.Visual.VPDX: ";
        /// <summary>
        /// Created anew by each print call; its callbacks are bound to this instance, so one VPDX
        /// should run one print at a time.
        /// </summary>
        private RENBERIO.Report.OiXMLDoc fReportPrinter;
        /// <summary>
        /// Created anew by each print call; its GetValue is answered by fEvaluator_GetValue, which
        /// reads fStackLevels, fDocData, fDataCollection and the printer.
        /// </summary>
        private DrasaVex.Client.PrintDoc.Eval.Evaluator fEvaluator;
        private System.Xml.XmlDocument fDocTemplate;
        private System.Xml.XmlDocument fDocData;
        /// <summary>
        /// Filled only by the KND1115131_5_01 iteration branch and read by the RS: operands, which
        /// index it with the current level's one-based Index.
        /// </summary>
        private Collection<object> fDataCollection;
        /// <summary>
        /// Indexed by body nesting level; GetIteration resizes it to level + 1 at each call, and
        /// operand lookups use its last element as the innermost active level.
        /// </summary>
        private TStackItem[] fStackLevels;
        /// <summary>
        /// Becomes true once an OnAddedNewPage subscriber cancels, after which every further
        /// GetIteration call cancels at once; each print call resets it.
        /// </summary>
        private bool mStepCancel = false;


        /// <summary>Делегат, срабатывающий перед началом печати документа.</summary>
        public delegate void OnBeginProgressHandler();
        /// <summary>
        /// Backing delegate for OnBeginProgress, invoked directly by the print methods just before
        /// printing starts.
        /// </summary>
        private OnBeginProgressHandler _OnBeginProgress;
        /// <summary>Событие, вызываемое перед началом печати документа.</summary>
        public event OnBeginProgressHandler OnBeginProgress
        {
            add
            {
                OnBeginProgressHandler handler2;
                // Lock-free add: the combined delegate is stored only if the field still holds the
                // value read, otherwise the loop retries with the newer value, so concurrent
                // subscriptions are not lost.
                OnBeginProgressHandler handler = this._OnBeginProgress;
                do
                {
                    handler2 = handler;
                    OnBeginProgressHandler handler3 = (OnBeginProgressHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange<OnBeginProgressHandler>(ref this._OnBeginProgress, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                OnBeginProgressHandler handler2;
                // Same compare-and-retry loop as add, using Delegate.Remove.
                OnBeginProgressHandler handler = this._OnBeginProgress;
                do
                {
                    handler2 = handler;
                    OnBeginProgressHandler handler3 = (OnBeginProgressHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<OnBeginProgressHandler>(ref this._OnBeginProgress, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        /// <summary>Делегат, срабатывающий после вывода на печать очередной страницы печатной формы.</summary>
        public delegate void OnAddedNewPageHandler(RENBERIO.Report.Report aReport, ref bool rCancel);
        /// <summary>
        /// Backing delegate for OnAddedNewPage; fReportPrinter_OnAddedNewPage relays each printer
        /// page event to it.
        /// </summary>
        private OnAddedNewPageHandler _OnAddedNewPage;
        /// <summary>Событие, вызываемое после вывода на печать очередной страницы печатной формы.</summary>
        public event OnAddedNewPageHandler OnAddedNewPage
        {
            add
            {
                OnAddedNewPageHandler handler2;
                // Compare-and-retry loop as in OnBeginProgress, so concurrent add and remove calls
                // do not overwrite each other.
                OnAddedNewPageHandler handler = this._OnAddedNewPage;
                do
                {
                    handler2 = handler;
                    OnAddedNewPageHandler handler3 = (OnAddedNewPageHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange<OnAddedNewPageHandler>(ref this._OnAddedNewPage, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                OnAddedNewPageHandler handler2;
                OnAddedNewPageHandler handler = this._OnAddedNewPage;
                do
                {
                    handler2 = handler;
                    OnAddedNewPageHandler handler3 = (OnAddedNewPageHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<OnAddedNewPageHandler>(ref this._OnAddedNewPage, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        /// <summary>Делегат, срабатывающий после вывода на печать последней страницы печатной формы.</summary>
        public delegate void OnEndProgressHandler(RENBERIO.Report.Report aReport);
        /// <summary>
        /// Backing delegate for OnEndProgress; fReportPrinter_OnEndProgress forwards to it.
        /// </summary>
        private OnEndProgressHandler _OnEndProgress;
        /// <summary>Событие, вызываемое после вывода на печать последней страницы печатной формы.</summary>
        public event OnEndProgressHandler OnEndProgress
        {
            add
            {
                OnEndProgressHandler handler2;
                // Compare-and-retry loop as in OnBeginProgress.
                OnEndProgressHandler handler = this._OnEndProgress;
                do
                {
                    handler2 = handler;
                    OnEndProgressHandler handler3 = (OnEndProgressHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange<OnEndProgressHandler>(ref this._OnEndProgress, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                OnEndProgressHandler handler2;
                OnEndProgressHandler handler = this._OnEndProgress;
                do
                {
                    handler2 = handler;
                    OnEndProgressHandler handler3 = (OnEndProgressHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<OnEndProgressHandler>(ref this._OnEndProgress, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        /// <summary>Сообщить о возникновении ошибки.</summary>
        public bool SilentLastError = false;
        private string fLastErrorText;
        /// <summary>
        /// Set by any print method on a missing template, a failed template lookup, or a printer
        /// error, and cleared at the start of the next call.
        /// </summary>
        private bool fIsLastError = false;
        /// <summary>
        /// One iteration level: the body id, the one-based Index of the current pass, the loop
        /// limits (Count for plain bodies, CountMin for XMLTags bodies) and the data node the level
        /// currently stands on.
        /// </summary>
        private struct TStackItem
        {
            public int Level;
            public string IdBody;
            public bool Indexed;
            public dynamic Index;
            public int Count, CountMin;
            public XmlElement CurrentNode;
        }

        /// <summary>
        /// Возвращает True если в процессе печати возникли ошибки
        /// </summary>
        public bool IsLastError()
        {
            return fIsLastError;
        }

        /// <summary>
        /// Возвращает не пустую строку, если в процессе печати возникли ошибки
        /// </summary>
        public string LastErrorText()
        {
            return fLastErrorText;
        }

        /// <summary>
        /// Предварительный просмотр Печатной Формы
        /// </summary>
        /// <param name="aXmlDataFileName">Полный путь до XML файла с данными</param>
        /// <param name="aXmlTemplate">0бъявленный и проинициализированный XML-document</param>
        ///<param name="aPathFolderSwap">Указанная папка для сохранения файла</param>
        public void DocPreview(string aXmlDataFileName, XmlDocument aXmlTemplate, string aPathFolderSwap = "")
        {
            DocPreviewEx(aXmlDataFileName, aXmlTemplate, aPathFolderSwap);
        }

        internal void DocPreviewEx(string aXmlDataFileName, XmlDocument aXmlTemplate, string aPathFolderSwap = "")
        {
            // State from a previous print is reset because the same instance may print several
            // documents; the error flag and text are reset too, so an earlier error does not show
            // after a later successful call.
            fStackLevels = new TStackItem[0];
            fIsLastError = false;
            fLastErrorText = null;

            mStepCancel = false;
            // Without a template the call stops here with an error text, before the data file is
            // opened.
            if (aXmlTemplate == null)
            {
                fIsLastError = true;
                fLastErrorText = "Не задано описание печатной формы.";
                return;
            }
            fDocTemplate = aXmlTemplate;

            // Файл с данными
            fDocData = new XmlDocument();
            // Load throws on a missing or malformed file, so such failures surface as exceptions
            // rather than through the error flag.
            fDocData.Load(aXmlDataFileName);
            if (fDocData != null)
            {
                // Шаг 1. Исключить комментарии
                RemoveCommentFromXml(fDocData);
                RemoveCommentFromXml(fDocTemplate);

                // Шаг 2. Объявить скрипт. Проинициализировать печатные сборки
                fEvaluator = new DrasaVex.Client.PrintDoc.Eval.Evaluator();
                // GetValue is bound before the root script runs, so the script can already read
                // data operands such as DataXML: or DictXML:.
                fEvaluator.GetValue += new Evaluator.GetValueHandler(fEvaluator_GetValue);
                string s = GetDocumentScript();
                if (s != "")
                {
                    // The root Script attribute runs once, before any body is printed; anything it
                    // defines stays available to later cell and attribute expressions in the same
                    // evaluator.
                    fEvaluator.ExecuteAlgoritm(s);
                }

                // Шаг 3. Проинициализировать отчет
                fReportPrinter = new OiXMLDoc();
                // These five handlers are how the printer pulls values: GetData fills cells,
                // EvalAttr evaluates attributes, GetIteration drives loops, and the two progress
                // handlers relay events to this class's subscribers.
                fReportPrinter.GetData += new OiXMLDoc.GetDataHandler(fReportPrinter_GetData);
                fReportPrinter.EvalAttr += new OiXMLDoc.EvalAttrHandler(fReportPrinter_EvalAttr);
                fReportPrinter.GetIteration += new OiXMLDoc.GetIterationHandler(fReportPrinter_GetIteration);
                fReportPrinter.OnEndProgress += new OiXMLDoc.OnEndProgressHandler(fReportPrinter_OnEndProgress);
                fReportPrinter.OnAddedNewPage += new OiXMLDoc.OnAddedNewPageHandler(fReportPrinter_OnAddedNewPage);

                fReportPrinter.PrintTemplate = fDocTemplate; // Установить шаблон

                // Передать флаги настроек
                fReportPrinter.SilentLastError = this.SilentLastError;

                // Перед началом печати
                if (_OnBeginProgress != null)
                {
                    // Raised after the evaluator and printer are fully set up but before any page
                    // exists.
                    _OnBeginProgress();
                }

                // Previews with a null first argument and the template's name attribute as title;
                // callbacks above fire during this call.
                fReportPrinter.PreView(null, GetDocumentTitle());

                // The printer's error state is copied into this instance, so callers need only
                // query IsLastError and LastErrorText here.
                if (fReportPrinter.IsLastError() == true)
                {
                    fIsLastError = true;
                    fLastErrorText = fReportPrinter.LastErrorText();
                    return;
                }
            }
            else
            {
                fIsLastError = true;
                fLastErrorText = "Не удалось загрузить исходный файл документа с данными \"" + aXmlDataFileName + "\".";
            }
        }

        /// <summary>
        /// Печать Печатной Формы
        /// </summary>
        /// <param name="aXmlDataFileName">Полный путь до XML файла с данными</param>
        /// <param name="aXmlTemplateFileName">Полный путь до XML файла с описанием печатного шаблона</param>
        /// <param name="aPathFolderSwap">Указанная папка для сохранения файла</param>
        public object SilentCreateOIPEx(string aXmlDataFileName, string aXmlTemplateFileName = "", string aPathFolderSwap = "")
        {
            string NameTemplate = "";
            bool FileExists;
            string s = "";
            string Script;
            object Result = null;

            // Same per-run reset as in DocPreviewEx, since the instance may be reused.
            fStackLevels = new TStackItem[0];
            fIsLastError = false;
            fLastErrorText = null;

            mStepCancel = false;

            // With no template file given, the template name is chosen by
            // mDocPrnX.CanPrintDocument from the data file; any result other than 1 records its
            // message as the error.
            if (aXmlTemplateFileName == "")
            {
                if (mDocPrnX.CanPrintDocument(aXmlDataFileName, ref NameTemplate, ref s) != 1)
                {
                    fIsLastError = true;
                    fLastErrorText = s;
                }
            }
            else
            {
                NameTemplate = aXmlTemplateFileName;
            }

            // If no template name was obtained, nothing is loaded or printed and the method
            // returns null.
            if (NameTemplate != "")
            {
                // The name is given without extension; GetTemplateXmlDocumentByName builds the
                // full path, and a null result means the file was not found.
                fDocTemplate = GetTemplateXmlDocumentByName(NameTemplate);
                FileExists = (fDocTemplate != null);
                if (!FileExists)
                {
                    fIsLastError = true;
                    fLastErrorText = "Не удалось загрузить файл описания печатной формы \"" + NameTemplate + "\".";
                    return Result;
                }

                // Файл с данными
                fDocData = new XmlDocument();
                fDocData.Load(aXmlDataFileName);
                if (fDocData != null)
                {
                    // Шаг 1. Исключить комментарии
                    RemoveCommentFromXml(fDocData);
                    RemoveCommentFromXml(fDocTemplate);

                    // Шаг 2. Объявить скрипт. Проинициализировать печатные сборки
                    fEvaluator = new DrasaVex.Client.PrintDoc.Eval.Evaluator();
                    fEvaluator.GetValue += new Evaluator.GetValueHandler(fEvaluator_GetValue);
                    Script = GetDocumentScript();
                    if (Script != "")
                    {
                        fEvaluator.ExecuteAlgoritm(Script);
                    }

                    // Шаг 3. Проинициализировать отчет
                    fReportPrinter = new OiXMLDoc();
                    fReportPrinter.GetData += new OiXMLDoc.GetDataHandler(fReportPrinter_GetData);
                    fReportPrinter.EvalAttr += new OiXMLDoc.EvalAttrHandler(fReportPrinter_EvalAttr);
                    fReportPrinter.GetIteration += new OiXMLDoc.GetIterationHandler(fReportPrinter_GetIteration);
                    fReportPrinter.OnEndProgress += new OiXMLDoc.OnEndProgressHandler(fReportPrinter_OnEndProgress);
                    fReportPrinter.OnAddedNewPage += new OiXMLDoc.OnAddedNewPageHandler(fReportPrinter_OnAddedNewPage);

                    fReportPrinter.PrintTemplate = fDocTemplate;

                    // Передать флаги настроек
                    fReportPrinter.SilentLastError = this.SilentLastError;

                    // Перед началом печати
                    if (_OnBeginProgress != null)
                    {
                        _OnBeginProgress();
                    }

                    // Unlike DocPreviewEx, the report is created into aPathFolderSwap and whatever
                    // the printer returns is handed back to the caller.
                    Result = fReportPrinter.CreateReportToSwapFolder("", GetDocumentTitle(), aPathFolderSwap);

                    if (fReportPrinter.IsLastError() == true)
                    {
                        fIsLastError = true;
                        fLastErrorText = fReportPrinter.LastErrorText();
                    }
                }
                else
                {
                    fIsLastError = true;
                    fLastErrorText = "Не удалось загрузить исходный файл документа с данными \"" + aXmlDataFileName + "\".";
                }
            }
            return Result;

        }

        /// <summary>
        /// Печать Печатной Формы
        /// </summary>
        /// <param name="aXmlDataFileName">Полный путь до XML файла с данными</param>
        /// <param name="aXmlTemplate">0бъявленный и проинициализированный XML-document</param>
        /// <param name="aPathFolderSwap">Указанная папка для сохранения файла</param>
        public object SilentCreateOIP(string aXmlDataFileName, XmlDocument aXmlTemplate, string aPathFolderSwap = "")
        {
            // Same flow as SilentCreateOIPEx but with an already loaded template document instead
            // of a template name.
            object result = null;

            fStackLevels = new TStackItem[0];
            fIsLastError = false;
            fLastErrorText = null;

            mStepCancel = false;
            if (aXmlTemplate == null)
            {
                fIsLastError = true;
                fLastErrorText = "Не задано описание печатной формы.";
                return result;
            }
            fDocTemplate = aXmlTemplate;

            // Файл с данными
            fDocData = new XmlDocument();
            fDocData.Load(aXmlDataFileName);
            if (fDocData != null)
            {
                // Шаг 1. Исключить комментарии
                RemoveCommentFromXml(fDocData);
                RemoveCommentFromXml(fDocTemplate);

                // Шаг 2. Объявить скрипт. Проинициализировать печатные сборки
                fEvaluator = new DrasaVex.Client.PrintDoc.Eval.Evaluator();
                fEvaluator.GetValue += new Evaluator.GetValueHandler(fEvaluator_GetValue);
                string s = GetDocumentScript();
                if (s != "")
                {
                    fEvaluator.ExecuteAlgoritm(s);
                }

                // Шаг 3. Проинициализировать отчет
                fReportPrinter = new OiXMLDoc();
                fReportPrinter.GetData += new OiXMLDoc.GetDataHandler(fReportPrinter_GetData);
                fReportPrinter.EvalAttr += new OiXMLDoc.EvalAttrHandler(fReportPrinter_EvalAttr);
                fReportPrinter.GetIteration += new OiXMLDoc.GetIterationHandler(fReportPrinter_GetIteration);
                fReportPrinter.OnEndProgress += new OiXMLDoc.OnEndProgressHandler(fReportPrinter_OnEndProgress);
                fReportPrinter.OnAddedNewPage += new OiXMLDoc.OnAddedNewPageHandler(fReportPrinter_OnAddedNewPage);

                fReportPrinter.PrintTemplate = fDocTemplate; // Установить шаблон

                // Передать флаги настроек
                fReportPrinter.SilentLastError = this.SilentLastError;

                // Перед началом печати
                if (_OnBeginProgress != null)
                {
                    _OnBeginProgress();
                }

                // The printer's result is returned even when it reports an error; callers must
                // check IsLastError.
                result = fReportPrinter.CreateReportToSwapFolder("", GetDocumentTitle(), aPathFolderSwap);

                if (fReportPrinter.IsLastError() == true)
                {
                    fIsLastError = true;
                    fLastErrorText = fReportPrinter.LastErrorText();
                    return result;
                }
                return result;
            }
            else
            {
                fIsLastError = true;
                fLastErrorText = "Не удалось загрузить исходный файл документа с данными \"" + aXmlDataFileName + "\".";
                return result;
            }
        }

        /// <summary>
        /// Returns the name attribute of the root TemplateDoc element, or an empty string when the
        /// element or the attribute is absent; the value becomes the report title.
        /// </summary>
        private string GetDocumentTitle()
        {
            XmlElement template = (XmlElement)fDocTemplate.SelectSingleNode("TemplateDoc");

            string result = "";

            if (template != null)
            {
                dynamic s = template.GetAttribute("name");
                if (s != "")
                {
                    result = s.ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Removes comment nodes at every depth of the given node, recursing into each non-comment
        /// child; it works on a whole XmlDocument because that is an XmlNode too.
        /// </summary>
        private void RemoveCommentFromXml(Object oElement)
        {
            XmlNode node = (XmlNode)oElement;

            int CountNode = node.ChildNodes.Count;
            // Walking children from last to first keeps the indexes of unvisited children valid
            // after a RemoveChild.
            for (int i = CountNode - 1; i >= 0; i--)
            {
                if (node.ChildNodes[i].NodeType == XmlNodeType.Comment)
                {
                    node.RemoveChild(node.ChildNodes[i]);
                }
                else
                {
                    RemoveCommentFromXml( node.ChildNodes[i]);
                }
            }
        }

        /// <summary>
        /// Answers operand lookups from evaluator expressions and always returns true; when no
        /// branch produces a value, Result is left unchanged.
        /// </summary>
        private bool fEvaluator_GetValue(string Operand, ref object Result)
        {
            string s = Operand;

            // _Index is the one-based pass number of the innermost level, the last element of
            // fStackLevels.
            if (s == "_Index")
            {
                Result = fStackLevels[fStackLevels.GetUpperBound(0)].Index;
            }
            else if (Lib2._Lib2.Left(s, 5) == "RS:.:")
            {
                // RS:.:Name reads the public field Name, found by reflection, of fDataCollection
                // item Index − 1; for example, Index 3 reads item 2. Nothing is read while the
                // collection is empty.
                int i = (int)(fStackLevels[fStackLevels.GetUpperBound(0)].Index);
                if (fDataCollection.Count() > 0)
                {
                    string sName = Lib2._Lib2.Mid(s, 6);
                    FieldInfo oField = fDataCollection[i - 1].GetType().GetField(sName);
                    Result = oField.GetValue(fDataCollection[i - 1]);
                }
            }
            else if (Lib2._Lib2.Left(s, 8) == "RS:Count")
            {
                // RS:Count gives the size of the collection built for the latest KND1115131_5_01
                // body.
                Result = fDataCollection.Count();
            }
            else if (Lib2._Lib2.Left(s, 8) == "DataXML:")
            {
                // DataXML:path or DataXML:path:attribute, split on every colon; for
                // DataXML:Doc/Head:Num, a holds three parts and the Num attribute of Doc/Head is
                // read. Any other part count leaves Result untouched.
                string [] a = Microsoft.VisualBasic.Strings.Split(s, ":",-1, Microsoft.VisualBasic.CompareMethod.Binary);
                if (a.GetUpperBound(0) == 1)
                {
                    Result = GetOneValue(a[1], "", fDocData);
                }
                else if (a.GetUpperBound(0) == 2)
                {
                    Result = GetOneValue(a[1], a[2], fDocData);
                }
            }
            else if (Lib2._Lib2.Left(s, 13) == "XMLTagsCount:")
            {
                // XMLTagsCount:path counts all children of the node at path, and
                // XMLTagsCount:path:Tag counts only elements named Tag, via GetCountChildrens.
                string[] a = Microsoft.VisualBasic.Strings.Split(s, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary);
                if (a.GetUpperBound(0) == 1)
                {
                    Result = GetCountChildrens(a[1], "", fDocData);
                }
                else if (a.GetUpperBound(0) == 2)
                {
                    Result = GetCountChildrens(a[1], a[2], fDocData);
                }

            }
            else if (Lib2._Lib2.Left(s, 8) == "DictXML:")
            {
                // DictXML:Name returns the template node TemplateDoc/Dictionaries/Name itself, not
                // its text, or null if the operand has no name part.
                string[] a = Microsoft.VisualBasic.Strings.Split(s, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary);
                if (a.GetUpperBound(0) > 0)
                {
                    Result = GetXmlNode( "TemplateDoc/Dictionaries/" + a[1]);
                }
                else
                {
                    Result = null;
                }
            }
            else if (s == "PageNo2")
            {
                // PageNo2 yields CountPageInReport of the printer's current report, and only once
                // that report exists.
                if (fReportPrinter != null)
                {
                    if (fReportPrinter.GetReport() != null)
                    {
                        Result = fReportPrinter.GetReport().CountPageInReport();
                    }
                }
            }
            else
            {
                // Any other operand is looked up through the printer's FindAttributEx; a null
                // there leaves Result as the evaluator passed it.
                dynamic oAttr = null;
                if (fReportPrinter != null)
                {
                    oAttr = fReportPrinter.FindAttributEx(Operand);
                    if (oAttr != null)
                    {
                        Result = oAttr;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Computes the text of one cell by evaluating its Expr, and also evaluates its Align when
        /// that starts with "=".
        /// </summary>
        private void fReportPrinter_GetData(object aIndex, ref OiXMLDoc.TItemCell ItemCell)
        {
            string Result;
            dynamic NumberRow;

            string cellExpression = ItemCell.Expr;

            // Each cell expression is evaluated with the evaluator's calculate mode, so it can use
            // operands answered by fEvaluator_GetValue for the current iteration.
            NumberRow = fEvaluator.ExecuteAlgoritm(cellExpression, Evaluator.TTypeUser.tuBuhgalter, Evaluator.TModeEval.meCalculate, Evaluator.TModeCondition.mcForExecute, true);
            if (NumberRow == null)
            {
                // DoError throws InvalidOperationException, so a null evaluation result aborts the
                // print with that message.
                DoError("Не удалось вычислить: \"" + cellExpression + "\"");
                Result = cellExpression;
            }
            else if (Type.GetTypeCode(NumberRow.GetType()) == TypeCode.DateTime)
            {
                // An unset DateTime (the default value) prints as an empty cell; any other date
                // prints as day.month.four-digit year, and every other type prints through
                // ToString.
                if (NumberRow == default(DateTime))
                {
                    Result = "";
                }
                else
                {
                    Result = NumberRow.ToString("dd.MM.yyyy");
                }
            }
            else
            {
                Result = NumberRow.ToString();
            }
            ItemCell.Text = Result;
            // An Align value that does not start with "=" is left as given; "=expr" is replaced by
            // the evaluated result of expr.
            if (ItemCell.Align != "")
            {
                // Признак, что это алгоритм выравнивания ячейки
                string s = ItemCell.Align;
                if (Lib2._Lib2.Left(s, 1) == "=")
                {
                    NumberRow = fEvaluator.ExecuteAlgoritm(Lib2._Lib2.Mid(s,2), Evaluator.TTypeUser.tuBuhgalter, Evaluator.TModeEval.meCalculate, Evaluator.TModeCondition.mcForExecute, true);
                    ItemCell.Align = NumberRow;
                }
            }
        }
        /// <summary>
        /// Called by the printer before each pass of a repeatable body; setting rCancel stops that
        /// body. It keeps fStackLevels[level] in step with the pass, choosing one of three modes
        /// from IdBody: XMLTags:, KND1115131_5_01, or a plain counted body.
        /// </summary>
        private void fReportPrinter_GetIteration(ref OiXMLDoc.TBody aPartBody, ref bool rCancel)
        {
            // After a page subscriber has cancelled, every body stops at its next pass.
            if (mStepCancel == true)
            {
                rCancel = true;
                return ;
            }
            string NameAtrIndexSet;
            string NameAtrCount;
            XmlElement xel;
            int level;
            string IdBody = aPartBody.IdBody;
            level = aPartBody.Level;

            int UpperBound;
            try
            {
                UpperBound = fStackLevels.GetUpperBound(0);
            }
            catch
            {
                UpperBound = -1;
            }

            // Trims or grows the stack to exactly level + 1 entries, keeping the entries below.
            // For example, with entries for levels 0 to 2 and a call at level 1, the level 2 entry
            // is dropped, so operands afterwards see level 1 as innermost.
            if (UpperBound == -1)
            {
                Array.Resize(ref fStackLevels, level + 1);
            }
            else if (fStackLevels.GetUpperBound(0) != level)
            {
                Array.Resize(ref fStackLevels, level + 1);
            }

            if (Lib2._Lib2.Left(IdBody, 8) == "XMLTags:")
            {
                // The form is XMLTags:path:Tag. For XMLTags:Doc/Rows:Row, the node Doc/Rows is
                // found and its children named Row are walked, one per pass.
                string [] aValue = Microsoft.VisualBasic.Strings.Split(IdBody,":", -1, Microsoft.VisualBasic.CompareMethod.Binary);
                NameAtrIndexSet = aValue[1];
                NameAtrCount = aValue[2];
                // Pass 1 sets up the level and positions it on the first child of the container
                // node.
                if (aPartBody.Index == 1)
                {
                    // First Iteration
                    fStackLevels[level].IdBody = aPartBody.IdBody;
                    fStackLevels[level].Indexed = aPartBody.Indexed;
                    fStackLevels[level].Level = level;
                    // A path starting with "\" is resolved from the parent level's current node,
                    // so it needs level 1 or deeper. "\" alone means that node itself; any other
                    // path is resolved from the root of the data document.
                    if (Lib2._Lib2.Left(NameAtrIndexSet, 1) == "\\")
                    {
                        xel = fStackLevels[level - 1].CurrentNode;
                        if (xel != null && NameAtrIndexSet != "\\")
                        {
                            NameAtrIndexSet = mDocPrnX.ModifyXPath(Lib2._Lib2.Mid(NameAtrIndexSet, 2), 0);
                            xel = (XmlElement)xel.SelectSingleNode(NameAtrIndexSet);
                        }
                    }
                    else
                    {
                        NameAtrIndexSet = mDocPrnX.ModifyXPath(NameAtrIndexSet, 0);
                        xel = (XmlElement)fDocData.SelectSingleNode(NameAtrIndexSet);
                    }
                    // The container itself is not printed; the walk starts at its first child. If
                    // no container is found, CurrentNode stays as it was from before.
                    if (xel != null)
                    {
                        xel = (XmlElement)xel.FirstChild;
                        fStackLevels[level].CurrentNode = xel;
                    }
                    // CountMin is an expression giving how many passes run even when no matching
                    // node remains; without the attribute it is 1.
                    dynamic vCountMin = GetAttr(aPartBody.Node, "CountMin");
                    if (Lib2._Lib2.vEmpty(vCountMin) == false)
                    {
                        fStackLevels[level].CountMin = Convert.ToInt32(fEvaluator.ExecuteAlgoritm(vCountMin));
                    }
                    else
                    {
                        fStackLevels[level].CountMin = 1;
                    }
                }
                else
                {
                    // Later passes step one sibling on from the node used by the previous pass.
                    if (fStackLevels[level].CurrentNode != null)
                    {
                        xel = fStackLevels[level].CurrentNode;
                        xel = (XmlElement)xel.NextSibling;
                        fStackLevels[level].CurrentNode = xel;
                    }
                }

                fStackLevels[level].Index = aPartBody.Index;

                // Skips siblings whose name is not Tag, so CurrentNode ends on the next matching
                // element or on null.
                while (fStackLevels[level].CurrentNode != null && fStackLevels[level].CurrentNode.Name != NameAtrCount)
                {
                    xel = fStackLevels[level].CurrentNode;
                    xel = (XmlElement)xel.NextSibling;
                    fStackLevels[level].CurrentNode = xel;
                };

                // Passes continue while a matching node exists or until CountMin is reached. For
                // example, with CountMin 3 and no Row children, passes 1 to 3 run with a null node
                // and pass 4 cancels.
                rCancel = fStackLevels[level].CurrentNode == null && aPartBody.Index > fStackLevels[level].CountMin;
            }
            else if (Lib2._Lib2.Left(IdBody, 15) == "KND1115131_5_01")
            {
                if (aPartBody.Index == 1)
                {
                    // First Iteration
                    fStackLevels[level].IdBody = aPartBody.IdBody;
                    fStackLevels[level].Indexed = aPartBody.Indexed;
                    fStackLevels[level].Level = level;
                    fStackLevels[level].Index = 1;
                    // On pass 1 the collection is built from the parent level's current node; RS:
                    // operands then read its items for every pass.
                    fDataCollection = ON_NSCHFDOPPR_5_01.CreateCollection(ref fStackLevels[level - 1].CurrentNode);
                }
                else
                {
                    fStackLevels[level].Index = aPartBody.Index;
                }

                // Stops once Index passes the item count, but pass 1 always runs. With an empty
                // collection, one pass runs and pass 2 cancels.
                rCancel = aPartBody.Index > fDataCollection.Count() && aPartBody.Index > 1;

                if (!rCancel && fDataCollection.Count() > 0)
                {
                    // Each pass copies WithNext from its own item, Index − 1, into the body.
                    aPartBody.WithNext = ((ON_NSCHFDOPPR_5_01_Strip)fDataCollection[(int)aPartBody.Index - 1]).WithNext;
                }
            }
            else
            {
                // Plain body: it runs Count times, with 1 as the default, and shares the parent
                // level's current node so relative "\" paths keep working inside it.
                if (aPartBody.Index == 1)
                {
                    // First Iteration
                    fStackLevels[level].IdBody = aPartBody.IdBody;
                    fStackLevels[level].Indexed = aPartBody.Indexed;
                    fStackLevels[level].Count = 1;
                    fStackLevels[level].Level = level;
                    fStackLevels[level].Index = 1;
                    if (level > 0)
                    {
                        fStackLevels[level].CurrentNode = fStackLevels[level - 1].CurrentNode;
                    }

                    // Count is an expression evaluated once on pass 1; for example, a result of 2
                    // lets passes 1 and 2 run and cancels pass 3.
                    dynamic vCount = GetAttr(aPartBody.Node, "Count");
                    if (Lib2._Lib2.vEmpty(vCount) == false)
                    {
                        fStackLevels[level].Count = Convert.ToInt32(fEvaluator.ExecuteAlgoritm(vCount));
                    }
                }
                else
                {
                    fStackLevels[level].Index = aPartBody.Index;
                }

            rCancel = aPartBody.Index > fStackLevels[level].Count;
            }


            // The body's own Script and page name are processed only for passes that will actually
            // print.
            if (!rCancel)
            {                        // Проверка прерывания после отработки атрибута итерации
                // This per-pass Script runs after the stack is updated, so it sees the new _Index
                // and current node.
                string Script = GetAttr(aPartBody.Node, "Script");

                if (Script != "")
                {
                    fEvaluator.ExecuteAlgoritm(Script);
                }
                if (aPartBody.NamePage != "")
                {
                    // A page name starting with "==" is not evaluated and only goes through Mid(…,
                    // 2). One starting with a single "=" has the rest evaluated, and the result
                    // becomes the page name.
                    if (Lib2._Lib2.Left(aPartBody.NamePage, 2) == "==")
                    {
                        aPartBody.NamePage = Lib2._Lib2.Mid(aPartBody.NamePage, 2);
                    }
                    else if (Lib2._Lib2.Left(aPartBody.NamePage, 1) == "=")
                    {
                        aPartBody.NamePage = fEvaluator.ExecuteAlgoritm(Lib2._Lib2.Mid(aPartBody.NamePage, 2), Evaluator.TTypeUser.tuBuhgalter, Evaluator.TModeEval.meCalculate, Evaluator.TModeCondition.mcForExecute, true);
                    }
                }
            }
        }
        /// <summary>
        /// Returns Default for both a missing and an empty attribute, since GetAttribute gives an
        /// empty string in either case.
        /// </summary>
        private string GetAttr(XmlElement Node, string NameAtr, string Default="")
        {
            string Result;
            dynamic oAtr = Node.GetAttribute(NameAtr);
            if (oAtr == "")
            {
                Result = Default;
            }
            else
            {
                Result = oAtr;
            }
            return Result;
        }
        /// <summary>
        /// Every attribute value the printer passes in is replaced by its evaluated result,
        /// whatever the attribute name.
        /// </summary>
        private void fReportPrinter_EvalAttr(string aName, ref dynamic InOutValue, XmlElement aXmlNodeElement)
        {
            string s = InOutValue;
            object r = fEvaluator.ExecuteAlgoritm(s, Evaluator.TTypeUser.tuBuhgalter, Evaluator.TModeEval.meCalculate, Evaluator.TModeCondition.mcForExecute, true);
            InOutValue = r;
        }

        /// <summary>
        /// функция возвращает число дочерних Нодов у элемента первого уровня
        /// </summary>
        /// <param name="aXPath">Путь к элементу XML-документа</param>
        private int GetCountChildrens(string aXPath, string aTagName="", XmlDocument aXML=null)
        {
            int Result;
            XmlElement Node = null;
            // A leading "\" means relative to the current node of the innermost stack level, and
            // "\" alone counts that node's own children. Otherwise the path is resolved in aXML,
            // and if aXML is null the count is 0.
            if (Lib2._Lib2.Left(aXPath, 1) == "\\")
            {
                Node = fStackLevels[fStackLevels.GetUpperBound(0)].CurrentNode;
                if (Node != null && aXPath != "\\")
                {
                    aXPath = mDocPrnX.ModifyXPath(Lib2._Lib2.Mid(aXPath, 2), 0);
                    Node = (XmlElement)Node.SelectSingleNode(aXPath);
                }
            }
            else if (aXML != null)
            {
                aXPath = mDocPrnX.ModifyXPath(aXPath, 0);
                Node = (XmlElement)aXML.SelectSingleNode(aXPath);
            }
            Result = 0;
            if (Node != null)
            {
                if (Node.HasChildNodes == true)
                {
                    // Without a tag name every child node counts. With one, GetElementsByTagName
                    // counts matching elements at any depth below the node, not only direct
                    // children.
                    if (aTagName == "")
                    {
                        Result = Node.ChildNodes.Count;
                    }
                    else
                    {
                        Result = Node.GetElementsByTagName(aTagName).Count;
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Returns the inner text of the node at aXPath, or one of its attributes, using the same
        /// "\" relative-path rule as GetCountChildrens. An empty string means not found or empty.
        /// </summary>
        private string GetOneValue(string aXPath, string aAttribute, XmlDocument aXML = null)
        {
            string Result;
            XmlElement Node = null;
            if (Lib2._Lib2.Left(aXPath,1) == "\\")
            {
                Node = fStackLevels[fStackLevels.GetUpperBound(0)].CurrentNode;
                if (Node != null && aXPath != "\\")
                {
                    aXPath = mDocPrnX.ModifyXPath(Lib2._Lib2.Mid(aXPath,2), 0);
                    Node = (XmlElement)Node.SelectSingleNode(aXPath);
                }
            }
            else if (aXML != null)
            {
                aXPath = mDocPrnX.ModifyXPath(aXPath, 0);
                Node = (XmlElement)aXML.SelectSingleNode(aXPath);
            }
            Result = "";
            if (Node != null)
            {
                if (aAttribute == "")
                {
                    Result = Node.InnerText;
                }
                else
                {
                    // Because operands are split on ":", a prefixed attribute name is written with
                    // "|" and restored here; for example, x|id becomes x:id.
                    aAttribute = Microsoft.VisualBasic.Strings.Replace (aAttribute, "|", ":", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                    dynamic oValueAtr = Node.GetAttribute(aAttribute);
                    if (oValueAtr != "")
                    {
                        Result = oValueAtr;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Looks up the path in the template when aXML is null, otherwise below the given element,
        /// and returns the node or null.
        /// </summary>
        private object GetXmlNode(string aXPath, object aXML = null)
        {
            object Result;
            aXPath = mDocPrnX.ModifyXPath(aXPath, 0);
            if (aXML == null)
            {
                Result = fDocTemplate.SelectSingleNode(aXPath);
            }
            else
            {
                Result = ((XmlElement)aXML).SelectSingleNode(aXPath);
            }
            return Result;
        }


        /// <summary>
        /// Reads the Script attribute of the root /TemplateDoc and returns an empty string when
        /// there is no root or no script.
        /// </summary>
        private string GetDocumentScript()
        {
            XmlElement TemplateRootNode;

            string Result = "";
            // Safe mode returns null instead of throwing when the root is missing, so a template
            // without a root simply has no script.
            TemplateRootNode = GetPrintTemplateRootNode(fDocTemplate, true);
            if (TemplateRootNode != null)
            {
                dynamic s = TemplateRootNode.GetAttribute("Script");
                if (s != "")
                {
                    Result = s;
                }
            }
            return Result;
        }

        /// <summary>
        /// Never returns normally; the message combines the fixed title, the optional context and
        /// the text on a new line.
        /// </summary>
        private void DoError(string aMessage, string aAddTitle="")
        {
            throw new System.InvalidOperationException(cMessageBoxTitle + aAddTitle +"\r\n"+ aMessage);
        }
        /// <summary>
        /// Without aSafe, a template lacking the /TemplateDoc root raises an error through DoError.
        /// </summary>
        private XmlElement GetPrintTemplateRootNode(XmlDocument aTemplate, bool aSafe=false)
        {
            XmlElement result = (XmlElement) aTemplate.SelectSingleNode("/TemplateDoc");
            if (result == null && aSafe == false)
            {
                this.DoError("В печатном шаблоне отсутствует корневой узел /TemplateDoc.","GetPrintTemplateRootNode()");
            }
            return result;
        }
        /// <summary>
        /// Template names resolve under Xml\B2W\PrintTemplate in the application's startup folder;
        /// for example, Invoice becomes …\PrintTemplate\Invoice.xml.
        /// </summary>
        private XmlDocument GetTemplateXmlDocumentByName(string aXmlFileName)
        {
            // Это только для печатных шаблонов для Web-приложения
            string sTemplateFileName = Application.StartupPath + "\\Xml\\B2W\\PrintTemplate\\" + aXmlFileName;
            return InternalGetTemplateXmlDocument(sTemplateFileName);
        }
        private XmlDocument InternalGetTemplateXmlDocument(string dTemplateFile)
        {
            XmlDocument FDictDoc = null;
            // The ".xml" extension is appended here, so callers pass names without it; when the
            // file does not exist, null is returned and no exception is raised.
            if (dTemplateFile != "" && Lib2._Lib2.IsFile(dTemplateFile + ".xml") == true)
            {
                FDictDoc = new System.Xml.XmlDocument();
                FDictDoc.Load(dTemplateFile + ".xml");
            }
            return FDictDoc;
        }

        /// <summary>
        /// Relays each new page to OnAddedNewPage subscribers and turns a cancel from them into
        /// both a printer cancel and mStepCancel.
        /// </summary>
        private void fReportPrinter_OnAddedNewPage(RENBERIO.Report.Report aReport, ref bool rCancel)
        {
            // Starts from mStepCancel, so once cancelled, later pages stay cancelled even if no
            // subscriber sets the flag again.
            bool mCancel = mStepCancel;
            if (this._OnAddedNewPage != null)
            {
                this._OnAddedNewPage(aReport, ref mCancel);
            }
            if (mCancel == true)
            {
                rCancel = true;
                mStepCancel = true;
            }
        }

        /// <summary>
        /// Forwards the printer's end of printing to OnEndProgress subscribers, if any.
        /// </summary>
        private void fReportPrinter_OnEndProgress(RENBERIO.Report.Report aReport)
        {
            if (this._OnEndProgress != null)
            {
                this._OnEndProgress(aReport);
            }
        }
    }
}
