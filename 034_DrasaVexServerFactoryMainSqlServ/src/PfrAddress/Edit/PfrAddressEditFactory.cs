using System;
using System.Data.SqlClient;
using System.Linq;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.PfrAddress.Edit;
using DrasaVex.CoreLib;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using Csla;
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.PfrAddress.Edit
{
  public class PfrAddressEditFactory : OiEditObjectFactory<Domain.PfrAddress.Edit.PfrAddressEdit>
  {
    /// <summary>
    /// Получение объекта по ID
    /// </summary>
    /// <param name="aID">Идентификатор объекта, который надо загрузить</param>
    /// <returns>Текущий экземпляр объекта с загруженными данными</returns>
    [RunLocal]
    public PfrAddressEdit Fetch(Guid aID)
    {
      B2NPfrAddress lDto;//объект для хранения загруженных данных
      using (var lCtx = ServerUtils.GetDbManager())//получаем DB-контекст
      {//создаём запрос на выборку. Метод FirstOrDefault - гарантирует то, что данные будут выгружены из базы
        // Returns null when no address has this Id; LoadFromDto then passes the null on to the
        // caller.
        lDto = lCtx.DbContext.B2NPfrAddress.FirstOrDefault(x => x.Id == aID);
      }
      return LoadFromDto(lDto);//загружаем результат запроса в экземпляр объекта
    }
    //создание объекта из DTO 
    [RunLocal]
    public PfrAddressEdit Fetch(B2NPfrAddress aDto)
    {
      return LoadFromDto(aDto);//загружаем результат запроса в экземпляр объекта
    }

    /// <summary>
    /// Обновление объекта
    /// </summary>
    /// <param name="aObj">Объект, к которому применяются изменения</param>
    [RunLocal]
    public PfrAddressEdit Update(PfrAddressEdit aObj)
    {
      // The new-or-existing state of the object picks InsertObject or UpdateObject.
      return PerformStandardUpdate(aObj, InsertObject, UpdateObject, null);
    }

    public PfrAddressEdit LoadFromDto(B2NPfrAddress aDto)
    {
      // A missing DTO gives null, not an empty object.
      if (aDto == null) return null;
      var lLoadObj = new PfrAddressEdit();
      LoadProperty(lLoadObj, PfrAddressEdit.IdProperty, aDto.Id);
      LoadProperty(lLoadObj, PfrAddressEdit.AddressTypeProperty, (PfrAddressType)aDto.AddressType);
      LoadProperty(lLoadObj, PfrAddressEdit.KladrCodeProperty, aDto.KladrCode);
      LoadProperty(lLoadObj, PfrAddressEdit.CountryIdProperty, aDto.CountryId);
      LoadProperty(lLoadObj, PfrAddressEdit.ZipCodeProperty, aDto.ZipCode);
      LoadProperty(lLoadObj, PfrAddressEdit.RegionIdProperty, aDto.RegionId);
      LoadProperty(lLoadObj, PfrAddressEdit.AreaProperty, aDto.Area);
      LoadProperty(lLoadObj, PfrAddressEdit.CityProperty, aDto.City);
      LoadProperty(lLoadObj, PfrAddressEdit.LocalityProperty, aDto.Locality);
      LoadProperty(lLoadObj, PfrAddressEdit.StreetProperty, aDto.Street);
      LoadProperty(lLoadObj, PfrAddressEdit.HouseProperty, aDto.House);
      LoadProperty(lLoadObj, PfrAddressEdit.BuildProperty, aDto.Build);
      LoadProperty(lLoadObj, PfrAddressEdit.ApartmentProperty, aDto.Apartment);
      LoadProperty(lLoadObj, PfrAddressEdit.AbAreaProperty, aDto.AbArea);
      LoadProperty(lLoadObj, PfrAddressEdit.AbCityProperty, aDto.AbCity);
      LoadProperty(lLoadObj, PfrAddressEdit.AbLocalityProperty, aDto.AbLocality);
      LoadProperty(lLoadObj, PfrAddressEdit.AbStreetProperty, aDto.AbStreet);
      LoadProperty(lLoadObj, PfrAddressEdit.AbHouseProperty, aDto.AbHouse);
      LoadProperty(lLoadObj, PfrAddressEdit.AbBuildProperty, aDto.AbBuild);
      LoadProperty(lLoadObj, PfrAddressEdit.AbApartmentProperty, aDto.AbApartment);
      LoadProperty(lLoadObj, PfrAddressEdit.NonStructProperty, aDto.NonStruct);
      // Marks the object as already stored, so the next save through Update goes to UpdateObject
      // and not InsertObject.
      MarkOld(lLoadObj);
      return lLoadObj;
    }

    /// <summary>
    /// Заполнение параметров процедуры
    /// </summary>
    /// <param name="aCmd">Команда sql</param>
    /// <param name="aObj">Объект для вытаскивания параметров</param>
    private void FillProcedureParams(SqlCommand aCmd, PfrAddressEdit aObj)
    {
      // These parameter names must match the parameters of both CreatePfrAddress and
      // UpdatePfrAddress, since both procedures are filled by this one method.
      ServerUtils.AddParam(aCmd, "@ID", aObj.Id);
      // The enum goes to the procedure as its int value; LoadFromDto casts the stored int back to
      // PfrAddressType.
      ServerUtils.AddParam(aCmd, "@ADDRESS_TYPE", (int)aObj.AddressType);
      ServerUtils.AddParam(aCmd, "@KLADR_CODE", aObj.KladrCode);
      // A zero country or region id is sent as NULL rather than as the value 0.
      ServerUtils.AddParam(aCmd, "@COUNTRY_ID", aObj.CountryId, SqlCmdParamOptions.ConvertZeroToNull);
      ServerUtils.AddParam(aCmd, "@ZIP_CODE", aObj.ZipCode);
      ServerUtils.AddParam(aCmd, "@REGION_ID", aObj.RegionId, SqlCmdParamOptions.ConvertZeroToNull);
      ServerUtils.AddParam(aCmd, "@AREA", aObj.Area);
      ServerUtils.AddParam(aCmd, "@CITY", aObj.City);
      ServerUtils.AddParam(aCmd, "@LOCALITY", aObj.Locality);
      ServerUtils.AddParam(aCmd, "@STREET", aObj.Street);
      ServerUtils.AddParam(aCmd, "@HOUSE", aObj.House);
      ServerUtils.AddParam(aCmd, "@BUILD", aObj.Build);
      ServerUtils.AddParam(aCmd, "@APARTMENT", aObj.Apartment);
      ServerUtils.AddParam(aCmd, "@AB_AREA", aObj.AbArea);
      ServerUtils.AddParam(aCmd, "@AB_CITY", aObj.AbCity);
      ServerUtils.AddParam(aCmd, "@AB_LOCALITY", aObj.AbLocality);
      ServerUtils.AddParam(aCmd, "@AB_STREET", aObj.AbStreet);
      ServerUtils.AddParam(aCmd, "@AB_HOUSE", aObj.AbHouse);
      ServerUtils.AddParam(aCmd, "@AB_BUILD", aObj.AbBuild);
      ServerUtils.AddParam(aCmd, "@AB_APARTMENT", aObj.AbApartment);
      ServerUtils.AddParam(aCmd, "@NON_STRUCT", aObj.NonStruct);
    }

    //метод обновления объекта
    private void UpdateObject(PfrAddressEdit aObj)
    {
      //получаем транзакцию и открываем процедуру для изменения строки в базе данных
      using (var lTranMgr = ServerUtils.GetTranManager())
      {
        using (var lCmd = ServerUtils.OpenStoredProcedure(lTranMgr, "UpdatePfrAddress"))
        {
          FillProcedureParams(lCmd, aObj);//заполняем параметры процедуры
          lCmd.ExecuteNonQuery();          //выполняем
          // The commit follows ExecuteNonQuery, so it is reached only after the procedure call has
          // returned without throwing.
          lTranMgr.Commit();                //коммитим транзакцию
        }
      }
    }

    //метод создания объекта
    private void InsertObject(PfrAddressEdit aObj)
    {
      // A new object with an empty Id gets a fresh Guid here, before the parameters are filled, so
      // @ID carries it and the caller's object keeps the same key as the stored row.
      if (Stuff.IsEmpty(aObj.Id)) aObj.Id = Guid.NewGuid();
      //получаем транзакцию и открываем процедуру для создания строки в базе данных
      using (var lTranMgr = ServerUtils.GetTranManager())
      {
        using (var lCmd = ServerUtils.OpenStoredProcedure(lTranMgr, "CreatePfrAddress"))
        {
          FillProcedureParams(lCmd, aObj);//заполняем параметры процедуры
          lCmd.ExecuteNonQuery();                                //выполняем
          lTranMgr.Commit();                                     //коммитим транзакцию
        }
      }
    }
  }
}
