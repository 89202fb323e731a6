/*
 * Builds report pages from XML template descriptions and registers temporary cell bindings and
 * formulas for them. A page is found as a main_template in B2N by its link key and turn mode,
 * tuned by TuneTemplate, and GetPart then turns its child elements into a tree of grids, edit
 * buttons, labels and layout groups under one B2ReportPart. Visibility and value expressions found
 * along the way go into the shared B2FormulaList singleton, keyed by template key and report id.
 * Temporary cells from masters or the composite template are registered in Bk with row and sheet
 * 0. GetTurnPart returns null when no template fits the current turn mode and sends dynamic
 * templates to GetDynamicPart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Calculate.PreviosCopy;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Controller.StandardReport
{
    public partial class B2StandardReport : IB2StandardReport
    {
        /// <summary>
        /// Создание статичного отчета из идентификатора отчета и key шаблона
        /// </summary>
        /// <param name="reportId">Идентификатор отчета</param>
        /// <param name="keyTemplate">Идентификатор шаблона внутри отчета</param>
        /// <returns>Создаст отчет, если шаблон статичный</returns>
        public static B2ReportPart CreateStaticPart(string reportId, string keyTemplate)
        {
            // Looks up an already loaded report by id; the part is built from that report's own
            // B2N, turn mode and settings, not from the instance this method is called on.
            var rep = ListReport.FirstOrDefault(r => r.ReportPar.ReportId == reportId);

            // IsTested is switched off only while the part is built and is put back just before
            // returning.
            var isTested = rep.ReportPar.IsTested;
            rep.ReportPar.IsTested = false;

            // Takes the first main_template whose link_key matches and whose turn is either absent
            // or equal to the report's turn mode. A template without turn matches any mode. With
            // turn "2" and mode 2 it matches, with mode 1 it is skipped. First throws if nothing
            // matches.
            var template = rep.B2N.Element("main_templates").Elements("main_template").First(t => t.Attribute("link_key") != null && t.Attribute("link_key").Value == keyTemplate &&
                (t.Attribute("turn") == null || t.Attribute("turn").Value == rep._documentDataTurnMode.ToString()));
            // Yields int.MinValue when the template has no turn attribute.
            var turnMode = GetTurnModeFromB2NTemplate(template);
            XElement b2s;
            var t1 = rep.TuneTemplate(turnMode, template, out b2s);
            // Built as a top-level part with dynamic data creation off. numSheet is left null, and
            // Convert.ToInt32(null) gives 0, so the part's SheetNumber is 0.
            var part = rep.GetPart(t1, template, b2s, false, false);

            rep.ReportPar.IsTested = isTested;

            return part;
        }
        
        /// <summary>
        /// Reads the turn attribute as an integer and returns int.MinValue as the "no turn" marker
        /// when it is absent; non-numeric text makes Convert throw.
        /// </summary>
        private static int GetTurnModeFromB2NTemplate(XElement t)
        {
            int turnMode = int.MinValue;
            if (t.Attribute("turn") != null)
            {
                turnMode = Convert.ToInt32(t.Attribute("turn").Value);
            }
            return turnMode;
        }

        /// <summary>
        /// Registers temporary bindings (IsTemp, row 0, sheet 0) in Bk, chosen by the tag
        /// attribute: for a "master" tag, cells of the master with the same key; for "comp_temp",
        /// cells of the comptempl element. Only cells with enable="1" are used, so a cell with no
        /// enable attribute is skipped. For a table master each cell's text becomes its value, old
        /// value and template value. Its express and scheme attributes become formulas. Param and
        /// composite cells start empty.
        /// </summary>
        private void CreateTempCell(XElement tag)
        {
            XElement master;
            if (tag.Attribute("tag").Value == "master")
            {
                // Master is matched on its key attribute against the tag's key.
                master = B2W.Element("masters").Elements("master").FirstOrDefault(m => m.Attribute("key").Value == tag.Attribute("key").Value);
                if (tag.Attribute("type").Value == "table")
                {
                    foreach (var r in master.Element("rows").Elements("row"))
                    {
                        foreach (var c in r.Elements("cell").Where(c => c.Attribute("enable") != null && c.Attribute("enable").Value == "1"))
                        {
                            var temvValue = c.Value ?? "";

                            var bind = new B2KeyBinding
                            {
                                Key = CellKey.ConvertCellNumber(c.Attribute("key").Value),
                                KeyTemplate = c.Attribute("key").Value,
                                RowNumber = 0,
                                SheetNumber = 0,
                                Value = temvValue,
                                OldValue = temvValue,
                                TemplateValue = temvValue,
                                IsTemp = true
                            };

                            Bk.Register(bind, false, true);

                            // A non-blank express is registered as the cell's Value formula and a
                            // non-blank scheme as its Scheme formula. Both are keyed by the cell
                            // key and this report's id.
                            if (c.Attribute("express") != null && !string.IsNullOrWhiteSpace(c.Attribute("express").Value))
                            {
                                B2FormulaList.Instance.AddFormula(new B2Formula { KeyTemplate = bind.KeyTemplate, Attribute = CalculateAttributeEnum.Value, ReportId = ReportPar.ReportId, Formula = c.Attribute("express").Value });
                            }

                            if (c.Attribute("scheme") != null && !string.IsNullOrWhiteSpace(c.Attribute("scheme").Value))
                            {
                                B2FormulaList.Instance.AddFormula(new B2Formula { KeyTemplate = bind.KeyTemplate, Attribute = CalculateAttributeEnum.Scheme, ReportId = ReportPar.ReportId, Formula = c.Attribute("scheme").Value });
                            }
                        }
                    }
                }
                else if (tag.Attribute("type").Value == "param")
                {
                    // The tag's own cell children only act as a switch here; the bindings
                    // themselves come from the master's direct cell elements.
                    if (tag.Elements("cell").Any())
                    {
                        foreach (var c in master.Elements("cell").Where(c => c.Attribute("enable") != null && c.Attribute("enable").Value == "1"))
                        {
                            var bind = new B2KeyBinding
                            {
                                Key = CellKey.ConvertCellNumber(c.Attribute("key").Value),
                                KeyTemplate = c.Attribute("key").Value,
                                RowNumber = 0,
                                SheetNumber = 0,
                                Value = "",
                                OldValue = "",
                                IsTemp = true
                            };

                            Bk.Register(bind, false, true);
                        }
                    }
                }
            }
            else if (tag.Attribute("tag").Value == "comp_temp")
            {
                var templ = B2W.Element("comptempl");
                foreach (var r in templ.Element("rows").Elements("row"))
                {
                    foreach (var c in r.Elements("cell").Where(c => c.Attribute("enable") != null && c.Attribute("enable").Value == "1"))
                    {
                        var bind = new B2KeyBinding
                        {
                            Key = CellKey.ConvertCellNumber(c.Attribute("key").Value),
                            KeyTemplate = r.Attribute("key").Value,
                            RowNumber = 0,
                            SheetNumber = 0,
                            Value = "",
                            OldValue = "",
                            IsTemp = true
                        };

                        Bk.Register(bind, false, true);
                    }
                }
            }
        }
        

        /// <summary>
        /// Получить конкретный элемент из шаблона
        /// </summary>
        private B2ReportPart GetPart(XElement template, XElement templateB2N, XElement b2wTurnTemplate, bool isNestedPart, bool isCreateDynamicDate = true, string numSheet = null, bool isEtalon = false)
        {
            // Генерируем идентификатор
            string id = Guid.NewGuid().ToString();
            // Caption drops the "(00)" and "(0)" markers, so "Sheet (00)" becomes "Sheet ". The
            // part is visible in test mode, when it has no visible attribute, when Bc.Visible
            // accepts the expression, or when VisibleAll is set. It is read-only for a read-only
            // report or enable="0". Turn comes from the B2N entry, not the tuned template.
            var part = new B2ReportPart
            {
                Caption = template.Attribute("name").Value.Replace("(00)", "").Replace("(0)", ""),
                Tooltip = template.Element("title") != null ? template.Element("title").Value : null,
                Controls = new List<IB2Control>(),
                IsNestedReportPart = isNestedPart,
                Type = ControlTypeEnum.ReportPart,
                Id = id,
                ReportId = ReportPar.ReportId,
                ReportPartId = id,
                KeyTemplate = templateB2N.Attribute("link_key").Value,
                KeyCaption = template.Attribute("menu_name") != null ? template.Attribute("menu_name").Value : null,
                IsVisible = ReportPar.IsTestMode || template.Attribute("visible") == null || Bc.Visible(template.Attribute("visible").Value) || ReportPar.VisibleAll,
                SheetNumber = Convert.ToInt32(numSheet),
                FormatMask = template.Attribute("format") != null ? template.Attribute("format").Value : null,
                IsReadOnly = ReportPar.Readonly || (template.Attribute("enable") != null ? template.Attribute("enable").Value == "0" : false),
                Turn = templateB2N.Attribute("turn") != null ? Convert.ToInt32(templateB2N.Attribute("turn").Value) : int.MinValue,
                ColsFixed = template.Attribute("cols_fixed") != null ? Convert.ToInt32(template.Attribute("cols_fixed").Value) : 0,
                CalcAfterAdd = template.Attribute("calc_after_add") != null ? template.Attribute("calc_after_add").Value : null
            };

            // Свойство Enable у общей строки шаблона (по ней можно сделать клетку ReadOnly (бывает нужно на B2L))
            if (template.Element("rows").Attribute("enable") != null && !Bc.GetEnabledEdit(template.Element("rows").Attribute("enable").Value, CellKey.ConvertCellNumber("000000000000", null, part.SheetNumber)))
            {
                // A failing rows-level enable check makes the whole part read-only even when the
                // template itself is editable.
                part.IsReadOnly = true;
            }

            if (template.Attribute("copy_custom") != null)
            {
                // copy_custom is parsed as a 16-bit number and stored under the part's template
                // key.
                Copy.AddCopyCustomItem(part.KeyTemplate, new CopyCustomElement { Key = part.KeyTemplate, TypeElement = CopyCustomElementEnum.ElTemplate, Value = Convert.ToInt16(template.Attribute("copy_custom").Value) });
            }

            if (templateB2N.Attribute("layout_order") != null)
            {
                // A comma list such as "3,1,2" becomes the array [3,1,2]; layout groups created
                // below copy this array.
                part.LayoutOrder = templateB2N.Attribute("layout_order").Value.Split(',').Select(e => Convert.ToInt32(e)).ToArray();
            }

            // Группы для отображения (B2L)
            var layoutGroups = new List<B2LayoutGroup>();
            // Children are read in document order. A layout_group element must come before the
            // elements that refer to its number, otherwise they find no parent and land directly
            // on the part.
            foreach (var e in templateB2N.Elements())
            {
                #region Если есть поле layout_group, то группируем — костыль для B2L

                B2LayoutGroup parent = null;
                if (e.Attribute("layout_group") != null)//если информация о группировке
                {
                    short layNum = Convert.ToInt16(e.Attribute("layout_group").Value);
                    // The number is first looked up among top-level groups. If none matches, the
                    // search goes one level into their children, and the last nested match wins.
                    // Deeper groups are not searched. Without any match parent stays null.
                    var cnt = layoutGroups.Count(g => g.LayoutNumber == layNum);//находим сколько имеется форм с таким layout_group
                    if (cnt > 0)
                    {
                        parent = layoutGroups.FirstOrDefault(g => g.LayoutNumber == layNum);//формирую контроль для группировки
                    }
                    else
                    {
                        foreach (var g in layoutGroups)
                        {
                            foreach (var layout_en in g.Controls.Where(g1 => g1 is B2LayoutGroup))
                            {
                                if (((B2LayoutGroup)layout_en).LayoutNumber == layNum)
                                {
                                    parent = (B2LayoutGroup)layout_en;
                                }
                            }
                        }
                    }
                }
                #endregion

                #region visible
                if (e.Attribute("visible") != null && !string.IsNullOrWhiteSpace(e.Attribute("visible").Value))
                {
                    // The formula is keyed by the part's link_key, not by the element. Each child
                    // with a non-blank visible expression adds one more formula under the same
                    // key.
                    B2FormulaList.Instance.AddFormula(new B2Formula { KeyTemplate = templateB2N.Attribute("link_key").Value, Attribute = CalculateAttributeEnum.Visible, ReportId = ReportPar.ReportId, Formula = e.Attribute("visible").Value });
                }
                #endregion

                if (e.Name == "grid")
                {
                    // Если визибле непустое, то проверяем его.
                    var visible = ReportPar.VisibleAll || e.Attribute("visible") == null 
                        || Bc.Visible(e.Attribute("visible").Value, CellKey.ConvertCellNumber(part.KeyTemplate, null, Convert.ToInt32(numSheet)));
                    // Hidden grids are not built at all, so GetGrid is never called for them.
                    if (visible)
                    {
                        if (parent != null)
                        {
                            // A grid inside a layout group receives the caller's isEtalon, while a
                            // grid placed directly on the part always gets false.
                            var grid = GetGrid(template, e, b2wTurnTemplate, id, part, numSheet, isCreateDynamicDate, isEtalon);
                            grid.Parent = parent;
                            parent.Controls.Add(grid);
                        }
                        else
                        {
                            var grid = GetGrid(template, e, b2wTurnTemplate, id, part, numSheet, isCreateDynamicDate, false);
                            grid.Parent = part;
                            part.Controls.Add(grid);
                        }
                    }
                }
                else if (e.Name == "button_edit")
                {
                    if (isB2NVisible(template, e, numSheet))
                    {
                        if (parent != null)
                        {
                            // Контрол группы по номеру(разметке) для layout_group
                            var layoutGroup = parent;

                            // Кнопка
                            var bEdit = GetButtonEdit(template, e, id, part, numSheet);
                            bEdit.Parent = layoutGroup;
                            // Parent is set before the visibility check, but only a visible button
                            // is added to the controls.
                            if (bEdit.IsVisible)
                            {
                                layoutGroup.Controls.Add(bEdit);
                            }
                        }
                        else
                        {
                            var bEdit = GetButtonEdit(template, e, id, part, numSheet);
                            bEdit.Parent = part;
                            if (bEdit.IsVisible)
                            {
                                part.Controls.Add(bEdit);
                            }
                        }
                    }
                }
                else if (e.Name == "label")
                {
                    if (isB2NVisible(template, e, numSheet))
                    {
                        if (parent != null)
                        {
                            var label = GetLabel(template, e, id, part.SheetNumber, part.KeyTemplate);
                            label.Parent = parent;
                            parent.Controls.Add(label);
                        }
                        else
                        {
                            var label = GetLabel(template, e, id, part.SheetNumber, part.KeyTemplate);
                            label.Parent = part;
                            part.Controls.Add(label);
                        }
                    }
                }
                else if (e.Name == "layout_group")
                {
                    // An empty caption is replaced by a single space. The caption is shown if
                    // there is text or caption_visible="1". The number attribute is required. A
                    // missing layout_group gives -1. The expand button is shown unless the
                    // attribute says otherwise. Read-only follows the part.
                    var lg = new B2LayoutGroup
                    {
                        Caption = !string.IsNullOrEmpty(e.Value) ? e.Value : " ",
                        Id = Guid.NewGuid().ToString(),
                        ReportId = ReportPar.ReportId,
                        ReportPartId = id,
                        CaptionVisible = !string.IsNullOrEmpty(e.Value) || (e.Attribute("caption_visible") != null && e.Attribute("caption_visible").Value == "1"),
                        Controls = new List<IB2Control>(),
                        SplitterBefore = e.Attribute("splitter_before") != null && e.Attribute("splitter_before").Value == "1",
                        IsTabbed = e.Attribute("is_tabbed") != null && e.Attribute("is_tabbed").Value == "1",
                        LayoutOrder = part.LayoutOrder,
                        LayoutNumber = Convert.ToInt16(e.Attribute("number").Value),
                        LayoutGroup = e.Attribute("layout_group") != null ? Convert.ToInt16(e.Attribute("layout_group").Value) : -1,
                        IsTableMode = e.Attribute("layout_mode") != null && e.Attribute("layout_mode").Value == "table",
                        RowCount = e.Attribute("row_count") != null ? Convert.ToInt32(e.Attribute("row_count").Value) : 0,
                        ColumnCount = e.Attribute("column_count") != null ? Convert.ToInt32(e.Attribute("column_count").Value) : 0,
                        ExpandButtonVisible = e.Attribute("expand_button_visible") == null || e.Attribute("expand_button_visible").Value == "1",
                        IsReadOnly = part.IsReadOnly,
                        IsVisible = e.Attribute("visible") == null || Bc.Visible(e.Attribute("visible").Value) || ReportPar.VisibleAll
                    };
                    var parentLayoutGroup = lg;

                    // A nested group joins its parent right away. Top-level groups are collected
                    // and only appended to the part after the loop, so they come after grids,
                    // buttons and labels placed directly on the part.
                    if (parent != null)
                    {
                        parentLayoutGroup.Parent = parent;
                        parent.Controls.Add(parentLayoutGroup);
                    }
                    else
                    {
                        parentLayoutGroup.Parent = part;
                        layoutGroups.Add(parentLayoutGroup);
                    }


                }
            }
            if (layoutGroups.Count > 0)
            {
                part.Controls.AddRange(layoutGroups);
            }


            return part;
        }


        /// <summary>
        /// Получение определённого отчета
        /// </summary>
        /// <param name="keyTemplate">Код шаблона</param>
        /// <param name="isTurn">Перезагрузка, потому что была изменена вкладка основных данных</param>
        /// <returns>Часть отчета (страница отчета)</returns>
        public B2ReportPart GetTurnPart(string keyTemplate, bool isTurn = false)
        {
            // Here the template must carry a turn attribute equal to the current mode as text. A
            // template without turn, which CreateStaticPart would accept, yields null.
            string turn = DocumentDataTurnMode.ToString();

            //правильная страница остчета которая совпадает с данными в шапке
            var template =
                B2N.Element("main_templates").Elements("main_template").
                    FirstOrDefault(
                        e =>
                            e.Attribute("link_key") != null && e.Attribute("link_key").Value == keyTemplate &&
                            e.Attribute("turn") != null && e.Attribute("turn").Value == turn);
            //это означает, что для этой вкладки не существует шаблона с данными проекта
            //неправильная страница остчета
            if (template == null)
            {
                return null;
            }
            int turnMode = GetTurnModeFromB2NTemplate(template);
            if (turnMode != int.MinValue && turnMode != DocumentDataTurnMode)
            {
                return null;
            }

            B2ReportPart templ;

            XElement b2s;
            var t1 = TuneTemplate(turnMode, template, out b2s);


            // Only type="dynamic" goes to GetDynamicPart; anything else is built as a static part
            // on sheet "0". Dynamic data creation is on only for new or tested reports.
            if (t1.Attribute("type") == null || t1.Attribute("type").Value != "dynamic")
            {
                templ = GetPart(t1, template, b2s, false,
                    ReportPar.IsNew || ReportPar.IsTested, "0");
            }
            else
            {
                // isTurn is passed on to GetDynamicPart so it knows the page is being rebuilt
                // after the main data tab changed.
                templ = GetDynamicPart(t1, Instance, template, isTurn);
            }

            return templ;
        }

        /// <summary>
        /// Перенос данных из таблиц-списоков на 2 линии
        /// </summary>
        private void TurnData(string keySheet)
        {

            // The move is done by the shared dynamic container, given this report's id, the sheet
            // key and the current turn mode.
            B2DynamicContainer.Instance.TurnData(ReportPar.ReportId, keySheet, DocumentDataTurnMode);

        }

        /// <summary>
        /// Instance counterpart of GetTurnModeFromB2NTemplate with the same result: the turn
        /// attribute as an integer, or int.MinValue when it is absent.
        /// </summary>
        private int GetTurnModeFromTemplateFile(XElement template)
        {
            int turnMode = int.MinValue;
            var turnAttribute = template.Attribute("turn");
            if (turnAttribute != null)
            {
                turnMode = Convert.ToInt32(turnAttribute.Value);
            }
            return turnMode;
        }
    }
}
