/*
 * A DevExpress user control that holds a list of file paths, either picked one by one in a file
 * dialog or collected recursively from a folder by masks, and shows them in a grid with name and
 * folder columns. Every addition goes through AddFiles, which drops case-insensitive duplicates,
 * refreshes the buttons and raises FilesListChanged. The grid is bound to the same list object
 * that the handlers change, and each change is wrapped in BeginUpdate/EndUpdate. A lock counter
 * keeps RefreshControls from doing anything while the constructor runs InitializeComponent.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using DrasaVex.Client.Main.Export.Forms;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

#endregion Imports

namespace DrasaVex.Client.Main.Export.Controls
{
  [ToolboxItem(true)]
  public class ImportFilesListControl : XtraUserControl
  {
    #region Inner Types

    /// <summary>
    /// Row object for the grid. LocalFileName and Folder are worked out from FileName on every
    /// read, and the grid columns bind to these property names, so renaming them breaks the
    /// columns.
    /// </summary>
    internal class FileNameItem
    {
      #region Properties

      public string FileName { get; set; }

      public string LocalFileName
      {
        get
        {
          return Stuff.SplitFileName(FileName, EnSplitFilePart.NameAndExt);
        }
      }

      public string Folder
      {
        get
        {
          return Stuff.SplitFileName(FileName, EnSplitFilePart.Path);
        }
      }

      #endregion Properties

      #region Constructors

      public FileNameItem(string aFileName)
      {
        FileName = aFileName;
      }

      #endregion Constructors
    }

    #endregion Inner Types

    #region Properties

    /// <summary>
    /// In the click handlers, each of these goes through CaseNullOrEmpty with a built-in default;
    /// FileLastFolderName is used by both dialogs.
    /// </summary>
    public string FileMasks { get; set; }
    public string FileMasksForAppendFolder { get; set; }
    public string FileAskTitle { get; set; }
    public string FileAskTitleForAppendFolder { get; set; }
    public string FileLastFolderName { get; set; }

    #endregion Properties

    #region Fields

    /// <summary>
    /// Bound as the grid's DataSource, so rows appear in the order they were added; sorting is
    /// turned off in the view.
    /// </summary>
    private readonly List<FileNameItem> fFiles = new List<FileNameItem>();
    /// <summary>
    /// While this is above zero, RefreshControls returns without doing anything.
    /// </summary>
    private int fRefreshLocksCount = 0;

    public event EventHandler FilesListChanged;

    private IContainer components = null;
    private LabelControl theSelectedInfo;
    private SimpleButton theViewFile;
    private SimpleButton theDeleteFile;
    private SimpleButton theAddFolder;
    private SimpleButton theAddFiles;
    private DevExpress.XtraGrid.GridControl theList;
    private DevExpress.XtraGrid.Views.Grid.GridView theListView;
    private DevExpress.XtraGrid.Columns.GridColumn theColFileName;
    private DevExpress.XtraGrid.Columns.GridColumn theColFolder;

    #endregion Fields

    #region Constructors

    public ImportFilesListControl()
    {
      // Holds the lock so that handlers wired inside InitializeComponent cannot change button
      // state before construction finishes; RefreshControls is then called once, explicitly.
      fRefreshLocksCount++;

      InitializeComponent();

      fRefreshLocksCount--;

      fFiles.Clear();
      theList.DataSource = fFiles;

      RefreshControls();
    }

    #endregion Constructors

    #region Public Methods

    public List<string> GetFiles()
    {
      return fFiles.Select(x => x.FileName).ToList();
    }

    public bool HasAnyFiles()
    {
      return fFiles.Count > 0;
    }

    #endregion Public Methods

    #region Other Methods

    /// <summary>
    /// Delete needs at least one selected row and View exactly one; with 3 rows selected, Delete is
    /// on and View is off. The label shows fFiles.Count, the whole list, and is cleared when the
    /// list is empty.
    /// </summary>
    private void RefreshControls()
    {
      if (IsRefreshLocked() == false)
      {
        bool tEnabledDelete = false;
        bool tEnabledView   = false;
        
        if (fFiles.Count > 0)
        {
          int tSelectedCount = theListView.SelectedRowsCount;    
          if (tSelectedCount > 0)
          {
            tEnabledDelete = true;          
          }
          if (tSelectedCount == 1)
          {
            tEnabledView = true;          
          }
        }

        theDeleteFile.Enabled = tEnabledDelete; 
        theViewFile.Enabled = tEnabledView;

        if (fFiles.Count > 0)
        {      
          theSelectedInfo.Text = "Выбрано файлов: " + fFiles.Count;      
        }
        else
        {
          theSelectedInfo.Text = null;
        }    
      }
    }

    private void LockRefresh()
    {
      fRefreshLocksCount++;
    }

    /// <summary>
    /// Refreshes only when the counter gets back to zero, so nested lock pairs refresh once at the
    /// outermost unlock.
    /// </summary>
    private void UnlockRefresh()
    {
      fRefreshLocksCount--;
      if (fRefreshLocksCount == 0)
      {
        RefreshControls();
      }
    }

    private bool IsRefreshLocked()
    {
      return fRefreshLocksCount > 0;
    }

    /// <summary>
    /// Compares lowercased invariant forms, so "C:\A.xml" and "c:\a.xml" count as one entry and the
    /// first spelling is kept. Items added earlier in the same call are checked too, so duplicates
    /// in the input collapse as well. The buttons refresh and the event fires even when nothing new
    /// was added.
    /// </summary>
    private void AddFiles(IEnumerable<string> aFileNames)
    {
      theList.BeginUpdate();

      try
      {
        foreach (string tFileName in aFileNames)
        {
          var tCasedUncased = tFileName.XToLowerInvariant();
          if (fFiles.FindIndex(t => t.FileName.XToLowerInvariant() == tCasedUncased) < 0)
          {
            fFiles.Add(new FileNameItem(tFileName));
          }
        }
      }
      finally
      {
        theList.EndUpdate();
      }

      RefreshControls();
      RaiseOnFilesListChanged();
    }

    private void theAddFiles_Click(object sender, EventArgs e)
    {
      string[] tFilenames = OiDialogs.AskFileNamesForOpening(
        aCaption: FileAskTitle.CaseNullOrEmpty("Укажите файлы для загрузки"),
        aFilter: FileMasks.CaseNullOrEmpty("Файлы XML (*.xml)|*.xml|Все файлы (*.*)|*.*"),
        aRestoreLastFolderName: FileLastFolderName.CaseNullOrEmpty("ImportFolder"));

      // A null result leaves the list unchanged.
      if (tFilenames == null) return;

      AddFiles(tFilenames);
    }

    private void theAddFolder_Click(object sender, EventArgs e)
    {
      string tFolder = OiDialogs.AskFolderName(
        aCaption: FileAskTitleForAppendFolder.CaseNullOrEmpty("Укажите папку с файлами для загрузки:"),
        aFolderName: @"C:\",
        aRestoreLastFolderName: FileLastFolderName.CaseNullOrEmpty("ImportFolder"));

      if (tFolder.IsNullOrEmpty())
        return;

      string[] tFiles = null;
      // If SafeIO returns false, the handler stops without adding anything. Each ';'-separated
      // mask is searched through all subfolders and the results are joined; a file that matches
      // two masks shows up twice here, but AddFiles drops the copy.
      if (!Stuff.SafeIO(() =>
      {
        string tMasks = FileMasksForAppendFolder.CaseNullOrEmpty("NO_*.xml;ON_*.xml;UT*.xml;VO*.xml");
        tFiles = tMasks.Split(';').SelectMany(x => Directory.GetFiles(tFolder, x, SearchOption.AllDirectories)).ToArray();
      }, aShowError: true))
      {
        return;
      }

      if ((tFiles == null) || (tFiles.Length == 0))
      {
        OiDialogs.InfoMsgBox("В папке " + tFolder + " не найдены подходящие для загрузки файлы." +
                             "\r\nЕсли вы уверены, что это не так, добавьте файлы из папки в список вручную.",
                             "Загрузка");
        return;
      }

      AddFiles(tFiles);
    }

    /// <summary>
    /// Turns the view's selected row handles into the bound FileNameItem objects through
    /// MainView.GetRow.
    /// </summary>
    private List<FileNameItem> GetSelectedFiles()
    { 
      int[] tSelectedRows = theListView.GetSelectedRows();

      var res = new List<FileNameItem>();
      foreach(int rowIdx in tSelectedRows)
      { 
        res.Add((FileNameItem)theList.MainView.GetRow(rowIdx));     
      }
      return res;
    }

    /// <summary>
    /// Selected items are collected before any removal and matched by reference, so shifting
    /// indices during RemoveAt cannot remove the wrong row.
    /// </summary>
    private void theDeleteFile_Click(object sender, EventArgs e)
    {
      List<FileNameItem> tSelectedRows = GetSelectedFiles();

      theList.BeginUpdate();

      try
      {
        foreach (var tItem in tSelectedRows)
        {
          var dItem = tItem;
          int tIdx = fFiles.FindIndex(t => ReferenceEquals(t, dItem));
          if (tIdx >= 0)
          {
            fFiles.RemoveAt(tIdx);
          }
        }
        theListView.ClearSelection();
      }
      finally
      {
        theList.EndUpdate();
      }

      RaiseOnFilesListChanged();
    }

    /// <summary>
    /// Checks the selection count again itself and shows a message for zero or several rows before
    /// opening FileViewForm with the full path.
    /// </summary>
    private void theViewFile_Click(object sender, EventArgs e)
    {
      List<FileNameItem> tSelectedRows = GetSelectedFiles();

      if (tSelectedRows.Count == 0)
      {
        OiDialogs.ErrorMsgBox("Необходимо выбрать файл для просмотра.");
        return;
      }

      if (tSelectedRows.Count > 1)
      {
        OiDialogs.ErrorMsgBox("Должен быть выбран один файл.");
        return;
      }

      FileViewForm.Execute(tSelectedRows[0].FileName);
    }

    private void RaiseOnFilesListChanged()
    {
      if (FilesListChanged != null)
      {
        FilesListChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Changes of both selection and focus re-check which buttons are enabled.
    /// </summary>
    private void theListView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      RefreshControls();
    }

    private void theListView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
      RefreshControls();
    }

    #endregion Other Methods

    #region Component Designer

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer code; MultiSelect is on, so Delete can act on several rows, and the column
    /// FieldName values must match the FileNameItem property names.
    /// </summary>
    private void InitializeComponent()
    {
      this.theSelectedInfo = new LabelControl();
      this.theViewFile = new SimpleButton();
      this.theDeleteFile = new SimpleButton();
      this.theAddFolder = new SimpleButton();
      this.theAddFiles = new SimpleButton();
      this.theList = new DevExpress.XtraGrid.GridControl();
      this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.theColFileName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theColFolder = new DevExpress.XtraGrid.Columns.GridColumn();
      ((ISupportInitialize)(this.theList)).BeginInit();
      ((ISupportInitialize)(this.theListView)).BeginInit();
      this.SuspendLayout();
      // 
      // theSelectedInfo
      // 
      this.theSelectedInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.theSelectedInfo.Location = new Point(684, 324);
      this.theSelectedInfo.Name = "theSelectedInfo";
      this.theSelectedInfo.Size = new Size(92, 13);
      this.theSelectedInfo.TabIndex = 12;
      this.theSelectedInfo.Text = "Выбрано файлов: ";
      // 
      // theViewFile
      // 
      this.theViewFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.theViewFile.Location = new Point(684, 156);
      this.theViewFile.Margin = new Padding(3, 8, 3, 8);
      this.theViewFile.Name = "theViewFile";
      this.theViewFile.Size = new Size(154, 35);
      this.theViewFile.TabIndex = 11;
      this.theViewFile.Text = "Просмотр";
      this.theViewFile.Click += new EventHandler(this.theViewFile_Click);
      // 
      // theDeleteFile
      // 
      this.theDeleteFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.theDeleteFile.Location = new Point(684, 105);
      this.theDeleteFile.Margin = new Padding(3, 8, 3, 8);
      this.theDeleteFile.Name = "theDeleteFile";
      this.theDeleteFile.Size = new Size(154, 35);
      this.theDeleteFile.TabIndex = 10;
      this.theDeleteFile.Text = "Удалить";
      this.theDeleteFile.Click += new EventHandler(this.theDeleteFile_Click);
      // 
      // theAddFolder
      // 
      this.theAddFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.theAddFolder.Location = new Point(684, 54);
      this.theAddFolder.Margin = new Padding(3, 8, 3, 8);
      this.theAddFolder.Name = "theAddFolder";
      this.theAddFolder.Size = new Size(154, 35);
      this.theAddFolder.TabIndex = 9;
      this.theAddFolder.Text = "Добавить из папки ...";
      this.theAddFolder.Click += new EventHandler(this.theAddFolder_Click);
      // 
      // theAddFiles
      // 
      this.theAddFiles.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.theAddFiles.Location = new Point(684, 3);
      this.theAddFiles.Margin = new Padding(3, 8, 3, 8);
      this.theAddFiles.Name = "theAddFiles";
      this.theAddFiles.Size = new Size(154, 35);
      this.theAddFiles.TabIndex = 8;
      this.theAddFiles.Text = "Добавить ...";
      this.theAddFiles.Click += new EventHandler(this.theAddFiles_Click);
      // 
      // theList
      // 
      this.theList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.theList.Location = new Point(0, 0);
      this.theList.MainView = this.theListView;
      this.theList.Name = "theList";
      this.theList.Size = new Size(670, 340);
      this.theList.TabIndex = 7;
      this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.theListView});
      // 
      // theListView
      // 
      this.theListView.Appearance.HorzLine.BackColor = SystemColors.ControlLight;
      this.theListView.Appearance.HorzLine.Options.UseBackColor = true;
      this.theListView.Appearance.VertLine.BackColor = SystemColors.ControlLight;
      this.theListView.Appearance.VertLine.Options.UseBackColor = true;
      this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this.theColFileName,
        this.theColFolder});
      this.theListView.GridControl = this.theList;
      this.theListView.Name = "theListView";
      this.theListView.OptionsBehavior.Editable = false;
      this.theListView.OptionsBehavior.ReadOnly = true;
      this.theListView.OptionsCustomization.AllowFilter = false;
      this.theListView.OptionsCustomization.AllowGroup = false;
      this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
      this.theListView.OptionsCustomization.AllowSort = false;
      this.theListView.OptionsMenu.EnableColumnMenu = false;
      this.theListView.OptionsMenu.EnableFooterMenu = false;
      this.theListView.OptionsMenu.EnableGroupPanelMenu = false;
      this.theListView.OptionsMenu.ShowAutoFilterRowItem = false;
      this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
      this.theListView.OptionsSelection.MultiSelect = true;
      this.theListView.OptionsView.ShowGroupPanel = false;
      this.theListView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.theListView_SelectionChanged);
      this.theListView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theListView_FocusedRowChanged);
      // 
      // theColFileName
      // 
      this.theColFileName.Caption = "Имя файла";
      this.theColFileName.FieldName = "LocalFileName";
      this.theColFileName.Name = "theColFileName";
      this.theColFileName.Visible = true;
      this.theColFileName.VisibleIndex = 0;
      this.theColFileName.Width = 459;
      // 
      // theColFolder
      // 
      this.theColFolder.Caption = "Папка";
      this.theColFolder.FieldName = "Folder";
      this.theColFolder.Name = "theColFolder";
      this.theColFolder.Visible = true;
      this.theColFolder.VisibleIndex = 1;
      this.theColFolder.Width = 261;
      // 
      // ImportFilesListControl
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.theSelectedInfo);
      this.Controls.Add(this.theViewFile);
      this.Controls.Add(this.theDeleteFile);
      this.Controls.Add(this.theAddFolder);
      this.Controls.Add(this.theAddFiles);
      this.Controls.Add(this.theList);
      this.Name = "ImportFilesListControl";
      this.Size = new Size(838, 340);
      ((ISupportInitialize)(this.theList)).EndInit();
      ((ISupportInitialize)(this.theListView)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion Component Designer
  }
}
