/*
 * Builds the report-part model for a grid of invoices issued to a buyer. It takes the base model
 * from AllModel.CreateAllModel, finds the big-data grid control inside it, and appends eight
 * unbound, editable band columns for form fields 020–080. FieldName Col1..Col8, NumberColumns 1..8
 * and ColumnCode 1200..1207 rise together in the order the columns are added. The grid is changed
 * in place, and the method returns the same model object that CreateAllModel produced.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Holds only a static factory and no instance state, so separate CreateModel calls share
    /// nothing through this class.
    /// </summary>
    public class Nds_12_752
    {
        /// <summary>
        /// Создает модель для грида счетов-фактур, выставленных покупателю.
        /// </summary>
        /// <param name="partCode">Код карточки.</param>
        /// <param name="partName">Имя карточки.</param>
        /// <param name="partHint">Подсказка карточки.</param>
        /// <param name="rp">Параметры стандартного отчета.</param>
        /// <returns>Модель отчета.</returns>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // All four arguments pass unchanged into the shared base model, and every later step
            // only adds columns to the grid inside it. No info text is supplied, unlike
            // Nds_81_562, so the four-argument overload is used.
            B2ReportBigPart model = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            // The code needs CreateAllModel to have placed a control of type BigDataGrid in
            // model.Controls, and the cast needs that control to be a B2BigGrid. If it is missing,
            // FirstOrDefault yields null and the first Add below cannot run.
            B2BigGrid mainGrid = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            #region Колонки

            // Each column keeps FieldName "ColN", NumberColumns N and ColumnCode 1199+N in step.
            // For example, Col1 maps to 1 and 1200, and Col8 maps to 8 and 1207. When inserting or
            // reordering a column, renumber all three together.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "020",
                CaptionBand = "Номер счета-фактуры",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 1200,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph020,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });

            // This is the only column in this grid that is centre-aligned. It pairs the Date cell
            // type with the DateTime editor.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030",
                CaptionBand = "Дата счета-фактуры",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCode = 1201,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph030,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                },
            });
            // Form field 040 is split across this column and the next one, so both carry Caption
            // "040". They differ only by CaptionBand, FieldName, NumberColumns, ColumnCode and
            // FieldDictName (Graph040Inn and Graph040Kpp).
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "040",
                CaptionBand = "ИНН покупателя",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 1202,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph040Inn,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "040",
                CaptionBand = "КПП покупателя",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 1203,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Graph040Kpp,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            // The currency code is held as a String cell. BDFieldDict.Code050 is also reused by
            // the column captioned "160" in Nds_81_562.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "050",
                CaptionBand = "Код валюты по ОКВ",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 1204,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Code050,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            // Money columns use the MoneyWithFraction cell type with a String editor and are
            // right-aligned. RowCount is 4 on this column only; the other seven columns use 1.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "060",
                CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав без налога, всего",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 1205,
                RowCount = 4,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Code060,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
            });
            // The tax amount column follows the same money settings as 060 and 080, and its
            // NumberColumns 7 and ColumnCode 1206 follow the Col7 pattern.
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "070",
                CaptionBand = "Сумма налога, предъявляемая покупателю",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 1206,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Code070,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            mainGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "080",
                CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав с налогом, всего",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 1207,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Code080,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            #endregion

            // Returns the same instance obtained from CreateAllModel, now holding the eight
            // columns above in the order they were added.
            return model;
        }
    }
}
