/*
 * A modal dialog lists groups of files queued for import. For each group it shows what the file
 * itself declares next to the reporting set it is linked to, and lets the user relink a group or
 * exclude it before the import runs. Execute builds the form, and IntExecute wraps each TFileGroup
 * in a TItem row bound to the grid. It then restores the saved move-files settings and shows the
 * dialog. Only on OK does it write those settings back into TData and persist them. Relinking and
 * exclusion are applied directly to the TFileGroup objects taken from TData.Groups, and nothing
 * here reverts them when the dialog is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface.Dx;
using DevExpress.XtraGrid.Columns;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport {
   internal partial class NdflMassImportFilesLinkingForm : XtraForm {
      #region Public methods

      /// <summary>
      /// The dialog's exchange object: FormType, Groups and AllAccStreams are read, while
      /// MoveImportedFiles and MoveImportedFolder are written only after a confirmed OK.
      /// </summary>
      internal class TData {
         public PmiFormType FormType;
         public List<TFileGroup> Groups { get; set;}
         public List<TAccStreamInfo> AllAccStreams { get; set; }
         public bool MoveImportedFiles { get; set; }
         public string MoveImportedFolder { get; set; }
      }

      /// <summary>
      /// Returns true only when the user pressed OK and ValidateForm passed; the using block
      /// disposes the form whichever way the dialog closes.
      /// </summary>
      public static bool Execute( TData aData ) {
         using( NdflMassImportFilesLinkingForm TheForm = new NdflMassImportFilesLinkingForm() ) {
            return TheForm.IntExecute( aData );
         } // using
      } // Execute()

      #endregion Public methods

      #region Private fields

      /// <summary>
      /// Used both as the form's Name in InitializeComponent and as the key for the stored dialog
      /// settings.
      /// </summary>
      private const string cFormName = "NdflMassImportFilesLinkingForm";

      /// <summary>
      /// Wraps IntRefreshControls so enabling logic can be held under Suspend while controls are
      /// filled, then resumed with Unsuspend.
      /// </summary>
      private readonly SuspendableAction fRefreshing;
      /// <summary>
      /// Grid rows, one per entry of TData.Groups, in the same order.
      /// </summary>
      private BindingList<TItem> fItems;
      private List<TAccStreamInfo> fAllAccStreams;
      private TData fData;

      #endregion Private fields

      #region Private methods

      /// <summary>
      /// Restore runs before RefreshControls so the folder controls' enabled state matches the
      /// restored checkbox. AssembleValues and StorePersistent run only on DialogResult.OK, so a
      /// cancelled dialog leaves TData's move settings and the stored settings untouched.
      /// </summary>
      private bool IntExecute( TData aData ) {
         fData = aData;
         fItems = new BindingList<TItem>( aData.Groups.Select( x => new TItem( x, fData ) ).ToList() );
         fAllAccStreams = aData.AllAccStreams;
         RestorePersistent();
         DistributeValues();
         RefreshControls();
         DialogResult TheDialogResult = ShowDialog();
         if( TheDialogResult == DialogResult.OK ) {
            AssembleValues();
            StorePersistent();
            return true;
         } // if
         return false;
      } // IntExecute()


      /// <summary>
      /// InitializeComponent runs while fRefreshing is suspended, because the handlers it wires
      /// call RefreshControls while the controls are still being set up.
      /// </summary>
      private NdflMassImportFilesLinkingForm() {
         fRefreshing = new SuspendableAction( IntRefreshControls );
         fRefreshing.Suspend();
         InitializeComponent();
         fRefreshing.Unsuspend();
      } // NdflMassImportFilesLinkingForm()

      /// <summary>
      /// Stores the folder text as typed, untrimmed, while AssembleValues hands the caller a
      /// trimmed copy.
      /// </summary>
      private void StorePersistent() {
         using( SettingsStorage TheSettingsStorage = SettingsStorage.DialogSettings( cFormName ) ) {
            TheSettingsStorage.SetValue( "MoveImportedFiles", theMoveImportedFiles.Checked );
            TheSettingsStorage.SetValue( "MoveImportedFolder", theMoveImportedFolder.EditValue as string );
         } // using
      } // StorePersistent()

      /// <summary>
      /// Defaults to an unchecked box and an empty folder when nothing was stored; refresh is
      /// suspended while the checkbox is set, since that raises CheckedChanged.
      /// </summary>
      private void RestorePersistent() {
         fRefreshing.Suspend();
         using( SettingsStorage TheSettingsStorage = SettingsStorage.DialogSettings( cFormName ) ) {
            theMoveImportedFiles.Checked = TheSettingsStorage.GetBool( "MoveImportedFiles", false );
            theMoveImportedFolder.EditValue = TheSettingsStorage.GetString( "MoveImportedFolder", "" );
         } // using
         fRefreshing.Unsuspend();
      } // RestorePersistent()

      /// <summary>
      /// Binding the list can move the focused row and raise grid events, hence the suspension
      /// around it.
      /// </summary>
      private void DistributeValues() {
         fRefreshing.Suspend();
         theList.DataSource = fItems;
         fRefreshing.Unsuspend();
      } // DistributeValues()

      /// <summary>
      /// Runs after ValidateForm, so when the box is checked the trimmed folder is non-empty and
      /// exists.
      /// </summary>
      private void AssembleValues() {
         fData.MoveImportedFiles = theMoveImportedFiles.Checked;
         fData.MoveImportedFolder = ( theMoveImportedFolder.EditValue as string ).XTrim();
      } // AssembleValues()

      private void RefreshControls() {
         fRefreshing.DoAction();
      } // RefreshControls()

      /// <summary>
      /// Change is enabled for any selected row, even a bad file, and the click handler then
      /// explains the problem. Don't-import needs both a good file and good linking. The folder
      /// editor and browse button follow the checkbox.
      /// </summary>
      private void IntRefreshControls() {
         TFileGroup TheFileGroup = GetSelectedFileGroup();
         theChangeAccStream.Enabled = ( TheFileGroup != null );
         theDontImport.Enabled = ( TheFileGroup != null && TheFileGroup.IsGoodFile && TheFileGroup.IsGoodLinking );
         theMoveImportedFolder.Enabled = theMoveImportedFiles.Checked;
         theBrowseMoveImportedFolder.Enabled = theMoveImportedFiles.Checked;
      } // IntRefreshControls()

      /// <summary>
      /// theOK has no DialogResult of its own in the designer, so the dialog closes with OK only
      /// after validation succeeds; cancelling goes through theCancel's DialogResult.Cancel.
      /// </summary>
      private void theOK_Click( object sender,EventArgs e ) {
         if( ValidateForm() ) {
            DialogResult = DialogResult.OK;
            Close();
         } // if
      } // theOK_Click()

      /// <summary>
      /// The folder is checked only when moving is enabled. Whitespace such as "   " trims to empty
      /// and is rejected. A missing folder is created here, before any import, and a creation
      /// failure shows the exception message and keeps the dialog open.
      /// </summary>
      private bool ValidateForm() {
         if( theMoveImportedFiles.Checked ) {
            string TheFolder = ( theMoveImportedFolder.EditValue as string ).XTrim();
            if( TheFolder.IsNullOrEmpty() ) {
               OiDialogs.ErrorMsgBox( "Необходимо указать папку, в которую будут перемещаться загруженные файлы.","Загрузка" );
               return false;
            } // if
            if( !Directory.Exists( TheFolder ) ) {
               try {
                  Directory.CreateDirectory( TheFolder );
               } catch( Exception e ) {
                  OiDialogs.ErrorMsgBox( "Ошибка создания или получения доступа к папке " + TheFolder + "\n\n: " + e.Message,"Загрузка" );
                  return false;
               }
            } // if
         } // if
         return true;
      } // ValidateForm()

      /// <summary>
      /// Returns null when no row is selected or the row object is not a TItem.
      /// </summary>
      private TFileGroup GetSelectedFileGroup() {
         var TheItem = DxGridUtils.GetSelectedRowObject( theListView ) as TItem;
         if( TheItem != null ) {
            return TheItem.Data;
         } else {
            return null;
         }
      } // GetSelectedFileGroup()

      /// <summary>
      /// Passes the file's own identifiers and the group's current stream to SelectAccStreamForm,
      /// and returns quietly if that dialog is cancelled.
      /// </summary>
      private void theChangeAccStream_Click( object sender,EventArgs e ) {
         var TheFileGroup = GetSelectedFileGroup();
         if( TheFileGroup == null ) {
            OiDialogs.ErrorMsgBox( "Необходимо указать строку с файлом.",Text );
            return;
         } // if
         if( !TheFileGroup.IsGoodFile ) {
            OiDialogs.ErrorMsgBox( "Этот файл или группа файлов не может быть загружена по причине:\r\n" + TheFileGroup.FileBadMessage,Text );
            return;
         } // if
         var TheData = new SelectAccStreamForm.Data {
            AllAccStreams = fAllAccStreams,
            MatchingAccStreams = TheFileGroup.MatchingAccStreams,
            Inn = TheFileGroup.Inn,
            Kpp = TheFileGroup.Kpp,
            Imns = TheFileGroup.ImnsCode,
            OrgName = TheFileGroup.OrgName,
            Oktmo = TheFileGroup.Oktmo,
            Okato = TheFileGroup.Okato,
            CurrAccStream = TheFileGroup.AccStream
         };
         if( !SelectAccStreamForm.Execute( TheData ) ) {
            return;
         } // if
         // A chosen stream relinks the group and clears the manual-linking flag, so CanImport then
         // depends on IsGoodFile and IsGoodLinking. Returning with no stream is treated as an
         // explicit exclusion.
         if( TheData.CurrAccStream != null ) {
            TheFileGroup.MarkWithNewAccStream( TheData.CurrAccStream );
            TheFileGroup.IsManualLinkingRequired = false;
         } else {
            TheFileGroup.MarkAsDontImport();
         } // if
         // TItem values are computed on each read, so redrawing the focused row is enough to show
         // the group's new state; this assumes the selected row is the focused one.
         theListView.RefreshRow( theListView.FocusedRowHandle );
         SelectionChanged();
      } // theChangeAccStream_Click()

      /// <summary>
      /// Focus changes and selection changes both end here, so the buttons track whichever row is
      /// current.
      /// </summary>
      private void SelectionChanged() {
         RefreshControls();
      } // SelectionChanged()

      private void theListView_FocusedRowChanged( object sender,DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e ) {
         SelectionChanged();
      } // theListView_FocusedRowChanged()

      private void theListView_SelectionChanged( object sender,DevExpress.Data.SelectionChangedEventArgs e ) {
         SelectionChanged();
      } // theListView_SelectionChanged()

      /// <summary>
      /// Repeats the checks made by IntRefreshControls, since this handler does not rely on the
      /// button being disabled.
      /// </summary>
      private void theDontImport_Click( object sender,EventArgs e ) {
         var TheFileGroup = GetSelectedFileGroup();
         if( TheFileGroup == null ) {
            OiDialogs.ErrorMsgBox( "Необходимо указать строку с файлом.",Text );
            return;
         } // if
         if( !TheFileGroup.IsGoodFile ) {
            OiDialogs.ErrorMsgBox( "Этот файл или группа файлов не может быть загружена по причине:\r\n" + TheFileGroup.FileBadMessage,Text );
            return;
         } // if
         TheFileGroup.MarkAsDontImport();
         theListView.RefreshRow( theListView.FocusedRowHandle );
         SelectionChanged();
      } // theDontImport_Click()

      /// <summary>
      /// Only the "Будет загружен?" column is coloured, using the OK colour when CanImport is true
      /// and the bad colour otherwise. The field name string must stay equal to the CanImportStr
      /// property name.
      /// </summary>
      private void theListView_CustomDrawCell( object sender,DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e ) {
         if( e.Column.FieldName == "CanImportStr" ) {
            TItem TheRow = theListView.GetRow( e.RowHandle ) as TItem;
            if( TheRow != null ) {
               e.Appearance.ForeColor =
                  TheRow.CanImport ? B2Colors.OkOnWhite : B2Colors.BadOnWhite;
            } // if
         } // if
      } // theListView_CustomDrawCell()

      /// <summary>
      /// A double click on a row does the same as the change-stream button; a single click only
      /// selects.
      /// </summary>
      private void theListView_RowClick( object sender,DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e ) {
         if( e.Clicks > 1 && GetSelectedFileGroup() != null ) {
            theChangeAccStream_Click( sender,e );
         } // if
      } // theListView_RowClick()

      private void theMoveImportedFiles_CheckedChanged( object sender,EventArgs e ) {
         RefreshControls();
      } // theMoveImportedFiles_CheckedChanged()

      /// <summary>
      /// An empty result, for example from a cancelled folder picker, leaves the current folder
      /// text unchanged.
      /// </summary>
      private void theBrowseMoveImportedFolder_Click( object sender,EventArgs e ) {
         string TheNewFolderName = OiDialogs.AskFolderName( "Укажите папку для выгрузки",theMoveImportedFolder.Text,"MoveImportedFolder",true,null );
         if( TheNewFolderName.NotNullOrEmpty() ) {
            theMoveImportedFolder.Text = TheNewFolderName;
         } // if
      } // theBrowseMoveImportedFolder_Click()

      #endregion Private methods

      #region TItem

      /// <summary>
      /// A read-only row wrapper for the grid. Each property name matches a column FieldName in the
      /// designer, and every value is recomputed from the group on each read.
      /// </summary>
      internal class TItem {
         public TFileGroup Data;
         public TData Params; 

         public TItem( TFileGroup aData,TData aParams ) {
            Data = aData;
            Params = aParams;
         }

         /// <summary>
         /// One file shows just its name. Several files show a parenthesised count from
         /// Lingua.ToStringWithUnit followed by all names joined by "; ".
         /// </summary>
         public string FilesStr {
            get {
               string TheResult = "";
               if( Data.Files.Count > 1 ) {
                  TheResult = "(" + Lingua.ToStringWithUnit( Data.Files.Count,"файл","файла","файлов" ) + ") ";
               } // if
               TheResult += string.Join( "; ",Data.Files.Select( x => x.FileName ) );
               return TheResult;
            }
         } //FilesStr

         /// <summary>
         /// Checks run in the same order as in Conclusion, so a "Нет" row shows the first failing
         /// reason.
         /// </summary>
         public bool CanImport {
            get {
               if( !Data.IsGoodFile ) {
                  return false;
               } 
               if( !Data.IsGoodLinking ) {
                  return false;
               } 
               if( Data.IsManualLinkingRequired ) {
                  return false;
               } 
               return true;
            }
         } //CanImport
         
         public string CanImportStr {
            get {
               if( !CanImport ) {
                  return "Нет";
               } else {
                  return "Да";
               }
            }
         } //CanImportStr

         /// <summary>
         /// Returns an empty string when the row will be imported.
         /// </summary>
         public string Conclusion {
            get {
               if( !Data.IsGoodFile ) {
                  return Data.FileBadMessage;
               } 
               if( !Data.IsGoodLinking ) {
                  return Data.LinkingBadMessage;
               } 
               if( Data.IsManualLinkingRequired ) {
                  return "Требуется выбрать комплект отчетности.";
               } 
               return "";
            }
         } //Conclusion

         public string FileInn {
            get {
               return Data.Inn;
            }
         } //FileInn

         public string FileKpp {
            get {
               return Data.Kpp;
            }
         } //FileKpp

         public string FileImns {
            get {
               return Data.ImnsCode;
            }
         } //FileImns

         public string FileOrg {
            get {
               return Data.OrgName;
            }
         } //FileOrg

         /// <summary>
         /// Ndfl2 shows only the year, turning year 0 into null. Every other form type, including
         /// unlisted ones, shows year and month, or null when the year is not positive.
         /// </summary>
         public string FilePeriod {
            get {
               switch( Params.FormType ) {
                  case PmiFormType.Ndfl2:
                     return Data.Year.ZeroToNull( 0 ).StableToString();

                  case PmiFormType.Ndfl6m:
                  case PmiFormType.Ndfl6y:
                  default:
                     if( Data.Year > 0 ) {
                        return Period.YearAndMonthToString( Data.Year,Data.Month,YearAndMonthToStringOptions.None );
                     } else {
                        return null;
                     } // if
               }
            }
         } //FilePeriod

         /// <summary>
         /// OKTMO is preferred; if only OKATO is present it gets an " (ОКАТО)" suffix, and null is
         /// returned when neither is set.
         /// </summary>
         public string FileOktmo {
            get {
               if( Data.Oktmo.NotNullOrEmpty() ) {
                  return Data.Oktmo;
               } else
               if( Data.Okato.NotNullOrEmpty() ) {
                  return Data.Okato + " (ОКАТО)";
               } else {
                  return null;
               }
            }
         } //FileOktmo

         /// <summary>
         /// Shows an empty cell rather than "0" when the list is null or empty.
         /// </summary>
         public string ASCount {
            get {
               if( Data.MatchingAccStreams != null && Data.MatchingAccStreams.Count > 0 ) {
                  return Data.MatchingAccStreams.Count.ToString();
               } else {
                  return "";
               }
            }
         } //ASCount

         /// <summary>
         /// The reporting-set columns show an empty string when no stream is linked; ASOktmo
         /// returns null instead, and both display blank.
         /// </summary>
         public string ASInn {
            get {
               if( Data.AccStream != null ) {
                  return Data.AccStream.TpInn;
               } else {
                  return "";
               }
            }
         } //ASInn

         public string ASKpp {
            get {
               if( Data.AccStream != null ) {
                  return Data.AccStream.AccStreamKpp;
               } else {
                  return "";
               }
            }
         } //ASKpp

         public string ASName {
            get {
               if( Data.AccStream != null ) {
                  return Data.AccStream.AccStreamName;
               } else {
                  return "";
               }
            }
         } //ASName

         public string ASImns {
            get {
               if( Data.AccStream != null ) {
                  return Data.AccStream.ImnsCode;
               } else {
                  return "";
               }
            }
         } //ASImns

         /// <summary>
         /// Uses the same OKTMO-then-OKATO rule as FileOktmo, applied to the linked stream.
         /// </summary>
         public string ASOktmo {
            get {
               if( Data.AccStream == null ) {
                  return null;
               }
               if( Data.AccStream.Oktmo.NotNullOrEmpty() ) {
                  return Data.AccStream.Oktmo;
               } else
               if( Data.AccStream.Okato.NotNullOrEmpty() ) {
                  return Data.AccStream.Okato + " (ОКАТО)";
               } else {
                  return null;
               }
            }
         } //ASOktmo

         public string OrgName {
            get {
               if( Data.AccStream != null ) {
                  return Data.AccStream.TpName;
               } else {
                  return "";
               }
            }
         } //OrgName

         /// <summary>
         /// Filled only when the stream has a ParentSubjectId: the parent INN and KPP are combined
         /// with ", " inside brackets, followed by the parent name.
         /// </summary>
         public string ParentOrg {
            get {
               if( Data.AccStream != null && Data.AccStream.ParentSubjectId.NotNullOrEmpty() ) {
                  return "[" + Stuff.Combine( Data.AccStream.ParentInn,", ",Data.AccStream.ParentKpp ) + "] " + Data.AccStream.ParentName;
               } else {
                  return "";
               }
            }
         } //ParentOrg
      }

      #endregion

   }
}
