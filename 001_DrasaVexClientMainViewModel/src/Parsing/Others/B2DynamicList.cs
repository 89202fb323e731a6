using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DrasaVex.Client.Main.ViewModel.Parsing.Others
{
    /// <summary>
    /// Класс динамических шаблонов. 
    /// 
    /// Например: св0108.е. Заполнив первый столбец который надо печатать в одной таблице, последующие столбцы колонировать таблицу и расширить (аналог старого сжатия строк)
    /// </summary>
    public class B2DynamicList
    {
        /// <summary>
        /// Each pair holds a two-character template prefix and a seven-character row prefix. An
        /// empty row prefix marks a whole template as dynamic.
        /// </summary>
        private readonly List<Tuple<string, string>> _dynamic;

        /// <summary>
        /// Инициализация и предварительная обработка файла на наличия клонируемых столбцов и шаблонов 
        /// </summary>
        /// <param name="template">Файл с описанием правил котнроля</param>
        public B2DynamicList(string template)
        {
            _dynamic = new List<Tuple<string, string>>();

            // Loads the file from disk on construction. A missing root "templates" element or a
            // template without "rows" throws here or in the loop.
            XElement xml = XDocument.Load(template).Root;
            // Keeps only templates that have a key and whose "turn" attribute is absent or equal
            // to "0".
            IEnumerable<XElement> xTemplates = xml.Element("templates").
                Elements("template").
                Where(w => w.Attribute("key") != null && (w.Attribute("turn") == null || w.Attribute("turn").Value == "0")); //Нечет

            foreach (var xtemplate in xTemplates)
            {
                //сначала проверяем существует ли атрибут type и сравниваем его с dynamic индексом динамического массива
                if (xtemplate.Attribute("type") != null && xtemplate.Attribute("type").Value == "dynamic")
                {
                    // Template keys must be at least two characters long, or Substring throws.
                    _dynamic.Add(new Tuple<string, string>(xtemplate.Attribute("key").Value.Substring(0, 2), ""));
                }

                // Only rows that have a key and type "dynamic" are indexed.
                IEnumerable<XElement> xrows = xtemplate.Element("rows").Elements("row").
                     Where(w => w.Attribute("key") != null && w.Attribute("type") != null && w.Attribute("type").Value == "dynamic"); //Нечет

                foreach (var xrow in xrows)
                {
                    //заполняем индексы динамических строк
                    //отчет, шаблон, и строчка, column равем true если строчка динамическая
                    //st201104 003 0100 a - db304, 19, + (на одном элементе)
                    //Key Решения: { st201109, 001, 0100, a, + }
                    _dynamic.Add(new Tuple<string, string>(xtemplate.Attribute("key").Value.Substring(0, 2), xrow.Attribute("key").Value.Substring(0, 7)));
                }
            }

        }

        /// <summary>
        /// Возвращает отчеты с клонируемыми строчками и шаблонами
        /// </summary>
        /// <returns></returns>
        public List<Tuple<string, string>> GetList()
        {
            // Returns the internal list itself, not a copy, so changes made by callers change this
            // object.
            return _dynamic;
        }
        
    }


}
