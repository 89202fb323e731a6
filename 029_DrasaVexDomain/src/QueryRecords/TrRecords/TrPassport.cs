using System;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Dicts;

namespace DrasaVex.Domain.QueryRecords.TrRecords {

	/// <summary>
	/// Passport record; the type lookup cache is not serialized and is rebuilt on first access
	/// after transfer.
	/// </summary>
	[Serializable]
	public class TrPassport :
		TrRecordBase<TrPassport, Guid>
	{
		#region можно_менять

		public int? PassportTypeId;
		[NonSerialized]
		private CertificateTypesDict fPassportTypes;
		public string Series;
		public string Number;
		public DateTime? IssueDate;
		public string IssueOrg;
		public string IssueOrgCode;

		#endregion

		#region член, производный от Id_

		public CertificateType.Info.CertificateTypeInfo PassportType {
			get { return Stuff.EnsureCreated( ref fPassportTypes ).GetItem(PassportTypeId); }
		}

		#endregion

		/// <summary>
		/// Является ли запись пустой
		/// </summary>
		public override bool IsEmptyRecord() {
			// A type id of 0 counts as unset, same as null, so a record holding only 0 is still
			// empty.
			if( PassportTypeId.HasValue && ( PassportTypeId.Value != 0 ) )
				return false;
			if( Series.NotNullOrEmpty() )
				return false;
			if( Number.NotNullOrEmpty() )
				return false;
			if( IssueDate.HasValue )
				return false;
			if( IssueOrg.NotNullOrEmpty() )
				return false;
			if( IssueOrgCode.NotNullOrEmpty() )
				return false;
			return true;
		}

		/// <summary> Копирует поля из записи-источника </summary>
		/// <param name="aSrc"> запись-источник </param>
		protected override void DoAssignFrom( TrPassport aSrc ) {
			base.DoAssignFrom( aSrc );
			// The field copy is split out so callers can copy values without going through the
			// base assignment.
			CopyFieldsFrom( aSrc );
		}
		/// <summary> Копирует поля из записи-источника </summary>
		/// <param name="aSrc"> запись-источник </param>
		public void CopyFieldsFrom( TrPassport aSrc ) {
			// A null source leaves every field unchanged rather than clearing it.
			if( aSrc != null ) {
				PassportTypeId = aSrc.PassportTypeId;
				Series = aSrc.Series;
				Number = aSrc.Number;
				IssueDate = aSrc.IssueDate;
				IssueOrg = aSrc.IssueOrg;
				IssueOrgCode = aSrc.IssueOrgCode;
			}
		}

		/// <summary> Есть ли в записи значимые различия </summary>
		protected override bool HasChanges( TrPassport aSrc ) {
			// Nullable comparison: null and 0 differ here, although IsEmptyRecord treats both as
			// empty.
			if( PassportTypeId != aSrc.PassportTypeId )
				return true;
			if( Series.AreNotEqual( aSrc.Series ) )
				return true;
			if( Number.AreNotEqual( aSrc.Number ) )
				return true;
			if( IssueDate != aSrc.IssueDate )
				return true;
			if( IssueOrg.AreNotEqual( aSrc.IssueOrg ) )
				return true;
			if( IssueOrgCode.AreNotEqual( aSrc.IssueOrgCode ) )
				return true;

			return false;
		}
		/// <summary> Есть ли в записи значимые различия подзаписей </summary>
		protected override bool DoMarkChangesOnSubRecords( TrPassport aPrev ) {
			return false;
		}
		/// <summary> Устанавливает значение признака "значение изменено" всем полям записи и подзаписей </summary>
		/// <param name="aValue"> выбранное значение признака </param>
		protected override void DoMarkAllChangedOnSubRecords( bool aValue ) {
		}
	}

}
