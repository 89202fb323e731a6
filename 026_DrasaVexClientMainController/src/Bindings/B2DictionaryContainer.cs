/*
 * Keeps one shared map of parsed dictionary grids, keyed by dictionary code plus "_" plus report
 * id, and answers lookups and selection dialogs from it. The static GetDictionary parses template
 * XML into columns, bands and rows, and the Register and Registers methods store the results,
 * keeping the first grid for a given key. FillBdRef adds grids built from database lists, flagged
 * IsDbRef, which ClearBdRef and RemoveDictionary drop again. The lookup methods read only what has
 * been registered for the report, so registration must come first. GetListRef and GetRefVal work
 * instead on plain string arrays read straight from a template file, outside the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Csla;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Microsoft.Practices.ObjectBuilder2;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Dictionaries;
using DrasaVex.Client.Main.Controller.InteractionServices.SelectFromBDDictionary;
using DrasaVex.Client.Main.Controller.InteractionServices.SelectFromDictionary;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.SelectFromBDDictionary;
using DrasaVex.Client.Main.ViewModel.DictionaryGrid;
using DrasaVex.Client.Main.ViewModel.Utils;
using DrasaVex.Core.Properties;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.NsiCbc.Info;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiCurrency.Info;
using DrasaVex.Domain.NsiOkei.Info;
using DrasaVex.Domain.NsiOkfs.Info;
using DrasaVex.Domain.NsiOkopf.Info;
using DrasaVex.Domain.NsiOkved.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.StateAgencyOffice.Criteria;
using DrasaVex.Domain.StateAgencyOffice.Info;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    /// <summary>
    /// Instances are normally reached through Instance, and the instance overload of GetDictionary
    /// reads Instance's map whichever object it is called on.
    /// </summary>
    public class B2DictionaryContainer : IB2DictionaryContainer
    {
        /// <summary>
        /// Backing field for Instance; stays null until the first read of Instance creates the
        /// container.
        /// </summary>
        private static B2DictionaryContainer _instance;
        /// <summary>
        /// Доступ к конейнеру
        /// </summary>
        public static B2DictionaryContainer Instance
        {
            get
            {
                // First access constructs the container, and the _container field initializer then
                // reads ServiceLocator.Current, so the locator has to be configured before this
                // runs.
                return  _instance ?? (_instance = new B2DictionaryContainer());
            }
        }

        /// <summary>
        /// Привязки словарей
        /// </summary>
        Dictionary<string, B2DictionaryGrid> Bindings { get; set; }

        /// <summary>
        /// Контейнер сторонних объектов
        /// </summary>
        readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        /// <summary>
        /// Starts with an empty map; entries appear only through Register, Registers or FillBdRef.
        /// </summary>
        public B2DictionaryContainer()
        {
            // Map keys have the form code + "_" + reportId, e.g. "okved_R1" for key "okved(Виды)"
            // and report "R1"; every lookup below rebuilds that string the same way.
            Bindings = new Dictionary<string, B2DictionaryGrid>();
        }

        /// <summary>
        /// Получение ключа словаря
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetDictionaryCode(string key)
        {
            // Everything before the first "(" is the code: "okved(Виды деятельности)" gives
            // "okved", and a key without "(" is returned as is. A null key throws, since Contains
            // is called on it.
            return key.Contains("(")
                    ? key.Split('(')[0]
                    : key;
        }

        /// <summary>
        /// Получение описания словаря
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetDictionaryCaption(string key)
        {
            // Returns the text after the first "(" with the last character cut off, which is
            // expected to be the closing ")". Example: "kbk(Коды (доп))" splits into "kbk", "Коды
            // ", "доп))"; dropping the first part and joining with "(" gives "Коды (доп))", and
            // trimming one character leaves "Коды (доп)". A key without "(" yields "".
            if (!key.Contains("(")) return "";
            var list = key.Split('(').ToList();
            list.RemoveAt(0);
            var res = list.JoinStrings("(");
            return res.Substring(0, res.Length - 1);
        }

        /// <summary>
        /// Разбор словаря
        /// </summary>
        /// <param name="dictList">Разбираемый словарь</param>
        /// <param name="reportId">Идентификатор отчета</param>
        /// <param name="expressPreview">Предпросмотр выражения для словаря</param>
        /// <param name="caption"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static B2DictionaryGrid GetDictionary(string dictList, string reportId, string expressPreview, string caption, string key)
        {
            // A null or empty definition gives a grid with a fresh Id, the given caption, no
            // columns and an empty, not null, DataSource, so later loops over its rows simply run
            // zero times.
            if (string.IsNullOrEmpty(dictList))
                return new B2DictionaryGrid
                {
                    Id = Guid.NewGuid().ToString(),
                    Caption = caption,
                    ShowBands = true,
                    Columns = new List<B2DictionaryGridColumn>(),
                    Bands = new List<B2DictionaryGridBand>(),
                    DataSource = new Dictionary<string, B2DictionaryRow>(),
                    ReportId = reportId,
                    KeyRef = key
                };

            //загружаем справочник как xml
            var xml = XElement.Parse(dictList);

            //1. Получаем колонки
            var express = xml.Attribute("express") != null
                ? xml.Attribute("express").Value
                : null;
            // Columns come from one of two layouts chosen below; the hidden Id and enable columns
            // are appended only after the bands have been built.
            var columns = new List<B2DictionaryGridColumn>();
            // Simple layout: the definition has child elements, no <columns> element and no
            // express attribute. Columns are then inferred: "key" always, then "name" and "value"
            // when any item has a name attribute, otherwise only "value" captioned as the name.
            // Both name and value get VisibleIndex 1.
            if (xml.HasElements && xml.Element("columns") == null && string.IsNullOrWhiteSpace(express))
            {
                columns.Add(new B2DictionaryGridColumn { Caption = "Код", FieldName = "key", Width = 120, VisibleIndex = 0 });

                if (xml.Elements("item").Any(i => i.Attribute("name") != null))
                {
                    columns.Add(new B2DictionaryGridColumn { Caption = "Наименование", FieldName = "name", Width = 500, VisibleIndex = 1 });
                    columns.Add(new B2DictionaryGridColumn { Caption = "Пояснение", FieldName = "value", Width = 500, VisibleIndex = 1 });
                }
                else
                {
                    columns.Add(new B2DictionaryGridColumn { Caption = "Наименование", FieldName = "value", Width = 500, VisibleIndex = 1 });
                }

                // Further attributes are taken from the first item only; an attribute that appears
                // only on later items gets no column and so, in this layout, no cell either.
                // Filter and enable attributes, compared case-insensitively, are skipped because
                // they are read into row properties and the enable column is added later.
                var first = xml.Elements("item").FirstOrDefault();
                if (first != null)
                    foreach (var attr in first.Attributes().Where(w => !columns.Select(s => s.FieldName).Contains(w.Name.LocalName)))
                    {
                        //При расширенном инициализации не делаем видимыми остальные атрибуты, они нужны для фильтра
                        if (attr.Name.LocalName.ToUpper() != "FILTER" && attr.Name.LocalName.ToUpper() != "ENABLE")
                            columns.Add(new B2DictionaryGridColumn { Caption = "***", FieldName = attr.Name.LocalName, Visible = false, Width = 10, VisibleIndex = -1 });
                    }
            }
            else
            {
                // Explicit layout: one column per <column> under <columns>, counted by i in
                // document order; i becomes VisibleIndex and, in express dictionaries, part of the
                // generated field name.
                var i = 0;
                // A definition that has express but no columns element yields no columns here.
                foreach (var column in xml.Elements("columns").Elements("column"))
                {
                    // Caption is the column text or "Наименование"; the field is the attr
                    // attribute, else "value" without express or "column"+i with express, so the
                    // third column becomes "column2". Width is read in twips, increased by 100 and
                    // converted to pixels; Convert.ToInt16 throws on non-numeric text or values
                    // outside the short range. A width or visible attribute of "0" hides the
                    // column.
                    columns.Add(new B2DictionaryGridColumn
                    {
                        Caption = string.IsNullOrEmpty(column.Value) ? "Наименование" : column.Value,
                        FieldName = column.Attribute("attr") == null || string.IsNullOrEmpty(column.Attribute("attr").Value)
                            ? (string.IsNullOrWhiteSpace(express) ? "value" : "column" + i)
                            : column.Attribute("attr").Value,
                        Width = column.Attribute("width") != null ? VideoConvert.ConvertTwipsToPixels(Convert.ToInt16(column.Attribute("width").Value) + 100) : 0,
                        VisibleIndex = i,
                        Visible = (column.Attribute("width") == null || column.Attribute("width").Value != "0") && (column.Attribute("visible") == null || column.Attribute("visible").Value != "0")
                    });
                    i++;
                }
            }

            //2. Получаем список столбцов и строк
            var dictGrid = new B2DictionaryGrid
            {
                Id = Guid.NewGuid().ToString(),
                Caption = !string.IsNullOrWhiteSpace(caption) ? caption : xml.Attribute("name").Value,
                ShowBands = true,
                Columns = columns,
                Bands = new List<B2DictionaryGridBand>(),
                ReportId = reportId,
                Express = xml.Attribute("express") != null ? xml.Attribute("express").Value : null,
                AttrCode = xml.Attribute("attr_code") != null ? xml.Attribute("attr_code").Value : null,
                AttrName = xml.Attribute("attr_name") != null ? xml.Attribute("attr_name").Value : null,
                ExpressPreview = expressPreview,
                KeyRef = key,
                NoCodeEmpty = xml.Attribute("no_code_empty")!=null && xml.Attribute("no_code_empty").Value=="1"
            };

            //Формируем группы по колонкам
            var k = 0;
            // The grid's caption came from the caption argument, else from the definition's name
            // attribute, which must then be present. Each column gets its own band named Band0,
            // Band1 and so on, with RowCount 3, visible when its column is. The band finds its
            // caption and column by FieldName with First, so two columns sharing a field name both
            // get the first one.
            foreach (var col in columns)
            {
                dictGrid.Bands.Add(new B2DictionaryGridBand
                {
                    Caption = columns.First(c => c.FieldName == col.FieldName).Caption,
                    BandName = "Band" + k,
                    Columns = new List<B2DictionaryGridColumn> { dictGrid.Columns.First(c => c.FieldName == col.FieldName) },
                    RowCount = 3,
                    Visible = dictGrid.Columns.Any(c => c.FieldName == col.FieldName && c.Visible)
                });
                k++;
            }
            // These two hidden columns are added after the band loop, so they get no BandN band
            // and are grouped below into the hidden IdBand instead.
            dictGrid.Columns.Add(new B2DictionaryGridColumn { Caption = "Id", FieldName = "Id", Visible = false, Width = 200, VisibleIndex = -1 });
            dictGrid.Columns.Add(new B2DictionaryGridColumn { Caption = "Enable", FieldName = "enable", Visible = false, Width = 200, VisibleIndex = -1 });

            dictGrid.Bands.Add(new B2DictionaryGridBand
            {
                Caption = "IdBand",
                BandName = "IdBand",
                Visible = false,
                Columns = new List<B2DictionaryGridColumn> {
                    dictGrid.Columns.First(c => c.FieldName == "Id"),
                    dictGrid.Columns.First(c => c.FieldName == "enable")
                }
            });
            // Express dictionaries stop here with DataSource left null: they carry columns and
            // bands only, and GetRow and GetRows return null for them.
            if (!string.IsNullOrWhiteSpace(express)) return dictGrid;

            //3. Получаем данные
            dictGrid.DataSource = new Dictionary<string, B2DictionaryRow>();
            // Every item becomes a row stored under a new GUID key, so duplicate codes are kept as
            // separate rows and row order follows the XML.
            foreach (var item in xml.Elements("item"))
            {
                var row = new B2DictionaryRow
                {
                    Columns = new List<B2DictionaryCell>()
                };

                // filter and enable are kept on the row itself in both layouts; in the explicit
                // layout enable is also copied as a cell, because the enable column exists by now.
                if (item.Attribute("filter") != null)
                    row.Filter = item.Attribute("filter").Value;
                if (item.Attribute("enable") != null)
                    row.Enabled = item.Attribute("enable").Value;

                // Same test as the column step; since express grids have already returned, it only
                // tells the simple layout from the explicit one.
                if (xml.HasElements && xml.Element("columns") == null && string.IsNullOrWhiteSpace(express))
                {
                    // Simple layout: cells follow the item's attribute order and exist only for
                    // attributes that have a column, then the trimmed text is added as "value"
                    // when non-empty. Example: <item key="A1" name="Alpha">Note</item> gives cells
                    // key=A1, name=Alpha, value=Note; an item without a name attribute has no name
                    // cell at all.
                    foreach (var attr in item.Attributes())
                    {
                        if (dictGrid.Columns.Any(c => c.FieldName == attr.Name.ToString()))
                            row.Columns.Add(new B2DictionaryCell { Name = attr.Name.ToString(), Value = attr.Value });
                    }
                    if (!string.IsNullOrEmpty(item.Value))
                        row.Columns.Add(new B2DictionaryCell { Name = "value", Value = item.Value.Trim() });
                }
                else
                {
                    // Explicit layout: one cell per column except Id, in column order, so every
                    // row has the same cells; "value" holds the trimmed element text and any other
                    // field holds the matching attribute.
                    foreach (var col in dictGrid.Columns.Where(c => c.FieldName != "Id"))
                    {
                        if (col.FieldName == "value")
                            row.Columns.Add(new B2DictionaryCell { Name = "value", Value = item.Value.Trim() });
                        else
                        {
                            var attrs = item.Attributes().Where(a => a.Name == col.FieldName);
                            // A missing attribute gives an empty cell rather than leaving the cell
                            // out.
                            row.Columns.Add(new B2DictionaryCell { Name = col.FieldName, Value = attrs.Count() > 0 ? attrs.FirstOrDefault().Value : "" });
                        }
                    }
                }

                dictGrid.DataSource.Add(Guid.NewGuid().ToString(), row);
            }

            //Перед вставкой проверяем столбцы на пустоту. Если пустые скрываем
            if (dictGrid.DataSource.Count > 0)
                foreach (var col in dictGrid.Columns.Where(c => c.Visible))
                {
                    // Runs only when there are rows: a visible column none of whose rows has a
                    // non-blank cell under its field name counts as empty. canClear starts true
                    // and drops at the first non-blank cell.
                    var canClear = true;
                    foreach (var row in dictGrid.DataSource)
                    {
                        var cell = row.Value.Columns.FirstOrDefault(c => c.Name == col.FieldName);
                        if (cell != null && !string.IsNullOrWhiteSpace(cell.Value))
                        {
                            canClear = false;
                            break;
                        }
                    }
                    if (!canClear) continue;
                    // The column and the band holding it are hidden together; if no band holds the
                    // column, neither is changed.
                    var band = dictGrid.Bands.FirstOrDefault(b => b.Columns.Contains(col));
                    if (band != null)
                    {
                        band.Visible = false;
                        col.Visible = false;
                    }
                }

            // For a non-express definition the grid now has columns, bands and a filled
            // DataSource, but is not yet in the map; Register stores it.
            return dictGrid;
        }

        /// <summary>
        /// Получает справочник по номеру шаблона и тегу
        /// Формат: массив [код][наименование] 
        /// </summary>
        /// <param name="templateNum"></param>
        /// <param name="refN"></param>
        /// <returns></returns>
        public static List<string[]> GetListRef(int templateNum, string refN)
        {
            // Reads <StartupPath>\<MainTemplatePath>\<templateNum>.xml on every call and matches
            // refN against the whole key attribute, caption suffix included.
            var ret = new List<string[]>();
            try
            {
                var fileName = Application.StartupPath + @"\" + Settings.Default.MainTemplatePath + @"\" + templateNum + ".xml";
                // Any failure inside the try, such as a missing file, a missing dictionaries
                // element or a dictionary without a key attribute, ends in the catch and gives an
                // empty list, the same result as an unknown refN.
                var item = XDocument.Load(fileName).Root.Element("dictionaries").Elements("dictionary").FirstOrDefault(e => e.Attribute("key").Value == refN);
                if (item != null)
                {
                    // Without <columns>, each item becomes exactly three strings [key, name,
                    // text], "" standing for a missing part: <item key="A1">Alpha</item> gives
                    // ["A1", "", "Alpha"].
                    if (item.Element("columns") == null)
                    {
                        foreach (var row in item.Elements("item"))
                        {
                            var lst = new List<string>();

                            if (row.Attribute("key") != null)
                                lst.Add(row.Attribute("key").Value);
                            else
                                lst.Add("");

                            if (row.Attribute("name") != null)
                                lst.Add(row.Attribute("name").Value);
                            else
                                lst.Add("");

                            if (!string.IsNullOrWhiteSpace(row.Value))
                                lst.Add(row.Value);
                            else
                                lst.Add("");

                            ret.Add(lst.ToArray());
                        }
                    }
                    else
                    {
                        // With <columns>, each item gives one string per column, in column order,
                        // read from the attribute named by that column's attr; element text is not
                        // used here. A column without attr throws and lands in the catch.
                        foreach (var row in item.Elements("item"))
                        {
                            var lst = new List<string>();
                            foreach (var column in item.Element("columns").Elements("column"))
                            {
                                var val = XmlTools.HasAttribute(row, column.Attribute("attr").Value)
                                    ? row.Attribute(column.Attribute("attr").Value).Value
                                    : "";
                                lst.Add(val);
                            }
                            ret.Add(lst.ToArray());
                        }
                    }

                }

                return ret;
            }
            catch
            {
                return new List<String[]>();
            }
        }

        /// <summary>
        /// Пытается получить справочник по номеру шаблона из заданной памяти
        /// </summary>
        /// <param name="templateNum">Номер шаблона</param>
        /// <param name="refN">Ключ справочник - по сути код вопроса</param>
        /// <returns></returns>
        public static IB2NDictionary GetB2NDictionary(int templateNum, string refN)
        {
            // Same file and key lookup as GetListRef, but without the try: load and parse errors
            // reach the caller, and only an unknown key yields null.
            var fileName = Application.StartupPath + @"\" + Settings.Default.MainTemplatePath + @"\" + templateNum + ".xml";
            var item = XDocument.Load(fileName).Root.Element("dictionaries").Elements("dictionary").FirstOrDefault(e => e.Attribute("key").Value == refN);
            if (item == null)
                return null;
            return new B2NDictionary(item);
        }

        /// <summary>
        /// Пытается найти в переданном справочнике значение
        /// </summary>
        /// <param name="dict">Справочник</param>
        /// <param name="val">Ключ</param>
        /// <param name="nSearch">Индекс поля ключа</param>
        /// <param name="nRez">Индекс поля результата</param>
        /// <returns></returns>
        public static string GetRefVal(List<string[]> dict, string val, int nSearch = 0, int nRez = 0)
        {
            // Takes the first row whose nSearch entry equals the trimmed val and returns its nRez
            // entry, or "" if none matches. With rows from GetListRef, GetRefVal(dict, " A1", 0,
            // 1) returns the name of row A1, while the defaults 0 and 0 just return the key back.
            // An index beyond a row's length throws.
            var res = "";
            var cur = dict.FirstOrDefault(f => f[nSearch] == val.Trim());
            if (cur != null)
                res = cur[nRez];
            return res;
        }

        /// <summary>
        /// Пытается найти в переданном справочнике значения, разделенные символом delim
        /// </summary>
        /// <param name="dict">Справочник</param>
        /// <param name="vals">Ключи</param>
        /// <param name="nSearch">Индекс поля ключа</param>
        /// <param name="nRez">Индекс поля результата</param>
        /// <param name="delim"></param>
        /// <returns></returns>
        public static string GetRefVals(List<string[]> dict, string vals, int nSearch, int nRez, string delim = ";")
        {
            // Splits on the first character of delim only and does not trim the parts; codes with
            // no row are skipped, and results are always joined with ";" whatever delim was.
            // Example: "A1;ZZ;B2" with ZZ unknown gives "nameA1;nameB2". A blank first result gets
            // no separator before the next one, because the check looks at whether ret is still
            // blank.
            var ret = "";
            var lst = vals.Split(delim[0]);
            for (var i = 0; i < lst.Length; i++)
            {
                var oneElem = lst[i];
                var cur = dict.FirstOrDefault(f => f[nSearch] == oneElem);
                if (cur == null) continue;
                if (!string.IsNullOrWhiteSpace(ret)) ret += ";";
                ret += cur[nRez];
            }
            return ret;
        }

        /// <summary>
        /// Регистрирует загруженный словарь
        /// </summary>
        /// <param name="key">Ключ</param>
        /// <param name="b">Словарь</param>
        /// <returns></returns>
        public bool Register(string key, B2DictionaryGrid b)
        {
            // Stores b under code_reportId using b.ReportId; when that key is taken it returns
            // false and leaves both the stored grid and b untouched, so the first registration
            // wins. A caption in key replaces b.Caption only on success.
            var code = GetDictionaryCode(key);
            var caption = GetDictionaryCaption(key);
            if (Bindings.Keys.Contains(code + "_" + b.ReportId))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(caption))
                b.Caption = caption;
            Bindings.Add(code + "_" + b.ReportId, b);
            return true;
        }

        /// <summary>
        /// Разбирает SMD и регистрирует требуемый справочник
        /// </summary>
        /// <param name="key"></param>
        /// <param name="doc"></param>
        /// <param name="reportId"></param>
        /// <param name="dictionaryPreview"></param>
        /// <returns></returns>
        public bool Register(string key, XElement doc, string reportId, string dictionaryPreview = null)
        {
            // key may carry a "(caption)" suffix; the caption reaches the grid through
            // GetDictionary.
            var code = GetDictionaryCode(key);
            var caption = GetDictionaryCaption(key);

            // Returns true without parsing when a template grid is already present; a database
            // grid under the same key does not count here, and the Register call below then
            // returns false because the key is taken.
            if (IfExistDict(key, reportId))
                return true;

            var list = doc.Element("dictionaries");

            // The definition is found by comparing its key attribute with the bare code, so the
            // attribute must hold the code without a caption suffix to match.
            if (list != null && list.Elements("dictionary").Count(d => d.Attribute("key").Value == code) > 0)
            {
                var dict = list.Elements("dictionary").FirstOrDefault(d => d.Attribute("key").Value == code);
                var el = dict.ToString();
                // The element is serialized and parsed again by GetDictionary; Register receives
                // the bare code, so its own caption override is empty and the caption passed to
                // GetDictionary stands.
                return Register(code, GetDictionary(el, reportId, dictionaryPreview, caption, key));
            }
            // Reached when the document has no dictionaries element or no definition with that
            // code.
            return false;
        }
        
        /// <summary>
        /// Разбирает SMD и регистрирует все имеющиеся словари
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="reportId"></param>
        public void Registers(XElement doc, string reportId)
        {
            // Top-level dictionaries are registered before those inside types/pattern, and since
            // Register keeps the first grid per code, a top-level definition wins over a pattern
            // one with the same code. Register's results are ignored, so duplicates are dropped
            // silently.
            var list = doc.Element("dictionaries");
            if (list != null)
                foreach (var dict in list.Elements("dictionary"))
                {
                    // The key attribute may carry a caption: its code part forms the map key and
                    // its caption is passed to GetDictionary.
                    var key = dict.Attribute("key").Value;
                    var code = GetDictionaryCode(key);
                    var caption = GetDictionaryCaption(key);
                    Register(code, GetDictionary(dict.ToString(), reportId, null, caption, key));
                }

            list = doc.Element("types");
            if (list != null)
                foreach (var lst in list.Elements("pattern"))
                {
                    var dictList = lst.Element("dictionaries");
                    // Patterns without a dictionaries element are skipped.
                    if (dictList == null) continue;
                    foreach (var dict in dictList.Elements("dictionary"))
                    {
                        var key = dict.Attribute("key").Value;
                        var code = GetDictionaryCode(key);
                        var caption = GetDictionaryCaption(key);
                        Register(code, GetDictionary(dict.ToString(), reportId, null, caption, key));
                    }
                }
        }

        /// <summary>
        /// Разбирает SMD и регистрирует все имеющиеся словари
        /// </summary>
        /// <param name="template"></param>
        /// <param name="reportId"></param>
        public void Registers(string template, string reportId)
        {
            // A name without a backslash is taken as a template inside the template folder and
            // gains ".xml"; anything with a backslash is used as a path as given. Load errors
            // propagate to the caller.
            if (!template.Contains("\\"))
                template = Application.StartupPath + @"\" + Settings.Default.MainTemplatePath + @"\" + template + ".xml";

            var tmp = XDocument.Load(template);
            var doc = tmp.Root;

            Registers(doc, reportId);
        }

        /// <summary>
        /// Проверяет, хранится ли объект под заданным ключом
        /// </summary>
        /// <param name="key">Ключ требуемого объекта</param>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public bool IfExistDict(string key, string reportId)
        {
            B2DictionaryGrid grid;
            bool flag = Bindings.TryGetValue(GetDictionaryCode(key) + "_" + reportId, out grid);


            // Only a template grid counts; a database grid reports false, which lets FillBdRef
            // fetch it again.
            if (flag && !grid.IsDbRef)
                return true;
            return false;
        }

        public bool IfExistsCode(string key, string reportId, string code)
        {
            // True when any cell of any row, in any column, equals code exactly, without trimming;
            // false when the dictionary is not registered.
            var codeName = GetDictionaryCode(key);

            if (Bindings.Keys.Contains(codeName + "_" + reportId))
            {
                var grid = Bindings[codeName + "_" + reportId];
                foreach (var item in grid.DataSource.Values)
                {
                    foreach (var column in item.Columns)
                    {
                        if (column.Value == code)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Поиск значения в Grid'е по ключу
        /// </summary>
        /// <param name="key"></param>
        /// <param name="code">Искомый код</param>
        /// <param name="reportId"></param>
        /// <param name="numCol"></param>
        /// <returns></returns>
        public string GetValue(string key, string reportId, string code, int numCol = -1)
        {
            // Null or empty code gives null; an unregistered dictionary, one without rows or a
            // code with no matching row gives "".
            if (string.IsNullOrEmpty(code))
                return null;

            var codeName = GetDictionaryCode(key);

            if (Bindings.Keys.Contains(codeName + "_" + reportId))
            {
                var grid = Bindings[codeName + "_" + reportId];

                if (grid.DataSource == null || grid.DataSource.Values.Count == 0)
                    return "";

                // The result column is chosen from the first row's cells: index 1 by default, the
                // "name" cell if present, else "value", and a non-blank AttrName replaces that
                // choice. numCol, when it lies in 1..cell count, is a 1-based index that overrides
                // all of this; any other value is reset to -1 and ignored.
                var col = 1;
                var nn = grid.DataSource.Values.FirstOrDefault();
                if (numCol < 1 || numCol > nn.Columns.Count)
                    numCol = -1;

                if (nn.Columns.Any(c => c.Name == "name"))
                    col = nn.Columns.FindIndex(c => c.Name == "name");
                else if (nn.Columns.Any(c => c.Name == "value"))
                    col = nn.Columns.FindIndex(c => c.Name == "value");

                if (!string.IsNullOrWhiteSpace(grid.AttrName))
                    col = nn.Columns.FindIndex(c => c.Name == grid.AttrName);

                // The result column is fixed as a cell name taken from the first row and then
                // looked up by name in the matching row, so rows whose cell order differs still
                // give the same field.
                var field = numCol != -1
                    ? nn.Columns[numCol - 1].Name
                    : (col >= 0 && col < nn.Columns.Count ? nn.Columns[col].Name : null);

                // The matching row is the first with any cell equal to the trimmed code, not only
                // its key cell. Example: first-row cells key, name, value give field "name", so
                // GetValue(k, r, "A1") returns the name of the first row containing "A1"; with
                // numCol 3 it returns that row's "value" cell. A database grid with cells IsoCode,
                // CurrName keeps index 1 and returns CurrName.
                foreach (var name in grid.DataSource.Values)
                {
                    var lst = name.Columns;
                    if (lst.Any(c => c.Value == code.Trim()))
                    {
                        if (field == null)
                            return name[col].Value;
                        var cell = lst.FirstOrDefault(c => c.Name == field);
                        // A matching row that lacks the chosen cell yields "".
                        return cell != null ? cell.Value : "";
                    }
                }

            }
            return "";
        }

        /// <summary>
        /// Получение списка значений вида [код];[код]... и разделителем в строке ;
        /// </summary>
        /// <param name="key">Ключ</param>
        /// <param name="reportId"></param>
        /// <param name="codes">Коды в строке</param>
        /// <param name="delim">Разделитель</param>
        /// <returns>Список значений</returns>
        public string GetValues(string key, string reportId, string codes, string delim = ";")
        {
            // Null, empty or blank input is returned unchanged.
            if (string.IsNullOrWhiteSpace(codes))
                return codes;

            var ret = "";
            // Splits on the first character of delim and joins results with the whole delim.
            // Unknown codes give empty pieces, so "A1;ZZ;B2" becomes "nameA1;;nameB2"; a separator
            // is only added once ret is non-empty, so leading empty results vanish and "ZZ;A1"
            // becomes "nameA1".
            var lst = codes.Split(delim[0]);
            foreach (var one in lst)
            {
                if (ret != "")
                    ret += delim;
                var val = GetValue(key, reportId, one);
                ret += val ?? "";
            }
            return ret;
        }

        /// <summary>
        /// Поиск ключа в Gridе по значению
        /// </summary>
        public string GetKeyValue(string key, string reportId, string val)
        {
            // Reverse of GetValue: finds the first row with any cell equal to val ignoring case,
            // compared through ToUpper, and returns that row's code.
            if (string.IsNullOrEmpty(val))
                return null;
            var codeName = GetDictionaryCode(key);
            if (Bindings.Keys.Contains(codeName + "_" + reportId))
            {
                var grid = Bindings[codeName + "_" + reportId];
                foreach (var name in grid.DataSource.Values)
                {
                    var lst = name.Columns;
                    if (lst.Any(c => (c.Value ?? "").ToUpper() == (val ?? "").ToUpper()))
                    {
                        // The code cell is "key" when present, else the AttrCode cell, else cell
                        // 0; null comes back for empty val, an unknown dictionary or no match.
                        var numCol = 0;
                        if (name.Columns.Any(c => c.Name == "key"))
                            numCol = name.Columns.FindIndex(c => c.Name == "key");
                        else if (!string.IsNullOrWhiteSpace(grid.AttrCode))
                            numCol = name.Columns.FindIndex(c => c.Name == grid.AttrCode);
                        return name[numCol].Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Получение строки справочника
        /// </summary>
        /// <param name="key"></param>
        /// <param name="reportId"></param>
        /// <param name="code"></param>
        /// <param name="type">Подтип выражения, например C1000_В связи с тем, что в выражениях могут быть повторяющиеся коды</param>
        /// <returns></returns>
        public B2DictionaryRow GetRow(string key, string reportId, string code, string type = null)
        {
            // Returns the first row with any cell whose trimmed value equals the trimmed code;
            // null for a blank code, an unknown dictionary, an express grid or no match.
            if (string.IsNullOrWhiteSpace(code))
                return null;

            var codeName = GetDictionaryCode(key);
            if (Bindings.Keys.Contains(codeName + "_" + reportId))
            {
                var grid = Bindings[codeName + "_" + reportId];
                // Express grids have no rows, their DataSource being null, so they are ruled out
                // before the loop.
                if (!string.IsNullOrWhiteSpace(grid.Express))
                    return null;

                foreach (var name in grid.DataSource.Values)
                {
                    foreach (var column in name.Columns)
                    {
                        if (column.Value.Trim() == code.Trim())
                            return name;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Возвращает все записи в словарях
        /// </summary>
        /// <param name="key"></param>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public List<B2DictionaryRow> GetRows(string key, string reportId)
        {
            // Gives a new list of all rows in DataSource order, or null for an unknown dictionary
            // or an express grid.
            var codeName = GetDictionaryCode(key);
            if (Bindings.Keys.Contains(codeName + "_" + reportId))
            {
                var grid = Bindings[codeName + "_" + reportId];
                if (!string.IsNullOrWhiteSpace(grid.Express))
                    return null;
                return grid.DataSource.Values.ToList();
            }
            return null;
        }

        /// <summary>
        /// Выдает в качестве результата заранее сформированный Grid на основании заданного ключа
        /// </summary>
        /// <returns></returns>
        /// <param name="key">Ключ требуемого объекта</param>
        /// <param name="reportId">ID отчета</param>
        /// <param name="expressPreview">Сегмент регулярного выражения</param>
        /// <param name="filter">Внешний фильтр словаря</param>
        public B2DictionaryGrid GetDictionary(string reportId, string key, string expressPreview = null, string filter = null)
        {
            // Lookup always goes through Instance; applying GetDictionaryCode to codeName again
            // changes nothing, since no "(" is left.
            var codeName = GetDictionaryCode(key);
            var caption = GetDictionaryCaption(key);
            try
            {
                // The registered grid itself is returned and changed: a caption from key replaces
                // its caption, and ExpressPreview and DictFilter are overwritten on every call,
                // also with null, so settings from a previous call do not carry over.
                var ret = Instance.Bindings[GetDictionaryCode(codeName) + "_" + reportId];
                if (!string.IsNullOrWhiteSpace(caption))
                    ret.Caption = caption;
                ret.ExpressPreview = expressPreview;
                ret.DictFilter = filter;
                return ret;
            }
            catch (Exception)
            {
                // A missing key raises KeyNotFoundException, caught here; the caller then gets a
                // new empty grid with ShowBands off, which is not added to the map.
                return new B2DictionaryGrid()
                {
                    Id = Guid.NewGuid().ToString(),
                    Caption = !string.IsNullOrWhiteSpace(caption) ? caption : "",
                    ShowBands = false,
                    Columns = new List<B2DictionaryGridColumn>(),
                    Bands = new List<B2DictionaryGridBand>(),
                    DataSource = new Dictionary<string, B2DictionaryRow>(),
                    ReportId = reportId,
                    KeyRef = key
                };
            }
        }

        /// <summary>
        /// Выбор из справочника
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="keyRef"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <param name="row"></param>
        /// <param name="currVal"></param>
        /// <param name="cell"></param>
        /// <returns></returns>
        public bool GetDictionary(string reportId, string keyRef, out string key, out string val, out List<string> row, string currVal = null, string cell = "0000000000000000000000000000")
        {
            // These starting values, null, null and an empty list, are what the caller sees
            // whenever false is returned.
            key = null;
            val = null;
            row = new List<string>();

            // Если это базовый справочник, то запускаем его
            if (!DbDictionary.IsDictionaryDb(keyRef))
            {
                // When IsDictionaryDb reports false, the selection dialog is shown over the
                // registered grid, or over the empty placeholder when none is registered; only the
                // first returned row is used.
                var cur = new SelectFromDictionaryService();
                var res = cur.ShowDialog(Instance.GetDictionary(reportId, keyRef), false, currVal, null);
                if (res != null && res.Rows.Count > 0)
                {
                    // Missing key and value columns default to the row's first cell and its second
                    // cell, or the first again when the row has one cell; cells key, name give key
                    // from "key" and val from "name".
                    if (string.IsNullOrWhiteSpace(res.KeyColumn))
                        res.KeyColumn = res.Rows[0].Columns[0].Name;

                    if (string.IsNullOrWhiteSpace(res.ValueColumn))
                        res.ValueColumn = res.Rows[0].Columns.Count == 1 ? res.Rows[0].Columns[0].Name : res.Rows[0].Columns[1].Name;

                    key = res.Rows[0].Columns.FirstOrDefault(c => c.Name == res.KeyColumn).Value;
                    val = res.Rows[0].Columns.FirstOrDefault(c => c.Name == res.ValueColumn).Value;
                    // row carries every cell value of the chosen row in cell order.
                    row = res.Rows[0].Columns.Select(s => s.Value).ToList();
                    return true;
                }
            }
            else
            {
                // Database branch: the wait cursor is set here and the previous cursor is restored
                // in finally, also when an unknown code returns early or a call throws.
                var cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    var interactionService = _container.Resolve<ISelectFromBdDictionaryService>();
                    // report is used only for the officials criteria.
                    var report = B2StandardReport.GetItem(reportId);
                    var headText = "";
                    var columns = "";
                    var criteria = "";
                    var key2 = "";
                    string val2 = null;

                    // keyRef is parsed into a code, key2, and an argument, val2. Without "(" the
                    // whole trimmed keyRef is the code; with "(", val2 is the text between the
                    // first "(" and the last character.
                    key2 = keyRef.Trim();
                    if (keyRef.Contains("("))
                    {
                        var smi = keyRef.IndexOf("(", System.StringComparison.Ordinal);
                        key2 = keyRef.Substring(0, smi);
                        val2 = keyRef.Substring(smi + 1, keyRef.Length - smi - 2);
                        // An argument not starting with a digit is treated as an expression and
                        // replaced by the result of B2Calculate's Express for the given cell. A
                        // digit-led one is re-split on both "(" and ")": "kbk(123)" gives key2
                        // "kbk" and val2 "123".
                        if (!Stable.IsDigit(val2[0]))
                            val2 = B2Calculate.GetNewItem(reportId, null, null).Express(val2, cell, null, false, false);
                        else
                        {
                            var lst = keyRef.Split('(', ')');
                            key2 = lst[0];
                            if (lst.Count() > 1)
                                val2 = lst[1];
                        }
                    }
                    // Each supported code sets the dialog header, the comma-separated columns to
                    // show and a criteria string; only kbk and ListKBK pass val2 on, and officials
                    // use the report's SubjectId. Any other code returns false.
                    switch (key2)
                    {
                        case "country":
                            headText = "Страны";
                            columns = "NumberCode,ShortName,FullName";
                            break;

                        case "tax_insp":
                            headText = "Налоговые инспекции";
                            columns = "Code,FullName";
                            criteria = "Fns";
                            break;

                        case "ListKBK":
                        case "kbk":
                            headText = "Коды бюджетной классификации";
                            columns = "Code,FullName";
                            criteria = val2;
                            break;

                        case "currency_dig":
                            headText = "Коды валют";
                            columns = "NumCode,CurrName";
                            break;

                        case "currency":
                            headText = "Коды валют";
                            columns = "IsoCode,CurrName";
                            break;

                        case "okved":
                            headText = "ОКВЭД";
                            columns = "Code,Name";
                            break;

                        case "okfs":
                            headText = "ОКФС";
                            columns = "Code,Name";
                            break;

                        case "okopf":
                            headText = "ОКОПФ";
                            columns = "Code,Name";
                            break;

                        case "okei":
                            headText = "ОКЕИ";
                            columns = "Code,Name";
                            break;

                        case "r_region":
                            headText = "Регионы";
                            columns = "Code,FullName,OrderNum";
                            break;

                        case "officials":
                            headText = "Должностные лица";
                            columns = "Id,FullName";
                            criteria = report.ReportPar.SubjectId.ToString();
                            break;

                        default:
                            return false;
                    }
                    // A null result means nothing was chosen and ends in false once the cursor is
                    // restored.
                    var res = interactionService.ShowDialog(
                        reportId,
                        headText,
                        key2,
                        columns, 
                        criteria,
                        currVal,
                        null,
                        false);
                    if (res != null)
                    {
                        // res.Row is cast to the info type matching key2; the cases mirror the
                        // first switch, so a code added there also needs a case here, or true is
                        // returned with key and val still null.
                        switch (key2)
                        {
                            case "country":
                                key = ((CountryInfo)res.Row).NumberCode;
                                val = ((CountryInfo)res.Row).ShortName;
                                break;

                            case "tax_insp":
                                key = ((StateAgencyOfficeInfo)res.Row).Code;
                                val = ((StateAgencyOfficeInfo)res.Row).FullName;
                                break;

                            case "ListKBK":
                            case "kbk":
                                key = ((NsiCbcInfo)res.Row).Code;
                                val = ((NsiCbcInfo)res.Row).ShortName;
                                break;

                            case "currency_dig":
                                key = ((NsiCurrencyInfo)res.Row).CurrName;
                                val = ((NsiCurrencyInfo)res.Row).NumCode;
                                break;

                            case "currency":
                                key = ((NsiCurrencyInfo)res.Row).IsoCode;
                                val = ((NsiCurrencyInfo)res.Row).CurrName;
                                break;

                            case "okved":
                                key = ((OkvedInfo)res.Row).Code;
                                val = ((OkvedInfo)res.Row).Name;
                                break;

                            case "okfs":
                                key = ((OkfsInfo)res.Row).Code;
                                val = ((OkfsInfo)res.Row).Name;
                                break;

                            case "okopf":
                                val = ((OkopfInfo)res.Row).Name;
                                key = ((OkopfInfo)res.Row).Code;
                                break;

                            case "okei":
                                val = ((OkeiInfo)res.Row).Name;
                                key = ((OkeiInfo)res.Row).Code;
                                break;

                            case "r_region":
                                val = ((RegionInfo)res.Row).FullName;
                                key = ((RegionInfo)res.Row).Code;
                                break;

                            case "officials":
                                val = ((EmployeeInfo)res.Row).FullName;
                                key = ((EmployeeInfo)res.Row).Id.ToString();
                                break;
                        }
                        // row holds just the two strings key and val, unlike the template branch,
                        // which returns every cell.
                        row = new List<string> {key, val};
                        return true;
                    }
                }
                finally
                {
                    Cursor.Current = cursor;
                }
            }
            return false;
        }

        /// <summary>
        /// Explicit interface member that forwards to the static GetListRef.
        /// </summary>
        List<string[]> IB2DictionaryContainer.GetListRef(int templateNum, string refN)
        {
            return GetListRef(templateNum, refN);
        }
        /// <summary>
        /// Удаляет список словарей
        /// </summary>
        /// <param name="reportId"></param>
        public void RemoveDictionary(string reportId)
        {
            // Removes every grid of the report, template and database ones alike; ToList takes a
            // snapshot first because a Dictionary cannot be changed while it is being enumerated.
            foreach (var dict in Bindings.Where(b => b.Value.ReportId == reportId).ToList())
                Bindings.Remove(dict.Key);
        }

        /// <summary>
        /// Возвращает ключи из справочника
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="code2"></param>
        /// <param name="keyCol"></param>
        /// <param name="nameCol"></param>
        public void GetKeys(string reportId, string code2, out string keyCol, out string nameCol)
        {
            // Both outputs start null; an unregistered code2 throws KeyNotFoundException from the
            // indexer, and code2 is used without stripping a caption.
            keyCol = null;
            nameCol = null;
            var grid = Bindings[code2 + "_" + reportId];
            if (grid.DataSource == null || grid.DataSource.Values.Count == 0)
                return;

            var nn = grid.DataSource.Values.FirstOrDefault();
            // Names come from the first row: keyCol gets "key", nameCol gets "name" or else
            // "value"; non-blank AttrCode and AttrName override these, and the first and second
            // cell names fill whatever is still blank. Example: a database currency grid with
            // cells IsoCode, CurrName gives keyCol IsoCode and nameCol CurrName; a one-cell row
            // leaves nameCol null.
            if (nn.Columns.Any(c => c.Name == "key"))
                keyCol = "key";

            if (nn.Columns.Any(c => c.Name == "name"))
                nameCol = "name";
            else if (nn.Columns.Any(c => c.Name == "value"))
                nameCol = "value";
            if (!string.IsNullOrWhiteSpace(grid.AttrCode))
                keyCol = grid.AttrCode;
            if (!string.IsNullOrWhiteSpace(grid.AttrName))
                nameCol = grid.AttrName;

            if (string.IsNullOrWhiteSpace(keyCol))
                keyCol = nn.Columns[0].Name;
            if (string.IsNullOrWhiteSpace(nameCol) && nn.Columns.Count > 1)
                nameCol = nn.Columns[1].Name;
        }

        /// <summary>
        /// Проверяет, есть ли словари у отчета
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public bool IsExistrRefReportId(string reportId)
        {
            // Tests only the end of each map key, so any key that ends with the characters of
            // reportId counts, template and database grids alike.
            return Bindings.Any(r => r.Key.EndsWith(reportId));
        }

        /// <summary>
        /// Удаляет имеющиеся словари из БД
        /// </summary>
        public void ClearBdRef(string reportId)
        {
            // Drops only the database grids of this report; template grids stay, and FillBdRef can
            // load fresh data afterwards.
            foreach (var field in Bindings.Where(b => b.Value.ReportId == reportId && b.Value.IsDbRef).ToList())
                Bindings.Remove(field.Key);
        }

        /// <summary>
        /// Заполняет справочники из БД, определенные желтыми кнопками
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="codes"></param>
        public void FillBdRef(string reportId, List<string> codes)
        {
            // For each code that IsDictionaryDb accepts and that has no template grid for the
            // report, rows are fetched from the database; database grids already present are
            // fetched again and replaced.
            foreach (var code in codes)
            {
                if (!DbDictionary.IsDictionaryDb(code)) continue;

                if (IfExistDict(code, reportId)) continue;
                
                List<B2DictionaryRow> lst = null;
                // Only currency, currency_dig, tax_insp and okei produce rows; other accepted
                // codes leave lst null and nothing is stored. tax_insp and okei reuse the NumCode
                // and CurrName cell names for their code and name.
                switch (code)
                {
                    case "currency":
                        lst = NsiCurrencyInfoList.GetAllCurrency()
                                .Select(s => new B2DictionaryRow
                                {
                                    Id = Guid.NewGuid().ToString(),
                                    Columns = new List<B2DictionaryCell>
                                        {
                                            new B2DictionaryCell { Name = "IsoCode", Value = s.IsoCode },
                                            new B2DictionaryCell { Name = "CurrName", Value = s.CurrName }
                                        }
                                }).ToList();
                        break;
                    case "currency_dig":
                        lst = NsiCurrencyInfoList.GetAllCurrency()
                                .Select(s => new B2DictionaryRow
                                {
                                    Id = Guid.NewGuid().ToString(),
                                    Columns = new List<B2DictionaryCell>
                                        {
                                            new B2DictionaryCell { Name = "NumCode", Value = s.NumCode },
                                            new B2DictionaryCell { Name = "CurrName", Value = s.CurrName }
                                        }
                                }).ToList();
                        break;
                    case "tax_insp":
                        lst = StateAgencyOfficeInfoList.GetAllStateAgencyOffice(new StateAgencyTypeCriteria(Domain.Enums.StateAgencyType.All, ""))
                                .Select(s => new B2DictionaryRow
                                {
                                    Id = Guid.NewGuid().ToString(),
                                    Columns = new List<B2DictionaryCell>
                                           {
                                               new B2DictionaryCell { Name = "NumCode", Value = s.Code },
                                               new B2DictionaryCell { Name = "CurrName", Value = s.Name }
                                           }
                                }).ToList();
                        break;
                    case "okei":
                        lst = DataPortal.Fetch<OkeiInfoList>().Select(s => new B2DictionaryRow
                        {
                            Id = Guid.NewGuid().ToString(),
                            Columns = new List<B2DictionaryCell>
                                        {
                                            new B2DictionaryCell { Name = "NumCode", Value = s.Code },
                                            new B2DictionaryCell { Name = "CurrName", Value = s.Name }
                                        }
                        }).ToList();
                        break;
                }
                // Stored through the indexer, so an existing entry is overwritten rather than
                // refused as in Register. The grid holds only rows, report id and the IsDbRef
                // flag, with no columns, bands or caption, and each row gets one GUID as Id and
                // another as its map key.
                if (lst != null)
                    Bindings[code + "_" + reportId] = new B2DictionaryGrid()
                    {
                        DataSource = lst.ToDictionary(k => Guid.NewGuid().ToString(), v => v),
                        ReportId = reportId,
                        IsDbRef = true
                    };
            }
        }
    }
}
