using System.Windows;
using System.Windows.Controls;

namespace InstallerBA
{
    /// <summary>
    /// Interaction logic for DriverSelector.xaml
    /// </summary>
    public partial class DriverSelector : UserControl
    {
        /// <summary>
        /// Hosts the driver list; its DataContext is set by the owning page.
        /// </summary>
        public DriverSelector()
        {
            InitializeComponent();
        }
        
    }
}
