/*
 * Writes values straight into an open standard report through a document manager resolved from the
 * Unity container. CreateFromReportID looks up the report's containers and the manager. Callers
 * then clear or add sheet blocks, set values at screen sheet and row indexes, and finish with
 * RefreshInDocument. Numeric values are converted with StableToString and passed on as strings.
 */
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Module.Interface;
using CommonServiceLocator;
using Unity;
using System;
using System.Xml.Linq;

namespace DrasaVex.Client.Main.Export.Cells
{
  public class StdReportDirectStorage
  {
    private string fReportID;

    private IB2KeyBindingContainer fCells;
    private IB2DynamicContainer fDyn;

    private IB2DocumentManager fMan;

    //-
    //-
    //-
    public static StdReportDirectStorage CreateFromReportID(Guid aReportID)
    {
      var incfg = new StdReportDirectStorage();
      incfg.InitFromExportingReportID(aReportID);
      return incfg;
    }
    private StdReportDirectStorage()
    {
    }

    //-
    //- Methods:
    //-
    private void InitFromExportingReportID(Guid aReportID)
    {
      // The report ID goes as its default Guid string to the loader and to every manager call.
      var rid = aReportID.ToString();
      var loader = ExternalRefs.GetReportLoader();

      fReportID = aReportID.ToString();
      fCells = loader.GetKeyBindingContainer(rid);
      fDyn = loader.GetDynamicContainer();
      // The manager comes from the global service locator, so a Unity container must be registered
      // before this runs.
      fMan = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IB2DocumentManager>();
    }
    /// <summary>
    /// Indexes are screen indexes and default to 0 for both sheet and row.
    /// </summary>
    private void IntSetDynValue(string aTemplateKey, string aValue, int aSheetScreenIndex = 0, int aRowScreenIndex = 0)
    {
      //- Vse uz musi byt pripraveno, tabulky pridane, smazane, co jsou treba.
      fMan.SetDynamicValue(fReportID, aTemplateKey, aValue, aSheetScreenIndex, aRowScreenIndex);
    }

    public void ClearSheetsBlock(int aSheet)
    {
      //- Ciste jen pro standardni sestavy!
      var tmpkey = aSheet.ToNumCode(2) + "0000000000";
      // The group key is the sheet number coded by ToNumCode with width 2, followed by ten zeros;
      // AddSheet builds the same form.
      fMan.ClearGroupPart(fReportID, tmpkey);
    }

    public int AddSheet(int aSheet)
    {
      //- Ciste jen pro standardni sestavy!
      var tmpkey = aSheet.ToNumCode(2) + "0000000000";
      int sheetind = 0;
      // The manager reports the new sheet's index through the out parameter, and that index is
      // returned.
      fMan.AddSheet(fReportID, tmpkey, out sheetind);
      return sheetind;
    }

    /// <summary>
    /// Provest explicitni promitnuti (pres viewmodel a bindingy) do dokumentu.
    /// Je uplne nutne in-the-end udelat! (data nejsou primo navazana na dokument).
    /// </summary>
    public void RefreshInDocument()
    {
      fMan.RefreshDocumentData(fReportID);
    }

    //-
    //- SetValue:
    //-
    public void SetValue(string aKey, string aValue, int aSheetIndex = 0, int aRowIndex = 0)
    {
      IntSetDynValue(aKey, aValue, aSheetIndex, aRowIndex);
    }
    public void SetValue(string aKey, int aValue, int aSheetIndex = 0, int aRowIndex = 0)
    {
      // The numeric overloads differ only in the StableToString conversion; how a null value
      // converts depends on that extension.
      IntSetDynValue(aKey, aValue.StableToString(), aSheetIndex, aRowIndex);
    }
    public void SetValue(string aKey, int? aValue, int aSheetIndex = 0, int aRowIndex = 0)
    {
      IntSetDynValue(aKey, aValue.StableToString(), aSheetIndex, aRowIndex);
    }
    public void SetValue(string aKey, decimal aValue, int aSheetIndex = 0, int aRowIndex = 0)
    {
      IntSetDynValue(aKey, aValue.StableToString(), aSheetIndex, aRowIndex);
    }
    public void SetValue(string aKey, decimal? aValue, int aSheetIndex = 0, int aRowIndex = 0)
    {
      IntSetDynValue(aKey, aValue.StableToString(), aSheetIndex, aRowIndex);
    }

    private string CorrectDynamicKey(string aKey, int aSheetIndex)
    {
      // Null, empty and keys shorter than 4 characters are returned unchanged.
      if (aKey.IsNullOrEmpty())
        return aKey;
      if (aKey.Length < 4)
        return aKey;
      if (aKey[2] == 'N' && aKey[3] == 'N')   // uz offset je OK
        return aKey;
      // Characters 2 and 3 become NN; for example, AB12CDE becomes ABNNCDE.
      return aKey.Left(2) + "NN" + aKey.Substring(4);
    }
    private string CorrectDynamicKey(string aKey, int aSheetIndex, int aRowIndex)
    {
      if (aKey.IsNullOrEmpty())
        return aKey;
      if (aKey.Length < 10)
        return aKey;
      if (aKey[2] == 'N' && aKey[3] == 'N' && aKey[7] == 'X' && aKey[8] == 'X' && aKey[9] == 'X')
        return aKey;
      // Characters 2–3 become NN and 7–9 become XXX; for example, AB12CDE345FG becomes
      // ABNNCDEXXXFG. Keys already in that form and keys shorter than 10 characters are returned
      // as they are.
      return aKey.Left(2) + "NN" + aKey.Substring(4, 3) + "XXX" + aKey.Substring(10);
    }
  }
}
