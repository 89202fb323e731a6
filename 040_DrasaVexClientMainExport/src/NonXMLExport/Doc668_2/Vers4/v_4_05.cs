/*
 * Builds the element tree of an exchange report listing AVN records: Файл holds one Документ,
 * which holds one РеестрАВН_9 per registry entry, and each of those holds one СведАВН per record,
 * with sender, agent and recipient parties plus a route. Every element takes its attributes from a
 * wrapped Data668 object in fillAttribs and attaches its children in initThis after calling the
 * base version. Constructors that call initThis store their source object first, because the child
 * getters read it. Отпр, АгентАв, Получ, Маршрут, СведОрг and СведФЛ are created on first access
 * and kept in fields, while the iterator collections build new wrappers on each enumeration.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using System;
using System.Collections.Generic;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers4
{
    #region отчёт для обмена - с перечнем АВН
    public class Файл : FileStringer668_2
    {
        public string ВерсПрог
        {
            get
            {
                // Both version getters fall back to an empty string when no data is set; ВерсПрог
                // is escaped here, but ВерсФорм below is returned raw.
                if (Data != null)
                {
                    return ecranedString(Data.ВерсПрог);
                }
                return String.Empty;
            }
        }
        public string ВерсФорм
        {
            get
            {
                if (Data != null)
                {
                    return Data.ВерсФорм;
                }
                return String.Empty;
            }
        }
        protected override void fillAttribs()
        {
            AddAttrib("ИдФайл", ИдФайл, true);
            AddAttrib("ВерсПрог", ВерсПрог, true);
            AddAttrib("ВерсФорм", ВерсФорм, true);
            // The XML Schema instance namespace prefix is declared as an ordinary required
            // attribute of the root element.
            AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance", true);
        }

        private Документ _документ;
        public Документ Документ
        {
            get
            {
                return factory(ref _документ, Data);
            }
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Base initialisation runs first, then the single Документ child is attached.
            addSubElement(Документ);

        }

    }
    public class Документ : NoXMLStringer668_2
    {
        public string Индекс
        {
            get
            {
                if (Data != null)
                {
                    return Data.Индекс;
                }
                return String.Empty;
            }
        }
        public string НомКорр
        {
            get
            {
                if (Data != null)
                {
                    return Data.НомКорр;
                }
                return String.Empty;
            }
        }
        protected override void fillAttribs()
        {
            AddAttrib("Индекс", Индекс, true);
            AddAttrib("НомКорр", НомКорр, true);
        }

        public IEnumerable<РеестрАВН_9> РеестрАВН_9
        {
            get
            {
                // Lazy iterator: Data.РеестрАВН_9 is read only when enumerated, and each
                // enumeration yields fresh РеестрАВН_9 wrappers, each of which builds its whole
                // subtree in its own constructor.
                foreach (Data668.ExportData668.элементРеестрАВН_9 el in Data.РеестрАВН_9)
                {
                    yield return new РеестрАВН_9(el);
                }
            }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElements(РеестрАВН_9);
        }

    }

    public class РеестрАВН_9 : NoXMLStringer668_2
    {
        /// <summary>
        /// Source registry entry; every getter in this class reads from it.
        /// </summary>
        Data668.ExportData668.элементРеестрАВН_9 e9;
        IEnumerable<СведАВН> сведАВН;

        public IEnumerable<СведАВН> СведАВН
        {
            get
            {
                // Each СведАВН constructed here immediately builds its parties and route, so
                // enumerating this property builds the full record subtree.
                foreach (var el in e9.СведенияАВН)
                {
                    yield return new СведАВН(el);
                }
            }
        }
        public string КодОпер
        {
            get
            {
                return e9.КодОпер;
            }
        }
        public string НалБазаИт
        {
            get
            {
                return e9.НалБазаИт;
            }
        }


        public РеестрАВН_9(Data668.ExportData668.элементРеестрАВН_9 e9)
        {
            // e9 must be assigned before initThis, because initThis enumerates СведАВН, which
            // reads e9.СведенияАВН; in the reverse order that read would hit a null field.
            this.e9 = e9;
            initThis(Data);
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElements(СведАВН);
        }
        protected override void fillAttribs()
        {
            AddAttrib("НалБазаИт", НалБазаИт, true);
            AddAttrib("КодОпер", КодОпер, true);
        }
    }
    #endregion




    #region Полные блоки
    #region ОтпрПолТип    
    public class ОтпрПолТип : NoXMLStringer668_2
    {
        /// <summary>
        /// Party data picked in the constructor: sender, recipient or agent, depending on the
        /// concrete subclass.
        /// </summary>
        private Data668.ExportData668.ОтправительПолучатель op;

        private СведОрг _сведОрг;
        protected СведОрг СведОрг
        {
            get
            {
                // Built on first access and reused afterwards; the same caching pattern is used
                // for СведФЛ below.
                if (_сведОрг == null)
                {
                    _сведОрг = new СведОрг(op);
                }
                return _сведОрг;
            }
        }
        private СведФЛ _сведФЛ;
        protected СведФЛ СведФЛ
        {
            get
            {
                if (_сведФЛ == null)
                {
                    _сведФЛ = new СведФЛ(op);
                }
                return _сведФЛ;
            }
        }

        public string Адрес
        {
            get
            {
                return op.Адрес;
            }
        }

        public ОтпрПолТип(Data668.ExportData668.СведАВН svd)
        {
            // Агент is the default, and the is-tests see the runtime derived type even inside this
            // base constructor, so Отпр switches to Отправитель, Получ to Получатель, and АгентАв,
            // matching neither, keeps Агент.
            op = svd.Агент;
            if (this is Отпр)
            {
                op = svd.Отправитель;
            }
            if (this is Получ)
            {
                op = svd.Получатель;
            }
            // Runs only after op is chosen, since initThis reads op.СведОрг and op.СведФЛ.
            initThis(Data);
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Each block is added only when its nullable part has a value, so a party can get both
            // blocks, one, or none.
            if (op.СведОрг.HasValue)
            {
                addSubElement(СведОрг);
            }
            if (op.СведФЛ.HasValue)
            {
                addSubElement(СведФЛ);
            }
        }


        protected override void fillAttribs()
        {
            // The address is escaped and required for every party type.
            AddAttrib("Адрес", ecranedString(Адрес), true);
        }
    }
    class Отпр : ОтпрПолТип
    {
        public Отпр(Data668.ExportData668.СведАВН svd) : base(svd) { }
    }
    class Получ : ОтпрПолТип
    {
        public Получ(Data668.ExportData668.СведАВН svd) : base(svd) { }
    }
    class АгентАв : ОтпрПолТип
    {
        public АгентАв(Data668.ExportData668.СведАВН svd)
            :
            base(svd)
        {
        }
    }
    #endregion

    #region СведАВН
    public class СведАВН : NoXMLStringer668_2
    {
        private Data668.ExportData668.СведАВН svd;

        private Отпр _отпр;
        private Отпр Отпр
        {
            get
            {
                // Each party wrapper is built once per СведАВН, from the same svd, on first
                // access.
                if (_отпр == null)
                {
                    _отпр = new Отпр(svd);
                }
                return _отпр;
            }
        }

        private АгентАв _агентАв;
        private АгентАв АгентАв
        {
            get
            {
                if (_агентАв == null)
                {
                    _агентАв = new АгентАв(svd);
                }
                return _агентАв;
            }
        }
        private Получ _получ;
        private Получ Получ
        {
            get
            {
                if (_получ == null)
                {
                    _получ = new Получ(svd);
                }
                return _получ;
            }
        }

        private Маршрут _маршрут;
        public Маршрут Маршрут
        {
            get
            {
                if (_маршрут == null)
                {
                    _маршрут = new Маршрут(svd.Маршрут);
                }
                return _маршрут;
            }
        }

        public string НомПор
        {
            get
            {
                return svd.НомПор;
            }
        }
        public string НомАВН
        {
            get
            {
                // НомАВН is escaped in the getter itself, unlike the other plain values.
                return ecranedString(svd.НомАВН);
            }
        }
        public string НалБазаОпПдтв
        {
            get
            {
                return svd.НалБазаОпПдтв;
            }
        }
        public string Прим
        {
            get
            {
                return svd.Прим;
            }
        }



        /// <summary>
        /// НомАВН is already escaped by its getter, so it is not escaped again here. Прим is
        /// optional and is the only attribute passed false.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("НомПор",НомПор, true);
            AddAttrib("НомАВН", НомАВН, true);
            AddAttrib("НалБазаОпПдтв", НалБазаОпПдтв, true);
            AddAttrib("Прим", ecranedString(Прим), false);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Children are attached in this order: sender, agent, recipient, then route.
            addSubElement(Отпр);
            addSubElement(АгентАв);
            addSubElement(Получ);
            addSubElement(Маршрут);

        }

        public СведАВН(Data668.ExportData668.СведАВН svd)
        {
            // svd must be set before initThis, because the lazy getters pass svd, or svd.Маршрут,
            // to the child constructors.
            this.svd = svd;
            initThis(Data);
        }
    }


    public class СведОрг : NoXMLStringer668_2
    {
        private Data668.ExportData668.ОтправительПолучатель op;

        public string НаимОрг
        {
            get
            {
                // Returns an empty string when there is no organisation data; ОтпрПолТип adds this
                // element only when HasValue, so the fallback matters only for other callers.
                if (!op.СведОрг.HasValue)
                {
                    return String.Empty;
                }
                return op.СведОрг.Value.НаимОрг;
            }
        }
        public string ИННЮЛ
        {
            get
            {
                if (!op.СведОрг.HasValue)
                {
                    return String.Empty;
                }
                return op.СведОрг.Value.ИННЮЛ;
            }
        }

        public СведОрг(Data668.ExportData668.ОтправительПолучатель op)
        {
            this.op = op;
        }
        protected override void fillAttribs()
        {
            AddAttrib("НаимОрг", ecranedString(НаимОрг), true);
            // The organisation name is escaped and required, while ИННЮЛ is passed raw with false.
            AddAttrib("ИННЮЛ", ИННЮЛ, false);
        }
    }
    public class СведФЛ : NoXMLStringer668_2
    {
        private Data668.ExportData668.ОтправительПолучатель op;
        public ФИО ФИО
        {
            get
            {
                if (!op.СведФЛ.HasValue)
                {
                    // A new ФИО is built on every call, with three empty strings when the person
                    // data is absent.
                    return new ФИО(String.Empty, String.Empty, String.Empty);
                }
                return new ФИО(op.СведФЛ.Value.Фамилия, op.СведФЛ.Value.Имя, op.СведФЛ.Value.Отчество);
            }
        }
        public string ИННФЛ
        {
            get
            {
                if (!op.СведФЛ.HasValue)
                {
                    return String.Empty;
                }
                return op.СведФЛ.Value.ИННФЛ;
            }
        }

        protected override void fillAttribs()
        {
            // Only the ИНН is an attribute here; the name parts go into the ФИО child element.
            AddAttrib("ИННФЛ", ИННФЛ, false);
        }
        public СведФЛ(Data668.ExportData668.ОтправительПолучатель op)
        {
            this.op = op;
            // op is stored before initThis, because the ФИО getter used there reads op.СведФЛ.
            initThis(Data);
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(ФИО);
        }
    }

    #endregion

    #endregion


}
