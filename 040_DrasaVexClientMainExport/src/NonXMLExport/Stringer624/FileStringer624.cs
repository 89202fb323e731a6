/*
 * Base for the root Файл nodes. Data exposes the stored export data as ExportData624. stringer624
 * picks which document tree and data class to build from the slot's period. initFormatsInfo
 * registers two schema entries, and createFileID assembles the file identifier from sender,
 * receiver, date and GUID parts.
 */
using System;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport.Data624;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc624;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Stringer624
{
	/// <summary>
	/// Файл налогового расчёта о доходах, выплаченных иностранным организациям
	/// </summary>
	public abstract class FileStringer624 : FileStringer
	{

		/// <summary>
		/// данные экспорта - в конкретном формате
		/// </summary>
		protected internal Data624.ExportData624 Data
		{
			get
			{
				return _exportData as ExportData624;
			}
		}

		public static FileStringer stringer624(DocSlot aSlot, ExportingParams aExpParams)
		{
			// When DateEarlerThenDate2 returns true for the period's begin date and the fixed
			// cutoff, the unqualified Файл tree is built with plain ExportData624. Every other
			// period falls through to Doc624_2.Файл with ExportData624_2.
			if (utilsNonXML.DateEarlerThenDate2(aSlot.Period.BeginDate, utilsNonXML.getDate("01.01.2020", "dd.MM.yyyy")))
			{
				// для отчетного периода до 2020 года
				Файл doc = null;
				return factory(
						ref doc,
						new ExportData624(aSlot, aExpParams));
			}
			// для отчетного периода с 2020 года
			Doc624_2.Файл doc2 = null;
			return factory(
					ref doc2,
					new ExportData624_2(aSlot, aExpParams));
		}

		protected override void initFormatsInfo()
		{
			addFormatInfo("NO_DOHINORG_1_016_00_05_01_03.xsd", "NO_DOHINORG", "5.01", null, null, false, SchemaCheckMethod.ClassicXsd);

			// The second entry carries a start date and Schematron checking. It uses the same
			// format version string that ExportData624_2.ВерсФорм returns.
			addFormatInfo("NO_DOHINORG_1_016_00_05_02_01.xsd", "NO_DOHINORG", "5.02", new DateTime(2020, 1, 1), null, false, SchemaCheckMethod.Schematron);
		}

		protected override string createFileID()
		{
			// The identifier is five underscore-joined parts, with INN and KPP glued into one. For
			// example, prefix P, receivers R, INN 123, KPP 456, date D and GUID G give
			// P_R_123456_D_G.
			return string.Format("{0}_{1}_{2}_{3}_{4}",
				prefix,
				receiverCodes,
				senderINN + senderKPP,
				YYYYMMDD, GUID);
		}
	}
}
