/*
 * Adds a DocSpec child to the organisation party. The base initialisation registers the party's
 * own children first, so DocSpec comes after them.
 */
using System;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region Классы
    // 00X_CorrectableOrganisationParty_Type
    public class CorrectableOrganisationParty_Type : OrganParty_Type
    {
        /// <summary>
        /// Supplies the document specification. The lambda in DocSpec copies it into the new
        /// DocSpec, so it has to be assigned before initThis runs.
        /// </summary>
        public Func<ExportData716.strDocSpec> getDocSpec;

        private DocSpec _docspec;
        public DocSpec DocSpec { get { return factory(ref _docspec, Data, () => _docspec.getDocSpec = getDocSpec); } }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(DocSpec);
        }
    }
    #endregion
}
