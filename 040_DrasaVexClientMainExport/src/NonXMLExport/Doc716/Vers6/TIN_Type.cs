/*
 * TIN_Type is a text element carrying seven string attributes: TIN, TypeIdn, issuedBy,
 * ReasonCodeInd, ReasonDescription, ResIndiciaInd and RequestResult. Each is exposed by a
 * read-only property and added by fillAttribs in that order.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
//<B2N:TIN TIN="stf:TIN_Type" TypeIdn="TINType_Type" issuedBy="OECDCountryCode_Type" ReasonCodeInd="OECD203_ReasonCodeInd_Type" ReasonDescription="OECD500_Type" ResIndiciaInd="OECD310_Type" RequestResult="OECD311_Type">

  public class TIN_Type: TextOnlyStringer
  {
  //TIN converted to Text
    private xmlString _tin;
  	public xmlString TIN { get { return _tin; } }
    private xmlString _typeidn;
    public xmlString TypeIdn { get { return _typeidn; } }
    /// <summary>
    /// issuedBy keeps its lower-case first letter in both the property name and the attribute name.
    /// </summary>
    private xmlString _issuedby;
  	public xmlString issuedBy { get { return _issuedby; } }
    private xmlString _reasoncodeind;
    public xmlString ReasonCodeInd { get { return _reasoncodeind; } }
    private xmlString _reasondescription;
    public xmlString ReasonDescription { get { return _reasondescription; } }
    private xmlString _resindiciaind;
    public xmlString ResIndiciaInd { get { return _resindiciaind; } }
    private xmlString _requestresult;
    public xmlString RequestResult { get { return _requestresult; } }

    /// <summary>
    /// issuedBy is the only attribute passed to AddAttrib with flag true; the other six go with
    /// false.
    /// </summary>
    protected override void fillAttribs()
    {
      AddAttrib<xmlString>("TIN", TIN, false);
      AddAttrib<xmlString>("TypeIdn", TypeIdn, false);
      AddAttrib<xmlString>("issuedBy", issuedBy, true);
      AddAttrib<xmlString>("ReasonCodeInd", ReasonCodeInd, false);
      AddAttrib<xmlString>("ReasonDescription", ReasonDescription, false);
      AddAttrib<xmlString>("ResIndiciaInd", ResIndiciaInd, false);
      AddAttrib<xmlString>("RequestResult", RequestResult, false);
    }
  }
}
