// Names the class the install engine loads as its user interface.
[assembly: Microsoft.Tools.WindowsInstallerXml.Bootstrapper.BootstrapperApplication(typeof(InstallerBA.InstallerBAClass))]

namespace InstallerBA
{
    using InstallerBase;
    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

    /// <summary>
    /// Bootstrapper entry point that supplies this installer's own view model.
    /// </summary>
    public class InstallerBAClass : InstallerBootstrapper
    {
        protected override void CreateViewModel()
        {
            ViewModel = new ViewModel(this);
        }
    }
}
