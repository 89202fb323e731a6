/*
 * Static helpers: a test for whether a cell's text is blank or a zero-like number, flags read once
 * from the debug context or from HKLM registry values and then cached, version strings built from
 * the entry assembly's version, and a converter from VB6-style date formats to .NET custom date
 * and time format strings. Each flag method computes its value on the first call and returns the
 * cached result afterwards, so later changes to the context or registry are not seen by the
 * running process.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Xml.Serialization;
using System.Security.Cryptography;
using DrasaVex.Core;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Timers;

namespace DrasaVex.CoreLib {
    /// <summary>
    /// Static class contains useful static functions of direct use-cases.
    /// </summary>
    public static class B2Stuff
    {
        /// <summary>
        /// Проверяет является ли переданная строка описанием незаполненной ячейки
        /// Незаполненной считается ячейка, содержащая пустую строку, или строку,
        /// содержащую символы ' ' (пробел) или '\t' (табуляция)
        /// </summary>
        /// <param name="aValue">Текст проверяемой ячейки</param>
        /// <returns>результат проверки</returns>
        public static bool IsCellTrivial(string aValue)
        {
            // Text accepted by Stuff.IsNullOrEmpty counts as trivial, and the exact string "0" is
            // accepted without scanning.
            if (Stuff.IsNullOrEmpty(aValue)) return true;
            if (aValue == "0") return true;

            int lenText = aValue.Length;
            // Skips leading spaces and tabs, and text made only of them is trivial; reading
            // aValue[0] depends on the previous check having returned for empty text.
            int i = 0;

            while ((aValue[i] == '\t' || aValue[i] == ' ')) if (++i >= lenText) return true;

            // Scans one run up to the first space or tab, allowing only '0', at most one '.', and
            // one '+' or '-' that must come before any dot or digit; any other character, such as
            // '5', makes the cell non-trivial. Example: "  -0.00 " passes, while "0.5" and "0-" do
            // not.
            bool isSignAvailable = false, isDotAvailable = false, hasDigit = false;
            while (i < lenText)
            {
                if (aValue[i] == ' ' || aValue[i] == '\t')
                    break;
                switch (aValue[i])
                {
                    case '0':
                        hasDigit = true;
                        break;
                    case '.':
                        if (isDotAvailable) return false;
                        isDotAvailable = true;
                        break;
                    case '+':
                    case '-':
                        if (isSignAvailable || isDotAvailable || hasDigit) return false;
                        isSignAvailable = true;
                        break;
                    default:
                        return false;
                }
                i++;
            }
            // A run that reaches the end of the text is accepted here without needing a digit;
            // only a run followed by whitespace must contain at least one '0'.
            if (i >= lenText)
                return true;
            if (!hasDigit)
                return false;
            // After the run only spaces and tabs may follow, so "0 0" fails at its second '0'.
            while (i < lenText)
            {
                switch (aValue[i])
                {
                    case ' ':
                    case '\t':
                        break;
                    default:
                        return false;
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// Cache for IsDevelopmentMode: the Calculated flag tells whether fIsDebugMode already
        /// holds the value taken from B2LocalContext.IsDebug.
        /// </summary>
        private static bool fIsDebugModeCalculated;
        private static bool fIsDebugMode;

        /// <summary>
        /// Возвращает признак того что процесс выполняется в режиме разработки. Значение
        /// берётся из B2LocalContext.IsDebug.
        /// </summary>
        /// <returns></returns>
        public static bool IsDevelopmentMode()
        {
            if (!fIsDebugModeCalculated)
            {
                fIsDebugMode = DrasaVex.Core.B2LocalContext.IsDebug;
                fIsDebugModeCalculated = true;
            }
            return fIsDebugMode;
        }

        private static bool fIsVvdDebugMode;
        private static bool fIsVvdDebugModeCalculated;

        /// <summary>
        /// Возвращает признак, заданный значением "VvdDebugMode" в реестре (HKLM).
        /// </summary>
        /// <returns></returns>
        public static bool IsVvdDebugMode()
        {
            if (!fIsVvdDebugModeCalculated)
            {
                // The Calculated flag is set before the registry is touched, so a missing key or
                // an exception still caches false and the registry is never read again.
                fIsVvdDebugModeCalculated = true;
                fIsVvdDebugMode = false;
                object value = null;
                try
                {
                    // Opens the 64-bit view of HKLM and reads the value from the primary key path.
                    // The Wow6432Node path is tried only when the primary key does not exist, so a
                    // primary key that lacks the value gives null even if the other key has it.
                    // Any exception from the registry is swallowed and leaves the flag false.
                    using (Microsoft.Win32.RegistryKey rk = Microsoft.Win32.RegistryKey.OpenBaseKey(
                        Microsoft.Win32.RegistryHive.LocalMachine,
                        Microsoft.Win32.RegistryView.Registry64))
                    {
                        using (Microsoft.Win32.RegistryKey key = rk.OpenSubKey(
                            @"SOFTWARE\Wellaren Inform Development\Balance2N"))
                        {
                            if (key != null)
                            {
                                value = key.GetValue("VvdDebugMode");
                            }
                            else
                            {
                                using (Microsoft.Win32.RegistryKey oldKey = rk.OpenSubKey(
                                    @"SOFTWARE\Wow6432Node\Wellaren Inform Development\Balance2N"))
                                {
                                    if (oldKey != null)
                                    {
                                        value = oldKey.GetValue("VvdDebugMode");
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }

                // Only a value whose text is exactly "1" enables the flag: a DWORD 1 or the string
                // "1" does, while "true" or "01" does not.
                if (value != null)
                {
                    try
                    {
                        string svalue = value.ToString();
                        if (svalue == "1")
                            fIsVvdDebugMode = true;
                    }
                    catch
                    {
                    }
                }
            }
            return fIsVvdDebugMode;
        }

        private static bool fIsVvdDisableProgressWindowsCalculated;
        private static bool fIsVvdDisableProgressWindows;

        /// <summary>
        /// Возвращает признак, заданный значением "VvdDisableProgressWindows" в реестре (HKLM).
        /// </summary>
        /// <returns></returns>
        public static bool IsVvdDisableProgressWindows()
        {
            // Same lookup as IsVvdDebugMode with the value name VvdDisableProgressWindows: false
            // is cached before reading, the Wow6432Node key is used only if the primary key is
            // absent, errors are swallowed, and only the text "1" turns the flag on.
            if (!fIsVvdDisableProgressWindowsCalculated)
            {
                fIsVvdDisableProgressWindowsCalculated = true;
                fIsVvdDisableProgressWindows = false;
                object value = null;
                try
                {
                    using (Microsoft.Win32.RegistryKey rk = Microsoft.Win32.RegistryKey.OpenBaseKey(
                        Microsoft.Win32.RegistryHive.LocalMachine,
                        Microsoft.Win32.RegistryView.Registry64))
                    {
                        using (Microsoft.Win32.RegistryKey key = rk.OpenSubKey(
                            @"SOFTWARE\Wellaren Inform Development\Balance2N"))
                        {
                            if (key != null)
                            {
                                value = key.GetValue("VvdDisableProgressWindows");
                            }
                            else
                            {
                                using (Microsoft.Win32.RegistryKey oldKey = rk.OpenSubKey(
                                    @"SOFTWARE\Wow6432Node\Wellaren Inform Development\Balance2N"))
                                {
                                    if (oldKey != null)
                                    {
                                        value = oldKey.GetValue("VvdDisableProgressWindows");
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }

                if (value != null)
                {
                    try
                    {
                        string svalue = value.ToString();
                        if (svalue == "1")
                            fIsVvdDisableProgressWindows = true;
                    }
                    catch
                    {
                    }
                }
            }
            return fIsVvdDisableProgressWindows;
        }

       
        /// <summary>
        /// Возвращает строка с формулировкой версии в духе "Баланс-2Н, версия 2.108.161.208".
        /// </summary>
        /// <returns></returns>
        public static string GetVersionFullString()
        {
            // Prepends a fixed caption to the four-part version of the process's entry assembly,
            // which is not necessarily this library.
            return "Баланс-2Н, версия " + System.Reflection.Assembly.GetEntryAssembly().GetName()
                .Version.ToString();
        }

        /// <summary>
        /// Возвращает строка с номером версии в духе "2.108.161.208".
        /// </summary>
        /// <returns></returns>
        public static string GetVersionNumString()
        {
            return System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Maps each character of a VB6-style format in place, then escapes the characters that
        /// .NET would treat as specifiers. Example: "DD.MM.YYYY hh:nn:ss.SSS" becomes "dd.MM.yyyy
        /// HH:mm:ss.fff", because 'D' and 'Y' are lowered, 'h' becomes 24-hour 'H', 'n' means
        /// minutes and each 'S' after "s." becomes 'f'.
        /// </summary>
        public static string ConvertDateFormatFromVB6(this string aFormat)
        {

            char[] chars = aFormat.ToCharArray();
            // isAvailableH records that an hour letter was already seen, isAvailableS that a '.'
            // directly after 's' was seen, and needEscapeSequence that the escaping pass is
            // required.
            bool isAvailableH = false;
            bool isAvailableS = false;
            bool needEscapeSequence = false;

            for (int i = 0; i < chars.Length; i++) {
                char c = chars[i];
                switch (c) {
                    case 'Y':
                        chars[i] = 'y';
                        break;
                    // 'M' or 'm' means minutes once any hour letter has appeared and month before
                    // that, so "MM hh:mm" gives "MM HH:mm". Every M after the first hour letter
                    // becomes minutes, including a month placed after the time.
                    case 'M':
                    case 'm':
                        if (isAvailableH)
                            chars[i] = 'm';
                        else
                        chars[i] = 'M';
                        break;
                    case 'D':
                        chars[i] = 'd';
                        break;
                    case 'h':
                        chars[i] = 'H';
                        isAvailableH = true;
                        break;
                    case 'H':
                        isAvailableH = true;
                        break;
                    case 'N':
                    case 'n':
                        chars[i] = 'm';
                        break;
                    // After "s." each 'S' or 's' becomes the fraction specifier 'f'; before that,
                    // 'S' is only lowered to 's'.
                    case 'S':
                        if (isAvailableS)
                            chars[i] = 'f';
                        else
                            chars[i] = 's';
                        break;
                    case 's':
                        if (isAvailableS)
                            chars[i] = 'f';
                        break;
                    // chars[i - 1] is read after its own conversion, so an input "S." also
                    // switches on fraction mode, because that 'S' has already become 's'.
                    case '.':
                        if (i < 1 || chars[i - 1] != 's')
                            break;
                        isAvailableS = true;
                        break;
                    // An original 'f' is parked as the placeholder 'Ъ' so the Replace pass can
                    // turn it into the literal \f without touching the 'f' specifiers produced
                    // from 'S' and 's'.
                    case 'f':
                        chars[i] = 'Ъ';// 1066
                        needEscapeSequence = true;
                        break;
                    // These characters act as specifiers or as the date separator in .NET formats,
                    // so any one of them triggers the escaping pass.
                    case 't':
                    case 'g':
                    case 'F':
                    case 'K':
                    case 'z':
                    case '/':
                        needEscapeSequence = true;
                        break;
                }
            }

            string result = new string(chars);

            // 'g' / '.g' - Use era e.g. A.D.
            // 'F' - Long date
            // 'K' - File date and time
            // 'z' - Use zeros to pad day of month, week of year, or year number if the length of the formatted component would be less than the number of format specifiers
            // '/' - (Separator )
            // 'Ъ' - (Milliseconds)
            // 't' - Short time
            if (needEscapeSequence) {

                // Each Replace covers every occurrence in the whole string and puts a backslash
                // before the character to make it literal. '/' is quoted instead, so it prints a
                // literal slash rather than the culture's date separator.
                result = result
                    .Replace("t", @"\t")
                    .Replace("g", @"\g")
                    .Replace("Ъ", @"\f")
                    .Replace("F", @"\F")
                    .Replace("K", @"\K")
                    .Replace("z", @"\z")
                    .Replace("/", "'/'");
            }

            return result;
        }
    }
}
