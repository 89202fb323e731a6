/*
 * Declares the nested enums and callback delegate types that the VPD partial class uses for
 * offsets, cell text kinds, progress, added pages, template selection and step reporting.
 */
using static RENBERIO.Report.OiXMLDoc;
using RENBERIO.SysLib;
using System;
using System.Dynamic;
using System.Xml;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class VPD
    {
        /// <summary>
        /// The values are single bits, so table and row offsets can be combined, giving 0x0003 when
        /// both are set.
        /// </summary>
        [Flags]
        public enum EnKprOffsetType
        {
            vdcTableOffset = 0x0001,
            vdcRowOffset = 0x0002
        }

        [Flags]
        public enum EnCellTextExpressType
        {
            vexDefault = 0x0000,
            vexChecked = 0x0001,
            vexCompare = 0x0002,
            /// <summary>
            /// Value 3 equals vexChecked | vexCompare, and vexFull (5) equals vexChecked |
            /// vexEmpty.
            /// </summary>
            vexKey = 0x0003,
            vexEmpty = 0x0004,
            vexFull = 0x0005
        }

        public delegate void OnBeginProgressHandler(bool aWithProgressBar);
        public delegate void OnEndProgressHandler(RENBERIO.Report.Report aReport);
        /// <summary>
        /// Because rCancel is passed by ref, a handler's assignment to it is visible to the code
        /// that raised the event.
        /// </summary>
        public delegate void OnAddedNewPageHandler(RENBERIO.Report.Report aReport, ref bool rCancel);
        public delegate void OnSelectedPrintTemplateHandler(XmlDocument PrintTemplate);
        public delegate void StepChangeHandler(uint StepCount, uint NumberStep, ref bool Cancel);
    }
}
