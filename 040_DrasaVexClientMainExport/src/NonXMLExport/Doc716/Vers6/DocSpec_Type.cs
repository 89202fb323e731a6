/*
 * Document specification with three text-only children, DocTypeIndic, DocRefId and CorrDocRefId,
 * behind read-only properties. The DocSpec class used by both report types derives from it.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
//<B2N:DocSpec> <B2N:DocTypeIndic> & <B2N:DocRefId> & <B2N:CorrDocRefId>
  public class DocSpec_Type
  {
    private DocTypeIndic _doctypeindic;
    public DocTypeIndic DocTypeIndic { get { return _doctypeindic; } }

    private DocRefId _docrefid;
    public DocRefId DocRefId { get { return _docrefid; } }
  
    private CorrDocRefId _corrdocrefid;
    public CorrDocRefId CorrDocRefId { get { return _corrdocrefid; } }
  }

  public class DocTypeIndic: TextOnlyStringer
  {
  }

  public class DocRefId: TextOnlyStringer
  {
  }

  public class CorrDocRefId: TextOnlyStringer
  {
  }
}
