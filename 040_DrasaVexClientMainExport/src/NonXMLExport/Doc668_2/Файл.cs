using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2
{
    /// <summary>
    /// Электронный файл формата 668.21.00
    /// (Пояснения к заполнению реестра покупок в дополнительном листе 9
    /// книги покупок (Пример заполнения полей титульного листа))
    /// </summary>
    /// <remarks>
    ///  Сцепление» способов именования электронных файлов
    /// «Признак отправителя»_«Идентификатор получателя»_«Идентификатор файла обмена»
    /// Для именования файла обмена необходимо использовать следующие правила:
    /// - стартовая позиция - начало имени файла обмена.
    /// Идентификатор отправителя представлен ровно 4 знаками и принимает одно из следующих значений:
    ///  4HNO – если отправителем является налоговый орган;
    ///  4G** – если отправителем является государственное учреждение, в остальных позициях кодового обозначения:
    ///  8X** – если отправителем является налогоплательщик или его доверитель, в остальных позициях кодового обозначения:
    ///  Формат файла:
    ///  [4HNO, 4G**, 8X**]_«Q_R_S_n_KND»[_M]_«P_T_U_V_(0001-9999)»_«xxxxxxx.xl?»
    ///  
    ///  7	Q	Идентификатор получателя	8	ХХХХХХХХ	N, 8X**	Поле заполняется в соответствии со следующими правилами:
    ///  - НО - буквенный код (HNO);
    ///  - Исполнительный орган государственного внебюджетного фонда – файл конвертации (GFR);
    ///  - Таможенный орган – файл обмена по контролю за уплатой таможенных платежей (AKK – счет на перечисление (уплату) таможенных платежей, PDT – справка о подтверждении факта уплаты таможенных платежей, ARR – решение о взыскании таможенных платежей, PNO – предварительное решение, PVT – уведомление о проверке достоверности, PDF – решение о применении обеспечения; PD – уведомление о проверке достоверности и соответствия, ARK – решение об отказе в применении обеспечения);
    ///  - фонды государственного внебюджетного финансирования (их структурные подразделения (кроме фонда обязательного медицинского страхования)) – первые пять символов (латинских букв) должны быть "FONDR", а последние три цифры - код фонда от "754" до "839" в соответствии с классификатором организаций.
    /// </remarks>
    public class Файл : FileStringer668_2
    {
        /// <summary>
        /// The document element created through factory when Документ is read.
        /// </summary>
        private Документ _документ;

        /// <summary>
        /// Версия программы, с помощью которой сформирован файл
        /// </summary>
        public string ВерсПрог
        {
            get
            {
                if (Data != null)
                {
                    // The program version goes through ecranedString. The format version below is
                    // passed through as it is.
                    return ecranedString(Data.ВерсПрог);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Версия формата представления данных в электронной форме
        /// </summary>
        public string ВерсФорм
        {
            get
            {
                if (Data != null)
                {
                    return Data.ВерсФорм;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Four attributes, all passed with true. The xsi namespace declaration is a fixed value
        /// and does not depend on the data.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("ИдФайл", ИдФайл, true);
            AddAttrib("ВерсПрог", ВерсПрог, true);
            AddAttrib("ВерсФорм", ВерсФорм, true);
            AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance", true);
        }

        /// <summary>
        /// Состав и структура документа
        /// </summary>
        public Документ Документ
        {
            get { return factory<Документ>(ref _документ, Data); }
        }


        /// <summary>
        /// The base initialisation runs first, and then the single Документ child is added.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement<Документ>(Документ);
        }
    }
}
