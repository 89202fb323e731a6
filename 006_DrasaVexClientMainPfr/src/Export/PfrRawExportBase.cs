using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using System;

namespace DrasaVex.Client.Main.Pfr.Export
{
  /// <summary>
  /// Базовый класс для формирования файлов выгрузки и обновления в B2Next.
  /// Это класс учитывает только и исключительно B2NExport формат!
  /// </summary>
  internal class PfrRawExportBase : IPfrRawExportBase
  {
    /// <summary>
    /// Документ для выгрузки-обновления
    /// </summary>
    protected DocSlot fDoc;

    /// <summary>
    /// Контекст бухгалтерского документа
    /// </summary>
    protected PfrDocContext fDocContext;

    /// <summary>
    /// Объект формирования XML
    /// </summary>
    protected XmlFormer fXml;

    /// <summary>
    /// Признак прерывания обработки бухгалтерского документа.
    /// Для упрощения кода внутри иерархии классов при невозможности продолжения выгрузки генерируется
    /// исключение соответствующего типа. Его необходимо спокойно перехватывать в самых основных методах
    /// </summary>
    protected class PfrRawExportUserBreakException : InvalidOperationException
    {
    }

    /// <summary>
    /// Интерфейс сохранения вывода
    /// </summary>
    void IPfrRawExportBase.RawExport(DocSlot aDoc, XmlFormer aXml, IProgressBlock aProgress)
    {
      // A null progress block is replaced here, so every later aProgress call can assume a
      // non-null block.
      ProgressManager.EnsureProgressPresent(ref aProgress);

      fDoc = aDoc;
      fXml = aXml;
      // The context must be fetched before InvalidateCache and ProcessVolume, which both read
      // fDocContext.
      fDocContext = PfrDocContextProvider.GetDocContext(fDoc);

      // КРИТИЧЕСКИ ВАЖНО: выгрузка документа должна всегда получать актуальные данные,
      // несмотря на те что подобная задача запускается из колбэков, срабатывающих после изменения данных, например,
      // после применения обновления.
      // Это гарантирует PfrDocContext.InvalidateCache, позволяющая искусственным образом сбрасывать кэш
      fDocContext.InvalidateCache();

      // PfrSubDocs is opened outside the try and closed after it, so the root node is closed even
      // when a user break ends the export early.
      fXml.OpenNode("PfrSubDocs");
      fXml.AddAttribute("system", "b2n");

      // A user break thrown in either volume stops all further processing; sections already
      // written stay in the output and the document remains well formed only if the break happens
      // between subdocument nodes.
      try
      {
        // 2 крупных элемента в выгрузке - статика и основная часть
        ProcessVolume("static", aProgress.CreateProjected(0, 0.01, ProjectedCaption.IgnoreCaption_IgnoreSubCaption));
        // The static volume gets the first 1% of the progress range and the main volume the
        // remaining 99%, so for a range 0..1 the main part reports from 0.01 to 1.
        ProcessVolume("main", aProgress.CreateProjected(0.01, 1, ProjectedCaption.IgnoreCaption_IgnoreSubCaption));
      }
      catch (PfrRawExportUserBreakException) { }

      // Must stay after the try block to pair with the OpenNode above.
      fXml.CloseNode("PfrSubDocs");
    }


    /// <summary>
    /// Обработка данных секции
    /// </summary>
    /// <param name="aVolumeCode">Код секции</param>
    protected void ProcessVolume(string aVolumeCode, IProgressBlock aProgress)
    {
      // Загружаем записи корневых записей на секции. Пока что загружаем записи без персонажей, так нам даже проще
      var query = fDocContext.QuerySubdocs(aVolumeCode, null, false);

      // Небольшая подготовка
      aProgress.Position = 0.1;

      // Устанавливаем персонажей. 20 подзапросов - разумно
      foreach (var item in new PfrRawBufferedDbReader(fDocContext, query, false, 20).IterateWithProgressInRange(aProgress, 0.1, 0.9))
      {
        // Record and person come from the buffered reader, which fills the person in batches of 20
        // subqueries.
        var root = item.Record;
        var person = item.PfrPerson;

        // Пропускаем некувальные записи
        if (root == null || root.SubDocType == default(PfrSubDocType))
        {
          // Records without a type cannot be matched to an exporter.
          continue;
        }

        // Процессор вывода. Если NULL, нет смысла работать
        var exporter = ImplementersProvider.GetSubDocImplementer(root.SubDocType) as IPfrRawSubDocExporter;
        // Records whose implementer does not support raw export, or refuses this volume, produce
        // no PfrSubDoc node at all.
        if (exporter == null || !exporter.CanRawExportSubDoc(root, aVolumeCode))
        {
          continue;
        }

        // Открываем основной личный счёт
        fXml.OpenNode("PfrSubDoc");
        // These attributes must be written before any child node is opened, since attributes
        // belong to the currently open node.
        fXml.AddAttribute("id", root.SubDocID);
        fXml.AddAttribute("volume", aVolumeCode);
        fXml.AddAttribute("type", (int)root.SubDocType);


        // Если есть связанный с ЛС персонаж, выгружаем и его, тогда тип записи подразумевает сразу же и персонажа.

        if (person != null && root.PfrPersonID.NotEmpty())
        {
          // The person_id attribute and the PfrPerson node use the same condition, so a person_id
          // always comes with its person data.
          fXml.AddAttribute("person_id", root.PfrPersonID.ToString().XToLowerInvariant());
        }


        // Attributes of PfrSubDoc end here; from now on only child nodes are added to it.
        if (person != null && root.PfrPersonID.NotEmpty())
        {
          fXml.OpenNode("PfrPerson");
          fXml.AddAttribute("id", person.PfrPersonID.ToString().XToLowerInvariant());
          fXml.AddAttributeN("surname", person.Surname);
          fXml.AddAttributeN("name", person.Name);
          fXml.AddAttributeN("patronymic", person.Patrobymic);
          fXml.AddAttributeN("pfr_number", person.Snils);
          fXml.AddAttributeN("inn", person.Inn);
          fXml.AddAttributeN("inn_foreign", person.ForeignInn);
          fXml.AddAttributeN("tab_number", person.TabNumber);
          // Dismissal is derived from the date: an empty date gives "0", any date gives "1".
          fXml.AddAttributeN("is_dismissed", person.DismissDate.IsNullOrEmpty() ? "0" : "1");
          fXml.AddAttributeN("dismiss_date", person.DismissDate, XmlDateFormat.YmdDefis);
          fXml.AddAttributeN("birth_date", person.BirthDate, XmlDateFormat.YmdDefis);

          // Место рождения
          fXml.AddAttributeN("bp_type", (int)person.BirthPlaceType);
          fXml.AddAttributeN("bp_country", person.BirthCountry);
          fXml.AddAttributeN("bp_region", person.BirthRegion);
          fXml.AddAttributeN("bp_district", person.BirthDistrict);
          fXml.AddAttributeN("bp_city", person.BirthCity);

          fXml.AddAttributeN("gender", PfrExportUtils.GenderToRawCode(person.Gender));

          // Страна гражданства
          fXml.AddAttributeN("citizenship", CountriesDict.GetNameByID(person.CitizenshipCountryId));

          // Citizenship is written twice: once as a name and once as the ctz_id, ctz_code and
          // ctz_name triple.
          ExportCountryAsAttribute("ctz_", person.CitizenshipCountryId);

          // Поле "фактический адрес совпадает с адресом регистрации"
          fXml.AddAttributeN("is_actual_address", person.IsActualAddress ? "1" : "0");

          // Телефоны
          fXml.AddAttributeN("home_phone", person.HomePhone);
          fXml.AddAttributeN("work_phone", person.WorkPhone);

          fXml.AddAttributeN("resident_status", (int)person.ResidentStatus);
          // Nothing is written when the foreign country is not set.
          ExportCountryAsAttribute("foreign_country_", person.ForeignCountryId);


          // Паспорт
          if (person.PaspId.NotNullOrEmpty())
          {
            fXml.OpenNode("Passport");
            // Ids are written lower-case so the same GUID always appears in one form in the
            // output.
            fXml.AddAttributeN("id", person.PaspId.Value.ToString().XToLowerInvariant());
            // The type lookup may find nothing; then only type_id is written, without type_code
            // and type_name.
            var typ = PassportTypesDict.GetByID(person.PaspTypeId.Denull());
            fXml.AddAttributeN("type_id", person.PaspTypeId);
            if (typ != null)
            {
              fXml.AddAttributeN("type_code", typ.Code);
              fXml.AddAttributeN("type_name", typ.Name);
            }
            fXml.AddAttributeN("series", person.PaspSeries);
            fXml.AddAttributeN("number", person.PaspNumber);
            fXml.AddAttributeN("date", person.PaspIssueDate, XmlDateFormat.YmdDefis);
            fXml.AddAttributeN("org", person.PaspIssueOrg);
            fXml.AddAttributeN("org_code", person.PaspIssueOrgCode);

            fXml.CloseNode("Passport");
          }

          // Адрес постоянной регистрации
          if (person.RaId.NotNullOrEmpty())
          {
            fXml.OpenNode("RegAddress");
            fXml.AddAttributeN("id", person.RaId.Value.ToString().XToLowerInvariant());
            fXml.AddAttributeN("kladr_code", person.RaKladrCode);
            fXml.AddAttributeN("addr_type", (int)person.RaAddressType);
            fXml.AddAttributeN("post_index", person.RaZipCode);

            // Prefixes c_ and r_ produce attributes such as c_id, c_code, c_name, r_id, r_code,
            // r_name.
            ExportCountryAsAttribute("c_", person.RaCountryId);
            ExportRegionAsAttribute("r_", person.RaRegionId);
            fXml.AddAttributeN("area", person.RaArea);
            fXml.AddAttributeN("ab_area", person.RaAbArea);
            fXml.AddAttributeN("city", person.RaCity);
            fXml.AddAttributeN("ab_city", person.RaAbCity);
            fXml.AddAttributeN("point", person.RaLocality);
            fXml.AddAttributeN("ab_point", person.RaAbLocality);
            fXml.AddAttributeN("street", person.RaStreet);
            fXml.AddAttributeN("ab_street", person.RaAbStreet);
            fXml.AddAttributeN("house", person.RaHouse);
            fXml.AddAttributeN("ab_house", person.RaAbHouse);
            fXml.AddAttributeN("build", person.RaBuild);
            fXml.AddAttributeN("ab_build", person.RaAbBuild);
            fXml.AddAttributeN("flat", person.RaApartment);
            fXml.AddAttributeN("ab_flat", person.RaAbApartment);
            fXml.AddAttributeN("non_struct", person.RaNonStruct);

            fXml.CloseNode("RegAddress");
          }

          // Адрес фактического проживания
          if (person.AaId.NotNullOrEmpty())
          {
            // Uses the same attribute names as RegAddress, so both address nodes can be read by
            // one routine.
            fXml.OpenNode("ActualAddress");
            fXml.AddAttributeN("id", person.AaId.Value.ToString().XToLowerInvariant());
            fXml.AddAttributeN("kladr_code", person.AaKladrCode);
            fXml.AddAttributeN("addr_type", (int)person.AaAddressType);
            fXml.AddAttributeN("post_index", person.AaZipCode);

            ExportCountryAsAttribute("c_", person.AaCountryId);
            ExportRegionAsAttribute("r_", person.AaRegionId);
            fXml.AddAttributeN("area", person.AaArea);
            fXml.AddAttributeN("ab_area", person.AaAbArea);
            fXml.AddAttributeN("city", person.AaCity);
            fXml.AddAttributeN("ab_city", person.AaAbCity);
            fXml.AddAttributeN("point", person.AaLocality);
            fXml.AddAttributeN("ab_point", person.AaAbLocality);
            fXml.AddAttributeN("street", person.AaStreet);
            fXml.AddAttributeN("ab_street", person.AaAbStreet);
            fXml.AddAttributeN("house", person.AaHouse);
            fXml.AddAttributeN("ab_house", person.AaAbHouse);
            fXml.AddAttributeN("build", person.AaBuild);
            fXml.AddAttributeN("ab_build", person.AaAbBuild);
            fXml.AddAttributeN("flat", person.AaApartment);
            fXml.AddAttributeN("ab_flat", person.AaAbApartment);
            fXml.AddAttributeN("non_struct", person.AaNonStruct);

            fXml.CloseNode("ActualAddress");
          }

          // Passport and both addresses are optional child nodes, each written only when its id is
          // set.
          fXml.CloseNode("PfrPerson");
        }


        // Данные корневой записи
        fXml.OpenNode("Data");
        // The exporter writes the record's own data inside Data, after the person node.
        exporter.RawExportSubDoc(fXml, root);
        fXml.CloseNode("Data");


        // Every PfrSubDoc opened above is closed here on each pass that was not skipped.
        fXml.CloseNode("PfrSubDoc");
      }
    }

    /// <summary>
    /// Выгрузка страны в виде атрибутов
    /// </summary>
    /// <param name="aNamePrefix">Префиск имени атрибута</param>
    /// <param name="aID">Код страны из справочника. Если NULL - не выгружается</param>
    protected void ExportCountryAsAttribute(string aNamePrefix, int? aID)
    {
      // A missing id produces no attributes at all, not even prefix id.
      if (aID.IsNullOrEmpty())
      {
        return;
      }

      // The id is written even when the dictionary has no entry for it; code and name then are
      // omitted.
      fXml.AddAttribute(aNamePrefix + "id", aID.Value);

      // For prefix "ctz_" this yields ctz_id, ctz_code and ctz_name.
      CountryDictItem country = CountriesDict.GetByID(aID.Value);
      if (country != null)
      {
        fXml.AddAttribute(aNamePrefix + "code", country.NumberCode);
        fXml.AddAttribute(aNamePrefix + "name", country.ShortName);
      }
    }

    /// <summary>
    /// Выгрузка региона в виде атрибутов
    /// </summary>
    /// <param name="aNamePrefix">Префиск имени атрибута</param>
    /// <param name="aID">ID региона из справочника. Если NULL - не выгружается</param>
    protected void ExportRegionAsAttribute(string aNamePrefix, int? aID)
    {
      // Same rules as for countries: no id, no attributes; unknown id, only the id.
      if (aID.IsNullOrEmpty())
      {
        return;
      }

      fXml.AddAttribute(aNamePrefix + "id", aID.Value);

      var region = RegionsDict.GetByID(aID.Value);
      if (region != null)
      {
        fXml.AddAttribute(aNamePrefix + "code", region.Code);
        fXml.AddAttribute(aNamePrefix + "name", region.ShortName);
      }
    }

    /// <summary>
    /// Вернуть исключение выхода из обработки формата выгрузки ПФР - пользователь отменил выгрузку.
    /// Метод правильно инициилизирует исключительную ситуацию, в результате чего устанавливается трассировка
    /// Для исключительной ситуации
    /// </summary>
    /// <returns>Исключительная ситуация, которую можно перехватить в основном алгоритме ЕО ПФР</returns>
    protected PfrRawExportUserBreakException UserBreak()
    {
      // The exception is only created here; callers throw it so that RawExport can catch it and
      // end the export.
      return new PfrRawExportUserBreakException();
    }
  }
}
