/*
 * Shows the warrants for one subject, principal, optional employee and contora type in a grid, and
 * lets the user add, import, clone, edit, delete, activate, print, verify and export them, or open
 * a status page for one. Each toolbar action runs a Prism DelegateCommand that is created on first
 * use. Its can-execute check reads the current row of bindigWarrantList and, for changing actions,
 * the user's edit permission on the taxpayer. GetData refetches the list and raises
 * CanExecuteChanged, and the subscriptions made in the Load handler turn those events into the
 * Enabled state of the matching buttons. Most changing actions then publish a
 * B2NodeChildRefreshEvent for WarrantList through the event aggregator.
 */
using DevExpress.Utils.Behaviors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CommonServiceLocator;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Export.Word;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.Security.Context;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Subject.Info;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.Warrant.Command;
using DrasaVex.Domain.Warrant.Criteria;
using DrasaVex.Domain.Warrant.Edit;
using DrasaVex.Domain.Warrant.Info;
using Prism.Commands;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using User = DrasaVex.Domain.Security.Context.User;

namespace DrasaVex.Client.Desktop.Warrant
{
	using DrasaVex.Client.Main.Export;

	using Constants = DrasaVex.Core.B2Constants;

	public class WarrantListForm : XtraForm
	{
		/// <summary>
		/// _subjectId, _principalId and _employeeId are the keys of WarrantInfoListCriteria in
		/// GetData, and they are also written into warrants created by OnAddWarrant and
		/// OnImportWarrant.
		/// </summary>
		private readonly Guid _subjectId;
		private readonly Guid _principalId;
		private readonly Guid? _employeeId;
		/// <summary>
		/// _taxPayer is fetched by principal id in the constructor. Its IsSeparateDivision flag
		/// decides whether each changing command checks branch basic edit or taxpayer basic edit
		/// permission.
		/// </summary>
		private readonly TaxPayerInfo _taxPayer;
		/// <summary>
		/// Only one of _employee and _org is fetched, depending on whether an employee id was
		/// given, and the form title uses whichever one was loaded.
		/// </summary>
		private readonly EmployeeInfo _employee;
		/// <summary>
		/// _cType filters the fetched list, is written into new warrants and is passed to
		/// activation. When it is Sfr, the constructor hides five of the toolbar buttons.
		/// </summary>
		private readonly WarrantContoraType _cType;
		private readonly SubjectInfo _org;

		private System.ComponentModel.IContainer components;
		public DevExpress.XtraGrid.GridControl gcMainGrid;
		public GridView gridView1;
		public GridColumn gcolName;
		public GridColumn gcolNum;
		public GridColumn gridColumn3;
		public GridColumn gridColumn4;
		public GridColumn gridColumn5;
		public GridColumn gridColumn6;
		public GridColumn gridColumn7;
		/// <summary>
		/// bindigWarrantList holds the fetched WarrantInfoList, and its Current row is the warrant
		/// that every row-based command acts on.
		/// </summary>
		public BindingSource bindigWarrantList;
		public RepositoryItemMemoEdit repositoryItemMemoEdit1;
		public BarManager barManager1;
		public Bar bar1;
		public BarButtonItem Add;
		public BarButtonItem Edit;
		public BarButtonItem Delete;
		public BarButtonItem Activate;
		public BarDockControl barDockControlTop;
		public BarDockControl barDockControlBottom;
		public BarDockControl barDockControlLeft;
		public BarDockControl barDockControlRight;
		public BehaviorManager behaviorManager1;
		public BarButtonItem Clone;
		private BarButtonItem Print;
		private BarButtonItem Info;
		private BarButtonItem bbImport;
		private BarButtonItem bbXsd;
		private BarButtonItem btnExport;
		/// <summary>
		/// popupMenu1 is emptied and refilled from bar1 each time a row context menu opens.
		/// </summary>
		private PopupMenu popupMenu1;
		private BarButtonItem btnCheck;

		#region DelegateCommands

		/// <summary>
		/// Each command is kept in a backing field and built on first access of its property. As a
		/// result, the instance that Load subscribes to is the same one that RaiseCanExecute raises
		/// and that the click handlers execute.
		/// </summary>
		private DelegateCommand _impWarrant;

		private DelegateCommand ImportWarrant
		{
			get { return _impWarrant ?? (_impWarrant = new DelegateCommand(OnImportWarrant, ImportWarrantCanExecute)); }
		}

		/// <summary>
		/// Import needs no selected row, only permission: branch basic edit for a separate
		/// division, taxpayer basic edit otherwise.
		/// </summary>
		private bool ImportWarrantCanExecute()
		{
			return
				_taxPayer.IsSeparateDivision
					? User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.BranchBasicEdit, _taxPayer.Id)
					: User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.TaxpayerBasicEdit, _taxPayer.Id);
		}


		private void OnImportWarrant()
		{
			WarrantImportControl ctrl = new WarrantImportControl();
			// Only the first item of the tuple returned by Import is used. A null result means
			// nothing was added, so the list is not reloaded and the navigator is not notified.
			WarrantEdit edit = ctrl.Import(_subjectId, _principalId, _employeeId, true).Item1;
			if (edit != null)
			{
				GetData();
				// If the reloaded list holds exactly one warrant, that warrant is made active, and
				// the list is fetched again so IsActive shows up in the grid.
				if (bindigWarrantList.Count == 1)
				{
					WarrantInfo info = (WarrantInfo)bindigWarrantList[0];
					MakeActiveWarrantCommand.Execute(info.Id, _cType);
					GetData();
				}

				ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.WarrantList });
			}
		}



		private DelegateCommand _addWarrant;

		private DelegateCommand AddWarrant
		{
			get { return _addWarrant ?? (_addWarrant = new DelegateCommand(OnAddWarrant, AddWarrantCanExecute)); }
		}

		private bool AddWarrantCanExecute()
		{
			return
				_taxPayer.IsSeparateDivision
					? User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.BranchBasicEdit, _taxPayer.Id)
					: User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.TaxpayerBasicEdit, _taxPayer.Id);
		}

		private void OnAddWarrant()
		{
			// The new warrant gets a fresh Id, starts inactive with an automatic caption and
			// format v303131, and is tied to this form's subject, principal, employee and contora
			// type.
			WarrantEdit edit = new WarrantEdit
			{
				Id = Guid.NewGuid(),
				SubjectId = _subjectId,
				IsActive = false,
				OriginSubjectId = _principalId,
				AutoCaption = true,
				Caption = "Доверенность",
				EmployeeId = _employeeId,
				ContoraType = _cType,
				FormatVersion = WarrantFormatVersion.v303131
			};
			var detailForm = new WarrantDetailForm(edit);
			// The list is refetched only when the dialog closes with OK.
			if (detailForm.ShowDialog() == DialogResult.OK)
			{
				GetData();
			}
			// Whenever the list holds exactly one warrant at this point, that warrant is activated
			// and the list reloaded. For example, after the first warrant is saved, Count is 1 and
			// it becomes active.
			if (bindigWarrantList.Count == 1)
			{
				WarrantInfo info = (WarrantInfo)bindigWarrantList[0];
				MakeActiveWarrantCommand.Execute(info.Id, _cType);
				GetData();
			}
			ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.WarrantList });
		}

		private DelegateCommand _cloneWarrant;

		private DelegateCommand CloneWarrant
		{
			get { return _cloneWarrant ?? (_cloneWarrant = new DelegateCommand(OnCloneWarrant, CloneWarrantCanExecute)); }
		}

		/// <summary>
		/// Cloning needs a selected row as well as edit permission.
		/// </summary>
		private bool CloneWarrantCanExecute()
		{
			if (bindigWarrantList.Current == null)
			{
				return false;
			}

			return
				_taxPayer.IsSeparateDivision
					? User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.BranchBasicEdit, _taxPayer.Id)
					: User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.TaxpayerBasicEdit, _taxPayer.Id);
		}

		private void OnCloneWarrant()
		{
			WarrantInfo warrantInfo = (WarrantInfo)this.bindigWarrantList.Current;
			if (warrantInfo == null)
			{
				return;
			}

			// CloneWarrantCommand returns the new id or null. On success the list is reloaded and
			// the grid moves to the copy, found by Id. If FindIndex returns -1, the position the
			// reload left stays as it is.
			var warrantId = CloneWarrantCommand.Execute(warrantInfo.Id);
			if (warrantId != null)
			{
				GetData();
				var lst = (WarrantInfoList)this.bindigWarrantList.DataSource;
				var idx = lst.FindIndex(f => f.Id == warrantId);
				if (idx >= 0)
				{
					this.bindigWarrantList.Position = idx;
				}
			}

			ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.WarrantList });
		}

		private DelegateCommand _deleteWarrant;

		private DelegateCommand DeleteWarrant
		{
			get { return _deleteWarrant ?? (_deleteWarrant = new DelegateCommand(OnDeleteWarrant, DeleteWarrantCanExecute)); }
		}

		/// <summary>
		/// Deleting needs a selected row and the same permission rule as the other changing
		/// commands.
		/// </summary>
		private bool DeleteWarrantCanExecute()
		{
			bool enabled = false;
			if (bindigWarrantList.Current != null)
			{
				enabled =
					_taxPayer.IsSeparateDivision
						? User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.BranchBasicEdit, _taxPayer.Id)
						: User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.TaxpayerBasicEdit, _taxPayer.Id);
			}
			return enabled;
		}

		private void OnDeleteWarrant()
		{
			WarrantInfo warrantInfo = (WarrantInfo)this.bindigWarrantList.Current;
			if (warrantInfo == null)
			{
				return;
			}

			// A warrant already used to mark a document signature cannot be deleted: the user is
			// told, and the method returns.
			if (IsUsedWarrantCommand.Execute(warrantInfo.Id))
			{
				XtraMessageBox.Show("Операция удаления не может быть выполнена, так как выбранная доверенность была использована для проставления признака подписи документа.", "Удаление доверенности", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// The confirmation shows Number, or WarrantGuid when Number is null. The warrant is
			// deleted and the list reloaded only on Yes.
			if (XtraMessageBox.Show("Удалить сведения о доверенности № " + (warrantInfo.Number ?? warrantInfo.WarrantGuid) + "?", "Запрос на удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
			{
				DeleteWarrantCommand.Execute(warrantInfo.Id);
				GetData();
			}

			ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.WarrantList });
		}

		private DelegateCommand _setActiveWarrant;

		private DelegateCommand SetActiveWarrant
		{
			get { return _setActiveWarrant ?? (_setActiveWarrant = new DelegateCommand(OnSetActiveWarrant, SetActiveWarrantCanExecute)); }
		}

		private void OnSetActiveWarrant()
		{
			WarrantInfo warrantInfo = (WarrantInfo)this.bindigWarrantList.Current;
			// The contora type goes to MakeActiveWarrantCommand along with the id. The reload
			// brings back the new IsActive flags, which gridView1_CustomDrawCell draws in bold.
			MakeActiveWarrantCommand.Execute(warrantInfo.Id, _cType);
			GetData();

			ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.WarrantList });
		}

		/// <summary>
		/// Activation is offered only for a selected row that is not already active, and only to a
		/// user with edit permission.
		/// </summary>
		private bool SetActiveWarrantCanExecute()
		{
			bool enabled = false;
			WarrantInfo warrantInfo = (WarrantInfo)this.bindigWarrantList.Current;
			if (warrantInfo != null && !warrantInfo.IsActive)
			{
				enabled =
					_taxPayer.IsSeparateDivision
						? User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.BranchBasicEdit, _taxPayer.Id)
						: User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.TaxpayerBasicEdit, _taxPayer.Id);
			}
			return enabled;
		}

		private DelegateCommand _editWarrant;

		private DelegateCommand EditWarrant
		{
			get { return _editWarrant ?? (_editWarrant = new DelegateCommand(OnEditWarrant, EditWarrantCanExecute)); }
		}

		private void OnEditWarrant()
		{
			if (bindigWarrantList.Count < 1)
			{
				return;
			}

			var warrant = (WarrantInfo)bindigWarrantList.Current;

			// A user without edit permission still opens the warrant, but the detail form is
			// read-only.
			bool isReadOnly = !IsEditGranted();

			// For a warrant used to mark a signature, a user with permission is asked first;
			// answering No opens it read-only instead of cancelling.
			if (!isReadOnly && IsUsedWarrantCommand.Execute(warrant.Id))
			{
				if (
					 XtraMessageBox.Show(
						   "Выбранная доверенность была использована для проставления признака подписи документа." + Environment.NewLine + "Открыть на редактирование сведения о доверенности? ",
						   "Редактирование сведений о доверенности",
						   MessageBoxButtons.YesNo,
						   MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
				{
					isReadOnly = true;
				}
			}
			// The grid row supplies only the id. The full WarrantEdit is fetched from the data
			// portal.
			var edit = Csla.DataPortal.Fetch<WarrantEdit>(warrant.Id);
			var detailForm = new WarrantDetailForm(edit, isReadOnly);
			// On OK the edit is applied and saved, then the list and the navigator refresh. On any
			// other result CancelEdit is called and nothing is saved.
			if (detailForm.ShowDialog() == DialogResult.OK)
			{
				edit.ApplyEdit();
				edit.Save();
				GetData();
				ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.WarrantList });
			}
			else
			{
				edit.CancelEdit();
			}
		}

		private DelegateCommand _wordWarrant;

		private DelegateCommand WordWarrant
		{
			get { return _wordWarrant ?? (_wordWarrant = new DelegateCommand(OnWordWarrant, WordWarrantCanExecute)); }
		}

		private void OnWordWarrant()
		{
			WarrantInfo info = (WarrantInfo)this.bindigWarrantList.Current;
			// Builds a Word document for the selected warrant from template o01.docx under the
			// relative Templates\Warrant folder, calling Parse, save and wordStart in that order.
			var word = new WordWarrant(info.Id, @".\Templates\Warrant\\o01.docx");
			word.Parse();
			word.save();
			word.wordStart();
		}

		private bool WordWarrantCanExecute()
		{
			return bindigWarrantList.Current != null;
		}

		private DelegateCommand _wordInfo;

		private DelegateCommand WordInfo
		{
			get { return _wordInfo ?? (_wordInfo = new DelegateCommand(OnWordInfo, WordInfoCanExecute)); }
		}

		private void OnWordInfo()
		{
			WarrantInfo info = (WarrantInfo)this.bindigWarrantList.Current;
			// Same steps as OnWordWarrant, but uses WordWarrantInfo and template o02.docx.
			var word = new WordWarrantInfo(info.Id, @".\Templates\Warrant\\o02.docx");
			word.Parse();
			word.save();
			word.wordStart();
		}

		private bool WordInfoCanExecute()
		{
			return bindigWarrantList.Current != null;
		}

		private DelegateCommand _xsdVerify;

		private DelegateCommand XsdVerify
		{
			get { return _xsdVerify ?? (_xsdVerify = new DelegateCommand(OnXsdVerify, XsdVerifyCanExecute)); }
		}

		private void OnXsdVerify()
		{
			WarrantInfo info = (WarrantInfo)this.bindigWarrantList.Current;

			// WarrantExporter does both the check and the display of its results, given only the
			// warrant id.
			WarrantExporter.CheckWarrantAndShowResults(info.Id);
		}

		private bool XsdVerifyCanExecute()
		{
			return bindigWarrantList.Current != null;
		}

		private DelegateCommand _xmlExport;

		private DelegateCommand XmlExport
		{
			get { return _xmlExport ?? (_xmlExport = new DelegateCommand(OnXmlExport, XmlExportCanExecute)); }
		}

		private void OnXmlExport()
		{
			WarrantInfo info = (WarrantInfo)this.bindigWarrantList.Current;

			// WarrantExporter asks the user and performs the export, given only the warrant id.
			WarrantExporter.AskAndExportWarrantStandalone(info.Id);
		}

		private bool XmlExportCanExecute()
		{
			return bindigWarrantList.Current != null;
		}

		#endregion


		/// <summary>
		/// IsEditGranted applies the permission rule of the changing commands, but returns false
		/// when no row is selected. OnEditWarrant uses it to choose read-only mode.
		/// </summary>
		private bool IsEditGranted()
		{
			bool enabled = false;
			if (bindigWarrantList.Current != null)
			{
				enabled =
					_taxPayer.IsSeparateDivision
						? User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.BranchBasicEdit, _taxPayer.Id)
						: User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.TaxpayerBasicEdit, _taxPayer.Id);
			}
			return enabled;
		}

		/// <summary>
		/// Edit needs only a selected row, so users without permission can still open a warrant to
		/// view it.
		/// </summary>
		private bool EditWarrantCanExecute()
		{
			return bindigWarrantList.Current != null;
		}

		/// <summary>
		/// Fetches the taxpayer and either the employee or the organization subject. It then
		/// appends to the designer title the contora-type label, the taxpayer label and the
		/// employee's or organization's full name.
		/// </summary>
		public WarrantListForm(Guid subjectId, Guid principalId, Guid? employeeId, WarrantContoraType cType)
		{
			InitializeComponent();
			_subjectId = subjectId;
			_principalId = principalId;
			_employeeId = employeeId;
			_taxPayer = Csla.DataPortal.Fetch<TaxPayerInfo>(new TaxPayerInfoCriteria(principalId));
			if (_employeeId.HasValue)
			{
				_employee = Csla.DataPortal.Fetch<EmployeeInfo>(_employeeId);
			}
			else
			{
				_org = Csla.DataPortal.Fetch<SubjectInfo>(_subjectId);
			}
			_cType = cType;

			Text += (_cType == WarrantContoraType.Fns ? " в ФНС" : " в СФР") + " " + _taxPayer.GetTaxPayerLabel() + " на " + (_employeeId.HasValue ? _employee.FullName : _org.FullName);
			// For Sfr, the Print, Info, bbImport, bbXsd and btnExport buttons are never shown.
			if (_cType == WarrantContoraType.Sfr)
			{
				Print.Visibility = BarItemVisibility.Never;
				Info.Visibility = BarItemVisibility.Never;
				bbImport.Visibility = BarItemVisibility.Never;
				bbXsd.Visibility = BarItemVisibility.Never;
				btnExport.Visibility = BarItemVisibility.Never;
			}
		}

		/// <summary>
		/// Because Text is sealed, the assignment in the constructor cannot reach an override in a
		/// derived class.
		/// </summary>
		public sealed override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		/// <summary>
		/// Builds only the controls. The ids stay Guid.Empty and _taxPayer, _employee and _org stay
		/// null.
		/// </summary>
		public WarrantListForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Replaces the binding source's data with a freshly fetched list, then re-evaluates the
		/// commands, since Current may now point to a different row.
		/// </summary>
		private void GetData()
		{
			bindigWarrantList.DataSource = Csla.DataPortal.Fetch<WarrantInfoList>(new WarrantInfoListCriteria(_subjectId, _principalId, _employeeId, _cType));
			RaiseCanExecute();
		}

		/// <summary>
		/// Each toolbar handler only runs its command. The buttons' Enabled state, kept in step
		/// with CanExecuteChanged, is what stops clicks when a command is not allowed.
		/// </summary>
		private async void bbAdd_ItemClick(object sender, ItemClickEventArgs e)
		{
			await AddWarrant.Execute();
		}

		private async void Clone_ItemClick(object sender, ItemClickEventArgs e)
		{
			await CloneWarrant.Execute();
		}

		private async void bbEdit_ItemClick(object sender, ItemClickEventArgs e)
		{
			await EditWarrant.Execute();
		}

		private async void bbDelete_ItemClick(object sender, ItemClickEventArgs e)
		{
			await DeleteWarrant.Execute();
		}

		private async void bbActivate_ItemClick(object sender, ItemClickEventArgs e)
		{
			await SetActiveWarrant.Execute();
		}

		/// <summary>
		/// Draws the name column in bold for the active warrant by reading IsActive from the row
		/// being drawn. It does nothing in design mode.
		/// </summary>
		private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (this.Site != null && this.Site.DesignMode)
				return;


			GridView view = sender as GridView;
			if (e.Column.FieldName == "TitName" && (bool)view.GetRowCellValue(e.RowHandle, "IsActive"))
				e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
		}

		private void WarrantListForm_Load(object sender, EventArgs e)
		{
			// The subscriptions come before the design-mode check and tie nine buttons to their
			// commands; bbImport and btnCheck have no such link. The first GetData then raises
			// every event once.
			WordWarrant.CanExecuteChanged += (object o, EventArgs arg) => { Print.Enabled = WordWarrant.CanExecute(); };
			WordInfo.CanExecuteChanged += (object o, EventArgs arg) => { Info.Enabled = WordInfo.CanExecute(); };
			DeleteWarrant.CanExecuteChanged += (object o, EventArgs arg) => { Delete.Enabled = DeleteWarrant.CanExecute(); };
			SetActiveWarrant.CanExecuteChanged += (object o, EventArgs arg) => { Activate.Enabled = SetActiveWarrant.CanExecute(); };
			EditWarrant.CanExecuteChanged += (object o, EventArgs arg) => { Edit.Enabled = EditWarrant.CanExecute(); };
			AddWarrant.CanExecuteChanged += (object o, EventArgs arg) => { Add.Enabled = AddWarrant.CanExecute(); };
			CloneWarrant.CanExecuteChanged += (object o, EventArgs arg) => { Clone.Enabled = CloneWarrant.CanExecute(); };
			XsdVerify.CanExecuteChanged += (object o, EventArgs arg) => { bbXsd.Enabled = XsdVerify.CanExecute(); };
			XmlExport.CanExecuteChanged += (object o, EventArgs arg) => { btnExport.Enabled = XmlExport.CanExecute(); };


			if (this.Site != null && this.Site.DesignMode)
				return;

			// The grid is bound to bindigWarrantList only at run time, and GetData then fills it.
			gcMainGrid.DataSource = bindigWarrantList;
			GetData();
		}

		/// <summary>
		/// Raises CanExecuteChanged on the nine button-bound commands. It is called after every
		/// reload and on every change of the focused row.
		/// </summary>
		private void RaiseCanExecute()
		{
			AddWarrant.RaiseCanExecuteChanged();
			DeleteWarrant.RaiseCanExecuteChanged();
			SetActiveWarrant.RaiseCanExecuteChanged();
			EditWarrant.RaiseCanExecuteChanged();
			CloneWarrant.RaiseCanExecuteChanged();
			WordWarrant.RaiseCanExecuteChanged();
			WordInfo.RaiseCanExecuteChanged();
			XsdVerify.RaiseCanExecuteChanged();
			XmlExport.RaiseCanExecuteChanged();
		}

		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			RaiseCanExecute();
		}

		private void gridView1_DoubleClick(object sender, EventArgs e)
		{
			GridView view = (GridView)sender;
			Point pt = view.GridControl.PointToClient(Control.MousePosition);
			GridHitInfo info = view.CalcHitInfo(pt);
			// A double-click on a row or row cell runs the edit handler; clicks on headers or
			// empty space are ignored.
			if (info.InRow || info.InRowCell)
			{
				bbEdit_ItemClick(null, null);
			}
		}

		private async void Print_ItemClick(object sender, ItemClickEventArgs e)
		{
			await WordWarrant.Execute();
		}

		private async void Info_ItemClick(object sender, ItemClickEventArgs e)
		{
			await WordInfo.Execute();
		}

		private async void bbImport_ItemClick(object sender, ItemClickEventArgs e)
		{
			await ImportWarrant.Execute();
		}

		private async void bbXsd_ItemClick(object sender, ItemClickEventArgs e)
		{
			await XsdVerify.Execute();
		}

		private void gridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			String col = e.Column.FieldName;
			// Only blank cells are rewritten. An empty Number shows WarrantGuid, or a placeholder
			// when that is blank too. Empty Principal, Agent or Witness cells show fixed text, and
			// other columns stay blank.
			if (e.Value == null || String.IsNullOrWhiteSpace(e.Value.ToString()))
			{
				var row = this.gridView1.GetRow(e.ListSourceRowIndex) as WarrantInfo;

				switch (col)
				{
					case "Number":
						e.DisplayText = !String.IsNullOrWhiteSpace(row.WarrantGuid) ? row.WarrantGuid : "Отсутствует";
						break;

					case "Principal":
						e.DisplayText = "Представляемое лицо";
						break;

					case "Agent":
					case "Witness":
						e.DisplayText = "Отсутствует";
						break;
				}
			}
		}

		private async void btnExport_ItemClick(object sender, ItemClickEventArgs e)
		{
			await XmlExport.Execute();
		}

		private void gridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			// For row menus, the grid's own items are dropped. Each bar1 button is copied with its
			// hint as caption, its Enabled state, a 16x16 image and its group break, and a click
			// on the copy calls PerformClick on the original, so the same handler runs.
			if (e.MenuType == GridMenuType.Row)
			{
				e.Menu.Items.Clear();
				this.popupMenu1.ItemLinks.Clear();

				var links = bar1.ItemLinks.Cast<BarItemLink>().ToList();
				foreach (var item in links)
				{
					var original = item.Item as BarButtonItem;
					if (original != null)
					{
						var btn = new BarButtonItem(barManager1, original.Hint);

						btn.Enabled = original.Enabled;
						btn.Hint = original.Hint;
						btn.ImageOptions.Image = new Bitmap(original.ImageOptions.Image, new Size(16, 16));
						btn.ItemClick += (s, arg) => original.PerformClick();

						var newItem = this.popupMenu1.ItemLinks.Add(btn);
						newItem.BeginGroup = item.BeginGroup;
					}
				}
				this.popupMenu1.ShowPopup(gcMainGrid.PointToScreen(e.Point));
			}
		}

		private void btnCheck_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Runs only for a selected warrant. WarrantGuid is used, or Number when WarrantGuid is
			// empty, and the text must parse as a Guid before the user is asked to confirm.
			if (bindigWarrantList.Count >= 1 && bindigWarrantList.Current != null)
			{
				var warrant = (WarrantInfo)bindigWarrantList.Current;

				var guidStr = !String.IsNullOrEmpty(warrant.WarrantGuid) ? warrant.WarrantGuid : warrant.Number;

				if (!Guid.TryParse(guidStr, out Guid guid))
				{
					OiDialogs.ErrorMsgBox("В доверенности нет корректно заполненного Guid.");
					return;
				}

				if (!OiDialogs.OkCancelMsgBox("Для проверки статуса доверенности в ЦПРР будет использован поиск по GUID= " + guid + Environment.NewLine + "Продолжить?" , "Проверить статус МЧД в ЦПРР", MessageBoxDefaultButton.Button1))
				{
					return;
				}

				// The $GD$ placeholder in Constants.McdTrustGuid is replaced with the selected
				// text, and the result is passed to Process.Start.
				var url = Constants.McdTrustGuid.Replace("$GD$", guidStr);

				System.Diagnostics.Process.Start(url);
			}
		}

		/// <summary>
		/// Disposing components also releases the binding source, bar manager, behavior manager and
		/// popup menu, since all of them were created with that container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a toolbar on top and a read-only grid without sorting, filtering or
		/// grouping filling the rest. Its seven columns are bound by field name, and the event
		/// handlers above are wired up here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarrantListForm));
			this.gcMainGrid = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new GridView();
			this.gcolName = new GridColumn();
			this.repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
			this.gcolNum = new GridColumn();
			this.gridColumn3 = new GridColumn();
			this.gridColumn4 = new GridColumn();
			this.gridColumn5 = new GridColumn();
			this.gridColumn6 = new GridColumn();
			this.gridColumn7 = new GridColumn();
			this.bindigWarrantList = new BindingSource(this.components);
			this.barManager1 = new BarManager(this.components);
			this.bar1 = new Bar();
			this.Add = new BarButtonItem();
			this.Clone = new BarButtonItem();
			this.Edit = new BarButtonItem();
			this.Delete = new BarButtonItem();
			this.Activate = new BarButtonItem();
			this.Print = new BarButtonItem();
			this.Info = new BarButtonItem();
			this.bbImport = new BarButtonItem();
			this.bbXsd = new BarButtonItem();
			this.btnExport = new BarButtonItem();
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this.behaviorManager1 = new BehaviorManager(this.components);
			this.popupMenu1 = new PopupMenu(this.components);
			this.btnCheck = new BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.gcMainGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindigWarrantList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			this.SuspendLayout();
			// 
			// gcMainGrid
			// 
			this.gcMainGrid.Dock = DockStyle.Fill;
			this.gcMainGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.gcMainGrid.Location = new Point(0, 70);
			this.gcMainGrid.MainView = this.gridView1;
			this.gcMainGrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.gcMainGrid.Name = "gcMainGrid";
			this.gcMainGrid.RepositoryItems.AddRange(new RepositoryItem[] {
			this.repositoryItemMemoEdit1});
			this.gcMainGrid.Size = new Size(1306, 631);
			this.gcMainGrid.TabIndex = 2;
			this.gcMainGrid.ViewCollection.AddRange(new BaseView[] {
			this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Appearance.Row.Options.UseTextOptions = true;
			this.gridView1.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridView1.Appearance.Row.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridView1.ColumnPanelRowHeight = 50;
			this.gridView1.Columns.AddRange(new GridColumn[] {
			this.gcolName,
			this.gcolNum,
			this.gridColumn3,
			this.gridColumn4,
			this.gridColumn5,
			this.gridColumn6,
			this.gridColumn7});
			this.gridView1.GridControl = this.gcMainGrid;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsBehavior.ReadOnly = true;
			this.gridView1.OptionsCustomization.AllowColumnMoving = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView1.OptionsCustomization.AllowSort = false;
			this.gridView1.OptionsMenu.EnableColumnMenu = false;
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
			this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
			this.gridView1.OptionsView.RowAutoHeight = true;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
			this.gridView1.PopupMenuShowing += new PopupMenuShowingEventHandler(this.gridView1_PopupMenuShowing);
			this.gridView1.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			this.gridView1.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
			this.gridView1.DoubleClick += new EventHandler(this.gridView1_DoubleClick);
			// 
			// gcolName
			// 
			this.gcolName.AppearanceCell.Options.UseTextOptions = true;
			this.gcolName.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gcolName.AppearanceHeader.Options.UseTextOptions = true;
			this.gcolName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gcolName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gcolName.Caption = "Наименование";
			this.gcolName.ColumnEdit = this.repositoryItemMemoEdit1;
			this.gcolName.FieldName = "TitName";
			this.gcolName.Name = "gcolName";
			this.gcolName.Visible = true;
			this.gcolName.VisibleIndex = 0;
			this.gcolName.Width = 160;
			// 
			// repositoryItemMemoEdit1
			// 
			this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
			// 
			// gcolNum
			// 
			this.gcolNum.AppearanceHeader.Options.UseTextOptions = true;
			this.gcolNum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gcolNum.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gcolNum.Caption = "Номер";
			this.gcolNum.FieldName = "Number";
			this.gcolNum.Name = "gcolNum";
			this.gcolNum.Visible = true;
			this.gcolNum.VisibleIndex = 1;
			this.gcolNum.Width = 119;
			// 
			// gridColumn3
			// 
			this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn3.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn3.Caption = "Дата начала";
			this.gridColumn3.FieldName = "BeginDate";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.Visible = true;
			this.gridColumn3.VisibleIndex = 2;
			this.gridColumn3.Width = 67;
			// 
			// gridColumn4
			// 
			this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn4.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn4.Caption = "Дата окончания";
			this.gridColumn4.FieldName = "EndDate";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.Visible = true;
			this.gridColumn4.VisibleIndex = 3;
			this.gridColumn4.Width = 67;
			// 
			// gridColumn5
			// 
			this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn5.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn5.Caption = "Доверитель";
			this.gridColumn5.ColumnEdit = this.repositoryItemMemoEdit1;
			this.gridColumn5.FieldName = "Principal";
			this.gridColumn5.Name = "gridColumn5";
			this.gridColumn5.Visible = true;
			this.gridColumn5.VisibleIndex = 4;
			this.gridColumn5.Width = 141;
			// 
			// gridColumn6
			// 
			this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn6.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn6.Caption = "Уполномоченный представитель";
			this.gridColumn6.ColumnEdit = this.repositoryItemMemoEdit1;
			this.gridColumn6.FieldName = "Agent";
			this.gridColumn6.Name = "gridColumn6";
			this.gridColumn6.Visible = true;
			this.gridColumn6.VisibleIndex = 5;
			this.gridColumn6.Width = 174;
			// 
			// gridColumn7
			// 
			this.gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn7.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn7.Caption = "Удостоверитель";
			this.gridColumn7.ColumnEdit = this.repositoryItemMemoEdit1;
			this.gridColumn7.FieldName = "Witness";
			this.gridColumn7.Name = "gridColumn7";
			this.gridColumn7.Visible = true;
			this.gridColumn7.VisibleIndex = 6;
			this.gridColumn7.Width = 125;
			// 
			// bindigWarrantList
			// 
			this.bindigWarrantList.DataSource = typeof(WarrantInfoList);
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.Bars.AddRange(new Bar[] {
			this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new BarItem[] {
			this.Edit,
			this.Delete,
			this.Activate,
			this.Add,
			this.Clone,
			this.Print,
			this.Info,
			this.bbImport,
			this.bbXsd,
			this.btnExport,
			this.btnCheck});
			this.barManager1.MaxItemId = 16;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.CanDockStyle = BarCanDockStyle.Top;
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
			new LinkPersistInfo(this.Add),
			new LinkPersistInfo(this.Clone),
			new LinkPersistInfo(this.Edit),
			new LinkPersistInfo(this.Delete),
			new LinkPersistInfo(this.Activate, true),
			new LinkPersistInfo(this.Print, true),
			new LinkPersistInfo(this.Info),
			new LinkPersistInfo(this.bbImport, true),
			new LinkPersistInfo(this.bbXsd, true),
			new LinkPersistInfo(this.btnExport),
			new LinkPersistInfo(this.btnCheck, true)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Tools";
			// 
			// Add
			// 
			this.Add.Hint = "Добавить доверенность";
			this.Add.Id = 3;
			this.Add.ImageOptions.Image = ((Image)(resources.GetObject("Add.ImageOptions.Image")));
			this.Add.ImageOptions.LargeImage = ((Image)(resources.GetObject("Add.ImageOptions.LargeImage")));
			this.Add.Name = "Add";
			this.Add.ItemClick += new ItemClickEventHandler(this.bbAdd_ItemClick);
			// 
			// Clone
			// 
			this.Clone.Hint = "Создать копию выделенной доверенности";
			this.Clone.Id = 6;
			this.Clone.ImageOptions.Image = ((Image)(resources.GetObject("Clone.ImageOptions.Image")));
			this.Clone.ImageOptions.LargeImage = ((Image)(resources.GetObject("Clone.ImageOptions.LargeImage")));
			this.Clone.Name = "Clone";
			this.Clone.ItemClick += new ItemClickEventHandler(this.Clone_ItemClick);
			// 
			// Edit
			// 
			this.Edit.Hint = "Редактировать сведения о доверенности";
			this.Edit.Id = 0;
			this.Edit.ImageOptions.Image = ((Image)(resources.GetObject("Edit.ImageOptions.Image")));
			this.Edit.ImageOptions.LargeImage = ((Image)(resources.GetObject("Edit.ImageOptions.LargeImage")));
			this.Edit.Name = "Edit";
			this.Edit.ItemClick += new ItemClickEventHandler(this.bbEdit_ItemClick);
			// 
			// Delete
			// 
			this.Delete.Hint = "Удалить доверенность";
			this.Delete.Id = 1;
			this.Delete.ImageOptions.Image = ((Image)(resources.GetObject("Delete.ImageOptions.Image")));
			this.Delete.ImageOptions.LargeImage = ((Image)(resources.GetObject("Delete.ImageOptions.LargeImage")));
			this.Delete.ItemClickFireMode = BarItemEventFireMode.Postponed;
			this.Delete.Name = "Delete";
			this.Delete.ItemClick += new ItemClickEventHandler(this.bbDelete_ItemClick);
			// 
			// Activate
			// 
			this.Activate.Hint = "Установить активной доверенность";
			this.Activate.Id = 2;
			this.Activate.ImageOptions.Image = ((Image)(resources.GetObject("Activate.ImageOptions.Image")));
			this.Activate.ImageOptions.LargeImage = ((Image)(resources.GetObject("Activate.ImageOptions.LargeImage")));
			this.Activate.Name = "Activate";
			this.Activate.ItemClick += new ItemClickEventHandler(this.bbActivate_ItemClick);
			// 
			// Print
			// 
			this.Print.Hint = "Печать доверенности";
			this.Print.Id = 7;
			this.Print.ImageOptions.Image = ((Image)(resources.GetObject("Print.ImageOptions.Image")));
			this.Print.ImageOptions.LargeImage = ((Image)(resources.GetObject("Print.ImageOptions.LargeImage")));
			this.Print.Name = "Print";
			this.Print.ItemClick += new ItemClickEventHandler(this.Print_ItemClick);
			// 
			// Info
			// 
			this.Info.Hint = "Печать информационного сообщения о представительстве";
			this.Info.Id = 8;
			this.Info.ImageOptions.Image = ((Image)(resources.GetObject("Info.ImageOptions.Image")));
			this.Info.ImageOptions.LargeImage = ((Image)(resources.GetObject("Info.ImageOptions.LargeImage")));
			this.Info.Name = "Info";
			this.Info.ItemClick += new ItemClickEventHandler(this.Info_ItemClick);
			// 
			// bbImport
			// 
			this.bbImport.Hint = "Добавить сведения о доверенности из XML-файла";
			this.bbImport.Id = 12;
			this.bbImport.ImageOptions.Image = Properties.Resources.ImportToDoc_32;
			this.bbImport.ImageOptions.LargeImage = Properties.Resources.ImportToDoc_32;
			this.bbImport.Name = "bbImport";
			this.bbImport.ItemClick += new ItemClickEventHandler(this.bbImport_ItemClick);
			// 
			// bbXsd
			// 
			this.bbXsd.Hint = "Проверка полноты сведений для ИСОП";
			this.bbXsd.Id = 13;
			this.bbXsd.ImageOptions.Image = ((Image)(resources.GetObject("bbXsd.ImageOptions.Image")));
			this.bbXsd.ImageOptions.LargeImage = ((Image)(resources.GetObject("bbXsd.ImageOptions.LargeImage")));
			this.bbXsd.Name = "bbXsd";
			this.bbXsd.ItemClick += new ItemClickEventHandler(this.bbXsd_ItemClick);
			// 
			// btnExport
			// 
			this.btnExport.Hint = "Экспорт ИСОП в XML-файл";
			this.btnExport.Id = 14;
			this.btnExport.ImageOptions.Image = ((Image)(resources.GetObject("btnExport.ImageOptions.Image")));
			this.btnExport.ImageOptions.LargeImage = ((Image)(resources.GetObject("btnExport.ImageOptions.LargeImage")));
			this.btnExport.Name = "btnExport";
			this.btnExport.ItemClick += new ItemClickEventHandler(this.btnExport_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = DockStyle.Top;
			this.barDockControlTop.Location = new Point(0, 0);
			this.barDockControlTop.Manager = this.barManager1;
			this.barDockControlTop.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.barDockControlTop.Size = new Size(1306, 70);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = DockStyle.Bottom;
			this.barDockControlBottom.Location = new Point(0, 701);
			this.barDockControlBottom.Manager = this.barManager1;
			this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.barDockControlBottom.Size = new Size(1306, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = DockStyle.Left;
			this.barDockControlLeft.Location = new Point(0, 70);
			this.barDockControlLeft.Manager = this.barManager1;
			this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.barDockControlLeft.Size = new Size(0, 631);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new Point(1306, 70);
			this.barDockControlRight.Manager = this.barManager1;
			this.barDockControlRight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.barDockControlRight.Size = new Size(0, 631);
			// 
			// popupMenu1
			// 
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// btnCheck
			// 
			this.btnCheck.Hint = "Проверить статус МЧД";
			this.btnCheck.Id = 15;
			this.btnCheck.ImageOptions.Image = ((Image)(resources.GetObject("btnCheck.ImageOptions.Image")));
			this.btnCheck.ImageOptions.LargeImage = ((Image)(resources.GetObject("btnCheck.ImageOptions.LargeImage")));
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.ItemClick += new ItemClickEventHandler(this.btnCheck_ItemClick);
			// 
			// WarrantListForm
			// 
			this.AutoScaleDimensions = new SizeF(9F, 19F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1306, 701);
			this.Controls.Add(this.gcMainGrid);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.MinimizeBox = false;
			this.Name = "WarrantListForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Список доверенностей";
			this.Load += new EventHandler(this.WarrantListForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.gcMainGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindigWarrantList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
