/*
 * Builds the groups and rows of an export log grid. The order of calls decides the nesting: the
 * Create methods open groups, and each appended row joins the current group, or the current super
 * group if no group is open. With Target MultiOperation, document groups and common-error groups
 * are tier-0 super groups, and doc-common and file groups are tier-1 children. Otherwise every
 * group is tier 0 and no document groups are made. BuildComplete sets NeedGrouping, and
 * CreateResult passes the same Groups and Rows lists to an ExlogGridResult.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export
{
	public class ExlogGridBuilder
	{
		public readonly List<ExlogGridGroup> Groups = new List<ExlogGridGroup>();
		public readonly List<ExlogGridRow> Rows = new List<ExlogGridRow>();
		public bool NeedGrouping { get; private set; }

		public ExportAction Action;
		public ExlogTarget Target;
		private ExlogGridGroup fCurrGroup;
		private ExlogGridGroup fCurrSuperGroup;
		private ExportResult fResult;

		internal bool UseSuperGroups
		{
			get { return Target == ExlogTarget.MultiOperation; }
		}

		/// <summary>
		/// An open Common super group is reused, so repeated calls add no duplicate.
		/// </summary>
		internal ExlogGridGroup CreateCommonErrorsGroup()
		{
			if (fCurrSuperGroup != null && fCurrSuperGroup.GroupType == ExlogGridGroup.EnGroupType.Common)
				return fCurrSuperGroup;
			var lGroup = new ExlogGridGroup();
			lGroup.GroupType = ExlogGridGroup.EnGroupType.Common;
			lGroup.DisplayText = "Общие ошибки";
			lGroup.Tier = 0;
			AddGroup(lGroup);
			if (UseSuperGroups)
			{
				fCurrSuperGroup = lGroup;
				fCurrGroup = null;
			}
			else
			{
				fCurrSuperGroup = lGroup;
				fCurrGroup = lGroup;
			}
			return lGroup;
		}

		internal ExlogGridGroup CreateDocumentGroup(ExportedDocument aDoc, string aDisplayText)
		{
			// Without super groups, no group is made and the current groups are left as they were.
			if (!UseSuperGroups)
				return null;
			var lGroup = new ExlogGridGroup();
			lGroup.GroupType = ExlogGridGroup.EnGroupType.Document;
			lGroup.DisplayText = aDisplayText;
			lGroup.Tier = 0;
			AddGroup(lGroup);
			if (UseSuperGroups)
			{
				fCurrSuperGroup = lGroup;
				fCurrGroup = null;
			}
			else
			{
				fCurrSuperGroup = lGroup;
				fCurrGroup = lGroup;
			}
			return lGroup;
		}


		internal ExlogGridGroup CreateDocumentCommonErrorsGroup(ExportedDocument aDoc)
		{
			// Reuse needs the same document instance, because the check compares references, not
			// values.
			if (fCurrGroup != null && fCurrGroup.GroupType == ExlogGridGroup.EnGroupType.DocCommon 
				&& Object.ReferenceEquals(fCurrGroup.ExDoc, aDoc))
				return fCurrGroup;
			// In flat mode an open Common group also takes the document's common errors.
			if (!UseSuperGroups && fCurrGroup != null && fCurrGroup.GroupType == ExlogGridGroup.EnGroupType.Common)
				return fCurrGroup;
			var lGroup = new ExlogGridGroup();
			lGroup.GroupType = ExlogGridGroup.EnGroupType.DocCommon;
			lGroup.ExDoc = aDoc;
			if (UseSuperGroups)
			{
				lGroup.Tier = 1;
				lGroup.Parent = fCurrSuperGroup;
			}
			else
			{
				lGroup.Tier = 0;
			}
			lGroup.DisplayText = "Общие ошибки";
			AddGroup(lGroup);
			fCurrGroup = lGroup;
			return lGroup;
		}

		internal ExlogGridGroup CreateFileErrorsGroup(ExportedFile aFile, string aDisplayText)
		{
			var lGroup = new ExlogGridGroup();
			lGroup.GroupType = ExlogGridGroup.EnGroupType.File;
			if (UseSuperGroups)
			{
				lGroup.Tier = 1;
				lGroup.Parent = fCurrSuperGroup;
			}
			else
			{
				lGroup.Tier = 0;
			}
			lGroup.File = aFile;
			lGroup.DisplayText = aDisplayText;
			AddGroup(lGroup);
			fCurrGroup = lGroup;
			return lGroup;
		}


		private void AddGroup(ExlogGridGroup aGroup)
		{
			Groups.Add(aGroup);
			// OrderNum is the 1-based position, so the third group added gets 3.
			aGroup.OrderNum = Groups.Count;
		}

		internal void AddCustomError(ErrorLevel aLevel, string aMessage)
		{
			var lRow = new ExlogGridRow
			{
				CustomLevel = aLevel,
				CustomMessage = aMessage,
				Group = fCurrGroup != null ? fCurrGroup : fCurrSuperGroup
			};
			Rows.Add(lRow);
		}

		internal void AppendErrorsList(ExchangeErrorsList aErrors, bool aNotifyEmptyList = true)
		{
			// An empty list produces at most one None-level row, and only when aNotifyEmptyList is
			// true.
			if (aErrors.Count == 0)
			{
				if (aNotifyEmptyList)
					AddCustomError(ErrorLevel.None, "Ошибки или предупреждения отсутствуют.");
				return;
			}
			foreach (ExchangeError lError in aErrors.Errors)
			{
				var lRow = new ExlogGridRow
				{
					Group = fCurrGroup != null ? fCurrGroup : fCurrSuperGroup,
					Error = lError
				};
				// File comes from the group, and only file groups set it.
				if (lRow.Group != null)
					lRow.File = lRow.Group.File;
				Rows.Add(lRow);
			}
		}

		internal void BuildComplete()
		{
			CalcNeedGrouping();
		}

		internal void CalcNeedGrouping()
		{
			// Grouping is on only with two or more groups; zero or one group shows a flat list.
			NeedGrouping = true;

			if (Groups.Count == 0)
			{
				NeedGrouping = false;
				return;
			}
			if (Groups.Count == 1)
			{
				NeedGrouping = false;
				return;
			}
			NeedGrouping = true;
		}

		internal ExlogGridResult CreateResult()
		{
			var lResult = new ExlogGridResult
			{
				Action = Action,
				Target = Target,
				Groups = Groups,
				Rows = Rows,
				NeedGrouping = NeedGrouping
			};
			return lResult;
		}

	}
}
