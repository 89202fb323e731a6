/*
 * Holds one person sub-document record: the name fields from the base class plus Snils and Inn,
 * each registered as a property with a caption. Storage goes only through express fields. Reading
 * and writing are mirrors: the name fields use base helpers, Snils maps to ExData1 and Inn to
 * ExData2. The hasher receives the five identity fields. Every extra person-link property returns
 * null, so linking can rely only on the name fields, Snils and Inn.
 */
using System;
using System.Collections.Generic;

using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;

using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Interfaces;


namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2016
{
	//========================================
	internal class RootRec : SDRootRecord<RootRec>, IFieldsHasheable, ISDPersonLinkSource, ISDPersonFioSource
	{
		/// <summary>Type of the person sub-documents this record is stored as.</summary>
		public const PfrSubDocType TheSubDocType = PfrSubDocType.SzvMData;

		//========================================
		static RootRec()
		{
			// PSnils and PInn stay null until these lines run, and the property accessors below
			// pass them to GetProperty and SetProperty.
			PSnils = RegisterProperty<string>(x => x.Snils, "СНИЛС");
			PInn = RegisterProperty<string>(x => x.Inn, "ИНН");

			// this block of code MUST BE AFTER ALL PROPERTY REGISTRATIONS
			SetCellRules(GetCellRules());
		}

		//----------------------------------------
		#region property Snils (auto-codegen'ed, no sense to modify!)
		public string Snils
		{
			get
			{
				return GetProperty(PSnils, ref this.fSnils);
			}
			set
			{
				SetProperty(PSnils, ref this.fSnils, value);
			}
		}

		//----------------------------------------
		private string fSnils;

		//----------------------------------------
		public static OiPropertyInfo<string> PSnils;
		#endregion

		//----------------------------------------
		#region property Inn (auto-codegen'ed, no sense to modify!)
		public string Inn
		{
			get
			{
				return GetProperty(PInn, ref this.fInn);
			}
			set
			{
				SetProperty(PInn, ref this.fInn, value);
			}
		}

		//----------------------------------------
		private string fInn;

		//----------------------------------------
		public static OiPropertyInfo<string> PInn;
		#endregion

		//========================================
		protected static List<PropertyToCellRule> GetCellRules()
		{
			// NB! About data type:
			// * strings, bools and all enums - any
			// * any other types - strictly array of bytes with deeper logic at final part of reader/writer class

			return new List<PropertyToCellRule>
			{
			};
		}

		//========================================
		protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields)
		{
			#region your code here
			#endregion

			// The name fields are read first through the base helper, then the two ExData slots.
			ReadFioFieldsFromStorage(aExFields);

			// The slot mapping must match WriteExpressFieldsToStorage, ImplDoc's list columns and
			// ImplSubDoc.FillPerson.
			Snils = aExFields.ExData1;
			Inn = aExFields.ExData2;
		}

		//----------------------------------------
		protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields)
		{
			#region your code here
			#endregion

			WriteFioFieldsToStorage(aExFields);

			// This is the exact inverse of the read, so a record written and read back keeps Snils
			// and Inn in place.
			aExFields.ExData1 = Snils;
			aExFields.ExData2 = Inn;
		}

		//----------------------------------------
		public override string GetInn()
		{
			return Inn;
		}

		//----------------------------------------
		public override string GetSnils()
		{
			return Snils;
		}

		//========================================
		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
		{
			// Fields go in a fixed order, so reordering, adding or removing one changes what the
			// hasher receives.
			aHasher.Add(Surname);
			aHasher.Add(Name);
			aHasher.Add(Patronymic);
			aHasher.Add(Snils);
			aHasher.Add(Inn);
		}

		//----------------------------------------
		DateTime? ISDPersonLinkSource.PersonBirthDate
		{
			get
			{
				// No birth date, passport, resident status or citizenship is stored for this
				// record, so all of these report null.
				return null;
			}
		}

		//----------------------------------------
		int? ISDPersonLinkSource.PersonPassportCertType
		{
			get
			{
				return null;
			}
		}

		//----------------------------------------
		string ISDPersonLinkSource.PersonPassportSeries
		{
			get
			{
				return null;
			}
		}

		//----------------------------------------
		string ISDPersonLinkSource.PersonPassportNumber
		{
			get
			{
				return null;
			}
		}

		//----------------------------------------
		string ISDPersonLinkSource.PersonPassportSeriesAndNumber
		{
			get
			{
				return null;
			}
		}

		//----------------------------------------
		PfrResidentStatus? ISDPersonLinkSource.PersonResidentStatus
		{
			get
			{
				return null;
			}
		}

		//----------------------------------------
		int? ISDPersonLinkSource.PersonCitizenshipID
		{
			get
			{
				return null;
			}
		}

		//========================================
		#region your code here
		#endregion
	}
}
