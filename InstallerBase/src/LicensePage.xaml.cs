using System.Windows;
using System.Windows.Controls;

namespace InstallerBase
{
    /// <summary>The licence text; NEXT goes on once the terms are accepted.</summary>
    public partial class LicensePage : UserControl, IInstallerPage
    {
        public LicensePage(InstallerViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
            this.Loaded += LicensePage_Loaded;
            this.chkAccept.Checked += (s, e) => viewModel.CurrentForwardCommand = viewModel.NextCommand;
            this.chkAccept.Unchecked += (s, e) => viewModel.CurrentForwardCommand = null;
        }

        public bool CanGoBack { get { return true; } }

        private void LicensePage_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = (InstallerViewModel)this.DataContext;
            viewModel.PageTitle = "Licence Agreement";
            viewModel.CurrentForwardCommandText = "NEXT";
            viewModel.CurrentForwardCommand = chkAccept.IsChecked == true ? viewModel.NextCommand : null;
        }
    }
}
