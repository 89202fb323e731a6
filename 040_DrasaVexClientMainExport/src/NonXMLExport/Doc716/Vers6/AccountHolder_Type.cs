/*
 * Models the account holder element of the version 6 export and the organisation party it can
 * contain. AccountHolder_Type is indexed per holder. In initThis it uses the export data for its
 * index to choose an individual or an organisation sub-element, then adds the two due-diligence
 * third-party elements. OrganisationParty_Type only exposes its children through read-only
 * properties. DueDilThirdPartyInfo contributes three string attributes through fillAttribs.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6  //only in 6-th version
{
//<B2N:AccountHolder> & <B2N:Organisation> | <B2N:Individual> & <B2N:DueDilThirdParty> & <B2N:DueDilThirdPartyInfo>
public class AccountHolder_Type: NoXMLStringer716Indexed
{
	private Organisation _organisation;
	public Organisation Organisation
	{
			get
			{
				return _organisation;
			}
	}

	private AccountHolder_Individual _individual;
	public AccountHolder_Individual Individual
	{
			get
			{
				return _individual;
			}
	}

	private DueDilThirdParty _dueDilThirdParty;
	public DueDilThirdParty DueDilThirdParty
	{
			get
			{
				return _dueDilThirdParty;
			}
	}

	private DueDilThirdPartyInfo _dueDilThirdPartyInfo;
	public DueDilThirdPartyInfo DueDilThirdPartyInfo
	{
			get
			{
				return _dueDilThirdPartyInfo;
			}
	}

	/// <summary>
	/// Calls Data.accountHolderIsIndividual with this element's index, which comes from the indexed
	/// base class.
	/// </summary>
	private bool isIndividual()
	{
		return Data.accountHolderIsIndividual(index);
	}

	protected override void initThis(ExportData exportData)
	{
		// The base initThis runs before any addSubElement call, so its setup is done before any
		// child is added.
		base.initThis(exportData);

		// Exactly one of Individual and Organisation is added: an individual holder gets
		// Individual, and any other holder gets Organisation.
		if (isIndividual())
		{
			addSubElement<AccountHolder_Individual>(Individual);
		}
		else
		{
			addSubElement<Organisation>(Organisation);
		}
		// Both due-diligence elements are added for every holder, after whichever branch ran.
		addSubElement<DueDilThirdParty>(DueDilThirdParty);
		addSubElement<DueDilThirdPartyInfo>(DueDilThirdPartyInfo);
	}
}

/// <summary>
/// ResCountryCode and IN are sequences, so a party can carry several of each; the other children
/// are single elements.
/// </summary>
public class OrganisationParty_Type: NoXMLStringer716Indexed
{
	private AcctHolderType _acctholdertype;
	public AcctHolderType AcctHolderType
	{
			get
			{
				return _acctholdertype;
			}
	}

	private System.Collections.Generic.IEnumerable<ResCountryCode> _rescountrycode;
	public System.Collections.Generic.IEnumerable<ResCountryCode> ResCountryCode
 {
			get
			{
				return _rescountrycode;
			}
 }

	private System.Collections.Generic.IEnumerable<IN> _in;
	public System.Collections.Generic.IEnumerable<IN> IN
	{
			get
			{
				return _in;
			}
	}

	private TINRus _tinrus;
	public TINRus TINRus
	{
			get
			{
				return _tinrus;
			}
	}

	private KPPRus _kpprus;
	public KPPRus KPPRus
	{
			get
			{
				return _kpprus;
			}
	}

	private ConfirmCountryCode _confirmcountrycode;
	public ConfirmCountryCode ConfirmCountryCode
	{
			get
			{
				return _confirmcountrycode;
			}
	}

	private ReasonCodeEnt _reasoncodeent;
	public ReasonCodeEnt ReasonCodeEnt
	{
			get
			{
				return _reasoncodeent;
			}
	}

	private NameShRus _nameshrus;
	public NameShRus NameShRus
	{
			get
			{
				return _nameshrus;
			}
	}

	private NameOrg _nameorg;
	public NameOrg NameOrg
	{
			get
			{
				return _nameorg;
			}
	}

	private Address _address;
	public Address Address
	{
			get
			{
				return _address;
			}
	}

	private TrustIndicia _trustindicia;
	public TrustIndicia TrustIndicia
	{
			get
			{
				return _trustindicia;
			}
	}
}

public class Organisation: OrganisationParty_Type
{
}

public class DueDilThirdParty : TextOnlyStringer
{
}

public class DueDilThirdPartyInfo : NoXMLStringer716
{
	private DrasaVex.Client.Main.Export.NonXMLExport.Common.xmlString _tinrus;
	public DrasaVex.Client.Main.Export.NonXMLExport.Common.xmlString TINRus { get { return _tinrus; } }

	private DrasaVex.Client.Main.Export.NonXMLExport.Common.xmlString _kpprus;
	public DrasaVex.Client.Main.Export.NonXMLExport.Common.xmlString KPPRus { get { return _kpprus; } }

	private DrasaVex.Client.Main.Export.NonXMLExport.Common.xmlString _nameshrus;
	public DrasaVex.Client.Main.Export.NonXMLExport.Common.xmlString NameShRus { get { return _nameshrus; } }

	/// <summary>
	/// TINRus and NameShRus are passed with flag true, and KPPRus with false.
	/// </summary>
	protected override void fillAttribs()
	{
		AddAttrib<xmlString>("TINRus", TINRus, true);
		AddAttrib<xmlString>("KPPRus", KPPRus, false);
		AddAttrib<xmlString>("NameShRus", NameShRus, true);
	}
}
}
