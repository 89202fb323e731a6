/*
 * Shows the favorites list as a left-docked panel inside an MDI parent, with at most one open form
 * at a time because every caller goes through GetInstance. Items are fetched through the CSLA data
 * portal into a FavoriteInfoList and placed on the binding source that both designer grids read. A
 * NavigatorFavoriteClickEvent from the Prism event aggregator triggers a refetch. Closing the form
 * clears the shared instance, unsubscribes, and writes the close flag and width to local settings.
 * Right-click menu actions open an item in a new navigator, delete one entry, clear the whole
 * list, or toggle a full-name flag.
 */
namespace DrasaVex.Client.Desktop.Favorite
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Csla;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.WinExplorer;
    using Domain.Enums;
    using Domain.Favorite.Command;
    using Domain.Favorite.Edit;
    using Domain.Favorite.Info;
    using Events;
    using CommonServiceLocator;
    using Module.Interface.LocalSettings;
    using Navigator;
    using Prism.Events;
    using DrasaVex.Client.Desktop.Properties;

    public partial class FavoriteForm : XtraForm
    {
        #region Fields

        /// <summary>
        /// The single shared form. GetInstance sets it and FormClosing clears it, so the next
        /// GetInstance call builds a new form.
        /// </summary>
        private static FavoriteForm _instance;
        /// <summary>
        /// Remembers whether "full name" was checked. The context menu is rebuilt on every
        /// right-click, so this field is what carries the check state from one menu to the next.
        /// </summary>
        private bool _checkMenuState;
        /// <summary>
        /// The most recently fetched list. GetData replaces it on every call.
        /// </summary>
        private FavoriteInfoList _favoriteInfoList;


        #endregion
        /// <summary>
        /// Private, so forms are only obtained through GetInstance. InitializeComponent must run
        /// before GetData, because GetData assigns to favoriteInfoListBindingSource, which is
        /// created there. Writing "0" here pairs with the "1" written in FormClosing.
        /// </summary>
        private FavoriteForm()
        {
            InitializeComponent();

            SubscribeToEvents();
            GetData();
            LocalSettings.SetFavoriteValue("IsUserClosed", "0");
        }

        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit GetColumnEditor()
        {
            return new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
        }

        /// <summary>
        /// Creates the form only when none is open. Later calls ignore obj and return the existing
        /// form, even if obj is a different parent. When a form is built, an obj that is not an
        /// XtraForm throws InvalidCastException.
        /// </summary>
        public static FavoriteForm GetInstance(object obj)
        {
            _instance = _instance ?? new FavoriteForm { MdiParent = (XtraForm)obj };
            return _instance;

        }
        #region private methods
        /// <summary>
        /// Subscribes with the same method group that UnSubscribeToEvents removes, so the two calls
        /// match.
        /// </summary>
        private void SubscribeToEvents()
        {
            var ep = ServiceLocator.Current.GetInstance<EventAggregator>();
            var ev = ep.GetEvent<NavigatorFavoriteClickEvent>();
            ev.Subscribe(NavigatorFavoriteClickEventHandler);
        }

        private void UnSubscribeToEvents()
        {
            var ep = ServiceLocator.Current.GetInstance<EventAggregator>();
            var ev = ep.GetEvent<NavigatorFavoriteClickEvent>();
            ev.Unsubscribe(NavigatorFavoriteClickEventHandler);
        }

        /// <summary>
        /// The event arguments are ignored, and the whole list is fetched again.
        /// </summary>
        private void NavigatorFavoriteClickEventHandler(NavigatorFavoriteClickEventArgs obj)
        {
            GetData();
        }

        /// <summary>
        /// Clearing _instance lets GetInstance build a fresh form later. Unsubscribing stops a
        /// closed form from refetching. The width is stored as text in pixels.
        /// </summary>
        private void FavoriteForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
            UnSubscribeToEvents();
            LocalSettings.SetFavoriteValue("IsUserClosed", "1");
            LocalSettings.SetFavoriteValue("FavoriteFormWidth", Width.ToString());
        }

        
        #endregion

        #region public methods

        /// <summary>
        /// Fetches synchronously on the calling thread. Replacing the binding source's DataSource
        /// makes both grids show the new list.
        /// </summary>
        public void GetData()
        {
            _favoriteInfoList = null;
            _favoriteInfoList = DataPortal.Fetch<FavoriteInfoList>();
            favoriteInfoListBindingSource.DataSource = _favoriteInfoList;
        }
        #endregion

        #region event methods

        /// <summary>
        /// Maps a navigator item type to an index in NavigationTreeListImages. For example,
        /// Employee maps to 9, where the designer inserts the Employee resource. No named case uses
        /// index 8; it is the fallback for every unlisted type.
        /// </summary>
        private Image GetImageByNodeType(NavigatorItemType nodeType)
        {
            switch (nodeType)
            {
                case NavigatorItemType.Root:
                    return NavigationTreeListImages.Images[0];

                case NavigatorItemType.Country:
                    return NavigationTreeListImages.Images[1];

                case NavigatorItemType.Company:
                    return NavigationTreeListImages.Images[2];

                case NavigatorItemType.RegisterList:
                    return NavigationTreeListImages.Images[3];

                case NavigatorItemType.Register:
                    return NavigationTreeListImages.Images[4];

                case NavigatorItemType.Document:
                    return NavigationTreeListImages.Images[5];

                case NavigatorItemType.Navigation:
                    return NavigationTreeListImages.Images[6];

                case NavigatorItemType.DocumentsWeek:
                    return NavigationTreeListImages.Images[7];

                case NavigatorItemType.Employee:
                    return NavigationTreeListImages.Images[9];

                case NavigatorItemType.Workstation:
                    return NavigationTreeListImages.Images[10];

                case NavigatorItemType.NavigatorSection:
                    return NavigationTreeListImages.Images[11];

                case NavigatorItemType.InterfaceSection:
                    return NavigationTreeListImages.Images[12];

                case NavigatorItemType.FolderIntroduction:
                    return NavigationTreeListImages.Images[13];

                case NavigatorItemType.FolderExternal:
                    return NavigationTreeListImages.Images[14];

                default:
                    return NavigationTreeListImages.Images[8];
            }
        }

        private void wevFavoriteGrid_GetThumbnailImage(object sender, ThumbnailImageEventArgs e)
        {
            // DataSourceIndex indexes the binding list. Enum.Parse throws ArgumentException when
            // the stored type string names no NavigatorItemType member. The chosen image is scaled
            // to a 16x16 thumbnail.
            FavoriteInfo info = (FavoriteInfo)favoriteInfoListBindingSource.List[e.DataSourceIndex];
            var nodeType = (NavigatorItemType)Enum.Parse(typeof(NavigatorItemType), info.NavigatorItemType);
            var image = GetImageByNodeType(nodeType);
            e.ThumbnailImage = e.CreateThumbnailImage(image, new Size(16, 16));
        }

        private void bbiFind_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var curItem = (FavoriteInfo)favoriteInfoListBindingSource.Current;
        }

        private void OnFindFavorite()
        {
            // Current is null when the list is empty, and the event then carries a null
            // FavoriteInfoObject.
            var curItem = (FavoriteInfo)favoriteInfoListBindingSource.Current;
            
            // The new navigator shares this form's MDI parent and is shown before the event is
            // published.
            var navigator = new NavigatorForm(isFromFavorite: true) { MdiParent = MdiParent };
            navigator.Show();

            var ep = ServiceLocator.Current.GetInstance<EventAggregator>();
            var ev = ep.GetEvent<FavoriteNavigatorClickEvent>();
            ev.Publish(new FavoriteNavigatorClickEventArgs() { FavoriteInfoObject = curItem });
        }

        private void bbiDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            
        }

        private void OnDeleteFavorite()
        {
            // Choosing No leaves the data untouched.
            var result = XtraMessageBox.Show(@"Удалить?", @"Удаление", MessageBoxButtons.YesNo,
                                             MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                var curItem = (FavoriteInfo)favoriteInfoListBindingSource.Current;
                // Builds an editable object from the current item. It is then marked deleted and
                // saved, and GetData refetches so the removed entry disappears from the list.
                var deletingItem = DataPortal.Create<FavoriteEdit>(curItem);
                deletingItem.Delete();
                deletingItem.Save();
                GetData();
            }
        }

        private void OnKillAllFavotite()
        {
            var result = XtraMessageBox.Show(@"Очистить окно ""Избранное""?", @"Удаление", MessageBoxButtons.YesNo,
                                             MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // The command's result is shown as the deleted count. The refetch happens before
                // the message, so the list is already empty while the message is on screen.
                var returnMessage = KillAllFavoritesCommand.Execute();
                GetData();
                XtraMessageBox.Show(@"Удалено элементов: " + returnMessage, @"", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
            }
        }

        private void wevFavoriteGrid_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            // Only the right button opens a menu. The menu is built fresh on each click.
            if (e.MouseInfo.Button == MouseButtons.Right)
            {
                DXPopupMenu menu = new DXPopupMenu();
                menu.MenuViewType = DevExpress.Utils.Menu.MenuViewType.Default;

                menu.Items.Add(new DXMenuItem("Перейти", (o, args) => OnFindFavorite(),
                                              Resources.feature_16x16));
                menu.Items.Add(new DXMenuItem("Удалить", (o, args) => OnDeleteFavorite(),
                                              Resources.Cancel_16x16) { BeginGroup = true });
                menu.Items.Add(new DXMenuItem("Очистить список", (o, args) => OnKillAllFavotite()));

                // The check item starts from _checkMenuState, and OnFullNameSwitch updates that
                // field when the item is toggled.
                var menuFullName = new DXMenuCheckItem("Полное наименование", _checkMenuState, null,
                                                         OnFullNameSwitch)
                { BeginGroup = true };
                menu.Items.Add(menuFullName);

                var point = e.MouseInfo.Location;
                DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel = DevExpress.LookAndFeel.UserLookAndFeel.Default;
                SkinMenuManager ownerDrawMenuStyleManager = new SkinMenuManager(lookAndFeel);

                // The menu is drawn with the default skin and opens at the click point, placed
                // relative to this form.
                menu.Show(ownerDrawMenuStyleManager, this, point);
            }
        }

        /// <summary>
        /// Copies the item's Checked value into the flag. A sender that is not a DXMenuCheckItem
        /// sets the flag to false.
        /// </summary>
        private void OnFullNameSwitch(object sender, EventArgs e)
        {
            var curItem = sender as DXMenuCheckItem;
            
            if (curItem != null && curItem.Checked)
                _checkMenuState = true;
            else
                _checkMenuState = false;
        }

        private void wevFavoriteGrid_ItemDoubleClick(object sender, WinExplorerViewItemDoubleClickEventArgs e)
        {
            // Double-clicking an item that is not focused does nothing.
            if (e.ItemInfo.IsFocused)
                OnFindFavorite();
        }

        private void FavoriteForm_Load(object sender, EventArgs e)
        {
            Location = new Point(0,0);
            // Division happens before multiplication, so any remainder below 100 is dropped. For
            // example, a parent 1099 wide gives 1099/100 = 10, and 10*22 = 220 pixels.
            Width = MdiParent.Width / 100 * 22;
            Dock = DockStyle.Left;
        }
        #endregion

        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only get-data requests are answered; set requests are ignored. Every row receives
            // the same image.
            if (e.IsGetData)
                e.Value = GetImage();
        }

        private Image GetImage()
        {
            // Index 0 is keyed "add_32x32.png" in the designer.
            return imageCollection1.Images[0];
        }

    }
}
