/*
 * ExconResult collects the files a connector run produced for import, with IsCompleted as a flag
 * its users set. MainFilesToImport filters the same list down to files marked IsMain.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.Domain;
using DrasaVex.Enums;

// Интерфейс программ Excel-коннекторов и Баланс-2Н.
// Классы для передачи результата программы коннектора

namespace DrasaVex.Client.Main.Export.ExcelConnectors
{
	class ExconResult
	{
		private readonly List<ExconFile> fFilesToImport = new List<ExconFile>();
		public bool IsCompleted;

		public IEnumerable<ExconFile> AllFilesToImport()
		{
			// This is the internal list itself, so files added later are visible through it.
			return fFilesToImport;
		}

		public IEnumerable<ExconFile> MainFilesToImport()
		{
			return fFilesToImport.Where(x => x.IsMain);
		}

		
		internal void AddFileToImport(ExconFile aItem)
		{
			fFilesToImport.Add(aItem);
		}
	}

	class ExconFile
	{
		public string FileName;
		public bool IsMain;
		public ExconFileFormat Format;
	}
}
