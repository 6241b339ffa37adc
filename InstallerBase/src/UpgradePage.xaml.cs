/*
 * Upgrade page that, when loaded, points the forward button at the install command labelled
 * "UPGRADE" and titles the wizard with the product name.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstallerBase
{
	public partial class UpgradePage : UserControl, IInstallerPage
	{
		public UpgradePage(InstallerViewModel viewModel)
		{
			InitializeComponent();
			this.DataContext = viewModel;

			this.Loaded += UpgradePage_Loaded;
		}

		public bool CanGoBack { get { return false; } }

		private void UpgradePage_Loaded(object sender, RoutedEventArgs e)
		{
			InstallerViewModel viewModel = this.DataContext as InstallerViewModel;

			if (viewModel != null)
			{
				// Upgrading reuses the install command; only the label and title differ.
				viewModel.CurrentForwardCommand = viewModel.InstallCommand;
				viewModel.CurrentForwardCommandText = "UPGRADE";
				viewModel.PageTitle = string.Format("Upgrade {0}", viewModel.ProductName);
			}
		}
	}
}
