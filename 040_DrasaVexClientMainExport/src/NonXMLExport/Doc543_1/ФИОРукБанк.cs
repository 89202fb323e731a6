/*
 * Two name elements that add nothing to ФИОТип except their type; Подписант creates one or the
 * other and fills it through setФИО, so only the class separates them.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc543_1
{
    public class ФИОРукБанк : DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИОТип
    {
        public ФИОРукБанк(string Фамилия, string Имя, string Отчество) : base(Фамилия, Имя, Отчество)
        {
        }

        public ФИОРукБанк()
        {
        }
    }

    public class ФИООтвБанк : DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИОТип
    {
        public ФИООтвБанк(string Фамилия, string Имя, string Отчество) : base(Фамилия, Имя, Отчество)
        {
        }

        public ФИООтвБанк()
        {
        }
    }
}
