/*
 * Turns clicks on the main form's controls into calls on the selected camera's drivers, opens the
 * setup, overview, file and information dialogs, and runs a timer that checks the selected
 * station's drivers. Most handlers do nothing when selectedCam is null, and driver errors are
 * shown in a message box instead of being thrown. The stills-mode and intervalometer drop-down
 * lists share the single popup field: a button click opens it, and a second click on the same
 * button or a pick from the list disposes it and sets it back to null. Every handler that shows a
 * modal dialog calls StopPoll first and StartPoll afterwards, so the poll timer does not fire
 * while the dialog is open. After any change to the station list, the handlers rebuild the view
 * with SetView and save the list to camfile.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using FenriZo;
using MultiproductGui.Properties;
using SyvezaVideoDisplay;
using ElteTor;
using Accord.Video.FFMPEG;
using System.Data;
using System.Timers;
using System.Media;
using System.Resources;
using Microsoft.Win32;

namespace MultiproductGui
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// The right side of the control sends Increase, the left side Decrease and the middle
        /// Reset to the iris. Any other ClickedButton value sends nothing.
        /// </summary>
        void pmbIris_ButtonClick(object sender, MPlusMinusButtonClickEventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    // Plus sends Increase, minus sends Decrease and the centre button sends Reset.
                    // Driver errors are shown to the user instead of being thrown.
                    if (e.ClickedButton == MPlusMinusButton.ClickedButton.Right)
                        selectedCam.CameraDriver.Iris(GenAction.Increase);
                    else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Left)
                        selectedCam.CameraDriver.Iris(GenAction.Decrease);
                    else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Middle)
                        selectedCam.CameraDriver.Iris(GenAction.Reset);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Uses the same mapping as the iris handler, applied to shutter speed: right sends
        /// Increase, left sends Decrease and middle sends Reset. Errors appear in a box titled
        /// "Error".
        /// </summary>
        void pmbShutterSpeed_ButtonClick(object sender, MPlusMinusButtonClickEventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    if (e.ClickedButton == MPlusMinusButton.ClickedButton.Right)
                        selectedCam.CameraDriver.ShutterSpeed(GenAction.Increase);
                    else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Left)
                        selectedCam.CameraDriver.ShutterSpeed(GenAction.Decrease);
                    else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Middle)
                        selectedCam.CameraDriver.ShutterSpeed(GenAction.Reset);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Uses the same right, left and middle mapping as the iris and shutter handlers, here
        /// applied to gain.
        /// </summary>
        void pmbGain_ButtonClick(object sender, MPlusMinusButtonClickEventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    if (e.ClickedButton == MPlusMinusButton.ClickedButton.Right)
                        selectedCam.CameraDriver.Gain(GenAction.Increase);
                    else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Left)
                        selectedCam.CameraDriver.Gain(GenAction.Decrease);
                    else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Middle)
                        selectedCam.CameraDriver.Gain(GenAction.Reset);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Only a left mouse press starts a jog. Releasing the mouse is handled by pmbJog_MouseUp,
        /// which sends Reset to stop it.
        /// </summary>
        void pmbJog_ButtonDown(object sender, MPlusMinusSliderEventArgs e)
        {
            if (selectedCam != null)
            {
                if (e.MouseButton == MouseButtons.Left)
                {
                    GenAction action;
                    // Only the plus side sends Increase; any other part of the control sends Decrease.
                    if (e.ClickedButton == MPlusMinusSlider.ClickedButton.Right)
                        action = GenAction.Increase;
                    else
                        action = GenAction.Decrease;
                    try
                    {
                        selectedCam.CameraDriver.JogDialOperation(action);
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(this, exc.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        void pmbJog_MouseUp(object sender, MouseEventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    // Releasing the mouse always sends Reset, whichever button was pressed,
                    // which ends the jog started on button down.
                    selectedCam.CameraDriver.JogDialOperation(GenAction.Reset);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, exc.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Maps the multi-button index to a menu command for the camera. For example, index 2 sends
        /// MenuAction.Set.
        /// </summary>
        void mbMenuCommands_ButtonClick(object sender, MMultiButtonClickEventArgs e)
        {
            if (selectedCam != null)
            {
                // Any button index other than 0 to 3 sends MenuAction.Close.
                MenuAction action = MenuAction.Close;
                switch (e.ButtonIndex)
                {
                    case 0: action = MenuAction.Menu; break;
                    case 1: action = MenuAction.Function; break;
                    case 2: action = MenuAction.Set; break;
                    case 3: action = MenuAction.Delete; break;
                }
                try
                {
                    selectedCam.CameraDriver.MenuOperation(action);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, exc.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Each arrow becomes the matching menu navigation step. For example, the Up arrow sends
        /// MenuAction.NavUp.
        /// </summary>
        void mbMenuNavigate_ButtonClick(object sender, MArrowButtonClickEventArgs e)
        {
            if (selectedCam != null)
            {
                // Any arrow not listed below sends MenuAction.Close.
                MenuAction action = MenuAction.Close;
                switch (e.ButtonClicked)
                {
                    case MArrows.ButtonSelect.Left: action = MenuAction.NavLeft; break;
                    case MArrows.ButtonSelect.Right: action = MenuAction.NavRight; break;
                    case MArrows.ButtonSelect.Up: action = MenuAction.NavUp; break;
                    case MArrows.ButtonSelect.Down: action = MenuAction.NavDown; break;
                }
                try
                {
                    selectedCam.CameraDriver.MenuOperation(action);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, exc.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// A second click on the same button closes its list. Otherwise a list of the camera's
        /// stills modes is built and shown as a popup just under the button.
        /// </summary>
        void mbtnStillsMode_Click(object sender, EventArgs e)
        {
            // If the drop-down list is already open then close it
            if (popup != null && popup.Creator == sender)
            {
                popup.Dispose();
                popup = null;
            }
            else
            {
                MButton mb = (MButton)sender;

                if (selectedCam != null)
                {
                    // When the driver reports no stills modes (null), no list is shown.
                    string[] quality = selectedCam.CameraDriver.AvailableFeatures.StillsModes;
                    if (quality != null)
                    {
                        // display drop-down list
                        ListBox lb = new ListBox();
                        // Height is 22 pixels per mode, scaled by dpi.Height / 96. At 96 dpi the
                        // factor is 1, so three modes give 66 pixels.
                        lb.MinimumSize = new Size(mb.Width - mb.Margin.Left - mb.Margin.Right, (int)(22 * quality.Length * (dpi.Height / 96)));
                        lb.Font = new Font(mb.Font, System.Drawing.FontStyle.Bold);
                        foreach (string s in quality)
                        {
                            lb.Items.Add(s);
                        }
                        // No entry starts selected. Because the handler is attached only
                        // afterwards, clearing the selection here does not trigger a mode change.
                        lb.SelectedIndex = -1;
                        lb.SelectedIndexChanged += new EventHandler(StillsMode_SelectedIndexChanged);
                        // The button passed as sender becomes popup.Creator, which the check at
                        // the top of this method uses to spot a second click on the same button.
                        popup = new PopupWindow(sender, lb);
                        popup.Width = mb.Width - 10;
                        popup.Height = 30;
                        // Converts the point below the button's bottom margin to screen
                        // coordinates, so the list opens directly beneath the button.
                        Point loc = mb.PointToScreen(new Point(mb.Margin.Left, mb.Height - mb.Margin.Bottom));
                        popup.Show(loc);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the chosen list index straight to SetStillsMode, so list order must match the
        /// driver's StillsModes order. The label shows the chosen text only when the driver returns
        /// true.
        /// </summary>
        void StillsMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox lb = (ListBox)sender;
            popup.Hide();
            try
            {
                try
                {
                    if (selectedCam.CameraDriver.SetStillsMode(lb.SelectedIndex))
                    {
                        lblStillsMode.Text = lb.SelectedItem.ToString();
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                // Runs even when the driver throws, so the popup is always disposed and the field
                // cleared, and the next button click opens a fresh list.
                popup.Dispose();
                popup = null;
            }
        }

        /// <summary>
        /// Handles left clicks only. Index 0 sends JumpOn(true), index 1 sends AutofocusOn(true),
        /// and other indices do nothing.
        /// </summary>
        void mbStillsControl_ButtonClick(object sender, MMultiButtonClickEventArgs e)
        {
            if (e.MouseButton == MouseButtons.Left)
            {
                if (selectedCam != null)
                {
                    if (e.ButtonIndex == 0)
                    {
                        try
                        {
                            selectedCam.CameraDriver.JumpOn(true);
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else if (e.ButtonIndex == 1) // Auto focus
                    {
                        try
                        {
                            selectedCam.CameraDriver.AutofocusOn(true);
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles left clicks only. Index 0 sends JumpOn(true), index 1 locks with LockOn(true),
        /// index 2 unlocks with LockOn(false), and other indices do nothing.
        /// </summary>
        void mbStillsFeatures_ButtonClick(object sender, MMultiButtonClickEventArgs e)
        {
            if (e.MouseButton == MouseButtons.Left)
            {
                if (selectedCam != null)
                {
                    if (e.ButtonIndex == 0)
                    {
                        try
                        {
                            selectedCam.CameraDriver.JumpOn(true);
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else if (e.ButtonIndex == 1)
                    {
                        try
                        {
                            selectedCam.CameraDriver.LockOn(true);
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else if (e.ButtonIndex == 2) // Unlock
                    {
                        try
                        {
                            selectedCam.CameraDriver.LockOn(false);
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The label text holds the USB state. If it reads LabelOff, UsbOn(true) is requested,
        /// otherwise UsbOn(false). The label flips only when the driver returns true, so a refused
        /// request leaves it unchanged.
        /// </summary>
        void mbtnUsb_Click(object sender, EventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    if (selectedCam.CameraDriver.UsbOn(lblUsb.Text == LabelOff))
                    {
                        if (lblUsb.Text == LabelOff)
                            lblUsb.Text = LabelOn;
                        else
                            lblUsb.Text = LabelOff;
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Uses the same label-driven toggle as USB, applied to the flash: the label shows the last
        /// state the driver accepted.
        /// </summary>
        void mbtnFlash_Click(object sender, EventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    if (selectedCam.CameraDriver.FlashOn(lblFlash.Text == LabelOff))
                    {
                        if (lblFlash.Text == LabelOff)
                            lblFlash.Text = LabelOn;
                        else
                            lblFlash.Text = LabelOff;
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Builds the same kind of popup as the stills-mode list, but with three fixed entries. The
        /// handler relies on their order: 0 sets, 1 starts, 2 stops.
        /// </summary>
        void mbtnIntervalometer_Click(object sender, EventArgs e)
        {
            // If the drop-down list is already open then close it
            if (popup != null && popup.Creator == sender)
            {
                popup.Dispose();
                popup = null;
            }
            else
            {
                MButton mb = (MButton)sender;

                if (selectedCam != null)
                {
                    // display drop-down list
                    ListBox lb = new ListBox();
                    // 66 pixels at 96 dpi is 22 pixels for each of the three entries, the same
                    // per-row height as the stills list.
                    lb.MinimumSize = new Size(mb.Width - mb.Margin.Left - mb.Margin.Right, (int)(66 * (dpi.Height / 96)));
                    lb.Font = new Font(mb.Font, System.Drawing.FontStyle.Bold);
                    lb.Items.Add("Set Intervalometer");
                    lb.Items.Add("Start");
                    lb.Items.Add("Stop");
                    lb.SelectedIndex = -1;
                    lb.SelectedIndexChanged += new EventHandler(Intervalometer_SelectedIndexChanged);
                    popup = new PopupWindow(sender, lb);
                    popup.Width = mb.Width - 10;
                    popup.Height = 30;
                    Point loc = mb.PointToScreen(new Point(mb.Margin.Left, mb.Height - mb.Margin.Bottom));
                    popup.Show(loc);
                }
            }
        }

        /// <summary>
        /// Index 0 opens the settings dialog with a new Intervalometer. If the dialog returns OK
        /// and the driver accepts the settings, the user is asked whether to start now. Index 1
        /// only asks and starts. Any other index stops the intervalometer.
        /// </summary>
        void Intervalometer_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox lb = (ListBox)sender;
            popup.Hide();
            try
            {
                try
                {
                    if (lb.SelectedIndex == 0) // "Set Intervalometer"
                    {
                        FormIntervalometer fi = new FormIntervalometer();
                        fi.Interval = new Intervalometer();
                        if (fi.ShowDialog(this) == DialogResult.OK)
                        {
                            if (selectedCam.CameraDriver.SetIntervalometer(fi.Interval))
                            {
                                if (MessageBox.Show(this, "Do you want to start the intervalometer now?\r\nThis will require the camera to be re-started.", "Intervalometer", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    selectedCam.CameraDriver.IntervalometerStart(true);
                                }
                            }
                        }
                    }
                    // Start
                    else if (lb.SelectedIndex == 1)
                    {

                        // Starting needs the user's Yes, because the prompt warns that the camera
                        // will be restarted. Answering No sends nothing.
                        if (MessageBox.Show(this, "Do you want to start the intervalometer now?\r\nThis will require the camera to be re-started.", "Intervalometer", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            selectedCam.CameraDriver.IntervalometerStart(true);
                        }
                    }
                    // Stop
                    else
                    {
                        selectedCam.CameraDriver.IntervalometerStart(false);
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                // Runs whether or not the dialog or the driver call succeeded, so the shared popup
                // is always released.
                popup.Dispose();
                popup = null;
            }
        }

        /// <summary>
        /// Call up the camera overview screen
        /// </summary>
        void mbtnOverview_Click(object sender, EventArgs e)
        {
            // The overview form gets the whole station list. Thumbnails, serial ports, the view
            // and the saved file are touched only when the form reports SetupChanged.
            StopPoll();
            FormOverview frm = new FormOverview(cameras);
            frm.ShowDialog(this);
            if (frm.SetupChanged)
            {
                // Each video thumbnail is disposed before the list is cleared, so SetView starts
                // with an empty thumbnail list.
                foreach (var vid in videoThumbs)
                    ((IDisposable)vid).Dispose();
                videoThumbs.Clear();
                // Re-initialises the serial port only while selectedCam is still one of the listed
                // stations.
                if (selectedCam != null && cameras.Contains(selectedCam))
                {
                    CameraStation.InitSerialPort(selectedCam);
                }
                SetView();
                var cds = new CameraDataSet(cameras);
                cds.SaveData(camfile);
            }
            frm.Dispose();
            StartPoll();
        }

        /// <summary>
        /// A confirmed new station gets a new id and its serial port opened before it is added and
        /// the view rebuilt. The combo box is then searched by name so that the new station becomes
        /// selected.
        /// </summary>
        void mbtnAddCamera_Click(object sender, EventArgs e)
        {
            StopPoll();
            FormCamSetup frm = new FormCamSetup();
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                frm.Camera.SetNewId();
                CameraStation.InitSerialPort(frm.Camera);
                cameras.Add(frm.Camera);
                SetView();
                // Counts combo items until the first one whose text equals the new camera's name.
                // With duplicate names, the first match wins.
                int index = 0;
                foreach (string name in cmboSelect.Items)
                {
                    if (name == frm.Camera.Name)
                        break;
                    index++;
                }
                cmboSelect.SelectedIndex = index;
                var cds = new CameraDataSet(cameras);
                cds.SaveData(camfile);
            }
            frm.Dispose();
            StartPoll();
        }


        /// <summary>
        /// The combo index is used as an index into the stations that have the camera, pan/tilt or
        /// lamp enabled, taken in list order. If that filtered array is too short, polling restarts
        /// and nothing else happens.
        /// </summary>
        void mbtnCameraSetup_Click(object sender, EventArgs e)
        {
            StopPoll();
            if (cmboSelect.SelectedIndex >= 0 && cmboSelect.SelectedIndex < cameras.Count)
            {
                CameraStation[] cams = cameras.Where(c => c.CamEnabled || c.PTEnabled || c.LampEnabled).ToArray();
                CameraStation tobeEdited;
                if (cams.Length > cmboSelect.SelectedIndex)
                {
                    tobeEdited = cams[cmboSelect.SelectedIndex];
                }
                else
                {
                    StartPoll();
                    return;
                }
                // All three drivers' serial ports are closed before the setup form opens. They are
                // opened again either through the replacement station on OK or through the reopen
                // in the else branch on cancel.
                tobeEdited.CameraDriver.CloseSerialPort();
                tobeEdited.PTDriver.CloseSerialPort();
                tobeEdited.LampDriver.CloseSerialPort();
                FormCamSetup frm = new FormCamSetup(tobeEdited);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The thumbnails are cleared before the station is replaced, because SetView
                    // builds them again for the new list.
                    foreach (var vid in videoThumbs)
                        ((IDisposable)vid).Dispose();
                    videoThumbs.Clear();


                    // The old station is disposed before its slot in the full list is overwritten.
                    // The replacement then gets its serial port initialised and becomes
                    // selectedCam before SetView rebuilds the view.
                    int slot = cameras.IndexOf(tobeEdited);
                    cameras[slot].Dispose();
                    cameras[slot] = frm.Camera;
                    CameraStation.InitSerialPort(cameras[slot]);
                    selectedCam = frm.Camera;
                    SetView();
                    var cds = new CameraDataSet(cameras);
                    cds.SaveData(camfile);
                }
                else
                {
                    // The unchanged station gets the ports closed above back.
                    CameraStation.InitSerialPort(tobeEdited);
                }
                frm.Dispose();
            }
            StartPoll();
        }

        /// <summary>
        /// Call up the properties form
        /// </summary>
        void btnProperties_Click(object sender, EventArgs e)
        {
            // The properties form is shown without an owner. SetupJoystick runs after it closes
            // whatever the result, so changed joystick settings take effect.
            StopPoll();
            FormProperties frm = new FormProperties();
            frm.ShowDialog();
            SetupJoystick();
            StartPoll();
        }

        void mbtnOpenVideo_Click(object sender, EventArgs e)
        {
            StopPoll();
            string recordLocation = Settings.Default.RecordLocation;
            // An empty or non-existent RecordLocation setting causes a fallback to the folder
            // below.
            if (recordLocation.Length == 0 || !Directory.Exists(recordLocation))
            {
                // Fall back to the Videos folder beside the user's Pictures folder.
                DirectoryInfo parent = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
                // For example, a Pictures folder at D:\Home\Pictures gives D:\Home\Videos\ as the
                // starting folder.
                recordLocation = parent.Parent.FullName + "\\Videos\\";
            }
            var dialog = new OpenFileDialog();
            dialog.InitialDirectory = recordLocation;
            dialog.DefaultExt = "avi";
            dialog.Filter = @"Recorded Videos|*.avi";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Quotes are added so that a path containing spaces reaches the player as a single
                // argument.
                string fn = @"""" + dialog.FileName + @"""";
                // With UseShellExecute false, the player is started directly from this fixed path
                // with the quoted file as its command line.
                ProcessStartInfo pi = new ProcessStartInfo(@"C:/Program Files/Windows Media Player/wmplayer.exe", fn);
                pi.UseShellExecute = false;
                pi.WindowStyle = ProcessWindowStyle.Maximized;
                Process.Start(pi);
            }
            StartPoll();
        }

        void mbtnOpenImage_click(object sender, EventArgs e)
        {
            StopPoll();
            // SnapshotLocation is used as the starting folder without the existence check that the
            // video handler does.
            string snapLocation = Settings.Default.SnapshotLocation;
            var dialog = new OpenFileDialog();
            dialog.InitialDirectory = snapLocation;
            dialog.DefaultExt = "jpg";
            dialog.Filter = @"Images|*.jpg";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                string fn = @"""" + dialog.FileName + @"""";
                // No program is named here: the quoted path alone is passed to Process.Start.
                Process.Start(fn);
            }
            StartPoll();
        }

        /// <summary>
        /// Shows the pan/tilt driver's reported position, with X in the pan label and Y in the tilt
        /// label.
        /// </summary>
        void UpdatePtPosition(object sender, ElteTor.EventArgs.PositionChangedEventArgs e)
        {
            lblPan.Text  = e.Position.X.ToString();
            lblTilt.Text = e.Position.Y.ToString();
        }

        /// <summary>
        /// Opens the alert form for the selected camera. When it closes, the button picture goes
        /// back to Resources.Message, which clears the MessageOn indicator set by the poll timer.
        /// </summary>
        void btnMessage_Click(object sender, EventArgs e)
        {
            StopPoll();
            FormAlert frm = new FormAlert(selectedCam);
            frm.ShowDialog(this);
            frm.Dispose();
            btnMessage.Picture = Resources.Message;
            StartPoll();
        }


        /// <summary>
        /// Polling is paused while the About form for the selected camera is open.
        /// </summary>
        void btnHelp_Click(object sender, EventArgs e)
        {
            StopPoll();
            FormAbout frm = new FormAbout(selectedCam);
            frm.ShowDialog(this);
            StartPoll();
        }


        /// <summary>
        /// The window state is always saved. Width and height are saved only in the Normal state,
        /// so a maximised or minimised size never replaces the stored normal size.
        /// </summary>
        void FormMain_SizeChanged(object sender, EventArgs e)
        {
            Settings.Default.WindowState = this.WindowState;
            if (this.WindowState == FormWindowState.Normal)
            {
                Settings.Default.FormWidth = this.Width;
                Settings.Default.FormHeight = this.Height;
            }
            // A video frame larger than the picture box switches it from CenterImage to Zoom.
            // Nothing here switches it back.
            if (pbVideo.SizeMode == PictureBoxSizeMode.CenterImage)
            {
                if (pbVideo.Image != null)
                    if ((pbVideo.Image.Width > pbVideo.Width) || (pbVideo.Image.Height > pbVideo.Height))
                        pbVideo.SizeMode = PictureBoxSizeMode.Zoom;
            }
        }


        /// <summary>
        /// The transfer form is shown without an owner, with polling paused for as long as it is
        /// open.
        /// </summary>
        void mbtnFileTransfer_Click(object sender, EventArgs e)
        {
            StopPoll();
            FormTransfer frm = new FormTransfer();
            frm.ShowDialog();
            StartPoll();
        }

        void FormMain_Deactivate(object sender, EventArgs e)
        {
            // Sends the pan/tilt control's navigation handler a stop for both pan and tilt with
            // zero speeds whenever the form loses focus.
            ptControl1_OnNavigateChange(ptControl1, new PtNavigateEventArgs(0, Directions.None, FenriZo.PanAction.Stop, 0, FenriZo.TiltAction.Stop, 0));
        }

#region Timers

        /// <summary>
        /// Checks the status of the camera, pan/tilt and lamp drivers of the selected camera.
        /// </summary>
        void PollTimer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Polls each enabled driver of the selected station. A Poll exception is ignored, and
            // only the driver's Connected flag decides whether there is a problem. For example, an
            // enabled camera whose driver reports Connected false sets problem even if Poll did
            // not throw.
            bool problem = false;
            // Records the time at which this tick started.
            lastPollTick = DateTime.Now;

            // Poll camera
            if (selectedCam != null)
            {
                if (selectedCam.CamEnabled)
                {
                    try
                    {
                        selectedCam.CameraDriver.Poll();
                    }
                    catch { }
                    if (!selectedCam.CameraDriver.Connected)
                    {
                        problem = true;
                    }
                }
                // When one driver object serves both the camera and pan/tilt, it is polled only
                // once, through the camera branch.
                if (!object.ReferenceEquals(selectedCam.CameraDriver, selectedCam.PTDriver) && selectedCam.PTEnabled)
                {
                    try
                    {
                        selectedCam.PTDriver.Poll();
                    }
                    catch { }
                    if (!selectedCam.PTDriver.Connected)
                    {
                        problem = true;
                    }
                }
                // The lamp driver is skipped when it is the same object as either the camera or
                // the pan/tilt driver, so a shared driver is not polled twice in one tick.
                if (!object.ReferenceEquals(selectedCam.CameraDriver, selectedCam.LampDriver) && !object.ReferenceEquals(selectedCam.PTDriver, selectedCam.LampDriver) && selectedCam.LampEnabled)
                {
                    try
                    {
                        selectedCam.LampDriver.Poll();
                    }
                    catch { }
                    if (!selectedCam.LampDriver.Connected)
                    {
                        problem = true;
                    }
                }
            }
            // Only a problem changes the picture, to MessageOn, and nothing here sets it back. If
            // OnUiThread returns false, the picture is set directly on this thread instead.
            if (problem && !OnUiThread(() => btnMessage.Picture = Resources.MessageOn))
            {
                btnMessage.Picture = Resources.MessageOn;
            }
        }

        void StopPoll()
        {
            pollTimer1.Stop();
        }

        /// <summary>
        /// pollStarted records when polling last resumed. It is set after the timer starts.
        /// </summary>
        void StartPoll()
        {
            pollTimer1.Start();
            pollStarted = DateTime.Now;
        }
#endregion

#region Dispose

        /// <summary>
        /// Disposes the designer's components container, if there is one, before the base Form
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endregion

    }
}
