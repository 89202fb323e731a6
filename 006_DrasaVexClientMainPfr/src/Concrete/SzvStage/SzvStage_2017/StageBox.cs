using System.ComponentModel;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
  internal class StageBox_Base : SDBox<StageRec>
  {
    public StageBox_Base()
      : base()
    { }
  }

  [ToolboxItem(true)]
  internal partial class StageBox : StageBox_Base
  {
    /// <summary>Если = True, то это БОКС ОПЦИЙ документа; = False - иначе - БОКС СВЕДЕНИЙ </summary>
    protected bool fIsOptions;
    /// <summary>
    /// Это объект события, на которое подписан грид-список документов, чтоб структура формировалась эта методом OnRecordPropertyChanged.
    /// </summary>
    public event PropertyChangedEventHandler ListingPropertyChanged;
    /// <summary>
    /// Designer and toolbox use need a parameterless constructor; it builds the details box, not
    /// the options box.
    /// </summary>
    public StageBox() : this(false) { }

    public StageBox(bool aIsOptions)
    {
      fIsOptions = aIsOptions;  // этот флаг должен быть  установлен еще до InitializeComponent()
      InitializeComponent();
      CorrectDataBindingMode();
      // The binding sources exist only after InitializeComponent has run, so they can be
      // registered only here.
      RegisterBindSources(theControlBS, theRecordBS);

      NeedPropertyChangedEvent = true;  // Вот тут мы заказываем событие "измениласьЗапись".
    }

    protected override void Dispose(bool aDisposing)
    {
      if (aDisposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(aDisposing);
    }

    protected override void PrepareSelfControls()
    {
      RefreshControls();
    }

    protected override void OnRecordChanged(StageRec aValue)
    {
      RefreshControls();
      base.OnRecordChanged(aValue);
    }

    protected override void OnIsReadOnlyChanged()
    {
      base.OnIsReadOnlyChanged();
    }

    /// <summary>Вызывается когда меняется какое-то поле записи.</summary>
    protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
    {
      // Only changes to the start or end date are passed on to the listing, because only these two
      // fields rebuild its column set. Other fields reach only the base handler.
      if (e.PropertyName == StageRec.PBegDate.Name)
      {
        RaiseListingPropertyChanged(e);
      }
      else if (e.PropertyName == StageRec.PEndDate.Name)
      {
        RaiseListingPropertyChanged(e);
      }
      // The base handler runs after the listing has been notified, for every property.
      base.OnRecordPropertyChanged(e);
    }

    /// <summary>Обновление контролов.</summary>
    private void RefreshControls()
    {
      StageRec rec = Record;
    }

    /// <summary>
    /// Бросить событие что изменилось одно из полей записи, которые должны привести к перестроению набора колонок документов грида-списка документов.
    /// </summary>
    /// <param name="aArgs"></param>
    private void RaiseListingPropertyChanged(PropertyChangedEventArgs aArgs)
    {
      // With no subscribers the change is not forwarded at all.
      PropertyChangedEventHandler theEvent = ListingPropertyChanged;  // создаем копию для потокобезопасности
      if (theEvent != null)
      {
        theEvent(this, aArgs);
      }
    }
  }
}
