/*
 * Builds the model for one big-data report part by creating a base model from the part code, name,
 * hint and report parameters, finding its big-data grid control and adding 31 band columns to it.
 * The columns follow the lines of a sales invoice register: invoice numbers and dates with their
 * corrections, buyer and intermediary, payment document, currency, sales values and tax amounts by
 * rate, and traceability data. The single static method keeps no state between calls, and every
 * call builds new column objects and sub-code lists. Columns are added in the order the Add calls
 * are written.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.Controller.StandardReport;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{


    /// <summary>
    /// Holds only the static factory below. It has no fields or instance members, so nothing needs
    /// to be constructed or initialised before CreateModel is called.
    /// </summary>
    public class Nds_9_1054
    {

        /// <summary>
        /// Returns the model from AllModel.CreateAllModel after extending its grid. The four
        /// arguments go to that call unchanged and are not read anywhere else here. The created
        /// model must contain a control whose Type is BigDataGrid, and that control must be a
        /// B2BigGrid, because the method depends on both without checking either.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // Every control in the returned model, and whatever the grid holds before this method
            // runs, comes from this call. The columns below are added after any columns already
            // present.
            var model = AllModel.CreateAllModel(partCode, partName, partHint, rp);

            // FirstOrDefault takes the first control of type BigDataGrid, so if the model has
            // several, only the first receives these columns. With no match, casting null gives
            // null and the first BandColumns access below throws NullReferenceException. If the
            // match is not a B2BigGrid, the cast throws InvalidCastException.
            var gridNds = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "005",
                CaptionBand = "Порядковый номер записи",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 9030,
                RowCount = 5,
                Visible = true,
                Width = 100,
                FieldDictName = BDFieldDict.cnt,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "010",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCodeCount = 9000,
                SubColumnCode = new List<int> { 9001 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DictKey = "VidOper",
                DialogKey = "VidOper",
                FieldDictName = BDFieldDict.VidOpInv,
                IsMutliSelectDict = true,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "020",
                CaptionBand = "Номер счета-фактуры продавца",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 9002,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NumberSchetFactProd,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "030",
                CaptionBand = "Дата счета-фактуры продавца",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 9003,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.DatePrep,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "036",
                CaptionBand = "Код вида товаров",
                FieldName = "Col25",
                IsUnbound = true,
                NumberColumns = 25,
                ColumnCodeCount = 9034,
                SubColumnCode = new List<int> { 9035 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "036",
                FieldDictName = BDFieldDict.CodeGoodsType,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "040",
                CaptionBand = "Номер исправления счета-фактуры продавца",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 9004,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NumberSchetFactNomer,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "050",
                CaptionBand = "Дата исправления счета-фактуры продавца",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 9005,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.DatePrepNomer,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "060",
                CaptionBand = "Номер корректировочного счета-фактуры продавца",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 9006,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NumberKorrSchetFactNomer,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "070",
                CaptionBand = "Дата корректировочного счета-фактуры продавца",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 9007,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.DateKorrSchetFactNomer,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "080",
                CaptionBand = "Номер исправления корректировочного счета-фактуры продавца",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 9008,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NumberKorrSchetFactNomerIsprav,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "090",
                CaptionBand = "Дата исправления корректировочного счета-фактуры продавца",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCode = 9009,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.DateKorrSchetFactNomerIsprav,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "100",
                CaptionBand = "Покупатель",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCodeCount = 9015,
                SubColumnCode = new List<int> { 9016, 9017 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "100",
                FieldDictName = BDFieldDict.NeResidentINN,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });

            // First of two columns captioned "110": the intermediary INN, code 9018. Both columns
            // share the same Caption and differ only by CaptionBand, FieldName and code (9018 vs
            // 9019). Caption alone therefore does not identify a column in this grid.
            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "110",
                CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCode = 9018,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NeResidentPosrINN,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            // Second "110" column: the intermediary KPP, code 9019. It is an editable string cell
            // like the INN column before it.
            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "110",
                CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)",
                FieldName = "Col14",
                IsUnbound = true,
                NumberColumns = 14,
                ColumnCode = 9019,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.NeResidentPosrINNKPP,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "120, 130",
                CaptionBand = "Документ, подтверждающий оплату налога",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCodeCount = 9010,
                SubColumnCode = new List<int> { 9011, 9012 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "120130",
                FieldDictName = BDFieldDict.TaxDoc,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "140",
                CaptionBand = "Код валюты по ОКВ",
                FieldName = "Col16",
                IsUnbound = true,
                NumberColumns = 16,
                ColumnCode = 9021,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Okv,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "150",
                CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 9022,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumPokupSchetFakt,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "160",
                CaptionBand = "Стоимость продаж по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в рублях и копейках",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 9023,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumPokupSchetFaktRub,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "170",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 20%",
                FieldName = "Col26",
                IsUnbound = true,
                NumberColumns = 26,
                ColumnCode = 9036,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumBezNds20Rub,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "175",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 18%",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 9024,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumBezNds18Rub,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "180",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 10%",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 9025,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumBezNds10Rub,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "181",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 7%",
                FieldName = "Col29",
                IsUnbound = true,
                NumberColumns = 29,
                ColumnCode = 9045,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumBezNds7Rub,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "182",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 5%",
                FieldName = "Col30",
                IsUnbound = true,
                NumberColumns = 30,
                ColumnCode = 9046,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumBezNds5Rub,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "190",
                CaptionBand = "Стоимость продаж, облагаемых налогом, по счету-фактуре, разница стоимости по корректировочному счету-фактуре (без налога), в рублях и копейках, по ставке 0%",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCode = 9026,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumBezNds0Rub,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "200",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы наолога по корректировочному счету-фактуре в рублях и копейках, по ставке 20%",
                FieldName = "Col27",
                IsUnbound = true,
                NumberColumns = 27,
                ColumnCode = 9037,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumNds20Rub,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "205",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 18%",
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 9028,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumNds18Rub,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "210",
                CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 10%",
                FieldName = "Col23",
                IsUnbound = true,
                NumberColumns = 23,
                ColumnCode = 9029,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumNds10Rub,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "211",
                CaptionBand =
                    "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 7%",
                FieldName = "Col31",
                IsUnbound = true,
                NumberColumns = 31,
                ColumnCode = 9047,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumNds7Rub,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "212",
                CaptionBand =
                    "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре в рублях и копейках, по ставке 5%",
                FieldName = "Col32",
                IsUnbound = true,
                NumberColumns = 32,
                ColumnCode = 9048,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumNds5Rub,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "220",
                CaptionBand = "Стоимость продаж, освобождаемых от налога, по счету-фактуре, разница стоимости по корректировочному счету-фактуре в рублях и копейках",
                FieldName = "Col24",
                IsUnbound = true,
                NumberColumns = 24,
                ColumnCode = 9027,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SumNdsIznosRub,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });

            gridNds.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "221-224",
                CaptionBand = "Информация по прослеживаемости товаров",
                FieldName = "Col28",
                IsUnbound = true,
                NumberColumns = 28,
                ColumnCodeCount = 9040,
                SubColumnCode = new List<int> { 9041, 9042, 9043, 9044 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "Trace",
                FieldDictName = BDFieldDict.TraceInfo,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });

            // gridNds was taken from model.Controls and changed through its BandColumns. The
            // method returns the same model instance without putting anything back into Controls.
            return model;
        }

    }
}
