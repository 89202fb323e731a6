/*
 * Holds one report page: its paper size, orientation, pixel dimensions, margins and a list of
 * printable items whose coordinates are relative to the top-left margin corner. AddItem and
 * AddPrintable append items and keep AllocHeight at the lowest item bottom. InitPage sets the page
 * geometry and page identity, and HeightClient has a meaningful value only after it runs. DrawPage
 * paints the items in insertion order through an IPaintDevice's device context, converting screen
 * units to device units. Each item is drawn either as a row of cells by DrawCages or as a filled
 * or framed box with wrapped text. DrawPage first sets per-draw state that the helpers read,
 * namely the half-line offsets and a cached read of the debug flags, and then adds the optional
 * debug overlays for item bounds and margin rulers.
 */
using System;
using System.Globalization;
using Microsoft.VisualBasic;
using RENBERIO.SysLib;
using RENBERIO.SysLib.DrawText;
using RENBERIO.SysLib.Lib2;
using RENBERIO.SysLib.WinAPI;
using Lib = RENBERIO.SysLib.Lib;

namespace RENBERIO.Report
{
    /// <summary>
    /// Item storage is a plain array kept exactly mItemsCount long, so Count and the indexer are
    /// the only views of the item list.
    /// </summary>
    public class Page
    {
        // Стиль пера: геометрическое, квадратные концы, острые соединения.
        private const int cPenStyle = 0x12100;

        // Биты рамки.
        private const uint cFrameTop = 1;
        private const uint cFrameLeft = 4;
        private const uint cFrameBottom = 16;
        private const uint cFrameRight = 64;

        // Выравнивание по ширине.
        private const uint cDrawTextJustify = 0x100000;

        private int mPaperSize;
        private int mOrientation;
        private int mWidth;
        private int mHeight;
        private int mHeightClient;
        private int mLeftMargin;
        private int mTopMargin;
        private int mRightMargin;
        private int mBottomMargin;
        /// <summary>
        /// Grows by one element per AddPrintable call and is never shrunk or cleared.
        /// </summary>
        private TPrintable[] mItems;
        private int mItemsCount;
        private string mPageName;
        private int mDocumentPageNumber;
        /// <summary>
        /// Greatest Top + Height over all added items, in page-local units that exclude the top
        /// margin, so it is 0 for an empty page.
        /// </summary>
        private int mAllocHeight;
        /// <summary>
        /// Cache guard for the two debug flags below, reset at the start of each DrawPage so the
        /// options are read at most once per drawing.
        /// </summary>
        private bool fIsDebugFlagsReaded;
        private bool fDebugDrawItemsBounds;
        private bool fDebugDrawRulers;

        //######################################################################

        public Page()
        {
            // The defaults give a 297 by 210 mm page and 20/15/10/15 mm margins converted to pixel
            // units; mHeightClient and mPageName stay 0 and null until InitPage runs.
            mPaperSize = 9;
            mOrientation = 1;
            mHeight = Lib.MMToPixelsY(297.00);
            mWidth = Lib.MMToPixelsY(210.00);
            mLeftMargin = Lib.MMToPixelsX(20.00);
            mTopMargin = Lib.MMToPixelsY(15.00);
            mRightMargin = Lib.MMToPixelsX(10.00);
            mBottomMargin = Lib.MMToPixelsY(15.00);
            mAllocHeight = 0;
            mItemsCount = 0;
            mItems = new TPrintable[0];
        }

        //******************************************************************************

        public int PaperSize
        {
            get { return mPaperSize; }
        }

        //******************************************************************************

        public int Orientation
        {
            get { return mOrientation; }
        }

        //******************************************************************************

        public int HeightClient
        {
            get { return mHeightClient; }
        }

        //******************************************************************************

        public int Height
        {
            get { return mHeight; }
        }

        //******************************************************************************

        public int Width
        {
            get { return mWidth; }
        }

        //******************************************************************************

        public int LeftMargin
        {
            get { return mLeftMargin; }
        }

        //******************************************************************************

        public int TopMargin
        {
            get { return mTopMargin; }
        }

        //******************************************************************************

        public int RightMargin
        {
            get { return mRightMargin; }
        }

        //******************************************************************************

        public int BottomMargin
        {
            get { return mBottomMargin; }
        }

        //******************************************************************************

        public int AllocHeight
        {
            get { return mAllocHeight; }
        }

        //******************************************************************************

        public string PageName
        {
            get { return mPageName; }
        }

        //******************************************************************************

        public int DocumentPageNumber
        {
            get { return mDocumentPageNumber; }
        }

        //******************************************************************************

        public void AddPrintable(ref TPrintable aPrintable)
        {
            // Array.Resize allocates a new array of the new count and copies the existing items
            // into it, so the array length always equals mItemsCount.
            mItemsCount++;
            Array.Resize(ref mItems, mItemsCount);
            mItems[mItemsCount - 1] = aPrintable;
            // Example: after adding items with Top 100, Height 50 and then Top 20, Height 40,
            // AllocHeight is max(150, 60) = 150.
            mAllocHeight = Math.Max(mAllocHeight, aPrintable.Top + aPrintable.Height);
        }

        //******************************************************************************

        public TPrintable AddItem(int Left, int Top, int Width, int Height, string Text, uint Aligns, int NFont,
            uint Frame, int LeftMargin, int TopMargin, int RightMargin, int BottomMargin, int RedLine,
            int FillStyle, string Cages)
        {
            // Creation is delegated to OtherShared.Printable with the arguments in the same order,
            // then the result is appended through AddPrintable, which also updates AllocHeight.
            TPrintable lPrintable = OtherShared.Printable(Left, Top, Width, Height, Text, Aligns, NFont, Frame,
                LeftMargin, TopMargin, RightMargin, BottomMargin, RedLine, FillStyle, Cages);
            AddPrintable(ref lPrintable);
            return lPrintable;
        }

        //******************************************************************************

        public int Count
        {
            get { return mItemsCount; }
        }

        //******************************************************************************

        public TPrintable this[int i]
        {
            get {
                TPrintable lResult = default(TPrintable);
                // An out-of-range index does not throw and returns default(TPrintable).
                if (i >= 0 && i < mItemsCount)
                {
                    lResult = mItems[i];
                }
                return lResult;
            }
            set
            {
                // Writes outside 0..Count-1 are silently ignored, so the setter can only replace
                // existing items and never appends.
                if (i >= 0 && i < mItemsCount)
                {
                    mItems[i] = value;
                }
            }
        }

        //******************************************************************************

        public void InitPage(int aPaperSize, int aOrientation, int aHeight, int aWidth, int aLeftMargin,
            int aTopMargin, int aRightMargin, int aBottomMargin, string aPageName, int aDocumentPageNumber)
        {
            // These defaults remain whenever aOrientation matches neither orientation constant,
            // whatever the paper size.
            int lHeight = Lib.MMToPixelsY(297.00);
            int lWidth = Lib.MMToPixelsY(210.00);
            switch (aPaperSize)
            {
                case WP.DMPAPER_A4:
                    switch (aOrientation)
                    {
                        case WP.DMORIENT_PORTRAIT:
                            lHeight = Lib.MMToPixelsY(297.00);
                            lWidth = Lib.MMToPixelsY(210.00);
                            break;
                        case WP.DMORIENT_LANDSCAPE:
                            // Landscape swaps the two A4 dimensions, so the page height comes from
                            // the 210 mm side and the width from the 297 mm side.
                            lHeight = Lib.MMToPixelsX(210.00);
                            lWidth = Lib.MMToPixelsY(297.00);
                            break;
                        default:
                            break;
                    }
                    break;
                // Paper size 0 keeps the page's current Height and Width, taken from the
                // constructor or the previous InitPage. In landscape it swaps them, so two
                // landscape calls in a row return to the original pair.
                case 0:
                    switch (aOrientation)
                    {
                        case WP.DMORIENT_PORTRAIT:
                            lHeight = Height;
                            lWidth = Width;
                            break;
                        case WP.DMORIENT_LANDSCAPE:
                            lHeight = Width;
                            lWidth = Height;
                            break;
                        default:
                            break;
                    }
                    break;
                // Any other paper size code gets the same dimensions as the A4 branch.
                default:
                    switch (aOrientation)
                    {
                        case WP.DMORIENT_PORTRAIT:
                            lHeight = Lib.MMToPixelsY(297.00);
                            lWidth = Lib.MMToPixelsY(210.00);
                            break;
                        case WP.DMORIENT_LANDSCAPE:
                            lHeight = Lib.MMToPixelsX(210.00);
                            lWidth = Lib.MMToPixelsY(297.00);
                            break;
                        default:
                            break;
                    }
                    break;
            }

            mPaperSize = aPaperSize;
            mOrientation = aOrientation;
            mHeight = lHeight;
            mWidth = lWidth;
            // Margins are stored as passed, in the same pixel units as the page size, and are not
            // checked against the page dimensions.
            mLeftMargin = aLeftMargin;
            mTopMargin = aTopMargin;
            mRightMargin = aRightMargin;
            mBottomMargin = aBottomMargin;
            // Example: a height of 3508 with top and bottom margins of 177 each gives a client
            // height of 3508 - 177 - 177 = 3154.
            mHeightClient = lHeight - aTopMargin - aBottomMargin;

            mPageName = aPageName;
            mDocumentPageNumber = aDocumentPageNumber;
        }

        //******************************************************************************

        private int fПоловинаШириныЛинии;
        /// <summary>
        /// Half of the painter's screen-pixel width and height, set by DrawPage and used by the
        /// frame and cell code to pull line endpoints inward so a thick pen stays inside the box.
        /// </summary>
        private int fПоловинаВысотыЛинии;
        /// <summary>
        /// Items are painted in insertion order, so later items paint over earlier ones. GDI
        /// objects selected here are restored and the created pens are deleted at the end, but the
        /// font last selected by SetFont is left in the device context.
        /// </summary>
        internal void DrawPage(IPaintDevice aPainter)
        {
            fПоловинаШириныЛинии = aPainter.WidthOfScrPixel() / 2;
            fПоловинаВысотыЛинии = aPainter.HeightOfScrPixel() / 2;
            // Clearing the cache makes IsDebugDrawItemsBounds and IsDebugDrawRulers read the
            // options again, once, during this drawing.
            fIsDebugFlagsReaded = false;

            IntPtr lHDC = aPainter.HDC();

            // Кисть для закраски фона.
            IntPtr lBlackBrush = _WinAPI.GetStockObject(_WinAPI.BLACK_BRUSH);

            // The previous brush is kept so it can be restored at the end. The black stock brush
            // is also passed explicitly to FillRect for solid fills.
            IntPtr lSaveBrush = _WinAPI.SelectObject(lHDC, lBlackBrush);
            IntPtr lSavePen;

            TPrintable lMyPrintable;
            _WinAPI.LOGBRUSH lLogBrush = new _WinAPI.LOGBRUSH(0, System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Black), 0);
            // Pen for horizontal lines, one screen pixel thick vertically.
            IntPtr dPen = _WinAPI.ExtCreatePen(cPenStyle,
                aPainter.HeightOfScrPixel(), lLogBrush, 0, null);

            // Pen for vertical lines, one screen pixel thick horizontally.
            IntPtr dPenV = _WinAPI.ExtCreatePen(cPenStyle,
                aPainter.WidthOfScrPixel(), lLogBrush, 0, null);
            lSavePen = _WinAPI.SelectObject(lHDC, dPen);
            // Font 0 is selected up front so the device context has a known font before any item
            // is drawn.
            SetFont(0, aPainter);
            bool lChechEmpty;
            string lText;
            uint FF;
            uint lFlag;
            _WinAPI.TRect lMyDevRect;
            int lDevRedLine;
            uint lFrame;
            int lFillStyle;
            for (int i = 0; i < mItemsCount; i++)
            {
                lMyPrintable = mItems[i];
                // Items with a cell layout are drawn entirely by DrawCages, which handles both
                // lines and text, so the frame, fill and text code below is skipped for them.
                if (!string.IsNullOrEmpty(lMyPrintable.Cages))
                {
                    DrawCages(aPainter, lMyPrintable, dPen, dPenV);
                }
                else
                {
                    lFrame = lMyPrintable.Frame;
                    lFillStyle = lMyPrintable.FillStyle;
                    // The box rectangle is computed only when there is a frame or a fill, and it
                    // covers the whole item with no inner margins.
                    if ((lFrame != 0) || (lFillStyle != 0))
                    {
                        lMyDevRect = aPainter.ScrToDevRect(LeftMargin + lMyPrintable.Left,
                            TopMargin + lMyPrintable.Top,
                            LeftMargin + lMyPrintable.Left + lMyPrintable.Width,
                            TopMargin + lMyPrintable.Top + lMyPrintable.Height);
                        if (lFillStyle != 0)
                        {
                            // Fill style 1 is a solid black fill. Any other non-zero style draws
                            // two nested focus rectangles, the second inset by one device pixel on
                            // each side.
                            if (lFillStyle == 1)
                            {
                                _WinAPI.FillRect(lHDC, ref lMyDevRect, lBlackBrush);
                            }
                            else
                            {
                                _WinAPI.DrawFocusRect(lHDC, ref lMyDevRect);
                                lMyDevRect.Top = lMyDevRect.Top + 1;
                                lMyDevRect.Right = lMyDevRect.Right - 1;
                                lMyDevRect.Left = lMyDevRect.Left + 1;
                                lMyDevRect.Bottom = lMyDevRect.Bottom - 1;
                                _WinAPI.DrawFocusRect(lHDC, ref lMyDevRect);
                            }
                        }
                        else
                        {
                            // The frame is drawn only when there is no fill. Each side is a
                            // separate line inset by half a pixel, and the vertical or horizontal
                            // pen is selected to match its direction.
                            if ((cFrameLeft & lFrame) == cFrameLeft)
                            {
                                _WinAPI.SelectObject(lHDC, dPenV);
                                ЗаменаFillRect(lHDC, lMyDevRect.Left + fПоловинаШириныЛинии, lMyDevRect.Top + fПоловинаВысотыЛинии, 
                                    lMyDevRect.Left + fПоловинаШириныЛинии, lMyDevRect.Bottom - fПоловинаВысотыЛинии);
                            }
                            if ((cFrameTop & lFrame) == cFrameTop)
                            {
                                _WinAPI.SelectObject(lHDC, dPen);
                                ЗаменаFillRect(lHDC, lMyDevRect.Left + fПоловинаШириныЛинии, lMyDevRect.Top + fПоловинаВысотыЛинии, 
                                    lMyDevRect.Right - fПоловинаШириныЛинии, lMyDevRect.Top + fПоловинаВысотыЛинии);
                            }
                            if ((cFrameRight & lFrame) == cFrameRight)
                            {
                                _WinAPI.SelectObject(lHDC, dPenV);
                                ЗаменаFillRect(lHDC, lMyDevRect.Right - fПоловинаШириныЛинии, lMyDevRect.Top + fПоловинаВысотыЛинии, 
                                    lMyDevRect.Right - fПоловинаШириныЛинии, lMyDevRect.Bottom - fПоловинаВысотыЛинии);
                            }
                            if ((cFrameBottom & lFrame) == cFrameBottom)
                            {
                                _WinAPI.SelectObject(lHDC, dPen);
                                ЗаменаFillRect(lHDC, lMyDevRect.Left + fПоловинаШириныЛинии, lMyDevRect.Bottom - fПоловинаВысотыЛинии,
                                    lMyDevRect.Right - fПоловинаШириныЛинии, lMyDevRect.Bottom - fПоловинаВысотыЛинии);
                            }
                        }
                    }
                    lText = lMyPrintable.Text;
                    lChechEmpty = string.IsNullOrEmpty(lText);
                    if (!lChechEmpty)
                    {
                        // Only spaces are trimmed, so text made of tabs or other whitespace still
                        // counts as non-empty.
                        lChechEmpty = lText.Trim(' ') == "";
                        if (lChechEmpty)
                        {
                            // Text made only of spaces is still drawn when the item's font face
                            // name starts with this seven-character prefix. For every other font
                            // it is skipped.
                            lChechEmpty = Strings.Left(aPainter.Fonts(lMyPrintable.NFont).FaceName, 7) != "OIB2Box";
                        }
                    }
                    if (!lChechEmpty)
                    {
                        lFlag = lMyPrintable.Aligns;
                        // Word-wrapped text with no clipping and no & prefix processing is the
                        // base, and item alignment bits add to it: 4 bottom, 16 right, 64 center,
                        // 32 vertical center, 128 justify.
                        FF = _WinAPI.DT_WORDBREAK | _WinAPI.DT_NOCLIP | _WinAPI.DT_NOPREFIX;
                        if ((lFlag & 4) == 4)
                            FF = FF | _WinAPI.DT_BOTTOM;
                        if ((lFlag & 16) == 16)
                            FF = FF | _WinAPI.DT_RIGHT;
                        if ((lFlag & 64) == 64)
                            FF = FF | _WinAPI.DT_CENTER;
                        if ((lFlag & 32) == 32)
                            FF = FF | _WinAPI.DT_VCENTER;
                        if ((lFlag & 128) == 128)
                            FF = FF | cDrawTextJustify;
                        // The text box is the item box shrunk by the item's own left, top, right
                        // and bottom margins.
                        lMyDevRect = aPainter.ScrToDevRect(LeftMargin + lMyPrintable.Left + lMyPrintable.LeftMargin,
                                                            TopMargin + lMyPrintable.Top + lMyPrintable.TopMargin,
                                                            LeftMargin + lMyPrintable.Left + lMyPrintable.Width - lMyPrintable.RightMargin,
                                                            TopMargin + lMyPrintable.Top + lMyPrintable.Height - lMyPrintable.BottomMargin);
                        // The first-line indent is converted from screen width units to device
                        // units before drawing.
                        lDevRedLine = aPainter.ScrToDevSizeX(lMyPrintable.RedLine);
                        SetFont(lMyPrintable.NFont, aPainter);

                        // Any non-zero fill style gives white text, meant to show on the black
                        // fill. This includes styles that only draw focus rectangles.
                        if (lFillStyle != 0)
                        {
                            _WinAPI.SetTextColor(lHDC, 16777215); //белый цвет
                        }
                        else
                        {
                            _WinAPI.SetTextColor(lHDC, 0); // черный цвет
                        }

                        // Rotated fonts and justified text both go through SmDrawParagraph. Only
                        // unrotated, non-justified text uses SmDrawText.
                        if (aPainter.Fonts(lMyPrintable.NFont).Orientation == 0 && (FF & cDrawTextJustify) != cDrawTextJustify)
                        {
                            _DrawText.SmDrawText(lHDC, lText, lText.Length, ref lMyDevRect, FF, lDevRedLine);
                        }
                        else
                        {
                            _DrawText.SmDrawParagraph(lHDC, lText, lText.Length, ref lMyDevRect, FF, lDevRedLine);
                        }
                    }
                }

                // Bounds are drawn after each item's content, for cell items too, so they sit on
                // top of it.
                if (IsDebugDrawItemsBounds())
                {
                    DebugDrawItemBounds(lMyPrintable, aPainter);
                }
            }

            if (IsDebugDrawRulers())
            {
                DebugDrawRulers(aPainter);
            }

            // The saved pen and brush are put back before the created pens are deleted, because
            // GDI does not delete a pen that is still selected into a device context.
            _WinAPI.SelectObject(lHDC, lSavePen);
            _WinAPI.SelectObject(lHDC, lSaveBrush);
            _WinAPI.DeleteObject(dPen);
            _WinAPI.DeleteObject(dPenV);
        }

        //******************************************************************************

        private void ЗаменаFillRect(IntPtr aHDC, int aX1, int aY1, int aX2, int aY2)
        {
            // Draws a line with whatever pen is currently selected. LineTo stops just short of its
            // end point, as GDI lines do.
            _WinAPI.MoveToEx(aHDC, aX1, aY1, IntPtr.Zero);
            _WinAPI.LineTo(aHDC, aX2, aY2);
        }

        //******************************************************************************

        private void DrawCages(IPaintDevice aPainter, TPrintable aItem, IntPtr dPenH, IntPtr dPenV)
        {
            // The Cages string is turned into two parallel strings of equal length. In the pen
            // string, 1 marks an inner cell, 2 marks the last cell of a group and 0 marks a
            // separator. The text string holds a space for each cell and the literal character for
            // each separator. One character is then drawn per cell.
            IntPtr lHDC = aPainter.HDC();

            string lText = aItem.Text;
            uint FF;
            uint lFlag = aItem.Frame;
            int lOrient = aPainter.Fonts(aItem.NFont).Orientation;

            int lCnt;
            int j;
            string lChar;
            int l;

            string tPenStr = "";
            string tTextStr = "";
            string lTempStr;
            int tTempInt;
            string lCages = aItem.Cages;
            // When Cages holds only digits, it is read as a single cell count, and a digit string
            // too large for int makes Convert.ToInt32 throw.
            if (string.IsNullOrEmpty(_Lib2.CharRem("0123456789", lCages)))
            {
                // Задано только число клеток.
                tTempInt = Convert.ToInt32(lCages);
                if (!string.IsNullOrEmpty(lText))
                {
                    // Shorter text is padded with spaces to the cell count, and longer text raises
                    // the cell count to the text length so every character gets a cell.
                    if (lText.Length < tTempInt)
                    {
                        lText = _Lib2.PadR(lText, tTempInt, " ");
                    }
                    else
                    {
                        tTempInt = lText.Length;
                    }
                }
                // Example: Cages "5" with text "AB" gives text "AB   ", pen string "11112" and 5
                // cells.
                tPenStr = _Lib2.Repl("1", tTempInt - 1) + "2";
                tTextStr = lText;
            }
            else
            {
                // Mixed mode example: Cages "3-2" gives pen string "112" + "0" + "12" = "112012"
                // and text string "   -  ", so 6 cells. Here lText is not padded.
                lTempStr = "";
                int lCagesLength = lCages.Length;
                for (lCnt = 1; lCnt <= lCagesLength; lCnt++)
                {
                    lChar = Strings.Mid(lCages, lCnt, 1);
                    l = Strings.InStr(1, "0123456789", lChar, CompareMethod.Binary);
                    if (l > 0)
                    {
                        lTempStr = lTempStr + lChar;
                    }
                    // A digit run is flushed when a non-digit is met or when the last character is
                    // reached, so a trailing number is not lost.
                    if (l == 0 || lCnt == lCagesLength)
                    {
                        if (lTempStr != "")
                        {
                            j = Convert.ToInt32(lTempStr);
                            tPenStr = tPenStr + _Lib2.Repl("1", j - 1) + "2";
                            tTextStr = tTextStr + _Lib2.Repl(" ", j);
                            lTempStr = "";
                        }
                    }
                    // Each non-digit character becomes its own separator cell, with no lines
                    // around it and the character itself as its text.
                    if (l == 0)
                    {
                        tPenStr = tPenStr + "0";
                        tTextStr = tTextStr + lChar;
                    }
                }
                tTempInt = tPenStr.Length;
            }

            string tPenChar;
            string tTextChar;
            _WinAPI.TRect tRect;

            // Only unrotated and upside-down fonts get cells. For any other font orientation
            // nothing is drawn for the item.
            if (lOrient == 0 || lOrient == 1800)
            {
                int lLft = aPainter.ScrToDevX(LeftMargin + aItem.Left);
                int lHgh = aPainter.ScrToDevY(TopMargin + aItem.Top);
                int lWdh = aPainter.ScrToDevSizeX(aItem.Width);
                int lVdh = aPainter.ScrToDevSizeY(aItem.Height);

                // x of the first cell in the current group. It is -1 outside a group and is reset
                // by each separator cell.
                int tCoord = -1;
                for (lCnt = 1; lCnt <= tTempInt; lCnt++)
                {
                    int x1 = lLft;
                    int x2 = lLft + lWdh - 1;
                    // The cell span (width - 1) is split with integer division. Example: 100
                    // device pixels and 4 cells give boundaries at 0, 24, 49, 74 and 99, and
                    // neighbouring cells share an edge.
                    int dX1 = x1 + (x2 - x1) * (lCnt - 1) / tTempInt;
                    int dX2 = x1 + (x2 - x1) * lCnt / tTempInt;

                    tRect = _Lib2.ToRect(dX1, lHgh, dX2, lHgh + lVdh);

                    // Lines are drawn only when some frame bit is set, while the text below is
                    // drawn either way.
                    if ((lFlag > 0))
                    {
                        if (lOrient == 0)
                        {
                            tPenChar = Strings.Mid(tPenStr, lCnt, 1);
                        }
                        else
                        {
                            // For the upside-down orientation, the pen and text strings are read
                            // from the right so the cells mirror their order.
                            tPenChar = Strings.Mid(tPenStr, tTempInt - lCnt + 1, 1);
                        }
                        if (tPenChar != "0")
                        {
                            // Only the first cell of a group draws the left edge, at the group's
                            // start.
                            if (tCoord == -1)
                            {
                                tCoord = dX1;
                                if ((cFrameLeft & lFlag) == cFrameLeft)
                                {
                                    _WinAPI.SelectObject(lHDC, dPenH);
                                    ЗаменаFillRect(lHDC, tRect.Left + fПоловинаШириныЛинии, tRect.Top + fПоловинаВысотыЛинии, 
                                        tRect.Left + fПоловинаШириныЛинии, tRect.Bottom - fПоловинаВысотыЛинии);
                                }
                            }
                            // Top and bottom lines are drawn once per group, on its closing cell,
                            // spanning from the group start to that cell's right edge.
                            if (tPenChar == "2")
                            {
                                if ((cFrameTop & lFlag) == cFrameTop)
                                {
                                    _WinAPI.SelectObject(lHDC, dPenH);
                                    ЗаменаFillRect(lHDC, tCoord + fПоловинаШириныЛинии, tRect.Top + fПоловинаВысотыЛинии, 
                                        tRect.Right - fПоловинаШириныЛинии, tRect.Top + fПоловинаВысотыЛинии);
                                }
                                if ((cFrameBottom & lFlag) == cFrameBottom)
                                {
                                    _WinAPI.SelectObject(lHDC, dPenH);
                                    ЗаменаFillRect(lHDC, tCoord + fПоловинаШириныЛинии, tRect.Bottom - fПоловинаВысотыЛинии, 
                                        tRect.Right - fПоловинаШириныЛинии, tRect.Bottom - fПоловинаВысотыЛинии);
                                }
                            }
                            if ((cFrameRight & lFlag) == cFrameRight)
                            {
                                // A group's closing cell gets a right edge inset by half a pixel.
                                // An inner cell gets a divider exactly on its right boundary,
                                // which is the next cell's left.
                                if (tPenChar == "2")
                                {
                                    _WinAPI.SelectObject(lHDC, dPenV);
                                    ЗаменаFillRect(lHDC, tRect.Right - fПоловинаШириныЛинии, tRect.Top + fПоловинаВысотыЛинии, 
                                        tRect.Right - fПоловинаШириныЛинии, tRect.Bottom - fПоловинаВысотыЛинии);
                                }
                                else if (tPenChar == "1")
                                {
                                    _WinAPI.SelectObject(lHDC, dPenV);
                                    ЗаменаFillRect(lHDC, tRect.Right, tRect.Top + fПоловинаВысотыЛинии,
                                        tRect.Right, tRect.Bottom - fПоловинаВысотыЛинии);
                                }
                            }
                        }
                        else
                        {
                            tCoord = -1;
                        }
                    }
                    // The text string's character is used, and a space there falls back to the
                    // item text at the same position. Example: Cages "3-2" with text "12345" draws
                    // 1, 2, 3, -, 5 and nothing in cell 6, because Mid past the end yields "".
                    tTextChar = (lOrient == 0) ? Strings.Mid(tTextStr, lCnt, 1) : Strings.Mid(tTextStr, tTempInt - lCnt + 1, 1);
                    if (tTextChar == " ")
                    {
                        tTextChar = (lOrient == 0) ? Strings.Mid(lText, lCnt, 1) : Strings.Mid(lText, tTempInt - lCnt + 1, 1);
                    }
                    // Each visible character is centered in its own cell, and the font and colour
                    // are set again for every character.
                    if (tTextChar != " " && tTextChar != "")
                    {
                        FF = _WinAPI.DT_NOPREFIX | _WinAPI.DT_NOCLIP |
                             _WinAPI.DT_VCENTER | _WinAPI.DT_CENTER;
                        SetFont(aItem.NFont, aPainter);
                        if (aItem.FillStyle != 0)
                        {
                            _WinAPI.SetTextColor(lHDC, 16777215); //белый цвет
                        }
                        else
                        {
                            _WinAPI.SetTextColor(lHDC, 0); // черный цвет
                        }
                        if (lOrient == 0)
                        {
                            _DrawText.SmDrawText(lHDC, tTextChar, 1, ref tRect, FF, 0);
                        }
                        else
                        {
                            _DrawText.SmDrawParagraph(lHDC, tTextChar, 1, ref tRect, FF, 0);
                        }
                    }
                }
            }
        }

        //******************************************************************************

        private void SetFont(int aFontID, IPaintDevice aPainter)
        {
            // The font is selected only when it is not already the current font, so repeated calls
            // with the same ID cost no SelectObject. The previous font is not saved.
            IntPtr dHFont;
            IntPtr lHDC = aPainter.HDC();
            dHFont = aPainter.FontHandle(aFontID);
            if (_WinAPI.GetCurrentObject(lHDC, _WinAPI.OBJ_FONT) != dHFont)
            {
                _WinAPI.CallApi(_WinAPI.SelectObject(lHDC, dHFont), "Page.SetFont() | SelectObject(dHDC, dHFont)");
            }
        }
        //******************************************************************************

        private bool IsDebugDrawRulers()
        {
            // The options are read lazily on the first query in a drawing, and both flags are read
            // together.
            if (!fIsDebugFlagsReaded)
            {
                ReadDebugFlags();
            }
            return fDebugDrawRulers;
        }

        private bool IsDebugDrawItemsBounds()
        {
            if (!fIsDebugFlagsReaded)
            {
                ReadDebugFlags();
            }
            return fDebugDrawItemsBounds;
        }

        //******************************************************************************

        private void ReadDebugFlags()
        {
            if (!fIsDebugFlagsReaded)
            {
                // Both flags come from mOIOptions, each queried with the argument false.
                fDebugDrawItemsBounds = mOIOptions.IsDebug_DrawItemsBounds(false);
                fDebugDrawRulers = mOIOptions.IsDebug_DrawRuler(false);
                fIsDebugFlagsReaded = true;
            }
        }

        //******************************************************************************

        private void DebugDrawRulers(IPaintDevice aPainter)
        {
            // Four rulers run along the margin lines: left and top with ticks pointing toward the
            // page edge, right and bottom with ticks pointing outward. A cross is then drawn at
            // the device origin.
            DrawRule(aPainter, mLeftMargin, mTopMargin, mHeight - mBottomMargin, true, false);
            DrawRule(aPainter, mWidth - mRightMargin, mTopMargin, mHeight - mBottomMargin, true, true);
            DrawRule(aPainter, mTopMargin, mLeftMargin, mWidth - mRightMargin, false, false);
            DrawRule(aPainter, mHeight - mBottomMargin, mLeftMargin, mWidth - mRightMargin, false, true);
            DrawRuleOther(aPainter);
        }

        //******************************************************************************

        private void DrawRule(IPaintDevice aPainter, int aAxis, int aStart, int aEnd, bool aIsVertical, bool aIsOuter)
        {
            int i;
            int tHeight;
            IntPtr lHDC = aPainter.HDC();
            IntPtr lSavePen;
            int lDevX1, lDevY1, lDevX2, lDevY2;
            string lS;
            int lWidth, lHeight;
            DeviceFont lFont = new DeviceFont();
            // A 7-point Arial font is created and bound to the painter on every call. The previous
            // font is restored at the end.
            lFont.SimpleInit("Arial", 7);
            aPainter.BindDeviceFont(lFont);
            lSavePen = _WinAPI.SelectObject(lHDC, _WinAPI.GetStockObject(_WinAPI.BLACK_PEN));
            IntPtr lSaveFont = _WinAPI.SelectObject(lHDC, lFont.Handle());
            // Ticks are placed every 10 screen units from aStart to aEnd inclusive, so labels
            // count from the margin line, not from the paper edge.
            for (i = 0; i <= (aEnd - aStart); i += 10)
            {
                lS = "";
                // Tick lengths are 20, 16, 12, 8 or 4 for multiples of 1000, 500, 100, 50 or
                // anything else, and multiples of 100 are labelled i/100. Example: i = 1500 gives
                // length 16 and label "15".
                if (i % 1000 == 0)
                {
                    tHeight = 20;
                    lS = (i / 100).ToString(CultureInfo.InvariantCulture);
                }
                else if (i % 500 == 0)
                {
                    tHeight = 16;
                    lS = (i / 100).ToString(CultureInfo.InvariantCulture);
                }
                else if (i % 100 == 0)
                {
                    tHeight = 12;
                    lS = (i / 100).ToString(CultureInfo.InvariantCulture);
                }
                else if (i % 50 == 0)
                {
                    tHeight = 8;
                }
                else
                {
                    tHeight = 4;
                }

                _WinAPI.TRect lCalcRect;
                if (lS != "")
                {
                    // DT_CALCRECT only measures the label, returning its size in Right and Bottom
                    // of a rectangle that starts at 0,0.
                    lCalcRect = _Lib2.ToRect(0, 0, 2, 2);
                    _WinAPI.CalcText(lHDC, lS, lS.Length, ref lCalcRect, _WinAPI.DT_CALCRECT);
                    lWidth = lCalcRect.Right;
                    lHeight = lCalcRect.Bottom;
                }
                else
                {
                    lWidth = 0;
                    lHeight = 0;
                }

                int lCalcTextLeft, lCalcTextTop;
                if (aIsVertical)
                {
                    lDevX1 = aPainter.ScrToDevX(aAxis);
                    lDevY1 = aPainter.ScrToDevY(aStart + i);
                    lDevX2 = aPainter.ScrToDevX(aAxis + ((aIsOuter) ? tHeight : -tHeight));
                    lDevY2 = aPainter.ScrToDevY(aStart + i);
                    // On a vertical ruler the label sits 4 units beside the tick, on the tick's
                    // side, and is vertically centered on it.
                    lCalcTextLeft = lDevX1 + ((aIsOuter) ? aPainter.ScrToDevSizeX(4) : -lWidth - aPainter.ScrToDevSizeX(4));
                    lCalcTextTop = lDevY1 - lHeight / 2;
                }
                else
                {
                    lDevX1 = aPainter.ScrToDevX(aStart + i);
                    lDevY1 = aPainter.ScrToDevY(aAxis);
                    lDevX2 = aPainter.ScrToDevX(aStart + i);
                    lDevY2 = aPainter.ScrToDevY(aAxis + ((aIsOuter) ? tHeight : -tHeight));
                    // On a horizontal ruler the label is horizontally centered on the tick and
                    // placed 4 units above or below it.
                    lCalcTextLeft = lDevX1 - lWidth / 2;
                    lCalcTextTop = lDevY1 + ((aIsOuter) ? aPainter.ScrToDevSizeY(4) : -lHeight - aPainter.ScrToDevSizeY(4));
                }
                _WinAPI.MoveToEx(lHDC, lDevX1, lDevY1, IntPtr.Zero);
                _WinAPI.LineTo(lHDC, lDevX2, lDevY2);
                // The target rectangle is twice the measured size so the label is not cut. An
                // empty label has length 0, so DrawText outputs nothing for it.
                lCalcRect = _Lib2.ToRect(lCalcTextLeft, lCalcTextTop, lCalcTextLeft + lWidth * 2, lCalcTextTop + lHeight * 2);
                _WinAPI.DrawText(lHDC, lS, lS.Length, ref lCalcRect, 0);
            }
            _WinAPI.SelectObject(lHDC, lSavePen);
            _WinAPI.SelectObject(lHDC, lSaveFont);
        }

        //******************************************************************************

        private void DrawRuleOther(IPaintDevice aPainter)
        {
            IntPtr lHDC = aPainter.HDC();
            IntPtr lSavePen;
            lSavePen = _WinAPI.SelectObject(lHDC, _WinAPI.GetStockObject(_WinAPI.BLACK_PEN));
            int lLen = aPainter.ScrToDevSizeX(10);
            // The cross is drawn at device coordinate 0,0 itself, without screen-to-device
            // conversion, with arms 10 screen units long.
            int x = 0;
            int y = 0;
            LineSeg(lHDC, x - lLen, y, x + lLen, y);
            LineSeg(lHDC, x, y - lLen, x, y + lLen);
            _WinAPI.SelectObject(lHDC, lSavePen);
        }

        //******************************************************************************

        private void DebugDrawItemBounds(TPrintable aItem, IPaintDevice aPainter)
        {
            IntPtr lSaveBrush, lSavePen;
            IntPtr lHDC = aPainter.HDC();
            // The null brush makes Rectangle draw only an outline, so the item's content stays
            // visible.
            lSaveBrush = _WinAPI.SelectObject(lHDC, _WinAPI.GetStockObject(_WinAPI.NULL_BRUSH));
            lSavePen = _WinAPI.SelectObject(lHDC, _WinAPI.GetStockObject(_WinAPI.BLACK_PEN));
            _WinAPI.Rectangle(lHDC, aPainter.ScrToDevX(LeftMargin + aItem.Left),
                aPainter.ScrToDevY(TopMargin + aItem.Top), aPainter.ScrToDevX(LeftMargin + aItem.Left + aItem.Width),
                aPainter.ScrToDevY(TopMargin + aItem.Top + aItem.Height));
            // Corner marks 3 units long show the inner text box left after the item's margins.
            int lLen = aPainter.ScrToDevSizeX(3);
            int x, y;
            x = aPainter.ScrToDevX(LeftMargin + aItem.Left + aItem.LeftMargin);
            y = aPainter.ScrToDevY(TopMargin + aItem.Top + aItem.TopMargin);
            LineSeg(lHDC, x, y, x + lLen, y);
            LineSeg(lHDC, x, y, x, y + lLen);
            x = aPainter.ScrToDevX(LeftMargin + aItem.Left + aItem.LeftMargin);
            // The right and bottom marks are pulled one device pixel inside, since that edge lies
            // just past the last pixel of the box.
            y = aPainter.ScrToDevY(TopMargin + aItem.Top + aItem.Height - aItem.BottomMargin) - 1;
            LineSeg(lHDC, x, y, x + lLen, y);
            LineSeg(lHDC, x, y, x, y - lLen);
            x = aPainter.ScrToDevX(LeftMargin + aItem.Left + aItem.Width - aItem.RightMargin) - 1;
            y = aPainter.ScrToDevY(TopMargin + aItem.Top + aItem.TopMargin);
            LineSeg(lHDC, x, y, x - lLen, y);
            LineSeg(lHDC, x, y, x, y + lLen);
            x = aPainter.ScrToDevX(LeftMargin + aItem.Left + aItem.Width - aItem.RightMargin) - 1;
            y = aPainter.ScrToDevY(TopMargin + aItem.Top + aItem.Height - aItem.BottomMargin) - 1;
            LineSeg(lHDC, x, y, x - lLen, y);
            LineSeg(lHDC, x, y, x, y - lLen);
            _WinAPI.SelectObject(lHDC, lSavePen);
            _WinAPI.SelectObject(lHDC, lSaveBrush);
        }

        //******************************************************************************

        public void LineSeg(IntPtr aHDC, int aX1, int aY1, int aX2, int aY2)
        {
            // Draws a single line with the current pen. It matches ЗаменаFillRect but is public.
            _WinAPI.MoveToEx(aHDC, aX1, aY1, IntPtr.Zero);
            _WinAPI.LineTo(aHDC, aX2, aY2);
        }
    }
}
