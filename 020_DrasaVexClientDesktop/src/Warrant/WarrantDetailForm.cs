/*
 * Edits one warrant (power of attorney) through the designer-bound controls and saves it together
 * with the party records it refers to. The constructor binds the warrant, loads the linked
 * employee, hides every tab but the SFR page for SFR warrants, fills the format combo and then
 * calls InitSomething. InitSomething reads the origin and subject types, fills the
 * represented-person, principal, envoy and witness tabs, and loads the power types and power
 * places. Each party is kept as a pair of WarrantSubjectEdit objects, one legal and one private. A
 * radio group on each tab decides which person controls are shown and which ids btOk_Click writes
 * back. On the powers tab, the checkbox grid mirrors the PowerList of the focused power place:
 * RollUpDows copies a list into the checkboxes and RollDownDows reads it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Export;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.LegalPerson.Criteria;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.PrivatePerson.Edit;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.Subject.Info;
using DrasaVex.Domain.Warrant.Edit;
using DrasaVex.Domain.Warrant.Info;
using Csla;
using System.Diagnostics;
using System.Text.RegularExpressions;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Desktop.Warrant
{
	/// <summary>
	/// Форма редактирования сведений о полномочиях
	/// </summary>
	public partial class WarrantDetailForm : XtraForm
	{
		/// <summary>
		/// Assigned after InitializeComponent but before InitSomething, which reads it to lock the
		/// controls and hide the OK, add and remove buttons.
		/// </summary>
		private readonly bool _readOnly;
		/// <summary>
		/// Вид выбранного абонента наделяющего полномочиями
		/// </summary>
		private SubjectType _originType;
		/// <summary>
		/// Type of the warrant's SubjectId; FillEnvoy compares it with _originType to decide how a
		/// new warrant's envoy is prefilled.
		/// </summary>
		private SubjectType _subjectType;
		/// <summary>
		/// Replaced by the object that Save returns in btOk_Click and by the imported warrant in
		/// simpleButton2_Click; each time, warrantEditBindingSource is pointed at the new instance.
		/// </summary>
		private WarrantEdit _warrant;
		/// <summary>
		/// Fetched in InitSomething only while null, so a list set by an import survives the re-run
		/// of InitSomething.
		/// </summary>
		private WarrantPowerPlaceEditList _wrntPowerPlaceEditList;
		/// <summary>
		/// Сведения о представляемом (юридическое лицо, до выбора типа доверенности)
		/// </summary>
		private WarrantSubjectEdit _wrntRepresentLegalEdit;
		/// <summary>
		/// Сведения о представляемом (физическое лицо, до выбора типа доверенности)
		/// </summary>
		private WarrantSubjectEdit _wrntRepresentPrivateEdit;
		/// <summary>
		/// Сведения о доверителе (юридическое лицо)
		/// </summary>
		private WarrantSubjectEdit _wrntPrinceLegalEdit;
		/// <summary>
		/// Сведения о доверителе (физическое лицо)
		/// </summary>
		private WarrantSubjectEdit _wrntPrincePrivateEdit;
		/// <summary>
		/// Сведения об уполномоченном представителе (юридическое лицо)
		/// </summary>
		private WarrantSubjectEdit _wrntEnvoyLegalEdit;
		/// <summary>
		/// Сведения об уполномоченном представителе (физическое лицо)
		/// </summary>
		private WarrantSubjectEdit _wrntEnvoyPrivateEdit;
		/// <summary>
		/// Сведения об удостоверителе (юридическое лицо)
		/// </summary>
		private WarrantSubjectEdit _wrntWitnessLegalEdit;
		/// <summary>
		/// Сведения об удостоверителе (физическое лицо)
		/// </summary>
		private WarrantSubjectEdit _wrntWitnessPrivateEdit;

		/// <summary>
		/// Fetched only when the warrant has an EmployeeId; btOk_Click compares its FullName with
		/// the envoy's name and skips the check while this is null.
		/// </summary>
		private EmployeeInfo _employee;

		/// <summary>
		/// One row per power type, rebuilt on every InitSomething. bgvPermission_CellValueChanging
		/// indexes it by grid row handle, so its order must match the grid rows.
		/// </summary>
		private List<WrntTypeStrip> TypeStrip { get; set; }

		/// <summary>
		/// The Fill* methods called from InitSomething set radio SelectedIndex values, and the
		/// radio handlers read the party fields, so those fields are assigned before each radio is
		/// set.
		/// </summary>
		public WarrantDetailForm(WarrantEdit warrant, bool readOnly = false)
		{
			_warrant = warrant;
			InitializeComponent();
			_readOnly = readOnly;
			warrantEditBindingSource.DataSource = _warrant;

			// EmployeeId is nullable; without it no employee is loaded and the name check on save
			// is skipped.
			if (_warrant.EmployeeId != null) _employee = DataPortal.Fetch<EmployeeInfo>(_warrant.EmployeeId.Value);

			sbMCD.Visible = B2LocalContext.IsDebug;

			// ToList takes a snapshot of the pages before each PageVisible flag is changed in the
			// loop.
			if (_warrant.ContoraType == WarrantContoraType.Sfr)
			{
				foreach (var p in xtcWitness.TabPages.ToList())
				{
					if (p.Name == xtraTabSFR.Name)
					{
						p.PageVisible = true;

					}
					else
					{
						p.PageVisible = false;
					}

				}
			}


			// Each enum member becomes a combo item whose value is the member itself;
			// cbFormatVersion_FormatEditValue casts the edit value to the same enum so the
			// displayed item matches.
			foreach (WarrantFormatVersion version in Enum.GetValues(typeof(WarrantFormatVersion)))
				cbFormatVersion.Properties.Items.Add(new ImageComboBoxItem(EnumUtils<WarrantFormatVersion>.WarrantFormatVersionStr(version), version));

			InitSomething();
		}


		/// <summary>
		/// Runs from the constructor and again after an import. Each Fill* method reuses party
		/// objects that are already non-null instead of fetching them again, except FillWitness,
		/// which refetches whenever a saved witness id exists.
		/// </summary>
		private void InitSomething()
		{

			// These two lookups decide which person control FillRepresented shows and how
			// FillEnvoy prefills a new warrant.
			_originType = DataPortal.Fetch<SubjectInfo>(_warrant.OriginSubjectId).Type;
			_subjectType = DataPortal.Fetch<SubjectInfo>(_warrant.SubjectId).Type;
			FillRepresented();
			FillPrincipal();
			FillEnvoy();
			FillWitness();
			
			if (_readOnly)
			{
				Text = "Просмотр доверенности";
				btCancel.Text = "Закрыть";
			}

			#region загрузка данных для выбранных полномочий

			// Every type starts unchecked, except code "99" on a new warrant; RefreshWarrantPower
			// then overwrites the checks from a power place.
			TypeStrip = GetTypeData();
			warrantTypeStripBinding.DataSource = TypeStrip;
			//загрузим кроме всего еще и для всех типов полномочий места их действия.
			if (_wrntPowerPlaceEditList == null)
			{
				_wrntPowerPlaceEditList = DataPortal.Fetch<WarrantPowerPlaceEditList>(_warrant.Id);
			}
			warrantPowerPlaceBinding.DataSource = _wrntPowerPlaceEditList;
			// Loads the checkboxes from the focused place, or from the first place when nothing is
			// focused; an empty list leaves them as GetTypeData set them.
			RefreshWarrantPower();
			// Both power groups stay hidden until gvPerm_FocusedRowChanged reports a focused row.
			if (_wrntPowerPlaceEditList.Count == 0)
			{
				groupControl2.Visible = false;
				groupControl3.Visible = false;
			}

			#endregion

			//если просмотр то отключим все кроме просмотра
			if (_readOnly)
				DisableControls(Controls);
			// These run in both modes, so an editable form also re-shows the buttons after an
			// import re-runs this method.
			btOk.Visible = !_readOnly;
			sbAdd.Visible = !_readOnly;
			sbRemove.Visible = !_readOnly;
		}

		/// <summary>
		/// Заблокировать контролы
		/// </summary>
		public static void DisableControls(Control.ControlCollection controls)
		{
			// Walks the whole control tree depth-first, so editors nested inside panels, tabs and
			// the person user controls are locked as well.
			foreach (Control c in controls)
			{
				DisableControl(c);
				if (c.Controls.Count > 0)
					DisableControls(c.Controls);
			}
		}

		/// <summary>
		/// Editors become read-only rather than disabled, so their values stay readable; a grid has
		/// its default view's editing switched off.
		/// </summary>
		private static void DisableControl(Control control)
		{
			if (control is BaseEdit)
				((BaseEdit) control).ReadOnly = true;
			else if (control is DevExpress.XtraGrid.GridControl)
				((DevExpress.XtraGrid.Views.Grid.GridView) ((DevExpress.XtraGrid.GridControl) control).DefaultView).OptionsBehavior.Editable = false;
		}

		/// <summary>
		/// Builds a new, unsaved subject from a legal person's record plus the employee that
		/// SpecialEmployeeCriteria(subjectId, true, "") returns.
		/// </summary>
		private WarrantSubjectEdit GetExistsLegalPerson(Guid subjectId)
		{
			var sub = new WarrantSubjectEdit();

			//найдем наделяющего полномочиями
			var existLegalPerson = DataPortal.Fetch<LegalPersonInfo>(new LegalPersonBySubjectID(subjectId));
			//вытащим из регистрационных данных первого руководителя
			var existEemployee = DataPortal.Fetch<EmployeeInfo>(new SpecialEmployeeCriteria(subjectId, true, string.Empty));

			// A fresh Id, so saving creates a new record instead of touching the source
			// organisation.
			sub.Id = Guid.NewGuid();
			// Clones the registration address, falling back to the postal address when no
			// registration address is set.
			sub.Address = AddressEdit.Clone(existLegalPerson.RegAddressId != null
				? existLegalPerson.RegAddressId.GetValueOrDefault()
				: (Guid) existLegalPerson.PostAddressId);
			sub.AddressId = sub.Address.Id;
			// Uses the short name when the full name is blank or whitespace.
			sub.FullName = string.IsNullOrWhiteSpace(existLegalPerson.FullName)
				? existLegalPerson.ShortName
				: existLegalPerson.FullName;
			sub.Inn = existLegalPerson.Inn;
			sub.Kpp = existLegalPerson.Kpp;
			sub.Ogrn = existLegalPerson.Ogrn;
			sub.ControlCaption = "Юридическое лицо";
			// The leader fields and the certificate are filled only when such an employee is
			// found; otherwise they keep their defaults.
			if (existEemployee != null)
			{
				if (existEemployee.PrivatePerson.Certificate != null)
					sub.Certificate = DataPortal.Fetch<CertificateEdit>(existEemployee.PrivatePerson.Certificate.Id);

				sub.LeaderInn = existEemployee.PrivatePerson.Inn;
				sub.LeaderName = existEemployee.PrivatePerson.FirstName;
				sub.LeaderPatronymic = existEemployee.PrivatePerson.PatrName;
				sub.LeaderSurname = existEemployee.PrivatePerson.LastName;
				sub.LeaderPost = existEemployee.PositionName;
			}

			return sub;
		}

		/// <summary>
		/// Copies a private person's name, INN, birth date and citizenship, and takes OGRNIP from
		/// the additional info record fetched with the same criteria.
		/// </summary>
		private WarrantSubjectEdit GetExistsPrivatePerson(Guid subjectId)
		{
			var sub = new WarrantSubjectEdit();

			//найдем наделяющего полномочиями
			var existPrivatePerson = DataPortal.Fetch<PrivatePersonInfo>(new PrivatePersonBySubjectID(subjectId));
			var existPrivatePersonAdd = DataPortal.Fetch<PrivatePersonAddInfo>(new PrivatePersonBySubjectID(subjectId));

			sub.Surname = existPrivatePerson.LastName;
			sub.Name = existPrivatePerson.FirstName;
			sub.Patronymic = existPrivatePerson.PatrName;
			sub.Inn = existPrivatePerson.Inn;
			sub.Ogrn = existPrivatePersonAdd.Ogrnip;
			sub.ControlCaption = "Физическое лицо";
			sub.BirthDate = existPrivatePerson.BirthDate;
			sub.CitizenshipId = existPrivatePerson.CitizenshipId;

			// The address and the identity document are cloned only when the source has them;
			// otherwise those properties are left unset.
			if (existPrivatePerson.Address != null)
			{
				sub.Address = AddressEdit.Clone(existPrivatePerson.Address.Id);
				sub.AddressId = sub.Address.Id;
			}
			if (existPrivatePerson.Certificate != null)
				sub.Certificate = CertificateEdit.Clone(existPrivatePerson.Certificate.Id);

			return sub;
		}

		/// <summary>
		/// Fills only full name, INN and KPP from the subject summary; no address or leader data.
		/// </summary>
		private WarrantSubjectEdit GetExistsEnvoy(Guid subjectId)
		{
			var sub = new WarrantSubjectEdit();
			var subInfo = DataPortal.Fetch<SubjectInfo>(subjectId);
			sub.FullName = subInfo.FullName;
			sub.Inn = subInfo.Inn;
			sub.Kpp = subInfo.Kpp;

			return sub;
		}

		/// <summary>
		/// Rebuilds the represented-person tab from scratch. A legal origin shows a legal control
		/// and a private origin a private control; any other origin type leaves the tab empty.
		/// </summary>
		private void FillRepresented()
		{

			if (tabPageFace.Controls.Count > 0) 
				tabPageFace.Controls.Clear();

			if (_originType == SubjectType.LegalPerson) //юридическое лицо
			{
				// Fetches the saved subject when the warrant references one, otherwise prefills
				// from the origin subject. This runs only when neither object exists, so imported
				// or earlier objects are kept.
				if (_wrntRepresentLegalEdit == null && _wrntRepresentPrivateEdit == null)
				{
					_wrntRepresentLegalEdit = _warrant.RepresentLegalId != null
						? DataPortal.Fetch<WarrantSubjectEdit>(_warrant.RepresentLegalId)
						: GetExistsLegalPerson(_warrant.OriginSubjectId);
				}

				// The new control is the only child of the tab, so index 0 is always the control
				// just added.
				tabPageFace.Controls.Add(new LegalPersonWarrantControl(_wrntRepresentLegalEdit, false) {Dock = DockStyle.Fill});
				tabPageFace.Controls[0].BringToFront();
			}
			else if (_originType == SubjectType.PrivatePerson) //физ. лицо
			{
				if (_wrntRepresentLegalEdit == null && _wrntRepresentPrivateEdit == null)
				{
					_wrntRepresentPrivateEdit = _warrant.RepresentPrivateId != null
						? DataPortal.Fetch<WarrantSubjectEdit>(_warrant.RepresentPrivateId)
						: GetExistsPrivatePerson(_warrant.OriginSubjectId);
				}
				tabPageFace.Controls.Add(new PrivatePersonWarrantControl(_wrntRepresentPrivateEdit, false, true) {Dock = DockStyle.Fill});
				tabPageFace.Controls[0].BringToFront();
			}
		}

		/// <summary>
		/// Creates both principal objects, fetched or empty, only when neither exists yet. Setting
		/// the radio afterwards raises radioPrince_SelectedIndexChanged, which builds the panel
		/// from these objects.
		/// </summary>
		private void FillPrincipal()
		{
			if (_wrntPrinceLegalEdit == null && _wrntPrincePrivateEdit == null)
			{
				_wrntPrinceLegalEdit = _warrant.PrincipalLegalId != null
					? DataPortal.Fetch<WarrantSubjectEdit>(_warrant.PrincipalLegalId)
					: new WarrantSubjectEdit();
				_wrntPrincePrivateEdit = _warrant.PrincipalPrivateId != null
					? DataPortal.Fetch<WarrantSubjectEdit>(_warrant.PrincipalPrivateId)
					: new WarrantSubjectEdit();
			}

			radioPrince.SelectedIndex = _warrant.PrincipalType;
		}

		/// <summary>
		/// A new warrant prefills the envoy from existing subjects; an existing one loads the saved
		/// legal and private agents. Both branches also set the form title.
		/// </summary>
		private void FillEnvoy()
		{
			// если новая доверенность и заполнили дянные по НО или Организации в левой части экрана на пред лице в ней же
			if (_warrant.IsNew)
			{
				// Defaults: an empty legal object, and a private object prefilled from SubjectId
				// when that subject is a private person.
				if (_wrntEnvoyLegalEdit == null && _wrntEnvoyPrivateEdit == null)
				{
					_wrntEnvoyLegalEdit = new WarrantSubjectEdit();
					_wrntEnvoyPrivateEdit = _subjectType == SubjectType.PrivatePerson
						? GetExistsPrivatePerson(_warrant.SubjectId)
						: new WarrantSubjectEdit();

					//Первоначальное отображение догового лица
					//если руководитель юр лица тянем его из данных текущей организации (формы дов лица) т.е._warrant.OriginSubjectId
					if (_originType == SubjectType.LegalPerson && _subjectType != SubjectType.Envoy)
					{
						// A legal origin with a non-envoy subject makes the organisation itself
						// the legal envoy; an envoy subject uses its own summary; a private origin
						// puts that person's data into the legal slot.
						_wrntEnvoyLegalEdit = GetExistsLegalPerson(_warrant.OriginSubjectId);
					}
					else if (_subjectType == SubjectType.Envoy)
					{
						//хотим новую доверенность на должностного лица из формы доверенности, оказывает заполенным только ИНН ДЛ но имя в обоих случаях должно быть
						//даже на организацию можно будет выдавать новые доверенности
						_wrntEnvoyLegalEdit = GetExistsEnvoy(_warrant.SubjectId);

					}
					else if (_originType == SubjectType.PrivatePerson)
					{
						_wrntEnvoyLegalEdit = GetExistsPrivatePerson(_warrant.OriginSubjectId);
					}
				}

				//если сотрудник Заполним руководителя сведениями по ПЛ
				if (_subjectType == SubjectType.PrivatePerson)
				{
					// Covers the case where the objects already existed before this call but the
					// private one is still missing.
					if (_wrntEnvoyPrivateEdit == null)
					{
						_wrntEnvoyPrivateEdit = GetExistsPrivatePerson(_warrant.SubjectId);
					}
					Text = "Добавление доверенности " + _wrntEnvoyPrivateEdit.Surname + " " + _wrntEnvoyPrivateEdit.Name + " " +
						   _wrntEnvoyPrivateEdit.Patronymic;
				}
				else
				{
					Text = "Добавление доверенности " + _wrntEnvoyLegalEdit.FullName;
				}
			}
			else
			{
				if (_wrntEnvoyLegalEdit == null && _wrntEnvoyPrivateEdit == null)
				{
					_wrntEnvoyLegalEdit = _warrant.LagentSubjectId != null
						? DataPortal.Fetch<WarrantSubjectEdit>(_warrant.LagentSubjectId)
						: new WarrantSubjectEdit();
					_wrntEnvoyPrivateEdit = _warrant.NagentSubjectId != null
						? DataPortal.Fetch<WarrantSubjectEdit>(_warrant.NagentSubjectId)
						: new WarrantSubjectEdit();
				}
				// AgentType 0 or 2 titles the form with the private agent's full name, any other
				// value with the legal agent's full name.
				if (_warrant.AgentType == 2 || _warrant.AgentType == 0)
				{
					Text = "Редактирование сведений о доверенности " + _wrntEnvoyPrivateEdit.Surname + " " +
						   _wrntEnvoyPrivateEdit.Name + " " + _wrntEnvoyPrivateEdit.Patronymic;
				}
				else
				{
					Text = "Редактирование сведений о доверенности " + _wrntEnvoyLegalEdit.FullName;
					
				}
			}
			// Applied in every branch, including to imported or reused objects; these are the same
			// codes the bbiEnvoyUr/bbiEnvoyPh handlers assign.
			_wrntEnvoyLegalEdit.PersonType = 6;
			_wrntEnvoyPrivateEdit.PersonType = 7;

			// если новая доверенность, субъект подписывающий 3 то по умолчанию выбираем нашего ПФЛ
			if (_warrant.IsNew && _subjectType == SubjectType.Envoy)
			{
				// A new warrant whose subject is an envoy starts on radio index 1; every other
				// warrant restores the saved AgentType.
				radioEnvoy.SelectedIndex = 1;
			}
			else
			{
				radioEnvoy.SelectedIndex = _warrant.AgentType;
			}
		}

		/// <summary>
		/// A saved witness id always wins, replacing any object held in memory; without one, an
		/// existing object is kept, or an empty one is created.
		/// </summary>
		private void FillWitness()
		{
			if (_warrant.NwitnessSubjectId != null)
				_wrntWitnessPrivateEdit = DataPortal.Fetch<WarrantSubjectEdit>(_warrant.NwitnessSubjectId);
			else if (_wrntWitnessPrivateEdit == null)
				_wrntWitnessPrivateEdit = new WarrantSubjectEdit();
			_wrntWitnessPrivateEdit.PersonType = 9;

			if (_warrant.LwitnessSubjetId != null)
				_wrntWitnessLegalEdit = DataPortal.Fetch<WarrantSubjectEdit>(_warrant.LwitnessSubjetId);
			else if (_wrntWitnessLegalEdit == null)
				_wrntWitnessLegalEdit = new WarrantSubjectEdit();
			_wrntWitnessLegalEdit.PersonType = 8;

			// Raises radioWitness_SelectedIndexChanged, which builds the witness panel from the
			// two objects set above.
			radioWitness.SelectedIndex = _warrant.WitnessType;
		}

		/// <summary>
		/// Wraps every power type from the server into an unchecked row; list order follows the
		/// fetched list, and the checkbox grid shows rows in that order.
		/// </summary>
		private List<WrntTypeStrip> GetTypeData()
		{
			var list = new List<WrntTypeStrip>();
			var types = DataPortal.Fetch<WarrantPowerTypeInfoList>();
			list.AddRange(types.Select(item => new WrntTypeStrip
			{
				Id = item.Id,
				Code = item.Code,
				Name = item.Name,
				IsUse = false
			}));
			if (_warrant.IsNew)
			{
				// Code "99" is preselected on a new warrant; bgvPermission_CellValueChanging keeps
				// it exclusive with every other code.
				var ulk = list.FirstOrDefault(f => f.Code == "99");
				if (ulk != null)
					ulk.IsUse = true;
			}
			return list;
		}

		/// <summary>
		/// Shared by checkDefaultName and checkEdit1, which are both bound to AutoCaption with
		/// OnPropertyChanged, so the flag is already updated when this runs. Both caption boxes are
		/// toggled together, and turning the flag on regenerates the caption.
		/// </summary>
		private void checkDefaultName_CheckedChanged(object sender, EventArgs e)
		{
			if (_warrant.AutoCaption)
			{
				teDefaultName.Enabled = false;
				textEdit4.Enabled = false;
				_warrant.AutoNameConstruct();
			}
			else
			{
				teDefaultName.Enabled = true;
				textEdit4.Enabled = true;
			}
		}

        private void sbAdd_Click(object sender, EventArgs e)
        {
            // The new place gets this warrant's id. The checkboxes are then loaded from the
            // current focus, and moving focus to the last row raises gvPerm_FocusedRowChanged,
            // which loads the new row's empty power list.
            var newPlacePower = _wrntPowerPlaceEditList.AddNew();

            newPlacePower.WarrantId = _warrant.Id;

            dcPerm.RefreshDataSource();

            RefreshWarrantPower();

            gvPerm.FocusedRowHandle = _wrntPowerPlaceEditList.Count - 1;
        }

        private void sbRemove_Click(object sender, EventArgs e)
        {
            // A negative handle means no row is focused. Row handles equal list indexes here
            // because gvPerm has sorting, grouping and filtering turned off in the designer.
            if (gvPerm.FocusedRowHandle < 0) return;

            var result = XtraMessageBox.Show("Удалить выбранную запись сведений о полномочиях?", "Удаление",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                _wrntPowerPlaceEditList.RemoveAt(gvPerm.FocusedRowHandle);
                gvPerm.RefreshData();
                RefreshWarrantPower();
            }
        }

        #region Реализация списка возможных полномочий в ГриднЭлементе

		/// <summary>
		/// Clears every check, then checks each type whose Id is in the list. Ids with no matching
		/// type are ignored, and a null list leaves everything unchecked.
		/// </summary>
		private void RollUpDows(List<int> list)
		{
			foreach (var t in TypeStrip)
			{
				t.IsUse = false;
			}
			if (list != null)
			{
				foreach (var item in list)
				{
					var obj = TypeStrip.FirstOrDefault(f => f.Id == item);
					if (obj != null)
						obj.IsUse = true;
				}
			}
			gcCheckPermission.RefreshDataSource();
		}

		/// <summary>
		/// Returns the Ids of the checked types in TypeStrip order; the refresh comes first so the
		/// grid shows the current flags.
		/// </summary>
		private List<int> RollDownDows()
		{
			gcCheckPermission.RefreshDataSource();
			return TypeStrip.Where(w => w.IsUse).Select(item => item.Id).ToList();
		}

		#endregion

		/// <summary>
		/// Picks the focused place, or the first one when no row is focused, and copies its powers
		/// into the checkboxes; does nothing on an empty list.
		/// </summary>
		private void RefreshWarrantPower()
		{
			if (_wrntPowerPlaceEditList.Any())
			{
				if (gvPerm.FocusedRowHandle >= 0)
				{
					RollUpDows(_wrntPowerPlaceEditList[gvPerm.FocusedRowHandle].PowerList);
				}
				else
				{
					RollUpDows(_wrntPowerPlaceEditList.First().PowerList);
				}
			}
		}

		#region Buttons

        /// <summary>
        /// Runs the validations first, each of which can abort before anything is stored. It then
        /// writes the radio choices back, saves each party and stores the returned ids in the
        /// warrant, and finally saves the warrant and its power places.
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)
        {

			#region validate

			#region подпись 2

			if (_warrant.ContoraType != WarrantContoraType.Sfr)
			{
				if (_employee != null)
				{

					// Builds "surname name patronymic" in upper case and collapses repeated
					// spaces. For example, surname "Ab", name null and patronymic "Cd" give "AB
					// CD", and the split-and-join turns that into "AB CD"; the employee name is
					// normalised the same way.
					var name = ((_wrntEnvoyPrivateEdit.Surname ?? "") + " " + (_wrntEnvoyPrivateEdit.Name ?? "") + " " +
								(_wrntEnvoyPrivateEdit.Patronymic ?? "")).ToUpper().Trim();
					name = string.Join(" ", (name ?? "").Split(' ').Where(w => !string.IsNullOrWhiteSpace(w))).Trim().ToUpper();

					var emName =
						string.Join(" ", (_employee.FullName ?? "").Split(' ').Where(w => !string.IsNullOrWhiteSpace(w))).Trim().ToUpper();

					if (emName != name)
					{
						// A mismatch only asks; answering No cancels the save, while Yes continues
						// with the names unchanged.
						if (!OiDialogs.YesNoMsgBox("Имя должностного лица налогоплательщика <" + emName + ">" + Environment.NewLine +
												   "и имя в реквизитах физического лица уполномоченного представителя <" + name +
												   "> не совпадают. " + Environment.NewLine + " Продолжить сохранение?", Text,
							MessageBoxDefaultButton.Button1))
							return;

					}

				}
				// All four private objects are checked whichever radio options are chosen, so a
				// bad passport on a hidden tab also blocks saving.
				if (!VerifiPassport(_wrntRepresentPrivateEdit) ||
					!VerifiPassport(_wrntEnvoyPrivateEdit) ||
					!VerifiPassport(_wrntPrincePrivateEdit) ||
					!VerifiPassport(_wrntWitnessPrivateEdit))
				{
					OiDialogs.ErrorMsgBox(
						"Ошибка в данных паспорта: серия должна быть в формате XX XX, номер - XXXXXX.", null);
					return;
				}
			}
			else
			{
				
				// On SFR warrants the UUID is the only required field checked here; the passport
				// and name checks are skipped.
				if (string.IsNullOrWhiteSpace(_warrant.WarrantGuid))
				{
					OiDialogs.ErrorMsgBox("Поле UUID обязательно к заполнению.", null);
					return;
				}
			}

			#endregion

			#endregion



			// Radio indexes (not item values) are stored; FillPrincipal, FillEnvoy and FillWitness
			// restore them as indexes.
			_warrant.AgentType = radioEnvoy.SelectedIndex;
			_warrant.WitnessType = radioWitness.SelectedIndex;
			_warrant.PrincipalType = radioPrince.SelectedIndex;

			// An empty or null caption is replaced with a fixed default before saving.
			if (string.IsNullOrEmpty(_warrant.Caption))
				_warrant.Caption = "Доверенность";
			
//Сохранение объекта - Представляемое лицо
			if (_originType == SubjectType.LegalPerson)
			{
				// Child edits (the address, and the certificate for private people) are applied
				// separately before Save. Save returns the stored object, whose Id goes into the
				// warrant.
				_wrntRepresentLegalEdit.ApplyEdit();
				_wrntRepresentLegalEdit.Address.ApplyEdit();
				_warrant.RepresentLegalId = _wrntRepresentLegalEdit.Save().Id;
			}

			else
			{
				_wrntRepresentPrivateEdit.ApplyEdit();
				_wrntRepresentPrivateEdit.Address.ApplyEdit();
                _wrntRepresentPrivateEdit.Certificate.ApplyEdit();
                _warrant.RepresentPrivateId = _wrntRepresentPrivateEdit.Save().Id;

			}

			#region Сохранение объекта - Доверитель

			// Index 0 clears both principal ids. Indexes 1 and 3 save both the legal and the
			// private object, and indexes 2 and 4 save only the private one and clear the legal
			// id.
			if (radioPrince.SelectedIndex == 0) //отсутствует
			{
				_warrant.PrincipalLegalId = null;
				_warrant.PrincipalPrivateId = null;
			}
			else if (radioPrince.SelectedIndex == 1 || radioPrince.SelectedIndex == 3) //юридическое
			{
				_wrntPrinceLegalEdit.ApplyEdit();
                _wrntPrinceLegalEdit.Address.ApplyEdit();
                _warrant.PrincipalLegalId = _wrntPrinceLegalEdit.Save().Id;

                _wrntPrincePrivateEdit.ApplyEdit();
                _wrntPrincePrivateEdit.Address.ApplyEdit();
                _wrntPrincePrivateEdit.Certificate.ApplyEdit();
				_warrant.PrincipalPrivateId = _wrntPrincePrivateEdit.Save().Id;
			}
			else if (radioPrince.SelectedIndex == 2 || radioPrince.SelectedIndex == 4) //физические
			{
				_warrant.PrincipalLegalId = null;

                _wrntPrincePrivateEdit.ApplyEdit();
                _wrntPrincePrivateEdit.Address.ApplyEdit();
                _wrntPrincePrivateEdit.Certificate.ApplyEdit();
                _warrant.PrincipalPrivateId = _wrntPrincePrivateEdit.Save().Id;
			}

			#endregion

			#region Сохранение объекта - Чувак в которому летит доверка

			// Indexes 0, 1 and 2 each save both envoy objects; any other index, such as -1, saves
			// neither and leaves the stored ids as they were.
			if (radioEnvoy.SelectedIndex == 0 || radioEnvoy.SelectedIndex == 2) //юридическое/ИП
			{
                _wrntEnvoyLegalEdit.ApplyEdit();
                _wrntEnvoyLegalEdit.Address.ApplyEdit();

                _warrant.LagentSubjectId = _wrntEnvoyLegalEdit.Save().Id;

                _wrntEnvoyPrivateEdit.ApplyEdit();
                _wrntEnvoyPrivateEdit.Address.ApplyEdit();
                _wrntEnvoyPrivateEdit.Certificate.ApplyEdit();
				_warrant.NagentSubjectId = _wrntEnvoyPrivateEdit.Save().Id; 
			}
			else if (radioEnvoy.SelectedIndex == 1) //физическое
			{
                _wrntEnvoyLegalEdit.ApplyEdit();
                _wrntEnvoyLegalEdit.Address.ApplyEdit();
				_warrant.LagentSubjectId = _wrntEnvoyLegalEdit.Save().Id;

                _wrntEnvoyPrivateEdit.ApplyEdit();
                _wrntEnvoyPrivateEdit.Address.ApplyEdit();
                _wrntEnvoyPrivateEdit.Certificate.ApplyEdit();
                _warrant.NagentSubjectId = _wrntEnvoyPrivateEdit.Save().Id;
			}

			#endregion

			#region Сохранение объекта - Свидетель - Боба

			// Index 0 clears both witness ids, index 1 saves both objects, and index 2 saves only
			// the private one and clears the legal id.
			if (radioWitness.SelectedIndex == 0) //отсутствует
			{
				_warrant.LwitnessSubjetId = null;
				_warrant.NwitnessSubjectId = null;
			}
			else if (radioWitness.SelectedIndex == 1) //юридическое
			{
				_wrntWitnessLegalEdit.ApplyEdit();
                _wrntWitnessLegalEdit.Address.ApplyEdit();

                _warrant.LwitnessSubjetId = _wrntWitnessLegalEdit.Save().Id;

                _wrntWitnessPrivateEdit.ApplyEdit();
                _wrntWitnessPrivateEdit.Address.ApplyEdit();
                _wrntWitnessPrivateEdit.Certificate.ApplyEdit();

				_warrant.NwitnessSubjectId = _wrntWitnessPrivateEdit.Save().Id;
			}
			else if (radioWitness.SelectedIndex == 2) //физическое
			{
				_warrant.LwitnessSubjetId = null;

                _wrntWitnessPrivateEdit.ApplyEdit();
                _wrntWitnessPrivateEdit.Address.ApplyEdit();
                _wrntWitnessPrivateEdit.Certificate.ApplyEdit();
                _warrant.NwitnessSubjectId = _wrntWitnessPrivateEdit.Save().Id;
			}

			#endregion

//сохраним само тело доверенности
			_warrant.ApplyEdit();
			// Save returns a new instance, so the field and the binding source are repointed; the
			// power places are saved after the warrant and rebound the same way.
			_warrant = _warrant.Save();
			warrantEditBindingSource.DataSource = _warrant;
			_wrntPowerPlaceEditList = _wrntPowerPlaceEditList.Save();
			warrantPowerPlaceBinding.DataSource = _wrntPowerPlaceEditList;

			// формирование по требованию пользователя варианта доверенности представительства для отправки
			if (_warrant.ContoraType == WarrantContoraType.SelfNalog)
			{
				// For SelfNalog warrants, Yes runs the format check and closes, and No closes;
				// Cancel leaves the form open even though the data is already saved.
				var resoult = OiDialogs.YesNoCancelMsgBox(
					"Сведения о доверенности сохранены. Проверить полноту сведений путем форматно-логического контроля файла информационного сообщения о представительстве?",
					Text, MessageBoxDefaultButton.Button1);
				if (resoult == DialogResult.No)
				{
					DialogResult = DialogResult.OK;
				}

				if (resoult == DialogResult.Yes)
				{
					WarrantExporter.CheckWarrantAndShowResults(_warrant.Id);
					DialogResult = DialogResult.OK;
				}
			}
			else
			{
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Asks for confirmation when WarrantGuid is filled, or else when the number itself parses
		/// as a GUID. In all other cases it returns true without asking.
		/// </summary>
		private bool EnsureGuidBeforeSave(WarrantEdit war)
		{
			var res = DialogResult.Yes;

			if (!string.IsNullOrEmpty(war.WarrantGuid))
			{
				res = XtraMessageBox.Show(
					"Такое указание GUID приведет к формированию XML-файла отчета с \n<СвПред НаимДок=\"<GUID>\"\nНе рекомендуется!\n\nПродолжить?",
					Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			}
			else if (!string.IsNullOrEmpty(war.WarrantyNumber) && war.WarrantyNumber.IsValidGuid())
			{
				res = XtraMessageBox.Show(
					"Такое указание GUID приведет к формированию XML-файла отчета с \n<СвПред НаимДок=\"Доверенность № <GUID> от <Дата>\"\nРекомендуется!\n\nПродолжить?",
					Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			}
			return res == DialogResult.Yes;
		}

		#endregion

        /// <summary>
        /// Repeats the checkbox load once the form is shown, when the grid may have a focused row.
        /// </summary>
        private void WarrantDetailForm_Shown(object sender, EventArgs e)
        {
            RefreshWarrantPower();
        }

        /// <summary>
        /// Builds the "Полномочия" column text from the place's PowerList. Each id is padded to two
        /// digits and followed by ";", so [3, 12] becomes "03;12;"; a null list leaves the cell
        /// empty.
        /// </summary>
        private void gvPerm_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.ListSourceRowIndex < 0) return;
            if (e.Column.Name == "ColPermissionIndex")
            {
                var pp = (WarrantPowerPlaceEdit)e.Row;

                if (pp.PowerList != null)
                {
                    foreach (var i in pp.PowerList)
                    {

                        e.Value += i.ToString().PadLeft(2, '0') + ";";
                    }
                }
            }
        }

		/// <summary>
		/// Replaces the legal principal with a fresh object. Its PersonType and caption depend on
		/// the bar item name, and a new control replaces the child at index 1 of the principal tab.
		/// </summary>
		private void PrinceUr_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			_wrntPrinceLegalEdit = new WarrantSubjectEdit { Id = Guid.NewGuid() };

			if (e.Item.Name == "bbiPrinceUr")
			{
				_wrntPrinceLegalEdit.PersonType = 2;
				_wrntPrinceLegalEdit.ControlCaption = "Законный представитель, юр. лицо";
			}
			else if (e.Item.Name == "bbiPrincePowerUr")
			{
				_wrntPrinceLegalEdit.PersonType = 4;
				_wrntPrinceLegalEdit.ControlCaption = "Уполномоченный представитель, юр. лицо";
			}

			var control = new LegalPersonWarrantControl(_wrntPrinceLegalEdit, false) {Dock = DockStyle.Fill};

			xtpPrincipal.Controls.RemoveAt(1);
			xtpPrincipal.Controls.Add(control);
			xtpPrincipal.Controls[1].BringToFront();
		}

		/// <summary>
		/// Only one side is removed per call: the legal principal when present, otherwise the
		/// private one, clearing the matching id and removing the control by name.
		/// </summary>
		private void sbPrinceDelete_Click(object sender, EventArgs e)
		{
			if (_wrntPrinceLegalEdit != null)
			{
				_wrntPrinceLegalEdit = null;
				_warrant.PrincipalLegalId = null;
				xtpPrincipal.Controls.RemoveByKey("LegalPersonWarrantControl");
			}
			else if (_wrntPrincePrivateEdit != null)
			{
				_wrntPrincePrivateEdit = null;
				_warrant.PrincipalPrivateId = null;
				xtpPrincipal.Controls.RemoveByKey("PrivatePersonWarrantControl");
			}
		}

		/// <summary>
		/// Same as PrinceUr_ItemClick but for the private principal, with codes 3 and 5.
		/// </summary>
		private void bbiPrincePh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			_wrntPrincePrivateEdit = new WarrantSubjectEdit {Id = Guid.NewGuid()};

			if (e.Item.Name == "bbiPrincePh")
			{
				_wrntPrincePrivateEdit.PersonType = 3;
				_wrntPrincePrivateEdit.ControlCaption = "Законный представитель, физ. лицо";
			}
			else if (e.Item.Name == "bbiPrincePowerPh")
			{
				_wrntPrincePrivateEdit.PersonType = 5;
				_wrntPrincePrivateEdit.ControlCaption = "Уполномоченный представитель, физ. лицо";
			}

			var control = new PrivatePersonWarrantControl(_wrntPrincePrivateEdit, false, true) { Dock = DockStyle.Fill};

			xtpPrincipal.Controls.RemoveAt(1);
			xtpPrincipal.Controls.Add(control);
			xtpPrincipal.Controls[1].BringToFront();
		}

		/// <summary>
		/// Starts a blank legal envoy with a new Id and swaps it into the envoy tab at index 1.
		/// </summary>
		private void bbiEnvoyUr_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			_wrntEnvoyLegalEdit = new WarrantSubjectEdit
									  {
										  Id = Guid.NewGuid(),
										  PersonType = 6,
										  ControlCaption = "Уполномоченный представитель, юр. лицо"
									  };
			var control = new LegalPersonWarrantControl(_wrntEnvoyLegalEdit, false) {Dock = DockStyle.Fill};

			xtpEnvoy.Controls.RemoveAt(1);
			xtpEnvoy.Controls.Add(control);
			xtpEnvoy.Controls[1].BringToFront();
		}

		/// <summary>
		/// Starts a blank private envoy with a new Id; the added control is then looked up by its
		/// name to dock it and bring it to front.
		/// </summary>
		private void bbiEnvoyPh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			_wrntEnvoyPrivateEdit = new WarrantSubjectEdit
										{
											Id = Guid.NewGuid(),
											PersonType = 7,
											ControlCaption = "Уполномоченный представитель, физ. лицо"
										};
			var control = new PrivatePersonWarrantControl(_wrntEnvoyPrivateEdit, false, true);
			Dock = DockStyle.Fill;
			xtpEnvoy.Controls.RemoveAt(1);
			xtpEnvoy.Controls.Add(control);
			xtpEnvoy.Controls["PrivatePersonWarrantControl"].Dock = DockStyle.Fill;
			xtpEnvoy.Controls["PrivatePersonWarrantControl"].BringToFront();
		}

		/// <summary>
		/// Builds the private envoy from a full PrivatePersonEdit, reusing its address and identity
		/// card objects. It adds the control without removing any existing one and appends the name
		/// to the form title.
		/// </summary>
		private void MakePrivateEnvoy(Guid subjectId)
		{
			var criteria = new PrivatePersonBySubjectID(subjectId);
			var person = DataPortal.Fetch<PrivatePersonEdit>(criteria);

			_wrntEnvoyPrivateEdit = new WarrantSubjectEdit
										{
											Id = Guid.NewGuid(),
											PersonType = 7,
											ControlCaption = "Должностное лицо организации",
											Address = person.Address,
											Certificate = person.IdentityCard,
											CitizenshipId = person.CitizenshipId,
											Name = person.FirstName,
											Patronymic = person.PatrName,
											Surname = person.LastName,
											Inn = person.Inn
										};
			var control = new PrivatePersonWarrantControl(_wrntEnvoyPrivateEdit, false, true) {Dock = DockStyle.Fill};

			xtpEnvoy.Controls.Add(control);
			xtpEnvoy.Controls["PrivatePersonWarrantControl"].Dock = DockStyle.Fill;
			xtpEnvoy.Controls["PrivatePersonWarrantControl"].BringToFront();

			Text += _wrntEnvoyPrivateEdit.Name + " " + _wrntEnvoyPrivateEdit.Patronymic + " " + _wrntEnvoyPrivateEdit.Surname;
		}

		/// <summary>
		/// Builds the legal envoy from the subject summary (name, INN and KPP only), adds its
		/// control and appends the name to the title.
		/// </summary>
		private void MakeLegalEnvoy(Guid subjectId)
		{
			var subject = DataPortal.Fetch<SubjectInfo>(subjectId);
			_wrntEnvoyLegalEdit = new WarrantSubjectEdit
									  {
										  Id = Guid.NewGuid(),
										  PersonType = 6,
										  ControlCaption = "Уполномоченный представитель, юр. лицо",
										  FullName = subject.FullName,
										  Inn = subject.Inn,
										  Kpp = subject.Kpp
									  };
			var control = new LegalPersonWarrantControl(_wrntEnvoyLegalEdit, false) {Dock = DockStyle.Fill};

			xtpEnvoy.Controls.Add(control);
			xtpEnvoy.Controls["LegalPersonWarrantControl"].Dock = DockStyle.Fill;
			xtpEnvoy.Controls["LegalPersonWarrantControl"].BringToFront();
			Text += _wrntEnvoyLegalEdit.FullName;
		}

		/// <summary>
		/// Removes the legal envoy if one exists, otherwise the private one, clearing the matching
		/// id on the warrant.
		/// </summary>
		private void sbEnvoyDelete_Click(object sender, EventArgs e)
		{
			if (_wrntEnvoyLegalEdit != null)
			{
				_wrntEnvoyLegalEdit = null;
				_warrant.LagentSubjectId = null;
				xtpEnvoy.Controls.RemoveByKey("LegalPersonWarrantControl");
			}
			else if (_wrntEnvoyPrivateEdit != null)
			{
				_wrntEnvoyPrivateEdit = null;
				_warrant.NagentSubjectId = null;
				xtpEnvoy.Controls.RemoveByKey("PrivatePersonWarrantControl");
			}
		}

		/// <summary>
		/// Starts a blank legal witness with code 8 and swaps its control into the witness tab at
		/// index 1.
		/// </summary>
		private void bbiWitnessAddUr_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			_wrntWitnessLegalEdit = new WarrantSubjectEdit
										{
											Id = Guid.NewGuid(),
											PersonType = 8,
											ControlCaption = "Удостоверитель, юр. лицо"
										};
			var control = new LegalPersonWarrantControl(_wrntWitnessLegalEdit, false) {Dock = DockStyle.Fill};

			xtpBoba.Controls.RemoveAt(1);
			xtpBoba.Controls.Add(control);
			xtpBoba.Controls[1].BringToFront();
		}

		/// <summary>
		/// Starts a blank private witness with code 9; the new control is docked and brought to
		/// front by name.
		/// </summary>
		private void bbiWitnesPh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			_wrntWitnessPrivateEdit = new WarrantSubjectEdit
										  {
											  Id = Guid.NewGuid(),
											  PersonType = 9,
											  ControlCaption = "Удостоверитель, физ. лицо"
										  };
			var control = new PrivatePersonWarrantControl(_wrntWitnessPrivateEdit, false, true);
			Dock = DockStyle.Fill;
			xtpBoba.Controls.RemoveAt(1);
			xtpBoba.Controls.Add(control);
			xtpBoba.Controls["PrivatePersonWarrantControl"].Dock = DockStyle.Fill;
			xtpBoba.Controls["PrivatePersonWarrantControl"].BringToFront();
		}

		/// <summary>
		/// Removes the legal witness if present, otherwise the private one, and clears the matching
		/// warrant id.
		/// </summary>
		private void sbWitnesDelete_Click(object sender, EventArgs e)
		{
			if (_wrntWitnessLegalEdit != null)
			{
				_wrntWitnessLegalEdit = null;
				_warrant.LwitnessSubjetId = null;
				xtpBoba.Controls.RemoveByKey("LegalPersonWarrantControl");
			}
			else if (_wrntWitnessPrivateEdit != null)
			{
				_wrntWitnessPrivateEdit = null;
				_warrant.NwitnessSubjectId = null;
				xtpBoba.Controls.RemoveByKey("PrivatePersonWarrantControl");
			}
		}

		/// <summary>
		/// Acts only when a power place is focused. e.RowHandle indexes TypeStrip directly, which
		/// holds because sorting and filtering are disabled on bgvPermission.
		/// </summary>
		private void bgvPermission_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
            if (gvPerm.RowCount > 0 && gvPerm.FocusedRowHandle >= 0)
            {
                TypeStrip[e.RowHandle].IsUse = (bool)e.Value;
                // Code "99" is exclusive: any change on "99" (checking or unchecking) clears every
                // other code, and a change on any other code clears "99". With "99" checked,
                // ticking code "01" leaves only "01".
                if (TypeStrip[e.RowHandle].Code == "99")
                {
                    foreach (var item in TypeStrip.Where(item => item.Code != "99"))
                        item.IsUse = false;
                }
                else
                {
                    var myZero = TypeStrip.FirstOrDefault(item => item.Code == "99");
                    if (myZero != null)
                        myZero.IsUse = false;
                }
                // Writes the checked ids back to the focused place and refreshes gvPerm so its
                // unbound power column shows the new list.
                _wrntPowerPlaceEditList[gvPerm.FocusedRowHandle].PowerList = RollDownDows();
                gvPerm.RefreshData();
            }
		}


        /// <summary>
        /// Shows both power groups and loads the row's powers when a row gets focus, and hides them
        /// when focus is lost.
        /// </summary>
        private void gvPerm_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			if (e.FocusedRowHandle >= 0)
			{
				groupControl2.Visible = true;
				groupControl3.Visible = true;
				RollUpDows(_wrntPowerPlaceEditList[e.FocusedRowHandle].PowerList);
			}
			else
			{
				groupControl2.Visible = false;
				groupControl3.Visible = false;
			}
		}

		private void radioWitness_SelectedIndexChanged(object sender, EventArgs e)
		{
			var casing = ((RadioGroup) sender).SelectedIndex;
			FillWitnessBoth(casing);
		}

		/// <summary>
		/// Index -1 is ignored, which lets simpleButton2_Click reset the radio without touching the
		/// panel. Index 0 leaves the panel empty; any other index adds the private control filling
		/// the panel plus the legal control docked on top.
		/// </summary>
		private void FillWitnessBoth(int casing)
		{
			if (casing == -1)
				return;

			// Passed to the legal control: true for every index except 1, so index 2 gives true.
			var isLegalEnvoy = casing != 1;

			panelWitness.Controls.Clear();

			if (casing == 0)
				return;
			panelWitness.Controls.Add(new PrivatePersonWarrantControl(_wrntWitnessPrivateEdit, false, false) {Dock = DockStyle.Fill});
			panelWitness.Controls.Add(new LegalPersonWarrantControl(_wrntWitnessLegalEdit, isLegalEnvoy) {Dock = DockStyle.Top});
		}


		private void radioEnvoy_SelectedIndexChanged(object sender, EventArgs e)
		{
			var casing = ((RadioGroup) sender).SelectedIndex;
			FillEnvoyBoth(casing);
		}

		private void FillEnvoyBoth(int casing)
		{
			if (casing == -1)
				return;

			// Unlike the witness and principal panels, no index returns early with an empty panel;
			// the flag is true for indexes 0 and 2.
			var isLegalEnvoy = casing == 0 || casing == 2;

			panelEnvoy.Controls.Clear();
			
			panelEnvoy.Controls.Add(new PrivatePersonWarrantControl(_wrntEnvoyPrivateEdit, false, true) {Dock = DockStyle.Fill});
			panelEnvoy.Controls.Add(new LegalPersonWarrantControl(_wrntEnvoyLegalEdit, isLegalEnvoy) {Dock = DockStyle.Top});
		}




		private void radioPrince_SelectedIndexChanged(object sender, EventArgs e)
		{
			var casing = ((RadioGroup) sender).SelectedIndex;
			switch (casing)
			{
				case 1:
				case 3:
					// For indexes 1 to 4, the PersonType of the matching object is set equal to
					// the radio index; index 0 leaves both objects unchanged.
					_wrntPrinceLegalEdit.PersonType = casing;
					break;
				case 2:
				case 4:
					_wrntPrincePrivateEdit.PersonType = casing;
					break;
			}
			FillPrinceBoth(casing);
		}

		private void FillPrinceBoth(int casing)
		{
			if (casing == -1)
				return;

			// Index 0 leaves the panel empty. The flag passed to the legal control is true for
			// indexes 2 and 4.
			var isLegalEnvoy = casing == 2 || casing == 4;
			
			panelPrince.Controls.Clear();

			if (casing == 0)
				return;
			
			panelPrince.Controls.Add(new PrivatePersonWarrantControl(_wrntPrincePrivateEdit, false, true) {Dock = DockStyle.Fill});
			panelPrince.Controls.Add(new LegalPersonWarrantControl(_wrntPrinceLegalEdit, isLegalEnvoy) {Dock = DockStyle.Top});
		}


		private void wg_Click(object sender, EventArgs e)
		{
			// Fills WarrantGuid with a new random GUID string.
			_warrant.WarrantGuid = Guid.NewGuid().ToString();
		}

		private void sbMCD_Click(object sender, EventArgs e)
		{
			// Shows the values that will fill the query. The GUID falls back to the warrant
			// number; the principal INN prefers the legal represented person, and the envoy INN
			// prefers the private envoy. Cancel stops here.
			if (!OiDialogs.OkCancelMsgBox("Для проверки наличия сведений о доверенности в ЦПРР будет использован поиск по следующим реквизитам " + Environment.NewLine + "GUID=" + (!string.IsNullOrEmpty(_warrant.WarrantGuid) ? _warrant.WarrantGuid : _warrant.WarrantyNumber) + Environment.NewLine + "ИНН доверителя=" + (_wrntRepresentLegalEdit.Inn ?? _wrntRepresentPrivateEdit.Inn) + Environment.NewLine + "ИНН представителя=" + (_wrntEnvoyPrivateEdit.Inn ?? _wrntEnvoyLegalEdit.Inn) + Environment.NewLine + "Продолжить?", "Проверить наличие МЧД в ЦПРР", MessageBoxDefaultButton.Button1))
				return;

			// Replaces the $GD$, $IP$ and $IR$ placeholders in the McdTrust template and opens the
			// result with the shell.
			var url = B2Constants.McdTrust.Replace("$GD$",
				!string.IsNullOrEmpty(_warrant.WarrantGuid) ? _warrant.WarrantGuid : _warrant.WarrantyNumber)
				.Replace("$IP$", ((_wrntRepresentLegalEdit.Inn ?? _wrntRepresentPrivateEdit.Inn)))
				.Replace("$IR$", ((_wrntEnvoyPrivateEdit.Inn ?? _wrntEnvoyLegalEdit.Inn)));

			Process.Start(url);
		}

		private void simpleButton1_Click(object sender, EventArgs e)
		{
			if (!OiDialogs.OkCancelMsgBox(
				"Для проверки статуса доверенности в ЦПРР будет использован поиск по GUID= " +
				(!string.IsNullOrEmpty(_warrant.WarrantGuid) ? _warrant.WarrantGuid : _warrant.WarrantyNumber) +
				Environment.NewLine + "Продолжить?", "Проверить статус МЧД в ЦПРР", MessageBoxDefaultButton.Button1))
				return;

			// Same GUID fallback as sbMCD_Click, but only the $GD$ placeholder of the McdTrustGuid
			// template is filled.
			var url = B2Constants.McdTrustGuid.Replace("$GD$",
				!string.IsNullOrEmpty(_warrant.WarrantGuid) ? _warrant.WarrantGuid : _warrant.WarrantyNumber);

			Process.Start(url);
		}


		/// <summary>
		/// Returns true when there is nothing to check: no subject, no document, no type, or both
		/// series and number blank. Only type 17 is validated: both fields are required, the series
		/// must be "NN NN" and the number six digits, so "12 34"/"567890" passes and
		/// "1234"/"567890" fails.
		/// </summary>
		private bool VerifiPassport(WarrantSubjectEdit sub)
		{
			if (sub == null || sub.Certificate == null)
				return true;

			var type = sub.Certificate.CertificateType;
			var series = sub.Certificate.Series;
			var num = sub.Certificate.CertificateNumber;


			if (string.IsNullOrWhiteSpace(series) && string.IsNullOrWhiteSpace(num) || !type.HasValue)
				return true;

			var regCheckSeria = @"^([0-9]{2}\s{1}[0-9]{2})?$";
			var regCheckNumder = @"^([0-9]{6})?$";
			// 17 - паспорт гражданина РФ
			if (type.Value == 17)
			{
				if (string.IsNullOrWhiteSpace(series) || string.IsNullOrWhiteSpace(num))
					return false;
				
				return new Regex(regCheckSeria).IsMatch(series) && new Regex(regCheckNumder).IsMatch(num);
			}


			return true;
		}

		private void simpleButton2_Click(object sender, EventArgs e)
		{
			var form = new WarrantImportControl();
			// A null result means nothing was imported, and the form is left unchanged.
			var tup = form.Import(_warrant.SubjectId, _warrant.OriginSubjectId, _warrant.EmployeeId, false, _warrant.Id);

			if (tup != null)
			{
				warrantEditBindingSource.Clear();
				if (!_warrant.IsNew)
				{
					// Imported data for an existing warrant is marked old, so saving updates it
					// instead of inserting a new record.
					tup.Item1.Markold();
				}
				_warrant = tup.Item1;
				// The import returns six subjects in a fixed order: represented, principal and
				// envoy, each legal then private. The witness objects are not replaced.
				_wrntRepresentLegalEdit = tup.Item2[0];
				_wrntRepresentPrivateEdit = tup.Item2[1];
				_wrntPrinceLegalEdit = tup.Item2[2];
				_wrntPrincePrivateEdit = tup.Item2[3];
				_wrntEnvoyLegalEdit = tup.Item2[4];
				_wrntEnvoyPrivateEdit = tup.Item2[5];

				_wrntPowerPlaceEditList = tup.Item3;

				warrantEditBindingSource.DataSource = _warrant;
				// Resetting the radios to -1 makes the handlers skip rebuilding. It also means
				// InitSomething's assignments count as changes, so the panels are rebuilt from the
				// imported objects, which InitSomething keeps because they are non-null.
				radioEnvoy.SelectedIndex = -1; radioPrince.SelectedIndex = -1; radioWitness.SelectedIndex = -1;
				InitSomething();
				ForceRefresh();
				
				
			}
		}

		private void cbFormatVersion_FormatEditValue(object sender, ConvertEditValueEventArgs e)
		{
			// For a non-null value, the shown value is replaced by the control's EditValue cast to
			// the enum, so it matches the enum values of the items added in the constructor.
			if (e.Value != null)
			{
				e.Value = (WarrantFormatVersion) cbFormatVersion.EditValue;
				e.Handled = true;
			}
		}
	}

}
