/*
 * Serves as the base for UT_UVKNRSD exchange files. It registers the schema versions with their
 * validity date ranges, all validated by Schematron, and makes file identifiers unique by
 * appending the current date and a new GUID.
 */
using System;
using System.Xml.Serialization;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD
{
  /// <summary>
  /// Базовый класс для КУВД типа UT_UVKNRSD
  /// Содержит общие реквизиты и методы для всех версий КУВД
  /// </summary>
  public abstract class FileStringerUT_UVKNRSD : FileStringer
  {
    protected override void initFormatsInfo()
    {
      // The newest format has a null end date, so it has no upper bound. The older two have ranges
      // that follow on one after another.
      addFormatInfo("UT_UVKNRSD_1_531_00_05_05_01.xsd", "UT_UVKNRSD", "5.05", utilsNonXML.getDate("01.01.2024"), null, false, SchemaCheckMethod.Schematron);
      addFormatInfo("UT_UVKNRSD_1_531_00_05_04_01.xsd", "UT_UVKNRSD", "5.04", utilsNonXML.getDate("26.11.2019"), utilsNonXML.getDate("31.12.2023"), false, SchemaCheckMethod.Schematron);
      addFormatInfo("UT_UVKNRSD_1_531_00_05_03_01.xsd", "UT_UVKNRSD", "5.03", utilsNonXML.getDate("25.08.2018"), utilsNonXML.getDate("25.11.2019"), false, SchemaCheckMethod.Schematron);
    }

    protected override string createFileID()
    {
      // The base identifier gets an underscore, today's local date as eight digits, another
      // underscore and a fresh GUID. Two calls on the same day therefore still give different
      // identifiers.
      return base.createFileID() + '_' + DateTime.Today.ToString("yyyyMMdd") + '_' + Guid.NewGuid();
    }
  }
}
