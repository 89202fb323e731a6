/*
 * Exports the ICRS tables. createParts adds five parts to xlReport in the listed order: addresses,
 * citizenship, control persons, legal persons and private persons.
 */
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Exchange.Excel.ICRS
{
    public class ICrsToXLReport : FatcaICrsToXLReport
    {
        protected override void createParts()
        {
            xlReport.Parts.Add(new IcrsAddresses("Адреса"));
            xlReport.Parts.Add(new IcrsCitizenship("Гражданства"));
            xlReport.Parts.Add(new IcrsControlPerson("Контролирующие лица"));
            xlReport.Parts.Add(new IcrsLegalPerson("Юридические лица"));
            xlReport.Parts.Add(new IcrsPrivatePerson("Физические лица"));
        }
    }
}
