namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784 
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// класс перекрывает ручки сборки. С момента построения в него можно обращаться через ручки СвФЛ, ФИО и ИННФЛ
    /// </summary>
    public class НПФЛ: NoXMLStringer784 
    {
        /// <summary> кэшируемый объект-map кнопки СвФЛ </summary>
        private СвФЛ_НП _СвФЛ;
        /// <summary> кэшируемый объект-map кнопки ФИО </summary>
        private ФИО _фио;
        /// <summary> кэшируемый объект-map кнопки ИННФЛ </summary>
        private ИННФЛ _иннфл;


     

        /// <summary> кнопка для обращения к классу </summary>
        private СвФЛ_НП СвФЛ
        {
            get
            {
                return factory(ref _СвФЛ, Data);
            }
        }
        /// <summary> кнопка для обращения к классу </summary>
        private ФИО ФИО
        {
            get
            {
                return factory(ref _фио, Data);
            }
        }
        /// <summary> кнопка для обращения к классу </summary>
        private ИННФЛ ИННФЛ
        {
            get
            {
                // The INN wrapper is built lazily from Data.ИНН on first read and is not rebuilt
                // if Data changes later.
                if (_иннфл == null)
                    _иннфл = new ИННФЛ(Data.ИНН);
                return _иннфл;
            }
        }
        /// <summary>
        /// Заполняет поля объекта. После того в методах XsdToCs вызываем его
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // The name parts must be set before the ФИО node is added, since its defaults are
            // placeholder words.
            ФИО.setФИО(Data.отправительФамимлия, Data.отправительИмя, Data.отправительОтчество); 
                addSubElement(ФИО);
            // When an INN is present only the INN element follows the name; the detailed person
            // block is built and added only when the INN text is empty.
            if (!String.IsNullOrEmpty(ИННФЛ.ToString()))
                addSubElement(ИННФЛ);
            else
            {
                initСвФЛ();
                addSubElement(СвФЛ);
            }
        }


        /// <summary>
        /// Copies the person's birth, citizenship and status data, the identity document and the
        /// foreign address from Data into the СвФЛ node.
        /// </summary>
        private void initСвФЛ()
        {
            СвФЛ.ДатаРожд = Data.флОтправительДатаРожд;
            СвФЛ.МестоРожд = Data.флОтправительМестоРожд;
            СвФЛ.Гражд = Data.флОтправительГражд;
            СвФЛ.ОКСМ = Data.флОтправительОКСМ;
            СвФЛ.СтатусНП = Data.флОтправительСтатусНП;
            // СвФЛ->УдЛичнФЛ
            СвФЛ.УдЛичнФЛ.КодВидДок = Data.флОтправительКодВидДок;
            СвФЛ.УдЛичнФЛ.СерНомДок = Data.флОтправительСерНомДок;
            СвФЛ.УдЛичнФЛ.ДатаДок = Data.флОтправительДатаДок;
            СвФЛ.УдЛичнФЛ.ВыдДок = Data.флОтправительВыдДок;
            // СвФЛ->АдрИн
            СвФЛ.АдрИн.ОКСМ = Data.флОтправительОКСМ;
            СвФЛ.АдрИн.АдрИнТекст = Data.флОтправительАдрИн;
        }
    }
}
