/*
 * Edits a camera station in a dialog. The constructor fills the driver, capture-device and port
 * lists, and when given a station it works on a copy and loads that copy's settings into the
 * controls. Any change to a driver or port list runs apply, which copies the controls into the
 * copy, settles drivers that cover several roles, enables only the controls that fit the chosen
 * drivers, and turns a network id red where its address clashes. The list handlers are unhooked
 * while the code sets selections itself, so apply never re-enters. OK checks the name and device
 * choice, and closing disposes the drivers the station did not keep.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Linq;

using static SyvezaVideoDisplay.VideoDisplay;
using ElteTor;

namespace MultiproductGui
{
    public partial class FormCamSetup : FenriZo.FormDialog
    {
        /// <summary>
        /// Every driver loaded for this dialog; setDriver picks from it by name, and FormClosed
        /// disposes the ones the station does not hold. The empty start lets the close loop run
        /// over no drivers.
        /// </summary>
        private DriverBase[] drivers = new DriverBase[0];
        /// <summary>
        /// The working copy that every control writes into and that Camera hands back to the
        /// caller.
        /// </summary>
        private CameraStation cam;
        // The station being edited, whose own saved entry is no clash; null for a new one.
        private CameraStation original;

        /// <summary>
        /// Returns the working copy, not the station passed in; the caller reads it after an OK
        /// result.
        /// </summary>
        public CameraStation Camera
        {
            get
            {
                return cam;
            }
        }

        /// <summary>
        /// Shown in place of a network id of zero. It matches the labels' initial text and is
        /// tested in UpdateNetworkIds so that an id which is not shown stays black.
        /// </summary>
        private static readonly string NO_ID_TEXT = "_";
        /// <summary>
        /// Matches the first item the designer puts in every driver and port list, so index 0 in
        /// those lists means no selection.
        /// </summary>
        private static readonly string NONE = "None";

        /// <summary>
        /// Capture-device list bound to cmboCaptureCard, with a None entry at index 0 whose moniker
        /// is empty.
        /// </summary>
        Collection<Camera> ccs;

        /// <summary>
        /// Runs the parameterless constructor first, so the lists exist and are hooked before the
        /// copy's settings are loaded into them.
        /// </summary>
        public FormCamSetup(CameraStation camera)
            : this()
        {
            // Copy station and initially configure display.
            this.cam = camera.Copy();
            original = camera;
            // Setup ends in apply, so the copy is rewritten from what the controls end up showing
            // before the dialog appears.
            Setup();
        }


        public FormCamSetup()
        {
            InitializeComponent();

            // Called after InitializeComponent, so None is already item 0 in each driver list and
            // the drivers follow it.
            GetDrivers();

            // Initialize and populate the serial port combo boxes
            cam = new CameraStation();

            Camera[] caps;

            // If listing the local capture devices throws, the list falls back to the None entry
            // alone.
            try
            {
                caps = LocalCameras;
            }
            catch
            {
                caps = new Camera[0];
            }

            ccs = new Collection<Camera>();
            ccs.Add(new Camera(NONE, ""));

            foreach (Camera cap in caps)
            {
                ccs.Add(new Camera(cap.Name, cap.MonikerString));
            }

            // DataSource is set before DisplayMember and ValueMember; SelectedValue then yields
            // the moniker string, which Setup and apply rely on.
            cmboCaptureCard.DataSource = ccs;
            cmboCaptureCard.DisplayMember = "Name";
            cmboCaptureCard.ValueMember = "MonikerString";


            // These names follow the designer's None at index 0, so a real port always has index 1
            // or more. Names of configured IP ports are appended after the serial ones.
            List<string> ports = new List<string>(SerialPort.GetPortNames());

            // The IP port setting may be unset, and then only serial ports are offered.
            if (Properties.Settings.Default.IpComSettings != null)
            {
                foreach (IpComInfo info in Properties.Settings.Default.IpComSettings.ToArray())
                {
                    ports.Add(info.Name);
                }
            }
            cmboCamPort.Items.AddRange(ports.ToArray());
            cmboPtzPort.Items.AddRange(ports.ToArray());
            cmboLampPort.Items.AddRange(ports.ToArray());


            // Set up combobox selections.
            cmboCamDriver.SelectedIndex = 0;
            // Every list starts on None while the handlers are still unhooked, so these
            // assignments do not run apply.
            cmboCaptureCard.SelectedIndex = 0;
            cmboPtzDriver.SelectedIndex = 0;
            cmboPtzPort.SelectedIndex = 0;
            cmboCamPort.SelectedIndex = 0;
            cmboLampDriver.SelectedIndex = 0;
            cmboLampPort.SelectedIndex = 0;

            // Enable event processing.
            EnableCmboEventHandlers();
        }

        /// <summary>
        /// Puts each driver into one list, chosen by the first role its DeviceType flags contain,
        /// tested as camera, then P&amp;T, then lamp. For example, a driver flagged Camera and
        /// PTUnit appears only in the camera list, and setDriver later also makes it the P&amp;T
        /// driver.
        /// </summary>
        void GetDrivers()
        {
            drivers = CameraDataSet.GetDrivers();

            foreach (DriverBase driver in drivers)
            {
                if ((driver.DeviceType & ElteTor.DeviceTypes.Camera)
                    == ElteTor.DeviceTypes.Camera)
                {
                    cmboCamDriver.Items.Add(driver.Name);
                }
                else if ((driver.DeviceType & ElteTor.DeviceTypes.PTUnit)
                    == ElteTor.DeviceTypes.PTUnit)
                {
                    cmboPtzDriver.Items.Add(driver.Name);
                }
                else if ((driver.DeviceType & ElteTor.DeviceTypes.Lamp)
                    == ElteTor.DeviceTypes.Lamp)
                {
                    cmboLampDriver.Items.Add(driver.Name);
                }
            }
        }

        /// <summary>
        /// Load runs after any owner has been assigned, so getCameraList can reach the other
        /// stations here.
        /// </summary>
        private void FormCamSetup_Load(object sender, EventArgs e)
        {
            UpdateNetworkIds();
        }

        #region Control Helpers
        /// <summary>
        /// Loads the working copy into the controls with the handlers unhooked. The P&amp;T and
        /// lamp lists are filled only when those roles use a driver instance of their own. A role
        /// that shares an earlier driver by reference leaves its list on None, which matches what
        /// setDriver produces.
        /// </summary>
        private void Setup()
        {
            DisableCmboEventHandlers();

            try
            {
                txtCamName.Text = cam.Name;

                // Setting Text on a drop-down list selects the item with that exact text.
                cmboCamDriver.Text = cam.CameraDriver.Name;
                cmboCaptureCard.SelectedValue = cam.CaptureDevice.MonikerString;
                cmboCamPort.Text = cam.CameraSerialPort;

                if (cam.CameraDriver != cam.PTDriver)
                {
                    cmboPtzDriver.Text = cam.PTDriver.Name;
                    cmboPtzPort.Text = cam.PTSerialPort;
                }
                if (cam.CameraDriver != cam.LampDriver && cam.PTDriver != cam.LampDriver)
                {
                    cmboLampDriver.Text = cam.LampDriver.Name;
                    cmboLampPort.Text = cam.LampSerialPort;
                }

                chkPanInverted.Checked = cam.PanInverted;
                chkTiltInverted.Checked = cam.TiltInverted;
                chkLowPowerMode.Checked = cam.PtLowPower;
            }
            catch
            {
                //EH: swallow
            }

            // The handlers are rehooked before apply, which unhooks them again itself inside
            // setDriver.
            EnableCmboEventHandlers();

            apply();
        }

        /// <summary>
        /// Walks up the Owner chain to the first FormMain and returns its station list. The result
        /// is null when there is no such owner, and callers then skip their checks against other
        /// stations.
        /// </summary>
        private Collection<CameraStation> getCameraList()
        {
            Form p = this;
            Collection<CameraStation> cams = null;

            while (p.Owner != null)
            {
                if (p.Owner.GetType() == typeof(FormMain))
                {
                    cams = ((FormMain)p.Owner).Cameras;
                    break;
                }
                p = p.Owner;
            }

            return cams;
        }

        /// <summary>
        /// Shows each role's network id, then flags clashes. A flag is raised when two roles of
        /// this station use different driver instances on the same port with the same id, or when a
        /// role shares port and id with any role of another station. Despite the names, a true
        /// ...Ok value marks a clash, and a flagged id turns red.
        /// </summary>
        private void UpdateNetworkIds()
        {
            lblCamId.Text = (cam.CameraDriver.NetworkId == 0) ?
                NO_ID_TEXT : cam.CameraDriver.NetworkId.ToString();
            // A P&T id is shown only while its port list is enabled, which needs a P&T driver
            // chosen in its own list. When the camera driver also does P&T, that list is reset to
            // None, so the shared id appears only once, beside the camera.
            lblPtId.Text = (cam.PTDriver.NetworkId != 0 && cmboPtzPort.Enabled) ?
                cam.PTDriver.NetworkId.ToString() : NO_ID_TEXT;
            lblLampId.Text = (cam.LampDriver.NetworkId != 0 && cmboLampPort.Enabled) ?
                cam.LampDriver.NetworkId.ToString() : NO_ID_TEXT;

            Collection<CameraStation> cams = getCameraList();

            // Error checking to make sure cam ids are okay.
            if (cams != null)
            {
                // For example, a camera and a separate P&T unit both on COM3 with id 2 set both
                // flags. If the P&T role were the camera's own driver, the reference test fails
                // and nothing is flagged.
                bool camAddressOk = false;
                bool ptAddressOk = false;
                bool lampAddressOk = false;

                if (cam.CameraDriver != cam.PTDriver
                    && cam.CameraSerialPort == cam.PTSerialPort
                    && cam.CameraDriver.NetworkId == cam.PTDriver.NetworkId)
                {
                    camAddressOk = true;
                    ptAddressOk = true;
                }

                if (cam.CameraDriver != cam.LampDriver
                    && cam.CameraSerialPort == cam.LampSerialPort
                    && cam.CameraDriver.NetworkId == cam.LampDriver.NetworkId)
                {
                    camAddressOk = true;
                    lampAddressOk = true;
                }

                if (cam.PTDriver != cam.LampDriver
                    && cam.PTSerialPort == cam.LampSerialPort
                    && cam.PTDriver.NetworkId == cam.LampDriver.NetworkId)
                {
                    ptAddressOk = true;
                    lampAddressOk = true;
                }


                foreach (CameraStation cs in cams)
                {
                    // Stations are matched by name, so another station with the same name is
                    // skipped here; the OK button rejects such duplicates before saving. The
                    // edited station is skipped even once renamed.
                    if (cs.Name == cam.Name || cs == original)
                    {
                        // Skip self.
                        continue;
                    }
                    else if (camAddressOk && ptAddressOk && lampAddressOk)
                    {
                        // Every address already clashes, skip unneccessary checks.
                        break;
                    }


                    // Check camera address.
                    if (!camAddressOk
                        && ((cam.CameraSerialPort == cs.CameraSerialPort
                        && cam.CameraDriver.NetworkId == cs.CameraDriver.NetworkId)
                        || (cam.CameraSerialPort == cs.PTSerialPort
                        && cam.CameraDriver.NetworkId == cs.PTDriver.NetworkId)
                        || (cam.CameraSerialPort == cs.LampSerialPort
                        && cam.CameraDriver.NetworkId == cs.LampDriver.NetworkId)))
                    {
                        camAddressOk = true;
                    }

                    // Check P&T address.
                    if (!ptAddressOk
                        && ((cam.PTSerialPort == cs.CameraSerialPort
                        && cam.PTDriver.NetworkId == cs.CameraDriver.NetworkId)
                        || (cam.PTSerialPort == cs.PTSerialPort
                        && cam.PTDriver.NetworkId == cs.PTDriver.NetworkId)
                        || (cam.PTSerialPort == cs.LampSerialPort
                        && cam.PTDriver.NetworkId == cs.LampDriver.NetworkId)))
                    {
                        ptAddressOk = true;
                    }

                    //Check lamp address.
                    if (!lampAddressOk
                        && ((cam.LampSerialPort == cs.CameraSerialPort
                        && cam.LampDriver.NetworkId == cs.CameraDriver.NetworkId)
                        || (cam.LampSerialPort == cs.PTSerialPort
                        && cam.LampDriver.NetworkId == cs.PTDriver.NetworkId)
                        || (cam.LampSerialPort == cs.LampSerialPort
                        && cam.LampDriver.NetworkId == cs.LampDriver.NetworkId)))
                    {
                        lampAddressOk = true;
                    }
                }

                // A clash turns red only when an id is displayed and the role's port is not None;
                // otherwise the label stays black.
                lblCamId.ForeColor = ((camAddressOk && lblCamId.Text != NO_ID_TEXT && cam.CameraSerialPort != NONE) ?
                    Color.Red : Color.Black);
                lblPtId.ForeColor = ((ptAddressOk && lblPtId.Text != NO_ID_TEXT && cam.PTSerialPort != NONE) ?
                    Color.Red : Color.Black);
                lblLampId.ForeColor = ((lampAddressOk && lblLampId.Text != NO_ID_TEXT && cam.LampSerialPort != NONE) ?
                    Color.Red : Color.Black);
            }
        }

        /// <summary>
        /// Shared by all six driver and port lists while they are hooked. The name box and the
        /// check boxes have no handler, so their values reach the station on the next apply.
        /// </summary>
        private void cmbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            apply();
        }

        /// <summary>
        /// Validates in order: a non-empty name, a name not used by a station with a different Id,
        /// and at least one device. Each failure shows a message and leaves the dialog open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Collection<CameraStation> cams = getCameraList();

            // Make sure the station name is given and unique.

            if (txtCamName.Text.Length == 0)
            {
                MessageBox.Show(this, "Please enter a station name");
            }
            else
            {
                if (cams != null)
                {
                    foreach (CameraStation tcam in cams)
                    {
                        // Stations that share the working copy's Id are not counted as duplicates.
                        if (tcam.Id != Camera.Id && tcam.Name == txtCamName.Text)
                        {
                            MessageBox.Show(this, "The station name is already in use", "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                if (cmboCamDriver.SelectedIndex == 0 && cmboPtzDriver.SelectedIndex == 0
                    && cmboLampDriver.SelectedIndex == 0)
                {
                    MessageBox.Show(this, "No devices selected");
                }
                else
                {
                    // Runs apply once more, so edits to the name and check boxes, which raise no
                    // event, reach the station before the OK result.
                    apply();
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        /// <summary>
        /// Copies the controls into the working copy, then settles drivers, control states and id
        /// colours in that order. EnableDisableControls reads the drivers setDriver has just
        /// chosen, and UpdateNetworkIds reads the port-list states that were just set.
        /// </summary>
        private void apply()
        {
            cam.Name = txtCamName.Text;

            cam.PanInverted = chkPanInverted.Checked;
            cam.TiltInverted = chkTiltInverted.Checked;

            cam.PtLowPower = chkLowPowerMode.Checked;

            // SelectedValue is null when no capture item is selected, and then None with an empty
            // moniker is stored.
            if (cmboCaptureCard.SelectedValue != null)
            {
                cam.CaptureDevice.DeviceName = ((Camera)cmboCaptureCard.SelectedItem).Name;
                cam.CaptureDevice.MonikerString = cmboCaptureCard.SelectedValue.ToString();
            }
            else
            {
                cam.CaptureDevice.DeviceName = NONE;
                cam.CaptureDevice.MonikerString = string.Empty;
            }

            setDriver();

            EnableDisableControls();
            UpdateNetworkIds();
        }

        /// <summary>
        /// Resolves the three roles in the order camera, P&amp;T, lamp, with the handlers unhooked
        /// because resetting lists here would otherwise re-enter apply. A role that an earlier
        /// driver's DeviceType covers gets that same driver instance and port, and its own list is
        /// forced to None. Each block has its own catch, so a failure in one role still lets the
        /// next run.
        /// </summary>
        void setDriver()
        {
            DisableCmboEventHandlers();

            // Set camera driver.
            try
            {
                if (cmboCamDriver.SelectedIndex > 0)
                {
                    // The driver is looked up only when the name changed, so an unchanged
                    // selection keeps its existing instance and settings. A name with no match
                    // makes First throw, which the catch absorbs.
                    if (cam.CameraDriver.Name != cmboCamDriver.Text)
                    {
                        cam.CameraDriver = drivers.First(cd => cd.Name == cmboCamDriver.Text);
                    }

                    cam.CameraSerialPort = cmboCamPort.Text;

                    if ((cam.CameraDriver.DeviceType & DeviceTypes.PTUnit) == DeviceTypes.PTUnit)
                    {
                        cmboPtzDriver.SelectedIndex = 0;
                        cmboPtzPort.SelectedIndex = 0;

                        // Sharing the very same instance is what the reference tests in Setup and
                        // UpdateNetworkIds use to tell a combined device from separate ones.
                        cam.PTDriver = cam.CameraDriver;
                        cam.PTSerialPort = cam.CameraSerialPort;
                    }

                    if ((cam.CameraDriver.DeviceType & DeviceTypes.Lamp) == DeviceTypes.Lamp)
                    {
                        cmboLampDriver.SelectedIndex = 0;
                        cmboLampPort.SelectedIndex = 0;

                        cam.LampDriver = cam.CameraDriver;
                        cam.LampSerialPort = cam.CameraSerialPort;
                    }
                }
                else
                {
                    // With no camera selected, this role gets the empty driver and an empty port.
                    cam.CameraDriver = BasicDriver.EmptyDriver;
                    cam.CameraSerialPort = string.Empty;
                    cmboCamDriver.SelectedIndex = 0;
                }
            }
            catch
            {
                //EH: swallow
            }

            // Set P&T driver.
            try
            {
                // Skipped when the camera driver covers P&T, which keeps the shared driver set
                // above.
                if ((cam.CameraDriver.DeviceType & DeviceTypes.PTUnit) != DeviceTypes.PTUnit)
                {
                    if (cmboPtzDriver.SelectedIndex > 0)
                    {
                        if (cam.PTDriver.Name != cmboPtzDriver.Text)
                        {
                            cam.PTDriver = drivers.First(cd => cd.Name == cmboPtzDriver.Text);
                        }
                        cam.PTSerialPort = cmboPtzPort.Text;

                        if ((cam.PTDriver.DeviceType & DeviceTypes.Lamp) == DeviceTypes.Lamp)
                        {
                            cmboLampDriver.SelectedIndex = 0;
                            cmboLampPort.SelectedIndex = 0;

                            cam.LampDriver = cam.PTDriver;
                            cam.LampSerialPort = cam.PTSerialPort;
                        }
                    }
                    else
                    {
                        cam.PTDriver = BasicDriver.EmptyDriver;
                        cam.PTSerialPort = string.Empty;
                        cmboPtzPort.SelectedIndex = 0;
                    }
                }
            }
            catch
            {
            }

            // Set lamp driver.
            try
            {
                // Left alone when either earlier driver covers the lamp role.
                if ((cam.CameraDriver.DeviceType & DeviceTypes.Lamp) != DeviceTypes.Lamp
                    && (cam.PTDriver.DeviceType & DeviceTypes.Lamp) != DeviceTypes.Lamp)
                {
                    if (cmboLampDriver.SelectedIndex > 0)
                    {
                        if (cam.LampDriver.Name != cmboLampDriver.Text)
                        {
                            cam.LampDriver = drivers.First(cd => cd.Name == cmboLampDriver.Text);
                        }
                        cam.LampSerialPort = cmboLampPort.Text;
                    }
                    else
                    {
                        cam.LampDriver = BasicDriver.EmptyDriver;
                        cam.LampSerialPort = string.Empty;
                        cmboLampPort.SelectedIndex = 0;
                    }
                }
            }
            catch
            {
            }

            // Init serial ports
            CameraStation.InitSerialPort(cam);


            EnableCmboEventHandlers();            
        }

        /// <summary>
        /// Removing a handler that is not attached does nothing. Each Enable here follows a
        /// Disable, except the one that ends the constructor, so each list keeps at most one
        /// subscription.
        /// </summary>
        private void DisableCmboEventHandlers()
        {
            cmboCamDriver.SelectedIndexChanged -= new System.EventHandler(cmbo_SelectedIndexChanged);
            cmboPtzDriver.SelectedIndexChanged -= new System.EventHandler(cmbo_SelectedIndexChanged);
            cmboLampDriver.SelectedIndexChanged -= new System.EventHandler(cmbo_SelectedIndexChanged);
            cmboCamPort.SelectedIndexChanged -= new System.EventHandler(cmbo_SelectedIndexChanged);
            cmboPtzPort.SelectedIndexChanged -= new System.EventHandler(cmbo_SelectedIndexChanged);
            cmboLampPort.SelectedIndexChanged -= new System.EventHandler(cmbo_SelectedIndexChanged);
        }

        private void EnableCmboEventHandlers()
        {
            cmboCamDriver.SelectedIndexChanged += new System.EventHandler(cmbo_SelectedIndexChanged);
            cmboPtzDriver.SelectedIndexChanged += new System.EventHandler(cmbo_SelectedIndexChanged);
            cmboLampDriver.SelectedIndexChanged += new System.EventHandler(cmbo_SelectedIndexChanged);
            cmboCamPort.SelectedIndexChanged += new System.EventHandler(cmbo_SelectedIndexChanged);
            cmboPtzPort.SelectedIndexChanged += new System.EventHandler(cmbo_SelectedIndexChanged);
            cmboLampPort.SelectedIndexChanged += new System.EventHandler(cmbo_SelectedIndexChanged);
        }

        /// <summary>
        /// Sets which controls can be used, from the list selections and from the drivers'
        /// DeviceType and features. A role's driver list is disabled when an earlier driver covers
        /// that role. Port lists and the capture list need a driver chosen in their own list. For
        /// example, choosing a camera driver flagged Camera and Lamp disables the lamp driver list,
        /// and because setDriver reset that list to None, the lamp port list too.
        /// </summary>
        private void EnableDisableControls()
        {
            bool camDvc = (cmboCamDriver.SelectedIndex > 0);
            bool ptzDvc = (cmboPtzDriver.SelectedIndex > 0);
            bool lampDvc = (cmboLampDriver.SelectedIndex > 0);

            cmboPtzDriver.Enabled = ((cam.CameraDriver.DeviceType & DeviceTypes.PTUnit)
                                        != DeviceTypes.PTUnit);
            cmboLampDriver.Enabled = ((cam.CameraDriver.DeviceType & DeviceTypes.Lamp)
                                        != DeviceTypes.Lamp
                                    && ((cam.PTDriver.DeviceType & DeviceTypes.Lamp) != DeviceTypes.Lamp));

            cmboCamPort.Enabled = camDvc;
            cmboPtzPort.Enabled = ptzDvc;
            cmboLampPort.Enabled = lampDvc;
            cmboCaptureCard.Enabled = camDvc;

            // A More button needs a chosen driver, that driver's support for a properties window,
            // and a real port rather than None.
            btnMoreCam.Enabled = camDvc && cam.CameraDriver.AvailableFeatures.PropertiesWindowSupported && cmboCamPort.SelectedIndex > 0;
            btnMorePt.Enabled = ptzDvc && cam.PTDriver.AvailableFeatures.PropertiesWindowSupported && cmboPtzPort.SelectedIndex > 0;
            btnMoreLamp.Enabled = lampDvc && cam.LampDriver.AvailableFeatures.PropertiesWindowSupported && cmboLampPort.SelectedIndex > 0;

            // Pan inversion follows whichever driver holds the P&T role, including a camera driver
            // that also does P&T.
            chkPanInverted.Enabled = (cam.PTDriver.DeviceType & DeviceTypes.PTUnit)
                == DeviceTypes.PTUnit;
            // Tilt inversion is offered unless the P&T driver reports PTDirections.RotateOnly, and low
            // power only when it reports PTDirections.PanTiltCombine.
            chkTiltInverted.Enabled = (cam.PTDriver.DeviceType & DeviceTypes.PTUnit) == DeviceTypes.PTUnit
                                    && cam.PTDriver.AvailableFeatures.Directions != PTDirections.RotateOnly;
            chkLowPowerMode.Enabled = (cam.PTDriver.DeviceType & DeviceTypes.PTUnit) == DeviceTypes.PTUnit
                                    && cam.PTDriver.AvailableFeatures.Directions == PTDirections.PanTiltCombine;

            // The network button is offered when any of the three role drivers supports
            // networking.
            btnNetwork.Enabled = cam.CameraDriver.AvailableFeatures.NetworkingSupported
                || cam.PTDriver.AvailableFeatures.NetworkingSupported
                || cam.LampDriver.AvailableFeatures.NetworkingSupported;
        }
        #endregion

        #region Control Events
        /// <summary>
        /// The Cancel button's DialogResult is Cancel, so closing here disposes the working copy in
        /// FormCamSetup_FormClosed.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Applies the controls first, so the network dialog gets the working copy with its current
        /// drivers and ports, and those ports are closed before that dialog opens. The ids are
        /// reread and recoloured once it returns.
        /// </summary>
        void btnNetwork_Click(object sender, EventArgs e)
        {
            apply();

            cam.CameraDriver.CloseSerialPort();
            cam.PTDriver.CloseSerialPort();
            cam.LampDriver.CloseSerialPort();


            FormNetworkSetup fns = new FormNetworkSetup();

            fns.Camera = cam;
            fns.ShowDialog(this);
            fns.Dispose();

            UpdateNetworkIds();
        }

        /// <summary>
        /// One handler serves all three More buttons and picks the role by sender. Each branch
        /// opens that driver's own setup window, owned by this form, and then closes the driver's
        /// serial port.
        /// </summary>
        private void btnMore_Click(object sender, EventArgs e)
        {
            if (sender == btnMoreCam)
            {
                Camera.CameraDriver.SetupCamera(this);
                Camera.CameraDriver.CloseSerialPort();
            }
            else if (sender == btnMorePt)
            {
                Camera.PTDriver.SetupCamera(this);
                Camera.PTDriver.CloseSerialPort();
            }
            else if (sender == btnMoreLamp)
            {
                Camera.LampDriver.SetupCamera(this);
                Camera.LampDriver.CloseSerialPort();
            }
        }

        private void FormCamSetup_FormClosed(object sender, FormClosedEventArgs e)
        {
            cmboCamDriver.Items.Clear();
            cmboPtzDriver.Items.Clear();
            cmboLampDriver.Items.Clear();
            // The drivers loaded for this dialog are disposed on close, except those the station
            // now holds, which the caller takes on OK. Otherwise the station copy is dropped, so its
            // own drivers (some made by CameraStation.Copy) are disposed too, closing their ports.
            if (DialogResult != DialogResult.OK)
                cam.Dispose();
            for (int i = 0; i < drivers.Length; i++)
            {
                // Drivers the station still holds are kept for the caller; every slot is set to
                // null either way.
                if (drivers[i] != cam.CameraDriver && drivers[i] != cam.PTDriver && drivers[i] != cam.LampDriver)
                    drivers[i].Dispose();
                drivers[i] = null;
            }
            drivers = null;
            // Forces a collection once the references to the released drivers have been dropped.
            GC.Collect();
        }
    }
    #endregion
}
