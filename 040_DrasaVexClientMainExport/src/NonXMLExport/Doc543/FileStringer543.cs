/*
 * Builds the output files for form 543. stringer543 creates the matching data object and then
 * makes one root file per notice page. The first page's file is returned, and the file for each
 * further page is added to its subFiles, each file carrying its page index. NoXMLStringer543 lets
 * nested elements read cells of that same page through their own pageIndex.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc543_1;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc543_2;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc543
{
	/// <summary>
	/// базовый класс для сборки файла выгрузки
	/// </summary>
	public class NoXMLStringer543 : NoXMLStringer
	{
		/// <summary>
		/// доступ к данным выгрузки
		/// </summary>
		protected ExportData543 Data { get { return this._exportData as ExportData543; } }

		#region формирование отдельных страниц по соответствующим типов
		/// <summary>
		/// текущий индекс страниц бухотчётности которую обрабатывает
		/// дочерний элемент Stringer
		/// </summary>
		protected internal int? pageIndex;
		#endregion формирование отдельных страниц по соответствующим типов

		protected string extractCellValue(string keyCell)
		{
			// Without a page index an empty string is returned; otherwise the cell is read from
			// row 0 of that dynamic page.
			return this.pageIndex != null ? this.Data.getDynaRowCellValue(keyCell, 0, this.pageIndex.Value) : String.Empty;
		}
	}

	public class FileStringer543 : FileStringer
	{
		#region -- properties --
		/// <summary>
		/// индекс страницы уведомления, выгружаемой в этот файл
		/// </summary>
		protected int? pageIndex;

		protected new ExportData543 Data
		{ get { return this._exportData as ExportData543; } }

		protected override void initFormatsInfo()
		{
			// Two schemas are registered with adjoining validity ranges; the older one is checked
			// by classic XSD and the newer one by Schematron.
			this.addFormatInfo("VO_FVBG_2_906_01_05_01_01.xsd", "VO_FVBG", "5.01", utilsNonXML.getDate("10.07.2011", "dd.MM.yyyy"), utilsNonXML.getDate("31.12.2018", "dd.MM.yyyy"), false, SchemaCheckMethod.ClassicXsd);
			this.addFormatInfo("VO_FVBG_2_906_01_05_02_01.xsd", "VO_FVBG", "5.02", utilsNonXML.getDate("01.01.2019", "dd.MM.yyyy"), null, false, SchemaCheckMethod.Schematron);
		}

		#region call internalCreateStringer543 with respected type
		private static FileStringer internalCreateStringer543<T>(ExportData543 ed, DocSlot aSlot, ExportingParams aExpParams)
			where T : FileStringer543, new()
		{
			T _file = null;
			if (ed.индексыУведомления.Any())
			{
				#region 1->(n-1)uved
				foreach (int idx in ed.индексыУведомления)
				{
					// currIdx is copied for each iteration and captured by the lambda, which is
					// handed to factory to set pageIndex on the instance it creates.
					int currIdx = idx;
					// The first index gives the main file, and each later index gives a file added
					// to the main file's subFiles. For example, indexes {2, 5} give a main file
					// for page 2 with one sub-file for page 5. With no indexes, a single file
					// without a page index is created after the loop.
					if (_file == null)
						NoXMLStringer.factory<T>(ref _file, ed, () => { _file.pageIndex = currIdx; });
					else
					{
						T _file543 = null;
						_file.subFiles.Add(NoXMLStringer.factory<T>(ref _file543, ed, () => { _file543.pageIndex = currIdx; }));
					}
				}
				#endregion 1->(n-1)uved
			}
			if (_file == null)
				NoXMLStringer.factory<T>(ref _file, ed, () => { });

			return _file;
		}
		#endregion call internalCreateStringer543 with respected type

		public static FileStringer stringer543(DocSlot aSlot, ExportingParams aExpParams)
		{
			switch (ExportData543.createExportData543(aSlot, aExpParams))
			{
				// The runtime type of the data object decides which root element class is built,
				// pairing each data variant with its own format.
				case ExportData543_1 ed: return internalCreateStringer543<Doc543_1.Файл>(ed, aSlot, aExpParams);
				case ExportData543_2 ed: return internalCreateStringer543<Doc543_2.Файл>(ed, aSlot, aExpParams);
				default: return null;
			}
		}

		protected override string createFileID()
		{
			// INN and KPP are joined with no separator between them, while the other parts are
			// separated by underscores.
			return String.Format("{0}_{1}_{2}_{3}_{4}", this.prefix, this.receiverCodes, this.senderINN + this.senderKPP, this.YYYYMMDD, this.GUID);
		}
		#endregion -- properties --
	}
}
