namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Печатает сведения о месте таможенного оформления
    /// </summary>
    public abstract class МестоТип : NoXMLStringer734WithRowIndex
    {
        /// <summary>
        /// Возвращает данные об ОКСМ
        /// </summary>
        public virtual string ОКСМ { get; set; }
        /// <summary>
        /// Возвращает данные о коде региона для присвоения в «Место таможенного оформления»
        /// </summary>
        public virtual string КодРегион { get; set; }
        /// <summary>
        /// Возвращает данные о наименовании местности, национальный код места доставки
        /// </summary>
        public virtual string НаселПункт { get; set; }

        /// <summary>
        /// Attribute order here fixes the output order: ОКСМ first and required, the region code
        /// and settlement optional.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("ОКСМ", ОКСМ, true);
            AddAttrib("КодРегион", КодРегион, false);
            AddAttrib("НаселПункт", НаселПункт, false);
        }

        /// <summary>
        /// The whole node hinges on the country code alone; a region or settlement without a
        /// country code is never printed.
        /// </summary>
        private bool printThis
        {
            get
            {
                return !string.IsNullOrEmpty(ОКСМ);
            }
        }

        /// <summary>
        /// Выводит узел «Сведения о месте таможенного оформления»
        /// </summary>
        /// <param name="lc">Строковый счетчик</param>
        /// <returns>Значение тега</returns>
        public override IEnumerable<string> Print(LineCounter lc)
        {
            // Print yields lazily, so this check runs only when the caller enumerates; an empty or
            // null ОКСМ yields no lines at all, not even an open tag.
            if (!printThis)
                yield break;

            foreach (var item in base.Print(lc))
                yield return item;
        }
    }
}
