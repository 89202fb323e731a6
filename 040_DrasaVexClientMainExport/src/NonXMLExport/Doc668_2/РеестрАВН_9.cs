/*
 * Turns one registry item into an element carrying the total tax base and operation code
 * attributes, with one СведАВН child per item of e9.СведенияАВН. The constructor stores e9 before
 * calling initThis, because enumerating СведАВН reads e9.СведенияАВН. The children are attached as
 * soon as the object is created.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2
{
    /// <summary>
    /// Реестр выставленных (полученных) счетов-фактур, выданных чеков
    /// </summary>
    public class РеестрАВН_9 : NoXMLStringer668_2
    {
        private Data668.ExportData668.элементРеестрАВН_9 e9;
        private IEnumerable<СведАВН> сведАВН;

        public IEnumerable<СведАВН> СведАВН
        {
            get
            {
                // The sequence is not cached: each enumeration builds new СведАВН objects, and
                // each of those runs its own initThis from its constructor.
                foreach (Data668.ExportData668.СведАВН s in e9.СведенияАВН)
                {
                    yield return new СведАВН(s);
                }
            }
        }
                
        /// <summary>
        /// Код вида операции
        /// </summary>
        public string КодОпер
        {
            get 
            {
                return e9.КодОпер;
            }
        }

        /// <summary>
        /// Общая налоговая база
        /// </summary>        
        public string НалБазаИт
        {
            get
            {
                return e9.НалБазаИт;
            }
        }

        public РеестрАВН_9(Data668.ExportData668.элементРеестрАВН_9 e9)
        {
            this.e9 = e9;
            initThis(Data);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElements<СведАВН>(СведАВН);
        }

        protected override void fillAttribs()
        {
            AddAttrib("НалБазаИт", НалБазаИт, true);
            AddAttrib("КодОпер", КодОпер, true);
        }
    }
}
