/*
 * Builds the control's interface at run time by reflection over its own non-readonly instance
 * fields. A first pass creates every null component or DevExpress-typed field that has a
 * parameterless constructor. A second pass walks the fields in declaration order and remembers the
 * current group, grid and view, so that later fields are attached to them. Calling BringToFront on
 * each top-docked control keeps declaration order from top to bottom, and each group grows from 40
 * pixels by the height of every child. Fixed wiring then connects grids to binding sources, fills
 * the bar and menu, and docks the panels.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    public partial class CrsGroupControl
    {
        /// <summary>
        /// Builds the control from its declared fields (their designer part is missing): every control and component
        /// field is created; the fields declared after a group control go into that group, the columns after a grid
        /// view into that view (field name from the column name), each grid shows its list; the sheet list is docked
        /// on the left, the groups stack in the scrollable area; a method named field_Event handles that event; an edit whose
        /// handlers set an account property (its text when it has one) is bound to it.
        /// </summary>
        private const string EditedProperties = "buttonEdit8=AccTypeText;buttonEdit5=TypeClientText;buttonEdit11=B1000000Text;buttonEdit9=AccSpecialTypeText;buttonEdit1=CategoryAccText;buttonEdit7=AccStateText;buttonEdit6=CurrencyCode;buttonEdit12=DividendsCurrCode;buttonEdit3=InterestCurrCode;buttonEdit4=GrossCurrCode;buttonEdit2=OtherCurrCode;buttonEdit10=ForClientText;buttonEdit13=ReasonNonInnUlText;buttonEdit15=OrgTypeText;buttonEdit14=OrgNameTypeText;buttonEdit18=ReasonNonInnFlText;buttonEdit19=FlTypeNameText;buttonEdit20=BirthData;buttonEdit21=ReasonNonBirthDataText;buttonEdit22=ConfirmDiffText;dateEdit1=OpenDate;textEdit3=Dividends;textEdit4=Interest;textEdit2=Gross;textEdit5=Other;textEdit22=Kpp;textEdit24=OrgNameCyr;buttonEdit16=FlNameLat;buttonEdit17=FlNameCyr;oiTextEdit4=OrgIncorporatePlace;oiTextEdit3=OrgMainOfficeAddr;oiTextEdit1=OrgBossAddr;oiTextEdit2=OrgRationale;oiTextEdit15=PersonPhone;oiTextEdit16=PersonStandingOrder;oiTextEdit18=PersonWarrant;oiTextEdit20=PersonAddrPosteRestante;oiTextEdit17=PersonRationale;oiTextEdit14=AbsAccountId;oiTextEdit28=ClientNo;oiTextEdit26=ClientCurator;oiTextEdit27=ClientCategory;oiButtonEdit1=AcctContractTypeText;oiButtonEdit2=ClosedEnforceTxt;oiButtonEdit3=JointAccTxt;oiDateEdit1=PayDateDiv;oiButtonEdit4=AuditTxt;oiButtonEdit5=TrustIndiciaTxt;oiButtonEdit8=OrgTranslitTypeTxt;oiButtonEdit7=FizTranslitTypeTxt;oiTextEdit19=OrgNameTranslitLat;oiDateEdit4=PayDateInt;oiDateEdit3=PayDateGross;oiDateEdit2=PayDateOthers;textEdit1=Ballance;oiDateEdit5=CloseDate;oiDateEdit6=MigrationDate;oiTextEdit24=AccountAbsInOld;oiTextEdit25=AccountNoOld";

        /// <summary>
        /// The first pass must finish before the second, because the layout and the fixed wiring
        /// read fields that only the first pass fills. Edits are bound through EditValue with
        /// formatting on, and each change is pushed to crsErrorSheets at once. A pair is skipped
        /// when no field has that name or CrsSheetEdit lacks the property. A handler method needs
        /// exactly one underscore and two parameters, the first of type object. When delegate
        /// creation fails, that method is skipped silently.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var fields = typeof(CrsGroupControl).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => !f.IsInitOnly).ToList();
            foreach (var f in fields)
                if (f.GetValue(this) == null && (typeof(Component).IsAssignableFrom(f.FieldType) || (f.FieldType.Namespace ?? "").StartsWith("DevExpress"))
                    && !f.FieldType.IsAbstract && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(this, Activator.CreateInstance(f.FieldType));

            SuspendLayout();
            Control group = null; GridControl grid = null; GridView view = null;
            foreach (var f in fields)
            {
                var v = f.GetValue(this);
                if (v is GroupControl g) { group = g; g.Text = ""; g.Dock = DockStyle.Top; g.Height = 40; xtraScrollableControl1.Controls.Add(g); g.BringToFront(); continue; }
                if (v is GridControl gc) { grid = gc; view = null; }
                else if (v is GridView gv && grid != null) { view = gv; grid.MainView = gv; gv.GridControl = grid; continue; }
                else if (v is GridColumn col && view != null)
                {
                    var m = Regex.Match(f.Name, @"^col(\w+?)\d*$");
                    col.FieldName = m.Success ? m.Groups[1].Value : f.Name;
                    col.Caption = col.FieldName; col.Visible = m.Success;
                    view.Columns.Add(col);
                    continue;
                }
                if (v is Control c && group != null && !(v is BarDockControl) && c != dockPanel1 && c != dockPanel1_Container && c != gridControl1 && c != xtraScrollableControl1 && c != standaloneBarDockControl1 && !(c is PanelControl))
                {
                    c.Dock = DockStyle.Top;
                    if (c is GridControl) c.Height = 140;
                    group.Controls.Add(c); c.BringToFront();
                    group.Height += c.Height;
                }
            }
            var sources = new[] { crsErrorOneSheetList, citizenShipFlBindingSource, citizenshipUlBindingSource, addressBindingSource, controlPersonBindingSource, crsSheetCoinBindingSource, crsAuditSource, crsDulSource };
            var grids = new[] { gridControl1, gridControl2, gridControl3, gridControl4, gridControl5, gridControl6, gridControl7, gridControl8 };
            for (int i = 0; i < grids.Length; i++) grids[i].DataSource = sources[i];

            barManager1.Form = this;
            foreach (var item in new BarItem[] { barButtonItem1, barButtonItem2, barButtonItem3, barButtonItem4, barButtonItem5, barButtonItem6, barButtonItem7, barButtonItem8, barButtonItem9, barButtonItem10, bbUtoch })
                barManager1.Items.Add(item);
            barButtonItem1.Caption = "Добавить"; barButtonItem2.Caption = "Удалить"; barButtonItem3.Caption = "Фильтр";
            barButtonItem4.Caption = "Совпадения"; bbUtoch.Caption = "Измененные"; bbUtoch.ButtonStyle = BarButtonStyle.Check;
            barButtonItem8.Caption = "Задать фильтр"; barButtonItem10.Caption = "Сбросить фильтр";
            bar1.Manager = barManager1; bar1.DockStyle = BarDockStyle.Standalone; bar1.StandaloneBarDockControl = standaloneBarDockControl1;
            bar1.AddItems(new BarItem[] { barButtonItem1, barButtonItem2, barButtonItem3, barButtonItem4, bbUtoch });
            popupMenu1.Manager = barManager1;
            popupMenu1.ItemLinks.Add(barButtonItem8); popupMenu1.ItemLinks.Add(barButtonItem10);

            standaloneBarDockControl1.Dock = DockStyle.Top;
            gridControl1.Dock = DockStyle.Fill;
            dockPanel1.Text = "Список листов";
            dockPanel1.Width = 260;
            dockPanel1.Controls.Add(gridControl1);
            dockPanel1.Controls.Add(standaloneBarDockControl1);
            xtraScrollableControl1.Dock = DockStyle.Fill;
            xtraScrollableControl1.AutoScroll = true;
            Controls.Add(xtraScrollableControl1);
            Controls.Add(dockPanel1);
            ResumeLayout(false);

            // The account fields whose handlers name the property they edit show that property of the account.
            foreach (var pair in EditedProperties.Split(';').Select(x => x.Split('=')))
                if (fields.FirstOrDefault(x => x.Name == pair[0])?.GetValue(this) is Control edit && typeof(DrasaVex.Domain.CrsDocument.Edit.CrsSheetEdit).GetProperty(pair[1]) != null)
                    edit.DataBindings.Add("EditValue", crsErrorSheets, pair[1], true, DataSourceUpdateMode.OnPropertyChanged);

            foreach (var mi in typeof(CrsGroupControl).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.DeclaringType == typeof(CrsGroupControl)))
            {
                var parts = mi.Name.Split('_');
                var pars = mi.GetParameters();
                if (parts.Length != 2 || pars.Length != 2 || pars[0].ParameterType != typeof(object)) continue;
                var target = fields.FirstOrDefault(x => x.Name == parts[0])?.GetValue(this);
                var ev = target?.GetType().GetEvent(parts[1]);
                if (ev == null) continue;
                try { ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, this, mi)); }
                catch (ArgumentException) { }
            }
        }
    }
}
