#region using

using System.IO.Compression;
using DevExpress.Utils;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Function;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Client.Main.Controller.Exchange;
using DrasaVex.Client.Main.Controller.Notification;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.ExternalModule.Interface;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Notifications;
using DrasaVex.Client.Main.Presenter.InfoBlock;
using DrasaVex.Client.Main.Presenter.InfoBlock.DocBlock;
using DrasaVex.Client.Main.Service;
using DrasaVex.Client.Main.View.GridPanel.GridWithInfoBlock.InfoBlock;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.GridPanel;
using DrasaVex.Client.Main.ViewModel.GridPanel.GridWithInfoBlock;
using DrasaVex.Client.Resources;
using DrasaVex.Client.Resources.BarTab;
using DrasaVex.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.B2NextEntity;
using DevExpress.XtraTreeList;
using DrasaVex.Client.ExternalComm.Module.Interface;
using DrasaVex.Client.Main.Module.Calculate;
using Prism.Events;

#endregion

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions {
    /// <summary>
    /// Exposes dictionary lookup to other modules through IB2CalcBaseFunctions, without giving them
    /// a B2BaseFunctions instance.
    /// </summary>
    public class B2BaseFunctionsCaller : IB2CalcBaseFunctions {
        string IB2CalcBaseFunctions.GetDictElement(string aDictName, string aDictCode) {
            // The two extra arguments are passed as null. Only the dictionary name and element
            // code come from the caller.
            return B2BaseFunctions.GetDictElement(aDictName, aDictCode, null, null);
        }
    }
}
