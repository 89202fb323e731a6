/*
 * Event handlers for the taxpayer edit form. The lookup popups for OKFS, OKOPF and activity copy
 * the Name and Code of the chosen row into one of two editor pairs, picked by whether the current
 * `_taxPayer` is Individual. Lookup editors are cleared with Delete, and arrow keys move focus
 * between fields. The address buttons edit a clone in KladrForm and copy it back on OK. Changing
 * the taxpayer type through the search lookup replaces the shared `_taxPayer` field, which the
 * popup handlers then read on their next use.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Desktop.Forms.Kladr;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.BankTaxPayer.Edit;
using DrasaVex.Domain.BudgetTaxPayer.Edit;
using DrasaVex.Domain.NongovPfTaxPayer.Edit;
using DrasaVex.Domain.OsnoTaxPayer.Edit;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit;
using DrasaVex.Domain.UsnoTaxPayer.Edit;
using DrasaVex.Domain.InsuranceTaxPayer.Edit;
using DrasaVex.Domain.TaxPayer.Command;

namespace DrasaVex.Client.Desktop.TaxPayer
{
	public partial class TaxPayerEditForm : XtraForm
	{
		/// <summary>
		/// Enter picks the row that has focus in the OKFS grid, not the row under the mouse; other
		/// keys pass through unchanged.
		/// </summary>
		private void OkfsGridView_KeyDown(object sender, KeyEventArgs e)
		{
			// при нажатии Enter в списке выбрать значение
			if (e.KeyCode == Keys.Return)
			{
				GridView gv = (GridView)sender;

				// The type is read at the moment of the key press, so after
				// `slue_EditValueChanged` swaps `_taxPayer` to another type, the values go to the
				// sluOkfs/tedOkfs pair instead.
				if (_taxPayer.TaxPayerType == DrasaVex.Domain.Enums.TaxPayerTypeEnum.Individual) // крестьянское хозяйство - тоже индивидуальный предприниматель, пока так
				{
					SEOkfsNamePopup.EditValue = (gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Name"])).ToString();
					SEOkfsCodeTextEdit.EditValue = (gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Code"])).ToString();
					SEOkfsNamePopup.ClosePopup();
				}
				else
				{
                    // The display name goes to the popup editor and the code to the text editor
                    // beside it; closing the popup afterwards keeps it from staying open over the
                    // form.
                    sluOkfs.EditValue = (gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Name"])).ToString();
                    tedOkfs.EditValue = (gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Code"])).ToString();
                    sluOkfs.ClosePopup();
				}
			}
		}

		/// <summary>
		/// The grid's Click event does not carry the row, so the screen mouse position is converted
		/// to grid client coordinates and hit-tested to find it.
		/// </summary>
		private void OkfsGridView_Click(object sender, EventArgs e)
		{
			GridView gv = (GridView)sender;

			// Забираем текущую позицию
            Point pt = gv.GridControl.PointToClient(MousePosition); 
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gv.CalcHitInfo(pt); // информация по тому, куда был произведен клик

			// Clicks on column headers, the indicator or the empty area below the rows fail both
			// checks and leave the editors unchanged.
			if (info.InRow || info.InRowCell)
			{
				if (_taxPayer.TaxPayerType == DrasaVex.Domain.Enums.TaxPayerTypeEnum.Individual) // крестьянское хозяйство - тоже индивидуальный предприниматель, пока так
				{
					SEOkfsNamePopup.EditValue = gv.GetRowCellValue(info.RowHandle, gv.Columns["Name"]).ToString();
					SEOkfsCodeTextEdit.EditValue = (gv.GetRowCellValue(info.RowHandle, gv.Columns["Code"])).ToString();
					SEOkfsNamePopup.ClosePopup();
				}
				else
				{
                    sluOkfs.EditValue = (gv.GetRowCellValue(info.RowHandle, gv.Columns["Name"])).ToString();
                    tedOkfs.EditValue = (gv.GetRowCellValue(info.RowHandle, gv.Columns["Code"])).ToString();
                    sluOkfs.ClosePopup();
				}
			}
		}

		/// <summary>
		/// Same click hit-test as the OKFS grid, but it fills the OKOPF editors; the Individual
		/// branch writes to the SEOkopf pair.
		/// </summary>
		private void OkopfGridView_Click(object sender, EventArgs e)
		{
			GridView gv = (GridView)sender;

			// Забираем текущую позицию
			Point pt = gv.GridControl.PointToClient(Control.MousePosition);
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gv.CalcHitInfo(pt); // информация по тому, куда был произведен клик

			if (info.InRow || info.InRowCell)
			{
				if (_taxPayer.TaxPayerType == DrasaVex.Domain.Enums.TaxPayerTypeEnum.Individual) // крестьянское хозяйство - тоже индивидуальный предприниматель, пока так
				{
					SEOkopfNamePopup.EditValue = gv.GetRowCellValue(info.RowHandle, gv.Columns["Name"]).ToString();
					SEOkopfTextEdit.EditValue = (gv.GetRowCellValue(info.RowHandle, gv.Columns["Code"])).ToString();
					SEOkopfNamePopup.ClosePopup();
				}
				else
				{
                    sluOkopf.EditValue = (gv.GetRowCellValue(info.RowHandle, gv.Columns["Name"])).ToString();
                    tedOkopf.EditValue = (gv.GetRowCellValue(info.RowHandle, gv.Columns["Code"])).ToString();
                    sluOkopf.ClosePopup();
				}
			}
		}

		/// <summary>
		/// Enter counterpart of the OKOPF click handler, using the focused row instead of a
		/// hit-tested one.
		/// </summary>
		private void OkopfGridView_KeyDown(object sender, KeyEventArgs e)
		{
			// при нажатии Enter в списке выбрать значение
			if (e.KeyCode == Keys.Return)
			{
				GridView gv = (GridView)sender;

				if (_taxPayer.TaxPayerType == DrasaVex.Domain.Enums.TaxPayerTypeEnum.Individual) // крестьянское хозяйство - тоже индивидуальный предприниматель, пока так
				{
					SEOkopfNamePopup.EditValue = (gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Name"])).ToString();
					SEOkopfTextEdit.EditValue = (gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Code"])).ToString();
					SEOkopfNamePopup.ClosePopup();
				}
				else
				{
                    sluOkopf.EditValue = (gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Name"])).ToString();
                    tedOkopf.EditValue = (gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Code"])).ToString();
                    sluOkopf.ClosePopup();
				}
			}
		}

		/// <summary>
		/// Enter in the activity grid fills either the SEActivity pair or
		/// ActivityNameEdit/ActivityCodeEdit, following the same Individual check.
		/// </summary>
		private void ActivityGridView_KeyDown(object sender, KeyEventArgs e)
		{
			// при нажатии Enter в списке выбрать значение
			if (e.KeyCode == Keys.Return)
			{
				GridView gv = (GridView)sender;

				if (_taxPayer.TaxPayerType == DrasaVex.Domain.Enums.TaxPayerTypeEnum.Individual) // крестьянское хозяйство - тоже индивидуальный предприниматель, пока так
				{
					SEActivityNamePopup.EditValue = (gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Name"])).ToString();
					SEActivityCodeTextEdit.EditValue = (gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Code"])).ToString();
					SEActivityNamePopup.ClosePopup();
				}
				else
				{
                    ActivityNameEdit.EditValue = (gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Name"])).ToString();
                    ActivityCodeEdit.EditValue = (gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Code"])).ToString();
                    ActivityNameEdit.ClosePopup();
				}
			}
		}

		/// <summary>
		/// Mouse counterpart of ActivityGridView_KeyDown; only clicks that land on a row select it.
		/// </summary>
		private void ActivityGridView_Click(object sender, EventArgs e)
		{
			GridView gv = (GridView)sender;

			// Забираем текущую позицию
            Point pt = gv.GridControl.PointToClient(MousePosition);
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gv.CalcHitInfo(pt); // информация по тому, куда был произведен клик

			if (info.InRow || info.InRowCell)
			{
				if (_taxPayer.TaxPayerType == DrasaVex.Domain.Enums.TaxPayerTypeEnum.Individual) // крестьянское хозяйство - тоже индивидуальный предприниматель, пока так
				{
					SEActivityNamePopup.EditValue = gv.GetRowCellValue(info.RowHandle, gv.Columns["Name"]).ToString();
					SEActivityCodeTextEdit.EditValue = (gv.GetRowCellValue(info.RowHandle, gv.Columns["Code"])).ToString();
					SEActivityNamePopup.ClosePopup();
				}
				else
				{
                    ActivityNameEdit.EditValue = gv.GetRowCellValue(info.RowHandle, gv.Columns["Name"]).ToString();
                    ActivityCodeEdit.EditValue = (gv.GetRowCellValue(info.RowHandle, gv.Columns["Code"])).ToString();
                    ActivityNameEdit.ClosePopup();
				}
			}
		}

		private void TabPane1_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Delete sets EditValue to null, so the lookup shows no selection and the bound value is
		/// cleared. The same pattern repeats for the citizenship, country, region and
		/// registration/location country lookups.
		/// </summary>
		private void PersonalIdentityTypeLookup_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
				PersonalIdentityTypeLookup.EditValue = null;
		}

		private void CitizenshipLookUp_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
				CitizenshipLookUp.EditValue = null;
		}

		private void CountryLookUp_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
				CountryLookUp.EditValue = null;
		}

		private void RegionLookUp_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
				RegionLookUp.EditValue = null;
		}

		/// <summary>
		/// Runs when the editor rejects input; ErrorText replaces the default message shown next to
		/// the field.
		/// </summary>
		private void tedPfrRegNumber_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
		{
            e.ErrorText = "Неверный формат регистрационного номера в ПФР";
		}

		private void RegCountryLookup_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
				RegCountryLookup.EditValue = null;
		}

		private void LocCountryLookup_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
				LocCountryLookup.EditValue = null;
		}

		/// <summary>
		/// Switches the taxpayer to another type in place. The Id is kept, the type change runs as
		/// a command, and the record is reloaded as the edit class for the new type.
		/// </summary>
		private void slue_EditValueChanged(object sender, EventArgs e)
		{
			// The handler does nothing unless the sender is a SearchLookUpEdit, because its
			// EditValue is cast straight to the type enum.
			if (((sender as SearchLookUpEdit) != null))
			{
				var tp = (DrasaVex.Domain.Enums.TaxPayerTypeEnum)((sender as SearchLookUpEdit).EditValue);
				// The Id is captured first because `_taxPayer` is set to null before the reload.
				Guid id = _taxPayer.Id;
				// RebindUi is called with true before the object is replaced and with false once
				// the new one is loaded, so the order of these two calls around the swap matters.
				RebindUi(true, true);
				ChangeTaxPayerTypeInTheAirCommand.Execute(id, tp);
				_taxPayer = null;
				// Only the seven types listed below have a loader. Any other value, Individual
				// included, reaches the throw after the command has already run, with `_taxPayer`
				// left null.
				if (tp == DrasaVex.Domain.Enums.TaxPayerTypeEnum.Osno)
				{
					_taxPayer = OsnoTaxPayerEdit.GetTaxPayerEdit(id);
				}
				else if (tp == DrasaVex.Domain.Enums.TaxPayerTypeEnum.Credit)
				{
					_taxPayer = BankTaxPayerEdit.GetTaxPayerEdit(id);
				}
				else if (tp == DrasaVex.Domain.Enums.TaxPayerTypeEnum.Insurance)
				{
					_taxPayer = InsuranceTaxPayerEdit.GetTaxPayerEdit(id);
				}
				else if (tp == DrasaVex.Domain.Enums.TaxPayerTypeEnum.Budget)
				{
					_taxPayer = BudgetTaxPayerEdit.GetTaxPayerEdit(id);
				}
				else if (tp == DrasaVex.Domain.Enums.TaxPayerTypeEnum.ForeignOrgRep)
				{
					_taxPayer = ForeignOrgRepTaxPayerEdit.GetTaxPayerEdit(id);
				}
				else if (tp == DrasaVex.Domain.Enums.TaxPayerTypeEnum.Usno)
				{
					_taxPayer = UsnoTaxPayerEdit.GetTaxPayerEdit(id);
				}
				else if (tp == DrasaVex.Domain.Enums.TaxPayerTypeEnum.NongovPf)
				{
					_taxPayer = NongovPfTaxPayerEdit.GetTaxPayerEdit(id);
				}
				else
					throw new ArgumentOutOfRangeException("taxPayerType", tp, null);
				RebindUi(false, true);
			}
		}

		private void PfrRegnumTextEdit_Validating(object sender, CancelEventArgs e)
		{
		}

		private void PfrRegnumSelfTextEdit_Properties_Validating(object sender, CancelEventArgs e)
		{

		}

		private void PfrRegnumSelfTextEdit_Validating(object sender, CancelEventArgs e)
		{

		}

		private void SnilsTextEdit_Validating(object sender, CancelEventArgs e)
		{

		}

		/// <summary>
		/// Shares its error text with tedPfrRegNumber and PfrRegnumSelfTextEdit.
		/// </summary>
		private void PfrRegnumTextEdit_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
		{
			e.ErrorText = "Неверный формат регистрационного номера в ПФР";
		}

		private void PfrRegnumSelfTextEdit_EditValueChanged(object sender, EventArgs e)
		{

		}

		private void PfrRegnumSelfTextEdit_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
		{
			e.ErrorText = "Неверный формат регистрационного номера в ПФР";
		}

		private void SnilsTextEdit_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
		{
			// Shown when the SNILS editor rejects the entered value.
			e.ErrorText = "Неверный формат СНИЛС";
		}

		/// <summary>
		/// Turns arrow keys into focus moves: Down sends Tab and Up sends Shift+Tab ("+" means
		/// Shift in SendKeys syntax). Handled is set so the editor does not also act on the arrow,
		/// for example by changing a value or moving inside a list. Other keys are left alone.
		/// </summary>
		private static void UpDownHandler(KeyEventArgs e)
		{

			if (e.KeyCode == Keys.Down)
			{
				SendKeys.Send("{TAB}");
				e.Handled = true;
			}
			else
			{
				if (e.KeyCode == Keys.Up)
				{
					SendKeys.Send("+{TAB}");
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Adapter that lets editors subscribe to UpDownHandler through the KeyDown signature.
		/// </summary>
		private void KeyDownHandler(object sender, KeyEventArgs e)
		{
			UpDownHandler(e);
		}

		/// <summary>
		/// Only Down moves focus here; Up is left to the editor itself.
		/// </summary>
		private void tedOkpo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Down) {
				SendKeys.Send ("{TAB}");
				e.Handled = true;
			}

		}

		/// <summary>
		/// Only Up moves focus back; Down keeps its normal behaviour in this editor.
		/// </summary>
		private void tedOkopf_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up)
			{
				SendKeys.Send("+{TAB}");
				e.Handled = true;
			}
		}


		/// <summary>
		/// The registration address is edited on a clone, so Cancel leaves the bound object
		/// untouched. On OK, fourteen fields are copied one by one onto the original instance, so
		/// the same object stays bound. Fields not in this list are not carried back from the
		/// dialog.
		/// </summary>
		private void btnKladr_Click(object sender, EventArgs e)
		{
			AddressEdit ae = ((AddressEdit)regAddressEditBindingSource.DataSource).Clone();
			KladrForm dlg = new KladrForm(ae, false);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				((AddressEdit)regAddressEditBindingSource.DataSource).Apartment = ae.Apartment;
				((AddressEdit)regAddressEditBindingSource.DataSource).Area = ae.Area;
				((AddressEdit)regAddressEditBindingSource.DataSource).Block = ae.Block;
				((AddressEdit)regAddressEditBindingSource.DataSource).Building = ae.Building;
				((AddressEdit)regAddressEditBindingSource.DataSource).City = ae.City;
				((AddressEdit)regAddressEditBindingSource.DataSource).CountryCode = ae.CountryCode;
				((AddressEdit)regAddressEditBindingSource.DataSource).CountryId = ae.CountryId;
				((AddressEdit)regAddressEditBindingSource.DataSource).CountryName = ae.CountryName;
				((AddressEdit)regAddressEditBindingSource.DataSource).RegionId = ae.RegionId;
				((AddressEdit)regAddressEditBindingSource.DataSource).RegionName = ae.RegionName;
				((AddressEdit)regAddressEditBindingSource.DataSource).RegionCode = ae.RegionCode;
				((AddressEdit)regAddressEditBindingSource.DataSource).ZipCode = ae.ZipCode;
				((AddressEdit)regAddressEditBindingSource.DataSource).Locality = ae.Locality;
				((AddressEdit)regAddressEditBindingSource.DataSource).Street = ae.Street;
			}
		}

		/// <summary>
		/// Same clone-and-copy-back flow as btnKladr_Click, applied to the postal address binding
		/// source.
		/// </summary>
		private void btnKladrPost_Click(object sender, EventArgs e)
		{
			AddressEdit ae = ((AddressEdit)postAddressEditBindingSource.DataSource).Clone();
			KladrForm dlg = new KladrForm(ae, false);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				((AddressEdit)postAddressEditBindingSource.DataSource).Apartment = ae.Apartment;
				((AddressEdit)postAddressEditBindingSource.DataSource).Area = ae.Area;
				((AddressEdit)postAddressEditBindingSource.DataSource).Block = ae.Block;
				((AddressEdit)postAddressEditBindingSource.DataSource).Building = ae.Building;
				((AddressEdit)postAddressEditBindingSource.DataSource).City = ae.City;
				((AddressEdit)postAddressEditBindingSource.DataSource).CountryCode = ae.CountryCode;
				((AddressEdit)postAddressEditBindingSource.DataSource).CountryId = ae.CountryId;
				((AddressEdit)postAddressEditBindingSource.DataSource).CountryName = ae.CountryName;
				((AddressEdit)postAddressEditBindingSource.DataSource).RegionId = ae.RegionId;
				((AddressEdit)postAddressEditBindingSource.DataSource).RegionName = ae.RegionName;
				((AddressEdit)postAddressEditBindingSource.DataSource).RegionCode = ae.RegionCode;
				((AddressEdit)postAddressEditBindingSource.DataSource).ZipCode = ae.ZipCode;
				((AddressEdit)postAddressEditBindingSource.DataSource).Locality = ae.Locality;
				((AddressEdit)postAddressEditBindingSource.DataSource).Street = ae.Street;
			}
		}

		/// <summary>
		/// Same clone-and-copy-back flow, applied to the object behind addressEditBindingSource.
		/// </summary>
		private void sbuttonKladr_Click(object sender, EventArgs e)
		{
			AddressEdit ae = ((AddressEdit)addressEditBindingSource.DataSource).Clone();
			KladrForm dlg = new KladrForm(ae, false);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				((AddressEdit)addressEditBindingSource.DataSource).Apartment = ae.Apartment;
				((AddressEdit)addressEditBindingSource.DataSource).Area = ae.Area;
				((AddressEdit)addressEditBindingSource.DataSource).Block = ae.Block;
				((AddressEdit)addressEditBindingSource.DataSource).Building = ae.Building;
				((AddressEdit)addressEditBindingSource.DataSource).City = ae.City;
				((AddressEdit)addressEditBindingSource.DataSource).CountryCode = ae.CountryCode;
				((AddressEdit)addressEditBindingSource.DataSource).CountryId = ae.CountryId;
				((AddressEdit)addressEditBindingSource.DataSource).CountryName = ae.CountryName;
				((AddressEdit)addressEditBindingSource.DataSource).RegionId = ae.RegionId;
				((AddressEdit)addressEditBindingSource.DataSource).RegionName = ae.RegionName;
				((AddressEdit)addressEditBindingSource.DataSource).RegionCode = ae.RegionCode;
				((AddressEdit)addressEditBindingSource.DataSource).ZipCode = ae.ZipCode;
				((AddressEdit)addressEditBindingSource.DataSource).Locality = ae.Locality;
				((AddressEdit)addressEditBindingSource.DataSource).Street = ae.Street;
			}
		}


		private void lueCountry_EditValueChanged(object sender, EventArgs e)
		{

		}


		private async void simpleButton1_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Returns the value of the first matching element at any depth, in document order. It
		/// returns an empty string when root is null or nothing matches. For example, with
		/// `&lt;a&gt;&lt;b&gt;&lt;c&gt;1&lt;/c&gt;&lt;/b&gt;&lt;c&gt;2&lt;/c&gt;&lt;/a&gt;` and
		/// name "c", the result is "1".
		/// </summary>
		private string GetXmlElemOrDefault(XElement root, string name)
		{
			if (root == null)
				return string.Empty;

		    // The string name converts to an XName with no namespace, so elements in a namespace
		    // are not matched.
		    XElement _res = root.Descendants(name).FirstOrDefault();

            if (_res != null)
                return _res.Value;

            return string.Empty;
		}

		/// <summary>
		/// Process.Start is given the B2Constants.KonturFocus prefix followed by the INN. The INN
		/// is percent-encoded so spaces or "&amp;" cannot break the query, and a null Text becomes
		/// an empty string.
		/// </summary>
		private void simpleButton3_Click(object sender, EventArgs e)
		{
            Process.Start(DrasaVex.Core.B2Constants.KonturFocus + Uri.EscapeDataString(this.tedInn.Text ?? string.Empty));
		}

		/// <summary>
		/// Puts the same prefix plus INN on the clipboard as text. Unlike the open button, the INN
		/// is appended as typed, without escaping.
		/// </summary>
		private void simpleButton2_Click(object sender, EventArgs e)
		{
			Clipboard.SetData(DataFormats.Text, DrasaVex.Core.B2Constants.KonturFocus + this.tedInn.Text);
		}

		/// <summary>
		/// The components container is disposed only on an explicit Dispose (disposing is true) and
		/// when the form created one; base.Dispose always runs afterwards.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
