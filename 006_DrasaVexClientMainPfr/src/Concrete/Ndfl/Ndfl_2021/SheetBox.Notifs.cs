/*
 * Lets the user add, edit and remove notification documents in the sheet record's Notifs list
 * through the grid and its three buttons. Adding and editing both go through EditNotifForm. Field
 * values are copied into a dialog record together with the full list and the item being edited,
 * and they are written back only when the dialog reports success. Removal asks for confirmation
 * first. Every action returns early when the box is read-only or has no record.
 */
using System;
using DevExpress.XtraGrid.Views.Base;
using DrasaVex.Client.UserInterface.Dx;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
	internal partial class SheetBox
	{
		/// <summary>
		/// Adding needs only write access, while editing and removing also need a selected row, so
		/// the buttons are re-evaluated whenever focus moves.
		/// </summary>
		private void RefreshNotifButtons()
		{
			NotifRec curNotif = theNotifsListView.GetSelectedRowObject() as NotifRec;
			theAddNotif.Enabled = !IsReadOnly;
			theRemoveNotif.Enabled = !IsReadOnly && (curNotif != null);
			theEditNotif.Enabled = !IsReadOnly && (curNotif != null);
		}


		private void theNotifsListView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			RefreshNotifButtons();
		}


		private void theAddNotif_Click(object sender, EventArgs e)
		{
			if (IsReadOnly || (Record == null))
			{
				return;
			}

			EditNotifForm.Record Rec = new EditNotifForm.Record
			{
				AllItems = Record.Notifs,
				ThisItem = null
			};

			if (!EditNotifForm.ExecuteAddNew(Rec))
			{
				return;
			}

			Record.Notifs.Add(new NotifRec
			{
				DocType = Rec.DocType,
				Number = Rec.Number,
				IssueDate = Rec.IssueDate,
				ImnsNum = Rec.ImnsNum
			});
		}


		private void theEditNotif_Click(object sender, EventArgs e)
		{
			EditSelectedNotif();
		}


		private void theNotifsListView_RowClick(object sender, RowClickEventArgs e)
		{
			// A double click opens the same editor as the Edit button.
			if (e.Clicks > 1)
			{
				EditSelectedNotif();
			}
		}


		private void EditSelectedNotif()
		{
			if (IsReadOnly || (Record == null))
			{
				return;
			}

			NotifRec curNotif = theNotifsListView.GetSelectedRowObject() as NotifRec;
			if (curNotif == null)
			{
				return;
			}

			EditNotifForm.Record Rec = new EditNotifForm.Record
			{
				AllItems = Record.Notifs,
				ThisItem = curNotif,
				DocType = curNotif.DocType,
				Number = curNotif.Number,
				IssueDate = curNotif.IssueDate,
				ImnsNum = curNotif.ImnsNum
			};

			if (!EditNotifForm.ExecuteEdit(Rec))
			{
				return;
			}

			// Values are written back onto the existing object, so the grid row keeps its identity
			// in the list.
			curNotif.DocType = Rec.DocType;
			curNotif.Number = Rec.Number;
			curNotif.IssueDate = Rec.IssueDate;
			curNotif.ImnsNum = Rec.ImnsNum;
		}


		private void theRemoveNotif_Click(object sender, EventArgs e)
		{
			if (IsReadOnly || (Record == null))
			{
				return;
			}

			NotifRec curNotif = theNotifsListView.GetSelectedRowObject() as NotifRec;
			if (curNotif == null)
			{
				return;
			}

			if (!OiDialogs.YesNoMsgBox("Удалить запись о документе?", "Удаление записи"))
			{
				return;
			}

			Record.Notifs.RemoveByReference(curNotif);
		}
	}
}
