
/*
 * Declares the controlling person element, which holds an Individual and a CtrlgPersonType text
 * element. It also declares PersonParty_Type, the set of children that describe an individual.
 * Neither class derives from a stringer base, so both only hold child elements behind read-only
 * properties.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
//<B2N:ControllingPerson> & <B2N:Individual> & <B2N:CtrlgPersonType>
public class ControllingPerson_Type
{
	private Individual _individual;
	public Individual Individual
	{
			get
			{
				return _individual;
			}
	}

	private CtrlgPersonType _ctrlgpersontype;
	public CtrlgPersonType CtrlgPersonType
	{
			get
			{
				return _ctrlgpersontype;
			}
	}
}

public class PersonParty_Type
{
	private ResCountryCode _rescountrycode;
	public ResCountryCode ResCountryCode
	{
			get
			{
				return _rescountrycode;
			}
	}

	private TIN _tin;
	public TIN TIN
	{
			get
			{
				return _tin;
			}
	}

	/// <summary>
	/// DUL is a sequence, as is ReasonCodeInd below, so a person can carry several of each. The
	/// other children are single elements.
	/// </summary>
	private System.Collections.Generic.IEnumerable<DUL> _dul;
	public System.Collections.Generic.IEnumerable<DUL> DUL
 {
			get
			{
				return _dul;
			}
 }

	private Name _name;
	public Name Name
	{
			get
			{
				return _name;
			}
	}

	private NameRus _namerus;
	public NameRus NameRus
	{
			get
			{
				return _namerus;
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

	private BirthInfo _birthinfo;
	public BirthInfo BirthInfo
	{
			get
			{
				return _birthinfo;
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

	private ConfirmCountryCode _confirmcountrycode;
	public ConfirmCountryCode ConfirmCountryCode
	{
			get
			{
				return _confirmcountrycode;
			}
	}

	private System.Collections.Generic.IEnumerable<ReasonCodeInd> _reasoncodeind;
	public System.Collections.Generic.IEnumerable<ReasonCodeInd> ReasonCodeInd
 {
			get
			{
				return _reasoncodeind;
			}
 }
}
/// <summary>
/// Individual adds nothing to PersonParty_Type. It is the type used both by ControllingPerson_Type
/// and, through its own subclass, by account holders.
/// </summary>
public class Individual: PersonParty_Type
{
}

public class CtrlgPersonType: TextOnlyStringer
{
}
}
