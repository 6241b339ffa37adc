/*
 * Welcome page that, when loaded, titles the wizard with the product name and sets the forward
 * button to "NEXT", bound to the view model's next command.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstallerBase
{
    /// <summary>
    /// Interaction logic for WelcomePage.xaml
    /// </summary>
    public partial class WelcomePage : UserControl, IInstallerPage
    {
        public WelcomePage(InstallerViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;

			this.Loaded += WelcomePage_Loaded;
        }

		public bool CanGoBack { get { return false; } }

		private void WelcomePage_Loaded(object sender, RoutedEventArgs e)
		{
			// The view model comes from DataContext; if it is not an InstallerViewModel, loading
			// changes nothing.
			InstallerViewModel viewModel = this.DataContext as InstallerViewModel;

			if (viewModel != null)
			{
				viewModel.PageTitle = string.Format("Welcome to the {0} Installation Setup Wizard", viewModel.ProductName);
				viewModel.CurrentForwardCommandText = "NEXT";
				viewModel.CurrentForwardCommand = viewModel.NextCommand;
			}
		}
	}
}
