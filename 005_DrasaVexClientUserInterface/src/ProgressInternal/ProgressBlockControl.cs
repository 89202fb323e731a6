/*
 * Stacks a caption label, a sub-caption label and a progress bar top to bottom, and can hide each
 * one. Each label's height is set by a chosen number of text rows. The public setters pass a
 * lambda to Stuff.InvokeIfRequired, which calls a matching TS_ method; that method updates the
 * flag fields and calls RebuildLayout. RebuildLayout measures the rows, places the visible parts,
 * stores OptimalHeight, and resizes the control, raising LayoutHeightChanged when the height
 * changes. SetBoundsCore pins the height to OptimalHeight, so only position and width can be set
 * from outside.
 */
using System;
using System.ComponentModel;
using System.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.UserInterface.ProgressInternal
{
    [Designer(typeof(ProgressBlockDesigner))]
    public partial class ProgressBlockControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Design-time support whose selection rules leave out top and bottom sizing. In the
        /// designer the control can only be moved or widened, which matches SetBoundsCore ignoring
        /// any requested height.
        /// </summary>
        internal class ProgressBlockDesigner : ControlDesigner
        {
            public ProgressBlockDesigner()
            {
                this.AutoResizeHandles = true;
            }

            public override SelectionRules SelectionRules
            {
                get { return SelectionRules.Moveable | SelectionRules.LeftSizeable | SelectionRules.RightSizeable; }
            }
        }

        /// <summary>
        /// Raised by RebuildLayout only when it actually changes Height, so a container can re-flow
        /// its children around the new height.
        /// </summary>
        public event EventHandler LayoutHeightChanged;
        protected virtual void OnLayoutHeightChanged()
        {
            EventHandler x = LayoutHeightChanged;
            if (x != null)
                LayoutHeightChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Scale from the 0..1 progress value to the bar's integer positions. It equals
        /// Properties.Maximum set in InitializeComponent, so 1.0 fills the bar and 0.25 gives
        /// position 4096.
        /// </summary>
        private double cMaxProgressValue = 16384;
        /// <summary>
        /// Defaults used by the constructor's first RebuildLayout: all three parts visible and both
        /// labels one row tall.
        /// </summary>
        private bool fCaptionVisible = true;
        private bool fSubCaptionVisible = true;
        private bool fProgressBarVisible = true;
        private int fCaptionRowsCount = 1;
        private int fSubCaptionRowsCount = 1;
        
        public ProgressBlockControl()
        {
            // Set before InitializeComponent because assigning Size there goes through
            // SetBoundsCore, which replaces the height with OptimalHeight. The designer's 150
            // therefore becomes 50 until RebuildLayout computes the real value.
            this.OptimalHeight = 50;

            InitializeComponent();

            this.RebuildLayout();
        }

        /// <summary>
        /// Applies all five settings with a single RebuildLayout, whereas the individual properties
        /// would rebuild once for each change.
        /// </summary>
        public void SetAppearance(
                                      bool aCaptionVisible, int aCaptionRowsCount,
                                      bool aSubCaptionVisible, int aSubCaptionRowsCount,
                                      bool aProgressVisible)
        {
            Stuff.InvokeIfRequired(this,
                () =>
                {
                    this.TS_SetAppearance(aCaptionVisible, aCaptionRowsCount,
                                          aSubCaptionVisible, aSubCaptionRowsCount,
                                          aProgressVisible);
                });
        }
        private void TS_SetAppearance(
                                      bool aCaptionVisible, int aCaptionRowsCount,
                                      bool aSubCaptionVisible, int aSubCaptionRowsCount,
                                      bool aProgressVisible)
        {
            fCaptionVisible = aCaptionVisible;
            // Row counts are passed through LimitToRange with bounds 1 and 10. GetRowsHeight
            // indexes cTestStrings at count minus one, so a count below 1 must not reach it.
            fCaptionRowsCount = Stuff.LimitToRange(aCaptionRowsCount, 1, 10);
            
            fSubCaptionVisible = aSubCaptionVisible;
            fSubCaptionRowsCount = Stuff.LimitToRange(aSubCaptionRowsCount, 1, 10);

            fProgressBarVisible = aProgressVisible;
            
            this.RebuildLayout();
        }

        
        /// <summary>
        /// Total height of the visible parts plus their gaps, with a floor of 10. SetBoundsCore
        /// forces the control to this height.
        /// </summary>
        public int OptimalHeight { get; private set; }

        public bool XCaptionVisible 
        { 
            get { return fCaptionVisible; } 
            set 
            {
                Stuff.InvokeIfRequired(this,
                    () =>
                    {
                        this.TS_SetCaptionVisible(value);
                    });      
            } 
        }
        private void TS_SetCaptionVisible(bool value)
        {
            // An equal value skips the rebuild. After InitAppearance changes the flags without
            // rebuilding, setting the same value here leaves the layout untouched.
            if (value != fCaptionVisible)
            {
                fCaptionVisible = value;
                this.RebuildLayout();
            }
        }

        public bool XSubCaptionVisible 
        { 
            get { return fSubCaptionVisible; } 
            set 
            {
                Stuff.InvokeIfRequired(this,
                    () =>
                    {
                        this.TS_SetSubCaptionVisible(value);
                    });      
            } 
        }
        private void TS_SetSubCaptionVisible(bool value)
        {
            if (value != fSubCaptionVisible)
            {
                fSubCaptionVisible = value;
                this.RebuildLayout();
            }
        }

        public bool XProgressBarVisible 
        { 
            get { return fProgressBarVisible; } 
            set 
            {
                Stuff.InvokeIfRequired(this,
                    () =>
                    {
                        this.TS_SetProgressBarVisible(value);
                    });      
            } 
        }
        private void TS_SetProgressBarVisible(bool value)
        {
            if (value != fProgressBarVisible)
            {
                fProgressBarVisible = value;
                this.RebuildLayout();
            }
        }

        public int XCaptionRowsCount 
        { 
            get { return fCaptionRowsCount; } 
            set 
            {
                Stuff.InvokeIfRequired(this,
                    () =>
                    {
                        this.TS_SetCaptionRowsCount(value);
                    });      
            } 
        }
        private void TS_SetCaptionRowsCount(int value)
        {
            // The comparison uses the raw value before clamping. With a current count of 10,
            // setting 15 still counts as a change, clamps back to 10 and rebuilds with the same
            // height.
            if (value != fCaptionRowsCount)
            {
                fCaptionRowsCount = Stuff.LimitToRange(value, 1, 10);
                this.RebuildLayout();
            }
        }


        public int XSubCaptionRowsCount 
        { 
            get { return fSubCaptionRowsCount; } 
            set 
            {
                Stuff.InvokeIfRequired(this,
                    () =>
                    {
                        this.TS_SetSubCaptionRowsCount(value);
                    });      
            } 
        }
        private void TS_SetSubCaptionRowsCount(int value)
        {
            if (value != fSubCaptionRowsCount)
            {
                fSubCaptionRowsCount = Stuff.LimitToRange(value, 1, 10);
                this.RebuildLayout();
            }
        }


        /// <summary>
        /// Places the visible parts from the top, with 10 pixels after each label and 4 more before
        /// the bar. For example, caption h1, sub-caption h2 and a 24-pixel bar give
        /// h1+10+h2+10+4+24. A bar alone gives 24, and nothing visible gives the floor of 10.
        /// </summary>
        private void RebuildLayout()
        {
            int yOffset = 0;
            int captionHeight = 0;
            int subCaptionHeight = 0;

            if (fCaptionVisible || fSubCaptionVisible)
            {
                // A Graphics object is created only when a label needs measuring, and it is
                // disposed right after.
                using (Graphics g = this.CreateGraphics())
                {
                    if (fCaptionVisible)
                        captionHeight = this.GetRowsHeight(fCaptionRowsCount, g, theCaption.Font);

                    if (fSubCaptionVisible)
                        subCaptionHeight = this.GetRowsHeight(fSubCaptionRowsCount, g, theSubCaption.Font);
                }
            }            
            
            if (fCaptionVisible)
            {
                theCaption.SetBounds(0, yOffset, this.Width, captionHeight, BoundsSpecified.All);
                theCaption.Visible = true;

                yOffset += captionHeight;
                yOffset += 10;
            }
            else
            {
                theCaption.Visible = false;
            }

            if (fSubCaptionVisible)
            {
                theSubCaption.SetBounds(0, yOffset, this.Width, subCaptionHeight, BoundsSpecified.All);
                theSubCaption.Visible = true;

                yOffset += subCaptionHeight;
                yOffset += 10;
            }
            else
            {
                theSubCaption.Visible = false;
            }

            if (fProgressBarVisible)
            {
                // The extra 4 pixels apply only when a label sits above the bar, so a bar shown
                // alone starts at the top.
                if (fCaptionVisible || fSubCaptionVisible)
                    yOffset += 4;

                theProgress.SetBounds(0, yOffset, this.Width, theProgress.Height, BoundsSpecified.All);
                theProgress.Visible = true;

                yOffset += theProgress.Height;
            }
            else
            {
                theProgress.Visible = false;
            }

            this.OptimalHeight = Math.Max(yOffset, 10);

            // Setting Height goes through SetBoundsCore, which reads the OptimalHeight just
            // stored, so the new height sticks. The event fires only on an actual change.
            if (this.Height != OptimalHeight)
            {
                this.Height = OptimalHeight;
                
                OnLayoutHeightChanged();
            }
        }

        /// <summary>
        /// The height of aRowsCount lines of "0" in the label's font at a layout width of 495,
        /// rounded up. It depends only on the font and row count, never on the label's actual text.
        /// </summary>
        private int GetRowsHeight(int aRowsCount, Graphics g, Font aFont)
        {
            return (int)Math.Ceiling(g.MeasureString(cTestStrings[aRowsCount-1], aFont, 495).Height);
        }

        /// <summary>
        /// Entry i holds i+1 lines, so index aRowsCount-1 yields that many rows.
        /// </summary>
        private static readonly string[] cTestStrings = new string[] 
                                                    {
                                                        "0", 
                                                        "0\n0", 
                                                        "0\n0\n0", 
                                                        "0\n0\n0\n0", 
                                                        "0\n0\n0\n0\n0",
                                                        "0\n0\n0\n0\n0\n0",
                                                        "0\n0\n0\n0\n0\n0\n0",
                                                        "0\n0\n0\n0\n0\n0\n0\n0",
                                                        "0\n0\n0\n0\n0\n0\n0\n0\n0",
                                                        "0\n0\n0\n0\n0\n0\n0\n0\n0\n0",
                                                        "0\n0\n0\n0\n0\n0\n0\n0\n0\n0\n0"
                                                    };

        public string CaptionText 
        { 
            get
            {
                return theCaption.Text;
            }
            
            set
            {
                Stuff.InvokeIfRequired(this,
                    () =>
                    {
                        this.TS_SetCaptionText(value);
                    });         
            }
        }
        private void TS_SetCaptionText(string value)
        {
            theCaption.Text = value;
            // Refresh repaints the label immediately. Text changes do not call RebuildLayout, so
            // the label keeps the height set by its row count.
            theCaption.Refresh();
        }

        public string SubCaptionText
        {
            get
            {
                return theSubCaption.Text;
            }

            set
            {
                Stuff.InvokeIfRequired(this,
                    () =>
                    {
                        this.TS_SetSubCaptionText(value);
                    });
            }
        }
        private void TS_SetSubCaptionText(string value)
        {
            theSubCaption.Text = value;
            theSubCaption.Refresh();
        }


        /// <summary>
        /// fProgress is the last clamped value returned by the getter. fPaintedPosition is the
        /// value last pushed to the bar. Its initial value of -1 makes the first set always paint.
        /// </summary>
        private double fProgress;
        private double fPaintedPosition = -1;

        public double ProgressValue 
        {   
            get
            {
                return fProgress;
            }
                
            set
            {
                Stuff.InvokeIfRequired(this,
                    () =>
                    {
                        this.TS_SetProgressValue(value);
                    });              
            }
        }
        /// <summary>
        /// Throttles repaints. Within 1E-6 of either end, any change over 1E-6 paints, so the bar
        /// reaches exactly empty or full. In between, only steps of at least 0.01 paint. With 0.50
        /// painted, 0.505 is skipped, 0.52 paints, and 1.0 paints regardless. The getter can
        /// therefore differ from what the bar shows.
        /// </summary>
        private void TS_SetProgressValue(double aValue)
        {
            fProgress = Stuff.LimitToRange(aValue, 0.0, 1.0);

            var changed = false;

            if (fProgress < 1E-6 || fProgress > (1.0 - 1E-6))
            {
                if (Math.Abs(fProgress - fPaintedPosition) > 1E-6)
                    changed = true;
            }
            else
            {
                if (Math.Abs(fProgress - fPaintedPosition) >= 1.0 / 100.0)
                    changed = true;
            }
            
            if (changed)
            {
                fPaintedPosition = fProgress;
                // The cast truncates, so 0.99999 * 16384 gives 16383.
                theProgress.Position = (int)(fProgress * cMaxProgressValue);
                theProgress.Refresh();
            }
        }



        /// <summary>
        /// Resets the fields to a caption-only state with empty texts but calls neither
        /// RebuildLayout nor InvokeIfRequired. The Visible flags and the height stay as they were
        /// until something later rebuilds.
        /// </summary>
        internal void InitAppearance()
        {
            fCaptionVisible = true;
            fCaptionRowsCount = 1;

            fSubCaptionVisible = false;
            fSubCaptionRowsCount = 1;
            
            fProgressBarVisible = false;

            theCaption.Text = null;
            theSubCaption.Text = null;
        }

        /// <summary>
        /// Keeps all three children at the control's full width. Their heights and vertical
        /// positions stay as the last RebuildLayout set them.
        /// </summary>
        private void ProgressBlock_Resize(object sender, EventArgs e)
        {
            theCaption.Width = this.Width;
            theSubCaption.Width = this.Width;
            theProgress.Width = this.Width;
        }

        /// <summary>
        /// The requested height is always discarded in favour of OptimalHeight, so callers, docking
        /// and the designer can change only the position and width.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            height = this.OptimalHeight;

            base.SetBoundsCore(x, y, width, height, specified);
        }
    }
}
