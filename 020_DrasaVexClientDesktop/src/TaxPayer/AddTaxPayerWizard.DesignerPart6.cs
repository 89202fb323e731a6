namespace DrasaVex.Client.Desktop.TaxPayer
{
    partial class AddTaxPayerWizard
    {
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddTaxPayerWizard));
            this.tabNavigationPage8.Controls.Add(this.labelControl69);
            this.tabNavigationPage8.Controls.Add(this.OkopfPopupContainer);
            this.tabNavigationPage8.Controls.Add(this.OkfsPopupContainer);
            this.tabNavigationPage8.Controls.Add(this.SEOkopfNamePopup);
            this.tabNavigationPage8.Controls.Add(this.SEOkfsNamePopup);
            this.tabNavigationPage8.Controls.Add(this.labelControl57);
            this.tabNavigationPage8.Controls.Add(this.labelControl56);
            this.tabNavigationPage8.Controls.Add(this.SEOkopfTextEdit);
            this.tabNavigationPage8.Controls.Add(this.labelControl55);
            this.tabNavigationPage8.Controls.Add(this.labelControl54);
            this.tabNavigationPage8.Controls.Add(this.SEOkfsCodeTextEdit);
            this.tabNavigationPage8.Controls.Add(this.labelControl53);
            this.tabNavigationPage8.Controls.Add(this.OkpoTextEdit);
            this.tabNavigationPage8.Controls.Add(this.labelControl52);
            this.tabNavigationPage8.Controls.Add(this.SEActivityCodeTextEdit);
            this.tabNavigationPage8.Controls.Add(this.labelControl51);
            this.tabNavigationPage8.Controls.Add(this.SEActivityNamePopup);
            this.tabNavigationPage8.Controls.Add(this.FssRegnumSelfTextEdit);
            this.tabNavigationPage8.Controls.Add(this.labelControl50);
            this.tabNavigationPage8.Controls.Add(this.FssRegnumTextEdit);
            this.tabNavigationPage8.Controls.Add(this.labelControl49);
            this.tabNavigationPage8.Controls.Add(this.SnilsTextEditold);
            this.tabNavigationPage8.Controls.Add(this.labelControl48);
            this.tabNavigationPage8.Controls.Add(this.labelControl47);
            this.tabNavigationPage8.Controls.Add(this.PfrRegnumSelfTextEdit);
            this.tabNavigationPage8.Controls.Add(this.PfrRegnumTextEdit);
            this.tabNavigationPage8.Controls.Add(this.labelControl46);
            this.tabNavigationPage8.Controls.Add(this.OgrnipTextEdit);
            this.tabNavigationPage8.Controls.Add(this.labelControl45);
            this.tabNavigationPage8.Name = "tabNavigationPage8";
            this.tabNavigationPage8.Size = new System.Drawing.Size(675, 389);
            // 
            // OktmoTextEdit
            // 
            this.OktmoTextEdit.Location = new System.Drawing.Point(185, 109);
            this.OktmoTextEdit.Name = "OktmoTextEdit";
            this.OktmoTextEdit.Properties.MaxLength = 11;
            this.OktmoTextEdit.Size = new System.Drawing.Size(182, 20);
            this.OktmoTextEdit.StyleController = this.layoutControl4;
            this.OktmoTextEdit.TabIndex = 75;
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(141, 112);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(37, 13);
            this.labelControl24.TabIndex = 74;
            this.labelControl24.Text = "ОКТМО";
            // 
            // tedSeBookOrderNumber
            // 
            this.tedSeBookOrderNumber.Location = new System.Drawing.Point(393, 321);
            this.tedSeBookOrderNumber.Name = "tedSeBookOrderNumber";
            this.tedSeBookOrderNumber.Properties.MaxLength = 32;
            this.tedSeBookOrderNumber.Size = new System.Drawing.Size(179, 20);
            this.tedSeBookOrderNumber.TabIndex = 73;
            // 
            // labelControl68
            // 
            this.labelControl68.Location = new System.Drawing.Point(376, 324);
            this.labelControl68.Name = "labelControl68";
            this.labelControl68.Size = new System.Drawing.Size(4, 13);
            this.labelControl68.TabIndex = 72;
            this.labelControl68.Text = "/";
            // 
            // tedSeBookRegNumber
            // 
            this.tedSeBookRegNumber.Location = new System.Drawing.Point(185, 321);
            this.tedSeBookRegNumber.Name = "tedSeBookRegNumber";
            this.tedSeBookRegNumber.Properties.MaxLength = 32;
            this.tedSeBookRegNumber.Size = new System.Drawing.Size(179, 20);
            this.tedSeBookRegNumber.TabIndex = 71;
            // 
            // labelControl69
            // 
            this.labelControl69.Appearance.Options.UseTextOptions = true;
            this.labelControl69.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl69.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl69.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl69.Location = new System.Drawing.Point(9, 320);
            this.labelControl69.Name = "labelControl69";
            this.labelControl69.Size = new System.Drawing.Size(170, 46);
            this.labelControl69.TabIndex = 70;
            this.labelControl69.Text = "Регистрационный / порядковые номера в Книге государственной регистрации";
            // 
            // SEOkopfNamePopup
            // 
            this.SEOkopfNamePopup.Location = new System.Drawing.Point(185, 268);
            this.SEOkopfNamePopup.Name = "SEOkopfNamePopup";
            this.SEOkopfNamePopup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SEOkopfNamePopup.Properties.MaxLength = 255;
            this.SEOkopfNamePopup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.SEOkopfNamePopup.Size = new System.Drawing.Size(436, 20);
            this.SEOkopfNamePopup.StyleController = this.layoutControl4;
            this.SEOkopfNamePopup.TabIndex = 67;
            // 
            // SEOkfsNamePopup
            // 
            this.SEOkfsNamePopup.Location = new System.Drawing.Point(185, 216);
            this.SEOkfsNamePopup.Name = "SEOkfsNamePopup";
            this.SEOkfsNamePopup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SEOkfsNamePopup.Properties.MaxLength = 255;
            this.SEOkfsNamePopup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.SEOkfsNamePopup.Size = new System.Drawing.Size(436, 20);
            this.SEOkfsNamePopup.StyleController = this.layoutControl4;
            this.SEOkfsNamePopup.TabIndex = 66;
            // 
            // labelControl57
            // 
            this.labelControl57.Location = new System.Drawing.Point(141, 295);
            this.labelControl57.Name = "labelControl57";
            this.labelControl57.Size = new System.Drawing.Size(38, 13);
            this.labelControl57.TabIndex = 65;
            this.labelControl57.Text = "ОКОПФ";
            // 
            // labelControl56
            // 
            this.labelControl56.Location = new System.Drawing.Point(9, 271);
            this.labelControl56.Name = "labelControl56";
            this.labelControl56.Size = new System.Drawing.Size(171, 13);
            this.labelControl56.TabIndex = 64;
            this.labelControl56.Text = "Организационно-правовая форма";
            // 
            // SEOkopfTextEdit
            // 
            this.SEOkopfTextEdit.Location = new System.Drawing.Point(185, 292);
            this.SEOkopfTextEdit.Name = "SEOkopfTextEdit";
            this.SEOkopfTextEdit.Properties.MaxLength = 10;
            this.SEOkopfTextEdit.Size = new System.Drawing.Size(182, 20);
            this.SEOkopfTextEdit.StyleController = this.layoutControl4;
            this.SEOkopfTextEdit.TabIndex = 62;
            // 
            // labelControl55
            // 
            this.labelControl55.Location = new System.Drawing.Point(149, 245);
            this.labelControl55.Name = "labelControl55";
            this.labelControl55.Size = new System.Drawing.Size(30, 13);
            this.labelControl55.TabIndex = 61;
            this.labelControl55.Text = "ОКФС";
            // 
            // labelControl54
            // 
            this.labelControl54.Location = new System.Drawing.Point(69, 219);
            this.labelControl54.Name = "labelControl54";
            this.labelControl54.Size = new System.Drawing.Size(110, 13);
            this.labelControl54.TabIndex = 60;
            this.labelControl54.Text = "Форма собственности";
            // 
            // SEOkfsCodeTextEdit
            // 
            this.SEOkfsCodeTextEdit.Location = new System.Drawing.Point(185, 242);
            this.SEOkfsCodeTextEdit.Name = "SEOkfsCodeTextEdit";
            this.SEOkfsCodeTextEdit.Properties.MaxLength = 10;
            this.SEOkfsCodeTextEdit.Size = new System.Drawing.Size(182, 20);
            this.SEOkfsCodeTextEdit.StyleController = this.layoutControl4;
            this.SEOkfsCodeTextEdit.TabIndex = 58;
            // 
            // labelControl53
            // 
            this.labelControl53.Location = new System.Drawing.Point(149, 193);
            this.labelControl53.Name = "labelControl53";
            this.labelControl53.Size = new System.Drawing.Size(30, 13);
            this.labelControl53.TabIndex = 57;
            this.labelControl53.Text = "ОКПО";
            // 
            // OkpoTextEdit
            // 
            this.OkpoTextEdit.Location = new System.Drawing.Point(185, 190);
            this.OkpoTextEdit.Name = "OkpoTextEdit";
            this.OkpoTextEdit.Properties.MaxLength = 10;
            this.OkpoTextEdit.Size = new System.Drawing.Size(182, 20);
            this.OkpoTextEdit.StyleController = this.layoutControl4;
            this.OkpoTextEdit.TabIndex = 56;
            // 
            // labelControl52
            // 
            this.labelControl52.Location = new System.Drawing.Point(143, 167);
            this.labelControl52.Name = "labelControl52";
            this.labelControl52.Size = new System.Drawing.Size(36, 13);
            this.labelControl52.TabIndex = 55;
            this.labelControl52.Text = "ОКВЭД";
            // 
            // SEActivityCodeTextEdit
            // 
            this.SEActivityCodeTextEdit.Location = new System.Drawing.Point(185, 164);
            this.SEActivityCodeTextEdit.Name = "SEActivityCodeTextEdit";
            this.SEActivityCodeTextEdit.Properties.MaxLength = 10;
            this.SEActivityCodeTextEdit.Size = new System.Drawing.Size(182, 20);
            this.SEActivityCodeTextEdit.StyleController = this.layoutControl4;
            this.SEActivityCodeTextEdit.TabIndex = 54;
            // 
            // labelControl51
            // 
            this.labelControl51.Location = new System.Drawing.Point(85, 141);
            this.labelControl51.Name = "labelControl51";
            this.labelControl51.Size = new System.Drawing.Size(94, 13);
            this.labelControl51.TabIndex = 53;
            this.labelControl51.Text = "Вид деятельности";
            // 
            // SEActivityNamePopup
            // 
            this.SEActivityNamePopup.Location = new System.Drawing.Point(185, 138);
            this.SEActivityNamePopup.Name = "SEActivityNamePopup";
            this.SEActivityNamePopup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SEActivityNamePopup.Properties.MaxLength = 255;
            this.SEActivityNamePopup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.SEActivityNamePopup.Size = new System.Drawing.Size(436, 20);
            this.SEActivityNamePopup.StyleController = this.layoutControl4;
            this.SEActivityNamePopup.TabIndex = 52;
            // 
            // FssRegnumSelfTextEdit
            // 
            this.FssRegnumSelfTextEdit.Location = new System.Drawing.Point(439, 82);
            this.FssRegnumSelfTextEdit.Name = "FssRegnumSelfTextEdit";
            this.FssRegnumSelfTextEdit.Properties.MaxLength = 10;
            this.FssRegnumSelfTextEdit.Size = new System.Drawing.Size(182, 20);
            this.FssRegnumSelfTextEdit.TabIndex = 11;
            // 
            // labelControl50
            // 
            this.labelControl50.Location = new System.Drawing.Point(396, 85);
            this.labelControl50.Name = "labelControl50";
            this.labelControl50.Size = new System.Drawing.Size(37, 13);
            this.labelControl50.TabIndex = 10;
            this.labelControl50.Text = "за себя";
            // 
            // FssRegnumTextEdit
            // 
            this.FssRegnumTextEdit.Location = new System.Drawing.Point(185, 82);
            this.FssRegnumTextEdit.Name = "FssRegnumTextEdit";
            this.FssRegnumTextEdit.Properties.MaxLength = 10;
            this.FssRegnumTextEdit.Size = new System.Drawing.Size(182, 20);
            this.FssRegnumTextEdit.TabIndex = 9;
            // 
            // labelControl49
            // 
            this.labelControl49.Location = new System.Drawing.Point(8, 85);
            this.labelControl49.Name = "labelControl49";
            this.labelControl49.Size = new System.Drawing.Size(172, 13);
            this.labelControl49.TabIndex = 8;
            this.labelControl49.Text = "Рег. номер в ФСС (работодатель)";
            // 
            // SnilsTextEditold
            // 
            this.SnilsTextEditold.Location = new System.Drawing.Point(185, 56);
            this.SnilsTextEditold.Name = "SnilsTextEditold";
            this.SnilsTextEditold.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Strong;
            this.SnilsTextEditold.Properties.Mask.EditMask = "\\d{3}-\\d{3}-\\d{3} \\d{2}";
            this.SnilsTextEditold.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.SnilsTextEditold.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.SnilsTextEditold.Properties.MaxLength = 14;
            this.SnilsTextEditold.Size = new System.Drawing.Size(182, 20);
            this.SnilsTextEditold.TabIndex = 7;
            this.SnilsTextEditold.Visible = false;
            this.SnilsTextEditold.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.SnilsTextEdit_InvalidValue);
            this.SnilsTextEditold.Validating += new System.ComponentModel.CancelEventHandler(this.SnilsTextEdit_Validating);
            // 
            // labelControl48
            // 
            this.labelControl48.Location = new System.Drawing.Point(144, 59);
            this.labelControl48.Name = "labelControl48";
            this.labelControl48.Size = new System.Drawing.Size(35, 13);
            this.labelControl48.TabIndex = 6;
            this.labelControl48.Text = "СНИЛС";
            this.labelControl48.Visible = false;
            // 
            // labelControl47
            // 
            this.labelControl47.Location = new System.Drawing.Point(396, 33);
            this.labelControl47.Name = "labelControl47";
            this.labelControl47.Size = new System.Drawing.Size(37, 13);
            this.labelControl47.TabIndex = 5;
            this.labelControl47.Text = "за себя";
            // 
            // PfrRegnumSelfTextEdit
            // 
            this.PfrRegnumSelfTextEdit.Location = new System.Drawing.Point(439, 30);
            this.PfrRegnumSelfTextEdit.Name = "PfrRegnumSelfTextEdit";
            this.PfrRegnumSelfTextEdit.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Strong;
            this.PfrRegnumSelfTextEdit.Properties.Mask.EditMask = "\\d{3}-\\d{3}-\\d{6}";
            this.PfrRegnumSelfTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.PfrRegnumSelfTextEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PfrRegnumSelfTextEdit.Properties.MaxLength = 14;
            this.PfrRegnumSelfTextEdit.Size = new System.Drawing.Size(182, 20);
            this.PfrRegnumSelfTextEdit.TabIndex = 4;
            this.PfrRegnumSelfTextEdit.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.PfrRegnumSelfTextEdit_InvalidValue);
            this.PfrRegnumSelfTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.PfrRegnumSelfTextEdit_Validating);
            // 
            // PfrRegnumTextEdit
            // 
            this.PfrRegnumTextEdit.Location = new System.Drawing.Point(185, 30);
            this.PfrRegnumTextEdit.Name = "PfrRegnumTextEdit";
            this.PfrRegnumTextEdit.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Strong;
            this.PfrRegnumTextEdit.Properties.Mask.EditMask = "\\d{3}-\\d{3}-\\d{6}";
            this.PfrRegnumTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.PfrRegnumTextEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PfrRegnumTextEdit.Properties.MaxLength = 14;
            this.PfrRegnumTextEdit.Size = new System.Drawing.Size(182, 20);
            this.PfrRegnumTextEdit.TabIndex = 3;
            this.PfrRegnumTextEdit.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.PfrRegnumTextEdit_InvalidValue);
            this.PfrRegnumTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.PfrRegnumTextEdit_Validating);
            // 
            // labelControl46
            // 
            this.labelControl46.Location = new System.Drawing.Point(8, 33);
            this.labelControl46.Name = "labelControl46";
            this.labelControl46.Size = new System.Drawing.Size(171, 13);
            this.labelControl46.TabIndex = 2;
            this.labelControl46.Text = "Рег. номер в СФР (работодатель)";
            // 
            // OgrnipTextEdit
            // 
            this.OgrnipTextEdit.Location = new System.Drawing.Point(185, 4);
            this.OgrnipTextEdit.Name = "OgrnipTextEdit";
            this.OgrnipTextEdit.Properties.MaxLength = 15;
            this.OgrnipTextEdit.Size = new System.Drawing.Size(182, 20);
            this.OgrnipTextEdit.TabIndex = 1;
            this.OgrnipTextEdit.EditValueChanged += new System.EventHandler(this.OgrnipTextEdit_EditValueChanged);
            // 
            // labelControl45
            // 
            this.labelControl45.Location = new System.Drawing.Point(138, 7);
            this.labelControl45.Name = "labelControl45";
            this.labelControl45.Size = new System.Drawing.Size(41, 13);
            this.labelControl45.TabIndex = 0;
            this.labelControl45.Text = "ОГРНИП";
            // 
            // legalPersonEditBindingSource
            // 
            this.legalPersonEditBindingSource.DataSource = typeof(DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(58, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // AddTaxPayerWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(725, 579);
            this.Controls.Add(this.wizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddTaxPayerWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Добавление нового налогоплательщика";
            this.Load += new System.EventHandler(this.AddTaxPayerWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wpTaxPayerType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgTaxPayerType.Properties)).EndInit();
            this.wpOrganizationInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).EndInit();
            this.tabPane1.ResumeLayout(false);
            this.tabNavigationPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tedFullName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityPopupContainer)).EndInit();
            this.ActivityPopupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ActivityGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedShortName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedKpp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedInn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgUnknown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInnError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            this.tabNavigationPage2.ResumeLayout(false);
            this.tabNavigationPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tedBookOrderNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBookRegNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOgrn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFssRegNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPfrRegNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFssAddCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            this.groupControl5.ResumeLayout(false);
            this.groupControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tedRegSeries.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dedRegDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dedRegDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedRegDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedRegNumber.Properties)).EndInit();
            this.tabNavigationPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lueRegion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cedSameAsRegAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDescriptionPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedApartmentPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBuildingPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedLocality.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedApartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPhoneNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedZipCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBuilding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBlock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedZipCodePost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedAreaPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedCityPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedLocalityPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedStreetPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBlockPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueCountryPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueRegionPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem47)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem49)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem51)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlKladr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem62)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciZipCodePost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAreaPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCityPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLocalityPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStreetPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBlockPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBuildingPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciApartmentPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDescriptionPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlKladrPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCountryPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegionPost)).EndInit();
            this.tabNavigationPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sluOkopf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OkopfPopupContainer)).EndInit();
            this.OkopfPopupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OkopfGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OkopfGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sluOkfs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OkfsPopupContainer)).EndInit();
            this.OkfsPopupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OkfsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OkfsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkopf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkfs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivityCodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOktmo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkogu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkato.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedIndustry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedOkpo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem52)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            this.BankPropertiesPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl6)).EndInit();
            this.layoutControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tedBankRegNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedBik.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedMfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedReportReceiver.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem32)).EndInit();
            this.InsurancePropertiesPage.ResumeLayout(false);
            this.InsurancePropertiesPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InsuranceRegNumberEdit.Properties)).EndInit();
            this.BudgetOrgPage.ResumeLayout(false);
            this.BudgetOrgPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RbsCodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RbsNameEdit.Properties)).EndInit();
            this.ForeignOrgRepPage.ResumeLayout(false);
            this.ForeignOrgRepPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RegCountryAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocCountryLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegCountryLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ForeignTpCodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ForeignOrgNameEdit.Properties)).EndInit();
            this.wzpLastChance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl5)).EndInit();
            this.layoutControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tedLastChanceInn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem21)).EndInit();
            this.SelfEmployedWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPane2)).EndInit();
            this.tabPane2.ResumeLayout(false);
            this.tabNavigationPage5.ResumeLayout(false);
            this.tabNavigationPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SnilsTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BirthPlaceTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CitizenshipLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BirthDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BirthDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsFemailGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsMailGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InnTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatrNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirstNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IssueCodeOrg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PersonalIdentityTypeLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IssueOrgText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IssueDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IssueDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdCardNumberText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdCardSeriesText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LastNameTextEdit.Properties)).EndInit();
            this.tabNavigationPage6.ResumeLayout(false);
            this.tabNavigationPage6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ForeignAddressTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkPhoneTextEdit.Properties)).EndInit();
            this.tabNavigationPage7.ResumeLayout(false);
            this.tabNavigationPage7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit16.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HomePhoneTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelKladr)).EndInit();
            this.panelKladr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ZipCodeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NonStructMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEAppartmentTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEBlockTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEBuildingTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocalityTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StreetTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SECityTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEAreaTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegionLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CountryLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit2View)).EndInit();
            this.tabNavigationPage8.ResumeLayout(false);
            this.tabNavigationPage8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OktmoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedSeBookOrderNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedSeBookRegNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEOkopfNamePopup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEOkfsNamePopup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEOkopfTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEOkfsCodeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OkpoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEActivityCodeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEActivityNamePopup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FssRegnumSelfTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FssRegnumTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SnilsTextEditold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PfrRegnumSelfTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PfrRegnumTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OgrnipTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.legalPersonEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
