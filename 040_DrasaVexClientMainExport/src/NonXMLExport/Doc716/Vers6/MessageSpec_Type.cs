/*
 * Declares the message header and the body wrapper of the export. MessageSpec_Type holds nine
 * text-only header children, from SendingCompanyIN to Timestamp. MessageSpec adds a ContactPerson,
 * an attribute-only element with a phone, an email and name parts. CrsBody_Type pairs ReportingFI
 * with ReportingGroup. None of these types overrides initThis, so they only expose their children
 * through read-only properties.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6  //only in 6-th version
{
//<B2N:MessageSpec> <B2N:SendingCompanyIN> &  <B2N:TransmittingCountry> &  <B2N:ReceivingCountry> &  <B2N:MessageType> &  //2.2 (ЧНО BusinessMessageIdentifier)
//                  <B2N:Warning> &  <B2N:MessageRefId> &  //2.3
//                  <B2N:MessageTypeIndic> &  //2.2/2.3
//                  <B2N:ReportingPeriod> &  <B2N:Timestamp> 

public class MessageSpec_Type
{
	/// <summary>
	/// The properties follow the element order given in the comment above the class.
	/// </summary>
	private SendingCompanyIN _sendingcompanyin;
	public SendingCompanyIN SendingCompanyIN
	{
			get
			{
				return _sendingcompanyin;
			}
	}

	private TransmittingCountry _transmittingcountry;
	public TransmittingCountry TransmittingCountry
	{
			get
			{
				return _transmittingcountry;
			}
	}

	private ReceivingCountry _receivingcountry;
	public ReceivingCountry ReceivingCountry
	{
			get
			{
				return _receivingcountry;
			}
	}

	private MessageType _messagetype;
	public MessageType MessageType
	{
			get
			{
				return _messagetype;
			}
	}

	private Warning _warning;
	public Warning Warning
	{
			get
			{
				return _warning;
			}
	}

	private MessageRefId _messagerefid;
	public MessageRefId MessageRefId
	{
			get
			{
				return _messagerefid;
			}
	}

	private MessageTypeIndic _messagetypeindic;
	public MessageTypeIndic MessageTypeIndic
	{
			get
			{
				return _messagetypeindic;
			}
	}

	private ReportingPeriod _reportingperiod;
	public ReportingPeriod ReportingPeriod
	{
			get
			{
				return _reportingperiod;
			}
	}

	private Timestamp _timestamp;
	public Timestamp Timestamp
	{
			get
			{
				return _timestamp;
			}
	}


}

/// <summary>
/// MessageSpec is the type CRS_OECD exposes; it extends the base header with ContactPerson.
/// </summary>
public class MessageSpec : MessageSpec_Type
{
		private ContactPerson _contactperson;
		public ContactPerson ContactPerson
		{
			get
			{
				return _contactperson;
			}
		}
}

public class ContactPerson: NoXMLStringer716
{
		private xmlString _phone;
		public xmlString Phone { get { return _phone; } }

		private xmlString _email;
		public xmlString Email { get { return _email; } }

		private xmlString _lastname;
		public xmlString LastName { get { return _lastname; } }

		private xmlString _firstname;
		public xmlString FirstName { get { return _firstname; } }

		private xmlString _middlename;
		public xmlString MiddleName { get { return _middlename; } }

	  /// <summary>
	  /// Phone, Email, LastName and FirstName are passed with flag true; MiddleName alone goes with
	  /// false.
	  /// </summary>
	  protected override void fillAttribs()
	  {
			AddAttrib<xmlString>("Phone", Phone, true);
			AddAttrib<xmlString>("Email", Email, true);
			AddAttrib<xmlString>("LastName", LastName, true);
			AddAttrib<xmlString>("FirstName", FirstName, true);
			AddAttrib<xmlString>("MiddleName", MiddleName, false);

	  }
}

//<B2N:CrsBody> <B2N:ReportingFI> & <B2N:ReportingGroup>
public class CrsBody_Type
{
	private ReportingFI _reportingfi;
	public ReportingFI ReportingFI
	{
			get
			{
				return _reportingfi;
			}
	}

	private ReportingGroup _reportinggroup;
	public ReportingGroup ReportingGroup
	{
			get
			{
				return _reportinggroup;
			}
	}
}

/// <summary>
/// CrsBody is the type CRS_OECD exposes, and it adds no members to CrsBody_Type.
/// </summary>
public class CrsBody : CrsBody_Type
{
}

/// <summary>
/// The header classes below add no members to TextOnlyStringer; each is a distinct type, one per
/// element.
/// </summary>
public class SendingCompanyIN: TextOnlyStringer
{
}

public class TransmittingCountry: TextOnlyStringer
{
}

public class ReceivingCountry: TextOnlyStringer
{
}

public class MessageType: TextOnlyStringer
{
}

public class Warning: TextOnlyStringer
{
}

public class MessageRefId: TextOnlyStringer
{
}

public class MessageTypeIndic: TextOnlyStringer
{
}

public class ReportingPeriod: TextOnlyStringer
{
}

public class Timestamp: TextOnlyStringer
{
}
}
