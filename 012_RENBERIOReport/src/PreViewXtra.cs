/*
 * Shows a Report page by page in a modal window. Execute wires up the report's printing events,
 * restores the saved window and zoom settings, shows the dialog, and saves those settings again
 * once it closes. The current page is rendered by DrawCurrentPage into a 1-bit memory canvas,
 * shrunk to the current zoom by StretchPage into the picture box thePage, and placed inside
 * theDesk by RecalcScroll, PageTop and PageLeft from the two scroll bar values. Toolbar clicks,
 * keys, mouse drags and the wheel all lead into SetCurrentPage, SetScale or the scroll bar values.
 * fBusyMode, set only through SetBusyMode, locks the controls during printing, PDF export and text
 * search, and decides whether the report's progress callbacks are acted on.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using RENBERIO.SysLib;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using System.Reflection;

namespace RENBERIO.Report
{
	public partial class PreViewXtra : DevExpress.XtraEditors.XtraForm
	{
	
	
		#region "Класс PreViewXtra "
		
		/// <summary>
		/// Класс просмотра объекта Report в неэкранном представлении
		/// </summary>
		#region Fields

		private const string PathKey = @"Software\Wellaren Inform\RENBERIO.Report\PreViewXtra";
        /// <summary>
        /// Zoom bounds in percent. Initialize copies them into the zoom trackbar range, Ctrl+wheel
        /// zooms in steps of cScaleMin inside these bounds, and fit-whole-page mode never goes
        /// below cScaleMin.
        /// </summary>
        private const double cScaleMin = 10d;
        private const double cScaleMax = 300d;
        /// <summary>
        /// Width, in page units, of the red frame drawn around a found item; it is multiplied by
        /// the zoom factor, so at 150% the pen is Convert.ToInt32(1.5 * 1.5) = 2 pixels wide.
        /// </summary>
        private const double cPenWidth = 1.5d;

        /// <summary>
        /// Scroll bar thickness read from system metrics by MetricsChanged; used to size the corner
        /// square between the two bars and copied into WBorder and HBorder.
        /// </summary>
        private Int32 WSizeScroll;
		private Int32 HSizeScroll;
		/// <summary>
		/// Margin kept around the page inside the viewport. The page counts as fitting without
		/// scrolling only when its size plus this border fits within the scroll bar length; the
		/// halves offset the page from the viewport edge when it is scrolled.
		/// </summary>
		private Int32 WBorder;
		private Int32 HBorder;
		private Int32 HalfHBorder;
		private Int32 HalfWBorder;
        /// <summary>
        /// Set once by SetReport. Most handlers call CountPageInReport on it without a null check,
        /// so it must be assigned before the form is shown, which Execute does.
        /// </summary>
        private Report mReport;
        /// <summary>
        /// One-based number of the page on screen; 0 means no page is shown, which happens for a
        /// report with no pages.
        /// </summary>
        private uint mCurrentPage;
        /// <summary>
        /// View mode: 0 is free zoom held in mScale, 1 fits the whole page, 2 fits the page width,
        /// 3 is 100%. GetScale turns the mode into a percentage and RecalcPage applies it.
        /// </summary>
        private Int32 mModeView;
        /// <summary>
        /// Zoom in percent; at 100 the picture box is mPage.Width by mPage.Height pixels. Only mode
        /// 0 reads it back in GetScale; StorePersistent saves it for every mode.
        /// </summary>
        private double mScale;
        /// <summary>
        /// Page object for mCurrentPage, replaced only when the page number changes.
        /// DrawCurrentPage renders it, and GetScale needs it for modes 1 and 2.
        /// </summary>
        private Page mPage = null;
		/// <summary>
		/// Rendered image of the current page. Each successful DrawCurrentPage replaces it,
		/// StretchPage reads it, and Execute drops it after the dialog closes.
		/// </summary>
		private MemoryCanvas fCanvas;
        /// <summary>
        /// Index within mPage of the item last matched by the search, or -1 for none. It sets where
        /// the next search starts and which item gets the red frame in thePage_Paint.
        /// </summary>
        private int mSeachedItemIndex;
        /// <summary>
        /// Text being searched. Pressing Enter in the search box sets it, and so does leaving the
        /// box after the text changed.
        /// </summary>
        private string mSearchText;
        /// <summary>
        /// Cached window frame and caption metrics. PreViewXtra_Paint compares them with the
        /// current system values and relayouts the form when any of them differ.
        /// </summary>
        private Int32 mSM_CXFRAME;
        private Int32 mSM_CYFRAME;
        private Int32 mSM_CYCAPTION;
        /// <summary>
        /// Cached system colours. PreViewXtra_Paint re-renders the page when any of them differs
        /// from the current system colour.
        /// </summary>
        private Int32 mCOLOR_WINDOW;
        private Int32 mCOLOR_WINDOWTEXT;
        private Int32 mCOLOR_BTNFACE;
        /// <summary>
        /// Drag state: InMove is true between a left button press and its release on the page, and
        /// PointX/PointY hold the press point used as the drag anchor.
        /// </summary>
        private bool InMove;
        private Int32 PointX;
        private Int32 PointY;
        /// <summary>
        /// Wheel notches accumulated while Alt or Ctrl is held. An action fires only once the
        /// running sum divided by two is non-zero, and then the sum is reset. For example, +1 then
        /// +1 gives 2 / 2 = 1 and one step fires, while +1 then -1 cancel out to 0.
        /// </summary>
        private Int32 mNumberOfStepToMove;
        //Источник параметров соединения, настроек экспорта и печати
        private mOIOptions.EnSettingsStorageMode fSettingsStorageMode;
        //Состояние окна просмотра на время экспорта или печати через API
        private EnBusyMode fBusyMode;
        /// <summary>
        /// bmIdle allows all input. bmPrinting covers both printing and PDF export and is the only
        /// mode in which report callbacks are acted on. bmSearching covers SearchText. The code
        /// assigns and compares these values only one at a time.
        /// </summary>
        [Flags]
        private enum EnBusyMode
        {
            bmIdle = 0,
            bmPrinting = 1,
            bmSearching = 2
        }
        //Флаг нажатия кнопки "Отмены" в окне прогресса экспорта/печати
        private bool fCancelPressed;

        #endregion

        #region Methods

        #region Persistent

        /// <summary>
        /// Выполнение просмотра
        /// </summary>
        /// <param name="aReport"></param>
        public void Execute(Report aReport)
        {
            // With a null report nothing happens and no window is shown.
            if (aReport != null)
            {
                // The order matters. Initialize reads the system metrics that layout depends on.
                // SetReport sets mCurrentPage and mPage, which RecalcPage and GetScale need when
                // RestorePersistent calls SetScale. SetBusyMode then enables the navigators for
                // the page count that is now known.
                Initialize();
                SetReport(aReport);
                RestorePersistent();
                SetBusyMode(EnBusyMode.bmIdle);
                // ShowDialog blocks until the window closes; only then does StorePersistent save
                // the final position, mode and zoom.
                this.ShowDialog();
                StorePersistent();
                fCanvas = null;
            }
        }
		
        /// <summary>
        /// Первоначальная инициализация вида формы
        /// </summary>
        private void Initialize()
        {
            // Nothing else assigns fSettingsStorageMode, so when the form is opened through
            // Execute both persistence methods take the SettingsStorage branch.
            fSettingsStorageMode = mOIOptions.EnSettingsStorageMode.ssmLocalSettings;
            // Lets PreViewXtra_KeyUp see keys before the focused child control does, so navigation
            // keys work whatever has focus.
            KeyPreview = true;

			// The designer sets the scroll minimums to 1; zero is needed here because PageTop and
			// PageLeft treat value 0 as the page's top or left edge sitting at half a border from
			// the viewport edge.
			theHScroll.Location = new System.Drawing.Point(0, theHScroll.Location.Y);
			theVScroll.Minimum = 0;
			theHScroll.Minimum = 0;
			// A placeholder range. The progress bar is hidden in idle mode, and SearchingStart or
			// mReport_OnPrintingStart sets the real range before it is shown.
			theRepositoryItemProgressBar.Minimum = 0;
			theRepositoryItemProgressBar.Maximum = 1;
			theProgressBar.EditValue = 0;
			theRepositoryItemZoomTrackBar.Maximum = Convert.ToInt32(Math.Truncate(cScaleMax));
			theRepositoryItemZoomTrackBar.Minimum = Convert.ToInt32(Math.Truncate(cScaleMin));
			// Must run before any layout, since theDeskResize, GetScale and RecalcScroll all use
			// the borders it computes.
			MetricsChanged();
			// The corner square's tooltip is built from the executing assembly's company and
			// description attributes and its version. Both attributes must exist, because
			// GetCustomAttribute returns null for a missing one and the property access would then
			// throw.
			theToolTip.SetToolTip(theCorner,
				$"{((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute), false)).Company}. " +
				$"{((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyDescriptionAttribute), false)).Description}. " +
				$"Версия {Assembly.GetExecutingAssembly().GetName().Version.ToString()}");
        }

        /// <summary>
        /// Подключение к необходимым событиям Report и отображение данных в заголовке окна.
        /// </summary>
        /// <param name="aReport"></param>
        private void SetReport(Report aReport)
        {
            // The five event handlers act only while fBusyMode is bmPrinting, so report activity
            // outside a print or export started here leaves the window alone.
            mReport = aReport;
            mReport.OnPrintingStart += mReport_OnPrintingStart;
            mReport.OnPrintingProgressStep += mReport_OnPrintingProgressStep;
            mReport.OnPrintingIsCancelPressed += mReport_OnPrintingIsCancelPressed;
            mReport.OnPrintingAborted += mReport_OnPrintingAborted;
            mReport.OnPrintingCompleted += mReport_OnPrintingCompleted;

            this.Text = $"{Application.ProductName}: {mReport.DocName}";
            // mCurrentPage is still 0 at this point, so the page-changed test passes and page 1 is
            // loaded. For a report with no pages, SetCurrentPage hides the page and leaves
            // mCurrentPage at 0.
            SetCurrentPage(1);
            // Limits the page number box to as many digits as the page total: 137 pages give
            // MaxLength 3, and the box is made wide enough to show "999" in its font.
            RepositoryPlacePageNumber32.MaxLength = mReport.CountPageInReport().ToString().Length;
            PlacePageNumber32.EditWidth = 
            	TextRenderer.MeasureText(
            		new string('9', RepositoryPlacePageNumber32.MaxLength), 
            		RepositoryPlacePageNumber32.Appearance.Font).Width;
			PlacePageCount32.Caption = "/ " + mReport.CountPageInReport().ToString();;
            theListBoxControl.Items.Clear();
            // Fills the page picker with entries such as " 7 - Title", or " 7" when the page has
            // no name. The list stops after 255 pages with a notice entry, so a list entry's index
            // plus one is its page number only up to 255.
            for(uint i = 1u; i <= mReport.CountPageInReport(); i++)
            {
                string vPageTitle = mReport.Pages(i).PageName;
                if (vPageTitle != "") vPageTitle = " - " + vPageTitle;
                vPageTitle = " " + i + vPageTitle;
                theListBoxControl.Items.Add(vPageTitle);
                //На случай очень большого кол-ва страниц в док-те
                if (i == 255u)
                {
                    theListBoxControl.Items.Add("... страниц больше 255 - меню слишком большое");
                    break; //Иначе все ЗАВИСНЕТ!
                }
            }
            // Makes the drop-down button open the popup that holds the page list.
            DropDownPage32.DropDownControl = thePopupControlContainer;
        }

        /// <summary>
        /// Задание параметров отображения контекста печатного документа при открытии формы просмотра.
        /// </summary>
        private void RestorePersistent()
        {
            // Manual start position, so the DesktopLocation restored below is used instead of a
            // system-chosen one.
            this.StartPosition = FormStartPosition.Manual;
            Int32 vWindowState;
            FormWindowState vState;
            int vModeView;
            if (fSettingsStorageMode == mOIOptions.EnSettingsStorageMode.ssmLocalSettings)
            {
                using (SettingsStorage vStorage = SettingsStorage.Settings(this.GetType().Namespace + '.' + this.Name))
                {
                    // The defaults depend on the primary screen: on 1920x1080 the window is placed
                    // at (288, 162) with size 1344x756.
                    this.DesktopLocation = new System.Drawing.Point(vStorage.GetInt("Left", Convert.ToInt32(Math.Truncate(Screen.PrimaryScreen.Bounds.Width * 0.15d))), vStorage.GetInt("Top", Convert.ToInt32(Math.Truncate(Screen.PrimaryScreen.Bounds.Height * 0.15d))));
                    this.Size = new System.Drawing.Size(vStorage.GetInt("Width", Convert.ToInt32(Math.Truncate(Screen.PrimaryScreen.Bounds.Width * 0.7d))), vStorage.GetInt("Height", Convert.ToInt32(Math.Truncate(Screen.PrimaryScreen.Bounds.Height * 0.7d))));
                    // An undefined stored state, and any state other than Normal or Maximized such
                    // as Minimized, falls back to Maximized, so the viewer never opens minimized.
                    vWindowState = vStorage.GetInt("WindowState", (int)FormWindowState.Maximized);
                    if (Enum.IsDefined(typeof(FormWindowState), vWindowState))
                    {
                        vState = (FormWindowState)Enum.ToObject(typeof(FormWindowState), vWindowState);
                    }
                    else
                    {
                        vState = FormWindowState.Maximized;
                    }

                    switch (vState)
                    {
                        case var @case when @case == FormWindowState.Normal:
                        case var case1 when case1 == FormWindowState.Maximized:
                            {
                                break;
                            }

                        default:
                            {
                                vState = FormWindowState.Maximized;
                                break;
                            }
                    }
                    this.WindowState = vState;
                    // Mode defaults to 3 (100%) and any value outside 0..3 is replaced by 3. The
                    // stored Scale is passed along but used only when the mode is 0.
                    vModeView = vStorage.GetInt("Mode", 3);
                    if (vModeView < 0 || vModeView > 3)
                    {
                        vModeView = 3;
                    }
                    SetScale(vModeView, vStorage.GetDbl("Scale", 100d));
                    // Restores the page picker popup size, keeping the designer size when nothing
                    // is stored.
                    thePopupControlContainer.Size = new System.Drawing.Size(vStorage.GetInt("Popup.Width", thePopupControlContainer.Width), vStorage.GetInt("Popup.Height", thePopupControlContainer.Height));
                }
            }
            else
            {
                // Registry branch with the same screen-based defaults for position, size and
                // window state.
                this.DesktopLocation = new System.Drawing.Point(RENBERIO.SysLib.Lib2._Lib2.GetRegInt(PathKey,"Left", Screen.PrimaryScreen.Bounds.Width * 0.15d), RENBERIO.SysLib.Lib2._Lib2.GetRegInt(PathKey,"Top", Screen.PrimaryScreen.Bounds.Height * 0.15d));
                this.Size = new System.Drawing.Size(RENBERIO.SysLib.Lib2._Lib2.GetRegInt(PathKey,"Width", Screen.PrimaryScreen.Bounds.Width * 0.7d), RENBERIO.SysLib.Lib2._Lib2.GetRegInt(PathKey,"Height", Screen.PrimaryScreen.Bounds.Height * 0.7d));
                vWindowState = RENBERIO.SysLib.Lib2._Lib2.GetRegInt(PathKey,"WindowState", (int)FormWindowState.Maximized);
                if (Enum.IsDefined(typeof(FormWindowState), vWindowState))
                {
                    vState = (FormWindowState)Enum.ToObject(typeof(FormWindowState), vWindowState);
                }
                else
                {
                    vState = FormWindowState.Maximized;
                }

                switch (vState)
                {
                    case var case2 when case2 == FormWindowState.Normal:
                    case var case3 when case3 == FormWindowState.Maximized:
                        {
                            break;
                        }

                    default:
                        {
                            vState = FormWindowState.Maximized;
                            break;
                        }
                }
                this.WindowState = vState;
                vModeView = RENBERIO.SysLib.Lib2._Lib2.GetRegInt(PathKey,"Mode", 3);
                // This branch accepts only modes 1 to 3 and does not pass a stored scale, so a
                // free zoom saved earlier opens at 100% instead.
                if (vModeView < 1 || vModeView > 3)
                {
                    vModeView = 3;
                }
                SetScale(vModeView);
                thePopupControlContainer.Size = new System.Drawing.Size(RENBERIO.SysLib.Lib2._Lib2.GetRegInt(PathKey,"Popup.Width", thePopupControlContainer.Width), RENBERIO.SysLib.Lib2._Lib2.GetRegInt(PathKey,"Popup.Height", thePopupControlContainer.Height));
            }
        }

        /// <summary>
        /// Сохранение параметров отображения контекста печатного документа при закрытии формы.
        /// </summary>
        private void StorePersistent()
        {
            // Mode, scale and window state are saved only for a valid mode while the window is
            // Normal or Maximized. Position and size are saved only in Normal state, so closing
            // while maximized keeps the last normal bounds. The popup size is saved in every case.
            if (fSettingsStorageMode == mOIOptions.EnSettingsStorageMode.ssmLocalSettings)
            {
                using (RENBERIO.SysLib.SettingsStorage vStorage = RENBERIO.SysLib.SettingsStorage.Settings(this.GetType().Namespace + '.' + this.Name))
                {
                    if (mModeView >= 0 && mModeView <= 3)
                    {
                        if ((int)this.WindowState == (int)FormWindowState.Normal || this.WindowState == FormWindowState.Maximized)
                        {
                            vStorage.SetValue("Mode", mModeView);
                            vStorage.SetValue("Scale", mScale);
                            vStorage.SetValue("WindowState", (int)this.WindowState);
                            if ((int)this.WindowState == (int)FormWindowState.Normal)
                            {
                                vStorage.SetValue("Left", this.DesktopLocation.X);
                                vStorage.SetValue("Top", this.DesktopLocation.Y);
                                vStorage.SetValue("Width", this.Width);
                                vStorage.SetValue("Height", this.Height);
                            }
                        }
                    }

                    vStorage.SetValue("Popup.Width", thePopupControlContainer.Width);
                    vStorage.SetValue("Popup.Height", thePopupControlContainer.Height);
                }
            }
            else
            {
                if (mModeView >= 0 && mModeView <= 3)
                {
                    if ((int)this.WindowState == (int)FormWindowState.Normal || this.WindowState == FormWindowState.Maximized)
                    {
                        RENBERIO.SysLib.Lib2._Lib2.WriteRegParm(PathKey,"Mode", mModeView);
                        RENBERIO.SysLib.Lib2._Lib2.WriteRegParm(PathKey,"Scale", mScale);
                        RENBERIO.SysLib.Lib2._Lib2.WriteRegParm(PathKey, "WindowState", (int)this.WindowState);
                        if ((int)this.WindowState == (int)FormWindowState.Normal)
                        {
                            RENBERIO.SysLib.Lib2._Lib2.WriteRegParm(PathKey,"Left", this.DesktopLocation.X);
                            RENBERIO.SysLib.Lib2._Lib2.WriteRegParm(PathKey,"Top", this.DesktopLocation.Y);
                            RENBERIO.SysLib.Lib2._Lib2.WriteRegParm(PathKey,"Width", this.Width);
                            RENBERIO.SysLib.Lib2._Lib2.WriteRegParm(PathKey,"Height", this.Height);
                        }
                    }
                }

                RENBERIO.SysLib.Lib2._Lib2.WriteRegParm(PathKey,"Popup.Width", thePopupControlContainer.Width);
                RENBERIO.SysLib.Lib2._Lib2.WriteRegParm(PathKey,"Popup.Height", thePopupControlContainer.Height);
            }
        }

        #endregion

        #region События

        /// <summary>
        /// Обработка нажатия кнопок стрелок и PgUp/PgDown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void PreViewXtra_KeyUp(object sender, KeyEventArgs e)
        {
            // All keys are ignored while printing, exporting or searching.
            if(fBusyMode != EnBusyMode.bmIdle) return;
            bool Shift = e.Shift;
            bool Alt = e.Alt;
            bool Control = e.Control;
            // With no modifiers, arrows scroll by SmallChange and are clamped to [0, Maximum -
            // LargeChange], the highest value RecalcScroll makes reachable. Page Up and Page Down
            // turn pages, Home and End jump to the left and right edges, and Tab moves focus to
            // the page number box. Escape, Space and the IME keys are swallowed.
            if (!Shift && !Control && !Alt)
            {
                switch(e.KeyCode)
                {
                    case Keys.Escape:
                    case Keys.IMEConvert:
                    case Keys.IMENonconvert:
                    case Keys.IMEAccept:
                    case Keys.IMEModeChange:
                    case Keys.Space:
                        break;
                    case Keys.Up:
                        theVScroll.Value = Math.Max(0, theVScroll.Value - theVScroll.SmallChange);
                        break;
                    case Keys.Down:
                        theVScroll.Value = Math.Min(theVScroll.Value + theVScroll.SmallChange, theVScroll.Maximum - theVScroll.LargeChange);
                        break;
                    case Keys.Prior:
                        // On page 1 this gives Max(0, 1) = 1, the same page, so SetCurrentPage
                        // does nothing.
                        SetCurrentPage(Math.Max(mCurrentPage - 1u, 1u));
                        break;
                    case Keys.Next:
                        // On the last page the Min keeps the same number, so nothing changes.
                        SetCurrentPage(Math.Min(mCurrentPage + 1u, mReport.CountPageInReport()));
                        break;
                    case Keys.Left:
                        theHScroll.Value = Math.Max(0, theHScroll.Value - theHScroll.SmallChange);
                        break;
                    case Keys.Right:
                        theHScroll.Value = Math.Min(theHScroll.Value + theHScroll.SmallChange, theHScroll.Maximum - theHScroll.LargeChange);
                        break;
                    case Keys.Home:
                        theHScroll.Value = 0;
                        break;
                    case Keys.End:
                        theHScroll.Value = theHScroll.Maximum - theHScroll.LargeChange;
                        break;
                    case Keys.Tab:
                        PlacePageNumber32.Links[0].Focus();
                        break;
                }
            }
            else if (!Shift && !Control && Alt)
            {
                switch(e.KeyCode)
                {
                    case Keys.Home:
                        theVScroll.Value = 0;
                        break;
                    case Keys.End:
                        theVScroll.Value = theVScroll.Maximum - theVScroll.LargeChange;
                        break;
                }
            }
            else if (!Shift && Control && !Alt)
            {
                switch(e.KeyCode)
                {
                    case Keys.S:
                        break;
                    case Keys.Home:
                        SetCurrentPage(1u);
                        break;
                    case Keys.End:
                        SetCurrentPage(mReport.CountPageInReport());
                        break;
                    case Keys.P:
                        PrintDoc();
                        break;
                }
            }
            else if (Shift)
            {
                if (Control && !Alt)
                {
                    switch(e.KeyCode)
                    {
                        case Keys.G:
                            mOIOptions.IsDebug_DrawRuler(true);
                            DrawCurrentPage();
                            StretchPage();
                            break;                            
                        case Keys.R:
                            mOIOptions.IsDebug_DrawItemsBounds(true);
                            DrawCurrentPage();
                            StretchPage();
                            break;
                    }
                }
            }
        }

        private void theDesk_Resize(System.Object sender, System.EventArgs e)
        {
            theDeskResize();
        }

        /// <summary>
        /// Lays out theDesk. The vertical bar runs down the right edge above the horizontal bar,
        /// the horizontal bar runs along the bottom, the corner square fills their meeting point
        /// and the cancel button is centred. The bar lengths act as the viewport size for GetScale
        /// and RecalcScroll, so only fit modes 1 and 2 need the page size recalculated. Any
        /// exception during layout is swallowed.
        /// </summary>
        private void theDeskResize()
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                try
                {
                    theVScroll.Size = new System.Drawing.Size(theVScroll.Width, theDesk.ClientSize.Height - theHScroll.Height);
                    theHScroll.Location = new System.Drawing.Point(0, theVScroll.Height);
                    theHScroll.Size = new System.Drawing.Size(theDesk.ClientSize.Width - theVScroll.Width, theHScroll.Height);
                    theVScroll.Location = new System.Drawing.Point(theHScroll.Width, 0);
                    theCancelPrinting.Location = new System.Drawing.Point((theDesk.ClientSize.Width - theCancelPrinting.Width) / 2, (theDesk.ClientSize.Height - theCancelPrinting.Height) / 2);
                    theCorner.Location = new System.Drawing.Point(theVScroll.Left, theHScroll.Top);
                    theCorner.Size = new System.Drawing.Size(WSizeScroll, HSizeScroll);
                    if (mModeView == 1 || mModeView == 2)
                    {
                        RecalcPage();
                    }

                    RecalcScroll();
                }
                catch
                {
                }
            }
        }

        private void PreViewXtra_Resize(System.Object sender, System.EventArgs e)
        {
            PreViewResize();
        }

        /// <summary>
        /// Widens the client area so every visible toolbar link fits with 4 px to spare: a last
        /// link ending at x = 900 in an 800 px client area gives width 904. Then theDesk takes the
        /// full client width and is laid out again.
        /// </summary>
        private void PreViewResize()
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                try
                {
                    Int32 vWidth = 0;
                    foreach (BarItemLink vBarItemLink in theBarManager.Bars[0].ItemLinks)
                    {
                        if (vBarItemLink.Visible)
                            vWidth = Math.Max(vWidth, vBarItemLink.Bounds.Left + vBarItemLink.Bounds.Width + 4);
                    }
                    this.ClientSize = new System.Drawing.Size(Math.Max(this.ClientSize.Width, vWidth), this.ClientSize.Height);
                    theDesk.Size = new System.Drawing.Size(this.ClientSize.Width, theDesk.Height);
                    theDeskResize();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Closing during printing or export asks first. Yes sets fCancelPressed, which the report
        /// reads through mReport_OnPrintingIsCancelPressed, and No cancels the close.
        /// </summary>
        private void PreViewXtra_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (fBusyMode == EnBusyMode.bmPrinting)
            {
                if (MessageBox.Show("Идет печать документа. Остановить печать и закрыть окно просмотра?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.fCancelPressed = true;
                }
                else
                {
                    e.Cancel = true;
                }
            }

            // When the close is refused, settings are stored at once; Execute stores them again
            // when the dialog really closes.
            if (e.Cancel)
            {
                StorePersistent();
            }
        }

        /// <summary>
        /// Acts only while printing or exporting. The button disables itself so repeated presses do
        /// nothing, and Refresh repaints it at once because the UI thread is busy in the report and
        /// pumps messages only through DoEvents.
        /// </summary>
        private void theCancelPrinting_Click(System.Object sender, System.EventArgs e)
        {
            if (fBusyMode == EnBusyMode.bmPrinting)
            {
                fCancelPressed = true;
                theCancelPrinting.Enabled = false;
                theCancelPrinting.Refresh();
            }
        }

        /// <summary>
        /// При нажатии левой кнопки мыши лписание скроллируется в противоположную сторону
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void thePage_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Starts a drag only on a left press when no drag is active, and remembers the press
            // point as the anchor.
            if (e.Button == MouseButtons.Left && !InMove)
            {
                PointX = e.X;
                PointY = e.Y;
                InMove = true;
                thePage.Cursor = Cursors.SizeAll;
            }
        }

        private void thePage_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && InMove)
            {
                // The distance between the anchor and the pointer is added to each scroll value
                // and clamped to [0, Maximum - LargeChange]. For example, an anchor at y = 200
                // with the pointer at y = 170 adds 30 to the vertical value; setting Value moves
                // the page through the ValueChanged handlers.
                theVScroll.Value = Math.Max(0, Math.Min(theVScroll.Value + (PointY - e.Y), theVScroll.Maximum - theVScroll.LargeChange));
                theHScroll.Value = Math.Max(0, Math.Min(theHScroll.Value + (PointX - e.X), theHScroll.Maximum - theHScroll.LargeChange));
            }
        }

        /// <summary>
        /// Releasing the left button ends the drag wherever the pointer is.
        /// </summary>
        private void thePage_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                thePage.Cursor = Cursors.Default;
                InMove = false;
            }
        }

        /// <summary>
        /// Перерисовка страницы просмотра
        /// </summary>
        private void PreViewXtra_Paint(object sender, PaintEventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                try
                {
                    // A change in any cached system colour means the rendered page must be drawn
                    // again.
                    bool vNeedDraw = mCOLOR_WINDOW != RENBERIO.SysLib.WinAPI._WinAPI.GetSysColor(RENBERIO.SysLib.WinAPI._WinAPI.COLOR_WINDOW) || mCOLOR_WINDOWTEXT != RENBERIO.SysLib.WinAPI._WinAPI.GetSysColor(RENBERIO.SysLib.WinAPI._WinAPI.COLOR_WINDOWTEXT) || mCOLOR_BTNFACE != RENBERIO.SysLib.WinAPI._WinAPI.GetSysColor(15);
                    // A change in any cached metric means the borders and layout must be
                    // recalculated.
                    bool vNeedResize = WSizeScroll != RENBERIO.SysLib.WinAPI._WinAPI.GetSystemMetrics(21u) || HSizeScroll != RENBERIO.SysLib.WinAPI._WinAPI.GetSystemMetrics(3u) || mSM_CXFRAME != RENBERIO.SysLib.WinAPI._WinAPI.GetSystemMetrics(32u) || mSM_CYFRAME != RENBERIO.SysLib.WinAPI._WinAPI.GetSystemMetrics(33u) || mSM_CYCAPTION != RENBERIO.SysLib.WinAPI._WinAPI.GetSystemMetrics(4u);
                    if (vNeedResize)
                    {
                        MetricsChanged();
                        PreViewResize();
                        // In 100% mode the page size does not depend on the metrics, so after the
                        // relayout a re-stretch is needed only when the colours also changed.
                        if (mModeView == 3) vNeedResize = false; //Для вида 100% после change нет необходимости в повторном resize
                    }
                    if (vNeedDraw) DrawCurrentPage();
                    if (vNeedDraw || vNeedResize) StretchPage();
                }
                catch
                {
                }
            }
        }

        #endregion

        #region Page

        /// <summary>
        /// Отрисовка страницы во внутренний контекст
        /// </summary>
        private void DrawCurrentPage()
        {
            // Does nothing when no page is loaded. A new painter with a 1-bit memory canvas is
            // created for each call.
            if (mPage != null)
            {
                PdScreen cPD = new PdScreen();
                cPD.InitializeMemMono(600);
                // If StartDoc fails, its error text is shown and fCanvas keeps the previous page's
                // image.
                if (cPD.Painter().StartDoc(mReport.FontSet(), out var vErrText))
                {
                    cPD.Painter().StartPage(mPage);
                    mPage.DrawPage(cPD);
                    cPD.Painter().EndPage();
                    cPD.Painter().EndDoc();
                    // The canvas is taken only after EndDoc, so fCanvas always holds a finished
                    // page.
                    fCanvas = cPD.Canvas();
                }
                else
                {
                    MessageBox.Show("PreView.DrawCurrentPage() | Ошибка отображения страницы: " + vErrText, this.Text);
                }
            }
        }

        /// <summary>
        /// Установка режима просмотра, для масштат = 0
        /// </summary>
        private void SetScale(Int32 aModeView, double aScale = 100)
        {
            // Acts when the mode changes to one of 1..3, or on any call with mode 0; clicking the
            // already active fit button does nothing. Mode 0 takes aScale as it is, and the other
            // modes derive the scale through GetScale.
            if ((mModeView != aModeView && aModeView >= 1 && aModeView <= 3) || aModeView == 0)
            {
                mModeView = aModeView;
                if (mModeView == 0)
                {
                    mScale = aScale;
                }
                else
                {
                    mScale = GetScale();
                }

				// Setting Zoom.EditValue fires Zoom_EditValueChanged, which calls SetScale(0,
				// value) and switches to free mode. Assigning mModeView again afterwards restores
				// the requested mode before the buttons and RecalcPage use it. The comparison uses
				// truncated values, so 87.6 and a trackbar at 87 count as equal.
				if(Convert.ToInt32(Zoom.EditValue)!=Convert.ToInt32(Math.Truncate(mScale))){
					Zoom.EditValue= Convert.ToInt32(Math.Truncate(mScale));
					//EditValue-changed устанавливает фокус на theRepositoryItemZoomTrackBar, если sender устанавливает маштаб
					//и меняет mModeView = 0. Сбрасываем ...
					mModeView = aModeView;
				}
                // The three toggle buttons act as one choice: at most one is down, and none is
                // down in free zoom mode.
                FitAll32.Down = mModeView == 1;
                FitWidth32.Down = mModeView == 2;
                Scale10032.Down = mModeView == 3;
                // Passing false means the page is resized and re-stretched only when its pixel
                // size actually changes.
                RecalcPage(false);
            }
        }

        /// <summary>
        /// Процедура расчета текущего масштаба
        /// </summary>
        private double GetScale()
        {
            // Fit width, with a horizontal bar 820 wide, WBorder 17 and a page 794 wide, gives 100
            // * 803 / 794 ≈ 101.1. Fit whole page also takes the height ratio, e.g. (600 - 17) /
            // 1123 ≈ 51.9, and keeps the smaller value, then raises it to at least cScaleMin. Fit
            // width is not clamped.
            double Result = 100d;
            if (mModeView == 3) // Соответствует реальному масштабу бумаги
            {
                Result = 100d;
            }
            else if (mModeView == 2)
            {
                Result = 100d * (theHScroll.Width - WBorder) / mPage.Width;
            }
            else if (mModeView == 1)
            {
                Result = 100d * Math.Min((theHScroll.Width - WBorder) / Convert.ToDouble(mPage.Width), (theVScroll.Height - HBorder) / Convert.ToDouble(mPage.Height));
                //Масштаб 10 самый минимальный
                Result = Math.Max(Result, cScaleMin);
            }
            else if (mModeView == 0)
            {
                Result = mScale;
            }

            return Result;
        }

        #region Select page

        /// <summary>
        /// Установка нового номера страницы
        /// </summary>
        private void SetCurrentPage(uint aValue, Int32 aFoundIndex = -1)
        {
            // Proceeds when either the page or the highlighted item changes, so a search hit on
            // the current page still re-renders and scrolls to it.
            if (mCurrentPage != aValue || mSeachedItemIndex != aFoundIndex)
            {
                // A page counts as existing only if a report is set, it has pages, and the number
                // is within the page count.
                bool vExistPage = mReport != null ? mReport.CountPageInReport() > 0u && aValue <= mReport.CountPageInReport() : false;
                theHScroll.Visible = vExistPage;
                theVScroll.Visible = vExistPage;
                theShadowBottom.Visible = vExistPage;
                theShadowRight.Visible = vExistPage;
                if(vExistPage)
                {

                    // The page is hidden while it is re-rendered. Scroll positions reset to the
                    // top-left only on a real page change, so a new hit on the same page keeps the
                    // current offset until RecalcScroll moves it into view.
                    thePage.Visible = false;
                    if(mCurrentPage!= aValue)
                    {
                        theVScroll.Value = 0;
                        theHScroll.Value = 0;
                        mCurrentPage = aValue;
                        mPage = mReport.Pages(mCurrentPage);
                    }
                    
                    mSeachedItemIndex = aFoundIndex;
                    DrawCurrentPage();
                    // Passing true forces the resize and stretch even when the new page has the
                    // same pixel size, because the image changed.
                    RecalcPage(true, aFoundIndex);
                    thePage.Visible = true;
                }
                else
                {
                    // Without a valid page, nothing is shown and the number box displays "0".
                    thePage.Visible = false;
                    mCurrentPage = 0u;
                }
				PlacePageNumber32.EditValue = mCurrentPage.ToString();            
                RefreshPageNavigators();
            }
        }

        /// <summary>
        /// Case-insensitive substring search: the search text and each item's text are upper-cased
        /// and matched with IndexOf. It scans items page by page from the current hit in the given
        /// direction, stops at the first match, and does not wrap around the document. The window
        /// is in searching mode throughout and the progress bar advances once per page.
        /// </summary>
        private void SearchText(string aDirection)
        {
            if(!string.IsNullOrEmpty(mSearchText))
            {
                SetBusyMode(EnBusyMode.bmSearching);
                SearchingStart(Convert.ToInt32(mReport.CountPageInReport()));
                string vText = mSearchText.ToUpper();
                uint i;
                switch(aDirection)
                {
                    case "Down":
                        Page vPage;
                        int vIndex, j;
                        string vItemText;
                        int vIndexFounded = -1;
                        // On the current page the scan starts just after the previous hit (index 0
                        // when there is none, since -1 + 1 = 0); on later pages it starts at item
                        // 0.
                        for (i = mCurrentPage; i <= mReport.CountPageInReport(); i++)
                        {
                            vPage = mReport.Pages(i);
                            if (i == mCurrentPage)
                            {
                                vIndex = mSeachedItemIndex + 1;
                            }
                            else
                            {
                                vIndex = 0;
                            }
                            for (j = vIndex; j < vPage.Count; j++)
                            {
                                vItemText = vPage[j].Text;
                                if (!string.IsNullOrEmpty(vItemText))
                                {
                                    vItemText = vItemText.ToUpper();
                                    if (vItemText.IndexOf(vText) >= 0)
                                    {
                                        vIndexFounded = j;
                                        break;
                                    }
                                }
                            }
                            SearchingStep(Convert.ToInt32(i));
                            
                            // On a hit the outer loop also breaks, so i still holds the page with
                            // the match for SetCurrentPage.
                            if (vIndexFounded >= 0) break;
                        }
                        
                        if (vIndexFounded >= 0)
                        {
                            SetCurrentPage(i, vIndexFounded);
                        }
                        else
                        {
                            // When nothing is found, the current page and highlight stay as they
                            // were.
                            MessageBox.Show("Достигнут конец документа. Контекст не найден.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        break;
                    case "Up":
                        vIndexFounded = -1;
                        // Counts pages down to 1; since i is unsigned, the loop ends when i--
                        // reaches 0 and fails the i >= 1 test.
                        for (i = mCurrentPage; i >= 1; i--)
                        {
                            vPage = mReport.Pages(i);
                            // The scan starts just before the previous hit only when one exists;
                            // otherwise the whole current page is scanned from its last item.
                            if (i == mCurrentPage & mSeachedItemIndex >= 0)
                            {
                                vIndex = mSeachedItemIndex - 1;
                            }
                            else
                            {
                                vIndex = vPage.Count - 1;
                            }
                            for (j = vIndex; j >= 0; j--)
                            {
                                vItemText = vPage[j].Text;
                                if (!string.IsNullOrEmpty(vItemText))
                                {
                                    vItemText = vItemText.ToUpper();
                                    if (vItemText.IndexOf(vText) >= 0)
                                    {
                                        vIndexFounded = j;
                                        break;
                                    }
                                }
                            }
                            SearchingStep(Convert.ToInt32(i));

                            if (vIndexFounded >= 0) break;
                        }

                        if (vIndexFounded >= 0)
                        {
                            SetCurrentPage(i, vIndexFounded);
                        }
                        else
                        {
                            MessageBox.Show("Достигнуто начало документа. Контекст не найден.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        break;
                }
                // Idle mode re-enables the controls and recomputes the navigators for the new
                // position.
                SetBusyMode(EnBusyMode.bmIdle);
            }
        }

        private void SetStatusText(string aText)
        {
            theStatusBarLabel.Caption = aText;
        }

        /// <summary>
        /// Обновить состояние навигационных кнопок
        /// </summary>
        private void RefreshPageNavigators()
        {
            // Home and Up are enabled above page 1; Down and End are enabled below the last page;
            // the number box is enabled only when the report has pages.
            var PageCnt = mReport.CountPageInReport();
            PageHome32.Enabled = mCurrentPage > 1u;
            PageUp32.Enabled = mCurrentPage > 1u;
            PageDown32.Enabled = PageCnt > 0u && mCurrentPage < PageCnt;
            PageEnd32.Enabled = PageCnt > 0u && mCurrentPage < PageCnt;
            PlacePageNumber32.Enabled = PageCnt != 0u;
        }

        private void RefreshSearchNavigators(string aValue)
        {
            // The search box needs at least one page, and both search buttons also need non-empty
            // text.
            PlaceSearchText32.Enabled = mReport.CountPageInReport() != 0u;
            SearchDown32.Enabled = PlaceSearchText32.Enabled && !string.IsNullOrEmpty(aValue);
            SearchUp32.Enabled = SearchDown32.Enabled;
        }

        #endregion

        #region Export
        
        private void ExportToTiff()
        {
            MessageBox.Show("Вывод в .tif надо ещё переписывать", this.Text);
        }

        /// <summary>
        /// Экспорт отчета в pdf
        /// </summary>
        /// <remarks></remarks>
        private void ExportToPdfByAPI()
        {
            // A second export or print is refused while one is running.
            if (fBusyMode == EnBusyMode.bmPrinting)
            {
                return;
            }

            // The suggested file name comes from the report, and overwriting an existing file
            // needs confirmation.
            var vDlg = new SaveFileDialog { Filter = "Файлы PDF(*.pdf)|*.pdf|Все файлы|*", Title = "Укажите имя pdf-файла для экспорта", RestoreDirectory = true, DefaultExt = "pdf", FilterIndex = 1, OverwritePrompt = true, FileName = mReport.FileNameForExport };
            if (vDlg.ShowDialog() == DialogResult.OK)
            {
                string vFilePath = vDlg.FileName;
                if (vFilePath != "")
                {
                    fCancelPressed = false;
                    theCancelPrinting.Enabled = true;
                    // Printing mode is used for the export too, so the report's progress and
                    // cancel callbacks are honoured and the cancel button is shown.
                    SetBusyMode(EnBusyMode.bmPrinting);
                    // A trailing ".pdf" in any letter case is removed before the path is passed
                    // on: "rep.PDF" becomes "rep". The path is passed by ref, so the call may
                    // change it.
                    if (Strings.Right(vFilePath, 4).ToLower() == ".pdf")
                        vFilePath = vFilePath.Substring(0, vFilePath.Length - 4);
                    // Only a print-error result is reported to the user; any other failure, such
                    // as a cancellation, ends silently.
                    if (mReport.ExportToPdfByDQP(ref vFilePath))
                    {
                        SetStatusText("Выгрузка выполнена.");
                    }
                    else if (mReport.LastResult == OtherShared.EnB2PrintFailureReason.prfrPrintError)
                    {
                        MessageBox.Show(mReport.LastErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    SetBusyMode(EnBusyMode.bmIdle);
                }
            }
        }

        #endregion

        #region Print

        private void PrintDoc()
        {
            if (fBusyMode == EnBusyMode.bmPrinting)
            {
                return;
            }

            Collection<uint> vPageNumbers;
            int vPrintersCount = 0;
            string vPrintersCountExceptionMessage = "";
            var vQuestionResult = DialogResult.No;
            //Показываем предупреждение, если зажалось исключение при получении списка принтеров (нарушения в ОС, к примеру) 
            try
            {
                // Reading the installed printers can throw. A COM failure sets the count to -1 and
                // any other failure to -2, so in both cases only the user's Yes lets printing go
                // on.
                vPrintersCount = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                vPrintersCount = -1;
                vPrintersCountExceptionMessage = "При попытке определения количества установленных принтеров в системе произошла ошибка:\r\n\"" + ex.Message + "\"\r\nКод = " + ex.ErrorCode + ".\r\n";
            }
            catch (Exception ex)
            {
                vPrintersCount = -2;
                vPrintersCountExceptionMessage = "При попытке определения количества установленных принтеров в системе произошла ошибка:\r\n\"" + ex.Message + "\".\r\n";
            }

            if (vPrintersCountExceptionMessage != "")
            {
                vPrintersCountExceptionMessage = vPrintersCountExceptionMessage + "\r\nЕсли игнорировать эту ошибку, то вероятно произойдёт аварийное завершение программы.\r\nХотите проигнорировать ошибку?";
                // The question defaults to No, so pressing Enter abandons printing after an error.
                vQuestionResult = MessageBox.Show(vPrintersCountExceptionMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            }

            // Printing continues with at least one printer, or after the user chose to ignore a
            // lookup error; zero printers without an error gives a warning instead.
            if (vPrintersCount > 0 || vQuestionResult == DialogResult.Yes)
            {
                // The printer options object is shared and created on first use. Its dialog
                // receives the page count and current page and returns false when the user
                // cancels.
                if (mOIOptions.gPrinterOptions == null) mOIOptions.gPrinterOptions = new PrinterOptions();
                if (mOIOptions.gPrinterOptions.ExecutePrintOptionsDialogEx(mReport.CountPageInReport(), mCurrentPage, this.Handle, this))
                {
                    // Repaints the area the dialog covered before the long print starts.
                    this.Refresh();
                    vPageNumbers = mOIOptions.gPrinterOptions.GetSelectedPages();
                    // The selected page list is checked only for being empty; PrintReport itself
                    // receives the whole options object.
                    if (vPageNumbers.Count > 0)
                    {
                        #region Печатаем
                        fCancelPressed = false;
                        theCancelPrinting.Enabled = true;
                        SetBusyMode(EnBusyMode.bmPrinting);
                        if (mReport.PrintReport(mOIOptions.gPrinterOptions))
                        {
                            SetStatusText("Печать выполнена.");
                        }
                        else if (mReport.LastResult == OtherShared.EnB2PrintFailureReason.prfrPrintError)
                        {
                            MessageBox.Show(mReport.LastErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        SetBusyMode(EnBusyMode.bmIdle);
                        #endregion
                    }
                    else
                    {
                        MessageBox.Show("Не выбрано ни одной страницы для печати.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MessageBox.Show("Не найдено ни одного установленного принтера. Либо принтеры не подключены к данному компьютеру, либо у Вас нет прав на их использование. Печать невозможна.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #endregion

        #region Подготовка страниц

        /// <summary>
        /// Обработчик системных событий
        /// </summary>
        private void MetricsChanged()
        {
        	// Reads the frame, caption and scroll bar metrics. The borders equal the scroll bar
        	// thickness and their halves are truncated: 17 gives 8. Each shadow is one fifth of a
        	// border thick, so 17 gives 3.
        	mSM_CXFRAME = RENBERIO.SysLib.WinAPI._WinAPI.GetSystemMetrics(32u);
            mSM_CYFRAME = RENBERIO.SysLib.WinAPI._WinAPI.GetSystemMetrics(33u);
            mSM_CYCAPTION = RENBERIO.SysLib.WinAPI._WinAPI.GetSystemMetrics(4u);            
			WSizeScroll = RENBERIO.SysLib.WinAPI._WinAPI.GetSystemMetrics(2u);
			HSizeScroll = RENBERIO.SysLib.WinAPI._WinAPI.GetSystemMetrics(3u);            
            WBorder = WSizeScroll;
            HBorder = HSizeScroll;
            HalfHBorder = Convert.ToInt32(Math.Truncate(HBorder / 2d));
            HalfWBorder = Convert.ToInt32(Math.Truncate(WBorder / 2d));
            theShadowRight.Size = new System.Drawing.Size(Convert.ToInt32(Math.Truncate(HBorder / 5d)), theShadowRight.Size.Height);
            theShadowBottom.Size = new System.Drawing.Size(theShadowBottom.Size.Width, Convert.ToInt32(Math.Truncate(WBorder / 5d)));
			// Sets the scroll bars' thickness to the new metric and moves the vertical bar to the
			// top edge; theDeskResize then sets their lengths.
			theHScroll.Size = new System.Drawing.Size(theHScroll.Size.Width, HSizeScroll);
			theVScroll.Location = new System.Drawing.Point(theVScroll.Location.X, 0);
			theVScroll.Size = new System.Drawing.Size(WSizeScroll, theVScroll.Size.Height);
        }

        /// <summary>
        /// Перерасчет размеров страницы для заданного масштаба или вида
        /// <param name="aChangePageNo">Меняется ссылка на новую страницу. Изменить свойства страницы</param>
        /// <param name="aFoundIndex">Если указан элемент для поиска, то страница позиционируется так, чтобы элемент был отображен</param>
        /// </summary>
        private void RecalcPage(bool aChangePageNo = false, int aFoundIndex = -1)
        {
            // Height is the page height times the zoom, rounded; width is derived from that height
            // to keep the aspect ratio. A 794x1123 page at 51.9% becomes 583 px high and 412 px
            // wide.
            if (mCurrentPage > 0u)
            {
                int vHeight, vWidth;
                double vScale = GetScale() / 100d;
                vHeight = Convert.ToInt32(mPage.Height * vScale);
                vWidth = Convert.ToInt32((vHeight * mPage.Width) / mPage.Height);
                // Resizing and re-stretching happen only when the pixel size changes or a new page
                // was loaded, because stretching is the costly step.
                bool vChanged = thePage.Size.Height != vHeight || thePage.Size.Width != vWidth || aChangePageNo;
                if(vChanged)
                {
                    thePage.Size = new System.Drawing.Size(vWidth, vHeight);
					theShadowRight.Height = thePage.Height;
					theShadowBottom.Width = thePage.Width;
					StretchPage();
                }
                // Scroll bars are recomputed after a size change, or when a found item has to be
                // brought into view.
                if (vChanged || aFoundIndex >= 0) RecalcScroll(aFoundIndex);
            }
        }

        /// <summary>
        /// Sample Drawing a Bitmap and Displaying it in a PictureBox.
        /// </summary>
        /// <remarks>Delete the used objects to free the memory.</remarks>
        private void StretchPage()
        {
            // Pages under 10 px tall are not stretched, and a stretch also needs a canvas with a
            // non-zero handle.
            if(thePage.Height>=10)
            {
                IntPtr vBitmapHandle = IntPtr.Zero;
                if(fCanvas != null)
                {
                    vBitmapHandle = fCanvas.HDC();
                }
                if(vBitmapHandle != IntPtr.Zero)
                {
                    NewReducingStretch();
                }
            }
        }

        private void NewReducingStretch()
        {
            // Copies the canvas into a GDI+ bitmap, reduces the 1-bit image to the picture box
            // size and hands the result to thePage. The temporary full-size copy is disposed by
            // the using block.
            using(Bitmap vBitmap = Image.FromHbitmap(fCanvas.Bitmap().Handle()))
            {
                Bitmap vReducedImage = OiBitmapUtils.Reduce1bppBitmap(
                    vBitmap, 
                    thePage.Width, 
                    thePage.Height);
                thePage.Image = vReducedImage;
            }
        }

        /// <summary>
        /// Расчёт необходимости показа и размеров вертикального и горизонтального скроллбаров
        /// в зависимости от размеров страницы и окна просмотра.
        /// <param name="aFoundIndex">Если указан элемент для поиска, то страница позиционируется так, чтобы элемент был отображен</param>
        /// </summary>
        private void RecalcScroll(int aFoundIndex = -1)
        {
            // When the page plus border fits the viewport, the bar is zeroed and PageTop centres
            // the page. Otherwise Maximum starts as the overflow, LargeChange is a third of the
            // viewport and SmallChange a third of that, and LargeChange is then added to Maximum
            // so the highest reachable value equals the overflow. Example: page 1123, bar 600,
            // border 17 give overflow 540, LargeChange 194, SmallChange 64 and Maximum 734.
            if (mCurrentPage > 0u)
            {
                double vScale = GetScale() / 100d;
                Rectangle vRect = SeachedRect(vScale);
                if(thePage.Height + HBorder <= theVScroll.Height)
                {
                    theVScroll.Maximum = 0;
                    theVScroll.LargeChange = 0;
                    theVScroll.SmallChange = 0;
                    theVScroll.Value = 0;
                }
                else
                {
                    theVScroll.Maximum = Math.Max(0, thePage.Height - (theVScroll.Height - HBorder));
                    theVScroll.LargeChange = Math.Max(1, Convert.ToInt32(Math.Truncate((theVScroll.Height - HBorder) / 3.0)));
                    if(theVScroll.LargeChange == 0) theVScroll.LargeChange = theVScroll.Maximum;
                    theVScroll.SmallChange = Math.Max(1, Convert.ToInt32(Math.Truncate(theVScroll.LargeChange / 3.0)));
                    theVScroll.Maximum += theVScroll.LargeChange;
                    // To show a found item, start from the page's current top minus half a border.
                    // If the item's bottom falls below the viewport, shift so it ends a border
                    // above the bar's end; if its top is above the viewport, align its top with 0.
                    // The scroll value is the negated offset, capped at Maximum.
                    if(aFoundIndex >= 0)
                    {
                        int vTop = thePage.Top - HalfHBorder;
                        if(vTop + vRect.Bottom > theVScroll.Height)
                        {
                            vTop = theVScroll.Height - vRect.Bottom - HBorder; 
                        }
                        if(vTop + vRect.Top < 0)
                        {
                            vTop = -vRect.Top;
                        }
                        theVScroll.Value = Math.Min(-vTop, theVScroll.Maximum);
                    }
                    else
                    {
                        // Without a found item the current offset is kept, capped to the new range
                        // after a zoom change.
                        theVScroll.Value = Math.Min(theVScroll.Value, theVScroll.Maximum);
                    }
                }

                // Horizontal counterpart of the vertical calculation, using the widths and
                // WBorder.
                if(thePage.Width + WBorder <= theHScroll.Width)
                {
                    theHScroll.Maximum = 0;
                    theHScroll.LargeChange = 0;
                    theHScroll.SmallChange = 0;
                    theHScroll.Value = 0;
                }
                else
                {
                    theHScroll.Maximum = Math.Max(0, thePage.Width - (theHScroll.Width-WBorder));
                    theHScroll.LargeChange =Math.Max(1, Convert.ToInt32(Math.Truncate((theHScroll.Width - WBorder) / 3.0)));
                    if(theHScroll.LargeChange == 0) theHScroll.LargeChange = theHScroll.Maximum;
                    theHScroll.SmallChange = Math.Max(1, Convert.ToInt32(Math.Truncate(theHScroll.LargeChange / 3.0)));
                    theHScroll.Maximum += theHScroll.LargeChange;
                    if(aFoundIndex >= 0)
                    {
                        int vLeft = thePage.Left - HalfWBorder;
                        if(vLeft + vRect.Right > theHScroll.Width)
                        {
                            vLeft = theHScroll.Width - vRect.Right - WBorder; 
                        }
                        if(vLeft + vRect.Left < 0)
                        {
                            vLeft = -vRect.Left;
                        }
                        theHScroll.Value = Math.Min(-vLeft, theHScroll.Maximum);
                    }
                    else
                    {
                        theHScroll.Value = Math.Min(theHScroll.Value, theHScroll.Maximum);
                    }
                }
                // Places the page explicitly, because assigning a Value equal to the old one
                // raises no ValueChanged event.
                PageTop(theVScroll.Value);
                PageLeft(theHScroll.Value);
            }
        }

        /// <summary>
        /// Переход к указанной странице
        /// </summary>
        private void GoToPageNumber(string aPageNumber)
        {
            // Text such as "2.5" or "-3" passes IsNumeric but makes ToUInt32 throw; the exception
            // is caught and the input is treated as invalid.
            var vPageNo = mCurrentPage;
            var vInvalid = true;
            string vEditValue = aPageNumber;

			if (Information.IsNumeric(vEditValue))
			{
				try
				{
					vPageNo = Convert.ToUInt32(vEditValue);
					if (vPageNo > 0u && vPageNo <= mReport.CountPageInReport())
					{
						vInvalid = false;
					}
				}
				catch
				{
				}

			}
            // An invalid or out-of-range number shows a message and restores the current page
            // number in the box; the same page number does nothing.
            if (vInvalid)
            {
                MessageBox.Show("Указанного номера страницы нет в документе.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				PlacePageNumber32.EditValue = mCurrentPage.ToString();
			}
			else if (vPageNo!=mCurrentPage){
				SetCurrentPage(vPageNo);
			}
		}

		private void RepositoryPlacePageNumber32_Leave(System.Object sender, System.EventArgs e)
        {
            // The page number takes effect when the box loses focus.
            GoToPageNumber(((TextEdit)sender).Text);
        }

        /// <summary>
        /// Only updates which search controls are enabled; mSearchText changes on Enter or when the
        /// box is left.
        /// </summary>
        private void RepositoryPlaceSearchText32_EditValueChanged(object sender, EventArgs e)
        {
            RefreshSearchNavigators(((TextEdit)sender).Text);
        }

        private void theBarManager_EditorKeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Reacts only to the search box, identified by its repository item name, and only in
            // idle mode.
            if (((BarManager)sender).ActiveEditItemLink.Edit.Name == "RepositoryPlaceSearchText32")
            {
                if (fBusyMode != EnBusyMode.bmIdle)
                {
                    return;
                }

                switch (e.KeyCode)
                {
                    case Keys.Return:
                        // Enter takes the editor's text and resets the hit index to -1, so the
                        // search starts at the first item of the current page and goes down.
                        mSearchText = ((Control)((BarManager)sender).ActiveEditor).Text;
                        mSeachedItemIndex = -1;
                        SearchText("Down");
                        break;
                }
            }
        }

        private void RepositoryPlaceSearchText32_Leave(object sender, EventArgs e)
        {
            // New text clears the previous hit, so the next F3 starts from the top of the current
            // page.
            if (mSearchText != ((TextEdit)sender).Text)
            {
                mSearchText = ((TextEdit)sender).Text;
                mSeachedItemIndex = -1;
            }
        }

        /// <summary>
        /// ValueChanged covers values set in code, and Scroll uses e.NewValue so the page follows
        /// the thumb while it is being dragged.
        /// </summary>
        private void theVScroll_ValueChanged(object sender, EventArgs e)
        {
            PageTop(((ScrollBarBase)sender).Value);
        }

        private void theVScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            PageTop(e.NewValue);
        }

        private void theHScroll_ValueChanged(object sender, EventArgs e)
        {
            PageLeft(((ScrollBarBase)sender).Value);
        }

        private void theHScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            PageLeft(e.NewValue);
        }

        /// <summary>
        /// A page that fits is centred: bar 600 and page 400 give a top of 100. Otherwise the top
        /// is half a border minus the scroll value, so value 540 with border 17 gives 8 - 540 =
        /// -532. The right shadow starts one shadow width below the page top and the bottom shadow
        /// sits right under the page.
        /// </summary>
        private void PageTop(int aScrollNewValue)
        {
            int vTop;
            if(thePage.Height+HBorder <= theVScroll.Height)
            {
                vTop = Convert.ToInt32(Math.Truncate((theVScroll.Height-thePage.Height)/2.0));
            }
            else
            {
                vTop = Convert.ToInt32(Math.Truncate(HBorder / 2.0)) - aScrollNewValue;
            }
            thePage.Top = theVScroll.Top + vTop;
			theShadowRight.Top = thePage.Top + theShadowRight.Width;
			theShadowBottom.Top = thePage.Top + thePage.Height;
        }

        /// <summary>
        /// The page is centred when page plus border is narrower than the bar; otherwise its left
        /// edge is half a border minus theHScroll.Value. The shadows are placed the same way as in
        /// PageTop.
        /// </summary>
        private void PageLeft(int aScrollNewValue)
        {
            int vLeft;
            if(thePage.Width + WBorder < theHScroll.Width)
            {
                vLeft = Convert.ToInt32(Math.Truncate((theHScroll.Width-thePage.Width)/2.0));
            }
            else
            {
                vLeft = Convert.ToInt32(Math.Truncate(WBorder / 2.0)) - theHScroll.Value;
            }
            thePage.Left = theHScroll.Left + vLeft;
			theShadowRight.Left = thePage.Left + thePage.Width;
			theShadowBottom.Left = thePage.Left + theShadowBottom.Height;
        }

        #endregion

        #region Визуализация его активности

        /// <summary>
        /// The mode toggles are updated first. Idle enables the commands and recomputes the page
        /// and search navigators. Printing and searching disable every command; only printing shows
        /// the cancel button. Refresh paints the new state at once because the work that follows
        /// runs on the UI thread.
        /// </summary>
        private void SetBusyMode(EnBusyMode aValue)
        {
            FitAll32.Down = mModeView == 1;
            FitWidth32.Down = mModeView == 2;
            Scale10032.Down = mModeView == 3;
            switch (aValue)
            {
                case EnBusyMode.bmIdle:
                    FitAll32.Enabled = true;
                    FitWidth32.Enabled = true;
                    Scale10032.Enabled = true;
                    DropDownPage32.Enabled = true;
                    Print32.Enabled = true;
                    Tiff32.Enabled = false;
                    Pdf32.Enabled = true;
                    RefreshPageNavigators();
                    RefreshSearchNavigators(mSearchText);
                    theProgressBar.Visibility = BarItemVisibility.Never;
                    theCancelPrinting.Visible = false;
                    this.Refresh();
                    break;
                case EnBusyMode.bmPrinting:
                    FitAll32.Enabled = false;
                    FitWidth32.Enabled = false;
                    Scale10032.Enabled = false;
                    PageHome32.Enabled = false;
                    PageUp32.Enabled = false;
                    DropDownPage32.Enabled = false;
                    PageDown32.Enabled = false;
                    PageEnd32.Enabled = false;
                    PlaceSearchText32.Enabled = false;
                    SearchDown32.Enabled = false;
                    SearchUp32.Enabled = false;
                    Print32.Enabled = false;
                    Tiff32.Enabled = false;
                    Pdf32.Enabled = false;
                    PlacePageNumber32.Enabled = false;
                    theProgressBar.Visibility = BarItemVisibility.Always;
                    theCancelPrinting.Visible = true;
                    this.Refresh();
                    break;
                case EnBusyMode.bmSearching:
                    FitAll32.Enabled = false;
                    FitWidth32.Enabled = false;
                    Scale10032.Enabled = false;
                    PageHome32.Enabled = false;
                    PageUp32.Enabled = false;
                    DropDownPage32.Enabled = false;
                    PageDown32.Enabled = false;
                    PageEnd32.Enabled = false;
                    PlaceSearchText32.Enabled = false;
                    SearchDown32.Enabled = false;
                    SearchUp32.Enabled = false;
                    Print32.Enabled = false;
                    Tiff32.Enabled = false;
                    Pdf32.Enabled = false;
                    PlacePageNumber32.Enabled = false;
                    theProgressBar.Visibility = BarItemVisibility.Always;
                    this.Refresh();
                    break;
            }
            // The new mode is stored last, so the navigator refresh above still runs under the
            // previous mode.
            fBusyMode = aValue;
        }

        /// <summary>
        /// The range runs from 0 to the page count, so each finished page is one step.
        /// </summary>
        private void SearchingStart(Int32 aStepsCount)
        {
            theRepositoryItemProgressBar.Minimum = 0;
            theRepositoryItemProgressBar.Maximum = aStepsCount;
            theRepositoryItemProgressBar.Step = aStepsCount;
            theProgressBar.EditValue = 0;
        }

        private void SearchingStep(Int32 aStep)
        {
            // The value is capped at Maximum, and DoEvents keeps the window painting while the
            // search loop runs on the UI thread.
            theProgressBar.EditValue = Math.Min(aStep, theRepositoryItemProgressBar.Maximum);
            Application.DoEvents();
        }

        /// <summary>
        /// True only during printing or PDF export started from this window; in any other mode the
        /// report callbacks leave the UI alone.
        /// </summary>
        private bool IsPrintingEventsListening()
        {
            //Обновление индикации прогресса и взаимодействия пользователя 
            //с элементами управления окна просмотра разрешено только 
            //при динамическом подключении и отключении обработчиков событий Report-а
            return fBusyMode == EnBusyMode.bmPrinting;
        }

        /// <summary>
        /// Sets the progress range from the step count the report announces and restarts the bar at
        /// 0.
        /// </summary>
        private void mReport_OnPrintingStart(OtherShared.EnPaintDeviceType aDeviceType, int aStepsCount)
        {
            if (IsPrintingEventsListening())
            {
                theRepositoryItemProgressBar.Minimum = 0;
                theRepositoryItemProgressBar.Maximum = aStepsCount;
                theRepositoryItemProgressBar.Step = aStepsCount;
                theProgressBar.EditValue = 0;
            }
        }

        /// <summary>
        /// Each reported step moves the bar, capped at Maximum, and DoEvents lets clicks such as
        /// the cancel button be processed during printing.
        /// </summary>
        private void mReport_OnPrintingProgressStep(int aStep)
        {
            if (IsPrintingEventsListening())
            {
                theProgressBar.EditValue = Math.Min(aStep, theRepositoryItemProgressBar.Maximum);
                Application.DoEvents();
            }
        }

        #endregion     
        
        /// <summary>
        /// DoEvents comes first so that a pending click on the cancel button is handled before
        /// fCancelPressed is read back into the report.
        /// </summary>
        private void mReport_OnPrintingIsCancelPressed(ref bool rCancel)
        {
            //Пользователь мог не утерпеть и нажать "Отмена" ещё до того, как все обработчики событий отключатся
            //Поэтому вклиниваемся сначала здесь, чтобы выяснить, какое будет состояние у процесса печати в целом
            if(IsPrintingEventsListening())
            {
                //Обрабатываем обстановку "после нажатия пользователем кнопки Отмена"
                //в окне просмотра, ведь мы только-только тут начали печатать...
                Application.DoEvents();
                //Быстро передаем результат нажатия кнопки "Отмена"
                rCancel = fCancelPressed;
            }
        }

        /// <summary>
        /// The report's abort message goes to the status bar label.
        /// </summary>
        private void mReport_OnPrintingAborted(string aMessage)
        {
            if (IsPrintingEventsListening()) 
			{
			    SetStatusText(aMessage);
            }
        }

        /// <summary>
        /// Completion needs no handling here; PrintDoc and ExportToPdfByAPI set the status text
        /// after the report call returns.
        /// </summary>
        private void mReport_OnPrintingCompleted()
        {
            
        }
        
        #endregion        
        
        #region BarManager
        
        /// <summary>
        /// Items are dispatched by name minus the last two characters, so "PageHome32" becomes
        /// "PageHome". Items without that suffix, such as Zoom, match no case. No busy check is
        /// made here because SetBusyMode disables these buttons while working.
        /// </summary>
        private void theBarManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (Strings.Left(e.Item.Name, e.Item.Name.Length - 2))
            {
                case "FitAll":
                    {
                        SetScale(1);
                        break;
                    }

                case "FitWidth":
                    {
                        SetScale(2);
                        break;
                    }

                case "Scale100":
                    {
                        SetScale(3);
                        break;
                    }

                case "PageHome":
                    {
                        SetCurrentPage(1u);
                        break;
                    }

                case "PageUp":
                    {
                        SetCurrentPage(Math.Max(mCurrentPage - 1u, 1u));
                        break;
                    }

                case "DropDownPage":
                    {
                        // Opens the page list just below the button, aligned with its left screen
                        // edge.
                        thePopupControlContainer.ShowPopup(new Point(e.Item.Links[0].ScreenBounds.Location.X, (e.Item.Links[0].ScreenBounds.Location.Y + e.Item.Links[0].ScreenBounds.Size.Height)));
                        break;
                    }

                case "PageDown":
                    {
                        SetCurrentPage(Math.Min(mCurrentPage + 1u, mReport.CountPageInReport()));
                        break;
                    }

                case "PageEnd":
                    {
                        SetCurrentPage(mReport.CountPageInReport());
                        break;
                    }

                case "SearchDown":
                    {
                        SearchText("Down");
                        break;
                    }

                case "SearchUp":
                    {
                        SearchText("Up");
                        break;
                    }

                case "Print":
                    {
                        PrintDoc();
                        break;
                    }

                case "Tiff":
                    {
                        ExportToTiff();
                        break;
                    }

                case "Pdf":
                    {
                        ExportToPdfByAPI();
                        break;
                    }
            }
        }
        #endregion

        #region "theListBoxControl"

        private void theListBoxControl_DoubleClick(object sender, EventArgs e)
        {
            // The list index plus one is the page number, then the popup is closed.
            SetCurrentPage((uint)(theListBoxControl.SelectedIndex + 1));
            ((DevExpress.XtraBars.PopupControlContainer)DropDownPage32.DropDownControl).HidePopup();
        }

        private void theListBoxControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the page list works like a double-click: it opens the selected page and
            // closes the popup, in idle mode only.
            if(fBusyMode != EnBusyMode.bmIdle) return;
            bool Shift = e.Shift;
            bool Alt = e.Alt;
            bool Control = e.Control;
            if (!Shift && !Control && !Alt)
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        SetCurrentPage((uint)(theListBoxControl.SelectedIndex + 1));
                        ((DevExpress.XtraBars.PopupControlContainer)DropDownPage32.DropDownControl).HidePopup();
                        break;
                }
            }
        }

        #endregion

        #region "mnuView_Mode_ ..."

        public PreViewXtra()
        {
            // The wheel handler is attached here, and the designer's status text is cleared so the
            // bar starts empty.
            InitializeComponent();
            this.MouseWheel += PreViewXtra_MouseWheel;
            theTB32.BeginUpdate();
            theTB32.OptionsBar.DrawDragBorder = false;
            theTB32.OptionsBar.DrawBorder = false;
            theTB32.EndUpdate();
            DropDownPage32.ButtonStyle = BarButtonStyle.DropDown;
            DropDownPage32.ActAsDropDown = true;
            theBarManager.AllowShowToolbarsPopup = false;
            theBarManager.AllowCustomization = false;
            theStatusBar.OptionsBar.DrawSizeGrip = true;
            SetStatusText("");
        }

        private void PreViewXtra_MouseWheel(object sender, MouseEventArgs e)
        {
            if(fBusyMode != EnBusyMode.bmIdle) return;
            Int32 vNumberOfStepToMove;
            Int32 vTotalScrollValue;
            bool Shift = (ModifierKeys & Keys.Shift) == Keys.Shift;
            bool Alt = (ModifierKeys & Keys.Alt) == Keys.Alt;
            bool Control = (ModifierKeys & Keys.Control) == Keys.Control;
            if (!Shift && !Control && !Alt)
            {
                // A plain wheel scrolls vertically by MouseWheelScrollLines times SmallChange per
                // 120 units of delta: one notch up with 3 lines and SmallChange 64 moves up 192.
                // When the page fits, SmallChange is 0 and nothing moves.
                vNumberOfStepToMove = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
                vTotalScrollValue = vNumberOfStepToMove * theVScroll.SmallChange;
                if (vTotalScrollValue > 0)
                {
                    theVScroll.Value = Math.Max(0, theVScroll.Value - vTotalScrollValue);
                }
                else if (vTotalScrollValue < 0)
                {
                    // Scrolling down is clamped at Maximum - LargeChange, the bottom of the page.
                    theVScroll.Value = Math.Min(theVScroll.Value - vTotalScrollValue, theVScroll.Maximum - theVScroll.LargeChange);
                }
            }
            else if(Shift && !Control && !Alt)
            {
                // Shift with the wheel scrolls horizontally in the same way.
                vNumberOfStepToMove = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
                vTotalScrollValue = vNumberOfStepToMove * theHScroll.SmallChange;
                if (vTotalScrollValue > 0)
                {
                    theHScroll.Value = Math.Max(0, theHScroll.Value - vTotalScrollValue);
                }
                else if (vTotalScrollValue < 0)
                {
                    theHScroll.Value = Math.Min(theHScroll.Value - vTotalScrollValue, theHScroll.Maximum - theHScroll.LargeChange);
                }
            }
            else if(!Shift && !Control && Alt)
            {
                vNumberOfStepToMove = e.Delta / 120;
                // Alt with the wheel turns one page per two notches in one direction; wheel up
                // goes to the previous page.
                mNumberOfStepToMove = mNumberOfStepToMove + vNumberOfStepToMove;
                vTotalScrollValue = (mNumberOfStepToMove / 2);
                if (vTotalScrollValue > 0)
                {
                    SetCurrentPage(Math.Max(mCurrentPage - 1u, 1u));
                    mNumberOfStepToMove = 0;
                }
                else if (vTotalScrollValue < 0)
                {
                    SetCurrentPage(Math.Min(mCurrentPage + 1u, mReport.CountPageInReport()));
                    mNumberOfStepToMove = 0;
                }
            }
            else if(!Shift && Control)
            {
                if(!Alt)
                {
                    // Ctrl with the wheel zooms by cScaleMin per two notches and switches to free
                    // zoom; Ctrl+Alt does nothing.
                    vNumberOfStepToMove = e.Delta / 120;
                    mNumberOfStepToMove = mNumberOfStepToMove + vNumberOfStepToMove;
                    vTotalScrollValue = (mNumberOfStepToMove / 2);
                    if (vTotalScrollValue > 0)
                    {
                        // Starts from the scale currently shown, so fit-whole-page at 51.9% goes
                        // to Truncate(61.9) = 61.
                        SetScale(0, Math.Truncate(Math.Min(GetScale() + cScaleMin, cScaleMax)));
                        mNumberOfStepToMove = 0;
                    }
                    else if (vTotalScrollValue < 0)
                    {
                        SetScale(0, Math.Truncate(Math.Max(GetScale() - cScaleMin, cScaleMin)));
                        mNumberOfStepToMove = 0;
                        }
                    }
            }
        }

        #endregion

        private void thePopupControlContainer_Popup(object sender, EventArgs e)
        {
            // Focus is moved to the list through BeginInvoke, so it happens after the popup has
            // finished opening.
            this.BeginInvoke(new MethodInvoker(() => { theListBoxControl.Focus(); }));           
            // Selects the current page in the list, or the first entry when the current page is
            // past the list's end or no page is shown.
            if (mCurrentPage > 0u && mCurrentPage <= theListBoxControl.Items.Count)
            {
				theListBoxControl.SelectedIndex=(Int32)mCurrentPage - 1;
            }
            else
            {
				theListBoxControl.SelectedIndex= 0;
            }            
        }

        private void Zoom_EditValueChanged(object sender, EventArgs e)
        {
            // Any trackbar change, including one set from code in SetScale, switches to free zoom
            // at that value.
            SetScale(0, Convert.ToDouble(Zoom.EditValue));
        }

        private void thePage_Paint(object sender, PaintEventArgs e)
        {
            // Draws a thin black border around the page on every paint, then the red frame around
            // a found item with a pen scaled by the zoom.
            e.Graphics.DrawRectangle(new Pen(Color.Black, 1), new System.Drawing.Rectangle(new Point(0, 0), new Size(thePage.Width - 1, thePage.Height - 1)));
            if (mSeachedItemIndex >= 0)
            {
                double vScale = GetScale() / 100d;
                //Будем рисовать рамку жирнее
                Int32 vWidth = Convert.ToInt32(cPenWidth * vScale);
                e.Graphics.DrawRectangle(new Pen(Color.Red, vWidth), SeachedRect(vScale));
            }
        }

        /// <summary>
        /// The item's rectangle in page units is the page margin plus the item position plus the
        /// item's inner margin, scaled and then moved outward by the pen width. With margins
        /// summing to 120 at scale 1.5 the pen is 2, so the left edge is 180 - 2 = 178; the size is
        /// the item size minus its inner margins, scaled, plus the pen width.
        /// </summary>
        private Rectangle SeachedRect(double aScale)
        {
            Rectangle Result;
            if (mSeachedItemIndex >= 0)
            {
                TPrintable vFoundedPrintable = mPage[mSeachedItemIndex];
                //Будем рисовать рамку жирнее
                Int32 vWidth = Convert.ToInt32(cPenWidth * aScale);
                Result = new Rectangle(new Point(Convert.ToInt32((mPage.LeftMargin + vFoundedPrintable.Left + vFoundedPrintable.LeftMargin) * aScale) - vWidth, Convert.ToInt32((mPage.TopMargin + vFoundedPrintable.Top + vFoundedPrintable.TopMargin) * aScale) - vWidth), new Size(Convert.ToInt32((vFoundedPrintable.Width - vFoundedPrintable.LeftMargin - vFoundedPrintable.RightMargin) * aScale) + vWidth, Convert.ToInt32((vFoundedPrintable.Height - vFoundedPrintable.TopMargin - vFoundedPrintable.BottomMargin) * aScale) + vWidth));
            }
            else
            {
                // With no hit an empty rectangle is returned; RecalcScroll uses it only when a
                // found index is given.
                Result = new Rectangle();
            }

            return Result;
        }

        /// <summary>
        /// Делает текущей
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void PreViewXtra_Load(object sender, EventArgs e)
        {
            // Brings the dialog to the foreground as soon as it loads.
            this.Activate();
        }
    }
#endregion
}
//~.PreViewXtra
