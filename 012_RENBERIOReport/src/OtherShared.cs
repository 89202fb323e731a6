using System;

namespace RENBERIO.Report
{
    /// <summary>
    /// Код отчета
    /// </summary>
    public class OtherShared
    {
        #region Band align code

        /// <summary>
        /// Отчет: значение кода бэндов - пустой
        /// </summary>
        public const int bndEmpty = 0;
        /// <summary>
        /// Отчет: значение кода бэндов - заголовок
        /// </summary>
        public const int bndHeader = 1;
        /// <summary>
        /// Отчет: значение кода бэндов - тело
        /// </summary>
        public const int bndBody = 2;
        /// <summary>
        /// Отчет: значение кода бэндов - колонтитул
        /// </summary>
        public const int bndFooter = 3;
        /// <summary>
        /// Отчет: значение кода бэндов - фон страницы
        /// </summary>
        public const int bndBackground = 4;

        #endregion

        #region S e r i a l i z a t i o n   C o n s t

        /// <summary>
        /// Сериализация объекта: имя коллекции фонтов
        /// </summary>
        public const string cFonts = "Fonts";
        /// <summary>
        /// Сериализация объекта: имя элемента Font
        /// </summary>
        public const string cFont = "Font";
        /// <summary>
        /// Сериализация объекта: имя аттрибута Id
        /// </summary>
        public const string cId = "Id";
        /// <summary>
        /// Сериализация объекта: имя аттрибута Name
        /// </summary>
        public const string cName = "Name";
        /// <summary>
        /// Сериализация объекта: имя аттрибута FileNameForExport
        /// </summary>
        public const string cFileNameForExport = "FileNameForExport";
        /// <summary>
        /// Сериализация объекта: имя аттрибута Size
        /// </summary>
        public const string cSize = "Size";
        /// <summary>
        /// Сериализация объекта: имя аттрибута Bold
        /// </summary>
        public const string cBold = "Bold";
        /// <summary>
        /// Сериализация объекта: имя аттрибута Italic
        /// </summary>
        public const string cItalic = "Italic";
        /// <summary>
        /// Сериализация объекта: имя аттрибута CharSet
        /// </summary>
        public const string cCharSet = "CharSet";
        /// <summary>
        /// Сериализация объекта: имя аттрибута Underline
        /// </summary>
        public const string cUnderline = "Underline";
        /// <summary>
        /// Сериализация объекта: имя аттрибута StrikeOut
        /// </summary>
        public const string cStrikeOut = "StrikeOut";
        /// <summary>
        /// Сериализация объекта: имя аттрибута Part
        /// </summary>
        public const string cPart = "Part";
        /// <summary>
        /// Сериализация объекта: имя коллекции бумаги
        /// </summary>
        public const string cPaper = "Paper";
        /// <summary>
        /// Сериализация объекта: имя атрибута Orientation
        /// </summary>
        public const string cOrientation = "Orientation";
        /// <summary>
        /// Сериализация объекта: имя атрибута Portrait
        /// </summary>
        public const string cPortrait = "Portrait";
        /// <summary>
        /// Сериализация объекта: имя атрибута Landscape
        /// </summary>
        public const string cLandscape = "Landscape";
        /// <summary>
        /// Сериализация объекта: имя атрибута NamePage
        /// </summary>
        public const string cNamePage = "NamePage";
        /// <summary>
        /// Сериализация объекта: имя коллекции Margins
        /// </summary>
        public const string cMargins = "Margins";
        /// <summary>
        /// Сериализация объекта: имя атрибута DefItemMargins
        /// </summary>
        public const string cDefItemMargins = "DefItemMargins";
        /// <summary>
        /// Сериализация объекта: имя атрибута NewDocument
        /// </summary>
        public const string cNewDocument = "NewDocument";
        /// <summary>
        /// Сериализация объекта: имя атрибута DocumentPageNumber
        /// </summary>
        public const string cDocumentPageNumber = "DocumentPageNumber";
        /// <summary>
        /// Сериализация объекта: имя атрибута PageHeaderAll
        /// </summary>
        public const string cPageHeaderAll = "PageHeaderAll";
        /// <summary>
        /// Сериализация объекта: имя атрибута PageHeader
        /// </summary>
        public const string cPageHeader = "PageHeader";
        /// <summary>
        /// Сериализация объекта: имя атрибута PageHeaderBreak
        /// </summary>
        public const string cPageHeaderBreak = "PageHeaderBreak";
        /// <summary>
        /// Сериализация объекта: имя атрибута PageFooterBreakFirst
        /// </summary>
        public const string cPageFooterBreakFirst = "PageFooterBreakFirst";
        /// <summary>
        /// Сериализация объекта: имя атрибута PageFooterBreak
        /// </summary>
        public const string cPageFooterBreak = "PageFooterBreak";
        /// <summary>
        /// Сериализация объекта: имя атрибута PageFooter
        /// </summary>
        public const string cPageFooter = "PageFooter";
        /// <summary>
        /// Сериализация объекта: имя атрибута PageFooterAll
        /// </summary>
        public const string cPageFooterAll = "PageFooterAll";
        /// <summary>
        /// Сериализация объекта: имя атрибута HeaderAll
        /// </summary>
        public const string cHeaderAll = "HeaderAll";
        /// <summary>
        /// Сериализация объекта: имя атрибута Header
        /// </summary>
        public const string cHeader = "Header";
        /// <summary>
        /// Сериализация объекта: имя атрибута HeaderBreak
        /// </summary>
        public const string cHeaderBreak = "HeaderBreak";
        /// <summary>
        /// Сериализация объекта: имя атрибута FooterBreakFirst
        /// </summary>
        public const string cFooterBreakFirst = "FooterBreakFirst";
        /// <summary>
        /// Сериализация объекта: имя атрибута FooterBreak
        /// </summary>
        public const string cFooterBreak = "FooterBreak";
        /// <summary>
        /// Сериализация объекта: имя атрибута Footer
        /// </summary>
        public const string cFooter = "Footer";
        /// <summary>
        /// Сериализация объекта: имя атрибута FooterAll
        /// </summary>
        public const string cFooterAll = "FooterAll";
        /// <summary>
        /// Сериализация объекта: имя атрибута PageBackground
        /// </summary>
        public const string cPageBackground = "PageBackground";
        /// <summary>
        /// Сериализация объекта: имя атрибута Body
        /// </summary>
        public const string cBody = "Body";
        /// <summary>
        /// Сериализация объекта: имя атрибута ShareBody
        /// </summary>
        public const string cShareBody = "ShareBody";
        /// <summary>
        /// Сериализация объекта: имя атрибута PrivateBody
        /// </summary>
        public const string cPrivateBody = "PrivateBody";
        /// <summary>
        /// Сериализация объекта: имя атрибута Id
        /// </summary>
        public const string cIdBody = "Id";
        /// <summary>
        /// Сериализация объекта: имя атрибута Indexed
        /// </summary>
        public const string cIndexed = "Indexed";
        /// <summary>
        /// Сериализация объекта: имя атрибута PrintEmpty
        /// </summary>
        public const string cPrintEmpty = "PrintEmpty";
        /// <summary>
        /// Сериализация объекта: имя атрибута NewPage
        /// </summary>
        public const string cNewPage = "NewPage";
        /// <summary>
        /// Сериализация объекта: имя атрибута WithNext
        /// </summary>
        public const string cWithNext = "WithNext";
        /// <summary>
        /// Сериализация объекта: имя атрибута Band
        /// </summary>
        public const string cBand = "Band";
        /// <summary>
        /// Сериализация объекта: имя атрибута ShareBand
        /// </summary>
        public const string cShareBand = "ShareBand";
        /// <summary>
        /// Сериализация объекта: имя атрибута PrivateBand
        /// </summary>
        public const string cPrivateBand = "PrivateBand";
        /// <summary>
        /// Сериализация объекта: имя атрибута Item
        /// </summary>
        public const string cItem = "Item";
        /// <summary>
        /// Сериализация объекта: имя атрибута Rect
        /// </summary>
        public const string cRect = "Rect";
        /// <summary>
        /// Сериализация объекта: имя атрибута Text
        /// </summary>
        public const string cText = "Text";
        /// <summary>
        /// Сериализация объекта: имя атрибута Expr
        /// </summary>
        public const string cExpression = "Expr";
        /// <summary>
        /// Сериализация объекта: имя атрибута Attribut
        /// </summary>
        public const string cAttribut = "Attr";
        /// <summary>
        /// Сериализация объекта: имя атрибута ExprAttribut
        /// </summary>
        public const string cExprAttribut = "ExprAttr";
        /// <summary>
        /// Сериализация объекта: имя атрибута Font
        /// </summary>
        public const string cFontId = "Font";
        /// <summary>
        /// Сериализация объекта: имя атрибута Frame
        /// </summary>
        public const string cFrame = "Frame";
        /// <summary>
        /// Сериализация объекта: имя атрибута Align
        /// </summary>
        public const string cAlign = "Align";
        /// <summary>
        /// Сериализация объекта: имя атрибута InFrames
        /// </summary>
        public const string cInFrames = "InFrames";
        /// <summary>
        /// Сериализация объекта: имя атрибута Printable
        /// </summary>
        public const string cPrintable = "Print";
        /// <summary>
        /// Сериализация объекта: имя атрибута Fill
        /// </summary>
        public const string cFillStyle = "FillStyle";
        /// <summary>
        /// Сериализация объекта: имя атрибута Cages
        /// </summary>
        public const string cCages = "Cages";
        /// <summary>
        /// Сериализация объекта: имя атрибута Bitmap
        /// </summary>
        public const string cBitmap = "Bitmap";
        /// <summary>
        /// Сериализация объекта: имя атрибута Margins
        /// </summary>
        public const string cItemMargins = "Margins";
        /// <summary>
        /// Сериализация объекта: имя атрибута RedLine
        /// </summary>
        public const string cRedLine = "RedLine";
        /// <summary>
        /// Сериализация объекта: имя атрибута Y
        /// </summary>
        public const string cLineFeed = "Y";
        /// <summary>
        /// Сериализация объекта: имя атрибута X
        /// </summary>
        public const string cColumnFeed = "X";
        /// <summary>
        /// MetricsMode, AllowSwapping and ProtectSwapping are names written to and read from saved
        /// layouts like the constants above, so changing any of these strings makes earlier saved
        /// layouts load without the matching value.
        /// </summary>
        public const string cMetricsMode = "MetricsMode";
        /// <summary>
        /// AllowSwapping and ProtectSwapping are distinct names and must stay distinct, since a
        /// reader looking up one name cannot find a value stored under the other.
        /// </summary>
        public const string cAllowSwapping = "AllowSwapping";
        /// <summary>
        /// Several names in this region share the same text: cId and cIdBody are both "Id", cFont
        /// and cFontId are both "Font", and cMargins and cItemMargins are both "Margins"; any
        /// reader must tell them apart by where they appear, not by the string alone, and renaming
        /// one of a pair without the other makes the two meanings diverge in files written
        /// afterwards.
        /// </summary>
        public const string cProtectSwapping = "ProtectSwapping";
        #endregion

        /// <summary>
        /// Печатаемое
        /// </summary>
        /// <param name="Aligns"></param>
        /// <param name="NFont"></param>
        /// <param name="Frame"></param>
        /// <param name="Left"></param>
        /// <param name="Top"></param>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        /// <param name="LeftMargin"></param>
        /// <param name="TopMargin"></param>
        /// <param name="RightMargin"></param>
        /// <param name="BottomMargin"></param>
        /// <param name="Text"></param>
        /// <param name="RedLine"></param>
        /// <param name="FillStyle"></param>
        /// <param name="Cages"></param>
        /// <param name="Bitmap"></param>
        /// <returns>Печатаемое</returns>
        public static TPrintable Printable(int Left, int Top, int Width, int Height, string Text, uint Aligns = 0, int NFont = 0, uint Frame = 0, int LeftMargin = 0, int TopMargin = 0, int RightMargin = 0, int BottomMargin = 0, int RedLine = 0, int FillStyle = 0, string Cages = "", object Bitmap = null)
        {
            // Bitmap is passed through to the returned TPrintable together with the other values.
            return new TPrintable
            {
                Left = Left, 
                Top = Top,
                Width = Width, 
                Height = Height, 
                Text = Text, 
                Aligns = Aligns, 
                NFont = NFont, 
                Frame = Frame, 
                LeftMargin = LeftMargin, 
                TopMargin = TopMargin, 
                RightMargin = RightMargin, 
                BottomMargin = BottomMargin, 
                RedLine = RedLine,
                FillStyle = FillStyle, 
                Cages = Cages,
                Bitmap = Bitmap
            };
        }

        #region E v e n t   a n d   e n u m s: EnPaintDeviceType, EnB2PrintFailureReason ...

        /// <summary>
        /// Тип устройства вывода
        /// </summary>
        [Flags]
        public enum EnPaintDeviceType
        {
            /// <summary>
            /// Экран, окно предварительного просмотра
            /// <para>Screen, print preview page</para>
            /// </summary>
            pdtScreen = 1,
            /// <summary>
            /// Принтер
            /// <para>Printer</para>
            /// </summary>
            pdtPrinter = 2,
            /// <summary>
            /// Отчет сохраняется в Tiff формат
            /// <para>Report shall be saved in Tiff format</para>
            /// </summary>
            pdtTiff = 3,
            /// <summary>
            /// Формирование Pdf Debenu по API
            /// </summary>
            pdtDebenuPdfByAPI = 4
        }
        /// <summary>
        /// Результаты печати
        /// </summary>
        [Flags]
        public enum EnB2PrintFailureReason
        {
            /// <summary>
            /// Печать успешно завершена
            /// </summary>
            prfrCompletedOK = 0,
            /// <summary>
            /// Печать отменена пользователем
            /// </summary>
            prfrCancelByUser = 1,
            /// <summary>
            /// Ошибка при печати после того как печать была запущена
            /// </summary>
            prfrPrintError = 2,
        };
        #endregion
    }
}
