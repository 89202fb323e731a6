/*
 * Converts text between Cyrillic and Latin using letter-substitution tables, and adds two small
 * helpers: NVL picks a fallback value, and SHybridization interleaves the pieces of two delimited
 * strings. Each Cyrillic-to-Latin method lowercases the input and fills a 1-based array with one
 * Latin chunk per source position, looking at neighbouring letters where a letter depends on
 * context. A second pass then restores capitalisation from aText and concatenates the chunks. Each
 * Latin-to-Cyrillic method scans forward greedily for three-letter, then two-letter, then
 * single-letter groups, stores each Cyrillic letter at the group's start index, and then recases
 * from the group's first letter. Translit_RU_ENG and Translit_ENG_RU forward to the
 * apostrophe-based pair, and the methods keep no state between calls beyond reading class members
 * such as СимволыСоставляющиеСлово, CharRemEx and vEmpty.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;

namespace RENBERIO.SysLib.Lib2
{
    public partial class _Lib2
    {
        /// <summary>
        /// Returns aExpression2 in place of aExpression1 when aExpression1 is null, or, when aFlag
        /// is set, when vEmpty judges it empty; otherwise it returns aExpression1 unchanged. The
        /// cast to dynamic makes the vEmpty overload get chosen at run time from the actual type of
        /// aExpression1.
        /// </summary>
        public static object NVL(Object aExpression1, Object aExpression2, bool aFlag = false)
        {
            Object rRetVal = aExpression1;
            if (aFlag)
            {
                if (vEmpty((dynamic)aExpression1))
                {
                    rRetVal = aExpression2;
                }
            }
            else
            {
                // Because the comparison goes through dynamic, it is resolved at run time against
                // the runtime type of aExpression1 rather than as a plain reference check.
                if ((dynamic)aExpression1 == null)
                {
                    rRetVal = aExpression2;
                }
            }
            return rRetVal;
        }
        //##############_ ДАЛЕЕ ТРАНСЛИТЕРАЦИЯ ##################

        public static string Translit_RU_ENG(string aText)
        {
            // This is the default Cyrillic-to-Latin path. Its output writes ъ, ы and э with
            // apostrophes, which Translit_ENG_RU reads back.
            return Translit_GOST_7_79_2000_B_M_RU_ENG(aText);
        }
        public static string Translit_ENG_RU(string aText)// этот для расшифровки
        {
            // Besides the apostrophe spellings, this also accepts the backtick spellings produced
            // by Translit_GOST_7_79_2000_B_RU_ENG.
            return Translit_GOST_7_79_2000_B_M_ENG_RU(aText);
        }
        /// <summary>
        /// Cyrillic-to-Latin conversion with context rules for е, и, ъ, ы and ь. A forward pass
        /// over the lowercased text puts one Latin chunk per source position into vCyr, and a
        /// second pass recases and joins the chunks. Null or empty input returns an empty string.
        /// </summary>
        public static string Translit_GOS_DEP_USA_RU_ENG(string aText) // Государственный департамент US (устарел)
        {
            int rLength, rPosChar;
            bool rIsReleaseUpOnly = false, rIsFlagUpLastCharOut = false;
            string rRetVal = "";

            if (!string.IsNullOrEmpty(aText))
            {

                rLength = aText.Length;
                // When set, the case pass uppercases the whole chunk of every uppercase source
                // letter and skips the neighbour checks.
                rIsReleaseUpOnly = CharRemEx("абвгдеёжзийклмнопрстуфхцчшщъыьэюя", aText, CompareMethod.Binary).Length == rLength;

                string vTextLower = Strings.LCase(aText);
                string vLastChar;
                // Index 0 is left unused so that array indexes match the 1-based positions that
                // Strings.Mid takes.
                string[] vCyr = new string[rLength + 1];

                // Context here comes only from the lowercased source letters, never from chunks
                // already converted, so a forward scan is enough.
                for (int i = 1; i <= rLength; i++)
                {
                    vCyr[i] = Strings.Mid(vTextLower, i, 1);

                    switch (vCyr[i])
                    {
                        // е becomes ye at the start of a word or after a vowel, й, ь or ъ, and e
                        // after a consonant. For example, ель gives yel and поезд gives poyezd,
                        // because the е follows о.
                        case "е":
                            vCyr[i] = "e";
                            // The word start is decided by IsFirstCharInToken, so a character
                            // outside СимволыСоставляющиеСлово also counts as a boundary.
                            if (IsFirstCharInToken(vTextLower, i))
                            {
                                vCyr[i] = "ye";
                            }
                            else if (i > 1)
                            {
                                vLastChar = Strings.Mid(vTextLower, (i - 1), 1);

                                if (Strings.InStr(1, "аеёиоуыэюяйьъ", vLastChar, CompareMethod.Binary) > 0)
                                {
                                    vCyr[i] = "ye";
                                }
                                else if (Strings.InStr(1, "бвгджзйклмнпрстфхцчшщъь", vLastChar, CompareMethod.Binary) > 0)
                                {
                                    vCyr[i] = "e";
                                }
                            }
                            break;
                        // These letters map to fixed multi-letter chunks with no context check.
                        case "ё": vCyr[i] = "yo"; break;
                        case "ж": vCyr[i] = "zh"; break;
                        case "и":
                            vCyr[i] = "i";
                            // и is dropped when the next letter is a word-final й, so ий collapses
                            // to the y that й produces. For example, Дмитрий gives Dmitry. An и at
                            // the very end of the text stays i, because IsLastCharInToken returns
                            // false for a position past the end.
                            if (IsLastCharInToken(vTextLower, i + 1) && Strings.Mid(vTextLower, i + 1, 1) == "й")
                            {
                                vCyr[i] = "";
                            }
                            break;
                        case "х": vCyr[i] = "kh"; break;
                        case "ц": vCyr[i] = "ts"; break;
                        case "ч": vCyr[i] = "ch"; break;
                        case "ш": vCyr[i] = "sh"; break;
                        case "щ": vCyr[i] = "shch"; break;
                        // The hard sign disappears before е, ё, ю or я and becomes y before а, и,
                        // о, у, ы or э.
                        case "ъ":
                            if (i < rLength)
                            {
                                vLastChar = Strings.Mid(vTextLower, (i + 1), 1);
                                if (Strings.InStr(1, "еёюя", vLastChar, CompareMethod.Binary) > 0)
                                {
                                    vCyr[i] = "";
                                }
                                else if (Strings.InStr(1, "аиоуыэ", vLastChar, CompareMethod.Binary) > 0)
                                {
                                    vCyr[i] = "y";
                                }
                            }
                            break;
                        case "ы":
                            // ы follows the same rule as и: before a word-final й it is dropped,
                            // so ый also ends as a single y.
                            vCyr[i] = "y";
                            if (IsLastCharInToken(vTextLower, i + 1) && Strings.Mid(vTextLower, (i + 1), 1) == "й")
                            {
                                vCyr[i] = "";
                            }
                            break;
                        // A word-final soft sign is dropped. Inside a word it is dropped before е,
                        // ё, ю, я or a consonant and becomes y before а, и, о, у, ы or э, so Ильин
                        // gives Ilyin.
                        case "ь":
                            if (IsLastCharInToken(vTextLower, i))
                            {
                                vCyr[i] = "";
                            }
                            else
                            {
                                vLastChar = Strings.Mid(vTextLower, (i + 1), 1);
                                if (Strings.InStr(1, "еёюя", vLastChar, CompareMethod.Binary) > 0)
                                {
                                    vCyr[i] = "";
                                }
                                else if (Strings.InStr(1, "бвгджзйклмнпрстфхцчшщъь", vLastChar, CompareMethod.Binary) > 0)
                                {
                                    vCyr[i] = "";
                                }
                                else if (Strings.InStr(1, "аиоуыэ", vLastChar, CompareMethod.Binary) > 0)
                                {
                                    vCyr[i] = "y";
                                }
                            }
                            break;
                        case "ю": vCyr[i] = "yu"; break;
                        case "я": vCyr[i] = "ya"; break;
                        // The remaining Cyrillic letters map one-for-one by their position in the
                        // alphabet string: б at 2 gives b, й at 11 gives y and э at 31 gives e.
                        // The blank slots belong to letters the cases above already handle.
                        // Anything that is not a lowercase Cyrillic letter is copied from aText
                        // rather than the lowered text, so Latin letters and other characters keep
                        // their case.
                        default:
                            rPosChar = Strings.InStr(1, "абвгдеёжзийклмнопрстуфхцчшщъыьэюя", vCyr[i], CompareMethod.Binary);
                            if (rPosChar > 0)
                            {
                                vCyr[i] = Strings.Mid("abvgd   z yklmnoprstuf        e  ", rPosChar, 1);
                            }else
                            {
                                vCyr[i] = Strings.Mid(aText, i, 1);
                            }
                            break;
                    }
                }

            // Case is taken from aText. A one-letter chunk under an uppercase source letter is
            // simply uppercased. A longer chunk is fully uppercased when a neighbouring source
            // letter is also uppercase, as in ЖУК giving ZHUK, and is only capitalised when a
            // lowercase Cyrillic letter sits next to it, as in Жук giving Zhuk. Empty chunks fall
            // through every branch untouched.
            for (int i = 1; i <= rLength; i++) // восстановление регистра
                {
                rPosChar = Strings.InStr(1, "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯ", Strings.Mid(aText, i, 1), CompareMethod.Binary);
                if (rPosChar > 0) // есть регистрозависимые буквы
                {

                    if (rIsReleaseUpOnly)
                    { // все буквы в верхнем регистре
                        vCyr[i] = Strings.UCase(vCyr[i]); // в верхний регистр
                    }
                    else if (vCyr[i].Length == 1)
                    {
                        vCyr[i] = Strings.UCase(vCyr[i]); // в верхний регистр, так как при одном символе он определен по его позиции
                    }
                    else if (vCyr[i].Length > 1)
                    {
                        // This flag stays true only while neither neighbour has settled the
                        // choice, and every decision below clears it. It is reset for each letter,
                        // so no value carries over between positions.
                        rIsFlagUpLastCharOut = true;
                        bool rIsOnlyFirstCharInUpRegisters = false;

                        // необходимо решить проблему со смешением регистров, если слово состоит более, чем одного символа
                        // в оригинальном  английском перводе может быть несколько символов до или после рускоязычной одной буквы
                        if (i < rLength)
                        {
                            // проверяем ситуцаию подряд идущих букв в верхнем регистре
                            if (Strings.InStr(1, "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯ", Strings.Mid(aText, i + 1, 1), CompareMethod.Binary) > 0)
                            {
                                rIsOnlyFirstCharInUpRegisters = true;
                                rIsFlagUpLastCharOut = false;
                            }

                            // A lowercase Cyrillic letter after this one selects title case and
                            // stops the preceding letter from being consulted.
                            if (rIsFlagUpLastCharOut && vCyr[i].Length > 1 && Strings.InStr(1, "абвгдеёжзийклмнопрстуфхцчшщъыьэюя", Strings.Mid(aText, i + 1, 1), CompareMethod.Binary) > 0)
                            {
                                rIsOnlyFirstCharInUpRegisters = false;
                                rIsFlagUpLastCharOut = false;
                            }
                        }

                        // The preceding letter is checked only when the following one did not
                        // decide, for example for the last letter of a word. In ВАНЯ the final Я
                        // follows uppercase Н and gives YA, while in ВаЯ it follows lowercase а
                        // and gives Ya.
                        if (rIsFlagUpLastCharOut && i > 1)
                        {
                            // проверяем ситуцаию подряд идущих букв в верхнем регистре
                            if (Strings.InStr(1, "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯ", Strings.Mid(aText, i - 1, 1), CompareMethod.Binary) > 0)
                            {
                                rIsOnlyFirstCharInUpRegisters = true;
                                rIsFlagUpLastCharOut = false;
                            }

                            if (rIsFlagUpLastCharOut && vCyr[i].Length > 1 && Strings.InStr(1, "абвгдеёжзийклмнопрстуфхцчшщъыьэюя", Strings.Mid(aText, i - 1, 1), CompareMethod.Binary) > 0)
                            {
                                rIsOnlyFirstCharInUpRegisters = false;
                                rIsFlagUpLastCharOut = false;
                            }
                        }

                        if (rIsOnlyFirstCharInUpRegisters)
                        {
                            vCyr[i] = Strings.UCase(vCyr[i]); // в верхний регистр всю строку переведенного символа
                        } else
                        {
                            // Only the first Latin letter is raised. This is also the outcome when
                            // neither neighbour is a Cyrillic letter.
                            vCyr[i] = Strings.UCase(Strings.Left(vCyr[i], 1)) + Strings.Mid(vCyr[i], 2); // первую букву в верхний регистр
                        }
                    }
                }

                // Chunks are appended in source order, and dropped letters contribute an empty
                // string.
                rRetVal += vCyr[i];

            }

            }

            return rRetVal;
        }

        /// <summary>
        /// Position 1 always counts as a word start. Otherwise the preceding character must be
        /// missing from СимволыСоставляющиеСлово, tested case-sensitively against the already
        /// lowered text. A position below 1 returns false.
        /// </summary>
        private static bool IsFirstCharInToken(string aTextLower, int aPos) // первый ли символ в слове: предыдущий символ отсутствует или не буква
        {
            bool rRetVal = false;
            if (aPos == 1)
            {
                rRetVal = true;
            }
            else if (aPos > 1 && Strings.InStr(1, СимволыСоставляющиеСлово, Strings.Mid(aTextLower, (aPos - 1), 1), CompareMethod.Binary) == 0)
            {
                rRetVal = true;
            }
            return rRetVal;
        }

        /// <summary>
        /// A position past the end of the text returns false. Callers that pass i + 1 for the last
        /// character of the text therefore get false, so no drop rule fires there.
        /// </summary>
        private static bool IsLastCharInToken(string aTextLower, int aPos) // последний ли символ в слове: следующий символ отсутствует или не буква
        {
            bool rRetVal = false;
            if (aPos == aTextLower.Length)
            {
                rRetVal = true;
            }
            else if (aPos < aTextLower.Length && Strings.InStr(1, СимволыСоставляющиеСлово, Strings.Mid(aTextLower, (aPos + 1), 1), CompareMethod.Binary) == 0)
            {
                rRetVal = true;
            }
            return rRetVal;
        }

        /// <summary>
        /// Uses the same two-pass scheme with backtick marks: ъ gives two backticks, ы gives y plus
        /// a backtick, э gives e plus a backtick and ь gives a single backtick.
        /// Translit_GOST_7_79_2000_B_ENG_RU reverses this form.
        /// </summary>
        public static string Translit_GOST_7_79_2000_B_RU_ENG(string aText) // (устарел)
        {
            int rLength, rPosChar;
            bool rIsReleaseUpOnly = false, rIsFlagUpLastCharOut = false;
            string rRetVal = "";

            if (!string.IsNullOrEmpty(aText))
            {
                rLength = aText.Length;
                rIsReleaseUpOnly = CharRemEx("абвгдеёжзийклмнопрстуфхцчшщъыьэюя", aText, CompareMethod.Binary).Length == rLength;

                string vTextLower = Strings.LCase(aText);
                string vLastChar;
                string[] vCyr = new string[rLength + 1];

                for (int i = rLength; i >= 1; i--) // с конца, чтобы учитывать уже переведенную следующую букву
                {
                    vCyr[i] = Strings.Mid(vTextLower, i, 1);

                    switch (vCyr[i])
                    {
                        case "ё": vCyr[i] = "yo"; break;
                        case "ж": vCyr[i] = "zh"; break;
                        // ц is written c when the next chunk starts with i, e, y or j, and cz
                        // otherwise. So цирк gives cirk, цыган gives cy`gan and цу gives czu. The
                        // next chunk is already in vCyr only because the loop runs from the end.
                        case "ц":
                            vCyr[i] = "cz";
                            if (i < rLength)
                            {
                                vLastChar = Strings.Left(vCyr[(i + 1)], 1);
                                if (Strings.InStr(1, "ieyj", vLastChar, CompareMethod.Binary) > 0)
                                {
                                    vCyr[i] = "c";
                                }
                            }
                            break;
                        case "ч": vCyr[i] = "ch"; break;
                        case "ш": vCyr[i] = "sh"; break;
                        case "щ": vCyr[i] = "shh"; break;
                        case "ъ": vCyr[i] = "``"; break;
                        case "ы": vCyr[i] = "y`"; break;
                        case "э": vCyr[i] = "e`"; break;
                        case "ю": vCyr[i] = "yu"; break;
                        case "я": vCyr[i] = "ya"; break;
                        default:
                            rPosChar = Strings.InStr(1, "абвгдеёжзийклмнопрстуфхцчшщъыьэюя", vCyr[i], CompareMethod.Binary);
                            if (rPosChar > 0)
                            {
                                // Positions in this table give е as e, й as j, х as x and ь (slot
                                // 30) as a backtick. Slot 31 for э is never used, because э has
                                // its own case above.
                                vCyr[i] = Strings.Mid("abvgde  zijklmnoprstufx      `e  ", rPosChar, 1);
                            }
                            else
                            {
                                vCyr[i] = Strings.Mid(aText, i, 1);
                            }
                            break;
                    }
                }

                // Recasing follows the same neighbour rules as in Translit_GOS_DEP_USA_RU_ENG.
                // Backtick chunks are unaffected by uppercasing.
                for (int i = 1; i <= rLength; i++) // восстановление регистра
                {
                    rPosChar = Strings.InStr(1, "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯ", Strings.Mid(aText, i, 1), CompareMethod.Binary);
                    if (rPosChar > 0) // есть регистрозависимые буквы
                    {
                        if (rIsReleaseUpOnly)
                        {
                            // все буквы в верхнем регистре
                            vCyr[i] = Strings.UCase(vCyr[i]); // в верхний регистр
                        }
                        else if (vCyr[i].Length == 1)
                        {
                            vCyr[i] = Strings.UCase(vCyr[i]); // в верхний регистр, так как при одном символе он определен по его позиции
                        }
                        else if (vCyr[i].Length > 1)
                        {
                            rIsFlagUpLastCharOut = true;
                            bool rIsOnlyFirstCharInUpRegisters = false;

                            // необходимо решить проблему со смешением регистров, если слово состоит более, чем одного символа
                            // в оригинальном  английском перводе может быть несколько символов до или после рускоязычной одной буквы
                            if (i < rLength)
                            {
                                // проверяем ситуцаию подряд идущих букв в верхнем регистре
                                if (Strings.InStr(1, "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯ", Strings.Mid(aText, i + 1, 1), CompareMethod.Binary) > 0)
                                {
                                    rIsOnlyFirstCharInUpRegisters = true;
                                    rIsFlagUpLastCharOut = false;
                                }

                                if (rIsFlagUpLastCharOut && vCyr[i].Length > 1 && Strings.InStr(1, "абвгдеёжзийклмнопрстуфхцчшщъыьэюя", Strings.Mid(aText, i + 1, 1), CompareMethod.Binary) > 0)
                                {
                                    rIsOnlyFirstCharInUpRegisters = false;
                                    rIsFlagUpLastCharOut = false;
                                }
                            }

                            if (rIsFlagUpLastCharOut && i > 1)
                            {
                                // проверяем ситуцаию подряд идущих букв в верхнем регистре
                                if (Strings.InStr(1, "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯ", Strings.Mid(aText, i - 1, 1), CompareMethod.Binary) > 0)
                                {
                                    rIsOnlyFirstCharInUpRegisters = true;
                                    rIsFlagUpLastCharOut = false;
                                }

                                if (rIsFlagUpLastCharOut && vCyr[i].Length > 1 && Strings.InStr(1, "абвгдеёжзийклмнопрстуфхцчшщъыьэюя", Strings.Mid(aText, i - 1, 1), CompareMethod.Binary) > 0)
                                {
                                    rIsOnlyFirstCharInUpRegisters = false;
                                    rIsFlagUpLastCharOut = false;
                                }
                            }

                            if (rIsOnlyFirstCharInUpRegisters)
                            {
                                vCyr[i] = Strings.UCase(vCyr[i]); // в верхний регистр всю строку переведенного символа
                            }
                            else
                            {
                                vCyr[i] = Strings.UCase(Strings.Left(vCyr[i], 1)) + Strings.Mid(vCyr[i], 2); // первую букву в верхний регистр
                            }
                        }
                    }

                    rRetVal += vCyr[i];
                }

            }

            return rRetVal;
        }

        /// <summary>
        /// Latin-to-Cyrillic conversion for the backtick form. Null or empty input returns an empty
        /// string.
        /// </summary>
        public static string Translit_GOST_7_79_2000_B_ENG_RU(string aText)
        {
            string rRetVal = "";

            if (!string.IsNullOrEmpty(aText))
            {
                int rLength = aText.Length;
                int i;
                int rPosChar;


                string vTextLower = Strings.LCase(aText);
                string vEngPairedChar;
                // Only the start index of each matched group is filled. The indexes it consumes
                // stay null, and that is what the case pass relies on.
                string[] vCyr = new string[rLength + 1];

                i = 1;
                while (i <= rLength) // английский -> русский
                {
                    // shh is tested before the two-letter pairs so that щ is not read as ш
                    // followed by х.
                    if (i + 2 <= rLength && Strings.Mid(vTextLower, i, 3) == "shh")
                    {
                        vCyr[i] = "щ";
                        i = i + 3;
                        continue;
                    }
                    else if (i + 1 <= rLength)
                    {
                        vEngPairedChar = Strings.Mid(vTextLower, i, 2);
                        switch (vEngPairedChar)
                        {
                            case "ya": vCyr[i] = "я"; i = i + 2; continue;
                            case "yo": vCyr[i] = "ё"; i = i + 2; continue;
                            case "yu": vCyr[i] = "ю"; i = i + 2; continue;
                            case "zh": vCyr[i] = "ж"; i = i + 2; continue;
                            case "ch": vCyr[i] = "ч"; i = i + 2; continue;
                            case "sh": vCyr[i] = "ш"; i = i + 2; continue;
                            case "kh": vCyr[i] = "х"; i = i + 2; continue;
                            case "e`": vCyr[i] = "э"; i = i + 2; continue;
                            case "y`": vCyr[i] = "ы"; i = i + 2; continue;
                            case "``": vCyr[i] = "ъ"; i = i + 2; continue;
                            case "cz": vCyr[i] = "ц"; i = i + 2; continue;
                        }
                    }
                    // Single letters map by alphabet position: c gives ц, h and x both give х, q
                    // gives щ, and w and y both give ы.
                    rPosChar = Strings.InStr(1, "abcdefghijklmnopqrstuvwxyz", Strings.Mid(vTextLower, i, 1), CompareMethod.Binary);
                    if (rPosChar > 0)
                    {
                        vCyr[i] = Strings.Mid("абцдефгхийклмнопщрстувыхыз", rPosChar, 1);
                    }
                    else
                    {
                        // A lone backtick is read as ь. Any other non-Latin character is copied
                        // from aText with its case.
                        vCyr[i] = Strings.Mid(aText, i, 1) == "`" ? "ь" : Strings.Mid(aText, i, 1);
                    }
                    i = i + 1;
                }


                // A group is uppercased when its first Latin letter is uppercase, so Shh gives Щ
                // but sH gives ш. Null slots are skipped.
                for (i = 1; i <= rLength; i++) // восстановление регистра
                {
                    if (!string.IsNullOrEmpty(vCyr[i]))
                    {
                        rPosChar = Strings.InStr(1, "ABCDEFGHIJKLMNOPQRSTUVWXYZ", Strings.Mid(aText, i, 1), CompareMethod.Binary);
                        if (rPosChar > 0)
                        {
                            vCyr[i] = vCyr[i].ToUpper(); // в верхний регистр весь символ, без выкидывания второго символа
                        }
                    }
                
                    // Appending a null slot adds nothing, so the consumed positions vanish from
                    // the result.
                    rRetVal += vCyr[i];
                }

            }

            return rRetVal;
        }

        /// <summary>
        /// Apostrophe counterpart of Translit_GOST_7_79_2000_B_RU_ENG: ъ gives two apostrophes, ы
        /// gives y', э gives e' and ь gives a single apostrophe, and all other steps are the same.
        /// For example, объект gives ob''ekt.
        /// </summary>
        public static string Translit_GOST_7_79_2000_B_M_RU_ENG(string aText)
        {
            int rLength, rPosChar;
            bool rIsReleaseUpOnly = false, rIsFlagUpLastCharOut = false;
            string rRetVal = "";

            if (!string.IsNullOrEmpty(aText))
            {
                rLength = aText.Length;
                rIsReleaseUpOnly = CharRemEx("абвгдеёжзийклмнопрстуфхцчшщъыьэюя", aText, CompareMethod.Binary).Length == rLength;

                string vTextLower = Strings.LCase(aText);
                string vLastChar;
                string[] vCyr = new string[rLength + 1];

                // The loop again runs from the end for the ц rule. In цена the е is already e when
                // ц is reached, so the result is cena.
                for (int i = rLength; i >= 1; i--) // с конца, чтобы учитывать уже переведенную следующую букву
                {
                    vCyr[i] = Strings.Mid(vTextLower, i, 1);

                    switch (vCyr[i])
                    {

                        case "ё": vCyr[i] = "yo"; break;
                        case "ж": vCyr[i] = "zh"; break;
                        case "ц":
                            vCyr[i] = "cz";
                            if (i < rLength)
                            {
                                vLastChar = Strings.Left(vCyr[i + 1], 1);
                                if (Strings.InStr(1, "ieyj", vLastChar, CompareMethod.Binary) > 0)
                                {
                                    vCyr[i] = "c";
                                }
                            }
                            break;
                        case "ч": vCyr[i] = "ch"; break;
                        case "ш": vCyr[i] = "sh"; break;
                        case "щ": vCyr[i] = "shh"; break;
                        case "ъ": vCyr[i] = "\'\'"; break;
                        case "ы": vCyr[i] = "y\'"; break;
                        case "э": vCyr[i] = "e\'"; break;
                        case "ю": vCyr[i] = "yu"; break;
                        case "я": vCyr[i] = "ya"; break;
                        default:
                            rPosChar = Strings.InStr(1, "абвгдеёжзийклмнопрстуфхцчшщъыьэюя", vCyr[i], CompareMethod.Binary);
                            if (rPosChar > 0)
                            {
                                vCyr[i] = Strings.Mid("abvgde  zijklmnoprstufx      \'e  ", rPosChar, 1);
                            }
                            else
                            {
                                vCyr[i] = Strings.Mid(aText, i, 1);
                            }
                            break;
                    }
                }

                // For example, Щука gives Shhuka because the lowercase у follows, and ЩУКА gives
                // SHHUKA.
                for (int i = 1; i <= rLength; i++) // восстановление регистра
                {
                    rPosChar = Strings.InStr(1, "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯ", Strings.Mid(aText, i, 1), CompareMethod.Binary);
                    if (rPosChar > 0) // есть регистрозависимые буквы
                    {
                        if (rIsReleaseUpOnly)
                        {
                            // все буквы в верхнем регистре
                            vCyr[i] = Strings.UCase(vCyr[i]); // в верхний регистр
                        }
                        else if (vCyr[i].Length == 1)
                        {
                            vCyr[i] = Strings.UCase(vCyr[i]); // в верхний регистр, так как при одном символе он определен по его позиции
                        }
                        else if (vCyr[i].Length > 1)
                        {
                            rIsFlagUpLastCharOut = true;
                            bool rIsOnlyFirstCharInUpRegisters = false;

                            // необходимо решить проблему со смешением регистров, если слово состоит более, чем одного символа
                            // в оригинальном  английском перводе может быть несколько символов до или после рускоязычной одной буквы
                            if (i < rLength)
                            {
                                // проверяем ситуцаию подряд идущих букв в верхнем регистре
                                if (Strings.InStr(1, "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯ", Strings.Mid(aText, i + 1, 1), CompareMethod.Binary) > 0)
                                {
                                    rIsOnlyFirstCharInUpRegisters = true;
                                    rIsFlagUpLastCharOut = false;
                                }

                                if (rIsFlagUpLastCharOut && vCyr[i].Length > 1 && Strings.InStr(1, "абвгдеёжзийклмнопрстуфхцчшщъыьэюя", Strings.Mid(aText, i + 1, 1), CompareMethod.Binary) > 0)
                                {
                                    rIsOnlyFirstCharInUpRegisters = false;
                                    rIsFlagUpLastCharOut = false;
                                }
                            }

                            if (rIsFlagUpLastCharOut && i > 1)
                            {
                                // проверяем ситуцаию подряд идущих букв в верхнем регистре
                                if (Strings.InStr(1, "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯ", Strings.Mid(aText, i - 1, 1), CompareMethod.Binary) > 0)
                                {
                                    rIsOnlyFirstCharInUpRegisters = true;
                                    rIsFlagUpLastCharOut = false;
                                }

                                if (rIsFlagUpLastCharOut && vCyr[i].Length > 1 && Strings.InStr(1, "абвгдеёжзийклмнопрстуфхцчшщъыьэюя", Strings.Mid(aText, i - 1, 1), CompareMethod.Binary) > 0)
                                {
                                    rIsOnlyFirstCharInUpRegisters = false;
                                    rIsFlagUpLastCharOut = false;
                                }
                            }

                            if (rIsOnlyFirstCharInUpRegisters)
                            {
                                vCyr[i] = Strings.UCase(vCyr[i]); // в верхний регистр всю строку переведенного символа
                            }
                            else
                            {
                                vCyr[i] = Strings.UCase(Strings.Left(vCyr[i], 1)) + Strings.Mid(vCyr[i], 2); // первую букву в верхний регистр
                            }
                        }
                    }

                    rRetVal += vCyr[i];
                }

            }

            return rRetVal;
        }


        /// <summary>
        /// Latin-to-Cyrillic conversion that accepts both apostrophe and backtick marks. For
        /// example, ob''ekt gives объект again and Shhuka gives Щука. Null or empty input returns
        /// an empty string.
        /// </summary>
        public static string Translit_GOST_7_79_2000_B_M_ENG_RU(string aText)
        {
            string rRetVal = "";

            if (!string.IsNullOrEmpty(aText))
            {
                int rLength = aText.Length;
                int i;
                int rPosChar;


                string vTextLower = Strings.LCase(aText);
                string vEngPairedChar;
                string[] vCyr = new string[rLength + 1];

                i = 1;
                while (i <= rLength) // английский -> русский
                {
                    // The three-letter group comes first, so that shh reads as щ rather than ш
                    // plus х.
                    if (i + 2 <= rLength && Strings.Mid(vTextLower, i, 3) == "shh")
                    {
                        vCyr[i] = "щ";
                        i = i + 3;
                        continue;
                    } else if (i + 1 <= rLength)
                    {
                        vEngPairedChar = Strings.Mid(vTextLower, i, 2);
                        switch (vEngPairedChar)
                        {
                            // Pairs match greedily from the left. Once a pair is taken, its second
                            // character is never considered as the start of another group.
                            case "ya": vCyr[i] = "я"; i = i + 2; continue;
                            case "yo": vCyr[i] = "ё"; i = i + 2; continue;
                            case "yu": vCyr[i] = "ю"; i = i + 2; continue;
                            case "zh": vCyr[i] = "ж"; i = i + 2; continue;
                            case "ch": vCyr[i] = "ч"; i = i + 2; continue;
                            case "sh": vCyr[i] = "ш"; i = i + 2; continue;
                            case "kh": vCyr[i] = "х"; i = i + 2; continue;
                            case "e`": vCyr[i] = "э"; i = i + 2; continue;
                            // The backtick and apostrophe spellings of э, ы and ъ are both accepted.
                            case "e\'": vCyr[i] = "э"; i = i + 2; continue;
                            case "y`": vCyr[i] = "ы"; i = i + 2; continue;
                            case "y\'": vCyr[i] = "ы"; i = i + 2; continue;
                            case "``": vCyr[i] = "ъ"; i = i + 2; continue;
                            case "\'\'": vCyr[i] = "ъ"; i = i + 2; continue;
                            case "cz": vCyr[i] = "ц"; i = i + 2; continue;
                        }
                    }

                    // Single-letter fallback. The last character of the text always ends up here
                    // unless it was consumed by a pair.
                    rPosChar = Strings.InStr(1, "abcdefghijklmnopqrstuvwxyz", Strings.Mid(vTextLower, i, 1), CompareMethod.Binary);
                    if (rPosChar > 0)
                    {
                        vCyr[i] = Strings.Mid("абцдефгхийклмнопщрстувыхыз", rPosChar, 1);
                    } else
                    {
                        // Both a lone backtick and a lone apostrophe become ь. Anything else is
                        // copied unchanged from aText.
                        vCyr[i] = (Strings.Mid(aText, i, 1) == "`" || Strings.Mid(aText, i, 1) == "\'") ? "ь" : Strings.Mid(aText, i, 1);
                    }
                    i = i + 1;

                }


                // Case follows the first Latin letter of each group, so Y' gives Ы and y' gives ы.
                for (i = 1; i <= rLength; i++) // восстановление регистра
                {
                    if (!string.IsNullOrEmpty(vCyr[i]))
                    {
                        rPosChar = Strings.InStr(1, "ABCDEFGHIJKLMNOPQRSTUVWXYZ", Strings.Mid(aText, i, 1), CompareMethod.Binary);

                        if (rPosChar > 0)
                        {
                            vCyr[i] = vCyr[i].ToUpper(); // в верхний регистр весь символ, без выкидывания второго символа
                        }
                        



                    }
                }

                // The slots are joined after recasing. Null slots left by two- and three-letter
                // groups add nothing.
                for (int k = 1; k <= rLength; k++)
                {
                    rRetVal += vCyr[k];
                }

            }
            return rRetVal;
        }

        /// <summary>
        /// Splits the first parameter by the second and the fourth by the fifth, then walks both
        /// piece lists by index. Each non-empty piece gets its prefix (the third or sixth
        /// parameter), the two pieces are concatenated, and non-empty results are joined with the
        /// seventh parameter. For example, a,b with delimiter comma and prefix x, plus 1;2;3 with
        /// delimiter semicolon and prefix y, joined by a bar, gives xay1|xby2|y3. Any parameters
        /// beyond seven are ignored.
        /// </summary>
        public static string SHybridization(params string[] aParams)
        {
            string rRetVal = "";
            // Fewer than seven parameters raises ArgumentException, with the received values
            // listed in the message.
            if (aParams.Length<7)
            {
                throw new ArgumentException("Не хватает параметров в SHybridization("+ string.Join(", ", aParams)+")");

            }
            String aString1 = aParams[0];
            String aSplitString1 = aParams[1];
            String aSubstitutingString1 = aParams[2];
            String aString2 = aParams[3];
            String aSplitString2 = aParams[4];
            String aSubstitutingString2 = aParams[5];
            String aSeparatorString = aParams[6];

            string[] v1;
            string[] v2;
            string vString1;
            string vString2;
            string vSplitedString;


            v1 = Strings.Split(aString1, aSplitString1);
            v2 = Strings.Split(aString2, aSplitString2);

            // The loop runs to the length of the longer list. Past the end of the shorter list,
            // that side contributes an empty string, as with y3 in the example.
            for (int i = 0, loopTo = System.Math.Max(0, System.Math.Max(v1.Length, v2.Length)); i < loopTo; i++)
            {
                vString1 = "";
                vString2 = "";

                if (i < v1.Length)
                {
                    vString1 = v1[i];
                    // Empty pieces, such as the one between two adjacent delimiters, get no
                    // prefix.
                    if (!string.IsNullOrEmpty(vString1))
                    {
                        vString1 = aSubstitutingString1 + vString1;
                    }
                }
                if (i < v2.Length)
                {
                    vString2 = v2[i];
                    if (!string.IsNullOrEmpty(vString2))
                    {
                        vString2 = aSubstitutingString2 + vString2;
                    }
                }
                vSplitedString = vString1 + vString2;

                // An index where both pieces are empty adds neither text nor a separator, so no
                // doubled separators appear.
                if (!string.IsNullOrEmpty(vSplitedString))
                {
                    // The separator goes only between results, never before the first one.
                    if (!string.IsNullOrEmpty(rRetVal))
                    {
                        rRetVal += aSeparatorString;
                    }
                    rRetVal += vSplitedString;
                }
            }
            return rRetVal;
        }

    }
}
