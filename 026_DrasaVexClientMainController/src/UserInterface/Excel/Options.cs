/*
 * Holds Excel import settings that XmlSerializer reads and writes under an Options root, with
 * scalar settings as attributes and column separators as a nested list.
 */
using DevExpress.XtraEditors;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Domain;
using RENBERIO.SysLib;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Controller.UserInterface.Excel
{
    [XmlRoot(ElementName = "Options")]
    public class Options
    {
        [XmlAttribute]
        public int templateId { get; set; }

        [XmlAttribute]
        public int firstRowNo { get; set; }

        [XmlAttribute]
        public string firstColumnLetter { get; set; }

        [XmlAttribute]
        public int lastRowNo { get; set; }

        [XmlAttribute]
        public bool clear { get; set; }

        /// <summary>
        /// Written as a separators element with one separator child per entry.
        /// </summary>
        [XmlArrayItem(ElementName = "separator", Type = typeof(ColumnVSeparatorDesc))]
        [XmlArray(ElementName = "separators")]
        public List<ColumnVSeparatorDesc> separators;

        [XmlAttribute]
        public string sheetName { get; set; }
        public Options()
        {
            // Starts with an empty list, so callers can add separators without a null check.
            separators = new List<ColumnVSeparatorDesc>();
        }
    }
}
