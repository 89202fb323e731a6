using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport
{
    /// <summary>
    /// Определяет класс NameInfo: содержит имя тега и Whitespaces в одну строку,
    /// имеджа два неструктурированных строковых атрибута.
    /// </summary>
    public abstract class NameInfo : TextOnlyStringer
    {
        /// <summary>Slots of initVals: the element text, then its name-type attribute.</summary>
        protected enum Subelement { Value, AttributeProp }
        protected abstract void setProps(string[] initVals);

        /// <summary>
        /// Index 0 of initVals is the element text; the whole array is passed to setProps so
        /// subclasses can read further entries. initThis is called with null export data.
        /// </summary>
        public static T factory<T>(ref T prop, string[] initVals)
            where T : NameInfo, new()
        {
            var value = utilsNonXML.extractValue(initVals, 0, "");
            prop = TextOnlyStringer.factory<T>(ref prop, value);

            prop.setProps(initVals);
            prop.initThis(null);

            return prop;
        }

        /// <summary>
        /// Builds the element only when index 0 is non-empty; otherwise prop keeps whatever it held
        /// before, possibly null.
        /// </summary>
        public static T thenFactory<T>(ref T prop, string[] initVals)
            where T : NameInfo, new()
        {
            if (!string.IsNullOrEmpty(utilsNonXML.extractValue(initVals, 0, "")))
                prop = factory<T>(ref prop, initVals);

            return prop;
        }
    }
}
