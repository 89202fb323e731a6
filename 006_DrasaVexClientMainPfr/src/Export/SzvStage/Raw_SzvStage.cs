/*
 * Writes one 2017 SZV-STAZH record in raw XML form. The personal and correction fields become
 * attributes of the node the caller has already opened. These are followed by a NonState child for
 * each NPF period and a Stage child for each stage period, with Lhota children nested inside each
 * Stage. Flags are written as "1" or "0", and dates use the year-month-day format.
 */
using System;
using DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Xml;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Export.Cells;

namespace DrasaVex.Client.Main.Pfr.Export.SzvStage
{
internal static class Raw_SzvStage
{
    public static void RawExportSubDoc_SzvStage_2017(XmlFormer aXml, ISDRootRecord aRecord)
    {
      // The record must be the 2017 RootRec; the cast gives null for any other type.
      var aRec = aRecord as RootRec;

      aXml.AddAttributeN("type", "szv-stage-2017");
      aXml.AddAttributeN("Surname", aRec.Surname);
      aXml.AddAttributeN("Name", aRec.Name);
      aXml.AddAttributeN("Patronymic", aRec.Patronymic);
      aXml.AddAttributeN("PfrNumber", aRec.Snils);
      // The correction type goes through the shared raw-code conversion in PfrExportUtils.
      aXml.AddAttributeN("DataType", PfrExportUtils.PfrCorrTypeToRawCode(aRec.CorrType));
      aXml.AddAttributeN("CorrYear", new int?(aRec.CorrYear));
      // Written from IsDismiss1231 as "1" or "0".
      aXml.AddAttributeN("IsDismissal", aRec.IsDismiss1231 ? "1" : "0");
      aXml.AddAttributeN("MakeupDate", aRec.MakeupDate, XmlDateFormat.YmdDefis);
      aXml.AddAttributeN("PensionChargesMain", aRec.PensionMainCharges ? "1" : "0");
      // No, Yes and Absent map to 0, 1 and 2; any other value writes no PensionChargesAdd
      // attribute.
      switch (aRec.PensionAddCharges) {
      case EnYesNoAbsent.No:
        aXml.AddAttributeN("PensionChargesAdd", "0");
        break;
      case EnYesNoAbsent.Yes:
        aXml.AddAttributeN("PensionChargesAdd", "1");
        break;
      case EnYesNoAbsent.Absent:
        aXml.AddAttributeN("PensionChargesAdd", "2");
        break;
      }
      
      // NPF periods are written in list order, each as its own NonState element with its dates and
      // paid flag.
      foreach (var iNpf in aRec.NpfRecs)
      {
          aXml.OpenNode("NonState");
          
          aXml.AddAttributeN("DateBeg", iNpf.BegDate, XmlDateFormat.YmdDefis);
          aXml.AddAttributeN("DateEnd", iNpf.EndDate, XmlDateFormat.YmdDefis);
          aXml.AddAttributeN("IsPayed", new bool?(iNpf.IsPayed), XmlBoolFormat.B10);

          aXml.CloseNode("NonState");
      }

      foreach (var iStage in aRec.StageRecs)
      {
          aXml.OpenNode("Stage");

          aXml.AddAttributeN("BegDate", iStage.BegDate, XmlDateFormat.YmdDefis);
          aXml.AddAttributeN("EndDate", iStage.EndDate, XmlDateFormat.YmdDefis);

          // Lhota records belong to their stage and are nested inside its Stage element, in list
          // order, before that element closes.
          foreach (var iLhota in iStage.LhotaRecs)
          {
              aXml.OpenNode("Lhota");

              aXml.AddAttributeN("TerrCond", iLhota.TerrCond);
              aXml.AddAttributeN("TerrFactor", iLhota.TerrFactor);
              aXml.AddAttributeN("SpecCond", iLhota.SpecCond);
              aXml.AddAttributeN("ListPos", iLhota.ListPos);
              aXml.AddAttributeN("StageCalc", iLhota.StageCond);
              aXml.AddAttributeN("StageAdd", iLhota.StageAdd);
              aXml.AddAttributeN("StageCalcMonths", iLhota.StageMonths);
              aXml.AddAttributeN("StageCalcDays", iLhota.StageDays);
              aXml.AddAttributeN("StageCalcHours", iLhota.StageHours);
              aXml.AddAttributeN("StageCalcMins", iLhota.StageMins);
              aXml.AddAttributeN("EarlyCond", iLhota.EarlyCond);
              aXml.AddAttributeN("EarlyRate", iLhota.EarlyRate);
              aXml.AddAttributeN("EarlyJumps", iLhota.EarlyJumps);
              aXml.AddAttributeN("EarlyDescents", iLhota.EarlyDescents);
              aXml.AddAttributeN("EarlyMonths", iLhota.EarlyMonths);
              aXml.AddAttributeN("EarlyDays", iLhota.EarlyDays);
              aXml.AddAttributeN("EarlyHours", iLhota.EarlyHours);
              aXml.AddAttributeN("EarlyMins", iLhota.EarlyMins);

              aXml.CloseNode("Lhota");
          }

          aXml.CloseNode("Stage");
      }
    }
}
}
