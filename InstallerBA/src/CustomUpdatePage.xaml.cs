/*
 * Drives the update page. It is the first page of the update flow and does not allow going back.
 * When it loads, it points the forward button at the same install command, labels it Update and
 * sets the shield and special-action flags. When it unloads, it clears both flags. A folder picker
 * stores the chosen path in the view model's install location.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerBase;

namespace InstallerBA
{
    /// <summary>
    /// Interaction logic for CustomUpdatePage.xaml
    /// </summary>
    public partial class CustomUpdatePage : UserControl, IInstallerPage
    {
        public CustomUpdatePage(InstallerViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            // The driver selector shares this view model, so its ticks reflect the state that
            // UpdateDrivers computed.
            drvSel.DataContext = viewModel;
            Loaded += CustomUpdatePage_Loaded;
            Unloaded += CustomUpdatePage_Unloaded;
        }

        /// <summary>
        /// Going back is blocked because this page is Pages[0] in the update flow.
        /// </summary>
        public bool CanGoBack => false;

        private void CustomUpdatePage_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as InstallerViewModel;
            if (viewModel == null)
                return;
            viewModel.CurrentForwardCommand = viewModel.InstallCommand;
            viewModel.CurrentForwardCommandText = "Update";
            viewModel.PageTitle = string.Format("Update {0}", viewModel.ProductName);
            // The shield is needed only on a UAC-capable system when the user is not already
            // running as administrator.
            viewModel.ShieldDisplayRequired = viewModel.OperatingSystemSupportsUAC && !viewModel.UserIsRunningAsAdmin;
            viewModel.SpecialAction = true;
        }

        private void CustomUpdatePage_Unloaded(object sender, RoutedEventArgs e)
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
            // Only Cancel aborts; any other dialog result writes SelectedPath.
            if (browse.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return;

            // Only the concrete ViewModel exposes InstallLocation; with any other view model the
            // choice is dropped.
            var model = DataContext as ViewModel;
            if (model == null)
                return;

            model.InstallLocation = browse.SelectedPath;
        }
    }
}
