using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2
{
    /// <summary>
    /// Сведения об отгрузке и получении товаров
    /// </summary>
    public class СведАВН : NoXMLStringer668_2
    {
        /// <summary>
        /// The source record that all parties and the route are built from.
        /// </summary>
        private Data668.ExportData668.СведАВН svd;

        // Сведения об отправителе
        private Отпр отпр;
        /// <summary>
        /// Created once and reused, so initThis and any later read share the same instance.
        /// </summary>
        private Отпр Отпр
        {
            get { if (отпр == null) отпр = new Отпр(svd); return отпр; }
        }

        // Сведения об агенте
        private АгентАв агентАв;
        private АгентАв АгентАв
        {
            get { if (агентАв == null) агентАв = new АгентАв(svd); return агентАв; }
        }

        // Сведения о получателе
        private Получ получ;
        private Получ Получ
        {
            get { if (получ == null) получ = new Получ(svd); return получ; }
        }

        // Сведения о маршруте перевозки
        private Маршрут маршрут;
        public Маршрут Маршрут
        {
            get
            {
                if (маршрут == null) маршрут = new Маршрут(svd.Маршрут);
                return маршрут;
            }
        }

        /// <summary>
        /// Порядковый номер сведений
        /// </summary>
        public string НомПор { get { return svd.НомПор; } }

        /// <summary>
        /// Номер счета-фактуры или номер документа в соответствии с договором комиссии
        /// </summary>
        public string НомАВН { get { return ecranedString(svd.НомАВН); } }

        /// <summary>
        /// Налоговая база по операции
        /// </summary>
        public string НалБазаОпПдтв { get { return svd.НалБазаОпПдтв; } }

        /// <summary>
        /// Прочие факты хозяйственной жизни и примечания
        /// </summary>
        public string Прим { get { return svd.Прим; } }

        protected override void fillAttribs()
        {
            AddAttrib("НомПор", НомПор, true);
            // НомАВН already comes back from ecranedString in its getter, so it is not passed to
            // ecranedString again here.
            AddAttrib("НомАВН", НомАВН, true);
            AddAttrib("НалБазаОпПдтв", НалБазаОпПдтв, true);
            AddAttrib("Прим", ecranedString(Прим), false);
        }

        /// <summary>
        /// The children are added in a fixed order: sender, agent, recipient, route. All four are
        /// always added, whatever data they hold.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Each party property builds its wrapper from the same svd. The wrapper type decides
            // which party is used.
            addSubElement<Отпр>(Отпр);
            addSubElement<АгентАв>(АгентАв);
            addSubElement<Получ>(Получ);
            addSubElement<Маршрут>(Маршрут);
        }

        /// <summary>
        /// svd must be set before initThis, because every child property reads it.
        /// </summary>
        public СведАВН(Data668.ExportData668.СведАВН svd)
        {
            this.svd = svd;
            initThis(Data);
        }
    }
}
