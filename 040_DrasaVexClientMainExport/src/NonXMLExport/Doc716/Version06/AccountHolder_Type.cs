/*
 * Builds one account-holder element for the export, and its index property picks the row that
 * every Data lookup here reads. initThis first adds the due-diligence third-party flag element. It
 * adds the per-row third-party info elements only when that flag's text is exactly "1". Last comes
 * either an individual or an organisation element, chosen by Data.accountHolderIsIndividual.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06 {
	public class AccountHolder_Type : NoXMLStringer716Indexed
	{
		
		private Organisation _organisation;
		public Organisation Organisation
		{
			get
			{
				_organisation = null;
				return factory(ref _organisation, Data, () => { _organisation.index = index; });
			}
		}

		private AcctHolderType _acctholdertype;
		public AcctHolderType AcctHolderType { get { _acctholdertype = null; return factory<AcctHolderType>(ref _acctholdertype, Data.getAcctHolderType(index)); } }

		private AccountHolder_Individual _individual;
		public AccountHolder_Individual Individual
		{
			get 
			{
				_individual = null;
				return factory(ref _individual, Data, () => { _individual.index = index; }); 
			}
		}

		private DueDilThirdParty _dueDilThirdParty;
		/// <summary>
		/// Unlike the other getters here, this one returns the stored field when it is already set,
		/// so both reads in initThis use the same element.
		/// </summary>
		public DueDilThirdParty DueDilThirdParty { get { return _dueDilThirdParty ?? factory<DueDilThirdParty>(ref _dueDilThirdParty, getDDTP(index)); } }

		/// <summary>
		/// A null or empty value from Data becomes "0", so missing data never matches the "1" test
		/// in initThis.
		/// </summary>
		private string getDDTP(int index)
		{
			string t = Data.getDueDilThirdParty(index);
			if (!string.IsNullOrEmpty(t))
			{
				return t;
			}
			return "0";
		}

		private DueDilThirdPartyInfo _dueDilThirdPartyInfo;
		/// <summary>
		/// Lazy: for each row index from Data it clears the field and builds a new element carrying
		/// both the holder index and that row index.
		/// </summary>
		public IEnumerable<DueDilThirdPartyInfo> DueDilThirdPartyInfos { get { foreach (var rowIndex in Data.getDueDilThirdPartyInfos(index)) { _dueDilThirdPartyInfo = null; factory(ref _dueDilThirdPartyInfo, Data, () => { _dueDilThirdPartyInfo.index = index; _dueDilThirdPartyInfo.rowIndex = rowIndex; }); yield return _dueDilThirdPartyInfo; } } }

		private Common.xmlString _reportingPersonCode;
		public Common.xmlString ReportingPersonCode { get { return strProp(ref _reportingPersonCode, Data.getReportingPersonCode(index)); } }

		protected override void fillAttribs()
		{
			AddAttrib("ReportingPersonCode", ReportingPersonCode, true);
		}

		private bool isIndividual()
		{
			return Data.accountHolderIsIndividual(index);
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement<DueDilThirdParty>(DueDilThirdParty);
			if("1" == DueDilThirdParty.text)
			{
				addSubElements<DueDilThirdPartyInfo>(DueDilThirdPartyInfos);
			}
			if (isIndividual())
			{
				addSubElement<AccountHolder_Individual>(Individual);
			}
			else
			{
				addSubElement<Organisation>(Organisation);
			}
		}
	}
}
