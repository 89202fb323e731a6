/*
 * Describes the layout of an OESR report part whose rows are legal-entity accounts, as a list of
 * column widths and a tree of captioned header bands. thisColsFactory supplies the widths.
 * thisBandsFactory builds the bands and takes the widths factory in its constructor.
 * assignBandsFactory joins the two and returns them to partOESR. Only leaf bands receive Columns
 * from newCols, and those calls run in the order written. Group bands carry only Childs and have
 * no Columns of their own.
 */
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using System.Collections.Generic;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.OESR
{
    /// <summary>
    /// An OESR part for the legal-entity accounts sheet; it keeps no state of its own, and all that
    /// sets it apart from other parts comes through the factory returned by assignBandsFactory.
    /// </summary>
    public class ylAccounts : partOESR
    {
        /// <summary>
        /// Passes the caption straight to partOESR; unlike ylOverseer, it inserts no heading label.
        /// </summary>
        public ylAccounts(string caption) : base(caption)
        {
        }

        /// <summary>
        /// Width source for this part's columns; it overrides only getWidths, so every other
        /// behaviour comes from colsFactory.
        /// </summary>
        private class thisColsFactory: colsFactory
        {
            /// <summary>
            /// Returns one width per position, read in array order; the letter and number comments
            /// above each row mark which sheet column an entry sits under.
            /// </summary>
            protected override int[] getWidths()
            {
                // Every entry is 100, so all columns get the same width; to widen one column,
                // change only the entry at its position and keep the positions in step with the
                // leaf bands built in createBands.
                return new int[]
                {
                    //        A      в     с      d      e      f     g     h     i    j
                            100, 100,  100,  100,  100,  100,  100,  100, 100,  100, // 1-10
                    // 11   12   13   14   15   16   17   18   19/1  /2    20        
                    //          к      l     м    n    o    p    q    r     s      t    
                       100, 100,  100,  100, 100, 100, 100, 100, 100,  100, 100,  100,
                    // u    v  /3     w   x    y    z   aa /--      ab   ac   ad   ae    
                       100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100,
                    // af  af1 ag   ah  ai   aj    ak    ал  am  an   ao   аp    аq    
                       100, 100, 100, 100, 100, 100, 100,100, 100, 100, 100, 100, 100,
                    // ar
                       100,
                };
            }
        }

        /// <summary>
        /// Builds the header tree for the accounts sheet; the widths factory given to its
        /// constructor is handed on to bandsFactory.
        /// </summary>
        private class thisBandsFactory : bandsFactory
        {
            /// <summary>
            /// Each thisBandsFactory receives its own new thisColsFactory from assignBandsFactory,
            /// so widths and bands are paired per factory instance.
            /// </summary>
            public thisBandsFactory(colsFactory colsFactory) : base(colsFactory) { }

            /// <summary>
            /// Returns a new list on every call, with 48 leaf bands in sheet order: the row number,
            /// six account fields, balance amount and currency, four payment kinds each split into
            /// amount and currency, the beneficiary flag, organisation details with three address
            /// formats, the confirmation flag, two IDs, three reverse-converter fields, two format
            /// 5.04 fields and the five CRS classification leaves.
            /// </summary>
            protected override List<B2GridBand> createBands()
            {
                // Resets the inherited colIndex before any newCols call in this build, so a
                // repeated build begins from the same starting value rather than from whatever the
                // previous build left.
                colIndex = 0;

                // Object and collection initialisers run top to bottom, so nesting does not change
                // the order of the newCols calls. Inserting or moving a leaf shifts every later
                // leaf by one position in that order. For example, the Dividends amount is the
                // tenth call: it follows the row number, the six account fields and the two
                // balance leaves.
                return new List<B2GridBand>
                {
                    new B2GridBand{Caption="№ п/п", Columns=newCols()},
                    new B2GridBand{Caption="Cчет или его аналог (СЧЁТ, ДОГОВОР, NANUM)", Columns=newCols()},
                    new B2GridBand{Caption="Тип номера счета или его аналога (IBAN, OBAN, ISIN, OSIN, OTHER)", Columns=newCols()},
                    new B2GridBand{Caption="Номер", Columns=newCols()},
                    new B2GridBand{Caption="Дата открытия", Columns=newCols()},
                    new B2GridBand{Caption="Категория договора/счета", Columns=newCols()},
                    new B2GridBand{Caption="Состояние счета (Open, ClosedAccount, DormantAccount, UndocumentedAccount)", Columns=newCols()},
                    new B2GridBand
                    {   Caption="ОСТАТОК СРЕДСТВ НА СЧЕТЕ ИЛИ ЕГО АНАЛОГЕ",
                        Childs = new List<B2GridBand>
                        {
                            new B2GridBand{Caption="Сумма", Columns=newCols()},
                            new B2GridBand{Caption="Код валюты", Columns=newCols()}
                        },
                    },

                    new B2GridBand
                    {   Caption="ПЛАТЕЖИ/ПОСТУПЛЕНИЯ НА СЧЕТ (ЕГО АНАЛОГ)",
                        Childs = new List<B2GridBand>
                        {
                            new B2GridBand
                            {   Caption="Дивиденды (Dividends)",
                                Childs = new List<B2GridBand>
                                {
                                    new B2GridBand{Caption="Сумма", Columns=newCols()},
                                    new B2GridBand{Caption="Код валюты", Columns=newCols()},
                                },
                            },
                            new B2GridBand
                            {   Caption="Проценты (Interest)",
                                Childs = new List<B2GridBand>
                                {
                                    new B2GridBand{Caption="Сумма", Columns=newCols()},
                                    new B2GridBand{Caption="Код валюты", Columns=newCols()},
                                },
                            },
                            new B2GridBand
                            {   Caption="Валовая сумма поступлений/погашений (Gross Proceeds/ Redemptions)",
                                Childs = new List<B2GridBand>
                                {
                                    new B2GridBand{Caption="Сумма", Columns=newCols()},
                                    new B2GridBand{Caption="Код валюты", Columns=newCols()},
                                },
                            },
                            new B2GridBand
                            {   Caption="Прочие (Other – CRS)",
                                Childs = new List<B2GridBand>
                                {
                                    new B2GridBand{Caption="Сумма", Columns=newCols()},
                                    new B2GridBand{Caption="Код валюты", Columns=newCols()},
                                },
                            },
                        },
                    },

                    new B2GridBand{Caption="По данному счету информация представлена для (1 - клиента, 2 - выгодоприобретателя)", Columns=newCols()},
                    new B2GridBand
                    {   Caption="Сведения об организации",
                        Childs=new List<B2GridBand>
                        {
                            new B2GridBand{Caption="Код страны юрисдикции резидентства (Двухбуквен-ный код в соответствии с  ОК (МК (ИСО 3166) 004-97) 0252001)* (множественное поле)", Columns=newCols()},
                            new B2GridBand{Caption="Идентификационный номер организации (Тип номера*,  номер, двухбуквенный код страны в соответствии с  ОК (МК (ИСО 3166) 004-97) 0252001; поле в формате тип/номер/КОД страны) (множественное поле)", Columns=newCols()},
                            new B2GridBand{Caption="добавлено по формату 5.03 Тип используемого идентификатора юридического лица:  1 –налоговый идентификационный номер по установленному формату; 2 - налоговый идентификационный номер не по установленному формату; 3 - иной идентификационный номер (принимает значение в зависимости от структуры IN для отдельных юрисдикций)* (множественное поле)", Columns=newCols()},
                            new B2GridBand{Caption="Код причины непредставления  номера* (множественное поле)", Columns=newCols()},
                            new B2GridBand{Caption="Описание причины непредставления номера TIN (на русском языке) (множественное поле)", Columns=newCols()},
                            new B2GridBand{Caption="Российский идентификационный номер налогоплательщика (ИНН)", Columns=newCols()},
                            new B2GridBand{Caption="Код причины непредставления информации об ИНН", Columns=newCols()},
                            new B2GridBand{Caption="КПП", Columns=newCols()},
                            new B2GridBand{Caption="Тип организации-владельца счета/аналога (CRS101, CRS102, CRS103)", Columns=newCols()},
                            new B2GridBand{Caption="Тип наименования (краткое, полное) (OECD206, OECD207)", Columns=newCols()},
                            new B2GridBand{Caption="Наименование (заполняется на латинице)", Columns=newCols()},
                            new B2GridBand{Caption="Наименование организации на русском языке (сокращенное)", Columns=newCols()},
                            new B2GridBand{Caption="Вид адреса (Фактический или деловой, фактический, деловой, юридический, неопределённый)* (OECD301, OECD302, OECD303, OECD304, OECD305) (множественное поле*)", Columns=newCols()},
                            new B2GridBand{Caption="Двубуквенный код страны*, ассоциированной с адресом (в соответствии с ОК (МК (ИСО 3166) 004-97) 025-2001). (множественное поле*)", Columns=newCols()},
                            new B2GridBand
                            {   Caption="Адрес владельца счета в одном из форматов (на выбор; заполняется на латинице)",
                                Childs = new List<B2GridBand>
                                {
                                    new B2GridBand{Caption="Адрес в фиксированном формате (Улица,Номер дома,Номер квартиры/офиса,Этаж, Район/регион,А/я,ПочтовыйИндекс,Город,Республика/Край ) (множественное поле*)", Columns=newCols()},
                                    new B2GridBand{Caption="Адрес в произвольном формате, в дополнение к фиксированному (необязательное поле) (множественное поле*)", Columns=newCols()},
                                    new B2GridBand{Caption="Адрес в произвольном формате (множественное поле*)", Columns=newCols()}
                                }
                            },
                        },
                    },
                    new B2GridBand{Caption="Подтверждение достоверности расхождения кода страны налогового резидентства и кода страны, ассоциированный с адресом клиента (пусто или 1)", Columns=newCols()},
                    new B2GridBand{Caption="ID счета в АБС (необязательное, для будущей реализации групповых обновлений полей)", Columns=newCols()},
                    new B2GridBand{Caption="ID ЮЛ в АБС (владельца счета/выгодоприобретателя) (необязательное, для будущей реализации групповых обновлений полей)", Columns=newCols()},
                    new B2GridBand
                    {   Caption = "Только для обратного конвертера XML->Excel",
                        Childs=new List<B2GridBand>
                        {
                            new B2GridBand{Caption="DocRefId - идентификатор раздела", Columns=newCols()},
                            new B2GridBand{Caption="CorDocRefId - идентификатор ранее направленного раздела", Columns=newCols()},
                            new B2GridBand{Caption="Признак изменения данных: 1 - новые (не должен использоваться), 2 - скорректированные; 3 - удаленные (Заполняется вручную)", Columns=newCols()},
                        },
                    },
                    new B2GridBand{Caption="по проекту формата 5.04 - Выявлен признак связи владельца договора (счета или его аналога) юридического лица с иностранным государством – идентификация в качестве иностранного налогового резидента (ResIndiciaEnt) (1 - Да, 2 - Нет)", Columns=newCols()},
                    new B2GridBand{Caption="по проекту формата 5.04 - Результаты запроса владельца договора (счета или его аналога) - юридического лица организации финансового рынка(RequestResult)(Зн-я 01 - 08)", Columns=newCols()},
                    new B2GridBand
                    {   Caption="Для классификации по CRS",
                        Childs=new List<B2GridBand>
                        {
                            new B2GridBand{Caption="Место инкорпорации (учреждения) в иностранном государстве (текст)", Columns=newCols()},
                            new B2GridBand{Caption="Адрес (в том числе адрес головного офиса, адрес органа управления или управляющей структуры) в иностранном государстве (текст)", Columns=newCols()},
                            new B2GridBand{Caption="Адрес лица, исполняющего функции по управлению структурой без образования юридического лица, в иностранном государстве (текст)", Columns=newCols()},
                            new B2GridBand{Caption="Обоснование исключения из отчета (текст)", Columns=newCols()},
                            new B2GridBand{Caption="Признак включения в отчет (Класс по CRS) 0 - не включается, 1 - включается.", Columns=newCols()},
                        },
                    },
                };
            }
        }

        /// <summary>
        /// Override hook that pairs this part's band tree with its width list; it creates a new
        /// pair of factories on each call, so no factory state is shared between calls.
        /// </summary>
        protected override bandsFactory assignBandsFactory()
        {
            // The widths factory is created first and passed to the bands factory's constructor,
            // which forwards it to bandsFactory.
            return new thisBandsFactory(new thisColsFactory());
        }

    }
}
