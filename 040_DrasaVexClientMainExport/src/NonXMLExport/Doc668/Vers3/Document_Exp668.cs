/*
 * Builds the element tree for a document export whose attributes and children are read from the
 * shared Data object. Each class overrides fillAttribs to list its attributes through AddAttrib,
 * and overrides initThis to attach children through addSubElement or addSubElements after calling
 * base.initThis. Документ is the top node. It carries the report header attributes and adds a
 * taxpayer block, a signer block and one node per registry entry. Child nodes come from properties
 * that keep their instance in a backing field, either by passing that field to factory or by
 * building it on the first read.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using System.Xml.Serialization;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers3
{
	public class Документ : NoXMLStringer668
	{
		/// <summary>
		/// Данные о налогоплательщике
		/// </summary>
		private СвНП свНПField;

		/// <summary>
		/// Данные о подписанте 
		/// </summary>
		private Подписант подписантField;

		/// <summary>
		/// Built on the first read of the РеестрАВН_9 property and reused afterwards; it stays null
		/// until then.
		/// </summary>
		private РеестрАВН_9[] реестрАВН_9Field;

		private РеестрАВН_9[] РеестрАВН_9
		{
			get
			{
				// Fills the array once. For a Data.РеестрАВН_9 with three entries it allocates
				// three slots, i runs 0, 1, 2, and each entry gets its own РеестрАВН_9 node. Later
				// reads return the same array even if Data's list has changed since.
				if (реестрАВН_9Field == null)
				{
					int i = 0;
					реестрАВН_9Field = new РеестрАВН_9[Data.РеестрАВН_9.Count];
					foreach (ExportData668.элементРеестрАВН_9 e9 in Data.РеестрАВН_9)
					{
						реестрАВН_9Field[i++] = new РеестрАВН_9(e9);
					}
				}
				return реестрАВН_9Field;
			}
		}

		/// <summary>
		/// Passes the backing field by reference together with Data, so factory can store the
		/// instance it returns; Подписант below uses the same pattern.
		/// </summary>
		private СвНП СвНП
		{
			get { return factory<СвНП>(ref свНПField, Data); }
		}

		private Подписант Подписант
		{
			get { return factory<Подписант>(ref подписантField, Data); }
		}

		/// <summary>
		/// Код по KND
		/// </summary>
		public string КНД
		{
            // The header getters return an empty string instead of reading through a null Data.
            get { return Data == null ? string.Empty : Data.КНД; }
		}

		/// <summary>
		/// Дата
		/// </summary>
		public string ДатаДок
		{
            get { return Data == null ? string.Empty : Data.ДатаДок; }
		}

		/// <summary>
		/// Код НО
		/// </summary>
		public string КодНО
		{
            get { return Data == null ? string.Empty : Data.КодНО; }
		}

		/// <summary>
		/// Код отчетного периода
		/// </summary>
		public string Период
		{
            get { return Data == null ? string.Empty : Data.Период; }
		}

		/// <summary>
		/// Отчетный год
		/// </summary>
		public string ОтчетГод
		{
            get { return Data == null ? string.Empty : Data.ОтчетГод; }
		}

		public string ИмяФайлНДС
		{
            get { return Data == null ? string.Empty : Data.ИмяФайлНДС; }
		}

		/// <summary>
		/// Номер корректировки (порядковый номер корректировки)
		/// </summary>
		public string НомКорр
		{
            get { return Data == null ? string.Empty : Data.НомКорр; }
		}

		/// <summary>
		/// Not taken from Data. It stays empty until a caller assigns it through the setter.
		/// </summary>
		private string _наимРеестрАВН_9 = string.Empty;

		/// <summary>
		/// Имя файла РеестрАВН_9
		/// </summary>
		public string НаимРеестрАВН_9
		{
			get { return _наимРеестрАВН_9; }
			set { _наимРеестрАВН_9 = value; }
		}

		/// <summary>
		/// Only the two file name values pass through ecranedString; the other header values are
		/// handed to AddAttrib as read.
		/// </summary>
		protected override void fillAttribs()
		{
			AddAttrib("КНД", КНД, true);
			AddAttrib("ДатаДок", ДатаДок, true);
			AddAttrib("КодНО", КодНО, true);
			AddAttrib("Период", Период, true);
			AddAttrib("ОтчетГод", ОтчетГод, true);
			AddAttrib("ИмяФайлНДС", ecranedString(ИмяФайлНДС), true);
			AddAttrib("НомКорр", НомКорр, true);
			AddAttrib("НаимРеестрАВН_9", ecranedString(НаимРеестрАВН_9), true);
		}

		/// <summary>
		/// After the base call, children are added in a fixed order: taxpayer data, then signer,
		/// then every registry entry in the order of Data.РеестрАВН_9.
		/// </summary>
		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement(СвНП);
			addSubElement(Подписант);
			addSubElements(РеестрАВН_9);
		}
	}

	/// <summary>
	/// Данные об организации, направляющей отчетность
	/// </summary>
	public class СвНП : NoXMLStringer668
	{
		private НПФЛ _НПФЛ;

		private НПЮЛ _НПЮЛ;

		private НПФЛ НПФЛ
		{
			get
			{
				return factory<НПФЛ>(ref _НПФЛ, Data);
			}
		}

		private НПЮЛ НПЮЛ
		{
			get
			{
				return factory<НПЮЛ>(ref _НПЮЛ, Data);
			}
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			// Exactly one taxpayer form is attached: НПФЛ when Data.этоФизлицо() is true,
			// otherwise НПЮЛ. Data is read here without a null check, so it must be set by this
			// point.
			if (Data.этоФизлицо())
				addSubElement(НПФЛ);
			else
				addSubElement(НПЮЛ);
		}
	}

	public class НПФЛ : NoXMLStringer668
	{
		private ФИО _ФИО;

		public ФИО ФИО
		{
			get
			{
				// Built once. With no Data it holds three empty name parts; otherwise it takes the
				// three отправитель name fields from Data in the order Фамилия, Имя, Отчество.
				if (_ФИО == null)
				{
					if (Data == null) _ФИО = new ФИО("", "", "");
					else _ФИО = new ФИО(Data.отправительФамимлия, Data.отправительИмя, Data.отправительОтчество);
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
			addSubElement(ФИО);
		}
	}

	public class НПЮЛ : NoXMLStringer668
	{
		private СвРеоргЮЛ свРеоргЮЛField;

		public СвРеоргЮЛ СвРеоргЮЛ
		{
			get { return factory<СвРеоргЮЛ>(ref свРеоргЮЛField, Data); }
		}

		public string НаимОрг
		{
			get { return Data == null ? string.Empty : ecranedString(Data.НаимОрг); }
		}

		public string ИННЮЛ
		{
            get { return Data == null ? string.Empty : Data.ИНН; }
		}

		public string КПП
		{
            get { return Data == null ? string.Empty : Data.КПП; }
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

			// The СвРеоргЮЛ child is added only when Data.СвРеоргЮЛ() returns true.
			if (Data.СвРеоргЮЛ())
				addSubElement(СвРеоргЮЛ);
		}
	}

	public class СвРеоргЮЛ : NoXMLStringer668
	{
		public string ФормРеорг
		{
			get { return Data == null ? string.Empty : Data.ФормРеорг; }
		}

		/// <summary>
		/// НПЮЛ reads Data.ИНН and Data.КПП, but these getters read the Реорг-prefixed fields, so
		/// the same attribute names carry different values.
		/// </summary>
		public string ИННЮЛ
		{
            get { return Data == null ? string.Empty : Data.РеоргИННЮЛ; }
		}

		public string КПП
		{
            get { return Data == null ? string.Empty : Data.РеоргКПП; }
		}

		protected override void fillAttribs()
		{
			AddAttrib("ФормРеорг", ФормРеорг, true);
			AddAttrib("ИННЮЛ", ИННЮЛ, false);
			AddAttrib("КПП", КПП, false);
		}
	}

	/// <summary>
	/// Сведения о подписанте
	/// </summary>
	public class Подписант : NoXMLStringer668
	{
		private СвПред свПредField;

		private ФИО _ФИО;

		public ФИО ФИО
		{
			get
			{
				// Built once. With no Data it holds three empty parts; otherwise it takes the
				// Подписант surname, name and patronymic fields from Data.
				if (_ФИО == null)
				{
					if (Data == null) _ФИО = new ФИО("", "", "");
					else _ФИО = new ФИО(Data.ПодписантФамилия, Data.ПодписантИмя, Data.ПодписантОтчество);
				}
				return _ФИО;
			}
		}

		public СвПред СвПред
		{
			get { return factory<СвПред>(ref свПредField, Data); }
		}

		/// <summary>
		/// Признак подписанта
		/// </summary>
		public string ПрПодп
		{
            get { return Data == null ? string.Empty : Data.ПрПодп; }
		}

		public string Тлф
		{
            get { return Data == null ? string.Empty : Data.ПодписантТЛФ; }
		}

		protected override void fillAttribs()
		{
			AddAttrib("Тлф", Тлф, false);
			AddAttrib("ПрПодп", ПрПодп, true);
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement(ФИО);

			// СвПред is attached only when ПрПодп is exactly the string "2". With Data unset,
			// ПрПодп is empty, so no СвПред is added.
			if ("2" == ПрПодп)
				addSubElement(СвПред);
		}
	}

	/// <summary>
	/// Сведения о представителе налогоплательщика
	/// </summary>
	public class СвПред : NoXMLStringer668
	{
		/// <summary>
		/// Наименование документа, подтверждающего полномочия представителя налогоплательщика
		/// </summary>
		private string наимДокField;

		/// <summary>
		/// Наименование организации - представителя налогоплательщика
		/// </summary>
		private string наимОргField;

		public string НаимДок
		{
			get
			{
				// This getter has no empty fallback and reads Data directly, so Data must be set.
				// The value always passes through ecranedString, as does НаимОрг below.
				return ecranedString(Data.ПредставительНаимДок);
			}
		}

		public string НаимОрг
		{
			get
			{
				return ecranedString(Data.ПредставительНаимОрг);
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("НаимДок", НаимДок, true);
			AddAttrib("НаимОрг", НаимОрг, false);
		}
	}

	public class РеестрАВН_9 : NoXMLStringer668
	{
		/// <summary>
		/// The registry entry this node writes. The constructor sets it once, and both attributes
		/// read it instead of Data.
		/// </summary>
		ExportData668.элементРеестрАВН_9 e9;

		public string КодОпер
		{
			get { return e9.КодОпер; }
		}

		public string НалБазаИт
		{
			get { return e9.НалБазаИт; }
		}

		protected override void fillAttribs()
		{
			AddAttrib("НалБазаИт", НалБазаИт, true);
			AddAttrib("КодОпер", КодОпер, true);
		}
		public РеестрАВН_9(ExportData668.элементРеестрАВН_9 e9)
		{
			this.e9 = e9;
		}
	}

}
