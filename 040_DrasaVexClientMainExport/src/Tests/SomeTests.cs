/*
 * Manual diagnostic routines for the client: timing runs for query and CSLA calls, memory-pressure
 * builders, solver and report-stream calls, progress-bar demos, serialization helpers, and a
 * raw-import stress test. Most routines report through debug or info message boxes instead of
 * asserting anything. The import stress test is a chain: AskAndDoRawImportTorture repeats
 * OneStepOfRawImportTorture under a progress block. Each step calls CreateAndRawImportDocument per
 * file, which first runs CreateDocument to delete any matching document and save a fresh one, then
 * runs ImportRawFileToDocument on the reloaded slot. TestProgressBars nests TestAction2 inside
 * TestAction through projected progress ranges.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain;
using DrasaVex.Domain.Document.Edit.Cell;
using DrasaVex.Domain.Document.Edit.Dynamic;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.PfrPerson.Edit;
using DrasaVex.Domain.PfrPerson.Info;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Domain.DocumentLight.Edit;
using System.Threading;
using Csla;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Client.Main.Export.Tests
{
	/// <summary>
	/// Static holder for the diagnostic routines. Only Test and LastError are public, and every
	/// routine works from hard-coded identifiers, file paths and counts.
	/// </summary>
	internal static class SomeTests
	{
		public static string LastError;

		/// <summary>
		/// Высшая точка кривизны.
		/// </summary>
		public static void Test(Guid aDocID)
		{
		}

		private class TestClass
		{
			public string Str;
		}

		/// <summary>
		/// Calls the schema checker's interactive entry point, which chooses and checks a file by
		/// itself. No arguments or results pass through here.
		/// </summary>
		private static void TestAskAndCheckBySchema()
		{
			SchemaChecker.AskAndCheckFileByVsax();
		}

		/// <summary>
		/// Calls GetReportStreamsWithType_Solo once for each of the eleven listed stream types with
		/// the flag false, then again for the same types with the flag true, for 22 calls in total.
		/// The results are discarded, so only exceptions or side effects of the call are
		/// observable.
		/// </summary>
		private static void TestGetReportStreamsWithType()
		{
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.None, false);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.Diadoc, false);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.DiadocWithSigner, false);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.ExAuth, false);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.ExNoAuth, false);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.MailNews, false);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.MailIn, false);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.MailOut, false);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.B2B, false);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.B2BGateway, false);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.B2BGatewayWithSigner, false);

			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.None, true);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.Diadoc, true);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.DiadocWithSigner, true);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.ExAuth, true);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.ExNoAuth, true);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.MailNews, true);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.MailIn, true);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.MailOut, true);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.B2B, true);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.B2BGateway, true);
			WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.B2BGatewayWithSigner, true);
		}

		/// <summary>
		/// Passes the warrant ID to the exporter's check-and-report routine unchanged.
		/// </summary>
		private static void TestCheckWarrant(Guid aID)
		{
			WarrantExporter.CheckWarrantAndShowResults(aID);
		}

		/// <summary>
		/// Passes the warrant ID to the exporter's interactive standalone export unchanged.
		/// </summary>
		private static void TestExportWarrant(Guid aID)
		{
			WarrantExporter.AskAndExportWarrantStandalone(aID);
		}

		/// <summary>
		/// Imports a fixed file into a fixed document ID and then hands the ImportResult to the
		/// results form. Both the document and the path must exist on the machine running it.
		/// </summary>
		private static void TestSilentImport()
		{
			Guid parDocID = new Guid("deadb9c3-de5c-47dc-b2bf-e1ee84df1839");
			string parFileName = @"C:\2\Nds\09\NO_NDS_9910_7725_7701234567770101001_20210827_90fa85ec-ee72-4317-a7aa-3f550e52f5c5.xml";

			ImportResult parResult = Importer.ImportFileToDocument(parDocID, parFileName);
			ImportResultsForm.ExecuteFromNavigator(parResult);
		}

		/// <summary>
		/// Адекватен ли объём трафика?
		/// </summary>
		private static void TestBigListTransport()
		{
			//Filling
			int parCellCount = 1500000;
			// The rows are built in two separate loops: 1,500,000 CellRec items with padded keys,
			// then 10,000 DynamicRec row records. Both are sent together to SampleQuery6.
			int parDynamicRecordCount = 10000;
			// Capacities are passed up front, so neither list has to grow while 1.5 million items
			// are added.
			List<CellRec> parCells = new List<CellRec>(parCellCount);
			List<DynamicRec> parDynamicRecords = new List<DynamicRec>(parDynamicRecordCount);
			for(int i = 0; i < parCellCount; i++) {
				// The key is the index left-padded with '0' to 24 characters. For i = 42 that is
				// 22 zeros followed by "42". Indexes with 24 or more digits would not be padded,
				// but the count here stays far below that.
				CellRec parCell = new CellRec() {Key = i.ToString().PadLeft(24, '0'), Value = @"Тестовое значение ячейки " + i.ToString()};
				parCells.Add(parCell);
			}
			for(int i = 0; i < parDynamicRecordCount; i++) {
				// Every dynamic record sits on the same sheet with sheet number and order 1. The
				// sheet key is "0" + "1" + ten zeros, giving the 12-character "010000000000". Only
				// RowNum and RowOrderNum change, both set to the loop index.
				DynamicRec parDynamicRecord = new DynamicRec() {
					Type = DynamicRecordType.Row,
					SheetKey = @"0" + 1.ToString() + @"0000000000", SheetNum = 1, SheetOrderNum = 1,
					RowKey = @"010001000000", RowNum = i, RowOrderNum = i,
					Name = null
				};
				parDynamicRecords.Add(parDynamicRecord);
			}

			// The box appears after the data is built and before the timed section, so building
			// time is kept out of the Timelapper measurement.
			OiDialogs.DebugMsgBox(@"Built...");

			// Only the SampleQuery6 call runs inside the Timelapper scope, so its disposal ends
			// the measured interval right after the transfer.
			using(new Timelapper()) {
				WcfQuerySamples.SampleQuery6(parCells, parDynamicRecords);
			}
		}

		/// <summary>
		/// Адекватен ли объём трафика? Попроще.
		/// </summary>
		private static void TestBigListTransport2()
		{
			//Filling
			int parCellCount = 1000000;
			// Same shape as TestBigListTransport, but with 1,000,000 cells in OiDataList
			// containers and IsEdited set to 1 on every cell.
			int parDynamicRecordCount = 10000;
			// A collection before allocation and two after building reduce leftover garbage before
			// the timed call. Without them, a collection could fall inside the SampleQuery7
			// measurement.
			System.GC.Collect();
			OiDataList<CellRec> parCells = new OiDataList<CellRec>(parCellCount);
			OiDataList<DynamicRec> parDynamicRecords = new OiDataList<DynamicRec>(parDynamicRecordCount);

			// Cell keys follow the same 24-character zero padding as in TestBigListTransport.
			for(int i = 0; i < parCellCount; i++) {
				parCells.Add(new CellRec() {Key = i.ToString().PadLeft(24, '0'), Value = @"Тестовое значение ячейки " + i.ToString(), IsEdited = 1});
			}
			// The dynamic records share one sheet and one row key and differ only by RowNum and
			// RowOrderNum, both equal to the index.
			for(int i = 0; i < parDynamicRecordCount; i++) {
				parDynamicRecords.Add(new DynamicRec() {
					Type = DynamicRecordType.Row,
					SheetKey = @"0" + 1.ToString() + @"0000000000", SheetNum = 1, SheetOrderNum = 1,
					RowKey = @"010001000000", RowNum = i, RowOrderNum = i,
					Name = null
				});
			}
			System.GC.Collect();
			System.GC.Collect();

			OiDialogs.DebugMsgBox(@"Built...");

			// Only SampleQuery7 is measured; the "Done." box comes after the Timelapper scope
			// closes.
			using(new Timelapper()) {
				WcfQuerySamples.SampleQuery7(parCells, parDynamicRecords);
			}

			OiDialogs.DebugMsgBox(@"Done.");
		}

		/// <summary>
		/// Builds five million AffectedArea objects and keeps them all referenced in one list.
		/// Memory use can then be watched while the final message box is open.
		/// </summary>
		private static void TestAffectedAreaMemoryLeaks()
		{
			//Filling
			int parRecordCount = 5000000;
			// No capacity is given, so the list grows repeatedly while it fills. Growth is part of
			// what this allocation pattern exercises.
			List<AffectedArea> parList = new List<AffectedArea>();

			for(int i = 0; i < parRecordCount; i++) {
				// The argument runs from 1000 up to 1000 + 4,999,999, so no two areas get the same
				// number.
				AffectedArea parAffArea = AffectedArea.NewOneCrsSheetArea(1000 + i);
				parList.Add(parAffArea);
			}

			OiDialogs.DebugMsgBox(@"Done.");
		}

		/// <summary>
		/// Same pattern as TestAffectedAreaMemoryLeaks with plain data: five million single-item
		/// string lists stay referenced until the method returns.
		/// </summary>
		private static void TestMemoryLeaks()
		{
			//Filling
			int parRecordCount = 5000000;
			List<List<string>> parList = new List<List<string>>();

			for(int i = 0; i < parRecordCount; i++) {
				// Each row holds one fresh string built from a fixed prefix and the index, so no
				// two strings are equal.
				List<string> parRow = new List<string>() {@"ControlPersons.CitizenShip." + i.ToString()};
				parList.Add(parRow);
			}

			OiDialogs.DebugMsgBox(@"Done.");
		}

		/// <summary>
		/// Тест запроса Solv-а только для декорации
		/// </summary>
		private static void TestPeriodDeco(Guid aDocID)
		{
			// The slot supplies the stream and period IDs used by the solver request. A document
			// ID that fails to load would stop the method before the solver is called.
			DocSlot parSlot = DocSlot.LoadRecord(aDocID);

			// Caches are invalidated before the request, so the decoration solve runs after that
			// reset rather than with whatever the solver held before.
			SolverEngine.InvalidateSolverCaches();

			SolverRequest parSolver = new SolverRequest();
			// The SolvPower result is kept in a local but not shown. Only exceptions or effects
			// inside the solver are observable.
			SolvPower parResult = parSolver.SolvePeriodForDecoration(parSlot.Stream.ID, parSlot.Period.ID);
		}

		private static void TestFufloAdaptedLics()
		{
			// The return value of GetFufloAdaptedLics is discarded.
			SolverEngine.GetFufloAdaptedLics();
		}

		private static void TestSolver(Guid aDocID)
		{
			// Loads the slot once and reuses its stream, period and form IDs for both solver calls
			// below.
			DocSlot parSlot = DocSlot.LoadRecord(aDocID);

			SolverRequest parSolver = new SolverRequest();
			// Shows the CanCreateDocument result as text first. A separate SolverRequest then
			// performs the decoration solve for the same stream and period.
			OiDialogs.DebugMsgBox(parSolver.CanCreateDocument(parSlot.Stream.ID, parSlot.Period.ID, parSlot.DocForm.ID).ToString());
			{
				// A new SolverRequest is created here instead of reusing parSolver, so the two
				// calls share no request instance.
				SolvPower parResult = new SolverRequest().SolvePeriodForDecoration(parSlot.Stream.ID, parSlot.Period.ID);
				OiDialogs.DebugMsgBox(parResult.ToString());
			}
		}

		private static void TestSolvSharing(Guid aDocID)
		{
			// Stream, period and form IDs come from the loaded slot and are passed to
			// CheckAndRegisterSharing in that order.
			DocSlot parSlot = DocSlot.LoadRecord(aDocID);

			SolverRequest parSolver = new SolverRequest();
			parSolver.CheckAndRegisterSharing(parSlot.Stream.ID, parSlot.Period.ID, parSlot.DocForm.ID);
		}

		private static void TestDbAnchor()
		{
			// Both flags are passed as true. A null or empty result produces no message.
			string parResult = SolverEngine.GetDbAnchor(true, true);
			if(parResult.NotNullOrEmpty()) {
				OiDialogs.DebugMsgBox(parResult);
			}
		}

		/// <summary>
		/// Times plain field writes and reads on a single B2BGLinearStruct instance. The inner loop
		/// runs 20,000 times per repeat for 100 repeats, and no objects are allocated inside the
		/// loops.
		/// </summary>
		private static void TestCslaObjects()
		{
			//Filling
			int parRecordCount = 20000;
			int parRepeatCount = 100;

			B2BGLinearStruct parObject = new B2BGLinearStruct();

			Stopwatch parStopwatch = new Stopwatch();
			parStopwatch.Restart();

			// Each inner pass writes eight numeric fields with offsets 0 to 7000 from the index,
			// plus a string. It then reads all nine back into locals, some of them nullable.
			for(int repeat = 0; repeat < parRepeatCount; repeat++) {
				for(int i = 0; i < parRecordCount; i++) {
					parObject.rowNum = i;
					parObject.colNum = i + 1000;
					parObject.rowId = i + 2000;
					parObject.cellId = i + 3000;
					parObject.childRowNum = i + 4000;
					parObject.childColNum = i + 5000;
					parObject.childRowId = i + 6000;
					parObject.childCellId = i + 7000;

					parObject.cellValue = @"Строка " + (i).ToString();
					int rowNum = parObject.rowNum;
					int colNum = parObject.colNum;
					int? rowId = parObject.rowId;
					long? cellId = parObject.cellId;
					int childRowNum = parObject.childRowNum;
					int childColNum = parObject.childColNum;
					int? childRowId = parObject.childRowId;
					long? childCellId = parObject.childCellId;
					string cellValue = parObject.cellValue;
				}
			}

			// The displayed figure is elapsed milliseconds divided by 100 × 1000 = 100,000. For
			// example, 4000 ms shows as 0.04.
			parStopwatch.Stop();
			long parElapsed = parStopwatch.ElapsedMilliseconds;

			OiDialogs.DebugMsgBox(@"Time per one call: " + ((parElapsed / (double)(parRepeatCount * 1000))).ToString());
		}

		private static void TestBdSerializationTorture()
		{
			//Filling
			int parRecordCount = 20000;
			int parRepeatCount = 100;

			// The first SampleQuery3 call happens before the stopwatch starts, so one-time setup
			// costs stay out of the 100 timed calls.
			var parReportData = SampleQueries.SampleQuery3(parRecordCount);
			Stopwatch parStopwatch = new Stopwatch();
			parStopwatch.Restart();
			for(int repeat = 0; repeat < parRepeatCount; repeat++) {
				parReportData = SampleQueries.SampleQuery3(parRecordCount);
			}

			parStopwatch.Stop();
			long parElapsed = parStopwatch.ElapsedMilliseconds;

			// Uses the same divisor as TestCslaObjects, repeat count times 1000. For 100 repeats
			// and 2500 ms elapsed that gives 2500 / 100,000 = 0.025.
			OiDialogs.DebugMsgBox(@"Time per one call: " + ((parElapsed / (double)(parRepeatCount * 1000))).ToString());
		}

		private static void TestBdSerializationByWcfTorture()
		{
			//Filling
			int parRecordCount = 20000;
			int parRepeatCount = 200;

			// The first _Solo call is an untimed warm-up. The 200 calls after the stopwatch
			// restart are the measured ones.
			IOiBdSerializable<ReportData> parReportData = WcfQuerySamples.SampleQuery3_Solo(
				parRecordCount);
			Stopwatch parStopwatch = new Stopwatch();
			parStopwatch.Restart();
			for(int repeat = 0; repeat < parRepeatCount; repeat++) {
				parReportData = WcfQuerySamples.SampleQuery3_Solo(
					parRecordCount);
			}

			parStopwatch.Stop();
			long parElapsed = parStopwatch.ElapsedMilliseconds;

			// With 200 repeats the divisor is 200,000. For example, 10,000 ms elapsed shows as
			// 0.05.
			OiDialogs.DebugMsgBox(@"Time per one call: " + ((parElapsed / (double)(parRepeatCount * 1000))).ToString());
		}

		private static void TestServerArtificalError()
		{
			// Asks the server-side sample for an error with the text "Test". The returned string
			// is kept in a local that is never shown.
			string parResult = WcfQuerySamples.ArtificalError_Solo("Test");
		}

		private static void TestFindByPassport()
		{
			// Passes a fixed stream ID, name parts, a numeric document type and passport series
			// and number. The found list is not displayed.
			List<TrPfrPerson> parListFound = WcfPfrPersonQueries.FindPfrPersonsByPassport_Solo(new Guid("425CD389-2F47-466D-B083-B93101E27F87"), "ТЕСТОВ@", "ИВАН", "ПЕТРОВИЧ", 91, "1122", "123123");
		}

		private static void TestWcfQueriesConnection()
		{
			// The final string must survive the WCF loop below, because the report text is
			// appended to the last SampleQuery1 reply.
			String parStr = null;
			DateTime parDate = DateTime.Today;
			Guid parGuid = Guid.NewGuid();

			//fill %progress bar%
			WcfQuerySamples.SampleQuery1_Solo("Test string");
			// One WCF and one CSLA call run before the stopwatch starts, so first-connection costs
			// are excluded from both timings.
			SampleQueries.SampleQuery1(1, "2", parGuid, parDate);

			//test
			Stopwatch parStopwatch = new Stopwatch();
			parStopwatch.Restart();

			// A single WcfQuerySamples instance is reused for all 10,000 calls and disposed when
			// the loop ends. Creation and disposal fall inside the WCF timing.
			using(WcfQuerySamples parSampleQuery = new WcfQuerySamples()) {
				//do anything with WCF
				for(int i = 0; i < 10000; i++) {
					parStr = parSampleQuery.SampleQuery1("Test string");
				}
			}

			parStopwatch.Stop();
			long parWcfMilliSec = parStopwatch.ElapsedMilliseconds;

			parStopwatch.Restart();
			// The CSLA loop runs only 1000 times, a tenth of the WCF count. The report therefore
			// scales the two totals separately.
			for(int i = 0; i < 1000; i++) {
				SampleQueries.SampleQuery1(1, "2", parGuid, parDate);
			}

			parStopwatch.Stop();
			long parCslaMilliSec = parStopwatch.ElapsedMilliseconds;

			// Per-call times are totals divided by 10,000 and 1000. The ratio is (Csla ms / Wcf
			// ms) × 10,000 / 1000. For example, Wcf 5000 ms gives 0.5 per call and Csla 2000 ms
			// gives 2 per call, so the ratio is 2000 / 5000 × 10 = 4. A WCF total of 0 ms would
			// make the ratio divide by zero and print as infinity or NaN.
			parStr += "\r\nWcf: " + (parWcfMilliSec / (10000.0)).ToString() +
				"\r\nCsla: " + (parCslaMilliSec / (1000.0)).ToString() +
				"\r\nCsla/Wcf: " + ((double)(parCslaMilliSec) / (double)(parWcfMilliSec) * 10000.0 / 1000.0).ToString() + "\r\n";
			OiDialogs.DebugMsgBox(parStr);
		}

		private static void TestWcfPfrPerson()
		{
			// The first load of a different record comes before the stopwatch, so the timed part
			// covers only the second load, the edit and the save.
			TrPfrPerson parPerson = WcfPfrPersonQueries.LoadPfrPerson_Solo(
				new Guid("CC207EB0-AF1C-45AB-8F71-D41722BAC4A2"), true, true);

			//test
			Stopwatch parStopwatch = new Stopwatch();
			parStopwatch.Restart();

			parPerson = WcfPfrPersonQueries.LoadPfrPerson_Solo(
				new Guid("7531F1A1-40A8-4F4B-8815-AA66B92AD709"), true, true);

			if(parPerson != null) {
				// PushCopy is called before any edit, and PopAndMarkChanges after the edits
				// decides whether a save happens. The two calls must stay around the edits in this
				// order.
				parPerson.PushCopy();

				// BlinkString alternates the surname between having and not having '@' on
				// consecutive runs, so the record differs from its loaded state.
				parPerson.Surname = BlinkString(parPerson.Surname);
				// The passport toggles too: an existing passport is cleared through RefPassport,
				// and a missing one is replaced by a new TrPassport with fixed field values.
				if(parPerson.Passport != null) {
					parPerson.RefPassport.SetAsNull();

				} else {
					parPerson.RefPassport.CreateNew(new TrPassport() {
						PassportTypeId = 17, Series = "01 02", Number = "112233", IssueDate = new DateTime(2001, 6, 29), IssueOrg = "ОВД 22 г. Москвы",
					});
				}

				// Saving happens only when PopAndMarkChanges reports true. Otherwise a "No changes
				// found." box is shown.
				if(parPerson.PopAndMarkChanges()) {
					WcfPfrPersonQueries.SavePfrPerson_Solo(parPerson);
					OiDialogs.DebugMsgBox(@"Saved.");
				} else {
					OiDialogs.DebugMsgBox(@"No changes found.");
				}

			} else {
				OiDialogs.DebugMsgBox(@"Null returned on record load.");
			}

			parStopwatch.Stop();
			long parMilliSec = parStopwatch.ElapsedMilliseconds;
		}

		/// <summary>
		/// Удаляет или внедряет @-символ
		/// </summary>
		private static String BlinkString(String aValue)
		{
			// A null or empty input returns "@". A non-empty string without '@' gets "@" appended,
			// so "ABC" becomes "ABC@". A string that contains '@' is passed to DeleteChar('@').
			if(aValue.IsNullOrEmpty()) {
				return @"@";
			}
			return aValue.IndexOf('@') >= 0 ? aValue.DeleteChar('@') : aValue + @"@";
		}

		private static void TestMassPfrPersons()
		{
			Guid parAccStream = new Guid("AD604621-24DB-40AB-BCF2-2C6CAD1181E2");
			// Fetches the person list for one fixed account stream through the CSLA data portal. A
			// null or empty Items collection ends the method after an "пусто" box.
			PfrPersonsList parList = DataPortal.Fetch<PfrPersonsList>(parAccStream);

			if(parList.Items == null || parList.Items.Count == 0) {
				OiDialogs.DebugMsgBox(@"пусто");
				return;
			}

			//Fire-up
			PfrPersonEdit parPerson = PfrPersonEdit.GetRecord(parList.Items[0].ID);

			Stopwatch parStopwatch = new Stopwatch();
			parStopwatch.Start();

			foreach(PfrPersonsListItem parListItem in parList.Items) {
				parPerson = PfrPersonEdit.GetRecord(parListItem.ID);
			}

			parStopwatch.Stop();

			// The average is total milliseconds over item count. For example, 5000 ms for 2500
			// records reports 2 ms per record. The earlier empty-list check keeps the count above
			// zero here.
			OiDialogs.DebugMsgBox(((double)parStopwatch.ElapsedMilliseconds / (double)parList.Items.Count).ToString() + " ms per record.\r\n" +
				parStopwatch.ElapsedMilliseconds.ToString() + " elapsed,\r\n" +
				parList.Items.Count.ToString() + " records.");
		}

		private static void TestServerTorture()
		{
			// The GUID local is never used inside the progress lambda.
			Guid parGuid = new Guid("425CD389-2F47-466D-B083-B93101E27F87");
			int dCount = 10000;

			Stopwatch dTimer = new Stopwatch();
			//Execute without UI blocking
			ProgressManager.Execute(
				(x) => {
					// The loop does no work except progress updates, so this measures only the
					// loop and the Position setter overhead.
					x.SetAppearance(true, 1, 0);
					dTimer.Restart();

					for(int i = 0; i < dCount; i++) {
						// Position is set only when i is a multiple of 100: 100 times for i = 0,
						// 100, ..., 9900, ending at 0.99. It never reaches 1.0 inside the loop.
						if(i % 100 == 0) x.Position = (double)i / (double)dCount;
					}

					dTimer.Stop();
					return;
				},
				@"Работаю ..."
			);

			//Test execution results
			OiDialogs.InfoMsgBox(dTimer.ElapsedMilliseconds.ToString());
		}

		/// <summary>
		/// Same structure as TestServerTorture, but each of the 10,000 iterations also makes a CSLA
		/// SampleQuery1 call with a new GUID and the current time.
		/// </summary>
		private static void TestServerTorture2()
		{
			Guid parGuid = new Guid("425CD389-2F47-466D-B083-B93101E27F87");
			int dCount = 10000;

			Stopwatch dTimer = new Stopwatch();
			//Execute without UI blocking
			ProgressManager.Execute(
				(x) => {
					x.SetAppearance(true, 1, 0);
					dTimer.Restart();

					for(int i = 0; i < dCount; i++) {
						// The call sits before the progress update, so every iteration includes
						// one round of the query, and updates still happen every 100 iterations.
						SampleQueries.SampleQuery1(1, "2", Guid.NewGuid(), DateTime.Now);
						if(i % 100 == 0) x.Position = (double)i / (double)dCount;
					}

					dTimer.Stop();
					return;
				},
				@"Работаю ..."
			);

			//Test execution results
			OiDialogs.InfoMsgBox(dTimer.ElapsedMilliseconds.ToString());
		}

		private static String SampleQuery1AtLocal(int aID, String aStr, Guid aGuid, DateTime? aDate)
		{
			// A null date prints as "null". For (1, "2", g, null) the result is "Hello from
			// SampleQuery1. Arguments: 1, 2, " followed by g's text, ", null".
			return @"Hello from SampleQuery1. Arguments: " + aID.ToString() + @", " + aStr + @", " + aGuid.ToString() + @", " + (aDate.HasValue ? aDate.Value.ToString() : @"null");
		}

		private static void TestProgressBars()
		{
			//Execute without UI blocking
			ProgressManager.Execute(
				(x) => {
					// The lambda only forwards its progress block to TestAction, which does the
					// staged work.
					TestAction(x);
					return;
				},
				@"Работаю ..."
			);
		}

		private static void TestAction(IProgressBlock aProgress)
		{
			// Caption and subcaption are set before the first one-second pause, so the initial
			// stage is labeled while it runs.
			aProgress.SetAppearance(true, 1, 1);
			aProgress.Caption = @"Работа - 1";
			aProgress.SubCaption = @"Легкий этап";
			WorkHard(1000);

			// Position moves in eighths from 0 to 0.875. Because i < 8, rem equals i, so only i =
			// 2 and i = 5 run the nested action. Those steps map TestAction2 into the ranges
			// 0.25–0.375 and 0.625–0.75. The other six steps just sleep 300 ms.
			for(int i = 0; i < 8; i++) {
				aProgress.Position = i / 8.0;
				int rem = i % 8;
				if(rem == 2 || rem == 5) {
					aProgress.ExecuteProjected(
						(x) => {
							TestAction2(x);
							return;
						}, i / 8.0, (i + 1) / 8.0, ProjectedCaption.CaptionToSubCaption_IgnoreSubCaption
					);
				} else {
					WorkHard(300);
				}
			}
		}

		private static void TestAction2(IProgressBlock aProgress)
		{
			aProgress.SetAppearance(true, 1, 1);
			aProgress.Caption = @"Работа (2)";
			// Runs ten 300 ms steps with positions 0.0 to 0.9. When called through
			// ExecuteProjected, these positions fall inside the outer range chosen by TestAction.
			for(int i = 0; i < 10; i++) {
				aProgress.SubCaption = @"Этап " + i.ToString();
				aProgress.Position = i / 10.0;
				WorkHard(300);
			}
		}

		private static void WorkHard(int aMilliseconds)
		{
			// Blocks the calling thread, so it stands in for real work only when run inside a
			// progress block off the UI thread.
			Thread.Sleep(aMilliseconds);
		}

		private static void TestLoadDocs()
		{
			Stopwatch parStopwatch = new Stopwatch();
			DocSlot parDoc;
			object parKnd;

			// Only the first entry of the list is loaded. Because GetTestDocIDs reverses its list,
			// that is the last ID written there.
			List<Guid> parDocIDs = SomeTests.GetTestDocIDs();

			parStopwatch.Restart();
			// The first load is timed on its own and the same ID is loaded again next, so the two
			// boxes show a first load and a repeat load.
			parDoc = DocSlot.LoadRecord(parDocIDs[0]);
			parKnd = parDoc.DocForm.Knd;
			parStopwatch.Stop();

			long parCount1 = parStopwatch.ElapsedMilliseconds;
			OiDialogs.InfoMsgBox(parCount1.ToString());

			parStopwatch.Restart();
			parDoc = DocSlot.LoadRecord(parDocIDs[0]);
			parKnd = parDoc.DocForm.Knd;
			parStopwatch.Stop();

			long parCount2 = parStopwatch.ElapsedMilliseconds;
			OiDialogs.InfoMsgBox(parCount2.ToString());

			// Reads Knd 1000 times on the already loaded slot, measuring only property access with
			// no loading.
			parStopwatch.Restart();
			for(int i = 0; i < 1000; i++) {
				parKnd = parDoc.DocForm.Knd;
			}
			parStopwatch.Stop();

			long parCount11 = parStopwatch.ElapsedMilliseconds;
			OiDialogs.InfoMsgBox(parCount11.ToString());

			parStopwatch.Restart();
			// Times 100 load-and-read pairs of the same document. The fourth box shows the total,
			// not a per-load figure.
			for(int i = 0; i < 100; i++) {
				parDoc = DocSlot.LoadRecord(parDocIDs[0]);
				parKnd = parDoc.DocForm.Knd;
			}
			parStopwatch.Stop();

			OiDialogs.InfoMsgBox(parStopwatch.ElapsedMilliseconds.ToString());

		}

		private static List<Guid> GetTestDocIDs()
		{
			// A fixed list of document IDs. The order matters only because the list is reversed
			// before returning.
			List<Guid> result =
				new List<Guid>() {
					new Guid(@"D04C04CB-773D-470A-88FA-042B6A553399"), new Guid(@"F1ABF8A8-A131-4BDE-8105-12232CAE6EC1"), new Guid(@"D32C59F8-A846-4325-BC67-12847975C84B"),
					new Guid(@"209EC2F1-BCFE-4F4D-B6B0-1396670C9671"), new Guid(@"C8BB9B4D-E4EF-467A-90DC-14A453D919DE"), new Guid(@"0B02ED53-34B0-4B06-B15C-16C17E5EEB1C"),
					new Guid(@"F02B698B-8D6E-4046-89A3-17FBE5B0DA44"), new Guid(@"AE3CAB39-3E8F-490C-BA42-1934CD67C287"), new Guid(@"B382D3B5-E273-40BF-A2F9-1F0604A05FBD"),
					new Guid(@"AF59C79C-9A4C-47F3-927B-1FFC4B1BA086"), new Guid(@"0D1DFCAF-6D33-444D-9B77-22589DA0DBEA"), new Guid(@"2A1F9979-4CF1-41EF-8F82-2287BC0ED39D"),
					new Guid(@"551CBAC7-0C62-4F73-8ADC-262D347ABD18"), new Guid(@"328F4F0E-7E0C-4E53-BA9F-28670364AA5F"), new Guid(@"91936491-F12A-4512-B327-28853F8574A7"),
					new Guid(@"9D7C50E8-CF72-42CE-9F54-2B737AA5BF04"), new Guid(@"D22FD74C-8A48-4A5C-8BDE-2DA9CE1128AB"), new Guid(@"A04AAA08-82AF-4F53-846C-337E221FE664"),
					new Guid(@"85BF7994-5DBB-456A-9D3C-33DBC42C9858"), new Guid(@"D97106CA-A763-4057-8CC6-386C6CCA6D4C"), new Guid(@"742DEE5D-DFE3-4D9F-AD91-38F4A6948804"),
					new Guid(@"81381BD1-36A3-48DF-BD7F-3907DFA705BD"), new Guid(@"D61B35E1-BE54-40A1-8B6B-3B90EAC6E670"), new Guid(@"0F8A45B4-5F28-4536-AC34-3CE94B8EA48E"),
					new Guid(@"635FC119-F9A0-49E8-97EE-3D20AE2578C0"), new Guid(@"CBBCA7ED-F09E-4743-AD95-3DA81A8F4024"), new Guid(@"F7FCFB22-AA61-4EB7-9909-3DD399ED0B03"),
					new Guid(@"FFDB52C7-BF01-41E5-867A-3E2180AE49EE"), new Guid(@"84A0F94C-60B9-4FC2-AA36-40F1FADE9C36"), new Guid(@"314C88CD-572F-4258-9B51-411E3355045E"),
					new Guid(@"2E2F46C8-109F-4D17-A6C9-4191FFA2F309"), new Guid(@"A6A11D1D-0040-408C-8B39-427B5D5A4F94"), new Guid(@"C8B48FD7-2941-471C-9147-435F611AA6DE"),
					new Guid(@"3DEC4199-41D0-4AB3-BA05-45EE4DC4E04F"), new Guid(@"282E9145-1248-492F-8886-47CA3DCFD92B"), new Guid(@"DDB513A0-C0EE-4DFE-B149-4ECEF093387B"),
					new Guid(@"6A2AFF62-E59F-48DB-B742-54308EE16C6D"), new Guid(@"159B48B1-1E16-4569-AA37-548C94994815"), new Guid(@"E9159C91-E7EF-4701-B6F5-5492AC15AB8E"),
					new Guid(@"8FC543CF-B969-4F7D-A718-575C8F9487D2"), new Guid(@"3605A145-97C8-4374-B5AE-5C86C3281F84"), new Guid(@"FA4CBD7D-19B6-4D09-B75E-5FA7F86883CB"),
					new Guid(@"D27299F2-5C0B-4C80-BF89-64744B070288"), new Guid(@"5BA3AEAB-C1C7-4932-9D86-651D72F4A596"), new Guid(@"E774E699-480F-4EC4-BA7E-664B4203A815"),
					new Guid(@"70E566C7-7A5B-4586-9456-686560A9402B"), new Guid(@"C20DECB3-EF91-43CA-919F-6A298FBAA8D7"), new Guid(@"0702598C-BA30-4A23-B6B2-6BEB4F226CF9"),
					new Guid(@"D13FD461-9850-4123-B6C2-6C727E94E8A0"), new Guid(@"0E163596-861B-4304-93A7-6F9FEA828C9F"), new Guid(@"82705D70-C370-443D-B66A-707025A94A1E"),
					new Guid(@"090B5C18-A0EA-4E36-9C43-71FC392AAED4"), new Guid(@"31490DF9-69AE-46B1-A737-71FF23897180"), new Guid(@"F9870882-3D9F-4394-A8E0-72A2A508CAC4"),
					new Guid(@"BBC32F3E-CF02-41B0-B983-73292F20AF72"), new Guid(@"6488D432-D67C-4DA0-A784-75403D09BAF0"), new Guid(@"A78D618E-CEBD-4C0A-841F-780AE44293EF"),
					new Guid(@"DACC1B4C-778C-4B3F-8568-7A9578834A49"), new Guid(@"FE931F51-AB18-4711-83E1-7EE17BB47369"), new Guid(@"71D25F9D-82E4-4B2C-8C86-7EF3798A2DC6"),
					new Guid(@"B18AAF6A-5FBD-47CD-BE7B-8177885881FF"), new Guid(@"F9C1EF53-8CD5-479E-901F-81DB2F49390A"), new Guid(@"97A763C1-303E-467B-AA02-81DFAAE6BEAA"),
					new Guid(@"04C31493-722A-490C-8141-822EB5EA33D9"), new Guid(@"8711883E-B9E7-4580-B62E-82D6A47C856C"), new Guid(@"60351A01-C047-42ED-A610-83EE11C87BE3"),
					new Guid(@"F1A6C12A-3A8B-48D4-B62B-860649F048F1"), new Guid(@"83A29F38-7D8C-4C4E-B271-87DA3005A002"), new Guid(@"794F0F7D-39F5-4B1F-839B-896F463A62CB"),
					new Guid(@"FBE575CE-0960-488D-8A7B-8AF19BA683C2"), new Guid(@"903E195C-6831-418C-927A-8CA9EC982C58"), new Guid(@"42BD50A6-41DC-4DFB-8462-8E263AE3CB38"),
					new Guid(@"841957DA-ED7C-4436-8894-8EE2ADEBFC9D"), new Guid(@"B16102D5-4835-4DD1-A528-90C3C618613F"), new Guid(@"71E8279C-C630-4210-A302-92578094F49C"),
					new Guid(@"A123C9DE-9085-4EEB-97EC-92FFE9C595A9"), new Guid(@"9E365632-5F60-4109-BD1D-934187AC1FE5"), new Guid(@"A8CB5599-22A3-48D3-BEFC-9456F95DE50E"),
					new Guid(@"340D9B71-6828-4555-A27B-95BC0D86F0C7"), new Guid(@"47A9C456-DDE6-45EC-ACDB-983066EF9255"), new Guid(@"DF17DFBB-9963-4F2F-A1DA-992EA2896591"),
					new Guid(@"D04619A1-D8FE-4ABB-8C01-99C2D573F508"), new Guid(@"6083CF7B-198A-4163-9426-9A58FB3F1B3C"), new Guid(@"B448AAFB-ADA0-4DEF-8B4F-9D40F9CE457E"),
					new Guid(@"A45981BC-8195-434A-959D-A18DC61295A6"), new Guid(@"074CD5BE-AEAD-41B6-A9BD-A4956F3170D5"), new Guid(@"63DFE7C0-7C56-4789-9FF5-A74CA4CD38BD"),
					new Guid(@"BA960405-4299-4B59-9129-A85D930D3D18"), new Guid(@"15911437-505A-41C8-9BE9-AD357D95D6E6"), new Guid(@"EE791C0B-F1B8-4FA2-8FBC-AE246B215318"),
					new Guid(@"08679513-0BE0-40F9-84B5-B441DF05F2DB"), new Guid(@"608FCB84-AB7C-4518-B419-B52148638C60"), new Guid(@"F5E0DA71-B437-4219-89F8-B5F7ED0B2393"),
					new Guid(@"2E822A5E-07C7-4BDB-9A68-BBD87F18AA5A"), new Guid(@"3DE629F4-AECF-48B7-81FF-BCB7041F8C33"), new Guid(@"AF729517-E5DC-457F-AE9B-BD9EA283FBE6"),
					new Guid(@"8C7EF5C1-ACA8-4E9E-86D3-BE14DB736769"), new Guid(@"46B7F8DC-80D3-4B87-9761-BEDD18D6185D"), new Guid(@"C3AB3088-AB40-4947-BC46-C18886E1AAEA"),
					new Guid(@"A7AB4A11-826D-4048-946C-C1F9BD4A83F5"), new Guid(@"DD7E79CC-F069-4D30-ACA1-C8827505C578"), new Guid(@"5D856F02-CC28-4FA3-93F6-CABC875CB87D"),
					new Guid(@"15D614E5-E55F-4FF9-ADCF-CB8ECB71E22B"), new Guid(@"DA8D2FA1-0EDE-4FA1-8409-CC450373C066"), new Guid(@"993C4F21-80AC-42CC-B8DF-D0286B977EAB"),
					new Guid(@"F56C80FF-3992-4FE4-8829-D29FFC7019D4"), new Guid(@"EC7F4966-67D9-4550-B455-D44615360477"), new Guid(@"B9B0C560-591E-4300-8350-D4B48AAE2F86"),
					new Guid(@"E9C451ED-8597-472B-B7F5-D62BABFDD40C"), new Guid(@"85E30B4C-0F60-493C-8EC2-D892E86F9111"), new Guid(@"CB876496-4A48-4FE5-B72E-DC441F9297EB"),
					new Guid(@"BA7B2E38-2A90-4FC6-A7A5-DEF5E5BAB45F"), new Guid(@"23207A57-6D68-48EC-9FC0-E137DED001B0"), new Guid(@"2A952F53-042A-45A1-AD78-E1C37BA3EF26"),
					new Guid(@"1CFCA284-21A8-4169-A360-E1EEB31C14F8"), new Guid(@"ABFA81B4-F03E-44F9-9156-E70BABC30F39"), new Guid(@"7946BA54-814F-418F-9BE4-E8CC4E53A4CC"),
					new Guid(@"99C08A5A-175D-4D6B-B319-E9998241608D"), new Guid(@"28188BFE-8551-4D85-B3B0-E9BEE2664659"), new Guid(@"F057D770-D8A7-47B6-9A12-EA4840634243"),
					new Guid(@"D109235E-4E46-46F0-B17F-EBEA9E639855"), new Guid(@"AAC07258-4CAE-4D6E-BF68-F0CACE16770C"), new Guid(@"21125862-AD72-4BC1-9C46-F217D3E95DFF"),
					new Guid(@"15509FA0-9072-4B0F-8BB3-F302FC411640"), new Guid(@"783C173F-58E6-4AA1-993B-F48A78486EA0"), new Guid(@"D0F818FF-174D-457B-B441-FB0E4446F4F2"),
					new Guid(@"8292C4C7-9783-4F39-8299-FC2573C1166A"), new Guid(@"A7777198-D66B-466D-BED2-FD6CB9964F93"),
				};
			// Reverses the list in place, so the ID written last becomes index 0.
			result.Reverse();
			return result;
		}

		private static string GetSerializedString<T>(T aObject)
		{
			// The serializer is built from the runtime type of aObject, not from T, so derived
			// types serialize with their own members. A null aObject throws NullReferenceException
			// here.
			XmlSerializer parSer = new XmlSerializer(aObject.GetType());
			// The StringWriter is disposed after ToString has produced the XML text, because the
			// return sits inside the using block.
			using(StringWriter parWriter = new StringWriter()) {
				parSer.Serialize(parWriter, aObject);
				return parWriter.ToString();
			}
		}

		private static void SerializeBin(object aObject, string aFileName)
		{
			// FileMode.Create overwrites an existing file or creates a new one. If the constructor
			// throws, there is no stream to close, and the try block below has not started yet.
			FileStream parFileStream = new FileStream(aFileName, FileMode.Create);
			BinaryFormatter parFormatter = new BinaryFormatter();
			// Only SerializationException is caught and logged to the console. The bare throw
			// rethrows it with its stack intact, and the finally block closes the file for this
			// and any other exception.
			try {
				parFormatter.Serialize(parFileStream, aObject);
			} catch(SerializationException e) {
				Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			} finally {
				parFileStream.Close();
			}
		}

		private static long SerializeBinToNull(object aObject)
		{
			// Serializes into a NullStream only to obtain its reported Length. The length is read
			// in finally before Close, so a value is captured even on the exception path, though
			// it is returned only on success.
			NullStream parFileStream = new NullStream();
			long parLength = 0;
			BinaryFormatter parFormatter = new BinaryFormatter();
			try {
				parFormatter.Serialize(parFileStream, aObject);
			} catch(SerializationException e) {
				Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			} finally {
				parLength = parFileStream.Length;
				parFileStream.Close();
			}
			return parLength;
		}

		private static object DeserializeBin(string aFileName)
		{
			// FileMode.Open requires an existing file and throws if it is missing. The result
			// stays null until Deserialize succeeds, and any exception propagates after the stream
			// is closed.
			FileStream parFileStream = new FileStream(aFileName, FileMode.Open);
			BinaryFormatter parFormatter = new BinaryFormatter();
			object parResult = null;
			try {
				parResult = parFormatter.Deserialize(parFileStream);
			} catch(SerializationException e) {
				Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			} finally {
				parFileStream.Close();
			}
			return parResult;
		}

		private static void SerializeNdcs(object aObject, string aFileName)
		{
			// Same pattern as SerializeBin with NetDataContractSerializer in place of
			// BinaryFormatter: overwrite the file, log and rethrow SerializationException, and
			// always close the stream.
			FileStream parFileStream = new FileStream(aFileName, FileMode.Create);
			NetDataContractSerializer parFormatter = new NetDataContractSerializer();
			try {
				parFormatter.Serialize(parFileStream, aObject);
			} catch(SerializationException e) {
				Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			} finally {
				parFileStream.Close();
			}
		}

		private static long SerializeNdcsToNull(object aObject)
		{
			// NetDataContractSerializer counterpart of SerializeBinToNull. It returns the Length
			// the NullStream reports after writing.
			NullStream parFileStream = new NullStream();
			NetDataContractSerializer parFormatter = new NetDataContractSerializer();
			long parLength = 0L;
			try {
				parFormatter.Serialize(parFileStream, aObject);
			} catch(SerializationException e) {
				Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			} finally {
				parLength = parFileStream.Length;
				parFileStream.Close();
			}
			return parLength;
		}

		private static object DeserializeNdcs(string aFileName)
		{
			// NetDataContractSerializer counterpart of DeserializeBin. It opens an existing file
			// and returns the deserialized object graph.
			FileStream parFileStream = new FileStream(aFileName, FileMode.Open);
			NetDataContractSerializer parFormatter = new NetDataContractSerializer();
			object parResult = null;
			try {
				parResult = parFormatter.Deserialize(parFileStream);
			} catch(SerializationException e) {
				Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			} finally {
				parFileStream.Close();
			}
			return parResult;
		}

		private static void AskAndDoRawImportTorture()
		{
			// Does nothing unless the user confirms. After confirmation it runs 100 full import
			// steps under one progress block.
			if(!OiDialogs.YesNoMsgBox(@"Perform import stress-test?")) return;
			int dCount = 100;

			//Execute without UI blocking
			ProgressManager.Execute(
				(x) => {
					x.IsProgressBarVisible = true;
					// Enumerable.Range(1, 100) yields 1 to 100, so captions run from "Test 1" to
					// "Test 100". WithCount passes the known total of 100 along with the sequence
					// for the progress iteration.
					foreach(int loopVar in ProgressManager.IterateWithProgress(Enumerable.Range(1, dCount).WithCount(dCount), x)) {
						x.Caption = @"Test " + loopVar.ToString();
						OneStepOfRawImportTorture();
					}
					return;
				},
				@"Test"
			);
			// This box follows Execute and reports completion of the whole run. The per-file bool
			// results are not collected.
			OiDialogs.InfoMsgBox(@"Done.");
		}

		private static void OneStepOfRawImportTorture()
		{
			// Two fixed account streams. The first seven calls use the first stream and the
			// remaining fourteen use the second.
			Guid parOptAccStreamID = new Guid("2ce93278-fe8c-4389-9853-de4aaeb70aaf");
			Guid parPfrAccStreamID = new Guid("59aebc84-9f30-4c43-92cf-18289fbe4112");

			// Each call looks up the period from the year and month, then deletes any existing
			// matching document. It then creates a new one and raw-imports the given file into it.
			// A failed step returns false, and the return value is ignored here.
			CreateAndRawImportDocument(parOptAccStreamID, 2024, B2WMonth.DecFourth, 1039, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\imns\2024\4-кв\Doc-3254\Doc_B2W_3254_20250522_012112.1039.b2doc.xml");
			CreateAndRawImportDocument(parOptAccStreamID, 2024, B2WMonth.Month01, 163, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\imns\2024\01-янв\Doc-3221\Doc_B2W_3221_20250522_012058.163.b2doc.xml");
			CreateAndRawImportDocument(parOptAccStreamID, 2024, B2WMonth.Month04, 945, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\imns\2024\04-апр\Doc-3213\Doc_B2W_3213_20250522_012100.945.b2doc.xml");
			CreateAndRawImportDocument(parOptAccStreamID, 2024, B2WMonth.Month04, 505, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\imns\2024\04-апр\Doc-3215\Doc_B2W_3215_20250522_012059.505.b2doc.xml");
			CreateAndRawImportDocument(parOptAccStreamID, 2024, B2WMonth.Month05, 1021, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\imns\2024\05-май\Doc-3214\Doc_B2W_3214_20250522_012100.1021.b2doc.xml");
			CreateAndRawImportDocument(parOptAccStreamID, 2025, B2WMonth.YearFirst, 1054, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\imns\2025\1-кв\Doc-3269\Doc_B2W_3269_20250522_012115.1054.b2doc.xml");
			CreateAndRawImportDocument(parOptAccStreamID, 2025, B2WMonth.YearFirst, 1053, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\imns\2025\1-кв\Doc-3280\Doc_B2W_3280_20250522_012115.1053.b2doc.xml");

			// Several entries repeat the same form number and file. Each repeat deletes the
			// document created by the previous identical call and imports again.
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 994, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3235\Doc_B2W_3235_20250521_205434.994.b2doc.xml");
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 963, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3176\Doc_B2W_3176_20250521_205434.963.b2doc.xml");
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 963, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3182\Doc_B2W_3182_20250521_205433.963.b2doc.xml");
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 968, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3188\Doc_B2W_3188_20250521_205434.968.b2doc.xml");
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 940, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3203\Doc_B2W_3203_20250521_205433.940.b2doc.xml");
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 994, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3235\Doc_B2W_3235_20250521_205434.994.b2doc.xml");
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 1005, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3237\Doc_B2W_3237_20250521_205436.1005.b2doc.xml");
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 994, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3235\Doc_B2W_3235_20250521_205434.994.b2doc.xml");
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 963, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3176\Doc_B2W_3176_20250521_205434.963.b2doc.xml");
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 963, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3182\Doc_B2W_3182_20250521_205433.963.b2doc.xml");
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 968, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3188\Doc_B2W_3188_20250521_205434.968.b2doc.xml");
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 940, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3203\Doc_B2W_3203_20250521_205433.940.b2doc.xml");
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 994, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3235\Doc_B2W_3235_20250521_205434.994.b2doc.xml");
			CreateAndRawImportDocument(parPfrAccStreamID, 2024, B2WMonth.DecFourth, 1005, 0, 0, DocumentStatus.NotAccepted, @"E:\RENBERIO\B2NMigration\pfr\2024\4-кв\Doc-3237\Doc_B2W_3237_20250521_205436.1005.b2doc.xml");
		}

		private static bool CreateAndRawImportDocument(
			Guid aAccStreamID, int aYear, B2WMonth aMonthID, int aFormNum, int aInstanceNum, int aCorrectionNum, DocumentStatus aStatus, string aFileName) {
				// A null slot means the period or form lookup failed, or the new document could
				// not be reloaded. Import is skipped in that case.
				DocSlot parDoc = CreateDocument(aAccStreamID, aYear, aMonthID, aFormNum, aInstanceNum, aCorrectionNum, aStatus);
				if(parDoc == null) {
					return false;
				}

				// The result is true only when both the pre-check and the raw import succeed.
				bool parOk = ImportRawFileToDocument(parDoc, aFileName);

				return parOk;
		}

		private static DocSlot CreateDocument(
			Guid aAccStreamID, int aYear, B2WMonth aMonthID, int aFormNum,
			int aInstanceNum, int aCorrectionNum, DocumentStatus aStatus
		) {
			// The period must exist for the given year and month. Otherwise no document is created
			// and null is returned.
			Guid? parPeriodID = WcfPeriodQueries.FindPeriodByYearAndB2WMonth_Solo(aYear, aMonthID);
			if(!parPeriodID.HasValue) {
				return null;
			}

			// The form is looked up by its number and supplies both the document type and the form
			// ID used below.
			DocForm parDocForm = DocForm.LoadByFormNum(aFormNum);
			if(parDocForm == null) {
				return null;
			}

			DocSlot parDoc = null;

			// Searches by stream, period, document type, instance and correction numbers. A match
			// is deleted before creation, so the method replaces a document instead of adding a
			// duplicate.
			Guid? parDocID = WcfImportQueries.FindExistingDocument_Solo(
				aAccStreamID, parPeriodID.Value, parDocForm.DocTypeID, aInstanceNum, aCorrectionNum);
			if(parDocID.NotNullOrEmpty()) {
				DeleteDocumentCommand.Execute(parDocID.Value.ToString());
				parDocID = null;
			}

			{
				// The stream record supplies the taxpayer ID through its Sender and its own ID for
				// the new document.
				ReportStream parAccStream = ReportStream.LoadRecord(aAccStreamID);

				// The ID is generated on the client and assigned before the fields are filled,
				// then read back from the entity after Save.
				parDocID = Guid.NewGuid();
				DocumentLightEdit parDocument = new DocumentLightEdit() {
					Id = parDocID.Value
				};

				parDocument.DocTypeId = parDocForm.DocTypeID;
				parDocument.DocFormId = parDocForm.ID;
				parDocument.TaxPayerId = parAccStream.Sender.TaxpayerID;
				parDocument.ReportStreamId = parAccStream.ID;
				parDocument.ReportPeriodId = parPeriodID.Value;
				parDocument.SigningDate = DateTime.Today;
				// Numbers are clamped: the correction number is at least 0 and the instance number
				// at least 1. The callers pass 0 and 0, which are saved as correction 0 and
				// instance 1.
				parDocument.CorrectionNo = Math.Max(0, aCorrectionNum);
				parDocument.InstanceNo = Math.Max(1, aInstanceNum);
				parDocument.Status = aStatus;
				// Fixed values fill the remaining required fields: today's signing date, thousands
				// as the unit, no registration date, a constant document number and a timestamped
				// note.
				parDocument.Unit = DocumentUnit.Тысячи;
				parDocument.RegDate = null;
				parDocument.DocNumber = 12345;
				parDocument.Notes = @"Комментарий к документу от " + DateTime.Now.ToString();

				parDocument.Save();
				parDocID = parDocument.Id;
			}

			// A null or empty ID after saving means there is nothing to load, so null is returned.
			if(parDocID.IsNullOrEmpty()) {
				return null;
			}

			// The saved document is reloaded as a DocSlot because the import routines take a slot
			// rather than the light edit entity.
			parDoc = DocSlot.LoadRecord(parDocID.Value);
			return parDoc;
		}

		private static bool ImportRawFileToDocument(DocSlot aDoc, string aFileName)
		{
			String parErrorMsg;
			// The pre-check runs before any file is read. If it fails, the import is skipped and
			// false is returned.
			if(!Importer.CanRawImportToDocumentEx(aDoc, out parErrorMsg)) {
				return false;
			}
			// The import takes the document ID and the file path. Only IsCompleted decides the
			// outcome, and the error message is copied into a local.
			RawImportResult parResult = Importer.RawImportToDocument(aDoc.ID, aFileName);
			if(!parResult.IsCompleted) {
				parErrorMsg = parResult.ErrorMessage;
				return false;
			}

			return true;
		}
	}
}
