/*
 * Modal login form that authenticates against the Diadoc API and caches the resulting token.
 * Execute fills the fields from mDiadocOptions and shows the form. The login button builds an API
 * client with the typed key and calls Authenticate; on success it stores the token and its time
 * before hiding the form. Only after a success does Execute save the login, password and key.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.VisualBasic;
using RENBERIO.SysLib.Lib2;
using Diadoc.Api;
using Diadoc.Api.Cryptography;

namespace DrasaVex.Client.PrintDoc.PrnServices
{
	/// <summary> Авторизация в Диадок 
	/// </summary> 
    public partial class DiadocAutorization : XtraForm
	{
		/// <summary>
		/// Set to true only by a successful login; closing the form any other way leaves it false.
		/// </summary>
		private bool fModalResult;

		public string fErrorMessage;

		public DiadocAutorization()
		{
			InitializeComponent();
		}

		internal bool Execute()
		{
			fModalResult = false;

			this.Text = Application.ProductName + ": Авторизация в Диадок";

			RestorePersistent();

			var aCursor = Cursor.Current;
			Cursor.Current = Cursors.Default;
			Application.DoEvents();

			// ShowDialog returns when a button handler calls Hide; the first open form of the
			// application becomes the owner.
			this.ShowDialog(Application.OpenForms[0]);

			Cursor.Current = aCursor;
			Application.DoEvents();

			// Typed values are written back only after a successful login, so a cancelled or
			// failed attempt keeps the stored credentials.
			if (fModalResult)
			{
				StorePersistent();
			}

			return fModalResult;
		} // Execute

		private void RestorePersistent()
		{
			// восстановить параметры диалога из ключей реестра 

			theLogin.EditValue = mDiadocOptions.Get_Login();
			thePassword.EditValue = mDiadocOptions.Get_Password();
			theDiadocKey.EditValue = mDiadocOptions.Get_KeyDiadocAPI();
		} // RestorePersistent

		private void StorePersistent()
		{
			//сохранить параметры диалога в ключи реестра

			mDiadocOptions.Set_Login(Strings.Trim(theLogin.EditValue.ToString()));
			mDiadocOptions.Set_Password(Strings.Trim(thePassword.EditValue.ToString()));
			mDiadocOptions.Set_KeyDiadocAPI(Strings.Trim(theDiadocKey.EditValue.ToString()));

		} // StorePersistent

		private void theCancel_Click(object sender, EventArgs e)
		{
			fModalResult = false;
			this.Hide();
		} // theCancel_Click

		private void theButtomAutorization_Click(object sender, EventArgs e)
		{
			fErrorMessage = "";

			string anAuthToken;

			DiadocApi aDiadocApi;

			WinApiCrypt aWinApiCrypt = new WinApiCrypt();

			// The client uses the key typed in the form rather than the stored one, so a new key
			// takes effect on this attempt.
			aDiadocApi = new DiadocApi(Strings.Trim(theDiadocKey.EditValue.ToString()), mDiadocOptions.Get_DiadocServerURL(), aWinApiCrypt);

			bool isError;
			string aError;

			isError = false;
			aError = "";
			anAuthToken = "";

			try
			{
				anAuthToken = aDiadocApi.Authenticate(Strings.Trim(theLogin.EditValue.ToString()), Strings.Trim(thePassword.EditValue.ToString()), null, null);
			}
			catch (Exception anException)
			{
				isError = true;
				aError = anException.Message;
				var s2 = anException.Source;

			}

			if (isError)
			{
				// Exception texts are matched by fragment in this order, and the first match picks
				// the message; unknown texts are shown in full. The form stays open for another
				// try.
				if (_Lib2.Pos("=Invalid API client id,", aError) > 0)
				{
					fErrorMessage = "Не правильный ключ Диадок API.";
				}
				else if (_Lib2.Pos("Not found login", aError) > 0)
				{
					fErrorMessage = "Не задан логин.";
				}
				else if (_Lib2.Pos("Password not found", aError) > 0)
				{
					fErrorMessage = "Пороль не задан.";
				}
				else if (_Lib2.Pos("UserNotFoundOrBadPassword", aError) > 0)
				{
					fErrorMessage = "Неправильный логин или пороль.";
				}
				else
				{
					fErrorMessage = "Авторизоваться не удалось:\r\n\"" + aError + "\"";
				}
				MessageBox.Show(fErrorMessage, Application.ProductName);
				return;
			}

			if (anAuthToken == "")
			{
				fErrorMessage = "При авторизации получен пустой авторизационный токен.";
				MessageBox.Show(fErrorMessage, Application.ProductName);

				return;
			}

			// The token and its time are stored before the form hides, so GetDiadocAuthToken can
			// read them as soon as Execute returns.
			mDiadocOptions.Set_AuthToken(anAuthToken);
			mDiadocOptions.Set_AuthTokenTime(DateTime.Now.ToOADate());

			fModalResult = true;
			this.Hide();

		} // theButtomAutorization_Click

		private void theViewPassword_CheckedChanged(object sender, EventArgs e)
		{
			if (theViewPassword.Checked)
			{
				// A zero character turns masking off, so the password is shown as typed.
				thePassword.Properties.PasswordChar = '\0';
			}
			else
			{
				thePassword.Properties.PasswordChar = '*';
			}
		} // theViewPassword_CheckedChanged

	} // class DiadocAutorization

} // namespace DrasaVex.Client.PrintDoc.PrnServices
