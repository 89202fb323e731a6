/*
 * Models the CRS_OECD message root, its MessageSpec header with a contact person, and the CrsBody
 * container for the Doc716 version 5 export. CRS_OECD writes only its version attribute through
 * fillAttribs and exposes MessageSpec and CrsBody as child properties. MessageSpec adds
 * ContactPerson to the fields it inherits from MessageSpec_Type. Most header parts are empty
 * TextOnlyStringer subclasses that exist only as separate element types.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    #region Элемент CRS_OECD
    public class CRS_OECD : NoXMLStringer716
    {
        private xmlString _version; public xmlString version { get { return _version; } }
        /// <summary>
        /// version is the root's single attribute and is passed to AddAttrib with the true flag.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("version", version, true);
        }

        private MessageSpec _messagespec; public MessageSpec MessageSpec { get { return _messagespec; } }
        private CrsBody _crsbody; public CrsBody CrsBody { get { return _crsbody; } }

    }
    #endregion

    #region Элемент MessageSpec_Type
    /// <summary>
    /// Plain class with no stringer base: it lists the nine header children in declaration order
    /// and has no output logic of its own; MessageSpec inherits them.
    /// </summary>
    public class MessageSpec_Type
    {
        private SendingCompanyIN _sendingcompanyin; public SendingCompanyIN SendingCompanyIN { get { return _sendingcompanyin; } }
        private TransmittingCountry _transmittingcountry; public TransmittingCountry TransmittingCountry { get { return _transmittingcountry; } }
        private ReceivingCountry _receivingcountry; public ReceivingCountry ReceivingCountry { get { return _receivingcountry; } }
        private MessageType _messagetype; public MessageType MessageType { get { return _messagetype; } }
        private Warning _warning; public Warning Warning { get { return _warning; } }
        private MessageRefId _messagerefid; public MessageRefId MessageRefId { get { return _messagerefid; } }
        private MessageTypeIndic _messagetypeindic; public MessageTypeIndic MessageTypeIndic { get { return _messagetypeindic; } }
        private ReportingPeriod _reportingperiod; public ReportingPeriod ReportingPeriod { get { return _reportingperiod; } }
        private Timestamp _timestamp; public Timestamp Timestamp { get { return _timestamp; } }
    }
    #endregion

    #region подэлементы
    #region MessageSpec_Type::MessageSpec
    /// <summary>
    /// Adds ContactPerson on top of the inherited header, so ContactPerson belongs only to
    /// MessageSpec and not to every MessageSpec_Type.
    /// </summary>
    public class MessageSpec : MessageSpec_Type
    {
        private ContactPerson _contactperson; public ContactPerson ContactPerson { get { return _contactperson; } }        
    }
    #endregion
    #region MessageSpec_Type::ContactPerson
    /// <summary>
    /// Unlike its sibling header parts, this one carries its data as attributes rather than text,
    /// so it derives from NoXMLStringer716 and overrides fillAttribs.
    /// </summary>
    public class ContactPerson : NoXMLStringer716
    {
        private xmlString _phone;public xmlString Phone { get { return _phone; } }
        private xmlString _email; public xmlString Email { get { return _email; } }
        //Объединить имя и отчество явно не получится
        private xmlString _lastname; public xmlString LastName { get { return _lastname; } }//STRING	1	200	
        private xmlString _firstname; public xmlString FirstName { get { return _firstname; } }//STRING	1	200	
        private xmlString _middlename; public xmlString MiddleName { get { return _middlename; } }//STRING	1	200

        /// <summary>
        /// Phone, Email, LastName and FirstName are passed with the true flag; MiddleName is the
        /// only one passed without it.
        /// </summary>
        protected override void fillAttribs()
        {            
            AddAttrib("Phone",Phone,true);
            AddAttrib("Email", Email,true);
            AddAttrib("LastName", LastName, true);
            AddAttrib("FirstName", FirstName, true);
            AddAttrib("MiddleName", MiddleName);
        }
    }
    #endregion
    #region MessageSpec_Type::SendingCompanyIN
    /// <summary>
    /// The empty subclasses from here down to Timestamp add no members; each names one header part
    /// and inherits all of its behaviour from TextOnlyStringer.
    /// </summary>
    public class SendingCompanyIN : TextOnlyStringer
    {
    }
    #endregion
    #region MessageSpec_Type::TransmittingCountry
    public class TransmittingCountry : TextOnlyStringer
    {
    }
    #endregion
    #region MessageSpec_Type::ReceivingCountry
    public class ReceivingCountry : TextOnlyStringer
    {
    }
    #endregion
    #region MessageSpec_Type::MessageType
    public class MessageType : TextOnlyStringer
    {
    }
    #endregion
    #region MessageSpec_Type::Warning
    public class Warning : TextOnlyStringer
    {
    }
    #endregion
    #region MessageSpec_Type::MessageRefId
    public class MessageRefId : TextOnlyStringer
    {
    }
    #endregion
    #region MessageSpec_Type::MessageTypeIndic
    public class MessageTypeIndic : TextOnlyStringer
    {
    }
    #endregion
    #region MessageSpec_Type::ReportingPeriod
    public class ReportingPeriod : TextOnlyStringer
    {
    }
    #endregion
    #region MessageSpec_Type::Timestamp
    public class Timestamp : TextOnlyStringer
    {
    }
    #endregion
    #endregion

    #region Элемент CrsBody_Type
    /// <summary>
    /// Holds ReportingFI and ReportingGroup as properties only; CrsBody derives from it without
    /// adding anything.
    /// </summary>
    public class CrsBody_Type
    {
        private ReportingFI _reportingfi; public ReportingFI ReportingFI { get { return _reportingfi; } }
        private ReportingGroup _reportinggroup; public ReportingGroup ReportingGroup { get { return _reportinggroup; } }

    }

    #region подэлемент
    #region CrsBody_Type::CrsBody
    public class CrsBody : CrsBody_Type
    {
    }
    #endregion
    #endregion
    #endregion
}
