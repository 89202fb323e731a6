/*
 * Adapts the export framework's IExportImplementer to the non-XML export. A template qualifies
 * when FileStringer says it does. Both exporting and checking create a Writer for the document and
 * call write(). A check writes into the system temp folder instead of the requested folder, and
 * the checking method reported is CheckExportedBySchema whatever the template.
 */
using System.IO;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Export.PostStatistics;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Export.Dicts;

namespace DrasaVex.Client.Main.Export.NonXMLExport {
	public class NonXMLExport: IExportImplementer{

		#region Private fields

		private IProgressBlock fProgressBlock;
		private bool fAbortedByUser;
		private string fCurrentExportFolder;
		private ExportResult fExportResult;
		private bool fCheckSchema;
		private SenderProperties fSender;
		private IB2ExportBigData fBDExporter;
		private ExportedDocument fCurrentExportingDocument;
		private ExportedFile fCurrentExportingFile;

		#endregion

		#region Interface
		/// <summary>
		/// Returns a fresh instance, so instances share no field state.
		/// </summary>
		IExportImplementer IExportImplementer.CreateInstance() {
			return new NonXMLExport();
		}

		bool IExportImplementer.CanExport(int aTemplateNum) {
			return NonXMLExport.forExportNonXML(aTemplateNum);
		}

		void IExportImplementer.ExportDocument(DocSlot aDoc, string aFolder, ExportingParams aParams, ExportedDocument aResult) {
			NonXMLExport.execExport(aDoc, aFolder, aParams, aResult);
		}

		/// <summary>
		/// aTemplateNum is not consulted, and every template gets the same method.
		/// </summary>
		ExporterCheckMethod IExportImplementer.GetCheckingMethod(int aTemplateNum) {
			return ExporterCheckMethod.CheckExportedBySchema;
		}

		/// <summary>
		/// aDoc is not passed on. The check reads the document from aResult.Doc inside
		/// execCheckExport.
		/// </summary>
		void IExportImplementer.CheckDocument(DocSlot aDoc, string aFolder, ExportingParams aParams, ExportedDocument aResult) {
			execCheckDocument(aFolder, aParams, aResult);
		}

		#endregion


		public static bool forExportNonXML(int formNum){
			return FileStringer.forExportNonXML(formNum);
		}

		private void IntExportDocument(DocSlot aDoc, IKprCellsStorage aReportData, string  aExportFolder) {
		}

		/// <summary>
		/// Same as execExport except that the document comes from aExpDocument.Doc instead of a
		/// separate argument.
		/// </summary>
		public static void execCheckExport(string aFolder, ExportingParams aExpParams, ExportedDocument aExpDocument) {
			DocSlot aDoc = aExpDocument.Doc;
			Writer w = Writer.CreateWriter(aDoc, aFolder, aExpParams, aExpDocument);
			w.write();
		}

		public static void execExport(DocSlot aDoc, string aFolder, ExportingParams aExpParams, ExportedDocument aExpDocument) {
			Writer w = Writer.CreateWriter(aDoc, aFolder, aExpParams, aExpDocument);
			w.write();
		}

		/// <summary>
		/// aFolder is ignored. The output goes to Path.GetTempPath(), which is also remembered in
		/// fCurrentExportFolder.
		/// </summary>
		public void execCheckDocument(string aFolder, ExportingParams aExpParams, ExportedDocument aExpDocument) {
			fCurrentExportFolder = Path.GetTempPath();
			execCheckExport(fCurrentExportFolder, aExpParams, aExpDocument);
		}
	}

}
