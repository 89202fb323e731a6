/*
 * Helpers on the partial _Lib2 class for wrapping text, reversibly shifting characters and storing
 * text in the current user's registry. LineBreakingA measures each space-separated word with
 * GetTextWidth against the library object from GetPDFLibrary. For each word it decides whether to
 * keep it on the line, move it to a new line or cut it, and it marks breaks with the caller's
 * delimiter. CalculTxt shifts each character through AddAscii by an amount built from earlier
 * characters, so running it with option 1 and then with another option restores single-byte text.
 * SetRegBinaryString and GetRegBinaryString write and read text as REG_BINARY bytes through
 * Encoding.Default.
 */
namespace RENBERIO.SysLib.Lib2
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class _Lib2
    {
        /// <summary>
        /// Widths are in GetTextWidth's units. aRedLine shortens only the first line, and aMode is
        /// both the minimum piece length when cutting and the length threshold for moving a word
        /// whole. A width of zero or less returns the text unchanged.
        /// </summary>
        public static string LineBreakingA(object aText, object aWidth, object aRedLine, object aMode, object aDelimiter, params object[] aParams)
        {
            string result;
            // An empty string returns "" before any other argument is converted.
            if (Equals(aText, ""))
            {
                result = "";
            }
            else
            {
                int width = Convert.ToInt32(aWidth);
                if (width > 0)
                {
                    dynamic pdfLibrary = (DebenuPDFLibraryDLL1811.PDFLibrary)GetPDFLibrary(aParams);
                    int redLine = Convert.ToInt32(aRedLine);
                    int mode = Convert.ToInt32(aMode);
                    string delimiter = (string)aDelimiter;
                    string[] words = ((string)aText).Split(new char[] { ' ' });
                    // separators[i] holds the delimiter when a line break follows word i;
                    // otherwise word i is joined to the next with one space.
                    string[] separators = new string[words.Length];
                    int lineWidth = 0;
                    // remaining is the width still free on the current line. Example: width 100
                    // and redLine 20 start the first line with 80.
                    int remaining = width - redLine;
                    int spaceWidth = GetTextWidth(" ", pdfLibrary);
                    string part = "";
                    for (int index = 0; index < words.Length; index++)
                    {
                        string word = words[index];
                        int wordWidth = GetTextWidth(word, pdfLibrary);
                        // minChars restarts at aMode for each word and can drop to 1 only inside
                        // this word's cutting loop.
                        int minChars = Convert.ToInt32(aMode);
                        // Empty pieces from consecutive spaces measure zero and are blanked, so
                        // the join step skips them.
                        if (wordWidth == 0 || word == " ")
                        {
                            words[index] = "";
                        }
                        else if (wordWidth <= remaining)
                        {
                            // A fitting word also reserves one space. Example: remaining 80, word
                            // 30 and space 5 leave remaining 45 and lineWidth 35.
                            lineWidth = lineWidth + wordWidth + spaceWidth;
                            remaining = remaining - wordWidth - spaceWidth;
                        }
                        else if (word.Length < 2 * mode)
                        {
                            // A word shorter than 2 * mode characters is never cut: a break goes
                            // after the previous word and this word opens the new line. If it is
                            // wider than the line, remaining turns negative and the check below
                            // breaks after it too.
                            if (index > 0)
                            {
                                separators[index - 1] = delimiter;
                            }
                            lineWidth = wordWidth + spaceWidth;
                            remaining = width - lineWidth;
                        }
                        else if (mode == 0 && wordWidth <= width)
                        {
                            // With mode 0, a word that fits on an empty line moves there whole
                            // instead of being cut.
                            if (index > 0)
                            {
                                separators[index - 1] = delimiter;
                            }
                            lineWidth = wordWidth + spaceWidth;
                            remaining = width - lineWidth;
                        }
                        else
                        {
                            // Cuts the word into pieces joined by the delimiter, each filling the
                            // current line, until the rest fits.
                            part = "";
                            do
                            {
                                if (wordWidth <= remaining)
                                {
                                    if (part != "")
                                    {
                                        part += delimiter;
                                    }
                                    part += word;
                                    lineWidth = lineWidth + wordWidth + spaceWidth;
                                    remaining = width - lineWidth;
                                    break;
                                }
                                bool isSplit = false;
                                // Tries the longest head first and leaves at least minChars
                                // characters in the tail. Example: a 10-character word with
                                // minChars 3 tries cuts 7 down to 3.
                                for (int cut = word.Length - minChars; cut >= Math.Max(minChars, 1); cut--)
                                {
                                    string head = Strings.Left(word, cut);
                                    string tail = Strings.Mid(word, cut + 1);
                                    int headWidth = GetTextWidth(head, pdfLibrary);
                                    // On an empty line a one-character head is taken even if wider
                                    // than the line.
                                    if (headWidth <= remaining || (cut == 1 && remaining == width))
                                    {
                                        if (part != "")
                                        {
                                            part += delimiter;
                                        }
                                        part += head;
                                        word = tail;
                                        isSplit = true;
                                        break;
                                    }
                                }
                                if (isSplit)
                                {
                                    lineWidth = 0;
                                    remaining = width;
                                }
                                else if (remaining < width)
                                {
                                    // Nothing fits on a partly used line, so a break goes before
                                    // this word and the next pass starts on a fresh line.
                                    if (index > 0)
                                    {
                                        separators[index - 1] = delimiter;
                                    }
                                    lineWidth = 0;
                                    remaining = width;
                                }
                                else if (minChars > 1)
                                {
                                    // On an empty line with no valid cut, shorter heads and tails
                                    // are allowed on the next pass.
                                    minChars = 1;
                                }
                                // Re-measured because word may now be only the tail.
                                wordWidth = GetTextWidth(word, pdfLibrary);
                            } while (!string.IsNullOrEmpty(word));
                            // The word's slot now holds every piece with the delimiter between
                            // them.
                            words[index] = part;
                        }
                        // A line filled exactly or overflowed ends after this word, and the next
                        // word gets the full width.
                        if (remaining <= 0)
                        {
                            lineWidth = 0;
                            remaining = width;
                            separators[index] = delimiter;
                        }
                    }
                    pdfLibrary = null;
                    result = "";
                    for (int j = 0; j < words.Length; j++)
                    {
                        if (!string.IsNullOrEmpty(separators[j]))
                        {
                            // A word with a break gets the delimiter instead of a space; blanked
                            // words without a break add nothing.
                            result = result + words[j] + separators[j];
                        }
                        else if (!string.IsNullOrEmpty(words[j]))
                        {
                            result = result + words[j] + " ";
                        }
                    }
                    // The joined text ends with the space or delimiter added after the last kept
                    // word when it reaches these two RemRight calls.
                    result = RemRight(result, null);
                    result = RemRight(result, delimiter);
                }
                else
                {
                    result = (string)aText;
                }
            }
            return result;
        }


        public static Collection<object> ToCollection(params object[] aParams)
        {
            return new Collection<object>();
        }

        public static string CalculTxt(string aText, int aOption = 1)
        {
            int length;
            int sign;
            string ch;
            int sum = 0;
            // Only an option equal to 1 adds the shifts; any other value subtracts them and
            // inverts the transform.
            if (Conversions.ToDouble(aOption).Equals(1.0))
            {
                sign = 1;
            }
            else
            {
                sign = -1;
            }
            length = aText.Length;
            string result = "";
            int count = length;
            for (int i = 1; i <= count; i++)
            {
                ch = aText.Substring(i - 1, 1);
                if (i == 1)
                {
                    // Example: 'A' (65) becomes 99 ('c') with option 1, and 'c' returns to 65 with
                    // another option.
                    result += AddAscii(ch, sign * 34);
                }
                else
                {
                    // When encoding, the previous output is cipher and the previous input is
                    // plain; when decoding, the roles swap. The running sum is the same either
                    // way, which is why the transform reverses.
                    sum = sum + Strings.Asc(result[result.Length - 1]) + Strings.Asc(aText[i - 2]);
                    // The shift grows with position (31 + 3i) plus the square of the running sum.
                    result += AddAscii(ch, sign * ((31 + (i * 3)) + (sum * sum)));
                }
            }
            return result;
        }

        public static string AddAscii(string aChar, int aInc)
        {
            int code;
            code = Strings.Asc(aChar[0]);
            // C# % keeps the sign of the dividend, so a negative total is lifted by 256. Example:
            // code 10 with aInc -34 gives -24, which becomes 232.
            code = (code + aInc) % 0x100;
            if (code < 0)
            {
                code = 0x100 + code;
            }
            return Strings.Chr(code).ToString();
        }

        public static void SetRegBinaryString(string aPathKey, string aParam, object aValue)
        {
            Microsoft.Win32.RegistryKey key;
            byte[] bytes;
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(aPathKey, true);
            if (key == null)
            {
                // The created key is closed and reopened writable, so both paths end with a key
                // from OpenSubKey.
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(aPathKey);
                key.Close();
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(aPathKey, true);
            }
            if (key != null)
            {
                // Dynamic dispatch picks the GetBytes overload from aValue's runtime type, such as
                // string.
                bytes = System.Text.Encoding.Default.GetBytes((dynamic)aValue);
                key.SetValue(aParam, bytes, Microsoft.Win32.RegistryValueKind.Binary);
                key.Close();
            }
        }

        public static string GetRegBinaryString(string aPathKey, string aParam, string aDefault = "")
        {
            string result;
            object value;
            Microsoft.Win32.RegistryKey key;
            result = aDefault;
            // Opened read-only, and aDefault is returned when the key or value is absent.
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(aPathKey, false);
            if (key != null)
            {
                value = key.GetValue(aParam);
                if (value != null)
                {
                    // Uses the same Encoding.Default as SetRegBinaryString, so text written there
                    // decodes back to the same string.
                    result = System.Text.Encoding.Default.GetString((byte[])value);
                }
                key.Close();
            }
            return result;
        }

        public static bool IsObject(object aValue)
        {
            bool isObject;
            // True when VarType classifies the value as Object rather than a specific type such as
            // String or a numeric type.
            isObject = Information.VarType(aValue).Equals(VariantType.Object);
            return isObject;
        }

    }
}
