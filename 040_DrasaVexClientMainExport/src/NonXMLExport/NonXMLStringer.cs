using System.Collections.Generic;
using System.Xml.Serialization;

using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.NonXMLExport
{
    /// <summary>
    /// Счётчик строк
    /// </summary>
    public class LineCounter
    {
        /// <summary>
        /// Static helper so callers can pass a null counter when line numbers are not needed;
        /// nothing happens in that case.
        /// </summary>
        public static void inc(LineCounter counter)
        {
            if (counter != null)
                counter.incLineNo();
        }

        private int _lineNo;

        /// <summary>
        /// Номер текущей строки
        /// </summary>
        public int LineNo { get { return _lineNo; } }

        /// <summary>
        /// Создать счётчик строк
        /// </summary>
        /// <param name="startLineNo">Стартовое значение номера строки</param>
        public LineCounter(int startLineNo = 1)
        {
            _lineNo = startLineNo;
        }

        /// <summary>
        /// A delta of 3 moves the counter from 5 to 8; the sum is not checked, so a negative delta
        /// moves it back.
        /// </summary>
        public void incLineNo(int delta = 1)
        {
            _lineNo += delta;
        }
    }

    /// <summary>
    /// Простое значение
    /// значение
    /// </summary>
    public class SimpleValue : NoXMLStringer
    {
        /// <summary>
        /// Значение строкового элемента
        /// </summary>
        protected Common.xmlValue _value;

        /// <summary>
        /// Строковое представление объекта
        /// </summary>
        /// <returns>Строковое значение элемента</returns>
        public override string ToString()
        {
            // With no value set, the text falls back to the base object's ToString, which is
            // normally the type name.
            if (_value == null)
                return base.ToString();
            else
                return _value.ToString();
        }

        /// <summary>
        /// Печать элементов xml-файла
        /// </summary>
        /// <param name="lc">Счётчик строк</param> 
        public override IEnumerable<string> Print(LineCounter lc)
        {
            // Each simple value prints as exactly one line of opening tag, text and closing tag,
            // and tagOpen receives the counter.
            yield return tagOpen(lc) + this.ToString() + tagClose;
        }

    }

    /// <summary>
    /// Строковое значение
    /// </summary>
    public class SimpleString : SimpleValue
    {
        /// <summary>
        /// Непосредственное значение в памяти
        /// </summary>
        private Common.xmlString _string
        {
            // The cast with as gives null if _value holds another xmlValue type, so each subclass
            // only sees values of its own type.
            get { return _value as Common.xmlString; }
            set { _value = value; }
        }

        public SimpleString(string value)
        {
            _string = new Common.xmlString(value);
        }

    }

    /// <summary>
    /// Поле с десятичным значением
    /// </summary>
    public class SimpleDecimal : SimpleValue
    {
        /// <summary>
        /// Непосредственное значение в памяти
        /// </summary>
        private Common.xmlDecimal _decimal
        {
            get { return _value as Common.xmlDecimal; }
            set { _value = value; }
        }
        
        public SimpleDecimal(string value)
        {
            // An empty or unreadable input falls back to the default "0.00", so a missing amount
            // is printed as zero.
            _decimal = new Common.xmlDecimal(value, "0.00");      
        }

        public SimpleDecimal(string value, string defValue)
        {
            _decimal = new Common.xmlDecimal(value, defValue);
        }

    }


    /// <summary>
    /// Поле с целым числом
    /// </summary>
    public class SimpleInteger : SimpleValue
    {
        /// <summary>
        /// Непосредственное значение в памяти
        /// </summary>
        private Common.xmlInteger _integer
        {
            get { return _value as Common.xmlInteger; }
            set { _value = value; }
        }

        public SimpleInteger(string value)
        {
            // The default here is "0", while the positive integer type below defaults to "1".
            _integer = new Common.xmlInteger(value, "0");
        }

        public SimpleInteger(string value, string defValue)
        {
            _integer = new Common.xmlInteger(value, defValue);
        }
    }


    /// <summary>
    /// Поле с датой
    /// </summary>
    public class SimpleDate : SimpleValue
    {
        /// <summary>
        /// Непосредственное значение в памяти
        /// </summary>
        private Common.xmlDate _date
        {
            get { return _value as Common.xmlDate; }
            set { _value = value; }
        }

        public SimpleDate(string value)
        {
            _date = new Common.xmlDate(value);
        }
    }

    /// <summary>
    /// Поле с положительным целым
    /// </summary>
    public class SimplePositiveInteger : SimpleValue
    {
        /// <summary>
        /// Непосредственное значение в памяти
        /// </summary>
        private Common.xmlPositiveInteger _posInt
        {
            get { return _value as Common.xmlPositiveInteger; }
            set { _value = value; }
        }

        public SimplePositiveInteger(string value)
        {
            // The default is "1" because zero is not a positive integer.
            _posInt = new Common.xmlPositiveInteger(value, "1");
        }
    }


    /// <summary>
    /// Поле с логическим значением
    /// </summary>
    public class SimpleBoolean : SimpleValue
    {
        /// <summary>
        /// Непосредственное значение в памяти
        /// </summary>
        private Common.xmlBoolean _boolean
        {
            get { return _value as Common.xmlBoolean; }
            set { _value = value; }
        }

        public SimpleBoolean(string value)
        {
            _boolean = new Common.xmlBoolean(value);
        }
    }

    /// <summary>
    /// Поле с типом данных dateTime
    /// </summary>
    public class SimpleDateTime : SimpleValue
    {
        /// <summary>
        /// Непосредственное значение в памяти
        /// </summary>
        private Common.xmlDateTime _dateTime
        {
            get { return _value as Common.xmlDateTime; }
            set { _value = value; }
        }

        public SimpleDateTime(string value)
        {
            _dateTime = new Common.xmlDateTime(value);
        }
    }
}
