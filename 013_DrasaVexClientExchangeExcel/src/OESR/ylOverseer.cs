/*
 * Lays out the controlling-persons part of the OESR report, in which each row describes one person
 * who controls a legal-entity account holder. As in ylAccounts, thisColsFactory gives the widths,
 * thisBandsFactory builds the caption tree with one newCols call per leaf, and assignBandsFactory
 * pairs the two for partOESR. The first leaf holds the row number from the legal-entity accounts
 * sheet; DataOESR.writeYurL passes that account row's number to initOvers for these rows. The
 * constructor also puts a heading label ahead of the part's other controls.
 */
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using System.Collections.Generic;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.OESR
{
    /// <summary>
    /// Same shape as ylAccounts; it differs only in the heading label and in the factories below.
    /// </summary>
    public class ylOverseer : partOESR
    {
        public ylOverseer(string caption):base(caption) 
        {
            // Index 0 places the label ahead of any controls the part already holds; its text
            // matches the start of the top group band's caption.
            insertControl(0, XLReportPart.createLabelXL("КОНТРОЛИРУЮЩИЕ ЛИЦА", false));        
        }

        /// <summary>
        /// Widths for this sheet, one entry per position as in ylAccounts.
        /// </summary>
        private class thisColsFactory: colsFactory
        {
            protected override int[] getWidths()
            {
                // Every value is 100; a change to one entry affects only the column at that
                // position.
                return new int[]
                {
                    //        A      в     с      d      e      f     g     h     i    j
                            100, 100,  100,  100,  100,  100,  100,  100, 100,  100, // 1-10
                    // 11   12   13   14   15   16   17   18   19/1  /2    20        
                    //          к      l     м    n    o    p    q    r     s      t    
                       100, 100,  100,  100, 100, 100, 100, 100, 100,  100, 100,  100,
                    // u    v   /3    w    x
                       100, 100, 100, 100, 100
                };
            }
        }

        private class thisBandsFactory : bandsFactory
        {
            /// <summary>
            /// Forwards the widths factory to bandsFactory, as in ylAccounts.
            /// </summary>
            public thisBandsFactory(colsFactory colsFactory): base(colsFactory) { }

            /// <summary>
            /// Builds 26 leaf bands. The 14 under the top group come first: nine direct leaves, two
            /// address-parameter leaves and three address-format leaves. Ten standalone leaves and
            /// the two CRS classification leaves follow.
            /// </summary>
            protected override List<B2GridBand> createBands()
            {
                // Reset before the first newCols call, so each build starts from the same colIndex
                // value.
                colIndex = 0;
                // Initialisers run top to bottom, so the newCols order is exactly the caption
                // order; the leaf for the accounts-sheet row number is built first.
                return new List<B2GridBand>
                { 
                    new B2GridBand
                    {   Caption = "КОНТРОЛИРУЮЩИЕ ЛИЦА владельца счета ЮЛ (Заполните отдельную строку для каждого лица)",
                        Childs = new List<B2GridBand>
                        {
                            new B2GridBand{Caption="№ п/п на листе \"Счета ЮЛ\"", Columns=newCols()},
                            new B2GridBand{Caption="Вид контролирующего лица", Columns=newCols()},
                            new B2GridBand{Caption="Юрисдикция резидентства", Columns=newCols()},
                            new B2GridBand{Caption="Идентификационный номер TIN", Columns=newCols()},
                            new B2GridBand{Caption="Тип используемого идентификатора физического лица: 1 –налоговый идентификационный номер по установленному формату; 2 - налоговый идентификационный номер не по установленному формату; 3 - иной идентификационный номер(принимает значение в зависимости от структуры IN для отдельных юрисдикций)", Columns=newCols()},
                            new B2GridBand{Caption="Код страны, выпустившей идентификационный номер", Columns=newCols()},
                            new B2GridBand{Caption="Причина непредставления номера TIN", Columns=newCols()},
                            new B2GridBand{Caption="Тип имени контролирующего лица владельца счета (индивидуальное имя, псевдоним, прозвище, иначе известный под именем, получено при рождении)*(OECD202, OECD203, OECD204, OECD205, OECD208)", Columns=newCols()},
                            new B2GridBand{Caption="Имя контролирующего лица (Пункты разделяются запятыми: Титул, Обращение, Имя, Тип имени, Отчество (второе имя), Тип отчества, Приставка имени, Тип приставки, Фамилия, Тип фамилии, Поколение, Инициалы, Общие коментарии к имени: пенсионер, умерший)", Columns=newCols()},
                            new B2GridBand
                            {   Caption="Параметры адреса контролирующего лица",
                                Childs = new List<B2GridBand>
                                {
                                    new B2GridBand{Caption="Вид адреса (Фактический или деловой, фактический, деловой, юридический, неопределённый)*(OECD301, OECD302, OECD303, OECD304, OECD305)", Columns=newCols()},
                                    new B2GridBand{Caption="Код страны, ассоциированной с адресом (Двухбуквенный код в соответствии с ОК (МК (ИСО 3166) 004-97) 025-2001)", Columns=newCols()},
                                }
                            },
                            new B2GridBand
                            {   Caption="Адрес контролирующего лица в одном из форматов (на выбор; заполняется на латинице)",
                                Childs = new List<B2GridBand>
                                {
                                    new B2GridBand{Caption="Адрес в фиксированном формате (Улица,Номер дома,Номер квартиры/офиса,Этаж,Район/Регион,А/я,Почтовый индекс,Город,Край/Республика)", Columns=newCols()},
                                    new B2GridBand{Caption="Адрес в произвольном формате, в дополнение к фиксированному (необязательно)", Columns=newCols()},
                                    new B2GridBand{Caption="Адрес в произвольном формате", Columns=newCols()},
                                }
                            },
                        },
                    },
                    new B2GridBand{Caption="Дата и место рождения в формате (дата рождения, город, район города, двухбуквенный код страны из справочника, прежнее название страны)", Columns=newCols()},
                    new B2GridBand{Caption="Причина непредставления даты  и места рождения контролирующего лица", Columns=newCols()},
                    new B2GridBand{Caption="Российский ИНН", Columns=newCols()},
                    new B2GridBand{Caption="Причина непредставления ИНН", Columns=newCols()},
                    new B2GridBand{Caption="Имя лица (на кириллице)", Columns=newCols()},
                    new B2GridBand{Caption="Подтверждение достоверности расхождения кодов стран", Columns=newCols()},
                    new B2GridBand{Caption="Описание (на русском языке) причины непредставления TIN", Columns=newCols()},
                    new B2GridBand{Caption="ID в АБС КЛ (контролирующего лица)", Columns=newCols()},
                    new B2GridBand{Caption="по проекту формата 5.04 - Выявлен признак связи владельца договора (счета или его аналога) физического лица с иностранным государством - идентификация в качестве иностранного налогового резидента иностранного налогового резидента(ResIndiciaInd)(1 - Да, 2 - Нет)", Columns=newCols()},
                    new B2GridBand{Caption="по проекту формата 5.04 - Результаты запроса владельца договора (счета или его аналога) - юридического лица организации финансового рынка(RequestResult)(Зн-я 01 - 08)", Columns=newCols()},
                    new B2GridBand
                    {   Caption="Для классификации по CRS",
                        Childs=new List<B2GridBand>
                        {
                            new B2GridBand{Caption="Номер (номера) телефона в иностранном государстве (текст)", Columns=newCols()},
                            new B2GridBand{Caption="Адрес до востребования в иностранной юрисдикции (текст)", Columns=newCols()},
                        },
                    },
                };
            }
        }

        /// <summary>
        /// Returns a new bands factory that holds a new widths factory on every call.
        /// </summary>
        protected override bandsFactory assignBandsFactory()
        {
            return new thisBandsFactory(new thisColsFactory());
        }
    }
}
