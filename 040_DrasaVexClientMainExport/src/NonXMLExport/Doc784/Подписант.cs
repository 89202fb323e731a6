namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784 
{
        using System.Xml.Serialization;
        using System;
     
    public class Подписант: NoXMLStringer784 
    {
 

        private ПодписантФИО фИОField;

        private СвПред свПредField;

        private ФайлДокументПодписантПрПодп прПодпField;

        /// <summary> ручка xml-документа </summary>
        public ПодписантФИО ФИО
        {
            get
            {
                return factory(ref фИОField, Data);
            }
        }

        /// <summary> ручка xml-документа </summary>
        public СвПред СвПред
        {
            get
            {
                return factory(ref свПредField, Data);
            }
        }

        /// <summary>
        /// собирает атрибуты
        /// </summary>
        protected override void fillAttribs()
        {
            // The signer sign is always required and is read straight from Data with no null
            // fallback.
            AddAttrib("ПрПодп", ПрПодп, true);
        }

        private string ПрПодп
        {
            get
            { 
                return Data.ПрПодп;
            }
        }
         
        /// <summary>
        /// Если есть Фамилия подписанта или имя 
        /// </summary>
        private bool showФИО
        {
            get 
            {
                // The name block is printed when either the surname or the first name is present;
                // a patronymic alone does not trigger it.
                return !string.IsNullOrEmpty(Data.ПодписантФамилия) || !string.IsNullOrEmpty(Data.ПодписантИмя);
            }
        }

        /// <summary>
        /// показываем Информацию о представительте,
        ///если указано представительство (значение 2 в ПрПод)
        /// или 
        /// если указано любое значение ПрПод и заполнен его Документ
        /// </summary>
        private bool showСвПред
        {
            get
            {
                // Shown for sign "2" even when the document name is empty, or for any non-empty
                // sign once the representative's document name is filled.
                return "2".Equals(ПрПодп) || (!string.IsNullOrEmpty(ПрПодп) && !String.IsNullOrEmpty(Data.ПредставительНаимДок));
            }
        }

        /// <summary>
        /// заполняет атрибуты и вложенные теги
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // The signer name always comes before the representative block.
            addSubElement(showФИО, ФИО);
            addSubElement(showСвПред, СвПред);
        }
    }
}
