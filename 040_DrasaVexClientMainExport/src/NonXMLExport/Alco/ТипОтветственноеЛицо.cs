/*
 * Holds three Alco export elements. ТипОтветственноеЛицо prints its three name parts between its
 * tags. АдрОрг fills the ТипАдрес fields either from the отпрв_ fields of an ExportDataAlco or
 * from a parsed postal address string. Селектор_ЮЛ_ФЛ uses INN and KPP to choose the tag ЮЛ or ФЛ,
 * and subclasses name the attributes.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco
{
    public class ТипОтветственноеЛицо : alcoNoXMLStringer
    {
        string фамилияField;
        string имяField;
        string отчествоField;

        public string Фамилия { get { return фамилияField; } set { фамилияField = value; } }
        public string Имя { get { return имяField; } set { имяField = value; } }
        public string Отчество { get { return отчествоField; } set { отчествоField = value; } }

        IEnumerable<string> getStr()
        {
            yield return formPropValue("Фамилия", Фамилия, true);
            yield return formPropValue("Имя", Имя, true);
            // Отчество is the only part passed false where the others pass true.
            yield return formPropValue("Отчество",Отчество,false);
        }

        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return this.tagOpen(lc);
            // Any part that formPropValue turns into null or an empty string is dropped from the
            // output.
            foreach (string s in getStr())
                if(!string.IsNullOrEmpty(s))
                    yield return s;
            yield return this.tagClose;
        }
    }

    class АдрОрг : ТипАдрес
    {
        protected override void initThis(ExportData exportData)
        {
            // The base fields are set first, then the отпрв_ values overwrite them.
            base.initThis(exportData);
            // The as cast needs an ExportDataAlco. For any other type d is null and the next line
            // throws.
            ExportDataAlco d = exportData as ExportDataAlco;
            КодСтраны = d.отпрв_КодСтраны;
            Индекс = d.отпрв_Индекс;
            КодРегион = d.отпрв_КодРегион;
            Район = d.отпрв_Район;
            Город = d.отпрв_Город;
            НаселПункт = d.отпрв_НаселПункт;
            Улица = d.отпрв_Улица;
            Дом = d.отпрв_Дом;
            Корпус = d.отпрв_Корпус;
            Литера = d.отпрв_Литера;
            Кварт = d.отпрв_Кварт;
        }

        public static АдрОрг byPostalAddress(string postalAddress)
        {
            // Литера has no counterpart in PostalAddress, so it is set to an empty string.
            PostalAddress pa = new PostalAddress(postalAddress, false);
            return new АдрОрг()
            {
                КодСтраны = pa.NationCode,
                Индекс = pa.Index,
                КодРегион = pa.Region,
                Район = pa.District,
                Город = pa.City,
                НаселПункт = pa.Locality,
                Улица = pa.Street,
                Дом = pa.Building,
                Корпус = pa.Block,
                Литера = "",
                Кварт = pa.Apartment,
            };
        }
    }



    public abstract class Селектор_ЮЛ_ФЛ : alcoNoXMLStringer
    {
        string _INN;
        string _KPP;

        protected abstract string attribKPP { get; }
        protected abstract string attribINN { get; }

        public string INN { get { return _INN; } set { _INN = value; } }

        public string KPP { get { return _KPP; } set { _KPP = value; } }

        /// <summary>
        /// The tag name follows isFL, so changing INN or KPP changes which element is written.
        /// </summary>
        protected override string TagName
        {
            get
            {
                if (!isFL) return "ЮЛ";
                else return "ФЛ";
            }
        }

        public Селектор_ЮЛ_ФЛ(string inn, string kpp)
        {
            _INN = inn;
            _KPP = kpp;
        }
        public Селектор_ЮЛ_ФЛ()
        {
        }

        protected bool isFL
        {
            get
            {
                // && binds tighter than ||, so the test is (INN has 12 characters) OR (KPP empty)
                // OR (KPP not 9 characters). INN "1234567890" with KPP "123456789" gives false,
                // which means ЮЛ. The same INN with a null KPP gives true, and a 12-character INN
                // gives ФЛ whatever KPP is.
                return INN != null && 12 == INN.Length || String.IsNullOrEmpty(KPP) || 9 != KPP.Length;
            }
        }


        protected override void fillAttribs()
        {
            // INN is always added. KPP is added only for ЮЛ, under the name the subclass supplies.
            AddAttrib(attribINN, INN, true);
            if (!isFL)
            {
                AddAttrib(attribKPP, KPP, true);
            }
        }
    }

}
