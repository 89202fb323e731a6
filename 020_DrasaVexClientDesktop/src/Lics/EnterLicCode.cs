/*
 * Lets the user register a license: a CSLA LicenseEdit object is loaded or created, bound to the
 * designer's editors, and edited in a snapshot opened by BeginEdit. Changing the license type or
 * cardinality resets dependent fields and RefreshUi switches which editors are shown and which
 * subtype list is offered. On OK, ValidateEdit checks the required fields for the chosen type and
 * then looks for an exact match of the entered values in the matching LicVerifier table. RebindUi
 * then commits or cancels the snapshot and saves the object with a Context built from the INN. The
 * INN popup lists non-branch taxpayers, and a row click copies its INN into the editor.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Csla;
using Csla.Core;
using DrasaVex.Domain.License.Edit;
using DrasaVex.Domain.NavigatorTaxPayer;
using DrasaVex.Domain.NavigatorTaxPayer.Info;

namespace DrasaVex.Client.Desktop.Lics
{
	public partial class EnterLicCode : XtraForm
	{
		/// <summary>
		/// Used only to log save failures in RebindUi.
		/// </summary>
		private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Title shared by every warning and success message box on this form.
		/// </summary>
		const string Caption = "Регистрация лицензии Баланс-2Н";
		/// <summary>
		/// Edited object shared by all handlers; it is created once in the constructor and rebound,
		/// not replaced, by BindUi.
		/// </summary>
		readonly LicenseEdit _edit;

		/// <summary>
		/// An id of Guid.Empty opens a new license; any other id loads the existing one.
		/// </summary>
		public EnterLicCode(Guid id)
		{
			InitializeComponent();
			// Turned off so that leaving the year editor does not trigger the form's automatic
			// validation.
			teYear.CausesValidation = false;
			_edit = id == Guid.Empty ? LicenseEdit.New() : LicenseEdit.Get(id);
			// Subscribed before Load, so RefreshUi only runs after the controls exist.
			_edit.PropertyChanged += EditOnPropertyChanged;
			// Replaces the designer's binding source as the grid's source with a snapshot list,
			// sorted by name and with branches removed; later changes to taxpayers are not
			// reflected until the form is reopened.
			gridControl1.DataSource = Csla.DataPortal.Fetch<NavigatorTaxPayerInfoList>()
				.Where(w => !w.IsBranch)
				.OrderBy(o => o.TaxPayerName)
				.ToList();
		}

		/// <summary>
		/// Reacts only to license type and cardinality changes; changes to any other property are
		/// ignored.
		/// </summary>
		void EditOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A new type invalidates every type-specific value, so all of them return to defaults
			// before the layout is rebuilt. -1 in the SelectedIndex-bound fields means no combo
			// item is selected.
			if (e.PropertyName == LicenseEdit.LicenseTypeIntProperty.Name)
			{
				_edit.Cardinality = 1;
				// Default GIIN that already satisfies the pattern in ValidateEdit: six digits,
				// five digits, LE and three digits.
				_edit.Sid = "000000.00000.LE.643";
				_edit.LicenseSubType = -1;
				_edit.Kpp = null;
				_edit.Network = 1;
				_edit.UserCount = -1;
				_edit.ReportStreamCount = null;
				RefreshUi();
			}
			else if (e.PropertyName == LicenseEdit.CardinalityProperty.Name)
			{
				// Stream count and KPP belong to different cardinalities, so switching between
				// single and multiple clears both.
				_edit.ReportStreamCount = null;
				_edit.Kpp = null;
				RefreshUi();
			}
		}

		/// <summary>
		/// Starts from a base layout in which every optional editor is hidden and the cardinality
		/// and network groups are shown. The switch then turns on only what the current license
		/// type needs. Each branch that shows the subtype combo also replaces its items, because
		/// the same combo serves as license kind, employee count or taxpayer type.
		/// </summary>
		void RefreshUi()
		{
			lbSid.Visible = teSid.Visible = false;
			lbKpp.Visible = teKpp.Visible = false;
			lbStreamCount.Visible = teStreamCount.Visible = cheStreamCount.Visible = false;
			gcUserPerLabel.Visible = false;

			lbLicenseSubtype.Visible = cbLicenseSubtype.Visible = false;
			gcCardinality.Visible = gcNet.Visible = true;

			lbLicensePeriod.Text = @"Для отчётности за периоды до (включительно):";

			switch (_edit.LicenseTypeInt)
			{
				// The second cardinality item is disabled here, so this type can only be
				// registered as single.
				case LicenseTypes.EoirFatcaShortCode: //ОЭСР/FATCA
					lbSid.Visible = teSid.Visible = true;

					lbLicenseSubtype.Visible = cbLicenseSubtype.Visible = true;
					lbLicenseSubtype.Text = @"Вид лицензии";
					cbLicenseSubtype.Properties.Items.Clear();
                    // ValidateOfrLic compares the chosen item's text, so these strings must match
                    // the verifier table exactly.
                    cbLicenseSubtype.Properties.Items.AddRange( new object[] { "ОЭСР: СТАРТ", "ОЭСР: НОМИНАЛ", "ОЭСР: ПРОФ", "ОЭСР: Big Data", "FATCA 8966: СТАРТ", "FATCA 8966: НОМИНАЛ", "FATCA 8966: ПРОФ", "FATCA 8966: Big Data", "ОФР СТАРТ", "ОФР НОМИНАЛ", "ОФР ПРОФ", "ОФР Big Data"});

					rgCardinality.Properties.Items[1].Enabled = false;
					break;
				case LicenseTypes.RsvNdflShortCode: //РСВ/НДФЛ
					lbLicenseSubtype.Visible = cbLicenseSubtype.Visible = true;
					lbLicenseSubtype.Text = @"Количество сотрудников";
					cbLicenseSubtype.Properties.Items.Clear();
					cbLicenseSubtype.Properties.Items.AddRange(new object[]{
						@"до 5 включительно", @"до 10 включительно", @"до 20 включительно", @"до 50 включительно",
						@"до 100 включительно", @"до 200 включительно", @"до 500 включительно", @"до 1000 включительно",
											@"до 10 000 включительно", @"до 50 000 включительно", @"до 100 000 включительно",
											@"более 100 000"});
					// Single licenses ask for KPP; multiple licenses ask for a stream count
					// instead.
					if (_edit.Cardinality == 1)
					{
						lbKpp.Visible = teKpp.Visible = true;
					}
					else
					{
						lbStreamCount.Visible = teStreamCount.Visible = cheStreamCount.Visible = true;
					}

					// Both cardinalities are allowed for this type, so the multiple item is
					// re-enabled after another type may have disabled it.
					rgCardinality.Properties.Items[1].Enabled = true;
					break;
				case LicenseTypes.NdsShortCode: //Декларация по НДС
					lbKpp.Visible = teKpp.Visible = true;
					lbLicenseSubtype.Visible = cbLicenseSubtype.Visible = true;
					lbLicenseSubtype.Text = @"Вид лицензии";
					cbLicenseSubtype.Properties.Items.Clear();
					cbLicenseSubtype.Properties.Items.AddRange(new object[]
						{
                            @"НДС-тестовая",
						    @"НДС-ПЛЮС",
							@"НДС-ПРОФ",
                            @"НДС-Премиум",
                            @"НДС-Big Data",
						});
					lbKpp.Visible = teKpp.Visible = true;
					rgCardinality.Properties.Items[1].Enabled = false;
					break;
				// Only a single license needs a taxpayer type; a multiple license shows the stream
				// count instead.
				case LicenseTypes.FnsFssShortCode: //ФНС и ФСС
					if (_edit.Cardinality == 1)
					{
						lbKpp.Visible = teKpp.Visible = true;

						lbLicenseSubtype.Visible = cbLicenseSubtype.Visible = true;
						lbLicenseSubtype.Text = @"Тип налогоплательщика";
						cbLicenseSubtype.Properties.Items.Clear();
						cbLicenseSubtype.Properties.Items.AddRange(new object[]{
                            @"Организация, применяющая ОСНО",
							@"Кредитная организация",
							@"Страховая организация",
							@"Бюджетная организация",
							@"Представительство иностранной организации",
							@"Организация, применяющая УСНО",
							@"Негосударственный пенсионный фонд",
                            @"Индивидуальный предприниматель"
                        });
					}
					else
					{
						lbStreamCount.Visible = teStreamCount.Visible = cheStreamCount.Visible = true;
					}

					rgCardinality.Properties.Items[1].Enabled = true;
					break;
				// Hides cardinality and network and shows the explanatory label; the period
				// caption changes to a usage term.
				case LicenseTypes.UserPermissionsShortCode: //Разграничение прав доступа
				{
					gcUserPerLabel.Visible = true;
					gcCardinality.Visible = gcNet.Visible = false;
					lbKpp.Visible = teKpp.Visible = true;

					lbLicensePeriod.Text = @"Срок использования (включительно):";
				}
					break;
				default:
					//все остальные лицензии отображают одинаковую информацию
					break;
			}
		}

		/// <summary>
		/// Rolls back all edits made since BeginEdit and closes the dialog without saving.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			RebindUi(false, false);
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// The dialog stays open while validation fails.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (ValidateEdit())
			{
				RebindUi(true, false);
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Runs in order: user count, INN, type-specific fields, year, quarter and key; the first
		/// failure shows a warning and returns false. Only after all of them pass is the key
		/// checked against the table for the current type. A type without a verifier branch leaves
		/// isAllRight false, so it is always reported as a wrong key.
		/// </summary>
		bool ValidateEdit()
		{
			// SelectedIndex 1 is the second network item, the networked option that enables the
			// user-count combo.
			if (rgNet.SelectedIndex == 1 && (cbUserCount.EditValue == null || string.IsNullOrWhiteSpace(cbUserCount.EditValue.ToString())))
			{
				XtraMessageBox.Show(@"Необходимо выбрать количество рабочих мест.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (teInn.EditValue == null || string.IsNullOrWhiteSpace(teInn.EditValue.ToString()))
			{
				XtraMessageBox.Show(@"Необходимо ввести ИНН.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				teInn.Focus();
				return false;
			}
			// IsMatch is not anchored, so any value containing ten consecutive digits passes; a
			// 12-digit value passes the first alternative too.
			var einnRegEx = new System.Text.RegularExpressions.Regex(@"\d{10}|\d{12}");
			if (!einnRegEx.IsMatch(teInn.EditValue.ToString()))
			{
				XtraMessageBox.Show(@"Неправильное значение ИНН.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				teInn.Focus();
				return false;
			}
			
			if (_edit.LicenseTypeInt == LicenseTypes.EoirFatcaShortCode)
			{
				if (teSid.EditValue == null || string.IsNullOrWhiteSpace(teSid.EditValue.ToString()))
				{
					XtraMessageBox.Show(@"Необходимо ввести GIIN.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				var sidRegEx = new System.Text.RegularExpressions.Regex("(\\d|[A-N]|[P-Z]){6}\\.(\\d|[A-N]|[P-Z]){5}\\.(LE|SL|ME|BR|SP|SF|SD|SS|SB)\\.(\\d){3}");
				if (!sidRegEx.IsMatch(teSid.EditValue.ToString()))
				{
					XtraMessageBox.Show(@"Неверный формат GIIN.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					teSid.Focus();
					return false;
				}
				if (cbLicenseSubtype.EditValue == null || string.IsNullOrWhiteSpace(cbLicenseSubtype.EditValue.ToString()))
				{
					XtraMessageBox.Show(@"Необходимо выбрать вид лицензии.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			else if (_edit.LicenseTypeInt == LicenseTypes.RsvNdflShortCode)
			{
				// A 10-digit INN belongs to an organisation, and only then is KPP required; a
				// 12-digit INN skips this check.
				if (!string.IsNullOrEmpty(_edit.Inn) && _edit.Inn.Length == 10)
				{
					if (teKpp.EditValue == null || string.IsNullOrWhiteSpace(teKpp.EditValue.ToString()))
					{
						XtraMessageBox.Show(@"Необходимо ввести КПП.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
				if (cbLicenseSubtype.EditValue == null || string.IsNullOrWhiteSpace(cbLicenseSubtype.EditValue.ToString()))
				{
					XtraMessageBox.Show(@"Необходимо выбрать количество сотрудников.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			else if (_edit.LicenseTypeInt == LicenseTypes.NdsShortCode)
			{
				if (!string.IsNullOrEmpty(_edit.Inn) && _edit.Inn.Length == 10)
				{
					if (teKpp.EditValue == null || string.IsNullOrWhiteSpace(teKpp.EditValue.ToString()))
					{
						XtraMessageBox.Show(@"Необходимо ввести КПП.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
				if (cbLicenseSubtype.EditValue == null || string.IsNullOrWhiteSpace(cbLicenseSubtype.EditValue.ToString()))
				{
					XtraMessageBox.Show(@"Необходимо выбрать вид лицензии.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			else if (_edit.LicenseTypeInt == LicenseTypes.FnsFssShortCode)
			{
				// KPP and taxpayer type apply only to single licenses, and the stream count only
				// to multiple ones, as in RefreshUi.
				if (!string.IsNullOrEmpty(_edit.Inn) && _edit.Inn.Length == 10 && _edit.Cardinality == 1)
				{
					if (teKpp.EditValue == null || string.IsNullOrWhiteSpace(teKpp.EditValue.ToString()))
					{
						XtraMessageBox.Show(@"Необходимо ввести КПП.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
				if (_edit.Cardinality == 1)
				{
					if (cbLicenseSubtype.EditValue == null || string.IsNullOrWhiteSpace(cbLicenseSubtype.EditValue.ToString()))
					{
						XtraMessageBox.Show(@"Необходимо выбрать тип налогоплательщика.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
				if (_edit.Cardinality == 2)
				{
					if (teStreamCount.EditValue == null || string.IsNullOrWhiteSpace(teStreamCount.EditValue.ToString()))
					{
						// The unlimited checkbox clears the count, so an empty field is accepted
						// when the box is checked.
						if (!cheStreamCount.Checked) //если количество комплектов не ограничено - не проверяем поле на пустоту
						{
							XtraMessageBox.Show(@"Необходимо ввести количество комплектов.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return false;
						}
					}
				}
			}

			if (teYear.EditValue == null || string.IsNullOrWhiteSpace(teYear.EditValue.ToString()))
			{
				XtraMessageBox.Show(@"Необходимо ввести год.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// Unanchored like the INN check; teYear's MaxLength of 4 keeps the text at four
			// characters.
			var ryRegEx = new System.Text.RegularExpressions.Regex(@"\d{4}");
			if (!ryRegEx.IsMatch(teYear.EditValue.ToString()))
			{
				XtraMessageBox.Show(@"Год введен неправильно.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				teYear.Focus();
				return false;
			}
			if (cbQuarter.EditValue == null || string.IsNullOrWhiteSpace(cbQuarter.EditValue.ToString()))
			{
				XtraMessageBox.Show(@"Необходимо выбрать квартал.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			if (teLicenseKey.EditValue == null || string.IsNullOrWhiteSpace(teLicenseKey.EditValue.ToString()))
			{
				XtraMessageBox.Show(@"Необходимо ввести ключ лицензии.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			var isAllRight = false;

			if (_edit.LicenseTypeInt == LicenseTypes.EoirFatcaShortCode)
			{
				isAllRight = ValidateOfrLic();
			}
			else if (_edit.LicenseTypeInt == LicenseTypes.RsvNdflShortCode)
			{
				isAllRight = ValidateRsvNdflLic();
			}
			else if (_edit.LicenseTypeInt == LicenseTypes.NdsShortCode)
			{
				isAllRight = ValidateNdslLic();
			}
			else if (_edit.LicenseTypeInt == LicenseTypes.FnsFssShortCode)
			{
				isAllRight = ValidateFnsFssLic();
			}
			else if (_edit.LicenseTypeInt == LicenseTypes.UserPermissionsShortCode)
			{
				isAllRight = ValidateUserPermissionsLic();
			}

			if (isAllRight) return true;

			XtraMessageBox.Show(@"Введен неверный лицензионный ключ.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}

		/// <summary>
		/// Each entry is matched by position: INN, KPP, year, quarter and key. Blank KPP on both
		/// sides counts as equal, so a 12-digit INN with no KPP can match an entry whose KPP is
		/// empty.
		/// </summary>
		bool ValidateUserPermissionsLic()
		{
			return LicVerifier.UserPermissionsLics
			                  .Any(lic => teInn.Text == lic[0]
			                              && (teKpp.Text == lic[1] || string.IsNullOrEmpty(teKpp.Text) && string.IsNullOrEmpty(lic[1]))
			                              && teYear.EditValue.ToString() == lic[2]
			                              && cbQuarter.EditValue.ToString() == lic[3]
			                              && teLicenseKey.EditValue.ToString() == lic[4]);
		}

		/// <summary>
		/// Column 1 holds "1" for single-user or the user-count item text, for example "4-6" when
		/// the networked option is selected. Subtype and quarter are compared as displayed text.
		/// </summary>
		bool ValidateOfrLic()
		{
			return LicVerifier.OfrLics
			                  .Any(one => teInn.Text == one[0] &&
					             (rgNet.SelectedIndex == 0 && one[1] == "1" || rgNet.SelectedIndex == 1 && one[1] == (string)cbUserCount.EditValue) &&
				                 cbLicenseSubtype.EditValue.ToString() == one[2] &&
				                 teYear.EditValue.ToString() == one[3] &&
				                 cbQuarter.EditValue.ToString() == one[4] &&
				                 teSid.EditValue.ToString() == one[5] &&
				                 teLicenseKey.EditValue.ToString() == one[6]);
		}

		/// <summary>
		/// Same layout as the other tables except that the key is in column 5 and KPP in column 6.
		/// KPP is always compared, even when it was not required for a 12-digit INN.
		/// </summary>
		bool ValidateRsvNdflLic()
		{
			return LicVerifier.RsvNdflLics
			                  .Any(one =>
			                       teInn.Text == one[0] &&
					             (rgNet.SelectedIndex == 0 && one[1] == "1" || rgNet.SelectedIndex == 1 && one[1] == (string)cbUserCount.EditValue) &&
				                 cbLicenseSubtype.EditValue.ToString() == one[2] &&
				                 teYear.EditValue.ToString() == one[3] &&
				                 cbQuarter.EditValue.ToString() == one[4] &&
				                 teLicenseKey.EditValue.ToString() == one[5] &&
				                 teKpp.EditValue.ToString() == one[6]);
		}

		/// <summary>
		/// An empty KPP column in the table accepts any entered KPP.
		/// </summary>
		bool ValidateNdslLic() 
		{
			return LicVerifier.NdsLics
			                  .Any(one => teInn.Text == one[0] &&
				                  (rgNet.SelectedIndex == 0 && one[1] == "1" ||
				                   rgNet.SelectedIndex == 1 && one[1] == (string) cbUserCount.EditValue) &&
				                  cbLicenseSubtype.EditValue.ToString() == one[2] &&
				                  teYear.EditValue.ToString() == one[3] &&
				                  cbQuarter.EditValue.ToString() == one[4] &&
				                  teLicenseKey.EditValue.ToString() == one[5] &&
				                  (string.IsNullOrWhiteSpace(one[6]) || teKpp.EditValue.ToString() == one[6]));
		}

		/// <summary>
		/// Cardinality selects which columns matter. A single license compares subtype and KPP; a
		/// multiple one compares column 7 as the stream count. For example, ReportStreamCount 5
		/// needs column 7 to be "5", while a checked unlimited box with a null count needs column 7
		/// to be blank.
		/// </summary>
		bool ValidateFnsFssLic() =>
			LicVerifier.FnsFssLics
			           .Any(one =>
			                teInn.Text == one[0] &&
				            (rgNet.SelectedIndex == 0 && one[1] == "1" ||
				             rgNet.SelectedIndex == 1 && one[1] == (string) cbUserCount.EditValue) &&
				            (_edit.Cardinality != 1 || cbLicenseSubtype.EditValue.ToString() == one[2]) &&
				            (_edit.Cardinality != 2 || _edit.ReportStreamCount != null && _edit.ReportStreamCount == Convert.ToInt32(one[7] ?? "0") ||
				             _edit.ReportStreamCount == null && cheStreamCount.Checked && string.IsNullOrWhiteSpace(one[7])) &&
				            teYear.EditValue.ToString() == one[3] &&
				            cbQuarter.EditValue.ToString() == one[4] &&
				            teLicenseKey.EditValue.ToString() == one[5] &&
				        ((_edit.Cardinality == 1 && teKpp.EditValue.ToString() == one[6]) || _edit.Cardinality == 2));

		/// <summary>
		/// The user count and its caption are only editable for the networked option; the bound
		/// UserCount value is left unchanged when they are disabled.
		/// </summary>
		private void rgNet_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (rgNet.SelectedIndex == 1)
			{
				cbUserCount.Enabled = true;
				labelControl4.Enabled = true;
			}
			else
			{
				cbUserCount.Enabled = false;
				labelControl4.Enabled = false;
			}
		}

		/// <summary>
		/// BindUi must run first so RefreshUi reads the bound object's loaded type and cardinality.
		/// </summary>
		private void EnterLicCode_Load(object sender, EventArgs e)
		{
			BindUi();
			RefreshUi();
		}

		/// <summary>
		/// Opens the undo snapshot before binding, so CancelEdit in RebindUi can restore the state
		/// from this point.
		/// </summary>
		void BindUi()
		{
			_edit.BeginEdit();
			licenseEditBindingSource.DataSource = _edit;
		}

		/// <summary>
		/// Current is read before DataSource is cleared, because clearing it leaves no current item
		/// to commit or cancel.
		/// </summary>
		protected void UnbindBindingSource(BindingSource source, bool apply, bool isRoot)
		{
			var s = source.Current as IEditableObject;
			if (isRoot)
				source.DataSource = null;
			if (s == null) return;
			if (apply)
				s.EndEdit();
			else
				s.CancelEdit();
		}

		/// <summary>
		/// List change events are muted so that unbinding does not push values back into the
		/// editors. The binding's own edit is ended first, then the snapshot from BindUi is applied
		/// or cancelled.
		/// </summary>
		void RebindUi(bool saveObject, bool rebind)
		{
			licenseEditBindingSource.RaiseListChangedEvents = false;
			try
			{
				UnbindBindingSource(licenseEditBindingSource, saveObject, true);
				if (saveObject)
				{
					_edit.ApplyEdit();
					// Save errors are logged and shown here but not rethrown, so btnOk_Click still
					// sets DialogResult.OK afterwards.
					try
					{
						// Context is the INN, or INN plus "/" plus GIIN for the OFR/FATCA type,
						// for example 7701234567/ABC123.00001.LE.643.
						_edit.Context = teInn.EditValue.ToString();
						if (_edit.LicenseTypeInt == LicenseTypes.EoirFatcaShortCode)
						{
							_edit.Context += "/" + teSid.EditValue;
						}
						_edit.Save();
						XtraMessageBox.Show(@"Регистрация лицензии прошла успешно.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					//лицензия не зарегистрирована, обрабатывать такую ситуацию отдельно
					catch (DataPortalException dpe)
					{
						const string sCaption = @"Ошибка при сохранении лицензии.";
						_logger.Error(dpe.BusinessException, sCaption);
						XtraMessageBox.Show(sCaption + "\n" + dpe.BusinessException, @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch (Exception ex)
					{
						const string sCaption = @"Ошибка при сохранении лицензии.";
						_logger.Error(ex, sCaption);
						XtraMessageBox.Show(sCaption + "\n" + ex, @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					_edit.CancelEdit();
				}

			}
			finally
			{
				// This form always passes false, so the object stays unbound after OK or Cancel.
				if (rebind)
					BindUi();
				licenseEditBindingSource.RaiseListChangedEvents = true;
				if (rebind)
					licenseEditBindingSource.ResetBindings(false);
			}
		}

		/// <summary>
		/// Checking the box also clears the bound count; unchecking re-enables the editor but does
		/// not restore the earlier value.
		/// </summary>
		private void cheStreamCount_CheckedChanged(object sender, EventArgs e)
		{
			lbStreamCount.Enabled = teStreamCount.Enabled = !cheStreamCount.Checked;
			if (cheStreamCount.Checked) _edit.ReportStreamCount = null;
		}

		/// <summary>
		/// The hit test uses the mouse position, not the focused row, so Enter only picks a
		/// taxpayer while the pointer is over a row cell; the INN itself is read from the focused
		/// row.
		/// </summary>
		private void gridView1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
				System.Drawing.Point p = view.GridControl.PointToClient(MousePosition);
				var info = view.CalcHitInfo(p);
				if (info.InRowCell)
				{
					teInn.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Inn"]).ToString();
					teInn.ClosePopup();
				}
			}
		}

		/// <summary>
		/// Selection copies only the INN text into the popup editor, which is bound to the
		/// license's Inn, and then closes the popup.
		/// </summary>
		private void gridView1_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
		{
			var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
			System.Drawing.Point p = view.GridControl.PointToClient(MousePosition);
			var info = view.CalcHitInfo(p);
			if (info.InRowCell)
			{
				teInn.EditValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Inn"]).ToString();
				teInn.ClosePopup();
			}
		}
	}
}
