namespace DrasaVex.Client.PrintDoc.Visual
{
    /// <summary>
    /// One printable row of the tax invoice table. Every cell is a string starting as empty, so the
    /// print code never meets a null cell, and an unset cell prints blank.
    /// </summary>
    internal class ON_NSCHFDOPPR_5_01_Strip
    {
        // 0. Тип Строки,   Grid1[заголовок,сюда ничего не выводится] Grid2[подзаголовок, вывод каждую страницу]
        public string GA = "";

        // 1. Повторение
        public string G1 = "";

        // 2. Ячейка
        public string G1a = "";

        // 3. Бухгал проводка дебет
        public string G1b = "";

        // 4. Бухгал проводка кредит
        public string G2 = "";

        // 5. Аналитика дебет
        public string G2a = "";

        // 6.Валюта (Влчюзк.УеньвШфдбпфе.Хоемсшшуд)
        public string G3 = "";

        // 7. Всего поступило (Мчпшё.Свеняк.бвтйкм)
        public string G4 = "";

        // 8. Валюта (Влчюзк.УеньвЖчкфдбпфе.Зрюбшуд)
        public string G5 = "";

        // 9. Всего выбыло (Мчпшё.Зткхгпр.чкрй)
        public string G6 = "";

        // 10. Аналитика кредит
        public string G7 = "";

        // 11. Общая сумма поступило (аналитика дебет)
        public string G8 = "";

        // 12. Общая сумма выбыло (аналитика кредит)
        public string G9 = "";

        // 13. Валюта (ХкжЗбомжймфї.Нпврёєи)
        public string G10 = "";

        // 14. Сальдо начальное дебет
        public string G10a = "";

        // 15. Валюта (Тсфеаудсд.Всггуввц)
        public string G11 = "";

        // 16. Сальдо конечное дебет
        public string G12 = "";

        // 17. Сальдо начальное кредит
        public string G12a = "";

        // 18. Сальдо конечное кредит
        public string G13 = "";

        // Всегда срабатывает при выводе последней подыякейки для каждой строки ВыводимыхЯчеек.
        // итоговое значение 0 или 1
        public int IsLastSubRow = 0;

        // Если 0, то ячейки будут сквозными
        // Если 1, то ячейки не будут сквозными
        // Работает независимо от политики "Сквозных Колонок"
        public bool WithNext = false;

        // Вывод нижней черты, если эта строчка не последняя
        // Будет первая или не последняя строчка
        public int IsNotLastTailSubRow = 0;
    };
}
