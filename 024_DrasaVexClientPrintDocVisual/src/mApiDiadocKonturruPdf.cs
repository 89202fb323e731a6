using System.Collections.ObjectModel;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.PrintDoc.PrnServices;

namespace DrasaVex.Client.PrintDoc.Visual
{
    /// <summary>
    /// Exports a document to the official XML format and turns it into PDF through
    /// ApiDiadocKonturruPdf.
    /// </summary>
    class mApiDiadocKonturruPdf
    {
        /// <summary>
        /// Экспорт документа в формате УПД и вывод полученного файла PDF 
        /// в программу просмотра по умолчанию.
        /// </summary>
        /// <param name="aProvider">Провайдер документа</param>
        /// <param name="rErrorMessage">Сообщение об ошибке</param>
        /// <returns></returns>
        public static int ExportAndPreviewDocument(object aProvider, out string rErrorMessage)
        {
            string errorMessage = "";
            ApiDiadocKonturruPdf diadocServices;
            Collection<string> filesNames = new Collection<string>();
            int retStatus = 0;

            if (aProvider == null) { errorMessage = "Не задан объект документа."; }
            else
            {
                IPrnProvider doc = (IPrnProvider)aProvider;
                // An empty or null export means no PDF can be built; only a message is returned.
                string exportDoc = doc.ExportToImnsFormat();

                if (string.IsNullOrEmpty(exportDoc)) { errorMessage = "Для формирования печатной формы данного документа необходимо создать xml-файл. " +
                        "Не удалось создать xml-файл в утверждённом формате."; }
                else
                {
                    diadocServices = new ApiDiadocKonturruPdf();

                    // Its result is not checked, so conversion is tried even after it writes an
                    // error; the message may then be overwritten by ToPdfFile.
                    diadocServices.CanPrintDocument(exportDoc, out errorMessage);

                    // Печатная форма НЕ является файлом формата PDF, его нужно сформировать
                    if (diadocServices.ToPdfFile(exportDoc, "", "",
                        ref errorMessage, ref filesNames))    
                    {
                        // The viewer opens only when conversion reports success.
                        diadocServices.View();
                    }
                }
                doc = null;
            }
            rErrorMessage = errorMessage;

            return retStatus;
        }

        /// <summary>
        /// Экспорт документа в формате УПД и создание файлов PDF без вывода на просмотр.
        /// </summary>
        /// <param name="aProvider">Провайдер документа</param>
        /// <param name="rErrorMessage">Сообщение об ошибке</param>
        /// <returns>Коллекция имён созданных файлов PDF.</returns>
        public static object ExportAndSilentCreatePdf(object aProvider, out string rErrorMessage)
        {
            string errorMessage = "";
            ApiDiadocKonturruPdf diadocServices;
            Collection<string> filesNames = new Collection<string>();

            if (aProvider == null) { errorMessage = "Не задан объект документа."; }
            else
            {
                IPrnProvider doc = (IPrnProvider)aProvider;
                string exportDoc = doc.ExportToImnsFormat();

                if (string.IsNullOrEmpty(exportDoc)) { errorMessage = "Для формирования печатной формы данного документа необходимо создать xml-файл. " +
                        "Не удалось создать xml-файл в утверждённом формате."; }
                else
                {
                    diadocServices = new ApiDiadocKonturruPdf();

                    diadocServices.CanPrintDocument(exportDoc, out errorMessage);

                    // Печатная форма НЕ является файлом формата PDF, его нужно сформировать
                    diadocServices.ToPdfFile(exportDoc, "", "",
                         ref errorMessage, ref filesNames);
                }
            }
            rErrorMessage = errorMessage;

            return filesNames;
        }
    }
}
