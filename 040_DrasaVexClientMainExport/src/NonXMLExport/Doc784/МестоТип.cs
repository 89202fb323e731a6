/*
 * Writes a location element with ОКСМ, КодРегион and НаселПункт attributes. The abstract base
 * decides which attributes go out and when the tag is printed. МестОтпрТов and МестСовСд only
 * override the getters, reading values from fixed cell keys in the row given at construction.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
    using System;
    using System.Xml.Serialization;

    public abstract class МестоТип: NoXmlStringer784WithRowIndex
    {
        /// <summary>
        /// 3.уникальный атрибут
        /// </summary>
        public virtual string ОКСМ { get; set; }

        /// <summary>
        /// 3.уникальный атрибут
        /// </summary>
        public virtual string КодРегион { get; set; } 

        /// <summary>
        /// 3.уникальный атрибут
        /// </summary>
        public virtual string НаселПункт { get; set; } 

        /// <summary>
        /// собирает атрибуты
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("ОКСМ", ОКСМ, true);
            AddAttrib("КодРегион", КодРегион, false);
            AddAttrib("НаселПункт", НаселПункт, false);
        }
        
        /// <summary>
        /// тег печатаем только если указан ОКСМ (иначе нечего печатать в него)
        /// </summary>
        protected override bool printThis
        {
            // An empty or null ОКСМ suppresses the whole tag, even if КодРегион or НаселПункт have
            // values.
            get { return !String.IsNullOrEmpty(ОКСМ); }
        }


    }
    public class МестОтпрТов: МестоТип
    {
        /// <summary>
        /// Only the getter is overridden, so the inherited auto setter remains. Assigning these
        /// properties does not change what is read back.
        /// </summary>
        public override string ОКСМ { get { return getCellValue("010000800011"); } }

        public override string КодРегион { get { return getCellValue("010000800012"); } }
 
        public override string НаселПункт { get { return getCellValue("010000800014"); } }
    }
    public class МестСовСд : МестоТип
    { 
        public override string ОКСМ { get { return getCellValue("010000800015"); } }

        public override string КодРегион { get { return getCellValue("010000800016"); } }
 
        public override string НаселПункт { get { return getCellValue("010000800018"); } }

    }
}
