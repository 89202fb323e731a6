using System;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System.Linq;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
	[GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public  class КонтрСд : NoXMLStringer734WithRowIndex
	{
		private КодИстИнф кодИстИнфField;

		
		public string ГрупОС

		{
			get
			{
				return this.getCellValue("700000100012");
			}
		}

		
		public string КодНаимСд

		{
			get
			{
				return this.getCellValue("700000100013");
			}
		}

		
		public string КодСторСд

		{
			get
			{
				return this.getCellValue("700000100014");
			}
		}

		
		public string ПрОпрЦен

		{
			get
			{
				return this.getCellValue("700000100015");
			}
		}


		public string КомПрОпрЦен {
			get
			{
				return this.getEcranedCellValue("700000100016");
			}
		}
		
		public string КодОпрЦен

		{
			get
			{
				return this.getCellValue("700000100017");
			}
		}


		public string КомКодОпрЦен {
			get
			{
				return this.getEcranedCellValue("700000100018");
			}
		}
		public string КодМетЦен

		{
			get
			{
				return this.getCellValue("700000100019");
			}
		}


		public string КомКодМетЦен {
			get
			{
				return this.getEcranedCellValue("700000100020");
			}
		}
		public string КолУчСд

		{
			get
			{
				return this.getCellValue("700000100030");
			}
		}


		public string КомКолУчСд {
			get
			{
				return this.getEcranedCellValue("700000100031");
			}
		}

		protected override void fillAttribs()
		{
			this.AddAttrib("ГрупОС", this.ГрупОС, true);
			this.AddAttrib("КодНаимСд", this.КодНаимСд, true);
            this.AddAttrib("КодСторСд", this.КодСторСд, true);
            this.AddAttrib("ПрОпрЦен", this.ПрОпрЦен, true);
            this.AddAttrib("КодОпрЦен", this.КодОпрЦен, true);
            this.AddAttrib("КолУчСд", this.КолУчСд, true);
            this.AddAttrib("КомПрОпрЦен", this.КомПрОпрЦен, false);
			this.AddAttrib("КомКодОпрЦен", this.КомКодОпрЦен, false);
			this.AddAttrib("КодМетЦен", this.КодМетЦен, false);
			this.AddAttrib("КомКодМетЦен", this.КомКодМетЦен, false);
			this.AddAttrib("КомКолУчСд", this.КомКолУчСд, false);
        }

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement<КодИстИнф>(new КодИстИнф(exportData,индексСтрокиСделки));
		}

		public КонтрСд(ExportData exportData, int ИндексСделки) : base(exportData,ИндексСделки)
		{
        }
    }


	public  class КодИстИнф : NoXMLStringer734WithRowIndex
	{

		public string Ист251
		{
			get
			{
				return getCellValue("700000100021");
			}
		}

		
		public string Ист252
		{
			get
			{
                return getCellValue("700000100022");
            }
		}

		
		public string Ист253
		{
			get
			{
                return getCellValue("700000100023");
            }
		}

		
		public string Ист254
		{
			get
			{
                return getCellValue("700000100024");
            }
		}

		
		public string Ист255
		{
			get
			{
                return getCellValue("700000100025");
            }
		}

		
		public string Ист256
		{
			get
			{
                return getCellValue("700000100026");
            }
		}

		
		public string Ист257
		{
			get
			{
                return getCellValue("700000100027");
            }
		}

		
		public string Ист258
		{
			get
			{
                return getCellValue("700000100028");
            }
		}

		
		public string Ист259
		{
			get
			{
                return getCellValue("700000100029");
            }
		}

		protected override void fillAttribs()
		{
			this.AddAttrib("Ист251", this.Ист251, true);
            this.AddAttrib("Ист252", this.Ист252, true);
            this.AddAttrib("Ист253", this.Ист253, true);
            this.AddAttrib("Ист254", this.Ист254, true);
            this.AddAttrib("Ист255", this.Ист255, true);
            this.AddAttrib("Ист256", this.Ист256, true);
            this.AddAttrib("Ист257", this.Ист257, true);
            this.AddAttrib("Ист258", this.Ист258, true);
            this.AddAttrib("Ист259", this.Ист259, true);
        }

        public КодИстИнф(ExportData exportData, int индексСтрокиСделки) : base(exportData, индексСтрокиСделки)
        {
        }

        bool printThis { get => !string.IsNullOrEmpty(Ист251) || !string.IsNullOrEmpty(Ист252) || !string.IsNullOrEmpty(Ист253) || !string.IsNullOrEmpty(Ист254) || !string.IsNullOrEmpty(Ист255) || !string.IsNullOrEmpty(Ист256) || !string.IsNullOrEmpty(Ист257) || !string.IsNullOrEmpty(Ист258) || !string.IsNullOrEmpty(Ист259); }

        public override IEnumerable<string> Print(LineCounter lc)
        {
            if (printThis)
            {
                foreach (var s in base.Print(lc))
                {
                    yield return s;
                }
            }
        }

    }

	public  class ДохРасхСд : NoXMLStringer734WithRowIndex
	{
		private string сумДохСдField;
		private string сумДохСдРегField;
		private string сумРасхСдField;
		private string сумРасхСдРегField;

		
		[XmlAttribute(DataType="integer")]
		public string СумДохСд
		{
			get
			{
				return this.getCellValue("700000100032");
			}
        }

		
		[XmlAttribute(DataType="integer")]
		public string СумДохСдРег
		{
			get
			{
				return this.getCellValue("700000100033");
            }
        }

		
		[XmlAttribute(DataType="integer")]
		public string СумРасхСд
		{
			get
			{
				return this.getCellValue("700000100034");
			}
		}

		
		[XmlAttribute(DataType="integer")]
		public string СумРасхСдРег
		{
			get
			{
				return this.getCellValue("700000100035");
			}
		}

		protected override void fillAttribs()
		{
            this.AddAttrib("СумДохСд", this.СумДохСд, true);
            this.AddAttrib("СумДохСдРег", this.СумДохСдРег, false);
            this.AddAttrib("СумРасхСд", this.СумРасхСд, true);
			this.AddAttrib("СумРасхСдРег", this.СумРасхСдРег, false);
        }

        public ДохРасхСд(ExportData exportData, int ИндексСделки) : base(exportData,ИндексСделки)
        {
        }
    }

	public  class СвПредмСдН : NoXMLStringer734
	{
        public DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD.ExportDataUT_UVKNRSD.ТипПредметы tp;

        public string ТипПредСд
        {
            get
            {
                return tp.типСделки;
            }
        }

        protected override void fillAttribs()
        {
            this.AddAttrib("ТипПредСд", this.ТипПредСд, true);
        }

        public СвПредмСдН(ExportData exportData, DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD.ExportDataUT_UVKNRSD.ТипПредметы tp)
        {
            this.tp = tp;
            initThis(exportData);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
        }

        public override IEnumerable<string> Print(LineCounter lc)
        {

            yield return tagOpen(lc);
            if (tp.индексыПредметов.Any())
            {
                foreach (var индексПредмета in tp.индексыПредметов)
                {
                    foreach (var s in new ПерПредСд(_exportData, индексПредмета).Print(lc))
                    {
                        yield return s;
                    }
                }
            }
            else
            {
                foreach (var s in new ПерПредСд(_exportData, -1).Print(lc))
                {
                    yield return s;
                }
            }
            yield return tagClose;


        }


    }

public  class ПерПредСд : NoXMLStringer734WithRowIndex
	{
		private МестОтпрТов местОтпрТовField;
		private МестСовСд местСовСдField;
		private string наимПредСдField;
        private string тНВЭДField;
        private string оКПД2Field;
        private string оКВЭД2Field;

        private string номУчСдField;

		private string номДогField;

		private string датаДогField;

		private string оКСМField;

		private string кодУсловПостField;

		private string оКЕИField;

		private decimal количествоField;

		private decimal ценаЕдинField;

		private bool ценаЕдинFieldSpecified;

		private string кодВалютField;

		private decimal процСтавField;

		private bool процСтавFieldSpecified;

		private string стоимИтогField;
        private string датаСовСдField;

		public МестОтпрТов МестОтпрТов
		{
			get
			{
				NoXMLStringer.factory<МестОтпрТов>(ref местОтпрТовField, this.Data).индексСтрокиСделки = this.индексСтрокиСделки;
				return местОтпрТовField;
			}
		}

		
		public МестСовСд МестСовСд
		{
			get
			{
                NoXMLStringer.factory<МестСовСд>(ref местСовСдField, this.Data).индексСтрокиСделки = this.индексСтрокиСделки;
                return местСовСдField;
            }
		}

		
		public string НаимПредСд
		{
			get
			{
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getEcranedCellValue("010000800002");
			}
		}

		
		[XmlAttributeAttribute()]
		public string ТНВЭД
		{
			get
			{
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getCellValue("010000800003");
			}
		}

		public string ОКПД2
        {
			get
			{
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getCellValue("010000800004");
            }
        }

		public string ОКВЭД2
		{
			get
			{
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getCellValue("010000800005");
            }
        }

		public string НомУчСд
		{
			get
			{
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getCellValue("010000800006");
            }
        }

		public string НомДог
		{
			get
			{
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getEcranedCellValue("010000800008");
			}
		}

		
		public string ДатаДог
		{
			get
			{
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getCellValue("010000800009");
            }
        }

		
		public string ОКСМ
		{
			get
			{
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getCellValue("010000800010");
			}
		}

		
		public string КодУсловПост
		{
			get
			{
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getCellValue("010000800019");
			}
		}

		
		[XmlAttributeAttribute]
		public string ОКЕИ
		{
			get
			{
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getCellValue("010000800020");
			}
		}

		
		[XmlAttributeAttribute()]
		public string Количество
		{
			get
			{
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getCellValue("010000800021");
			}
		}

		
		[XmlAttributeAttribute()]
		public string ЦенаЕдин
		{
            get
            {
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getCellValue("010000800022");
            }
		}

		
		[XmlAttributeAttribute]
		public string КодВалют
		{
			get
            {
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getCellValue("010000800026");
            }
        }

		
		[XmlAttributeAttribute()]
		public string ПроцСтав
		{
			get
			{
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getCellValue("010000800027");
            }
        }

		[XmlAttributeAttribute(DataType="integer")]
		public string СтоимИтог
		{
			get
            {
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return this.getCellValue("010000800023");
            }
        }

		
		[XmlAttributeAttribute]
		public string ДатаСовСд {
            get
            {
                if (this.индексСтрокиСделки < 0)
                    return string.Empty;

                return getCellValue("010000800024");
            }
        }

		protected override void fillAttribs()
		{
			this.AddAttrib("НаимПредСд", this.НаимПредСд, true);
            this.AddAttrib("ТНВЭД", this.ТНВЭД, false);
            this.AddAttrib("ОКПД2", this.ОКПД2, false);
            this.AddAttrib("ОКВЭД2", this.ОКВЭД2, false );

            this.AddAttrib("НомУчСд", this.НомУчСд, true);
			this.AddAttrib("НомДог", this.НомДог, true);
			this.AddAttrib("ДатаДог", this.ДатаДог, true);
			this.AddAttrib("ОКСМ", this.ОКСМ, false);
			this.AddAttrib("КодУсловПост", this.КодУсловПост, false);
			this.AddAttrib("ОКЕИ", this.ОКЕИ, false);
			this.AddAttrib("Количество", this.Количество, true);
			this.AddAttrib("ЦенаЕдин", this.ЦенаЕдин, false);
			this.AddAttrib("КодВалют", this.КодВалют, false);
			this.AddAttrib("ПроцСтав", this.ПроцСтав, false);
			this.AddAttrib("СтоимИтог", this.СтоимИтог, false);
			this.AddAttrib("ДатаСовСд", this.ДатаСовСд, true);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(this.индексСтрокиСделки > -1, this.МестОтпрТов);
			addSubElement(this.индексСтрокиСделки > -1, this.МестСовСд);
        }

        public ПерПредСд(ExportData exportData, int индексПредмета) : base(exportData, индексПредмета)
        {
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public  class СвОргУчаст : NoXMLStringer734WithRowIndex
	{

		
		private string номПорСдField;

		
		private ФайлДокументСвКонтрСдСвОргУчастСведОтнАгент сведОтнАгентField;


		private ФайлДокументСвКонтрСдСвОргУчастПрОрг прОргField;

	
		private string оКСМField;

		
		private string наимОргРусField;

		
		private string наимОргЛатField;

		
		private string иННЮЛField;

		
		private string кППField;

		
		private string регНомИнField;

		
		private string кодНПРегField;

	
		private string адрИнТекстField;

		
		[XmlAttributeAttribute(DataType="integer")]
		public string НомПорСд
		{
			get
			{
				return this.getCellValue("020000100002");
			}
		}

		
		[XmlAttributeAttribute()]
		public string СведОтнАгент
		{
			get
			{
				return this.getCellValue("020000100011");
			}
		}
		[XmlAttributeAttribute()]
		public string ПрОрг
		{
			get
			{
				return this.getCellValue("020000100003");
			}
		}
		
		[XmlAttributeAttribute()]
		public string ОКСМ
		{
			get
			{
				return this.getCellValue("020000100004");
			}
		}

		
		[XmlAttributeAttribute()]
		public string НаимОргРус
		{
			get
			{
				return this.getEcranedCellValue("020000100005");
			}
		}

		
		[XmlAttributeAttribute()]
		public string НаимОргЛат
		{
			get
			{
				return this.getEcranedCellValue("020000100012");
			}
		}

		
		[XmlAttributeAttribute()]
		public string ИННЮЛ
		{
			get
			{
				return this.getCellValue("020000100006");
			}
		}

		
		[XmlAttributeAttribute()]
		public string КПП
		{
			get
			{
				return this.getCellValue("020000100007");
			}
		}

		
		[XmlAttributeAttribute()]
		public string РегНомИн
		{
			get
			{
				return this.getCellValue("020000100008");
			}
		}

		
		[XmlAttributeAttribute()]
		public string КодНПРег
		{
			get
			{
				return this.getCellValue("020000100009");
			}
		}

		
		[XmlAttributeAttribute()]
		public string АдрИнТекст
		{
			get
			{
                return this.getEcranedCellValue("020000100010");
			}
		}

		protected override void fillAttribs()
		{
			this.AddAttrib("НомПорСд", this.НомПорСд, true);
			this.AddAttrib("СведОтнАгент", this.СведОтнАгент, true);
			this.AddAttrib("ПрОрг", this.ПрОрг, true);
			this.AddAttrib("ОКСМ", this.ОКСМ, true);
			this.AddAttrib("НаимОргРус", this.НаимОргРус, true);
			this.AddAttrib("НаимОргЛат", this.НаимОргЛат, false);
			this.AddAttrib("ИННЮЛ", this.ИННЮЛ, false);
			this.AddAttrib("КПП", this.КПП, false);
			this.AddAttrib("РегНомИн", this.РегНомИн, false);
			this.AddAttrib("КодНПРег", this.КодНПРег, false);
			this.AddAttrib("АдрИнТекст", this.АдрИнТекст, false);
        }

        public СвОргУчаст(ExportData exportData, int индексПредмета) : base(exportData,индексПредмета)
        {
        }
    }

	public  class СвФЛУчаст : NoXMLStringer734WithRowIndex
	{
		private string номПорСдField;

		private ФайлДокументСвКонтрСдСвФЛУчастСведОтнАгент сведОтнАгентField;

		private ФайлДокументСвКонтрСдСвФЛУчастКодВД кодВДField;

		private ФИО фИОField;

		private ИННФЛ _иннфл;

		private СвФЛ _СвФЛ;

		public ФИО ФИО
		{
			get
			{
                return NoXMLStringer.factory<ФИО>(ref фИОField, this.Data);
			}
		}

		public ИННФЛ ИННФЛ
		{
			get
			{
                if (this._иннфл == null)
                    this._иннфл = new ИННФЛ(this.getCellValue("030000100004"));

                return this._иннфл;
			}
		}
		
		public СвФЛ СвФЛ
		{
			get
			{
                return NoXMLStringer.factory<СвФЛ>(ref _СвФЛ, this.Data);
            }
        }

        [XmlAttributeAttribute(DataType="integer")]
		public string НомПорСд
		{
			get
			{
				return this.getCellValue("030000100002");
			}
		}

		
		[XmlAttributeAttribute()]
		public string СведОтнАгент
		{
			get
			{
				return this.getCellValue("030000100028");
			}
			
		}

		
		[XmlAttributeAttribute()]
		public string КодВД
		{
			get
			{
				return this.getCellValue("030000100003");
			}
		}

		protected override void fillAttribs()
		{
			this.AddAttrib("НомПорСд", this.НомПорСд, true);
			this.AddAttrib("СведОтнАгент", this.СведОтнАгент, true);
			this.AddAttrib("КодВД", this.КодВД, true);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            ФИО.setФИО(getEcranedCellValue("030000100005"), getEcranedCellValue("030000100006"), getEcranedCellValue("030000100007"));
            addSubElement(this.ФИО);
            if (!string.IsNullOrEmpty(ИННФЛ.ToString()))
            {
                addSubElement(this.ИННФЛ);
                return;
            }
            //Если нет ИННФЛ, прикладываем СвФЛ
            initСвФЛ();
            addSubElement(this.СвФЛ);

        }

        private void initСвФЛ()
        {
            СвФЛ.ДатаРожд = getCellValue("030000100008");
            СвФЛ.МестоРожд = getEcranedCellValue("030000100009");
            СвФЛ.Гражд = getEcranedCellValue("030000100010");
            СвФЛ.ОКСМ = getEcranedCellValue("030000100011");
            СвФЛ.УдЛичнФЛ.КодВидДок = getEcranedCellValue("030000100012");
            СвФЛ.УдЛичнФЛ.СерНомДок = getEcranedCellValue("030000100013");
            СвФЛ.УдЛичнФЛ.ДатаДок = getCellValue("030000100015");
            СвФЛ.УдЛичнФЛ.ВыдДок = getEcranedCellValue("030000100014");
            СвФЛ.АдрИн.ОКСМ = getEcranedCellValue("030000100026");
            СвФЛ.АдрИн.АдрИнТекст = getEcranedCellValue("030000100027");
        }

        public СвФЛУчаст(ExportData exportData, int индексПредмета) : base(exportData,индексПредмета)
        {
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public class ФайлДокументСвКонтрСдСвФЛУчастСвФЛ
	{

		private УдЛичнФЛ удЛичнФЛField;

		private АдрИн адрИнField;

		private string датаРождField;

		private string местоРождField;

		private ФайлДокументСвКонтрСдСвФЛУчастСвФЛГражд граждField;

		private string оКСМField;


		public УдЛичнФЛ УдЛичнФЛ
		{
			get
			{
				return this.удЛичнФЛField;
			}
			set
			{
				this.удЛичнФЛField = value;
			}
		}

		public АдрИн АдрИн
		{
			get
			{
				return this.адрИнField;
			}
			set
			{
				this.адрИнField = value;
			}
		}

		
		[XmlAttributeAttribute()]
		public string ДатаРожд
		{
			get
			{
				return this.датаРождField;
			}
			set
			{
				this.датаРождField = value;
			}
		}

		
		[XmlAttributeAttribute()]
		public string МестоРожд
		{
			get
			{
				return this.местоРождField;
			}
			set
			{
				this.местоРождField = value;
			}
		}

		
		[XmlAttributeAttribute()]
		public ФайлДокументСвКонтрСдСвФЛУчастСвФЛГражд Гражд
		{
			get
			{
				return this.граждField;
			}
			set
			{
				this.граждField = value;
			}
		}

		
		[XmlAttributeAttribute]
		public string ОКСМ
		{
			get
			{
				return this.оКСМField;
			}
			set
			{
				this.оКСМField = value;
			}
		}
	}
}
