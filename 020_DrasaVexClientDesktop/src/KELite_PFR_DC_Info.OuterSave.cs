/*
 * Saves the document exchange with the given id to a folder: it loads the provider service behind
 * a wait form, looks up the exchange by id, and returns silently if loading fails, the lookup
 * throws, or nothing is found.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;

using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Core;
using RENBERIO.SysLib;


namespace DrasaVex.Client.Desktop
{
	public partial class KELite_PFR_DC_Info : XtraForm
	{
		public void outer_save_dc(string savepath, string kon_dc_guid, string draft_do)
		{
			path = savepath.slash();

			object core = null;
			KELite.SplashManager1.ShowWaitForm();
			KELite.SplashManager1.SetWaitFormDescription("Загрузка модуля КЭ-Лайт");
			if (!KELite.get_core(ref core, "DCProviderService"))
			{
				// Close the wait form on this early return so it does not stay open.
				KELite.SplashManager1.CloseWaitForm();
				return;
			}
			KELite.SplashManager1.CloseWaitForm();

			try { dc = ((dynamic)core).FindDCById(kon_dc_guid); }
			catch { return; }

			if (dc == null)
				return;

			multiple = true;
			save_dc();
		}
	}
}
