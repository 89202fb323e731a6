/*
 * Reuses ФИО for the signer under the tag name ФИО. Фамилия, Имя and Отчество are filled from
 * Data's signer fields once base initialisation has run.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784 
{
    using System.Xml.Serialization;

    public class ПодписантФИО: ФИО
    {

        protected override string TagName
        {
            get
            {
                return "ФИО";
            }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            Фамилия = Data.ПодписантФамилия;
            Имя = Data.ПодписантИмя;
            Отчество = Data.ПодписантОтчество;
        }
    }
}
