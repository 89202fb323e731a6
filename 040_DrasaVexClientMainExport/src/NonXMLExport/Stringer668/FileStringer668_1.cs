/*
 * Builds the writers for form 668. From the period start date it picks the export-data class and a
 * matching pair of root-file and subfile writers. It attaches the subfile to the root's subfile
 * list and returns the root. Dates are tested newest first with >=, so each boundary date belongs
 * to the newer version. File IDs for this form append today's date and a fresh GUID to the base
 * ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Stringer668
{
	public abstract class FileStringer668 : FileStringer
	{
		protected internal ExportData668 Data { get { return _exportData as ExportData668; } }
		public static FileStringer stringers668(DocSlot aSlot, ExportingParams aExpParams)
		{
			ExportData668 data = null;
			// A period starting 01.03.2024 fails the 2025 test and passes the 2024 test, so
			// version 4 is used; anything before 01.07.2020 falls through to the first-version
			// classes.
			if (aSlot.Period.BeginDate >= utilsNonXML.getDate("01.01.2025", "dd.MM.yyyy"))
			{
				data = new ExportData668_5(aSlot, aExpParams);
				Doc668.Vers5.Файл res5 = null;
				Doc668_2.Vers5.Файл res5_2 = null;
				factory(ref res5, data);
				// Adding through subFiles raises afterAddSubfile with index 0, which the version-5
				// root uses to store the subfile's name in its document.
				res5.subFiles.Add(factory(ref res5_2, data));
				return res5;
			}
			else
			if (aSlot.Period.BeginDate >= utilsNonXML.getDate("01.01.2024", "dd.MM.yyyy"))
			{
				data = new ExportData668_4(aSlot, aExpParams);
				Doc668.Vers4.Файл res4 = null;
				Doc668_2.Vers4.Файл res4_2 = null;
				factory(ref res4, data);
				res4.subFiles.Add(factory(ref res4_2, data));
				return res4;
			}
			else
			if (aSlot.Period.BeginDate >= utilsNonXML.getDate("01.04.2021", "dd.MM.yyyy"))
			{
				data = new ExportData668_3(aSlot, aExpParams);
				Doc668.Vers3.Файл res3 = null;
				Doc668_2.Vers3.Файл res3_2 = null;
				factory(ref res3, data);
				res3.subFiles.Add(factory(ref res3_2, data));
				return res3;
			}
			else if (aSlot.Period.BeginDate >= utilsNonXML.getDate("01.07.2020", "dd.MM.yyyy"))
			{
				data = new ExportData668_2(aSlot, aExpParams);
				Doc668.Vers2.Файл res2 = null;
				Doc668_2.Vers2.Файл res2_2 = null;
				factory(ref res2, data);
				res2.subFiles.Add(factory(ref res2_2, data));
				return res2;
			}
			else
			{
				data = new ExportData668(aSlot, aExpParams);
				Doc668.Файл res = null;
				Doc668_2.Файл res_2 = null;
				factory(ref res, data);
				res.subFiles.Add(factory(ref res_2, data));
				return res;
			}
		}
		protected static IList<FileStringer> lstStringers;
		/// <summary>
		/// Returns the first writer in the shared static list whose file name differs from this
		/// one, or null when the list is unset or has no such writer.
		/// </summary>
		protected FileStringer findFileStringer()
		{
			if (lstStringers == null) return null;
			return lstStringers.FirstOrDefault(w => w.FileName != this.FileName);
		}
		protected override string createFileID()
		{
			// Gives, for example, P_0001_0001_123456789012_yyyyMMdd_guid; ИдФайл caches the
			// result, so the date and GUID are fixed at the first read.
			return String.Format("{0}_{1}_{2}_{3}_{4}", prefix, receiverCodes, senderINN + senderKPP, YYYYMMDD, GUID);
		}
	}

	public class FileStringer668_1 : FileStringer668
	{
		/// <summary>
		/// Registers five versions, 5.01 to 5.05, all with prefix KO_RRAVNNDS and default options,
		/// so none is a subfile and all use ClassicXsd checking.
		/// </summary>
		protected override void initFormatsInfo()
		{
			addFormatInfo("KO_RRAVNNDS_1_814_01_05_01_01.xsd", "KO_RRAVNNDS", "5.01");
			addFormatInfo("KO_RRAVNNDS_1_814_01_05_02_01.xsd", "KO_RRAVNNDS", "5.02");
			addFormatInfo("KO_RRAVNNDS_1_814_01_05_03_01.xsd", "KO_RRAVNNDS", "5.03");
			addFormatInfo("KO_RRAVNNDS_1_814_01_05_04_01.xsd", "KO_RRAVNNDS", "5.04");
			addFormatInfo("KO_RRAVNNDS_1_814_01_05_05_01.xsd", "KO_RRAVNNDS", "5.05");
		}
	}
}
