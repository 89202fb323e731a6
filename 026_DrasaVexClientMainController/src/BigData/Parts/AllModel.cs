/*
 * Builds the view model for one detail part of a big-data report: a B2ReportBigPart whose Controls
 * hold up to two optional caption labels followed by a B2BigGrid. The report id, database name,
 * table number, document id and read-only flag are copied from the ReportParams onto the part, and
 * the read-only flag also onto the grid. One fresh GUID links the part and the grid as
 * ReportPartId, and the grid also points back to the part through Parent. The grid starts with two
 * system columns, a hidden Id and a visible row number, and an empty band list.
 */
using DevExpress.Utils;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DrasaVex.Client.Main.Controller.BigData.Parts
{
    /// <summary>
    /// Модели детальных частей 
    /// </summary>
    public class AllModel
    {
        /// <summary>
        /// Returns a new part on every call; rp is read right away, so it must not be null. Each
        /// label is optional on its own: a null, empty or whitespace text skips that label, so a
        /// part can get zero, one or two labels.
        /// </summary>
        public static B2ReportBigPart CreateAllModel(string partCode, string partName, string partHint, //
            ReportParams rp, string textLabel = null, Color? color = null, CellAlignmentEnum? align = null,
            string textLabel2 = null, Color? color2 = null, CellAlignmentEnum? align2 = null)
        {
            // This one id is used as the part's Id and ReportPartId and as the grid's
            // ReportPartId, which ties the grid to this part instance.
            string partId = Guid.NewGuid().ToString();

            // PartId does not come from the new GUID; it comes from rp's indexer keyed by
            // partCode.
            B2ReportBigPart detail = new B2ReportBigPart
            {
                ReportId = rp.ReportId,
                Caption = partName,
                Code = partCode,
                Controls = new List<ViewModel.Interfaces.IB2Control>(),
                Id = partId,
                IsVisible = true,
                PartId = rp[partCode],
                ReportPartId = partId,
                Tooltip = partHint,
                IsReadOnly = rp.Readonly,
                DbName = rp.DbName,
                TbNo = rp.TableNo,
                DocId = rp.DocId
            };

            if (!string.IsNullOrWhiteSpace(textLabel))
            {
                // With no colour given, the label background falls back to yellow; Alignment is
                // set only when align is supplied, otherwise the label keeps its own default.
                B2Label label1 = new B2Label
                {
                    Caption = textLabel,
                    BColor = color ?? Color.Yellow,
                    ShowIcon = false
                };
                if (align.HasValue)
                {
                    label1.Alignment = align.Value;
                }
                detail.Controls.Add(label1);
            }


            // The second label does not depend on the first, so it is still added when textLabel
            // is empty.
            if (!string.IsNullOrWhiteSpace(textLabel2))
            {
                B2Label label2 = new B2Label
                {
                    Caption = textLabel2,
                    BColor = color2 ?? Color.Yellow,
                    ShowIcon = false
                };
                if (align2.HasValue)
                {
                    label2.Alignment = align2.Value;
                }
                detail.Controls.Add(label2);
            }

            B2BigGrid detailGrid = new B2BigGrid();
            // The grid gets its own new GUID as Id, separate from partId, and an empty Caption,
            // while the part holds partName as its caption.
            detailGrid = new B2BigGrid
            {
                ReportPartId = partId,
                Tooltip = partHint,
                ReportId = rp.ReportId,
                Caption = "",
                Code = partCode,
                Id = Guid.NewGuid().ToString(),
                IsVisible = true,
                ShowBands = true,
                ShowColumnHeaders = true,
                BandColumns = new List<B2BigGridBandColumn>(),
                Bands = new List<B2GridBand>(),
                Parent = detail,
                IsReadOnly = rp.Readonly
            };

            // System column bound to the Id field; Visible is false, so each row keeps its
            // identity in the data without it being shown.
            detailGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "№",
                CaptionBand = "Id",
                FieldName = "Id",
                IsUnbound = false,
                NumberColumns = 0,
                RowCount = 1,
                Visible = false,
                Width = 50,
                IsSystem = true,
                FieldDictName = BDFieldDict.String,
                Properties = new B2BigColProperties { Type = CellTypeEnum.Label, IsReadOnly = true, Alignment = CellAlignmentEnum.Left }
            });

            // Visible system column bound to RowNum; it shares the "№" caption with the hidden Id
            // column but has its own band caption. Both columns are read-only, left-aligned
            // labels.
            detailGrid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "№",
                CaptionBand = "Строка",
                FieldName = "RowNum",
                IsUnbound = false,
                NumberColumns = 0,
                RowCount = 1,
                Visible = true,
                Width = 50,
                IsSystem = true,
                FieldDictName = BDFieldDict.String,
                Properties = new B2BigColProperties { Type = CellTypeEnum.Label, IsReadOnly = true, Alignment = CellAlignmentEnum.Left }
            });

            // The grid is added last, so it always comes after any labels in Controls.
            detail.Controls.Add(detailGrid);

            return detail;
        }
    }
}
