/*
 * Builds a DocSpec element from an ExportData716.strDocSpec obtained through the getDocSpec
 * callback. It emits stf:-prefixed DocTypeIndic and DocRefId, and adds CorrDocRefId when the
 * record is a correction.
 */
using System;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
    public class DocSpec_Type : NoXMLStringer716
    {
        /// <summary>
        /// Must be assigned before initThis. initThis calls it once and caches the result in _ds,
        /// which the lazy getters read.
        /// </summary>
        public Func<ExportData716.strDocSpec> getDocSpec;
        DocTypeIndic _doctypeindic;
        DocRefId _docrefid;
        CorrDocRefId _corrdocrefid;

        ExportData716.strDocSpec _ds;

        public DocTypeIndic DocTypeIndic { get { return factory(ref _doctypeindic, _ds.DocTypeIndic); } }
        public DocRefId DocRefId { get { return factory(ref _docrefid, _ds.DocRefId); } }
        public CorrDocRefId CorrDocRefId { get { return factory(ref _corrdocrefid, _ds.CorrDocRefId); } }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            _ds = getDocSpec();
            addSubElement(DocTypeIndic);
            addSubElement(DocRefId);
            // The lambda defers reading CorrDocRefId. With Data.НомКорр equal to "0" only two
            // sub-elements are added; with any other value there are three.
            addSubElement("0" != Data.НомКорр, () => { return CorrDocRefId; });

        }
    }
    public class STF : TextOnlyStringer
    {
        protected override string TagName { get { return "stf:" + base.TagName; } }
    }

    public class DocTypeIndic : STF { }
    public class DocRefId : STF { }
    public class CorrDocRefId : STF { }

}
