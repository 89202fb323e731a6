/*
 * Wraps a candidate source document as a grid row. The form binds a list of these, and the four
 * string properties supply the period, document, instance and correction column texts, each read
 * from the wrapped DocSlot on every access.
 */
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Pfr.MassEdit
{
    partial class SelectCfodDocForm
    {
        /// <summary>
        /// Doc is what the form writes back to the options record as the chosen source once the
        /// dialog is confirmed.
        /// </summary>
        internal class DocItem
        {
            public DocSlot Doc
            {
                get;
                set;
            }

            public DocItem(DocSlot aDoc)
            {
                this.Doc = aDoc;
            }

            public string PeriodName
            {
                get
                {
                    return this.Doc.Period.Caption();
                }
            }

            public string DocName
            {
                get
                {
                    return this.Doc.DocForm.Caption();
                }
            }

            public string InstanceNum
            {
                get
                {
                    return this.Doc.InstanceCaption();
                }
            }

            public string AdjustNum
            {
                get
                {
                    return this.Doc.CorrectionCaption();
                }
            }
        }
    }
}
