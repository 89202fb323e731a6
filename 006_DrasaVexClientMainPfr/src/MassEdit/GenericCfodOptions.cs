/*
 * Holds the choices gathered by GenericCfodExecutor.AskForOptions: source and destination
 * contexts, the subdocuments picked, the collision action, and optional mass-edit settings.
 * Execute reads all of these.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.MassEdit
{
	class GenericCfodOptions : ICfodOptions
	{
		public DocSlot SrcDoc { get; set; }
		public PfrDocContext SrcDocContext { get; set; }
		public PfrDocContext DestDocContext { get; set; }
		public IReadOnlyList<ISubDocBaseItem> DestSubDocs { get; set; }

		public List<ISubDocBaseItem> SrcSubDocs { get; set; }
		public CfodCollisionAction CollisionAction { get; set; }
		
		public IMassEditOptions MEOptions { get; set; }
		public IPfrMassEditor MassEditor { get; set; }
	}
}
