using System;
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31
{


    #region [0.1.7] Класс Файл
    public class Файл : alcoFileStringer499_31 {
        #region Переменные
        ФормаОтч _formaOtch;
        Справочники _spravochniki;
        Документ _dokument;
        #endregion
        #region Свойства

        /// <summary>    Содержание Тэга "ФормаОтч"    </summary>
        public ФормаОтч ФормаОтч { get { return NoXMLStringer.factory<ФормаОтч>(ref _formaOtch, Data); } }

        /// <summary>    Содержание Тэга "Справочники"    </summary>
        public Справочники Справочники { get { return NoXMLStringer.factory<Справочники>(ref _spravochniki, Data); } }


        /// <summary>    Содержание Тэга "Документ"    </summary>
        public Документ Документ { get { return NoXMLStringer.factory<Документ>(ref _dokument, Data); } }

        /// <summary>    Атрибут "ДатаДок"    </summary>
        [XmlAttribute("ДатаДок")]
        public string ДатаДок { get { return Data.ДатаДок; } }

        /// <summary>    Версия формата. В электронном представлении формы отчета передается в виде "х.хх". Этот элемент необходим для идентификации формата передаваемого электронного документа.    </summary>
        [XmlAttribute("ВерсФорм")]
        public string ВерсФорм { get { return Data.ВерсФорм; } }

        /// <summary>    Наименование и версия программы, с помощью которой сформирован отчет.    </summary>
        [XmlAttribute("НаимПрог")]
        public string НаимПрог { get { return NoXMLStringer.ecranedString(Data.ВерсПрог); } }
        #endregion

        #region Функции
        protected override void fillAttribs() {
            AddAttrib("ДатаДок", ДатаДок, true); AddAttrib("ВерсФорм", ВерсФорм, true); AddAttrib("НаимПрог", НаимПрог, true);
        }

        protected override void initThis(ExportData exportData) {
            base.initThis(exportData);
            addSubElement(ФормаОтч);
            addSubElement(Справочники);
            addSubElement(Документ);
        }
        #endregion
    }
    #endregion
    #region [0.1.8] Класс ФайлФормаОтчКорректирующая
    public class ФайлФормаОтчКорректирующая {

        /// <remarks/>
        private string номерКоррField;
        [XmlAttribute("НомерКорр", DataType = "integer")]
        public string НомерКорр {
            get {
                return this.номерКоррField;
            }
            set {
                this.номерКоррField = value;
            }
        }
    }
    #endregion
    #region [0.1.12] Класс АдрТип
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class АдрТип {

        /// <remarks/>
        private string кодСтраныField;

        /// <remarks/>
        private string индексField;

        /// <remarks/>
        private string кодРегионField;

        /// <remarks/>
        private string районField;

        /// <remarks/>
        private string городField;

        /// <remarks/>
        private string населПунктField;

        /// <remarks/>
        private string улицаField;

        /// <remarks/>
        private string домField;

        /// <remarks/>
        private string корпусField;

        /// <remarks/>
        private string литераField;

        /// <remarks/>
        private string квартField;

        /// <remarks/>
        public string КодСтраны {
            get {
                return this.кодСтраныField;
            }
            set {
                this.кодСтраныField = value;
            }
        }

        /// <remarks/>
        public string Индекс {
            get {
                return this.индексField;
            }
            set {
                this.индексField = value;
            }
        }

        /// <remarks/>
        public string КодРегион {
            get {
                return this.кодРегионField;
            }
            set {
                this.кодРегионField = value;
            }
        }

        /// <remarks/>
        public string Район {
            get {
                return this.районField;
            }
            set {
                this.районField = value;
            }
        }

        /// <remarks/>
        public string Город {
            get {
                return this.городField;
            }
            set {
                this.городField = value;
            }
        }

        /// <remarks/>
        public string НаселПункт {
            get {
                return this.населПунктField;
            }
            set {
                this.населПунктField = value;
            }
        }

        /// <remarks/>
        public string Улица {
            get {
                return this.улицаField;
            }
            set {
                this.улицаField = value;
            }
        }

        /// <remarks/>
        public string Дом {
            get {
                return this.домField;
            }
            set {
                this.домField = value;
            }
        }

        /// <remarks/>
        public string Корпус {
            get {
                return this.корпусField;
            }
            set {
                this.корпусField = value;
            }
        }

        /// <remarks/>
        public string Литера {
            get {
                return this.литераField;
            }
            set {
                this.литераField = value;
            }
        }

        /// <remarks/>
        public string Кварт {
            get {
                return this.квартField;
            }
            set {
                this.квартField = value;
            }
        }
    }
    #endregion
}
