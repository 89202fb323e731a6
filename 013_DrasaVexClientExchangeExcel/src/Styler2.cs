/*
 * Builds a fixed SpreadsheetML stylesheet of fonts, fills, borders, number formats and cell
 * formats, and returns cell-format indices for numeric masks. The constructor fills five
 * collections from the instance arrays and assembles them into the base class's masterStyleSheet,
 * which the lookup methods then read and extend. indexNumberCellFormat first turns a format mask
 * into a number-format id, adding a new NumberingFormat if none has that code. It then returns the
 * position of the first cell format using that id, appending a new right-aligned bordered format
 * when none exists. A cell format's position in the CellFormats list is the style index a cell
 * refers to, so the order of every array here is significant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

namespace DrasaVex.Client.Exchange.Excel
{
    /// <summary>
    /// Cell-format positions after construction: 0 to 28 come from fcells, 29 to 39 are the first
    /// block from getLargeDataCellFormats (fill 7), and 40 to 50 are the second block (fill 8).
    /// Later calls to indexNumberCellFormat may append more from 51 on.
    /// </summary>
    public sealed  class Styler2 : Styler
    {
        /// <summary>
        /// Each id below appears once in fnumbers with its format code, and cell formats refer to
        /// the same id through NumberFormatId, so changing a value here keeps both sides in step.
        /// </summary>
        private static readonly uint cFormatMoneyFracID = 133;
        private static readonly uint cFormatMoneyFracDoubleID = 135;
        private static readonly uint cFormatMoneyFracEightID = 138;
        private static readonly uint cFormatMoneyFracOmnyID = 136;
        private static readonly uint cFormatMoneyIntegerID = 144;
        private static readonly uint cFormatDateID = 140;

        /// <summary>
        /// These five collections are filled once in GenerateStylesheet and then become children of
        /// masterStyleSheet; later additions go through masterStyleSheet, not these fields.
        /// </summary>
        private readonly NumberingFormats numberingFormats;
        private readonly CellFormats cellFormats;
        private readonly Fonts fonts;
        private readonly Fills fills;
        private readonly Borders borders;

        /// <summary>
        /// The money codes group the integer digits in threes with literal spaces and differ only
        /// in the fraction: two, four or eight fixed decimals, or two fixed decimals followed by
        /// optional further digits that show only when non-zero. The date code escapes each dot
        /// with a backslash so it is a literal separator between day, month and four-digit year.
        /// </summary>
        private readonly NumberingFormat[] fnumbers = new[]
        {
            new NumberingFormat { NumberFormatId = cFormatMoneyFracID, FormatCode = "### ### ### ##0.00" },
            new NumberingFormat { NumberFormatId = cFormatMoneyFracDoubleID, FormatCode = "### ### ### ##0.0000" },
            new NumberingFormat { NumberFormatId = cFormatMoneyFracEightID, FormatCode = "### ### ### ##0.00000000" },
            new NumberingFormat { NumberFormatId = cFormatMoneyFracOmnyID, FormatCode = "### ### ### ##0.00#############" },
            new NumberingFormat { NumberFormatId = cFormatMoneyIntegerID, FormatCode = "### ### ### ##0" },
            new NumberingFormat { NumberFormatId = cFormatDateID, FormatCode = "dd\\.mm\\.yyyy" }
        };

        /// <summary>
        /// Font index 0 is the regular size-10 font and index 1 is the bold size-10 font with an
        /// explicit RGB colour; cell formats choose between them with FontId 0 or 1.
        /// </summary>
        private readonly Font[] fFonts = new[]
        {
            new Font(new FontSize { Val = 10d }),
            new Font(new FontSize { Val = 10d }, new Bold(), new Color { Rgb = "000000" })
        };

        /// <summary>
        /// The first two fills are the None and Gray125 patterns that spreadsheet applications
        /// expect at indices 0 and 1, so the solid colour fills begin at index 2. Each colour is an
        /// ARGB hex value with an opaque alpha byte. Indices 7 and 8 are the backgrounds used by
        /// getLargeDataCellFormats.
        /// </summary>
        private readonly Fill[] fFills = new[]
        {
            new Fill(new PatternFill { PatternType = PatternValues.None }),
            new Fill(new PatternFill { PatternType = PatternValues.Gray125 }),
            new Fill(new PatternFill(new ForegroundColor { Rgb = new HexBinaryValue { Value = "FFDCDCDC" } }) { PatternType = PatternValues.Solid }),
            new Fill(new PatternFill(new ForegroundColor { Rgb = new HexBinaryValue { Value = "FFB0E0E6" } }) { PatternType = PatternValues.Solid }),
            new Fill(new PatternFill(new ForegroundColor { Rgb = new HexBinaryValue { Value = "FFFFCA2B" } }) { PatternType = PatternValues.Solid }),
            new Fill(new PatternFill(new ForegroundColor { Rgb = new HexBinaryValue { Value = "FFE6E6E6" } }) { PatternType = PatternValues.Solid }),
            new Fill(new PatternFill(new ForegroundColor { Rgb = new HexBinaryValue { Value = "FFF8F8FF" } }) { PatternType = PatternValues.Solid }),
            new Fill(new PatternFill(new ForegroundColor { Rgb = new HexBinaryValue { Value = "FFE7FAFB" } }) { PatternType = PatternValues.Solid }),
            new Fill(new PatternFill(new ForegroundColor { Rgb = new HexBinaryValue { Value = "FFF0ECE3" } }) { PatternType = PatternValues.Solid })
        };

        /// <summary>
        /// Border 0 draws nothing; borders 1 and 2 both draw thin automatic-colour lines on all
        /// four sides, and border 1 also carries an empty diagonal element.
        /// </summary>
        private readonly Border[] fBorders = new[]
        {
            new Border(),
            new Border(
                new LeftBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                new RightBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                new TopBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                new BottomBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                new DiagonalBorder()),
            new Border(
                new LeftBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                new RightBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                new TopBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                new BottomBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin })
        };

        /// <summary>
        /// Index 0 is the default format. Indices used for numbers: 8 two decimals, 9 integer, 17
        /// date, 26 four decimals, 27 optional extra decimals, 28 eight decimals; the rest are text
        /// layouts combining alignment with fills 0, 2, 3, 4 or 6 and borders 0, 1 or 2. FontId,
        /// FillId and BorderId are positions in fFonts, fFills and fBorders, so reordering those
        /// arrays silently changes what every entry here means.
        /// </summary>
        private readonly CellFormat[] fcells = new[]
        {
            new CellFormat(),
            new CellFormat { FontId = 0, FillId = 0, BorderId = 1, ApplyBorder = true,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Left, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 1, FillId = 2, BorderId = 2, ApplyFill = true,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Center, Vertical = VerticalAlignmentValues.Center, WrapText = true } },
            new CellFormat { FontId = 1, FillId = 3, BorderId = 0, ApplyBorder = false,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Left, Vertical = VerticalAlignmentValues.Top } },
            new CellFormat { FontId = 0, FillId = 0, BorderId = 1,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Left, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 1, FillId = 2, BorderId = 0,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Left, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 0, FillId = 0, BorderId = 1,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Center, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 0, FillId = 0, BorderId = 1,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Right, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 0, FillId = 0, BorderId = 1, NumberFormatId = cFormatMoneyFracID, ApplyNumberFormat = true,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Right, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 0, FillId = 0, BorderId = 1, NumberFormatId = cFormatMoneyIntegerID, ApplyNumberFormat = true,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Right, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 0, FillId = 4, BorderId = 0,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Left, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 1, FillId = 2, BorderId = 2,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Left, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 0, FillId = 4, BorderId = 1,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Left, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 0, FillId = 6, BorderId = 1,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Left, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 0, FillId = 2, BorderId = 1,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Left, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 0, FillId = 6, BorderId = 1,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Center, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 0, FillId = 4, BorderId = 0,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Center, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 0, FillId = 0, BorderId = 1, NumberFormatId = cFormatDateID, ApplyNumberFormat = true,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Center, Vertical = VerticalAlignmentValues.Top, WrapText = false } },
            new CellFormat { FontId = 1, FillId = 2, BorderId = 2, ApplyFill = true,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Left, Vertical = VerticalAlignmentValues.Center, WrapText = true } },
            new CellFormat { FontId = 1, FillId = 2, BorderId = 2, ApplyFill = true,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Right, Vertical = VerticalAlignmentValues.Center, WrapText = true } },
            new CellFormat { FontId = 1, FillId = 0, BorderId = 1,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Left, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 1, FillId = 0, BorderId = 1,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Center, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 1, FillId = 0, BorderId = 1,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Right, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 1, FillId = 6, BorderId = 1,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Left, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 1, FillId = 6, BorderId = 1,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Center, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 1, FillId = 2, BorderId = 1,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Left, Vertical = VerticalAlignmentValues.Top, WrapText = true } },
            new CellFormat { FontId = 0, FillId = 0, BorderId = 1, NumberFormatId = cFormatMoneyFracDoubleID, ApplyNumberFormat = true,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Right, Vertical = VerticalAlignmentValues.Top } },
            new CellFormat { FontId = 0, FillId = 0, BorderId = 1, NumberFormatId = cFormatMoneyFracOmnyID, ApplyNumberFormat = true,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Right, Vertical = VerticalAlignmentValues.Top } },
            new CellFormat { FontId = 0, FillId = 0, BorderId = 1, NumberFormatId = cFormatMoneyFracEightID, ApplyNumberFormat = true,
                Alignment = new Alignment { Horizontal = HorizontalAlignmentValues.Right, Vertical = VerticalAlignmentValues.Top } }
        };

        /// <summary>
        /// The collections must exist before GenerateStylesheet runs, because it appends into them
        /// and then wraps them in masterStyleSheet.
        /// </summary>
        public Styler2() : base()
        {
            numberingFormats = new NumberingFormats();
            cellFormats = new CellFormats();
            fonts = new Fonts();
            fills = new Fills();
            borders = new Borders();

            // Runs in the constructor so masterStyleSheet is already built before any lookup such
            // as indexNumberCellFormat reads it.
            GenerateStylesheet();
        }

        /// <summary>
        /// Moves the instance arrays into their collections and assembles the stylesheet. Because
        /// the arrays are instance fields, each Styler2 builds its own element objects; an Open XML
        /// element can belong to only one parent, so elements shared between stylesheets would be
        /// rejected when appended.
        /// </summary>
        private void
          GenerateStylesheet()
        {
            fonts.Append(fFonts);
            fills.Append(fFills);
            borders.Append(fBorders);
            numberingFormats.Append(fnumbers);
            // Sets the count attribute to the six formats just appended; getNumberFormatId later
            // raises it by one for each format it adds, so the attribute keeps matching the
            // children.
            numberingFormats.Count = (UInt32Value) ((uint) fnumbers.Count());
            // fcells goes first so its 29 entries keep indices 0 to 28 and the generated blocks
            // follow from 29.
            this.cellFormats.Append(fcells.Concat(getLargeDataCellFormats()));
            // The children are passed in the order the SpreadsheetML schema requires inside a
            // stylesheet: number formats, fonts, fills, borders, then cell formats. Another order
            // would produce a styles part that does not follow the schema.
            masterStyleSheet = new Stylesheet(new DocumentFormat.OpenXml.OpenXmlElement[] { numberingFormats, fonts, fills, borders, cellFormats });
        }
        /// <summary>
        /// Returns two blocks of eleven formats, one per background fill, with the same layout in
        /// both: bold left, centre and right with wrapping, then regular left, centre and right
        /// without wrapping, then four-decimal, eight-decimal, optional-decimal, date and integer
        /// number formats. Every entry uses border 1.
        /// </summary>
        private IEnumerable<CellFormat> getLargeDataCellFormats()
        {
            // Seven and eight are the last two entries of fFills.
            uint bkgr1FillId = 7;
            uint bkgr2FillId = 8;
            // These are appended after fcells, so a format's index is its block start plus its
            // offset: the first block starts at 29 and the second at 40. For example, the date
            // format in the second block is offset 9, giving 40 + 9 = 49, and the integer format
            // in the first block is offset 10, giving 39.
            return new[]{
          new CellFormat
          { 
            // Of all the formats produced here, only the fourth one in the first block also sets
            // ApplyFill and ApplyBorder.
            FontId = 1, 
            FillId = bkgr1FillId,
            BorderId = 1,
            Alignment = new Alignment
            {
              Horizontal = HorizontalAlignmentValues.Left,
                Vertical = VerticalAlignmentValues.Top, 
                WrapText = true
              }
            },
           new CellFormat
          { 
            FontId = 1, 
            FillId = bkgr1FillId,
            BorderId = 1,
            Alignment = new Alignment
            {
              Horizontal = HorizontalAlignmentValues.Center,
                Vertical = VerticalAlignmentValues.Top, 
                WrapText = true
              }
            } ,
                 new CellFormat
          { 
            FontId = 1, 
            FillId = bkgr1FillId,
            BorderId = 1,
            Alignment = new Alignment
            {
              Horizontal = HorizontalAlignmentValues.Right,
                Vertical = VerticalAlignmentValues.Top, 
                WrapText = true
              }
            }, new CellFormat
          { 
            FontId = 0, 
            FillId = bkgr1FillId,  ApplyFill = true,
            BorderId = 1 /* with border */,  ApplyBorder = true,
            Alignment = new Alignment
            {
              Horizontal = HorizontalAlignmentValues.Left,
                Vertical = VerticalAlignmentValues.Top, 
                WrapText = false
              }
            }, new CellFormat
          { 
            FontId = 0, 
            FillId = bkgr1FillId,
            BorderId = 1 /* with border */,
            Alignment = new Alignment
            {
              Horizontal = HorizontalAlignmentValues.Center,
                Vertical = VerticalAlignmentValues.Top, 
                WrapText = false
              }
            }, new CellFormat
          {
            FontId = 0, 
              FillId = bkgr1FillId,
              BorderId = 1 /* with border */, 
              Alignment = new Alignment
            { 
              Horizontal = HorizontalAlignmentValues.Right, 
                Vertical = VerticalAlignmentValues.Top, 
                WrapText = false }
          }, new CellFormat
          {
            FontId = 0, 
              FillId = bkgr1FillId,
              BorderId = 1 /* with border */, 
              NumberFormatId = cFormatMoneyFracDoubleID,
              ApplyNumberFormat = true, /* needed for setting the numberformat */
              Alignment = new Alignment
            { 
              Horizontal = HorizontalAlignmentValues.Right, 
                Vertical = VerticalAlignmentValues.Top
              }
          },  new CellFormat
          {
            FontId = 0, 
              FillId = bkgr1FillId,
              BorderId = 1 /* with border */, 
              NumberFormatId = cFormatMoneyFracEightID,
              ApplyNumberFormat = true, /* needed for setting the numberformat */
              Alignment = new Alignment
            { 
              Horizontal = HorizontalAlignmentValues.Right, 
                Vertical = VerticalAlignmentValues.Top
              }
          },  new CellFormat
          {
            FontId = 0, 
              FillId = bkgr1FillId,
              BorderId = 1 /* with border */, 
              NumberFormatId = cFormatMoneyFracOmnyID,
              ApplyNumberFormat = true, /* needed for setting the numberformat */
              Alignment = new Alignment
            { 
              Horizontal = HorizontalAlignmentValues.Right, 
                Vertical = VerticalAlignmentValues.Top
              }
          }, new CellFormat
          {
            FontId = 0, 
              FillId = bkgr1FillId,
              BorderId = 1 /* with border */, 
              NumberFormatId = cFormatDateID,
              ApplyNumberFormat = true, /* needed for setting the numberformat */
              Alignment = new Alignment
            { 
              Horizontal = HorizontalAlignmentValues.Center, 
                Vertical = VerticalAlignmentValues.Top,
                WrapText = false
              }
          }, new CellFormat
          {
            FontId = 0, 
              FillId = bkgr1FillId,
              BorderId = 1 /* with border */, 
              NumberFormatId = cFormatMoneyIntegerID,
              ApplyNumberFormat = true, /* needed for setting the numberformat */
              Alignment = new Alignment
            { 
              Horizontal = HorizontalAlignmentValues.Right, 
                Vertical = VerticalAlignmentValues.Top, 
                WrapText = false }
          }, new CellFormat
          {
            FontId = 1, 
              FillId = bkgr2FillId,
              BorderId = 1, /* with border */
              Alignment = new Alignment
              {
                Horizontal = HorizontalAlignmentValues.Left, 
                  Vertical = VerticalAlignmentValues.Top, 
                  WrapText = true
              } }, new CellFormat
          {
            FontId = 1,
              FillId = bkgr2FillId,
              BorderId = 1 /* with border */, 
              Alignment = new Alignment
              {
                Horizontal = HorizontalAlignmentValues.Center, 
                  Vertical = VerticalAlignmentValues.Top, 
                  WrapText = true
              } }, new CellFormat
          {
            FontId = 1,
              FillId = bkgr2FillId,
              BorderId = 1 /* with border */, 
              Alignment = new Alignment
              {
                Horizontal = HorizontalAlignmentValues.Right, 
                  Vertical = VerticalAlignmentValues.Top, 
                  WrapText = true
              } }, new CellFormat
          {
            FontId = 0,
              FillId = bkgr2FillId,
              BorderId = 1 /* with border */, 
              Alignment = new Alignment
              {
                Horizontal = HorizontalAlignmentValues.Left, 
                  Vertical = VerticalAlignmentValues.Top, 
                  WrapText = false
              } }, new CellFormat
          {
            FontId = 0,
              FillId = bkgr2FillId,
              BorderId = 1 /* with border */, 
              Alignment = new Alignment
              {
                Horizontal = HorizontalAlignmentValues.Center, 
                  Vertical = VerticalAlignmentValues.Top, 
                  WrapText = false
              } }, new CellFormat
          {
            FontId = 0,
              FillId = bkgr2FillId,
              BorderId = 1 /* with border */, 
              Alignment = new Alignment
              {
                Horizontal = HorizontalAlignmentValues.Right, 
                  Vertical = VerticalAlignmentValues.Top, 
                  WrapText = false
              } }, new CellFormat
          {
            FontId = 0,
              FillId = bkgr2FillId,
              BorderId = 1 /* with border */, 
              NumberFormatId = cFormatMoneyFracDoubleID,
              ApplyNumberFormat = true, /* needed for setting the numberformat */
              Alignment = new Alignment
              {
                Horizontal = HorizontalAlignmentValues.Right,
                  Vertical = VerticalAlignmentValues.Top
              } }, new CellFormat
          {
            FontId = 0,
              FillId = bkgr2FillId,
              BorderId = 1 /* with border */, 
              NumberFormatId = cFormatMoneyFracEightID,
              ApplyNumberFormat = true, /* needed for setting the numberformat */
              Alignment = new Alignment
              {
                Horizontal = HorizontalAlignmentValues.Right,
                  Vertical = VerticalAlignmentValues.Top,
              }
          }, new CellFormat
          {
            FontId = 0,
              FillId = bkgr2FillId,
              BorderId = 1 /* with border */, 
              NumberFormatId = cFormatMoneyFracOmnyID,
              ApplyNumberFormat = true, /* needed for setting the numberformat */
              Alignment = new Alignment
              {
                Horizontal = HorizontalAlignmentValues.Right,
                  Vertical = VerticalAlignmentValues.Top,
              }
          }, new CellFormat
          {
            FontId = 0,
              FillId = bkgr2FillId,
              BorderId = 1 /* with border */, 
              NumberFormatId = cFormatDateID,
              ApplyNumberFormat = true, /* needed for setting the numberformat */
              Alignment = new Alignment
              {
                Horizontal = HorizontalAlignmentValues.Center,
                  Vertical = VerticalAlignmentValues.Top, 
                  WrapText =  false
              }
          }, new CellFormat
          {
            FontId = 0,
              FillId = bkgr2FillId,
              BorderId = 1 /* with border */, 
              NumberFormatId = cFormatMoneyIntegerID,
              ApplyNumberFormat = true, /* needed for setting the numberformat */
              Alignment = new Alignment
              {
                Horizontal = HorizontalAlignmentValues.Right,
                  Vertical = VerticalAlignmentValues.Top, 
                  WrapText = false
              }
          }

          };
        }
        /// <summary>
        /// Finds a number format by exact, case-sensitive comparison of its format code, returning
        /// the first match or null. It also returns null when the stylesheet has no
        /// NumberingFormats element.
        /// </summary>
        protected NumberingFormat getMasterNumberingFormat(string formatCode)
        {
            // Reads the number formats through masterStyleSheet, so formats added by
            // getNumberFormatId are found on later calls.
            var nfs = masterStyleSheet.NumberingFormats;
            return null == nfs ? 
            null : 
              nfs.OfType<NumberingFormat>().FirstOrDefault(
                nf => formatCode == nf.FormatCode);
        }

        /// <summary>
        /// Returns the id for a format mask, adding a new NumberingFormat when no existing one has
        /// that exact code. Repeated calls with the same mask therefore reuse the same id.
        /// </summary>
        private UInt32Value getNumberFormatId(string formatMask)
        {
            // A hit here covers the six built-in codes; for example, "### ### ### ##0" resolves to
            // id 144 and nothing is added.
            NumberingFormat nf = this.getMasterNumberingFormat(formatMask);
            if (null == nf) {
                var nfs = masterStyleSheet.NumberingFormats.OfType<NumberingFormat>();
                // The new id is one more than the largest existing id. With the six formats from
                // the constructor the largest is 144, so the first new mask gets 145 and the next
                // gets 146. The 164 base applies only when the collection is empty, giving 165.
                uint nfid = 1 + 
                  (nfs.Any() ? nfs.Max(nxnf => nxnf.NumberFormatId.Value) 
                             : (uint)164);
                nf = new NumberingFormat
                {
                    NumberFormatId = nfid,
                    FormatCode = formatMask
                };
                // The format is added to the stylesheet's own collection, so
                // getMasterNumberingFormat sees it on the next call and a second call with the
                // same mask does not create a duplicate.
                masterStyleSheet.NumberingFormats
                                .AppendChild(nf);
                // Keeps the count attribute equal to the number of children; after the first
                // addition it goes from 6 to 7.
                masterStyleSheet.NumberingFormats.Count = 1u + masterStyleSheet.NumberingFormats.Count;
            }
            return nf.NumberFormatId;
        }
        /// <summary>
        /// Returns the zero-based position of the first item for which Equals holds, or -1 if none
        /// does. It makes one full pass over the sequence.
        /// </summary>
        private int indexOf<T>(IEnumerable<T> elements, T element)
        {
            int currentIdx = -1; 
            foreach (var el in elements) {
                currentIdx ++;
                if (el.Equals(element))
                    return currentIdx;
            } 
            return -1;
        }

        /// <summary>
        /// Returns the style index of a cell format that shows numbers with the given mask. Only
        /// ApplyNumberFormat and NumberFormatId are compared, so the bold flag matters only when a
        /// new format has to be created; an existing match is returned whatever its font. For
        /// example, "### ### ### ##0.00" maps to id 133, and the first format with that id is index
        /// 8, so 8 is returned.
        /// </summary>
        public int indexNumberCellFormat(string mask, bool bold)
        {
            // This call may itself add a number format to masterStyleSheet, and it must run first
            // because the search below matches on its result.
            uint numberFormatId = getNumberFormatId(mask);
            // OfType is deferred, so this sequence is enumerated again at the return and then
            // includes any format appended in between.
            var cellFormats = this.masterStyleSheet.CellFormats.OfType<CellFormat>();
                // Both null checks are needed because most entries, including index 0, never set
                // these attributes. FirstOrDefault takes the lowest index, so a date mask maps to
                // 17 rather than to the later generated blocks at 38 or 49.
                var cell = cellFormats.FirstOrDefault(f => null != f.ApplyNumberFormat && f.ApplyNumberFormat.Value 
                  && null != f.NumberFormatId && numberFormatId == f.NumberFormatId.Value); 
            if (null == cell)
            {
                // The new format uses border 1, fill 0 and top-right alignment without wrapping,
                // with the bold font only when requested.
                cell = new CellFormat
                {
                    FontId = (uint)(bold ? 1 : 0), 
                    FillId = 0, 
                    BorderId = 1,
                    NumberFormatId = numberFormatId,
                    ApplyNumberFormat = true, /* needed for setting the numberformat */
                    Alignment = new Alignment
                    {
                        Horizontal = HorizontalAlignmentValues.Right,
                        Vertical = VerticalAlignmentValues.Top,
                        WrapText = false
                    }
                };
                // Appended at the end, so earlier indices do not move; for a mask that is not in
                // fnumbers, the first such call gets index 51, one past the 51 formats built in
                // the constructor.
                this.masterStyleSheet.CellFormats.AppendChild(cell);
            }
            // cell is either an element of this same sequence or the one just appended to it, so
            // the scan finds it and returns its position.
            return indexOf(cellFormats, cell); 

        }


        private bool flagLargeFormatsSet = false;

    }
}
