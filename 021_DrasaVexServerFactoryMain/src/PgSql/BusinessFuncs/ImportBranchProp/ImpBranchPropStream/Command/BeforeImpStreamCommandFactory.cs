/*
 * Builds, for one tax payer, a list of editable stream rows from the report streams that payer
 * sends whose stream type code is 0. Execute runs the query inside the shared B2PgDbContext
 * manager and copies each stream's fields into a new ImpBranchPropStreamEdit. It marks every item
 * as a stored child and returns the filled list through cmd.Result.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Principal;
using Csla;

using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Core;
using Csla.Rules;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.PgSql.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Command
{

  public class BeforeImpStreamCommandFactory : Csla.Server.ObjectFactory
  {
    #region Методы

    public DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Command.BeforeImpStreamCommand Execute(DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Command.BeforeImpStreamCommand cmd)
    {
      ImpBranchPropStreamEditList result = new ImpBranchPropStreamEditList();
      using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
      {           
        // The Include calls load the stream type, both receivers and the tax payer with its
        // subject in the same query, so the reads in the loop below need no further trips to the
        // database.
        var list = ctx.DbContext.B2NReportStream
          .Include(rs => rs.B2NReportStreamType)
          .Include(rs => rs.Receiver)
          .Include(rs => rs.Receiver2)
          .Include(rs => rs.B2NTaxPayer.B2NSubject)
          .Where(s => s.SenderId == cmd.TaxPayerId && s.B2NReportStreamType.Code == 0);
        // Enumerating the query runs it here, inside the using block, so the loop has to stay
        // within it. Receiver and B2NTaxPayer.TaxPayerType are read without null checks, so each
        // matching stream needs both.
        foreach (B2NReportStream reportStream in list)
        {
          var item = new ImpBranchPropStreamEdit();
          LoadProperty(item, ImpBranchPropStreamEdit.NewBranchKppProperty, reportStream.Kpp);
          LoadProperty(item, ImpBranchPropStreamEdit.NewReceiverCodeProperty, reportStream.Receiver.Code);
          // Receiver2 is optional: when it or its code is null, the property gets an empty string
          // instead of null.
          string rbl = string.Empty;
          if ((reportStream.Receiver2 != null) && (reportStream.Receiver2.Code != null))
          {
            rbl = reportStream.Receiver2.Code;
          }
          LoadProperty(item, ImpBranchPropStreamEdit.ReceiverByLocationProperty, rbl);
          LoadProperty(item, ImpBranchPropStreamEdit.CheckedProperty, false);
          LoadProperty(item, ImpBranchPropStreamEdit.ActionProperty, ScatterStreamAction.ActionAssign);
          LoadProperty(item, ImpBranchPropStreamEdit.ReportStreamNameProperty, reportStream.Name);
          LoadProperty(item, ImpBranchPropStreamEdit.OktmoStreamProperty, reportStream.Oktmo);
          LoadProperty(item, ImpBranchPropStreamEdit.ReportStreamIdProperty, reportStream.Id);
          LoadProperty(item, ImpBranchPropStreamEdit.TaxPayerIdStreamProperty, reportStream.B2NTaxPayer.Id);
          LoadProperty(item, ImpBranchPropStreamEdit.TaxPayerTypeStreamProperty, 
            (TaxPayerTypeEnum)reportStream.B2NTaxPayer.TaxPayerType.Value);
          // Flagging items old and child makes the list treat them as already stored rows, with
          // IsNew false, rather than as new rows to insert.
          MarkOld(item);
          MarkAsChild(item);
          result.Add(item);
        }
      }
      cmd.Result = result;
      return cmd;
    }

    #endregion Методы
  }
}
