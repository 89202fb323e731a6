/*
 * Responds to tab changes on the form by loading the XML part for the selected tab and enabling
 * the signatures button only when at least one of its signatures carries a certificate. It also
 * releases the form's designer components when the form is disposed.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraLayout;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Desktop.Properties;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Security;
using Csla;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.Utils;

namespace DrasaVex.Client.Desktop
{
	public partial class KELite_PFR_DC_Info : DevExpress.XtraEditors.XtraForm
	{
		#region Page changed
		void On_Selected_Page_Changed(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// Disabling first means every early return below leaves the button off.
			signs_btn.Enabled = false;
			if (PFR_Info_Tab.SelectedTabPageIndex == 0)
			{  // DC main document page
				return;
			}
			string path = "";
			// Any index above 4 leaves path empty and still goes to the loader.
			switch (PFR_Info_Tab.SelectedTabPageIndex)
			{
				case 1: path = "bunch"; break;
				case 2: path = "providerProtocol"; break;
				case 3: path = "reportAcknowledgement"; break;
				case 4: path = "reportProtocol"; break;
			}
			dynamic xml_doc = null;
			try
			{
				xml_doc = KELite.get_ke_data(dc, path);
			}
			catch { }
			if (xml_doc == null)
			{  // empty XML part or no document 
				return;
			}
			BuildSignCollection(xml_doc.GetSignatures());
			if (signs_collection.Count == 0)
			{  // empty signatures set 
				return;
			}
			bool has_some_signs = false;
			// For example, with two signatures of which one has a certificate, the button is
			// enabled.
			foreach (dynamic s in signs_collection)
			{
				if (s.Certificate != null)
				{
					has_some_signs = true;
				}
			}
			signs_btn.Enabled = has_some_signs;
		}
		#endregion
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, not when the runtime finalizes
			// the form.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
