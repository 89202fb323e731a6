using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using DrasaVex.CoreLib.Meta;

namespace DrasaVex.Domain.QueryRecords.TrRecords
{

/// <summary>
/// Base for records sent between application and server. IsChanged is serialized; the previous-copy
/// stack is not, so change tracking lives only in one process.
/// </summary>
[Serializable] public abstract class TrRecordBase <TRec, TId> : ITrRecord where TRec : TrRecordBase <TRec, TId>, new() where TId : struct
	{
	public TId Id;
	public bool IsChanged; // для транспорта сообщений между приложением и сервером

	bool ITrRecord.IsChanged ()
		{
		return IsChanged;
		}
	bool ITrRecord.IdIsNullOrEmpty ()
		{
		return IdIsNullOrEmpty ();
		}
	bool ITrRecord.IsEmptyRecord ()
		{
		return IsEmptyRecord ();
		}

	public abstract bool IsEmptyRecord ();
	protected abstract bool HasChanges (TRec aSrc);

	protected virtual bool IdIsNullOrEmpty ()
		{
		return TypeStuff <TId>.IsNullOrEmpty (Id);
		}
	protected virtual bool IdsAreEqual (TId aValue1, TId aValue2)
		{
		return EqualityComparer<TId>.Default.Equals (aValue1, aValue2);
		}

	/// <summary>
	/// Stack of earlier copies linked through each copy's own fPrevCopy. Excluded from both binary
	/// and XML serialization.
	/// </summary>
	[NonSerialized]
	[XmlIgnore]
	protected TRec fPrevCopy = null; // кэш предыдущей копии; когда допускается только однократное
		// сравнение (в общем случае - с удалением последней копии из кэша)

	protected virtual void DoAssignFrom (TRec aSrc)
		{
		if (aSrc != null)
			{
			Id = aSrc.Id;
			IsChanged = aSrc.IsChanged;
			}
		}

	/// <summary>
	/// Copies through DoAssignFrom, so only what the overrides assign is copied. The copy does not
	/// inherit the copy stack.
	/// </summary>
	public TRec Duplicate ()
		{
		TRec xRes = new TRec ();
		xRes.DoAssignFrom ((TRec) this);
		return xRes;
		}
	/// <summary>
	/// Returns true when the record must be sent: it changed, it has no id yet (new), or a
	/// sub-record needs sending. IsChanged is reset first, so a stale flag never survives. With
	/// aPrev null there is nothing to compare with: no check runs, and only a record without an id
	/// is sent.
	/// </summary>
	public bool MarkChanges (TRec aPrev)
		{
		bool xNeedForceSend = false;
		IsChanged = false;
		if (aPrev != null && !IdsAreEqual (Id, aPrev.Id))
			{
			IsChanged = true;
			}
		if (aPrev != null && HasChanges (aPrev))
			{
			IsChanged = true;
			}
		if (IsChanged)
			{
			xNeedForceSend = true;
			}
		// A record without an id is always sent even if unchanged, so the server can create it.
		if (IdIsNullOrEmpty ())
			{
			xNeedForceSend = true;
			}
		if (aPrev != null && DoMarkChangesOnSubRecords (aPrev))
			{
			xNeedForceSend = true;
			}
		return xNeedForceSend;
		}

	/// <summary>
	/// Pushes a snapshot. The old top is chained under the new copy, so nested Push/Pop pairs
	/// compare against the matching snapshot.
	/// </summary>
	public void PushCopy ()
		{
		TRec xPrevPrev = fPrevCopy;
		fPrevCopy = Duplicate ();
		fPrevCopy.fPrevCopy = xPrevPrev;
		}
	/// <summary>
	/// Pops the latest snapshot and compares against it. With an empty stack it returns false and
	/// leaves IsChanged untouched.
	/// </summary>
	public bool PopAndMarkChanges ()
		{
		TRec xPrev = Pop ();
		if (xPrev == null)
			{
			return false;
			}
		return MarkChanges (xPrev);
		}
	/// <summary>
	/// Removes the top snapshot; on an empty stack it returns null and changes nothing.
	/// </summary>
	protected TRec Pop ()
		{
		TRec xRes = fPrevCopy;
		if (fPrevCopy != null)
			{
			fPrevCopy = fPrevCopy.fPrevCopy;
			}
		return xRes;
		}

	/// <summary>
	/// Sets the flag on this record and all sub-records without comparing.
	/// </summary>
	public void MarkAllChanged (bool aValue = true)
		{
		IsChanged = aValue;
		DoMarkAllChangedOnSubRecords (aValue);
		}
	protected abstract bool DoMarkChangesOnSubRecords (TRec aPrev);
	protected abstract void DoMarkAllChangedOnSubRecords (bool aValue);
	}

}
