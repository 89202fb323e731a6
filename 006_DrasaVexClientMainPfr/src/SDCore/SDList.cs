using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
  /// <summary>Список элементов-записей документа, с возможностью чтения и записи в хранилище ячеек</summary>
  internal class SDList<TRecord> : OiBindableList<TRecord>, ISDList
    where TRecord : SDRecordBase<TRecord>, new()
  {
    #region Конструкторы

    public SDList() : base() { }
    public SDList(IList<TRecord> aItems) : base(aItems) { }
    #endregion

    #region Свойства + Семантика для ISDRecord
    public Type ItemType { get { return typeof(TRecord); } }

    SDRecordType ISDRecord.RecordType { get { return SDRecordType.List; } }

    public void SuspendNotifications() { SuspendPropertyChangedEvents(); }
    public void ResumeNotifications(Boolean aSuppressPendingNotifications = false) { ResumePropertyChangedEvents(aSuppressPendingNotifications); }
    #endregion

    #region Методы, порождающие записи

    private ISDRecord CreateAndReadFromStorageAndAddToList(ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, Int32 aTableNum, Int32 aLineNum, Int32 aMiniNum, Int32 aMicroNum, Int32 aNanoNum, PfrKey aOffset)
    {
      TRecord NewRec = new TRecord();
      NewRec.Parent = this;
      NewRec.IsUnleashed = IsUnleashed;
      NewRec.InternalReadFromStorage(aCells, aExFields, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, aOffset);

      this.Add(NewRec);
      return NewRec;
    }

    #endregion

    #region Методы навешивания и снятия владельца

    //по добавлении / удалении записи из списка указываем ей на текущий владелец (или указываем, что "ничей")
    private void AttachItem(TRecord aItem)
    {
      if (aItem != null)
      {
        aItem.Parent = this;
        aItem.IsUnleashed = IsUnleashed;
      }
    }
    private void DetachItem(TRecord aItem)
    {
      // A record is detached only if it still points to this list, so a record already moved to
      // another owner keeps its new parent.
      if (aItem != null && aItem.Parent != null && object.ReferenceEquals(aItem.Parent, this))
        aItem.Parent = null;
    }

    #endregion

    #region Методы-события

    /// Что делать при очистке элементов коллекции
    protected override void ClearItems()
    {
      foreach (TRecord item in Items)
        DetachItem(item);

      base.ClearItems();
    }

    /// Что делать при вставке элемента в коллекцию
    /// <param name="index">Индекс элемента</param>
    /// <param name="item">Вставляемый элемент</param>
    protected override void InsertItem(int index, TRecord item)
    {
      // The parent is set after the base insert, so it is not yet assigned when the base class
      // raises its change event for this insert.
      base.InsertItem(index, item);

      AttachItem(item);
    }

    /// Что делать при удалении элемента из коллекции
    /// <param name="index">Индекс элемента</param>
    protected override void RemoveItem(int index)
    {
      DetachItem(this[index]);

      base.RemoveItem(index);
    }

    /// Что делать при установке элемента коллекции
    /// <param name="index">Индекс элемента</param>
    /// <param name="item">Устанавливаемый элемент</param>
    protected override void SetItem(int index, TRecord item)
    {
      // The old item is detached before replacement; if the same record is written back to its own
      // slot, it is detached and then attached again.
      DetachItem(this[index]);

      base.SetItem(index, item);

      AttachItem(item);
    }

    #endregion

    /// Прочитать список записей из хранилища: количество записей берется по заданному ключу, индекс записи подставляется в заданное измерение
    public void ReadListFromStorage(PfrKey aItemsCountKey, ListDimension aDimension, ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, Int32 aTableNum, Int32 aLineNum, Int32 aMiniNum, Int32 aMicroNum, Int32 aNanoNum, PfrKey aOffset)
    {
      // The item count is read first from the count key shifted by aOffset; the same five
      // coordinates address it as the list itself.
      Int32 ItemsCount = aCells.GetInt(aItemsCountKey.OffsetBy(aOffset), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);

      SuspendNotifications();
      try
      {
        // Existing records are dropped before reading, so reading replaces the list rather than
        // appending to it.
        Clear();
        // The loop index replaces exactly one coordinate, chosen by aDimension; for example, with
        // Minis and three items, records are read at mini indexes 0, 1 and 2 while table, line,
        // micro and nano stay as passed in.
        for (Int32 ItemIndex = 0; ItemIndex < ItemsCount; ItemIndex++)
          switch (aDimension)
          {
            case ListDimension.Tables: CreateAndReadFromStorageAndAddToList(aCells, aExFields, ItemIndex, aLineNum, aMiniNum, aMicroNum, aNanoNum, aOffset); break;
            case ListDimension.Lines: CreateAndReadFromStorageAndAddToList(aCells, aExFields, aTableNum, ItemIndex, aMiniNum, aMicroNum, aNanoNum, aOffset); break;
            case ListDimension.Minis: CreateAndReadFromStorageAndAddToList(aCells, aExFields, aTableNum, aLineNum, ItemIndex, aMicroNum, aNanoNum, aOffset); break;
            case ListDimension.Micros: CreateAndReadFromStorageAndAddToList(aCells, aExFields, aTableNum, aLineNum, aMiniNum, ItemIndex, aNanoNum, aOffset); break;
            case ListDimension.Nanos: CreateAndReadFromStorageAndAddToList(aCells, aExFields, aTableNum, aLineNum, aMiniNum, aMicroNum, ItemIndex, aOffset); break;
          }
      }
      finally
      {
        // Suppressing the pending notice means a load from storage is not reported to the parent
        // as a user change; the finally block keeps the suspend count balanced even if reading
        // throws.
        ResumeNotifications(true);
      }
    }

    /// Записать список записей в хранилище: количество записей пишется по заданному ключу, индекс записи подставляется в заданное измерение
    public void WriteListToStorage(PfrKey aItemsCountKey, ListDimension aDimension, ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, Int32 aTableNum, Int32 aLineNum, Int32 aMiniNum, Int32 aMicroNum, Int32 aNanoNum, PfrKey aOffset)
    {
      // The count written is Count, including any item not cast to ISDRecord, while such items
      // leave no cells of their own.
      aCells.SetValue(aItemsCountKey.OffsetBy(aOffset), Count, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);

      Int32 ItemIndex = 0;
      foreach (TRecord item in this)
      {
        ISDRecord StorageRec = item as ISDRecord;
        if (StorageRec != null)
          switch (aDimension)
          {
            case ListDimension.Tables: StorageRec.InternalWriteToStorage(aCells, aExFields, ItemIndex, aLineNum, aMiniNum, aMicroNum, aNanoNum, aOffset); break;
            case ListDimension.Lines: StorageRec.InternalWriteToStorage(aCells, aExFields, aTableNum, ItemIndex, aMiniNum, aMicroNum, aNanoNum, aOffset); break;
            case ListDimension.Minis: StorageRec.InternalWriteToStorage(aCells, aExFields, aTableNum, aLineNum, ItemIndex, aMicroNum, aNanoNum, aOffset); break;
            case ListDimension.Micros: StorageRec.InternalWriteToStorage(aCells, aExFields, aTableNum, aLineNum, aMiniNum, ItemIndex, aNanoNum, aOffset); break;
            case ListDimension.Nanos: StorageRec.InternalWriteToStorage(aCells, aExFields, aTableNum, aLineNum, aMiniNum, aMicroNum, ItemIndex, aOffset); break;
          }
        // The index advances for every item, so storage positions match list positions even when a
        // record is skipped.
        ItemIndex++;
      }
    }

    //для списка реализация ISDRecord.InternalReadFromStorage и ISDRecord.InternalWriteToStorage пустая - чтение и запись списка выполняют ReadListFromStorage и WriteListToStorage
    void ISDRecord.InternalReadFromStorage(ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, Int32 aTableNum, Int32 aLineNum, Int32 aMiniNum, Int32 aMicroNum, Int32 aNanoNum, PfrKey aOffset) { }
    void ISDRecord.InternalWriteToStorage(ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, Int32 aTableNum, Int32 aLineNum, Int32 aMiniNum, Int32 aMicroNum, Int32 aNanoNum, PfrKey aOffset) { }

    /// Глубокое дублирование ВСЕХ данных списка: создание нового списка и дублирование в него всех записей текущего списка
    public SDList<TRecord> Duplicate()
    {
      List<TRecord> NewList = new List<TRecord>(Count);
      foreach (TRecord item in this)
        NewList.Add(item.Duplicate());

      // The new list's constructor wraps the copies without going through InsertItem, so the
      // copies' Parent is left unset here.
      return new SDList<TRecord>(NewList);
    }

  }
}
