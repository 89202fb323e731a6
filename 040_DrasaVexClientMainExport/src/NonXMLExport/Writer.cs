/*
 * Writes one exported document to disk. FileStringer builds the main file and any sub-files. Each
 * file is registered with the ExportedDocument, validated, and then written as a header line from
 * firstRow followed by the lines from Print. The schema name comes from the stringer, or else from
 * the exchange branch of the form's template that covers the document period. A sub-file is
 * written only if the main file succeeded, and the document's IsCompleted ends true only if every
 * file written succeeded.
 */
using System;
using System.IO;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Dicts;

namespace DrasaVex.Client.Main.Export.NonXMLExport{
	public class Writer{
		private readonly DocSlot _docSlot;
		private ExportedDocument _expDocument;
		private string _folder;
		private ExportingParams _expParams;
		private string err_msg;

		private Writer(DocSlot aDoc, string aFolder, ExportingParams aExpParams, ExportedDocument ExpDocument){
			_docSlot = aDoc;
			_folder = aFolder;
			_expDocument = ExpDocument;
			_expParams = aExpParams;
		}

		/// <summary>
		/// The file is registered before validation, so a file that fails the check still appears
		/// in the result with its errors. IsCheckedBySchema always starts false.
		/// </summary>
		private ExportedFile newExportedFile(string fileName, FileType fileType, SchemaCheckMethod schemaCheckMethod, string schemaNane = "") {
			ExportedFile expFile = _expDocument.AddFile(fileType, fileName);
			expFile.IsCheckedBySchema = false;
			expFile.SchemaCheckMethod = schemaCheckMethod;
			expFile.Schema = schemaNane;
			if(string.IsNullOrEmpty(expFile.Schema)) {
				expFile.Schema = findSchema();
			}
			return expFile;
		}

		/// <summary>
		/// A branch matches only when both the begin date and the end date of the document period
		/// fall within the branch's dates.
		/// </summary>
		private bool branchForDocSlotSlot(ExchangeBranch eb)
		{
			if (DrasaVex.CoreLib.Stuff.BetweenDates(_docSlot.Period.BeginDate.Value, eb.StartDate, eb.EndDate))
				return DrasaVex.CoreLib.Stuff.BetweenDates(_docSlot.Period.EndDate.Value, eb.StartDate, eb.EndDate);
			return false;
		}
		
		/// <summary>
		/// Additional branches are tried in list order and the first match wins. Otherwise the
		/// default branch is used, and with no template or no default branch the result is "".
		/// </summary>
		private string findSchema(){
			MainTemplateRecord template = DictsProvider.MainTemplates.GetItem(_docSlot.DocForm.FormNum);
			if (template != null) {
				if (template.AdditionalExchangeBranches != null) {
					foreach (ExchangeBranch eb in template.AdditionalExchangeBranches) {
						if (branchForDocSlotSlot(eb))
							return eb.SchemaName;
					}
				}
				ExchangeBranch defaultBranch = template.DefaultExchangeBranch;
				if (defaultBranch != null) {
					return defaultBranch.SchemaName;
				}
			}
			return string.Empty;
		}

		public void write(){
			FileStringer stringer = FileStringer.getFileStringer(_docSlot, _expParams);
			writeFile(stringer);

			// A failed main file leaves IsCompleted false, and then no sub-file is written.
			if (_expDocument.IsCompleted) {
				bool completed = true;
				foreach (FileStringer subFile in stringer.subFiles) {
					writeFile(subFile);
					completed = completed && _expDocument.IsCompleted;
				}
				// For example, if sub-file A fails and B then succeeds, B sets IsCompleted back to
				// true, but completed is already false, so the document ends as not completed.
				_expDocument.IsCompleted = completed;
			}
		}

		private void writeFile(FileStringer stringer) {
			// Print runs before validation, so the lines are built even when the check then fails.
			var lines = stringer.Print();
			string fileName = Path.Combine(_folder, stringer.FileName);
			FileInfo file = new FileInfo(fileName);
			ExportedFile expFile = newExportedFile(file.FullName, stringer.FileType, stringer.shemaCheckMethod, stringer.SchemaName);
			// On a failed check, no file is created on disk. The file gets err_msg as an error,
			// and both the file and the document are marked incomplete.
			if (!checkBeforeExport(stringer)) {
				expFile.Errors.Add(Enums.ErrorLevel.Error, err_msg, "",ErrorFlags.None, null, 0, 0);
				expFile.IsCompleted = false;
				_expDocument.IsCompleted = false;
				return;
			}

			// FileMode.Create overwrites any existing file with the same name. The encoding comes
			// from the stringer.
			StreamWriter output = new StreamWriter(new FileStream(file.FullName, FileMode.Create), stringer.encoding);
			try {
				output.WriteLine(stringer.firstRow());
				foreach(string l in lines)
					output.WriteLine(l);
				expFile.IsCompleted = true;
				// Each successful file sets the document back to completed; write() keeps a
				// failure recorded by an earlier sub-file.
				_expDocument.IsCompleted = true;
			}
			catch (Exception) {
				if (output != null)
					output.Flush();
				// The error text uses the document caption rather than the exception's message.
				expFile.Errors.Add(Enums.ErrorLevel.Error, "Ошибка при выгрузке документа " + _docSlot.Caption(), "" ,ErrorFlags.None, null, 0, 0);
				_expDocument.IsCompleted = false;
			}
			finally {
				if (output != null)
					output.Close();
			}
		}

		/// <summary>
		/// msg starts as the document caption. validateBeforeExport may replace it through ref, and
		/// the result is kept in err_msg for writeFile to report.
		/// </summary>
		private bool checkBeforeExport(FileStringer stringer) {
			string msg = _docSlot.Caption();
			if (!stringer.validateBeforeExport(ref msg)) {
				err_msg = msg;
				return false;
			}
			return true;
		}

		/// <summary>
		/// The constructor is private, so this is the only way to get a Writer.
		/// </summary>
		public static Writer CreateWriter(DocSlot aDoc, string aFolder, ExportingParams aExpParams, ExportedDocument aResult) {
			return new Writer(aDoc, aFolder, aExpParams, aResult);
		}
	}



}
