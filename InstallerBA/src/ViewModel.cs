/*
 * Wizard view model that keeps the install location and per-driver ticks in engine string
 * variables. Each driver entry's tag names its engine variable. A change handler writes "true" or
 * "false" there whenever a tick changes. Init first derives ticks from what the drivers folder
 * holds, then builds the page list for install or update. For any other action it defers to the
 * base.
 */
using InstallerBase;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace InstallerBA
{
    public class ViewModel : InstallerBase.InstallerViewModel
    {        
        private const string STR_TRUE = "true";
        private const string STR_FALSE = "false";

        private const string STR_10102 = "Include10102";
        private const string STR_10103 = "Include10103";
        private const string STR_10104 = "Include10104";
        private const string STR_10107 = "Include10107";
        private const string STR_11100 = "Include11100";
        private const string STR_14122 = "Include14122";
        private const string STR_14212 = "Include14212";
        private const string STR_14222 = "Include14222";
        private const string STR_14370 = "Include14370";
        private const string STR_14505 = "Include14505";
        private const string STR_14522 = "Include14522";
        private const string STR_14530 = "Include14530";

        private DriverInfo[] _drivers;

        public DriverInfo[] Drivers
        {
            get => _drivers;
            set => _drivers =  value;
        }

        public string InstallLocation
        {
            get
            {                
                // If the engine has no InstallLocation variable, an empty string is returned. The
                // subfolder then combines into a relative path.
                if (!Bootstrapper.Engine.StringVariables.Contains("InstallLocation"))
                    return string.Empty;
                // FormatString expands any engine variable references in the stored value before
                // it is used as a path.
                return Bootstrapper.Engine.FormatString(Bootstrapper.Engine.StringVariables["InstallLocation"]);

            }
            set
            {
                Bootstrapper.Engine.StringVariables["InstallLocation"] = value;
                // Setting the location does not re-run UpdateDrivers; driver ticks are recomputed
                // only in Init.
                OnPropertyChanged("InstallLocation");
            }
        }

        public ViewModel(BootstrapperApplication bootstrapper):base(bootstrapper)
        {
            ProductName = "Galratix OE Range GUI";
            PackageId = "Install";            
            AddDrivers();            
        }

        private void AddDrivers()
        {
            _drivers = new[]
            {
                new DriverInfo("OE10-102 Pan and Tilt device", "Mivarex_10_102.dll", STR_10102, true),
                new DriverInfo("OE10-103 Rotator device", "Evtedor.dll", STR_10103, true),
                new DriverInfo("OE10-104 Pan and Tilt device", "Fenlania.dll", STR_10104, true),
                new DriverInfo("OE10-107 Rotator device", "Mivarex_10_107.dll", STR_10107, true),
                new DriverInfo("OE11-100 SeaLED System", "Tallezo.dll", STR_11100, true),
                new DriverInfo("OE14-122/3 SD Pan and Tilt Camera", "Cybelix.dll", STR_14122, true),
                new DriverInfo("OE14-212 SD Rotate and Tilt Camera", "Mivarex_14_212.dll", STR_14212, true),
                new DriverInfo("OE14-222 SD Pan and Tilt Camera", "Mivarex_14_222.dll", STR_14222, true),
                new DriverInfo("OE14-366/7A Colour Zoom\r\nOE14-370/1 Colour Zoom", "Dorvavio.dll", STR_14370, true),
                new DriverInfo("OE14-502/4 HD Colour Zoom Camera", "Melradex.dll", STR_14505, true),
                new DriverInfo("OE14-522 HD Pan and Tilt Camera", "Ixsafen.dll", STR_14522, true),
            };

            // Every entry is subscribed, so any user tick change is copied straight into the
            // engine.
            foreach(var di in _drivers)
            {
                di.PropertyChanged += Di_PropertyChanged;
            }      
        }

        private void UpdateDrivers()
        {
            // The subfolder is joined with a separator, as the chosen folder has none at its end.
            var di = new DirectoryInfo(Path.Combine(InstallLocation, @"Lormemex Maritime Ltd\MultiProductGui\drivers"));

            foreach (var driver in _drivers)
            {
                // If the drivers folder is missing, the driver is ticked. If the folder exists,
                // the driver is ticked only when its file is present. For example, an existing
                // folder with the file gives ticked, and without the file gives unticked.
                driver.IsChecked = !di.Exists || File.Exists(di.FullName + @"\" + driver.FileName);

                // An installed file locks its tick. With the folder present and the file found,
                // Enabled is false, so the driver stays ticked.
                driver.Enabled = !di.Exists || !File.Exists(di.FullName + @"\" + driver.FileName);                
                // A tick left at its first value raises no change, so each is written here.
                Di_PropertyChanged(driver, new PropertyChangedEventArgs("IsChecked"));
            }

            // Raised after all entries are set, so bindings on Drivers are told once the whole
            // list is updated.
            OnPropertyChanged("Drivers");
        }

        private void Di_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The cast needs the sender to be a DriverInfo, which holds because only driver
            // entries subscribe.
            var di = (DriverInfo)sender;
            // Every tick change reaches the engine; UpdateDrivers writes the first values too.
            Bootstrapper.Engine.StringVariables[di.Tag] = di.IsChecked ? STR_TRUE : STR_FALSE;
            // The change is also raised under the tag's name for anything bound by that name.
            OnPropertyChanged(di.Tag);
        }

        public override bool Init()
        {
            // Runs before any page is built, so the engine variables hold the tick states even if
            // no page changes them.
            UpdateDrivers();

            // Install shows five pages, from welcome through finish; Update skips straight to its
            // own page, then progress and finish.
            if (Action == InstallerBase.InstallAction.Install)
            {
                System.Diagnostics.Debug.WriteLine("ViewModel::Init");
                Pages.Add(new WelcomePage(this));
                Pages.Add(new LicensePage(this));
                Pages.Add(new CustomInstallPage(this));
                Pages.Add(new ProgressPage(this));
                Pages.Add(new FinishPage(this));
            }
            else if (Action == InstallAction.Update)
            {
                Pages.Add(new CustomUpdatePage(this));
                Pages.Add(new ProgressPage(this));
                Pages.Add(new FinishPage(this));                
            }
            else
                return base.Init();

            // Both branches fill Pages first, so index 0 is the welcome page for install and the
            // update page for update.
            Page = Pages[0];

            return true;
        }
    }
}
