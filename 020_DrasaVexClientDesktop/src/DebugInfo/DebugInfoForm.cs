/*
 * Shows a modal, read-only property grid that describes either an existing document or an empty
 * document slot, with one category per record. The static entry points create a form, load the
 * records by ID, fill the grid through VGridHelper and block in ShowDialog until the dialog
 * closes. Each fill method clears the grid first and then appends the categories in a fixed order.
 * The copy button turns the grid into text headed by the window title.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Records.Core;

namespace DrasaVex.Client.Desktop.DebugInfo
{
	public partial class DebugInfoForm : XtraForm
	{
		/// <summary>
		/// Base window caption. Each fill method appends a suffix naming the kind of record shown,
		/// and that full title becomes the first line of the copied text.
		/// </summary>
		private const string cTitle = "Отладочная информация";

		public DebugInfoForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Blocks until the dialog closes, and the using block then disposes the form, so each call
		/// gets a fresh form.
		/// </summary>
		public static void ExecuteForExistingDoc(Guid dDocID) {
			using (DebugInfoForm aForm = new DebugInfoForm()) {
				aForm.IntExecuteForExistingDoc(dDocID);
			}
		}

		public static void ExecuteForEmptyDocSlot(Guid aDocFormID, Guid aPeriodID, Guid aStreamID) {
			using (DebugInfoForm aForm = new DebugInfoForm()) {
				aForm.IntExecuteForEmptyDocSlot(aDocFormID, aPeriodID, aStreamID);
			}
		}

		/// <summary>
		/// Only the document is loaded by ID. Its form, period, stream and sender are then reached
		/// through its properties.
		/// </summary>
		private void IntExecuteForExistingDoc(Guid dDocID) {
			DocSlot RDoc = DocSlot.LoadRecord(dDocID);
			FillForDoc(RDoc);
			ShowDialog();
		}

		/// <summary>
		/// There is no document record for an empty slot, so the form, period and stream are each
		/// loaded from their own IDs.
		/// </summary>
		private void IntExecuteForEmptyDocSlot(Guid aDocFormID, Guid aPeriodID, Guid aStreamID) {
			DocForm RDocForm = DocForm.LoadRecord(aDocFormID);
			Period RPeriod = Period.LoadRecord(aPeriodID);
			DrasaVex.Client.Main.Common.Records.ReportStream RStream = DrasaVex.Client.Main.Common.Records.ReportStream.LoadRecord(aStreamID);
			FillEmptyDocSlotDoc(RDocForm, RPeriod, RStream);
			ShowDialog();
		}


		private void FillForDoc(DocSlot aDoc) {
			Text = cTitle + ": Документ";
			// Clearing first stops a second fill from adding to rows left over from an earlier
			// one.
			theGrid.Rows.Clear();
			// The helper remembers the last category started, so each Append call puts its rows
			// under its own category. The order of these calls sets the order of the sections in
			// the grid and in the copied text.
			VGridHelper aHelper = VGridHelper.CreateForReadOnlyGrid(theGrid);
			AppendDocInfo(aHelper, aDoc);
			AppendDocFormInfo(aHelper, aDoc.DocForm);
			AppendPeriodInfo(aHelper, aDoc.Period);
			AppendAccStreamInfo(aHelper, aDoc.Stream);
			AppendPersonInfo(aHelper, aDoc.Stream.Sender, "Налогоплательщик");
		}

		private void FillEmptyDocSlotDoc(DocForm aDocForm, Period aPeriod, DrasaVex.Client.Main.Common.Records.ReportStream aStream) {
			// Shows the same sections as FillForDoc except the document category, because no
			// document record exists here.
			Text = cTitle + ": Report slot";
			theGrid.Rows.Clear();
			VGridHelper aHelper = VGridHelper.CreateForReadOnlyGrid(theGrid);
			AppendDocFormInfo(aHelper, aDocForm);
			AppendPeriodInfo(aHelper, aPeriod);
			AppendAccStreamInfo(aHelper, aStream);
			AppendPersonInfo(aHelper, aStream.Sender, "Налогоплательщик");
		}

		private void AppendDocInfo(VGridHelper dGrid, DocSlot aRec) {
			dGrid.StartCategory("Документ");
			dGrid.AddRow("ID", aRec.ID);
			dGrid.AddRow("DbNo", aRec.DbNo);
			dGrid.AddRow("TbNo", aRec.TbNo);
			dGrid.AddRow("TemplateNum", aRec.DocForm.FormNum);
			// Enum values are shown by VGridHelper as the member name followed by its number.
			dGrid.AddRow("Status", aRec.Status);
			dGrid.AddRow("CorrectionNumber", aRec.CorrectionNumber);
			dGrid.AddRow("InstanceNumber", aRec.InstanceNumber);
			dGrid.AddRow("SignDate", aRec.SignDate);
			dGrid.AddRow("RegDate", aRec.RegDate);
			dGrid.AddRow("IsBossSigned", aRec.IsBossSigned);
			dGrid.AddRow("IsAccountantSigned", aRec.IsAccountantSigned);
			dGrid.AddRow("IsEnvoySigned", aRec.IsEnvoySigned);
			dGrid.AddRow("IsExecutorSigned", aRec.IsExecutorSigner);
			dGrid.AddRow("Unit", aRec.Unit);
			dGrid.AddRow("DocNumber", aRec.DocNumber);
		}

		private void AppendDocFormInfo(VGridHelper dGrid, DocForm aRec) {
			dGrid.StartCategory("Отчетная форма");
			dGrid.AddRow("ID", aRec.ID);
			dGrid.AddRow("TypeID", aRec.DocTypeID);
			dGrid.AddRow("TemplateNum", aRec.FormNum);
			dGrid.AddRow("Knd", aRec.Knd);
			dGrid.AddRow("Name", aRec.NavigatorName);
			dGrid.AddRow("BeginDate", aRec.BeginDate);
			dGrid.AddRow("EndDate", aRec.EndDate);
			dGrid.AddRow("CanCorrect", aRec.CanCorrect);
			dGrid.AddRow("CanInstantiate", aRec.CanInstantiate);
		}
		private void AppendPeriodInfo(VGridHelper dGrid, Period aRec) {
			dGrid.StartCategory("Период отчетности");
			dGrid.AddRow("ID", aRec.ID);
			dGrid.AddRow("Year", aRec.Year);
			dGrid.AddRow("B2WMonth", aRec.Month);
			dGrid.AddRow("BeginDate", aRec.BeginDate);
			dGrid.AddRow("EndDate", aRec.EndDate);
			dGrid.AddRow("PeriodName", aRec.NameOfMonth);
			dGrid.AddRow("Level", aRec.Level);
		}

		private void AppendAccStreamInfo(VGridHelper dGrid, DrasaVex.Client.Main.Common.Records.ReportStream aRec) {
			dGrid.StartCategory("Комплект отчетности");
			dGrid.AddRow("ID", aRec.ID);
			dGrid.AddRow("Name", aRec.Name);
			dGrid.AddRow("Type", aRec.Type);

			dGrid.AddRow("Receiver.ID", aRec.Receiver.ID);
			dGrid.AddRow("Receiver.Code", aRec.Receiver.Code);
			dGrid.AddRow("Receiver.Type", aRec.Receiver.Type);

			// The three second-receiver rows are added only when the stream reports a second
			// receiver, so this section can differ in length between streams.
			if (aRec.HasReceiver2) {
				dGrid.AddRow("Receiver2.ID", aRec.Receiver2.ID);
				dGrid.AddRow("Receiver2.Code", aRec.Receiver2.Code);
				dGrid.AddRow("Receiver2.Type", aRec.Receiver2.Type);
			}
			dGrid.AddRow("Kpp", aRec.Kpp);
			dGrid.AddRow("Okato", aRec.Okato);
			dGrid.AddRow("Oktmo", aRec.Oktmo);
			dGrid.AddRow("FssSubCode", aRec.FssSubCode);
			dGrid.AddRow("TfomsNumber", aRec.TfomsNumber);
			dGrid.AddRow("OfrForeignTaxCode ( GIIN )", aRec.OfrForeignTaxCode);
		}

		private void AppendPersonInfo(VGridHelper dGrid, Person aRec, string aCaption) {
			dGrid.StartCategory(aCaption);
			dGrid.AddRow("ID", aRec.ID.Dump());
			dGrid.AddRow("Nature", aRec.Nature);
			dGrid.AddRow("TaxpayerType", aRec.TaxpayerType);
			dGrid.AddRow("TaxpayerID", aRec.TaxpayerID);
			dGrid.AddRow("SubjectID", aRec.SubjectID);
			dGrid.AddRow("LegalPersonID", aRec.LegalPersonID);
			dGrid.AddRow("PrivatePersonID", aRec.PrivatePersonID);
			dGrid.AddRow("Inn", aRec.Inn);
			// The name rows depend on Nature. Legal persons get Kpp and the short and full names,
			// and private persons get surname, name and patronymic. Any other value adds no name
			// rows.
			switch (aRec.Nature) {
				case DrasaVex.Domain.Enums.PersonNature.LegalPerson:
					dGrid.AddRow("Kpp", aRec.Kpp);
					dGrid.AddRow("ShortName", aRec.ShortName);
					dGrid.AddRow("FullName", aRec.FullName);
					break;
				case DrasaVex.Domain.Enums.PersonNature.PrivatePerson:
					dGrid.AddRow("Surname", aRec.Surname);
					dGrid.AddRow("Name", aRec.Name);
					dGrid.AddRow("Patronymic", aRec.Patronymic);
					break;
				default:
					break;
			}
		}

		private void theCopyAllToClipboard_Click(object sender, EventArgs e) {
			VGridHelper.CopyAllToClipboard(this.Text, theGrid);
		}
	}
}
