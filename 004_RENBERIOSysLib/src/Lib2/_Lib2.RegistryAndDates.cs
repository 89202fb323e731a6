/*
 * Reads and writes values under the current user's registry hive, checks whether a file exists,
 * and offers calendar helpers. The write path opens the key for writing and creates it when
 * absent. The read paths open the key read-only, fall back to a caller default when the key or
 * value is missing, and close the key after use. The date helpers derive the quarter and the year
 * bounds, and DateToString relies on vEmpty and SmToDate to turn a loosely typed value into a
 * fixed-width string.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using System.Net.Mail;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using DevExpress.XtraEditors.Repository;



namespace RENBERIO.SysLib.Lib2
{
    public partial class _Lib2
    {

        // Assumes REGISTRY KEY = HKEY_CURRENT_USER\ and that aPathKey does not contain the first backslash.
        public static void WriteRegParm(string aPathKey, string aParam, dynamic aValue)
        {
            RegistryKey _key;
            string _text = aValue.ToString();
            // Opening with write access returns null when the subkey does not exist yet, which
            // triggers the create branch.
            _key = Registry.CurrentUser.OpenSubKey(aPathKey, true);
            if (_key == null)
            {
                // Creates the whole path, then closes and reopens it with write access so SetValue
                // below has a writable handle.
                _key = Registry.CurrentUser.CreateSubKey(aPathKey);
                _key.Close();
                _key = Registry.CurrentUser.OpenSubKey(aPathKey, true);
            }
            if (_key != null)
            {
                // The registry value kind follows the runtime type of aValue, so an int is stored
                // as a DWORD and a string as a string value.
                _key.SetValue(aParam, aValue);
                _key.Close();
            }
        }
 

        // Assumes REGISTRY KEY = HKEY_CURRENT_USER\ and that aPathKey does not contain the first backslash.
        public static int GetRegInt( string aPathKey, string aParam, object aDefault)
        {
            int _result = 0;
            object _value;
            if (aDefault != null)
            {
                // The converted default is the result whenever the key or value is missing; a null
                // default yields 0.
                _result = Convert.ToInt32(aDefault);
            }
            Microsoft.Win32.RegistryKey _key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(aPathKey, false);
            if (_key != null)
            {
                _value = _key.GetValue(aParam);
                if (_value != null)
                {
                    // The stored value goes through its string form, so a DWORD 5 becomes "5" and
                    // then 5, while non-numeric text throws FormatException.
                    _result = Convert.ToInt32(_value.ToString());
                }
                _key.Close();
            }
            return _result;
        }

        // Assumes REGISTRY KEY = HKEY_CURRENT_USER\ and that aPathKey does not contain the first backslash.
        public static string GetRegString(string aPathKey, string aParam, string aDefault = "")
        {
            // Also returned unchanged when the key exists but the named value does not.
            string _result = aDefault;
            object _value;
            Microsoft.Win32.RegistryKey _key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(aPathKey, false);

            if (_key != null)
            {
                _value = _key.GetValue(aParam);
                if (_value != null)
                {
                    _result = _value.ToString();
                }
                _key.Close();
            }
            return _result;
        }

        // Assumes REGISTRY KEY = HKEY_CURRENT_USER\ and that aPathKey does not contain the first backslash.
        public static bool GetRegBool( string aPathKey, string aParam, object aDefault)
        {
            bool _result = false;
            if (aDefault != null)
            {
                // A null default yields false.
                _result = Convert.ToBoolean(aDefault);
            }
            Microsoft.Win32.RegistryKey _key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(aPathKey, false);
            if (_key != null)
            {
                object _value = _key.GetValue(aParam);
                if (_value != null)
                {
                    // Converting the string form accepts only "True" or "False" in any case, so a
                    // stored DWORD 1 becomes "1" and throws FormatException.
                    _result = Convert.ToBoolean(_value.ToString());
                }
                _key.Close();
            }
            return _result;
        }

        public static bool IsFile(string aFileName)
        {
            return System.IO.File.Exists(aFileName);
        }

        public static int Quarter(DateTime d)
        {
            int _result = 0;
            // Months 10 to 12 fall through to the default branch, so October gives quarter 4 and
            // May gives 2.
            switch (d.Month)
            {
                case 1:
                case 2:
                case 3:
                    _result = 1;
                    break;
                case 4:
                case 5:
                case 6:
                    _result = 2;
                    break;
                case 7:
                case 8:
                case 9:
                    _result = 3;
                    break;
                default:
                    _result = 4;
                    break;
            }
            return _result;
        }

        public static DateTime BeginningOfYear(DateTime dt)
        {
            return new DateTime(dt.Year, 1, 1);
        }

        public static DateTime EndOfYear(DateTime dt)
        {
            // The time of day is dropped, so the result is midnight at the start of December 31.
            return new DateTime(dt.Year, 12, 31);
        }

        public static string DateToString(dynamic dt)
        {
            DateTime _dt;
            // Stays eight blanks, the same width as yyyyMMdd, when the input or its converted date
            // is empty.
            string _yyyyMMdd = "        "; /* default = 8 blanks */
            if (!vEmpty(dt))
            {
                _dt = SmToDate(dt);
                if (!vEmpty(_dt))
                {
                    _yyyyMMdd = _dt.ToString("yyyyMMdd");
                }
            }
            return _yyyyMMdd;
        }



    }
}
