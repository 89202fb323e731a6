/*
 * An address-entry dialog edits the AddressEdit it is given in place, through data binding. When
 * the strict KLADR mode is on, it limits area, city, locality and street to lists fetched from the
 * KLADR reference data. InitData fills the country and region fields, binds the lookups,
 * subscribes EditOnPropertyChanged to the address and sets the mode through SetStrongMode. After
 * that, each bound property change reloads the lists below the changed level through
 * BindingDataById, then calls CleaningEdit, which nulls any value missing from its list. _topKladr
 * and _secondKladr remember the region and the area or city picks, so lower lists can be rebuilt
 * when a field is cleared.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.WaitForms;
using DrasaVex.Domain.Address.Criteria;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.KladrMasterImport.Command;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiRegion.Info;

namespace DrasaVex.Client.Desktop.Forms.Kladr
{
    public partial class KladrForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        ///     Адресная часть
        /// </summary>
        private AddressEdit Address { get; set; }
        /// <summary>
        /// When true, InitData may look up the region by name, and strict mode is forced on with
        /// the checkbox made read-only.
        /// </summary>
        private readonly bool _extendedAddr;
        /// <summary>
        /// Holds the region entry matched by NsiRegionId. It is cleared on every region change, but
        /// BindingDataOnStart adds to it without clearing. Readers only take LastOrDefault, so the
        /// most recently added region is the one used.
        /// </summary>
        private readonly System.Collections.Generic.List<KladrInfo> _topKladr = new System.Collections.Generic.List<KladrInfo>();
        /// <summary>
        /// Holds the area and city entries picked so far, in the order they were picked, and is
        /// cleared on a region change. The Locality branch searches it from the end for an entry
        /// whose name still equals the current City or Area.
        /// </summary>
        private readonly System.Collections.Generic.List<KladrInfo> _secondKladr = new System.Collections.Generic.List<KladrInfo>(); 

        /// <summary>
        /// InitData must run after InitializeComponent because it assigns data sources to the
        /// controls created there. It also changes checkKladr.Checked, whose CheckedChanged handler
        /// is already wired by then and therefore runs during construction.
        /// </summary>
        public KladrForm(AddressEdit address, bool extendedAddr = false)
        {
            Address = address;
            _extendedAddr = extendedAddr;
            InitializeComponent();
            InitData();
        }

        /// <summary>
        /// Runs for every Address property change made while subscribed, whether it comes from a
        /// bound editor or from code. In strict mode it dispatches on the property name to reload
        /// the lists below that level.
        /// </summary>
        private void EditOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The preview is refreshed before the strict-mode test, so free mode still shows every
            // edit.
            this.textEditAfter.Text = GetFullAddressString();
            if (!checkKladr.Checked)
            {
                return;
            }

            if (e.PropertyName == AddressEdit.RegionIdProperty.Name)
            {
                // The region list is matched by NsiRegionId because RegionLookUp uses NsiRegionId
                // as its ValueMember, and its EditValue is bound to RegionId.
                var regions = (KladrInfoList)bindingRegion.DataSource;
                var kl = regions.FirstOrDefault(f => f.NsiRegionId == this.Address.RegionId);
                if (kl != null)
                {
                    // A new region invalidates all earlier picks. Both history lists are reset,
                    // and lap 1 then reloads the area, city, locality and street lists under the
                    // region.
                    _topKladr.Clear();
                    _topKladr.Add(kl);
                    this._secondKladr.Clear();
                    BindingDataById(kl, 1);
                    if (checkIndex.Checked)
                    {
                        // With auto-index on, the region's PostIndex is copied even when it is
                        // empty.
                        Address.ZipCode = kl.PostIndex;
                    }
                }
                // The selected row supplies the region code, name and abbreviation; these fields
                // are left as they were when no row is selected.
                var selRegion =
                    (KladrInfo)RegionLookUp.GetSelectedDataRow();
                if (selRegion != null)
                {
                    Address.RegionCode = selRegion.ShortCode;
                    Address.RegionName = selRegion.ObjectNameFull;
                    Address.AbRegion = selRegion.AbbrevShortName;
                }
                // After the lists are reloaded, any area, city, locality or street value not found
                // in its new list is nulled.
                CleaningEdit();
            }
            else if (e.PropertyName == AddressEdit.AreaProperty.Name)
            {
                // A cleared area falls back to the region and reloads all four child lists, so
                // cities and localities directly under the region become available again.
                if (string.IsNullOrEmpty(this.Address.Area))
                {
                    var btm = _topKladr.LastOrDefault();
                    if (btm != null)
                        this.BindingDataById(btm, 1);
                }
                else
                {
                    // Lookups bind both DisplayMember and ValueMember to ObjectNameFull, so the
                    // area value is the entry's name, and it is matched by name.
                    var areas = (KladrInfoList)bindingArea.DataSource;
                    var kl = areas.FirstOrDefault(f => f.ObjectNameFull == this.Address.Area);
                    if (kl != null)
                    {
                        BindingDataById(kl, 2);
                        this._secondKladr.Add(kl);
                        Address.AbArea = kl.AbbrevShortName;
                    }
                }
                CleaningEdit();
            }
            else if (e.PropertyName == AddressEdit.CityProperty.Name)
            {
                // With both city and area empty, lap 3 under the region reloads only the locality
                // and street lists; the area and city lists stay as they are.
                if (string.IsNullOrEmpty(this.Address.City))
                {
                    if (string.IsNullOrEmpty(this.Address.Area))
                    {
                        var btm = _topKladr.LastOrDefault();
                        if (btm != null)
                            this.BindingDataById(btm, 3);
                    }
                    else
                    {
                        // With the area still set, the city, locality and street lists are rebuilt
                        // from that area. If the area name is not in the area list, the code falls
                        // back to a full reload from the region.
                        var one = (KladrInfoList)bindingArea.DataSource;
                        var kl = one.FirstOrDefault(f => f.ObjectNameFull == this.Address.Area);
                        if (kl != null)
                            this.BindingDataById(kl, 2);
                        else
                        {
                            var btm = _topKladr.LastOrDefault();
                            if (btm != null)
                                this.BindingDataById(btm, 1);
                        }
                    }
                }
                else
                {
                    // A picked city narrows the locality and street lists to that city and is
                    // recorded in _secondKladr for later fallbacks.
                    var cities = (KladrInfoList)bindingCity.DataSource;
                    var kl = cities.FirstOrDefault(f => f.ObjectNameFull == this.Address.City);
                    if (kl != null)
                    {
                        BindingDataById(kl, 3);
                        this._secondKladr.Add(kl);
                        Address.AbCity = kl.AbbrevShortName;
                    }
                }
                CleaningEdit();
            }
            else if (e.PropertyName == AddressEdit.LocalityProperty.Name)
            {
                if (string.IsNullOrEmpty(this.Address.Locality))
                {
                    // Streets are rebuilt from the nearest parent still known: the last area or
                    // city pick that is still set, else the region.
                    var btm = _secondKladr.LastOrDefault(f => f.ObjectNameFull == this.Address.City || f.ObjectNameFull == this.Address.Area);
                    if (btm != null)
                        this.BindingDataById(btm, 4);
                    else
                    {
                        var btm1 = _topKladr.LastOrDefault();
                        if (btm1 != null)
                            this.BindingDataById(btm1, 4);
                    }
                    
                }
                else
                {
                    // Unlike the region branch, an empty PostIndex here leaves ZipCode unchanged.
                    var cities = (KladrInfoList)bindingVilla.DataSource;
                    var kl = cities.FirstOrDefault(f => f.ObjectNameFull == this.Address.Locality);
                    if (kl != null)
                    {
                        BindingDataById(kl, 4);
                        if (checkIndex.Checked && !string.IsNullOrEmpty(kl.PostIndex))
                        {
                            Address.ZipCode = kl.PostIndex;
                        }
                        this.Address.AbLocality = kl.AbbrevShortName;
                    }
                }
                CleaningEdit();
            }
            else if (e.PropertyName == AddressEdit.StreetProperty.Name)
            {
                // The street entry comes from the lookup's selected row, not from a list search.
                // When no row is selected, AbStreet becomes null through the null-conditional
                // access.
                var kl = (KladrInfo)gridLookUpStreet.GetSelectedDataRow();
                if (kl != null && checkIndex.Checked && !string.IsNullOrEmpty(kl.PostIndex))
                {
                    Address.ZipCode = kl.PostIndex;
                }
                this.Address.AbStreet = kl?.AbbrevShortName;
                CleaningEdit();
            }
            
        }

        /// <summary>
        /// Биндиг данных на основании кладра
        /// </summary>
        /// <param name="kladr"></param>
        /// <param name="lap"></param>
        private void BindingDataById(KladrInfo kladr, int lap)
        {
            // lap sets how deep the reload goes: 1 reloads levels 2–5 under kladr.Id, 2 reloads
            // 3–5, 3 reloads 4–5 and 4 reloads only 5. Level 2 fills bindingArea, 3 bindingCity, 4
            // bindingVilla and 5 bindingStreet. Any other lap value fetches nothing, but the
            // enabled states are still recomputed.
            if (lap == 1) // Все
            {
                // The wait form is shown only for lap 1, which makes four fetches; it closes with
                // a 500 ms delay.
                var managerSen = new SplashScreenManager((Form)null, typeof(TreeListWaitForm), true, true)
                {
                    ClosingDelay = 500
                };
                managerSen.ShowWaitForm();
                managerSen.SetWaitFormDescription("Идет загрузка данных \nиз справочника КЛАДР..");

                bindingArea.DataSource = DataPortal.Fetch<KladrInfoList>(new KladrInfoCriteria(kladr.Id, 2));
                bindingCity.DataSource = DataPortal.Fetch<KladrInfoList>(new KladrInfoCriteria(kladr.Id, 3));
                bindingVilla.DataSource = DataPortal.Fetch<KladrInfoList>(new KladrInfoCriteria(kladr.Id, 4));
                bindingStreet.DataSource = DataPortal.Fetch<KladrInfoList>(new KladrInfoCriteria(kladr.Id, 5));

                managerSen.CloseWaitForm();

            }
            else if (lap == 2)
            {
                bindingCity.DataSource = DataPortal.Fetch<KladrInfoList>(new KladrInfoCriteria(kladr.Id, 3));
                bindingVilla.DataSource = DataPortal.Fetch<KladrInfoList>(new KladrInfoCriteria(kladr.Id, 4));
                bindingStreet.DataSource = DataPortal.Fetch<KladrInfoList>(new KladrInfoCriteria(kladr.Id, 5));
            }
            else if (lap == 3)
            {
                bindingVilla.DataSource = DataPortal.Fetch<KladrInfoList>(new KladrInfoCriteria(kladr.Id, 4));
                bindingStreet.DataSource = DataPortal.Fetch<KladrInfoList>(new KladrInfoCriteria(kladr.Id, 5));
            }
            else if (lap == 4)
            {
                bindingStreet.DataSource = DataPortal.Fetch<KladrInfoList>(new KladrInfoCriteria(kladr.Id, 5));
            }
            // A lookup whose list is empty is disabled. For example, a region with no level-3
            // entries leaves the city lookup greyed out until SetStrongMode(false) re-enables
            // every lookup.
            gridLookUpArea.Enabled = (bindingArea.Count != 0);
            gridLookUpCity.Enabled = (bindingCity.Count != 0);
            gridLookUpVilla.Enabled = (bindingVilla.Count != 0);
            gridLookUpStreet.Enabled = (bindingStreet.Count != 0);
        }

        /// <summary>
        /// Перебор существующего кладра при старте
        /// </summary>
        private void BindingDataOnStart()
        {

            // Replays the saved address from the top down. Each step searches the list produced by
            // the step before it, so the lookups show choices consistent with the stored names.
            var kl = ((KladrInfoList)bindingRegion.DataSource).FirstOrDefault(f => f.NsiRegionId == this.Address.RegionId);
            if (kl != null)
            {

                this._topKladr.Add(kl);
                BindingDataById(kl, 1);
                // When the stored area is not in the region's area list, kl2 is null. The city is
                // then searched in the region-level city list filled by lap 1.
                var kl2 = ((KladrInfoList)bindingArea.DataSource).FirstOrDefault(f => f.ObjectNameFull == this.Address.Area);
                if (kl2 != null)
                {
                    BindingDataById(kl2, 2);
                    this._secondKladr.Add(kl2);
                }
                var kl3 = ((KladrInfoList)bindingCity.DataSource).FirstOrDefault(f => f.ObjectNameFull == this.Address.City);
                if (kl3 != null)
                {
                    BindingDataById(kl3, 3);
                    this._secondKladr.Add(kl3);
                }
                // Only the locality reloads the street list here; the stored street is matched
                // later by CleaningEdit.
                if (bindingVilla.DataSource != null)
                {
                    var kl4 = ((KladrInfoList)bindingVilla.DataSource).FirstOrDefault(f => f.ObjectNameFull == this.Address.Locality);
                    if (kl4 != null)
                    {
                        this.BindingDataById(kl4, 4);
                    }
                }
                foreach (var control in panelTop.Controls)
                {
                    if (control.GetType() == typeof (GridLookUpEdit))
                    {
                        ((GridLookUpEdit) control).GetSelectedDataRow();
                    }
                }
                // Stored values that matched no entry at their level are nulled here.
                CleaningEdit();
            }
        }
        /// <summary>
        ///  Безопасная очитска, согласно введём КЛАДР
        /// </summary>
        private void CleaningEdit()
        {
            // In free mode, typed values are kept as entered.
            if (!checkKladr.Checked)
            {
                return;
            }

            // The handler is detached so the null assignments below do not re-enter
            // EditOnPropertyChanged, which would reload lists and call CleaningEdit again. It is
            // reattached after the preview is refreshed.
            Address.PropertyChanged -= this.EditOnPropertyChanged;

            // Each level is checked against its current list by ObjectNameFull. A missing value is
            // nulled together with its abbreviation. For example, after a region change, an old
            // City "A" absent from the new city list becomes null. A null source skips that level.
            if (bindingArea.DataSource != null)
            {
                var ad1 = (KladrInfoList) bindingArea.DataSource;
                var ad1X = ad1.FirstOrDefault(f => f.ObjectNameFull == this.Address.Area);
                if (ad1X == null)
                {
                    this.Address.Area = null;
                    this.Address.AbArea = null;
                }
            }

            if (bindingCity.DataSource != null)
            {
                var ad2 = (KladrInfoList) bindingCity.DataSource;
                var ad2X = ad2.FirstOrDefault(f => f.ObjectNameFull == this.Address.City);
                if (ad2X == null)
                {
                    this.Address.City = null;
                    this.Address.AbCity = null;
                }
            }

            if (bindingVilla.DataSource != null)
            {
                var ad3 = (KladrInfoList) bindingVilla.DataSource;
                var ad3X = ad3.FirstOrDefault(f => f.ObjectNameFull == this.Address.Locality);
                if (ad3X == null)
                {
                    this.Address.Locality = null;
                    this.Address.AbLocality = null;
                }
            }

            if (bindingStreet.DataSource != null)
            {
                var ad4 = (KladrInfoList) bindingStreet.DataSource;
                var ad4X = ad4.FirstOrDefault(f => f.ObjectNameFull == this.Address.Street);
                if (ad4X == null)
                {
                    this.Address.Street = null;
                    this.Address.AbStreet = null;
                }
            }

            // The preview is refreshed here because the handler, which normally does it, is
            // detached.
            this.textEditAfter.Text = GetFullAddressString();

            Address.PropertyChanged += this.EditOnPropertyChanged;

            // The auto-index preference is saved on every call, so it follows the checkbox state
            // at the last cleaning.
            LocalSettings.Instance.AddressAutoZip = checkIndex.Checked;
        }

        /// <summary>
        /// Инициализация первичных данных
        /// </summary>
        private void InitData()
        {
            // Country fields are filled only when CountryCode is empty. A known CountryId is
            // looked up, and otherwise fixed default values and the dictionary's constant id are
            // used.
            if (string.IsNullOrEmpty(Address.CountryCode))
            {
                if (Address.CountryId != null)
                {
                    var country = DataPortal.Fetch<CountryInfo>(Address.CountryId);
                    this.Address.CountryCode = country.NumberCode;
                    this.Address.CountryName = country.ShortName;
                }
                else
                {
                    this.Address.CountryCode = "643";
                    this.Address.CountryName = "Российская Федерация";
                    this.Address.CountryId = DrasaVex.Client.Main.Common.Dicts.CountriesDict.cRussiaCountryID;
                }
            }

            // The region list is fetched without criteria and becomes RegionLookUp's data source.
            bindingRegion.DataSource = DataPortal.Fetch<KladrInfoList>();
            // The region fields are normalised from RegionInfo. RegionId takes precedence over
            // RegionCode, and RegionCode over RegionName. The name is used only when _extendedAddr
            // is set. With none of these, the code and name are emptied.
            if (Address.RegionId != null)
            {
                var region = DataPortal.Fetch<RegionInfo>(Address.RegionId);
                Address.RegionId = region.Id;
                Address.RegionCode = region.Code;
                Address.RegionName = region.FullName;
            }
            else if (!string.IsNullOrEmpty(Address.RegionCode))
            {
                var region = DataPortal.Fetch<RegionInfo>(Address.RegionCode);
                if (region != null)
                {
                    Address.RegionId = region.Id;
                    Address.RegionCode = region.Code;
                    Address.RegionName = region.FullName;
                }
            }
            else if (!string.IsNullOrEmpty(Address.RegionName) && _extendedAddr)
            {
                var region = DataPortal.Fetch<RegionInfo>(Address.RegionName);
                if (region != null)
                {
                    Address.RegionId = region.Id;
                    Address.RegionCode = region.Code;
                    Address.RegionName = region.FullName;
                }
            }
            else
            {
                Address.RegionCode = string.Empty;
                Address.RegionName = string.Empty;
            }

            RegionLookUp.Properties.DataSource = bindingRegion;
            RegionLookUp.Properties.DisplayMember = "ObjectNameFull";
            RegionLookUp.Properties.ValueMember = "NsiRegionId";

            // The lookup data sources are set before the address is bound, so the bound EditValues
            // arrive at lookups that already have their sources assigned.
            BindLookUps(true);
            bindingAddress.DataSource = this.Address;
            // textEditBefore keeps the address as it was on opening. textEditAfter is refreshed on
            // later changes.
            textEditBefore.Text = textEditAfter.Text = GetFullAddressString();
            // The subscription comes after all the setup writes above, so those writes trigger no
            // list reloads.
            Address.PropertyChanged += EditOnPropertyChanged;

            var initControl = false;
            if (_extendedAddr)
            {
                checkKladr.Checked = true;
                checkKladr.ReadOnly = true;
                initControl = true;
            }
            else
            {
                // The saved strict preference applies only when KladrContainCommand.Execute()
                // returns true; otherwise strict mode starts off.
                initControl = LocalSettings.Instance.AddressStrongKladr;
                if (!KladrContainCommand.Execute())
                {
                    initControl = false;
                }

                // Changing Checked fires checkKladr_CheckedChanged, which calls SetStrongMode
                // itself. SetStrongMode can therefore run twice during construction, and
                // BindingDataOnStart twice in strict mode.
                if (checkKladr.Checked != initControl)
                {
                    checkKladr.Checked = initControl;
                }
            }

            SetStrongMode(initControl);

            // This runs last, so the saved auto-index setting overrides whatever SetStrongMode
            // left in checkIndex.Checked, even while the checkbox is disabled.
            checkIndex.Checked = LocalSettings.Instance.AddressAutoZip;
        }

        /// <summary>
        /// With bind true, all four lookups display and store ObjectNameFull. Their EditValue is
        /// therefore the entry's name string, which is why every list match in this form compares
        /// ObjectNameFull.
        /// </summary>
        private void BindLookUps(bool bind)
        {
            gridLookUpArea.Properties.DataSource = bind ? bindingArea : null;
            gridLookUpArea.Properties.DisplayMember = bind ? "ObjectNameFull" : null;
            gridLookUpArea.Properties.ValueMember = bind ? "ObjectNameFull" : null;
            gridLookUpCity.Properties.DataSource = bind ? bindingCity : null;
            gridLookUpCity.Properties.DisplayMember = bind ? "ObjectNameFull" : null;
            gridLookUpCity.Properties.ValueMember = bind ? "ObjectNameFull" : null;
            gridLookUpVilla.Properties.DataSource = bind ? (object)bindingVilla : null;
            gridLookUpVilla.Properties.DisplayMember = bind ? "ObjectNameFull" : null;
            gridLookUpVilla.Properties.ValueMember = bind ? "ObjectNameFull" : null;
            gridLookUpStreet.Properties.DataSource = bind ? (object)bindingStreet : null;
            gridLookUpStreet.Properties.DisplayMember = bind ? "ObjectNameFull" : null;
            gridLookUpStreet.Properties.ValueMember = bind ? "ObjectNameFull" : null;
        }

        /// <summary>
        /// The final cleaning runs before the region fields are overwritten, so values outside the
        /// KLADR lists are dropped even if the user never left the edited field. The region name
        /// and code are then taken from the KLADR entry matched by RegionId, if there is one.
        /// </summary>
        private void buttnOk_Click(object sender, EventArgs e)
        {
            /**
             * Очистка неактуальных данных. При выборе значения в LookUp     
             */
            this.CleaningEdit();
            /**
             * Убираем код региона (x900000)
             */
            var kladr = ((KladrInfoList)bindingRegion.DataSource).FirstOrDefault(f => f.NsiRegionId == this.Address.RegionId);
            if (kladr != null)
            {
                Address.RegionName = kladr.ObjectNameFull;
                Address.RegionCode = kladr.ShortCode;
            }

            // Assigning DialogResult closes a modally shown form with OK, after the address edits
            // above have been applied.
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void KladrForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the handler from the address the caller passed in, so later changes to it
            // no longer call into this closed form.
            Address.PropertyChanged -= this.EditOnPropertyChanged;
        }

        /// <summary>
        /// Joins ten fields with commas, and a null becomes empty. For example, with only ZipCode
        /// "101000" and Building "5" set, the result is ",101000,,,,,,5,,".
        /// </summary>
        private string GetFullAddressString()
        {
            return $"{Address.CountryCode},{Address.ZipCode},{Address.RegionCode},{Address.Area},{Address.City},{Address.Locality},{Address.Street},{Address.Building},{Address.Block},{Address.Apartment}";
        }

        /// <summary>
        /// With KLADR data present, the mode follows the checkbox. Without data, checking it shows
        /// a message, switches to free mode and unchecks the box again.
        /// </summary>
        private void checkKladr_CheckedChanged(object sender, EventArgs e)
        {
            var chk = sender as CheckEdit;
            if (chk != null)
            {
                if (KladrContainCommand.Execute())
                    SetStrongMode(chk.Checked);
                else if (chk.Checked)
                {
                    XtraMessageBox.Show(
                        "Не заполнен справочник КЛАДР программы.\n\nДля запуска мастера заполнения КЛАДР необходимо выбрать пункт меню\nИнструменты->Загрузить данные справочника КЛАДР",
                        "Отсутствуют данные КЛАДР", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    SetStrongMode(false);
                    // Unchecking re-enters this handler with Checked false and no data, so neither
                    // branch runs and only false is saved. The outer call then saves false again.
                    chk.Checked = false;
                }

                LocalSettings.Instance.AddressStrongKladr = chk.Checked;
            }
        }

        /// <summary>
        ///     Переключает состояние формы для работы с КЛАДР
        /// </summary>
        /// <param name="strongMode">Строгое соответствие с КЛАДР</param>
        private void SetStrongMode(bool strongMode)
        {
            // Strict mode blocks typed text and hides the editor text, so a value can only be
            // picked from the drop-down, which opens on a single click. Free mode does the reverse
            // and turns the drop-down off.
            if (strongMode)
            {
                this.gridLookUpArea.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.False;
                gridLookUpArea.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                this.gridLookUpArea.Properties.ShowDropDown = ShowDropDown.SingleClick;
                gridLookUpArea.Properties.Buttons[0].Enabled = true;

                this.gridLookUpCity.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.False;
                gridLookUpCity.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                this.gridLookUpCity.Properties.ShowDropDown = ShowDropDown.SingleClick;
                gridLookUpCity.Properties.Buttons[0].Enabled = true;

                this.gridLookUpVilla.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.False;
                gridLookUpVilla.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                this.gridLookUpVilla.Properties.ShowDropDown = ShowDropDown.SingleClick;
                gridLookUpVilla.Properties.Buttons[0].Enabled = true;

                this.gridLookUpStreet.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.False;
                gridLookUpStreet.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                this.gridLookUpStreet.Properties.ShowDropDown = ShowDropDown.SingleClick;
                gridLookUpStreet.Properties.Buttons[0].Enabled = true;

                checkIndex.Enabled = true;
                checkIndex.Checked = LocalSettings.Instance.AddressAutoZip;

            }
            else
            {
                this.gridLookUpArea.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
                gridLookUpArea.Properties.TextEditStyle = TextEditStyles.Standard;
                this.gridLookUpArea.Properties.ShowDropDown = ShowDropDown.Never;
                gridLookUpArea.Properties.Buttons[0].Enabled = false;

                this.gridLookUpCity.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
                gridLookUpCity.Properties.TextEditStyle = TextEditStyles.Standard;
                this.gridLookUpCity.Properties.ShowDropDown = ShowDropDown.Never;
                gridLookUpCity.Properties.Buttons[0].Enabled = false;

                this.gridLookUpVilla.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
                gridLookUpVilla.Properties.TextEditStyle = TextEditStyles.Standard;
                this.gridLookUpVilla.Properties.ShowDropDown = ShowDropDown.Never;
                gridLookUpVilla.Properties.Buttons[0].Enabled = false;

                this.gridLookUpStreet.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
                gridLookUpStreet.Properties.TextEditStyle = TextEditStyles.Standard;
                this.gridLookUpStreet.Properties.ShowDropDown = ShowDropDown.Never;
                gridLookUpStreet.Properties.Buttons[0].Enabled = false;

                // BindingDataById may have disabled lookups whose lists were empty; free typing
                // needs all of them enabled.
                foreach (var control in panelTop.Controls.OfType<GridLookUpEdit>())
                {
                    control.Enabled = true;
                }
                // The auto-index preference is saved before the checkbox is cleared and disabled,
                // so the user's choice survives a stay in free mode.
                LocalSettings.Instance.AddressAutoZip = checkIndex.Checked;
                checkIndex.Enabled = false;
                checkIndex.Checked = false;
            }

            if (strongMode == true)
            {
                // Entering strict mode rebuilds the lists from the address as it stands and cleans
                // values that do not match.
                BindingDataOnStart();
            }
            else
            {
                // The abbreviations come only from KLADR entries, so they are cleared when leaving
                // strict mode.
                Address.AbStreet = null;
                Address.AbRegion = null;
                Address.AbLocality = null;
                Address.AbArea = null;
                Address.AbCity = null;

                // List-change notifications are suspended while the four sources are emptied, then
                // turned back on. The lists are then empty, with Count 0.
                bindingArea.RaiseListChangedEvents = false;
                bindingCity.RaiseListChangedEvents = false;
                bindingVilla.RaiseListChangedEvents = false;
                bindingStreet.RaiseListChangedEvents = false;
                bindingArea.DataSource = null;
                bindingCity.DataSource = null;
                bindingVilla.DataSource = null;
                bindingStreet.DataSource = null;
                bindingArea.RaiseListChangedEvents = true;
                bindingCity.RaiseListChangedEvents = true;
                bindingVilla.RaiseListChangedEvents = true;
                bindingStreet.RaiseListChangedEvents = true;
            }
        }

        /// <summary>
        /// Обработка нажатий клавиш в полях поиска
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridLookUp_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete on a grid lookup sets EditValue to null. The binding pushes that to Address,
            // which leads to the empty-value branches of EditOnPropertyChanged.
            var lookUpEdit = (sender as GridLookUpEdit);
            if (lookUpEdit != null)
            {
                var gridlook = lookUpEdit;
                if (e.KeyCode == Keys.Delete)
                {
                    gridlook.EditValue = null;
                }
            }
            // Up and Down move focus for every sender except a SearchLookUpEdit, including the
            // plain text editors wired to this handler.
            var complEdit = sender as SearchLookUpEdit;
            if (complEdit == null)
            {
                UpDownHandler(e);
            }
        }

        private static void UpDownHandler(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                // Down sends Tab and Up sends Shift+Tab, moving focus in tab order. Handled stops
                // the editor from also acting on the arrow key.
                SendKeys.Send("{TAB}");
                e.Handled = true;
            }
            if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
                e.Handled = true;
            }
        }

        private void gridLookUp_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Обновляем новый адрес при изменении значения вручную
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridLookUpVilla_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // In free mode the EditOnPropertyChanged branches do not run. This refresh covers
            // locality typing while its value is still changing.
            if (!this.checkKladr.Checked)
            {
                this.textEditAfter.Text = GetFullAddressString();
            }
        }

        private void checkIndex_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
