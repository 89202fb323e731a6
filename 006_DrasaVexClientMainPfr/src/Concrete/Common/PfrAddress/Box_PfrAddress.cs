/*
 * Edits a person's address record: the address-type combo picks a type, and only the matching
 * panel is shown, a structured-address editor set or a placeholder panel. Writes the code makes to
 * editors, on record load and when reverting the combo, run under a nesting lock counter so their
 * EditValueChanged events are ignored rather than echoed back into the record. When unlocked, each
 * editor handler goes through one of three helpers that write into the record through a property
 * descriptor, and only if the current type is Structured, the box is editable and a record is
 * present. A type change refills the page, stores the new type on the record and toggles panel
 * visibility.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Meta;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress {
    /// <summary>Класс Box для работы с адресом человека</summary>
    [System.ComponentModel.ToolboxItem(true)]
    internal partial class Box_PfrAddress : Box_Base {
        /// <summary>
        /// Nesting depth of programmatic updates; LockUpdate and UnlockUpdate are always paired in
        /// try/finally, so the count returns to 0 even if an editor assignment throws.
        /// </summary>
        private int fUpdateLockCount;

        /// <summary>
        /// Type currently shown; handlers compare against it and RefreshControls derives panel
        /// visibility from it. Before the first record it holds the enum's default value.
        /// </summary>
        private AddrType fCurrAddressType;
        /// <summary>
        /// Both allow flags are read only by PopulateAddressType, which runs once from
        /// PrepareSelfControls, so they must be set before that to affect the combo list.
        /// </summary>
        private bool fAllowAddr_Structured = true;
        private bool fAllowAddr_Kladr = true;

        public Box_PfrAddress() : base() {
            this.InitializeComponent();
            // theControlBS feeds the IsReadOnly binding that every editor's ReadOnly property
            // follows, and theRecordBS is typed to Rec.
            this.RegisterBindSources(this.theControlBS, this.theRecordBS);
        }

        /// <summary>
        /// Lists are filled before the base preparation, and RefreshControls runs last so panel
        /// visibility matches fCurrAddressType from the start.
        /// </summary>
        protected override void PrepareSelfControls() {
            this.Makeup();
            this.PopulateAddressType();
            this.PopulateCountries();
            this.PopulateRegions();
            //
            base.PrepareSelfControls();
            this.RefreshControls();
        }

        /// <summary>
        /// Puts both address panels at the same spot just below the type panel; RefreshControls
        /// keeps at most one visible. Example: type panel at (0,0) with height 23 places both at
        /// (0,23).
        /// </summary>
        private void Makeup() {
            // Изменим координаты панели по SSRef14 
            this.thePanelStructured.Location = new System.Drawing.Point(
                this.thePanelAddrType.Location.X,
                this.thePanelAddrType.Location.Y + this.thePanelAddrType.Size.Height);
            // Изменим координаты панели
            this.thePanelKladr.Location = new System.Drawing.Point(
                this.thePanelAddrType.Location.X,
                this.thePanelAddrType.Location.Y + this.thePanelAddrType.Size.Height);
        }

        /// <summary>
        /// With both allow flags false the combo gets an empty list, and Key/Value match the
        /// KeyValuePair properties.
        /// </summary>
        private void PopulateAddressType() {
            var values = new List<KeyValuePair<AddrType, string>>();
            if(this.fAllowAddr_Structured) {
                values.Add(new KeyValuePair<AddrType, string>(AddrType.Structured, "Российский, структурированный"));
            }
            if(this.fAllowAddr_Kladr) {
                values.Add(new KeyValuePair<AddrType, string>(AddrType.Kladr, @"Российский, КЛАДР"));
            }
            this.theAddressType.Properties.DataSource = values;
            this.theAddressType.Properties.ValueMember = "Key";
            this.theAddressType.Properties.DisplayMember = "Value";
        }

        private void PopulateCountries() {
        }

        /// <summary>
        /// ValueMember Id is the value that lands in the record's RegionID through
        /// IntIdFieldChanged.
        /// </summary>
        private void PopulateRegions() {
            this.theStructRegion.Properties.DataSource = RegionsDict.GetAllRegions();
            this.theStructRegion.Properties.ValueMember = "Id";
            this.theStructRegion.Properties.DisplayMember = "FullName";
        }

        /// <summary>
        /// The lock keeps the combo assignment from running AddressTypeChanging and keeps
        /// DistributeToPage's editor writes from being copied back into the record as user edits.
        /// </summary>
        protected override void OnRecordChanged(Rec aRecord) {
            
            this.LockUpdate();
            try {
                this.theAddressType.EditValue = aRecord.AddressType;
                this.DistributeToPage(aRecord.AddressType, aRecord);
                // Set after the page is filled; while locked the handlers ignore events anyway, so
                // this order matters only for readers of the field.
                this.fCurrAddressType = aRecord.AddressType;
                this.RefreshControls();
            } finally {
                this.UnlockUpdate();
            }
            base.OnRecordChanged(aRecord);
            // Visibility is refreshed again after the base handling has run.
            this.RefreshControls();
        }

        private void LockUpdate() {
            this.fUpdateLockCount++;
        }

        private void UnlockUpdate() {
            this.fUpdateLockCount--;
        }

        private bool IsUpdateLocked() {
            return this.fUpdateLockCount > 0;
        }

        private void RefreshControls() {
            this.thePanelStructured.Visible = (this.fCurrAddressType == AddrType.Structured);
            this.thePanelKladr.Visible = (this.fCurrAddressType == AddrType.Kladr);
        }

        /// <summary>
        /// Only Structured copies fields into editors; Kladr and any other value change nothing, so
        /// editors keep whatever they showed before.
        /// </summary>
        private void DistributeToPage(AddrType aType, Rec aRecord) {
            switch(aType) {
                case AddrType.Structured:
                    this.theStructZipCode.Text = aRecord.ZipCode;
                    this.theStructRegion.EditValue = aRecord.RegionID;
                    this.theStructArea.SetValue(aRecord.Area, aRecord.AbArea);
                    this.theStructCity.SetValue(aRecord.City, aRecord.AbCity);
                    this.theStructLocality.SetValue(aRecord.Locality, aRecord.AbLocality);
                    this.theStructStreet.SetValue(aRecord.Street, aRecord.AbStreet);
                    this.theStructHouse.Text = aRecord.House;
                    this.theStructBuild.Text = aRecord.Build;
                    this.theStructFlat.Text = aRecord.Apartment;
                    break;
                case AddrType.Kladr:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs for user changes of the combo. If refused, the old type is written back under the
        /// lock so that the revert does not re-enter this method.
        /// </summary>
        private void AddressTypeChanging() {
            AddrType aNewValue = NumericCastTo<AddrType>.FromAnyNullable( this.theAddressType.EditValue);
            if(!this.CanChangeAddressType(this.fCurrAddressType, aNewValue)) {
                // Отменяем изменения
                this.LockUpdate();
                try {
                    this.theAddressType.EditValue = this.fCurrAddressType;
                } finally {
                    this.UnlockUpdate();
                }
                return;
            }

            // The page is filled for the new type before the field changes, so the field-change
            // handlers, which check fCurrAddressType, still see the old type while the editors are
            // refilled.
            this.DistributeToPage(aNewValue, this.Record);
            this.fCurrAddressType = aNewValue;
            this.Record.AddressType = aNewValue;
            this.RefreshControls();
        }

        /// <summary>
        /// A read-only box is the only case that refuses; every other path, including unchanged
        /// values, returns true.
        /// </summary>
        private bool CanChangeAddressType(AddrType aOldValue, AddrType aNewValue) {
            if(this.IsReadOnly) {
                return false;
            }
            //
            if(aOldValue == aNewValue) {
                return true; // Значение не изменилось
            }
            //
            if((aNewValue == AddrType.Structured)){
                return true; // Новое значение "Структурированный адрес" доступно всегда
            }
            if((aNewValue == AddrType.Kladr)) {
                return true; // Новое значение "Кладр" доступно доступно всегда
            }
            return true;
        }

        #region Свойства

        /// <summary>Значение свойства разрешения использования структурированного адреса</summary>
        public bool AllowAddr_Structured {
            get { return this.fAllowAddr_Structured; }
            set { this.fAllowAddr_Structured = value; }
        }
        /// <summary>Значение свойства разрешения использования кладра</summary>
        public bool AllowAddr_Kladr {
            get { return this.fAllowAddr_Kladr; }
            set { this.fAllowAddr_Kladr = value; }
        }
        #endregion 

        /// <summary>
        /// Ignores changes made by the code itself while the update lock is held.
        /// </summary>
        private void theAddressType_EditValueChanged(object sender, EventArgs e) {
            if(this.IsUpdateLocked()) return;
            this.AddressTypeChanging();
        }

        /// <summary>
        /// Reads the name and abbreviation pair from the control and writes each into the record
        /// through the given descriptors, e.g. PArea and PAbArea for the area pair.
        /// </summary>
        private void StructuredPairChanged(
                AddrPairControl aControl,
                OiPropertyInfoBase aNameProp,
                OiPropertyInfoBase aAbbrProp) {
            if(this.IsUpdateLocked()) return;
            if(this.fCurrAddressType != AddrType.Structured) return;
            if(this.IsReadOnly) return;
            Rec aRecord = this.Record;
            if(aRecord == null) return;
            string currValue, currAbbr;
            aControl.GetValue(out currValue, out currAbbr);
            aNameProp.SetFrom_String(aRecord, currValue, false);
            aAbbrProp.SetFrom_String(aRecord, currAbbr, false);
        }

        /// <summary>
        /// aRequiredAddrType lets a handler name the address type its editor belongs to; all
        /// callers here pass Structured.
        /// </summary>
        private void StringFieldChanged(AddrType aRequiredAddrType, string aValue, OiPropertyInfoBase aProp) {
            if(this.IsUpdateLocked()) return;
            if(this.fCurrAddressType != aRequiredAddrType) return;
            if(this.IsReadOnly) return;
            Rec aRecord = this.Record;
            if(aRecord == null) return;
            aProp.SetFrom_String(aRecord, aValue, false);
        }

        /// <summary>
        /// Takes the raw object edit value because the region lookup yields its Id as an object
        /// rather than a string; unlike the string helpers it passes true as the last argument.
        /// </summary>
        private void IntIdFieldChanged(AddrType aRequiredAddrType, object aValue, OiPropertyInfoBase aProp) {
            if(this.IsUpdateLocked()) return;
            if(this.fCurrAddressType != aRequiredAddrType) return;
            if(this.IsReadOnly) return;
            Rec aRecord = this.Record;
            if(aRecord == null) return;
            aProp.SetFrom_Object(aRecord, aValue, true);
        }

        /// <summary>
        /// Region uses the object path because its value is the selected region's Id.
        /// </summary>
        private void theStructRegion_EditValueChanged(object sender, EventArgs e) {
            this.IntIdFieldChanged(
                    AddrType.Structured,
                    this.theStructRegion.EditValue,
                    Rec.PRegionID);
        }

        private void theStructArea_EditValueChanged(object sender, EventArgs e) {
            this.StructuredPairChanged(
                    this.theStructArea, 
                    Rec.PArea, 
                    Rec.PAbArea);
        }

        private void theStructCity_EditValueChanged(object sender, EventArgs e) {
            this.StructuredPairChanged(
                    this.theStructCity,
                    Rec.PCity,
                    Rec.PAbCity);
        }

        private void theStructLocality_EditValueChanged(object sender, EventArgs e) {
            this.StructuredPairChanged(
                    this.theStructLocality,
                    Rec.PLocality,
                    Rec.PAbLocality);
        }

        private void theStructStreet_EditValueChanged(object sender, EventArgs e) {
            this.StructuredPairChanged(
                    this.theStructStreet,
                    Rec.PStreet,
                    Rec.PAbStreet);
        }

        /// <summary>
        /// The remaining four handlers cast EditValue to string and store it through the matching
        /// Rec descriptor.
        /// </summary>
        private void theStructZipCode_EditValueChanged(object sender, EventArgs e) {
            this.StringFieldChanged(
                    AddrType.Structured,
                    (string)this.theStructZipCode.EditValue,
                    Rec.PZipCode);
        }

        private void theStructHouse_EditValueChanged(object sender, EventArgs e) {
            this.StringFieldChanged(
                    AddrType.Structured,
                    (string)this.theStructHouse.EditValue,
                    Rec.PHouse);
        }

        private void theStructBuild_EditValueChanged(object sender, EventArgs e) {
            this.StringFieldChanged(
                    AddrType.Structured,
                    (string)this.theStructBuild.EditValue,
                    Rec.PBuild);
        }

        private void theStructFlat_EditValueChanged(object sender, EventArgs e) {
            this.StringFieldChanged(
                    AddrType.Structured,
                    (string)this.theStructFlat.EditValue,
                    Rec.PApartment);
        }
    }
}
