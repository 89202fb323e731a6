/*
 * User control that paints an Icon at a chosen size from its top-left corner. Setting Image or
 * IconSize throws away the cached resized copy and requests a repaint; OnPaint then builds a new
 * copy on demand through EnsureResizedIconCreated and draws it. A width or height of zero or less
 * in IconSize falls back to the source icon's own dimension. In design mode a dashed border marks
 * the control's bounds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DrasaVex.Client.UserInterface
{
    using System.ComponentModel;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Lets the control appear in the designer toolbox.
    /// </summary>
    [ToolboxItem(true)]
    public class OiIconBox : XtraUserControl
    {
        /// <summary>
        /// Source icon set by the caller; the control never disposes it.
        /// </summary>
        private Icon fIcon;
        /// <summary>
        /// Resized copy owned by the control; ClearResizedIcon disposes it before replacing it.
        /// </summary>
        private Icon fResizedIcon;
        private Size fIconSize;
        /// <summary>
        /// Size the cached copy was built at, after the fallback for zero or negative dimensions;
        /// EnsureResizedIconCreated compares it with fIconSize.
        /// </summary>
        private Size fResizedSize = new Size();
        private IContainer components;

        #region Initialization

        public OiIconBox()
        {
            // Not selectable, so the control does not take focus.
            SetStyle(ControlStyles.Opaque | ControlStyles.Selectable, false); // try to be invisible
            // Lets the transparent back color set in InitializeComponent be accepted.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true); // try to be invisible
            // Matches the DefaultValue attribute on IconSize and the control's DefaultSize.
            this.fIconSize = new Size(32,32);
            base.TabStop = false;
            this.InitializeComponent();
        }

        protected override void Dispose(bool aDisposing)
        {
            // Clean up any resources being used.
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    if (fResizedIcon != null)
                    {
                        fResizedIcon.Dispose();
                        fResizedIcon = null;
                    }
                }
            }
            base.Dispose(aDisposing);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every set clears the cache and repaints, even when the same icon is assigned again.
        /// </summary>
        [DefaultValue(null)]
        public Icon Image
        {
            get { return fIcon; }
            set { fIcon = value; IconChanged(); }
        }

        /// <summary>
        /// A zero or negative dimension means the icon's own width or height is used.
        /// </summary>
        [DefaultValue(typeof(Size), "32, 32")]
        public Size IconSize
        {
            get { return fIconSize; }
            set { fIconSize = value; IconChanged(); }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Initial control size; the icon is drawn at IconSize rather than at the control's size,
        /// so a larger icon is clipped to the client area.
        /// </summary>
        protected override Size DefaultSize
        {
            get { return new Size(32, 32); }
        }

        #endregion

        #region Support routines

        /// <summary>
        /// Clearing before invalidating ensures the next paint rebuilds the icon at the current
        /// settings.
        /// </summary>
        private void IconChanged()
        {
            // invalidate existing (now out-of-date) resized icon
            ClearResizedIcon();
            // force redraw
            this.Invalidate();
        }

        private void RefreshControl()
        {
            this.Invalidate();
        }

        /// <summary>
        /// Disposes the cached copy and nulls the field so EnsureResizedIconCreated knows it must
        /// rebuild.
        /// </summary>
        private void ClearResizedIcon()
        {
            if (fResizedIcon != null)
            {
                fResizedIcon.Dispose();
                fResizedIcon = null;
            }
        }

        #endregion

        #region Events

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e); // let base draw background
            if (e.Graphics != null)
            {
                if (this.DesignMode)
                {
                    ControlPaint.DrawBorder(e.Graphics, 
                                           this.ClientRectangle, 
                                           Color.Gray,
                                           ButtonBorderStyle.Dashed);
                }
                if (this.fIcon != null)
                {
                    EnsureResizedIconCreated();
                    // Draws only when a copy exists and both dimensions are positive.
                    if ((this.fResizedIcon != null) && (this.fResizedSize.Width > 0) && (this.fResizedSize.Height > 0))
                    {
                        // Anchored at the origin, not centered.
                        var rect = new Rectangle(0, 0, this.fResizedSize.Width, this.fResizedSize.Height);
                        e.Graphics.DrawIcon(this.fResizedIcon, rect);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds a new resized copy when none exists or when the requested size differs from the
        /// cached one. For example, IconSize (0, 48) with a 32×32 source gives a copy sized (32,
        /// 48).
        /// </summary>
        private void EnsureResizedIconCreated()
        {
            if (this.fIcon == null)
                return;
            if ((this.fResizedIcon != null) && (this.fIconSize == this.fResizedSize))
            {
                // already created with exactly the right size. We'll use it.
                return;
            }
            // must create new
            ClearResizedIcon();
            this.fResizedSize = this.fIconSize;
            if (this.fResizedSize.Width <= 0)
                this.fResizedSize.Width = this.fIcon.Width;
            if (this.fResizedSize.Height <= 0)
                this.fResizedSize.Height = this.fIcon.Height;
            // The Icon(Icon, Size) constructor picks the image in the source that best matches the
            // requested size.
            this.fResizedIcon = new Icon(this.fIcon, this.fResizedSize);
        }

        /// <summary>
        /// Sets a transparent DevExpress back color and font-based autoscaling; ResumeLayout(false)
        /// skips an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // this
            //
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(6, 13);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = nameof(OiIconBox);
            this.ResumeLayout(false);
        }
    }
}
