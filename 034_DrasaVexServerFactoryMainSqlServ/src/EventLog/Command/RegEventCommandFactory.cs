/*
 * Writes one event log record that describes who raised an event, from where and on which
 * document. The user id is resolved to a display name, and an optional document id is expanded
 * into four id and name pairs: document, report period, report stream and taxpayer. The record's
 * ObjectId1 holds the document id, which is the value GetEventListCommandFactory filters on. The
 * record is saved at once and the command is returned unchanged.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using Csla.Server.Hosts;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.EventLog;
using DrasaVex.Domain.EventLog.Command;
using DrasaVex.Domain.EventLog.Event;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.TaxPayer.Info;
namespace DrasaVex.Server.Factory.Main.SqlServer.EventLog.Command
{
    /// <summary>
    /// Серверная фабрика для работы с событиями - процедура регистрации
    /// </summary>
    public class RegEventCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Выполнить команду
        /// </summary>
        /// <param name="cmd">Команда</param>
        /// <returns>Команда с данными</returns>
        [RunLocal]
        public RegEventCommand Execute(RegEventCommand cmd)
        {
            using(var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var obj = new B2NEventLog();
                // The id is generated here, so every call inserts a new row and never updates an
                // existing one.
                obj.Id = Guid.NewGuid();
                obj.EventType = (short)cmd.EventType;
                obj.HostInfo = cmd.EventHost;
                obj.UserId = cmd.EventUser;
                if (cmd.EventUser != null)
                {
                    var user = ctx.DbContext.B2NUser.FirstOrDefault(f => f.Id == cmd.EventUser.Value);
                    if (user != null)
                    {
                        // If last, first and patronymic names are all empty, this gives a string
                        // of two spaces. The whitespace check below then falls back to the login
                        // name.
                        obj.UserName = user.LastName + " " + user.FirstName + " " + user.PatrName;
                        if (string.IsNullOrWhiteSpace(obj.UserName)) obj.UserName = user.UserName;
                    }
                }
                // Local server time, not UTC. GetEventListCommandFactory compares its date filters
                // against this value.
                obj.EventTime = DateTime.Now;
                if (cmd.EventDoc != null)
                {
                    var doc = DocumentLightInfo.GetDocument(cmd.EventDoc.Value);
                    // If the document cannot be found, the object fields stay empty and the event
                    // is still saved.
                    if (doc != null)
                    {
                        obj.ObjectId1 = doc.Id;
                        obj.ObjectId2 = doc.PeriodId;
                        obj.ObjectId3 = doc.ReportStreamId;
                        obj.ObjectId4 = doc.TaxPayerId;
                        obj.ObjectName1 = doc.GetDocumentName() + ", номер " + doc.DocNumber;
                        obj.ObjectName2 = ReportPeriodInfo.GetById(doc.PeriodId).PeriodFullName;
                        obj.ObjectName3 = ReportStreamInfo.GetReportStream(doc.ReportStreamId).ReportStreamName;
                        obj.ObjectName4 = TaxPayerInfo.GetById(doc.TaxPayerId).GetTaxPayerLabel();
                    }
                }
                obj.OthersInfo = cmd.OthersInfo;
                ctx.DbContext.B2NEventLog.Add(obj);
                // Saves only the single entity added above.
                ctx.DbContext.SaveChanges();
            }
            return cmd;
        }
    }
}
