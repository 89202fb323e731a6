/*
 * Runs the "Favorites" panel of the main MDI window and exposes the form's admin, import and news
 * commands. GetFavoriteData fetches the favorite list through the CSLA data portal and binds it
 * through favoriteInfoListBindingSource to a WinExplorer grid, whose thumbnails come from the
 * navigation tree image list. A right click opens a menu to open, delete or clear favorites or to
 * switch between full and short names. Opening and drag-and-drop adding are passed to other
 * modules as Prism events, and the list is reloaded after each change. The commands are created
 * lazily and cached in their backing fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraSplashScreen;
using CommonServiceLocator;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Navigator;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Security.Admin;
using DrasaVex.Domain.Security.Enum;
using Prism.Commands;
using Prism.Events;

namespace DrasaVex.Client.Desktop
{
	public partial class MainForm : XtraForm, IMainMenuForm, DrasaVex.Client.Main.Module.Interface.MainForm.IMainMenuForm2
	{
		/// <summary>
		/// Set to true by OnFullNameSwitch and back to false by OnShortNameSwitch; the context menu
		/// reads it to decide which of its two name items shows a check mark.
		/// </summary>
		private bool _checkMenuState = false; //false - "Краткие названия"
		/// <summary>
		/// Replaced by a new instance each time GetFavoriteData runs, so it always holds the last
		/// fetched list.
		/// </summary>
		private Domain.Favorite.Info.FavoriteInfoList _favoriteInfoList;
		private NavigatorForm _navigatorForm;
		private string[] _args;
		private System.Threading.Timer _keepaliveTimer;
		private ReportParams rp = new ReportParams();

		private DelegateCommand _KELite_Options_Command;
		private XtraForm _activeChildForm;
		private IB2ReportPartBinding _activeReportPartBinding;
		private IB2ReportPartGroupBinding _activeReportPartGroupBinding;
		private IB2GridBinding _activeGridBinding;
		private IB2ButtonEditBinding _activeButtonEditBinding;
		private IB2PfrBinding _activePfrBinding;
		private IB2StandardReport _activeReport;
		private DelegateCommand _connectorRegCardCommand;


		// ReSharper disable once UnusedMember.Local
		private void NavigatorFavoriteClickEventHandler(NavigatorFavoriteClickEventArgs obj)
		{
			GetFavoriteData();
		}

		public void GetFavoriteData()
		{
			// Thumbnails are not read from the data source; the grid raises GetThumbnailImage
			// instead, which supplies one 16x16 image per item.
			wevFavoriteGrid.OptionsImageLoad.AsyncLoad = true;
			wevFavoriteGrid.OptionsImageLoad.LoadThumbnailImagesFromDataSource = false;
			wevFavoriteGrid.OptionsImageLoad.DesiredThumbnailSize = new Size(16, 16);

			// The binding chain is cleared before the fetch and rebuilt afterwards as data portal
			// result, then binding source, then grid, so the grid binds to the new list instance.
			_favoriteInfoList = null;
			favoriteInfoListBindingSource.DataSource = null;
			gridFavorite.DataSource = null;
			_favoriteInfoList = Csla.DataPortal.Fetch<Domain.Favorite.Info.FavoriteInfoList>();
			favoriteInfoListBindingSource.DataSource = _favoriteInfoList;
			gridFavorite.DataSource = favoriteInfoListBindingSource;
		}

		private Image GetImageByNodeType(int index)
		{
			return NavigationTreeListImages.Images[index];
		}

		//ATTENTION РАБОТАЮЩИЙ ОБРАБОТЧИК ПОЛУЧЕНИЯ ИЗОБРАЖЕНИЯ
		//приходится получать изобржение на основании типа узла
		private void wevFavoriteGrid_GetThumbnailImage(object sender, ThumbnailImageEventArgs e)
		{
			// DataSourceIndex indexes the binding source's list, so the favorite's ImageIndex
			// picks the image from NavigationTreeListImages.
			var infoObject = (Domain.Favorite.Info.FavoriteInfo)favoriteInfoListBindingSource.List[e.DataSourceIndex];

			var thumb = GetImageByNodeType(infoObject.ImageIndex);

			e.ThumbnailImage = e.CreateThumbnailImage(thumb, new Size(16, 16));
		}

		private void bbiFind_ItemClick(object sender, ItemClickEventArgs e)
		{
			var infoObject = (Domain.Favorite.Info.FavoriteInfo)favoriteInfoListBindingSource.Current;
		}

		private void OnFindFavorite()
		{
			var infoObject = (Domain.Favorite.Info.FavoriteInfo)favoriteInfoListBindingSource.Current;
			// Reads the second character of the local NavigatorFilter setting, so that setting
			// must hold at least two characters; when it is '1', favorites of item type "Month"
			// are refused with a warning.
			bool isStateLock = (DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[1] == '1');
			if (isStateLock && infoObject.NavigatorItemType == "Month")
			{
				XtraMessageBox.Show("Невозможно открыть выбранный период отчетности, так как он скрыт согласно настройкам программы.", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The navigator is shown as an MDI child before the event is published, and the event
			// carries both the focused favorite and that form's Handle.
			var form = new Navigator.NavigatorForm(true) { MdiParent = this };
			form.Show();

			var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
			var favoriteNavigatorClickEvent = eventAggregator.GetEvent<FavoriteNavigatorClickEvent>();
			favoriteNavigatorClickEvent.Publish(new FavoriteNavigatorClickEventArgs { FavoriteInfoObject = infoObject, FormHandle = form.Handle });
		}

		private void bbiDelete_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

        private void OnDeleteFavorite()
		{
            if (XtraMessageBox.Show("Удалить закладку?", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Current is the focused row; the right click that raises the menu moves focus to
				// the clicked item first.
				var infoObject = (Domain.Favorite.Info.FavoriteInfo)favoriteInfoListBindingSource.Current;
				// CSLA pattern: an edit object is created from the info row, marked for deletion
				// and then saved, and the list is fetched again so the grid drops the row.
				var editObject = Csla.DataPortal.Create<Domain.Favorite.Edit.FavoriteEdit>(infoObject);
				editObject.Delete();
				editObject.Save();

				GetFavoriteData();
			}
		}

		private void OnKillAllFavotite()
		{
			if (XtraMessageBox.Show("Очистить окно \"Избранное\"?", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Clears all favorites in one command and then reloads, so the grid ends up with
				// whatever the fetch returns.
				Domain.Favorite.Command.KillAllFavoritesCommand.Execute();
				GetFavoriteData();
			}
		}

		//
		// КОНТЕКСТНОЕ МЕНЮ ПАНЕЛИ ИЗБРАННОЕ
		//
		private void wevFavoriteGrid_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
		{
			// Only the right button builds the menu; opening by mouse is done through the
			// double-click handler.
			if (e.MouseInfo.Button == MouseButtons.Right)
			{
				// OnFindFavorite also reads Current, so "Открыть" acts on the clicked item rather
				// than on the previously focused one.
				wevFavoriteGrid.FocusedRowHandle = e.ItemInfo.RowHandle;
				var popupMenu = new DevExpress.Utils.Menu.DXPopupMenu() { MenuViewType = DevExpress.Utils.Menu.MenuViewType.Menu };

				popupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Открыть", (o, args) => OnFindFavorite(), DrasaVex.Client.Desktop.Properties.Resources.feature_16x16));
				popupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Удалить", (o, args) => OnDeleteFavorite(), DrasaVex.Client.Desktop.Properties.Resources.Cancel_16x16) { BeginGroup = true });
				popupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Очистить список", (o, args) => OnKillAllFavotite()));

				//полное-краткое название
				var iCheckFullName = new DevExpress.Utils.Menu.DXMenuCheckItem("Полные названия", _checkMenuState, null, OnFullNameSwitch) { BeginGroup = true };
				popupMenu.Items.Add(iCheckFullName);
				var iCheckSmallName = new DevExpress.Utils.Menu.DXMenuCheckItem("Краткие названия", !_checkMenuState, null, OnShortNameSwitch);
				popupMenu.Items.Add(iCheckSmallName);

				// The point comes from the click event and is passed with the grid control to
				// Show, and the menu is painted with the default look-and-feel skin.
				Point pt = e.MouseInfo.Location;
				((DevExpress.Utils.Menu.IDXDropDownControl)popupMenu).Show(new DevExpress.Utils.Menu.SkinMenuManager(UserLookAndFeel.Default), wevFavoriteGrid.GridControl, pt);
			}
		}

		// Описание для "Избранное"
		private void LcFavoriteDescriptionOnClick(object sender, EventArgs eventArgs)
		{
		}

		/// <summary>
		/// A checked item switches the view to the Small style, and an unchecked one to Medium. The
		/// sender must be a DXMenuCheckItem, because the cast result is not null-checked.
		/// </summary>
		private void OnSwitchMediumSmall(object sender, EventArgs e)
		{
			var check = sender as DevExpress.Utils.Menu.DXMenuCheckItem;
			if ((bool)check.Checked)
			{
				wevFavoriteGrid.OptionsView.Style = WinExplorerViewStyle.Small;
			}
			else
			{
				wevFavoriteGrid.OptionsView.Style = WinExplorerViewStyle.Medium;
			}
		}

		private void OnFullNameSwitch(object sender, EventArgs e)
		{
			wevFavoriteGrid.ColumnSet.TextColumn = colItemFullName;
			_checkMenuState = true;
		}

		private void OnShortNameSwitch(object sender, EventArgs e)
		{
			wevFavoriteGrid.ColumnSet.TextColumn = colItemName;
			_checkMenuState = false;
		}

		/// <summary>
		/// Opens only when the double-clicked item is the focused one, so Current in OnFindFavorite
		/// points at that item.
		/// </summary>
		private void wevFavoriteGrid_ItemDoubleClick(object sender, WinExplorerViewItemDoubleClickEventArgs e)
		{
			if (e.ItemInfo.IsFocused)
			{
				OnFindFavorite();
			}
		}

		private void dpFavorite_VisibilityChanged(object sender, VisibilityChangedEventArgs e)
		{
		}

		private void dpFavorite_Resize(object sender, EventArgs e)
		{
			// Each resize of the dock panel resets the Small style item width to 170, whatever the
			// new panel size is.
			wevFavoriteGrid.OptionsViewStyles.Small.ItemWidth = 170;
		}

		private void gridFavorite_DragDrop(object sender, DragEventArgs e)
		{
			// Either value is null when the drag data lacks that type; both are published as they
			// are, and the list is reloaded right after publishing.
			var treeListNode = e.Data.GetData(typeof(DevExpress.XtraTreeList.Nodes.TreeListNode)) as DevExpress.XtraTreeList.Nodes.TreeListNode;
			var reportSlot = e.Data.GetData(typeof(Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo)) as Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo;

			var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
			var favoriteAddDragDropEvent = eventAggregator.GetEvent<FavoriteAddDragDropEvent>();
			favoriteAddDragDropEvent.Publish(new FavoriteAddDragDropEventArgs { TreeNodeObject = treeListNode, ReportSlotObject = reportSlot });

			GetFavoriteData();
		}

		private void gridFavorite_DragOver(object sender, DragEventArgs e)
		{
			// A tree-list node or a report slot (what DragDrop reads) shows a move cursor; anything else is refused.
			e.Effect = e.Data.GetDataPresent(typeof(DevExpress.XtraTreeList.Nodes.TreeListNode)) || e.Data.GetDataPresent(typeof(Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo)) ? DragDropEffects.Move : DragDropEffects.None;
		}

		#region Admin

		private DelegateCommand _permAdmin;

		public DelegateCommand PermAdminCommand
		{
			get
			{
				// The command is built on first access and the same instance is returned
				// afterwards; PermAdminCanExecute decides whether it is enabled.
				return _permAdmin ?? (_permAdmin = new DelegateCommand(OnPermAdmin, PermAdminCanExecute));
			}
		}

		private bool PermAdminCanExecute()
		{
			// Any principal whose identity is not a B2NIdentity gets false, as does any user whose
			// type is not Administrator.
			var baseB2Next = Csla.ApplicationContext.User.Identity as Domain.Security.B2NIdentity;
			if (baseB2Next == null) return false;

			return baseB2Next.UserType == UserType.Administrator;
		}

		private void OnPermAdmin()
		{
			var securityAdminForm = new SecurityAdminForm();
			securityAdminForm.ShowDialog(this);
		}

		#endregion

		#region ImportDocs

		private DelegateCommand _importDocsCommand;

		public DelegateCommand ImportDocsCommand
		{
			get
			{
				// Both import commands follow the same lazy pattern, and their CanExecute methods
				// always return true, so they are always enabled.
				return _importDocsCommand ?? (_importDocsCommand = new DelegateCommand(OnImportDocs, ImportDocsCanExecute));
			}
		}

		private DelegateCommand _importNdflFilesCommand;

		public DelegateCommand ImportNdflFilesCommand
		{
			get
			{
				return _importNdflFilesCommand ?? (_importNdflFilesCommand = new DelegateCommand(OnImportNdflFiles, ImportNdflFilesCanExecute));
			}
		}

		private void OnImportDocs()
		{
			Importer.AskAndImportFiles();
		}

		private bool ImportDocsCanExecute()
		{
			return true;
		}

		private void OnImportNdflFiles()
		{
			Importer.AskAndImport2NdflFiles();
		}

		private bool ImportNdflFilesCanExecute()
		{
			return true;
		}

		#endregion ImportDocs

		private DelegateCommand _KELite_News_Command;
		public DelegateCommand KELite_News_Command
		{
			get
			{
				// Built lazily on first access like the other commands, and cached in
				// _KELite_News_Command.
				return _KELite_News_Command ?? (_KELite_News_Command = new DelegateCommand(OnKELite_News, KELite_News_CanExecute));
			}
		}
	}
}
