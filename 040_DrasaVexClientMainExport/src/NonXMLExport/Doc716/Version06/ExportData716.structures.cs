/*
 * Builds the element classes for the version 06 non-XML export of document 716: organisation
 * parties, identifiers, names, payments, reporting groups and licence details. Each class derives
 * from a stringer base, overrides fillAttribs to register its attributes through AddAttrib, and
 * some override initThis to attach child elements with addSubElement, addSubElements or
 * toSequence. Child elements are created on demand by factory, often with an initializer callback,
 * and read their values from the shared Data object or from structs handed in beforehand through
 * setIN, setPayment, a constructor or createFormStruct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

//
// 'ExportData716.structures.partial.auxcs'
// File For Manual Editions.
//

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
	// *****************************************************************************************************

	public class OrganisationIN_Type : TextOnlyStringer
	{
		private xmlString _issuedby;
		private xmlString _typeidn;
		private xmlString _intype;
		private xmlString _reasoncodeent;
		private xmlString _reasondescription;
		private xmlString _resIndiciaEnt;
		private xmlString _requestResult;
		/// <summary>
		/// Built in setIN, so setIN must run before issuedBy, INType or fillAttribs are used,
		/// because those getters read parts 2 and 0 of this splitter.
		/// </summary>
		private utilsNonXML.splitter spl;
		private ExportData716.strIN strIN;
		public xmlString issuedBy { get { return xmlString.strProp(ref _issuedby, spl[2]); } }
		public xmlString TypeIdn { get { return xmlString.strProp(ref _typeidn, strIN.TypeIdn); } }
		public xmlString INType { get { return xmlString.strProp(ref _intype, spl[0]); } }
		public xmlString ReasonCodeEnt { get { return xmlString.strProp(ref _reasoncodeent, strIN.ReasonCodeEnt); } }
		public xmlString ReasonDescription { get { return xmlString.strProp(ref _reasondescription, strIN.ReasonDescription); } }
		public xmlString ResIndiciaEnt { get { return xmlString.strProp(ref _resIndiciaEnt, strIN.ResIndiciaEnt); } }
		public xmlString RequestResult { get { return xmlString.strProp(ref _requestResult, strIN.RequestResult); } }
		protected override void fillAttribs()
		{
			AddAttrib("issuedBy", issuedBy, true);
			AddAttrib("TypeIdn", TypeIdn);
			AddAttrib("INType", INType, true);
			AddAttrib("ReasonCodeEnt", ReasonCodeEnt);
			AddAttrib("ReasonDescription", ReasonDescription);
			AddAttrib("RequestResult", RequestResult);
		}
		/// <summary>
		/// Splits the IN string on '/'. Part 0 becomes INType and part 2 becomes issuedBy, so
		/// "TIN/x/RU" gives INType "TIN" and issuedBy "RU". Part 1 is transliterated into the
		/// element text, and any '|' in the result is then turned back into '/'.
		/// </summary>
		public void setIN(ExportData716.strIN str)
		{
			strIN = str;
			spl = new utilsNonXML.splitter(str._IN, '/');
			text = RENBERIO.SysLib.Lib2._Lib2.Translit_RU_ENG(spl[1]);
			// Guards the Replace call, which would fail on a null result from the transliteration.
			if (!string.IsNullOrEmpty(text))
				text = text.Replace("|", "/");
		}
	}
	public class OrganRUIN_Type : TextOnlyStringer
	{
		private xmlString _issuedby;
		private xmlString _intype;
		public xmlString issuedBy { get { return _issuedby; }}
		public xmlString INType { get { return _intype; }}
		protected override void fillAttribs()
		{
			AddAttrib("issuedBy", issuedBy, true);
			AddAttrib("INType", INType, true);
		}
	}
	public class NameOrgType : NoXMLStringer716
	{
		private xmlString _nametype;
		private xmlString _translittype;
		private xmlString _nameenteng;
		private xmlString _nameenttranslit;
		public xmlString nameType { get { return _nametype; } }
		public xmlString TranslitType { get { return _translittype; } }
		public xmlString NameEntEng { get { return _nameenteng; } }
		public xmlString NameEntTranslit { get { return _nameenttranslit; } }
		protected override void fillAttribs()
		{
			AddAttrib("nameType", nameType);
			AddAttrib("TranslitType", TranslitType);
			AddAttrib("NameEntEng", NameEntEng);
			AddAttrib("NameEntTranslit", NameEntTranslit);
		}
	}
	public class NameOrg : NameOrgType
	{
	}
	public class TrustIndicia : TextOnlyStringer
	{
	}
	public class NameRus_OrganisationParty_Type : TextOnlyStringer
	{
		/// <summary>
		/// Emits this element under the tag NameShRus rather than a tag taken from the class name.
		/// </summary>
		protected override string TagName { get { return "NameShRus"; } }
	}
	public class IN : OrganisationIN_Type
	{
	}
	public class KPPRus : TextOnlyStringer
	{
	}
	public class ConfirmCountryCode : TextOnlyStringer
	{
	}
	public class ReasonCodeEnt : TextOnlyStringer
	{
	}
	public class OrgName : TextOnlyStringer
	{
		private xmlString _nametype;
		private xmlString _translittype;
		private xmlString _nameenteng;
		private xmlString _nameenttranslit;

		/// <summary>
		/// Builds the element through factory with empty text and copies the four name fields from
		/// the struct into the attribute backing fields.
		/// </summary>
		public static OrgName createFormStruct(ExportData716.strName str)
		{
			OrgName res=null; factory(ref res, string.Empty);
			xmlString.strProp( ref res._nametype, str.nameType );
			xmlString.strProp( ref res._translittype, str.translitType );
			xmlString.strProp( ref res._nameenteng, str.nameEntEng );
			xmlString.strProp( ref res._nameenttranslit, str.nameEntTranslit );
			return res;
		}
		protected override string TagName { get { return "NameOrg"; } }
		public xmlString nameType { get { return _nametype; } }
		public xmlString TranslitType { get { return _translittype; } }
		public xmlString NameEntEng { get { return _nameenteng; } }
		public xmlString NameEntTranslit { get { return _nameenttranslit; } }

		protected override void fillAttribs()
		{
			AddAttrib("nameType", nameType);
			AddAttrib("TranslitType", TranslitType);
			AddAttrib("NameEntEng", NameEntEng);
			AddAttrib("NameEntTranslit", NameEntTranslit);
		}
	}
	public abstract class OrganParty_TypeAbstract : NoXMLStringer716
	{
		/// <summary>
		/// Passed to factory as the initializer when Address is first read, so it must be assigned
		/// before then to have any effect.
		/// </summary>
		private Action _initAddr;

		private ResCountryCode _rescountrycode;
		private INN _inn;
		private OrgName _name;
		private Address _address;

		public Action addressInitializer { set { _initAddr = value; } get { return _initAddr; } }


		// ************************************************** 
		public ResCountryCode ResCountryCode { get { return TextOnlyStringer.factory(ref _rescountrycode, "RU"); } }
		/// <summary>
		/// The initializer fills the INN from getINN, so each subclass chooses where the number
		/// comes from.
		/// </summary>
		public INN INN { get { return factory(ref _inn, Data, () => _inn.initINN(this.getINN())); } }
		public OrgName NameOrg
		{
			get
			{
				// The name struct is fetched and converted only on first access, and the result is
				// cached.
				if (_name == null)
					_name = OrgName.createFormStruct(getStructName());
				return _name;
			}
		}
		public Address Address { get { return factory(ref _address, Data, addressInitializer); } }

		protected abstract ExportData716.strName getStructName();
		protected abstract string getINN();

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			// Children are attached in this order: country code, INN, name, address.
			addSubElement(ResCountryCode);
			addSubElement(INN);
			addSubElement(NameOrg);
			addSubElement(Address);
		}
	}
	public class OrganParty_Type : OrganParty_TypeAbstract
	{
		/// <summary>
		/// Takes the name and INN from the reporting institution fields on Data.
		/// </summary>
		protected override ExportData716.strName getStructName() { return Data.getRepFI_Name(); }
		protected override string getINN() { return Data.RepFI_INN; }
	}
	public class INN : NoXMLStringer716
	{
		private xmlString _issuedby;
		private xmlString _intype;
		private xmlString _inn;

		/// <summary>
		/// issuedBy and INType are fixed at "RU" and "TIN". Only the number itself comes from
		/// outside.
		/// </summary>
		public xmlString issuedBy { get { return xmlString.strProp(ref _issuedby, "RU"); }}
		public xmlString INType   { get { return xmlString.strProp(ref _intype, "TIN"); }}

		public xmlString propINN { get { return _inn; } }
		public void initINN(string inn) { _inn = xmlString.strProp(ref _inn, inn); }

		protected override void fillAttribs()
		{
			AddAttrib("issuedBy", issuedBy, true);
			AddAttrib("INType", INType, true);
			AddAttrib("INN", propINN, true);
		}
	}
	public class ResCountryCode : TextOnlyStringer
	{
	}
	public class CorrectableOrganisationParty_Type : OrganParty_Type
	{
		/// <summary>
		/// Must be set before DocSpec is created, because the initializer copies it into the
		/// DocSpec element. ReportingFI.ReportingCode also calls it directly.
		/// </summary>
		public Func<ExportData716.strDocSpec> getDocSpec;
		private DocSpec _docspec;
		public DocSpec DocSpec { get { return factory(ref _docspec, Data, ()=>_docspec.getDocSpec=getDocSpec); } }

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			// DocSpec is attached after the four children that the base class adds.
			addSubElement(DocSpec);
		}
	}
	public class PaymentDate : TextOnlyStringer
	{
	}
	public class Type : TextOnlyStringer
	{
	}
	public class PaymentAmnt : MonAmnt_Type
	{
		/// <summary>
		/// Holds the payment set by setPayment, which must be called before initThis, since both
		/// the text and the currency code read it.
		/// </summary>
		ExportData716.strPayment P;
		public void setPayment(ExportData716.strPayment p)
		{
			P = p;
		}
		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			// The amount is formatted with the "0.00" pattern and becomes the element text.
			text = new xmlDecimal(P.amt, "0.00", "0.00").ToString();
		}
		protected override xmlString setCurrCode()
		{
			return xmlString.newString(P.currCode);
		}
	}

    public class ReportingGroup : NoXMLStringer716
    {
	    private AccountReport _accRep;
		/// <summary>
		/// A fixed key used to ask Data for the indexes of the dynamic pages behind the account
		/// reports.
		/// </summary>
		private string sheetKey{get{return "010000000000";}}
		public IEnumerable<AccountReport> AccountReport
        {
            get
            {
				// A lazy iterator, so each enumeration queries Data again. An index is skipped
				// when enableExportAccountReport rejects it.
				foreach(var idx in Data.getDynamicPagesIndexes(sheetKey))
				{
					// Clears the cached element so that factory builds a new AccountReport for
					// each page instead of returning the previous one.
					_accRep = null;
					if(!Data.enableExportAccountReport(idx)) continue;
					// The initializer stamps the page index onto the new report. AccountReport
					// uses this index to look up its AccountTypeC.
					yield return factory(ref _accRep, Data, () => _accRep.index=idx);
				}
            }
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElements(AccountReport);
        }
     }
    public class ReportingFI : CorrectableOrganisationParty_Type
    {
		private Infoliquid _infoliquid;
        /// <summary>
        /// Builds a new InfoLicense from each licence struct every time the sequence is enumerated.
        /// </summary>
        public IEnumerable<InfoLicense> InfoLicense => Data.getInfoLicenses().Select(l => new InfoLicense(l));
		/// <summary>
		/// Created on first access, with an address initializer that loads its Address from
		/// Data.addrInfoLiquid.
		/// </summary>
		private Infoliquid Infoliquid => factory(ref _infoliquid, Data, () => _infoliquid.addressInitializer = () => _infoliquid.Address.setStrAddress(Data.addrInfoLiquid()));

		private bool term => Data.filterInfoLicense();
		private bool termL => Data.filterInfoliquid();

		private xmlString _reportingCode;
		
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // The licences and the Infoliquid element follow the inherited children, and each goes
            // to toSequence together with its Data filter flag.
            toSequence(term,InfoLicense);
            toSequence(termL,Infoliquid);
        }
        /// <summary>
        /// Calls getDocSpec directly, so the delegate must already be assigned when attributes are
        /// filled.
        /// </summary>
        public xmlString ReportingCode { get { return xmlString.strProp(ref _reportingCode, getDocSpec().ReportingCode); } }
        protected override void fillAttribs()
        {
            AddAttrib("ReportingCode", ReportingCode, true);
        }
	}
    public class InfoLicense : NoXMLStringer716
    {
	    private xmlDate _dateCancel;
	    private xmlString _reestrCode;

        /// <summary>
        /// All values are copied from the licence struct at construction, so later changes to that
        /// struct are not reflected.
        /// </summary>
        public InfoLicense(ExportData716.strInfoLicense license)
        {
	        xmlDate.dateProp(ref _dateCancel, license.DateCancel);
            xmlString.thenStrProp(ref _reestrCode, license.ReestrCode);
        }

        private xmlDate DateCancel{get{return _dateCancel;}}
        public xmlString ReestrCode{get{return _reestrCode;}}
        protected override void fillAttribs()
        {
	        AddAttrib("DateCancel", DateCancel, true);
            AddAttrib("ReestrCode", ReestrCode, true);
        }
    }
    public class Infoliquid : OrganParty_TypeAbstract
    {
        /// <summary>
        /// Reads its name and INN from the Infoliquid members of Data rather than from the
        /// reporting institution.
        /// </summary>
        protected override ExportData716.strName getStructName() { return Data.getInfoliquid_Name(); }
        protected override string getINN() { return Data.innInfoliquid; }
    }
    public class AccountReport : CorrectableAccountReport_Type
    {
        /// <summary>
        /// Creates a new value on each read, using the page index assigned when ReportingGroup
        /// created this report.
        /// </summary>
        public xmlString AccountTypeC => new xmlString(Data.getAccountTypeC(index));
        protected override void fillAttribs()
        {
            AddAttrib("AccountTypeC", AccountTypeC, true);
        }
    }
	// *****************************************************************************************************
}
