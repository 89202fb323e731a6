/*
 * Exposes B2BaseFunctions.GetDictElement through the IB2CalcBaseFunctions interface. The two
 * trailing arguments are passed as null.
 */
#region using

using System.IO.Compression;
using DevExpress.Utils;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Core;
using DrasaVex.Domain;
using DevExpress.XtraTreeList;
using DrasaVex.Client.ExternalComm.Module.Interface;
using Prism.Events;

#endregion

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions {
    public class B2BaseFunctionsCaller : IB2CalcBaseFunctions {
        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IB2CalcBaseFunctions reference, not on the class directly.
        /// </summary>
        string IB2CalcBaseFunctions.GetDictElement(string aDictName, string aDictCode) {
            return B2BaseFunctions.GetDictElement(aDictName, aDictCode, null, null);
        }
    }
}
