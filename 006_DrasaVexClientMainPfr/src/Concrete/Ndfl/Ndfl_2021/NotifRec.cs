/*
 * Holds one notification entry (document type, number, issue date and tax office number) as
 * registered properties of a child record, and lets it be copied, linked to Excel cells and fed
 * into a field hasher. The static constructor runs once per type before first use and registers
 * the Excel cell rules and the link from DocType to the calculated short name, so the setup is
 * shared by all instances.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
	/// <summary>
	/// Сведения об уведомлении
	/// </summary>
	internal class NotifRec : SDChildRecord<NotifRec>, IFieldsHasheable
	{
		#region Свойства, видимые в реляционной модели

		/// <summary>
		/// Тип уведомления
		/// </summary>
		public EnNdflNotifType DocType
		{
			get { return GetProperty<EnNdflNotifType>(PDocType, ref fDocType); }
			set { SetProperty<EnNdflNotifType>(PDocType, ref fDocType, value); }
		}
		EnNdflNotifType fDocType;
		public static OiPropertyInfo<EnNdflNotifType> PDocType =
			RegisterProperty<EnNdflNotifType>(x => x.DocType, "Тип документа");



		/// <summary>
		/// Номер уведомления
		/// </summary>
		public string Number
		{
			get { return GetProperty(PNumber, ref fNumber); }
			set { SetProperty(PNumber, ref fNumber, value); }
		}
		string fNumber;
		public static OiPropertyInfo<string> PNumber =
			RegisterProperty<string>(x => x.Number, "Номер документа");



		/// <summary>
		/// Дата выдачи уведомления
		/// </summary>
		public DateTime? IssueDate
		{
			get { return GetProperty<DateTime>(PIssueDate, ref fIssueDate); }
			set { SetProperty<DateTime>(PIssueDate, ref fIssueDate, value); }
		}
		DateTime? fIssueDate;
		public static OiPropertyInfo<DateTime?> PIssueDate =
			RegisterProperty<DateTime?>(x => x.IssueDate, "Дата документа");



		/// <summary>
		/// Номер ИФНС России, выдавшей уведомление
		/// </summary>
		public string ImnsNum
		{
			get { return GetProperty(PImnsNum, ref fImnsNum); }
			set { SetProperty(PImnsNum, ref fImnsNum, value); }
		}
		string fImnsNum;
		public static OiPropertyInfo<string> PImnsNum =
			RegisterProperty<string>(x => x.ImnsNum, "Номер ИФНС");



		#endregion




		#region Вычисляемые свойства, видимые только в представлении

		/// <summary>
		/// Метод дублирует запись
		/// </summary>
		public NotifRec Duplicate()
		{
			// Only the four stored values are set on the copy; DocTypeShortName needs no copying
			// because it is computed from DocType.
			return new NotifRec
			{
				DocType = this.DocType,
				Number = Number,
				IssueDate = IssueDate,
				ImnsNum = ImnsNum,
			};
		}



		/// <summary>
		/// Создает и возвращает правила, позволяющие автоматически 
		/// связать свойства записи с ячейками Excel
		/// </summary>
		protected static List<PropertyToCellRule> GetCellRules()
		{
			// Each rule pairs a property descriptor with a sheet key and a type-specific
			// conversion; the enum rule passes no extra options.
			return new List<PropertyToCellRule>
			{
				Rule_Enum(PDocType, PfrKey.NdflShNotifDocType, CellRuleOptions.None),
				Rule_String(PNumber, PfrKey.NdflShNotifNumber),
				Rule_Date(PIssueDate, PfrKey.NdflShNotifIssueDate),
				Rule_String(PImnsNum, PfrKey.NdflShNotifImnsNum),
			};
		}



		public string DocTypeShortName
		{
			// If the dictionary lookup returns null for the current DocType, the short name is
			// null rather than throwing.
			get { return NdflDicts.GetNotifByID(DocType)?.ShortName; }
		}
		public static OiPropertyInfo<string> PDocTypeShortName =
			RegisterProperty<string>(x => x.DocTypeShortName, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Тип документа");
		#endregion




		#region Связи между свойствами, учитываемые при обработке групповых операций

		static NotifRec()
		{
			// Cell rules are registered before dependencies; both are static, so they apply to
			// every NotifRec.
			SetCellRules(GetCellRules());
			BuildDependencies();
		}



		protected static void BuildDependencies()
		{
			// Registers DocTypeShortName as depending on DocType, so a change to DocType also
			// refreshes the displayed short name.
			RegisterDependency_OnChangeMasterProperty(PDocTypeShortName, PDocType);
		}
		#endregion




		#region IFieldsHasheable

		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
		{
			// The order of these calls determines the hash, so reordering them changes the hash
			// produced for the same data.
			aHasher.AddEnum(DocType);
			aHasher.Add(Number);
			aHasher.Add(IssueDate);
			aHasher.Add(ImnsNum);
		}
		#endregion
	}
}
