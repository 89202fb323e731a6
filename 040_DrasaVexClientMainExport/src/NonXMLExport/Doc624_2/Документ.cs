/*
 * Builds the Документ subtree of the newer export. Each class maps fields of the shared
 * ExportData624 to attributes in fillAttribs. Classes with children add them in initThis through
 * toSequence, each time after base.initThis. Children are created from the same Data, so every
 * level reads one data object. The data picks the branches: person versus organization under СвНП,
 * reorganization details under НПЮЛ, and representative details under Подписант. ДохИнОрг adds one
 * РасчВыплДох per index with a non-empty НомерУник.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using DrasaVex.Client.Main.Common.Records;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export.NonXMLExport.Data624;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624_2
{
	public class Документ : NoXMLStringer624
	{
		public xmlString КНД				// атрибут
		{
			get
			{
				// Like the other string attributes in this class, КНД passes an empty string to
				// newString when Data is null, so the getter never dereferences null.
				return newString(Data == null ? "" : Data.КНД);
			}
		}

		public xmlString ДатаДок			// атрибут
		{
			get
			{
				return newString(Data == null ? "" : Data.ДатаДок);
			}
		}

		public xmlString Период				// атрибут
		{
			get
			{
				return newString(Data == null ? "" : Data.Период);
			}
		}

		public xmlYear ОтчетГод				// атрибут
		{
			get
			{
				return new xmlYear(Data == null ? String.Empty : Data.ОтчетГод);			// [0-9]{4}; [0-9]{4} — год
			}
		}

		public xmlString КодНО				// атрибут
		{
			get
			{
				return newString(Data == null ? "" : Data.КодНО);
			}
		}

		public xmlInteger НомКорр			// атрибут
		{
			get
			{
				// Unlike the string attributes, a missing Data feeds xmlInteger the text "0"
				// rather than an empty string.
				return new xmlInteger(Data != null ? Data.НомКорр : "0", "0");	// {1-99} - при корректировке
			}
		}

		public xmlString ПоМесту			// атрибут
		{
			get
			{
				return newString(Data == null ? "" : Data.ПоМесту);
			}
		}

		/// <summary>
		/// Every attribute of Документ is marked required, and AddAttrib is called in the listed
		/// order.
		/// </summary>
		protected override void fillAttribs()
		{
			AddAttrib("КНД",	КНД,	required: true);
			AddAttrib("ДатаДок",ДатаДок,required: true);
			AddAttrib("Период",	Период,	required: true);
			AddAttrib("ОтчетГод",ОтчетГод,required: true);
			AddAttrib("КодНО",	КодНО,	required: true);
			AddAttrib("НомКорр",НомКорр,required: true);
			AddAttrib("ПоМесту",ПоМесту,required: true);
		}

		private СвНП _свнп;
		public СвНП СвНП
		{
			get
			{
				return
					factory(
						ref _свнп,
						Data);
			}
		}

		private Подписант _подписант;
		public Подписант Подписант
		{
			get
			{
				return
					factory(
						ref _подписант,
						Data);
			}
		}

		private ДохИнОрг _дохинорг;
		public ДохИнОрг ДохИнОрг
		{
			get
			{
				return
					factory(
						ref _дохинорг,
						Data);
			}
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			// Each child is built through factory with this node's Data. The getters pass their
			// backing field by ref, so factory can fill it and a later read can reuse it.
			toSequence(СвНП);
			toSequence(Подписант);
			toSequence(ДохИнОрг);
		}
	}


	public class СвНП : NoXMLStringer624
	{
		public xmlString Тлф			// атрибут
		{
			get
			{
				return newString(Data == null ? String.Empty : Data.Тлф);
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("Тлф", Тлф, required: false);
		}

		private НПЮЛ _нпюл;
		public НПЮЛ НПЮЛ
		{
			get
			{
				return
					factory(
						ref _нпюл,
						Data);
			}
		}

		private НПФЛ _нпфл;
		public НПФЛ НПФЛ
		{
			get
			{
				return
					factory(
						ref _нпфл,
						Data);
			}
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			// Exactly one of НПФЛ or НПЮЛ is added, chosen by этоФизлицо. Data must be non-null
			// here because the method is called on it directly.
			if (Data.этоФизлицо())
				toSequence(НПФЛ);
			else
				toSequence(НПЮЛ);
		}
	}


	public class НПЮЛ : NoXMLStringer624
	{
		public xmlString НаимОрг		// атрибут
		{
			get
			{
				return newString(Data == null ? String.Empty : Data.НаимОрг);
			}
		}

		public xmlString ИННЮЛ			// атрибут
		{
			get
			{
				// ИННЮЛ reads the general ИНН field, the same one НПФЛ.ИННФЛ uses.
				return newString(Data == null ? String.Empty : Data.ИНН);
			}
		}

		public xmlString КПП			// атрибут
		{
			get
			{
				return newString(Data == null ? String.Empty : Data.КПП);
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("НаимОрг",НаимОрг,required: true);
			AddAttrib("ИННЮЛ",	ИННЮЛ,	required: true);
			AddAttrib("КПП",	КПП,	required: true);
		}

		private СвРеоргЮЛ _свреоргюл;
		public СвРеоргЮЛ СвРеоргЮЛ
		{
			get
			{
				return
					factory(
						ref _свреоргюл,
						Data);
			}
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			// Both null and "" skip СвРеоргЮЛ. A non-empty value is also what becomes that child's
			// required ФормРеорг attribute.
			if (!String.IsNullOrEmpty(Data.ФормРеорг))
				toSequence(СвРеоргЮЛ);
		}
	}

	public class СвРеоргЮЛ : NoXMLStringer624
	{
		public xmlString ФормРеорг		// атрибут
		{
			get
			{
				return newString(Data == null ? String.Empty : Data.ФормРеорг);
			}
		}

		public xmlString ИННЮЛ			// атрибут
		{
			get
			{
				// The nested ИННЮЛ and КПП come from РеоргИННЮЛ and РеоргКПП, not from the ИНН and
				// КПП that НПЮЛ uses, and both are optional in fillAttribs.
				return newString(Data == null ? String.Empty : Data.РеоргИННЮЛ);
			}
		}

		public xmlString КПП			// атрибут
		{
			get
			{
				return newString(Data == null ? String.Empty : Data.РеоргКПП);
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("ФормРеорг", ФормРеорг, required: true);
			AddAttrib("ИННЮЛ", ИННЮЛ, required: false);
			AddAttrib("КПП", КПП, required: false);
		}
	}


	public class НПФЛ : NoXMLStringer624
	{
		public xmlString ИННФЛ			// атрибут
		{
			get
			{
				return newString(Data == null ? String.Empty : Data.ИНН);
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("ИННФЛ",ИННФЛ,required: true);
		}

		private ФИО _фио;
		public ФИО ФИО
		{
			get
			{
				// ФИО is not made through factory but by ФИО.отправительФИО from Data, then cached
				// in _фио on first read. Подписант uses подписантФИО the same way.
				if (_фио == null)
					_фио = ФИО.отправительФИО(Data);
				return _фио;
			}
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			toSequence(ФИО);
		}
	}

	public class Подписант : NoXMLStringer624
	{
		public xmlString ПрПодп			// атрибут
		{
			get
			{
				// Built with new xmlString rather than newString and kept in _прподп, so the value
				// tested in initThis and the attribute written come from one object.
				if (_прподп == null)
					_прподп = new xmlString(Data.ПрПодп);
				return _прподп;
			}
		}
		private xmlString _прподп;		// генерируется из другого свойства - поэтому - по собственному кэшу

		protected override void fillAttribs()
		{
			AddAttrib("ПрПодп", ПрПодп, required: true);
		}

		private ФИО _фио;
		public ФИО ФИО
		{
			get
			{
				if (_фио == null)
					_фио = ФИО.подписантФИО(Data);
				return _фио;
			}
		}

		private СвПред _свпред;
		public СвПред СвПред
		{
			get
			{
				return
					factory(
						ref _свпред,
						Data);
			}
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			// When hasFIO is false the ФИО child is omitted.
			toSequence(ФИО.hasFIO(), ФИО);
			// The test is an exact ordinal match on ПрПодп's text, so values such as "02" or " 2"
			// do not add СвПред.
			toSequence("2".Equals(ПрПодп.ToString()), СвПред);		// признак - кем подписан?  - 1 - ответственный сотрудник; 2 - представитель НП
		}
	}

	public class СвПред : NoXMLStringer624
	{
		public xmlString НаимДок		// атрибут
		{
			get
			{
				// СвПред caches both attribute values on first read, so later changes to Data are
				// not picked up by this node.
				if (_наимдок == null)
					_наимдок = newString(Data.ПредставительНаимДок);
				return _наимдок;
			}
		}
		private xmlString _наимдок;

		public xmlString НаимОрг		// атрибут
		{
			get
			{
				if (_наиморг == null)
					_наиморг = newString(Data.ПредставительНаимОрг);
				return _наиморг;
			}
		}
		private xmlString _наиморг;

		protected override void fillAttribs()
		{
			AddAttrib("НаимДок", НаимДок,required: true);
			// НаимОрг is passed without a required argument, so it takes AddAttrib's default for
			// that parameter.
			AddAttrib("НаимОрг", НаимОрг);
		}
	}

	public class ДохИнОрг : NoXMLStringer624
	{
		private СумНалПУ _сумналпу;
		public СумНалПУ СумНалПУ
		{
			get
			{
				return
					factory(
						ref _сумналпу,
						Data);
			}
		}

		private НалВыплДох _налвыплдох;
		public НалВыплДох НалВыплДох
		{
			get
			{
				return
					factory(
						ref _налвыплдох,
						Data);
			}
		}

		public IEnumerable<РасчВыплДох> РасчВыплДох
		{
			get
			{
				// This is a lazy iterator: each enumeration walks enumIndexesРасчВыплДох again and
				// creates fresh РасчВыплДох nodes. Indexes whose НомерУник is null or empty are
				// skipped. For example, with indexes 0, 1 and 2 and an empty number at 1, only 0
				// and 2 produce nodes.
				foreach (int i in Data.enumIndexesРасчВыплДох())
				{
					if (String.IsNullOrEmpty(Data.getРасчВыплДох_НомерУник(i))) continue;
					yield return new РасчВыплДох(Data, i);
				}
			}
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			toSequence(СумНалПУ);
			toSequence(НалВыплДох);
			toSequence(РасчВыплДох);
		}
	}
}
