 /*
  * Describes one Excel column that is split into parts by a single separator character. It is read
  * from and written to XML attributes: the column letter, a caption, and the separator, which is
  * stored as a char but serialized as text.
  */
 using System;
using System.Linq;
using System.Xml.Serialization;

namespace DrasaVex.Client.Exchange.Excel
{
    public class ColumnVSeparatorDesc
    {
        string columnXL;
        string columnName;
        char separator;

        [XmlAttribute(AttributeName = "xl_column")]
        public string ColumnXL
        {
            get { return columnXL; }
            set { columnXL = value; }
        }

        [XmlAttribute(AttributeName = "caption")]
        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }

        [XmlAttribute(AttributeName = "separator")]
        public string strSeparator
        {
            // An empty or null value gives '\0'. A one-character value keeps that character. Any
            // longer value, such as "32", becomes a space. The getter writes a space as "32", so a
            // space survives a round trip through XML.
            set
            {
                this.Separator = '\0';
                if (!String.IsNullOrEmpty(value))
                    this.Separator = value.Length > 1 ? Convert.ToChar(' ') : value.First<char>();
            }
            get
            {
                return Convert.ToChar(' ') == this.Separator ? 32.ToString() : this.Separator.ToString();
            }
        }

        [XmlIgnore]
        public char Separator
        {
            get { return separator; }
            set { separator = value; }
        }
    }
}
