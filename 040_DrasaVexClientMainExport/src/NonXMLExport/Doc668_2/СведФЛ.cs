/*
 * Emits the person part of a party record: an INN attribute and a nested name element, both taken
 * from the nullable СведФЛ value, with empty strings when it is absent. The constructor stores op
 * before calling initThis, which reads ФИО from it.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2
{
    /// <summary>
    /// Сведения о физическом лице
    /// </summary>
    public class СведФЛ : NoXMLStringer668_2
    {
        private Data668.ExportData668.ОтправительПолучатель op;

        /// <summary>
        /// Ф.И.О. налогоплательщика - физического лица
        /// </summary>
        public ФИО ФИО 
        {
            get 
            {
                // A new ФИО is built on every read; unlike the signer block's name, it is not
                // cached.
                if (!op.СведФЛ.HasValue) return new ФИО("", "", "");
                return new ФИО
                    (
                    op.СведФЛ.Value.Фамилия,
                    op.СведФЛ.Value.Имя,
                    op.СведФЛ.Value.Отчество
                    );
            }
        }
        
        /// <summary>
        /// ИНН физического лица 
        /// </summary>
        public string ИННФЛ
        {
            get
            {
                if (!op.СведФЛ.HasValue) return string.Empty;
                return op.СведФЛ.Value.ИННФЛ;
            }
        }

        protected override void fillAttribs()
        {
            // Only the INN is an attribute here; the name parts are emitted through the ФИО child.
            AddAttrib("ИННФЛ", ИННФЛ, false);
        }
                
        public СведФЛ(Data668.ExportData668.ОтправительПолучатель op)
        {
            this.op = op;
            initThis(Data);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement<ФИО>(ФИО);
        }
   }
}
