/*
 * Shows a modal dialog that picks which documents of a report stream and period to export to disk,
 * along with the export folder, schema-check and cleanup flags, and sender settings. The static
 * Execute builds the form, and IntExecute loads the document lists, restores saved settings,
 * rejects an empty selection and shows the dialog. On OK it fills an Options object and saves the
 * settings. fRefreshing is shared state that mutes the radio-button handlers while code sets those
 * buttons itself, and fCurrentDocsSet records which list is on screen. QueryLists must run before
 * RestorePersistent, because SetDocsSet reads both lists and fIsQuartalPeriod.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Export.Controls;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Export.Forms
{
	public class ExportPeriodOptionsForm : XtraForm
	{
		#region Внутренняя кухня

		private const string cFormName = "ExportPeriodOptionsForm";

		private const string cPersistentStorageName = "ExportOptionsForm";

		/// <summary>
		/// Both radio handlers check IsSuspended on this object, so CheckedChanged events raised by
		/// code inside a Suspend/Unsuspend pair do not call SetDocsSet again.
		/// </summary>
		private readonly SuspendableAction fRefreshing;
		private ReportStream fAccStream;
		private Period fPeriod;
		private bool fIsQuartalPeriod;
		private List<OiDocListItem> fThisPeriodItems;
		private List<OiDocListItem> fWithMonthlyItems;
		/// <summary>
		/// Starts as None, so the first SetDocsSet call always differs from it and loads a list
		/// into theList.
		/// </summary>
		private EnDocsSet fCurrentDocsSet;

		private enum EnDocsSet
		{
			None,
			ThisPeriodOnly,
			WithMonthly
		}

		private bool fIsSchemaCheckingAllowed = true;

		/// <summary>
		/// Suspending around InitializeComponent makes the radio handlers ignore any CheckedChanged
		/// raised before the lists exist.
		/// </summary>
		private ExportPeriodOptionsForm()
		{
			this.fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();
			InitializeComponent();
			fRefreshing.Unsuspend();
		}

		private void StorePersistent()
		{
			using (SettingsStorage hStorage = SettingsStorage.DialogSettings(cPersistentStorageName))
			{
				if (fIsQuartalPeriod)
				{
					// Saved only for quarter periods, so a non-quarter run never overwrites the
					// stored quarter choice.
					hStorage.SetEnum<EnDocsSet>("WithMonthly", GetDocsSet());
				}
				hStorage.SetValue("ExportFolder", theExportFolder.Text);
				hStorage.SetValue("CleanupFolder", theCleanupFolder.Checked);
				if (fIsSchemaCheckingAllowed)
				{
					hStorage.SetValue("CheckSchema", theCheckSchema.Checked);
				}
				theSender.StorePersistent(hStorage, null);
			}
		}

		private void RestorePersistent()
		{
			fRefreshing.Suspend();

			SettingsStorage hStorage = SettingsStorage.DialogSettings(cPersistentStorageName);
			try
			{
				// Non-quarter periods always start at ThisPeriodOnly, whatever value is stored.
				EnDocsSet hDocsSet = fIsQuartalPeriod ? hStorage.GetEnum("WithMonthly", EnDocsSet.ThisPeriodOnly) : EnDocsSet.ThisPeriodOnly;
				SetDocsSet(hDocsSet);

				theExportFolder.Text = hStorage.GetString("ExportFolder", "");
				if (B2Stuff.IsDevelopmentMode())
				{
					theCleanupFolder.Checked = hStorage.GetBool("CleanupFolder", false);
				}
				// The stored value counts only when schema checking is allowed, and it defaults to
				// true.
				theCheckSchema.Checked = fIsSchemaCheckingAllowed && hStorage.GetBool("CheckSchema", true);
				theSender.RestorePersistent(hStorage, null);
			}
			finally
			{
				hStorage?.Dispose();
			}

			fRefreshing.Unsuspend();
		}

		#endregion Внутренняя кухня

		#region Пакетный интерфейс

		public class Options
		{
			public List<DocSlot> Docs;
			public bool CleanupFolder;
			public bool CheckSchema;
			public string ExportFolder = "";
			public SenderProperties Sender = new SenderProperties();
		}

		/// <summary>
		/// Returns true only after OK passes ValidateForm; rOptions is always non-null, but it is
		/// filled only when the result is true.
		/// </summary>
		public static bool Execute(ReportStream aAccStream, Period aPeriod, out Options rOptions)
		{
			using (ExportPeriodOptionsForm hForm = new ExportPeriodOptionsForm())
			{
				return hForm.IntExecute(aAccStream, aPeriod, out rOptions);
			}
		}

		private bool IntExecute(ReportStream aAccStream, Period aPeriod, out Options rOptions)
		{
			rOptions = new Options();

			fAccStream = aAccStream;
			fPeriod = aPeriod;

			theCleanupFolder.Visible = B2Stuff.IsDevelopmentMode();
			theSender.PrepareForOperation(SenderControl.EnHostOperation.ExportToDisk);

			using (WaitFormManager.Show("Подождите", "Загружается список документов..."))
			{
				QueryLists();
			}

			// Runs after QueryLists, because SetDocsSet needs both lists and the quarter flag.
			RestorePersistent();

			// When this returns false, the dialog is never shown.
			if (!CheckForEmptyDocsList())
			{
				return false;
			}

			RefreshControls();

			DialogResult hDialogResult = ShowDialog();
			if (hDialogResult == DialogResult.OK)
			{
				AssembleValues(rOptions);
				StorePersistent();
				return true;
			}
			else
			{
				return false;
			}
		}

		private void QueryLists()
		{
			fIsQuartalPeriod = fPeriod.IsQuartalPeriod();

			fThisPeriodItems = QueryDocsList(new[] { fPeriod });
			
			if (fIsQuartalPeriod)
			{
				// Copies the list so that AddRange below leaves fThisPeriodItems unchanged; the
				// combined list holds the quarter documents first, then each month's.
				fWithMonthlyItems = (from x in fThisPeriodItems select x).ToList();
				fWithMonthlyItems.AddRange(QueryDocsList(fPeriod.GetMonthsOfQuartal()));
			}
			else
			{
				fWithMonthlyItems = null;
			}
		}

		private List<OiDocListItem> QueryDocsList(IEnumerable<Period> aPeriods)
		{
			List<OiDocListItem> result = new List<OiDocListItem>();

			foreach (Period hPeriod in aPeriods)
			{
				// Makes one server query per period, then loads the document records for the
				// returned IDs.
				List<Guid> hDocIds = WcfDocQueries.GetDocsByPeriodAndAccStream_Solo(fAccStream.ID, hPeriod.ID);
				List<DocSlot> hDocs = DocSlot.LoadRecords(hDocIds);

				foreach (DocSlot hDoc in hDocs)
				{
					// Only documents with Completed status start checked.
					result.Add(new OiDocListItem
					{
						Doc = hDoc,
						Checked = hDoc.Status == EnDocStatus.Completed,
					});
				}
			}

			return result;
		}

		/// <summary>
		/// For a quarter with no quarter documents and some monthly ones, while ThisPeriodOnly is
		/// selected, the user is asked to switch: Yes switches, and No aborts. If both lists are
		/// empty, an info box is shown and false is returned.
		/// </summary>
		private bool CheckForEmptyDocsList()
		{
			if (fIsQuartalPeriod)
			{
				if (fThisPeriodItems.Count == 0)
				{
					if (fWithMonthlyItems.Count == 0)
					{
						OiDialogs.InfoMsgBox("В указанном отчетном периоде документы отсутствуют.", Text);
						return false;
					}
					else if (GetDocsSet() == EnDocsSet.ThisPeriodOnly)
					{
						if (OiDialogs.YesNoMsgBox("В указанном отчетном квартале документы отсутствуют, однако присутствуют в ежемесячной отчетности.\n\nВключить документы ежемесячной отчетности в список?", Text, MessageBoxDefaultButton.Button1))
						{
							SetDocsSet(EnDocsSet.WithMonthly);
						}
						else
						{
							return false;
						}
					}
				}
			}
			else
			{
				if (fThisPeriodItems.Count == 0)
				{
					OiDialogs.InfoMsgBox("В указанном отчетном периоде документы отсутствуют.", Text);
					return false;
				}
			}

			return true;
		}

		private EnDocsSet GetDocsSet()
		{
			if (theIsThisPeriodOnly.Checked)
			{
				return EnDocsSet.ThisPeriodOnly;
			}
			else if (theIsIncludeMonth.Checked)
			{
				return EnDocsSet.WithMonthly;
			}
			else
			{
				// Falls back to ThisPeriodOnly when neither radio button is checked.
				return EnDocsSet.ThisPeriodOnly;
			}
		}

		private void SetDocsSet(EnDocsSet aValue)
		{
			fRefreshing.Suspend();
			theIsThisPeriodOnly.Checked = aValue == EnDocsSet.ThisPeriodOnly;
			theIsIncludeMonth.Checked = aValue == EnDocsSet.WithMonthly;
			fRefreshing.Unsuspend();

			// Skips reloading the grid and the sender when the set is unchanged.
			if (aValue != fCurrentDocsSet)
			{
				fCurrentDocsSet = aValue;
				ChangeDocsList(aValue);
			}
		}

		private void ChangeDocsList(EnDocsSet aSet)
		{
			// fWithMonthlyItems is null for non-quarter periods, and WithMonthly is never reached
			// for them: RestorePersistent forces ThisPeriodOnly and the handler checks
			// fIsQuartalPeriod.
			List<OiDocListItem> hItems = aSet == EnDocsSet.WithMonthly ? fWithMonthlyItems : fThisPeriodItems;

			theList.SetItems(hItems, true, OiDocListControl.EnColumnSet.Period);
			var hDocs = (from x in hItems select x.Doc);
			var hDocsList = hDocs.ToList();
			theCheckSchema.Enabled = fIsSchemaCheckingAllowed;
			// Passes the documents of the whole shown list, not just the checked ones.
			theSender.PrepareForManyDocs(hDocsList);
		}

		private void AssembleValues(Options v)
		{
			v.Docs = theList.GetCheckedDocs().ToList();
			v.ExportFolder = theExportFolder.Text;
			if (B2Stuff.IsDevelopmentMode())
			{
				v.CleanupFolder = theCleanupFolder.Checked;
			}
			else
			{
				v.CleanupFolder = false;
			}
			// Returns false when checking is disallowed, even if the box is ticked.
			v.CheckSchema = fIsSchemaCheckingAllowed && theCheckSchema.Checked;
			theSender.AssembleValues(v.Sender);
		}

		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}

		private void IntRefreshControls()
		{
			// For non-quarter periods, the monthly option is disabled.
			theIsIncludeMonth.Enabled = fIsQuartalPeriod;
			theCheckSchema.Enabled = fIsSchemaCheckingAllowed;
		}

		private void theOK_Click(object sender, EventArgs e)
		{
			if (ValidateForm())
			{
				// theOK has no DialogResult of its own, so invalid input leaves the dialog open.
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private bool ValidateForm()
		{
			string hMsg, hCaption = Text;

			Options hOptions = new Options();
			// Uses the same AssembleValues as the final result, so validation sees exactly what
			// Execute would return.
			AssembleValues(hOptions);
			if (hOptions.Docs.Count == 0)
			{
				OiDialogs.ErrorMsgBox("Не указаны документы, которые необходимо выгрузить.", hCaption);
				return false;
			}
			if (!hOptions.Sender.Validate(out hMsg))
			{
				OiDialogs.ErrorMsgBox(hMsg, hCaption);
				return false;
			}
			// Runs only after the document and sender checks pass.
			if (!ExportOptionsUtils.ValidateAndCleanupExportFolder(hOptions.ExportFolder, hOptions.CleanupFolder, hCaption))
			{
				return false;
			}

			return true;
		}

		#endregion Пакетный интерфейс

		#region Обработчики событий

		private void theIsThisPeriodOnly_CheckedChanged(object sender, EventArgs e)
		{
			CheckEdit x = sender as CheckEdit;
			if (x != null && x.Checked)
			{
				// Reacts only to the button becoming checked; the partner's unchecking is ignored.
				if (!fRefreshing.IsSuspended())
				{
					SetDocsSet(EnDocsSet.ThisPeriodOnly);
				}
			}
		}

		private void theIsIncludeMonth_CheckedChanged(object sender, EventArgs e)
		{
			CheckEdit x = sender as CheckEdit;
			if (x != null && x.Checked)
			{
				// The quarter guard stops the monthly list from being selected for non-quarter
				// periods.
				if (!fRefreshing.IsSuspended() && fIsQuartalPeriod)
				{
					SetDocsSet(EnDocsSet.WithMonthly);
				}
			}
		}

		private void theBrowseExportFolder_Click(object sender, EventArgs e)
		{
			// An empty result means the user cancelled, and the current path is kept.
			string folder = OiDialogs.AskFolderName("Укажите папку для выгрузки", theExportFolder.Text, "ExportFolder", true, null);
			// When the result is empty, the current path is kept.
			if (folder.NotNullOrEmpty())
			{
				theExportFolder.Text = folder;
			}
		}

		#endregion Обработчики событий

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// theCleanupFolder starts hidden, and IntExecute shows it only in development mode;
		/// theCancel carries DialogResult.Cancel, so it closes the form without validation.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportPeriodOptionsForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.theList = new OiDocListControl();
			this.theSender = new SenderControl();
			this.theCleanupFolder = new DevExpress.XtraEditors.CheckEdit();
			this.theCheckSchema = new DevExpress.XtraEditors.CheckEdit();
			this.theBrowseExportFolder = new DevExpress.XtraEditors.SimpleButton();
			this.theExportFolder = new DevExpress.XtraEditors.TextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.theSelectedInfo = new DevExpress.XtraEditors.LabelControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.theIsThisPeriodOnly = new DevExpress.XtraEditors.CheckEdit();
			this.theIsIncludeMonth = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCleanupFolder.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCheckSchema.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theExportFolder.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theIsThisPeriodOnly.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsIncludeMonth.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 742);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(943, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(816, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(115, 32);
			this.theCancel.TabIndex = 8;
			this.theCancel.Text = "Отменить";
			// 
			// theOK
			// 
			this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
			this.theOK.Location = new System.Drawing.Point(686, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(115, 32);
			this.theOK.TabIndex = 7;
			this.theOK.Text = "Выгрузить";
			this.theOK.Click += new System.EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(943, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// theList
			// 
			this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.theList.Location = new System.Drawing.Point(12, 31);
			this.theList.MinimumSize = new System.Drawing.Size(464, 180);
			this.theList.Name = "theList";
			this.theList.Size = new System.Drawing.Size(919, 328);
			this.theList.TabIndex = 0;
			this.theList.XAllowChecks = true;
			this.theList.XButtonsVisible = true;
			this.theList.XColumnSet = OiDocListControl.EnColumnSet.Doc;
			// 
			// theSender
			// 
			this.theSender.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.theSender.Location = new System.Drawing.Point(12, 518);
			this.theSender.Name = "theSender";
			this.theSender.Size = new System.Drawing.Size(919, 218);
			this.theSender.TabIndex = 6;
			// 
			// theCleanupFolder
			// 
			this.theCleanupFolder.Location = new System.Drawing.Point(130, 481);
			this.theCleanupFolder.Name = "theCleanupFolder";
			this.theCleanupFolder.Properties.Caption = "Очищать папку перед выгрузкой";
			this.theCleanupFolder.Size = new System.Drawing.Size(587, 19);
			this.theCleanupFolder.TabIndex = 5;
			this.theCleanupFolder.Visible = false;
			// 
			// theCheckSchema
			// 
			this.theCheckSchema.Location = new System.Drawing.Point(130, 454);
			this.theCheckSchema.Name = "theCheckSchema";
			this.theCheckSchema.Properties.Caption = "Производить форматно-логический контроль выгружаемого файла (если предусмотрено форматом)";
			this.theCheckSchema.Size = new System.Drawing.Size(630, 19);
			this.theCheckSchema.TabIndex = 4;
			// 
			// theBrowseExportFolder
			// 
			this.theBrowseExportFolder.Image = ((System.Drawing.Image)(resources.GetObject("theBrowseExportFolder.Image")));
			this.theBrowseExportFolder.Location = new System.Drawing.Point(664, 413);
			this.theBrowseExportFolder.Name = "theBrowseExportFolder";
			this.theBrowseExportFolder.Size = new System.Drawing.Size(96, 26);
			this.theBrowseExportFolder.TabIndex = 3;
			this.theBrowseExportFolder.Text = "Выбор ...";
			this.theBrowseExportFolder.Click += new System.EventHandler(this.theBrowseExportFolder_Click);
			// 
			// theExportFolder
			// 
			this.theExportFolder.Location = new System.Drawing.Point(130, 416);
			this.theExportFolder.Name = "theExportFolder";
			this.theExportFolder.Size = new System.Drawing.Size(528, 20);
			this.theExportFolder.TabIndex = 2;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(13, 419);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(111, 13);
			this.labelControl1.TabIndex = 48;
			this.labelControl1.Text = "Папка для выгрузки: ";
			// 
			// theSelectedInfo
			// 
			this.theSelectedInfo.Location = new System.Drawing.Point(12, 12);
			this.theSelectedInfo.Name = "theSelectedInfo";
			this.theSelectedInfo.Size = new System.Drawing.Size(286, 13);
			this.theSelectedInfo.TabIndex = 42;
			this.theSelectedInfo.Text = "Отметьте документы, которые необходимо выгрузить:";
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.theIsThisPeriodOnly);
			this.groupControl1.Controls.Add(this.theIsIncludeMonth);
			this.groupControl1.Location = new System.Drawing.Point(130, 361);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.ShowCaption = false;
			this.groupControl1.Size = new System.Drawing.Size(630, 30);
			this.groupControl1.TabIndex = 1;
			// 
			// theIsThisPeriodOnly
			// 
			this.theIsThisPeriodOnly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.theIsThisPeriodOnly.Location = new System.Drawing.Point(18, 6);
			this.theIsThisPeriodOnly.Name = "theIsThisPeriodOnly";
			this.theIsThisPeriodOnly.Properties.Caption = "Только указанный отчетный период";
			this.theIsThisPeriodOnly.Properties.CheckStyle = CheckStyles.Radio;
			this.theIsThisPeriodOnly.Size = new System.Drawing.Size(236, 19);
			this.theIsThisPeriodOnly.TabIndex = 1;
			this.theIsThisPeriodOnly.CheckedChanged += new System.EventHandler(this.theIsThisPeriodOnly_CheckedChanged);
			// 
			// theIsIncludeMonth
			// 
			this.theIsIncludeMonth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.theIsIncludeMonth.Location = new System.Drawing.Point(278, 6);
			this.theIsIncludeMonth.Name = "theIsIncludeMonth";
			this.theIsIncludeMonth.Properties.Caption = "Включить ежемесячную отчетность";
			this.theIsIncludeMonth.Properties.CheckStyle = CheckStyles.Radio;
			this.theIsIncludeMonth.Size = new System.Drawing.Size(236, 19);
			this.theIsIncludeMonth.TabIndex = 2;
			this.theIsIncludeMonth.CheckedChanged += new System.EventHandler(this.theIsIncludeMonth_CheckedChanged);
			// 
			// ExportPeriodOptionsForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(943, 801);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.theList);
			this.Controls.Add(this.theSender);
			this.Controls.Add(this.theCleanupFolder);
			this.Controls.Add(this.theCheckSchema);
			this.Controls.Add(this.theBrowseExportFolder);
			this.Controls.Add(this.theExportFolder);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.theSelectedInfo);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = cFormName;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Выгрузка документов отчетного периода";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCleanupFolder.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCheckSchema.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theExportFolder.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theIsThisPeriodOnly.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsIncludeMonth.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private OiDocListControl theList;
		private SenderControl theSender;
		private DevExpress.XtraEditors.CheckEdit theCleanupFolder;
		private DevExpress.XtraEditors.CheckEdit theCheckSchema;
		private DevExpress.XtraEditors.SimpleButton theBrowseExportFolder;
		private DevExpress.XtraEditors.TextEdit theExportFolder;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl theSelectedInfo;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.CheckEdit theIsIncludeMonth;
		private DevExpress.XtraEditors.CheckEdit theIsThisPeriodOnly;

		#endregion
	}
}
