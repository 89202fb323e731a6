/*
 * Builds an Individual element from one person record, turning each part of the record into child
 * elements. Each concrete subclass loads its record from ExportData716 into _person and then calls
 * the base initThis. The base initThis stops early when the record has no value. Otherwise it adds
 * residence countries, TINs, names, addresses, birth info, Russian TIN, confirming country, reason
 * codes and Russian name, in that order. The collection properties are iterators that build
 * children from _person, with one shared field per child kind as the factory target.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public abstract class PersonParty_Type : NoXMLStringer716Indexed
	{
		protected override string TagName { get { return "Individual"; } }

		/// <summary>
		/// Every property reads this, so a subclass must assign it before base initThis runs.
		/// </summary>
		protected ExportData716.strPerson _person;
		
		#region properties
		ResCountryCode _rescountrycode = null;
		public IEnumerable<ResCountryCode> ResCountryCodes
		{
			get
			{
				foreach (var resCountry in _person.ResCountryCodes)
				{
					// The shared field is reset to null before each factory call, so each item
					// starts from an empty target.
					_rescountrycode = null;
					yield return TextOnlyStringer.factory(ref _rescountrycode, resCountry);
				}
			}
		}

		TIN _tin = null;
		public IEnumerable<TIN> TINS
		{
			get
			{
				foreach (var tin in _person.TINs)
				{
					yield return new TIN(tin);
				}
			}
		}

		Person_Name _name = null;
		public IEnumerable<Person_Name> Name
		{
			get
			{
				foreach (var n in _person.Names)
				{
					// The lambda reads _name when invoked, not when created, so it acts on
					// whatever the factory has stored there; n is captured per iteration of the
					// foreach.
					Action action = () => _name.initNamePerson(n.nameType ,n.name);
					_name = null;
					yield return NoXMLStringer.factory(ref _name, Data, action);
				}
			}
		}

		Address _address = null;
		
		public IEnumerable<Address> Addresses
		{
			get
			{
				foreach (var adr in _person.Addresses)
				{
					Action action = () => _address.setStrAddress(adr);
					_address = null;
					yield return NoXMLStringer.factory(ref _address, Data, action);
				}
			}
		}

		BirthInfo _birthinfo = null;
		public BirthInfo BirthInfo
		{
			get
			{
				// Unlike TINRus and ConfirmCountryCode, this field is not cleared first, so
				// repeated reads pass the existing object to the factory.
				return NoXMLStringer.factory(ref _birthinfo, Data, () => _birthinfo.initByStr(_person.BirthInfo));
			}
		}

		TINRus  _tinrus = null;
		public TINRus TINRus
		{
			get 
			{
				_tinrus = null;
				return TextOnlyStringer.thenFactory(ref _tinrus, _person.TINRus);
			}
		}

		ConfirmCountryCode _confirmcountrycode = null;
		public ConfirmCountryCode ConfirmCountryCode
		{
			get
			{
				_confirmcountrycode = null;
				return TextOnlyStringer.thenFactory(ref _confirmcountrycode, _person.ConfirmCountryCode);
			}
		}

		ReasonCodeInd _reasoncodeind = null;
		public IEnumerable<ReasonCodeInd> ReasonCodeInds
		{
			get
			{
				foreach (var resCode in _person.ReasonCodeInds)
				{
					_reasoncodeind = null;
					// The return value is ignored; the item is read back from the field and
					// yielded only when HasValue is true, so empty reason codes are dropped.
					TextOnlyStringer.thenFactory(ref _reasoncodeind, resCode);
					if (NoXMLStringer.HasValue(_reasoncodeind))
						yield return _reasoncodeind;
				}

			}

		}

		NameRus _namerus = null;
		public NameRus NameRus
		{
			get { return NoXMLStringer.factory(ref _namerus, (ExportData)null, () => _namerus.initByString(_person.NameRus)); }
		}

		
		#endregion 
		/// <summary>
		/// Taken from the record, so an empty record ends initThis right after base initialization
		/// with no children.
		/// </summary>
		public override bool hasValue
		{
			get { return _person.hasValue; }
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			if (!hasValue)
				return;
			addSubElements(ResCountryCodes);
			addSubElements(TINS);
			addSubElements(Name);
			addSubElements(Addresses);
			addSubElement(BirthInfo.hasValue, BirthInfo);
			addSubElement(HasValue(TINRus), TINRus);
			addSubElement(HasValue(ConfirmCountryCode), ConfirmCountryCode);
			addSubElements(ReasonCodeInds);
			addSubElement(NameRus);
		}
	}

	public class ControllingPerson_Individual : PersonParty_Type
	{
		public int rowIndex { get; set; }
		protected override void initThis(ExportData exportData)
		{
			// The controlling person is chosen by both index and rowIndex.
			_person = ((ExportData716)exportData).getCntrlPerson(index, rowIndex);
			base.initThis(exportData);
		}
	}

	public class AccountHolder_Individual : PersonParty_Type
	{
		protected override void initThis(ExportData exportData)
		{
			// The account holder is chosen by index alone.
			_person = ((ExportData716)exportData).getAccHolderPerson(index);
			base.initThis(exportData);
		}

	}

}
