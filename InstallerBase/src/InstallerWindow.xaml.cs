using System.Windows;

namespace InstallerBase
{
    /// <summary>Shows the view model's current page with its title and the back and forward buttons.</summary>
    public partial class InstallerWindow : Window
    {
        public InstallerWindow(InstallerViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
