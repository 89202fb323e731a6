/*
 * Defines two report parts that lay out the Excel sheets for accounts of individuals and for the
 * persons who control those holders. Each part overrides assignBandsFactory to pair a band
 * factory, which builds the nested caption tree, with a cols factory, which supplies the column
 * widths. Each band factory's createBands resets colIndex and then calls newCols() for every leaf
 * band. C# evaluates the collection and object initializers top to bottom, so these calls run in
 * source order. Rows on the controlling-persons sheet refer back to the accounts sheet through the
 * running number that the accounts sheet shows in its first column.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGrid;

using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.ExcelReport;

namespace DrasaVex.Client.Exchange.Excel.OESR
{
    #region Реализация OESR
    #region Счета ФЛ
    /// <summary>
    /// Sheet part for the accounts of individuals. Its constructor only forwards the caption, and
    /// the whole layout comes from the factory pair that assignBandsFactory returns.
    /// </summary>
    public class flAccounts : partOESR
    {
        /// <summary>
        /// The caption, such as "Счета ФЛ" passed by ReportOESR, goes straight to partOESR. Unlike
        /// flOverseer, this constructor inserts no title label.
        /// </summary>
        public flAccounts(string caption) : base(caption)
        {
        }
        /// <summary>
        /// Builds a fresh pair on every call. The cols factory is handed to the band factory's base
        /// constructor, and that is the only place in this class where the width list below meets
        /// the band layout.
        /// </summary>
        protected override bandsFactory assignBandsFactory() { return new thisBandsFactory(new thisColsFactory()); }

        /// <summary>
        /// Private, so only assignBandsFactory of this class constructs it.
        /// </summary>
        private class thisColsFactory : colsFactory
        {
            int _columnsCount;
            /// <summary>
            /// A plain read/write wrapper around _columnsCount with no checks. Any int, including
            /// zero or a negative value, is stored exactly as given.
            /// </summary>
            public int columnsCount { get => _columnsCount; set => _columnsCount = value; }
            /// <summary>
            /// Returns a new array on every call, so a caller that edits the result does not change
            /// what later calls return. The fifty entries are numbered in their trailing comments.
            /// All are 100 except entry 22, which is 150, and entry 28, which is 200. To change one
            /// column's width, edit the entry with that number rather than counting lines.
            /// </summary>
            protected override int[] getWidths()
            {
                return new int[] {
                    100,//1
                    100,//2
                    100,//3
                    100,//4
                    100,//5
                    100,//6
                    100,//7
                    100,//8
                    100,//9
                    100,//10
                    100,//11
                    100,//12
                    100,//13
                    100,//14
                    100,//15
                    100,//16
                    100,//17
                    100,//18
                    100,//19
                    100,//20
                    100,//21
                    150,//22
                    100,//23
                    100,//24
                    100,//25
                    100,//26
                    100,//27
                    200,//28
                    100,//29
                    100,//30
                    100,//31
                    100,//32
                    100,//33
                    100,//34
                    100,//35
                    100,//36
                    100,//37
                    100,//38
                    100,//39
                    100,//40
                    100,//41
                    100,//42
                    100,//43
                    100,//44
                    100,//45
                    100,//46
                    100,//47
                    100,//48
                    100,//49
                    100,//50
                };
            }
        }

        /// <summary>
        /// Builds the header tree of the accounts sheet in this order: plain account attributes, a
        /// balance group, a payments group, holder details, address formats, internal system IDs,
        /// fields for the XML-to-Excel converter, two format 5.04 indicators and the CRS
        /// classification group.
        /// </summary>
        private class thisBandsFactory : bandsFactory
        {
            /// <summary>
            /// Passes the cols factory to bandsFactory unchanged. This nested class holds no state
            /// of its own beyond what it inherits.
            /// </summary>
            public thisBandsFactory(colsFactory colsFactory) : base(colsFactory) { }
            /// <summary>
            /// Returns a new list on every call, so changes a caller makes to the returned bands do
            /// not carry into the next build.
            /// </summary>
            protected override List<B2GridBand> createBands()
            {
                // Resets the inherited colIndex counter before any newCols() call in the list
                // below. Without this reset, a repeated call to createBands would start from
                // whatever value the previous build left behind.
                colIndex = 0;
                // Leaf bands get their Columns from newCols(), while bands that carry Childs
                // instead only group the captions of the bands nested in them. For example, each
                // of the four payment types splits into Сумма and Код валюты, giving two leaf
                // columns per type and eight under the payments group. The balance group adds two
                // more. Several captions mark a field as множественное поле, meaning one cell may
                // hold several values. The caption of the converter group says its three fields
                // are only for the reverse XML-to-Excel converter.
                return new List<B2GridBand>
                {
                        new B2GridBand { Caption = "№ п/п"                      , Columns = newCols() },
                        new B2GridBand { Caption = "Cчет или его аналог (СЧЁТ, ДОГОВОР, NANUM)" , Columns = newCols() },
                        new B2GridBand { Caption = "Тип номера счета или его аналога (IBAN, OBAN, ISIN, OSIN, OTHER)"                        , Columns = newCols() },
                        new B2GridBand { Caption = "Номер"                                    , Columns = newCols() },
                        new B2GridBand { Caption = "Дата открытия"                              , Columns = newCols() },
                        new B2GridBand { Caption = "Категория договора/счета"                   , Columns = newCols() },
                        new B2GridBand { Caption = "Состояние счета    (Open, ClosedAccount, DormantAccount, UndocumentedAccount)" , Columns = newCols() },

                        new B2GridBand { Caption = "ОСТАТОК СРЕДСТВ НА СЧЕТЕ ИЛИ ЕГО АНАЛОГЕ", Childs = new List<B2GridBand>
                        {
                                new B2GridBand { Caption = "Сумма"                              , Columns = newCols() },
                                new B2GridBand { Caption = "Код валюты"                         , Columns = newCols() },
                        }},

                        new B2GridBand { Caption = "ПЛАТЕЖИ/ПОСТУПЛЕНИЯ НА СЧЕТ (ЕГО АНАЛОГ)", Childs = new List<B2GridBand>
                        {
                                new B2GridBand { Caption = "Дивиденды (Dividends)", Childs = new List<B2GridBand>
                                {
                                        new B2GridBand { Caption = "Сумма"                      , Columns = newCols() },
                                        new B2GridBand { Caption = "Код валюты"                 , Columns = newCols() },
                                }},

                                new B2GridBand { Caption = "Проценты (Interest)", Childs = new List<B2GridBand>
                                {
                                        new B2GridBand { Caption = "Сумма"                      , Columns = newCols() },
                                        new B2GridBand { Caption = "Код валюты"                 , Columns = newCols() },
                                }},

                                new B2GridBand { Caption = "Валовая сумма поступлений/погашений (Gross Proceeds/ Redemptions)", Childs = new List<B2GridBand>
                                {
                                        new B2GridBand { Caption = "Сумма"                      , Columns = newCols() },
                                        new B2GridBand { Caption = "Код валюты"                 , Columns = newCols() },
                                }},

                                new B2GridBand { Caption = "Прочие (Other – CRS)", Childs = new List<B2GridBand>
                                {
                                        new B2GridBand { Caption = "Сумма"                      , Columns = newCols() },
                                        new B2GridBand { Caption = "Код валюты"                 , Columns = newCols() },
                                }},

                        }},

                        new B2GridBand { Caption = "По данному счету информация представлена для (1 - клиента, 2 - выгодоприобретателя)"                  , Columns = newCols() },

                        new B2GridBand { Caption = "Сведения о физическом лице", Childs = new List<B2GridBand>
                        {
                                new B2GridBand { Caption = "Код страны юрисдикции резидентства (Двухбуквенный код в соответствии с ОК (МК (ИСО 3166) 004-97) 025-2001)*(множественное поле)"        , Columns = newCols() },
                                new B2GridBand { Caption = "Идентификационный номер физического лица (Двухбуквенный код страны в соответствии с ОК (МК (ИСО 3166) 004-97) 025-2001 и номер; поле в формате КОД страны/номер) (множественное поле*)"                        , Columns = newCols() },
                                new B2GridBand { Caption = "Тип используемого идентификатора физического лица: 1 –налоговый идентификационный номер по установленному формату; 2 - налоговый идентификационный номер не по установленному формату; 3 - иной идентификационный номер (принимает значение в зависимости от структуры IN для отдельных юрисдикций)* (множественное поле)"                                    , Columns = newCols() },

                                new B2GridBand { Caption = "Код причины непредставления  номера* (множественное поле)", Columns = newCols() },
                                new B2GridBand { Caption = "Описание причины непредставления номера TIN (на русском языке) (множественное поле)"                   , Columns = newCols() },
                                new B2GridBand { Caption = "Российский идентификационный номер налогоплательщика (ИНН)"   , Columns = newCols() },

                                new B2GridBand { Caption = "Код причины непредставления информации об ИНН"                   , Columns = newCols() },
                                new B2GridBand { Caption = "Тип имени владельца счета (индивидуальное имя, псевдоним, прозвище, иначе известный под именем, получено при рождении) (OECD202, OECD203, OECD204, OECD205, OECD208)"                   , Columns = newCols() },
                                new B2GridBand { Caption = "Имя владельца счета на латинице (Пункты разделяются запятыми: Титул, Обращение, Имя, Тип имени, Отчество (второе имя), Тип отчества, Приставка имени, Тип приставки, Фамилия, Тип фамилии, Поколение, Инициалы, Общие коментарии к имени: пенсионер, умерший)"                           , Columns = newCols() },
                                new B2GridBand { Caption = "Имя владельца счета на кириллице (Фамилия, Имя и Отчество через запятую)"                   , Columns = newCols() },
                                new B2GridBand { Caption = "Дата и место рождения (Дата рождения,Город,Район города,Код страны, или Прежнее название страны)"                   , Columns = newCols() },
                                new B2GridBand { Caption = "Код причины непредставления даты рождения клиента физического лица"                   , Columns = newCols() },
                                new B2GridBand { Caption = "Вид адреса (Фактический или деловой, фактический, деловой, юридический, неопределённый)* (OECD301, OECD302, OECD303, OECD304, OECD305) (множественное поле*)"                   , Columns = newCols() },
                                new B2GridBand { Caption = "Двубуквенный код страны*, ассоциированной с адресом (в соответствии c ОК (МК (ИСО 3166) 004-97) 0252001 (множественное поле*)"                   , Columns = newCols() },

                        }},

                        new B2GridBand { Caption = "Адрес владельца счета в одном из форматов (на выбор; заполняется на латинице)", Childs = new List<B2GridBand>
                                {
                                        new B2GridBand { Caption = "Адрес в фиксированном формате (Улица,Номер дома,Номер квартиры/офиса,Этаж, Район/регион,А/я,ПочтовыйИндекс,Город,Республика/Край ) (множественное поле*)"                       , Columns = newCols() },
                                        new B2GridBand { Caption = "Адрес в произвольном формате, в дополнение к фиксированному (необязательное поле) (множественное поле*)"                   , Columns = newCols() },
                                        new B2GridBand { Caption = "Адрес в произвольном формате (множественное поле*)"        , Columns = newCols() }, 
                                }},
                        new B2GridBand { Caption = "Подтверждение достоверности расхождения кода страны налогового резидентства и кода страны, ассоциированный с адресом клиента (пусто или 1)"                   , Columns = newCols() },

                        new B2GridBand { Caption = "ID счета в АБС"                   , Columns = newCols() },
                        new B2GridBand { Caption = "ID ЮЛ в АБС (владельца счета/выгодоприобретателя)"                   , Columns = newCols() },

                        new B2GridBand { Caption = "Только для обратного конвнртера XML->Excel", Childs = new List<B2GridBand>
                        {
                            new B2GridBand { Caption = "DocRefId - идентификатор раздела"                   , Columns = newCols() },
                            new B2GridBand { Caption = "CorDocRefId - идентификатор ранее направленного раздела"                   , Columns = newCols() },
                            new B2GridBand { Caption = "Признак изменения данных: 1 - новые (не должен использоваться), 2 - скорректированные; 3 - удаленные (Заполняется вручную)"                   , Columns = newCols() },
                        }},
                        

                    new B2GridBand { Caption = "по проекту формата 5.04 - Выявлен признак связи владельца договора (счета или его аналога) физического лица с иностранным государством - идентификация в качестве иностранного налогового резидента(ResIndiciaInd)(1 - Да, 2 - Нет)", Columns = newCols() },
                    new B2GridBand { Caption = "по проекту формата 5.04 - Результаты запроса владельца договора (счета или его аналога) - физического лица организации финансового рынка RequestResult)(Зн-я 01 - 08)", Columns = newCols() },

                        new B2GridBand { Caption = "Для классификации по CRS", Childs = new List<B2GridBand>
                        {
                            new B2GridBand { Caption = "Номер (номера) телефона в иностранном государстве (текст)", Columns = newCols() },
                            new B2GridBand { Caption = "Постоянное поручение на перечисление средств (за исключением банковского вклада) на счет или адрес в иностранном государстве (текст)", Columns = newCols() },
                            new B2GridBand { Caption = "Доверенность или право подписи, предоставленные лицу, проживающему в иностранном государстве (текст)", Columns = newCols() },
                            new B2GridBand { Caption = "Адрес до востребования в иностранной юрисдикции (текст)", Columns = newCols() },
                            new B2GridBand { Caption = "Обоснование исключения из отчета (текст)", Columns = newCols() },
                            new B2GridBand { Caption = "Признак включения в отчет (Класс по CRS) 0 - не включается, 1 - включается.", Columns = newCols() }

                        }},
                    };
            }
        }
    }
    #endregion
    #region Контролирующие лица ФЛ
    /// <summary>
    /// Sheet part for the controlling persons of individual account holders. The first caption asks
    /// for a separate row per person, so several rows may repeat the same running number from the
    /// "Счета ФЛ" sheet to tie them to one account.
    /// </summary>
    public class flOverseer : partOESR
    {
        /// <summary>
        /// Forwards the caption to partOESR first, then adds the title label. The label can only be
        /// inserted at index 0 once the base constructor has run.
        /// </summary>
        public flOverseer(string caption) : base(caption)
        {
            // Puts a fixed title label at index 0, ahead of whatever controls the part already
            // holds. Its text does not depend on the caption passed in.
            insertControl(0, XLReportPart.createLabelXL("КОНТРОЛИРУЮЩИЕ ЛИЦА", false));
        }

        /// <summary>
        /// Same pairing as in flAccounts: a fresh band factory built around a fresh cols factory on
        /// every call.
        /// </summary>
        protected override bandsFactory assignBandsFactory() { return new thisBandsFactory(new thisColsFactory()); }

        /// <summary>
        /// Width source for the controlling-persons sheet. Unlike the accounts sheet's cols
        /// factory, it has no columnsCount property.
        /// </summary>
        private class thisColsFactory : colsFactory
        {
            /// <summary>
            /// Twenty-seven entries, every one 100. Each column therefore gets the same width
            /// whatever position it is looked up at, and adding a band does not require picking a
            /// particular entry to widen.
            /// </summary>
            protected override int[] getWidths()
            {
                return new int[] {
                    100,//1
                    100,//2
                    100,//3
                    100,//4
                    100,//5
                    100,//6
                    100,//7
                    100,//8
                    100,//9
                    100,//10
                    100,//11
                    100,//12
                    100,//13
                    100,//14
                    100,//15
                    100,//16
                    100,//17
                    100,//18
                    100,//19
                    100,//20
                    100,//21
                    100,//22
                    100,//23
                    100,//24
                    100,//25
                    100,//26
                    100,//27
                };
            }
        }

        /// <summary>
        /// Builds the header tree of the controlling-persons sheet. One top group holds the
        /// person's identity, name and both address subgroups. Birth data, the Russian ИНН, the
        /// Cyrillic name, the internal ID, the format 5.04 indicators and a two-field CRS group
        /// stand beside that group at top level.
        /// </summary>
        private class thisBandsFactory : bandsFactory
        {
            /// <summary>
            /// Passes the cols factory to bandsFactory unchanged and keeps no state of its own.
            /// </summary>
            public thisBandsFactory(colsFactory colsFactory) : base(colsFactory) { }
            /// <summary>
            /// Returns a new list on every call, so each build yields independent band objects.
            /// </summary>
            protected override List<B2GridBand> createBands()
            {
                // Resets the inherited colIndex before the newCols() calls below, as in the
                // accounts sheet. A second build then starts from zero, not from the value the
                // first build left.
                colIndex = 0;
                // The first leaf, № п/п на листе "Счета ФЛ", is the link to the accounts sheet.
                // Nested groups such as Параметры адреса контролирующего лица contribute only
                // their leaf bands as columns, here two for address kind and country. The
                // address-format group that follows adds three more leaf columns.
                return new List<B2GridBand>
                {
                        new B2GridBand { Caption = "КОНТРОЛИРУЮЩИЕ ЛИЦА владельца счета ФЛ (Заполните отдельную строку для каждого лица)", Childs = new List<B2GridBand>
                        {
                            new B2GridBand { Caption = "№ п/п на листе \"Счета ФЛ\""                    , Columns = newCols() },
                            new B2GridBand { Caption = "Вид контролирующего лица"                       , Columns = newCols() },
                            new B2GridBand { Caption = "Юрисдикция резидентства"                        , Columns = newCols() },
                            new B2GridBand { Caption = "Идентификационный номер TIN"                        , Columns = newCols() },
                            new B2GridBand { Caption = "Тип используемого идентификатора физического лица: 1 –налоговый идентификационный номер по установленному формату; 2 - налоговый идентификационный номер не по установленному формату; 3 - иной идентификационный номер (принимает значение в зависимости от структуры IN для отдельных юрисдикций)"                        , Columns = newCols() },
                            new B2GridBand { Caption = "Код страны, выпустившей идентификационный номер"        , Columns = newCols() },
                            new B2GridBand { Caption = "Причина непредставления номера TIN"             , Columns = newCols() },

                            new B2GridBand { Caption = "Тип имени владельца счета (индивидуальное имя, псевдоним, прозвище, иначе известный под именем, получено при рождении)* (OECD202, OECD203, OECD204, OECD205, OECD208)", Columns = newCols() },
                            new B2GridBand { Caption = "Имя контролирующего лица (Пункты разделяются запятыми: Титул, Обращение, Имя, Тип имени, Отчество (второе имя), Тип отчества, Приставка имени, Тип приставки, Фамилия, Тип фамилии, Поколение, Инициалы, Общие коментарии к имени: пенсионер, умерший)", Columns = newCols() },

                            new B2GridBand { Caption = "Параметры адреса контролирующего лица", Childs = new List<B2GridBand>
                            {
                                new B2GridBand { Caption = "Вид адреса (Фактический или деловой, фактический, деловой, юридический, неопределённый) (OECD301, OECD302, OECD303, OECD304, OECD305)", Columns = newCols() },
                                new B2GridBand { Caption = "Код страны, ассоциированной с адресом (Двухбуквенный код в соответствии с ОК (МК (ИСО 3166) 004-97) 025-2001)", Columns = newCols() },
                            }},

                            new B2GridBand { Caption = "Адрес контролирующего лица в одном из форматов (на выбор; заполняется на латинице)", Childs = new List<B2GridBand>
                                {
                                        new B2GridBand { Caption = "Адрес в фиксированном формате (Улица,Номер дома,Номер квартиры/офиса,Этаж,Район/Регион,А/я,Почтовый индекс,Город,Край/Республика)"                       , Columns = newCols() },
                                        new B2GridBand { Caption = "Адрес в произвольном формате, в дополнение к фиксированному (необязательно)"                   , Columns = newCols() },
                                        new B2GridBand { Caption = "Адрес в произвольном формате"        , Columns = newCols() }, 
                                }},

                        }},

                        new B2GridBand { Caption = "Дата и место рождения в формате (дата рождения, город, район города, двухбуквенный код страны из справочника, прежнее название страны)"                   , Columns = newCols() },
                        new B2GridBand { Caption = "Код причины непредставления даты рождения"                   , Columns = newCols() },
                        new B2GridBand { Caption = "Российский ИНН"                   , Columns = newCols() },
                        new B2GridBand { Caption = "Причина непредставления ИНН"                   , Columns = newCols() },
                        new B2GridBand { Caption = "Имя лица (на кириллице)"                 , Columns = newCols() },
                        new B2GridBand { Caption = "Подтверждение достоверности расхождения кодов стран"                   , Columns = newCols() },
                        new B2GridBand { Caption = "Описание (на русском языке) причины непредставления TIN"                   , Columns = newCols() },

                        new B2GridBand { Caption = "ID в АБС КЛ (контролирующего лица)", Columns = newCols() },

                    new B2GridBand { Caption = "по проекту формата 5.04 - Выявлен признак связи владельца договора (счета или его аналога) физического лица с иностранным государством - идентификация в качестве иностранного налогового резидента иностранного налогового резидента(ResIndiciaInd)(1 - Да, 2 - Нет)", Columns = newCols() },
                    new B2GridBand { Caption = "по проекту формата 5.04 - Результаты запроса владельца договора (счета или его аналога) - физического лица организации финансового рынка(RequestResult)(Зн-я 01 - 08)", Columns = newCols() },

                        new B2GridBand { Caption = "Для классификации по CRS", Childs = new List<B2GridBand>
                        {
                            new B2GridBand { Caption = "Номер (номера) телефона в иностранном государстве (текст)"                       , Columns = newCols() },
                            new B2GridBand { Caption = "Адрес до востребования в иностранной юрисдикции (текст)"                 , Columns = newCols() }
                            }},

                    };
            }
        }
    }

    #endregion
    #endregion
}
