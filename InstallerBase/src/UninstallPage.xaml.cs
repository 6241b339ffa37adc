/*
 * Uninstall page that, on load, points the wizard's forward button at the uninstall command and
 * retitles the wizard. It also sets flags for the elevation shield and special action, then clears
 * them on unload so later pages do not inherit them.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstallerBase
{
	public partial class UninstallPage : UserControl, IInstallerPage
	{
		public UninstallPage(InstallerViewModel viewModel)
		{
			InitializeComponent();
			this.DataContext = viewModel;

			this.Loaded += UninstallPage_Loaded;
			this.Unloaded += UninstallPage_Unloaded;
		}

		public bool CanGoBack { get { return false; } }

		private void UninstallPage_Loaded(object sender, RoutedEventArgs e)
		{
			InstallerViewModel viewModel = this.DataContext as InstallerViewModel;

			if (viewModel != null)
			{
				viewModel.CurrentForwardCommand = viewModel.UninstallCommand;
				viewModel.CurrentForwardCommandText = "UNINSTALL";
				viewModel.PageTitle = string.Format("Uninstall {0}", viewModel.ProductName);
				// The shield appears only where UAC exists and the user is not already an
				// administrator.
				viewModel.ShieldDisplayRequired = viewModel.OperatingSystemSupportsUAC && (viewModel.UserIsRunningAsAdmin == false);
				viewModel.SpecialAction = true;
			}
		}

		private void UninstallPage_Unloaded(object sender, RoutedEventArgs e)
		{
			var viewModel = this.DataContext as InstallerViewModel;

			if (viewModel != null)
			{
				// Resets the flags set on load.
				viewModel.SpecialAction = false;
				viewModel.ShieldDisplayRequired = false;
			}
		}
	}
}
