/*
 * Builds the message header: every leaf element takes its text from one Data value, and initThis
 * adds them in a fixed sequence. Warning is the only optional child; it is created through
 * thenFactory and added with HasValue(Warning) as its condition. MessageSpec extends the header
 * with a ContactPerson element after Timestamp. ContactPerson copies a contact record from Data in
 * its initThis and writes it out as attributes.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06 {
	public class MessageSpec_Type : NoXMLStringer716
	{
		private SendingCompanyIN _sendingcompanyin;public SendingCompanyIN SendingCompanyIN { get { return factory<SendingCompanyIN>(ref _sendingcompanyin, Data.SendingCompanyIN); } }

		private TransmittingCountry _transmittingcountry;public TransmittingCountry TransmittingCountry { get { return factory<TransmittingCountry>(ref _transmittingcountry, Data.TransmittingCountry); } }
		private ReceivingCountry _receivingcountry;public ReceivingCountry ReceivingCountry { get { return factory<ReceivingCountry>(ref _receivingcountry, Data.ReceivingCountry); } }
		private MessageType _messagetype;public MessageType MessageType { get { return factory<MessageType>(ref _messagetype, Data.MessageType); } }
		/// <summary>
		/// Unlike its siblings this getter uses thenFactory, and initThis pairs it with a HasValue
		/// check instead of adding it unconditionally.
		/// </summary>
		private Warning _warning;public Warning Warning { get { return thenFactory<Warning>(ref _warning, Data.Warning); } }
		private MessageRefId _messagerefid;public MessageRefId MessageRefId { get { return factory<MessageRefId>(ref _messagerefid, Data.MessageRefId); } }
		private MessageTypeIndic _messagetypeindic;public MessageTypeIndic MessageTypeIndic { get { return factory<MessageTypeIndic>(ref _messagetypeindic, Data.MessageTypeIndic); } }
		private ReportingPeriod _reportingperiod;public ReportingPeriod ReportingPeriod { get { return factory<ReportingPeriod>(ref _reportingperiod, Data.ReportingPeriod); } }

		private Timestamp _timestamp; public Timestamp Timestamp { get { return factory<Timestamp>(ref _timestamp, Data.Timestamp); } }
		/// <summary>
		/// Each getter reads Data when called, so Data must be ready once base.initThis returns.
		/// </summary>
		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement<SendingCompanyIN>(SendingCompanyIN);
			addSubElement<TransmittingCountry>(TransmittingCountry);
			addSubElement<ReceivingCountry>(ReceivingCountry);
			addSubElement<MessageType>(MessageType);
			addSubElement<Warning>(HasValue(Warning), Warning);
			addSubElement<MessageRefId>(MessageRefId);
			addSubElement<MessageTypeIndic>(MessageTypeIndic);
			addSubElement<ReportingPeriod>(ReportingPeriod);
			addSubElement<Timestamp>(Timestamp);
        }
	}
	public class MessageSpec : MessageSpec_Type
	{
		private ContactPerson _contactperson; public ContactPerson ContactPerson { get { return factory<ContactPerson>(ref _contactperson, Data); } }

		/// <summary>
		/// base.initThis runs first, so ContactPerson is added after all the header children.
		/// </summary>
		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement<ContactPerson>(ContactPerson);
		}
	}
	public class ContactPerson : NoXMLStringer716
	{
		private Common.xmlString _phone;
		private Common.xmlString _email;
		private Common.xmlString _lastname;
		private Common.xmlString _firstname;
		private Common.xmlString _middlename;

		/// <summary>
		/// Filled only in initThis, and the attribute getters read its fields, so they depend on
		/// initThis having run.
		/// </summary>
		private ExportData716.strContactPerson cp;
		public Common.xmlString Phone { get { return newString(ref _phone, cp.Phone); } }
		public Common.xmlString Email { get { return newString(ref _email, cp.Email); } }
		public Common.xmlString LastName { get { return newString(ref _lastname, cp.LastName); } }
		public Common.xmlString FirstName { get { return newString(ref _firstname, cp.FirstName); } }
		public Common.xmlString MiddleName { get { return newString(ref _middlename, cp.MiddleName); } }

	    /// <summary>
	    /// Phone, Email, LastName and FirstName carry the true flag; MiddleName is added without
	    /// it.
	    /// </summary>
	    protected override void fillAttribs()
		{
			AddAttrib("Phone", Phone,true);
			AddAttrib("Email", Email, true);
			AddAttrib("LastName", LastName, true);
			AddAttrib("FirstName", FirstName, true);
			AddAttrib("MiddleName", MiddleName);
		}

	    protected override void initThis(ExportData exportData)
	    {
	        base.initThis(exportData);
	        // Copies the contact record from Data only after base initialization has set up the
	        // export data.
	        cp = Data.ContactPerson;
	    }
	}
}
