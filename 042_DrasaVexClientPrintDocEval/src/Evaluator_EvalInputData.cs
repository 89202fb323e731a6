/*
 * Evaluates two formula functions that ask the user for input. Each splits its argument text into
 * seven parameters, evaluates the non-empty ones as expressions, fills in defaults and passes them
 * to a _Lib2 input routine whose result becomes the function's value. Both methods parse the same
 * way: Razbor takes one parameter off the front of the text, and the remainder it returns in s
 * feeds the next call.
 */
using System.Windows.Forms;

using RENBERIO.SysLib;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.PrintDoc.Eval
{
    public partial class Evaluator
    {
        /// <summary>
        /// описываю формулу с параметрами:
        /// 1-ый параметр - это текст запроса
        /// 2-ой - значение по умолчанию
        /// 3-ий - разделитель
        /// 4-ый - строковый параметр
        /// 5-ый - начальное значение этого количества строк (высота окна запроса), по умолчанию 300
        /// 6-ой - начальное значение этого количества колонок (ширина окна запроса), по умолчанию 300
        /// 7-ой - многострочный ли ввод или нет
        /// </summary>
        private dynamic EvalZaprosString(string Params)
        {
            string s;
            string Params1 = Params;

            string p1, p2, p3, p4, p5, p6, p7, sTemp;

            Razbor(Params1, out p1, out sTemp, out s, new string[] { ",", ";" });
            Params1 = s;

            Razbor(Params1, out p2, out sTemp, out s, new string[] { ",", ";" });
            Params1 = s;

            Razbor(Params1, out p3, out sTemp, out s, new string[] { ",", ";" });
            Params1 = s;

            Razbor(Params1, out p4, out sTemp, out s, new string[] { ",", ";" });
            Params1 = s;

            Razbor(Params1, out p5, out sTemp, out s, new string[] { ",", ";" });
            Params1 = s;

            // The sixth split writes its remainder straight into p7, so everything left after six
            // parameters becomes the seventh.
            Razbor(Params1, out p6, out sTemp, out p7, new string[] { ",", ";" });

            // Only the prompt text is required; any other parameter left out stays an empty string
            // and is not evaluated.
            if (p1 == "")
                DoError("В функции \"ЗапроситьСтроку(\" отсутствует текст запроса (1-ый параметр)", "");
            else
                p1 = EvalExpression(p1);

            if (p2 != "")
                p2 = EvalExpression(p2);

            if (p3 != "")
                p3 = EvalExpression(p3).ToString();

            if (p4 != "")
                p4 = EvalExpression(p4);

            // Height and width fall back to 300 when their parameter is empty, and 300 is also
            // ToIntDef's fallback value; for example, an empty fifth parameter gives data1 = 300.
            int data1 = (p5 != "") ? _Lib2.ToIntDef(EvalExpression(p5), 300) : 300;
            int data2 = (p6 != "") ? _Lib2.ToIntDef(EvalExpression(p6), 300) : 300;
            // Multiline input is off unless a seventh parameter is given.
            bool data3 = (p7 != "") ? _Lib2.ToBoolean(EvalExpression(p7)) : false;

            dynamic vozdat = RENBERIO.SysLib.Lib2._Lib2.InputData(p1, p2, p3, p4, data1, data2, data3);

            return vozdat;
        }

        /// <summary>
        /// Handles the data-request function: parameter 1 is optional, parameter 2 is the required
        /// prompt text, parameter 3 is a separator and parameter 7 is a boolean flag.
        /// </summary>
        private dynamic EvalInputMoreData(string Params)
        {
            string s;
            string Params1 = Params;

            string p1, p2, p3, p4, p5, p6, p7, sTemp;

            Razbor(Params1, out p1, out sTemp, out s, new string[] { ",", ";" });
            Params1 = s;

            Razbor(Params1, out p2, out sTemp, out s, new string[] { ",", ";" });
            Params1 = s;

            Razbor(Params1, out p3, out sTemp, out s, new string[] { ",", ";" });
            Params1 = s;

            Razbor(Params1, out p4, out sTemp, out s, new string[] { ",", ";" });
            Params1 = s;

            Razbor(Params1, out p5, out sTemp, out s, new string[] { ",", ";" });
            Params1 = s;

            Razbor(Params1, out p6, out sTemp, out p7, new string[] { ",", ";" });

            if (p1 != "")
                p1 = EvalExpression(p1).ToString();

            if (p2 == "")
                DoError("В функции \"ЗапроситьДанные(\" отсутствует текст запроса (2-ой параметр)", "");
            else
                p2 = EvalExpression(p2).ToString();

            // An omitted separator becomes "|".
            p3 = (p3 == "") ? "|" : EvalExpression(p3).ToString();

            if (p4 != "")
                p4 = EvalExpression(p4).ToString();

            if (p5 != "")
            {
                p5 = EvalExpression(p5).ToString();
                // A non-empty evaluated name is qualified with the namespace of the evaluator's
                // runtime type before it is passed on; an empty result stays empty.
                if (p5 != "")
                    p5 = this.GetType().Namespace + "." + p5;
            }

            if (p6 != "")
                p6 = EvalExpression(p6).ToString();

            // The flag defaults to false when the seventh parameter is empty.
            bool data1 = (p7 != "") ? _Lib2.ToBoolean(EvalExpression(p7)) : false;

            dynamic vozdat = RENBERIO.SysLib.Lib2._Lib2.InputMoreData(p1, p2, p3, p4, p5, p6, data1);

            return vozdat;
        }

    }
}
