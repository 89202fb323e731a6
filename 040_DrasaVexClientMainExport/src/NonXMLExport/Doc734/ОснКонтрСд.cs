/*
 * Emits the grounds node for one deal row. The parent ОснКонтрСд reads the dependence flag
 * ВзЗавис, and its initThis attaches two child nodes, one for each set of grounds. Every attribute
 * is a getCellValue lookup of a fixed cell code, so all three nodes read the row chosen by the
 * index passed to their constructors. The children override TagName because their element names
 * contain a dot, and a C# class name cannot contain one.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
    using System.Xml.Serialization;

    /// <summary>
    /// Основание/Основания  передачи/получения контрактной стоимости
    /// </summary>
    public class ОснКонтрСд : NoXMLStringer734WithRowIndex
    {
        private Осн105_14 осн10514Field;

        private ОснРФ105_14 оснРФ10514Field;

        /// <remarks/>
        [XmlAttribute]
        public string ВзЗавис { get { return getCellValue("700000100002"); } }

        protected override void fillAttribs()
        {
            AddAttrib("ВзЗавис", ВзЗавис, false);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            // Both children get the row index this node was built with, so all of their values
            // come from the same deal row as ВзЗавис.
            this.addSubElement<Осн105_14>(new Осн105_14(exportData, индексСтрокиСделки));
            this.addSubElement<ОснРФ105_14>(new ОснРФ105_14(exportData, индексСтрокиСделки));
        }

        /// <summary>
        /// The deal-row index goes straight to the base constructor; this class keeps no copy of
        /// it.
        /// </summary>
        public ОснКонтрСд(ExportData exportData, int ИндексСделки) : base(exportData, ИндексСделки) { }
    }

    /// <summary>
    /// Основания по статье 105.14
    /// </summary>
    public class Осн105_14 : NoXMLStringer734WithRowIndex
    {
        /// <summary>
        /// N40
        /// </summary>
        public string Осн121 { get { return getCellValue("700000100003"); } }

        /// <summary>
        /// N41
        /// </summary>
        public string Осн122 { get { return getCellValue("700000100004"); } }

        /// <summary>
        /// N42
        /// </summary>
        public string Осн123 { get { return getCellValue("700000100005"); } }

        /// <summary>
        /// N43
        /// </summary>
        public string Осн124 { get { return getCellValue("700000100006"); } }

        protected override void fillAttribs()
        {
            AddAttrib("Осн121", Осн121, true);
            AddAttrib("Осн122", Осн122, true);
            AddAttrib("Осн123", Осн123, true);
            AddAttrib("Осн124", Осн124, true);
        }

        protected override string TagName { get { return "Осн105.14"; } }

        public Осн105_14(ExportData exportData, int ИндексСделки)
            : base(exportData, ИндексСделки) { }

    }

    /// <summary>
    /// Основания по статье 105.14 (РФ)
    /// </summary>
    public class ОснРФ105_14 : NoXMLStringer734WithRowIndex
    {
        /// <summary>
        /// N45
        /// </summary>
        public string Осн131 { get { return getCellValue("700000100007"); } }

        /// <summary>
        /// N46
        /// </summary>
        public string Осн132 { get { return getCellValue("700000100008"); } }

        /// <summary>
        /// N47
        /// </summary>
        public string Осн133 { get { return getCellValue("700000100009"); } }

        /// <summary>
        /// N48
        /// </summary>
        public string Осн134 { get { return getCellValue("700000100010"); } }

        /// <summary>
        /// N49
        /// </summary>
        public string Осн135 { get { return getCellValue("700000100011"); } }

        /// <summary>
        /// N50
        /// </summary>
        public string Осн136 { get { return getCellValue("700000100036"); } }

        /// <summary>
        /// N51
        /// </summary>
        public string Осн137 { get { return getCellValue("700000100037"); } }

        /// <summary>
        /// N52
        /// </summary>
        public string Осн138 { get { return getCellValue("700000100038"); } }

        /// <summary>
        /// N53
        /// </summary>
        public string Осн139 { get { return getCellValue("700000100040"); } }

        /// <summary>
        /// N54
        /// </summary>
        public string Осн140 { get { return getCellValue("700000100041"); } }

        /// <summary>
        /// The attribute names run from Осн131 to Осн140 in sequence, but the cell codes do not.
        /// They jump from …011 to …036 after the fifth and from …038 to …040 after the eighth. A
        /// new ground's code must therefore be checked against its getter, not worked out from its
        /// neighbour.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("Осн131", Осн131, true);
            AddAttrib("Осн132", Осн132, true);
            AddAttrib("Осн133", Осн133, true);
            AddAttrib("Осн134", Осн134, true);
            AddAttrib("Осн135", Осн135, true);
            AddAttrib("Осн136", Осн136, true);
            AddAttrib("Осн137", Осн137, true);
            AddAttrib("Осн138", Осн138, true);
            AddAttrib("Осн139", Осн139, true);
            AddAttrib("Осн140", Осн140, true);
        }

        protected override string TagName { get { return "ОснРФ105.14"; } }

        /// <summary>
        /// Like Осн105_14, this node must be built with the parent's deal-row index so that its
        /// getCellValue lookups read the same row.
        /// </summary>
        public ОснРФ105_14(ExportData exportData, int ИндексСделки)
            : base(exportData, ИндексСделки) { }
    }
}
