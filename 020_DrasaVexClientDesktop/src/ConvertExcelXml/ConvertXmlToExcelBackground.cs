/*
 * Converts one or more source XML files into a new xlsx workbook in a target directory while a
 * wait form is shown. The constructors store the source paths, the target directory and a
 * correction number that goes into the output name; the single-path overload wraps its path in a
 * one-element array. Proccess builds the output name from the first source file only. It then
 * checks that the template exists and that the output file does not, copies the template to the
 * output path, and has ConvertXmlExcel read every source file and write into that copy. Success
 * and failure both come back as a string: the new file name, or a Russian message.
 */
using System;
using DrasaVex.Client.Desktop.Module.Interface;
using DevExpress.XtraSplashScreen;
using DrasaVex.Client.Desktop.WaitForms;
using System.IO;
using System.Windows.Forms;

namespace DrasaVex.Client.Desktop.ConvertExcelXml
{
    public class ConvertXmlToExcelBackground : IConvertXmlToExcelBackground
    {
        private string[] SourceFile { get; set; }
        private string TargetDir { get; set; }
        private string CorrectNum { get; set; }

        /// <summary>
        /// CorrectNum defaults to "0" and is placed after "_ут_" in the output file name.
        /// </summary>
        public ConvertXmlToExcelBackground(string[] sourceFile, string targetDir, string CorrectNum = "0")
        {
            this.SourceFile = sourceFile;
            this.TargetDir = targetDir;
            this.CorrectNum = CorrectNum;
        }

        public ConvertXmlToExcelBackground(string sourceFile, string targetDir, string CorrectNum = "0")
        {
            this.SourceFile = new string[] { sourceFile };
            this.TargetDir = targetDir;
            this.CorrectNum = CorrectNum;
        }

        /// <summary>
        /// Returns only the file name, without the target directory. The wait form is closed before
        /// each of the three returns.
        /// </summary>
        public string Proccess()
        {
            string resultName = string.Empty;

            // The form closes with a 500 ms delay after CloseWaitForm.
            SplashScreenManager waitingForm = new SplashScreenManager(null, typeof(TreeListWaitForm), true, true)
            {
                ClosingDelay = 500
            };
            waitingForm.ShowWaitForm();
            waitingForm.SetWaitFormDescription("Идет конвертация данных в Excel... ");

            // Делаем имя
            var file = new FileInfo(SourceFile[0]);
            // At most the first 49 characters of the source file name are kept; a shorter name is
            // kept whole; a timestamp and the correction number follow, e.g.
            // "..._20240105093012" style text then "_ут_0.xlsx".
            string fileName1 = string.Format("{0}{1}_ут_{2}.xlsx",
                file.Name.Substring(0, Math.Min(49, file.Name.Length)),
                DateTime.Now.ToString("yyyyMMddhhmmss"),
                CorrectNum);
            // The full output path is used for the existence check, the copy and the Excel write.
            string resultFile = System.IO.Path.Combine(TargetDir, fileName1);

            // Путь к шаблону xlsx, который будем выгружать
            string patternForXlsx = System.IO.Path.Combine(Application.StartupPath + "\\Xml\\B2N\\Xlsx", "pattern_for_import_CRS_2020_ф5-04_2021-02-17_reverse.xlsx");

            // Both checks run before anything is written, so an early return leaves the target
            // directory untouched.
            if (!File.Exists(patternForXlsx))
            {
                waitingForm.CloseWaitForm();
                return "Не найден шаблон для выгрузки.";
            }

            // The name includes a timestamp to the second, so a clash needs the same leading
            // source name, the same second and the same CorrectNum.
            if (File.Exists(resultFile))
            {
                waitingForm.CloseWaitForm();
                return "Для указанного исходного файла уже существует сформированный файл.";
            }

            // The workbook is built inside a copy of the template, so the template file itself is
            // never modified.
            File.Copy(patternForXlsx, resultFile, true);

            ConvertXmlExcel convert = new ConvertXmlExcel();
            convert.Slowly = false;

            // Every source file is read, although the output name comes from SourceFile[0] alone.
            convert.ReadXmlFileList(SourceFile);

            // запись в готовый xlsx
            convert.WriteToExcel(resultFile);
            // The name is returned instead of a message only after WriteToExcel has returned.
            resultName = fileName1;

            waitingForm.CloseWaitForm();
            return resultName;
        }
    }
}
