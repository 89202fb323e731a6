using System.Collections.Generic;
using System.ComponentModel;
using System;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
  /// <summary>
  ///   Перечень записей, являющихся, в свою очередь, событие-порождающими. Список способен генерировать событие-оповещение о том,
  ///   что его состав изменился - элемент добавлен в список или удален из списка - и сообщать об этом родителю
  /// </summary>
  public class OiBindableList<TItem> : BindingList<TItem>, IOiBindableRecord, INotifyPropertyChanged
    where TItem : IOiBindableRecord, new()
  {
    private IOiBindableRecord fParent;
    IOiBindableRecord IOiBindableRecord.Parent { get { return fParent; } set { fParent = value; } }

    private OiPropertyInfoBase fInParentProperty;
    OiPropertyInfoBase IOiBindableRecord.InParentProperty { get { return fInParentProperty; } set { fInParentProperty = value; } }

    /// <summary>Событие изменения свойства (реализация INotifyPropertyChanged)</summary>
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>Событие, которое генерируется при изменении состава списка</summary>
    /// <include file='!CSharp_docs.xml' path='CSharp/Raising an Event'/>
    public event EventHandler OnOiListChanged;

    /// Конструирует экземпляр. При создании элементов для списка вызывается конструктор по умолчанию типа TItem
    public OiBindableList() : base() { }
    /// Конструктор, использующий IList для инициализации новой коллекции
    public OiBindableList(IList<TItem> aItems) : base(aItems) { }

    private bool fIgnoreListChangedEvents;

    private bool fIsUnleashed;
    /// <summary>
    /// Флаг, значение которого при изменении передается всем элементам списка
    /// </summary>
    public bool IsUnleashed
    {
      get { return fIsUnleashed; }
      set
      {
        if (fIsUnleashed == value)
          return;
        fIsUnleashed = value;
        // The new value is pushed to every current item; items added later get it on attach.
        foreach (TItem record in this)
          record.IsUnleashed = value;
      }
    }

    /// <summary>Перед выполнением большой пакетной операции с данными, вызывать этот метод и затем - обязательно в конце операции - вызвать ResumePropertyChangedEvents()</summary>
    public void SuspendPropertyChangedEvents()
    {
      // Calls nest: each Suspend needs exactly one matching Resume, and notices stay held until
      // the count drops back to zero.
      fPropertyChangedSuspendCount++;
    }
    /// <summary>В конце пакетной операции с данными, вызывать этот метод, чтобы синхронизировать объектную модель с внешним миром</summary>
    public void ResumePropertyChangedEvents(bool aSuppressPendingNotification = false)
    {
      // An unmatched Resume drives the count below zero, after which held notices are never
      // released by this method.
      fPropertyChangedSuspendCount--;
      if (fPropertyChangedSuspendCount == 0 && fPropertyChangedIsPending)
      {
        //в это время мы можем объявить, что изменения закончились - и в принципе, сообщить вовне, что "мол, изменилось вот это и вот это тоже".
        //однако вместо того, чтобы тут формировать полный перечень изменений, разошлем одно сводное сообщение
        fPropertyChangedIsPending = false;
        // One summary notice goes to OnOiListChanged listeners and to the parent for changes made
        // while suspended.
        if (!aSuppressPendingNotification)
          OperateListChanged();
      }
    }

    private void OperateListChanged()
    {
      //до конца пакетной операции объявлять о каких-то изменениях неуместно (слушатели будут заниматься чепухой)
      if (fPropertyChangedSuspendCount > 0)
      {
        // Remember that something changed so that the final Resume can report it once.
        fPropertyChangedIsPending = true;
        return;
      }

      //собственные слушатели в первую очередь
      if (OnOiListChanged != null)
        OnOiListChanged(this, EventArgs.Empty);

      // The parent is told which of its properties this list is, so it can report the change under
      // that property.
      if (fParent != null)
        fParent.OperateChildPropertyChanged(fInParentProperty);
    }

    /// Что делать из-за того, что список или элементы списка были так или иначе изменены
    protected override void OnListChanged(ListChangedEventArgs e)
    {
      // Field edits inside items (ItemChanged) are skipped here; only adds, removes, resets and
      // moves count as a change of the list's composition.
      if (!fIgnoreListChangedEvents && e.ListChangedType != ListChangedType.ItemChanged) //изменения значений полей список не отслеживает (иначе это был бы полный хаос)
        OperateListChanged();
      base.OnListChanged(e);
    }

    /// Что делать при добавлении нового элемента в список
    /// <param name="e">Аргументы события - добавляемый в список элемент и прочее</param>
    protected override void OnAddingNew(AddingNewEventArgs e)
    {
      if (e.NewObject == null) //это обычно не требуется, но возможно (в гриде)
      {
        // When the binding source supplies no object, one is built here with this list as parent
        // and the list's current IsUnleashed value.
        TItem NewItem = new TItem();
        NewItem.Parent = this;
        NewItem.IsUnleashed = IsUnleashed;
        e.NewObject = NewItem;
      }
      else if (e.NewObject is IOiBindableRecord)
      {
        IOiBindableRecord NewIORec = e.NewObject as IOiBindableRecord;
        NewIORec.Parent = this;
        NewIORec.IsUnleashed = IsUnleashed;
      }

      base.OnAddingNew(e);
    }

    /// Создать новый экземпляр элемента, задать ему родителя (Parent) и добавить его в список
    public TItem CreateAndAddNewItem()
    {
      TItem NewRec = new TItem();
      NewRec.Parent = this;
      NewRec.IsUnleashed = IsUnleashed;
      base.Add(NewRec);
      return NewRec;
    }

    /// Приведение количества записей в перечне к указанному
    /// Если записей слишком много - "лишние" записи удаляются, если слишком мало - добавляются новые записи
    /// <param name="aNewCount">Требуемое количество элементов в перечне</param>
    public void SetCount(int aNewCount)
    {
      SuspendPropertyChangedEvents();

      // Zero or a negative count empties the list.
      if (aNewCount <= 0)
        Clear();
      else if (Count < aNewCount) //добавляем записи
        while (Count < aNewCount)
          CreateAndAddNewItem();
      else if (Count > aNewCount) //удаляем записи
        while (Count > aNewCount)
          RemoveAt(Count - 1);

      ResumePropertyChangedEvents(false);
    }

    /// <summary>
    /// Удаляет из коллекции переданную запись по ссылке (а не по значению, как это делает Remove)
    /// </summary>     
    /// <param name="aItem">Удаляемое значение (по ссылке)</param>
    public bool RemoveByReference(TItem aItem)
    {
      for (int i = 0; i < Count; i++)
      {
        // Compares identity, so of two equal-valued records only this exact instance is removed;
        // only the first occurrence goes.
        if (object.ReferenceEquals(aItem, this[i]))
        {
          RemoveAt(i);
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Удаляет из коллекции все записи, соответствующие заданному условию
    /// </summary>
    public void RemoveAll(Func<TItem, bool> aCondition)
    {
      SuspendPropertyChangedEvents();

      // Walking backwards keeps the indexes of unvisited items valid while items are removed.
      for (int i = Count - 1; i >= 0; i--)
      {
        if (aCondition(this[i]))
          RemoveAt(i);
      }

      ResumePropertyChangedEvents(false);
    }

    void IOiBindableRecord.OperateDependentPropertyChanged(OiPropertyInfoBase aMasterPropInfo, OiPropertyInfoBase aSlavePropInfo)
    {
      if (fParent != null)
        fParent.OperateDependentPropertyChanged(aMasterPropInfo, aSlavePropInfo);
    }

    protected int fPropertyChangedSuspendCount;
    protected bool fPropertyChangedIsPending;

    void IOiBindableRecord.OperateChildPropertyChanged(OiPropertyInfoBase aPropInfo)
    {
      OperateListChanged();
    }

  }
}
