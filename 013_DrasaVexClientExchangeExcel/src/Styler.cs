/*
 * Merges a fixed set of fonts, fills, borders and numbering formats into an OpenXML stylesheet,
 * then hands out cell-format positions for cellStyle descriptions so that cells can point at
 * matching formats. Assigning dstStyleSheet appends the fonts, fills and borders and stores where
 * each appended block starts. It also finds or adds five number masks (two, four and eight
 * decimals, integer and date) and appends one default string cell format. After that, cs and
 * appendCellFormat turn a style's type and alignment into a new CellFormat and record it in
 * uniqCellStyles, so a later style found equal by isEq reuses that position. The destination
 * stylesheet must be assigned before any format is requested, because the block offsets and format
 * ids are set only there.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using Microsoft.Practices.ObjectBuilder2;
using CommonServiceLocator;

using DrasaVex.Client.Main.Module.Interface;

using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel
{
    /// <summary>
    /// The uint constants name cell-format positions by how they look. The methods of this class
    /// never write them; they return the positions of formats they append themselves.
    /// </summary>
    public class Styler {

        /// <summary>
        /// Обычный размер шрифта 
        /// - initial in template
        /// </summary>
        public const uint cStyleDefault = 0;
        /// <summary>
        /// Обычный размер шрифта.
        /// Текст переносится.
        /// Выравнивание по центру. 
        /// - index in template - 0
        /// </summary>
        public const uint cStyleHeaderCenter = 2;
        /// <summary>
        /// Обычный размер шрифта
        /// bold
        /// Выравнивание по центру
        /// - index in template - 0
        /// </summary>
        public const uint cStyleTitleListNumber = 3;
        /// <summary>
        /// Обычный размер шрифта
        /// Выравнивание по центру.
        /// - index in template -
        /// </summary>
        public const uint cStyleLabelButton = 5;
        /// <summary>
        /// Обычный размер шрифта
        /// Выравнивание по левому краю.
        /// - index in template -
        /// </summary>
        public const uint cStyleLabelButton2 = 11;

        /// <summary>
        /// Обычный размер шрифта
        /// </summary>
        public const uint cStyleCellDefault = 1;
        /// <summary>
        /// Обычный размер шрифта
        /// Выравнивание по левому краю.
        /// - index in template -
        /// </summary>
        public const uint cStyleCellLeft = 4;
        /// <summary>
        /// Обычный размер шрифта
        /// Выравнивание по центру.
        /// - index in template -
        /// </summary>
        public const uint cStyleCellCenter = 6;
        /// <summary>
        /// Обычный размер шрифта
        /// Выравнивание по правому краю.
        /// - index in template -
        /// </summary>
        public const uint cStyleCellRight = 7;
        /// <summary>
        /// Обычный размер шрифта
        /// 2 знака после запятой
        /// Выравнивание по правому краю.
        /// - index in template -
        /// </summary>
        public const uint cStyleCellMoneyFrac = 8;
        /// <summary>
        /// Обычный размер шрифта
        /// без знаков после запятой
        /// Выравнивание по правому краю.
        /// - index in template -
        /// </summary>
        public const uint cStyleCellMoneyInteger = 9;
        /// <summary>
        /// - index in template -
        /// </summary>
        public const uint cStyleOrangeLabel = 10;

        /// <summary>
        /// Обычный размер шрифта
        /// Выравнивание по левому краю
        /// - index in template -
        /// </summary>
        public const uint cStyleCellOrangeLeft = 12;
        /// <summary>
        /// Обычный размер шрифта
        /// Выравнивание по левому краю
        /// - index in template -
        /// </summary>
        public const uint cStyleCellGreyLeft = 14;

        /// <summary>
        /// Обычный размер шрифта
        /// Выравнивание по левому краю
        /// - index in template -
        /// </summary>
        public const uint cStyleCellLightGreyLeft = 13;

        /// <summary>
        /// Обычный размер шрифта
        /// Выравнивание по центру
        /// - index in template -
        /// </summary>
        public const uint cStyleCellLightGreyCenter = 15;

        /// <summary>
        /// - index in template -
        /// </summary>
        public const uint cStyleLabelOrangeCenter = 16;
        /// <summary>
        /// Обычный размер шрифта
        /// Выравнивание по центру
        /// - index in template -
        /// </summary>
        public const uint cStyleCellDateCenter = 17;

        /// <summary>
        /// Обычный размер шрифта
        /// Выравнивание по левому краю
        /// - index in template - 9
        /// </summary>
        public const uint cStyleHeaderLeft = 18;
        /// <summary>
        /// Обычный размер шрифта
        /// Выравнивание по правому краю
        /// - index in template -
        /// </summary>
        public const uint cStyleHeaderRight = 19;

        /// <summary>
        /// Обычный размер шрифта
        /// bold
        /// Выравнивание по левому краю
        /// </summary>
        public const uint cStyleCellLeftBold = 20;
        /// <summary>
        /// Обычный размер шрифта
        /// bold
        /// Выравнивание по центру
        /// </summary>
        public const uint cStyleCellCenterBold = 21;
        /// <summary>
        /// Обычный размер шрифта
        /// bold
        /// Выравнивание по правому краю
        /// </summary>
        public const uint cStyleCellRightBold = 22;

        /// <summary>
        /// Обычный размер шрифта
        /// bold
        /// Выравнивание по левому краю
        /// </summary>
        public const uint cStyleCellLightGreyLeftBold = 23;

        /// <summary>
        /// Обычный размер шрифта
        /// bold
        /// Выравнивание по центру
        /// </summary>
        public const uint cStyleCellLightGreyCenterBold = 24;

        /// <summary>
        /// Обычный размер шрифта
        /// bold
        /// Выравнивание по левому краю
        /// </summary>
        public const uint cStyleCellGreyLeftBold = 25;

        /// <summary>
        /// Обычный размер шрифта
        /// bold
        /// Выравнивание по центру
        /// </summary>
        public const uint cStyleCellMoneyDoubleFrac = 26;  //4 знака после запятой

        public const uint cStyleCellMoneyFracOmny = 27;

        /// <summary>
        /// Денежный | 8 знака после запятой 
        /// </summary>
        public const uint cStyleCellMoneyEightFrac = 28;


        ////////////////////////////////////////////////
        // even rows
        ////////////////////////////////////////////////
        public const uint cEvenStyleCellLeftBold = 29;
        public const uint cEvenStyleCellCenterBold = 30;
        public const uint cEvenStyleCellRightBold = 31;

        public const uint cEvenStyleCellLeft = 32;
        public const uint cEvenStyleCellCenter = 33;
        public const uint cEvenStyleCellRight = 34;
        public const uint cEvenStyleCellMoneyDoubleFrac = 35;
        public const uint cEvenStyleCellMoneyEightFrac = 36;
        public const uint cEvenStyleCellMoneyFracOmny = 37;
        public const uint cEvenStyleCellDateCenter = 38;
        public const uint cEvenStyleCellMoneyInteger = 39;

        ////////////////////////////////////////////////
        // odd rows
        ////////////////////////////////////////////////
        public const uint cOddStyleCellLeftBold = 40;
        public const uint cOddStyleCellCenterBold = 41;
        public const uint cOddStyleCellRightBold = 42;

        public const uint cOddStyleCellLeft = 43;
        public const uint cOddStyleCellCenter = 44;
        public const uint cOddStyleCellRight = 45;
        public const uint cOddStyleCellMoneyDoubleFrac = 46;
        public const uint cOddStyleCellMoneyEightFrac = 47;
        public const uint cOddStyleCellMoneyFracOmny = 48;
        public const uint cOddStyleCellDateCenter = 49;
        public const uint cOddStyleCellMoneyInteger = 50;

        /// <summary>
        /// The default even-row and odd-row styles are the left-aligned ones, 32 and 43.
        /// </summary>
        public const uint cEvenStyleCellDefalt = cEvenStyleCellLeft;
        public const uint cOddStyleCelDefault = cOddStyleCellLeft;

        /// <summary>
        /// Distance from each even-row constant to its odd-row twin: 29 + 11 = 40 for left bold,
        /// and 39 + 11 = 50 for integer money. Adding it to an even constant gives the odd one.
        /// </summary>
        public const uint cDeltaEvenOdd = 11;

        /// <summary>
        /// Written only through the dstStyleSheet setter, so the appending in ajustDstSections runs
        /// every time it changes.
        /// </summary>
        private Stylesheet _dstStyleSheet;
        /// <summary>
        /// Per-sheet style sets built by the public constructor and searched by
        /// sheetStilesBySheetName.
        /// </summary>
        private readonly IList<SheetCellStyles> _srcStyles;

        //formatID of the last element not builtin
        private UInt32Value maxSrcNumberFormatId = 164;

        /// <summary>
        /// Cache of formats this instance has appended. Each entry holds the position returned by
        /// appendXlCellFormat together with its type and alignment. getIdxCellFormat and
        /// styleExistsInCache search it before appending.
        /// </summary>
        private readonly List<cellStyle> uniqCellStyles;

        /// <summary>
        /// Collection filled by checkAppendDstNumberingFormat. It is created on first use and kept
        /// apart from the destination stylesheet's own NumberingFormats.
        /// </summary>
        private NumberingFormats dstNumberingFormats = null;

        //destination indexes minimum
        private UInt32Value idxMinFont;
        /// <summary>
        /// idxMinFont, idxMinFill and idxMinBorders hold the destination counts taken just before
        /// the fixed arrays were appended. Each is therefore the position of element 0 of its array
        /// inside the destination.
        /// </summary>
        private UInt32Value idxMinFill;
        private UInt32Value idxMinBorders;

        private UInt32Value idxMinCellFormat;

        #region source section

        public Stylesheet masterStyleSheet { get; set; }

        #endregion

        /// <summary>
        /// _defCellFormatIdx is the position of the default string format appended in
        /// ajustDstSections. _defCellStyle keeps idx 0 from getDefCellStyle, so the two do not
        /// carry the same index.
        /// </summary>
        private uint _defCellFormatIdx;
        private cellStyle _defCellStyle;
        /// <summary>
        /// Preferred numbering format ids. ajustDstSections resets them and then replaces each with
        /// the id actually found or added in the destination.
        /// </summary>
        private uint cFormatMoneyEightFracID = 138;
        private uint cFormatMoneyDoubleFracID = 135;
        private uint cFormatMoneyFracID = 133;
        private uint cFormatMoneyIntegerID = 144;
        private uint cFormatDateID = 140;

        /// <summary>
        /// Cell formats built by createXlCellFormat use only element 0 of each of these arrays. The
        /// other elements are appended to the destination but never referenced here.
        /// </summary>
        private readonly Font[] fFonts;
        private readonly Fill[] fFills;
        private readonly Border[] fBorders;

        #region destination section

        public Stylesheet dstStyleSheet
        {
            get
            {
                return _dstStyleSheet;
            }
            // Each assignment appends the fixed parts and a default format again, even to the same
            // stylesheet. uniqCellStyles keeps its entries across assignments, so positions cached
            // earlier refer to the earlier stylesheet.
            set
            {
                _dstStyleSheet = value;
                ajustDstSections();
            }
        }

        /// <summary>
        /// Returns the first set whose sheetName equals the given name by ordinal string equality,
        /// or null when none matches. With duplicate names, the later sets are never returned.
        /// </summary>
        public SheetCellStyles sheetStilesBySheetName(string sheetName)
        {
            return _srcStyles == null ? null : _srcStyles.FirstOrDefault(ss => ss.sheetName == sheetName);
        }

        #endregion
        
        public Styler(IEnumerable<KeyValuePair<string, cellStyle[]>> srcStyles)
            : this()
        {
            // The protected constructor has already run, so _srcStyles exists here. One
            // SheetCellStyles is built per pair, in input order, from this Styler, the key as
            // sheet name and the pair's array.
            srcStyles.ForEach(pair => _srcStyles.Add(new SheetCellStyles(this, pair.Key, pair.Value)));
        }

        /// <summary>
        /// Touches no stylesheet; it only builds the fixed parts and empty lists, which is why
        /// dstStyleSheet has to be assigned afterwards.
        /// </summary>
        protected Styler()
            : base()
        {
            // Two size-10 fonts: plain, and bold with an explicit colour.
            fFonts = new Font[]{
                    new Font(new FontSize() { Val = 10 }),
                    new Font(  new FontSize() { Val = 10 },
                               new Bold(),
                               new Color() { Rgb = "000000" })
                };
            // Seven fills: no pattern, gray125, then five solid fills with ARGB foreground
            // colours.
            fFills = new Fill[]{ new Fill( new PatternFill(){ PatternType = PatternValues.None }),
                                 new Fill( new PatternFill(){ PatternType = PatternValues.Gray125 }),
                                 new Fill( new PatternFill( new ForegroundColor(){ Rgb = new HexBinaryValue(){ Value = "FFDCDCDC" }}){ PatternType = PatternValues.Solid }),
                                 new Fill( new PatternFill( new ForegroundColor(){ Rgb = new HexBinaryValue(){ Value = "FFB0E0E6" }}){ PatternType = PatternValues.Solid }),
                                 new Fill( new PatternFill( new ForegroundColor(){ Rgb = new HexBinaryValue(){ Value = "FFFFCA2B" }}){ PatternType = PatternValues.Solid }),
                                 new Fill( new PatternFill( new ForegroundColor(){ Rgb = new HexBinaryValue(){ Value = "FFE6E6E6" }}){ PatternType = PatternValues.Solid }),
                                 new Fill( new PatternFill( new ForegroundColor(){ Rgb = new HexBinaryValue(){ Value = "FFF8F8FF" }}){ PatternType = PatternValues.Solid })
                                 };

            // Three borders: none; thin on all four sides with an empty diagonal; thin on all four
            // sides with no diagonal element.
            fBorders = new Border[]{ new Border(),
                                  new Border()
                                  {
                                      LeftBorder = new LeftBorder(new Color() { Auto = true }) { Style = BorderStyleValues.Thin },
                                      RightBorder = new RightBorder(new Color() { Auto = true }) { Style = BorderStyleValues.Thin },
                                      TopBorder = new TopBorder(new Color() { Auto = true }) { Style = BorderStyleValues.Thin },
                                      BottomBorder = new BottomBorder(new Color() { Auto = true }) { Style = BorderStyleValues.Thin },
                                      DiagonalBorder = new DiagonalBorder()
                                  },
                                  new Border()
                                  {
                                      LeftBorder = new LeftBorder(new Color() { Auto = true }) { Style = BorderStyleValues.Thin },
                                      RightBorder = new RightBorder(new Color() { Auto = true }) { Style = BorderStyleValues.Thin },
                                      TopBorder = new TopBorder(new Color() { Auto = true }) { Style = BorderStyleValues.Thin },
                                      BottomBorder = new BottomBorder(new Color() { Auto = true }) { Style = BorderStyleValues.Thin }
                                  }
                                };

            _srcStyles = new List<SheetCellStyles>();
            uniqCellStyles = new List<cellStyle>();
        }

        /// <summary>
        /// Returns a copy of masterStyle whose idx is a destination cell-format position, finding
        /// or appending that format first. colCode, type, alignment, mask and wordwrap are carried
        /// over unchanged.
        /// </summary>
        internal cellStyle cs(cellStyle masterStyle)
        {
            uint _idxCellFormat = getIdxCellFormat(masterStyle);

            return new cellStyle()
            {
                colCode = masterStyle.colCode,
                idx = _idxCellFormat,
                type = masterStyle.type,
                alignment = masterStyle.alignment,
                mask = masterStyle.mask,
                wordwrap = masterStyle.wordwrap
            };
        }

        private uint getIdxCellFormat(cellStyle masterStyle)
        {
            // On a miss, appendCellFormat both appends a CellFormat and adds a cache entry, so the
            // next style that isEq accepts is a hit.
            int idx = uniqCellStyles.FindIndex(masterStyle.isEq);

            if (idx < 0)
            {
                return appendCellFormat(masterStyle);
            }
            else
            {
                return uniqCellStyles[idx].idx;
            }
        }
        

        /// <summary>
        /// Stays 0 until dstStyleSheet is first assigned. appendCellFormat also returns it for any
        /// type it does not handle.
        /// </summary>
        public uint defCellFormatIdx
        {
            get
            {
                return _defCellFormatIdx;
            }
        }

        /// <summary>
        /// Order matters. The fonts, fills and borders and their start positions come first because
        /// createXlCellFormat reads idxMinFont, idxMinFill and idxMinBorders. The numbering ids are
        /// settled next, and only then is the default format appended. Relies on the Fonts, Fills,
        /// Borders and CellFormats sections existing with Count set.
        /// </summary>
        private void ajustDstSections()
        {
            // Example: a stylesheet with 1 font gets idxMinFont = 1, has the two fonts appended at
            // positions 1 and 2, and its Count set to 3. Count is a separate attribute that
            // appending children does not update.
            idxMinFont = _dstStyleSheet.Fonts.Count;
            _dstStyleSheet.Fonts.Append(
                fFonts.ToList()
            );
            _dstStyleSheet.Fonts.Count = idxMinFont + (uint)fFonts.Count();

            idxMinFill = _dstStyleSheet.Fills.Count;
            _dstStyleSheet.Fills.Append(
                fFills.ToList()
            );
            _dstStyleSheet.Fills.Count = idxMinFill + (uint)fFills.Count();

            idxMinBorders = _dstStyleSheet.Borders.Count;
            _dstStyleSheet.Borders.Append(
                fBorders.ToList()
            );
            _dstStyleSheet.Borders.Count = idxMinBorders + (uint)fBorders.Count();

            // Reset to the preferred ids before checking, so each assignment starts from the same
            // preferences and not from ids left by an earlier stylesheet.
            cFormatMoneyFracID = 133;
            cFormatMoneyIntegerID = 144;
            cFormatDateID = 140;
            cFormatMoneyDoubleFracID = 135;
            cFormatMoneyEightFracID = 138;

            // Each call returns the id of a destination format with the same mask, or the id of
            // one it adds; checkAppendNumbFormat explains how a new id is picked.
            cFormatMoneyFracID = (uint)checkAppendNumbFormat("### ### ### ##0.00", cFormatMoneyFracID);
            cFormatMoneyIntegerID = (uint)checkAppendNumbFormat("### ### ### ##0", cFormatMoneyIntegerID);
            cFormatDateID = (uint)checkAppendNumbFormat("dd\\.mm\\.yyyy", cFormatDateID);
            cFormatMoneyDoubleFracID = (uint)checkAppendNumbFormat("### ### ### ##0.0000", cFormatMoneyDoubleFracID);
            cFormatMoneyEightFracID = (uint)checkAppendNumbFormat("### ### ### ##0.00000000", cFormatMoneyEightFracID);

            // The default is a left-aligned, unwrapped string style. appendCellFormat routes it
            // through appendStringFormat, which also records it in uniqCellStyles.
            _defCellStyle = getDefCellStyle(0);
            _defCellFormatIdx = appendCellFormat(_defCellStyle);
        }


        /// <summary>
        /// Builds a left-aligned, unwrapped string style with an empty mask and the given idx.
        /// Nothing is appended anywhere.
        /// </summary>
        public static cellStyle getDefCellStyle(uint defIdx)
        {
            return
            new cellStyle()
            {
                idx = defIdx,
                type = cellDataType.dtString,
                alignment = cellAlignment.alLeft,
                wordwrap = false,
                mask = ""
            };
        }

        public cellStyle defCellStyle
        {
            get
            {
                return _defCellStyle;
            }
        }

        /// <summary>
        /// Matching is by exact FormatCode text. A new format keeps formatID only if it exceeds the
        /// highest id present, otherwise it takes highest + 1. With no section, the highest counts
        /// as maxSrcNumberFormatId, 164, so in ajustDstSections' order 133, 144, 140, 135 and 138
        /// become 165, 166, 167, 168 and 169. If the highest existing id is 100, the sequence is
        /// 133, 144, then 145, 146, 147.
        /// </summary>
        private UInt32Value checkAppendNumbFormat(string mask, UInt32Value formatID)
        {
            IList<NumberingFormat> nformats = null;
            if (null != _dstStyleSheet.NumberingFormats) nformats = _dstStyleSheet.NumberingFormats.OfType<NumberingFormat>().ToList();

            UInt32Value maxNFormatId = nformats == null ? maxSrcNumberFormatId : (UInt32Value)nformats.Max(f => f.NumberFormatId.Value);

            NumberingFormat nformat = nformats == null ? null : nformats.FirstOrDefault(f => mask == (string)f.FormatCode);

            if (null == nformat)
            {
                // The count is read before appending and written back as one more, keeping the
                // attribute in step with the added child.
                UInt32Value numfmtsCnt = (_dstStyleSheet.NumberingFormats == null) ? 0 : _dstStyleSheet.NumberingFormats.Count;
                nformat = cerateNumbFormat(mask, formatID > maxNFormatId ? formatID : (UInt32Value)(1u + (uint)maxNFormatId));
                // The section is created only after the id has been chosen from the list as it was
                // before this call.
                if (null == _dstStyleSheet.NumberingFormats) _dstStyleSheet.NumberingFormats = new NumberingFormats();
                _dstStyleSheet.NumberingFormats.AppendChild(nformat);
                _dstStyleSheet.NumberingFormats.Count = 1 + numfmtsCnt;
            }
            return nformat.NumberFormatId;
        }

        /// <summary>
        /// Pairs a mask with an id; adds nothing to any stylesheet.
        /// </summary>
        private NumberingFormat cerateNumbFormat(string mask, UInt32Value formatID)
        {
            return new NumberingFormat()
            {
                NumberFormatId = formatID,
                FormatCode = (StringValue)mask
            };

        }

        /// <summary>
        /// alCenter maps to Center and alLeft to Left; every other value, alRight included, maps to
        /// Right.
        /// </summary>
        private HorizontalAlignmentValues HAllign(cellAlignment align)
        {
            return
            align == cellAlignment.alCenter
                    ? HorizontalAlignmentValues.Center
                    : align == cellAlignment.alLeft ? HorizontalAlignmentValues.Left
                    : HorizontalAlignmentValues.Right;

        }

        /// <summary>
        /// Appends unconditionally, even when a date format with this alignment already exists.
        /// Avoiding duplicates is left to the cache lookups in getIdxCellFormat and
        /// checkAppendCellFormat.
        /// </summary>
        private uint appendDateFormat(cellAlignment align)
        {
            uint _idxCellFormat = (uint)appendXlCellFormat(cFormatDateID, HAllign(align));
            
            // The cache entry records type and alignment; mask and wordwrap take csToCache's
            // defaults.
            csToCache(
                _idxCellFormat
                , cellDataType.dtDate
                , align
                );

            return _idxCellFormat;
        }

        /// <summary>
        /// Same pattern as appendDateFormat, using the integer mask's id. Alignment is the only
        /// input that varies the appended format.
        /// </summary>
        private uint appendIntFormat(cellAlignment align)
        {
            uint _idxCellFormat = (uint)appendXlCellFormat(cFormatMoneyIntegerID, HAllign(align));

            csToCache(
                _idxCellFormat
                , cellDataType.dtInteger
                , align
                );

            return _idxCellFormat;
        }

        /// <summary>
        /// Chooses the decimal places from the mask's ending: '.0000' gives the four-place format,
        /// '.00000000' the eight-place one, and anything else the two-place one. That includes
        /// null, empty and '##0.00#############'.
        /// </summary>
        private uint appendNumberFormat(cellAlignment align, string mask)
        {
            uint _idxCellFormat;

            // Only masks ending in four zeros can need more than two places. '##0.00000000' does
            // not end with '.0000', since its last five characters are all zeros, so it reaches
            // the eight-place test.
            if (!string.IsNullOrEmpty(mask) && mask.EndsWith("0000"))
            {
                if (mask.EndsWith(".0000"))
                {
                    _idxCellFormat = (uint)appendXlCellFormat(cFormatMoneyDoubleFracID, HAllign(align));
                }
                else
                {
                    if (mask.EndsWith(".00000000"))
                    {
                        _idxCellFormat = (uint)appendXlCellFormat(cFormatMoneyEightFracID, HAllign(align));
                    }
                    else
                    {
                        // An ending such as '.000000' (six places) ends in four zeros but matches
                        // neither test, so it gets the two-place format.
                        _idxCellFormat = (uint)appendXlCellFormat(cFormatMoneyFracID, HAllign(align));
                    }
                }
            }
            else
            {
                _idxCellFormat = (uint)appendXlCellFormat(cFormatMoneyFracID, HAllign(align));
            }

            csToCache(
                _idxCellFormat
                , cellDataType.dtNumber
                , align
                );

            return _idxCellFormat;
        }

        /// <summary>
        /// Appends a format with the requested alignment and records it in the cache as dtString.
        /// </summary>
        private uint appendStringFormat(cellAlignment align)
        {
            uint _idxCellFormat = (uint)appendXlCellFormat(cOddStyleCellDateCenter, HAllign(align));
            csToCache(
                _idxCellFormat
                , cellDataType.dtString
                ,align
                );

            return _idxCellFormat;
        }


        /// <summary>
        /// Reference list of eleven styles: strings in three alignments, a centred date, integers
        /// in three alignments, and right-aligned numbers with 2, 4, variable and 8 decimals.
        /// </summary>
        private IList<cellStyle> _styles()
        {
            return new List<cellStyle>()

            {
            //---- default
                   new cellStyle(){ type = cellDataType.dtString, alignment = cellAlignment.alCenter
                                                                  ,wordwrap = false, mask = "" }
                  ,new cellStyle(){ type = cellDataType.dtString, alignment = cellAlignment.alRight
                                                                  ,wordwrap = false, mask = "" }
                  ,new cellStyle(){ type = cellDataType.dtString, alignment = cellAlignment.alLeft
                                                                  ,wordwrap = false, mask = "" }

            //////-------- date
                  ,new cellStyle(){ type = cellDataType.dtDate, alignment = cellAlignment.alCenter, mask = "dd\\.mm\\.yyyy" }
            ////----dtInteger
                  ,new cellStyle(){ type = cellDataType.dtInteger, alignment = cellAlignment.alCenter, mask = "### ### ### ##0" }
                  ,new cellStyle(){ type = cellDataType.dtInteger, alignment = cellAlignment.alRight, mask = "### ### ### ##0" }
                  ,new cellStyle(){ type = cellDataType.dtInteger, alignment = cellAlignment.alLeft, mask = "### ### ### ##0" }

            ////----dtNumber

                  ,new cellStyle(){ type = cellDataType.dtNumber, alignment = cellAlignment.alRight, mask = "### ### ### ##0.00" }
                  ,new cellStyle(){ type = cellDataType.dtNumber, alignment = cellAlignment.alRight, mask = "### ### ### ##0.0000" }
                  ,new cellStyle(){ type = cellDataType.dtNumber, alignment =cellAlignment.alRight, mask = "### ### ### ##0.00#############" }

                  ,new cellStyle(){ type = cellDataType.dtNumber, alignment =cellAlignment.alRight, mask = "### ### ### ##0.00000000" }
            
            };
        }

        /// <summary>
        /// Runs every reference style through checkAppendCellFormat, so only the ones not already
        /// cached get a format.
        /// </summary>
        private void debug_appendCellFormats()
        {
            _styles().ForEach(checkAppendCellFormat);
        }

        /// <summary>
        /// Checks the cache by type, alignment, mask and wordwrap. On a miss, appendCellFormat adds
        /// both the format and a cache entry.
        /// </summary>
        private void checkAppendCellFormat(cellStyle cs)
        {
            if (!styleExistsInCache(cs))
                appendCellFormat(cs);
        }

        /// <summary>
        /// Dispatches on type. The four type methods each append a CellFormat and cache it; any
        /// other type returns defCellFormatIdx without appending.
        /// </summary>
        private uint appendCellFormat(cellStyle cs)
        {
            switch (cs.type)
            {
                case cellDataType.dtDate:
                    return appendDateFormat(cs.alignment);
                case cellDataType.dtNumber:
                    return appendNumberFormat(cs.alignment, cs.mask);
                case cellDataType.dtInteger:
                    return appendIntFormat(cs.alignment);
                case cellDataType.dtString:
                    return appendStringFormat(cs.alignment);
                default:
                    return defCellFormatIdx;
            }
        }

        /// <summary>
        /// True when any cached entry matches all four fields exactly. Mask uses string equality,
        /// so a null mask and an empty one differ.
        /// </summary>
        private bool styleExistsInCache(cellDataType t, cellAlignment a, string mask, bool wordWrap)
        {
            var idx = uniqCellStyles.FindIndex(cs =>
                          cs.type == t
                          && cs.alignment == a
                          && cs.mask == mask
                          && cs.wordwrap == wordWrap
                          );
            return idx >= 0;
        }

        private bool styleExistsInCache(cellStyle cs)
        {
            return
            styleExistsInCache(cs.type, cs.alignment, cs.mask, cs.wordwrap);
        }

        /// <summary>
        /// Adds without checking for an existing entry, so repeated appends leave repeated entries,
        /// and FindIndex callers see the first of them.
        /// </summary>
        private void csToCache(uint idxFormat, cellDataType _type, cellAlignment _alignment, bool _wordwrap = false, string _mask = "")
        {
            uniqCellStyles.Add(
                new cellStyle()
                {
                    idx = idxFormat,
                    type = _type,
                    alignment = _alignment,
                    mask = _mask,
                    wordwrap = _wordwrap
                }
                );
        }

        #region appending styles

        /// <summary>
        /// The new format's position is the count before appending: with Count 5 the new one sits
        /// at 5 and Count becomes 6. This relies on Count matching the number of children already
        /// present.
        /// </summary>
        private UInt32Value appendXlCellFormat(UInt32Value NumberingFormatId, HorizontalAlignmentValues hAlign)
        {
            UInt32Value idx = _dstStyleSheet.CellFormats.Count;

            CellFormat xlCellFormat = createXlCellFormat(NumberingFormatId, hAlign);

            _dstStyleSheet.CellFormats.AppendChild(
                                      xlCellFormat
                                      );

            _dstStyleSheet.CellFormats.Count = 1 + idx;
            
            return idx;
        }

        /// <summary>
        /// Uses element 0 of the appended font, fill and border arrays: the plain size-10 font, the
        /// no-pattern fill and the empty border. Vertical alignment is top and text wrapping is
        /// off.
        /// </summary>
        private CellFormat createXlCellFormat(UInt32Value NumberingFormatId, HorizontalAlignmentValues hAlign)
        {
            UInt32Value fontId = idxMinFont;
            UInt32Value fillId = idxMinFill;
            UInt32Value borderId = idxMinBorders;

            var xlCellFormat = new CellFormat()
            {
                FontId = fontId,
                FillId = fillId,
                BorderId = borderId,
                Alignment = new Alignment()
                {
                    Horizontal = hAlign,
                    Vertical = VerticalAlignmentValues.Top,
                    WrapText = false
                }
            };

            // Id 0 leaves NumberFormatId unset, so the format keeps the default General format.
            // Any other id is set and ApplyNumberFormat is turned on.
            if ((uint)NumberingFormatId != 0)
            {
                xlCellFormat.NumberFormatId = NumberingFormatId;
                xlCellFormat.ApplyNumberFormat = true;
            }
            
            return xlCellFormat;
        }

        /// <summary>
        /// Finds or adds a mask in the private dstNumberingFormats collection and returns its id.
        /// Unlike checkAppendNumbFormat, it takes no preferred id and never touches the destination
        /// stylesheet.
        /// </summary>
        private uint checkAppendDstNumberingFormat(string formatMask)
        {
            // Null and empty masks both raise ArgumentException before anything is created.
            if (string.IsNullOrEmpty(formatMask))
            {
                throw new ArgumentException("Маска формата не может быть пустой!");
            }

            if (null == dstNumberingFormats)
            {
                dstNumberingFormats = new NumberingFormats();
                dstNumberingFormats.Count = 0;
            }

            var oldFormats = dstNumberingFormats.OfType<NumberingFormat>().ToList();

            var nfmt = oldFormats.FirstOrDefault(f => formatMask == (string)f.FormatCode);
            if (null == nfmt)
            {
                // The new id is one above the highest in the collection, or 165 (164 + 1) when the
                // collection is empty; a second new mask then gets 166.
                uint nfmtId = 1 + (oldFormats.Any()
                                    ? oldFormats.Max(s => s.NumberFormatId.Value)
                                    : (uint)maxSrcNumberFormatId);

                nfmt = new NumberingFormat() { FormatCode = (StringValue)formatMask, NumberFormatId = (UInt32Value)nfmtId };
                dstNumberingFormats.AppendChild(nfmt);
                // Count starts at the 0 set on creation and grows by one with each added child.
                dstNumberingFormats.Count = 1 + dstNumberingFormats.Count;
            }
            return nfmt.NumberFormatId.Value;
        }

        #endregion
    }
}
