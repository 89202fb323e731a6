using System.Globalization;

namespace DrasaVex.CoreLib
{
    /// <summary>
    /// Утилиты для определения правильных окончаний русских слов по количеству.
    /// </summary>
    public static class Lingua
    {

        #region Т В О Р Ц Ы   И   И Н Ъ Е К Т О Р Ы ################################

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        static Lingua()
        {
            fCurrentCultureWithTriades = null;
            cFineBytesNames = new string[]{ "Пб", "Тб", "Гб", "Мб", "Кб" };
            // These are 1024 to the fifth down to the first power, in the same order as the names;
            // they are checked largest first.
            cFineBytesThresholds = new long[]
			    {
				    1125899906842624,
				    1099511627776,
				    1073741824,
				    1048576,
				    1024
			    };
        }

        #endregion


        #region С В О Й С Т В А ####################################################

        private static System.Globalization.CultureInfo fCurrentCultureWithTriades;
        /// <summary>
        /// Возвращает клон активной культуры с разделением триад.
        /// </summary>
        public static System.Globalization.CultureInfo CurrentCultureWithTriades
        {
            get
            {
                if (fCurrentCultureWithTriades == null)
                {
                    // The clone is made once from the culture that is current on first use and
                    // cached; later culture changes do not affect it.
                    fCurrentCultureWithTriades = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
                    fCurrentCultureWithTriades.NumberFormat.NumberGroupSizes = new int[] { 3 };
                    fCurrentCultureWithTriades.NumberFormat.CurrencyGroupSizes = new int[] { 3 };
                }
                return fCurrentCultureWithTriades;
            }
        }

        #endregion


        #region Ф У Н К Ц И И   С Т Р О К О В Ы Х   П Р Е О Б Р А З О В А Н И Й ####

        /// <summary>
        /// Перечисляемый тип вариантов представления размера в байтах.
        /// </summary>
        public enum EnFineBytesLength
        {
            /// <summary>
            /// Краткая форма
            /// </summary>
            ShortUnit,

            /// <summary>
            /// Форма выражения числа в целых байтах (если файл не слишком большой).
            /// </summary>
            BytesForm,

            /// <summary>
            /// Двойная форма выражения числа, выранжается как в целых байтах, так и в крупных величинах (если файл не слишком большой).
            /// </summary>
            DualForm,

            /// <summary>
            /// Использование неразрывных пробелов.
            /// </summary>
            UseNbsp
        }


        /// <summary>
        /// Преобразование числа в строку с формированием правильного суффикса.
        /// </summary>
        /// <param name="aNumber">
        /// Входное число.
        /// </param>
        /// <param name="aUnit1">
        /// Единица для 1.
        /// </param>
        /// <param name="aUnit2">
        /// Единица для 2.
        /// </param>
        /// <param name="aUnit5">
        /// Единица для 5.
        /// </param>
        public static string TransformUnitForNumber(int aNumber, string aUnit1, string aUnit2, string aUnit5)
        {
            // The sign is ignored. Numbers ending in 11 to 19 take the form for 5; otherwise the
            // last digit decides: 1 gives aUnit1, 2 to 4 give aUnit2, others give aUnit5. For
            // example 21 gives aUnit1, 112 gives aUnit5, 23 gives aUnit2.
            if (aNumber < 0)
                aNumber = -aNumber;
            if (aNumber == 0)
                return aUnit5;

            int vDozen = aNumber % 100;

            if ((vDozen >= 11) && (vDozen <= 19))
                return aUnit5;

            switch (aNumber % 10)
            {
                case 0:
                    return aUnit5;

                case 1:
                    return aUnit1;

                case 2:
                case 3:
                case 4:
                    return aUnit2;

                default:
                    return aUnit5;
            }
        }


        /// <summary>
        /// Преобразование числа в строку с формированием правильного суффикса.
        /// </summary>
        /// <param name="aNumber">
        /// Входное число.
        /// </param>
        /// <param name="aUnit1">
        /// Единица для 1.
        /// </param>
        /// <param name="aUnit2">
        /// Единица для 2.
        /// </param>
        /// <param name="aUnit5">
        /// Единица для 5.
        /// </param>
        public static string TransformUnitForNumber(long aNumber, string aUnit1, string aUnit2, string aUnit5)
        {
            // Reducing modulo 1000 keeps the last three digits, which is all the rule needs, and
            // avoids int overflow; for example 1000021 becomes 21.
            return TransformUnitForNumber((int)(aNumber % 1000), aUnit1, aUnit2, aUnit5);
        }


        /// <summary>
        /// Форматирование int.
        /// </summary>
        public static string ToStringWithUnit(this int aNumber, string aUnit1, string aUnit2, string aUnit5)
        {
            return aNumber.ToString() + " " + TransformUnitForNumber(aNumber, aUnit1, aUnit2, aUnit5);
        }


        /// <summary>
        /// Форматирование long.
        /// </summary>
        public static string ToStringWithUnit(this long aNumber, string aUnit1, string aUnit2, string aUnit5)
        {
            return aNumber.ToString() + " " + TransformUnitForNumber((int)(aNumber % 1000), aUnit1, aUnit2, aUnit5);
        }


        /// <summary>
        /// Хорошее представление байтового значения размера файла.
        /// </summary>
        /// <param name="aValue">
        /// Байтовое значение.
        /// </param>
        /// <param name="aFormat">
        /// Тип формата представления числа.
        /// </param>
        /// <param name="aCulture">
        /// Язык представления.
        /// </param>
        public static string FineBytesLengthString(long aValue, Lingua.EnFineBytesLength aFormat = Lingua.EnFineBytesLength.DualForm, CultureInfo aCulture = null)
        {
            #region Local variables

            long vThreshold;
            string vOutputByte = null;
            double vNum;
            string vOutputResult;

            #endregion

            if (aCulture == null)
				aCulture = CurrentCultureWithTriades;

            bool vNeedsBytes = false;

            // 921 is about 0.9 of 1024; below it there is no larger unit, so the value is always
            // shown in bytes.
            if (aValue < 921)
                vNeedsBytes = true;

            if ((aFormat == Lingua.EnFineBytesLength.BytesForm) || (aFormat == Lingua.EnFineBytesLength.DualForm))
                vNeedsBytes = true;

            #region Если значение маленькое и в байтах

            if (vNeedsBytes)
            {
                vOutputByte = aValue.ToString("#,##0", aCulture) + " " + TransformUnitForNumber(aValue, "байт", "байта", "байт");

                if ((aValue < 921) || (aFormat == Lingua.EnFineBytesLength.BytesForm))
                    return vOutputByte;
            }

            #endregion

            #region Перебор по множителям

            for (int i = 0; i < cFineBytesNames.Length; i++)
            {
                // Пороговое значение для данного множителя.
                vThreshold = cFineBytesThresholds[i];

                // Если файл размером достаточен для множителя...
                if (aValue > vThreshold * 9 / 10)
                {
                    // Получим численный результат.
                    vNum = ((double)aValue / (double)vThreshold);

                    #region Численный результат сведём к более-менее читабельному виду

                    // Precision drops as the number grows: two decimals below 1, one below 10,
                    // none from 10 up.
                    if (vNum < 1)
                        vOutputResult = System.Math.Round(vNum, 2).ToString() + " " + cFineBytesNames[i];
                    else if (vNum < 10)
                        vOutputResult = System.Math.Round(vNum, 1).ToString() + " " + cFineBytesNames[i];
                    else
                        vOutputResult = System.Math.Round(vNum, 0).ToString() + " " + cFineBytesNames[i];

                    #endregion

                    #region Вывод результата

                    // DualForm relies on vOutputByte having been set above; other formats return
                    // only the scaled value.
                    if (aFormat == EnFineBytesLength.DualForm)
                        return vOutputByte + " (" + vOutputResult + ")";
                    else
                        return vOutputResult;

                    #endregion
                }
            }

            #endregion

            // Если размер файла слишком мал, то выведем в байтах.
            return aValue.ToStringWithUnit("байт", "байта", "байт");
        }


        static string[] cFineBytesNames;
		static long[] cFineBytesThresholds;
	
		#endregion

    }
}
