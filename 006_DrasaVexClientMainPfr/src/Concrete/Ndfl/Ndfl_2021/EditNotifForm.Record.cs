/*
 * Holds the values the notification dialog edits; the four scalar property names are bound by name
 * to the dialog's editors, so renaming one silently breaks its binding.
 */
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
	internal partial class EditNotifForm : DevExpress.XtraEditors.XtraForm
	{
		#region class Record

		internal class Record
		{
			/// <summary>
			/// Bound to the type lookup through its ID value member; validation treats an ID of 0
			/// as no type chosen.
			/// </summary>
			public EnNdflNotifType DocType { get; set; }
			public string Number      { get; set; }
			public DateTime? IssueDate { get; set; }
			public string ImnsNum     { get; set; }

			//  Визуальный список.
			public IList<NotifRec> AllItems { get; set; }

			//  Позиционированный элемент из списка.
			public NotifRec ThisItem { get; set; }
		}
		#endregion
	}
}
