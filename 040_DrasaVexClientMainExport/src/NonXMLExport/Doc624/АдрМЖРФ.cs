/*
 * Writes a residence address element from the 624 data. The constructor adds an АдрРФ child copied
 * field by field from the stored address, and fillAttribs writes ПризАдр as a required attribute.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Data624;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624
{
    public class АдрМЖРФ : NoXMLStringer624
    {
        private ExportData624.structАдрМЖРФ _лпд;

        public АдрРФ АдрРф
        {
            get
            {
                // Each read builds a new АдрРФ, so the child added in the constructor is a
                // separate object from any later read.
                return new АдрРФ()
                    {
                        Индекс = _лпд.АдрРФ.Индекс,
                        КодРегион = _лпд.АдрРФ.КодРегион,
                        Район = _лпд.АдрРФ.Район,
                        Город = _лпд.АдрРФ.Город,
                        НаселПункт = _лпд.АдрРФ.НаселПункт,
                        Улица = _лпд.АдрРФ.Улица,
                        Дом = _лпд.АдрРФ.Дом,
                        Корпус = _лпд.АдрРФ.Корпус,
                        Кварт = _лпд.АдрРФ.Кварт
                    };
            }
        }

        public string ПризАдр { get { return _лпд.ПризАдр; } }

        public АдрМЖРФ(ExportData624.structАдрМЖРФ лпд)
        {
            _лпд = лпд;
            addSubElement<АдрРФ>(АдрРф);
        }

        protected override void fillAttribs()
        {
            AddAttrib("ПризАдр", ПризАдр, true);
        }
    }
}
