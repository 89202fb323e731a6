/*
 * Serves as the shared element for a sender, a recipient or an agent. The constructor picks which
 * party record of СведАВН to use from its own runtime type. Initialisation then adds an
 * organization child, an individual child, both or neither, depending on which parts of that
 * record have values. The address attribute is written escaped.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers5
{
    public class ОтпрПолТип : NoXMLStringer668_2
    {
        ExportData668.ОтправительПолучатель op;
        СведОрг _сведОрг;
        СведФЛ  _сведФЛ;
        /// <summary>
        /// Both child wrappers are created on first access and then cached, so repeated reads
        /// return the same instance.
        /// </summary>
        protected СведОрг СведОрг { get { if (_сведОрг==null) _сведОрг=new СведОрг(op); return _сведОрг; } }
        protected СведФЛ СведФЛ { get { if (_сведФЛ==null) _сведФЛ=new СведФЛ(op); return _сведФЛ; } }
        public string Адрес { get { return op.Адрес; } }

        public ОтпрПолТип(ExportData668.СведАВН svd) {
            // Агент is the default. Only Отпр and Получ override it, so АгентАв and any other
            // subclass keep the agent record.
            op = svd.Агент;
            if (this is Отпр) op = svd.Отправитель;
            if (this is Получ) op = svd.Получатель;
            // This call must come after op is chosen, because initThis reads op.СведОрг and
            // op.СведФЛ.
            initThis(Data);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            if (op.СведОрг.HasValue) { addSubElement(СведОрг); }
            if (op.СведФЛ.HasValue) { addSubElement(СведФЛ); }
        }
        protected override void fillAttribs()
        {
            AddAttrib("Адрес", ecranedString(Адрес));
        }
    }
    class Отпр:ОтпрПолТип { public Отпр(ExportData668.СведАВН svd) : base(svd) {} }//этот класс не менять другими!!
    class Получ:ОтпрПолТип { public Получ(ExportData668.СведАВН svd) : base(svd) {} }//этот класс не менять другими!!
    class АгентАв:ОтпрПолТип { public АгентАв(ExportData668.СведАВН svd) : base(svd) {} }//этот класс не менять другими!!
}
