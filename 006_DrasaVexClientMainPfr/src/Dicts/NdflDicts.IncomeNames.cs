/*
 * Passes each NDFL income code, with its validity period, a boolean flag and a Russian label, to
 * Add_IncomeName, one call per row. Most rows run from Stuff.AncientDate to Stuff.ForeverDate. A
 * code whose wording changed appears twice: the older row ends the day before the newer one
 * starts, so for any date at most one row of that code covers it. Nothing is read or computed. The
 * whole effect is the ordered sequence of calls made by InitIncomeNames.
 */
using DrasaVex.CoreLib.Collections;
using System;
using Csla;
using DrasaVex.Domain;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Dicts
{
    public static partial class NdflDicts
    {
        #region IncomeNames

        /// <summary>
        /// Takes no input and returns nothing; its entire effect is the run of Add_IncomeName calls
        /// below, so the codes are only passed on once something inside NdflDicts runs it. Running
        /// it twice issues every call again, duplicates included. Each call has the shape (code,
        /// first day, last day, flag, label), and every edit should keep that argument order.
        /// </summary>
        private static void InitIncomeNames()
        {
            // The common row shape: open at both ends from Stuff.AncientDate to Stuff.ForeverDate
            // with the flag true. Such a row covers every date the rest of the table can ask about
            // for this code, here 1010, the dividends code.
            Add_IncomeName(1010, Stuff.AncientDate, Stuff.ForeverDate, true, "Дивиденды");
            Add_IncomeName(1011, Stuff.AncientDate, Stuff.ForeverDate, true, "Проценты (за исключением облигаций с ипотечным покрытием, эм. до 01.01.2007)");
            // The label of 1013 names codes 1011 and 3023 as exclusions. Both are registered in
            // this method, 1011 just above and 3023 further down. Renumbering either code or
            // changing what it covers leaves this text out of step, and nothing in the code links
            // the two.
            Add_IncomeName(1013, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Проценты по долговому обязательству любого вида (кроме указанных по кодам 1011 и 3023)");
            Add_IncomeName(1110, Stuff.AncientDate, Stuff.ForeverDate, true, "Проценты по облигациям с ипотечным покрытием, эмитированным до 01.01.2007");
            Add_IncomeName(1120, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы учредителей доверительного управления ипотечным покрытием (п.5, ст.224)");
            Add_IncomeName(1200, Stuff.AncientDate, Stuff.ForeverDate, true, "Страховые выплаты по договорам страхования (пп.2 п.1 ст.208)");
            Add_IncomeName(1201, Stuff.AncientDate, Stuff.ForeverDate, true, "Страховые выплаты в виде оплаты санаторно - курортных путевок");
            Add_IncomeName(1202, Stuff.AncientDate, Stuff.ForeverDate, true, "Страховые выплаты, связанные с дожитием до определенного возраста или срока");
            Add_IncomeName(1203, Stuff.AncientDate, Stuff.ForeverDate, true, "Страховые выплаты по договорам имущественного страхования");
            Add_IncomeName(1211, Stuff.AncientDate, Stuff.ForeverDate, true, "Страховые взносы по договорам страхования (п.3 ст.213)");
            Add_IncomeName(1212, Stuff.AncientDate, Stuff.ForeverDate, true, "Выкупные суммы по договорам страхования (пп.2 п.1 ст.213)");
            Add_IncomeName(1213, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Выкупные суммы за вычетом страховых взносов, уплаченных физлицом (пп.4 п.1. ст.213)");
            Add_IncomeName(1215, Stuff.AncientDate, Stuff.ForeverDate, true, "Выкупные суммы по договорам негосударственного пенсионного обеспечения");
            Add_IncomeName(1219, Stuff.AncientDate, Stuff.ForeverDate, true, "Страховые взносы (пп.4 п.1 ст.219)");
            Add_IncomeName(1220, Stuff.AncientDate, Stuff.ForeverDate, true, "Выкупная сумма дог. негос. пенс. обеспечения за вычетом взносов, уплаченных физлицом (п.2. ст.213.1)");
            Add_IncomeName(1221, Stuff.AncientDate, Stuff.ForeverDate, true, "Пенс. взносы, в отношении которых принят соц. вычет в случае расторжения договора негос. пенс. обеспечения");
            Add_IncomeName(1222, Stuff.AncientDate, Stuff.ForeverDate, true, "Cберегательные взносы, в отношении которых принят соц. вычет в случае расторжения договора долгосрочных сбережений");
            Add_IncomeName(1240, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Пенсии по договорам негосударственного пенсионного обеспечения (п.2 ст.213.1)");
            // Codes 1241 and 1242 start on a fixed later day instead of Stuff.AncientDate and have
            // no earlier row. For any date before that start, no row for these codes exists,
            // unlike 1243 below, which is open from Stuff.AncientDate.
            Add_IncomeName(1241, new DateTime(2025, 1, 1), Stuff.ForeverDate, true,
                "Выплаты по договорам долгосрочных сбережений с российскими НПФ");
            Add_IncomeName(1242, new DateTime(2025, 1, 1), Stuff.ForeverDate, true,
                "Выкупные суммы за вычетом сумм платежей, внесенных ФЛ в свою пользу, которые подлежат выплате в соответствии с пенсионными правилами и условиями договоров");
            Add_IncomeName(1243, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Суммы выплат по договорам НПФ, в т. ч. пенсионные резервы в пределах 30 млн.р. по каждому договору и за каждый нал. период");
            // The 13xx codes cover rights to works and the 14xx codes cover renting out property.
            // A new code in either group goes between its numeric neighbours, since calls here run
            // in ascending code order.
            Add_IncomeName(1300, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доходы от авторских или смежных прав (кроме авторских вознаграждений)");
            Add_IncomeName(1301, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доходы от отчуждения авторских или иных смежных прав");
            Add_IncomeName(1400, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доходы, полученные от предоставления в аренду имущества (кроме доходов от сдачи жилого и нежилого недвижимого имущ.)");
            Add_IncomeName(1401, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доходы, полученные от сдачи в аренду жилого недвижимого имущества");
            Add_IncomeName(1402, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доходы, полученные от сдачи в аренду недвижимого имущества (кроме жилого недвижимого имущества)");
            // The 15xx block covers operations with securities and derivatives. It contains the
            // first same-code pairs, and its later codes repeat earlier ones for individual
            // investment accounts.
            Add_IncomeName(1530, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы по операциям с ЦБ, обращающимися на организованном рынке");
            Add_IncomeName(1531, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы по операциям с ЦБ, не обращающимися на организованном рынке");
            // First of a pair for code 1532: this row ends on the last day of one year with the
            // flag false, and the next row starts on the first day of the following year with the
            // flag true. The two ranges touch without overlapping, so any date falls in exactly
            // one of them.
            Add_IncomeName(1532, Stuff.AncientDate, new DateTime(2015, 12, 31), false, "Доходы по операциям с ФИСС которые обращаются…и базисным активом которых являются ЦБ");
            Add_IncomeName(1532, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Доходы по операциям с производными ФИ, которые обращаются…и базисным активом которых являются ц.б.");
            // Codes 1533 and 1535 repeat the 1532 pattern at the same boundary. In every row
            // shown, false appears only on a row that a later row for the same code supersedes.
            // Any new revision should end the old row the day before the new row's start and flip
            // the old row's flag to false.
            Add_IncomeName(1533, Stuff.AncientDate, new DateTime(2015, 12, 31), false, "Доходы по операциям с ФИСС, не обращающимися на организованном рынке");
            Add_IncomeName(1533, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Доходы по операциям с производными ФИ, не обращающимися на организованном рынке");
            Add_IncomeName(1535, Stuff.AncientDate, new DateTime(2015, 12, 31), false, "Доходы по операциям с ФИСС которые обращаются…и базисным активом которых не являются ЦБ");
            Add_IncomeName(1535, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Доходы по операциям с производными ФИ которые обращаются…и базисным активом которых не являются ц.б.");
            Add_IncomeName(1536, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы по операциям с ЦБ, не обращающимися, которые на момент приобретения обращались");
            Add_IncomeName(1537, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы в виде процентов по займу, полученные по совокупности операций РЕПО");
            Add_IncomeName(1538, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы в виде процентов, полученные в налоговом периоде по совокупности договоров займа");
            Add_IncomeName(1539, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы по операциям, связанным с открытием короткой позиции, являющимся объектом операций РЕПО");
            Add_IncomeName(1540, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы от реализации долей участия в уставном капитале (пп.5 п.1 ст.208)");
            Add_IncomeName(1541, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы, получаемые в результате обмена ценных бумаг, переданных по первой части РЕПО");
            Add_IncomeName(1542, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доходы в виде стоимости доли в уставном капитале, выплачиваемые при выходе участника");
            // Code 1543 ends at the same boundary as the 1532–1535 pairs but keeps the flag true
            // and has no successor row. Instead, codes 1544–1549 start the next day and split
            // these account operations by instrument type. So the false flag does not simply mean
            // the row has an end date.
            Add_IncomeName(1543, Stuff.AncientDate, new DateTime(2015, 12, 31), true,
                "Доходы по операциям, учитываемым на индивидуальном инвестиционном счете");
            // Codes 1544–1549 all start on the day after 1543 ends. Together with 1543, they give
            // the account-operation income an unbroken cover across that boundary, under a
            // different code on each side.
            Add_IncomeName(1544, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Доходы по операциям с ц.б, обращающимися…, учитываемым на ИИС");
            Add_IncomeName(1545, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Доходы по операциям с ц.б, не обращающимися…, учитываемым на ИИС");
            Add_IncomeName(1546, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Доходы по операциям с производными ФИ, обращающимися… и базисным активом которых являются ц.б..., учитываемым на ИИС");
            Add_IncomeName(1547, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Доходы по операциям с производными ФИ, не обращающимися…, учитываемым на ИИС");
            Add_IncomeName(1548, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Доходы по операциям с производными ФИ, обращающимися… и базисным активом которых не являются ц.б..., учитываемым на ИИС");
            Add_IncomeName(1549, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Доходы по операциям с ц.б, не обращающимися…,которые на момент приобретения отвечали требованиям обращающихся…, учитываемым на ИИС");
            // Code 1550 sits among the account codes but is open at both ends. The codes after it,
            // 1551, 1552, 1553 and 1554, mirror 1537, 1538, 1539 and 1541 respectively for the
            // investment account, and each starts on the same day as 1544.
            Add_IncomeName(1550, Stuff.AncientDate, Stuff.ForeverDate, true, "Уступка прав в долевом строительстве");
            Add_IncomeName(1551, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Доходы в виде процентов по займу, полученные по операциям РЕПО, учитываемых на ИИС");
            Add_IncomeName(1552, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Доходы в виде процентов, полученных в налоговом периоде по договорам займа, учитываемых на ИИС");
            Add_IncomeName(1553, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Доходы по операциям, связанным с открытием короткой позиции,..операций РЕПО, учитываемых на ИИС");
            Add_IncomeName(1554, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Доходы, получаемые в результате обмена ц.б., переданных по первой части РЕПО, учитываемых на ИИС");
            // The 20xx block covers pay for work, bonuses, holiday pay, severance and per-diem
            // excess amounts. Several of its rows start later or come in pairs, so each row's
            // dates have to be read on their own.
            Add_IncomeName(2000, Stuff.AncientDate, Stuff.ForeverDate, true, "Вознаграждение за выполнение трудовых или иных обязанностей");
            Add_IncomeName(2001, Stuff.AncientDate, Stuff.ForeverDate, true, "Вознаграждение директоров и членов органа управления");
            Add_IncomeName(2002, new DateTime(2016, 1, 1), Stuff.ForeverDate, true,
                "Суммы премий, предусмотренные трудовыми дог-ми (не за счет прибыли, не за счет средств спец назначения или целевых поступлений)");
            Add_IncomeName(2003, new DateTime(2016, 1, 1), Stuff.ForeverDate, true,
                "Суммы вознаграждений за счет прибыли, средств спец назначения или целевых поступлений");
            Add_IncomeName(2004, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Суммы выплат ежемесячного денежного вознаграждения за классное руководство педагогическим работникам за счет средств федерального бюджета");
            // Codes 2005 and 2006 start on a fixed later day and end at Stuff.ForeverDate. They
            // have no earlier row, so dates before their start have no label for these codes.
            Add_IncomeName(2005, new DateTime(2025, 1, 1), Stuff.ForeverDate, true,
                "Денежное довольствие и иные доп. выплаты участникам СВО");
            Add_IncomeName(2006, new DateTime(2025, 1, 1), Stuff.ForeverDate, true,
                "Оплата труда, получаемая лицами, работающими в районах Крайнего Севера, приравненных к ним местностях");
            // Code 2007 is open from Stuff.AncientDate even though it sits between later-starting
            // neighbours. Row ranges are independent of their position in the list.
            Add_IncomeName(2007, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Единовременное поощрение при награждении за заслуги в зоне СВО");
            Add_IncomeName(2010, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Выплаты по договорам Гражданско - правового характера (за исключением авторских)");
            Add_IncomeName(2012, Stuff.AncientDate, Stuff.ForeverDate, true, "Суммы отпускных выплат");
            Add_IncomeName(2013, Stuff.AncientDate, Stuff.ForeverDate, true, "Сумма компенсации за неиспользованный отпуск");
            // Pair for code 2014: the old wording ends on the last day of one year with the flag
            // false, and the new wording starts the next day with the flag true. This is the same
            // touching-ranges rule as the 15xx pairs, at a later boundary.
            Add_IncomeName(2014, Stuff.AncientDate, new DateTime(2024, 12, 31), false,
                "Сумма выплаты в виде выходного пособия, в части, превышающей 3-кратный размер среднего месячного заработка или 6-кратный (для Крайнего Севера)");
            Add_IncomeName(2014, new DateTime(2025, 1, 1), Stuff.ForeverDate, true,
                "Сумма выплаты в части превышающей 3-кратный размер среднего месячного заработка или 6-кратный (для Крайнего Севера)");
            // Pair for code 2015 at yet another boundary, different from both 2014 and the 15xx
            // pairs. This shows the switch day is chosen per code: editing one pair's dates must
            // not be copied to the others.
            Add_IncomeName(2015, Stuff.AncientDate, new DateTime(2021, 12, 31), false,
                "Суточные, превышающие 700 рублей за каждый день нахождения в командировке по РФ и не более 2 500 рублей за каждый день нахождения в командировке за пределами РФ");
            Add_IncomeName(2015, new DateTime(2022, 1, 1), Stuff.ForeverDate, true,
                "Суточные, превышающие 700 руб за каждый день нахождения в командировке по РФ и превышающие 2 500 руб за каждый день нахождения в командировке за пределами РФ");
            Add_IncomeName(2016, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Безотчетные суммы (по актам Президента или Прав-ва РФ) для возмещения доп расходов при командировках на территории..., в размерах, превышающих 700 руб за каждый день нахождения");
            Add_IncomeName(2017, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Суточные или полевое довольствие работникам...в размерах, превышающих 700 руб. за каждый день выполнения указанной работы (нахождения в пути) на территории РФ и превышающих 2500 руб. за каждый день за пределами РФ");
            Add_IncomeName(2018, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доходы, полученные в виде возмещенных расходов дистанционного работника, связанных с использованием им оборудования...в сумме...превышающей 35 руб. за каждый день выполнения трудовой функции");
            // Codes 2201–2209 are author's fees split by kind of work, and 2210 covers fees to
            // heirs of authors. All are open at both ends with the flag true.
            Add_IncomeName(2201, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Авторские вознаграждения за создание литературных произведений");
            Add_IncomeName(2202, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Авторские вознаграждения за создание худож. - графич. произведений");
            Add_IncomeName(2203, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Авторские вознаграждения за создание произведений искусства");
            Add_IncomeName(2204, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Авторские вознаграждения за создание аудиовизуальных произведений");
            Add_IncomeName(2205, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Авторские вознаграждения за создание музыкально - сценических произведений");
            Add_IncomeName(2206, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Авторские вознаграждения за создание других музыкальных произведений");
            Add_IncomeName(2207, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Авторские вознаграждения за исполнение произв. литературы и искусства");
            Add_IncomeName(2208, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Авторские вознаграждения за создание научных трудов и разработок");
            Add_IncomeName(2209, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Авторские вознаграждения за открытия, изобретения, пром. образцы");
            Add_IncomeName(2210, Stuff.AncientDate, Stuff.ForeverDate, true, "Вознаграждение наследникам (правопреемникам) авторов произведений");
            // Code 2300 is the temporary-disability benefit. Code 2301 is for court-ordered fines
            // and penalties under the consumer protection law. Both rows are open-ended.
            Add_IncomeName(2300, Stuff.AncientDate, Stuff.ForeverDate, true, "Пособие по временной нетрудоспособности");
            Add_IncomeName(2301, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Суммы штрафов и неустойки, выплачиваемые организацией на основании решения суда по Закону \"О защите прав потребителей\"");
            Add_IncomeName(2400, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы от использования транспортных средств (пп.8,9 п.1 ст.208)");
            // The 25xx codes cover income in kind. Their labels cite the tax code article in
            // parentheses, as do many rows here, and that text is only part of the label.
            Add_IncomeName(2510, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Оплата за налогоплательщика товаров (работ, услуг) (пп.1 п.2 ст.211)");
            Add_IncomeName(2520, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Стоимость полученных безвозмездно товаров (работ, услуг) (пп.2 п.2 ст.211)");
            Add_IncomeName(2530, Stuff.AncientDate, Stuff.ForeverDate, true, "Оплата труда в натуральной форме (пп.3 п.2 ст.211)");
            Add_IncomeName(2540, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доход в натуральной форме, безвозмездно или с частичной оплатой в виде ЦФА, ЦП, включающих одновременно ЦФА и утилитарные ЦП");
            // The 26xx codes cover material benefit from loans, written-off debts, dependent
            // parties, securities and digital assets.
            Add_IncomeName(2610, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Материальная выгода от пользования заемными средствами (кроме жилья) (п.2 ст.212)");
            Add_IncomeName(2611, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Суммы прекращенных обязательств по уплате задолженности (кроме указанных в п.62.1 ст.21НК)");
            Add_IncomeName(2630, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Материальная выгода от взаимозависимых лиц (пп.2 п. 1 ст.212, п.3 ст.212)");
            Add_IncomeName(2640, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Материальная выгода от приобретения ценных бумаг (пп.3 п. 1 ст.212, п.4 ст.212)");
            // Pair for code 2641, following the same pattern and boundary as the 1532–1535 pairs:
            // the older label uses one term for the instruments and the newer one uses the
            // derivatives wording.
            Add_IncomeName(2641, Stuff.AncientDate, new DateTime(2015, 12, 31), false, "Материальная выгода, полученная от преобретения ФИСС");
            Add_IncomeName(2641, new DateTime(2016, 1, 1), Stuff.ForeverDate, true, "Материальная выгода, полученная от преобретения производных ФИ");
            Add_IncomeName(2650, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Материальная выгода от приобретения ЦФА или ЦП, включающих одновременно ЦФА и утилитарные ЦП");
            Add_IncomeName(2651, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Материальная выгода от приобретения ц.б., полученных в результате их мены на ЦФА или ЦП, включающие одновременно ЦФА и утилитарные ЦП");
            // The 27xx codes cover material aid, gifts, prizes, reimbursed medicines and help to
            // veterans. Several labels cite the same tax code article, so the code number, not the
            // label, is what tells them apart.
            Add_IncomeName(2710, Stuff.AncientDate, Stuff.ForeverDate, true, "Материальная помощь (не от работодателя) (пп.10 п. 1 ст.208, п.28 ст.217)");
            Add_IncomeName(2720, Stuff.AncientDate, Stuff.ForeverDate, true, "Стоимость имущества, полученного в порядке дарения, нб по которому определяется в соответствии с п.6 ст. 210 НК");
            Add_IncomeName(2721, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Стоимость имущества, полученного в порядке дарения (за исключением имущества, нб по которому определяется в соответствии с п.6 ст. 210 НК");
            Add_IncomeName(2730, Stuff.AncientDate, Stuff.ForeverDate, true, "Стоимость призов (п.28 ст.217)");
            Add_IncomeName(2740, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Стоимость выигрышей и призов (в целях рекламы) (п.28 ст.217)");
            Add_IncomeName(2750, Stuff.AncientDate, Stuff.ForeverDate, true, "Стоимость призов (не в целях рекламы) (ст.208)");
            Add_IncomeName(2760, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Материальная помощь от работодателей (п.28 ст.217 НК)");
            Add_IncomeName(2761, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Материальная помощь инвалидам от общественных организаций инвалидов");
            Add_IncomeName(2762, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Единовременная матпомощь при рождении (усыновлении, удочерении) ребенка");
            Add_IncomeName(2763, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Суммы матпомощи, оказываемой образовательной организацией студентам, аспирантам …");
            Add_IncomeName(2770, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Возмещение стоимости медикаментов работникам (п.28 ст.217)");
            Add_IncomeName(2780, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Возмещение стоимости медикаментов, приобретенных налогоплательщиком");
            Add_IncomeName(2790, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Помощь и подарки ветеранам войн, вдовам военнослужащих (п.33 ст.217)");
            // Code 2791 ends at the 15xx pair boundary with the flag true and no successor. As
            // with 1543, no row covers this code for dates after its end.
            Add_IncomeName(2791, Stuff.AncientDate, new DateTime(2015, 12, 31), true,
                "Натуральная оплата для сельхозпроизводителей");
            // Codes 2792 and 2793 start on a fixed later day, so dates before it have no row for
            // them. Their labels name holding-period conditions of more than five years and more
            // than one year.
            Add_IncomeName(2792, new DateTime(2025, 1, 1), Stuff.ForeverDate, true,
                "Доходы от реализации (погашения) долей участия в уставном капитале российских организаций, а также акций, указанных в п.2 ст.284.2 НК РФ (> 5 лет)");
            Add_IncomeName(2793, new DateTime(2025, 1, 1), Stuff.ForeverDate, true,
                "Доходы от реализации (погашения) акций, облигаций, инвестиционных паев, которые принадлежали более одного года и при условиях п.17.2-1 ст.217 НК РФ");
            // Codes 2800 and 2900 are single open-ended rows, for bill-of-exchange redemption and
            // currency operations.
            Add_IncomeName(2800, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы от погашения вексельных обязательств (ст.208)");
            Add_IncomeName(2900, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы от операций с валютой (ст.208)");
            // Pair for code 3010: the old label covers risk-based games and lotteries together.
            // The new label covers only bookmaker and totalizator winnings, and lottery winnings
            // keep their own open-ended code 3011.
            Add_IncomeName(3010, Stuff.AncientDate, new DateTime(2015, 12, 31), false,
                "Выигрыши от организаторов основанных на риске игр, тотализаторов, лотерей");
            Add_IncomeName(3010, new DateTime(2016, 1, 1), Stuff.ForeverDate, true,
                "Доходы в виде выигрышей, полученных от участия в азартных играх, проводимых в букмекерской конторе и тотализаторе");
            Add_IncomeName(3011, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы в виде выигрышей, полученных от участия в лотерее");
            Add_IncomeName(3020, Stuff.AncientDate, Stuff.ForeverDate, true, "Доходы в виде процентов по вкладам в банках (кроме срочных пенсионных)");
            Add_IncomeName(3022, Stuff.AncientDate, Stuff.ForeverDate, true, "Плата за использование денежных средств пайщиков (начиная с 01.01.2011)");
            // Code 3023 is one of the two codes excluded by the label of 1013.
            Add_IncomeName(3023, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Сумма дохода в виде процента, получаемого НП по облигациям (в рублях) эмитированным после 01.01.2017г.");
            // Codes 3030–3033 cover payments on, buyback of and disposal of digital financial
            // assets and hybrid digital rights. All four are open at both ends with the flag true.
            Add_IncomeName(3030, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доходы в виде выплат, не связанных с выкупом ЦФА, ЦП, включающего одновременно ЦФА и утилитарное ЦП (за исключением доходов...)");
            Add_IncomeName(3031, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доходы в виде выплат, не связанных с выкупом ЦФА, в случае, если предусмотрена выплата в сумме дивидендов, полученных лицом, выпустившим этот ЦФА");
            Add_IncomeName(3032, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доходы в виде выплат в денежной форме, связанных с выкупом ЦФА, ЦП, включающего одновременно ЦФА и утилитарное ЦП");
            Add_IncomeName(3033, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доходы от отчуждения ЦФА, ЦП, включающего одновременно ЦФА и утилитарное ЦП, в т.ч. в результате мены ЦФА или ЦП, включающего одновременно ЦФА и утилитарное ЦП");
            Add_IncomeName(3100, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доходы по договору об опеке или попечительстве на возмездных условиях (договору о приемной или патронатной семье)");
            Add_IncomeName(3110, Stuff.AncientDate, Stuff.ForeverDate, true,
                "Доходы в виде компенсаций от государственных органов и общественных объединений за время исполнения государственных или иных обязанностей");
            // Code 4800, other income, is the highest code and the last call, so the ascending
            // order of the list holds through to the end. It is open at both ends with the flag
            // true.
            Add_IncomeName(4800, Stuff.AncientDate, Stuff.ForeverDate, true, "Иные доходы (ст.208)");
        }

        #endregion

    }
}
