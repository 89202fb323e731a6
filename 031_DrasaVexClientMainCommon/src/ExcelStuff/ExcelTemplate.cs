/*
 * Declares enums naming Excel modes, border, font, fill and cell-format styles, plus a flags set
 * of cell options.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Printing;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.ExcelExchange;

namespace DrasaVex.Client.Main.Common.ExcelStuff
{
	public enum EnXelMode { None, Import, Export }

	public enum EnXelBorder
	{
		/// <summary>
		/// With None at -1, Default takes the value 0, so an uninitialized field of this type reads
		/// as Default, not None; the same holds for the font, fill and cell-format enums.
		/// </summary>
		None=-1, Default,
		BlackDiagonal, Black, Header
	};

	public enum EnXelFont
	{
		None=-1, Default,
		Header
	};

	public enum EnXelFill
	{
		None=-1, Default,
		Gray125, Header, ListCaption, OrangeLabel,
		GrayLabel,
		LightGrayCell,
	};

    public enum EnXelCellFormat
    {
        None = -1, Default,
        Body, Header,
        CaptionNumList,
        CellLeft, ButtonLabel, CellCenter, CellRight, CellMoneyFrac, CellMoneyNoFrac,
        OrangeLabel, ButtonLabel2, CellLeftOrange, CellLeftLightGray, CellLeftGray, CellCenterLightGray, OrangeLabelCenter,
		GridStrings,
    }

	/// <summary>
	/// Values combine with bitwise OR and are tested with a mask; None must stay 0 so that an empty
	/// set means no options.
	/// </summary>
	[Flags] public enum EnCellOptions
	{
		None = 0,
		ForceDate = 1
	}
}
