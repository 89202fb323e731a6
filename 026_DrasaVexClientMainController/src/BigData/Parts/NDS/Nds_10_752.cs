/*
 * Builds the column layout of one big-data report part. It takes the part that
 * AllModel.CreateAllModel makes from the given code, name, hint and report parameters, finds that
 * part's big-data grid, and appends thirteen band columns to it in a fixed order. Each column
 * pairs a caption and band text with a FieldName of the form ColN, a NumberColumns value equal to
 * N, a BDFieldDict entry, and cell properties for type, editability, alignment and editor. Most
 * columns carry one ColumnCode. The operation-type and seller columns instead carry a
 * ColumnCodeCount, a SubColumnCode list and a DialogKey.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Has no state and one static factory, so nothing needs to be set up before CreateModel is
    /// called.
    /// </summary>
    public class Nds_10_752
    {
        /// <summary>
        /// The part code, name, hint and rp go only to CreateAllModel. The columns added below do
        /// not depend on them, so every call appends the same thirteen columns whatever the
        /// arguments.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // Everything apart from the grid columns comes from CreateAllModel. This method only
            // adds to the grid found among the controls of the part it returns.
            var part = AllModel.CreateAllModel(partCode, partName, partHint, rp);

            // The part from AllModel must already hold a control of type B2BigGrid, and that
            // control must be a B2BigGrid. If no grid exists, colGrid is null and the first Add
            // call throws. If the control is of another type, the cast throws.
            var colGrid = (B2BigGrid) part.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // Each Add appends, so a column's position in BandColumns follows the order of these
            // calls. NumberColumns repeats that position from 1 to 13, and FieldName uses the same
            // number. Inserting or reordering a column therefore means renumbering the later ones
            // to keep the pattern. This first column, the record's serial number, is an editable
            // right-aligned string cell with the Calc editor. It is the only one with RowCount 4,
            // and its ColumnCode 1024 lies outside the 1002 to 1023 run used further down.
            colGrid.BandColumns.Add(new B2BigGridBandColumn
                                    {
                                        Caption = "005",
                                        CaptionBand = "Порядковый номер записи",
                                        FieldName = "Col1",
                                        IsUnbound = true,
                                        NumberColumns = 1,
                                        ColumnCode = 1024,
                                        RowCount = 4,
                                        Visible = true,
                                        Width = 100,
                                        FieldDictName = BDFieldDict.Str0,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Right,
                                                         EditorTypeEnum = CellEditorTypeEnum.Calc
                                                     }
                                    });
            // Operation type code: instead of one ColumnCode it sets ColumnCodeCount 1000 and a
            // SubColumnCode list holding 1001, and it is read-only. DictKey and DialogKey both
            // name VidOper and IsMutliSelectDict is set, so the cell is tied to that dictionary
            // and dialog with multiple selection flagged.
            colGrid.BandColumns.Add(new B2BigGridBandColumn
                                    {
                                        Caption = "020",
                                        CaptionBand = "Код вида операции",
                                        FieldName = "Col2",
                                        IsUnbound = true,
                                        NumberColumns = 2,
                                        ColumnCodeCount = 1000,
                                        SubColumnCode = new List<int>
                                                        {
                                                            1001
                                                        },
                                        RowCount = 1,
                                        Visible = true,
                                        Width = 200,
                                        DictKey = "VidOper",
                                        DialogKey = "VidOper",
                                        FieldDictName = BDFieldDict.Str4,
                                        IsMutliSelectDict = true,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = true,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.Calc
                                                     }
                                    });
            // Invoice number, an editable left-aligned string. From here to the buyer KPP column,
            // each column takes the next ColumnCode, 1002 through 1011. These codes are set by
            // hand, so a column added between them needs a code that does not clash with this run
            // or with the seller's sub-codes.
            colGrid.BandColumns.Add(new B2BigGridBandColumn
                                    {
                                        Caption = "030", 
                                        CaptionBand = "Номер счета-фактуры", 
                                        FieldName = "Col3",
                                        IsUnbound = true,
                                        NumberColumns = 3,
                                        ColumnCode = 1002,
                                        RowCount = 1,
                                        Visible = true,
                                        Width = 200,
                                        FieldDictName = BDFieldDict.Str8,
                                        Properties = new B2BigColProperties
                                        {
                                            Type = CellTypeEnum.String,
                                            IsReadOnly = false,
                                            Alignment = CellAlignmentEnum.Left,
                                            EditorTypeEnum = CellEditorTypeEnum.Calc
                                        }
                                    });
            // Invoice date. Dates use CellTypeEnum.Date with the DateTime editor and centred text,
            // while numbers and identifiers stay left-aligned strings with the Calc editor. From
            // here to Col10 the columns alternate number and date for the invoice correction, the
            // corrective invoice and that invoice's correction.
            colGrid.BandColumns.Add(new B2BigGridBandColumn
            {   
                Caption = "040",
                CaptionBand = "Дата счета-фактуры",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 1003,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Str9,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Invoice correction number, ColumnCode 1004.
            colGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "050",
                CaptionBand = "Номер исправления счета-фактуры",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 1004,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Str10,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });
            // Invoice correction date, ColumnCode 1005.
            colGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "060",
                CaptionBand = "Дата исправления счета-фактуры",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 1005,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Str11,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Corrective invoice number, ColumnCode 1006.
            colGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "070",
                CaptionBand = "Номер корректировочного счета-фактуры",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 1006,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Str12,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });
            // Corrective invoice date, ColumnCode 1007.
            colGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "080",
                CaptionBand = "Дата корректировочного счета-фактуры",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 1007,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Str13,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Number of the correction to the corrective invoice, ColumnCode 1008.
            colGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                CaptionBand = "Номер исправления корректировочного счета-фактуры",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 1008,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Str14,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });
            // Date of the correction to the corrective invoice, ColumnCode 1009.
            colGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = "Дата исправления корректировочного счета-фактуры",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 1009,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Str15,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Buyer INN. The BDFieldDict entries run from Str8 to Str17 across Col3 to Col12, but
            // Col1, Col2 and Col13 use Str0, Str4 and Str28. Each entry is chosen per column and
            // not derived from its position.
            colGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "110",
                CaptionBand = "ИНН покупателя",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCode = 1010,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Str16,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });
            // Buyer KPP. It carries the same caption 110 as the previous column, so the caption
            // alone does not identify a column; FieldName Col12 and ColumnCode 1011 do.
            colGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "110",
                CaptionBand = "КПП покупателя",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCode = 1011,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Str17,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });
            // Seller, covering captions 120 to 210. Like the operation type column, it uses
            // ColumnCodeCount 1012 with a SubColumnCode list and is read-only. Here the list holds
            // the eleven codes 1013 to 1023 within this single band column. It has DialogKey
            // 120210 but no DictKey, and its codes continue the run that ends at 1011 in the buyer
            // KPP column.
            colGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120-210",
                CaptionBand = "Продавец",
                FieldName = "Col13",    
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCodeCount = 1012,
                SubColumnCode = new List<int>
                                {
                                    1013,
                                    1014,
                                    1015,
                                    1016,
                                    1017,
                                    1018,
                                    1019,
                                    1020,
                                    1021,
                                    1022,
                                    1023
                                },
                RowCount = 1,
                Visible = true,
                Width = 200,
                DialogKey = "120210",
                FieldDictName = BDFieldDict.Str28,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Calc
                }
            });
            
            
            // The columns were added through colGrid, which was taken from part.Controls, and part
            // is returned with no other change.
            return part;
        }
    }
}
