/*
 * Writes the parts of one document container to the folder in path: the bunch's data files and
 * signatures, a delivery notice, a protocol, then appendix, attachment and check parts through
 * save_part. dc supplies the parts, bunches_coll holds the bunch bytes, and BuildSignCollection
 * refills signs_collection before each signature loop reads it. In multiple mode no message is
 * shown and fill_colls runs first; in single mode the collections are used as they stand and a
 * Saved dialog follows. A file name over 255 characters stops the save, and files already written
 * stay in place.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Microsoft.CSharp.RuntimeBinder;
using System.ServiceModel;
 using Csla;
using Csla.Security;
using Csla.Threading;
using Csla.Reflection;
using Csla.Properties;
using Csla.Data;
using Csla.Server;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraDataLayout;
using DevExpress.XtraGrid.Views.BandedGrid;
using Unity;
using Prism.Regions;
using DrasaVex.Client.Security;
using DevExpress.XtraGrid.Views.BandedGrid.Drawing;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DrasaVex.CoreLib;
using DrasaVex.Client.Desktop.Properties;
 using DevExpress.XtraVerticalGrid.Editors;
using DevExpress.XtraVerticalGrid.ViewInfo;
 
namespace DrasaVex.Client.Desktop
{
public partial class KELite_PFR_DC_Info : DevExpress.XtraEditors.XtraForm
{
	#region function save_dc
    private void
	save_dc()
	{
		// A folder path longer than 247 characters ends the save before the folder is created, and
		// the user is told only in single mode.
		if (str.len(path) > 247)
		{
			if (multiple == false)
			{
				MessageBox.Show(too_long,"Сохранить");
			}
			return;
		}
		if (Directory.Exists(path)==false)
		{
			Directory.CreateDirectory(path);
		}
		if (multiple)
		{
			fill_colls();
		}
		// Each lookup by part name has an empty catch, so a failed lookup counts as a missing part
		// and the save goes on.
		dynamic bunch = null;
		try
		{
			bunch = KELite.get_ke_data(dc,"bunch");
		}catch
		{
			
		}
		if (bunch != null)
		{
			String file_name;
			file_name = "";
			try
			{
				// Takes the bunch's own file name and removes a trailing .XML in any letter case,
				// e.g. "Report.Xml" becomes "Report"; any exception leaves the name empty.
				if (bunch.FileName != null)
				{
					if (str.trim(bunch.FileName) != "")
					{
						file_name = bunch.FileName;
						if (str.right(str.ucase(file_name),4) == ".XML")
						{
							file_name = str.left(file_name,str.len(file_name)-4);
						}
					}
				}
			}catch
			{
			}
			// Without a usable bunch name, the name is derived from the first bunch's bytes, and
			// failing that a fixed default is used.
			if (file_name == "" & bunches_coll.Count >= 1)
			{
				file_name = get_report_filename(bunches_coll[0].ToString());
			}
			if (file_name == "")
			{
				file_name = "пфр-отчет";
			}
			for (int bunch_index = 0; bunch_index < bunches_coll.Count; bunch_index++)
			{
				String bunch_path;
				// path is joined straight to the name, so it must already end with a separator.
				// Only the first bunch has no number; later ones carry their 1-based index:
				// name.xml, name2.xml, name3.xml.
				bunch_path = path + file_name + (bunch_index == 0 ? "" : Convert.ToString(bunch_index + 1)) + ".xml";
				if (str.len(bunch_path) > 255)
				{
					if (multiple == false)
					{
						MessageBox.Show(too_long,"Сохранить");
					}
					return;
				}
				File.WriteAllBytes(bunch_path,(Byte[])bunches_coll[bunch_index]);
			}
			// Signature files are numbered in parentheses, e.g. name.sig, name(2).sig. An empty
			// signature is skipped but still uses up its number, so the numbering can have gaps.
			BuildSignCollection(bunch.GetSignatures());
			for (int sign_index = 0; sign_index < signs_collection.Count; sign_index++)
			{
				dynamic sign = null;
				sign = signs_collection[sign_index];
				String sign_path;
				sign_path = path + file_name + (sign_index == 0 ? "" : "(" + Convert.ToString(sign_index+ 1) + ")") + ".sig";
				if (sign.Content.Count > 0)
				{
					if (str.len(sign_path) > 255)
					{
						if (multiple == false)
						{
							MessageBox.Show(too_long,"Сохранить");
						}
						return;
					}
					File.WriteAllBytes(sign_path,KELite.build_bin(sign.Content));
				}
			}
			// The notice is the first part found in this order: a delivery notification tied to
			// the bunch's Id, then two kinds of acknowledgement.
			dynamic notice = null;
			try
			{
				notice = KELite.get_ke_data(dc,"deliveryNotification",bunch.Id);
			}catch
			{
				
			}
			if (notice == null)
			{
				try
				{
					notice = KELite.get_ke_data(dc,"reportAcknowledgement");
				}catch
				{
					
				}
			}
			if (notice == null)
			{
				try
				{
					notice = KELite.get_ke_data(dc,"reportAcknowledgementV2");
				}catch
				{
					
				}
			}
			if (notice != null)
			{
				if (notice.Content.Count > 0)
				{
					String notice_path;
					notice_path = path + "Подтверждение получения сведений ПФР.xml";
					if (str.len(notice_path) > 255)
					{
						if (multiple == false)
						{
							MessageBox.Show(too_long,"Сохранить");
						}
						return;
					}
					// Text parts are written in Windows-1251, while bunch and signature files are
					// written as raw bytes.
					File.WriteAllText(notice_path,KELite.build_text(notice.Content),Encoding.GetEncoding(1251));
				}
				BuildSignCollection(notice.GetSignatures());
				for (int notice_sign_index = 0; notice_sign_index < signs_collection.Count; notice_sign_index++)
				{
					dynamic notice_sign = null;
					notice_sign = signs_collection[notice_sign_index];
					String notice_sign_path;
					notice_sign_path = path + "Подтверждение получения сведений ПФР.xml" + (notice_sign_index == 0 ? "" : "(" + Convert.ToString(notice_sign_index+ 1) + ")") + ".sig";
					// Here the length check comes before the empty-content check, so an over-long
					// name stops the save even when that signature would not be written.
					if (str.len(notice_sign_path) > 255)
					{
						if (multiple == false)
						{
							MessageBox.Show(too_long,"Сохранить");
						}
						return;
					}
					if (notice_sign.Content.Count > 0)
					{
						File.WriteAllBytes(notice_sign_path,KELite.build_bin(notice_sign.Content));
					}
				}
			}
		}
		// The protocol is the first non-null part in this fixed order of names. An exception at
		// any step leaves protocol null, because every earlier step returned null.
		dynamic protocol = null;
		try
		{
			protocol = KELite.get_ke_data(dc,"processingResultPositive");
			if (protocol == null)
			{
				protocol = KELite.get_ke_data(dc,"protocol");
				if (protocol == null)
				{
					protocol = KELite.get_ke_data(dc,"reportProtocol");
					if (protocol == null)
					{
						protocol = KELite.get_ke_data(dc,"errorMessage");
						if (protocol == null)
						{
							protocol = KELite.get_ke_data(dc,"processingResultNegative");
							if (protocol == null)
							{
								protocol = KELite.get_ke_data(dc,"protocolCheck");
								if (protocol == null)
								{
									protocol = KELite.get_ke_data(dc,"declineNotice");
									if (protocol == null)
									{
										protocol = KELite.get_ke_data(dc,"protocolRefinementNotice");
									}
								}
							}
						}
					}
				}
			}
		}catch
		{
		}
		if (protocol != null)
		{
			if (protocol.Content.Count > 0)
			{
				String protocol_path;
				protocol_path = path + "Протокол.xml";
				if (str.len(protocol_path) > 255)
				{
					if (multiple == false)
					{
						MessageBox.Show(too_long,"Сохранить");
					}
					return;
				}
				File.WriteAllText(protocol_path,KELite.build_text(protocol.Content),Encoding.GetEncoding(1251));
			}
			BuildSignCollection(protocol.GetSignatures());
			for (int protocol_sign_index = 0; protocol_sign_index < signs_collection.Count; protocol_sign_index++)
			{
				dynamic protocol_sign = null;
				protocol_sign = signs_collection[protocol_sign_index];
				if (protocol_sign.Content.Count > 0)
				{
					String protocol_sign_path;
					protocol_sign_path = path + "Протокол.xml" + (protocol_sign_index == 0 ? "" : "(" + Convert.ToString(protocol_sign_index+ 1) + ")") + ".sig";
					if (str.len(protocol_sign_path) > 255)
					{
						if (multiple == false)
						{
							MessageBox.Show(too_long,"Сохранить");
						}
						return;
					}
					File.WriteAllBytes(protocol_sign_path,KELite.build_bin(protocol_sign.Content));
				}
			}
		}
		// save_part returns a flag. A false from the appendix part skips the attachments, and
		// check documents are saved only when both earlier calls return true.
		if (save_part(appendix_coll) && save_part(attachment_coll))
		{
			save_part(checks_doc_coll);
		}
		// The Saved dialog gets the folder only for a single save, so batch saves finish without a
		// dialog.
		if (multiple == false)
		{
			Saved saved = new Saved();
			saved.Execute(path);
			
		}
	}
	#endregion function save_dc
}
}
