/*
 * Fills the taxpayer wizard's fields from registry data fetched by the INN (taxpayer number) typed
 * into the wizard. The click handler validates the INN, asks an IFocusApi resolved from the Unity
 * container for an XML document, and copies values from its root into the form's editors. Fields
 * whose XML elements are absent are left as they were. The wait cursor is set first and restored
 * in a finally block, so it comes back on every exit path: a validation failure, a fetch error or
 * success.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Unity;
using DrasaVex.Client.Desktop.TaxPayer;
using DrasaVex.Client.ExternalComm.Module.Interface;
using System.Xml.Linq;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Domain.NsiRegion;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Client.Main.Common;

namespace DrasaVex.Client.Desktop.TaxPayer
{
    public partial class AddTaxPayerWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Заполняет данные о налогоплательщике сведениями из ЕГРЮЛ по ИНН
        /// </summary>
        private async void FblFillRegAsync(object sender, EventArgs e)
        {
            // Held outside the try so the finally block can restore whatever cursor was current
            // before the click.
            Cursor previousCursor = null;
            try
            {
                previousCursor = Cursor.Current;
                Cursor = Cursors.WaitCursor;

                // Both the mask check and the checksum check must pass before any remote call is
                // made.
                if (!InnMaskValidate(tedInn.Text) || !InnCrcValidate(tedInn.Text))
                {
                    XtraMessageBox.Show("Неверный формат ИНН", "Заполнение сведениями из ЕГРЮЛ",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                XDocument doc = null;
                // Fetch errors are caught here rather than passed up, because an async void
                // handler has no caller to receive them; the user sees a warning and the exception
                // is logged.
                try
                {
                    var focusApi = _container.Resolve<IFocusApi>();
                    doc = await focusApi.GetByInnRusProfileAsync(tedInn.Text, 10);
                }
                catch (Exception exc)
                {
                    XtraMessageBox.Show("Не удалось получить сведения из ЕГРЮЛ.", "Ошибка",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _logger.Error(exc, "Ошибка при получении сведений из ЕГРЮЛ.");
                    return;
                }

                XElement el = doc.Root;
                // The success message at the end is shown only when the document has a root
                // element; otherwise the handler ends silently.
                if (el != null)
                {
                    #region Основные сведения
                    tedKpp.Text = GetXmlElemOrDefault(el, "kpp");
                    tedShortName.Text = GetXmlElemOrDefault(el, "shortName");
                    tedFullName.Text = GetXmlElemOrDefault(el, "longName");
                    tedOgrn.Text = GetXmlElemOrDefault(el, "ogrn");
                    tedOkpo.Text = GetXmlElemOrDefault(el, "okpo");
                    tedOkogu.Text = GetXmlElemOrDefault(el, "okogu");
                    tedOkato.Text = GetXmlElemOrDefault(el, "okato");
                    tedOktmo.Text = GetXmlElemOrDefault(el, "oktmo");
                    // Spaces and hyphens are stripped, so a value like "123-456 789" is stored as
                    // "123456789".
                    tedPfrRegNumber.Text = GetXmlElemOrDefault(el, "pfrRegNumber")
                        .Replace(" ", string.Empty).Replace("-", string.Empty);

                    string fssRegNumber = GetXmlElemOrDefault(el, "fssRegNumber");
                    if (!string.IsNullOrWhiteSpace(fssRegNumber))
                    {
                        // Anything past ten characters is cut, e.g. "12345678901234" becomes
                        // "1234567890"; a blank value leaves the editor unchanged.
                        if (fssRegNumber.Length > 10)
                        {
                            fssRegNumber = fssRegNumber.Substring(0, 10);
                        }
                        tedFssRegNumber.Text = fssRegNumber;
                    }
                    #endregion

                    #region  Юридический адрес
                    // Descendants searches the whole tree, so "address2" is found at any depth,
                    // and only its first occurrence is used.
                    var address2 = el.Descendants("address2").FirstOrDefault();
                    if (address2 != null)
                    {
                        tedZipCode.Text = GetXmlElemOrDefault(address2, "ZipCode");
                        tedStreet.Text = GetXmlElemOrDefault(address2, "Street");
                        tedArea.Text = GetXmlElemOrDefault(address2, "Territory");
                        tedLocality.Text = GetXmlElemOrDefault(address2, "Locality");
                        tedCity.Text = GetXmlElemOrDefault(address2, "City");
                        tedBuilding.Text = GetXmlElemOrDefault(address2, "Building");
                        tedBlock.Text = GetXmlElemOrDefault(address2, "Block");
                        tedApartment.Text = GetXmlElemOrDefault(address2, "Apartment");

                        // The region is matched only when the lookup's data source is a
                        // RegionInfoList: the item whose Code equals the XML "Region" value
                        // supplies the Id stored in EditValue.
                        var allRegions = lueRegion.Properties.DataSource as RegionInfoList;
                        if (allRegions != null)
                        {
                            var region = allRegions.FirstOrDefault(li => li.Code ==
                                GetXmlElemOrDefault(address2, "Region"));
                            if (region != null)
                                lueRegion.EditValue = region.Id;
                        }
                    }
                    #endregion

                    // The name match is exact, so this does not pick up "address2"; Value joins
                    // all nested text of the element into one string.
                    var addressDescription = el.Descendants("address").FirstOrDefault();
                    if (addressDescription != null)
                    {
                        medDescription.Text = addressDescription.Value;
                    }

                    #region Регистрация
                    var regDate = GetXmlElemOrDefault(el, "regDate");
                    if (regDate != null)
                    {
                        DateTime regDateParsed;
                        // If parsing fails, the result stays DateTime.MinValue, so the date editor
                        // is left untouched. The text is parsed with the current culture.
                        DateTime.TryParse(regDate, out regDateParsed);
                        if (regDateParsed != DateTime.MinValue)
                        {
                            dedRegDate.EditValue = regDateParsed;
                        }
                    }
                    #endregion

                    #region Контактные реквизиты
                    var phone = el.Descendants("phone").FirstOrDefault();
                    string value = null;
                    if (phone != null)
                    {
                        // Each "item" is appended with a ", " separator: items "111" and "222"
                        // give "111, 222".
                        foreach (var item in phone.Descendants("item"))
                            value += string.IsNullOrEmpty(value) ? item.Value : (", " + item.Value);
                        if (!String.IsNullOrEmpty(value))
                        {
                            var length = value.Length;
                            // The joined string is cut to the editor's MaxLength; with a limit of
                            // 6, "111, 222" becomes "111, 2".
                            tedPhoneNumber.Text = value.Substring(
                                0, length > tedPhoneNumber.Properties.MaxLength ? tedPhoneNumber.Properties.MaxLength : length);
                        }
                    }
                    #endregion

                    #region Основной вид деятельности
                    var mainActivity = el.Descendants("mainActivity").FirstOrDefault();
                    // Only values that start with a digit are split; otherwise both activity
                    // editors keep their current contents.
                    if (mainActivity != null && !string.IsNullOrEmpty(mainActivity.Value) && Char.IsDigit(mainActivity.Value[0]))
                    {
                        // The split is at the first space: "62.01 Software development" gives the
                        // code "62.01" and the name "Software development". A value with no space
                        // changes neither editor.
                        var dotIdx = mainActivity.Value.IndexOf(" ");
                        if (dotIdx != -1)
                        {
                            ActivityCodeEdit.EditValue = mainActivity.Value.Substring(0, dotIdx);
                            ActivityNameEdit.EditValue = mainActivity.Value.Substring(dotIdx + 1);
                        }
                    }
                    #endregion

                    XtraMessageBox.Show(
                        "Сведения из ЕГРЮЛ получены.\nНекоторые сведения необходимо дополнить.",
                        "Заполнение сведениями из ЕГРЮЛ", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            finally
            {
                Cursor = previousCursor;
            }
        }
    }
}
