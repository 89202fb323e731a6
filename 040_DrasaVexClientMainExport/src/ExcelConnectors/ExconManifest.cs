/*
 * Reads an XML descriptor whose root must be DocForms and turns each DocForm child into a
 * FormEntry holding a form number, a validity period and source format strings. Loading reports
 * every failure as an error message with a null result instead of throwing. CanRunForDocument then
 * checks a document's form number against the loaded entries.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Enums;

// Интерфейс программ Excel-коннекторов и 'Баланс-2Н'

namespace DrasaVex.Client.Main.Export.ExcelConnectors
{
	class ExconManifest
	{
		/// <summary>
		/// Filled only by LoadFromFile, in the order the DocForm elements appear.
		/// </summary>
		public readonly List<FormEntry> FormEntries = new List<FormEntry>();

		internal class FormEntry
		{
			public int FormNum;
			public DateTime PeriodBeg;
			public DateTime PeriodEnd;
			public string SourceFormat;
			public string SourceFormatName;
		}


		public static ExconManifest LoadFromFile(string aFileName)
		{
			string lErrorMsg;
			return LoadFromFile(aFileName, out lErrorMsg);
		}

		/// <summary>
		/// A parse error, any other load exception, a wrong root or a zero or missing Form each set
		/// rErrorMessage and return null, and entries read so far are discarded.
		/// </summary>
		public static ExconManifest LoadFromFile(string aFileName, out string rErrorMessage)
		{
			rErrorMessage = null;
			XDocument lDoc = null;
			try
			{
				lDoc = XDocument.Load(aFileName);
			}
			catch (XmlException lError)
			{
				rErrorMessage = "Ошибка XML: " + lError.Message;
				return null;
			}
			catch (Exception lError)
			{
				// какая-то прочая системная ошибка
				rErrorMessage = lError.Message;
				return null;
			}

			// The string converts to an XName with no namespace, so a namespaced DocForms root is
			// rejected.
			if (lDoc.Root.Name != "DocForms")
			{
				rErrorMessage = "Ошибка описания коннектора: ожидается узел DocForms.";
				return null;
			}

			var lManifest = new ExconManifest();
			foreach (XElement lEl in lDoc.Root.Elements("DocForm"))
			{
				var lEntry = new FormEntry();
				lEntry.FormNum = XmlTools.IntAttribute(lEl, "Form", 0);
				// One bad entry aborts the whole load.
				if (lEntry.FormNum == 0)
				{
					rErrorMessage = "Ошибка описания коннектора: неверное значение FormNum.";
					return null;
				}
				// The period starts fully open and is narrowed only by the parts of Period that
				// parse.
				lEntry.PeriodBeg = Stuff.AncientDate;
				lEntry.PeriodEnd = Stuff.ForeverDate;

				string sPeriod = XmlTools.StringAttribute(lEl, "Period", "");
				if (Stuff.NotNullOrEmpty(sPeriod))
				{
					string lBeg, lEnd;
					// Period is split at '-' into a begin and an end, and each half is parsed on
					// its own, so "X-" with a valid X changes only PeriodBeg.
					if (Stuff.SplitTwoTokens(sPeriod, '-', out lBeg, out lEnd, false))
					{
						DateTime? lBDate = Stable.StableToDate(lBeg);
						if (lBDate.HasValue)
						{
							lEntry.PeriodBeg = lBDate.Value;
						}
						DateTime? lEDate = Stable.StableToDate(lEnd);
						if (lEDate.HasValue)
						{
							lEntry.PeriodEnd = lEDate.Value;
						}
					}
				}

				lEntry.SourceFormat = XmlTools.StringAttribute(lEl, "SourceFormat", "");
				lEntry.SourceFormatName = XmlTools.StringAttribute(lEl, "SourceFormatName", "");

				lManifest.FormEntries.Add(lEntry);
			}

			return lManifest;
		}

		/// <summary>
		/// Only FormNum is compared; the period and format fields do not affect the answer.
		/// </summary>
		public bool CanRunForDocument(int aDocForm)
		{
			foreach (var lEntry in FormEntries)
			{
				if (lEntry.FormNum == aDocForm)
				{
					// можно запускать для этой формы
					return true;
				}
			}

			return false;
		}

	}
}
