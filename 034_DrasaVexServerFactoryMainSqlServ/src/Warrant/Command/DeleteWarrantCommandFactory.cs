using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Warrant.Command;
using System.Linq;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.Warrant.Command
{
    /// <summary>
    /// Deletes a power of attorney with its parties, places and powers, then picks which remaining
    /// one in the same group becomes active.
    /// </summary>
    public class DeleteWarrantCommandFactory : ObjectFactory
    {
        [RunLocal]
        public DeleteWarrantCommand Execute(DeleteWarrantCommand obj)
        {
            using (DbContextManager<B2SqlDbContext> ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                B2NWarrant warrant = ctx.DbContext.B2NWarrant.FirstOrDefault(f => f.Id == obj.WarrantId);
                // An unknown id does nothing.
                if (warrant != null)
                {
                    // The grouping keys are saved before removal, to find sibling records
                    // afterwards.
                    Guid subjectId = warrant.SubjectId;
                    Guid? originSubjectId = warrant.OriginSubjectId;
                    Guid? employeeId = warrant.EmployeeId;
                    byte cType = warrant.ContoraType;

                    //Ищем в верентах субъекты
                    var subjId = new List<Guid>
                    {
                        warrant.LAgentSubjectId ?? Guid.Empty,
                        warrant.NAgentSubjectId ?? Guid.Empty,
                        warrant.PrincipalLegalId ?? Guid.Empty,
                        warrant.PrincipalPrivateId ?? Guid.Empty,
                        warrant.LWitnessSubjectId ?? Guid.Empty,
                        warrant.NWitnessSubjectId ?? Guid.Empty,
                        warrant.RepresentLegalId ?? Guid.Empty,
                        warrant.RepresentPrivateId ?? Guid.Empty
                    };

                    //нашли все субъекты по ид
                    var subj = ctx.DbContext.B2NWrntSubject.Where(item => subjId.Contains(item.Id));

                    //удалили субъекты
                    ctx.DbContext.B2NWrntSubject.RemoveRange(subj);

                    //получаем потенциальные полномочия под удаление
                    var listPowerPlace = ctx.DbContext.B2NWrntPowerPlace
                        .Where(w => w.WarrantId == obj.WarrantId).ToList();
                    // Each place's powers are removed before the places themselves.
                    foreach (B2NWrntPowerPlace place1 in listPowerPlace)
                    {
                        var delPower = ctx.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == place1.Id);
                        ctx.DbContext.B2NWrntPower.RemoveRange(delPower);
                    }

                    ctx.DbContext.B2NWrntPowerPlace.RemoveRange(listPowerPlace);

                    ctx.DbContext.B2NWarrant.Remove(warrant);
                    // The first save removes the record, so the queries below no longer see it.
                    ctx.DbContext.SaveChanges();

                    // Deactivates every active record in the group: same subject, origin and
                    // contora type, and either no employee or the same employee.
                    var warrants = ctx.DbContext.B2NWarrant.Where(w =>
                        w.IsActive == true && w.SubjectId == subjectId && w.OriginSubjectId == originSubjectId &&
                        (!w.EmployeeId.HasValue || w.EmployeeId == employeeId) && w.ContoraType == cType);

                    foreach (B2NWarrant war in warrants)
                    {
                        war.IsActive = false;
                    }

                    //Пробуем искать макс дату по фильтру выше
                    var maxDate = (ctx.DbContext.B2NWarrant.Where(w =>
                        w.SubjectId == subjectId && w.OriginSubjectId == originSubjectId &&
                        (!w.EmployeeId.HasValue || w.EmployeeId == employeeId) && w.ContoraType == cType)
                        .Max(m => m.DateBegin));

                    //Искать по максу, если вообще лайв - значит может быть поиск по старому EmpoyeeId оригинального удаленного варранта, то есть
                    //по варрантам с одинаковыми макс датами (одинаковыми датами бегина)
                    //(по факту если Empl 1, и 2 варранта в истории одного эмпола с одинаковой датой, осаблял последний, то у него при удалении 
                    //остается bool(0) потому что поиск id=0) ничего не вернет, нужно чтобы новый варрант назначался в аналогичных случаях такого пересечения мне - выбираю 1-ый в списке
                    var max = ctx.DbContext.B2NWarrant.FirstOrDefault(f => f.DateBegin == maxDate && f.SubjectId == subjectId &&
                    f.OriginSubjectId == originSubjectId && f.ContoraType == cType && (!f.EmployeeId.HasValue || f.EmployeeId == employeeId));

                    if (max != null)
                    {
                        max.IsActive = true;
                    }

                    // A second save, separate from the deletion above.
                    ctx.DbContext.SaveChanges();
                }
            }
            return obj;
        }
    }
}
