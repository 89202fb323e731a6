using System.Windows.Forms;
using Microsoft.VisualBasic;
using RENBERIO.SysLib;
using Lib2 = RENBERIO.SysLib.Lib2;
                                                   
namespace DrasaVex.Client.PrintDoc.Eval
{
    public partial class Evaluator
    {
        #region Закрытый блок procedure и function декларации
        #region Функция считывания оператора
        /// <summary>
        /// Функция GetOperation
        /// <para>Входной аргумент</para>
        /// <param name="Expression">Вычисляемое выражение</param>
        /// <param name="i">Номер позиции выражения</param>
        /// Функция возвращает унарную/бинарную операцию с заданной позиции выражения
        /// </summary>
        private string GetOperation(string Expression, int i)
        {
            string s = "";
            string o, fc;
            int cLen = Expression.Length;
            //Операторы из трёх символов
            if (i + 3 <= cLen)				    
            {
                // o - оператор
                o = Strings.Mid(Expression, i, 3);               
                // fc - первый символ, следующий за найденным оператором
                fc = Strings.Mid(Expression, i + 3, 1);
                // A word operator counts only when the next character cannot continue an
                // identifier or number, so a name starting with these letters stays an operand; at
                // the end of the expression fc is empty.
                if (o == "ИЛИ")
                {
                    // символ fc не может быть первым символом имени переменной или поля
                    if (Lib2._Lib2.Pos(fc, "_#ABCDEFGHIJGKLMNOPQRSTUVWXYZabcdefghijgklmnopqrstuvwxyzАБВГДЕЖЗИЙКЛМНОПРСТУФХЦЧШЩЬЫЪЭЮЯабвгдежзийклмнопрстуфхцчшщьыъэюя0123456789.,") == 0)
                        s = o;
                }
            }
            //Операторы из двух символов
            if ((i + 2) <= cLen && s == "")	    
            {
                // Positions are 1-based as in Strings.Mid; two-character operators are tried
                // before one-character ones so ">=" is not read as ">" followed by "=".
                o = Strings.Mid(Expression, i, 2);  
                fc = Strings.Mid(Expression, i + 2, 1);  
                // "НЕ" is tested after the symbolic pairs and with the same boundary check as
                // "ИЛИ", so a name starting with these letters is not split.
                if (o == "?=" || o == ":=" || o == ">=" || o == "<=" || o == "<>" || o == "!=")  
                    s = o;
                else if (o == "НЕ" && Lib2._Lib2.Pos(fc, "_#ABCDEFGHIJGKLMNOPQRSTUVWXYZabcdefghijgklmnopqrstuvwxyzАБВГДЕЖЗИЙКЛМНОПРСТУФХЦЧШЩЬЫЪЭЮЯабвгдежзийклмнопрстуфхцчшщьыъэюя0123456789.,") == 0)   
                    s = o;
            }
            //Операторы из одного символа
            if ((i + 1) <= cLen && s == "")	     
            {
                o = Strings.Mid(Expression, i, 1);
                fc = Strings.Mid(Expression, i + 1, 1);
                // Runs only when no longer operator matched; a one-letter "И" needs the boundary
                // check, the symbols do not.
                if (Lib2._Lib2.Pos(o, "*+-/=><") > 0)  
                    s = o;
                else if (o == "И" && Lib2._Lib2.Pos(fc, "_#ABCDEFGHIJGKLMNOPQRSTUVWXYZabcdefghijgklmnopqrstuvwxyzАБВГДЕЖЗИЙКЛМНОПРСТУФХЦЧШЩЬЫЪЭЮЯабвгдежзийклмнопрстуфхцчшщьыъэюя0123456789.,") == 0)  
                    s = o;
            }
            // An empty result means no operator starts at position i.
            return s;
        }
        #endregion

        #region Функция выделения первого операнда в строке
        /// <summary>
        /// Функция FirstToken
        /// <para>Входной аргумент</para>
        /// <param name="s">Строка, содержащая размордовываемое выражение</param>
        /// Функция возвращает первый операнд в выражении
        /// </summary>
        private string FirstToken(string s)
        {
            string r;
            int i, len;
            bool in2, in1;
            string c = " ";
            in2 = false;
            in1 = false;
            len = s.Length;
            // Scans with 1-based positions; a quote character toggles its own flag only when the
            // other kind of quote is not open, so a quote of one kind inside a literal of the
            // other kind does not end the literal.
            for (i = 1; i <= len; i++)
            {
                c = Strings.Mid(s, i, 1);
                if (c == "'")
                    in2 = !in2;
                else if (c == "\"")
                    in1 = !in1;
                else if (!in2 && !in1 && Lib2._Lib2.Pos(c, "_#ABCDEFGHIJGKLMNOPQRSTUVWXYZabcdefghijgklmnopqrstuvwxyzАБВГДЕЖЗИЙКЛМНОПРСТУФХЦЧШЩЬЫЪЭЮЯабвгдежзийклмнопрстуфхцчшщьыъэюя0123456789.,") == 0)
                    break;
            }
            // With no break every character was part of the token, so the whole string is
            // returned; a stop at "(" keeps the bracket so callers can tell a call or a
            // sub-expression.
            if (i > len) r = s;
            else if (c == "(") r = Strings.Mid(s, 1, i);
            else r = Strings.Mid(s, 1, i - 1);
            return r;
        }
        #endregion

        #region Функция получения класса операнда
        /// <summary>
        /// Функция GetClassOperand
        /// <para>Входной аргумент</para>
        /// <param name="Operand">Строка, содержащая операнд выражения (константа, переменная или вызов функции)</param>
        /// Функция возвращает класс операнда
        /// </summary>
        private TClassOperand GetClassOperand(string Operand)
        {
            TClassOperand cl = TClassOperand.coNull;
            string fToken, c, o, F;
            if (Operand == "")  // а. Пустой операнд
                DoError("Пустой операнд.\r\nВычисляемое выражение: " + mAlgoritm, "GetClassOperand()");
            else
            {
                // Razbor finding an operator at top level makes the whole operand a compound
                // expression, whatever its first token is.
                Razbor(Operand, out c, out o, out F, null);
                if (o != "")  // б. Expression
                    cl = TClassOperand.coExpression;
                else
                {
                    // The token is checked in order: leading "(" is a grouped expression, trailing
                    // "(" is a function name with its bracket, else constant or variable.
                    fToken = FirstToken(Operand);
                    if (fToken == "")
                        DoError("Не удалось определить тип операнда:\r\n" + Operand, "GetClassOperand()");
                    else if (Strings.Mid(fToken, 1, 1) == "(")  // s[1] = "(" : в. Expression
                        cl = TClassOperand.coExpression;
                    else if (Strings.Mid(fToken, fToken.Length, 1) == "(")  // последний элемент возвращаемой строки = "(" : г. CallFunction
                        cl = TClassOperand.coCallFunction;
                    else if (IsString(Operand) || Information.IsNumeric(Operand) || IsDate(Operand)) // д. Строка или число или дата
                        cl = TClassOperand.coConstant;
                    else
                        cl = TClassOperand.coVariable;  //иначе е. Переменная
                }
            }
            return cl;
        }
        #endregion

        #region Функция определения, что переданный операнд является строкой
        /// <summary>
        /// Функция IsString
        /// <para>Входной аргумент</para>
        /// <param name="Operand">Строка, содержащая операнд выражения (константа, переменная или вызов функции)</param>
        /// Функция возвращает true - переданный операнд является строкой и false - переданный операнд не яляется строкой
        /// </summary>
        private bool IsString(string Operand)
        {
            /*
             Условие равенства первого символа искомым строковым константам
             */
            return Lib2._Lib2.Pos(Strings.Mid(Operand, 1, 1), "'\"") > 0;
        }
        #endregion

        #region Функция определения, что переданный операнд является датой
        /// <summary>
        /// Функция  IsDate
        /// <para>Входной аргумент</para>
        /// <param name="Operand">Строка, содержащая операнд выражения (константа, переменная или вызов функции)</param>
        /// Функция возвращает true - переданный операнд является датой и false - переданный операнд не яляется датой
        /// </summary>
        private bool IsDate(string Operand)
        {
            bool dt = false;
            // A date needs more than 7 characters with dots at positions 3 and 6, e.g.
            // "01.02.2024"; the other characters are not checked here.
            if (Operand.Length > 7)
                dt = Strings.Mid(Operand, 3, 1) == "." && Strings.Mid(Operand, 6, 1) == ".";
            return dt;
        }
        #endregion
        #endregion
    }
}
