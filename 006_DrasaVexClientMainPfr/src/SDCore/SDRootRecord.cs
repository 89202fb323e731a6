/*
 * Base for the root record of a subdocument of any kind, holding its identity (Doc, SubDocType,
 * SubDocID, PfrPersonID) and the person's surname, name and patronymic. Reading or writing the
 * root goes through the Internal methods with every table, line and sub-index and the offset set
 * to zero; each first moves the name fields between the express fields and the properties, then
 * lets the base class handle the cell storage. The name fields are also exposed through
 * ISDPersonFioSource, with INN and SNILS null unless a subclass overrides them. A hash is produced
 * only when the concrete subclass implements IFieldsHasheable, and it mixes SubDocType with that
 * subclass's own fields.
 */
using System;
using System.Linq.Expressions;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
  /// <summary>
  /// Корневая запись СД любого вида
  /// </summary>
  internal abstract class SDRootRecord<TRecord> : SDRecordBase<TRecord>, ISDRootRecord, ISDPersonFioSource
    where TRecord : SDRootRecord<TRecord>, new()
  {
    //=============================================================
    //=============================================================
    public override SDRecordType RecordType => SDRecordType.Root;

    //-------------------------------------------------------------
    public Common.Records.DocSlot Doc { get; set; }

    //-------------------------------------------------------------
    public PfrSubDocType SubDocType { get; set; }

    //-------------------------------------------------------------
    public long SubDocID { get; set; }

    //-------------------------------------------------------------
    public Guid PfrPersonID { get; set; }

    //-------------------------------------------------------------
    private string fSurname;
    /// <summary>
    /// Static, so it is registered once per closed TRecord type. The lambda identifies the
    /// property, and the getter and setter pass every access to fSurname through GetProperty and
    /// SetProperty with this descriptor.
    /// </summary>
    protected static OiPropertyInfo<string> PSurname = RegisterProperty<string>(x => x.Surname);
    public string Surname
    {
      get { return GetProperty(PSurname, ref fSurname); }
      set { SetProperty(PSurname, ref fSurname, value); }
    }

    //-------------------------------------------------------------
    private string fName;
    protected static OiPropertyInfo<string> PName = RegisterProperty<string>(x => x.Name);
    public string Name
    {
      get { return GetProperty(PName, ref fName); }
      set { SetProperty(PName, ref fName, value); }
    }

    //-------------------------------------------------------------
    private string fPatronymic;
    protected static OiPropertyInfo<string> PPatronymic = RegisterProperty<string>(x => x.Patronymic);
    public string Patronymic
    {
      get { return GetProperty(PPatronymic, ref fPatronymic); }
      set { SetProperty(PPatronymic, ref fPatronymic, value); }
    }

    //-------------------------------------------------------------
    public void ReadRootFromStorage(ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields)
    {
      // The root is not a table row, so every coordinate and the offset are zero.
      InternalReadFromStorage(aCells, aExFields, 0, 0, 0, 0, 0, 0);
    }

    //-------------------------------------------------------------
    public void WriteRootToStorage(ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields)
    {
      InternalWriteToStorage(aCells, aExFields, 0, 0, 0, 0, 0, 0);
    }

    //-------------------------------------------------------------
    public override void InternalReadFromStorage(ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, PfrKey aOffset)
    {
      // Express fields are loaded into the properties before the base class reads the cell
      // storage, so on a read both sources end up in the record.
      ReadExpressFieldsFromStorage(aExFields);
      base.InternalReadFromStorage(aCells, aExFields, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, aOffset);
    }

    //-------------------------------------------------------------
    public override void InternalWriteToStorage(ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, PfrKey aOffset)
    {
      // Mirrors the read: the name properties go into the express fields first, then the base
      // class writes the cells.
      WriteExpressFieldsToStorage(aExFields);
      base.InternalWriteToStorage(aCells, aExFields, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, aOffset);
    }

    //-------------------------------------------------------------
    protected virtual void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields)
    {
      // An override must call this base method or ReadFioFieldsFromStorage itself, otherwise
      // Surname, Name and Patronymic stay unloaded.
      ReadFioFieldsFromStorage(aExFields);
    }

    //-------------------------------------------------------------
    protected virtual void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields)
    {
      WriteFioFieldsToStorage(aExFields);
    }

    //-------------------------------------------------------------
    protected void ReadFioFieldsFromStorage(IPfrSubDocExpressFields aExFields)
    {
      // Assigns through the property setters, so the values pass through SetProperty rather than
      // landing in the fields directly.
      Surname = aExFields.Surname;
      Name = aExFields.Name;
      Patronymic = aExFields.Patronymic;
    }

    //-------------------------------------------------------------
    protected void WriteFioFieldsToStorage(IPfrSubDocExpressFields aExFields)
    {
      aExFields.Surname = Surname;
      aExFields.Name = Name;
      aExFields.Patronymic = Patronymic;
    }

    //-------------------------------------------------------------
    public override void AssignFrom(TRecord aSrc)
    {
      // This override copies only the three name fields, and it copies them straight into the
      // backing fields without SetProperty. Doc, SubDocType, SubDocID and PfrPersonID are not
      // assigned here.
      base.AssignFrom(aSrc);

      fSurname = aSrc.fSurname;
      fName = aSrc.fName;
      fPatronymic = aSrc.fPatronymic;
    }

    //-------------------------------------------------------------
    // Эти свойства и два последующих метода используются для 
    // правильного анализа параметров через ISDFormulSource
    //-------------------------------------------------------------
    private ISdCellsStorage fOldCells;
    /// <summary>
    /// Plain stored reference with no logic of its own; the class itself neither sets nor reads it.
    /// </summary>
    public ISdCellsStorage OldCells
    {
      get { return fOldCells; }
      set { fOldCells = value; }
    }

    //-------------------------------------------------------------
    private IPfrSubDocExpressFields fOldExFields;
    public IPfrSubDocExpressFields OldExFields
    {
      get { return fOldExFields; }
      set { fOldExFields = value; }
    }

    //-------------------------------------------------------------
    public void CalculateAfterLoading(IPfrCalcCacheStorage aCachedData)
    {
      // Forwards to the virtual hook, whose default does nothing; subclasses place calculations
      // that follow loading in the override.
      OnCalculateAfterLoading(aCachedData);
    }

    //-------------------------------------------------------------
    public void CalculateBeforeSaving(IPfrCalcCacheStorage aCachedData)
    {
      // Same pattern as CalculateAfterLoading, for calculations that must run before the record is
      // saved.
      OnCalculateBeforeSaving(aCachedData);
    }

    //-------------------------------------------------------------
    protected virtual void OnCalculateAfterLoading(IPfrCalcCacheStorage aCachedData)
    {
      // Нет действий
    }

    //-------------------------------------------------------------
    protected virtual void OnCalculateBeforeSaving(IPfrCalcCacheStorage aCachedData)
    {
      // Нет действий
    }

    //-------------------------------------------------------------
    // По умолчанию ничего не возвращаем
    public virtual string GetInn()
    {
      // Subclasses that know the person's INN override this; PersonInn passes the null default
      // straight through.
      return null;
    }

    //-------------------------------------------------------------
    // По умолчанию ничего не возвращаем
    public virtual string GetSnils()
    {
      return null;
    }

    /// <summary>
    /// Explicit interface members, visible only through an ISDPersonFioSource reference; each
    /// simply returns the matching property or the GetInn/GetSnils result.
    /// </summary>
    string ISDPersonFioSource.PersonSurname => Surname;

    string ISDPersonFioSource.PersonName => Name;

    string ISDPersonFioSource.PersonPatronymic => Patronymic;

    string ISDPersonFioSource.PersonInn => GetInn();

    string ISDPersonFioSource.PersonSnils => GetSnils();

    //-------------------------------------------------------------
    // Далее идет код для вычисления хешей для корневых записей если их... есть.
    //-------------------------------------------------------------
    public bool CanGetHash()
    {
      // True exactly when the concrete subclass implements IFieldsHasheable; for any other record
      // GetHash returns null.
      return this is IFieldsHasheable;
    }

    /// <summary>
    /// Static, so one hasher is shared by all instances of a closed TRecord type; GetHash creates
    /// it as SHA-512 on first use and reuses it afterwards.
    /// </summary>
    private static FieldsHasher fHasher = null;
    //-------------------------------------------------------------
    public string GetHash()
    {
      if (fHasher == null)
        fHasher = FieldsHasher.CreateSha512();
      return GetHash(fHasher);
    }

    //-------------------------------------------------------------
    public string GetHash(FieldsHasher aHasher)
    {
      // Non-hashable records yield null, and the hasher is left untouched.
      IFieldsHasheable hasheable = this as IFieldsHasheable;
      if (hasheable == null)
        return null;

      // Dive and Undive enclose the subdocument type and the subclass fields as one group within
      // the hasher.
      aHasher.Dive();

      // SubDocType is added first, so two records with equal fields but different subdocument
      // types feed different input into the hash.
      aHasher.AddEnum(SubDocType);
      hasheable.AddToHasher(aHasher);

      aHasher.Undive();

      // The hash is read and the hasher is reset in one call, so the shared hasher can serve the
      // next record.
      string result = aHasher.GetHashStringAndReset();

      return result;
    }
  }  
}
