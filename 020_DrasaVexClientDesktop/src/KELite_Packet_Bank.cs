/*
 * Lists the given report slots that are eligible for packaging in a grid, then exports each
 * checked one into a zip archive in the folder the user picks. Execute fills the grid and shows
 * the form as a modal dialog. The save handler later reads back only three grid columns: 0
 * (checkbox), 5 (document guid) and 6 ("PFR"/"FNS"). For each checked row, KELite.dc_save
 * downloads the files into a shared temp folder. The files are zipped, either all of them or a
 * renamed subset, and the temp folder is emptied again. The chosen folder is loaded from and saved
 * to LocalSettings under "KE_All_Save_Path".
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using DrasaVex.Domain.Enums;
using System.IO.Compression;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using System.Linq;
using Csla;

using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;

namespace DrasaVex.Client.Desktop {
   public partial class KELite_Packet_Bank : XtraForm {

      /// <summary>
      /// Set from the argument of Execute and only read by its filtering loop.
      /// </summary>
      List<DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo> Docs;

      string header = "Формирование пакетов документов";

      public KELite_Packet_Bank() {
         InitializeComponent();
      }

      /// <summary>
      /// Called at the start of every Execute, so a reused form does not keep rows or progress
      /// state from an earlier run.
      /// </summary>
      void init() {
         small_packet_radio.Checked = true;
         data_table.Rows.Clear();
         progress.Visible = false;
         progress_lbl.Visible = false;
      }

      /// <summary>
      /// Returns without showing anything when KELite.use_ke_api() is true. A slot gets a row when
      /// it is an FNS stream or its form is in for_fns_dop, has a non-blank ExportFormatType, a
      /// blank FolderName, a form not in prohibited, a DocKonGuid other than "", and a status that
      /// is neither Результаты_приема nor Документ_отвергнут.
      /// </summary>
      public void Execute( List<DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo> slots ) {

         if( KELite.use_ke_api() ) {
            MessageBox.Show( KELite.closed, "Сформировать пакет файлов для отправки в банк" );
            return;
         }

         init();
         bool goodtype;
         // Starts at -1 so that after each Rows.Add it equals the new row's index; if it is still
         // -1 after the loop, no row qualified and the dialog is never shown.
         int n = -1;

         Docs = slots;

         foreach( DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo doc in Docs ) {
            goodtype = false;
            if( doc.ReportStreamTypeValue == ReportStreamType.Fns || KELite.for_fns_dop.Contains( doc.DocFormNum ) ) {
               if( !String.IsNullOrWhiteSpace( doc.ExportFormatType ) && String.IsNullOrWhiteSpace( doc.FolderName ) && !KELite.prohibited.Contains( doc.DocFormNum ) && doc.DocKonGuid != "" ) {
                  if( doc.DocKonStatus != DocumentKonStatus.Результаты_приема && doc.DocKonStatus != DocumentKonStatus.Документ_отвергнут ) {
                     goodtype = true;
                  }
               }
            }
            if( goodtype ) {
               n += 1;
               data_table.Rows.Add();
               data_table.Rows[ n ].Cells[ 0 ].Value = true;
               data_table.Rows[ n ].Cells[ 1 ].Value = doc.ReportSlotName;
               data_table.Rows[ n ].Cells[ 2 ].Value = ( doc.CanInstantiate ? str.not_zero( doc.InstanceNumber ) : str.not_one( doc.InstanceNumber ) );
               data_table.Rows[ n ].Cells[ 3 ].Value = str.not_zero( doc.CorrectionNumber );

               // One DataPortal fetch per added row, only to show the period's full name.
               string period = Csla.DataPortal.Fetch<ReportPeriodInfo>( new ReportPeriodByID( doc.PeriodId ) ).PeriodFullName;

               data_table.Rows[ n ].Cells[ 4 ].Value = period;
               // Columns 5 and 6 are hidden; they carry the arguments that save_btn_Click passes
               // to KELite.dc_save.
               data_table.Rows[ n ].Cells[ 5 ].Value = doc.DocKonGuid;
               data_table.Rows[ n ].Cells[ 6 ].Value = ( KELite.for_pfr.Contains( doc.DocFormNum ) ? "PFR" : "FNS" );
            }
         }
         if( n == -1 ) {
            MessageBox.Show( "Отчеты, подходящие для формирования пакетов документов, не найдены.", header );
            return;
         }

         // Falls back to an empty path when no folder was saved before; save_btn_Click then
         // refuses to run until one is chosen.
         string path = LocalSettings.GetValue( "KE_All_Save_Path" );
         folder_txt.Text = "";
         if( !String.IsNullOrWhiteSpace( path ) ) {
            folder_txt.Text = path;
         }

         ShowDialog();
      }

      private void big_packet_radio_CheckedChanged( object sender, EventArgs e ) {
         descr_lbl.Text = "Формирование файла, содержащего запакованную в zip-архив папку с файлами отчетности и всех подтверждающих документов";
         descr_lbl.Refresh();
      }

      private void small_packet_radio_CheckedChanged( object sender, EventArgs e ) {
         descr_lbl.Text = "Формирование файла, содержащего запакованную в zip-архив папку с 5-ю, рекомендованными ФНС, для передачи по месту требования";
         descr_lbl.Refresh();
      }

      private void otmena_btn_Click( object sender, EventArgs e ) {
         Close();
      }

      private void select_btn_Click( object sender, EventArgs e ) {
         foreach( DataGridViewRow row in data_table.Rows ) {
            row.Cells[ 0 ].Value = true;
         }
      }

      private void deselect_btn_Click( object sender, EventArgs e ) {
         foreach( DataGridViewRow row in data_table.Rows ) {
            row.Cells[ 0 ].Value = false;
         }
      }

      private void change_folder_btn_Click( object sender, EventArgs e ) {

         FolderBrowserDialog folder_dialog = new FolderBrowserDialog();
         folder_dialog.Description = "Выберите путь для сохранения";
         if( folder_txt.Text != "" ) {
            folder_dialog.SelectedPath = folder_txt.Text;
         }
         DialogResult dr = folder_dialog.ShowDialog();
         if( dr == DialogResult.Cancel ) {
            return;
         }
         folder_txt.Text = folder_dialog.SelectedPath;
      }

      /// <summary>
      /// Used to lock the form while the synchronous export runs in the click handler. Refresh
      /// repaints immediately, because the UI thread is busy until the export ends.
      /// </summary>
      void buttons_on_off( bool on_off ) {
         select_btn.Enabled = on_off;
         deselect_btn.Enabled = on_off;
         save_btn.Enabled = on_off;
         otmena_btn.Enabled = on_off;
         change_folder_btn.Enabled = on_off;
         folder_txt.Enabled = on_off;
         small_packet_radio.Enabled = on_off;
         big_packet_radio.Enabled = on_off;
         data_table.Enabled = on_off;
         this.Refresh();
      }

      /// <summary>
      /// Checks that a folder is set and still exists, and counts the checked rows as i. With zero
      /// checked rows it returns before any file work.
      /// </summary>
      private void save_btn_Click( object sender, EventArgs e ) {

         string n, s;
         bool first;
         string temp_dir = Path.Combine( Path.GetTempPath(), "for_save" );

         string folder = folder_txt.Text;
         if( folder == "" ) {
            MessageBox.Show( "Выберите путь для сохранения", header );
            return;
         }

         if( !Directory.Exists( folder ) ) {
            MessageBox.Show( "Папка была удалена или переименована. Выберите другую папку для сохранения.", header );
            return;
         }

         int i = 0, x = 0;
         foreach( DataGridViewRow row in data_table.Rows ) {
            if( (Boolean)row.Cells[ 0 ].Value ) {
               i += 1;
            }
         }
         if( i == 0 ) {
            MessageBox.Show( "Документы для сохранения не выбраны.", header );
            return;
         }
         buttons_on_off( false );

         // The temp folder "for_save" is shared by all documents. Files left from an earlier run
         // are deleted first, so they cannot end up in the first archive or be mistaken for its
         // report file.
         if( !Directory.Exists( temp_dir ) ) {
            Directory.CreateDirectory( temp_dir );
         }
         string[] files = Directory.GetFiles( temp_dir );
         foreach( string file in files ) {
            System.IO.File.Delete( file );
         }

         progress.Properties.Minimum = 0;
         progress.Properties.Maximum = i;
         progress.Position = 0;

         progress.Visible = true;
         progress_lbl.Text = "Идёт сохранение (выгружается 1 из " + i + ")...";
         progress_lbl.Visible = true;

         x = 0;

         bool big = big_packet_radio.Checked;

         List<string> files_for_load = new List<string>();
         foreach( DataGridViewRow row in data_table.Rows ) {
            if( (Boolean)row.Cells[ 0 ].Value ) {
               // x counts the documents already done, so the label shows x+1 of i and the progress
               // bar reaches i at the end.
               progress_lbl.Text = "Идёт сохранение (выгружается " + ( x + 1 ).ToString() + " из " + i + ")...";
               progress_lbl.Refresh();
               KELite.dc_save( temp_dir, row.Cells[ 5 ].Value.ToString(), row.Cells[ 6 ].Value.ToString(), "draft" );

               files = Directory.GetFiles( temp_dir );

               // The base name n comes from the first file whose name begins with "no_" (compared
               // via str.lcase), is not "no_dov", and ends in "xml". The last four characters are
               // cut off, so "NO_ABC.xml" gives "NO_ABC".
               first = true;
               n = "";
               foreach( string file in files ) {
                  string tmp = Path.GetFileName( file );
                  if( str.lcase( str.left( tmp, 3 ) ) == "no_" && str.lcase( str.left( tmp, 6 ) ) != "no_dov" && str.lcase( str.right( tmp, 3 ) ) == "xml" ) {
                     n = str.left( tmp, str.len( tmp ) - 4 );
                     break;
                  }
               }
               // With no such file, the name "отчет" is used, and the archive name gets x appended
               // ("отчет0.zip", "отчет1.zip") so that several such documents do not share a file.
               if( n == "" ) {
                  n = "отчет";
               }

               // The small packet keeps only the report and four related files. Each is moved to a
               // name built from n, for example "NO_ABC(представитель организации).xml" becomes
               // "NO_ABC.xml.P7S". files still holds the old paths, but each file matches at most
               // one test, so each is moved at most once.
               if( !big ) {
                  files_for_load.Clear();
                  foreach( string file in files ) {
                     string tmp = Path.GetFileNameWithoutExtension( file );
                     if( tmp == n ) {
                        files_for_load.Add( file );
                     }
                     if( tmp == n + "(представитель организации)" ) {
                        s = B2Utils.slash( Path.GetDirectoryName( file ) ) + n + ".xml.P7S";
                        System.IO.File.Move( file, s );
                        files_for_load.Add( s );
                     }
                     if( tmp == n + "(представитель контролирующего органа)" ) {
                        s = B2Utils.slash( Path.GetDirectoryName( file ) ) + n + ".xml.FNS.P7S";
                        System.IO.File.Move( file, s );
                        files_for_load.Add( s );
                     }
                     if( tmp == "Квитанция о приеме" ) {
                        s = B2Utils.slash( Path.GetDirectoryName( file ) ) + n + ".KV.xml";
                        System.IO.File.Move( file, s );
                        files_for_load.Add( s );
                     }
                     if( tmp == "Квитанция о приеме(представитель контролирующего органа)" ) {
                        s = B2Utils.slash( Path.GetDirectoryName( file ) ) + n + ".KV.P7S";
                        System.IO.File.Move( file, s );
                        files_for_load.Add( s );
                     }
                  }

                  string temp_zip = B2Utils.slash( folder ) + ( n == "отчет" ? n + x.ToString() : n ) + ".zip";

                  foreach( string file in files_for_load ) {
                     // The first collected file creates the archive and each later one is added to
                     // it. With an empty list, no archive is written for this document.
                     if( first ) {
                        B2Utils.CreateArchive( file, temp_zip );
                     }
                     else {
                        B2Utils.UpdateArchive( file, temp_zip );
                     }
                     first = false;
                  }
               }
               else {
                  string temp_zip = B2Utils.slash( folder ) + ( n == "отчет" ? n + x.ToString() : n ) + ".zip";

                  foreach( string file in files ) {
                     if( first ) {
                        B2Utils.CreateArchive( file, temp_zip );
                     }
                     else {
                        B2Utils.UpdateArchive( file, temp_zip );
                     }
                     first = false;
                  }
               }

               // Emptying the temp folder after each document is required. Otherwise the next
               // listing would mix files from several documents, and the "no_" search could choose
               // the wrong name.
               files = Directory.GetFiles( temp_dir );
               foreach( string file in files ) {
                  System.IO.File.Delete( file );
               }
               x += 1;
               progress.Position = x;
               progress.Refresh();
            }
         } // выбранные документы скачали

         // Failures while deleting the temp folder are swallowed, so the form is still unlocked
         // afterwards.
         try {
            Directory.Delete( temp_dir, true );
         }
         catch {
         }

         buttons_on_off( true );
         progress.Visible = false;
         progress_lbl.Visible = false;
         // The folder is stored only after the whole export has run, then passed to
         // Saved().Execute.
         LocalSettings.SetValue( "KE_All_Save_Path", folder );

         new Saved().Execute( folder );
      }
   }
}
