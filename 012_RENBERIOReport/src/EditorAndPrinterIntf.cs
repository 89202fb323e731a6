using RENBERIO.SysLib.WinAPI;
using System;

namespace RENBERIO.Report {
    // Общий интерфейс устройства рисования (экран, принтер, другие)
    public interface IPaintDevice {
        // Тип устройства, можно разновидность принтера (DeskJet, Laser ..)
        OtherShared.EnPaintDeviceType DeviceType();

        // Стартуем
        bool StartDoc(DeviceFontSet aFontSet, out String rErrorMessage);
        // Начало печати страницы
        void StartPage(Page aPage);
        // Конец страницы
        void EndPage();
        // Завершение вывода: успешное только
        void EndDoc();
        // Прерывание печати
        void AbortDoc();

        // Хендл устройства
        IntPtr HDC();

        // Преобразование точек экрана в точки устройства
        int ScrToDevX(int aScreenX);
        // Преобразование точек экрана в точки устройства
        int ScrToDevY(int aScreenY);
        // Преобразование точек экрана в точки устройства
        int ScrToDevSizeX(int aScreenXSize);
        // Преобразование точек экрана в точки устройства
        int ScrToDevSizeY(int aScreenYSize);
        // Преобразование экрана в устройство для прямоугольника, заданного координатами
        // Возвращается значение в устройственной системе координат с учетом смещения (CurPointX,CurPointY)
        _WinAPI.TRect ScrToDevRect(int aScreenLeft, int aScreenTop, int aScreenRight, int aScreenBottom);

        // Ширина экранного пиксела в 1/1000 дюйма
        int WidthOfScrPixel();
        // Высота экранного пиксела в 1/1000 дюйма
        int HeightOfScrPixel();
        
        // Цвета по умолчанию
        int DefaultBackColor();
        /// <summary>
        /// Colours are plain ints, so the interface itself does not fix their encoding; callers
        /// take whatever the device returns.
        /// </summary>
        int DefaultForeColor();

        // Получить хендл устройственного шрифта для вывода
        IntPtr FontHandle(int aFontID);
        // Вернуть свойства устройственного шрифта
        DeviceFont Fonts(int aFontID);
        // Загрузить MetaFile-шрифты
        void BindDeviceFont(DeviceFont aFont);
    }

    //Информация о печатаемом элементе формы
    public struct TPrintable {
        public int Left;        // Координаты по X, в 1/100 мм 
        public int Top;         // Координаты по Y, в 1/100 мм 
        public int Width;       // Ширина, в 1/100 мм 
        /// <summary>
        /// Height should be at least the font size, otherwise a single text line does not fit the
        /// element.
        /// </summary>
        public int Height;      // Высота, в 1/100 мм (не менее Size)
        /// <summary>
        /// The four margins are measured inward from the element edges in the same 1/100 mm units,
        /// so the text area is Width minus LeftMargin minus RightMargin.
        /// </summary>
        public int LeftMargin;  // Затенение слева, в 1/100 мм
        public int TopMargin;   // Затенение сверху, в 1/100 мм
        public int RightMargin; // Затенение справа, в 1/100 мм
        public int BottomMargin;// Затенение снизу, в 1/100 мм
        public String Text;     // Форматируемая строка 
        public int RedLine;     // Красная строка, в 1/100 мм
        public uint Frame;      // Рамка принтуемого элемента
        /// <summary>
        /// Aligns is a bit set: horizontal flags sit in the high bits and vertical flags in the low
        /// bits, so one horizontal and one vertical value can be combined with OR.
        /// </summary>
        public uint Aligns;     // Выравнивание, насколько помнится: &H400000 (по левой кромке), 
                                //&H200000 (по правой), &H100000 (по середине), &H10000 (по ширине), &H20000 (по вертикали)
                                //&H4 (по верхней кромке), &H2 (по нижней кромке), &H1 (по высоте)
        public int NFont;       // Штриф табличкой была: NFont = FontID - 1;
        /// <summary>
        /// Any FillStyle other than 0 means the element is filled.
        /// </summary>
        public int FillStyle;   // === 0 - нет заливки, 1 - линейная, 2 - радиальная
        public String Cages;    // === “x;y;p;q” - см выше по объекту 
        public Object Bitmap;    // === Чем рисуется 
    }
}
