/*
 * Holds a fixed table of known report form types with default per-batch sheet limits, built once
 * by the static constructor. The table is merged with per-form limits stored through
 * WcfPfrFormQueries. LoadAllEndFormOptions turns the table into editable items with stored
 * overrides applied. Callers mark changed items with IsDirty, and SaveAllEditedEndFormOptions
 * writes back only those items, sending 0 to reset a form. GetPerSheafLimit reads a single stored
 * value and falls back to the table default when it is not positive.
 */
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Pfr.Dicts
{
  /// <summary> Словарик известных типов форм  </summary>
  public static class PfrEndFormDicts
  {
    #region Помошник для отображения в UI

    /// <summary> Информация о типе формы и лимит листов в пачке  </summary>
    public class TEndFormsListItem
    {
      /// <summary>
      /// Holds a reference to the shared table entry, not a copy.
      /// </summary>
      public TEndFormStaticItem StaticItem;

      public PfrEndFormType Type { get { return StaticItem.Type; } }
      public int IntType { get { return (int)StaticItem.Type; } }
      public string Name { get { return StaticItem.Name; } }
      public string PfrTag { get { return StaticItem.PfrTag;} }
      public string Caption { get { return Stuff.Combine(StaticItem.PfrTag, ": ", StaticItem.Name); } }

      public int DefaultPerSheafLimit { get { return StaticItem.DefaultPerSheafLimit; } }
      public int CustomPerSheafLimit { get; set; }
      /// <summary>
      /// CustomPerSheafLimit may hold a value while ignored; it applies only while IsNotDefault is
      /// true.
      /// </summary>
      public int PerSheafLimit                            //  Применяемый лимит листов в пачке
      {
        get
        {
          if (!IsNotDefault)
            return DefaultPerSheafLimit;
          else
            return CustomPerSheafLimit;
        }
      }
      public bool IsNotDefault { get; set; }    //  Режим кастомного значения
      public bool IsDirty { get; set; }         //  У записи были изменения

      /// <summary> Конструктор - прямое заполнение полей  </summary>
      public TEndFormsListItem(TEndFormStaticItem aStaticItem)
      {
        StaticItem = aStaticItem;
        // Starting the custom value at the default means switching to custom mode shows the
        // default until the user edits it.
        CustomPerSheafLimit = aStaticItem.DefaultPerSheafLimit;
        IsNotDefault = false;
        IsDirty = false;
      }
    }

    public static List<TEndFormsListItem> LoadAllEndFormOptions()
    {
      List<TEndFormsListItem> lList = new List<TEndFormsListItem>();
      foreach (var lEndForm in fEndForms)
      {
        lList.Add(new TEndFormsListItem(lEndForm));
      }

      // One query fetches every stored option, and both columns are located by name before the
      // rows are scanned.
      OiDataTable lData = WcfPfrFormQueries.GetAllEndFormOptions_Solo();
      OiDataColumn lTypeCol = lData.FindColumn("EndFormID");
      OiDataColumn lLimitsCol = lData.FindColumn("PerSheafLimit");
      foreach (TEndFormsListItem dItem in lList)
      {
        // The first row whose EndFormID equals the item's type is taken as its override. Items
        // with no row keep the default limit and stay in default mode.
        OiDataRow lRow = lData.Rows.FirstOrDefault(x => x.GetInt32(lTypeCol) == dItem.IntType);
        if (lRow != null)
        {
          dItem.CustomPerSheafLimit = lRow.GetInt32(lLimitsCol);
          dItem.IsNotDefault = true;
        }
      }

      return lList;
    }

    public static void SaveAllEditedEndFormOptions(List<TEndFormsListItem> aList)
    {
      foreach (TEndFormsListItem dItem in aList)
      {
        if (dItem.IsDirty)
        {
          // Only custom mode with a positive limit is stored. Custom mode with 0 or less, or
          // default mode, sends 0 and resets the item. Example: IsNotDefault true with a limit of
          // 0 sends 0 and returns the item to its default.
          if (dItem.IsNotDefault && dItem.CustomPerSheafLimit > 0)
          {              //  Записываем выбранные значения
            WcfPfrFormQueries.SetEndFormOptions_Solo(dItem.IntType, dItem.CustomPerSheafLimit);
          }
          else
          {              //  Возвращаем значения по умолчанию
            WcfPfrFormQueries.SetEndFormOptions_Solo(dItem.IntType, 0);
            dItem.IsNotDefault = false;
            dItem.CustomPerSheafLimit = dItem.DefaultPerSheafLimit;
          }
          // Clearing the flag keeps a repeated save from resending the same items.
          dItem.IsDirty = false;
        }
      }
    }
    #endregion

    /// <summary> Информация о типе формы  </summary>
    public class TEndFormStaticItem
    {
      public PfrEndFormType Type;         // Код типа формы
      public string Name;                 // Название типа формы
      public string PfrTag;               // Тег тега ПФР
      public int DefaultPerSheafLimit;    // Кол-во записей в пачке
    }

    /// <summary> Получить лимит кол-ва листов в пачке для заданной формы   </summary>
    public static int GetPerSheafLimit(PfrEndFormType aEndFormType)
    {
      // A stored value of 0 or less means no override. Example: 0 stored for SzvStage_2017 gives
      // the table's 200. A type missing from the table keeps the non-positive stored value.
      int lDefault = WcfPfrFormQueries.GetOneEndFormOptions_Solo((int)aEndFormType);
      if (lDefault <= 0)
      {               // Берём значения по умолчанию
        PfrEndFormDicts.TEndFormStaticItem dItem = fEndFormsByType.GetValueDef(aEndFormType);
        if (dItem != null)
          lDefault = dItem.DefaultPerSheafLimit;
      }
      return lDefault;
    }

    #region Реализация

    /// <summary>
    /// The list keeps registration order for LoadAllEndFormOptions, while the dictionary serves
    /// lookups by type.
    /// </summary>
    private static readonly List<TEndFormStaticItem> fEndForms = new List<TEndFormStaticItem>();
    private static readonly Dictionary<PfrEndFormType, TEndFormStaticItem> fEndFormsByType = new Dictionary<PfrEndFormType, TEndFormStaticItem>();

    /// <summary>
    /// Runs once, before the first use of any member, so both collections are filled before they
    /// are read.
    /// </summary>
    static PfrEndFormDicts()
    {
      Init();
    }

    private static void Init()
    {
      InitEndForms();
    }

    private static void InitEndForms()
    {
      // The registration order here becomes the item order returned by LoadAllEndFormOptions.
      Add_EndForm(PfrEndFormType.Ndfl6_2024,  "6-НДФЛ", "6-НДФЛ (с 2024 года)", 1000000);
      Add_EndForm(PfrEndFormType.Ndfl6_2022, "6-НДФЛ", "6-НДФЛ (с 01.11.2021 года)", 1000000);
      Add_EndForm(PfrEndFormType.Ndfl6_2021,  "6-НДФЛ", "6-НДФЛ (с 2021 года, устаревшая форма без КБК)", 1000000);

      Add_EndForm(PfrEndFormType.Ndfl2_2018, "2-НДФЛ", "2-НДФЛ (вариант с 2018 года)", 1000000);
      Add_EndForm(PfrEndFormType.Ndfl2_2015, "2-НДФЛ", "2-НДФЛ (вариант с 2015 по 2017 год)", 3000);

      Add_EndForm(PfrEndFormType.SzvM_2023, "СЗВ-М", "перс. данные и сведения о выплатах (1151162, бывш. СЗВ-М, с 2023)", 1000000);
      Add_EndForm(PfrEndFormType.SzvM, "СЗВ-М", "сведения о застрахованных лицах (старая, по 2022)", 1000000);
      Add_EndForm(PfrEndFormType.SzvStagePension_2017, "СЗВ-СТАЖ (пенсия)", "пачка сведений СЗВ-СТАЖ (назначение пенсии)", 200);
      Add_EndForm(PfrEndFormType.SzvStage_2017, "СЗВ-СТАЖ", "пачка сведений СЗВ-СТАЖ", 200);

      Add_EndForm(PfrEndFormType.Rsv_2023, "РСВ", "сведения РСВ (с 2023 года)", 1000000);
      Add_EndForm(PfrEndFormType.Rsv_2022, "РСВ", "сведения РСВ (с 2022 года)", 1000000);
      Add_EndForm(PfrEndFormType.Rsv_2020, "РСВ", "сведения РСВ (с 2020 года)", 1000000);
      Add_EndForm(PfrEndFormType.Rsv_2017, "РСВ", "сведения РСВ (с 2017 года)", 1000000);
    }

    private static void Add_EndForm(PfrEndFormType aType, string aPfrTag, string aName, int aDefaultPerSheafLimit)
    {
      TEndFormStaticItem lItem = new TEndFormStaticItem
        {
          Type = aType,
          Name = aName,
          PfrTag = aPfrTag,
          DefaultPerSheafLimit = aDefaultPerSheafLimit,
        };
      fEndForms.Add(lItem);
      // Dictionary.Add throws on a repeated type, which would make the type initializer fail, so
      // each form type may be registered only once.
      fEndFormsByType.Add(aType, lItem);
    }

    #endregion
  }
}
