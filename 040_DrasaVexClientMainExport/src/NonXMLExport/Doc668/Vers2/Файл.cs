using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers2
{
    /// <summary>
    /// Электронный файл формата 668.21.00
    /// (Пояснения к заполнению реестра в дополнительном листе 9
    /// (Пример заполнения полей титульного листа))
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
    public class Файл : FileStringer668_1
    {
        /// <summary>
        /// Set by factory on the first read of Документ. The register file name is later written
        /// into it.
        /// </summary>
        private Документ _документ;

        /// <summary>
        /// Версия программы, с помощью которой сформирован файл
        /// </summary>
        private string ВерсПрог
        {
            get
            {
                if (Data != null)
                {
                    return ecranedString(Data.ВерсПрог);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Версия формата представления данных в электронной форме
        /// </summary>
        private string ВерсФорм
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
        /// Four attributes, all passed with true. The xsi namespace declaration is fixed.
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
            // The null check means factory is called only once for this file.
            get 
            {
                if (_документ == null)
                    factory<Документ>(ref _документ, Data);

                return _документ; 
            }
        }

        /// <summary>
        /// The handler is attached before the document is added, so that it runs when a sub-file is
        /// added later. Each call to initThis attaches the handler again.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            afterAddSubfile += new dlgAfterAddSubfile(_afterAddSubfile);
            addSubElement<Документ>(Документ);
        }

        /// <summary>
        /// Always reports success and leaves msg unchanged.
        /// </summary>
        public override bool validateBeforeExport(ref string msg)
        {
            return true;
        }

        /// <summary>
        /// Only the first sub-file (idx 0) matters. Its file name becomes the НаимРеестрАВН_9
        /// attribute of the document. Later sub-files do not change it.
        /// </summary>
        private void _afterAddSubfile(int idx)
        {
            if (idx == 0)
            {
                Документ.НаимРеестрАВН_9 = subFiles[0].FileName;
            }
        }
    }
}
