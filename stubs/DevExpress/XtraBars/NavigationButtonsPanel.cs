// Stand-in for DevExpress WinForms (XtraEditors.ButtonPanel, XtraBars.Navigation): the header buttons panel of a
// navigation page and the page's caption layout, written from the callers: buttons are measured and laid out in a row.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraEditors.ButtonPanel
{
    public interface IBaseButton { string Caption { get; } Image Image { get; } bool Visible { get; } }
    public interface IButtonsPanelOwner { }
    public interface IButtonsPanel { IButtonsPanelOwner Owner { get; } BaseButtonCollection Buttons { get; } bool RightToLeft { get; } ContentAlignment ContentAlignment { get; } }
    public interface IButtonsPanelViewInfo { Rectangle Bounds { get; } void SetDirty(); Size CalcMinSize(Graphics g); void Calc(Graphics g, Rectangle bounds); }

    public class BaseButton : IBaseButton
    {
        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class BaseButtonCollection : Collection<IBaseButton>
    {
        /// <summary>Adds the buttons of the other collection that this one does not hold yet.</summary>
        public void Merge(BaseButtonCollection aOther) { if (aOther != null) foreach (var b in aOther.ToList()) if (!Contains(b)) Add(b); }
    }

    public class BaseButtonInfo
    {
        public BaseButtonInfo(IBaseButton button, bool verticalRotated = false) { Button = button; VerticalRotated = verticalRotated; }
        public IBaseButton Button { get; }
        public bool VerticalRotated { get; }
        public Rectangle Bounds { get; set; }
        public const int Interval = 4;

        protected virtual Size GetContentSize(Size textSize, Size imageSize, int interval, Size minSize)
        {
            int w = textSize.Width + imageSize.Width + (textSize.Width > 0 && imageSize.Width > 0 ? interval : 0);
            return new Size(Math.Max(w, minSize.Width), Math.Max(Math.Max(textSize.Height, imageSize.Height), minSize.Height));
        }

        /// <summary>The button's size: its caption and image side by side, turned when the button is rotated.</summary>
        public Size CalcSize(Graphics g, Font font)
        {
            Size text = string.IsNullOrEmpty(Button.Caption) ? Size.Empty : Size.Ceiling(g.MeasureString(Button.Caption, font));
            Size image = Button.Image?.Size ?? Size.Empty;
            Size s = GetContentSize(text, image, Interval, new Size(16, 16));
            return VerticalRotated ? new Size(s.Height, s.Width) : s;
        }
    }

    public class ButtonsPanelViewInfo : IButtonsPanelViewInfo
    {
        BaseButtonInfo[] fButtons;
        public ButtonsPanelViewInfo(IButtonsPanel panel) { Panel = panel; }
        public IButtonsPanel Panel { get; }
        public Rectangle Bounds { get; private set; }
        public BaseButtonInfo[] Buttons => fButtons ?? (fButtons = Panel.Buttons.Where(b => b.Visible).Select(CreateButtonInfo).ToArray());
        public Font Font { get; set; } = System.Windows.Forms.Control.DefaultFont;

        protected virtual BaseButtonInfo CreateButtonInfo(IBaseButton button) => new BaseButtonInfo(button);
        public void SetDirty() { fButtons = null; }

        public Size CalcMinSize(Graphics g)
        {
            var sizes = Buttons.Select(b => b.CalcSize(g, Font)).ToList();
            return new Size(sizes.Sum(s => s.Width), sizes.Count == 0 ? 0 : sizes.Max(s => s.Height));
        }

        /// <summary>Places the buttons in a row at the panel's side of the bounds (the left one when right to left).</summary>
        public void Calc(Graphics g, Rectangle bounds)
        {
            Size min = CalcMinSize(g);
            bool left = Panel.RightToLeft || Panel.ContentAlignment == ContentAlignment.MiddleLeft || Panel.ContentAlignment == ContentAlignment.TopLeft || Panel.ContentAlignment == ContentAlignment.BottomLeft;
            int x = left ? bounds.X : bounds.Right - min.Width;
            Bounds = new Rectangle(x, bounds.Y, Math.Min(min.Width, bounds.Width), bounds.Height);
            foreach (var b in Buttons)
            {
                var s = b.CalcSize(g, Font);
                b.Bounds = new Rectangle(x, bounds.Y + (bounds.Height - s.Height) / 2, s.Width, s.Height);
                x += s.Width;
            }
        }
    }

    public class ButtonsPanel : IButtonsPanel
    {
        IButtonsPanelViewInfo fViewInfo;
        int fLock;
        public ButtonsPanel(IButtonsPanelOwner owner) { Owner = owner; }
        public IButtonsPanelOwner Owner { get; }
        public BaseButtonCollection Buttons { get; } = new BaseButtonCollection();
        public bool RightToLeft { get; set; }
        public ContentAlignment ContentAlignment { get; set; } = ContentAlignment.MiddleRight;
        public IButtonsPanelViewInfo ViewInfo => fViewInfo ?? (fViewInfo = CreateViewInfo());
        public bool IsLockUpdate => fLock > 0;

        protected virtual IButtonsPanelViewInfo CreateViewInfo() => new ButtonsPanelViewInfo(this);
        public void BeginUpdate() { fLock++; }
        public void CancelUpdate() { if (fLock > 0) fLock--; }
        public void EndUpdate() { if (fLock > 0 && --fLock == 0) ViewInfo.SetDirty(); }
    }
}

namespace DevExpress.Utils
{
    public static class PlacementHelper
    {
        /// <summary>A rectangle of the size (cut to the bounds) placed in the bounds by the alignment.</summary>
        public static Rectangle Arrange(Size size, Rectangle bounds, ContentAlignment alignment)
        {
            int w = Math.Min(size.Width, bounds.Width), h = Math.Min(size.Height, bounds.Height);
            int a = (int)alignment, col = (a & 0x111) != 0 ? 0 : (a & 0x222) != 0 ? 1 : 2, row = a < 0x10 ? 0 : a < 0x100 ? 1 : 2;
            return new Rectangle(bounds.X + (bounds.Width - w) * col / 2, bounds.Y + (bounds.Height - h) * row / 2, w, h);
        }
    }
}

namespace DevExpress.XtraBars.Navigation
{
    public class NavigationPaneButtonsPanel : ButtonsPanel
    {
        public NavigationPaneButtonsPanel(IButtonsPanelOwner owner) : base(owner) { }
        protected override IButtonsPanelViewInfo CreateViewInfo() => new NavigationPaneButtonsPanelViewInfo(this);
    }

    public class NavigationPaneButtonsPanelViewInfo : ButtonsPanelViewInfo
    {
        public NavigationPaneButtonsPanelViewInfo(IButtonsPanel panel) : base(panel) { }
    }

    public class NavigationPagePainter : ObjectPainter
    {
        public AppearanceDefault DefaultAppearanceCaption { get; } = new AppearanceDefault(SystemColors.ControlText, SystemColors.Control);
    }

    /// <summary>The page's caption row (text and header buttons) and the client area under it.</summary>
    public class NavigationPageViewInfo : ObjectInfoArgs
    {
        public NavigationPageViewInfo(INavigationPage owner) { Owner = owner as NavigationPageBase; }
        public NavigationPageBase Owner { get; }
        public AppearanceObject PaintAppearance { get; } = new AppearanceObject();
        public Rectangle CaptionBounds { get; set; }
        public Rectangle TextBounds { get; set; }
        public Rectangle BackgroundBounds { get; set; }
        public Rectangle ClientBounds { get; set; }

        protected virtual Size CalcTextSize(Graphics g, Rectangle aClientBounds)
            => Size.Ceiling(g.MeasureString(Owner?.Caption ?? "", PaintAppearance.Font, aClientBounds.Width));

        public virtual void CalcNC(Graphics g, Rectangle aBounds, ObjectPainter aPainter)
        {
            Bounds = aBounds;
            Rectangle c = aPainter.GetObjectClientRectangle(this);
            Size text = CalcTextSize(g, c);
            // The caption row is only as high as the caption text measured with wrapping at the
            // client width, and no header buttons are measured or placed in it, unlike the
            // library's page, which lays its header buttons out in the caption beside the text.
            CaptionBounds = new Rectangle(c.X, c.Y, c.Width, text.Height);
            TextBounds = PlacementHelper.Arrange(text, CaptionBounds, ContentAlignment.MiddleLeft);
            BackgroundBounds = new Rectangle(aBounds.X, CaptionBounds.Bottom, aBounds.Width, aBounds.Bottom - CaptionBounds.Bottom);
            ClientBounds = GetBackgroundObjectClientRectangle(aPainter, BackgroundBounds);
        }

        protected void CalcNCWithoutCaption(Graphics g, Rectangle aBounds, ObjectPainter aPainter)
        {
            Bounds = aBounds;
            CaptionBounds = TextBounds = Rectangle.Empty;
            BackgroundBounds = aBounds;
            ClientBounds = GetBackgroundObjectClientRectangle(aPainter, aBounds);
        }

        protected Rectangle GetBackgroundObjectClientRectangle(ObjectPainter aPainter, Rectangle aBounds)
            => aPainter?.GetObjectClientRectangle(new ObjectInfoArgs { Bounds = aBounds }) ?? aBounds;
    }
}
