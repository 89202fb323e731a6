/*
 * Represents one declaration record in the 668_2 export. НомПор, НомАВН, НалБазаОпПдтв and Прим
 * are written as attributes, and four children are added: sender, agent, recipient and route. The
 * constructor stores the record and calls initThis at once, so the whole subtree, down to each
 * Рейс of the route, is built when the object is created. The party and route children come from
 * cached properties, all fed from the same svd.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers2
{
    public class СведАВН : NoXMLStringer668_2
    {
        /// <summary>
        /// Таможенная декларация
        /// </summary>
        private DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.СведАВН svd;

        private Отпр отпр ;

        private Отпр Отпр
        {
            get
            {
                // Cached, so the sender element built during initThis is the same instance
                // returned on later access.
                if (отпр == null)
                {
                    отпр = new Отпр(svd);
                }
                return отпр;
            }
        }


        private АгентАв агентАв ;

        private АгентАв АгентАв
        {
            get
            {
                if (агентАв == null)
                {
                    агентАв = new АгентАв(svd);
                }
                return агентАв;
            }
        }


        private Получ получ ;

        private Получ Получ
        {
            get
            {
                if (получ == null)
                {
                    получ = new Получ(svd);
                }
                return получ;
            }
        }


        private Маршрут маршрут;

        public Маршрут Маршрут
        {
            get
            {
                if (маршрут == null)
                {
                    // Only the record's Маршрут is passed on; the Маршрут constructor then runs
                    // its own initThis and builds the Рейс children.
                    маршрут = new Маршрут(svd.Маршрут);                    
                }
                return маршрут;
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
                return NoXMLStringer.ecranedString( svd.НомАВН);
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


        protected override void fillAttribs()
        {
            AddAttrib("НомПор", НомПор);
            // НомАВН already escapes its value, so ecranedString is not applied a second time here.
            AddAttrib("НомАВН", НомАВН);
            AddAttrib("НалБазаОпПдтв", НалБазаОпПдтв);
            AddAttrib("Прим", NoXMLStringer.ecranedString( Прим), false);
        }

        protected override void initThis(DrasaVex.Client.Main.Export.NonXMLExport.ExportData exportData)
        {
            base.initThis(exportData);


            // Children are added in the order Отпр, АгентАв, Получ, Маршрут; reordering these
            // calls changes that sequence.
            addSubElement(Отпр);

            addSubElement(АгентАв);

            addSubElement(Получ);

            addSubElement(Маршрут);

        }

        public СведАВН(DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.СведАВН svd)
        {
            // svd must be assigned before initThis, since every child property reads it.
            this.svd = svd;
            initThis(Data);
        }
    }
}
