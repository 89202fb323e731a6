/*
 * Holds the choices for one EFS copy run. The Is flags select KPR cells and the TD, stage and DSV
 * sections, and FilterEmpty limits copying to subdocs containing a selected section. The
 * properties carry source and destination documents, subdoc lists and collision handling.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Efs
{
	internal class EfsCfodOptions : ICfodOptions
	{
		public bool IsKpr;
		public bool IsTd;
		public bool IsStage;
		public bool IsDsv;
		public bool FilterEmpty;

		#region ICfodOptions Members
		public DocSlot SrcDoc { get; set; }
		public PfrDocContext SrcDocContext { get; set; }
		public PfrDocContext DestDocContext { get; set; }
		public IReadOnlyList<ISubDocBaseItem> DestSubDocs { get; set; }
		public List<ISubDocBaseItem> SrcSubDocs { get; set; }
		public CfodCollisionAction CollisionAction { get; set; }
		public IMassEditOptions MEOptions { get; set; }
		public IPfrMassEditor MassEditor { get; set; }
		#endregion
	}
}
