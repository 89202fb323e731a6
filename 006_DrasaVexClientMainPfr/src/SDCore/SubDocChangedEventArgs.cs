using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Tile;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using System;
using System.Windows.Forms;
using static DrasaVex.Client.Main.Common.Dicts.CountriesDict;
using static DrasaVex.Client.Main.Common.Dicts.LegalFormsDict;
using static DrasaVex.Client.Main.Common.Dicts.RegionsDict;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	#region SubDocChangedEventArgs

	/// <summary>
	/// Event data for a sub-document change. Which of the fields a handler can rely on depends on
	/// ChangeType. The fields are public and mutable, so a handler that writes to them changes what
	/// later handlers of the same event see.
	/// </summary>
	internal class SubDocChangedEventArgs : EventArgs
	{
		public SubDocChangeType ChangeType;
		public long SubDocID;
		public ISDRootRecord Record;
		public PfrSubDocExpressFields ExFields;
		public ISdCellsStorage Storage;
	}
	
	#endregion SubDocChangedEventArgs
}
