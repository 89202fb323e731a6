/*
 * Organisation name element whose text is the name. It carries four string attributes, and only
 * TranslitType is passed to AddAttrib with flag true.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
//<B2N:NameOrganisation nameType="xnl:NameOfOrganisation_Type" TranslitType="OECDTranslitOfName_Type" NameEntEng="OECD304_Type" NameEntTranslit="OECD305_Type">

  public class NameOrganisation_Type: TextOnlyStringer
  {
    private xmlString _nametype;
  	public xmlString nameType { get { return _nametype; } }

    private xmlString _translittype;
  	public xmlString TranslitType { get { return _translittype; } }

    private xmlString _nameenteng;
  	public xmlString NameEntEng { get { return _nameenteng; } }

    private xmlString _nameenttranslit;
  	public xmlString NameEntTranslit { get { return _nameenttranslit; } }

    protected override void fillAttribs()
    {
      // nameType keeps its lower-case first letter in both the property name and the attribute
      // name.
      AddAttrib<xmlString>("nameType", nameType, false);
      AddAttrib<xmlString>("TranslitType", TranslitType, true);
      AddAttrib<xmlString>("NameEntEng", NameEntEng, false);
      AddAttrib<xmlString>("NameEntTranslit", NameEntTranslit, false);
    }
  }
}
