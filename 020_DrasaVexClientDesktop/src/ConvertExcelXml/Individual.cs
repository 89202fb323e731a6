using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace DrasaVex.Client.Desktop.ConvertExcelXml
{
    /// <summary>
    /// Serialization model for one individual; members marked XmlIgnore do not take part in XML
    /// serialization even when they also carry an attribute.
    /// </summary>
    public class Individual
    {
        // RU:5.01
        [XmlAttribute(AttributeName = "Phys_resStatus")]
        public string CodeCountry { get; set; }      // ИСО код страны

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string IndividualId { get; set; }     // TIN

        [XmlAttribute(AttributeName = "reasonNo")]
        public string CodeReasonNonId { get; set; } // Причина отсутствия TIN

        [XmlIgnore()]
        public string NoteReasonNonId { get; set; } // Примечание заменять на TINnotequireexplanation

        [XmlAttribute(AttributeName = "INN")]
        public string RussianInn { get; set; }    // Российский ИНН

        [XmlAttribute(AttributeName = "INN_TINnotExist")]
        public string CodeNonInn { get; set; }    // Код отстутствия Российского ИНН

        [XmlAttribute(AttributeName = "nameType")]
        public string TypeOwnerName { get; set; } // Тип ФИО, при этом поля с ФИО значений не имеют

        [XmlIgnore()]
        public string LatinOwnerName { get; set; }     // Латинское ФИО
        [XmlIgnore()]
        public string OrdinaryOwnerName { get; set; }  // Обычное ФИО - пересекается

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string Birthday { get; set; } // Дата рождения

        [XmlAttribute(AttributeName = "BirthInfo_Not")]
        public string CodeNonBirthday { get; set; }   // Дата рождения отсутствует

        /// <summary>
        /// 0506 адреса делятся на тип Адрес для Физлиц и Адрес для юрлиц и ип disp_addressInfo
        /// </summary>
        [XmlIgnore()]
        [XmlAttribute(AttributeName = "addressType")]
        public string TypeAddress { get; set; }       // Тип адреса

        [XmlIgnore()]
        [XmlAttribute(AttributeName = "countryCode")]
        public string CodeAddressCountry { get; set; } // Код страны
        [XmlIgnore()]
        public string FixAddress { get; set; }        // Структурированный адрес
        [XmlIgnore()]
        public string AdditiveAddress { get; set; }   // Неcтруктурированный адрес - пересекается
                                                      // в одном элементе в разных пространствах имен
        [XmlIgnore()]
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string OutrageAddress { get; set; }    // Код отсутствия адреса

        // 2 файл
        public string ContollerIndividualId { get; set; }

        public string ControllerCodeCountry { get; set; }

        //0506
        [XmlIgnore()]
        public string ConfirmCountryCode { get; set; }

        [XmlIgnore()]
        public string TypeOfFace { get; set; }

        [XmlIgnore()]
        public string ResIndiciaInd { get; set; }

        // DataSet
        public string RequestResult { get; set; } // Результат запроса
    }

    public class Validator
    {
        public string Formula { get; set; }
        public string Dia { get; set; }
    }

    public static class MyExtensions
    {
        public static string TrimLastCharacter(this string str, char chopoff)
        {
            // Removes only one trailing chopoff character; null, empty, or a string not ending in
            // it comes back unchanged.
            return string.IsNullOrEmpty(str) || str.LastOrDefault() != chopoff ? str : str.Remove(str.Length - 1);
        }
    }
}
