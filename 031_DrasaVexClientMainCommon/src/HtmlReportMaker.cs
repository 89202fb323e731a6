using System.Collections.Generic;
using System.Text;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Common
{
    #region Формирователь содержимого HTML-файла

    /// <summary>
    /// Формирователь содержимого HTML-файла
    /// </summary>
    /// <remarks>
    /// Документация здесь:
    /// http://www.w3.org/MarkUp/html-spec/html-spec_7.html
    /// http://htmlbook.ru/html/basefont
    /// </remarks>
    public class HtmlReportMaker
    {
        #region Декларации структур для формирователя текста отчета

        /// <summary>
        /// Декларация одной колонки в таблице в HTML-отчете
        /// </summary>
        public class ColDecl
        {
            #region Поля

            /// <summary>
            /// Ширина колонки в пикселах. Или 0 - если задано MinWidth/MaxWidth чтобы ширина выбиралась там в некотором диапазоне
            /// </summary>
            public int Width;

            /// <summary>
            /// Минимальная ширина колонки. 0 - если ширина колонки однозначно определена через "Width".
            /// </summary>
            public int MinWidth;

            /// <summary>
            /// Максимальная ширина колонки. 0 - если ширина колонки однозначно определена через "Width".
            /// </summary>
            public int MaxWidth;

            /// <summary>
            /// Выравнивание содержимого в ячейках колонки.
            /// </summary>
            public Align Align;

            /// <summary>
            /// Какой class='...' использовать в тегах колонки этой декларации колонки (в тегах <col>)
            /// </summary>
            public string Class;

            /// <summary>
            /// Какой style="..." использовать в тегах колонки этой декларации колонки (в тегах <col>)
            /// </summary>
            public string Style;

            /// <summary>
            /// Можно ли сжимать размер шрифта этой колонки при сужении окна для увеличения ее ширины
            /// </summary>
            public bool Condensable;

            /// <summary>
            /// Формат, в который приводить числа, если значения передаются типе "int?", "decimal?", "double?",
            /// bool? передается строка типа "да|нет" для превращения в "да" и в "нет".
            /// </summary>
            /// <remarks>
            /// Например, для денежных значений в копейках - и для "decimal?", и для "double?" можно указывать "0.00";
            /// для денежных значений целым рублем - надо указать "0" будет выводиться без копеек;
            /// </remarks>
            public string Format;

            #endregion

            #region Фабрики типовых колонок, нужно для строк заголовков

            /// <summary>
            /// Колонка типа "наименование": счет, контрагент, банк, сбербанк
            /// </summary>
            public static ColDecl NewNameCol()
            {
                // This column has no fixed Width, so StartTable gives it no width, and it takes up
                // whatever space the fixed-width columns leave over.
                return new ColDecl {
                    MinWidth = 200,
                    MaxWidth = 550,
                    Condensable = true,
                };
            }

            /// <summary>
            /// Колонка типа "количество": документов в счете
            /// </summary>
            public static ColDecl NewCountCol()
            {
                // Format "0" prints whole numbers without separators.
                return new ColDecl
                {
                    Width = 90,
                    Align = Align.Right,
                    Format = "0"
                };
            }

            /// <summary>
            /// Колонка с денежными суммами с копейками
            /// </summary>
            public static ColDecl NewMoneyWithCentsCol()
            {
                // Format "0.00" always shows two decimal places. For example, 5 prints as "5.00".
                return new ColDecl
                {
                    Width = 130,
                    Align = Align.Right,
                    Format = "0.00"
                };
            }

            /// <summary>
            /// Колонка с денежными суммами без копеек
            /// </summary>
            public static ColDecl NewMoneyNoCentsCol()
            {
                // Format "0" rounds any fractional part away, so 12.6 prints as "13".
                return new ColDecl
                {
                    Width = 130,
                    Align = Align.Right,
                    Format = "0"
                };
            }

            #endregion

            #region Преобразование декларации ячейки к строке фрагмента HTML

            /// <summary>
            /// Вернуть значение для HTML-аттрибута "class" для ячеек колонки
            /// </summary>
            public string GetClass()
            {
                // The "condensable" class is what the @media rule in the style block shrinks to
                // 75% on windows narrower than 600px.
                return Class.Combine(" ", Condensable ? "condensable" : null);
            }

            /// <summary>
            /// Перевести целочисленное значение в строку со значением в таблице в колонке этого типа
            /// </summary>
            public string ValueToString(int? aValue)
            {
                // A missing value gives null, which the cell writer then outputs as an empty cell.
                if (aValue.HasValue)
                {
                    // With no Format set, the value's own ToString is used, which follows the
                    // current culture. For example, 1234.5 prints with the culture's decimal
                    // separator. With Format "0.00", the same value gives "1234.50".
                    if (Format.NotNullOrEmpty())
                        return aValue.Value.ToString(Format);
                    else
                        return aValue.Value.ToString();
                }
                else
                    return null;
            }

            /// <summary>
            /// Перевести decimal-значение в строку со значением в таблице в колонке этого типа
            /// </summary>
            public string ValueToString(decimal? aValue)
            {
                if (aValue.HasValue)
                {
                    if (Format.NotNullOrEmpty())
                        return aValue.Value.ToString(Format);
                    else
                        return aValue.Value.ToString();
                }
                else
                    return null;
            }

            /// <summary>
            /// Перевести double-значение в строку со значением в таблице в колонке этого типа
            /// </summary>
            public string ValueToString(double? aValue)
            {
                if (aValue.HasValue)
                {
                    if (Format.NotNullOrEmpty())
                        return aValue.Value.ToString(Format);
                    else
                        return aValue.Value.ToString();
                }
                else
                    return null;
            }

            /// <summary>
            /// Перевести bool-значение в строку: тексты берутся из формата, а если он не задан - "да" или "нет"
            /// </summary>
            /// <remarks>
            /// Формат задается типа "да|нет".
            /// </remarks>
            public string ValueToString(bool? aValue)
            {
                if (aValue.HasValue)
                {
                    string lTrueText, lFalseText;
                    // The Format is read as "true text|false text", for example "да|нет". If there
                    // is no Format, or it cannot be split into two tokens, the built-in "да"/"нет"
                    // is used. A null value always gives null.
                    if (Format.NotNullOrEmpty() && Format.SplitTwoTokens('|', out lTrueText, out lFalseText, false))
                    {
                        if (!aValue.Value)
                            return lFalseText;
                        else
                            return lTrueText;
                    }
                    else
                    {
                        if (!aValue.Value)
                            return "нет";
                        else
                            return "да";
                    }
                }
                else
                    return null;
            }

            #endregion
        }//ColDecl

        /// <summary>
        /// Декларация списка колонок таблице в HTML-отчете. Используется для вывода в строки
        /// данных значащихся в них значений с нужным форматированием.
        /// </summary>
        public class ColsDecl : List<ColDecl>
        {
            /// <summary>
            /// Вычислить сгенерированные MinSize и MaxSize с учетом того что там могут быть отдельно указаны 
            /// значения минимума и максимума колонок, и/или значение "Size" для обнаружения постоянного размера.
            /// </summary>
            /// <param name="rMinWidth">Возвращаемое значение минимальной ширины таблицы в пикселах</param>
            /// <param name="rMaxWidth">Возвращаемое значение максимальной ширины таблицы в пикселах</param>
            public void GetMinMaxWidth(out int rMinWidth, out int rMaxWidth)
            {
                // An empty list gives 0 and 0, and StartTable then leaves the table without
                // min-width and max-width styles.
                rMinWidth = 0;
                rMaxWidth = 0;
                foreach (ColDecl lCol in this)
                {
                    // A column with a positive Width counts that Width toward both the minimum and
                    // the maximum, and its MinWidth and MaxWidth are ignored. For example, a
                    // NewNameCol (200–550) plus two NewMoneyWithCentsCol columns (130 each) give a
                    // range of 460–810.
                    if (lCol.Width > 0)
                    {
                        rMinWidth += lCol.Width;
                        rMaxWidth += lCol.Width;
                    }
                    else
                    {
                        rMinWidth += lCol.MinWidth;
                        rMaxWidth += lCol.MaxWidth;
                    }
                }//foreach
            }//GetMinMaxWidth
        }//ColsDecl

        /// <summary>
        /// Класс-флаг, обозначающий необходимость сдвинуть вправо указатель на текущую колонку при выводе значений в таблице
        /// </summary>
        public class TSkipCellValue
        {
        }//TSkipCellValue

        #endregion

        #region Декларации HEAD-строк в таблицах HTML-отчета

        /// <summary>
        /// Описатель одной ячейки ан HEAD-строке в html-отчете
        /// </summary>
        public class HeadCell
        {
            /// <summary>
            /// Текст ячейки
            /// </summary>
            public string Text;

            /// <summary>
            /// На сколько колонок расширить. Если 0 или 1 - то не расширять.
            /// </summary>
            public int ColSpan;

            /// <summary>
            /// На сколько строк расширить. Если 0 или 1 - то не расширять.
            /// </summary>
            public int RowSpan;

            /// <summary>
            /// class="..." дополнительные стили для тега ячейки в head-строке html-отчета
            /// </summary>
            public string Class;

            /// <summary>
            /// Не заменять в тексте символы html-разметки
            /// </summary>
            public bool DontShieldText;

            public string GetClass()
            {
                return Class;
            }
        }

        /// <summary>
        /// Описатель одной HEAD-строки в html-отчете
        /// </summary>
        public class HeadRow
        {
            /// <summary>
            /// class="..." для дополнительных стилей для тега TR строки заголовка в html-отчете
            /// </summary>
            public string Class;

            /// <summary>
            /// Ячейки в этом HEAD-строке
            /// </summary>
            public List<HeadCell> Cells = new List<HeadCell>();

            public string GetClass()
            {
                return Class;
            }
        }

        /// <summary>
        /// Описатель заголовка таблицы в html-отчете
        /// </summary>
        public class TableHeader
        {
            /// <summary>
            /// class="..." для дополнительных стилей для тега THEAD заголовка в html-отчете
            /// </summary>
            public string Class;

            /// <summary>
            /// HEAD-строки этого заголовка
            /// </summary>
            public List<HeadRow> Rows = new List<HeadRow>();

            public string GetClass()
            {
                return Class;
            }
        }

        #endregion

        /// <summary>
        /// Выравнивание содержимого ячеек
        /// </summary>
        public enum Align
        {
            None,//не определено
            Left,//по левому краю
            Center,//по центру
            Right,//по правому краю
        }//Align

        /// <summary>
        /// Тип содержимого ячейки значения в таблице имя-значение
        /// </summary>
        public enum CellType
        {
            None,
            Left,
            Center,
            Right,
            Number,
            String,
            RawText = None, DistForm = Number, ColonedNameValueSep = Number,
        }//CellType

        #region Создание/Доступ к содержимому/Звершение

        public HtmlReportMaker()
        {
        }

        public HtmlReportMaker(Encoding aEncoding)
        {
            // A null encoding has the same effect as the parameterless constructor: StartReport
            // then writes the placeholder.
            fEncoding = aEncoding;
        }

        private Encoding fEncoding;

        public string GetText()
        {
            return fText.ToString();
        }

        public void Write(string aText)
        {
            fText.Append(aText);
        }

        public void Write(string aText, string aText2)
        {
            fText.Append(aText);
            fText.Append(aText2);
        }

        /// <summary>
        /// The fragments are joined with no separator between them.
        /// </summary>
        public void Write(params string[] aTexts)
        {
            foreach (string lText in aTexts)
                fText.Append(lText);
        }

        /// <summary>
        /// Записать одну строку текста в HTML-файл
        /// </summary>
        public void WriteLine(string aText = "")
        {
            fText.AppendLine(aText);
        }

        /// <summary>
        /// Записать одну строку текста в HTML-файл, составленную из нескольких фрагментов
        /// (фрагменты записываются подряд, без разделителей)
        /// </summary>
        public void WriteLine(params string[] aTexts)
        {
            foreach (string lText in aTexts)
                fText.Append(lText);
            fText.AppendLine();
        }

        /// <summary>
        /// Возвращает значение "да", если в строке накоплен какой-либо текст
        /// </summary>
        public bool HasText()
        {
            return fText.Length > 0;
        }

        private readonly StringBuilder fText = new StringBuilder();

        /// <summary>
        /// Записать строку в html-отчет, со специальной заменой в ней всех символов, являющихся html-командами
        /// </summary>
        public void WriteShielded(string aString)
        {
            Write(HtmlUtils.ShieldString(aString));
        }

        /// <summary>
        /// Вернуть строку со специальной заменой в ней всех символов, являющихся html-командами
        /// </summary>
        public static string ShieldString(string aString)
        {
            return HtmlUtils.ShieldString(aString);
        }

        #endregion

        #region Вывод общих тэгов

        /// <summary>
        /// Начать формирование отчета: записать обязательный header и тэги: html и body
        /// </summary>
        public HtmlReportMaker StartReport()
        {
            WriteLine("<!DOCTYPE html>");
            WriteLine("<html>");
            WriteLine("<head>");
            WriteLine("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");
            // With a known encoding, the charset meta tag is written at once. Without one, a
            // placeholder is written instead, which ConvertMemoryHtmlToFileHtml later replaces
            // with the encoding the file is saved in.
            if (fEncoding != null)
            {
                // The meta tag is written without a line break, so the style block that follows
                // begins on the same line.
                Write("<meta content='text/html; charset=" + fEncoding.HeaderName + "' http-equiv='Content-Type' />");
            }
            else
            {
                Write("<!--EncodingPlaceholder-->");
            }
            EmitStyleBlock();
            WriteLine("</head>");
            WriteLine("<body>");
            return this;
        }

        /// <summary>
        /// Закончить формирование отчета: записать закрывающие тэги html и body
        /// </summary>
        public HtmlReportMaker EndReport()
        {
            WriteLine("</body>");
            // The closing html tag has no line break after it, so the document ends exactly at the
            // tag.
            Write("</html>");
            return this;
        }

        /// <summary>
        /// Записать заголовок 1-го уровня
        /// </summary>
        public void WriteHeader1(string aText)
        {
            WriteLine("<h1>" + ShieldString(aText) + "</h1>");
        }

        /// <summary>
        /// Записать заголовок 2-го уровня
        /// </summary>
        public void WriteHeader2(string aText)
        {
            WriteLine("<h2>" + ShieldString(aText) + "</h2>");
        }

        #endregion

        #region Таблицы имя-значение и новая таблица

        /// <summary>
        /// Начать таблицу имя-значение в HTML-отчете
        /// </summary>
        public HtmlReportMaker StartNameValueTable()
        {
            WriteLine("<div class='table-wrapper'>");
            WriteLine("<table class='name-value-list'>");
            return this;
        }

        /// <summary>
        /// Закончить таблицу имя-значение в HTML-отчете
        /// </summary>
        public HtmlReportMaker EndNameValueTable()
        {
            WriteLine("</table>");
            WriteLine("</div>");
            return this;
        }

        /// <summary>
        /// Начать вывод таблицы
        /// </summary>
        public HtmlReportMaker StartTable(ColsDecl aCols)
        {
            string lStyle;
            int lMinWidth, lMaxWidth;

            //Вывести <table>
            aCols.GetMinMaxWidth(out lMinWidth, out lMaxWidth);
            lStyle = "";
            // A zero total leaves out the rule, so the min-width and max-width from table.tab100
            // in the style block stay in force.
            if (lMinWidth > 0)
                lStyle += "min-width: " + lMinWidth.StableToString() + "px;";
            if (lMaxWidth > 0)
                lStyle += "max-width: " + lMaxWidth.StableToString() + "px;";

            // The wrapper div supplies the left and right padding set for div.table-wrapper in the
            // style block.
            OpenElementLine("div", "table-wrapper");
            // The tab100 class gives a fixed table layout, so the widths set in <col> are applied
            // as they are rather than adjusted to fit the content.
            OpenElementLine("table", "tab100", null, lStyle);

            //Вывести <colgroup><col></colgroup> тегами
            OpenElementLine("colgroup");
            foreach (var lDeclCol in aCols)
            {
                lStyle = "";
                // Columns without a positive Width get a bare <col/>, so their width comes from
                // the table layout.
                if (lDeclCol.Width > 0)
                    lStyle += "width: " + lDeclCol.Width.StableToString() + "px;";
                OpenElementLine("col", null, null, lStyle, null, true);
            }//foreach
            CloseElementLine("colgroup");

            // The column list is remembered for the following EmitTableCell calls, which take
            // their format, alignment and class from it. It stays in place after EndTable until
            // the next StartTable.
            fCurrCols = aCols;
            return this;
        }

        /// <summary>
        /// Закончить вывод таблицы
        /// </summary>
        public HtmlReportMaker EndTable()
        {
            CloseElementLine("table");
            CloseElementLine("div");
            return this;
        }

        /// <summary>
        /// Создать HEAD-секцию в таблице - вывести TR и TH-тэги для head-строк таблицы
        /// </summary>
        public HtmlReportMaker EmitTableHeader(TableHeader aHeader)
        {
            // A null class on the header, a row or a cell leaves out the class attribute.
            OpenElementLine("thead", aHeader.GetClass());
            foreach (var lRow in aHeader.Rows)
            {
                OpenElementLine("tr", lRow.GetClass());
                foreach (var lCell in lRow.Cells)
                {
                    string lAdditionals = GetSpanAttributes(lCell.RowSpan, lCell.ColSpan);
                    OpenElement("th", lCell.GetClass(), null, null, lAdditionals);
                    // Header text is escaped unless DontShieldText is set. In that case it is
                    // written as raw markup.
                    if (lCell.DontShieldText)
                        Write(lCell.Text);
                    else
                        WriteShielded(lCell.Text);
                    CloseElementLine("th");
                }
                CloseElementLine("tr");
            }
            CloseElementLine("thead");
            return this;
        }

        #endregion

        #region Таблицы с явным заданием строк и их колонок

        /// <summary>
        /// Выдать тэг открытия секции тела таблицы
        /// </summary>
        public HtmlReportMaker StartTableBody(string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null)
        {
            OpenElementLine("tbody", aClass, aId, aStyle, aAdditionalTokens);
            return this;
        }

        /// <summary>
        /// Выдать тэг закрытия секции тела таблицы
        /// </summary>
        public HtmlReportMaker EndTableBody()
        {
            CloseElementLine("tbody");
            return this;
        }

        /// <summary>
        /// Открыть тэг строки очередного ряда таблицы
        /// </summary>
        public void StartTableRow(string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null)
        {
            OpenElementLine("tr", aClass, aId, aStyle, aAdditionalTokens);
            // The index starts at -1 because MoveToNextCell increments it before use, so the first
            // cell in the row maps to column 0.
            fCurrColIndex = -1;
        }

        /// <summary>
        /// Закрыть тэг строки очередного ряда таблицы
        /// </summary>
        public void EndTableRow()
        {
            CloseElementLine("tr");
        }

        /// <summary>
        /// Выдать тэг ячейки строки таблицы (значение типа "string")
        /// </summary>
        public void EmitTableCell(string aText, Align aAlign = Align.None, string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null, int aRowSpan = 0, int aColSpan = 0, bool aDontShieldText = false)
        {
            MoveToNextCell();
            IntEmitTableCell(aText, aAlign, aClass, aId, aStyle, aAdditionalTokens, aRowSpan, aColSpan, aDontShieldText);
        }

        /// <summary>
        /// Выдать тэг ячейки строки таблицы (значение типа "int?")
        /// </summary>
        public void EmitTableCell(int? aValue, Align aAlign = Align.None, string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null, int aRowSpan = 0, int aColSpan = 0, bool aDontShieldText = false)
        {
            MoveToNextCell();
            IntEmitTableCell(fCol.ValueToString(aValue), aAlign, aClass, aId, aStyle, aAdditionalTokens, aRowSpan, aColSpan, aDontShieldText);
        }

        /// <summary>
        /// Выдать тэг ячейки строки таблицы (значение типа "int")
        /// </summary>
        public void EmitTableCell(int aValue, Align aAlign = Align.None, string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null, int aRowSpan = 0, int aColSpan = 0, bool aDontShieldText = false)
        {
            MoveToNextCell();
            IntEmitTableCell(fCol.ValueToString(aValue), aAlign, aClass, aId, aStyle, aAdditionalTokens, aRowSpan, aColSpan, aDontShieldText);
        }

        /// <summary>
        /// Выдать тэг ячейки строки таблицы (значение типа "decimal?")
        /// </summary>
        public void EmitTableCell(decimal? aValue, Align aAlign = Align.None, string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null, int aRowSpan = 0, int aColSpan = 0, bool aDontShieldText = false)
        {
            MoveToNextCell();
            IntEmitTableCell(fCol.ValueToString(aValue), aAlign, aClass, aId, aStyle, aAdditionalTokens, aRowSpan, aColSpan, aDontShieldText);
        }

        /// <summary>
        /// Выдать тэг ячейки строки таблицы (значение типа "decimal")
        /// </summary>
        public void EmitTableCell(decimal aValue, Align aAlign = Align.None, string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null, int aRowSpan = 0, int aColSpan = 0, bool aDontShieldText = false)
        {
            MoveToNextCell();
            IntEmitTableCell(fCol.ValueToString(aValue), aAlign, aClass, aId, aStyle, aAdditionalTokens, aRowSpan, aColSpan, aDontShieldText);
        }

        /// <summary>
        /// Выдать тэг ячейки строки таблицы (значение типа "double?")
        /// </summary>
        public void EmitTableCell(double? aValue, Align aAlign = Align.None, string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null, int aRowSpan = 0, int aColSpan = 0, bool aDontShieldText = false)
        {
            MoveToNextCell();
            IntEmitTableCell(fCol.ValueToString(aValue), aAlign, aClass, aId, aStyle, aAdditionalTokens, aRowSpan, aColSpan, aDontShieldText);
        }

        /// <summary>
        /// Выдать тэг ячейки строки таблицы (значение типа "double")
        /// </summary>
        public void EmitTableCell(double aValue, Align aAlign = Align.None, string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null, int aRowSpan = 0, int aColSpan = 0, bool aDontShieldText = false)
        {
            MoveToNextCell();
            IntEmitTableCell(fCol.ValueToString(aValue), aAlign, aClass, aId, aStyle, aAdditionalTokens, aRowSpan, aColSpan, aDontShieldText);
        }

        /// <summary>
        /// Выдать тэг ячейки строки таблицы (значение типа "bool?")
        /// </summary>
        public void EmitTableCell(bool? aValue, Align aAlign = Align.None, string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null, int aRowSpan = 0, int aColSpan = 0, bool aDontShieldText = false)
        {
            MoveToNextCell();
            IntEmitTableCell(fCol.ValueToString(aValue), aAlign, aClass, aId, aStyle, aAdditionalTokens, aRowSpan, aColSpan, aDontShieldText);
        }

        /// <summary>
        /// Выдать тэг ячейки строки таблицы (значение типа "bool")
        /// </summary>
        public void EmitTableCell(bool aValue, Align aAlign = Align.None, string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null, int aRowSpan = 0, int aColSpan = 0, bool aDontShieldText = false)
        {
            MoveToNextCell();
            IntEmitTableCell(fCol.ValueToString(aValue), aAlign, aClass, aId, aStyle, aAdditionalTokens, aRowSpan, aColSpan, aDontShieldText);
        }

        /// <summary>
        /// Выдать тэг ячейки строки таблицы с уже сформированным текстом
        /// </summary>
        public void IntEmitTableCell(string aText, Align aAlign, string aClass, string aId, string aStyle, string aAdditionalTokens, int aRowSpan, int aColSpan, bool aDontShieldText)
        {
            // An explicit alignment on the call overrides the column's alignment. Align.None means
            // the column decides.
            Align lAlign = fCol.Align;
            if (aAlign != Align.None)
                lAlign = aAlign;
            string lClass = fCol.GetClass().Combine(" ", aClass);
            string lStyle = aStyle;
            // Alignment is written as an inline style placed in front of the caller's style, so a
            // text-align given in aStyle comes later and takes precedence.
            if (lAlign != Align.None)
                lStyle = GetAlignStyle(lAlign) + aStyle;
            string lSpans = GetSpanAttributes(aRowSpan, aColSpan);
            // The additional tokens are appended after the span attributes, in the same attribute
            // list of the td tag.
            lSpans = lSpans.Combine(" ", aAdditionalTokens);
            OpenElement("td", lClass, aId, lStyle, lSpans);
            // aDontShieldText writes the text with its markup untouched. The caller must then
            // supply text that is already valid HTML.
            if (aDontShieldText)
                Write(aText);
            else
                WriteShielded(aText);
            CloseElementLine("td");
        }

        /// <summary>
        /// Перейти к следующей колонке при выводе строки. С учетом декларации колонок, если они задана. 
        /// </summary>
        private void MoveToNextCell()
        {
            // Cells past the end of the declared columns, or any cell when no columns are
            // declared, use an empty default declaration. That means no format, no alignment and
            // no class.
            fCurrColIndex++;
            fCol = cDefaultColDecl;
            if (fCurrCols != null && fCurrColIndex >= 0 && fCurrColIndex < fCurrCols.Count)
                fCol = fCurrCols[fCurrColIndex];
        }

        private ColsDecl fCurrCols;

        /// <summary>
        /// Индекс колонки с учетом текущей строки (для контроля выводимых данных таблицы)
        /// </summary>
        private int fCurrColIndex;

        /// <summary>
        /// Декларация текущей колонки
        /// </summary>
        private ColDecl fCol;

        private int fNextColIndex;

        private static ColDecl cDefaultColDecl = new ColDecl();

        /// <summary>
        /// Значение-флаг для EmitSimpleTableRow: пропустить ячейку
        /// </summary>
        public static TSkipCellValue SkipCellValue = new TSkipCellValue();

        /// <summary>
        /// Пропустить пустую ячейку, перейдя к выводу следующей колонки для этой строки
        /// при использовании декларации колонок
        /// </summary>
        public void SkipTableCell()
        {
            // The index moves forward but no <td> is written. Later cells therefore take the
            // format of their own declared column, while the HTML row has one cell fewer.
            fCurrColIndex++;
        }

        /// <summary>
        /// Вывод "простой" строки таблицы:
        /// начиная с первой колонки перебираются все аргументы и каждый выводится в ячейку
        /// типа String
        /// </summary>
        public HtmlReportMaker EmitSimpleTableRow(params object[] aCells)
        {
            StartTableRow(null, null, null);
            // The cast to string is used for null, because a bare null argument could bind to
            // another EmitTableCell overload. Unsupported types also give an empty cell, so the
            // column count still moves forward.
            foreach (object lCell in aCells)
                if (lCell == null)
                    EmitTableCell((string)null);//именно так - не EmitTableCell(lCell) иначе попадет в EmitTableCell(int lCell)
                else if (lCell is string)
                    EmitTableCell((string)lCell);
                else if (lCell is decimal)
                    EmitTableCell((decimal)lCell);
                else if (lCell is int)
                    EmitTableCell((int)lCell);
                else if (lCell is double)
                    EmitTableCell((double)lCell);
                else if (lCell is bool)
                    EmitTableCell((bool)lCell);

                else if (lCell is decimal?)
                    EmitTableCell((decimal?)lCell);
                else if (lCell is int?)
                    EmitTableCell((int?)lCell);
                else if (lCell is double?)
                    EmitTableCell((double?)lCell);
                else if (lCell is bool?)
                    EmitTableCell((bool?) lCell);

                else if (lCell is TSkipCellValue)
                    SkipTableCell();
                else
                    EmitTableCell((string)null);//именно так - не EmitTableCell(lCell) иначе попадет в EmitTableCell(int lCell)
            EndTableRow();
            return this;
        }

        #endregion

        #region Открытие/закрытие элементов html-разметки

        /// <summary>
        /// open html-tag
        /// </summary>
        /// <param name="aName">tag's name</param>
        /// <param name="aClass">value for class="<...>"</param>
        /// <param name="aId">value for id="<...>"</param>
        /// <param name="aStyle">value for style="<...>"</param>
        /// <param name="aAdditionalTokens">строка дополнительных параметров для тэга. Без имени - только значения. 
        /// Для закрытых тэгов - не нужно ничего указывать после.</param>
        /// <param name="aCloseImmediately">сразу закрыть без отдельного CloseElement ("/>" вместо ">")</param>
        public void OpenElement(string aName, string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null, bool aCloseImmediately = false)
        {
            Write(BuildElementString(aName, aClass, aId, aStyle, aAdditionalTokens, aCloseImmediately));
        }

        /// <summary>
        /// Open html-tag and write line-end after
        /// </summary>
        /// <param name="aName">tag's name</param>
        /// <param name="aClass">value for class="<...>"</param>
        /// <param name="aId">value for id="<...>"</param>
        /// <param name="aStyle">value for style="<...>"</param>
        /// <param name="aAdditionalTokens">строка дополнительных параметров для тэга. Без имени - только значения</param>
        /// <param name="aCloseImmediately">сразу закрыть без отдельного CloseElement ("/>" вместо ">")</param>
        public void OpenElementLine(string aName, string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null, bool aCloseImmediately = false)
        {
            WriteLine(BuildElementString(aName, aClass, aId, aStyle, aAdditionalTokens, aCloseImmediately));
        }

        /// <summary>
        /// Close tag open earlier with OpenElement
        /// </summary>
        public void CloseElement(string aName)
        {
            Write("</" + aName + ">");
        }

        /// <summary>
        /// Close tag open earlier with OpenElement and write line-end after
        /// </summary>
        public void CloseElementLine(string aName)
        {
            WriteLine("</" + aName + ">");
        }

        /// <summary>
        /// build element for OpenElement
        /// </summary>
        private string BuildElementString(string aName, string aClass = null, string aId = null, string aStyle = null, string aAdditionalTokens = null, bool aCloseImmediately = false)
        {
            // Attribute order is id, class, style, and then the additional tokens. Empty or null
            // values are left out.
            string lString = ("<" + aName).Combine(" "
                    , aId.NotNullOrEmpty() ? "id='" + aId + "'" : null
                    , aClass.NotNullOrEmpty() ? "class='" + aClass + "'" : null
                    , aStyle.NotNullOrEmpty() ? "style=\"" + aStyle.Replace('"', '\'') + "\"" : null
                    , aAdditionalTokens)
                + (aCloseImmediately ? "/>" : ">");
            return lString;
        }
        #endregion

        #region Вывод ячеек таблицы

        /// <summary>
        /// Вывести строку таблицы из двух ячеек: имя и значение, где одержимое - вправо, или влево и (и обычный?) 
        /// </summary>
        /// <param name="aValueType">Тип содержимого ячейки для выравнивания и смены стиля</param>
        public HtmlReportMaker EmitNameValueTableRow(string aNameText, string aValueText, CellType aValueType = CellType.Number)
        {
            string lValueSubClass = null;
            // CellType.None, and any value without a case, leave out the sub-class, so only the
            // "value" class is used.
            switch (aValueType)
            {
                case CellType.Left: lValueSubClass = "left"; break;
                case CellType.Center: lValueSubClass = "center"; break;
                case CellType.Right: lValueSubClass = "right"; break;
                case CellType.Number: lValueSubClass = "number"; break;
                // String cells are aligned the same way as Left cells.
                case CellType.String: lValueSubClass = "left"; break;
            }//switch

            // With UseEvenOddStyle on, every row gets the "even-odd" class, and the nth-child rule
            // in the style block shades every second row.
            OpenElementLine("tr", UseEvenOddStyle ? "even-odd" : null);
            // The name cell is written on the same line as its text, while the value cell starts
            // its text on a new line after the opening tag.
            OpenElement("td", "name");
            WriteShielded(aNameText);
            CloseElementLine("td");
            OpenElementLine("td", "value".Combine(" ", lValueSubClass));
            WriteShielded(aValueText);
            CloseElementLine("td");
            CloseElementLine("tr");
            return this;
        }

        #endregion

        #region Свойства для управления печатью

        /// <summary>
        /// Этот атрибут включает поддержку смены цвета фона соседних строк
        /// (по умолчанию все подряд - белые, но при установке в "true" - попарно чередунтся
        /// с цветом фона soft
        /// </summary>
        public bool UseEvenOddStyle;

        #endregion

        #region Внутренние функции, не предназначенные для вызова пользователями

        private string GetSpanAttributes(int aRowSpan, int aColSpan)
        {
            var lString = "";
            // Spans of 0 or 1 write no attribute. Each attribute written ends with a space, for
            // example "rowspan='2' colspan='3' ".
            if (aRowSpan > 1)
                lString += $"rowspan='{aRowSpan.StableToString()}' ";
            if (aColSpan > 1)
                lString += $"colspan='{aColSpan.StableToString()}' ";
            return lString;
        }

        protected void EmitStyleBlock()
        {
            // The class names defined in this block, such as name-value-list, tab100, even-odd,
            // number and condensable, are the ones the methods of this class write into the
            // markup.
            WriteLine(@"
<style>
a:link {
    color: black;
    text-decoration: none;
}
a:visited {
    color: black;
    text-decoration: none;
}
body {
    font-family:        Sans-Serif;
    font-size:          11pt;
}
h1, h2 {
    font-family:        'Arial Narrow', 'Arial','Helvetica', Sans-Serif;
    font-style:         italic;
}
h1 {
    font-size:          150%;
}
h2 {
    font-size:          120%;
}
table, th, td {
    border:             1px solid #C0C0C0;
}
table {
    border-width:       2px;
    border-collapse:    collapse;
    empty-cells:        show;
    margin:             12px 0px;
}
thead {
    outline:            1px solid #C0C0C0;
}
td, th {
    vertical-align:     middle;
    padding:            4px 8px;
}
td p {
    margin-left:        0;
}
th p {
    margin-left:        0;
}
th {
    text-align:         center;
    background:         #e8ffe8;
}
td.left {
    text-align:         left;
}
td.center {
    text-align:         center;
}
td.right {
    text-align:         right;
}
td.number {
    text-align:         right;
}
tr.odd {
}
tr.even {
    background:         #f0f0f0;
}
tr.even-odd:nth-child(even) {
    background:         #f0f0f0;
}
div.table-wrapper {
    padding-left:       26px;
    padding-right:      12px;
    margin:             0px;
}

table.tab100 {
    table-layout:       fixed;
    width:              100%;
    max-width:          800px;
    min-width:          400px;
}

.wname {
}
.wcount {
    width:              90px;
}
.wmoney {
    width:              130px;
}
td.cname {
    text-align:         left;
}
td.ccount {
    text-align:         right;
}
td.cmoney {
    text-align:         right;
}

.condensable {
}

@media only screen and (max-width: 600px) {
.condensable {
    font-size:          75% !important;
}
}
</style>
");
        }

        /// <summary>
        /// Align.None gives an empty string, so no text-align rule is added.
        /// </summary>
        public string GetAlignStyle(Align aAlign)
        {
            switch (aAlign)
            {
                case Align.Left: return "text-align: left;";
                case Align.Center: return "text-align: center;";
                case Align.Right: return "text-align: right;";
                default: return "";
            }
        }

        public string GetTdClass(Align aAlign)
        {
            switch (aAlign)
            {
                case Align.Left: return "left";
                case Align.Center: return "center";
                case Align.Right: return "right";
                default: return "";
            }
        }
        #endregion
    }//HtmlReportMaker
    #endregion
}//namespace
