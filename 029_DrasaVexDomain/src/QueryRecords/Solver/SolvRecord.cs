/*
 * Serializable record of type codes, term, identifiers, counts, signature data and processing
 * flags.
 */
using System;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Solver
{

[Serializable] public class SolvRecord
	{
	public Guid ID;
	public int MainType;
	public int SubType;
	public int BindType;
	public int TermYear;
	public int TermMonth;
	public string Inn;
	public string Kpp;
	public string SID;
	public int UsersCount;
	public int BranchesCount;
	public int ItemsCount;
	public string Anchor;
	public int KeyNum;
	public string Signature;
	public bool DontRemindLater;

	public string UniqueHash;
	public bool IsBad;
	public bool IsDuplicatedOnly;
	public string ErrorMessage;
	public bool SilentDup;

	/// <summary>
	/// Returns true only for MainType Imns or Ind when BranchesCount is above 1 or exactly -1. For
	/// example, Ind with 2 gives true, while Ind with 1 or 0 gives false, and every other MainType
	/// gives false.
	/// </summary>
	public bool IsMultiple ()
		{
		switch ((SolvMainType) MainType)
			{
			case SolvMainType.Imns:
			case SolvMainType.Ind:
				if (BranchesCount > 1 || BranchesCount == -1)
					{
					return true;
					}
				break;
			}
		return false;
		}
	}

}
