namespace DrasaVex.Client.Main.Pfr.Import.Common {
	/// <summary>The import options asked by PfrImportBase2: linking to the person directory, appending to the document.</summary>
	internal static class PfrImportOptionsForm2 {
		internal class Data {
			public bool UseLinking;
			public bool IsAppendingImport;
		}

		public static bool Execute(Data aData) {
			var dData = new PfrImportOptionsForm.Data { RequireLinking = false, AllowAppendingImport = true };
			if (!PfrImportOptionsForm.Execute(dData)) return false;
			aData.UseLinking = dData.UsePersonsDict == ImUsePersonDict.LinkAll;
			aData.IsAppendingImport = dData.IsAppendingImport;
			return true;
		}
	}
}
