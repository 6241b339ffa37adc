using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace InstallerBase
{
    /// <summary>
    /// The user interface the install engine runs: it detects what is installed, shows the
    /// pages, plans and applies the action the user chose, and quits the engine with the result.
    /// </summary>
    public abstract class InstallerBootstrapper : BootstrapperApplication
    {
        private Dispatcher dispatcher;
        private InstallerWindow window;

        public InstallerViewModel ViewModel { get; set; }

        /// <summary>Sets ViewModel to the product's own view model.</summary>
        protected abstract void CreateViewModel();

        protected override void Run()
        {
            dispatcher = Dispatcher.CurrentDispatcher;
            var application = new Application();
            application.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("pack://application:,,,/InstallerBase;component/src/InstallerStyles.xaml") });
            CreateViewModel();
            // Without a full display (a quiet removal during an upgrade) no page waits for a click.
            bool quiet = Command.Display != Display.Full;
            Action<int> finish = status =>
            {
                ViewModel.Finish(status);
                if (quiet)
                    dispatcher.InvokeShutdown();
            };
            ViewModel.Action = InstallAction.Install;
            ViewModel.PlanRequested += action => Engine.Plan(action);
            ViewModel.CloseRequested += () => dispatcher.InvokeShutdown();

            DetectRelatedBundle += (s, e) =>
            {
                if (e.Operation == RelatedOperation.MajorUpgrade)
                    ViewModel.Action = InstallAction.Upgrade;
                else if (e.Operation == RelatedOperation.Downgrade)
                    ViewModel.Action = InstallAction.Downgrade;
            };
            DetectPackageComplete += (s, e) =>
            {
                if (e.PackageId == ViewModel.PackageId && ViewModel.Action == InstallAction.Install)
                {
                    if (e.State == PackageState.Present)
                        ViewModel.Action = Command.Action == LaunchAction.Uninstall ? InstallAction.Uninstall : InstallAction.Update;
                }
            };
            DetectComplete += (s, e) => dispatcher.Invoke(() =>
            {
                if (quiet && e.Status >= 0)
                {
                    Engine.Plan(Command.Action);
                    return;
                }
                if (e.Status < 0 || !ViewModel.Init())
                {
                    ViewModel.Status = e.Status;
                    dispatcher.InvokeShutdown();
                    return;
                }
                window = new InstallerWindow(ViewModel);
                window.Closed += (w, a) => dispatcher.InvokeShutdown();
                window.Show();
            });
            PlanComplete += (s, e) =>
            {
                if (e.Status >= 0 && !ViewModel.Canceled)
                {
                    ViewModel.Applying = true;
                    IntPtr handle = IntPtr.Zero;
                    if (window != null)
                        dispatcher.Invoke((Action)(() => handle = new WindowInteropHelper(window).Handle));
                    Engine.Apply(handle);
                }
                else
                    dispatcher.Invoke(() => finish(e.Status));
            };
            ApplyComplete += (s, e) => dispatcher.Invoke(() => finish(e.Status));
            Error += (s, e) =>
            {
                if (!ViewModel.Canceled)
                    dispatcher.Invoke((Action)(() => MessageBox.Show(window, e.ErrorMessage, ViewModel.ProductName, MessageBoxButton.OK, MessageBoxImage.Error)));
                e.Result = Result.Ok;
            };

            Engine.Detect();
            Dispatcher.Run();
            Engine.Quit(ViewModel.Status);
        }
    }
}
