/*
 * Describes a notice document for the 2015 personal income tax form: its type, number, issue date
 * and tax office number. It also exposes a read-only short name for the type, looked up in
 * NdflDicts. The four stored values go through the base record's property accessors and map to
 * PfrKey cells, while the short name has neither a field nor a cell rule. The static constructor
 * sets the cell rules first and then links the short name to DocType. Duplicate and AddToHasher
 * cover only the four stored values.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    internal class NotifRec : SDChildRecord<NotifRec>, IFieldsHasheable
    {
        ///<summary>
        /// Тип документа
        ///</summary>
		
		private EnNdflNotifType fDocType;
        public static OiPropertyInfo<EnNdflNotifType> PDocType = RegisterProperty<EnNdflNotifType>(x => x.DocType, "Тип документа");
		///<summary>
		/// Номер документа
		///</summary>
		
		private string fNumber;
        public static OiPropertyInfo<string> PNumber = RegisterProperty<string>(x => x.Number, "Номер документа");
		///<summary>
		/// Дата документа
		///</summary>
		
		private DateTime? fIssueDate;
        public static OiPropertyInfo<DateTime?> PIssueDate = RegisterProperty<DateTime?>(x => x.IssueDate, "Дата документа");
		///<summary>
		/// Номер ИФНС
		///</summary>
		
		private string fImnsNum;
        public static OiPropertyInfo<string> PImnsNum = RegisterProperty<string>(x => x.ImnsNum, "Номер ИФНС");
		
		/// <summary>
		/// This descriptor is flagged read-only and calculable; its value comes from the
		/// DocTypeShortName getter, never from a stored field.
		/// </summary>
		public static OiPropertyInfo<string> PDocTypeShortName = RegisterProperty<string>(x => x.DocTypeShortName, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Тип документа");
		
		static NotifRec()
		{
			SetCellRules(GetCellRules());
			// This runs after the cell rules are set; both steps need the P* descriptors, which
			// the static initializers have created by then.
			BuildDependencies();
		}
		
		///<summary>
        /// Тип документа
        ///</summary>
        public EnNdflNotifType DocType
        {
            get { return GetProperty(PDocType, ref fDocType); }
            set { SetProperty(PDocType, ref fDocType, value); }
        }
        
        ///<summary>
        /// Номер документа
        ///</summary>
        public string Number
        {
            get { return GetProperty(PNumber, ref fNumber); }
            set { SetProperty(PNumber, ref fNumber, value); }
        }
        
        ///<summary>
        /// Дата документа
        ///</summary>
        public DateTime? IssueDate
        {
            get { return GetProperty(PIssueDate, ref fIssueDate); }
            set { SetProperty(PIssueDate, ref fIssueDate, value); }
        }
        
        ///<summary>
        /// Номер ИФНС
        ///</summary>
        public string ImnsNum
        {
            get { return GetProperty(PImnsNum, ref fImnsNum); }
            set { SetProperty(PImnsNum, ref fImnsNum, value); }
        }
        
		
        public NotifRec Duplicate()
		{
			NotifRec rec = new NotifRec
			{
			    DocType = this.DocType,
			    Number = this.Number,
			    IssueDate = this.IssueDate,
			    ImnsNum = this.ImnsNum};
			
            // IssueDate is a nullable value and strings are immutable, so copying the references
            // leaves the two records independent.
            return rec;
		}
		
		protected static List<PropertyToCellRule> GetCellRules()
		{
			return new List<PropertyToCellRule>
			{
				Rule_Enum(PDocType, PfrKey.NdflShNotifDocType),
				Rule_String(PNumber, PfrKey.NdflShNotifNumber),
				Rule_Date(PIssueDate, PfrKey.NdflShNotifIssueDate),
				Rule_String(PImnsNum, PfrKey.NdflShNotifImnsNum),
			};		
		}

        public string DocTypeShortName
		{
			get 
			{
				// The lookup uses the current DocType each time the property is read. A type with
				// no dictionary entry yields null rather than an error.
				var item = NdflDicts.GetNotifByID(DocType);
				return item == null ? null : item.ShortName; 
			}
		}

		protected static void BuildDependencies()
		{
			// Registers PDocTypeShortName as dependent on PDocType, since the short name is
			// derived from the type and has no setter of its own.
			RegisterDependency_OnChangeMasterProperty(PDocTypeShortName, PDocType);
		}

        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
			// DocType goes through AddEnum rather than Add, and the derived short name is left out
			// of the hash because it follows from DocType.
			aHasher.AddEnum(DocType);
			aHasher.Add(Number);
			aHasher.Add(IssueDate);
			aHasher.Add(ImnsNum);
        }
	}		
}
