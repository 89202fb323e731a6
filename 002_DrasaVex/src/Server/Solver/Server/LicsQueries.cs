using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Server.Solver.Gears;
using DrasaVex.Solver.LicsCommon;

namespace DrasaVex.Server.Solver.Server
{
    // ---------------------------
    // Клиентские запросы к ActionSink - Queries & Commands
    // ---------------------------
    internal static class LicsQueries
    {

        // Запрос 
        public static List<SolvRecord> GetAllLics(bool aIncludeBad)
        {
            // Доступ к базовой сущности лиц. соглашений
            GearsPlane vGears = GearsGlobal.Plane;

            // Список всех лиц. соглашений, выход
            var vR = new List<SolvRecord>();

            // Получаем в выходной список список верных лиц. соглашений
            foreach (License vL in vGears.Lics.AllLics)
                vR.Add(vL.ToSolvRec());

            // добавляем неверные по требованию
            if (aIncludeBad)
                foreach (License vL in vGears.Lics.BadLics)
                    vR.Add(vL.ToSolvRec());

            // Выход
            return vR;
        } // GetAllLics

        // Проверка лицензии
        public static SolvRecord ValidateLic(SolvRecord aLic)
        {
            // The record is validated through a License object and returned as a new record, so
            // the caller receives the validation result rather than its own input.
            License vLic = new License(aLic);
            GearsEngine.ValidateLicOnUserImport(vLic);
            return vLic.ToSolvRec();
        } // ValidateLic


        // Добавление лиц. соглашения
        public static Int32 AddLics(List<SolvRecord> aLics)
        {
            // Список проверенных лицензий
            var vValidLics = new List<SolvRecord>();

            // Проверяем, 
            // добавляя нормальную проверенную лицензию в список
            foreach (SolvRecord vLicRec in aLics)
            {
                // если у лицензии нет идентификатора, его нужно создать
                if (vLicRec.ID.IsEmpty())
                    vLicRec.ID = Guid.NewGuid();

                // Создание объекта лицензии
                License vLic = new License(vLicRec);

                // Проверяем
                GearsEngine.ValidateLicOnDBSaving(vLic);

                // Запоминаем верную лицензию
                vValidLics.Add(vLic.ToSolvRec());
            } // foreach

            // Добавляем в БД проверенные лицензии
            {
                // Количество добавленных записей
                int vAddedCount = 0;

                // An empty input skips the database call and returns 0, but the plane is still
                // invalidated.
                if (vValidLics.Count > 0)
                    vAddedCount = SolverToServerPortal.Server.AddRecords(vValidLics);

                // сбрасываем плоскость
                GearsGlobal.InvalidatePlane();

                // Выход
                return vAddedCount;
            }
        } // AddLics

        // Сброс плоскости
        public static void InvalidatePlane()
        {
            GearsGlobal.InvalidatePlane();
        } // InvalidatePlane

        // Удаление лиц. соглашений
        public static void DeleteLics(List<Guid> aLicsIDs)
        {
            SolverToServerPortal.Server.DeleteRecords(aLicsIDs);
            // Invalidated after the delete, so readers drop licenses that are already gone.
            GearsGlobal.InvalidatePlane();
        } // DeleteLics

    } // LicsQueries

} // namespace
