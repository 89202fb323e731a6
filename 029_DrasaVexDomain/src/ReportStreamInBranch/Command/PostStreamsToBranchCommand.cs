using System;
using System.Collections.Generic;
using System.Security;
using Csla;
using DrasaVex.Domain.ReportStreamInBranch.Criteria;
using DrasaVex.Domain.ReportStreamInBranch.Edit;

namespace DrasaVex.Domain.ReportStreamInBranch.Command {
  [Serializable]
#if !SILVERLIGHT && !__MOBILE__
  [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStreamInBranch.Command.PostStreamsToBranchCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
#endif
  public class PostStreamsToBranchCommand : CommandBase<PostStreamsToBranchCommand> {
    public static readonly PropertyInfo<List<string>> LogProperty = RegisterProperty<List<string>>(c => c.Log);

    public static readonly PropertyInfo<ReportStreamInBranchEditList> ReportStreamsProperty = RegisterProperty<ReportStreamInBranchEditList>(c => c.ReportStreams);

    public static bool CanExecuteCommand() {
      return true;
    }

    public static List<string> Execute(ReportStreamInBranchEditList list) {
      if (!CanExecuteCommand()) {
        throw new SecurityException("Недостаточно прав для выполнения операции.");
      }
      var tmp = new PostStreamsToBranchCommand(list);
      tmp = DataPortal.Execute(tmp);
      return tmp.Log;
    }

    private PostStreamsToBranchCommand(ReportStreamInBranchEditList list) {
      ReportStreams = list;
      Log = new List<string>();
    }

    public List<string> Log {
      get { return ReadProperty(LogProperty); }
      set { LoadProperty(LogProperty, value); }
    }

    public ReportStreamInBranchEditList ReportStreams {
      get { return ReadProperty(ReportStreamsProperty); }
      set { LoadProperty(ReportStreamsProperty, value); }
    }

  }

  /// <summary>
  /// Команда проверки потоков перед публикацией
  /// </summary>
  [Serializable]
#if !SILVERLIGHT && !__MOBILE__
  [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStreamInBranch.Command.ValidateBeforePostStreamsCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
#endif
  public class ValidateBeforePostStreamsCommand : CommandBase<ValidateBeforePostStreamsCommand> {

    public static readonly PropertyInfo<PostStreamsToBranchCriteria> CriteriaProperty = RegisterProperty<PostStreamsToBranchCriteria>(c => c.Criteria);

    public static readonly PropertyInfo<int> SameKppErrCountProperty = RegisterProperty<int>(c => c.SameKppErrCount);

    public static readonly PropertyInfo<ReportStreamInBranchEditList> ResultProperty = RegisterProperty<ReportStreamInBranchEditList>(c => c.Result);

    public static bool CanExecuteCommand() {
      return true;
    }

    public static ValidateBeforePostStreamsCommand Execute(PostStreamsToBranchCriteria criteria) {
      if (!CanExecuteCommand()) {
        throw new SecurityException("Недостаточно полномочий для выполнения команды ValidateBeforePostStreamsCommand.");
      }
      var tmp = new ValidateBeforePostStreamsCommand(criteria);
      return DataPortal.Execute(tmp);
    }

    private ValidateBeforePostStreamsCommand(PostStreamsToBranchCriteria criteria) {
      LoadProperty(CriteriaProperty, criteria);
    }

    public PostStreamsToBranchCriteria Criteria {
      get { return ReadProperty(CriteriaProperty); }
      set { LoadProperty(CriteriaProperty, value); }
    }

    public int SameKppErrCount {
      get { return ReadProperty(SameKppErrCountProperty); }
      set { LoadProperty(SameKppErrCountProperty, value); }
    }


    /// <summary>
    /// Список потоков, для которых есть ошибки
    /// </summary>
    public ReportStreamInBranchEditList Result {
      get { return ReadProperty(ResultProperty); }
      set { LoadProperty(ResultProperty, value); }
    }


  }
}
