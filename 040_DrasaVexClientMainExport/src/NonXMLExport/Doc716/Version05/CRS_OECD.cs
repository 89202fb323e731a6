/*
 * Builds the root CRS_OECD message of this export. stringer716 creates the root over a new
 * ExportData716 for a slot and export parameters, and each part reads its values from that data
 * through the Data property. The root writes the version and namespace attributes, then adds
 * MessageSpec and CrsBody. MessageSpec adds its header fields and a contact person, and CrsBody
 * adds the reporting institution and the reporting group.
 */
using System;
using System.Text;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05 {
  using Common;
  using Enums=DrasaVex.Domain.Enums;
  using static Common.utilsNonXML;
  
  /// <summary>
  /// Base for the root stringer of this format: it registers one schema format, builds the file ID
  /// and fixes the output encoding.
  /// </summary>
  public abstract class FileStringer716:FileStringer
  {
    protected override void initFormatsInfo()
    {
      addFormatInfo("CRS_UVCRS_05_05_01.xsd", "CRS_UVCRS"
        ,"RU:5.05"
        , getDate("01.01.2022")
        , null, false, SchemaCheckMethod.Schematron);
    }

    protected override string createFileID()
    {
      // Appends the current date as yyyyMMdd and a fresh GUID, each after an underscore, so two
      // files built on the same day still get different IDs.
      return base.createFileID()+'_'+DateTime.Today.ToString("yyyyMMdd")+'_'+Guid.NewGuid();
    }
    /// <summary>
    /// The as cast yields null if the export data is of another type, so the getters that use Data
    /// expect an ExportData716.
    /// </summary>
    protected ExportData716 Data{ get { return _exportData as ExportData716; } }
    public static FileStringer stringer716(DocSlot aSlot, ExportingParams aExpParams)
    {
      CRS_OECD a=null;
      // a starts as null, so no earlier root is passed in.
      return factory( ref a, new ExportData716(aSlot, aExpParams));
    }
    /// <summary>
    /// UTF-8 without a byte-order mark; a new encoding object is made on each read.
    /// </summary>
    public override Encoding encoding{ get{ return new UTF8Encoding(false); } }
  }
  public class NoXMLStringer716Indexed : NoXMLStringer716
  { public int index { get; set; } }



  public class CRS_OECD:FileStringer716 { // //corresponds to "CRSOECDMessageTypeWithNoDocTypeIndic"
    //<crs:CRS_OECD xmlns:crs="urn:oecd:ties:crs:v2" 
    //  xmlns:cfc="urn:oecd:ties:commontypesfatcacrs:v2" 
    //  xmlns:stf="urn:oecd:ties:crsstf:v5" version="2.0">
    xmlString _version;
    /// <summary>
    /// Built from the export data's version value on every read, with no caching.
    /// </summary>
    public xmlString version { get { return newString(Data.ВерсФорм); } }
    protected override void fillAttribs()
    {
      AddAttrib(nameof(version), version, true);
      // The default namespace and the cfc, stf and xsi prefixes are declared on the root, so
      // prefixed child tags such as cfc: ones resolve against them.
      AddAttrib("xmlns", "urn:oecd:ties:crs:v2", true);
      AddAttrib("xmlns:cfc", "urn:oecd:ties:commontypesfatcacrs:v2", true);
      AddAttrib("xmlns:stf", "urn:oecd:ties:crsstf:v5", true);
      AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance", true);
    }
    MessageSpec _messagespec;
    public MessageSpec MessageSpec { get { return factory(ref _messagespec, Data); } }
    CrsBody _crsbody;
    public CrsBody CrsBody { get { return factory(ref _crsbody, Data); } }
    protected override void initThis(ExportData exportData){
      base.initThis(exportData);
      addSubElement(MessageSpec);
      addSubElement(CrsBody);
    }
  }
  
  public class MessageSpec_Type:NoXMLStringer716
  {
    SendingCompanyIN _sendingcompanyin;
    public SendingCompanyIN SendingCompanyIN { get { return factory(ref _sendingcompanyin, Data.SendingCompanyIN); } }
    TransmittingCountry _transmittingcountry;
    public TransmittingCountry TransmittingCountry { get { return factory(ref _transmittingcountry, Data.TransmittingCountry); } }
    ReceivingCountry _receivingcountry;
    public ReceivingCountry ReceivingCountry { get { return factory(ref _receivingcountry, Data.ReceivingCountry); } }
    MessageType _messagetype;
    public MessageType MessageType { get { return factory(ref _messagetype, Data.MessageType ); } }
    Warning _warning;
    /// <summary>
    /// This getter uses thenFactory instead of factory. initThis adds Warning only when HasValue
    /// reports it set, so an empty warning leaves the element out.
    /// </summary>
    public Warning Warning { get { return thenFactory(ref _warning, Data.Warning); } }
    MessageRefId _messagerefid;
    public MessageRefId MessageRefId { get { return factory(ref _messagerefid, Data.MessageRefId); } }
    MessageTypeIndic _messagetypeindic;
    public MessageTypeIndic MessageTypeIndic { get { return factory(ref _messagetypeindic, Data.MessageTypeIndic ); } }
    ReportingPeriod _reportingperiod;
    public ReportingPeriod ReportingPeriod { get { return factory(ref _reportingperiod, Data.ReportingPeriod ); } }
    Timestamp _timestamp;
    public Timestamp Timestamp { get { return factory(ref _timestamp, Data.Timestamp); } }
    
    protected override void initThis(ExportData exportData){
      base.initThis(exportData);
      // Children are added in this fixed sequence, with Warning between MessageType and
      // MessageRefId.
      addSubElement(SendingCompanyIN);
      addSubElement(TransmittingCountry);
      addSubElement(ReceivingCountry);
      addSubElement(MessageType);
      addSubElement(HasValue(Warning),Warning);
      addSubElement(MessageRefId);
      addSubElement(MessageTypeIndic);
      addSubElement(ReportingPeriod);
      addSubElement(Timestamp);
    }
  }

  public class MessageSpec:MessageSpec_Type { // //corresponds to "crs:MessageSpec"
    ContactPerson _contactperson;
    public ContactPerson ContactPerson {get { return factory(ref _contactperson, Data); }}
    protected override void initThis(ExportData exportData)
    {
      base.initThis(exportData);
      // Added after base.initThis, so the contact person follows Timestamp as the last header
      // child.
      addSubElement(ContactPerson);
    }
  }
  public class ContactPerson:NoXMLStringer716 { //corresponds to "crs:ContactPerson" //< crs:ContactPerson/>
    xmlString _phone
    , _email
    , _lastname
    , _firstname
    , _middlename
    ;
    /// <summary>
    /// Filled only in initThis; the name and contact getters read it, so they need initThis to have
    /// run first.
    /// </summary>
    ExportData716.strContactPerson cp;
    
    public xmlString Phone { get { return newString(ref _phone, cp.Phone); } }
    public xmlString Email { get { return newString(ref _email, cp.Email); } }
    public xmlString LastName { get { return newString(ref _lastname, cp.LastName); } }
    public xmlString FirstName { get { return newString(ref _firstname, cp.FirstName); } }
    public xmlString MiddleName { get { return newString(ref _middlename, cp.MiddleName); } }
    protected override void fillAttribs()
    {
      AddAttrib(nameof(Phone),Phone,true);
      AddAttrib(nameof(Email),Email,true);
      AddAttrib(nameof(LastName),LastName,true);
      AddAttrib(nameof(FirstName),FirstName,true);
      // MiddleName is the only contact attribute added without the third flag.
      AddAttrib(nameof(MiddleName),MiddleName);
    }

    protected override void initThis(ExportData exportData)
    {
      base.initThis(exportData);
      cp=Data.ContactPerson;
    }
  }

  public class CrsBody_Type:NoXMLStringer716
  {
    ReportingFI _reportingfi;
    public ReportingFI ReportingFI
    {
      get { return factory(ref _reportingfi, Data, delegate {
        // Both are lambdas, so Data is read only when the reporting institution calls them, not
        // when this delegate sets them.
        _reportingfi.getDocSpec=()=>Data.docSpecReportingFI();
        // The address record is handed to the reporting institution's Address part through
        // setStrAddress, which Address_Type needs before its initThis.
        _reportingfi.addressInitializer=()=>_reportingfi.Address.setStrAddress(Data.repFiAddr());
    }); }
    }
    ReportingGroup _reportinggroup;
    public ReportingGroup ReportingGroup { get { return factory(ref _reportinggroup, Data); } }
    protected override void initThis(ExportData exportData)
    {
      base.initThis(exportData);
      addSubElement(ReportingFI);
      addSubElement(ReportingGroup);
    }
  }
  public class CrsBody:CrsBody_Type
  { //corresponds to "crs:CrsBody"
  }

  public class SendingCompanyIN:TextOnlyStringer
  {
  }
  public class TransmittingCountry:TextOnlyStringer
  { //"cfc:CountryCode\" //RU
  }
  public class ReceivingCountry:TextOnlyStringer
  { //"cfc:CountryCode\"
  }  
  public class MessageType:TextOnlyStringer
  {
  }
  public class Warning:TextOnlyStringer
  {
  }
  public class MessageRefId:TextOnlyStringer
  { //2012A421B8F
  }
  public class MessageTypeIndic:TextOnlyStringer
  { //MessageTypeIndic\" //CRS701
  }
  public class ReportingPeriod:TextOnlyStringer //corresponds to "crs:ReportingPeriod"
  { //<crs:ReportingPeriod>2013-12-31</crs:ReportingPeriod>
  }
   
  public class Timestamp:TextOnlyStringer
  {
  }
}
