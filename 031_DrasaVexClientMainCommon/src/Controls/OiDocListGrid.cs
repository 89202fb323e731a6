/*
 * Shows a list of DocSlot documents in a checkable grid whose rows are OiDocListItem objects. Each
 * row holds a Checked flag that raises change notification and exposes its document's details as
 * read-only string columns. Every column getter reads through Doc to the document's form, period
 * or stream and returns an empty string while Doc is null, so a row with no document shows blank
 * cells.
 */
using System.ComponentModel;

using DevExpress.XtraGrid.Columns;

using DrasaVex.Client.Main.Common.Records;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Meta;


namespace DrasaVex.Client.Main.Common.Controls
{
  /// <summary>
  /// расширенный грид списка выбранных DocSlot-ов
  /// </summary>
  public class OiDocListGrid : OiCheckableGridControl<OiDocListItem>
  {

    /// <summary>
    /// Стандартный конструктор
    /// </summary>
    public OiDocListGrid()
    {
    }

  }

  /// <summary>
  /// Элемент списка документов
  /// </summary>
  public class OiDocListItem : NotifyPropertyChangedBase, ICheckable
  {
    // Аргументы события изменения отметки checked
    private static readonly PropertyChangedEventArgs fNPCA_Checked = new PropertyChangedEventArgs("Checked");

    // Отметка checked
    private bool fChecked;

    // Отметка checked
    public bool Checked
    {
      get { return fChecked; }
      // A single static event-args instance is reused for every Checked change instead of
      // allocating one per call.
      set { SetSimpleProperty(ref fChecked, value, fNPCA_Checked); }
    }

    // Сам документ
    private DocSlot fDoc;

    // Сам документ
    public DocSlot Doc
    {
      get { return fDoc; }
      // Only the field is assigned here; no change notification is raised, unlike Checked.
      set { fDoc = value; }
    }

    // Наименование документа
    public string DocName
    {
      get
      {
        // The same null guard opens every column getter below.
        if (fDoc == null)
          return "";
        return fDoc.DocForm.NavigatorName;
      }
    }

    // Номер экземпляра документа
    public string InstanceNum
    {
      get
      {
        if (fDoc == null)
          return "";

        return fDoc.InstanceCaption();
      }
    }

    // Номер корректировки
    public string AdjustNum
    {
      get
      {
        if (fDoc == null)
          return "";
        return fDoc.CorrectionCaption();
      }
    }

    // Отчетный период
    public string PeriodName
    {
      get
      {
        if (fDoc == null)
          return "";
        return fDoc.Period.Caption();
      }
    }

    // ИНН области
    public string Inn
    {
      get
      {
        if (fDoc == null)
          return "";
        return fDoc.Stream.Sender.Inn;
      }
    }

    // КПП области
    public string Kpp
    {
      get
      {
        if (fDoc == null)
          return "";
        // Both the stream's own Kpp and the sender's Kpp feed this value; CaseNullOrEmpty chooses
        // between them.
        return fDoc.Stream.Kpp.CaseNullOrEmpty(fDoc.Stream.Sender.Kpp);
      }
    }

    // Наименование организации
    public string OrgName
    {
      get
      {
        if (fDoc == null)
          return "";
        return fDoc.Stream.Sender.ShortOrFullName();
      }
    }

    // Идентификатор потока 
    public string AccStream
    {
      get
      {
        if (fDoc == null)
          return "";
        return fDoc.Stream.Name;
      }
    }

    // Код инспекции
    public string Contora
    {
      get
      {
        if (fDoc == null)
          return "";
        return fDoc.Stream.Receiver.Code;
      }
    }

    // Головная организация(самая верхняя по иерархии при наличии)
    public string MainOrg
    {
      get
      {

        if (fDoc == null)
          return "";

        // Only a branch sender yields a parent organisation caption; for any other sender this
        // column stays empty even when Doc is set.
        if (fDoc.Stream.Sender.IsBranch())
          return fDoc.Stream.Sender.ParentOrg.Caption(true);

        return "";
      }
    }

  }

}
