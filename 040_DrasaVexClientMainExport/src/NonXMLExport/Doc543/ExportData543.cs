/*
 * Holds export data for form 543 and picks the data variant by the document's period end date.
 * Periods ending before a cutoff get the 5.01 variant, and all others get 5.02. Both variants
 * share the lazily computed list of notice page indexes; only the 5.02 variant adds a signer flag
 * and the signer's position.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc543
{
	public abstract class ExportData543 : ExportData
	{
		#region -- constructors --
		/// <summary>создать фабричным методом </summary>
		public static ExportData543 createExportData543(DocSlot aSlot, ExportingParams aExpParams)
		{
			// When utilsNonXML.DateEarlerThenDate2 returns true for the end date and the parsed
			// cutoff, ExportData543_1 is created; otherwise ExportData543_2. This lines up with
			// the 5.01 and 5.02 schema ranges registered in FileStringer543.
			return utilsNonXML.DateEarlerThenDate2(aSlot.Period.EndDate, utilsNonXML.getDate("01.01.2019", defFormatDate))
				? new ExportData543_1(aSlot, aExpParams) as ExportData543
				: new ExportData543_2(aSlot, aExpParams) as ExportData543;
		}

		public ExportData543(DocSlot aSlot, ExportingParams aExpParams)
			: base(aSlot, aExpParams) { }
		#endregion -- constructors --
		#region -- public properties --
		#region satement if a pageStatement с реквизитами разной даты create
		/// <summary>
		/// Filled on first access and then reused, so later reads on the same object return the
		/// first result.
		/// </summary>
		private IEnumerable<int> _индексыУведомления;
		/// <summary>
		/// индексы динамических страниц уведомления
		/// </summary>
		public IEnumerable<int> индексыУведомления
		{ get { return _индексыУведомления ?? (_индексыУведомления = this.getDynamicPagesIndexes("010000000000")); } }
		#endregion -- satement if a pageStatement с реквизитами разной даты create --
		#endregion -- public properties --
	}

	internal class ExportData543_1 : ExportData543
	{
		public ExportData543_1(DocSlot aSlot, ExportingParams aExpParams)
			: base(aSlot, aExpParams) { }

		public override string ВерсФорм { get { return "5.01"; } }
	}

	internal class ExportData543_2 : ExportData543
	{
		public ExportData543_2(DocSlot aSlot, ExportingParams aExpParams)
			: base(aSlot, aExpParams) { }

		public override string ВерсФорм { get { return "5.02"; } }

		public override string ПрПодп
		{
			// "1" when the head signs, "2" for any other signer.
			get { return this.подписантРуководитель() ? "1" : "2"; }
		}

		public string ПодписантДолжность()
		{
			// Roles are checked as head, representative, then chief accountant, and the first
			// match wins. With no role, a placeholder text is returned only when signature
			// imitation is enabled; otherwise the result is an empty string.
			if (this.подписантРуководитель())
				return this.signer.HeadSignPosition;
			else if (this.подписантПредставитель())
				return this.signer.EnvoySignPosition;
			else if (this.подписантГлБух())
				return this.signer.AccGeneralSignPosition;
			else if (this.expParams.ImitateSignaturesIfAbsent)
				return "Должность";
			else
				return String.Empty;
		}
	}
}
