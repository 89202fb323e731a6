/*
 * Exports the FATCA tables. createParts adds the subject, owner, grouped account, citizenship and
 * country parts to xlReport, in that order.
 */
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Exchange.Excel.ICRS
{
    public class IFatcaToXLReport : FatcaICrsToXLReport
    {
        protected override void createParts()
        {
            xlReport.Parts.Add(new FatcaSubject("Субъекты"));
            xlReport.Parts.Add(new FatcaOwner("Владельцы"));
            xlReport.Parts.Add(new FatcaGroupTypeAccount("Структурированные данные"));
            xlReport.Parts.Add(new FatcaCitizenship("Гражданства"));
            xlReport.Parts.Add(new FatcaCountry("Страны"));
        }
    }
}
