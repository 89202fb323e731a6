/*
 * Formats values as fixed-width text. ToStrEx renders a number, or a blank placeholder when the
 * value is missing, and passes the result to PadLeftTo with the requested length and filler.
 * InsertSpacesInText cuts over-long words into pieces separated by spaces so a text can wrap at a
 * given width. The two methods share no state. Both take loosely typed object arguments, so a
 * non-numeric length or a non-string filler throws on conversion or cast.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;

namespace RENBERIO.SysLib.Lib2
{
    public partial class _Lib2
    {
        #region String
        ///<summary>
        ///<para>
        /// If anNumber is <b>Nothing</b>, return cNullFiller;
        /// other wise:
        /// If decimals are needed, generate the string with the decimals.
        /// If NOT: output a long string depending on formats
        ///</para>
        ///<para>
        /// nNumber numeric or strNumb
        /// nFullLength length to print
        /// nDecimals 0
        /// cNullFiller NULL
        /// cLeftFiller
        ///</para>
        ///</summary>
        public static string ToStrEx(object nNumber, object nFullLength, object nDecimals, object cNullFiller, object cLeftFiller)
        {
            string cFillDecims;
            int nLength;
            int nDecims;
            string cSpace;
            string cFiller;
            Microsoft.VisualBasic.VariantType tVTyp;
            bool bNull = false;

            // Convert.ToInt32 turns a null length or decimal count into 0, so a null nDecimals
            // produces no decimal part.
            nLength = Convert.ToInt32(Convert.ToInt32(nFullLength));
            nDecims = Convert.ToInt32(Convert.ToInt32(nDecimals));
            cSpace = (string)cNullFiller;
            cFiller = (string)cLeftFiller;

            tVTyp = Microsoft.VisualBasic.Information.VarType(nNumber);
            // A value counts as missing when it is null, a Null or Empty variant, or an empty
            // string; a string of blanks is not treated as missing.
            if (nNumber == null || tVTyp == Microsoft.VisualBasic.VariantType.Null || tVTyp == Microsoft.VisualBasic.VariantType.Empty)
            {
                bNull = true;
            }
            else if (tVTyp == Microsoft.VisualBasic.VariantType.String)
            {
                bNull = ((string)nNumber == "");
            }

            if (bNull)
            {
                // The null filler is read again through _Lib2.ToString and falls back to one space
                // when that gives an empty string.
                cSpace = Convert.ToString(_Lib2.ToString(cNullFiller));
                if (cSpace == "")
                {
                    cSpace = " ";
                }
                cFillDecims = "";
                if (nDecims > 0)
                {
                    // The placeholder keeps the decimal point: with nDecims 2 and an empty
                    // cNullFiller this builds "." followed by Repl(" ", 2), which is then padded
                    // to nLength with the same filler.
                    cFillDecims = "." + Repl(cSpace, nDecims);
                }
                cFillDecims = PadLeftTo(cFillDecims, nLength, cSpace);
            }
            else
            {
                // Present values go through ToStr with the decimal count and are padded with
                // cLeftFiller, which, unlike the null filler, gets no default.
                string temp = Convert.ToString(ToStr(nNumber, nDecims));
                cFillDecims = PadLeftTo(temp, nLength, cFiller);
            }

            return cFillDecims;
        }

        /// <summary>
        /// Inserts 1 Space in origin text on a given position, 
        /// if the text exceeds the specified length.
        /// <param name="aText">The text.</param>
        /// <param name="aWidth">Text depth.</param>
        /// <param name="aMin">Text section after space if there can no space.</param>
        /// </summary>
        /// <returns>String</returns>
        public static string InsertSpacesInText(object aText, object aWidth, object aMin)
        {            
            int vWidth;
            int vMin;            
            string[] vsaResult;
            string vsSub2;
            string vsResult;
            int viRest;
            int vi_Width;
            int vi_Min;
            string vsLastWordEnd;
            vWidth = Convert.ToInt32(Convert.ToInt32(aWidth));
            vMin = Convert.ToInt32(Convert.ToInt32(aMin));
            
            // Splitting on single spaces keeps an empty entry for each extra space in a run, so
            // the final Join restores the original spacing.
            vsaResult = Microsoft.VisualBasic.Strings.Split(Convert.ToString(aText), " ");
            // viRest counts the characters already on the current line. vi_Width is the room left
            // for the next word after one separating space. Both reset to a full line when the
            // room drops to zero or below.
            viRest = 0;
            vi_Width = vWidth;
            vsResult = "";
            for(int i = 0; i < vsaResult.Length ; i++)
            {
                string word = vsaResult[i];
                int length = word.Length;
                if (length == 0 || word == " ")
                {
                    vsaResult[i] = "";
                }
                else
                {
                    // A word that fits is counted onto the line, plus one space unless it starts
                    // the line. With width 10, the word "ab" gives viRest 2 and vi_Width 7.
                    if (length <= vi_Width)
                    {
                        if (viRest > 0)
                        {
                            viRest++;
                        }
                        viRest += length;
                        vi_Width = vWidth - viRest - 1;
                        if (vi_Width <= 0)
                        {
                            viRest = 0;
                            vi_Width = vWidth;
                        }
                    }
                    else if (length < 2 * vMin)
                    {
                        // A word too long for the room but shorter than 2*vMin is not split; it is
                        // counted as starting a new line of its own length.
                        viRest = length;
                        vi_Width = vWidth - viRest - 1;
                        if (vi_Width <= 0)
                        {
                            viRest = 0;
                            vi_Width = vWidth;
                        }
                    }
                    else
                    {
                        // Longer words are cut into pieces joined by spaces, and vsResult collects
                        // the pieces of this word only.
                        vsResult = "";
                        while (true)
                        {
                            length = word.Length;
                            if (length <= vi_Width)
                            {
                                // The remaining piece fits, so it is appended and the line state
                                // is updated before leaving the loop.
                                if (vsResult != "")
                                {
                                    vsResult += " ";
                                }
                                if (viRest > 0)
                                {
                                    viRest++;
                                }
                                vsResult += word;
                                viRest += length;
                                vi_Width = vWidth - viRest - 1;
                                if (vi_Width > 0)
                                {
                                    break;
                                }
                                viRest = 0;
                                vi_Width = vWidth;
                                break;
                            }
                            // Otherwise the piece filling the rest of the line is cut off. With
                            // width 10, room 7 and a 15-letter word, this gives a 7-letter piece
                            // and an 8-letter rest, which then fits on a fresh line.
                            vsLastWordEnd = Microsoft.VisualBasic.Strings.Left(word, vi_Width);
                            vsSub2 = Microsoft.VisualBasic.Strings.Mid(word, vi_Width + 1);
                            vi_Min = vMin;
                            // A rest shorter than vMin is widened to exactly vMin letters from the
                            // word's end, which moves the cut earlier.
                            if ((vsSub2).Length < vi_Min)
                            {
                                vsSub2 = Microsoft.VisualBasic.Strings.Right(word, vi_Min);
                                vsLastWordEnd = Microsoft.VisualBasic.Strings.Left(word, (length - vi_Min));
                            }
                            if (vsResult != "")
                            {
                                vsResult += " ";
                            }
                            vsResult += vsLastWordEnd;
                            // Each cut ends the line, so the next piece starts on a full-width
                            // line.
                            viRest = 0;
                            vi_Width = vWidth;
                            word = vsSub2;
                        }
                        // The word is replaced by its spaced pieces, and the final Join puts the
                        // spaces back between words.
                        vsaResult[i] = vsResult;
                    }
                }
            }            

            return String.Join(" ", vsaResult);
        }
        #endregion
    }

}
