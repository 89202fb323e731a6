/*
 * Serializable struct pairing a reference id with a SubRecordState and, when present, the
 * TrRecordBase record. LoadOnServer, SetAsNull and the CreateNew overloads set all three fields
 * together. MarkChanges and MarkAllChanged pass change tracking to the record only in the Present
 * state. Being a struct, it is copied on assignment, so edits to a copy never reach the original.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib.Meta;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.TrRecords
{

[Serializable] public struct TSubRecordHandler<TRefId, TRec, TRecordId> where TRec : TrRecordBase<TRec, TRecordId>, new() where TRecordId : struct
	{
	public TRefId Id;
	public SubRecordState State;

	public TRec Rec;

	/// <summary>
	/// With aNeedLoad false the state becomes NotLoaded. Otherwise an id that TypeStuff reports as
	/// null or empty gives EmptyOrNull without calling aLoader, and a loader that returns null
	/// gives NotFound.
	/// </summary>
	public void LoadOnServer (
		TRefId aID,
		bool aNeedLoad,
		Func<TRec> aLoader
		)
		{
		Id = aID;
		if (aNeedLoad)
			{
			if (TypeStuff<TRefId>.IsNullOrEmpty (aID))
				{
				Rec = null;
				State = SubRecordState.EmptyOrNull;
				}
			else
				{
				Rec = aLoader ();
				if (Rec == null)
					{
					State = SubRecordState.NotFound; // в принципе - если нет, значит удалилась. Но теоретически это
					} // 
				else //    может быть и ошибкой
					{
					State = SubRecordState.Present;
					}
				}
			}
		else
			{
			Rec = null;
			State = SubRecordState.NotLoaded;
			}
		}
	public void SetAsNull ()
		{
		Id = default (TRefId);
		State = SubRecordState.EmptyOrNull;
		Rec = null;
		}
	public void CreateNew ()
		{
		// A new record takes the default TRecordId, converted by CastTo, as its id.
		Id = CastTo<TRefId>.From (default (TRecordId));
		State = SubRecordState.Present;
		Rec = new TRec ();
		}
	public void CreateNew (
		TRec aNewRecord
		)
		{
		Id = CastTo<TRefId>.From (default (TRecordId));
		State = SubRecordState.Present;
		Rec = aNewRecord;
		}
	/// <summary>
	/// Guarantees a record exists: any state other than Present with a record ends with a fresh
	/// TRec and a reset Id.
	/// </summary>
	public void EnsureCreated ()
		{
		switch (State)
			{
			case SubRecordState.Present:
				if (Rec == null)
					{
					CreateNew ();
					}
				break;

			case SubRecordState.NotLoaded:
			case SubRecordState.EmptyOrNull:
			case SubRecordState.NotFound:
				CreateNew ();
				break;
			}
		}

	public TSubRecordHandler <TRefId, TRec, TRecordId> Duplicate ()
		{
		TSubRecordHandler <TRefId, TRec, TRecordId> xRes = new TSubRecordHandler <TRefId, TRec, TRecordId> ();
		xRes.Id = Id;
		xRes.State = State;
		xRes.Rec = (Rec == null) ? null : Rec.Duplicate (); 
		return xRes;
		}
	/// <summary>
	/// Any change of state since aPrev returns true, whatever the new state is. With equal states,
	/// only Present can return true, and only if both records exist and the record's own
	/// MarkChanges reports a change.
	/// </summary>
	public bool MarkChanges (ref TSubRecordHandler <TRefId, TRec, TRecordId> aPrev)
		{
		bool xNeedForceSend = false;
		if (State == aPrev.State)
			{
			switch (State)
				{
				case SubRecordState.NotLoaded:
					break;

				case SubRecordState.EmptyOrNull:
					break;

				case SubRecordState.NotFound:
					break;

				case SubRecordState.Present:
					if (Rec != null && aPrev.Rec != null && Rec.MarkChanges (aPrev.Rec))
						{
						xNeedForceSend = true;
						}
					break;
				}
			}
		else
			{
			switch (State)
				{
				case SubRecordState.NotLoaded:
					xNeedForceSend = true;
					break;

				case SubRecordState.EmptyOrNull:
					xNeedForceSend = true;
					break;

				case SubRecordState.NotFound:
					xNeedForceSend = true;
					break;

				case SubRecordState.Present:
					xNeedForceSend = true;
					break;
				}
			}
		return xNeedForceSend;
		}
	public void MarkAllChanged (bool aValue)
		{
		if (State == SubRecordState.Present &&
			Rec != null)
			{
			Rec.MarkAllChanged (aValue);
			}
		}
	/// <summary>
	/// Does nothing when the id is unchanged. Otherwise it updates Id and, for a present record,
	/// Rec.Id too, using default when aId is null.
	/// </summary>
	public void Srv_SetReloadedId (
		TRefId aId
		)
		{
		if (!EqualityComparer<TRefId>.Default.Equals (aId, Id))
			{
			Id = aId;
			if (State == SubRecordState.Present &&
				Rec != null)
				{
				if (aId == null)
					{
					Rec.Id = default (TRecordId);
					}
				else
					{
					Rec.Id = CastTo<TRecordId>.From (aId);
					}
				}
			}
		}
	}

}
