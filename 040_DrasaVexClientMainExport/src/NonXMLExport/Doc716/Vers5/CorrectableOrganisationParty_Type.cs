/*
 * Extends the organisation party fields with a read-only DocSpec block.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class CorrectableOrganisationParty_Type : OrganParty_Type
    {
        DocSpec _docspec;
        public DocSpec DocSpec { get { return _docspec; } }
    }
}
