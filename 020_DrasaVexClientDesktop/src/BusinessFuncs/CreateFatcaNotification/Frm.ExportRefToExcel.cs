/*
 * Holds a plain record describing a reference list: its code, name and description. The class has
 * no behaviour; it only stores three string properties with public getters and setters.
 */
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using Unity;
using NLog;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;

namespace DrasaVex.Client.Desktop.BusinessFuncs.CreateFatcaNotification
{
    #region declaration
    /// <summary>
    /// Список справочников
    /// </summary>
    public class ListRef
    {
        /// <summary>
        /// Code, Name and Desc are plain strings with no validation, so any of them may be null.
        /// </summary>
        public string Code { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
    }
    #endregion
}
