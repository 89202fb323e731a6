/*
 * Builds the element tree under the version-5 document: the document's attributes come from the
 * export data, followed by the taxpayer, the signer and one register element per data row. The
 * taxpayer element adds a natural-person branch when Data.этоФизлицо() is true and a legal-entity
 * branch otherwise. The legal entity adds reorganisation details only when Data.СвРеоргЮЛ() is
 * true. The signer adds representative details only when ПрПодп is "2". Children are obtained
 * through factory(ref field, Data) or are built in getters on first read. Most getters return an
 * empty string when Data is null.
 */
using System;
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using System.Xml.Schema;


namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers5
{
	public class Документ : NoXMLStringer668
	{
		/// <summary>
		/// Starts empty; the enclosing file sets it to the first subfile's file name when that
		/// subfile is added, and fillAttribs escapes it when writing.
		/// </summary>
		private string _наимРеестрАВН_9 = string.Empty;
		private СвНП свНПField;
		private Подписант подписантField;
		private РеестрАВН_9[] реестрАВН_9Field;
		/// <summary>
		/// Built once, on first read, from Data.РеестрАВН_9, so Data and that collection must be
		/// non-null by then. The array keeps the collection's enumeration order: three rows fill
		/// indexes 0, 1 and 2.
		/// </summary>
		private РеестрАВН_9[] РеестрАВН_9
		{
			get
			{
				if (реестрАВН_9Field == null)
				{
					var i = 0;
					реестрАВН_9Field = new РеестрАВН_9[Data.РеестрАВН_9.Count];
					foreach (var item in Data.РеестрАВН_9)
					{
						реестрАВН_9Field[i++] = new РеестрАВН_9(item);
					}
				}
				return реестрАВН_9Field;
			}
		}

		private СвНП СвНП { get { return factory(ref свНПField, Data); } }
		private Подписант Подписант { get { return factory(ref подписантField, Data); } }
		public string КНД
		{
			get
			{
				if (Data != null) return Data.КНД;
				return string.Empty;
			}
		}
		public string ДатаДок
		{
			get
			{
				if (Data != null) return Data.ДатаДок;
				return string.Empty;
			}
		}
		public string КодНО
		{
			get
			{
				if (Data != null) return Data.КодНО;
				return string.Empty;
			}
		}
		public string Период
		{
			get
			{
				if (Data != null) return Data.Период;
				return string.Empty;
			}
		}
		public string ОтчетГод
		{
			get
			{
				if (Data != null) return Data.ОтчетГод;
				return string.Empty;
			}
		}

		public string ИмяФайлНДС
		{
			get
			{
				if (Data != null) return Data.ИмяФайлНДС;
				return string.Empty;
			}
		}
		public string НомКорр
		{
			get
			{
				if (Data != null) return Data.НомКорр;
				return string.Empty;
			}
		}
		public string НаимРеестрАВН_9
		{
			get { return _наимРеестрАВН_9; }
			set { _наимРеестрАВН_9 = value; }
		}

		protected override void fillAttribs()
		{
			AddAttrib("КНД", КНД, true);
			AddAttrib("ДатаДок", ДатаДок, true);
			AddAttrib("КодНО", КодНО, true);
			AddAttrib("Период", Период, true);
			AddAttrib("ОтчетГод", ОтчетГод, true);
			AddAttrib("НомКорр", НомКорр, true);
			AddAttrib("НаимРеестрАВН_9", ecranedString(НаимРеестрАВН_9), true);
		}
		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement<СвНП>(СвНП);
			addSubElement<Подписант>(Подписант);
			addSubElements<РеестрАВН_9>(РеестрАВН_9);
		}
	}
	public class СвНП : NoXMLStringer668
	{
		private НПФЛ _НПФЛ;
		private НПЮЛ _НПЮЛ;
		private НПФЛ НПФЛ { get { return factory(ref _НПФЛ, Data); } }
		private НПЮЛ НПЮЛ { get { return factory(ref _НПЮЛ, Data); } }

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			// Data must be non-null here, and exactly one of the two branches is added.
			if (Data.этоФизлицо()) addSubElement<НПФЛ>(НПФЛ);
			else addSubElement<НПЮЛ>(НПЮЛ);
		}
	}
	public class НПФЛ : NoXMLStringer668
	{
		private ФИО _ФИО;
		public ФИО ФИО
		{
			get
			{
				// Built once and then reused; with no data the three name parts are empty strings,
				// so ФИО is never null.
				if (_ФИО == null)
				{
					if (Data != null)
						_ФИО = new ФИО(Data.отправительФамимлия, Data.отправительИмя, Data.отправительОтчество);
					else
						_ФИО = new ФИО(string.Empty, string.Empty, string.Empty);
				}
				return _ФИО;
			}
		}
		public string ИННФЛ
		{
			get
			{
				if (Data == null) return string.Empty;
				return Data.ИНН;
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("ИННФЛ", ИННФЛ, true);
		}
		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement<ФИО>(ФИО);
		}
	}
	public class НПЮЛ : NoXMLStringer668
	{
		СвРеоргЮЛ свРеоргЮЛField;
		public СвРеоргЮЛ СвРеоргЮЛ { get { return factory(ref свРеоргЮЛField, Data); } }
		public string НаимОрг
		{
			get
			{
				if (Data != null) return ecranedString(Data.НаимОрг);
				return string.Empty;
			}
		}
		public string ИННЮЛ
		{
			get
			{
				if (Data != null) return Data.ИНН;
				return string.Empty;
			}
		}
		public string КПП
		{
			get
			{
				if (Data != null) return Data.КПП;
				return string.Empty;
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("НаимОрг", НаимОрг, true);
			AddAttrib("ИННЮЛ", ИННЮЛ, true);
			AddAttrib("КПП", КПП, true);
		}
		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			// Data must be non-null here; the reorganisation element is added only when
			// Data.СвРеоргЮЛ() returns true.
			if (Data.СвРеоргЮЛ()) addSubElement<СвРеоргЮЛ>(СвРеоргЮЛ);
		}
	}
	public class СвРеоргЮЛ : NoXMLStringer668
	{
		public string ФормРеорг
		{
			get
			{
				if (Data != null) return Data.ФормРеорг;
				return string.Empty;
			}
		}
		public string ИННЮЛ
		{
			get
			{
				// Reads РеоргИННЮЛ and РеоргКПП, not the entity's own ИНН and КПП, even though the
				// attribute names match those written by НПЮЛ.
				if (Data != null) return Data.РеоргИННЮЛ;
				return string.Empty;
			}
		}
		public string КПП
		{
			get
			{
				if (Data != null) return Data.РеоргКПП;
				return string.Empty;
			}
		}
		protected override void fillAttribs()
		{
			AddAttrib("ФормРеорг", ФормРеорг, true);
			AddAttrib("ИННЮЛ", ИННЮЛ, false);
			AddAttrib("КПП", КПП, false);
		}
	}
	public class Подписант : NoXMLStringer668
	{
		private СвПред свПредField;
		private ФИО _ФИО;
		public ФИО ФИО
		{
			get
			{
				// Same lazy build as in НПФЛ, but from the signer's name fields.
				if (_ФИО == null)
				{
					if (Data != null)
						_ФИО = new ФИО(Data.ПодписантФамилия, Data.ПодписантИмя, Data.ПодписантОтчество);
					else
						_ФИО = new ФИО(string.Empty, string.Empty, string.Empty);
				}
				return _ФИО;
			}
		}
		public СвПред СвПред { get { return factory(ref свПредField, Data); } }
		public string ПрПодп
		{
			get
			{
				if (Data != null) return Data.ПрПодп;
				return string.Empty;
			}
		}
		public string Тлф
		{
			get
			{
				if (Data != null) return Data.ПодписантТЛФ;
				return string.Empty;
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("Тлф", Тлф, false);
			AddAttrib("ПрПодп", ПрПодп, true);
		}
		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement<ФИО>(ФИО);
			// Written as "2".Equals(ПрПодп), so an empty or different value skips СвПред without
			// throwing.
			if ("2".Equals(ПрПодп)) addSubElement<СвПред>(СвПред);
		}
	}
	public class СвПред : NoXMLStringer668
	{
		private string наимДокField, наимОргField;
		/// <summary>
		/// These getters read Data directly, so this element needs data by the time attributes are
		/// filled; both values are escaped.
		/// </summary>
		public string НаимДок { get { return ecranedString(Data.ПредставительНаимДок); } }
		public string НаимОрг { get { return ecranedString(Data.ПредставительНаимОрг); } }


		protected override void fillAttribs()
		{
			AddAttrib("НаимДок", НаимДок, true);
			AddAttrib("НаимОрг", НаимОрг, false);
		}
	}
}
