/*
 * Root element of a 668 export file. It writes the file identifier, program version, form version
 * and an XML Schema instance namespace declaration as attributes, then adds a single Документ
 * child. In initThis it also subscribes to afterAddSubfile, so that when the subfile at index 0 is
 * reported, its FileName is copied into Документ.НаимРеестрАВН_9.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using Он = DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.ОтправительПолучатель;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers3
{
    public class Файл : FileStringer668_1
    {
        private Документ _документ;



        private string ВерсПрог
        {
            get
            {
                if (Data != null)
                {
                    return NoXMLStringer.ecranedString(Data.ВерсПрог);
                }
                return string.Empty;
            }
        }

        private string ВерсФорм
        {
            get
            {
                if (Data != null)
                {
                    return Data.ВерсФорм;
                }
                return string.Empty;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("ИдФайл", ИдФайл);
            AddAttrib("ВерсПрог", ВерсПрог);
            AddAttrib("ВерсФорм", ВерсФорм);
            // Declares the xsi prefix bound to the standard XML Schema instance namespace.
            AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
        }


        public Документ Документ
        {
            get
            {
                if (_документ == null)
                {
                    // The return value is ignored; the child is read back from _документ, which
                    // factory receives by ref.
                    NoXMLStringer.factory(ref _документ, Data);
                }
                return _документ;
            }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            // Subscribed before Документ is added, so the handler is already attached for subfiles
            // reported afterwards; each call of initThis adds one more subscription.
            afterAddSubfile += new FileStringer.dlgAfterAddSubfile(_afterAddSubfile);

            addSubElement(Документ);
        }

        public override bool validateBeforeExport(ref string msg)
        {
            return true;
        }

        private void _afterAddSubfile(int idx)
        {
            if (idx == 0)
            {
                this.Документ.НаимРеестрАВН_9 = subFiles[0].FileName;
            }
        }

    }

}
