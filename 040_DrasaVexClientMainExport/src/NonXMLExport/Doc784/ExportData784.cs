/*
 * Export data for document 784: reports form version "5.04" and hides the phone and e-mail
 * properties so that static row values take precedence over the base values.
 */
using System;

using DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD;
using DrasaVex.Client.Main.Common.Records;
 
 namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
     public class ExportData784 : ExportDataUT_UVKNRSD
     {
         public override string ВерсФорм
         {
             get { return "5.04"; }
         }

         public ExportData784(DocSlot aSlot, ExportingParams aExpParams)
             : base(aSlot, aExpParams)
         {
         }

        /// <summary>
        /// Контактный телефон. 
        /// </summary>
        /// <value>Контактный телефон</value>
        public new string Тлф
        {
            // Declared new, not override, so this getter runs only through an ExportData784
            // reference; a base-typed reference gets base.Тлф.
            get
            {
                // A null or empty result falls back to base.Тлф.
                string res = getStaticRowCellValue("600092100002", 0);
                if (!String.IsNullOrEmpty(res))
                    return res;
                else
                    return base.Тлф;
            }
        }

        /// <summary>
        /// Адрес электронной почты. 
        /// </summary>
        /// <value>Адрес электронной почты</value>
        public new string Email
        {
            get
            {
                // Same fallback as Тлф, with its own key.
                string res = getStaticRowCellValue("600092200002", 0);
                if (!String.IsNullOrEmpty(res))
                    return res;
                else
                    return base.Email;
            }
        }
    }
}
