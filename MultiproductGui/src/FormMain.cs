/*
 * Main window of a control program for camera stations, each with camera, pan-tilt and lamp
 * drivers. At start-up it reads the stations from a data file under the user's application-data
 * folder. It lists every station that has at least one of those three roles enabled and starts a
 * video thumbnail for each station whose capture device is present. Choosing a station stops
 * polling, moves the driver and video event subscriptions from the old station to the new one,
 * refreshes the controls and restarts polling. Driver events arrive off the window's thread, so
 * OnUiThread re-queues them; they then log to a daily file and light the message button. Closing
 * stops polling, saves settings and station data, stops video and disposes every driver.
 */
using ElteTor;
using MultiproductGui.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using System.Threading;
using Accord.Video.FFMPEG;
using System.Diagnostics;
using SyvezaVideoDisplay;
using ElteTor.EventArgs;
using System.Data;
using FenriZo;

namespace MultiproductGui
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Interval of pollTimer1 in milliseconds (one second).
        /// </summary>
        const int POLL_INTERVAL = 1000;
        const int Z_AXIS_DEADBAND = 6;
        /// <summary>
        /// Interval of frameTimer in milliseconds; the timer runs only while the selected station
        /// has a video feed.
        /// </summary>
        const int FRAME_TIMEOUT = 1000;

        const string DigitalZoomOn = "Digital On";
        const string DigitalZoomOff = "Digital Off";
        const string AutoFocusOn = "AF";
        const string AutoFocusOff = "MF";
        const string LabelOn = "On";
        const string LabelOff = "Off";

        const int JS_BTN_FOCUS_SPEED = 100;
        const int JS_BTN_ZOOM_SPEED = 100;

        /// <summary>
        /// Hands out the live collection, not a copy. The constructor replaces the field with the
        /// collection read from the data file, so a reference taken before construction ends points
        /// at the empty initial collection.
        /// </summary>
        public Collection<CameraStation> Cameras
        {
            get { return cameras; }
        }

        /// <summary>
        /// Set by SetView when at least one stored station has camera, pan-tilt and lamp all
        /// disabled; FormMain_Shown reads it to offer the System Overview.
        /// </summary>
        bool startMessageShow = false;

        /// <summary>
        /// Holds all stations, including those with nothing enabled. The selector lists only the
        /// enabled ones, so a selector index counts into the filtered sequence and not into this
        /// collection.
        /// </summary>
        Collection<CameraStation> cameras = new Collection<CameraStation>();
        /// <summary>
        /// The tab pages as built by InitializeComponent, copied in the constructor.
        /// </summary>
        List<TabPage> tabPages = new List<TabPage>();
        /// <summary>
        /// Station currently shown; null until the first selection. When no station is enabled,
        /// SetView sets it to a blank CameraStation so the feature and tab code still has an object
        /// to read.
        /// </summary>
        CameraStation selectedCam = null;
        List<Control> dynamicControls = new List<Control>();
        /// <summary>
        /// Preset buttons in order, so index i holds the button for preset i + 1.
        /// </summary>
        FenriZo.MButton[] presetButtons;
        FenriZo.PopupWindow popup;
        SizeF dpi;
        Thread recordMonitor;
        /// <summary>
        /// The default name is replaced in the constructor by a full path under the
        /// application-data folder.
        /// </summary>
        string camfile = "cams.ini";
        /// <summary>
        /// The date prefix is fixed when the constructor runs, so a session that runs past midnight
        /// keeps writing the earlier day's file.
        /// </summary>
        string logfile = "";
        /// <summary>
        /// Width restored in SetView for the video layout when the window is no wider than the menu
        /// panel.
        /// </summary>
        int orig_width = 1000;
        /// <summary>
        /// Height forced in SetView for the fixed, video-less layout.
        /// </summary>
        int orig_height = 768;
        int joystickXPos = 0;
        int joystickYPos = 0;
        int joystickZPos = 0;
        int joystickSlider1Pos = 15;
        int joystickSlider2Pos = 15;
        Label lblDebug;

        /// <summary>
        /// One display per enabled station whose capture device was found and started. A display is
        /// matched to its station only by Name, which is the station name.
        /// </summary>
        List<VideoDisplay> videoThumbs = new List<VideoDisplay>();
        /// <summary>
        /// Display of the selected station; null when it has no capture device or none was found.
        /// </summary>
        VideoDisplay selectedVid = null;
        /// <summary>
        /// A Windows Forms timer, so frameTimer_Tick runs on the window's thread.
        /// </summary>
        System.Windows.Forms.Timer frameTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// A System.Timers timer raises Elapsed on a thread-pool thread. Anything
        /// PollTimer1_Elapsed leads to must go through OnUiThread before touching controls.
        /// </summary>
        System.Timers.Timer pollTimer1 = new System.Timers.Timer();
        string recordFile = string.Empty;

        DateTime pollStarted;
        DateTime lastPollTick;

        /// <summary>
        /// Bit mask of driver DeviceType values whose serial error has already been logged for the
        /// selected station. The selection handler resets it to 0. For example, a type with value 2
        /// logs its first error and sets bit 2, and later errors of that type are skipped until the
        /// next selection.
        /// </summary>
        int serialException = 0;
        bool dzChanging = false;
        bool afChanging = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label LblSetup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmboSelect;
        private FenriZo.StatusBar statusBar1;
        private System.Windows.Forms.Label lblStatusPan;
        private System.Windows.Forms.Label lblPan;
        private System.Windows.Forms.Label lblStatusTilt;
        private System.Windows.Forms.Label lblTilt;
        private FenriZo.TopBarGroupBox topBarGroupBox1;
        private FenriZo.MMultiButtonItem mMultiButtonItem4;
        private FenriZo.MMultiButtonItem mMultiButtonItem5;
        private FenriZo.MMultiButtonItem mMultiButtonItem6;
        private FenriZo.MMultiButtonItem mMultiButtonItem7;
        private FenriZo.MMultiButtonItem mMultiButtonItem1;
        private FenriZo.MMultiButtonItem mMultiButtonItem2;
        private FenriZo.MMultiButtonItem mMultiButtonItem3;
        private System.Windows.Forms.Label lblTabOther;
        private FenriZo.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpOther;
        private System.Windows.Forms.TabPage tpControl;
        private FenriZo.MButton mbtnWasher;
        private System.Windows.Forms.Label label24;
        private FenriZo.MButton mbtnWiper;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblWiper;
        private FenriZo.MArrows mbMenuNavigate;
        private FenriZo.MMultiButton mbMenuCommands;
        private FenriZo.MButton mbtnCameraPower;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lblPowerStatus;
        private System.Windows.Forms.GroupBox gbPtz;
        private System.Windows.Forms.GroupBox gbPreSet;
        private FenriZo.MButton btnPreset3;
        private System.Windows.Forms.Label lblPreset3;
        private FenriZo.MButton btnPreset2;
        private System.Windows.Forms.Label lblPreset2;
        private System.Windows.Forms.RadioButton radSet;
        private System.Windows.Forms.RadioButton radGoTo;
        private FenriZo.MButton btnPreset1;
        private System.Windows.Forms.Label lblPreset1;
        private System.Windows.Forms.GroupBox gbGoTo;
        private System.Windows.Forms.NumericUpDown nudGoToX;
        private FenriZo.MButton btnGoTo;
        private System.Windows.Forms.Label lblGoTo;
        private System.Windows.Forms.Label lblGoToPan;
        private System.Windows.Forms.NumericUpDown nudGoToY;
        private System.Windows.Forms.Label lblGoToTilt;
        private System.Windows.Forms.TabPage tpImage;
        private FenriZo.MPlusMinusButton pmbGain;
        private System.Windows.Forms.Label label10;
        private FenriZo.MPlusMinusButton pmbShutterSpeed;
        private System.Windows.Forms.Label label9;
        private FenriZo.MPlusMinusButton pmbIris;
        private System.Windows.Forms.Label label11;
        private FenriZo.MPlusMinusButton pmbBright;
        private System.Windows.Forms.Label label3;
        private FenriZo.MButton mbtnExposureMode;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblExposureMode;
        private FenriZo.MButton mbtnWhiteBalance;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblWhiteBalance;
        private FenriZo.MButton mbtnLld;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblLld;
        private System.Windows.Forms.TabPage tpSetup;
        private FenriZo.MButton mbtnOptions;
        private System.Windows.Forms.Label label14;
        private FenriZo.MButton mbtnAddCamera;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabPage tpStills;
        private FenriZo.TopBar topBar1;
        private FenriZo.MainMenu mainMenu1;
        private FenriZo.TopBarControlButton btnHelp;
        private FenriZo.MPlusMinusSlider pmbZoom;
        private System.Windows.Forms.Label lblZoom;
        private FenriZo.MPlusMinusSlider pmbFocus;
        private System.Windows.Forms.Label lblFocus;
        private FenriZo.MPlusMinusButton pmbExposureComp;
        private System.Windows.Forms.Label lblExposureComp;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TabPage tpExposure;
        private System.Windows.Forms.Label label31;
        private FenriZo.MMultiButtonItem mMultiButtonItem10;
        private FenriZo.MButton mbtnStillsMode;
        private System.Windows.Forms.Label lblStillsMode;
        private System.Windows.Forms.Label label32;
        private FenriZo.MButton mbtnUsb;
        private System.Windows.Forms.Label lblUsb;
        private System.Windows.Forms.Label label38;
        private FenriZo.MButton mbtnIrMode;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label lblIrMode;
        private System.Windows.Forms.Label label41;
        private FenriZo.MButton mbtnBacklight;
        private System.Windows.Forms.Label label42;
        private FenriZo.MButton mbtnEffect;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label lblEffect;
        private FenriZo.MButton mbtnVideoMode;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label lblVideoMode;
        private FenriZo.MPlusMinusButton pmbSharpness;
        private System.Windows.Forms.Label label44;
        private FenriZo.MButton mbtnIntervalometer;
        private System.Windows.Forms.Label label49;
        private FenriZo.MButton mbtnDisplay;
        private System.Windows.Forms.Label lblDisplayHead;
        private System.Windows.Forms.Label lblDisplay;
        private System.Windows.Forms.Label lblBacklight;
        private FenriZo.MButton mbtnFlash;
        private System.Windows.Forms.Label lblFlash;
        private System.Windows.Forms.Label label43;
        private FenriZo.MPlusMinusButton pmbIso;
        private System.Windows.Forms.Label lblIso;
        private System.Windows.Forms.Label label46;
        private FenriZo.MMultiButton mbCapture;
        private FenriZo.MMultiButtonItem mmbRecord;
        private FenriZo.MMultiButtonItem mmbSnapshot;
        private FenriZo.MMultiButton mbShutter;
        private FenriZo.MMultiButtonItem mmbShutter;
        private FenriZo.MMultiButtonItem mmbHalfShutter;
        private System.Windows.Forms.Label lblDigitalZoom;
        private System.Windows.Forms.Label lblAutoFocus;
        private System.Windows.Forms.Panel pnlLocation;
        private FenriZo.MButton mbtnOverview;
        private System.Windows.Forms.Label label23;
        private FenriZo.MButton btnCameraSetup;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pbVideo;
        private FenriZo.MButton btnPreset8;
        private System.Windows.Forms.Label label13;
        private FenriZo.MButton btnPreset4;
        private System.Windows.Forms.Label label4;
        private FenriZo.MButton btnPreset7;
        private System.Windows.Forms.Label label8;
        private FenriZo.MButton btnPreset6;
        private System.Windows.Forms.Label label7;
        private FenriZo.MButton btnPreset5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblVidError;
        private FenriZo.MButton mbtnOpenVideo;
        private System.Windows.Forms.Label label15;
        private FenriZo.MButton mbtnOpenImage;
        private System.Windows.Forms.Label label28;
        private FenriZo.MButton mbtnFileTransfer;
        private System.Windows.Forms.Label label30;
        private FenriZo.MMultiButtonItem mMultiButtonItem13;
        private FenriZo.MMultiButtonItem mMultiButtonItem14;
        private FenriZo.MMultiButton mbStillsFeatures;
        private FenriZo.MMultiButtonItem mMultiButtonItem15;
        private FenriZo.MMultiButtonItem mMultiButtonItem17;
        private FenriZo.MPlusMinusSlider pmbJogCP;
        private System.Windows.Forms.Label label34;
        private FenriZo.MMultiButton mbStillsControl;
        private FenriZo.MPlusMinusSlider pmbJogStills;
        private System.Windows.Forms.Label label36;
        private FenriZo.MMultiButtonItem mMultiButtonItem16;
        private FenriZo.MMultiButtonItem mMultiButtonItem18;
        private FenriZo.BasicJoystick joystick;
        private FenriZo.PtControl2 ptControl1;
        private FenriZo.TopBarControlButton btnMessage;

        //**********************************//
        public FormMain()
        {
            // If the designer setup throws, the error is shown and rethrown, so the form is never
            // constructed.
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ":\r\n" + ex.ToString());
                throw ex;
            }

            // Restores the window size and state from settings. SetView may override them when no
            // station has video.
            this.WindowState = Properties.Settings.Default.WindowState;
            this.Width = Properties.Settings.Default.FormWidth;
            this.Height = Properties.Settings.Default.FormHeight;

            frameTimer.Interval = FRAME_TIMEOUT;
            // Both timers are only wired here; SetView and the selection handler start and stop
            // them.
            frameTimer.Tick += new EventHandler(frameTimer_Tick);
            pollTimer1.Elapsed += new ElapsedEventHandler(PollTimer1_Elapsed);
            pollTimer1.Interval = POLL_INTERVAL;

            presetButtons = new FenriZo.MButton[] { btnPreset1, btnPreset2, btnPreset3, btnPreset4, btnPreset5, btnPreset6, btnPreset7, btnPreset8 };

            // Reads the screen DPI from a graphics context of the form and keeps it in dpi.
            Graphics graphics = this.CreateGraphics();
            dpi = new SizeF(graphics.DpiX, graphics.DpiY);

            foreach (TabPage tp in tabControl1.TabPages)
            {
                tabPages.Add(tp);
            }

            // Plain string concatenation: GetFolderPath returns no trailing separator, so the
            // DataFolder setting must begin and end with one for the folder and file names to
            // join.
            camfile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Properties.Settings.Default.DataFolder + Properties.Settings.Default.CamDataFile;
            logfile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Properties.Settings.Default.DataFolder + DateTime.Now.ToString("yyyyMMdd_") + Properties.Settings.Default.LogsDataFile;
            // ReadData returns a new collection that replaces the empty one created with the
            // field.
            CameraDataSet cds = new CameraDataSet();
            cameras = cds.ReadData(camfile);
            // SetView fills the selector, and setting its index raises the selection handler, so
            // the first station is wired before the joystick is acquired.
            SetView();

            SetupJoystick();

            AddDebugNotice();
        }

        private void AddDebugNotice()
        {
            // Adds a bold red banner at the top of the menu panel.
            lblDebug = new Label();
            lblDebug.Height = 30;
            lblDebug.Text = "***** DEBUG / TEST VERSION WITH IP COMMS *****";
            lblDebug.Font = new Font(this.Font, FontStyle.Bold | FontStyle.Underline);
            lblDebug.ForeColor = Color.Red;
            this.mainMenu1.Controls.Add(lblDebug);
            lblDebug.Dock = DockStyle.Top;
            // Docked controls are laid out from the back of the z-order, so sending the label back
            // makes it dock above the other top-docked controls.
            lblDebug.SendToBack();
        }

        //**********************************//
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Runs SelectTabs once the form has loaded.
            SelectTabs();
        }

        //**********************************//
        private void FormMain_Shown(object sender, EventArgs e)
        {
            // Runs both from the Shown event and directly from SetView when stations are re-read
            // while the window is already visible.
            if (this.startMessageShow)
            {
                string msg = "Some Stations were not made available to control.\r\nThis usually happens when a selected serial port is in use or not available.\r\n\r\n To see all installed stations, open the \"System Overview\" page in the setup tab.\r\n\r\nWould you like to open System Overview now?";
                if (MessageBox.Show(this, msg, "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Opens the overview page as though its button had been clicked.
                    mbtnOverview_Click(this.mbtnOverview, new EventArgs());
                }
            }
        }

        //**********************************//
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // No poll may reopen a port once the drivers are disposed below, nor the stop that
            // the window's deactivation sends after this.
            StopPoll();
            Deactivate -= FormMain_Deactivate;
            // Saves window settings before the slower shutdown steps.
            Properties.Settings.Default.Save();

            // Blocks the window's thread, checking every 5 ms, until each display reports it has
            // stopped playing. Drivers are disposed only after all video has stopped.
            foreach (VideoDisplay vid in videoThumbs)
            {
                vid.Stop();
                while (vid.IsPlaying)
                    Thread.Sleep(5);
            }

            // Station data is saved while the drivers still exist, before they are disposed.
            CameraDataSet cds = new CameraDataSet(cameras);
            cds.SaveData(camfile);
            // Stations whose roles share one driver object get Dispose called on it once per role.
            foreach (CameraStation c in cameras)
            {
                c.CameraDriver.Dispose();
                c.PTDriver.Dispose();
                c.LampDriver.Dispose();
            }
            ptControl1.Dispose();

            // With the setting on, the Windows shutdown command powers the machine off at once
            // (zero-second delay).
            if (Properties.Settings.Default.ShutDownOnClose)
                Process.Start("shutdown", "/s /t 0");
        }

        //**********************************//
        private void SetView()
        {
            // Becomes true as soon as any listed station has a capture moniker, even if that
            // device is not found, so the video layout is chosen either way.
            bool useVideo = false;

            // The saved index is read before the items are cleared.
            int curCam = Properties.Settings.Default.CurrentCamIndex;

            // Clearing the items drops the selection to -1 and raises the selection handler. The
            // old displays are only removed from the list here.
            cmboSelect.Items.Clear();
            videoThumbs.Clear();

            // This filter must match the one in comboSelect_SelectedIndexChanged, or selector
            // indices would point at the wrong station.
            var cams = from c in cameras where (c.CamEnabled || c.PTEnabled || c.LampEnabled) select c;
            foreach (CameraStation cam in cams)
            {
                cmboSelect.Items.Add(cam.Name);
                if (cam.CaptureDevice.MonikerString.Length > 0)
                {
                    useVideo = true;
                    VideoDisplay vid = new VideoDisplay();
                    vid.Name = cam.Name;
                    vid.OverlayText = cam.Name;
                    vid.Overlaydisplay = OverlayDisplay.BottomLeft;
                    vid.OverlayFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
                    try
                    {
                        // First throws when no local camera has this moniker. The empty catch then
                        // drops the display, so the station gets no thumbnail, and selecting it
                        // later shows the "not found" label.
                        VideoDisplay.Camera selectCam = VideoDisplay.LocalCameras.First(c => c.MonikerString == cam.CaptureDevice.MonikerString);
                        vid.Play(selectCam);
                        videoThumbs.Add(vid);
                    }
                    catch
                    {
                    }
                }
            }
            // Clamps a stale saved index; for example, a saved 4 with three listed stations
            // becomes 0.
            if (curCam >= cmboSelect.Items.Count)
            {
                curCam = 0;
            }
            // After Clear the index is -1, so any non-empty list gets a selection here, which runs
            // the selection handler for that station.
            if (cmboSelect.Items.Count > 0 && cmboSelect.SelectedIndex < 0)
            {
                cmboSelect.SelectedIndex = curCam;
            }
            // With video the window is sizable and may be maximised; without it, it becomes a
            // fixed tool window exactly as wide as the menu panel.
            if (useVideo)
            {
                if (this.Width <= mainMenu1.Width) this.Width = orig_width;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                topBar1.ShowMaximise = Properties.Settings.Default.ShowMaximise;
                topBar1.ShowMinimise = Properties.Settings.Default.ShowMinimise;
                topBar1.AllowDoubleClickMaximise = true;
                // Left padding 0 in the video layout; the fixed layout mirrors the right padding
                // onto the left instead.
                this.mainMenu1.Padding = new System.Windows.Forms.Padding(0, mainMenu1.Padding.Top, this.mainMenu1.Padding.Right, this.mainMenu1.Padding.Bottom);
            }
            else
            {
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
                this.WindowState = FormWindowState.Normal;
                this.Width = mainMenu1.Width;
                this.Height = orig_height;
                this.topBar1.ShowMaximise = false;
                this.topBar1.ShowMinimise = false;
                this.topBar1.AllowDoubleClickMaximise = false;
                this.mainMenu1.Padding = new System.Windows.Forms.Padding(this.mainMenu1.Padding.Right, mainMenu1.Padding.Top, this.mainMenu1.Padding.Right, this.mainMenu1.Padding.Bottom);
                
            }
            // With nothing listed, no selection event fires, so the blank station is set up here
            // and polling is never started.
            if (cmboSelect.Items.Count == 0)
            {
                selectedCam = new CameraStation();
                SetVisibleFeatures();
                SelectTabs();
            }
            // Counts stations with all three roles disabled, which are the ones left out of the
            // selector.
            var issue = cameras.Where(c => !c.CamEnabled && !c.PTEnabled && !c.LampEnabled).Count();
            if (issue > 0)
            {
                // While the window is hidden the message waits for the Shown event; once visible
                // it is asked at once.
                if (this.Visible)
                {
                    this.startMessageShow = true;
                    FormMain_Shown(this, new EventArgs());
                }
                else
                {
                    this.startMessageShow = true;
                }
            }
        }

        //**********************************//
        private void SetupJoystick()
        {
            // An empty joystick setting skips acquisition. A failed acquisition is swallowed, so
            // the window runs without a joystick.
            if (Properties.Settings.Default.Joystick.Length > 0)
            {
                try
                {
                    joystick.AcquireJoystick(Properties.Settings.Default.Joystick, this);
                }
                catch
                {
                }
            }
        }

        //**********************************//
        private void vid_Click(object sender, EventArgs e)
        {
            // Setting the text selects the item with that station name, which raises the selection
            // handler.
            cmboSelect.Text = (sender as VideoDisplay).Name;
        }

        //**********************************//
        private void comboSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Polling stops first so no poll runs while subscriptions move to another station.
            StopPoll();
            // Clearing the list leaves nothing chosen (-1): there is no station to show.
            if (cmboSelect.SelectedIndex < 0)
                return;

            // Removing a handler that was never added has no effect, so all three drivers are
            // unhooked whatever their enabled flags or sharing.
            if (this.selectedCam != null && this.selectedCam.CameraDriver != null && selectedCam.PTDriver != null && selectedCam.LampDriver != null)
            {
                selectedCam.CameraDriver.ConnectionStatusChanged -= new EventHandler(ConnectionStatusChanged);
                selectedCam.PTDriver.ConnectionStatusChanged -= new EventHandler(ConnectionStatusChanged);
                selectedCam.LampDriver.ConnectionStatusChanged -= new EventHandler(ConnectionStatusChanged);
                selectedCam.CameraDriver.TempratureHumidityChanged -= new EventHandler<TempHumChangedEventArgs>(TempratureHumidityChanged);
                selectedCam.PTDriver.TempratureHumidityChanged -= new EventHandler<TempHumChangedEventArgs>(TempratureHumidityChanged);
                selectedCam.LampDriver.TempratureHumidityChanged -= new EventHandler<TempHumChangedEventArgs>(TempratureHumidityChanged);
                selectedCam.CameraDriver.DriverErrorEvent -= new EventHandler<DriverErrorEventArgs>(DriverErrorEvent);
                selectedCam.PTDriver.DriverErrorEvent -= new EventHandler<DriverErrorEventArgs>(DriverErrorEvent);
                selectedCam.LampDriver.DriverErrorEvent -= new EventHandler<DriverErrorEventArgs>(DriverErrorEvent);
                selectedCam.PTDriver.PositionChanged -= new EventHandler<PositionChangedEventArgs>(PTZDriver_PositionChanged);
                selectedCam.LampDriver.LampStatusChanged -= new EventHandler<LampStatusEventArgs>(LampDriver_LampStatusChanged);

            }
            // Lets each device type log one serial error again for the new station.
            this.serialException = 0;
            // Same filter as SetView, so the selector index addresses the same station.
            CameraStation[] cams = cameras.Where(c => (c.CamEnabled || c.PTEnabled || c.LampEnabled)).ToArray();
            // An index past the end falls back to the first station.
            if (cams.Length > cmboSelect.SelectedIndex)
            {
                selectedCam = cams[cmboSelect.SelectedIndex];
            }
            else
            {
                selectedCam = cams[0];
            }
            // Shared driver objects are subscribed once, so one event is not handled twice. For
            // example, if the pan-tilt driver is the camera driver object, only the camera block
            // subscribes; the lamp block checks both.
            if (selectedCam.CamEnabled)
            {
                selectedCam.CameraDriver.ConnectionStatusChanged += new EventHandler(ConnectionStatusChanged);
                selectedCam.CameraDriver.TempratureHumidityChanged += new EventHandler<TempHumChangedEventArgs>(TempratureHumidityChanged);
                selectedCam.CameraDriver.DriverErrorEvent += new EventHandler<DriverErrorEventArgs>(DriverErrorEvent);
            }
            if (selectedCam.PTEnabled && !object.ReferenceEquals(this.selectedCam.CameraDriver, this.selectedCam.PTDriver))
            {
                selectedCam.PTDriver.ConnectionStatusChanged += new EventHandler(ConnectionStatusChanged);
                selectedCam.PTDriver.TempratureHumidityChanged += new EventHandler<TempHumChangedEventArgs>(TempratureHumidityChanged);
                selectedCam.PTDriver.DriverErrorEvent += new EventHandler<DriverErrorEventArgs>(DriverErrorEvent);
            }
            if (selectedCam.LampEnabled && !object.ReferenceEquals(this.selectedCam.CameraDriver, this.selectedCam.LampDriver) && !object.ReferenceEquals(this.selectedCam.PTDriver, this.selectedCam.LampDriver))
            {
                selectedCam.LampDriver.ConnectionStatusChanged += new EventHandler(ConnectionStatusChanged);
                selectedCam.LampDriver.TempratureHumidityChanged += new EventHandler<TempHumChangedEventArgs>(TempratureHumidityChanged);
                selectedCam.LampDriver.DriverErrorEvent += new EventHandler<DriverErrorEventArgs>(DriverErrorEvent);
            }
            // Position and lamp events are separate events, so they are hooked per enabled role
            // even when driver objects are shared.
            if (selectedCam.PTEnabled)
            {
                selectedCam.PTDriver.PositionChanged += new EventHandler<PositionChangedEventArgs>(PTZDriver_PositionChanged);
            }
            if (selectedCam.LampEnabled)
            {
                selectedCam.LampDriver.LampStatusChanged += new EventHandler<LampStatusEventArgs>(LampDriver_LampStatusChanged);
            }
            // Detaches from the previous display before the selected display is replaced.
            if (this.selectedVid != null)
            {
                this.selectedVid.NewFrame -= new VideoDisplay.NewFrameEventHandler(selectedVid_NewFrame);
                this.selectedVid.VideoError -= new VideoDisplay.VideoErrorEventHandler(selectedVid_VideoError);
            }
            // Clears the old picture and error text before the new feed is bound.
            pbVideo.Image = null;
            frameTimer.Stop();
            lblVidError.SendToBack();
            lblVidError.Visible = false;
            lblVidError.Text = string.Empty;
            try
            {
                if (selectedCam.CaptureDevice.MonikerString.Length > 0)
                {
                    // Single throws when no display has this name (device not found at start-up)
                    // or when two do. Either way the catch below shows the error label.
                    this.selectedVid = videoThumbs.Single(vt => vt.Name == selectedCam.Name);
                }
                else
                {
                    this.selectedVid = null;
                }
            }
            catch
            {
                // The previous station's video is not kept.
                this.selectedVid = null;
                lblVidError.Text = "Video capture device not found";
                lblVidError.BringToFront();
                lblVidError.Visible = true;
            }
            if (this.selectedVid != null)
            {
                this.selectedVid.NewFrame += new VideoDisplay.NewFrameEventHandler(selectedVid_NewFrame);
                this.selectedVid.VideoError += new VideoDisplay.VideoErrorEventHandler(selectedVid_VideoError);
                // The frame timer runs only while a feed is bound.
                frameTimer.Start();
                // Recording state belongs to the display and continues across selections, so the
                // record button icon is taken from it.
                if (this.selectedVid.IsRecording)
                    mbCapture.Buttons[0].Icon = MultiproductGui.Properties.Resources.RecordStop;
                else
                    mbCapture.Buttons[0].Icon = MultiproductGui.Properties.Resources.Record;
            }

            // If any refresh step throws, the selection falls back to index 0 and returns before
            // the index is saved or polling starts. Setting index 0 runs this handler again only
            // when another station was selected.
            try
            {
                SetVisibleFeatures();
                SetStatus();
                orderControls();

                SelectTabs();
            }
            catch (Exception)
            {
                cmboSelect.SelectedIndex = 0;
                return;
            }

            // The index is saved only after the refresh succeeds, so SetView restores this station
            // next time.
            Properties.Settings.Default.CurrentCamIndex = cmboSelect.SelectedIndex;
            Properties.Settings.Default.Save();
            StartPoll();
        }

        //**********************************//
        private void DriverErrorEvent(object sender, DriverErrorEventArgs e)
        {
            // Off the window's thread the call is re-queued onto it and this invocation ends.
            if (OnUiThread(() => DriverErrorEvent(sender, e))) return;
            // Logs under the currently selected station's name and lights the message button.
            LogsDataSet.AddLog(logfile, DateTime.Now, selectedCam.Name, (sender as DriverBase).Name, e.Message, false);
            this.btnMessage.Picture = global::MultiproductGui.Properties.Resources.MessageOn;
        }

        //**********************************//
        private void TempratureHumidityChanged(object sender, TempHumChangedEventArgs e)
        {
            if (OnUiThread(() => TempratureHumidityChanged(sender, e))) return;
            // Every reading is logged. The alert lights only when a value is strictly above the
            // sending driver's limit: with a limit of 60, a reading of 61 lights it and 60 does
            // not.
            string msg = "Temperature: " + e.Temperature.ToString() + " Humidity: " + e.Humidity.ToString();
            LogsDataSet.AddLog(logfile, DateTime.Now, selectedCam.Name, (sender as DriverBase).Name, msg, false);
            if (e.Temperature > (sender as DriverBase).MaxTemperature || e.Humidity > (sender as DriverBase).MaxHumidity)
            {
                this.btnMessage.Picture = global::MultiproductGui.Properties.Resources.MessageOn;
            }
        }

        //**********************************//
        private void ConnectionStatusChanged(object sender, EventArgs e)
        {
            if (OnUiThread(() => ConnectionStatusChanged(sender, e))) return;
            // Reads the whole day's log so that, on reconnect, AlertOn can decide whether the
            // station still has an alert to show.
            LogsDataSet lds = new LogsDataSet();
            bool logRead = lds.ReadData(logfile);
            string msg = string.Empty;
            // A disconnect always lights the message button; a reconnect lights it only if the log
            // still holds an alert for the station.
            if ((sender as DriverBase).Connected)
            {
                msg = "Connected";
                if (lds.AlertOn(selectedCam.Name))
                {
                    this.btnMessage.Picture = global::MultiproductGui.Properties.Resources.MessageOn;
                }
                else
                {
                    this.btnMessage.Picture = global::MultiproductGui.Properties.Resources.Message;
                }
            }
            else
            {
                msg = "Disconnected";
                this.btnMessage.Picture = global::MultiproductGui.Properties.Resources.MessageOn;
            }
            lds.AddLog(DateTime.Now, selectedCam.Name, (sender as DriverBase).Name, msg, false);
            // A log that could not be read is not written over.
            if (logRead)
                lds.SaveData(logfile);
        }

        /// <summary>
        /// Drivers, the poll timer and the capture card raise their events on their own threads:
        /// a handler called there is queued to the window's thread instead (true), or, once the
        /// window is gone, dropped.
        /// </summary>
        private bool OnUiThread(Action handler)
        {
            // On the window's thread it returns false, and the caller runs its own body.
            if (!InvokeRequired)
                return false;
            try
            {
                // If the window handle is destroyed between the check and the call, BeginInvoke
                // throws InvalidOperationException, which is swallowed. True is still returned so
                // the caller never touches controls from a worker thread.
                if (!IsDisposed)
                    BeginInvoke(handler);
            }
            catch (InvalidOperationException)
            {
            }
            return true;
        }

        //**********************************//
        private void LogSerialPortException(DriverBase driver, Exception ex)
        {
            // Logs only the first serial error per device type after a selection.
            if (((int)driver.DeviceType & this.serialException) == 0)
            {
                this.serialException |= (int)driver.DeviceType;
                LogsDataSet.AddLog(logfile, DateTime.Now, this.selectedCam.Name, driver.Name, ex.Message, false);
            }
        }

        //**********************************//
        private void PTZDriver_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            // Shows the raw X and Y of the reported position as pan and tilt.
            if (OnUiThread(() => PTZDriver_PositionChanged(sender, e))) return;
            this.lblPan.Text = e.Position.X.ToString();
            this.lblTilt.Text = e.Position.Y.ToString();
        }
    }
}
