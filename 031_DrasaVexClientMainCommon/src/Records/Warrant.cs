/*
 * Presents a warrant as a read-only record keyed by Guid. The static constructor builds one
 * descriptor per property and installs an instance as Provider. Fetch loads the domain WarrantEdit
 * through the CSLA DataPortal and writes each value into the supplied Data under its descriptor.
 * The public getters read those values back through the same descriptors. People, subjects and
 * powers are held only as keys: GetOrigin and GetOwner load a Person on request. The eight subject
 * slots and Powers are sub-records whose ids Fetch stores.
 */
using System;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Warrant.Edit;
using Csla;
using DrasaVex.Client.Main.Common.ExcelExchange;
using DrasaVex.Client.Main.Common.Records.Core;

namespace DrasaVex.Client.Main.Common.Records
{
	public class Warrant
		: RecordBase<Warrant, Guid>, RecordBase<Warrant, Guid>.IDataProvider
	{
	#region Public

		/// <summary>
		/// Filled from the domain SubjectId; GetOwner turns it into a Subject person key.
		/// </summary>
		public Guid OwnerSubjectId { get { return POwnerSubjectId.Get( this ); } }
		public Guid OriginSubjectId { get { return POriginSubjectId.Get( this ); } }

		/// <summary>
		/// Calls Person.LoadRecord on every call, tagging the id as EnPersonOrigin.Subject; nothing
		/// is cached here.
		/// </summary>
		public Person GetOrigin()
		{
			return Person.LoadRecord( 
				new TPersonID( EnPersonOrigin.Subject, OriginSubjectId ) );
		}

		/// <summary>
		/// Same lookup as GetOrigin, but it uses the owner subject id.
		/// </summary>
		public Person GetOwner()
		{
			return Person.LoadRecord( 
				new TPersonID( EnPersonOrigin.Subject, OwnerSubjectId ) );
		}

		public string Caption { get { return PCaption.Get( this ); } }
		public bool AutoCaption { get { return PAutoCaption.Get( this ); } }
		/// <summary>
		/// A string value copied from the domain record; it is separate from the Guid record key
		/// passed to Fetch.
		/// </summary>
		public string WarrantGuid { get { return PWarrantGuid.Get( this ); } }
		public bool IsActive { get { return PIsActive.Get( this ); } }
		public bool ShowInBranch { get { return PShowInBranch.Get( this ); } }
		public string WarrantSeries { get { return PWarrantSeries.Get( this ); } }
		public string WarrantNumber { get { return PWarrantNumber.Get( this ); } }
		/// <summary>
		/// Both dates are nullable and come over from BeginDate and EndDate unchanged.
		/// </summary>
		public DateTime? BegDate { get { return PBegDate.Get( this ); } }
		public DateTime? EndDate { get { return PEndDate.Get( this ); } }
		/// <summary>
		/// The L- and N-prefixed pairs each return the WarrantSubject stored by Fetch under the
		/// matching domain id, after that id has passed through Denull.
		/// </summary>
		public WarrantSubject LRepresent { get { return PLRepresent.Get( this ); } }
		public WarrantSubject NRepresent { get { return PNRepresent.Get( this ); } }
		public WarrantSubject LPrincipal { get { return PLPrincipal.Get( this ); } }
		public WarrantSubject NPrincipal { get { return PNPrincipal.Get( this ); } }
		public WarrantSubject LAgent { get { return PLAgent.Get( this ); } }
		public WarrantSubject NAgent { get { return PNAgent.Get( this ); } }
		public WarrantSubject LWitness { get { return PLWitness.Get( this ); } }
		public WarrantSubject NWitness { get { return PNWitness.Get( this ); } }
		public bool SmartBranchData { get { return PSmartBranchData.Get( this ); } }
		public bool SmartKppSubst { get { return PSmartKppSubst.Get( this ); } }
		public WarrantType WarType { get { return PWarType.Get( this ); } }
		public WarrantPrincipalType PrincipalType { get { return PPrincipalType.Get( this ); } }
		public WarrantAgentType AgentType { get { return PAgentType.Get( this ); } }
		public WarrantWitnessType WitnessType { get { return PWitnessType.Get( this ); } }
		/// <summary>
		/// Keyed by this warrant's own id (see Fetch), so WarrantPowers fetches its place list
		/// using the warrant Guid.
		/// </summary>
		public WarrantPowers Powers { get { return PPowers.Get( this ); } }

		/// <summary>
		/// Joins series and number through Stuff.Combine with a single-space separator, then passes
		/// the result through Stuff.XTrim.
		/// </summary>
		public string SeriesAndNumber()
		{
			return Stuff.XTrim(
				Stuff.Combine( WarrantSeries, " ", WarrantNumber )
			);
		}

		/// <summary>
		/// The two N-prefixed principal kinds give PrivatePerson and the two L-prefixed kinds give
		/// LegalPerson. Every other value, including integers cast in by Fetch that match no
		/// member, gives None.
		/// </summary>
		public PersonNature GetPrincipalNature()
		{
			switch ( this.PrincipalType )
			{
				case WarrantPrincipalType.NGeneralAgent :
				case WarrantPrincipalType.NHolderOfPower :
					return PersonNature.PrivatePerson;

				case WarrantPrincipalType.LGeneralAgent :
				case WarrantPrincipalType.LHolderOfPower :
					return PersonNature.LegalPerson;

				default :
					return PersonNature.None;
			}
		}

		#region IDataProvider implmenenting

		/// <summary>
		/// Receives the record key, fetches WarrantEdit for it and sets every descriptor declared
		/// in the static constructor exactly once. A new property therefore needs a field, a
		/// static-constructor line and a Set here, or its getter has no stored value.
		/// </summary>
		public void Fetch( Guid aID, Data aData )
		{
			// Get DrasaVex.Domain.Warrant.Edit.WarrantEdit
			WarrantEdit Data = DataPortal.Fetch<WarrantEdit>( aID );

			// Domain and record names differ here: SubjectId feeds OwnerSubjectId, and
			// WarrantyNumber below feeds WarrantNumber.
			aData.Set( POwnerSubjectId, Data.SubjectId );
			aData.Set( POriginSubjectId, Data.OriginSubjectId );
			aData.Set( PCaption, Data.Caption );
			aData.Set( PAutoCaption, Data.AutoCaption );
			aData.Set( PWarrantGuid, Data.WarrantGuid );
			aData.Set( PIsActive, Data.IsActive );
			aData.Set( PShowInBranch, Data.ShowInBranch );
			aData.Set( PWarrantSeries, Data.WarrantSeries );
			aData.Set( PWarrantNumber, Data.WarrantyNumber );
			aData.Set( PBegDate, Data.BeginDate );
			aData.Set( PEndDate, Data.EndDate );
			// Sub-record slots store only keys; each nullable domain id goes through Denull before
			// it is stored.
			aData.Set( PLRepresent, Data.RepresentLegalId.Denull() );
			aData.Set( PNRepresent, Data.RepresentPrivateId.Denull() );
			aData.Set( PLPrincipal, Data.PrincipalLegalId.Denull() );
			aData.Set( PNPrincipal, Data.PrincipalPrivateId.Denull() );
			aData.Set( PLAgent, Data.LagentSubjectId.Denull() );
			aData.Set( PNAgent, Data.NagentSubjectId.Denull() );
			aData.Set( PLWitness, Data.LwitnessSubjetId.Denull() );
			aData.Set( PNWitness, Data.NwitnessSubjectId.Denull() );
			aData.Set( PSmartBranchData, Data.SmartBranchData );
			aData.Set( PSmartKppSubst, Data.SmartKppSusbst );
			// Domain values are cast to the enum types. A number with no matching member still
			// casts without error, and later switches send it to their default branches.
			aData.Set( PWarType, (WarrantType)Data.WarrantType );
			aData.Set( PPrincipalType, (WarrantPrincipalType)Data.PrincipalType );
			aData.Set( PAgentType, (WarrantAgentType)Data.AgentType );
			aData.Set( PWitnessType, (WarrantWitnessType)Data.WitnessType );
			// Powers gets the warrant id itself, not a separate powers id.
			aData.Set( PPowers, aID );
		}

		#endregion IDataProvider implmenenting

	#endregion Public

	#region Static ctor

		/// <summary>
		/// Runs once, before the type's first use. It creates each descriptor through
		/// SimpleProperty or SubRecord and assigns Provider last, so all descriptors exist before
		/// that instance is built.
		/// </summary>
		static Warrant()
		{
			POwnerSubjectId = SimpleProperty<Guid>();
			POriginSubjectId = SimpleProperty<Guid>();
			PCaption = SimpleProperty<string>();
			PAutoCaption = SimpleProperty<bool>();
			PWarrantGuid = SimpleProperty<string>();
			PIsActive = SimpleProperty<bool>();
			PShowInBranch = SimpleProperty<bool>();
			PWarrantSeries = SimpleProperty<string>();
			PWarrantNumber = SimpleProperty<string>();
			PBegDate = SimpleProperty<DateTime?>();
			PEndDate = SimpleProperty<DateTime?>();
			PLRepresent = SubRecord<WarrantSubject,Guid>();
			PNRepresent = SubRecord<WarrantSubject,Guid>();
			PLPrincipal = SubRecord<WarrantSubject,Guid>();
			PNPrincipal = SubRecord<WarrantSubject,Guid>();
			PLAgent = SubRecord<WarrantSubject,Guid>();
			PNAgent = SubRecord<WarrantSubject,Guid>();
			PLWitness = SubRecord<WarrantSubject,Guid>();
			PNWitness = SubRecord<WarrantSubject,Guid>();
			PSmartBranchData = SimpleProperty<bool>();
			PSmartKppSubst = SimpleProperty<bool>();
			PWarType = SimpleProperty<WarrantType>();
			PPrincipalType = SimpleProperty<WarrantPrincipalType>();
			PAgentType = SimpleProperty<WarrantAgentType>();
			PWitnessType = SimpleProperty<WarrantWitnessType>();
			PPowers = SubRecord<WarrantPowers,Guid>();

			Provider = new Warrant();
		}

		/// <summary>
		/// Descriptors shared by all Warrant instances. They are assigned only in the static
		/// constructor and serve as the keys for Data.Set in Fetch and for Get in the getters.
		/// </summary>
		static PropertyInfo<Guid> POwnerSubjectId;
		static PropertyInfo<Guid> POriginSubjectId;
		static PropertyInfo<string> PCaption;
		static PropertyInfo<bool> PAutoCaption;
		static PropertyInfo<string> PWarrantGuid;
		static PropertyInfo<bool> PIsActive;
		static PropertyInfo<bool> PShowInBranch;
		static PropertyInfo<string> PWarrantSeries;
		static PropertyInfo<string> PWarrantNumber;
		static PropertyInfo<DateTime?> PBegDate;
		static PropertyInfo<DateTime?> PEndDate;
		/// <summary>
		/// Sub-record descriptors keyed by Guid, matching the ids stored by Fetch.
		/// </summary>
		static SubRecordInfo<WarrantSubject,Guid> PLRepresent;
		static SubRecordInfo<WarrantSubject,Guid> PNRepresent;
		static SubRecordInfo<WarrantSubject,Guid> PLPrincipal;
		static SubRecordInfo<WarrantSubject,Guid> PNPrincipal;
		static SubRecordInfo<WarrantSubject,Guid> PLAgent;
		static SubRecordInfo<WarrantSubject,Guid> PNAgent;
		static SubRecordInfo<WarrantSubject,Guid> PLWitness;
		static SubRecordInfo<WarrantSubject,Guid> PNWitness;
		static PropertyInfo<bool> PSmartBranchData;
		static PropertyInfo<bool> PSmartKppSubst;
		static PropertyInfo<WarrantType> PWarType;
		static PropertyInfo<WarrantPrincipalType> PPrincipalType;
		static PropertyInfo<WarrantAgentType> PAgentType;
		static PropertyInfo<WarrantWitnessType> PWitnessType;
		static SubRecordInfo<WarrantPowers,Guid> PPowers;

	#endregion Static ctor
	}
}
