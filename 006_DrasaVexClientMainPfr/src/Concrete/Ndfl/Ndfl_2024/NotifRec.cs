/*
 * A child record for one notification document, holding its type, number, issue date and ImnsNum,
 * plus a short type name computed from a dictionary. Each stored property is registered with a
 * label, bound to a keyed cell through a cell rule, and fed to a field hasher.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Crypto;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024 {
	internal class NotifRec : SDChildRecord<NotifRec>, IFieldsHasheable { 
		private EnNdflNotifType fDocType;
		public static OiPropertyInfo<EnNdflNotifType> PDocType;
		private string fNumber;
		public static OiPropertyInfo<string> PNumber;
		private DateTime? fIssueDate;
		public static OiPropertyInfo<DateTime?> PIssueDate;
		private string fImnsNum;
		public static OiPropertyInfo<string> PImnsNum;
		public static OiPropertyInfo<string> PDocTypeShortName;

		/// <summary>
		/// Properties must be registered first, because GetCellRules and BuildDependencies read the
		/// static property fields that these calls fill in.
		/// </summary>
		static NotifRec() {
			PDocType = RegisterProperty(x => x.DocType, "Тип документа");
			PNumber = RegisterProperty(x => x.Number, "Номер документа");
			PIssueDate = RegisterProperty(x => x.IssueDate, "Дата документа");
			PImnsNum = RegisterProperty(x => x.ImnsNum, "Номер ИФНС");
			// This property has no backing field and is flagged read-only and calculable, because
			// its value comes from the DocTypeShortName getter.
			PDocTypeShortName = RegisterProperty(x => x.DocTypeShortName, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Тип документа");
			SetCellRules(GetCellRules());
			BuildDependencies();
		}

		public NotifRec() {
		}

		public EnNdflNotifType DocType {
			get {return GetProperty(PDocType, ref fDocType)	;}
			set {SetProperty(PDocType, ref fDocType, value);}
		}

		public string Number {
			get {return GetProperty(PNumber, ref fNumber)	;}
			set {SetProperty(PNumber, ref fNumber, value);}
		}

		public DateTime? IssueDate {
	get {return GetProperty<DateTime>(PIssueDate, ref fIssueDate)	;}
			set {SetProperty<DateTime>(PIssueDate, ref fIssueDate, value);}
		}

		public string ImnsNum {
			get {return GetProperty(PImnsNum, ref fImnsNum)	;}
			set {SetProperty(PImnsNum, ref fImnsNum, value);}
		}

		/// <summary>
		/// Copies only the four stored values. The short name needs no copy, since it is rebuilt
		/// from DocType.
		/// </summary>
		public NotifRec Duplicate() { 
			return new NotifRec() {
				DocType = this.DocType,
				Number = this.Number,
				IssueDate = this.IssueDate,
				ImnsNum = this.ImnsNum
			}; 
		}

		protected static List<PropertyToCellRule> GetCellRules()
		{
			return new List<PropertyToCellRule>() {
				Rule_Enum<EnNdflNotifType>(PDocType, PfrKey.NdflShNotifDocType, CellRuleOptions.None),
				Rule_String(PNumber, PfrKey.NdflShNotifNumber),
				Rule_Date(PIssueDate, PfrKey.NdflShNotifIssueDate),
				Rule_String(PImnsNum, PfrKey.NdflShNotifImnsNum),
			};
		}
		
		public string DocTypeShortName {
			get {
				// If the dictionary has no entry for the current DocType, the short name is null
				// rather than an exception.
				NdflDicts.NotifDictItem itm = NdflDicts.GetNotifByID(DocType);
				return itm == null ? null : itm.ShortName;
			}
		}

		protected static void BuildDependencies() {
			// Links the calculated short name to DocType as its master property, so a change to
			// the type applies to the name.
			RegisterDependency_OnChangeMasterProperty(PDocTypeShortName, PDocType);
		}

		/// <summary>
		/// Only the four stored fields are hashed. The short name adds nothing, since it follows
		/// from DocType.
		/// </summary>
		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher) {
			aHasher.AddEnum(DocType);
			aHasher.Add(Number);
			aHasher.Add(IssueDate);
			aHasher.Add(ImnsNum);
		}
	}
}
