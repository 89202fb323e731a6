/*
 * Base for the Doc716 file: it registers one schema format checked by Schematron. It names files
 * as the base id plus today's date as yyyyMMdd and a new GUID, and writes UTF-8 without a
 * byte-order mark. Through stringer716 it wraps a slot and export parameters in ExportData716 to
 * build the CRS_OECD root.
 */
using DrasaVex.Client.Main.Common.Records;
using System;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
	public abstract class FileStringer716 : FileStringer
	{
		protected override void initFormatsInfo()
		{
			addFormatInfo("CRS_UVCRS_05_06_01.xsd", "CRS_UVCRS", "RU:5.06", new DateTime?(Common.utilsNonXML.getDate("01.01.2023", "dd.MM.yyyy")), null, false, SchemaCheckMethod.Schematron);
		}

		protected override string createFileID()
		{
			return base.createFileID() + '_' + DateTime.Today.ToString("yyyyMMdd") + '_' + Guid.NewGuid();
		}

		/// <summary>
		/// Returns null when the export data is not an ExportData716.
		/// </summary>
		protected ExportData716 Data { get { return _exportData as ExportData716; } }
		public static FileStringer stringer716(DocSlot aSlot, ExportingParams aExpParams)
		{
			CRS_OECD stringer = null;
			return factory<CRS_OECD>(ref stringer, (ExportData)new ExportData716(aSlot, aExpParams));
		}
		public override System.Text.Encoding encoding
		{
			get
			{
				return new System.Text.UTF8Encoding(false);
			}
		}
	}
}
