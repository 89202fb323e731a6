using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Util;


namespace DrasaVex.Client.Main.Controller.Calculate
{
    public class B2NListCalculate
    {
        /// <summary>
        /// Used only by precalculate; it stays null when the parameterless constructor is used.
        /// </summary>
        private readonly ReportParams rp;
        public B2NListCalculate()
        {
        }
        public B2NListCalculate(ReportParams rp): this()
        {
            this.rp = rp;
        }
        /// <summary>
        /// Only the report id is used; the calculator gets no document id or base calculator, and
        /// ListCalculate uses it directly because the tag is "precalculate".
        /// </summary>
        public void precalculate()
        {
            B2Calculate bc = B2Calculate.GetNewItem(rp.ReportId, null, null);

            B2KeyBindingContainer bk = B2KeyBindingContainer.GetContainer(rp.ReportId, -1, null);
            var item = B2StandardReport.GetItem(rp.ReportId);
            ListCalculate(rp, bk, bc, "precalculate", item.B2W);

        }
        public  void ListCalculate(ReportParams rp, B2KeyBindingContainer bk, B2Calculate bc, String tagName, XElement b2W, DevExpress.XtraSplashScreen.SplashScreenManager man = null)
        {
            string filter = null;
            string express = null;

            // For the "precalculate" tag the passed calculator is used as is; any other tag gets a
            // new calculator for the document id, with bc as its base argument.
            B2Calculate c = tagName == "precalculate" ? bc : B2Calculate.GetNewItem(rp.ReportId, rp.DocId, bc);

            // Reset first so a value left from an earlier run cannot suppress edit marking when
            // this tag has no input_type or the method returns early.
            bk.IsNotMark = false;
            //-- Расчеты по списку checklist ------------------------------------------
            if (b2W.Element("checklist") != null && b2W.Element("checklist").Element(tagName) != null)
            {
                if (!rp.IsTestMode)//Вычисления не выполняются в режиме тестирования
                {
                    //Для форм большого объема данных инициализируем расчет заново
                    if (DrasaVex.Core.Utils.TemplateUtils.IsInoBigData(rp.DocFormNum))
                    {
                        // Reinitialises c, which for the precalculate tag is the caller's own bc.
                        c.Init(true);
                    }
                    var el = b2W.Element("checklist").Element(tagName);

                    // При input_type = 0 изменения не помечаются как отредактированные
                    bk.IsNotMark = el.Attribute("input_type") != null && el.Attribute("input_type").Value == "0";

                    // A false result of the tag-level filter skips every calc element of the tag,
                    // leaving all cells untouched.
                    if (el.Attribute("filter") != null && !c.Filter(el.Attribute("filter").Value, null, null))
                        return;

                    string result;//результат вычислений
                    foreach (XElement elc in el.Elements())
                    {
                        // Cancellation is checked before each element and again before each N
                        // pass, and surfaces as B2CancelByUserException.
                        if (DrasaVex.Core.B2LocalContext.WaitFormLocker.IsCanceled)
                            throw new DrasaVex.Core.Exceptions.B2CancelByUserException();

                        // Cleared per element so a filter or formula from the previous calc
                        // element is not reused.
                        filter = null;
                        express = null;

                        // Elements with any other name are ignored.
                        if (elc.Name == "calc")
                        {

                            if (c.IsCustomCalc(elc))
                            {
                                c.CustomCalc(elc);
                            }
                            else
                            {

                                result = null;
                                string ptrnkey = "";
                                if (XmlTools.HasAttribute(elc, "key"))
                                    ptrnkey = elc.Attribute("key").Value;

                                // A missing or blank key falls back to twelve zeros, so the
                                // two-character template prefix taken below can be read in that
                                // case.
                                if (string.IsNullOrWhiteSpace(ptrnkey))
                                    ptrnkey = "000000000000";

                                // A key with an XXX marker gets a second, inner list of positions
                                // for each N value.
                                bool isXXXKey = ptrnkey.Contains("XXX") || ptrnkey.Contains("xx");

                                List<int> listN = new List<int>();

                                //Список повторений N
                                if(ptrnkey.Contains("NN") ||ptrnkey.Contains("nn"))
                                    listN = DrasaVex.Client.Main.Controller.Calculate.Dynamic.B2DynamicContainer.Instance.GetListElement(rp.ReportId, ptrnkey, null, null);

                                // если нет повторений то один проход
                                if (!listN.Any())
                                    listN.Add(0);

                                if (elc.Attribute("filter") != null)
                                    filter = elc.Attribute("filter").Value;

                                // в качестве формулы используем express
                                if (elc.Attribute("express") != null)
                                    express = elc.Attribute("express").Value;

                                else
                                {
                                    // если формула не указана пытаемся найти ее в шаблонах
                                    string keyT = ptrnkey.Substring(0, 2) + "0000000000"; // ключ первоообразца //first template

                                    //ключ без NN/XXX
                                    string keyNoN = CellKey.RemoveNNXXX(ptrnkey);

                                    // The template is picked by the first two key characters
                                    // followed by ten zeros, e.g. key 05NN01XXX000 looks up
                                    // template 050000000000. Among its cells whose key equals
                                    // keyNoN, the last one with a nonblank express wins.
                                    var t = b2W.Element("templates").Elements("template").FirstOrDefault(tpl => tpl.Attribute("key").Value == keyT);
                                    foreach (var o in t.Element("rows").Elements("row").Elements("cell").Where(cell => cell.Attribute("key") != null && cell.Attribute("key").Value == keyNoN))
                                    {
                                        if (o.Attribute("express") != null && !string.IsNullOrWhiteSpace(o.Attribute("express").Value))
                                            express = o.Attribute("express").Value;
                                    }

                                }


                                // Without a formula from either source, the calc element writes
                                // nothing.
                                if (!string.IsNullOrWhiteSpace(express))
                                {
                                    //счетчики позиций: [0] - строка N, [1] - строка XXX
                                    int?[] cntIndex = new int?[] { 0, 0 };
                                    bk.IsProcess = true;
                                    // cntIndex is the same array object passed to Filter and
                                    // Express, giving them running positions: [0] counts N passes
                                    // and [1] counts filtered XXX passes within the current N.
                                    // E.g. listN {3,5} with listXXX {1,2} for each, all passing
                                    // the filter, gives calls with [0,0], [0,1], [1,0], [1,1].
                                    foreach (int i in listN)
                                    {
                                        if (DrasaVex.Core.B2LocalContext.WaitFormLocker.IsCanceled)
                                            throw new DrasaVex.Core.Exceptions.B2CancelByUserException();

                                        cntIndex[1] = 0; //сброс у индекса новой строки так как N увеличилось

                                        List<int> listXXX = new List<int>();
                                        ////если есть XXX то заполняем повторения если нет то один проход 
                                        if (isXXXKey)
                                        {
                                            listXXX = DrasaVex.Client.Main.Controller.Calculate.Dynamic.B2DynamicContainer.Instance.GetListElement(rp.ReportId, ptrnkey, ptrnkey, i.ToString());
                                            // An empty XXX list still gives one pass with position
                                            // 0, as for keys without XXX.
                                            if (listXXX.Count == 0)
                                                listXXX.Add(0);
                                        }
                                        else
                                            listXXX.Add(0);

                                        foreach (int j in listXXX)
                                        {
                                            // ключ ячейки
                                            string key = DrasaVex.Domain.Util.CellKey.ConvertCellNumber(ptrnkey, null, i, j);

                                            // Cells rejected by the filter are neither written nor
                                            // counted in cntIndex[1].
                                            if (string.IsNullOrWhiteSpace(filter) || c.Filter(filter, key, cntIndex))
                                            {

                                                //Вычисляем формулу
                                                if (!string.IsNullOrWhiteSpace(express))
                                                    result = c.Express(express, key, cntIndex, true, false);

                                                if (result != "<none>")
                                                {
                                                    string tmpKey = CellKey.ConvertCellNumber(ptrnkey, key, -1, -1);
                                                    // The value is written and flagged as precalculated;
                                                    // the edit mark is added only when the tag's
                                                    // input_type was not 0.
                                                    bk.SetValue(tmpKey, result, true, true, false, true, true, false, false);
                                                    bk.MarkIsPrecalculate(tmpKey, true);
                                                    if (!bk.IsNotMark)
                                                        bk.MarkIsEdit(CellKey.ConvertCellNumber(ptrnkey, key, -1, -1), true);
                                                }
                                                cntIndex[1]++;//Увеличиваем позицию строки XXX
                                            }
                                        }

                                        cntIndex[0]++;//Увеличиваем позиция строки с N для которой выполнеяем CheckList
                                    }
                                    bk.IsProcess = false;

                                    //Если формула выводит сообщение, заново показываем окно ожидания
                                    if (man != null && express.ToUpper().Contains("MESS("))
                                    {
                                        // A formula containing MESS( in any letter case may have
                                        // shown a message over the wait form, so the form is
                                        // closed if visible and shown again. This happens once per
                                        // calc element, after all its passes.
                                        if (man.IsSplashFormVisible)
                                            man.CloseWaitForm();
                                        man.ShowWaitForm();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

    }
}
