/*
 * Turns an XML element describing goods lines into a flat collection of print strips, one per
 * printed sub-row. CreateCollection visits every СведТов element below the given element and has
 * CreateArray build a two-dimensional array for it, indexed [column, sub-row]. It then copies each
 * sub-row into an ON_NSCHFDOPPR_5_01_Strip, along with flags about the sub-row's position.
 * CreateArray reads the item's own columns once and breaks them into lines. It lays those lines
 * across the sub-rows created by the item's СвТД and СведПрослеж children, and adds padding
 * sub-rows when the item text needs more lines than those rows provide. GetOneValue, Склеить and
 * ReDimPreserve are shared helpers, and DoError turns a failure into an exception.
 */
using System;
using System.Linq;
using System.Xml;
using RENBERIO.SysLib;
using RENBERIO.SysLib.Lib2;
using DrasaVex.Domain;
using DrasaVex.Client.PrintDoc.Eval;
using System.Collections.ObjectModel;
using DrasaVex.Client.Main.Common;
using Microsoft.VisualBasic;

namespace DrasaVex.Client.PrintDoc.Visual
{
    /// <summary>
    /// Holds only static members; CreateCollection is the one public entry point.
    /// </summary>
    public class ON_NSCHFDOPPR_5_01
    {

        /// <summary>
        /// Prefix for every exception message raised by DoError; the caller-supplied title and a
        /// line break follow it.
        /// </summary>
        private const string cMessageBoxTitle = "ВЕНДОР СОФТ: DrasaVex.Client.PrintDoc.Visual." + nameof(ON_NSCHFDOPPR_5_01) + ": ";

        /// <summary>
        ///  Массив колонок
        /// </summary>
        private const int cGA = 19;
        /// <summary>
        /// Column indices into the first dimension of the arrays built by CreateArray. GA sits at
        /// 19, the highest data column, so arrays sized cGA + 1 + 1 leave index 0 for the sub-row
        /// marker and index cGA + 1 for line counts.
        /// </summary>
        private const int cG1 = 1;
        private const int cG1a = 2;
        private const int cG1b = 3;
        private const int cG2 = 4;
        private const int cG2a = 5;
        private const int cG3 = 6;
        private const int cG4 = 7;
        private const int cG5 = 8;
        private const int cG6 = 9;
        private const int cG7 = 10;
        private const int cG8 = 11;
        private const int cG9 = 12;
        private const int cG10 = 13;
        private const int cG10a = 14;
        private const int cG11 = 15;
        private const int cG12 = 16;
        private const int cG12a = 17;
        private const int cG13 = 18;


        /// <summary>
        /// Always returns at least one strip: when aElement is null or yields no sub-rows, a single
        /// blank strip with WithNext true and IsLastSubRow 1 is returned. The element is passed by
        /// ref but never reassigned here.
        /// </summary>
        public static Collection<object> CreateCollection(ref XmlElement aElement)
        {

            Collection<object> retval = default(Collection<object>);


            // CreateArray replaces this on each pass, so each goods element's array stands alone.
            dynamic[,] rArray = new dynamic[0, 0];

            retval = new Collection<object>();

            if (aElement != null)
            {
                // GetElementsByTagName matches descendants at any depth, not only direct children.
                XmlNodeList groupsList = aElement.GetElementsByTagName("СведТов");
                foreach (XmlElement groupElement in groupsList)
                {
                    CreateArray(groupElement, ref rArray);

                    // Sub-rows are numbered from 1; row 0 of the array never holds column data.
                    for (int ic_row = 1; ic_row <= rArray.GetUpperBound(1); ic_row++)
                    {
                        bool withnext = false;
                        // Only the first two sub-rows can be tied to the next one, and only if a
                        // next one exists. The test looks at columns 1, 3, 4, 6 to 13 and GA of
                        // the following sub-row, ignoring columns 2, 5 and cG10a to cG13.
                        if (ic_row <= 2 && rArray.GetUpperBound(1) > ic_row)
                        {
                            if (rArray[1, ic_row + 1] != ""
                                || rArray[3, ic_row + 1] != ""
                                || rArray[4, ic_row + 1] != ""
                                || rArray[6, ic_row + 1] != ""
                                || rArray[7, ic_row + 1] != ""
                                || rArray[8, ic_row + 1] != ""
                                || rArray[9, ic_row + 1] != ""
                                || rArray[cG7, ic_row + 1] != ""
                                || rArray[cG8, ic_row + 1] != ""
                                || rArray[cG9, ic_row + 1] != ""
                                || rArray[cG10, ic_row + 1] != ""
                                || rArray[cGA, ic_row + 1] != "")
                            {
                                withnext = true;
                            }
                        }
                        ON_NSCHFDOPPR_5_01_Strip strip = new ON_NSCHFDOPPR_5_01_Strip();
                        strip.WithNext = withnext;
                        // Marks the final sub-row of this goods element, not of the whole
                        // collection.
                        strip.IsLastSubRow = (ic_row == rArray.GetUpperBound(1)) ? 1 : 0;
                        // Column 0 holds the marker that CreateArray sets to 1 on every
                        // declaration or traceability sub-row except the last of them; padding
                        // sub-rows carry 0.
                        strip.IsNotLastTailSubRow = (1 == rArray[0, ic_row]) ? 1 : 0;
                        strip.GA = rArray[cGA, ic_row];
                        strip.G1 = rArray[1, ic_row];
                        strip.G1a = rArray[2, ic_row];
                        strip.G1b = rArray[3, ic_row];
                        strip.G2 = rArray[4, ic_row];
                        strip.G2a = rArray[5, ic_row];
                        strip.G3 = rArray[6, ic_row];
                        strip.G4 = rArray[7, ic_row];
                        strip.G5 = rArray[8, ic_row];
                        strip.G6 = rArray[9, ic_row];
                        strip.G7 = rArray[cG7, ic_row];
                        strip.G8 = rArray[cG8, ic_row];
                        strip.G9 = rArray[cG9, ic_row];
                        strip.G10 = rArray[cG10, ic_row];
                        strip.G10a = rArray[cG10a, ic_row];
                        strip.G11 = rArray[cG11, ic_row];
                        strip.G12 = rArray[cG12, ic_row];
                        strip.G12a = rArray[cG12a, ic_row];
                        strip.G13 = rArray[cG13, ic_row];

                        retval.Add(strip);

                    }
                }
            }

            if(retval.Count() == 0)
            {
                var strip = new ON_NSCHFDOPPR_5_01_Strip();
                strip.WithNext = true;
                strip.IsLastSubRow = 1;
                retval.Add(strip);
            }
            return retval;
        }

        /// <summary>
        /// Builds a new [column, sub-row] array for one goods element and stores it in rArray,
        /// replacing the caller's array. The element's own columns are broken into lines once, and
        /// the customs and traceability rows decide how many lines each sub-row takes. The item
        /// lines are then spread over those sub-rows in order.
        /// </summary>
        private static void CreateArray(XmlElement aElement, ref object[,] rArray)
        {
            int idx_cols = 0;
            int idx_rows = 0;
            int maxLines = 0;
            // Per-column width handed to _Lib2.LineBreaking, indexed by column number 0 to cGA;
            // entry 0 is never read because the column loops start at 1.
            dynamic[] lngCol = new dynamic[] { 0, 16, 102, 26, 20, 52, 70, 70, 64, 64, 52, 64, 64, 20, 52, 76, 20, 52, 70, 26 };

            // Sized cGA + 1 + 1 so that index cGA + 1 is available; intCols uses it for the
            // overall line count, and strCols2 holds the split pieces of each column.
            dynamic[] strCols = new dynamic[cGA + 1 + 1];
            dynamic[] strCols2 = new dynamic[cGA + 1 + 1];

            dynamic[] intCols = new dynamic[cGA + 1 + 1];


            strCols[cGA] = _Lib2.DefValue(GetOneValue("ДопСведТов", "КодТов", aElement), "");
            strCols[1] = _Lib2.DefValue(aElement.GetAttribute("НомСтр"), "");
            strCols[2] = _Lib2.DefValue(aElement.GetAttribute("НаимТов"), "");
            // Name, characteristic and article are joined with ", " and empty parts are dropped;
            // for example "Bolt", "" and "A1" give "Bolt, A1".
            strCols[2] = Склеить(strCols[2], GetOneValue("ДопСведТов", "ХарактерТов", aElement));
            strCols[2] = Склеить(strCols[2], GetOneValue("ДопСведТов", "АртикулТов", aElement));
            strCols[3] = GetOneValue("ДопСведТов", "КодВидТов", aElement);
            strCols[4] = Склеить(aElement.GetAttribute("ОКЕИ_Тов"), aElement.GetAttribute("ДефОКЕИ_Тов"), ", ");
            strCols[5] = GetOneValue("ДопСведТов", "НаимЕдИзм", aElement);
            strCols[6] = _Lib2.DefValue(aElement.GetAttribute("КолТов"), "");
            strCols[7] = _Lib2.DefValue(aElement.GetAttribute("ЦенаТов"), "");
            strCols[8] = _Lib2.DefValue(aElement.GetAttribute("СтТовБезНДС"), "");
            // Plain concatenation, with no separator, of the excise sum text and the no-excise
            // text.
            strCols[9] = (GetOneValue("Акциз\\СумАкциз", "", aElement) + GetOneValue("Акциз\\БезАкциз", "", aElement));
            strCols[cG7] = _Lib2.DefValue(aElement.GetAttribute("НалСт"), "");
            // Same plain concatenation for the tax sum and its two alternative texts.
            strCols[cG8] = (GetOneValue("СумНал\\СумНал", "", aElement) + GetOneValue("СумНал\\БезНДС", "", aElement) + GetOneValue("СумНал\\ДефНДС", "", aElement));
            strCols[cG9] = Склеить(aElement.GetAttribute("СтТовУчНал"), aElement.GetAttribute("ДефСтТовУчНал"), ", ");
            // Starts empty here; per sub-row values come from the СвТД country codes further down.
            strCols[cG10] = "";
            strCols[cG10a] = (GetOneValue("ДопСведТов", "КрНаимСтрПр", aElement));

            //
            // рассчитываем заранее количество строк. для этого нужно знать число разбиения наименований и колонки 13
            // они вычисляются еще в элементах . спец. игнорируем цифровые колонки
            for (idx_cols = 1; idx_cols <= cGA; idx_cols++)
            {
                //
                if (idx_cols <= cG10a | idx_cols == cGA)
                {
                    // обрабатывем только колонки 1-12, и 13
                    if (strCols[idx_cols] == "-")
                    {
                        // Replaces a lone hyphen with U+2014 (em dash) before line breaking.
                        strCols[idx_cols] = Strings.ChrW(8212).ToString();
                    }
                    // Line feed is the separator passed in, which is why the next line splits on
                    // it to get one piece per printed line.
                    strCols[idx_cols] = _Lib2.LineBreaking(strCols[idx_cols], lngCol[idx_cols], 0, 0, 3, Strings.ChrW(10).ToString(), "Arial {1251}", 7);
                    strCols2[idx_cols] =  Strings.Split(strCols[idx_cols], Strings.ChrW(10).ToString());
                    intCols[idx_cols] = ((string[])strCols2[idx_cols]).GetUpperBound(0) + 1;
                    // Ends as the piece count of the tallest item column and is kept in
                    // intCols[cGA + 1], where it later decides how many padding sub-rows are
                    // needed.
                    maxLines = Math.Max(maxLines, intCols[idx_cols]);
                }
            }
            // задаем количество строк/
            intCols[cGA + 1] = maxLines;

            // выбираем все теги Строки из инфо-документа
            XmlNodeList nodesList = aElement.GetElementsByTagName("СвТД");
            XmlElement groupElement;


            // Holds one sub-row per СвТД element plus the unused row 0; with no СвТД only row 0
            // exists and the upper bound is 0.
            dynamic[,] rTEMP = new dynamic[cGA + 1 + 1, (nodesList.Count + 1)];

            idx_cols = 0;
            //
            // сначала Строки из инфо-документа,
            // заполняем колонки 13-17

            foreach (XmlNode nodeElement in nodesList)
            {
                groupElement = (XmlElement)nodeElement;
                // idx_cols counts sub-rows here, not columns, and carries on into the traceability
                // loop so those sub-rows follow the declaration sub-rows.
                idx_cols = idx_cols + 1;
                // технологи просят объединять коды страны производителя, ну или не вбивать ничего
                rTEMP[cG10, idx_cols] = Склеить(groupElement.GetAttribute("КодПроисх"), groupElement.GetAttribute("ДефКодПроисх"), ", ");

                rTEMP[cG11, idx_cols] = _Lib2.DefValue(groupElement.GetAttribute("НомерТД"), "");
                // The traceability columns stay empty on declaration sub-rows.
                rTEMP[cG12, idx_cols] = "";
                rTEMP[cG12a, idx_cols] = "";
                rTEMP[cG13, idx_cols] = "";

            }
            //
            // теперь Строки из инфо-документа
            // заполняем колонки 13-17

            groupElement = (XmlElement)aElement.SelectSingleNode("ДопСведТов");
            // SelectSingleNode with a bare name finds only a direct ДопСведТов child.
            if (groupElement != null)
            {
                nodesList = groupElement.GetElementsByTagName("СведПрослеж");
                //
                if (nodesList.Count > 0)
                {
                    // Grows rTEMP by one sub-row per СведПрослеж element and keeps the existing
                    // sub-rows.
                    ReDimPreserve(cGA + 1, rTEMP.GetUpperBound(1) + nodesList.Count, ref rTEMP);
                    foreach (XmlNode nodeElement in nodesList)
                    {
                        groupElement = (XmlElement)nodeElement;
                        idx_cols = idx_cols + 1;

                        rTEMP[cG10, idx_cols] = _Lib2.DefValue(rTEMP[cG10, idx_cols], "");

                        rTEMP[cG11, idx_cols] = _Lib2.DefValue(groupElement.GetAttribute("НомТовПрослеж"), "");
                        rTEMP[cG12, idx_cols] = _Lib2.DefValue(groupElement.GetAttribute("ЕдИзмПрослеж"), "");
                        rTEMP[cG12a, idx_cols] = _Lib2.DefValue(groupElement.GetAttribute("НаимЕдИзмПрослеж"), "");
                        rTEMP[cG13, idx_cols] = _Lib2.DefValue(groupElement.GetAttribute("КолВЕдПрослеж"), "");

                    }
                }
            }
            //
            //
            dynamic[,] strArr = new dynamic[cGA + 1 + 1, rTEMP.GetUpperBound(1) + 1];
            // intArr[cGA + 1, row] records each sub-row's height, which is the most pieces any of
            // its columns cG10 to cG13 produces after breaking.
            dynamic[,] intArr = new dynamic[cGA + 1 + 1, rTEMP.GetUpperBound(1) + 1];
            //
            for (idx_cols = 1; idx_cols <= rTEMP.GetUpperBound(1); idx_cols++)
            {
                maxLines = 0;
                // Runs over columns 13 to 18, which includes cG10a as well as the per-sub-row
                // columns.
                for (idx_rows = cG10; idx_rows <= cG13; idx_rows++)
                {
                    if (rTEMP[idx_rows, idx_cols] == "-")
                    {
                        rTEMP[idx_rows, idx_cols] = Strings.ChrW(8212).ToString();
                    }
                    rTEMP[idx_rows, idx_cols] = _Lib2.LineBreaking(rTEMP[idx_rows, idx_cols], lngCol[idx_rows], 0, 0, 3, Strings.ChrW(10).ToString(), "Arial {1251}", 7);
                    strArr[idx_rows, idx_cols] = Strings.Split(rTEMP[idx_rows, idx_cols], Strings.ChrW(10).ToString());
                    intArr[idx_rows, idx_cols] = ((string[])strArr[idx_rows, idx_cols]).GetUpperBound(0) + 1;
                    maxLines = Math.Max(maxLines, intArr[idx_rows, idx_cols]);
                }
                intArr[cGA + 1, idx_cols] = maxLines;
            }

            //
            int idx_LN = 0;
            // idx_LN counts the item-text lines already handed out, and str_id is the height of
            // the current sub-row.
            int str_id = 0;


            for (idx_rows = 1; idx_rows <= rTEMP.GetUpperBound(1); idx_rows++)
            {
                // Every sub-row except the last one gets marker 1 in column 0.
                str_id =  intArr[cGA + 1, idx_rows];
                //
                if (idx_rows < rTEMP.GetUpperBound(1)) rTEMP[0, idx_rows] = 1;
                //
                for (idx_cols = 1; idx_cols <= cGA; idx_cols++)
                {
                    if (idx_cols != cG10 && idx_cols != cG11 && idx_cols != cG12 && idx_cols != cG12a && idx_cols != cG13)
                    {
                        // Every column except the five per-sub-row ones gets the bounds idx_LN + 1
                        // and idx_LN + str_id, so consecutive sub-rows receive consecutive ranges.
                        // For example, with heights 1 and 2 the first sub-row gets 1..1 and the
                        // second gets 2..3, leaving idx_LN at 3.
                        rTEMP[idx_cols, idx_rows] = mDocPrnX.SplitEx(strCols2[idx_cols], "\n", idx_LN + 1, idx_LN + str_id);
                    }
                }
                idx_LN = idx_LN + str_id;
            }

            int lIdxRow = default(int);

            // If the item text broke into more lines than the sub-rows used, padding sub-rows are
            // appended with one line each. With 5 item lines and idx_LN at 3, two rows get bounds
            // 4..4 and 5..5. With no СвТД and no СведПрослеж, every sub-row comes from this
            // padding.
            lIdxRow =  intCols[cGA + 1];
            if (lIdxRow > idx_LN)
            {
                // добиваем недостающие строки
                int idx1 = rTEMP.GetUpperBound(1);
                ReDimPreserve(cGA + 1, idx1 + (lIdxRow - idx_LN), ref rTEMP);
                for (idx_rows = (idx1 + 1); idx_rows <= rTEMP.GetUpperBound(1); idx_rows++)
                {
                    str_id = 1;
                    rTEMP[0, idx_rows] = 0;
                    for (idx_cols = 1; idx_cols <= cGA; idx_cols++)
                    {
                        // Item columns are filled except cG10; cG10 and the columns from cG11 to
                        // cG13 are left empty on padding sub-rows.
                        if ((idx_cols <= cG10a & idx_cols != cG10) | idx_cols == cGA)
                        {
                            rTEMP[idx_cols, idx_rows] = mDocPrnX.SplitEx(strCols2[idx_cols], "\n", idx_LN + 1, idx_LN + str_id);
                        }
                        else
                        {
                            rTEMP[idx_cols, idx_rows] = "";
                        }
                    }
                    idx_LN = idx_LN + str_id;
                }
            }
            // Hands the finished array back through the ref parameter.
            rArray = rTEMP;
        }


        /// <summary>
        /// Returns the inner text of the node found at aXPath under aXML when aAttribute is empty,
        /// and otherwise that attribute's value. A missing node, a null aXML or a missing attribute
        /// gives "".
        /// </summary>
        private static string GetOneValue(string aXPath, string aAttribute, object aXML = null)
        {
            string retval = default(string);

            string lstrResult = "";
            XmlElement dElement = null;
            // Функция вида: GetOneValue(cXPathIdObject, cXPathIdObject, "ID")
            // Извлекает значение атрибута (внутреннюю переменную)
            retval = mDocPrnX.ModifyXPath(aXPath, 0);
            // A path starting with a backslash is not looked up: a bare backslash yields "", and
            // anything longer throws through DoError.
            if (Strings.Left(aXPath, 1) == @"\")
            {
                if (aXPath != @"\")
                {
                    DoError("В функции GetOneValue()\r\naXPath = \"" + aXPath + "\",\r\naAttribute = \"" + aAttribute + "\".\r\n\r\nПопали в ветку, где dElement не определён. Видимо что-то недописано. Надо проверять.\r\nПо идее, в этом модуле попасть сюда не должны.", "GetOneValue()");
                }
            }
            else if (aXML == null) {
                dElement = null;
            } 
            else
            {
                // The lookup is relative to aXML, which must be an XmlElement or the cast throws.
                dElement = (XmlElement)((XmlElement)aXML).SelectSingleNode(retval);
            }

            if (dElement == null)
            {
                lstrResult = "";
            }
            else if (aAttribute == "")
            {
                lstrResult = dElement.InnerText;
            } 
            else
            {
                dynamic v = dElement.GetAttribute(aAttribute);
                if (v != "")
                {
                    lstrResult = v;
                }
            }
            //
            return lstrResult;
        }

        /// <summary>
        /// Joins the two values with aDelimiter only when both are non-empty after _Lib2.DefValue
        /// with a "" default; for example "12" and "kg" give "12, kg", while "12" and "" give "12".
        /// </summary>
        private static string Склеить(dynamic aValue1, dynamic aValue2, string aDelimiter = ", ")
        {
            string retval = default(string);
            string lstrValue1 = _Lib2.DefValue(aValue1, "");
            string lstrValue2 = _Lib2.DefValue(aValue2, "");
            //
            if (lstrValue1 != "" & lstrValue2 != "")
            {
                retval = lstrValue1 + aDelimiter + lstrValue2;
            } 
            else
            {
                retval = lstrValue1 + lstrValue2;
            }
            //
            return retval;
        }

        /// <summary>
        /// Grows rArray to rows 0..aCountRows and columns 0..aCountColumns, copying every existing
        /// row. If aCountRows is not above the current upper row bound, the array is left as it is,
        /// so it never shrinks. The existing array needs at least aCountColumns + 1 columns,
        /// because each of them is read.
        /// </summary>
        private static void ReDimPreserve(int aCountColumns, int aCountRows, ref object[,] rArray)
        {
            object[,] tmpArray;
            int lastRowsIndex = rArray.GetUpperBound(1);
            if (aCountRows > lastRowsIndex)
            {
                tmpArray = new object[aCountColumns + 1, aCountRows + 1];
                for (int i = rArray.GetLowerBound(1); i <= lastRowsIndex; i++)
                {
                    for (int j = rArray.GetLowerBound(0); j <= aCountColumns; j++)
                    {
                        tmpArray[j, i] = rArray[j, i];
                    }
                }
                rArray = tmpArray;
            }
        }

        /// <summary>
        /// Always throws InvalidOperationException, so no caller continues past it.
        /// </summary>
        private static void DoError(string aMessage, string aAddTitle = "")
        {
            throw new System.InvalidOperationException(cMessageBoxTitle + aAddTitle + "\r\n" + aMessage);
        }

    }
}
