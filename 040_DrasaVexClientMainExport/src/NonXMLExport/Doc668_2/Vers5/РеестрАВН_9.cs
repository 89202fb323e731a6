/*
 * Wraps one register element. It writes the total tax base and operation code attributes. At
 * construction it adds one СведАВН child for each record in the element's СведенияАВН collection.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers5
{
    public class РеестрАВН_9 : NoXMLStringer668_2
    {
        ExportData668.элементРеестрАВН_9 e9;

        /// <summary>
        /// The sequence is lazy, and each СведАВН wrapper builds its own sender, agent, recipient
        /// and route subtree when it is constructed.
        /// </summary>
        public IEnumerable<СведАВН> СведАВН { get { foreach (var e in e9.СведенияАВН) yield return new СведАВН(e); } }
        public string КодОпер { get { return e9.КодОпер; } }
        public string НалБазаИт { get { return e9.НалБазаИт; } }

        public РеестрАВН_9(ExportData668.элементРеестрАВН_9 e9)
        {
            this.e9 = e9;
            // e9 must be stored first, since initThis enumerates СведАВН, which reads e9.
            initThis(Data);
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElements(СведАВН);
        }
        protected override void fillAttribs()
        {
            AddAttrib("НалБазаИт", НалБазаИт);
            AddAttrib("КодОпер", КодОпер);
        }

    }
}
