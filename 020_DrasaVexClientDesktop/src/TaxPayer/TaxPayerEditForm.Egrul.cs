/*
 * Fills a legal-person taxpayer's requisites from an external registry lookup by the INN typed on
 * the form. The click handler resolves IFocusApi from the form's container and awaits an XML
 * document for that INN. If the fetch fails, it shows a warning, logs the error and stops.
 * Otherwise it copies root elements, the structured address2 block, the free-text address,
 * registration date, phones and main activity into the object from GetLegalPerson, then tells the
 * user that some data still needs completing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using JetBrains.Annotations;
using Unity;
using DrasaVex.Client.ExternalComm.Module.Interface;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.NsiRegion.Info;

namespace DrasaVex.Client.Desktop.TaxPayer
{
    public partial class TaxPayerEditForm
    {
        ///<summary>Заполнение данных из СПАРКа или ЕГРЮЛ.</summary>
        private async void EgrulButton_Click(object sender, EventArgs e)
        {
            // The previous cursor is saved here and restored in the finally block, so the wait
            // cursor is cleared on every path, including the early return after a failed fetch.
            var cursor = Cursor.Current;
            Cursor = Cursors.WaitCursor;
            try
            {
                XDocument takpayerDoc;
                try
                {
                    // Any exception from resolving the API or from the awaited request is caught
                    // below. Because the handler is async void, nothing else would catch it.
                    var focusApi = _container.Resolve<IFocusApi>();
                    takpayerDoc = await focusApi.GetByInnRusProfileAsync(tedInn.Text, 10);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show("Не удалось получить сведения из ЕГРЮЛ.", "Ошибка",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _logger.Error(ex, "Ошибка при получении сведений из ЕГРЮЛ.");
                    return;
                }

                // When the document has no root element, no field is touched and no message is
                // shown.
                var company = takpayerDoc.Root;
                if (company != null)
                {
                    // Only legal-person taxpayers receive the fetched fields. For any other
                    // taxpayer kind, the success message below is still shown with nothing
                    // changed.
                    var legalPersonTaxPayer = _taxPayer as ILegalPersonTaxPayer;
                    if (legalPersonTaxPayer != null)
                    {
                        var person = legalPersonTaxPayer.GetLegalPerson();
                        person.Kpp = GetXmlElemOrDefault(company, "kpp");
                        person.ShortName = GetXmlElemOrDefault(company, "shortName");
                        person.FullName = GetXmlElemOrDefault(company, "longName");
                        person.Ogrn = GetXmlElemOrDefault(company, "ogrn");
                        person.Okpo = GetXmlElemOrDefault(company, "okpo");
                        person.Okogu = GetXmlElemOrDefault(company, "okogu");
                        person.Okato = GetXmlElemOrDefault(company, "okato");
                        person.Oktmo = GetXmlElemOrDefault(company, "oktmo");
                        // Spaces and hyphens are stripped from the fund number, so "123-456 789"
                        // becomes "123456789".
                        person.PfrNumber = GetXmlElemOrDefault(company, "pfrRegNumber").Replace(" ", string.Empty).Replace("-", string.Empty);
                        var fssRegNumber = GetXmlElemOrDefault(company, "fssRegNumber");
                        if (!string.IsNullOrWhiteSpace(fssRegNumber))
                        {
                            // The number is cut to its first 10 characters, so a 14-character
                            // value keeps only the first 10. A blank value leaves the existing
                            // FssRegNumber unchanged.
                            if (fssRegNumber.Length > 10)
                                fssRegNumber = fssRegNumber.Substring(0, 10);
                            person.FssRegNumber = fssRegNumber;
                        }
                        // Descendants searches the whole tree, so the first address2 element at
                        // any depth is used.
                        var address2 = company.Descendants("address2").FirstOrDefault();
                        if (address2 != null)
                        {
                            person.RegAddress.ZipCode = GetXmlElemOrDefault(address2, "ZipCode");
                            person.RegAddress.Street = GetXmlElemOrDefault(address2, "Street");
                            person.RegAddress.Area = GetXmlElemOrDefault(address2, "Territory");
                            person.RegAddress.Locality = GetXmlElemOrDefault(address2, "Locality");
                            person.RegAddress.City = GetXmlElemOrDefault(address2, "City");
                            person.RegAddress.Building = GetXmlElemOrDefault(address2, "Building");
                            person.RegAddress.Block = GetXmlElemOrDefault(address2, "Block");
                            person.RegAddress.Apartment = GetXmlElemOrDefault(address2, "Apartment");

                            // The region is resolved against the list already bound to the region
                            // lookup editor. It matches on Code against the Region element's text,
                            // and RegionId is left unchanged when nothing matches.
                            var regionInfoList = lueRegion.Properties.DataSource as RegionInfoList;
                            if (regionInfoList != null)
                            {
                                var regionInfo = regionInfoList.FirstOrDefault(li => li.Code == GetXmlElemOrDefault(address2, "Region"));
                                if (regionInfo != null) person.RegAddress.RegionId = regionInfo.Id;
                            }                            
                        }

                        var address = company.Descendants("address").FirstOrDefault();
                        if (address != null)
                        {
                            // XElement.Value concatenates the text of all nested elements, so
                            // NonStruct receives the full address text even if it is split into
                            // children.
                            person.RegAddress.NonStruct = address.Value;
                        }

                        var regDate = GetXmlElemOrDefault(company, "regDate");
                        if (regDate != null)
                        {
                            DateTime parsedDate;
                            // When parsing fails, TryParse leaves parsedDate at DateTime.MinValue,
                            // so the check below keeps the existing issue date.
                            DateTime.TryParse(regDate, out parsedDate);
                            if (parsedDate !=DateTime.MinValue)
                                person.InnRegCertificate.IssueDate = parsedDate;
                        }
                        var phone = company.Descendants("phone").FirstOrDefault();
                        string phonesStr = null;
                        if (phone != null)
                        {
                            // Each item's text is joined with ", ", so items "111" and "222" give
                            // "111, 222".
                            foreach (var phoneItem in phone.Descendants("item"))
                            {
                                phonesStr += string.IsNullOrEmpty(phonesStr)
                                    ? phoneItem.Value
                                    : ", " + phoneItem.Value;
                            }
                            if (!string.IsNullOrEmpty(phonesStr))
                            {
                                // The joined string is clipped to the phone editor's MaxLength.
                                // With MaxLength 5, "111, 222" becomes "111, ".
                                int phoneLen = phonesStr.Length;
                                person.Phone = phonesStr.Substring(0, phoneLen > tedPhoneNumber.Properties.MaxLength
                                    ? tedPhoneNumber.Properties.MaxLength
                                    : phoneLen);
                            }

                        }

                        //Значение содержит код, маску и описание
                        var okved = company.Descendants("mainActivity").FirstOrDefault();
                        // The value must start with a digit and contain a space. It splits at the
                        // first space, so "62.01 Software development" gives code "62.01" and name
                        // "Software development". A value without a space sets neither field.
                        if (okved != null && !string.IsNullOrEmpty(okved.Value) && Char.IsDigit(okved.Value[0]))
                        {
                            var indexOf = okved.Value.IndexOf(" ");
                            if (indexOf != -1)
                            {
                                person.OkvedCode = okved.Value.Substring(0, indexOf);
                                person.OkvedName = okved.Value.Substring(indexOf+1);
                            }
                        }
                    }

                    XtraMessageBox.Show("Сведения из ЕГРЮЛ получены.\nНекоторые сведения необходимо дополнить.", "Заполнение сведениями из ЕГРЮЛ",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            finally
            {
                Cursor = cursor;
            }
        }
    }
}
