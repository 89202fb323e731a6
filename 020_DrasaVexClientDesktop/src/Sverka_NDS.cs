/*
 * Starts a VAT cross-check for the current document. It asks for a declaration XML of the opposite
 * section (9 when the part code is 8, otherwise 8) and reads an INN from the chosen file's name.
 * It then loads the document's taxpayer to get the stored INN. Each failed step shows a message
 * over MainForm and returns.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Csla;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Domain.TaxPayer.Info;

namespace DrasaVex.Client.Desktop
{
  class Sverka_NDS
  {
    string header = "Сверка НДС";

    public void execute()
    {
      string Part;
      if (CurrentDoc.PartCode == "8") Part = "9"; else Part = "8";
      OpenFileDialog dialog = new OpenFileDialog();
      dialog.Filter = "Файлы деклараций|NO_NDS." + Part + "_*.xml";
      dialog.Title = "Выберите файл XML, содержащий " + Part + "-й раздел НДС для сверки";
      var rjj = dialog.ShowDialog();
      if (rjj == DialogResult.Cancel)
      {
        MessageBox.Show(Application.OpenForms["MainForm"], "Файл декларации не выбран. Сверка отменена.", header);
        return;
      }
      string datapath = dialog.FileName;
      string filename = Path.GetFileName(datapath);
      if (str.len(filename) < 39)
      {
        MessageBox.Show(Application.OpenForms["MainForm"], "Некорректное имя файла декларации (не удалось получить ИНН из имени файла)!", header);
        return;
      }
      string infile_INN = "";
      // If the character at 32 is an underscore, the 12 characters from 20 are taken as the INN;
      // if the one at 39 is, 10 characters are taken. When both match, the second check wins.
      if (str.mid(filename, 32, 1) == "_") infile_INN = str.mid(filename, 20, 12); ;
      if (str.mid(filename, 39, 1) == "_") infile_INN = str.mid(filename, 20, 10);
      if (infile_INN == "")
      {
        MessageBox.Show(Application.OpenForms["MainForm"], "Некорректное имя файла декларации (не удалось получить ИНН из имени файла)!", header);
        return;
      }
      var cols = new ReportParams(CurrentDoc.DocId.ToString());
      // прочесть данные о налогоплательщике
      Guid taxPayerId;
      bool r = Guid.TryParse(cols.TaxPayerId, out taxPayerId);
      // An unparsable taxpayer id ends the check without any message.
      if (!r) return;
      var taxPayerInfo = DataPortal.Fetch<TaxPayerInfo>(taxPayerId);
      string document_INN = taxPayerInfo.Inn;


      if (document_INN == "")
      {
        MessageBox.Show(Application.OpenForms["MainForm"], "Не заполнено поле ИНН в свойствах налогоплательщика!", header);
        return;
      }
    }
  }
}
