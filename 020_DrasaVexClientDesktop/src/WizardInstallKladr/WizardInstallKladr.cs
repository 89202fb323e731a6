/*
 * Runs the KLADR install wizard by building page routing in a TransitionWizard and attaching one
 * Controller per page, each created by type and given this form and its page. The choice page
 * leads to download or archive selection by radio index, and both lead to installation and then
 * completion. The archive path lives in PathToArch.
 */
using System;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.WizardInstallKladr.Internal;

namespace DrasaVex.Client.Desktop.WizardInstallKladr
{
	public partial class WizardInstallKladr : DevExpress.XtraEditors.XtraForm
	{
		public static readonly string DownloadUrl = OuterHosts.Setting("KladrDownloadUrl", "http://127.0.0.1:8092/BASE.7z");
		public static readonly string[] KladrFiles = {
			"ALTNAMES.dbf", "DOMA.dbf", "FLAT.dbf", "KLADR.dbf", "NAMEMAP.dbf", "SOCRBASE.dbf", "STREET.dbf"
		};

		private string _pathToArch;
		public string PathToArch
		{
			get => _pathToArch;
			// Writing the label first keeps the prepare page's path text in step with every path
			// set through this property.
			set
			{
				labelControl1.Text = "Путь: " + value;
				_pathToArch = value;
			}
		}

		public TransitionWizard TransWiz { get; protected set; }
		public CleanupManager CleanupManager { get; protected set; }

		private void InitializeTransitions()
		{
			// Only these four pages get routing; wpPrepare gets none, and neither route into
			// wpInstall passes through it.
			TransWiz = new TransitionWizard(wizardControl1);
			TransWiz.Add(new PageTransitionNode(wpChoiceMethod, null, null)
			{
				Next = ChoosedPage
			});

			TransWiz.Add(new PageTransitionNode(wpDownload, null, null)
			{
				Prev = () => wpChoiceMethod,
				Next = () => wpInstall
			});

			TransWiz.Add(new PageTransitionNode(wpSelectArchive, null, null)
			{
				Prev = () => wpChoiceMethod,
				Next = () => wpInstall
			});

			TransWiz.Add(new PageTransitionNode(wpInstall, null, null)
			{
				Next = () => completionWizardPage1
			});
		}

		private DevExpress.XtraWizard.WizardPage ChoosedPage()
		{
			// Index 0 is the first radio item, automatic download; any other index, including -1
			// when nothing is selected, leads to archive selection.
			return rgChoiceMethod.SelectedIndex == 0
				? (DevExpress.XtraWizard.WizardPage) wpDownload
				: wpSelectArchive;
		}

		// Выполнить установку и перейти на страницу установки
		private async void FastInstall(string filename, DevExpress.XtraWizard.BaseWizardPage page)
		{
			// False selects the manual-path radio item, so ChoosedPage would route to archive
			// selection.
			rgChoiceMethod.EditValue = false;
			btnSelArch.Text = filename;
			PathToArch = btnSelArch.Text;
			await Task.Delay(200);
			wizardControl1.SelectedPage = page;
			await Task.Delay(200);
			wizardControl1.SelectedPage = page;
			await Task.Delay(200);
			wizardControl1.SelectedPage = page;
		}

		public WizardInstallKladr()
		{
			InitializeComponent();
			InitializeTransitions();
			CleanupManager = new CleanupManager(this);

			Register<ControllerPageChoice>(wpChoiceMethod);
			Register<ControllerPageSelectPath>(wpSelectArchive);
			Register<ControllerPageDownload>(wpDownload);
			Register<ControllerPageInstall>(wpInstall);
		}

		private void Register<T>(DevExpress.XtraWizard.BaseWizardPage page) where T : Controller
		{
			// T needs a public parameterless constructor, or CreateInstance throws.
			var controller = (T) Activator.CreateInstance(typeof(T));
			controller.Init(this, page);
		}
	}
}
