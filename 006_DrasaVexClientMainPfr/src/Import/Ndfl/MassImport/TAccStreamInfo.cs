/*
 * Describes one reporting set: its taxpayer, up to two receivers, territory codes and an optional
 * parent organisation, stored in public fields. The computed properties below match the grid's
 * column FieldName values in SelectAccStreamForm.
 */
namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport
{
	using System;

	using DrasaVex.CoreLib;
	using DrasaVex.Domain.Enums;

	internal class TAccStreamInfo
	{
		public Guid Id;
		public ReportStreamType AccStreamType;
		public string AccStreamName;
		public string AccStreamFullName;
		public string AccStreamKpp;
		public bool IsArchived;

		public Guid? ReceiverId;
		public StateAgencyType? ReceiverType;
		public string ReceiverCode;

		public Guid? Receiver2Id;
		public StateAgencyType? Receiver2Type;
		public string Receiver2Code;

		public string Oktmo;
		public string Okato;

		public Guid? TpId;
		public PersonNature TpNature;
		public string TpInn;
		public string TpKpp;
		public string TpName;

		public Guid? ParentSubjectId;
		public string ParentInn;
		public string ParentKpp;
		public string ParentName;

		public string ASInn => TpInn;

		public string ASKpp => AccStreamKpp;

		public string ASImns => ImnsCode;

		public string ASName => AccStreamName;

		/// <summary>
		/// Prefers OKTMO and marks an OKATO fallback. For example, an empty Oktmo with Okato "X"
		/// gives "X (ОКАТО)", and both empty give null.
		/// </summary>
		public string ASOktmo
		{
			get
			{
				if (Oktmo.NotNullOrEmpty())
					return Oktmo;
				if (Okato.NotNullOrEmpty())
					return Okato + " (ОКАТО)";
				else 
					return null;
			}
		}

		public string OrgName => TpName;

		/// <summary>
		/// Gives "[inn/kpp] name" when ParentSubjectId is set, otherwise an empty string.
		/// </summary>
		public string ParentOrg => ParentSubjectId.NotNullOrEmpty() ? $"[{ParentInn}/{ParentKpp}] {ParentName}" : "";

		/// <summary>
		/// The first receiver is checked before the second. A null type becomes NoMatter and never
		/// counts as Fns, so the result is null unless a receiver has both an id and the Fns type.
		/// </summary>
		public string ImnsCode
		{
			get
			{
				if (ReceiverId.NotNullOrEmpty() && ReceiverType.Denull(StateAgencyType.NoMatter) == StateAgencyType.Fns)
					return ReceiverCode;
				else if (Receiver2Id.NotNullOrEmpty() && Receiver2Type.Denull(StateAgencyType.NoMatter) == StateAgencyType.Fns)
					return Receiver2Code;
				else
					return null;
			}
		}
	}
}
