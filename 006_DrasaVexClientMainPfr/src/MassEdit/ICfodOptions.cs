using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.MassEdit
{
	/// <summary>What a mass editor prepares once per run and hands to every record.</summary>
	internal interface IPfrMassEditCachedData { }

	internal enum CfodCollisionAction { Replace, AddDuplicate }

	/// <summary>Options of copying sub-documents from another document (CFOD).</summary>
	internal interface ICfodOptions
	{
		DocSlot SrcDoc { get; set; }
		PfrDocContext SrcDocContext { get; set; }
		PfrDocContext DestDocContext { get; set; }
		IReadOnlyList<ISubDocBaseItem> DestSubDocs { get; set; }
		List<ISubDocBaseItem> SrcSubDocs { get; set; }
		CfodCollisionAction CollisionAction { get; set; }
		IMassEditOptions MEOptions { get; set; }
		IPfrMassEditor MassEditor { get; set; }
	}
}
