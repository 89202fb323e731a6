/*
 * Builds the document specification element, whose DocTypeIndic, DocRefId and optional
 * CorrDocRefId children carry the stf prefix through STF.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
    using System;

    public class DocSpec_Type : NoXMLStringer716
    {
        /// <summary>
        /// Must be assigned before initThis, which calls it once to fetch the record that all three
        /// child properties read.
        /// </summary>
        public Func<ExportData716.strDocSpec> getDocSpec = null;

        DocTypeIndic _doctypeindic = null;
        public   DocTypeIndic DocTypeIndic { get { return factory<DocTypeIndic>(ref _doctypeindic, _ds.DocTypeIndic); } }

        DocRefId _docrefid = null;
        public   DocRefId DocRefId { get { return factory<DocRefId>(ref _docrefid, _ds.DocRefId); } }

        CorrDocRefId _corrdocrefid = null;
        public   CorrDocRefId CorrDocRefId { get { return factory<CorrDocRefId>(ref _corrdocrefid, _ds.CorrDocRefId); } }

        ExportData716.strDocSpec _ds;

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            _ds = getDocSpec();
            addSubElement<DocTypeIndic>(DocTypeIndic);
            addSubElement<DocRefId>(DocRefId);
            // The correction reference is added only when Data.НомКорр is not "0": for "0" it is
            // skipped, for "1" it is included; the property is passed as a lambda, so it is not
            // read here.
            addSubElement<CorrDocRefId>("0" != Data.НомКорр, () => CorrDocRefId);
        }
    }

    public class STF:TextOnlyStringer
    {
        protected override string TagName
        {
            get { return "stf:" + base.TagName; }
        }
    }

    public class DocTypeIndic : STF
    { }

    public class DocRefId : STF
    { }

    public class CorrDocRefId : STF
    { }

}
