/*
 * Exports documents or runs a format-logical check of them. The caller sets the public options and
 * then calls an Export, Check or Ask method; the Ask methods first gather options through dialogs
 * and show the results afterwards. RunAction makes a fresh ExportResult and builds one parameter
 * set for the whole run. For each document it finds the implementer for the form number, runs it,
 * and can then check the written files by schema. Checks always work in a temporary folder that is
 * deleted at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Raw;
using DrasaVex.Client.Main.Export.SpecialExport;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export
{
	/// <summary>
	/// Export and format-logical check of documents: picks the implementer of the document's form,
	/// runs it and checks the written files against their XSD schemas.
	/// </summary>
	public class Exporter
	{
		/// <summary>
		/// Replaced at the start of every run, so it holds only the last run's outcome.
		/// </summary>
		public ExportResult ExportResult { get; private set; }
		/// <summary>
		/// Has no effect on checks, which CreateParams always runs with schema checking.
		/// </summary>
		public bool CheckSchema = true;
		public SenderProperties Sender;
		public EnImitateSign ImitateSignaturesIfAbsent;
		public bool CollectPostStatistics;
		public bool DontExportAttachedFiles;
		public IProgressBlock ProgressBlock;
		public bool CleanupExportFolder;
		public int? NumSheetCrsExport;
		public bool IsCrsFullExport;
		/// <summary>Whether the written files get a map of their nodes to cells (the results form shows errors by it).</summary>
		public bool BuildFileMap = true;

		/// <summary>The implementers of this assembly in the order they are asked (looked up by name, so a family of
		/// forms whose code is not in the build is just not offered); the first that can export a form does it.</summary>
		private static readonly string[] ImplementerTypeNames =
			{ "SpecialExport.SpecialExportDispatcher", "CustomXmlFormerExport.CustomXmlFormerExport", "NonXMLExport.NonXMLExport", "ExtraImpExp.Export.ExtraExport" };

		/// <summary>
		/// The order is: the named types that exist in this assembly, then the PFR dispatcher if
		/// one can be obtained, and KprExporter last. The sequence is lazy, so FirstOrDefault stops
		/// creating implementers at the first one that accepts the form.
		/// </summary>
		private static IEnumerable<IExportImplementer> Implementers()
		{
			foreach (string name in ImplementerTypeNames)
			{
				var type = typeof(Exporter).Assembly.GetType("DrasaVex.Client.Main.Export." + name);
				// The true argument lets Activator use a non-public constructor.
				if (type != null) yield return (IExportImplementer)Activator.CreateInstance(type, true);
			}
			IExportImplementer pfr = null;
			// Any failure to get the PFR dispatcher is swallowed, and that dispatcher is simply
			// not offered.
			try { pfr = ExternalRefs.GetStaticPfrExportDispatcher(); } catch (Exception) { }
			if (pfr != null) yield return pfr;
			yield return new KprExporter();
		}

		private static IExportImplementer FindImplementer(int aFormNum) =>
			Implementers().FirstOrDefault(x => x.CanExport(aFormNum))?.CreateInstance();

		public static bool CanExportDocument(int aFormNum) => FindImplementer(aFormNum) != null;
		/// <summary>
		/// A form number that is not numeric gives false.
		/// </summary>
		public static bool CanExportDocument(string aFormNum) => int.TryParse(aFormNum, out int n) && CanExportDocument(n);

		public static bool CanCheckDocument(int aFormNum)
		{
			var impl = FindImplementer(aFormNum);
			return impl != null && impl.GetCheckingMethod(aFormNum) != ExporterCheckMethod.CannotCheck;
		}
		public static bool CanCheckDocument(string aFormNum) => int.TryParse(aFormNum, out int n) && CanCheckDocument(n);

		public static string GetVersionStringForExport()
		{
			var asm = System.Reflection.Assembly.GetEntryAssembly() ?? typeof(Exporter).Assembly;
			var v = asm.GetName().Version;
			// Builds the string from the major, minor and build parts only; the revision is
			// dropped.
			return "DrasaVex " + v.Major + "." + v.Minor + "." + v.Build;
		}

		/// <summary>True when the folder holds files an earlier export left (XML, text or archives).</summary>
		public static bool IsFolderContainFilesToCleanup(string aFolder)
		{
			if (aFolder.IsNullOrEmpty() || !Directory.Exists(aFolder)) return false;
			// Looks only at top-level files, and compares extensions in lower case so that ".XML"
			// also counts.
			return Directory.EnumerateFiles(aFolder).Any(f => new[] { ".xml", ".txt", ".zip", ".htm", ".html" }
				.Contains(Path.GetExtension(f).ToLowerInvariant()));
		}

		/// <summary>
		/// Checks always validate by schema. Imitated signatures are used when the option is Yes,
		/// or when it is Default and this is a check. A stub progress block stands in when none was
		/// set, so the value is never null.
		/// </summary>
		private ExportingParams CreateParams(bool aForChecking) => new ExportingParams
		{
			Sender = Sender ?? (aForChecking ? SenderProperties.GetDefaultObjectForChecking() : SenderProperties.GetDefaultObjectForExport()),
			CheckSchema = CheckSchema || aForChecking,
			ImitateSignaturesIfAbsent = ImitateSignaturesIfAbsent == EnImitateSign.Yes || (aForChecking && ImitateSignaturesIfAbsent == EnImitateSign.Default),
			CollectPostStatistics = CollectPostStatistics,
			DontExportAttachedFiles = DontExportAttachedFiles,
			ProgressBlock = ProgressBlock ?? ProgressManager.CreateStubProgressBlock(null),
			IsCrsFullExport = IsCrsFullExport,
			NumSheetCrsExport = NumSheetCrsExport,
			ForChecking = aForChecking
		};

		/// <summary>Exports one document into a folder; false when it has critical errors or was not exported.</summary>
		public bool ExportDocument(Guid aDocID, string aFolder) => RunAction(ExportAction.Export, new[] { aDocID }, aFolder);
		public bool ExportDocument(DocSlot aDoc, string aFolder) => RunAction(ExportAction.Export, new[] { aDoc }, aFolder);

		/// <summary>The format-logical check: exports into a temporary folder and checks by the schemas.</summary>
		public ExportResult CheckDocument(Guid aDocID) { RunAction(ExportAction.Check, new[] { aDocID }, null); return ExportResult; }

		private bool RunAction(ExportAction aAction, IEnumerable<Guid> aDocIDs, string aFolder) =>
			RunAction(aAction, DocSlot.LoadRecords(aDocIDs), aFolder);

		private bool RunAction(ExportAction aAction, IList<DocSlot> docs, string aFolder)
		{
			// Every run starts from an empty result, so results from earlier runs are lost.
			ExportResult = new ExportResult { Action = aAction, ExportFolder = aFolder ?? "", BuildFileMap = BuildFileMap };
			var start = DateTime.Now;
			ExportResult.TaskDocsCount = docs.Count;
			string folder = aFolder;
			// A check gets its own new folder under the temp path. Otherwise, when cleanup is on
			// and any file with a listed extension is present, every top-level file in the export
			// folder is deleted, whatever its extension.
			if (aAction == ExportAction.Check)
			{
				folder = Path.Combine(Path.GetTempPath(), "b2check_" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(folder);
			}
			else if (CleanupExportFolder && IsFolderContainFilesToCleanup(folder))
				foreach (var f in Directory.GetFiles(folder)) File.Delete(f);
			// This also creates the caller's export folder when it does not exist yet.
			if (folder.NotNullOrEmpty()) Directory.CreateDirectory(folder); // the FATCA package exports into a new temporary folder
			// One parameter object serves all documents, so an abort flag set during one document
			// ends the loop.
			var prms = CreateParams(aAction == ExportAction.Check);
			foreach (var doc in docs)
			{
				var res = ExportResult.AddDocument(doc);
				int formNum = doc.DocForm.FormNum;
				var impl = FindImplementer(formNum);
				if (impl == null)
				{
					// A form with no implementer is logged as a critical error for that document,
					// and the run moves on.
					res.CommonErrors.Add(ErrorLevel.Critical, "Выгрузка документов данной отчетной формы (" + formNum + ") не предусмотрена.");
					continue;
				}
				// A critical exception is logged for that document and the loop goes on; a fatal
				// one aborts the whole run.
				try
				{
					if (aAction == ExportAction.Export) impl.ExportDocument(doc, folder, prms, res);
					else impl.CheckDocument(doc, folder, prms, res);
					// A user abort leaves the document without a schema check and without its
					// IsCompleted value.
					if (prms.AbortedByUser) { ExportResult.AbortedByUser = true; break; }
					// Only implementers that report CheckExportedBySchema get their files checked
					// here.
					if (prms.CheckSchema && impl.GetCheckingMethod(formNum) == ExporterCheckMethod.CheckExportedBySchema)
						CheckFilesBySchema(res);
				}
				catch (ExchangeCriticalErrorException e) { res.CommonErrors.Add(ErrorLevel.Critical, e.Message); }
				catch (ExchangeFatalErrorException e) { ExportResult.AbortByFatalError(e.Message); break; }
				// A document counts as completed only when none of its logs holds a critical
				// error.
				res.IsCompleted = !res.HasCriticalError();
			}
			ExportResult.AddTimeElapsed(start, DateTime.Now);
			ExportResult.AddErrorsEpilogue();
			// A failed delete of the temporary folder raises IOException, which is ignored, so the
			// folder can remain.
			if (aAction == ExportAction.Check)
				try { Directory.Delete(folder, true); } catch (IOException) { }
			// For example, a run with one critical error among ten documents returns false, as
			// does any user abort.
			return !ExportResult.AbortedByUser && !ExportResult.HasCriticalErrors();
		}

		/// <summary>Checks each written file by its schema (or schema set); errors go to the file's log.</summary>
		internal static void CheckFilesBySchema(ExportedDocument aDoc)
		{
			string root = TemplateProvider.GetSchemaFilesFolder();
			// Files that are incomplete, already checked or missing on disk are skipped, so
			// calling this again does not check a file twice.
			foreach (var f in aDoc.Files.Where(x => x.IsCompleted && !x.IsCheckedBySchema && File.Exists(x.FileName)))
			{
				try
				{
					// A schema set takes precedence over a single schema; a file with neither
					// stays unchecked.
					if (f.SchemaSet != null && f.SchemaSet.Count > 0)
						SchemaChecker.CheckFileByVsax(f.FileName, f.SchemaSet.Select(s => new SchemaChecker.SchemaItem
						{ TargetNamespace = s.NamespaceUrn, SchemaFileName = Path.Combine(root, s.SchemaFile) }).ToList(), false, f.Errors, f.Map);
					else if (f.Schema.NotNullOrEmpty())
						SchemaChecker.CheckFileByVsax(f.FileName, Path.Combine(root, f.Schema), false, f.Errors, f.Map);
					else continue;
					// Marked only when the checker returns without throwing.
					f.IsCheckedBySchema = true;
				}
				catch (ExchangeCriticalErrorException e) { f.Errors.Add(ErrorLevel.Critical, e.Message); }
			}
		}

		public void AskAndExportDocument(Guid aDocID)
		{
			var doc = DocSlot.LoadRecord(aDocID);
			// Closing the options form without confirming ends the call with nothing exported.
			if (!ExportOneOptionsForm.Execute(doc, out var opts)) return;
			if (!Forms.ExportOptionsUtils.ValidateAndCleanupExportFolder(opts.ExportFolder, opts.CleanupFolder, "Выгрузка документа")) return;
			// The chosen options are stored in this instance's fields and stay in effect for later
			// runs on the same object.
			CheckSchema = opts.CheckSchema;
			Sender = opts.Sender;
			CleanupExportFolder = opts.CleanupFolder;
			ExportDocument(aDocID, opts.ExportFolder);
			ExportOneResultsForm.ExecuteAfterExport(ExportResult);
		}

		public void AskAndExportDocuments(IEnumerable<Guid> aDocIDs)
		{
			var ids = aDocIDs.ToList();
			// A single id uses the one-document dialog and the one-document results form.
			if (ids.Count == 1) { AskAndExportDocument(ids[0]); return; }
			if (!Forms.ExportManyOptionsForm.Execute(DocSlot.LoadRecords(ids), out var opts)) return;
			if (!Forms.ExportOptionsUtils.ValidateAndCleanupExportFolder(opts.ExportFolder, opts.CleanupFolder, "Выгрузка документов")) return;
			// The many-documents dialog sets no sender, so the one already set or the default
			// sender is used.
			CheckSchema = opts.CheckSchema;
			CleanupExportFolder = opts.CleanupFolder;
			RunAction(ExportAction.Export, ids, opts.ExportFolder);
			ExportManyResultsForm.ExecuteAfterExport(ExportResult);
		}

		/// <summary>Export of every document of one period of a report stream.</summary>
		public void AskAndExportPeriod(Guid aAccStreamID, Guid aPeriodID)
		{
			var ids = DrasaVex.Domain.Queries.WcfDocQueries.GetDocsByPeriodAndAccStream_Solo(aAccStreamID, aPeriodID);
			// No documents in the period gives an information message instead of the export
			// dialog.
			if (ids == null || ids.Count == 0) { OiDialogs.InfoMsgBox("В периоде нет документов для выгрузки.", "Выгрузка"); return; }
			AskAndExportDocuments(ids);
		}

		public void CheckDocumentsAndShowResults(IEnumerable<Guid> aDocIDs)
		{
			var ids = aDocIDs.ToList();
			// A check needs no folder because RunAction makes a temporary one.
			RunAction(ExportAction.Check, ids, null);
			if (ids.Count == 1) ExportOneResultsForm.ExecuteAfterCheck(ExportResult);
			else ExportManyResultsForm.ExecuteAfterCheck(ExportResult);
		}

		/// <summary>Trial export to XML from the document editor: any form an exporter handles, with the usual options.</summary>
		public static bool CanPilotExportDocument(DocSlot aDoc) => aDoc != null && CanExportDocument(aDoc.DocForm.FormNum);
		/// <summary>
		/// Uses a new Exporter, so every option starts at its default value.
		/// </summary>
		public static void AskAndPilotExportDocument(Guid aDocID) => new Exporter().AskAndExportDocument(aDocID);

		public static bool CanRawExportDocument(Guid aDocID) => TemplateProvider.CanRawExport(DocSlot.LoadRecord(aDocID).DocForm.FormNum);
		public static bool CanRawExportDocument(string aDocFormNum) => int.TryParse(aDocFormNum, out int num) && TemplateProvider.CanRawExport(num);

		public static void AskAndRawExportDocument(Guid aDocID)
		{
			var doc = DocSlot.LoadRecord(aDocID);
			string fileName = RawExporter.AskFileNameForExport(doc);
			if (fileName.IsNullOrEmpty()) return;
			var raw = new RawExporter();
			if (raw.ExportDocument(doc, fileName)) OiDialogs.InfoMsgBox("Документ выгружен во внутреннем формате в файл " + fileName + ".", "Выгрузка");
			else OiDialogs.ErrorMsgBox(raw.ErrorMessage, "Выгрузка");
		}

		public static bool SilentRawExportDocument(Guid aDocID, string aFileName, out string rErrorText)
		{
			var raw = new RawExporter();
			bool ok = raw.ExportDocument(DocSlot.LoadRecord(aDocID), aFileName);
			// The error text is empty on success.
			rErrorText = ok ? "" : raw.ErrorMessage;
			return ok;
		}

		public static bool CanCreateFatcaConsolidated(IEnumerable<int> aTemplateNums) => SpecialExportDispatcher.CanCreateFatcaConsolidated(aTemplateNums);
		public static Guid? CreateFatcaConsolidatedAndShowResults(IEnumerable<Guid> aDocIDs) => SpecialExportDispatcher.CreateFatcaConsolidatedAndShowResults(aDocIDs);

		/// <summary>What the PFR exporters hand over to write some tags of a KPR export template into their open file.</summary>
		public class ExportSubTagParams
		{
			public DocSlot Doc;
			public ExportingParams ExParams;
			public SenderProperties Sender;
			public ExchangeSubjects Subjects;
			public bool ForChecking;
			public string Folder;
			public IKprCellsStorage CellsStorage;
			public int ExportTemplateNum;
			public List<string> TagsToExport;
			public ExportedFile ResFile;
			public XmlFormer Xml;
			public IProgressBlock ProgressBlock;
			public MainTemplate MainTemplate;
		}

		public static void ExportSubTagsByKprEngine(ExportSubTagParams aParams) => new KprExporter().ExportSubTags(aParams);
	}
}
