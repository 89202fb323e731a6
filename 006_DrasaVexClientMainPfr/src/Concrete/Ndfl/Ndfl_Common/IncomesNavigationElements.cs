/*
 * Customises a DevExpress navigation pane so that its buttons get extra room and its pages show a
 * header with buttons but no caption text. The pane's factory overrides chain into the custom
 * types: CreateButtonsPanel leads to a view info whose CreateButtonInfo builds
 * IncomesBaseButtonInfo, and CreateNewPage builds IncomesNavigationPage, whose view info lays out
 * the page header in CalcNC.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors.ButtonPanel;
using System.Drawing;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Animation;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.Utils.Controls;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_Common
{
    [ToolboxItem(true)]
    internal class IncomesNavigationPane : NavigationPane
    {
        protected override ButtonsPanel CreateButtonsPanel() { return new IncomesNavigationPaneButtonsPanel(this); }

        public override NavigationPageBase CreateNewPage()
        {
            var ret = new IncomesNavigationPage();
            return ret;
        }

    }

    public class IncomesNavigationPaneButtonsPanel : NavigationPaneButtonsPanel
    { 
        public IncomesNavigationPaneButtonsPanel(DevExpress.XtraEditors.ButtonPanel.IButtonsPanelOwner aOwner)
            : base(aOwner)
        {
        }
        protected override DevExpress.XtraEditors.ButtonPanel.IButtonsPanelViewInfo CreateViewInfo()
        {
            return new IncomesNavigationPaneButtonsPanelViewInfo(this);
        }


    }


    public class IncomesNavigationPaneButtonsPanelViewInfo : DevExpress.XtraBars.Navigation.NavigationPaneButtonsPanelViewInfo
    {
        public IncomesNavigationPaneButtonsPanelViewInfo(IButtonsPanel aPanel)
            : base(aPanel)
        { 
        }

        protected override DevExpress.XtraEditors.ButtonPanel.BaseButtonInfo CreateButtonInfo(DevExpress.XtraEditors.ButtonPanel.IBaseButton aButton)
        {
            // Buttons are drawn rotated when the pane lists its items vertically; the panel's
            // owner must be a NavigationPane for this cast to work.
            var ret = new IncomesBaseButtonInfo(aButton, ((Panel.Owner as NavigationPane).ItemOrientation == Orientation.Vertical));
            return ret;
        }
    }

    public class IncomesBaseButtonInfo : DevExpress.XtraEditors.ButtonPanel.BaseButtonInfo
    {
        public IncomesBaseButtonInfo(IBaseButton aButton, bool aVerticalRotated = false):base(aButton, aVerticalRotated)
        { 
        }
        protected override System.Drawing.Size GetContentSize(System.Drawing.Size aTextSize, System.Drawing.Size aImageSize, int aInterval, System.Drawing.Size aMinSize)
        {
            var ret = base.GetContentSize(aTextSize, aImageSize, aInterval, aMinSize);
            // Pads whatever size the base computes, so a base content size of 80 by 24 becomes 120
            // by 84.
            return new System.Drawing.Size(ret.Width + 40, ret.Height + 60);
        }
    }



    internal class IncomesNavigationPage : NavigationPage
    {
        public IncomesNavigationPage()
            : base()
        {
        }
        protected override NavigationPageViewInfo CreateViewInfo()
        {
            var vi = new IncomesNavigationPageViewInfo(this);
            return vi;
        }
    }

    internal class IncomesNavigationPageViewInfo : NavigationPageViewInfo
    {
        public IncomesNavigationPageViewInfo(INavigationPage aOwner)
            : base(aOwner)
        {
        }
        protected override Size CalcTextSize(Graphics g, Rectangle aClientBounds)
        {
            // Returning an empty size hides the page caption text and gives it zero height, so the
            // header height in CalcNC comes from the buttons panel alone.
            return Size.Empty;
        }

        public override void CalcNC(Graphics G, Rectangle aBounds, ObjectPainter aPainter)
        {
            // A page being disposed gets no layout pass.
            if (Owner.IsDisposing) return;
            if (Owner is NavigationPage)
            {
                var ownerPage = Owner as NavigationPage;
                Bounds = aBounds;
                var nFrame = Owner.Parent as INavigationFrame;
                // With no parent frame the layout is treated as left to right.
                var rightToLeft = nFrame != null && nFrame.IsRightToLeftLayout();
                ownerPage.ButtonsPanel.ViewInfo.SetDirty();
                ownerPage.ButtonsPanel.BeginUpdate();

                // In a right-to-left layout the buttons sit at the left edge, otherwise at the
                // right edge.
                if (rightToLeft)
                {
                    ownerPage.ButtonsPanel.RightToLeft = true;
                    ownerPage.ButtonsPanel.ContentAlignment = ContentAlignment.MiddleLeft;
                }
                else
                {
                    ownerPage.ButtonsPanel.RightToLeft = false;
                    ownerPage.ButtonsPanel.ContentAlignment = ContentAlignment.MiddleRight;
                }

                ownerPage.ButtonsPanel.CancelUpdate();

                var nPainter = aPainter as NavigationPagePainter;

                if (Owner is NavigationPage)
                {
                    // aPainter must be a NavigationPagePainter, because its default caption
                    // appearance is read here and the painter is used again for the client bounds.
                    AppearanceHelper.Combine(PaintAppearance, new AppearanceObject[] { (Owner as NavigationPage).Properties.ActualAppearanceCaption }, nPainter.DefaultAppearanceCaption);
                }
                // Text direction follows IsRightToLeft, a separate flag from the
                // IsRightToLeftLayout check used for the buttons.
                PaintAppearance.TextOptions.RightToLeft = (nFrame != null && nFrame.IsRightToLeft());
                if (PaintAppearance.TextOptions.HAlignment == HorzAlignment.Default)
                    PaintAppearance.TextOptions.HAlignment = HorzAlignment.Near;

                // Custom header buttons are merged in before measuring, so the minimum height
                // accounts for them.
                ownerPage.ButtonsPanel.Buttons.Merge(ownerPage.CustomHeaderButtons);
                int buttonsPanelMinHeight = ownerPage.ButtonsPanel.ViewInfo.CalcMinSize(G).Height;
                Rectangle cRect = aPainter.GetObjectClientRectangle(this);
                Size textSize = CalcTextSize(G, cRect);
                // The header row height is the larger of the buttons panel's minimum height and
                // the text height; since the text height is zero, a minimum of 32 gives a 32-pixel
                // row.
                cRect = new Rectangle(cRect.Location, new Size(cRect.Width, Math.Max(buttonsPanelMinHeight, textSize.Height)));
                // With an empty caption, CaptionBounds.Bottom and Height are both zero, so the
                // background below covers the page's full height.
                CaptionBounds = Rectangle.Empty;

                // BUTTONS PANEL: Setting Bounds

                ownerPage.ButtonsPanel.ViewInfo.SetDirty();
                ownerPage.ButtonsPanel.ViewInfo.Calc(G, cRect);
                // What remains after the buttons panel goes to the text: a 300-wide row with a
                // 90-wide panel leaves 210.
                cRect.Width -= ownerPage.ButtonsPanel.ViewInfo.Bounds.Width;
                if (rightToLeft)
                {
                    // In right-to-left layout the panel occupies the left part, so the text area
                    // starts after it.
                    cRect.X += ownerPage.ButtonsPanel.ViewInfo.Bounds.Width;
                    cRect.Width += 0;
                }

                textSize.Width = cRect.Width;
                // The text area is centred in the remaining width and has zero height.
                this.TextBounds = PlacementHelper.Arrange(textSize, cRect, ContentAlignment.MiddleCenter);
                this.BackgroundBounds = new Rectangle(aBounds.X, CaptionBounds.Bottom, aBounds.Width, aBounds.Height - CaptionBounds.Height);
                ClientBounds = GetBackgroundObjectClientRectangle(nPainter, this.BackgroundBounds);
            }
            else
            {
                // Owners that are not NavigationPage instances are laid out without a caption by
                // the base routine.
                CalcNCWithoutCaption(G, aBounds, aPainter);
            }
        }
    }

}
