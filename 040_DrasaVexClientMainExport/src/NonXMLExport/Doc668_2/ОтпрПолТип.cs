/*
 * Shared base for the sender, recipient and agent blocks of one shipment record. The constructor
 * picks which party record of СведАВН to use from the object's runtime type. initThis then
 * attaches an organisation element, a person element, both or neither, depending on which of the
 * party's СведОрг and СведФЛ are non-null. The address is the only attribute.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2
{
    /// <summary>
    /// Сведения об отправителе (получателе, агенте)
    /// </summary>
    public class ОтпрПолТип : NoXMLStringer668_2
    {
        private СведОрг _сведОрг;
        private СведФЛ _сведФЛ;
        private Data668.ExportData668.ОтправительПолучатель op;

        protected СведОрг СведОрг
        {
            get
            {
                if (_сведОрг == null) _сведОрг = new СведОрг(op);
                return _сведОрг;
            }
        }

        protected СведФЛ СведФЛ
        {
            get
            {
                if (_сведФЛ == null) _сведФЛ = new СведФЛ(op);
                return _сведФЛ;
            }
        }

        public string Адрес { get { return op.Адрес; } }

        public ОтпрПолТип(Data668.ExportData668.СведАВН svd)
        {
            // The agent record is the default, and the checks below override it for Отпр and
            // Получ. Inside a base constructor `this` already has the derived runtime type, so new
            // Отпр(svd) selects svd.Отправитель, while new АгентАв(svd) keeps svd.Агент.
            op = svd.Агент;
            if (this is Отпр) op = svd.Отправитель;
            if (this is Получ) op = svd.Получатель;
            initThis(Data);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            if (op.СведОрг != null) addSubElement<СведОрг>(СведОрг);
            if (op.СведФЛ != null) addSubElement<СведФЛ>(СведФЛ);
        }

        protected override void fillAttribs()
        {
            AddAttrib("Адрес", ecranedString(Адрес), true);
        }
    }

    /// <summary>
    /// Сведения об отправителе
    /// </summary>
    internal class Отпр : ОтпрПолТип
    {
        public Отпр(Data668.ExportData668.СведАВН svd) : base(svd) { }
    }

    /// <summary>
    /// Сведения о получателе
    /// </summary>
    internal class Получ : ОтпрПолТип
    {
        public Получ(Data668.ExportData668.СведАВН svd)
            : base(svd) { }
    }

    /// <summary>
    /// Сведения об агенте
    /// </summary>
    internal class АгентАв : ОтпрПолТип
    {
        public АгентАв(Data668.ExportData668.СведАВН svd)
            : base(svd) { }
    }
}
