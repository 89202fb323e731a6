/*
 * Sets up a DevExpress form that edits one ReportStreamEdit object held in _entity. The
 * constructor calls InitializeComponent first, then hides the Ofr and Irs tab pages and shows the
 * decoded FATCA password. It then subscribes to the entity's PropertyChanged, loads warrant
 * persons and license types through the CSLA DataPortal, and binds the license-type lookup.
 * ApplyEditPermissions reads IsNotNew, which dereferences _entity, so it must run only after the
 * constructor has assigned the object. When an existing object lacks the edit grant, it locks the
 * editors and sets IsReadOnly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Csla;
using Csla.Rules;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Services;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Domain.ReportStreamOfrLicType.Info;
using DrasaVex.Domain.ReportStreamType.Info;
using DrasaVex.Domain.Security.Context;
using DrasaVex.Domain.WarrantPerson.Criteria;
using DrasaVex.Domain.WarrantPerson.Info;
using User = DrasaVex.Domain.Security.Context.User;

namespace DrasaVex.Client.Desktop.ReportStream {
	public partial class ReportStreamForm : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// The object under edit, assigned once in the constructor; EditObject and IsNotNew read
		/// it, so both need construction to have finished.
		/// </summary>
		private ReportStreamEdit _entity;
		private bool _saveFailed;
		/// <summary>
		/// License types fetched in the constructor and used as the data source of the grid lookup
		/// repository item for the license rows.
		/// </summary>
		private ReportStreamOfrLicTypeInfoList _licType;

		/// <summary>
		/// Decodes the stored FATCA password with UnshufflePassword so PasswordEdit can show it.
		/// </summary>
		private CryptoUtils _crypto;

		/// <summary>
		/// редактируемый объект
		/// </summary>
		public ReportStreamEdit EditObject {
			get {
				return _entity;
			}
		}

		/// <summary>
		/// Получить значение, отображающее новый объект или нет
		/// </summary>
		public bool IsNotNew {
			get {
				return !EditObject.IsNew;
			}
		}

		/// <summary>
		/// Признак, указывающий в каком режиме открыто окно.
		/// true - в режиме просмотра
		/// false - в режиме редактирования
		/// </summary>
		public bool IsReadOnly { get; set; }

		/// <summary>
		/// Logger
		/// </summary>
		private readonly Logger _logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Resolved from ServiceLocator.Current as the form is created, because field initializers
		/// run before the constructor body.
		/// </summary>
		private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

		/// <summary>
		/// Warrant persons for the entity's taxpayer subject and report stream type, loaded once in
		/// the constructor.
		/// </summary>
		private WarrantPersonInfoList _envoyList;

		/// <param name="edit"></param>
		public ReportStreamForm(ReportStreamEdit edit) {
			// Runs before any other step because the later lines set properties on the control
			// fields declared below.
			InitializeComponent();

			_crypto = new CryptoUtils();

			OfrTabPage.PageVisible = false;
			IrsTabPage.PageVisible = false;

			// Reads the constructor argument rather than _entity, which is assigned only on the
			// next line.
			PasswordEdit.Text = _crypto.UnshufflePassword(edit.FatcaPassword);
			_entity = edit;
			_entity.PropertyChanged += EntityOnPropertyChanged;
			// The criteria pair the taxpayer subject id with the stream type as an int; for
			// example, a null ReportStreamTypeValue sends 1, while a set value sends its enum
			// value cast to int.
			_envoyList = DataPortal.Fetch<WarrantPersonInfoList>(new WarrantPersonCriteria(
				_entity.TaxPayerSubjectId,
				_entity.ReportStreamTypeValue.HasValue ? (int)_entity.ReportStreamTypeValue.Value : 1));
			_licType = DataPortal.Fetch<ReportStreamOfrLicTypeInfoList>();
			// Value and display member are both Code, so a license row's cell both stores and
			// shows the type's code rather than its name.
			repositoryItemGridLookUpEdit1.DataSource = _licType;
			repositoryItemGridLookUpEdit1.ValueMember = "Code";
			repositoryItemGridLookUpEdit1.DisplayMember = "Code";
			// Wraps the label's current caption in href markup, so the same text becomes a link to
			// CreateIrsAccountLink.
			hyperlinkLabelControl1.Text = "<href=" + B2Constants.CreateIrsAccountLink + ">" +
											hyperlinkLabelControl1.Text + "</href>";

			// Called with the default argument, so the second FNS code box, lookup and label start
			// visible.
			Fns2Vis();
		}

		/// <summary>
		/// Toggles the code box, lookup and label of the second FNS entry together, keeping all
		/// three in the same state; pass false to hide them.
		/// </summary>
		private void Fns2Vis(bool rez = true) {
			FnsCode2.Visible = rez;
			FnsLookup2.Visible = rez;
			lcFNS2.Visible = rez;
		}

		/// <summary>
		/// Применить допуски для объекта в зависимости
		/// от состояния объекта
		/// </summary>
		private void ApplyEditPermissions() {
			// New objects skip the grant check, so IsReadOnly keeps whatever value it already had,
			// false unless a caller set it through the public setter.
			if (IsNotNew) {
				// For example, if IsGrantForReportStream returns false for Edit on this Id,
				// IsReadOnly becomes true and the locking branch below runs.
				IsReadOnly = !User.SC.Obj.IsGrantForReportStream(DrasaVex.Domain.Security.Enum.ReportStreamPermissions.Edit, _entity.Id);

				// Если редактирование ограничено нет прав на редактирование,
				// то форма может быть открыта только в ReadOnly
				if (IsReadOnly) {
					// This branch only locks controls. When IsReadOnly is false, nothing here
					// unlocks them, so they keep the state InitializeComponent gave them.
					ReportStreamNameTextEdit.ReadOnly = true;
					// With Apply hidden at the end of this branch, the remaining button only
					// dismisses the form, so its caption is changed from cancel to close.
					btnCancel.Text = "Закрыть";

					// Disables the buttons that would change the abonent code, the FATCA FFI data
					// or the GIIN, so those values cannot be altered in view mode.
					GetAbonentCodeButton.Enabled = false;
					btnFatcaFFI.Enabled = false;
					btnNullGIIN.Enabled = false;
					btnApply.Visible = false;

					// Both the lookup and the code box of each agency are locked, so neither input
					// can change the selection.
					FnsLookup.ReadOnly = true;
					FnsCode.ReadOnly = true;
					FnsLookup2.ReadOnly = true;
					FnsCode2.ReadOnly = true;
					FnsPfrLookup.ReadOnly = true;
					pfrCode.ReadOnly = true;
					pfrName.ReadOnly = true;
					FssFssLockup.ReadOnly = true;
					PfrFssLockup.ReadOnly = true;
					OfficeCodeEdit.ReadOnly = true;
					OfficeNameEdit.ReadOnly = true;
					AutoNameCheckEdit.ReadOnly = true;
					// Turning off grid editing blocks changes to existing license rows; disabling
					// sbAdd and sbDelete also blocks adding or removing rows.
					gvLic.OptionsBehavior.Editable = false;
					sbAdd.Enabled = false;
					sbDelete.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Container for the form's non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private PanelControl panelControl1;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnCancel;
		private PanelControl panelControl2;
		private TabPane tabPane;
		private TabNavigationPage tabNavigationPage1;
		private TabNavigationPage tabNavigationPage2;
		private LabelControl labelControl2;
		private System.Windows.Forms.Button TaxPayerInfoButton;
		private LabelControl labelControl1;
		private TextEdit TaxPayerInn;
		private GroupControl groupControl1;
		private TextEdit TaxPayerName;
		private TextEdit TaxPayerKpp;
		private PanelControl FnsPanel;
		private LabelControl FnsLabel;
		private SearchLookUpEdit FnsLookup;
		private GridView gridView1;
		private TextEdit textEdit9;
		private LabelControl labelControl9;
		private TextEdit textEdit8;
		private LabelControl labelControl8;
		private TextEdit TfomsTextEdit;
		private LabelControl TfomsLabel;
		private TextEdit FssSubCodeTextEdit;
		private LabelControl FssSubCodeLabel;
		private TextEdit DeliveryKppTextEdit;
		private TextEdit ReportStreamNameTextEdit;
		private LabelControl DeliveryKppLabel;
		private CheckEdit AutoNameCheckEdit;
		private LabelControl labelControl4;
		private SimpleButton btnCloseReportStream;
		private GroupControl groupControl2;
		private SimpleButton AddEmployeeBtn;
		private SearchLookUpEdit ExecutorLookup;
		private GridView gridView4;
		private CheckEdit IsExecutorSignCheckBox;
		private SearchLookUpEdit AccGeneralLookup;
		private GridView gridView3;
		private CheckEdit IsAccGeneralSignCheckBox;
		private SearchLookUpEdit EnvoyLookup;
		private GridView gridView2;
		private CheckEdit IsEnvoySignCheckBox;
		private SearchLookUpEdit HeadSignLookup;
		private GridView searchLookUpEdit3View;
		private CheckEdit IsHeadSignCheckBox;
		/// <summary>
		/// Binding source for ReportStreamEdit properties.
		/// </summary>
		private System.Windows.Forms.BindingSource reportStreamEditBindingSource;
		private GridLookUpEdit ReportStreamTypeLookup;
		private GridView gridLookUpEdit1View;
		private GridColumn gridColumn3;
		private GridColumn gridColumn4;
		private GridColumn gridColumn1;
		private GridColumn gridColumn2;
		private GridColumn gridColumn5;
		private SplashScreenManager splashScreenManager;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
		private GridColumn Id;
		private GridColumn PositionName;
		private GridColumn gridColumn9;
		private GridColumn gridColumn10;
		private GridColumn gridColumn11;
		private GridColumn gridColumn6;
		private GridColumn gridColumn7;
		private GridColumn gridColumn8;
		private GridColumn FullName;
		private GridColumn gridColumn12;
		private GridColumn gridColumn13;
		private GridColumn gridColumn14;
		private PanelControl StateAgencyPanel;
		private PopupContainerEdit OfficeNameEdit;
		private LabelControl labelControl12;
		private LabelControl labelControl13;
		private TextEdit OfficeCodeEdit;
		private LabelControl OfficeLabel;
		private PopupContainerControl FssOfficePopupContainer;
		private GridControl FssOfficeGrid;
		private GridView FssOfficeGridView;
		private GridColumn gridColumn16;
		private GridColumn gridColumn17;
		private GridColumn gridColumn18;
		private System.Windows.Forms.BindingSource reportStreamFormBindingSource;
		private TextEdit TfomsSelfEdit;
		private LabelControl TfomsSelfLabel;
		private TabNavigationPage OfrTabPage;
		private TextEdit NationalBicEdit;
		private LabelControl labelControl7;
		private TextEdit SwiftCodeEdit;
		private LabelControl labelControl6;
		private SearchLookUpEdit DeclarantTypeLookUp;
		private GridView gridView5;
		private GridColumn gridColumn15;
		private GridColumn gridColumn19;
		private GridColumn gridColumn20;
		private LabelControl labelControl5;
		private GridColumn gridColumn21;
		private RepositoryItemMemoEdit repositoryItemMemoEdit1;
		private PanelControl PfrControl;
		private LabelControl PfrPfrLabel;
		private LabelControl FnsPfrLabel;
		private SearchLookUpEdit FnsPfrLookup;
		private GridView gridView6;
		private GridColumn gridColumn22;
		private GridColumn gridColumn23;
		private GridColumn gridColumn24;
		private GridColumn gridColumn28;
		private PanelControl FssLookup;
		private LabelControl labelControl22;
		private LabelControl labelControl21;
		private LabelControl labelControl20;
		private LabelControl labelControl19;
		private LabelControl labelControl18;
		private LabelControl labelControl17;
		private SearchLookUpEdit FssFssLockup;
		private GridView gridView9;
		private GridColumn gridColumn32;
		private GridColumn gridColumn33;
		private GridColumn gridColumn34;
		private SearchLookUpEdit PfrFssLockup;
		private GridView gridView8;
		private GridColumn gridColumn29;
		private GridColumn gridColumn30;
		private GridColumn gridColumn31;
		private TextEdit FssFssCode;
		private TextEdit FssPfrCode;
		private PopupContainerEdit pfrName;
		private LabelControl labelControl23;
		private LabelControl labelControl24;
		private TextEdit pfrCode;
		private PopupContainerControl pfrPopupContainerControl;
		private GridControl gcPFR;
		private GridView gvPFR;
		private GridColumn gridColumn25;
		private GridColumn gridColumn26;
		private GridColumn gridColumn27;
		private GridColumn gridColumn35;
		private TextEdit edtRosFinMon;
		private LabelControl lblRosFinMon;
		private GroupControl gcCloseReportStream;
		private SimpleButton btnReopenReportStream;
		private TextEdit tedLastMonthYear;
		private LabelControl labelControl25;
		private TextEdit FnsPfrCode;
		private TextEdit FnsCode;
		private GridControl gcLic;
		private GridView gvLic;
		private SimpleButton sbDelete;
		private SimpleButton sbAdd;
		/// <summary>
		/// Binding source for the license rows shown in gcLic through gvLic.
		/// </summary>
		private System.Windows.Forms.BindingSource reportStreamOfrLicTypeBindingSource;
		private GridColumn colId;
		private GridColumn colReportStreamId;
		private GridColumn colReportStreamOfrLicTypeId;
		private GridColumn colReportStreamOfrLicTypeName;
		private GridColumn colReportStreamOfrLicTypeCode;
		private GridColumn colLicenseNo;
		private GridColumn colBeginDate;
		private GridColumn colEndDate;
		private GridColumn colIssuer;
		private RepositoryItemDateEdit repositoryItemDateEdit1;
		private RepositoryItemComboBox repositoryItemComboBox1;
		/// <summary>
		/// In-grid lookup whose data source, value member and display member are set in the
		/// constructor from _licType.
		/// </summary>
		private RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
		private GridView repositoryItemGridLookUpEdit1View;
		private GroupControl groupControl3;
		private TabNavigationPage IrsTabPage;
		private SimpleButton btnNullGIIN;
		private LabelControl labelControl16;
		private TextEdit ForeignTaxNameEdit;
		private SimpleButton btnFatcaFFI;
		private LabelControl labelControl15;
		private LabelControl labelControl14;
		private LabelControl labelControl11;
		private TextEdit ForeignTaxCodeEdit;
		private LabelControl labelControl10;
		private SimpleButton GetAbonentCodeButton;
		private TextEdit AbonentCodeEdit;
		private LabelControl labelControl3;
		private TextEdit MailEdit;
		/// <summary>
		/// Shows the password decoded by _crypto in the constructor.
		/// </summary>
		private TextEdit PasswordEdit;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private HyperlinkLabelControl hyperlinkLabelControl1;
		/// <summary>
		/// FnsCode2, FnsLookup2 and lcFNS2 are the three controls whose visibility Fns2Vis switches
		/// together.
		/// </summary>
		private TextEdit FnsCode2;
		private LabelControl lcFNS2;
		private SearchLookUpEdit FnsLookup2;
		private GridView gridView7;
		private GridColumn gridColumn36;
		private GridColumn gridColumn37;
		private GridColumn gridColumn38;
		private LabelControl labelControl27;
		private LabelControl labelControl26;
	}
}
