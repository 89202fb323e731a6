/*
 * Describes one reporting document as a record whose values are filled in by Fetch from
 * DocumentLightInfo and then read back through descriptors registered in the static constructor.
 * The instance methods build on those values: which signing slots are set, captions and multi-line
 * descriptions, and checks on the agency type of the document form. The static DocsList methods
 * take a set of documents and work out what they share, such as person nature, branch presence,
 * report stream, taxpayer, period or head organization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Common.Records
{
	public class DocSlot : RecordBase<DocSlot, Guid>, RecordBase<DocSlot, Guid>.IDataProvider
	{
		#region boilerplate-code
		#region declarations
		/// <summary>
		/// Each descriptor stands for one stored value; the SubRecord ones hold the key (Guid or
		/// TSignerID) of another record and return that record through Get.
		/// </summary>
		private static readonly SubRecordInfo<DocForm, Guid> PDocForm;
		private static readonly SubRecordInfo<Period, Guid> PPeriod;
		private static readonly SubRecordInfo<ReportStream, Guid> PStream;
		private static readonly PropertyInfo<EnDocStatus> PStatus;
		private static readonly PropertyInfo<DateTime?> PSignDate;
		private static readonly PropertyInfo<bool> PIsBossSigned;
		private static readonly SubRecordInfo<Signer, TSignerID> PBossSigner;
		private static readonly PropertyInfo<bool> PIsAccountantSigned;
		private static readonly SubRecordInfo<Signer, TSignerID> PAccountantSigner;
		private static readonly SubRecordInfo<Warrant, Guid> PAccountantWarrant;
		private static readonly PropertyInfo<bool> PIsEnvoySigned;
		private static readonly SubRecordInfo<Signer, TSignerID> PEnvoySigner;
		private static readonly SubRecordInfo<Warrant, Guid> PEnvoyWarrant;
		private static readonly PropertyInfo<bool> PIsExecutorSigner;
		private static readonly SubRecordInfo<Signer, TSignerID> PExecutorSigner;
		private static readonly PropertyInfo<int> PCorrectionNumber;
		private static readonly PropertyInfo<int> PInstanceNumber;
		private static readonly PropertyInfo<int> PDocNumber;
		private static readonly PropertyInfo<int> PUnit;
		private static readonly PropertyInfo<DateTime?> PRegDate;
		private static readonly PropertyInfo<String> PDbNo;
		private static readonly PropertyInfo<String> PTbNo;
		private static readonly PropertyInfo<String> PDocNote;
		#endregion declarations

		#region static constructor
		/// <summary>
		/// Provider is assigned last, after every descriptor that Fetch writes has been created.
		/// </summary>
		static DocSlot()
		{
			PDocForm = SubRecord<DocForm, Guid>();
			PPeriod = SubRecord<Period, Guid>();
			PStream = SubRecord<ReportStream, Guid>();
			PStatus = SimpleProperty<EnDocStatus>();
			PSignDate = SimpleProperty<DateTime?>();
			PIsBossSigned = SimpleProperty<bool>();
			PBossSigner = SubRecord<Signer, TSignerID>();
			PIsAccountantSigned = SimpleProperty<bool>();
			PAccountantSigner = SubRecord<Signer, TSignerID>();
			PAccountantWarrant = SubRecord<Warrant, Guid>();
			PIsEnvoySigned = SimpleProperty<bool>();
			PEnvoySigner = SubRecord<Signer, TSignerID>();
			PEnvoyWarrant = SubRecord<Warrant, Guid>();
			PIsExecutorSigner = SimpleProperty<bool>();
			PExecutorSigner = SubRecord<Signer, TSignerID>();
			PCorrectionNumber = SimpleProperty<int>();
			PInstanceNumber = SimpleProperty<int>();
			PDocNumber = SimpleProperty<int>();
			PUnit = SimpleProperty<int>();
			PRegDate = SimpleProperty<DateTime?>();
			PDbNo = SimpleProperty<String>();
			PTbNo = SimpleProperty<String>();
			PDocNote = SimpleProperty<String>();
			Provider = new DocSlot();
		}
		#endregion static constructor

		#region constructor
		public DocSlot()
		{
		}
		#endregion constructor

		#region properties
		public DocForm DocForm { get { return PDocForm.Get(this); } }
		/// <summary>Возвращает отчетный период.</summary>
		public Period Period { get { return PPeriod.Get(this); } }
		public ReportStream Stream { get { return PStream.Get(this); } }
		/// <summary>Возвращает состояние документа.</summary>
		public EnDocStatus Status { get { return PStatus.Get(this); } }
		public DateTime? SignDate { get { return PSignDate.Get(this); } }
		public bool IsBossSigned { get { return PIsBossSigned.Get(this); } }
		public Signer BossSigner { get { return PBossSigner.Get(this); } }
		public bool IsAccountantSigned { get { return PIsAccountantSigned.Get(this); } }
		public Signer AccountantSigner { get { return PAccountantSigner.Get(this); } }
		/// <summary>Может выдаваться даже если не IsAccountantSigned.</summary>
		public Warrant AccountantWarrant { get { return PAccountantWarrant.Get(this); } }
		public bool IsEnvoySigned { get { return PIsEnvoySigned.Get(this); } }
		public Signer EnvoySigner { get { return PEnvoySigner.Get(this); } }
		public Warrant EnvoyWarrant { get { return PEnvoyWarrant.Get(this); } }
		public bool IsExecutorSigner { get { return PIsExecutorSigner.Get(this); } }
		public Signer ExecutorSigner { get { return PExecutorSigner.Get(this); } }
		public int CorrectionNumber { get { return PCorrectionNumber.Get(this); } }
		public int InstanceNumber { get { return PInstanceNumber.Get(this); } }
		public int DocNumber { get { return PDocNumber.Get(this); } }
		public int Unit { get { return PUnit.Get(this); } }
		public DateTime? RegDate { get { return PRegDate.Get(this); } }
		public String DbNo { get { return PDbNo.Get(this); } }
		public String TbNo { get { return PTbNo.Get(this); } }
		public String DocNote { get { return PDocNote.Get(this); } }
		#endregion properties

		#region methods
		/// <summary>
		/// If no document exists for aDocId, this returns without setting anything in aData.
		/// Otherwise it copies every field, converting Status to EnDocStatus and Unit to int.
		/// </summary>
		void RecordBase<DocSlot, Guid>.IDataProvider.Fetch(Guid aDocId, RecordBase<DocSlot, Guid>.Data aData)
		{
			DocumentLightInfo doc = DocumentLightInfo.GetDocument(aDocId);
			if (doc == null)
				return;
			// период и комплект отчетности в базе могут и не соотвествовать, так как переносы из комплекта в комплект нарушают это соответствие
			aData.Set(PDocForm, doc.DocFormId);
			aData.Set(PPeriod, doc.PeriodId);
			aData.Set(PStream, doc.ReportStreamId);
			aData.Set(PStatus, (EnDocStatus)doc.Status);
			aData.Set(PSignDate, doc.SignDate);
			aData.Set(PIsBossSigned, doc.IsHeadSign);
			// A signer key is stored for every slot whatever its sign flag says, so Signer(slot)
			// can return a record for an unsigned slot. Signs and IsSigned consult the flag. The
			// envoy slot is the only one given the EnvoySigner origin; the other three use
			// EmployeeSigner.
			aData.Set(PBossSigner, new TSignerID(EnSignerOrigin.EmployeeSigner, doc.HeadSignId.Denull()));
			aData.Set(PIsAccountantSigned, doc.IsAccGeneralSign);
			aData.Set(PAccountantSigner, new TSignerID(EnSignerOrigin.EmployeeSigner, doc.AccGeneralSignId.Denull()));
			aData.Set(PAccountantWarrant, doc.AccGeneralWarrantId.Denull());
			aData.Set(PIsEnvoySigned, doc.IsEnvoySign);
			aData.Set(PEnvoySigner, new TSignerID(EnSignerOrigin.EnvoySigner, doc.EnvoySignId.Denull()));
			aData.Set(PEnvoyWarrant, doc.EnvoyWarrantId.Denull());
			aData.Set(PIsExecutorSigner, doc.IsExecutorSign);
			aData.Set(PExecutorSigner, new TSignerID(EnSignerOrigin.EmployeeSigner, doc.ExecutorSignId.Denull()));
			aData.Set(PCorrectionNumber, doc.CorrectionNumber);
			aData.Set(PInstanceNumber, doc.InstanceNumber);
			aData.Set(PDocNumber, doc.DocNumber);
			aData.Set(PUnit, (int) doc.Unit);
			aData.Set(PRegDate, doc.RegDate);
			aData.Set(PDbNo, doc.DbNo);
			aData.Set(PTbNo, doc.TbNo);
			aData.Set(PDocNote, doc.DocNote);
		}
		#endregion methods
		#endregion boilerplate-code

		#region various methods
		/// <summary>
		/// Returns a list with one item for each slot whose flag is set, in the order Boss,
		/// Accountant, Envoy, Executor. If no flag is set, the list is empty.
		/// </summary>
		public List<SignItem> Signs()
		{
			List<SignItem> rv = new List<SignItem>();

			if (IsBossSigned)
				rv.Add(new SignItem(EnSignSlot.Boss, BossSigner));
			if (IsAccountantSigned)
				rv.Add(new SignItem(EnSignSlot.Accountant, AccountantSigner));
			if (IsEnvoySigned)
				rv.Add(new SignItem(EnSignSlot.Envoy, EnvoySigner));
			if (IsExecutorSigner)
				rv.Add(new SignItem(EnSignSlot.Executor, ExecutorSigner));

			return rv;
		}

		/// <summary>
		/// Any slot value outside the four handled cases is reported as unsigned.
		/// </summary>
		public bool IsSigned(EnSignSlot aSignSlot)
		{
			switch (aSignSlot)
			{
				case EnSignSlot.Boss: return IsBossSigned;
				case EnSignSlot.Accountant: return IsAccountantSigned;
				case EnSignSlot.Envoy: return IsEnvoySigned;
				case EnSignSlot.Executor: return IsExecutorSigner;
				default: return false;
			}
		}

		/// <summary>
		/// Returns the stored signer without checking the slot's sign flag; an unhandled slot gives
		/// null.
		/// </summary>
		public Signer Signer(EnSignSlot aSignSlot)
		{
			switch (aSignSlot)
			{
				case EnSignSlot.Boss: return BossSigner;
				case EnSignSlot.Accountant: return AccountantSigner;
				case EnSignSlot.Envoy: return EnvoySigner;
				case EnSignSlot.Executor: return ExecutorSigner;
				default: return null;
			}
		}

		/// <summary>
		/// Archived is the status that GetDocStatusName labels with DocumentStatus.Corrected.
		/// </summary>
		public bool IsCorrected()
		{
			return Status == EnDocStatus.Archived;
		}

		public bool IsCorrection()
		{
			return CorrectionNumber > 0;
		}

		/// <summary>
		/// Looks up the agency type by the form number of DocForm, so DocForm must be non-null.
		/// </summary>
		public StateAgencyType GetContoraType()
		{
			return DocFormExDict.GetIndDocFormContoraType(this.DocForm.FormNum);
		}

		/// <summary>
		/// The template is looked up by the DocForm ID; CanInstantiate below does the same lookup
		/// and reads a different flag.
		/// </summary>
		public bool CanCorrect()
		{
			return TemplatesDict.GetTemplate(this.DocForm.ID).CanCorrect;
		}

		public bool CanInstantiate()
		{
			return TemplatesDict.GetTemplate(this.DocForm.ID).CanInstantiate;
		}

		/// <summary>
		/// Numbers are added only when the template permits them. For example, NavigatorName "F"
		/// with InstanceNumber 2, CorrectionNumber 1 and both flags allowed gives "F (экз. 2, ут.
		/// 1)". With only the correction allowed it gives "F (ут. 1)", followed by ", " and the
		/// period caption when aNeedPeriod is true.
		/// </summary>
		public string Caption(bool aNeedNumbers = true, bool aNeedPeriod = true)
		{
			string rv = DocForm.NavigatorName;
			if (aNeedNumbers)
			{
				bool corrected = (CorrectionNumber > 0) && CanCorrect();
				bool instanced = (InstanceNumber >= 1) && CanInstantiate();
				if (corrected || instanced)
					rv += $" ({(instanced ? "экз. " + InstanceNumber : null)}{(corrected && instanced ? ", " : null)}{(corrected ? "ут. " + CorrectionNumber : null)})";
			}
			if (aNeedPeriod)
				rv += ", " + Period.Caption();
			return rv;
		}

		/// <summary>
		/// Only a null prefix is replaced with the default, so passing "" drops the prefix. The
		/// result is two lines split by "\n": the caption with numbers and period, then the
		/// taxpayer and report stream.
		/// </summary>
		public string FullDescription(string aPrefix = null)
		{
			string rv = null;

			if (aPrefix == null)
				aPrefix = "Документ: ";
			rv = aPrefix + Caption() + "\n";
			rv += "Налогоплательщик: " + Stream.Sender.Caption() + ", комплект отчетности: " + Stream.Caption();
			return rv;
		}

		/// <summary>
		/// Builds a block in which each line ends with ".\r\n". The KND suffix appears only when
		/// Knd is non-empty, and the instance/correction line uses the same permission rules as
		/// Caption.
		/// </summary>
		public string XxlDescription()
		{
			string rv = null;

			rv = $"Отчетная форма: {DocForm.NavigatorName}{(DocForm.Knd.NotNullOrEmpty() ? $", КНД {DocForm.Knd}" : null)}.\r\n";
			{
				bool corrected = (CorrectionNumber > 0) && CanCorrect();
				bool instanced = (InstanceNumber >= 1) && CanInstantiate();

				if (corrected || instanced)
					rv += $"{Stuff.Combine(instanced ? $"Экземпляр: {InstanceNumber}" : null, ". ", corrected ? $"Уточнение: {CorrectionNumber}" : null)}.\r\n";
			}
			rv += $"Отчетный период: {Period.Caption()}.\r\n";
			{
				// isbranch picks the label of the sender line and also decides whether a
				// head-organization line is added.
				bool isbranch = Stream.Sender.IsBranch();
				rv += $"{(isbranch ? "Обособленное подразделение: " : "Налогоплательщик: ")}{Stream.Sender.Caption()}.\r\n";
				rv += $"Комплект отчетности: {Stream.Caption()}.\r\n";
				// With a null ParentOrg, the ?. expression yields null, which is not equal to
				// false, so the head-organization line is left out.
				if (isbranch && Stream.Sender.ParentOrg?.ID.IsEmpty() == false)
					rv += $"Головная организация: {Stream.Sender.ParentOrg.Caption()}.\r\n";
			}
			return rv;
		}

		/// <summary>
		/// Получить часть идентификатора экземпляра.
		/// </summary>
		/// <returns>Непустая строка, если экземпляр есть или требуется, иначе - пустая строка.</returns>
		public string InstanceCaption()
		{
			// An instance number above 1 is always shown. The number 1 is shown only if the
			// template allows instances, and 0 or less gives "". For example, InstanceNumber 1
			// without CanInstantiate returns "".
			if (InstanceNumber > 1)
				return $"{InstanceNumber}";
			if ((InstanceNumber == 1) && CanInstantiate())
				return $"{InstanceNumber}";
			return "";
		}

		/// <summary>
		/// Получить часть идентификатора уточнения.
		/// </summary>
		/// <returns>Непустая строка, если уточнение задано, иначе - пустая строка.</returns>
		public string CorrectionCaption()
		{
			if (CorrectionNumber > 0)
				return $"{CorrectionNumber}";
			return "";
		}
		#endregion various methods

		#region static methods
		/// <summary>
		/// None has its own text, and the other known statuses reuse DocumentStatus names. An
		/// unlisted value shows its number, for example 9 gives "??? (9)".
		/// </summary>
		public static string GetDocStatusName(EnDocStatus aValue)
		{
			switch (aValue)
			{
				case EnDocStatus.None: return "Не создан";
				case EnDocStatus.InWorking: return EnumUtils<DocumentStatus>.DocumentStatusToStr(DocumentStatus.InProgress);
				case EnDocStatus.Completed: return EnumUtils<DocumentStatus>.DocumentStatusToStr(DocumentStatus.Ready);
				case EnDocStatus.Delivered: return EnumUtils<DocumentStatus>.DocumentStatusToStr(DocumentStatus.Passed);
				case EnDocStatus.Archived: return EnumUtils<DocumentStatus>.DocumentStatusToStr(DocumentStatus.Corrected);
				default: return "??? (" + (int)aValue + ")";
			}
		}

		/// <summary>
		/// The same test as IsSenderInnKppAllowedByDocForm and IsSuitableForIntermediator: the
		/// form's agency type must be Fns.
		/// </summary>
		public bool IsWarrantsAllowedByDocForm()
		{
			return GetContoraType() == StateAgencyType.Fns;
		}

		public bool IsSenderInnKppAllowedByDocForm()
		{
			return GetContoraType() == StateAgencyType.Fns;
		}

		/// <summary>
		/// A document still InWorking never allows warrants. Otherwise it needs an envoy signature
		/// with a non-empty signer ID. DocsList_HasEnvoySigner applies the same test to each
		/// document.
		/// </summary>
		public bool IsWarrantsAllowedBySigners()
		{
			if (this.Status == EnDocStatus.InWorking)
				return false;
			if (IsEnvoySigned)
				return !EnvoySigner.ID.IsEmpty();
			return false;
		}

		/// <summary>
		/// A warrant record whose ID is empty is treated as no warrant, so callers only need to
		/// check for null.
		/// </summary>
		public Warrant SignificalEnvoyWarrant()
		{
			Warrant warrant = this.EnvoyWarrant;
			if ((warrant != null) && warrant.ID.IsEmpty())
				warrant = null;
			return warrant;
		}

		public Image GetImage(EnImageSize aSize, EnImageFlags aFlags = EnImageFlags.None)
		{
			return B2Images.GetDocImage(this.Status, aSize, aFlags);
		}

		public bool IsSuitableForIntermediator()
		{
			return this.GetContoraType() == StateAgencyType.Fns;
		}
		#endregion static methods

		#region DocsList methods
		/// <summary>
		/// Calls LoadRecord once per ID and keeps the input order; ToList runs the loads at once.
		/// </summary>
		public static List<DocSlot> LoadRecords(IEnumerable<Guid> aDocIDs)
		{
			return aDocIDs.Select(x => DocSlot.LoadRecord(x)).ToList();
		}

		/// <summary>
		/// The first document with a known nature sets the result, and a later mismatch returns
		/// Multi at once. Traces: [Private, Legal] gives Multi, [Other, Legal] gives Legal, and
		/// [Legal, Other] gives Multi, because the Other maps to None, which differs from Legal. An
		/// empty sequence gives None.
		/// </summary>
		public static MultiNature DocsList_GetCommonNature(IEnumerable<DocSlot> aDocs)
		{
			MultiNature rv = MultiNature.None;

			MultiNature docsnature = MultiNature.None;
			foreach (DocSlot doc in aDocs)
			{
				switch (doc.Stream.Sender.Nature)
				{
					case PersonNature.LegalPerson:
						docsnature = MultiNature.LegalPerson;
						break;
					case PersonNature.PrivatePerson:
						docsnature = MultiNature.PrivatePerson;
						break;
					default:
						docsnature = MultiNature.None;
						break;
				}

				switch (rv)
				{
					case MultiNature.None:
						rv = docsnature;
						break;
					case MultiNature.LegalPerson:
					case MultiNature.PrivatePerson:
						if (rv != docsnature)
							return MultiNature.Multi;
						break;
				}
			}
			return rv;
		}

		/// <summary>
		/// Counts branch senders against all documents. An empty sequence gives None, 3 of 3 gives
		/// All, and 2 of 3 gives Several.
		/// </summary>
		public static MultiPresence DocsList_HasBranches(IEnumerable<DocSlot> aDocs)
		{
			int numberofbranches = 0;
			int numberofall = 0;

			foreach (DocSlot doc in aDocs)
			{
				numberofall++;
				if (doc.Stream.Sender.IsBranch())
					numberofbranches++;
			}

			if (numberofbranches == 0)
				return MultiPresence.None;
			if (numberofbranches >= numberofall)
				return MultiPresence.All;
			return MultiPresence.Several;
		}

		public static bool DocsList_HasEnvoySigner(IEnumerable<DocSlot> aDocs)
		{
			return aDocs.Any(x => (x.Status != EnDocStatus.InWorking) && x.IsEnvoySigned && !x.EnvoySigner.ID.IsEmpty());
		}

		public static bool DocsList_HasWarrantsAllowed(IEnumerable<DocSlot> aDocs)
		{
			return aDocs.Any(x => x.IsWarrantsAllowedByDocForm());
		}

		public static bool DocsList_HasSuitableForMRI(IEnumerable<DocSlot> aDocs)
		{
			return aDocs.Any(x => x.IsSuitableForIntermediator());
		}

		/// <summary>
		/// Compares each stream ID with the first document's. An empty sequence returns false, and
		/// a single document returns true.
		/// </summary>
		public static bool DocsList_HasCommonAccStream(IEnumerable<DocSlot> aDocs)
		{
			ReportStream streamcommon = null;

			foreach (DocSlot doc in aDocs)
			{
				ReportStream streamcurr = doc.Stream;
				if (streamcommon == null)
					streamcommon = streamcurr;
				else
				{
					if (streamcommon.ID != streamcurr.ID)
						return false;
				}
			}
			return streamcommon != null;
		}

		/// <summary>
		/// Sender IDs are compared with TPersonID.AreEqual. Like the stream check, this returns
		/// false on an empty sequence.
		/// </summary>
		public static bool DocsList_HasCommonTaxpayer(IEnumerable<DocSlot> aDocs)
		{
			Person taxpayer = null;

			foreach (DocSlot doc in aDocs)
			{
				Person tpcurr = doc.Stream.Sender;
				if (taxpayer == null)
					taxpayer = tpcurr;
				else
				{
					if (!TPersonID.AreEqual(taxpayer.ID, tpcurr.ID))
						return false;
				}
			}
			return taxpayer != null;
		}

		/// <summary>
		/// Period IDs are compared with the first one; an empty sequence gives false.
		/// </summary>
		public static bool DocsList_HasCommonPeriod(IEnumerable<DocSlot> aDocs)
		{
			Period period = null;

			foreach (DocSlot doc in aDocs)
			{
				Period periodcurr = doc.Period;
				if (period == null)
					period = periodcurr;
				else
				{
					if (period.ID != periodcurr.ID)
						return false;
				}
			}
			return period != null;
		}

		/// <summary>
		/// A branch counts as its ParentOrg and any other sender counts as itself. A branch and its
		/// head organization therefore form one group and give true.
		/// </summary>
		public static bool DocsList_HasCommonMainOrgGroup(IEnumerable<DocSlot> aDocs)
		{
			Person rv = null;

			foreach (DocSlot doc in aDocs)
			{
				Person current = doc.Stream.Sender.IsBranch() ? doc.Stream.Sender.ParentOrg : doc.Stream.Sender;
				if (rv == null)
					rv = current;
				else
				{
					if (!TPersonID.AreEqual(rv.ID, current.ID))
						return false;
				}
			}
			return rv != null;
		}
		#endregion DocsList methods
	}
}
