/*
 * Gives the reporting institution element its own class, with the party fields and DocSpec.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class ReportingFI : CorrectableOrganisationParty_Type
    {

    }
}
