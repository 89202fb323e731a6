/*
 * Builds a two-column grid of an invoice's preceding documents, one column for the number and one
 * for the date, on a base part from AllModel.CreateAllModel. The caller supplies the cell id, the
 * grid caption (partName), and both column captions through colNums and colNames. Unlike the 1054
 * part, only the grid is returned.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    using System.Collections.Generic;
    using System.Linq;

    using DrasaVex.Client.Main.Controller.StandardReport;
    using DrasaVex.Client.Main.ViewModel.AllProperties;
    using DrasaVex.Client.Main.ViewModel.BigData;
    using DrasaVex.Client.Main.ViewModel.Enums;
    using DrasaVex.Client.Main.ViewModel.Interfaces;

    /// <summary>
    /// Таблица предшествующих документов счета-фактуры (номер и дата)
    /// </summary>
    public class Nds_dSFPrevDoc_1084
    {
        /// <summary>
        /// Создает модель части.
        /// </summary>
        /// <param name="partCode">Код части.</param>
        /// <param name="partName">Название части.</param>
        /// <param name="partHint">Подсказка части.</param>
        /// <param name="rp">Параметры загрузки отчета.</param>
        /// <param name="cellId">Идентификатор ячейки.</param>
        /// <param name="colNums">Номера столбцов.</param>
        /// <param name="colNames">Названия столбцов.</param>
        /// <returns>Модель части отчета.</returns>
        public static B2BigGrid CreateModel(
            string partCode,
            string partName,
            string partHint,
            ReportParams rp,
            long? cellId,
            List<string> colNums,
            List<string> colNames)
        {
            B2ReportBigPart model = AllModel.CreateAllModel(partCode, partName, partHint, rp);

            // When no control has Type BigDataGrid, table is null and the next line throws
            // NullReferenceException.
            var table = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // cellId is nullable and is copied as given, and the grid caption is taken from
            // partName.
            table.CellId = cellId;
            table.Caption = partName;

            // Reading colNums[0] and colNames[0], and later index 1, means each list needs at
            // least two entries; otherwise the List indexer throws ArgumentOutOfRangeException.
            // These columns set IsUnbound false and no column code.
            table.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = colNums[0],
                    CaptionBand = colNames[0],
                    FieldName = "Col1",
                    IsUnbound = false,
                    NumberColumns = 1,
                    RowCount = 4,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.Nds_8_752_2p_1054_2p_2a,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.String,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Left,
                                EditorTypeEnum = CellEditorTypeEnum.MaskedEdit
                            }
                });

            // The date column mirrors the number column: both have RowCount 4, and this one is
            // centered with a DateTime editor.
            table.BandColumns.Add(
                new B2BigGridBandColumn
                {
                    Caption = colNums[1],
                    CaptionBand = colNames[1],
                    FieldName = "Col2",
                    IsUnbound = false,
                    NumberColumns = 2,
                    RowCount = 4,
                    Visible = true,
                    Width = 200,
                    FieldDictName = BDFieldDict.Nds_8_752_2p_1054_2p_2b,
                    Properties =
                        new B2BigColProperties()
                            {
                                Type = CellTypeEnum.Date,
                                IsReadOnly = false,
                                Alignment =
                                    CellAlignmentEnum.Center,
                                EditorTypeEnum =
                                    CellEditorTypeEnum
                                        .DateTime
                            }
                });

            // Only the grid is returned, and the B2ReportBigPart that holds it is not passed back
            // to the caller.
            return table;
        }
    }
}
