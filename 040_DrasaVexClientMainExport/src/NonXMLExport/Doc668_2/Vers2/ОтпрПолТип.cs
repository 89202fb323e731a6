/*
 * Builds a party element of a declaration from one of three ОтправительПолучатель records of an
 * СведАВН: Отпр picks the sender, Получ the recipient and АгентАв the agent. The party writes its
 * Адрес as an attribute. It then adds an СведОрг child, an СведФЛ child, both or neither,
 * depending on which of the record's СведОрг and СведФЛ values are present.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using Он = DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.ОтправительПолучатель;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers2
{
    public class ОтпрПолТип : NoXMLStringer668_2
    {
        private СведОрг _сведОрг;

        private СведФЛ _сведФЛ;

        private DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.ОтправительПолучатель op;

        protected СведОрг СведОрг
        {
            get
            {
                if (_сведОрг == null)
                {
                    // Cached per instance and built from the op chosen in the constructor.
                    _сведОрг = new СведОрг(op);
                }
                return _сведОрг;
            }
        }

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

        public ОтпрПолТип(DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.СведАВН svd)
        {

            // Defaults to the agent. The type checks work inside the base constructor because is
            // tests the runtime type, so Отпр and Получ replace op here, while АгентАв and a plain
            // ОтпрПолТип keep Агент.
            op = svd.Агент;

            if (this is Отпр)
            {
                op = svd.Отправитель;
            }

            if (this is Получ)
            {
                op = svd.Получатель;
            }

            // Called last, so op is already chosen when initThis inspects its СведОрг and СведФЛ
            // values.
            initThis(Data);
        }

        protected override void initThis(DrasaVex.Client.Main.Export.NonXMLExport.ExportData exportData)
        {
            base.initThis(exportData);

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
            AddAttrib("Адрес", NoXMLStringer.ecranedString( Адрес));
        }
    }

    class Отпр : ОтпрПолТип
    {
        public Отпр(DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.СведАВН svd) : base(svd)
        {

        }
    }

    class Получ : ОтпрПолТип
    {
        public Получ(DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.СведАВН svd) : base(svd)
        {

        }
    }

    class АгентАв : ОтпрПолТип
    {
        public АгентАв(DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.СведАВН svd) : base(svd)
        {

        }
    }
}
