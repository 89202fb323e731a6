/*
 * Lets an administrator view and edit one permission block: four flat sets of grant/revoke flags
 * plus an ordered list of document rules, each rule carrying its own flags. On load, each packed
 * pair of integers (V for values, M for a mask of which bits are set at all) is unpacked into a
 * list of PermissionDesc rows that a grid shows as two checkboxes. When the user clicks OK, the
 * rows are packed back into the block. Document-rule flags are packed back as soon as they change,
 * into whichever rule row is focused. The block's kind (global, role, or per taxpayer, branch or
 * report stream) decides which tabs, columns and lookup lists appear. All edits sit inside one
 * CSLA BeginEdit/ApplyEdit/CancelEdit span.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Csla;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Client.Security.Admin.Dialog;
using DrasaVex.Client.Security.Admin.Helpers;
using DrasaVex.Client.Security.Properties;
using DrasaVex.Domain.DocType.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermBlock.Edit;
using DrasaVex.Domain.Security.PermDocType.Edit;
using DrasaVex.Domain.Security.PermMultiBlock.Criteria;
using DrasaVex.Domain.Security.PermMultiBlock.Edit;
using DrasaVex.Domain.Security.PermObject.Edit;
using DrasaVex.Domain.Security.BranchOffice.Info;
using DrasaVex.Domain.Security.ReportStream.Info;
using DrasaVex.Domain.Security.TaxPayer.Criteria;
using DrasaVex.Domain.Security.TaxPayer.Info;

namespace DrasaVex.Client.Security.Admin
{
	public partial class PermissionForm : XtraForm
	{
		/// <summary>
		/// Owned by the caller and edited in place. Its undo snapshot is taken on Load, and OK or
		/// Cancel either keeps or rolls back every change made while the form was open.
		/// </summary>
		private readonly PermBlockEdit _permBlock;
		/// <summary>
		/// Fetched on each load. The document-list grid reads from it to turn a rule's DocTypeId
		/// into a readable name.
		/// </summary>
		private DocTypeInfoList _docTypeInfoList;
		/// <summary>
		/// Filled only for User_TaxPayer blocks. The taxpayer grid's unbound icon and name columns
		/// look rows up here by ObjectId.
		/// </summary>
		private TaxPayerInfoList _taxPayers;
		/// <summary>
		/// Filled only for User_BranchOffice blocks and used the same way by the branch grid's
		/// unbound columns.
		/// </summary>
		private BranchOfficeInfoList _branchOffices;
		/// <summary>
		/// Filled only for User_ReportStream blocks and used the same way by the report-stream
		/// grid's unbound columns.
		/// </summary>
		private ReportStreamInfoList _reportStreams;

		/// <summary>
		/// Stores the block and builds the controls. No data is fetched or bound until the Load
		/// event fires.
		/// </summary>
		public PermissionForm(PermBlockEdit permBlock)
		{
			_permBlock = permBlock;
			InitializeComponent();
		}

		/// <summary>
		/// Binds each action grid to a fresh description list, then overlays that list with the
		/// flags decoded from the matching V/M pair. The document-actions list is not decoded here:
		/// it stays blank until a rule row gains focus in FocusedRowChanged. The rule grid binds
		/// straight to the block's own MultiBlocks collection, so adding, removing and reordering
		/// rules there changes the block directly.
		/// </summary>
		private void LoadPerms()
		{
			_docTypeInfoList = DataPortal.Fetch<DocTypeInfoList>();
			List<PermissionDesc> descList = CreateGlobalPermissionDescs();
			ConvertToPermissionDesc(_permBlock.V1, _permBlock.M1, descList);
			gcGlobal.DataSource = descList;

			descList = CreateTpPermissionDescs();
			ConvertToPermissionDesc(_permBlock.V2, _permBlock.M2, descList);
			gcTaxPayer.DataSource = descList;

			descList = CreateBranchPermissionDescs();
			ConvertToPermissionDesc(_permBlock.V3, _permBlock.M3, descList);
			gcBranch.DataSource = descList;

			descList = CreateStreamPermissionDescs();
			ConvertToPermissionDesc(_permBlock.V4, _permBlock.M4, descList);
			gcReportStream.DataSource = descList;

			descList = CreateDocPermissionDescs();
			gcPermMultiBlockActions.DataSource = descList;
			gridPermMultiBlock.DataSource = _permBlock.MultiBlocks;
		}

		/// <summary>
		/// The position of each entry is its bit number in a rule's V and M: entry 0 is bit 0.
		/// Inserting or reordering entries would shift the meaning of stored values. There are
		/// eight entries, which fills the eight-bit width used when decoding.
		/// </summary>
		public static List<PermissionDesc> CreateDocPermissionDescs()
		{
			List<PermissionDesc> descList = new List<PermissionDesc>
			{
				new PermissionDesc {Description = "видеть документ в Главном дереве (в т.ч. просмотр, печать, выгрузка)"},
				new PermissionDesc {Description = "создавать основной документ"},
				new PermissionDesc {Description = "создавать уточнения"},
				new PermissionDesc {Description = "редактировать (в персучете - в т.ч. формировать конечные документы)"},
				new PermissionDesc {Description = "изменять статусы документа (\"В работе\", \"Готов к сдаче\", \"Сдан\")"},
				new PermissionDesc {Description = "отправлять документ по телекоммуникационным каналам связи"},
				new PermissionDesc {Description = "удалять документ"},
				new PermissionDesc {Description = "проводить начисления (требуется установка \"Баланс-2 Расчеты с бюджетом\")"},
			};

			return descList;
		}

		/// <summary>
		/// Entry order maps to bits 0..2 of V4/M4.
		/// </summary>
		public static List<PermissionDesc> CreateStreamPermissionDescs()
		{
			List<PermissionDesc> descList = new List<PermissionDesc>
			{
				new PermissionDesc {Description = "видеть комплект отчетности в Главном дереве"},
				new PermissionDesc {Description = "редактировать свойства комплекта отчетности"},
				new PermissionDesc {Description = "запрашивать документы с сервера ГПР"},
			};

			return descList;
		}

		/// <summary>
		/// Entry order maps to bits 0..4 of V3/M3.
		/// </summary>
		public static List<PermissionDesc> CreateBranchPermissionDescs()
		{
			List<PermissionDesc> descList = new List<PermissionDesc>
			{
				new PermissionDesc {Description = "видеть обособленное подразделение в Главном дереве"},
				new PermissionDesc {Description = "редактировать свойства обособленного подразделения"},
				new PermissionDesc {Description = "добавлять / удалять комплекты отчетности"},
				new PermissionDesc {Description = "редактировать список должностных лиц (добавление новых, удаление, редактирование свойств, добавление / удаление / редактирование доверенностей)"},
				new PermissionDesc {Description = "редактировать список сотрудников для персучета (изменение существующих, добавление новых, удаление)"},
			};

			return descList;
		}

		/// <summary>
		/// Entry order maps to bits 0..5 of V2/M2.
		/// </summary>
		public static List<PermissionDesc> CreateTpPermissionDescs()
		{
			List<PermissionDesc> descList = new List<PermissionDesc>
			{
				new PermissionDesc {Description = "видеть налогоплательщика в Главном дереве"},
				new PermissionDesc {Description = "редактировать свойства налогоплательщика"},
				new PermissionDesc {Description = "добавлять / удалять обособленные подразделения"},
				new PermissionDesc {Description = "добавлять / удалять комплекты отчетности"},
				new PermissionDesc {Description = "редактировать список должностных лиц (добавление новых, удаление, редактирование свойств, добавление / удаление / редактирование доверенностей)"},
				new PermissionDesc {Description = "редактировать список сотрудников для персучета (изменение существующих, добавление новых, удаление)"},
			};

			return descList;
		}

		/// <summary>
		/// Entry order maps to bits 0..4 of V1/M1.
		/// </summary>
		public static List<PermissionDesc> CreateGlobalPermissionDescs()
		{
			List<PermissionDesc> descList = new List<PermissionDesc>
			{
				new PermissionDesc {Description = "специальные операции в Балансе-2Н"},
				new PermissionDesc {Description = "добавлять и удалять налогоплательщиков (головные организации и предпринимателей)"},
				new PermissionDesc {Description = "запрашивать документы с сервера Контур-Экстерн"},
				new PermissionDesc {Description = "импортировать документы формата ФНС 3.0"},
				new PermissionDesc {Description = "просматривать Журнал действий пользователя"},
			};

			return descList;
		}

		/// <summary>
		/// Decodes a value/mask pair into the rows of a list, row i taking bit i. A clear mask bit
		/// leaves both boxes unchecked. A set mask bit checks Grant if the value bit is 1 and
		/// Revoke if it is 0. Example: v=5 (101), m=3 (011), three rows gives row0 Grant, row1
		/// Revoke, row2 neither. A mask of -1, which is written for global blocks, converts to 32
		/// one-bits, so every row shows either Grant or Revoke.
		/// </summary>
		private void ConvertToPermissionDesc(int v, int m, List<PermissionDesc> to)
		{
			// The binary string is padded to at least eight digits and reversed, so index 0 is the
			// least significant bit.
			char[] vc = Convert.ToString(v, 2).PadLeft(8, '0').ToCharArray().AsEnumerable().Reverse().ToArray();
			char[] mc = Convert.ToString(m, 2).PadLeft(8, '0').ToCharArray().AsEnumerable().Reverse().ToArray();

			// Stops at the shorter of the bit strings and the list. Lists longer than the bit
			// width would keep their old flags beyond that point, but no list here has more than
			// eight rows.
			int count = Convert.ToInt32(Math.Min(Math.Min(vc.Length, mc.Length), to.Count));
			for (int i = 0; i < count; i++)
			{
				// Both flags are reset here, so a list reused for another rule keeps nothing from
				// the previous rule.
				if (mc[i] == '0') to[i].Grant = to[i].Revoke = false;
				else
				{
					to[i].Grant = vc[i] == '1';
					to[i].Revoke = vc[i] == '0';
				}
			}
		}

		/// <summary>
		/// The reverse of ConvertToPermissionDesc. The list is walked backwards so that its last
		/// row becomes the most significant digit and row 0 lands on bit 0. Example: rows [Grant,
		/// Revoke, none] give ms "011" = 3 and vs "001" = 1. The strings have at most eight digits,
		/// so Convert.ToInt32 cannot overflow.
		/// </summary>
		private void ConvertFromPermissionDesc(List<PermissionDesc> from, out int v, out int m)
		{
			var vs = new StringBuilder();
			var ms = new StringBuilder();
			foreach (var pd in from.ToArray().AsEnumerable().Reverse())
			{
				// The mask bit is 0 only when neither box is checked. Any checked box makes the
				// bit count as set.
				ms.Append(!pd.Grant && !pd.Revoke ? "0" : "1");
				vs.Append(pd.Grant ? "1" : "0");
			}
			v = Convert.ToInt32(vs.ToString(), 2);

			// A global block stores M = -1, meaning every action is defined, and any action
			// without Grant counts as revoked. That is why SetFormMode hides the Revoke columns
			// for this kind of block.
			switch (_permBlock.BlockType)
			{
				case PermissionBlockType.Global:
					m = -1;
					break;

				default:
					m = Convert.ToInt32(ms.ToString(), 2);
					break;
			}
		}

		/// <summary>
		/// Packs the four flat action grids back into V1..V4/M1..M4, then commits the undo span and
		/// closes the form with OK. Document rules are not packed here, because
		/// RefreshUpdateDataSource has already written each rule's flags as they were edited.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			// The type test passes whenever _permBlock is not null.
			if (_permBlock is PermBlockEdit)
			{
				// Changing a global block affects everyone, so the user must confirm first.
				// Answering No keeps the form open with the edits still in place.
				if (_permBlock.BlockType == PermissionBlockType.Global)
				{
					DialogResult res = XtraMessageBox.Show("Базовые права влияют на права всех пользователей и ролей.\nСохранять внесенные изменения?", "Редактирование прав", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (res == DialogResult.No)
						return;
				}

				int v, m;

				ConvertFromPermissionDesc((List<PermissionDesc>)gcGlobal.DataSource, out v, out m);
				_permBlock.V1 = v;
				_permBlock.M1 = m;

				ConvertFromPermissionDesc((List<PermissionDesc>)gcTaxPayer.DataSource, out v, out m);
				_permBlock.V2 = v;
				_permBlock.M2 = m;

				ConvertFromPermissionDesc((List<PermissionDesc>)gcBranch.DataSource, out v, out m);
				_permBlock.V3 = v;
				_permBlock.M3 = m;

				ConvertFromPermissionDesc((List<PermissionDesc>)gcReportStream.DataSource, out v, out m);
				_permBlock.V4 = v;
				_permBlock.M4 = m;

				EndEdit(true);
				DialogResult = DialogResult.OK;
			}
		}

		private void gvGlobal_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
		}

		private void gvGlobal_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
		}

		/// <summary>
		/// PostEditor pushes the checkbox state into the bound PermissionDesc at once, rather than
		/// when the cell is left. UpdateCurrentRow then commits the row, so a later OK click reads
		/// the current value.
		/// </summary>
		private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
		{
			gvGlobal.PostEditor();
			gvGlobal.UpdateCurrentRow();
		}

		/// <summary>
		/// Sets captions, visible tabs and the starting tab according to the block type. For
		/// per-object block types it also fetches the lookup list and binds the object grid to the
		/// block's PermObjects. Block types not named in the switch keep the designer layout.
		/// </summary>
		private void SetFormMode()
		{
			// Sets the role-based title first. The Global case then replaces it.
			Text = (_permBlock.IsNew ? "Добавление прав роли " : "Просмотр и редактирование прав роли ") + _permBlock.RoleName;
			// The embedded line breaks wrap long tab captions onto two lines.
			tpTpActions.Text = "Действия\nс налогоплательщиками";
			tpBranchActions.Text = "Действия с обособленными\nподразделениями";
			tpStreamActions.Text = "Действия с комплектами\nотчетности";

			switch (_permBlock.BlockType)
			{
				case PermissionBlockType.Global:
					Text = "Просмотр и редактирование базовых прав всех пользователей и ролей";
					lbCaption.Text = "Базовые права - права, предоставленные всем пользователям по умолчанию." + Environment.NewLine + "При определении прав каждого пользователя базовые права применяются первыми, имеют наименьший приоритет и используются как основа для наложения на них назначенных пользователю прав и ролей.";
					tpTaxPayers.PageVisible = false;
					tpBranchOffices.PageVisible = false;
					tpReportStreams.PageVisible = false;

					tabPane.SelectedPage = tpGlobalAction;

					// Every unchecked Grant is saved as a revoke under M = -1, so the Revoke
					// columns and the "uncheck all" buttons would have no effect on a global
					// block.
					gvGlobal.Columns["Revoke"].Visible = false;
					gvTaxPayer.Columns["Revoke"].Visible = false;
					gvBranch.Columns["Revoke"].Visible = false;
					gvReportStream.Columns["Revoke"].Visible = false;
					gvPermMultiBlockActions.Columns["Revoke"].Visible = false;
					btnUncheckAllTaxPayer.Visible = false;
					btnUncheckAllBranch.Visible = false;
					btnUncheckAllStreams.Visible = false;
					btnUncheckAllDoc.Visible = false;

					break;

				case PermissionBlockType.Role:
					pictureBox.Visible = false;
					lbCaption.Text = "Данные права будут применяться ко всем налогоплательщикам, их обособленным подразделениям, комплектам отчетности и документам.";
					tpTaxPayers.PageVisible = false;
					tpBranchOffices.PageVisible = false;
					tpReportStreams.PageVisible = false;

					tabPane.SelectedPage = tpGlobalAction;
					break;

				case PermissionBlockType.User_TaxPayer:
					// Loads the names and types that the taxpayer grid's unbound columns display
					// for the object ids held in PermObjects.
					_taxPayers = DataPortal.Fetch<TaxPayerInfoList>(new FetchListCriteria(_permBlock.RoleId, _permBlock.Id));

					pictureBox.Visible = false;
					lbCaption.Text = "Данные права будут применяться только к налогоплательщикам (головным организациям или предпринимателям), выбранным на закладке \"Налогоплательщики\".";
					tpTaxPayers.PageVisible = true;
					tpBranchOffices.PageVisible = false;
					tpReportStreams.PageVisible = false;

					tabPane.SelectedPage = tpTaxPayers;
					tpGlobalAction.PageVisible = false;
					tpBranchActions.PageVisible = false;

					// Binds to the block's own collection, so the selection dialog edits what this
					// grid shows.
					gcTaxPayers.DataSource = _permBlock.PermObjects;
					break;

				case PermissionBlockType.User_BranchOffice:
					var criteria = new DrasaVex.Domain.Security.BranchOffice.Criteria.SelectForCheckBoxCriteria(_permBlock.RoleId, _permBlock.Id);
					_branchOffices = DataPortal.Fetch<BranchOfficeInfoList>(criteria);

					pictureBox.Visible = false;
					lbCaption.Text = "Данные права будут применяться только к обособленным подразделениям, выбранным на закладке \"Обособленные подразделения\".";
					tpBranchOffices.Text = "Обособленные\nподразделения";
					tpTaxPayers.PageVisible = false;
					tpBranchOffices.PageVisible = true;
					tpReportStreams.PageVisible = false;
					tpGlobalAction.PageVisible = false;
					tpTpActions.PageVisible = false;

					tabPane.SelectedPage = tpBranchOffices;

					gcBranches.DataSource = _permBlock.PermObjects;
					break;

				case PermissionBlockType.User_ReportStream:
					var rsParameter = new DrasaVex.Domain.Security.ReportStream.Criteria.SelectForCheckBoxCriteria(_permBlock.RoleId, _permBlock.Id);
					_reportStreams = DataPortal.Fetch<ReportStreamInfoList>(rsParameter);

					pictureBox.Visible = false;
					lbCaption.Text = "Данные права будут применяться только к комплектам отчетности, выбранным на закладке \"Комплекты отчетности\".";
					tpTaxPayers.PageVisible = false;
					tpBranchOffices.PageVisible = false;
					tpReportStreams.PageVisible = true;
					tpGlobalAction.PageVisible = false;
					tpTpActions.PageVisible = false;
					tpBranchActions.PageVisible = false;

					tabPane.SelectedPage = tpReportStreams;

					gcReportStreams.DataSource = _permBlock.PermObjects;
					break;
			}
		}

		/// <summary>
		/// Row handles follow the rule grid's display order, which is sorted by OrderNum
		/// descending. Handle 0 is therefore the rule with the highest OrderNum.
		/// </summary>
		private PermMultiBlockEdit GetPermMultiBlockFromDs(int rowHandle)
		{
			return (PermMultiBlockEdit)gvPermMultiBlock.GetRow(rowHandle);
		}

		/// <summary>
		/// Same immediate commit as the Grant checkbox handler, applied to the Revoke column of the
		/// global grid.
		/// </summary>
		private void repositoryItemCheckEdit2_EditValueChanged(object sender, EventArgs e)
		{
			gvGlobal.PostEditor();
			gvGlobal.UpdateCurrentRow();
		}

		private void repositoryItemCheckEdit3_EditValueChanged(object sender, EventArgs e)
		{
			gvTaxPayer.PostEditor();
			gvTaxPayer.UpdateCurrentRow();
		}

		/// <summary>
		/// Immediate commit for the branch grid's Grant column.
		/// </summary>
		private void repositoryItemCheckEdit5_EditValueChanged(object sender, EventArgs e)
		{
			gvBranch.PostEditor();
			gvBranch.UpdateCurrentRow();
		}

		/// <summary>
		/// Immediate commit for the branch grid's Revoke column.
		/// </summary>
		private void repositoryItemCheckEdit6_EditValueChanged(object sender, EventArgs e)
		{
			gvBranch.PostEditor();
			gvBranch.UpdateCurrentRow();
		}

		/// <summary>
		/// After committing the checkbox, the whole document-actions list is packed into the
		/// focused rule's V/M. Skipping this step would drop the change when focus moves to another
		/// rule.
		/// </summary>
		private void repositoryItemCheckEdit9_EditValueChanged(object sender, EventArgs e)
		{
			gvPermMultiBlockActions.PostEditor();
			gvPermMultiBlockActions.UpdateCurrentRow();
			RefreshUpdateDataSource();
		}

		/// <summary>
		/// Revoke-column counterpart of the handler above. It also writes straight through to the
		/// focused rule.
		/// </summary>
		private void repositoryItemCheckEdit10_EditValueChanged(object sender, EventArgs e)
		{
			gvPermMultiBlockActions.PostEditor();
			gvPermMultiBlockActions.UpdateCurrentRow();
			RefreshUpdateDataSource();
		}

		/// <summary>
		/// Writes the shared document-actions list into the rule that currently has focus. This
		/// assumes a valid focused row, and the actions panel is only shown when such a row exists.
		/// Global blocks also get M = -1 on their rules here.
		/// </summary>
		private void RefreshUpdateDataSource()
		{
			int v, m;
			PermMultiBlockEdit docBlock = GetPermMultiBlockFromDs(gvPermMultiBlock.FocusedRowHandle);
			ConvertFromPermissionDesc((List<PermissionDesc>)gvPermMultiBlockActions.DataSource, out v, out m);
			docBlock.V = v;
			docBlock.M = m;
		}

		/// <summary>
		/// Sets every taxpayer-level row to Grant.
		/// </summary>
		private void btnGrantAllTaxPayer_Click(object sender, EventArgs e)
		{
			GrantAll(gvTaxPayer);
		}

		/// <summary>
		/// Sets every row of the grid's bound list to Grant and clears Revoke, then repaints. A
		/// null view is ignored. The view's DataSource must be a List&lt;PermissionDesc&gt;.
		/// </summary>
		private void GrantAll(GridView gridView)
		{
			if (gridView == null)
				return;

			var ds = (List<PermissionDesc>)gridView.DataSource;
			foreach (PermissionDesc desc in ds)
			{
				desc.Grant = true;
				desc.Revoke = false;
			}
			gridView.RefreshData();
		}

		/// <summary>
		/// Mirror of GrantAll: every row becomes Revoke only.
		/// </summary>
		private void RevokeAll(GridView gridView)
		{
			if (gridView == null)
				return;

			var ds = (List<PermissionDesc>)gridView.DataSource;
			foreach (PermissionDesc desc in ds)
			{
				desc.Grant = false;
				desc.Revoke = true;
			}
			gridView.RefreshData();
		}

		/// <summary>
		/// Sets every taxpayer-level row to Revoke.
		/// </summary>
		private void btnRevokeAllTaxPayer_Click(object sender, EventArgs e)
		{
			RevokeAll(gvTaxPayer);
		}

		/// <summary>
		/// Sets every branch-level row to Grant.
		/// </summary>
		private void btmGrantAllBranch_Click(object sender, EventArgs e)
		{
			GrantAll(gvBranch);
		}

		/// <summary>
		/// Sets every branch-level row to Revoke.
		/// </summary>
		private void btnRwevokeAllBranch_Click(object sender, EventArgs e)
		{
			RevokeAll(gvBranch);
		}

		/// <summary>
		/// Document flags are stored per rule, so after the bulk change the list is packed into the
		/// focused rule straight away.
		/// </summary>
		private void btnGrantAllDoc_Click(object sender, EventArgs e)
		{
			GrantAll(gvPermMultiBlockActions);
			RefreshUpdateDataSource();
		}

		/// <summary>
		/// Same as Grant-all for documents: the bulk change is packed into the focused rule
		/// straight away.
		/// </summary>
		private void btnRevokeAllDoc_Click(object sender, EventArgs e)
		{
			RevokeAll(gvPermMultiBlockActions);
			RefreshUpdateDataSource();
		}

		/// <summary>
		/// Sets every report-stream-level row to Grant.
		/// </summary>
		private void btnGrantAllStream_Click(object sender, EventArgs e)
		{
			GrantAll(gvReportStream);
		}

		/// <summary>
		/// Sets every report-stream-level row to Revoke.
		/// </summary>
		private void btnRevokeAllStream_Click(object sender, EventArgs e)
		{
			RevokeAll(gvReportStream);
		}

		/// <summary>
		/// Clears both flags on every row. When packed, each row's mask bit becomes 0, so the block
		/// no longer defines that action.
		/// </summary>
		private void UncheckAll(GridView gridView)
		{
			if (gridView == null)
				return;

			var ds = (List<PermissionDesc>)gridView.DataSource;
			foreach (PermissionDesc desc in ds)
			{
				desc.Grant = false;
				desc.Revoke = false;
			}
			gridView.RefreshData();
		}

		/// <summary>
		/// Clears every taxpayer-level row.
		/// </summary>
		private void btnUncheckAllTaxPayer_Click(object sender, EventArgs e)
		{
			UncheckAll(gvTaxPayer);
		}

		/// <summary>
		/// Clears every branch-level row.
		/// </summary>
		private void btnUncheckAllBranch_Click(object sender, EventArgs e)
		{
			UncheckAll(gvBranch);
		}

		/// <summary>
		/// Clears every report-stream-level row.
		/// </summary>
		private void btnUncheckAllStreams_Click(object sender, EventArgs e)
		{
			UncheckAll(gvReportStream);
		}

		/// <summary>
		/// Clears every document-level row, then packs the empty flags into the focused rule.
		/// </summary>
		private void btnUncheckAllDoc_Click(object sender, EventArgs e)
		{
			UncheckAll(gvPermMultiBlockActions);
			RefreshUpdateDataSource();
		}

		/// <summary>
		/// Opens the rule editor on the focused rule. Nothing happens when no row has focus.
		/// </summary>
		private void btnEditPermDocType_Click(object sender, EventArgs e)
		{
			if (gvPermMultiBlock.FocusedRowHandle < 0)
			{
				return;
			}

			var form = new PermDocTypeForm(GetPermMultiBlockFromDs(gvPermMultiBlock.FocusedRowHandle));
			form.ShowDialog(this);
		}

		/// <summary>
		/// Creates a rule through the data portal and shows it in the editor. The rule is added to
		/// the block only if the editor returns OK. The first rule created this way is ByChecked,
		/// and later ones are ByUnChecked once a ByChecked rule exists. OrderNum is one above the
		/// current maximum, for example 1, 2, 3 gives 4, so with the descending sort the new rule
		/// appears at the top.
		/// </summary>
		private void btnAddPermDocType_Click(object sender, EventArgs e)
		{
			var multiBlock = new CreateCriteria
				{
					PermBlockId = _permBlock.Id,
					AreaType = _permBlock.MultiBlocks.Any(p => p.AreaType == PermissionDocAreaType.ByChecked) ? PermissionDocAreaType.ByUnChecked : PermissionDocAreaType.ByChecked,
					OrderNum = _permBlock.MultiBlocks.Count == 0 ? 1 : _permBlock.MultiBlocks.Max(p => p.OrderNum) + 1,
					BlockType = _permBlock.BlockType,
				};
			PermMultiBlockEdit obj = DataPortal.Create<PermMultiBlockEdit>(multiBlock);

			var form = new PermDocTypeForm(obj);
			if (form.ShowDialog() == DialogResult.OK)
			{
				_permBlock.MultiBlocks.Add(obj);
				gvPermMultiBlock.RefreshData();
				// The list has been re-sorted, so the new rule is found by Id rather than by
				// position before it takes focus.
				int rowHandle = gvPermMultiBlock.LocateByValue("Id", obj.Id);
				if (rowHandle >= 0)
				{
					gvPermMultiBlock.FocusedRowHandle = rowHandle;
				}
			}
			// Runs whether or not the dialog was accepted, so the actions panel matches whichever
			// row ends up focused.
			gridPermMultiBlock.Focus();
			FocusedRowChanged();
		}

		private void gvPermMultiBlock_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			FocusedRowChanged();
		}

		/// <summary>
		/// Shows the focused rule's flags and document list, or hides the whole rule panel when no
		/// row has focus. One description list is reused for every rule and overwritten by
		/// ConvertToPermissionDesc on each focus change. Edits made before the change have already
		/// been written to the previous rule by RefreshUpdateDataSource.
		/// </summary>
		private void FocusedRowChanged()
		{
			if (gvPermMultiBlock.FocusedRowHandle < 0)
			{
				lbSelectedDocTypes.Visible = false;
				gcSelectedDocs.Visible = false;
				gcDocTypeActions.Visible = false;
				return;
			}
			var descList = (List<PermissionDesc>)gcPermMultiBlockActions.DataSource;
			var selectedDoc = GetPermMultiBlockFromDs(gvPermMultiBlock.FocusedRowHandle);
			ConvertToPermissionDesc(selectedDoc.V, selectedDoc.M, descList);
			gcPermMultiBlockActions.DataSource = descList;
			gvPermMultiBlockActions.RefreshData();

			gcSelectedDocs.DataSource = selectedDoc.PermDocTypes;
			gvPermMultiBlockActions.RefreshData();
			gcDocTypeActions.Visible = true;

			// ByChecked rules show no document list. The other two area types show the list with a
			// caption saying whether it includes or excludes those documents. Any other value
			// throws.
			switch (selectedDoc.AreaType)
			{
				case PermissionDocAreaType.ByChecked:
					lbSelectedDocTypes.Visible = false;
					gcSelectedDocs.Visible = false;
					break;
				case PermissionDocAreaType.ByUnChecked:
					lbSelectedDocTypes.Text = "Выбранное правило распространяется только на документы:";
					lbSelectedDocTypes.Visible = true;
					gcSelectedDocs.Visible = true;
					break;
				case PermissionDocAreaType.ByUncheckedAll:
					lbSelectedDocTypes.Text = "Выбранное правило распространяется на все документы кроме:";
					lbSelectedDocTypes.Visible = true;
					gcSelectedDocs.Visible = true;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Asks for confirmation, then removes the focused rule from the block's collection. The
		/// collection stays inside the undo span, so Cancel restores the rule.
		/// </summary>
		private void btnDeletePermDocType_Click(object sender, EventArgs e)
		{
			if (gvPermMultiBlock.FocusedRowHandle < 0)
			{
				return;
			}

			DialogResult result = XtraMessageBox.Show("Удалить указанное правило?", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.No)
				return;

			PermMultiBlockEdit docBlock = GetPermMultiBlockFromDs(gvPermMultiBlock.FocusedRowHandle);
			_permBlock.MultiBlocks.Remove(docBlock);
			gvPermMultiBlock.RefreshData();
			// After removal, focus moves to another row or to none, so the panel is reloaded or
			// hidden.
			FocusedRowChanged();
		}

		/// <summary>
		/// Moves the focused rule up one row by swapping OrderNum with the row above, which has the
		/// higher number under the descending sort. Example: rows ordered 3, 2, 1 with handle 1
		/// focused; after the swap that rule has OrderNum 3 and re-sorts to the top. Handle 0 has
		/// no row above, so nothing happens.
		/// </summary>
		private void btnIncOrderNum_Click(object sender, EventArgs e)
		{
			int rowHandle = gvPermMultiBlock.FocusedRowHandle;
			if (rowHandle > 0)
			{
				PermMultiBlockEdit prevDocType = GetPermMultiBlockFromDs(rowHandle - 1);
				PermMultiBlockEdit nextDocType = GetPermMultiBlockFromDs(rowHandle);
				int t = prevDocType.OrderNum;
				prevDocType.OrderNum = nextDocType.OrderNum;
				nextDocType.OrderNum = t;
				gvPermMultiBlock.RefreshData();
			}
		}

		/// <summary>
		/// Moves the focused rule down one row by swapping OrderNum with the row below. Nothing
		/// happens on the last row or when no row has focus.
		/// </summary>
		private void btnDecOrderNum_Click(object sender, EventArgs e)
		{
			int rowHandle = gvPermMultiBlock.FocusedRowHandle;
			if (rowHandle >= 0 && rowHandle < gvPermMultiBlock.RowCount - 1)
			{
				PermMultiBlockEdit nextDocType = GetPermMultiBlockFromDs(rowHandle + 1);
				PermMultiBlockEdit prevDocType = GetPermMultiBlockFromDs(rowHandle);
				int t = nextDocType.OrderNum;
				nextDocType.OrderNum = prevDocType.OrderNum;
				prevDocType.OrderNum = t;
				gvPermMultiBlock.RefreshData();
			}
		}

		/// <summary>
		/// Supplies the readable name for each document type in a rule's list. First throws if a
		/// DocTypeId has no match in _docTypeInfoList.
		/// </summary>
		private void gvDocs_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			if (e.IsGetData)
			{
				var data = e.Row as PermDocTypeEdit;
				if (data == null) return;
				e.Value = _docTypeInfoList.First(dt => dt.Id.Value == data.DocTypeId).RegularName;
			}
		}

		/// <summary>
		/// Fills the unbound Icon and Name columns by looking up each PermObjectEdit's ObjectId in
		/// _taxPayers. Individuals get the people icon and everyone else the building icon. A row
		/// with no match stays blank.
		/// </summary>
		private void gvTaxPayers_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			if (e.IsGetData)
			{
				if (e.Column.FieldName == "Icon")
				{
					var data = e.Row as PermObjectEdit;
					if (data != null)
					{
						TaxPayerInfo taxPayer = _taxPayers.FirstOrDefault(t => t.Id == data.ObjectId);
						if (taxPayer != null)
						{
							e.Value = taxPayer.TaxPayerTypeValue == TaxPayerTypeEnum.Individual ? Resources.people : Resources.building;
						}
					}
				}
				else if (e.Column.FieldName == "Name")
				{
					var data = e.Row as PermObjectEdit;
					if (data != null)
					{
						TaxPayerInfo taxPayer = _taxPayers.FirstOrDefault(t => t.Id == data.ObjectId);
						if (taxPayer != null)
						{
							e.Value = taxPayer.ComplexName;
						}
					}
				}
			}
		}

		/// <summary>
		/// The order matters. Grids are bound and the mode is set first, and only then is the undo
		/// snapshot taken, so Cancel returns the block to exactly the state it arrived in.
		/// </summary>
		private void PermissionForm_Load(object sender, EventArgs e)
		{
			LoadPerms();
			SetFormMode();
			_permBlock.BeginEdit();
		}

		/// <summary>
		/// The dialog edits the block's PermObjects directly. The return value only says whether
		/// the grid needs refreshing.
		/// </summary>
		private bool SelectTaxPayers(PermBlockEdit obj)
		{
			var form = new SelectTaxPayersDialog(obj);
			return form.ShowDialog(this) == DialogResult.OK;
		}

		/// <summary>
		/// Re-reads the bound collection so that objects added or removed in the dialog appear in
		/// the grid.
		/// </summary>
		private void btnTaxPayerListEdit_Click(object sender, EventArgs e)
		{
			var res = SelectTaxPayers(_permBlock);
			if (!res)
			{
				return;
			}
			gcTaxPayers.RefreshDataSource();
		}

		/// <summary>
		/// Same lookup scheme as the taxpayer grid, using _branchOffices. It also fills the
		/// head-organisation column.
		/// </summary>
		private void gvBranches_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			if (e.IsGetData)
			{
				if (e.Column.FieldName == "Icon")
				{
					var data = e.Row as PermObjectEdit;
					if (data != null)
					{
						BranchOfficeInfo branchOffice = _branchOffices.FirstOrDefault(b => b.Id == data.ObjectId);
						if (branchOffice != null)
						{
							e.Value = Resources.home;
						}
					}
				}
				else if (e.Column.FieldName == "Name")
				{
					var data = e.Row
						as PermObjectEdit;
					if (data != null)
					{
						BranchOfficeInfo branchOffice = _branchOffices.FirstOrDefault(b => b.Id == data.ObjectId);
						if (branchOffice != null)
						{
							e.Value = branchOffice.ComplexName;
						}
					}
				}
				else if (e.Column.FieldName == "HeadName")
				{
					var data = e.Row as PermObjectEdit;
					if (data != null)
					{
						BranchOfficeInfo branchOffice = _branchOffices.FirstOrDefault(b => b.Id == data.ObjectId);
						if (branchOffice != null)
						{
							e.Value = branchOffice.HeadComplexName;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same contract as SelectTaxPayers, for branch offices.
		/// </summary>
		private bool SelectBranchOffices(PermBlockEdit obj)
		{
			var form = new SelectBranchOfficeDialog(obj);
			return form.ShowDialog(this) == DialogResult.OK;
		}

		/// <summary>
		/// Refreshes the branch grid only after the dialog is accepted.
		/// </summary>
		private void btnBrancOfficeListEdit_Click(object sender, EventArgs e)
		{
			var res = SelectBranchOffices(_permBlock);
			if (!res)
			{
				return;
			}
			gcBranches.RefreshDataSource();
		}

		/// <summary>
		/// Same lookup scheme, using _reportStreams. It fills the name, owner and head-owner
		/// columns.
		/// </summary>
		private void gvReportStreams_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			if (e.IsGetData)
			{
				if (e.Column.FieldName == "Icon")
				{
					var data = e.Row as PermObjectEdit;
					if (data != null)
					{
						ReportStreamInfo reportStream = _reportStreams.FirstOrDefault(b => b.Id == data.ObjectId);
						if (reportStream != null)
						{
							e.Value = Resources.book;
						}
					}
				}
				else if (e.Column.FieldName == "Name")
				{
					var data = e.Row
						as PermObjectEdit;
					if (data != null)
					{
						ReportStreamInfo reportStream = _reportStreams.FirstOrDefault(b => b.Id == data.ObjectId);
						if (reportStream != null)
						{
							e.Value = reportStream.Name;
						}
					}
				}
				else if (e.Column.FieldName == "OwnerName")
				{
					var data = e.Row as PermObjectEdit;
					if (data != null)
					{
						ReportStreamInfo reportStream = _reportStreams.FirstOrDefault(b => b.Id == data.ObjectId);
						if (reportStream != null)
						{
							e.Value = reportStream.OwnerName;
						}
					}
				}
				else if (e.Column.FieldName == "HeadOwnerName")
				{
					var data = e.Row as PermObjectEdit;
					if (data != null)
					{
						ReportStreamInfo reportStream = _reportStreams.FirstOrDefault(b => b.Id == data.ObjectId);
						if (reportStream != null)
						{
							e.Value = reportStream.HeadOwnerName;
						}
					}
				}
			}
		}

		/// <summary>
		/// Edits the report-stream selection and refreshes that grid after the dialog is accepted.
		/// </summary>
		private void simpleButton1_Click(object sender, EventArgs e)
		{
			var res = SelectReportStreams(_permBlock);
			if (!res)
			{
				return;
			}
			gcReportStreams.RefreshDataSource();
		}

		/// <summary>
		/// Same contract as SelectTaxPayers, for report streams.
		/// </summary>
		private bool SelectReportStreams(PermBlockEdit obj)
		{
			var form = new SelectReportStreamsDialog(obj);
			return form.ShowDialog(this) == DialogResult.OK;
		}

		/// <summary>
		/// Hit-tests the current mouse position so that double-clicks on empty space or headers do
		/// not open the rule editor.
		/// </summary>
		private void gvPermMultiBlock_DoubleClick(object sender, EventArgs e)
		{
			Point pt = gvPermMultiBlock.GridControl.PointToClient(Control.MousePosition);
			GridHitInfo info = gvPermMultiBlock.CalcHitInfo(pt);

			if ((info.InRow || info.InRowCell))
			{
				var form = new PermDocTypeForm(GetPermMultiBlockFromDs(info.RowHandle));
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// Immediate commit for the report-stream grid's Grant column.
		/// </summary>
		private void repositoryItemCheckEdit7_EditValueChanged(object sender, EventArgs e)
		{
			gvReportStream.PostEditor();
			gvReportStream.UpdateCurrentRow();
		}

		/// <summary>
		/// Immediate commit for the report-stream grid's Revoke column.
		/// </summary>
		private void repositoryItemCheckEdit8_EditValueChanged(object sender, EventArgs e)
		{
			gvReportStream.PostEditor();
			gvReportStream.UpdateCurrentRow();
		}

		/// <summary>
		/// Rolls back every change made since Load, including rule and object-list edits, then
		/// closes the form with Cancel.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			EndEdit(false);
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Unbinds the grids attached to the block's child collections before the undo span is
		/// closed. This keeps the grids from holding those objects in an edit state while CSLA's
		/// n-level undo applies or discards the changes.
		/// </summary>
		private void EndEdit(bool save)
		{
			gcTaxPayers.DataSource = null;
			gcBranches.DataSource = null;
			gcReportStreams.DataSource = null;
			gridPermMultiBlock.DataSource = null;
			gcSelectedDocs.DataSource = null;
			if (save)
			{
				_permBlock.ApplyEdit();
			}
			else
			{
				_permBlock.CancelEdit();
			}
		}
	}
}
