/*
 * Person name element with nameType and TranslitType attributes and a set of name-part children.
 * Title, MiddleName, GenerationIdentifier and Suffix are sequences, so a name can hold several of
 * each. PrecedingTitle, FirstName, NamePrefix, LastName and GeneralSuffix are single.
 * StringMin1Max200_Type is a separate text element type carrying one xnlNameType attribute.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
//<B2N:Name nameType="xnl:NameOfPerson_Type" TranslitType="OECDTranslitOfName_Type">

public class NamePerson_Type : NoXMLStringer716
{
	private xmlString _nametype;
	public xmlString nameType { get { return _nametype; } }

	private xmlString _translittype;
	public xmlString TranslitType { get { return _translittype; } }

	/// <summary>
	/// Both attributes are passed with flag false. This class has no initThis override, so its
	/// name-part children are only exposed as properties.
	/// </summary>
	protected override void fillAttribs()
	{
		AddAttrib<xmlString>("nameType", nameType, false);
		AddAttrib<xmlString>("TranslitType", TranslitType, false);
	}

	private PrecedingTitle _precedingtitle;
	public PrecedingTitle PrecedingTitle
	{
			get
			{
				return _precedingtitle;
			}
	}

	private System.Collections.Generic.IEnumerable<Title> _title;
	public System.Collections.Generic.IEnumerable<Title> Title
 {
			get
			{
				return _title;
			}
 }

	private FirstName _firstname;
	public FirstName FirstName
	{
			get
			{
				return _firstname;
			}
	}

	private System.Collections.Generic.IEnumerable<MiddleName> _middlename;
	public System.Collections.Generic.IEnumerable<MiddleName> MiddleName
 {
			get
			{
				return _middlename;
			}
 }

	private NamePrefix _nameprefix;
	public NamePrefix NamePrefix
	{
			get
			{
				return _nameprefix;
			}
	}

	private LastName _lastname;
	public LastName LastName
	{
			get
			{
				return _lastname;
			}
	}

	private System.Collections.Generic.IEnumerable<GenerationIdentifier> _generationidentifier;
	public System.Collections.Generic.IEnumerable<GenerationIdentifier> GenerationIdentifier
 {
			get
			{
				return _generationidentifier;
			}
 }

	private System.Collections.Generic.IEnumerable<Suffix> _suffix;
	public System.Collections.Generic.IEnumerable<Suffix> Suffix
 {
			get
			{
				return _suffix;
			}
 }

	private GeneralSuffix _generalsuffix;
	public GeneralSuffix GeneralSuffix
	{
			get
			{
				return _generalsuffix;
			}
	}
}

public class StringMin1Max200_Type: TextOnlyStringer
{
	private xmlString _xnlnametype;
	public xmlString xnlNameType { get { return _xnlnametype; } }

	/// <summary>
	/// xnlNameType is passed with flag false and is the only attribute of this type.
	/// </summary>
	protected override void fillAttribs()
	{
		AddAttrib<xmlString>("xnlNameType", xnlNameType, false);
	}

}
}
