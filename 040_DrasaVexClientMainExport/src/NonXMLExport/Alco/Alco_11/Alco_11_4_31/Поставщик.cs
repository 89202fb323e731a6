/*
 * Turns the supplier, product and movement records collected by ExportDataAlco into output lines
 * for this form variant. Each class wraps one record struct and lists its attributes in
 * fillAttribs through AddAttrib, leaving tag output to the NoXMLStringerAlco499_31 base.
 * Поставщик.Print opens its own tag, streams the lines of a nested Продукция for each product,
 * then closes the tag, and passes the same LineCounter down to every nested element. Движение
 * registers its ПN plus sixteen amounts, each formatted with the "0.00" pattern.
 */
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31
{
	public class Поставщик : NoXMLStringerAlco499_31
	{
		/// <summary>
		/// Held by value as a struct copy, but lstПродукция is a list reference, so it is the same
		/// list that the append helpers in ExportDataAlco fill.
		/// </summary>
		ExportDataAlco.strПоставщик П;

		public string ПN {
			get {
				return П.Serial.ToString ();
			}
		}
		public string ИдПоставщика {
			get {
				return П.ИдПоставщика.ToString ();
			}
		}
		public string ИдЛицензии {
			get {
				return П.ИдЛицензии.ToString ();
			}
		}
			
		/// <summary>
		/// ИдЛицензии is 0 for suppliers added without licence data, because the one-argument
		/// appendПоставщик never sets it.
		/// </summary>
		protected override void fillAttribs ()
		{
			AddAttrib ("ПN", ПN, true);
			AddAttrib ("ИдПоставщика", ИдПоставщика, true);
			AddAttrib ("ИдЛицензии", ИдЛицензии, true);
		}

		/// <summary>
		/// Lazy iterator: nothing is produced and lc is not used until the caller enumerates.
		/// lstПродукция must not be null; both appendПоставщик helpers always create it.
		/// </summary>
		public override IEnumerable<string> Print (LineCounter lc)
		{
			yield return tagOpen (lc);
			// A supplier with no products still prints one placeholder product with empty strings,
			// so the output always holds at least one Продукция element per supplier; -1 matches
			// the licence id that appendПоставщикПродукция uses for no licence.
			if (П.lstПродукция.Any ()) {
				foreach (ExportDataAlco.strПродукция прод in П.lstПродукция) {
					foreach (string str in new Продукция (прод).Print(lc))
						yield return str;
				}
			} else {
				ExportDataAlco.strПродукция п = new ExportDataAlco.strПродукция {
					ИдЛицензия = -1, ДатаЗакупки = "", НомерТТН = "", НомерДТ = "", Объем = ""
				};
				foreach (string str in new Продукция (п).Print(lc))
					yield return str;
			}
			yield return tagClose;
		}

		public Поставщик (ExportDataAlco.strПоставщик п)
		{
			П = п;
		}
	}

	public class Продукция : NoXMLStringerAlco499_31
	{
		ExportDataAlco.strПродукция прод;

		public string ДатаЗакупки {
			get {
				return прод.ДатаЗакупки;
			}
		}
		public string НомерТтн {
			get {
				return прод.НомерТТН;
			}
		}
		public string НомерДт {
			get {
				return прод.НомерДТ;
			}
		}

		public string Объем {
			get {
				return прод.Объем;
			}
		}

		/// <summary>
		/// Only these four values reach AddAttrib; the record's ИдЛицензия is not written by this
		/// class, so the placeholder's -1 is not passed on here.
		/// </summary>
		protected override void fillAttribs ()
		{
			AddAttrib ("П200000000013", ДатаЗакупки, true);
			AddAttrib ("П200000000014", НомерТтн, true);
			AddAttrib ("П200000000015", НомерДт, true);
			AddAttrib ("П200000000016", Объем, true);

		}

		public Продукция (ExportDataAlco.strПродукция П)
		{
			прод = П;
		}
	}

	/// <summary>
	/// Wraps one strДвижение built by strДвижение.appendДвижение, where П100000000019 to
	/// П100000000021 default to "" when the caller omits them; they are still formatted and
	/// registered here like the other amounts.
	/// </summary>
	public class Движение : NoXMLStringerAlco499_31
	{
		ExportDataAlco.strДвижение Д;

		public string ПN
		{
			get
			{
				return Д.Serial.ToString();
			}
		}

		public string П100000000006
		{
			get
			{
				return toDecimal(Д.П100000000006, "0.00");
			}
		}

		public string П100000000007
		{
			get
			{
				return toDecimal(Д.П100000000007, "0.00");
			}
		}

		public string П100000000008
		{
			get
			{
				return toDecimal(Д.П100000000008, "0.00");
			}
		}

		public string П100000000009
		{
			get
			{
				return toDecimal(Д.П100000000009, "0.00");
			}
		}

		public string П100000000010
		{
			get
			{
				return toDecimal(Д.П100000000010, "0.00");
			}
		}

		public string П100000000011
		{
			get
			{
				return toDecimal(Д.П100000000011, "0.00");
			}
		}

		public string П100000000012
		{
			get
			{
				return toDecimal(Д.П100000000012, "0.00");
			}
		}

		public string П100000000013
		{
			get
			{
				return toDecimal(Д.П100000000013, "0.00");
			}
		}

		public string П100000000014
		{
			get
			{
				return toDecimal(Д.П100000000014, "0.00");
			}
		}

		public string П100000000015
		{
			get
			{
				return toDecimal(Д.П100000000015, "0.00");
			}
		}

		public string П100000000016
		{
			get
			{
				return toDecimal(Д.П100000000016, "0.00");
			}
		}

		public string П100000000017
		{
			get
			{
				return toDecimal(Д.П100000000017, "0.00");
			}
		}

		public string П100000000018
		{
			get
			{
				return toDecimal(Д.П100000000018, "0.00");
			}
		}


		public string П100000000019
		{
			get
			{
				return toDecimal(Д.П100000000019, "0.00");
			}
		}

		public string П100000000020
		{
			get
			{
				return toDecimal(Д.П100000000020, "0.00");
			}
		}

		public string П100000000021
		{
			get
			{
				return toDecimal(Д.П100000000021, "0.00");
			}
		}


		protected override void fillAttribs()
		{
			AddAttrib("ПN", ПN, true);
			AddAttrib("П100000000006", П100000000006, true);
			AddAttrib("П100000000007", П100000000007, true);
			AddAttrib("П100000000008", П100000000008, true);
			AddAttrib("П100000000009", П100000000009, true);
			AddAttrib("П100000000010", П100000000010, true);
			AddAttrib("П100000000011", П100000000011, true);
			AddAttrib("П100000000012", П100000000012, true);
			AddAttrib("П100000000013", П100000000013, true);
			AddAttrib("П100000000014", П100000000014, true);
			AddAttrib("П100000000015", П100000000015, true);
			AddAttrib("П100000000016", П100000000016, true);
			AddAttrib("П100000000017", П100000000017, true);
			AddAttrib("П100000000018", П100000000018, true);
			AddAttrib("П100000000019", П100000000019, true);
			AddAttrib("П100000000020", П100000000020, true);
			AddAttrib("П100000000021", П100000000021, true);
		}
		public Движение(ExportDataAlco.strДвижение Д)
		{
			this.Д = Д;
		}
	}


}
