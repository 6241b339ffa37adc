using System.Windows;
using System.Windows.Controls;

namespace InstallerBase
{
    /// <summary>The outcome of the run; FINISH closes the installer.</summary>
    public partial class FinishPage : UserControl, IInstallerPage
    {
        public FinishPage(InstallerViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
            this.Loaded += FinishPage_Loaded;
        }

        public bool CanGoBack { get { return false; } }

        private void FinishPage_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = (InstallerViewModel)this.DataContext;
            bool done = viewModel.Status >= 0 && !viewModel.Canceled;
            viewModel.PageTitle = done ? "Finished" : "Not completed";
            txtResult.Text = done
                ? string.Format("{0} has been set up successfully.", viewModel.ProductName)
                : string.Format("{0} was not set up (code 0x{1:X8}).", viewModel.ProductName, viewModel.Status);
            viewModel.CurrentForwardCommandText = "FINISH";
            viewModel.CurrentForwardCommand = new RelayCommand(p => viewModel.Close());
        }
    }
}
