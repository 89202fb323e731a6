/*
 * Data types for the export log grid: ExlogGridGroup is a group header, ExlogGridRow is one line,
 * and ExlogGridResult bundles both lists with the action, target and grouping flag. Row properties
 * take their values from the linked ExchangeError when there is one, and otherwise from
 * CustomLevel and CustomMessage. A missing group yields 0 or empty text.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export
{
	public class ExlogGridGroup
	{
		public int OrderNum;
		public EnGroupType GroupType;
		public int Tier;
		// 0 - корневая, 1 - промежуточная, 2 - листовая
		public ExlogGridGroup Parent;
		public string DisplayText { get; set; }
		private string fHtmlText;

		public string HtmlText
		{
			get
			{
				// A null or empty HTML text falls back to DisplayText.
				if (!fHtmlText.NotNullOrEmpty())
					return DisplayText;
				return fHtmlText;
			}

			set { fHtmlText = value; }
		}

		public ExportedFile File;
		public ExportedDocument ExDoc;

		public enum EnGroupType
		{
			None = 0,
			Common = 1,
			Document = 2,
			DocCommon = 3,
			File = 4
		}

	}

	public class ExlogGridResult
	{
		public ExportAction Action;
		public ExlogTarget Target;
		public List<ExlogGridGroup> Groups;
		public List<ExlogGridRow> Rows;
		public bool NeedGrouping;
	}

	public class ExlogGridRow
	{
		public ExchangeError Error;
		public ExportedFile File;
		public ExlogGridGroup SuperGroup;
		public ExlogGridGroup Group;
		public string CustomMessage;
		public ErrorLevel CustomLevel;

		/// <summary>
		/// OrderNum is 1-based, so 0 here means that no group is attached.
		/// </summary>
		public int SuperOrderNum => SuperGroup != null ? SuperGroup.OrderNum : 0;
		public int OrderNum => Group != null ? Group.OrderNum : 0;
		public string SuperGroupText => SuperGroup != null ? SuperGroup.DisplayText : "";
		public string SuperGroupHtmlText => SuperGroup != null ? SuperGroup.HtmlText : "";
		public string GroupText => Group != null ? Group.DisplayText : "";
		public string GroupHtmlText => Group != null ? Group.HtmlText : "";

		public ErrorLevel Level => Error != null ? Error.Level : CustomLevel;
		public string LevelText => Error != null ? Error.GetLevelName_Short() : ExchangeError.GetLevelName_Static(CustomLevel, true, ErrorFlags.None);
		public string Message
		{ 
			get
			{
				// When the debug-mode check is true and the error has a nonempty area, the area's
				// ToString text is appended in square brackets, for example "message [{...}]".
				string lText = Error != null ? Error.Message : CustomMessage;
				// в отладочном режиме к сообщению добавляется затронутая область
				if (B2Stuff.IsVvdDebugMode() && Error != null && Error.Area != null && Error.Area.NotEmpty())
					lText += " [" + Error.Area + "]";
				return lText;
			}
		}

		public AffectedArea Area => Error != null ? Error.Area : null;

		public bool IsAreaPresent()
		{
			// True only for rows built from an error whose area holds at least one item.
			return Error != null && Error.Area != null && Error.Area.NotEmpty();
		}
	}
}
