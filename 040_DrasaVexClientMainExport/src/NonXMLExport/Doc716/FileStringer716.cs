/*
 * Builds the root of the 716 CRS file: FileStringer716 registers the schema format, makes file IDs
 * and exposes the export data as ExportData716, and its static stringer716 entry point creates a
 * CRS_OECD root from a slot and export parameters. CRS_OECD writes the version and namespace
 * declarations and registers MessageSpec and then CrsBody. MessageSpec takes its nine text values
 * and a ContactPerson from Data, and CrsBody adds ReportingFI and ReportingGroup, wiring deferred
 * delegates that supply ReportingFI's document specification and address.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
    using System.Text;
    using DrasaVex.Client.Main.Common.Records;
    using DrasaVex.Client.Main.Export.NonXMLExport.Common;

    public abstract class FileStringer716 : FileStringer
    {
        protected override void initFormatsInfo()
        {
            // Registers one format, naming the CRS_UVCRS_05_04_02.xsd schema and the Schematron
            // check method.
            addFormatInfo("CRS_UVCRS_05_04_02.xsd","CRS_UVCRS","RU:5.04",utilsNonXML.getDate("01.01.2018"), null, false, SchemaCheckMethod.Schematron);
        }


        protected override string createFileID()
        {
            // Appends an underscore, today's date as eight digits (year, month, day), another
            // underscore and a fresh GUID to the base ID, so two calls on the same day still
            // produce different IDs.
            return base.createFileID() + '_' + System.DateTime.Today.ToString("yyyyMMdd") + '_' + System.Guid.NewGuid();
        }

        protected ExportData716 Data               
        { 
            // The as cast yields null, rather than throwing, when the export data is not an
            // ExportData716.
            get { return _exportData as ExportData716; } 
        }
        
        public static FileStringer stringer716(DocSlot aSlot, ExportingParams aExpParams)
        {
            // V is a local that factory fills through the reference; the ExportData716 it receives
            // is built from the slot and parameters.
            CRS_OECD V = null;
            return factory<CRS_OECD>(ref V, new ExportData716(aSlot, aExpParams));
        }

        public override Encoding encoding
        {
            // UTF-8 without a byte order mark; a new encoding object is made on each read.
            get { return new System.Text.UTF8Encoding(false); }
        }

    }

    public class CRS_OECD : FileStringer716
    {
        xmlString _version = null;
        /// <summary>
        /// Built from Data.ВерсФорм on each read.
        /// </summary>
        public   xmlString  version { get { return xmlString.newString(Data.ВерсФорм); } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString> ("version", version, true);
            // The cfc and stf prefixes declared here are the ones CFC, AddressFree,
            // AddressFix_Type and STF prepend to their tag names.
            AddAttrib            ("xmlns","urn:oecd:ties:crs:v2"            );
            AddAttrib            ("xmlns:cfc","urn:oecd:ties:commontypesfatcacrs:v2");
            AddAttrib            ("xmlns:ftc","urn:oecd:ties:fatca:v1");
            AddAttrib            ("xmlns:iso","urn:oecd:ties:isocrstypes:v1");
            AddAttrib            ("xmlns:stf","urn:oecd:ties:crsstf:v5"     );
        }

        MessageSpec _messagespec = null;
        public   MessageSpec MessageSpec {get{ return factory<MessageSpec>(ref _messagespec, Data); }}

        CrsBody _crsbody = null;
        public CrsBody CrsBody { get { return factory<CrsBody>(ref _crsbody, Data); } }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement<MessageSpec>(MessageSpec);
            addSubElement<CrsBody>(CrsBody);
        }
    }

    public class MessageSpec_Type : NoXMLStringer716
    {
        SendingCompanyIN _sendingcompanyin = null;
        public   SendingCompanyIN SendingCompanyIN { get { return factory<SendingCompanyIN>(ref _sendingcompanyin, Data.SendingCompanyIN); } }

        TransmittingCountry _transmittingcountry=null;
        public   TransmittingCountry TransmittingCountry { get { return factory<TransmittingCountry>(ref _transmittingcountry, Data.TransmittingCountry); } }

        ReceivingCountry _receivingcountry=null;
        public   ReceivingCountry ReceivingCountry { get { return factory<ReceivingCountry>(ref _receivingcountry, Data.ReceivingCountry); } }

        MessageType _messagetype=null;
        public   MessageType MessageType { get { return factory<MessageType>(ref _messagetype, Data.MessageType); } }

        Warning _warning=null;
        /// <summary>
        /// Warning is the only MessageSpec_Type child built with thenFactory, and initThis adds it
        /// only when HasValue reports a value.
        /// </summary>
        public   Warning Warning { get { return thenFactory<Warning>(ref _warning, Data.Warning); } }

        MessageRefId _messagerefid=null;
        public   MessageRefId MessageRefId { get { return factory<MessageRefId>(ref _messagerefid, Data.MessageRefId); } }

        MessageTypeIndic _messagetypeindic=null;
        public MessageTypeIndic MessageTypeIndic { get { return factory<MessageTypeIndic>(ref _messagetypeindic, Data.MessageTypeIndic); } }

        ReportingPeriod _reportingperiod=null;
        public   ReportingPeriod ReportingPeriod { get { return factory<ReportingPeriod>(ref _reportingperiod, Data.ReportingPeriod); } }

        Timestamp _timestamp=null;
        public   Timestamp Timestamp { get { return factory<Timestamp>(ref _timestamp, Data.Timestamp); } }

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
        ContactPerson _contactperson = null;
        public   ContactPerson ContactPerson { get { return factory<ContactPerson>(ref _contactperson, Data); } }
        
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // ContactPerson is added after the nine elements registered by the base class.
            addSubElement<ContactPerson>(ContactPerson);
        }

    }

    public class ContactPerson : NoXMLStringer716
    {
        xmlString _phone=null;
        /// <summary>
        /// The five contact properties read cp, which initThis copies from Data.ContactPerson, so
        /// they reflect the contact data only after initThis has run.
        /// </summary>
        public   xmlString Phone { get { return newString(ref _phone, cp.Phone); } }

        xmlString _email=null;
        public   xmlString Email { get { return newString(ref _email, cp.Email); } }

        xmlString _lastname=null;
        public   xmlString LastName { get { return newString(ref _lastname, cp.LastName); } }

        xmlString _firstname=null;
        public   xmlString FirstName { get { return newString(ref _firstname, cp.FirstName); } }

        xmlString _middlename=null;
        public   xmlString MiddleName { get { return newString(ref _middlename, cp.MiddleName); } }

        ExportData716.strContactPerson cp;

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("Phone", Phone, true);
            AddAttrib<xmlString>("Email", Email, true);
            AddAttrib<xmlString>("LastName", LastName, true);
            AddAttrib<xmlString>("FirstName", FirstName, true);
            // MiddleName is the only one of the five passed with false.
            AddAttrib<xmlString>("MiddleName", MiddleName, false);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            cp = Data.ContactPerson;
        }
    }

    public class CrsBody_Type : NoXMLStringer716
    {
        ReportingFI _reportingfi = null;
        /// <summary>
        /// The callback stores two delegates instead of values: getDocSpec fetches
        /// Data.docSpecReportingFI() and addressInitializer hands Data.repFiAddr() to the Address's
        /// setStrAddress, so both are evaluated when ReportingFI invokes them, not here.
        /// </summary>
        public   ReportingFI ReportingFI { get { return factory<ReportingFI>(ref _reportingfi, Data, () => { _reportingfi.getDocSpec = () => Data.docSpecReportingFI(); _reportingfi.addressInitializer = () => { _reportingfi.Address.setStrAddress(Data.repFiAddr()); }; }); } }

        ReportingGroup _reportinggroup = null;
        public ReportingGroup ReportingGroup { get { return factory<ReportingGroup>(ref _reportinggroup, Data); } }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement<ReportingFI>(ReportingFI);
            addSubElement<ReportingGroup>(ReportingGroup);
        }

    }

    public class CrsBody : CrsBody_Type
    { }

    public class SendingCompanyIN : TextOnlyStringer
    { }
    public class TransmittingCountry : TextOnlyStringer
    { }
    public class ReceivingCountry : TextOnlyStringer
    { }
    public class MessageType : TextOnlyStringer
    { }
    public class Warning : TextOnlyStringer
    { }
    public class MessageRefId : TextOnlyStringer
    { }
    public class MessageTypeIndic : TextOnlyStringer
    { }
    public class ReportingPeriod : TextOnlyStringer
    { }
    public class Timestamp : TextOnlyStringer
    { }

    /// <summary>
    /// Adds a settable integer index to NoXMLStringer716.
    /// </summary>
    public class NoXMLStringer716Indexed : NoXMLStringer716
    {
        public int index { get; set; }
    }
}
