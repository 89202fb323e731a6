/*
 * Root element of the 668 file. It writes ИдФайл, ВерсПрог (escaped), ВерсФорм and the XML Schema
 * instance namespace declaration as attributes, and holds a single Документ child. It also listens
 * for added subfiles so the first one's name can be copied into Документ.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668
{
    public class Файл : FileStringer668_1
    {
        private Документ _документ;
        
        private string ВерсПрог
        {
            get
            {
                if (Data != null)
                    return ecranedString(Data.ВерсПрог);
                return string.Empty;
            }
        }
        private string ВерсФорм {
            get {
                if (Data != null) 
                    return Data.ВерсФорм;
                return string.Empty;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("ИдФайл", ИдФайл,true);
            AddAttrib("ВерсПрог", ВерсПрог,true);
            AddAttrib("ВерсФорм", ВерсФорм,true);
            AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance",true);
        }

        public Документ Документ
        {
            get
            {
                if (_документ == null)
                    factory(ref _документ, Data);
                return _документ;
            }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // The handler is attached before Документ is added as a child.
            afterAddSubfile += new dlgAfterAddSubfile(_afterAddSubfile);
            addSubElement<Документ>(Документ);
        }

        /// <summary>
        /// Always reports success and leaves msg unchanged.
        /// </summary>
        public override bool validateBeforeExport(ref string msg)
        {
            return true;
        }

        /// <summary>
        /// Only the subfile at index 0 counts: its FileName becomes Документ.НаимРеестрАВН_9, which
        /// Документ writes as an attribute. Later subfiles leave the value unchanged.
        /// </summary>
        private void _afterAddSubfile(int idx)
        {
            if (idx == 0) // Первый субфайл 
            // Обновление значения имени субфайла для первого аттрибута Документ.РеестрАВН_9.НаимРеестрАВН_9
                Документ.НаимРеестрАВН_9 = subFiles[0].FileName;
        }
    }
}
