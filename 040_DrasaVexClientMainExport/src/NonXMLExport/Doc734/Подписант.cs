/*
 * Builds the signer node. Its single attribute ПрПодп comes from Data, and initThis adds the name
 * and representative child nodes only when their show conditions hold.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
    using System;
    using System.Xml.Serialization;
    using DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD;

    /// <summary>
    /// Подписант
    /// </summary>
    public class Подписант : NoXMLStringer734
    {
        private ПодписантФИО фИОField;

        private СвПред свПредField;

        private ФайлДокументПодписантПрПодп прПодпField;

        public ПодписантФИО ФИО { get { return factory<ПодписантФИО>(ref фИОField, Data); } }

        public СвПред СвПред { get { return factory<СвПред>(ref свПредField, Data); } }

        protected override void fillAttribs()
        {
            this.AddAttrib("ПрПодп", ПрПодп, true);
        }

        private string ПрПодп { get { return Data.ПрПодп; } }

        private bool showФИО
        {
            get
            {
                // A surname or a first name on its own is enough to add the ФИО child.
                return !string.IsNullOrEmpty(Data.ПодписантФамилия) || !string.IsNullOrEmpty(Data.ПодписантИмя);
            }
        }

        private bool showСвПред
        {
            get
            {
                // True when ПрПодп is "2", or when ПрПодп is non-empty and a representative
                // document name exists. For example, ПрПодп "1" with an empty ПредставительНаимДок
                // gives false, so no СвПред node is added.
                return "2".Equals(ПрПодп) || (!string.IsNullOrEmpty(ПрПодп) && !string.IsNullOrEmpty(Data.ПредставительНаимДок));
            }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            this.addSubElement<ПодписантФИО>(showФИО, this.ФИО);
            this.addSubElement<СвПред>(showСвПред, this.СвПред);
        }
    }
}
