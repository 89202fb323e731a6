using System;
using System.Collections.Generic;
using System.IO;
using DrasaVex.Client.Interface.MessageBox;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Exchange.Excel
{
	/// <summary>
	/// Export of a document to an Excel workbook (OpenXML): the whole document, or the chosen parts.
	/// The folder and the "open in Excel" choice come from the saved export settings.
	/// </summary>
	public class xlExporter
	{
		/// <summary>Forms exported whole, without choosing sheets.</summary>
		public static readonly IList<string> shortReportForms = new List<string> { "716", "777" };

		private readonly Guid docID;
		private readonly string caption, docNum;
		private readonly ISplashEnvelop splash;

		public string DocFormNum;
		public IList<IB2ReportPart> Parts;
		public bool bigDataExtendedFormat;
		public IMessageBox mbox;
		public IExcelRunner excelRunner;
		/// <summary>The workbook written by the last Export, or null.</summary>
		public string FileName { get; private set; }

		public xlExporter(Guid docID, string caption, string docNum, ISplashEnvelop splash)
		{
			this.docID = docID; this.caption = caption ?? ""; this.docNum = docNum ?? ""; this.splash = splash;
		}

		public void Export()
		{
			var props = new propsExcelExport();
			string folder = string.IsNullOrEmpty(props.dstFolder) || !Directory.Exists(props.dstFolder)
				? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : props.dstFolder;
			string path = xlDocument.createXLFullPath(folder, xlDocument.createDocName(caption, docNum));
			if (File.Exists(path))
			{
				if (props.askPermitRewrite && mbox != null && mbox.MessageBox("Файл " + path + " уже существует. Перезаписать?",
					"Выгрузка в Excel", HMessageBoxButtons.YesNo, HMessageBoxIcon.Question) != HDialogResult.Yes) return;
				File.Delete(path);
			}
			splash?.Run("Выгрузка в Excel", caption);
			try
			{
				var doc = Parts == null ? new xlDocument(docID, path, OnMessage)
					: new xlDocument(bigDataExtendedFormat, Parts, docID, path, OnMessage);
				doc.Parse();
				FileName = path;
			}
			finally { splash?.Stop(); }
			if (props.runExcel && excelRunner != null) excelRunner.newExcel(path, folder);
		}

		/// <summary>Opens a workbook already written (e.g. a list export) the way Export opens its own.</summary>
		public void Show(string aFileName)
		{
			if (!File.Exists(aFileName)) return; // nothing was written (the list was not on screen)
			FileName = aFileName;
			if (excelRunner != null) excelRunner.newExcel(aFileName, Path.GetDirectoryName(aFileName));
		}

		private int OnMessage(xlMessage msg)
		{
			switch (msg.code)
			{
				case xlMessage.cdWarnLongTime:
					return mbox == null || mbox.MessageBox(msg.text, "Выгрузка в Excel", HMessageBoxButtons.YesNo, HMessageBoxIcon.Question) == HDialogResult.Yes ? 1 : 0;
				case xlMessage.cdUpdBigProgress:
					splash?.SendCommand(CrsWaitFormCommands.advanceProgress, msg.intData.ToString()); break;
				case xlMessage.cdNewBigSection:
					splash?.SendCommand(CrsWaitFormCommands.statusTextCaption, msg.text); break;
			}
			return 1;
		}
	}
}
