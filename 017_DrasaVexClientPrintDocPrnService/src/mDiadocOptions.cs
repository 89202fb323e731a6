/*
 * Static accessors for the Diadoc settings, kept under one registry path through _Lib2: API key,
 * login, password, the cached auth token, and the time it was taken. String values pass through
 * _Lib2.CalculTxt with mode 0 before writing and mode 1 after reading, while the token time is
 * stored as plain number text. Each Set_ method reads the current value, writes the new one, and
 * returns the value held before. The server address is fixed in code rather than stored.
 */
using System;
using System.Globalization;
using Microsoft.VisualBasic;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.PrintDoc.PrnServices
{
    /// <summary> Параметры печати документов с помощью Диадок API, diadoc-api.kontur.ru 
    /// </summary>
    internal class  mDiadocOptions
    {
        /// <summary>
        /// All values share this single key path; the constants below are value names under it and
        /// are used as they stand.
        /// </summary>
        private const string cPathKeyDiadocAutorization = @"Software\Wellaren Inform\DiadocAutorization\ApiDiadocKonturruPdf";
        private const string cKeyDiadocAPI = "KeyDiadocAPI";
        private const string cDiadocServerURL = "DiadocServerURL";
        private const string cLogin = "L";
        private const string cPassword = "P";

        private const string cAuthToken = "AuthToken";
        private const string cAuthTokenTime = "AuthTokenTime";
        private const string cAuthTokenDateTime = "AuthTokenDateTime";

        /// <summary>
        /// The address is constant, so both the login form and ToPdfFile always contact the same
        /// server.
        /// </summary>
        public static string Get_DiadocServerURL()
        {
            return "https://diadoc-api.kontur.ru:443";
        } // Get_DiadocServerURL

        /// <summary>
        /// These empty defaults are returned when a value has never been written, which makes
        /// GetDiadocAuthToken treat a missing token as needing renewal.
        /// </summary>
        public static string GetDefault_KeyDiadocAPI()
        {
            return "";
        } // GetDefault_KeyDiadocAPI

        public static string Get_KeyDiadocAPI()
        {
            return  _Lib2.CalculTxt(_Lib2.GetRegString(cPathKeyDiadocAutorization, cKeyDiadocAPI, GetDefault_KeyDiadocAPI()), 1);
        } // Get_KeyDiadocAPI

        /// <summary>
        /// Returns the previous key, read before the write; the callers shown here ignore the
        /// returned value.
        /// </summary>
        public static string Set_KeyDiadocAPI(string aValue)
        {
            string Set_KeyDiadocAPI = Get_KeyDiadocAPI();
            _Lib2.WriteRegParm(cPathKeyDiadocAutorization, cKeyDiadocAPI, (object)_Lib2.CalculTxt(aValue, 0));
            return Set_KeyDiadocAPI;
        } // Set_KeyDiadocAPI  


        public static string GetDefault_Login()
        {
            return "";
        } // GetDefault_Login

        public static string Get_Login()
        {
            return _Lib2.CalculTxt(_Lib2.GetRegString(cPathKeyDiadocAutorization, cLogin, GetDefault_Login()), 1);
        } // Get_Login

        public static string Set_Login(string aValue)
        {
            string Set_Login = Get_Login();
            _Lib2.WriteRegParm(cPathKeyDiadocAutorization, cLogin, (object)_Lib2.CalculTxt(aValue,0));
            return Set_Login;
        } // Set_Login


        public static string GetDefault_Password()
        {
            return "";
        } // GetDefault_Password

        public static string Get_Password()
        {
            return _Lib2.CalculTxt(_Lib2.GetRegString(cPathKeyDiadocAutorization, cPassword, GetDefault_Password()), 1);
        } // Get_Password

        public static string Set_Password(string aValue)
        {
            string Set_Password = Get_Password();
            _Lib2.WriteRegParm(cPathKeyDiadocAutorization, cPassword, (object)_Lib2.CalculTxt(aValue, 0));
            return Set_Password;
        } // Set_Password

        public static string GetDefault_AuthToken()
        {
            return "";
        } // GetDefault_AuthToken

        /// <summary>
        /// Read by GetDiadocAuthToken both to decide whether a cached token exists and to pick up
        /// the token just stored by the login form.
        /// </summary>
        public static string Get_AuthToken()
        {
            return _Lib2.CalculTxt(_Lib2.GetRegString(cPathKeyDiadocAutorization, cAuthToken, GetDefault_AuthToken()), 1);
        } // Get_AuthToken

        public static string Set_AuthToken(string aValue)
        {
            string Set_AuthToken = Get_AuthToken();
            _Lib2.WriteRegParm(cPathKeyDiadocAutorization, cAuthToken, (object)_Lib2.CalculTxt(aValue, 0));
            return Set_AuthToken;
        } // Set_AuthToken


        public static double GetDefault_AuthTokenTime()
        {
            return 0;
        } // GetDefault_AuthTokenTime

        /// <summary>
        /// The default 0 is passed as text, so an unwritten value parses to 0; since 0 + 0.98 is
        /// far below the current OLE Automation time, GetDiadocAuthToken renews at once.
        /// </summary>
        public static double Get_AuthTokenTime()
        {
            double Get_AuthTokenTime = GetDefault_AuthTokenTime();

            string aValue = _Lib2.GetRegString(cPathKeyDiadocAutorization, cAuthTokenTime, GetDefault_AuthTokenTime().ToString());
            // Set_AuthTokenTime writes the number with the current culture, which may use a comma
            // as the decimal separator; swapping it for a dot lets the invariant parse succeed, so
            // 12,5 is read as 12.5.
            aValue = aValue.Replace(',', '.');
            // A value that is not a number after the swap makes double.Parse throw, and the
            // exception reaches GetDiadocAuthToken.
            Get_AuthTokenTime = double.Parse(aValue, CultureInfo.InvariantCulture);

            return Get_AuthTokenTime;
        } // Get_AuthTokenTime

        public static double Set_AuthTokenTime(double aValue)
        {
            double Set_AuthTokenTime = Get_AuthTokenTime();

            // This OLE Automation number is the value Get_AuthTokenTime reads back and
            // GetDiadocAuthToken compares against now.
            _Lib2.WriteRegParm(cPathKeyDiadocAutorization, cAuthTokenTime, (object)(aValue.ToString()));

            // A formatted copy of the same moment is also written under the AuthTokenDateTime
            // name; none of the code shown reads it.
            var aDateTime = DateTime.FromOADate(aValue);
            _Lib2.WriteRegParm(cPathKeyDiadocAutorization, cAuthTokenDateTime, (object)(aDateTime.ToString("yyyy.MM.dd hh:mm:ss")));

            return Set_AuthTokenTime;
        } // Set_AuthTokenTime

	} // class mDiadocOptions

} // namespace DrasaVex.Client.PrintDoc.PrnServices
