/*
 * Builds account-holder and organisation-party elements for one index of the export data.
 * AccountHolder_Type writes a ReportingPersonCode attribute. It then adds either an individual
 * part or an organisation part plus a holder-type part, depending on what the data says for that
 * index. OrganisationParty_Type loads one organisation-party record during initialization, and
 * each of its properties reads from that record. Sub-elements are added in a fixed order:
 * residence country codes, INs, four optional string-backed elements, the Russian name, names and
 * addresses. Organisation and AcctHolderType add nothing to their bases and serve as element types
 * used by the account holder.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
#region classes

#region AccountHolder_Type
	public class AccountHolder_Type : NoXMLStringer716Indexed
	{
		#region private fields
			private Organisation _organisation;
			private AcctHolderType _acctholdertype;
			private AccountHolder_Individual _individual;
			private xmlString _reportingPersonCode;
		#endregion 

		#region Publics
			public Organisation Organisation
			{
				get
				{
					_organisation = null;
					return factory<Organisation>(ref _organisation, Data, () => 
											{
												_organisation.index = index;
											});
				}
			}

			public AcctHolderType AcctHolderType
			{
				get
				{
					_acctholdertype = null;
					return factory<AcctHolderType>(ref _acctholdertype, Data.getAcctHolderType(index));
				}
			}

			public AccountHolder_Individual Individual
			{
				get
				{
					_individual = null;
					return factory<AccountHolder_Individual>(ref _individual, Data,
						() =>
						{
							_individual.index = index;
						});
				}
			}

			public xmlString ReportingPersonCode
			{
				get	
				{
					return xmlString.strProp(ref _reportingPersonCode, Data.getReportingPersonCode(index));
				}
			}
		#endregion 

		protected override void fillAttribs()
		{
			// The code is read through the ReportingPersonCode property, so each attribute fill
			// queries Data for the current index.
			AddAttrib<xmlString>("ReportingPersonCode", ReportingPersonCode, true);
		}

		private bool isIndividual()
		{
			return Data.accountHolderIsIndividual(index);
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			// Exactly one branch runs. An individual holder never gets Organisation or
			// AcctHolderType, and an organisation holder never gets Individual.
			if (isIndividual()) 
			{ 
				addSubElement(Individual); 
			} 
			else
			{
				addSubElement(Organisation);
				addSubElement(AcctHolderType);
			}
		}
	}
#endregion 

#region OrganisationParty_Type
	public class OrganisationParty_Type : NoXMLStringer716Indexed
	{
		#region private fields
			private	ResCountryCode _rescountrycode;

			private	IN _in;

			private	TINRus _tinrus;

			private	KPPRus _kpprus;

			private	ConfirmCountryCode _confirmcountrycode;

			private	ReasonCodeEnt _reasoncodeent;

			private	NameRus_OrganisationParty_Type _namerus;

			private	OrgName _name;

			private	Address _address;
		#endregion

		#region Publics
			/// <summary>
			/// This is a lazy iterator: op is read only when the sequence is enumerated, so it
			/// relies on initThis having set op first. The field is reset before each item.
			/// </summary>
			public IEnumerable<ResCountryCode> ResCountryCodes //много
			{
				get
				{

					foreach (var x in op.ResCountryCodes)
					{
						_rescountrycode = null;
						yield return factory<ResCountryCode>(ref _rescountrycode, x);
					}
				}
			}

			public IEnumerable<IN> INs 
			{
				get 
				{
					// Each string s is captured per iteration, so each IN's setIN callback
					// receives its own entry.
					foreach (var s in op.INs)
					{ 
						_in = null;
						yield return factory<IN>(ref _in, Data, () =>
							{
								_in.setIN(s);
							});
					}
				}
			}

			public TINRus TINRus
			{
				get	
				{
					return thenFactory<TINRus>(ref _tinrus, op.TINRus);
				}
			}

			public KPPRus KPPRus
			{
				get	
				{
					return thenFactory<KPPRus>(ref _kpprus, op.KPPRus);
				}
			}

			public ConfirmCountryCode ConfirmCountryCode
			{
				get	
				{
					return thenFactory<ConfirmCountryCode>(ref _confirmcountrycode, op.ConfirmCountryCode);
				}
			}

			public ReasonCodeEnt ReasonCodeEnt
			{
				get	
				{
					return thenFactory<ReasonCodeEnt>(ref _reasoncodeent, op.ReasonCodeEnt);
				}
			}

			public NameRus_OrganisationParty_Type NameRus
			{
				get 
				{
					return factory<NameRus_OrganisationParty_Type>(ref _namerus, op.NameRus);
				}
			} 

			public IEnumerable<OrgName> Names 
			{
				get 
				{
					// Names are built with OrgName.createFormStruct straight from each entry, not
					// through a factory with Data.
					foreach  (var name in op.Names) 
					{
						yield return OrgName.createFormStruct(name); 
					}
				}
			}

			public IEnumerable<Address> Addresses 
			{
				get 
				{
					foreach (var adr in op.Addresses)
					{ 
						_address = null;
						yield return factory<Address>(ref _address, Data, () => 
							{
								_address.setStrAddress(adr);
							});
					}
				}
			}
		#endregion

		/// <summary>
		/// Holds the organisation-party record for this index. It is filled in initThis, and every
		/// property getter above reads it.
		/// </summary>
		ExportData716.strOrganisationParty op;

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			// This must come before the addSubElement calls, because every property and sequence
			// below draws on op.
			op = Data.getOrganisationParty(index);

			addSubElements(ResCountryCodes);
			addSubElements(INs);

			// Whether each optional element is present depends on its string in op: null or ""
			// gives false. The getter is passed as a lambda rather than read here.
			addSubElement(!String.IsNullOrEmpty(op.TINRus), () => TINRus);
			addSubElement(!String.IsNullOrEmpty(op.KPPRus), () => KPPRus);
			addSubElement(!String.IsNullOrEmpty(op.ConfirmCountryCode), () => ConfirmCountryCode);
			addSubElement(!String.IsNullOrEmpty(op.ReasonCodeEnt), () => ReasonCodeEnt);

			addSubElement<NameRus_OrganisationParty_Type>(NameRus);
			addSubElements(Names);
			addSubElements(Addresses);
		}
	}
#endregion 

#region Organisation
	/// <summary>
	/// This is an organisation party with no changes. AccountHolder_Type creates it and sets its
	/// index in the factory callback.
	/// </summary>
	public class Organisation : OrganisationParty_Type
	{}
#endregion 

#region AcctHolderType
	/// <summary>
	/// A text-only element whose content AccountHolder_Type takes from
	/// Data.getAcctHolderType(index).
	/// </summary>
	public class AcctHolderType : TextOnlyStringer
	{}
#endregion 

#endregion classes
}
