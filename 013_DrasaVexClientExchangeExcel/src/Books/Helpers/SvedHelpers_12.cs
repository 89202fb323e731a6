/*
 * Supplies the shared layout of the Раздел 12 book and leaves the mapping of columns to codes to a
 * derived class through getColRefsDBs. The layout is one sheet with eight headed columns A–H,
 * labelled 010–080, and column D is split on '/'. The static constructor builds the single sheet
 * descriptor once. Every instance constructor passes it to recreateBookInfos, which calls the base
 * version and then appends one book entry built from the first descriptor, the derived mapping and
 * either the given separators or the default ones.
 */
#region

using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Common;

#endregion

namespace DrasaVex.Client.Exchange.Excel.Books.Helpers
{
    public abstract class SvedHelpers_12 : BookHelper
    {
        private const string cBoockForm = "Раздел 12";

        /// <summary>Шаблоны кодов страниц в Excel документах</summary>
        private static readonly sheetDescriptor[] shDescriptors;


        /// <summary>
        /// The virtual call runs the derived getColRefsDBs before the derived constructor body, so
        /// an override may rely on field initialisers but not on state set in that body.
        /// </summary>
        public SvedHelpers_12()
        {
            recreateBookInfos(shDescriptors);
        }


        static SvedHelpers_12()
        {
            shDescriptors = new List<sheetDescriptor>
            {
                new sheetDescriptor(cBoockForm, 'A', 4)
            }.ToArray();
        }


        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD,
            IList<ColumnVSeparatorDesc> separs = null)
        {
            base.recreateBookInfos(shD, separs);


            sheetDescriptor sd = shD.First();

            ColRefDBType[] colRefDbTypes = getColRefsDBs();
            // With no separators passed, this takes the only entry, keyed 160000000000, which the
            // getter rebuilds on this access.
            IList<ColumnVSeparatorDesc> colRefSeparators =
                separs ?? ColumnSeparators.First().Value;
            appendBookInfo(sd, colRefDbTypes, colRefSeparators);
        }


        protected override Dictionary<string, string> getHeaders()
        {
            return new Dictionary<string, string>
            {
                { "A", "Код вида операции" },
                { "B", "Номер счета-фактуры" },
                { "C", "Дата счета-фактуры" },
                { "D", "ИНН покупателя" },
                { "E", "Код валюты по ОКВ" },
                { "F", "Стоимость товаров ... без налога, всего" },
                { "G", "Сумма налога, предъявляемая покупателю" },
                { "H", "Стоимость товаров ... с налогом, всего" }
            };
        }


        protected override Dictionary<string, char> getSplitters()
        {
            return new Dictionary<string, char> {{"D", '/'}};
        }


        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>
                {
                    {"160000000000", getLstColSeparatorDesc(getHeaders(), getSplitters())}
                };
            }
        }

        protected override string[] columnsText
        {
            get
            {
                return new[]
                {
                    "010", "020", "030", "040", "050", "060", "070", "080"
                };
            }
        }
    }
}
