/*
 * Describes a bank for export as a set of attributes plus one nested address element. Names,
 * registration number and identification code come from fields of the shared export data, while
 * the branch number is read from a single cell. initThis must run so that the address gets
 * attached as a child.
 */
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc543;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc543_1
{
    public class СвБанк : NoXMLStringer543
    {
        private xmlString _наимбанк;       //Элемент (Обязательный атрибут)   Краткое наименование
        private xmlString _огрнбанк;   //	Элемент   (Обязательный атрибут)  	
        private xmlString _иннбанк;     //Элемент (Обязательный атрибут)      
        private xmlString _кппбанк;         //Элемент (Обязательный атрибут)   
        private xmlInteger _регном;  //Элемент   (Обязательный атрибут)	   Номер, под которым банк внесен в БР ЦБ России
        private xmlInteger _номфил;     //Элемент (Опциональный атрибут)
        private xmlString _бик;            //Элемент  (Обязательный атрибут)
        private АдрМНБанк _адрмнбанк;           //Элемент (Обязательный элемент)                 Адрес местонахождения

        public xmlString НаимБанк => new xmlString(Data.НаимОрг);
        public xmlString ОГРНБанк => new xmlString(Data.ОГРН);
        public xmlString ИННБанк => new xmlString(Data.ИНН);
        public xmlString КППБанк => new xmlString(Data.КПП);
        public xmlInteger РегНом => xmlInteger.intProp(ref _регном, Data.банкРегНом);
        public xmlInteger НомФил => xmlInteger.intProp(ref _номфил, extractCellValue("010001300002"));
        public xmlString БИК => new xmlString(Data.банкБИК);
        /// <summary>
        /// Six attributes are passed with true, matching the fields marked required; НомФил is the
        /// only one passed without it, so it stays optional.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib(nameof(НаимБанк), НаимБанк, true);
            AddAttrib(nameof(ОГРНБанк), ОГРНБанк, true);
            AddAttrib(nameof(ИННБанк), ИННБанк, true);
            AddAttrib(nameof(КППБанк), КППБанк, true);
            AddAttrib(nameof(РегНом), РегНом, true);
            AddAttrib(nameof(НомФил), НомФил);
            AddAttrib(nameof(БИК), БИК, true);
        }

        //Адрес местонахождения
        public АдрМНБанк АдрМНБанк
        {
            get
            {
                // The address is filled from the налогоплательщик fields of the export data, not
                // from bank-specific fields. This element's pageIndex is first copied onto the
                // object in _адрмнбанк, so both read the same page.
                return factory(ref _адрмнбанк, Data, () =>
                {
                    _адрмнбанк.pageIndex = this.pageIndex;
                    _адрмнбанк.setАДР(
                        Data.налогоплательщикИндекс,
                        Data.налогоплательщикКодРегион,

                        Data.налогоплательщикРайон,
                        Data.налогоплательщикГород,
                        Data.налогоплательщикНаселпункт,
                        Data.налогоплательщикУлица,
                        Data.налогоплательщикДом, Data.налогоплательщикКорпус,
                        Data.налогоплательщикКварт);
                });
            }
        }

        /// <summary>
        /// The base initialisation runs first. Reading АдрМНБанк then creates and fills the
        /// address, which is added as the only child.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            this.addSubElement(АдрМНБанк);
        }
    }

    //5.10.1
    public class АдрМНБанк : АдрРФТип { }
}
