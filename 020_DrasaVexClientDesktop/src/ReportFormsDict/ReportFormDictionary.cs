/*
 * Lets the user search report form templates and see, for the chosen form, where it applies and in
 * which reporting periods. InitData loads six reference lists from the server in parallel, and
 * they are only read afterwards. The forms grid shows one row per AltName, either the full list or
 * the rows that teSearch_KeyUp filters. When the focused form or the grid's data source changes,
 * InitChraData builds the period matrix and InitPlaceData builds the placement table.
 * InitPlaceData also refills _placeCaps, which gviewPlace_CustomDrawCell reads to bold the
 * reporting-stream header rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using DrasaVex.Domain.DocForm.Info;
using DrasaVex.Domain.DocFormProfile.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportLevel.Info;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportProfile.Info;
using DrasaVex.Domain.ReportProfileDetails.Info;
using DrasaVex.Domain.TaxPayerType.Info;

namespace DrasaVex.Client.Desktop.ReportFormsDict
{
    using System.Data;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// Форма поиска бланков отчетных форм (ОЭД)
    /// </summary>
    public class ReportFormDictionary : XtraForm
    {
        /// Результаты запросов
        private DocFormInfoList _docFormList;
        /// <summary>
        /// These lists are assigned once, inside the background tasks of InitData. After that they
        /// are only read, by the search handler and by the two panel builders.
        /// </summary>
        private ReportLevelInfoList _levelList;
        private ReportPeriodInfoList _periodList;
        private ReportProfileInfoList _profileList;
        private DocFormProfileInfoList _docFormProfileList;
        private ReportProfileDetailsInfoList _profileDetailList;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl gcSearch;
        private DevExpress.XtraEditors.TextEdit teSearch;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl gcForms;
        private DevExpress.XtraGrid.GridControl gcontrolForms;
        private DevExpress.XtraGrid.Views.Grid.GridView gviewForms;
        private DevExpress.XtraEditors.GroupControl gcResult;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colShortName;
        private DevExpress.XtraGrid.Columns.GridColumn colKnd;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.GridControl gcChra;
        private DevExpress.XtraGrid.Views.Grid.GridView gvChraDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriod;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.GridControl gcPlace;
        private DevExpress.XtraGrid.Views.Grid.GridView gviewPlace;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPayer;
        private DevExpress.XtraGrid.Columns.GridColumn colIsHead;
        private DevExpress.XtraGrid.Columns.GridColumn colOp;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.SplitterControl splitterControl2;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn fmtVersion;
        private DevExpress.XtraGrid.Columns.GridColumn dtFrom;

        /// <summary>
        /// Наборы данных для Местонахождения
        /// </summary>
        private readonly List<string> _placeCaps = new List<string>()
                                                      {
                                                          "На текущий период нет действующей формы",
                                                          "Тип комплекта отчетности"
                                                      };

        /// <summary>
        /// Конструктор формы
        /// </summary>
        public ReportFormDictionary()
        {
            // InitializeComponent must run first, because InitData assigns
            // gcontrolForms.DataSource and that assignment raises the DataSourceChanged handler,
            // which works on the lower grids.
            InitializeComponent();
            InitData();
        }

        #region Методы

        #region Init Methods

        /// <summary>
        /// Получить основные наборы данных
        /// </summary>
        private void InitData()
        {
            // Получить таблицы из сервера
            var taskForm = Task.Run(() =>
                                        {
                                            // Each of the six tasks writes its own field, so the
                                            // fetches do not share any written state while they
                                            // run in parallel.
                                            _docFormList = DataPortal.Fetch<DocFormInfoList>(null);
                                        });
            var taskPeriod = Task.Run(() =>
                                          {
                                              _levelList = DataPortal.Fetch<ReportLevelInfoList>();
                                          });
            var taskPeriodTypes = Task.Run(() =>
                                               {
                                                   _periodList = DataPortal.Fetch<ReportPeriodInfoList>();
                                               });
            var taskProfile = Task.Run(() =>
                                           {
                                               _profileList = DataPortal.Fetch<ReportProfileInfoList>();
                                           });
            var taskDocFormProfile = Task.Run(() =>
                                                  {
                                                      _docFormProfileList = DataPortal.Fetch<DocFormProfileInfoList>();
                                                  });
            var taskProfileDetail = Task.Run(() =>
                                                 {
                                                     _profileDetailList =
                                                         DataPortal.Fetch<ReportProfileDetailsInfoList>();
                                                 });
            // This blocks the constructor's thread until every fetch has finished, so the lists
            // are complete before they are queried below. If any fetch throws, WaitAll throws an
            // AggregateException and the form is not constructed.
            Task.WaitAll(
                taskForm,
                taskPeriod,
                taskPeriodTypes,
                taskProfile,
                taskDocFormProfile,
                taskProfileDetail);

            // Rows whose DocTypeName is "TestReport" and disabled rows are left out. Distinct with
            // EqualityAltName keeps the first row for each AltName in this order, so several
            // versions of one form collapse to a single grid row.
            var forms =
                _docFormList.Where(w => w.DocTypeName != "TestReport" && !w.Disabled)
                    .OrderBy(o => o.AltName)
                    .Select(reduce)
                    .Distinct(new EqualityAltName())
                    .ToList();

            // Assigning the data source raises gcontrolForms_DataSourceChanged, which fills the
            // period and placement panels for whichever row is focused.
            gcontrolForms.DataSource = forms;
        }

        /// <summary>
        /// Хандлер
        /// </summary>
        /// <param name="nfo"></param>
        /// <returns></returns>
        private DocFormGroupInfo reduce(DocFormInfo nfo)
        {
            // Flattens a form into the grid's row type. BeginDate becomes text in dd.MM.yyyy form,
            // so a null date shows as an empty cell instead of a blank date.
            return new DocFormGroupInfo()
                       {
                           AltName = nfo.AltName,
                           Knd = nfo.Knd,
                           Description = nfo.Description,
                           BeginDate = nfo.BeginDate.HasValue ? nfo.BeginDate.Value.ToString("dd.MM.yyyy") : string.Empty,
                           XmlFormatVersion = nfo.XmlFormatVersion
                       };
        }

        /// <summary>
        /// Компоновка таблицы отчетных периодов
        /// </summary>
        /// <param name="altName"></param>
        private void InitChraData(string altName = null)
        {
            // Column 0 is the designer's colPeriod. Every column after it was added for years by
            // an earlier call, so those columns are removed before new ones are added.
            while (gvChraDetail.Columns.Count > 1)
            {
                gvChraDetail.Columns.RemoveAt(1);
            }

            // A null altName means no form is focused, so the matrix is cleared and nothing else
            // is built.
            if (altName == null)
            {
                gcChra.DataSource = null;
                return;
            }

            // The first column, LevelType, has no grid column bound to it.
            // gvChraDetail_CustomUnboundColumnData and gvChraDetail_CustomDrawCell read it to
            // choose an icon and a font.
            var dt = new DataTable();
            dt.Columns.Add(new DataColumn { ColumnName = "LevelType", DataType = typeof(string) });
            dt.Columns.Add(new DataColumn { Caption = "Период", ColumnName = "Period", DataType = typeof(string) });

            // Takes at most four distinct aliases among periods that have a BeginDate, sorted as
            // strings in descending order. For example, aliases 2021 through 2025 give 2025, 2024,
            // 2023, 2022.
            List<string> years =
                _periodList.Where(w => w.BeginDate.HasValue)
                    .OrderByDescending(o => o.PeriodAlias)
                    .Select(o => o.PeriodAlias)
                    .Distinct()
                    .Take(4)
                    .ToList();
            foreach (string y in years)
            {
                // The DataTable column is named with the year itself, for example "2024", and
                // holds whether the form is available in that year.
                dt.Columns.Add(new DataColumn() { Caption = y, ColumnName = y, DataType = typeof(bool) });

                // The grid column is unbound. Its Name, "colKnd" plus the year, is how
                // gvChraDetail_CustomUnboundColumnData finds the matching DataTable column and
                // supplies a picture in place of the bool.
                gvChraDetail.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn()
                                             {
                                                 Caption = y,
                                                 ColumnEdit =
                                                     this.repositoryItemPictureEdit1,
                                                 FieldName = @"item1" + y,
                                                 Name = @"colKnd" + y,
                                                 UnboundType =
                                                     DevExpress.Data.UnboundColumnType.Object,
                                                 Visible = true,
                                                 AppearanceHeader =
                                                 {
                                                     Options =
                                                     {
                                                         UseTextOptions =
                                                             true
                                                     },
                                                     TextOptions =
                                                     {
                                                         HAlignment =
                                                             HorzAlignment
                                                             .Center
                                                     }
                                                 }
                                             });
            }
            // Links each profile detail to its profile by ReportProfileId, to its period by
            // ReportPeriodId, and to its form by DocFormId. It then keeps only rows for forms with
            // this AltName, giving every (period alias, level) pair in which the form appears. A
            // detail whose profile is missing drops out at the first join.
            var periods = _profileDetailList.Join(_profileList, a => a.ReportProfileId, b => b.Id, (a, b) => new { a, b })
                .Join(_periodList, a => a.a.ReportPeriodId, c => c.Id, (a, c) => new { a, c })
                .Join(_docFormList, a => a.a.a.DocFormId, f => f.Id, (a, f) => new { a, f })
                .Where(a => a.f.AltName == altName)
                .Select(a => new Period
                                 {
                                     PeriodAlias = a.a.c.PeriodAlias,
                                     ReportLevelId = a.a.c.ReportLevelId
                                 })
                .ToList();
            // Each visible level becomes one matrix row, in NavOrderNum order.
            var lev = _levelList.Where(w => w.Visible).OrderBy(o => o.NavOrderNum).ToList();
            foreach (ReportLevelInfo item in lev)
            {
                // The values fill the columns in order: LevelType, then Period (which receives the
                // level's Name), then one bool per year column.
                List<object> l = new List<object> { item.LevelType, item.Name };
                // Year aliases must parse as integers here. CheckFormForYear then turns each
                // number back into text to compare it with PeriodAlias.
                var intYears = years.Select(s => int.Parse(s));
                l.AddRange(intYears.Select(intItem => CheckFormForYear(periods, item.Id, intItem)).Cast<object>());

                dt.Rows.Add(l.ToArray());
            }

            gcChra.DataSource = dt;
        }

        /// <summary>
        /// Компоновка Местонахождения
        /// </summary>
        /// <param name="altName"></param>
        private void InitPlaceData(string altName)
        {
            // Both the grid and _placeCaps are reset first, so a null altName leaves an empty
            // panel with no bold captions.
            gcPlace.DataSource = null;

            _placeCaps.Clear();

            if (altName == null)
            {
                return;
            }

            var dt = new DataTable();
            dt.Columns.Add(new DataColumn { ColumnName = "Name", DataType = typeof(string) });
            dt.Columns.Add(new DataColumn { ColumnName = "Head", DataType = typeof(bool) });
            dt.Columns.Add(new DataColumn { ColumnName = "Separate", DataType = typeof(bool) });

            // Определить последнюю версию Формата
            var fid =
                _docFormList.Where(w => w.AltName == altName)
                    .OrderByDescending(o => o.EndDate ?? DateTime.Today)
                    .Take(1);

            // Определить все строки с Местонахождением (с учетом родителей)
            var places =
                _docFormList.Where(w => w.AltName == altName)
                    .OrderByDescending(o => o.EndDate ?? DateTime.Today)
                    .Take(1)
                    .Join(_docFormProfileList, t => t.Id, p => p.DocFormId, (t, p) => new { p.TaxPayerTypeName, p.TaxPayerType, IsHead = p.TaxPayerType != 8 && p.AllowedHead, IsBranch = p.TaxPayerType != 8 && p.AllowedBranch, AgencyType = p.StateAgencyType })
                    .Distinct()
                    .ToList();

            // Определить уникальные типы ведомств (комплектов отчетности)
            var agency =
                _docFormList.Where(w => w.AltName == altName)
                    .Join(_docFormProfileList, t => t.Id, p => p.DocFormId, (t, p) => new { AgencyCode = p.StateAgencyType })
                    .Distinct()
                    .ToList();
            // places comes from the single version with the latest EndDate, where a null EndDate
            // counts as today, and TaxPayerType 8 gets false in both flag columns. The agency
            // codes, by contrast, come from every version with this AltName. An agency found only
            // in older versions therefore gets a header row and a blank row with no rows between
            // them.
            foreach (var item in agency)
            {
                var taxPayerTypes = TaxPayerTypeInfoList.GetReadOnlyList(false);

                // Определить тип комплекта отчетности
                var ag = GetStreamTypeName(item.AgencyCode);

                // Добавить в таблицу заголовок Ведомства
                dt.Rows.Add(ag);
                // Recording the header text lets gviewPlace_CustomDrawCell make that row bold.
                // Head and Separate stay DBNull in the header row.
                _placeCaps.Add(ag);

                // Извлечь строки для Ведомства
                var pl = places.Where(w => w.AgencyType == item.AgencyCode);
                // Tax payer types that are not in the read-only list are skipped. After the
                // agency's rows, an empty row is added as a spacer before the next header.
                foreach (var itemplace in pl)
                {
                    var tp = taxPayerTypes.FirstOrDefault(f => f.Id == itemplace.TaxPayerType);
                    if (tp == null) { continue; }

                    // Добавить строку в таблицу
                    dt.Rows.Add(tp.Name, itemplace.IsHead, itemplace.IsBranch);
                }

                // Добавить пустую строку
                dt.Rows.Add();
            }

            gcPlace.DataSource = dt;
        }

        #endregion

        #region Extended Methods

        /// <summary>
        /// Проверка наличия Формы в Календаре для определенного Уровня
        /// и года
        /// </summary>
        /// <param name="period">Список годов</param>
        /// <param name="levelId">Уровень</param>
        /// <param name="year">Год</param>
        /// <returns>Результат проверки</returns>
        private bool CheckFormForYear(List<Period> period, Guid levelId, int year)
        {
            // Returns true when any pair matches both the level and the year as text. For example,
            // year 2024 with a pair ("2024", levelId) gives true, and a pair with "2023" for the
            // same level does not.
            return period.Count(c => c.PeriodAlias == year.ToString() && c.ReportLevelId == levelId) > 0;
        }

        /// <summary>
        /// Получить человекочитаемый вид отчетного потока
        /// </summary>
        /// <param name="value">Константа вида потока</param>
        /// <returns>Вид потока</returns>
        private string GetStreamTypeName(int value)
        {
            // The int is cast straight to ReportStreamType, so codes with no matching case get the
            // default text instead of an exception.
            var v = (ReportStreamType)value;

            switch (v)
            {
                case ReportStreamType.Fns:
                    return "Отчетность в ФНС";
                case ReportStreamType.Fss:
                    return "Страховые взносы в ФСС";
                case ReportStreamType.Pfr:
                    return "Отчетность в ПФР и НДФЛ";
                case ReportStreamType.RosStat:
                    return "Отчетность в Росстат";
                case ReportStreamType.Rpn:
                    return "Отчетность в Росприроднадзор";
                case ReportStreamType.FsRar:
                    return "Отчетность в Росалкогольрегулирование";
                case ReportStreamType.FinMarket:
                    return "Отчетность организаций финансового рынка (ОФР)";
                case ReportStreamType.RosFinMon:
                    return "Сообщение в Росфинмониторинг";
                case ReportStreamType.B2B:
                    return "Документы B2B";
                case ReportStreamType.TrustMcd:
                    return "Доверенности (МЧД)";
                default:
                    return "Вид отчетности не определен";
            }
        }

        #endregion

        #endregion

        #region Обработчики событий

        /// <summary>
        /// Обработка события обновления фокуса в таблице Результат поиска
        /// </summary>
        /// <param name="sender"><see cref="GridView"/></param>
        /// <param name="e">Параметры события</param>
        private void gviewForms_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var view = sender as GridView;
            // Int32.MinValue is the grid's invalid row handle, which it uses when no row is
            // focused. In that case the panels are left as they are.
            if (view != null && view.FocusedRowHandle != System.Int32.MinValue)
            {
                var docForm = (DocFormGroupInfo)view.GetFocusedRow();

                InitChraData(docForm.AltName);
                InitPlaceData(docForm.AltName);
            }
        }

        private void gviewForms_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Every row in the forms grid gets the same document icon in the unbound image column.
            if (ReferenceEquals(e.Column, colImage) && e.IsGetData)
            {
                e.Value = Properties.Resources.document_gray_16x16;
            }
        }

        private void gvChraDetail_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                var row = (DataRowView)e.Row;
                // For example, the column named "colKnd2024" becomes "2024", which is the
                // DataTable column holding that year's bool.
                var columnName = e.Column.Name.Replace("colKnd", string.Empty);

                var type = row.Row["LevelType"].ToString();
                var value = (bool)row.Row[columnName];

                // When the form is available, the icon depends on the row's LevelType: Month,
                // Quarter, Else or Documents. Any other level type, and every unavailable cell,
                // gets null, which repositoryItemPictureEdit1 shows as its blank NullText.
                if (value)
                {
                    if (type == "Month")
                    {
                        e.Value = Properties.Resources.PMonth;
                    }
                    else if (type == "Quarter")
                    {
                        e.Value = Properties.Resources.PQuarter;
                    }
                    else if (type == "Else")
                    {
                        e.Value = Properties.Resources.PElse;
                    }
                    else if (type == "Documents")
                    {
                        e.Value = Properties.Resources.archive;
                    }
                    else
                    { e.Value = null; }
                }
                else
                {
                    e.Value = null;
                }
            }
        }

        private void gvChraDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var gridView = sender as GridView;
            if (ReferenceEquals(e.Column, colPeriod))
            {
                // Column 0 of the data source is LevelType. Using e.RowHandle as a DataTable index
                // assumes that the view's rows are in table order; sorting and filtering are
                // turned off in this view. Period names of Quarter rows are drawn in bold.
                var repTitle = ((DataTable) gridView.GridControl.DataSource).Rows[e.RowHandle][0].ToString();
                if (repTitle == "Quarter")
                {
                    e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
                }
            }
        }

        #endregion

        private void teSearch_KeyUp(object sender, KeyEventArgs e)
        {
            var box = sender as TextEdit;
            if (box == null) { return; }

            // Trimmed and upper-cased, so matching on Description and AltName ignores case. Knd is
            // compared against the same upper-cased text. Empty text is contained in every string,
            // so an empty box shows all forms.
            var verb = box.Text.Trim().ToUpper();
            // ThenByDescending on BeginDate puts the newest version of each AltName first, so
            // Distinct keeps that version's date and format version for the row.
            var forms =
                _docFormList.Where(w => w.DocTypeName != "TestReport" && !w.Disabled)
                    .Where(
                        cust =>
                        cust.Description.ToUpper().Contains(verb) || cust.AltName.ToUpper().Contains(verb)
                        || (!string.IsNullOrEmpty(cust.Knd) && cust.Knd.Contains(verb)))
                    .OrderBy(o => o.AltName)
                    .ThenByDescending(o => o.BeginDate)
                    .Select(reduce)
                    .Distinct(new EqualityAltName())
                    .ToList();

            // Replacing the data source raises gcontrolForms_DataSourceChanged, which refreshes
            // the lower panels for the new focused row, or clears them when no form matches.
            gcontrolForms.DataSource = forms;
        }

        /// <summary>
        /// <see cref="DocFormInfo"/>
        /// </summary>
        private class DocFormGroupInfo
        {
            /// <summary>
            /// <see cref="DocFormInfo.AltName"/>
            /// </summary>
            public string AltName { get; set; }
            /// <summary>
            /// <see cref="DocFormInfo.Knd"/>
            /// </summary>
            public string Knd { get; set; }
            /// <summary>
            /// <see cref="DocFormInfo.Description"/>
            /// </summary>
            public string Description { get; set; }
            /// <summary>
            /// <see cref="DocFormInfo.BeginDate"/>
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// <see cref="DocFormInfo.XmlFormatVersion"/>
            /// </summary>
            public string XmlFormatVersion { get; set; }
        }

        /// <summary>
        /// Компаратор для группировки значений Формы <see cref="DocFormInfo"/>
        /// по <see cref="DocFormInfo.AltName"/>
        /// </summary>
        private class EqualityAltName : IEqualityComparer<DocFormGroupInfo>
        {
            /// <summary>
            /// A null on either side counts as unequal, so a null row never merges with another
            /// row.
            /// </summary>
            public bool Equals(DocFormGroupInfo x, DocFormGroupInfo y)
            {
                if (x == null || y == null)
                {
                    return false;
                }

                return x.AltName == y.AltName;
            }

            // If Equals() returns true, GetHashCode() should return the same value for both instances.
            public int GetHashCode(DocFormGroupInfo obj)
            {
                // The hash is taken from AltName alone, which matches Equals. GetHashCode needs a
                // non-null AltName.
                return obj.AltName.GetHashCode();
            }
        }

        /// <summary>
        /// Disposes the designer component container, then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three stacked areas: search, forms list and results. The results area is
        /// split into placement and period grids. This method wires the key, focus, data-source and
        /// custom-draw handlers used above. KeyPreview is enabled so that the form's KeyDown sees
        /// Escape from any child control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ReportFormDictionary));
            this.gcSearch = new DevExpress.XtraEditors.GroupControl();
            this.teSearch = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gcForms = new DevExpress.XtraEditors.GroupControl();
            this.gcontrolForms = new DevExpress.XtraGrid.GridControl();
            this.gviewForms = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dtFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fmtVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcResult = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.gcChra = new DevExpress.XtraGrid.GridControl();
            this.gvChraDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.gcPlace = new DevExpress.XtraGrid.GridControl();
            this.gviewPlace = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTaxPayer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsHead = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colOp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.gcSearch)).BeginInit();
            this.gcSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcForms)).BeginInit();
            this.gcForms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcontrolForms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gviewForms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcResult)).BeginInit();
            this.gcResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcChra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvChraDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcPlace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gviewPlace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gcSearch
            // 
            this.gcSearch.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gcSearch.AppearanceCaption.Options.UseFont = true;
            this.gcSearch.CaptionImageLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.gcSearch.Controls.Add(this.teSearch);
            this.gcSearch.Controls.Add(this.labelControl1);
            this.gcSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcSearch.Location = new System.Drawing.Point(0, 0);
            this.gcSearch.Name = "gcSearch";
            this.gcSearch.Size = new System.Drawing.Size(1067, 68);
            this.gcSearch.TabIndex = 0;
            this.gcSearch.Text = "1. Наберите буквы названия отчетной формы или цифры КНД";
            // 
            // teSearch
            // 
            this.teSearch.Location = new System.Drawing.Point(56, 34);
            this.teSearch.Name = "teSearch";
            this.teSearch.Size = new System.Drawing.Size(311, 20);
            this.teSearch.TabIndex = 1;
            this.teSearch.EditValueChanged += new System.EventHandler(this.teSearch_EditValueChanged);
            this.teSearch.KeyUp += new KeyEventHandler(teSearch_KeyUp);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(8, 37);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(42, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Фильтр:";
            // 
            // gcForms
            // 
            this.gcForms.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gcForms.AppearanceCaption.Options.UseFont = true;
            this.gcForms.Controls.Add(this.gcontrolForms);
            this.gcForms.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcForms.Location = new System.Drawing.Point(0, 68);
            this.gcForms.Name = "gcForms";
            this.gcForms.Size = new System.Drawing.Size(1067, 271);
            this.gcForms.TabIndex = 1;
            this.gcForms.Text = "2. Уточните отчетную форму, указав ее в списке:";
            // 
            // gcontrolForms
            // 
            this.gcontrolForms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcontrolForms.Location = new System.Drawing.Point(2, 20);
            this.gcontrolForms.MainView = this.gviewForms;
            this.gcontrolForms.Name = "gcontrolForms";
            this.gcontrolForms.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit2});
            this.gcontrolForms.Size = new System.Drawing.Size(1063, 249);
            this.gcontrolForms.TabIndex = 0;
            this.gcontrolForms.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gviewForms});
            this.gcontrolForms.DataSourceChanged += new System.EventHandler(this.gcontrolForms_DataSourceChanged);
            // 
            // gviewForms
            // 
            this.gviewForms.ColumnPanelRowHeight = 50;
            this.gviewForms.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colImage,
            this.colShortName,
            this.dtFrom,
            this.fmtVersion,
            this.colKnd,
            this.gridColumn3});
            this.gviewForms.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gviewForms.GridControl = this.gcontrolForms;
            this.gviewForms.Name = "gviewForms";
            this.gviewForms.OptionsBehavior.Editable = false;
            this.gviewForms.OptionsBehavior.ReadOnly = true;
            this.gviewForms.OptionsCustomization.AllowColumnMoving = false;
            this.gviewForms.OptionsCustomization.AllowFilter = false;
            this.gviewForms.OptionsCustomization.AllowSort = false;
            this.gviewForms.OptionsMenu.EnableColumnMenu = false;
            this.gviewForms.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gviewForms.OptionsView.ShowGroupPanel = false;
            this.gviewForms.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gviewForms.OptionsView.ShowIndicator = false;
            this.gviewForms.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gviewForms.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gviewForms_FocusedRowChanged);
            this.gviewForms.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gviewForms_CustomUnboundColumnData);
            // 
            // colImage
            // 
            this.colImage.ColumnEdit = this.repositoryItemPictureEdit2;
            this.colImage.FieldName = "colImage";
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowEdit = false;
            this.colImage.OptionsColumn.AllowFocus = false;
            this.colImage.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colImage.OptionsColumn.ShowCaption = false;
            this.colImage.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colImage.Visible = true;
            this.colImage.VisibleIndex = 0;
            this.colImage.Width = 25;
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            this.repositoryItemPictureEdit2.ZoomAccelerationFactor = 1D;
            // 
            // colShortName
            // 
            this.colShortName.AppearanceHeader.Options.UseTextOptions = true;
            this.colShortName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colShortName.Caption = "Краткое наименование";
            this.colShortName.FieldName = "AltName";
            this.colShortName.Name = "colShortName";
            this.colShortName.OptionsColumn.FixedWidth = true;
            this.colShortName.Visible = true;
            this.colShortName.VisibleIndex = 1;
            this.colShortName.Width = 297;
            // 
            // dtFrom
            // 
            this.dtFrom.AppearanceCell.Options.UseTextOptions = true;
            this.dtFrom.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dtFrom.AppearanceHeader.Options.UseTextOptions = true;
            this.dtFrom.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dtFrom.Caption = "Действует с";
            this.dtFrom.FieldName = "BeginDate";
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.OptionsColumn.AllowSize = false;
            this.dtFrom.OptionsColumn.FixedWidth = true;
            this.dtFrom.OptionsColumn.ReadOnly = true;
            this.dtFrom.Visible = true;
            this.dtFrom.VisibleIndex = 4;
            this.dtFrom.Width = 76;
            // 
            // fmtVersion
            // 
            this.fmtVersion.AppearanceCell.Options.UseTextOptions = true;
            this.fmtVersion.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fmtVersion.AppearanceHeader.Options.UseTextOptions = true;
            this.fmtVersion.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fmtVersion.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.fmtVersion.Caption = "Версия актуального формата";
            this.fmtVersion.FieldName = "XmlFormatVersion";
            this.fmtVersion.Name = "fmtVersion";
            this.fmtVersion.OptionsColumn.AllowSize = false;
            this.fmtVersion.OptionsColumn.FixedWidth = true;
            this.fmtVersion.OptionsColumn.ReadOnly = true;
            this.fmtVersion.Visible = true;
            this.fmtVersion.VisibleIndex = 3;
            this.fmtVersion.Width = 84;
            // 
            // colKnd
            // 
            this.colKnd.AppearanceCell.Options.UseTextOptions = true;
            this.colKnd.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKnd.AppearanceHeader.Options.UseTextOptions = true;
            this.colKnd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKnd.Caption = "КНД";
            this.colKnd.FieldName = "Knd";
            this.colKnd.Name = "colKnd";
            this.colKnd.OptionsColumn.AllowSize = false;
            this.colKnd.Visible = true;
            this.colKnd.VisibleIndex = 2;
            this.colKnd.Width = 67;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.Caption = "Полное наименование";
            this.gridColumn3.FieldName = "Description";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 5;
            this.gridColumn3.Width = 514;
            // 
            // gcResult
            // 
            this.gcResult.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gcResult.AppearanceCaption.Options.UseFont = true;
            this.gcResult.Controls.Add(this.groupControl2);
            this.gcResult.Controls.Add(this.groupControl1);
            this.gcResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcResult.Location = new System.Drawing.Point(0, 339);
            this.gcResult.Name = "gcResult";
            this.gcResult.Size = new System.Drawing.Size(1067, 419);
            this.gcResult.TabIndex = 2;
            this.gcResult.Text = "3. Результат поиска";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.gcChra);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(466, 20);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(599, 397);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Отчетные периоды, в которых доступна выбранная форма";
            // 
            // gcChra
            // 
            this.gcChra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcChra.Location = new System.Drawing.Point(2, 20);
            this.gcChra.MainView = this.gvChraDetail;
            this.gcChra.Name = "gcChra";
            this.gcChra.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gcChra.Size = new System.Drawing.Size(595, 375);
            this.gcChra.TabIndex = 1;
            this.gcChra.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvChraDetail});
            // 
            // gvChraDetail
            // 
            this.gvChraDetail.ColumnPanelRowHeight = 32;
            this.gvChraDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPeriod});
            this.gvChraDetail.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvChraDetail.GridControl = this.gcChra;
            this.gvChraDetail.Name = "gvChraDetail";
            this.gvChraDetail.OptionsBehavior.Editable = false;
            this.gvChraDetail.OptionsBehavior.ReadOnly = true;
            this.gvChraDetail.OptionsCustomization.AllowColumnMoving = false;
            this.gvChraDetail.OptionsCustomization.AllowFilter = false;
            this.gvChraDetail.OptionsCustomization.AllowSort = false;
            this.gvChraDetail.OptionsMenu.EnableColumnMenu = false;
            this.gvChraDetail.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvChraDetail.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gvChraDetail.OptionsView.ShowGroupPanel = false;
            this.gvChraDetail.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvChraDetail.OptionsView.ShowIndicator = false;
            this.gvChraDetail.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvChraDetail.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvChraDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvChraDetail_CustomDrawCell);
            this.gvChraDetail.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvChraDetail_CustomUnboundColumnData);
            // 
            // colPeriod
            // 
            this.colPeriod.Caption = "Период";
            this.colPeriod.FieldName = "Period";
            this.colPeriod.Name = "colPeriod";
            this.colPeriod.Visible = true;
            this.colPeriod.VisibleIndex = 0;
            this.colPeriod.Width = 105;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.NullText = " ";
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.repositoryItemPictureEdit1.ZoomAccelerationFactor = 1D;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.gcPlace);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl1.Location = new System.Drawing.Point(2, 20);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(464, 397);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Местонахождение выбранной формы";
            // 
            // gcPlace
            // 
            this.gcPlace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcPlace.Location = new System.Drawing.Point(2, 20);
            this.gcPlace.MainView = this.gviewPlace;
            this.gcPlace.Name = "gcPlace";
            this.gcPlace.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gcPlace.Size = new System.Drawing.Size(460, 375);
            this.gcPlace.TabIndex = 2;
            this.gcPlace.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gviewPlace});
            // 
            // gviewPlace
            // 
            this.gviewPlace.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTaxPayer,
            this.colIsHead,
            this.colOp});
            this.gviewPlace.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gviewPlace.GridControl = this.gcPlace;
            this.gviewPlace.Name = "gviewPlace";
            this.gviewPlace.OptionsBehavior.Editable = false;
            this.gviewPlace.OptionsBehavior.ReadOnly = true;
            this.gviewPlace.OptionsCustomization.AllowColumnMoving = false;
            this.gviewPlace.OptionsCustomization.AllowFilter = false;
            this.gviewPlace.OptionsCustomization.AllowSort = false;
            this.gviewPlace.OptionsMenu.EnableColumnMenu = false;
            this.gviewPlace.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gviewPlace.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gviewPlace.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gviewPlace.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gviewPlace.OptionsView.ShowGroupPanel = false;
            this.gviewPlace.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gviewPlace.OptionsView.ShowIndicator = false;
            this.gviewPlace.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gviewPlace.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gviewPlace_CustomDrawCell);
            // 
            // colTaxPayer
            // 
            this.colTaxPayer.AppearanceCell.Options.UseTextOptions = true;
            this.colTaxPayer.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colTaxPayer.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colTaxPayer.Caption = "Типы комплектов отчетности и налогоплательщиков";
            this.colTaxPayer.FieldName = "Name";
            this.colTaxPayer.Name = "colTaxPayer";
            this.colTaxPayer.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colTaxPayer.Visible = true;
            this.colTaxPayer.VisibleIndex = 0;
            this.colTaxPayer.Width = 293;
            // 
            // colIsHead
            // 
            this.colIsHead.AppearanceHeader.Options.UseTextOptions = true;
            this.colIsHead.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colIsHead.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colIsHead.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colIsHead.Caption = "Головная организация";
            this.colIsHead.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsHead.FieldName = "Head";
            this.colIsHead.Name = "colIsHead";
            this.colIsHead.Visible = true;
            this.colIsHead.VisibleIndex = 1;
            this.colIsHead.Width = 90;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style16;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullText = "Р";
            this.repositoryItemCheckEdit1.PictureChecked = global::DrasaVex.Client.Desktop.Properties.Resources.checkedblack_16x16;
            // 
            // colOp
            // 
            this.colOp.AppearanceHeader.Options.UseTextOptions = true;
            this.colOp.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOp.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colOp.Caption = "Обособленное подразделение";
            this.colOp.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colOp.FieldName = "Separate";
            this.colOp.Name = "colOp";
            this.colOp.Visible = true;
            this.colOp.VisibleIndex = 2;
            this.colOp.Width = 90;
            // 
            // splitterControl2
            // 
            this.splitterControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterControl2.Location = new System.Drawing.Point(0, 339);
            this.splitterControl2.Name = "splitterControl2";
            this.splitterControl2.Size = new System.Drawing.Size(1067, 5);
            this.splitterControl2.TabIndex = 3;
            this.splitterControl2.TabStop = false;
            // 
            // ReportFormDictionary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1067, 758);
            this.Controls.Add(this.splitterControl2);
            this.Controls.Add(this.gcResult);
            this.Controls.Add(this.gcForms);
            this.Controls.Add(this.gcSearch);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "ReportFormDictionary";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Поиск бланков отчетных форм";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ReportFormDictionary_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gcSearch)).EndInit();
            this.gcSearch.ResumeLayout(false);
            this.gcSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcForms)).EndInit();
            this.gcForms.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcontrolForms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gviewForms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcResult)).EndInit();
            this.gcResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcChra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvChraDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcPlace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gviewPlace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        private void teSearch_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Bolds a Name cell when its text equals one of the reporting-stream captions that
        /// InitPlaceData recorded. A blank spacer row converts to an empty string, which matches no
        /// caption.
        /// </summary>
        private void gviewPlace_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (ReferenceEquals(e.Column, colTaxPayer))
            {
                var carap = this._placeCaps.FirstOrDefault(f => f == e.CellValue.ToString());
                if(carap != null)
                    e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
            }
        }

        private void gcontrolForms_DataSourceChanged(object sender, EventArgs e)
        {
            var control = sender as DevExpress.XtraGrid.GridControl;
            if (control != null)
            {
                var view = control.DefaultView as GridView;
                if (view != null)
                {
                    // After the list is replaced, the focused row is the one the grid picked in
                    // the new data. A null result, as with an empty list, clears both panels.
                    var docform = (DocFormGroupInfo)view.GetFocusedRow();
                    if (docform != null)
                    {
                        this.InitChraData(docform.AltName);
                        this.InitPlaceData(docform.AltName);
                    }
                    else
                    {
                        this.InitChraData();
                        this.InitPlaceData(null);
                    }
                }
            }
        }

        /// <summary>
        /// Escape closes the form. Because KeyPreview is on, the form receives Escape even when a
        /// grid or the text box has focus.
        /// </summary>
        private void ReportFormDictionary_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
