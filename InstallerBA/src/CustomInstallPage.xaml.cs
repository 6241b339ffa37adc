/*
 * Drives the install-options page of the wizard. When the page loads, it points the view model's
 * forward button at the install command, sets the page title and decides whether to show the
 * elevation shield. When it unloads, it clears the shield and the special-action flag again. A
 * folder picker stores the chosen path in the view model's install location.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerBase;

namespace InstallerBA
{
    /// <summary>
    /// Interaction logic for CustomInstallPage.xaml
    /// </summary>
    public partial class CustomInstallPage : UserControl, IInstallerPage
    {
        public CustomInstallPage(InstallerViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            // The embedded driver selector gets the same view model, so its list binds to the
            // shared driver ticks.
            drvSel.DataContext = viewModel;
            Loaded += InstallPage_Loaded;
            Unloaded += CustomInstallPage_Unloaded;
        }

        public bool CanGoBack => true;

        private void InstallPage_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as InstallerViewModel;
            if (viewModel == null)
                return;

            viewModel.PageTitle = string.Format("Install {0}", viewModel.ProductName);
            viewModel.CurrentForwardCommandText = "INSTALL";
            viewModel.CurrentForwardCommand = viewModel.InstallCommand;
            // The shield is shown only when the system supports UAC and the user is not already an
            // administrator. For example, a standard user on a UAC system sees it, but an
            // administrator does not.
            viewModel.ShieldDisplayRequired = viewModel.OperatingSystemSupportsUAC && !viewModel.UserIsRunningAsAdmin;
            viewModel.SpecialAction = true;
        }

        private void CustomInstallPage_Unloaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as InstallerViewModel;
            if (viewModel == null)
                return;
            viewModel.ShieldDisplayRequired = false;
            viewModel.SpecialAction = false;
        }

        private void btnSelectLocation_OnClick(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog browse = new System.Windows.Forms.FolderBrowserDialog();
            // Only a Cancel result stops here; any other result goes on to use the selected path.
            if (browse.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return;

            // Only the concrete ViewModel has InstallLocation, so any other view model leaves the
            // chosen folder unstored.
            var model = DataContext as ViewModel;
            if (model == null)
                return;

            model.InstallLocation = browse.SelectedPath;
        }
    }
}
