/*
 * Handles camera control from the form's on-screen controls and from a joystick: pan and tilt,
 * shutter, presets, zoom, focus, digital zoom, autofocus, macro focus and lamps, plus a background
 * loop that watches an active recording. Joystick axes and buttons are turned into calls to the
 * same handlers the on-screen controls use, so each path ends at the selected camera's
 * CameraDriver or PTDriver. Status polling is paused with StopPoll while motion input is active
 * and restarted with StartPoll when it ends. A SerialPortException from a driver is logged with
 * LogSerialPortException, and most other driver errors are shown in a message box. Work started
 * off the window's thread is handed back through OnUiThread.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Timers;
using System.Drawing;
using ElteTor;
using ElteTor.EventArgs;
using ElteTor.Exceptions;
using FenriZo;
using SyvezaVideoDisplay;
using MultiproductGui.Properties;
using System.Collections.Specialized;

namespace MultiproductGui
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Loops while the given display records, checking every 10 ms first for low disk space and
        /// then, if a size limit is set, for a file that has grown past it. The object parameter is
        /// cast straight to VideoDisplay, so callers must pass one.
        /// </summary>
        private void RecordMonitor(object args)
        {
            VideoDisplay vd = (VideoDisplay)args;
            // The limit is in megabytes, and 0 turns rollover off. It is cast to long before
            // scaling, so 4096 gives 4,294,967,296 bytes, a product that would not fit in a uint.
            uint maxSize = Settings.Default.MaxFileSize;
            // The drive is taken from the first character of recordFile, so the path must begin
            // with a drive letter.
            DriveInfo di = new DriveInfo(recordFile.Substring(0, 1));
            // FileInfo keeps the length it read last, so the loop calls Refresh before each size
            // check.
            FileInfo fi = new FileInfo(recordFile);
            while (vd.IsRecording)
            {
                // Stops recording once free space falls under 5% of the drive, by raising the same
                // click the capture button gets, on the window's thread. Integer math truncates:
                // 49 GB free of 1000 GB gives 4 and stops; 50 GB gives 5 and keeps going.
                if (di.AvailableFreeSpace * 100 / di.TotalSize < 5)
                {
                    OnUiThread(() => mbCapture_ButtonClick(mbCapture, new MMultiButtonClickEventArgs(0, MouseButtons.Left)));
                    break;
                }
                else if (maxSize != 0)
                {
                    try
                    {
                        // If the file does not exist yet, Length throws, and the empty catch below
                        // lets the loop try again on the next pass.
                        fi.Refresh();
                        if (fi.Length > (long)maxSize * 1024 * 1024)
                        {
                            // Builds the next file name from the record folder, the display name
                            // and a timestamp, and stores it in the shared recordFile field. The
                            // time uses dots rather than colons, which Windows does not allow in
                            // file names.
                            recordFile = Settings.Default.RecordLocation + vd.Name + "_" + DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss");
                            if (Settings.Default.RecordFileName.Length > 0)
                                recordFile += "_" + Settings.Default.RecordFileName;
                            recordFile += ".avi";
                            try
                            {
                                // The old file is closed before the new one opens, with a 100 ms
                                // pause between. The new file is recorded as MPEG-4 at the
                                // configured frame rate and a bit rate of 6,000,000.
                                vd.StopRecord();
                                Thread.Sleep(100);
                                vd.StartRecord(recordFile, Accord.Video.FFMPEG.VideoCodec.MPEG4, Settings.Default.RecordFPS, 6000000);
                                // The size check now follows the new file, not the one just
                                // closed.
                                fi = new FileInfo(recordFile);
                            }
                            catch (Exception ex)
                            {
                                // If the recording has ended here, the user is told, and the
                                // button shows it.
                                if (!vd.IsRecording)
                                    OnUiThread(() =>
                                    {
                                        // The capture icon is reset only when this display is the
                                        // one currently selected, since the button shows the
                                        // selected display's state.
                                        if (vd == selectedVid)
                                            mbCapture.Buttons[0].Icon = Properties.Resources.Record;
                                        MessageBox.Show(this, ex.Message, "Recording stopped");
                                    });
                            }
                        }
                    }
                    catch (Exception ex) { }
                }
                // The 10 ms pause keeps the loop from spinning on the disk and file queries.
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Double-click switches between Zoom and CenterImage. CenterImage is chosen only when the
        /// whole image fits, so it never crops. A 640x480 image in an 800x600 box switches, while a
        /// 1920x1080 image stays zoomed.
        /// </summary>
        private void pbVideo_DoubleClick(object sender, EventArgs e)
        {
            if (pbVideo.SizeMode == PictureBoxSizeMode.Zoom)
            {
                if (pbVideo.Image!= null && pbVideo.Image.Width <= pbVideo.Width && pbVideo.Image.Height <= pbVideo.Height)
                    pbVideo.SizeMode = PictureBoxSizeMode.CenterImage;
            }
            else
                pbVideo.SizeMode = PictureBoxSizeMode.Zoom;
        }

        #region Pan Tilt

        /// <summary>
        /// Status polling is paused for as long as the pan-tilt pad is held.
        /// </summary>
        private void ptControl1_OnMouseDown(object sender, MouseEventArgs e)
        {
            StopPoll();
        }

        /// <summary>
        /// Releasing the pad restarts the polling paused on mouse down.
        /// </summary>
        private void ptControl1_OnMouseUp(object sender, MouseEventArgs e)
        {
            StartPoll();
        }


        #endregion

        #region Shutter
        /// <summary>
        /// Button 0 sends a full shutter press. When the driver accepts it, button 1's toggle is
        /// released, so the half-press indicator is cleared. Button 1 is handled in the else
        /// branch.
        /// </summary>
        private void mbShutter_ButtonClick(object sender, MMultiButtonClickEventArgs e)
        {
            if (selectedCam != null)
            {
                if (e.ButtonIndex == 0)
                {
                    try
                    {
                        if (selectedCam.CameraDriver.ShutterPress(ShutterAction.FullPress))
                        {
                            mbShutter.Buttons[1].ToggleDown = false;
                        }
                    }
                    catch (SerialPortException ex)
                    {
                        LogSerialPortException(selectedCam.CameraDriver, ex);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, "Shutter Error");
                    }
                }
                else
                {
                    try
                    {
                        // Button 1 toggles, and has already flipped: pressed down, it half-presses;
                        // popped up, it releases. If the driver refuses, the toggle is set to show
                        // the half press unless the press was a release.
                        ShutterAction action = mbShutter.Buttons[1].ToggleDown ? ShutterAction.HalfPress : ShutterAction.Release;
                        if (!selectedCam.CameraDriver.ShutterPress(action))
                        {
                            mbShutter.Buttons[1].ToggleDown = action != ShutterAction.Release;
                        }
                    }
                    catch (SerialPortException ex)
                    {
                        LogSerialPortException(selectedCam.CameraDriver, ex);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, "Shutter Error");
                    }
                }
            }
        }
        #endregion

        #region pan tilt
        /// <summary>
        /// Turns the control's pan and tilt directions into driver directions and applies each
        /// camera's inversion flags. With PanInverted set, Left is sent as Right. Any value other
        /// than Left/Right or Up/Down stays Stop, and speeds pass through unchanged. Cameras whose
        /// PTDriver is exactly BasicDriver get no command.
        /// </summary>
        private void ptControl1_OnNavigateChange(object sender, PtNavigateEventArgs e)
        {
            if (selectedCam != null && selectedCam.PTDriver.GetType() != typeof(ElteTor.BasicDriver))
            {
                ElteTor.PanAction panAction = ElteTor.PanAction.Stop;
                ElteTor.TiltAction tiltAction = ElteTor.TiltAction.Stop;
                switch (e.PanAction)
                {
                    case FenriZo.PanAction.Left:
                        panAction = selectedCam.PanInverted ? ElteTor.PanAction.Right : ElteTor.PanAction.Left;
                        break;
                    case FenriZo.PanAction.Right:
                        panAction = selectedCam.PanInverted ? ElteTor.PanAction.Left : ElteTor.PanAction.Right;
                        break;
                }
                switch (e.TiltAction)
                {
                    case FenriZo.TiltAction.Down:
                        tiltAction = selectedCam.TiltInverted ? ElteTor.TiltAction.Up : ElteTor.TiltAction.Down;
                        break;
                    case FenriZo.TiltAction.Up:
                        tiltAction = selectedCam.TiltInverted ? ElteTor.TiltAction.Down : ElteTor.TiltAction.Up;
                        break;
                }

                try
                {
                    selectedCam.PTDriver.PanTilt(panAction, e.PanSpeed, tiltAction, e.TiltSpeed);
                }
                catch (SerialPortException ex)
                {
                    LogSerialPortException(selectedCam.PTDriver, ex);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                
            }
        }
        #endregion

        #region joystick
        
        
        
        /// <summary>
        /// Turns joystick positions into pan/tilt, zoom or focus commands. Positions within 5 of
        /// centre count as neutral, and joystickXPos, joystickYPos and joystickZPos hold the last
        /// position acted on, so small jitter sends nothing.
        /// </summary>
        private void joystick_PositionChanged(object sender, JoystickNavigateEventArgs e)
        {
            const int neutralSpot = 5;
            // Any axis leaving the dead zone pauses polling, even when no command follows.
            if (pollTimer1.Enabled && (Math.Abs(e.X_Pos) > neutralSpot || Math.Abs(e.Y_Pos) > neutralSpot || Math.Abs(e.Z_Pos) > neutralSpot))
            {
                StopPoll();
            }

            // A new pan/tilt command is sent only when X or Y has moved more than 5 from the last
            // sent value. X going from 20 to 24 sends nothing, while 20 to 26 sends one.
            if (Math.Abs(e.X_Pos - joystickXPos) > neutralSpot || Math.Abs(e.Y_Pos - joystickYPos) > neutralSpot)
            {
                StopPoll();
                joystickXPos = e.X_Pos;
                joystickYPos = e.Y_Pos;

                FenriZo.PanAction pan = FenriZo.PanAction.Stop;
                FenriZo.TiltAction tilt = FenriZo.TiltAction.Stop;
                // Speed is the size of the deflection, so X = -40 pans Left at speed 40. An axis
                // within ±5 gets Stop even if its speed is not zero.
                int panSpeed = Math.Abs(e.X_Pos), tiltSpeed = Math.Abs(e.Y_Pos);
                if (e.X_Pos > neutralSpot)
                {
                    pan = FenriZo.PanAction.Right;
                }
                else if (e.X_Pos < 0 - neutralSpot)
                {
                    pan = FenriZo.PanAction.Left;
                }
                if (e.Y_Pos > neutralSpot)
                {
                    tilt = FenriZo.TiltAction.Up;
                }
                else if (e.Y_Pos < 0 - neutralSpot)
                {
                    tilt = FenriZo.TiltAction.Down;
                }
                ptControl1_OnNavigateChange(ptControl1, new PtNavigateEventArgs(0,Directions.None, pan, panSpeed, tilt, tiltSpeed));
            }
            else if (e.X_Pos < neutralSpot && joystickXPos > neutralSpot && e.Y_Pos < neutralSpot && joystickYPos > neutralSpot)
            {
                FenriZo.PanAction pan = FenriZo.PanAction.Stop;
                FenriZo.TiltAction tilt = FenriZo.TiltAction.Stop;
                int panSpeed = 0, tiltSpeed = 0;
                ptControl1_OnNavigateChange(ptControl1, new PtNavigateEventArgs(0, Directions.None, pan, panSpeed, tilt, tiltSpeed));
            }

            // Z needs a change of more than 6 to act. Zero releases the control, a positive value
            // presses plus (Tele or Far), and a negative value presses minus with its absolute
            // value as the speed. Focus responds only while its side buttons are active, which is
            // when autofocus is off.
            if (Math.Abs(e.Z_Pos - joystickZPos) > neutralSpot+1)
            {
                if (Settings.Default.JsZAxis == StaticValues.Zoom && pmbZoom.Visible)
                {
                    if (e.Z_Pos == 0)
                    {
                        pmbZoom_MouseUp(pmbZoom, new MouseEventArgs(MouseButtons.Left,1,0,0,0));
                    }
                    else
                    {
                        if (e.Z_Pos > 0)
                        {
                            pmbZoom_ButtonDown(pmbZoom, new MPlusMinusSliderEventArgs(MPlusMinusSlider.ClickedButton.Right, e.Z_Pos, MouseButtons.Left));
                        }
                        else
                        {
                            pmbZoom_ButtonDown(pmbZoom, new MPlusMinusSliderEventArgs(MPlusMinusSlider.ClickedButton.Left,Math.Abs(e.Z_Pos),MouseButtons.Left));
                        }
                    }
                }
                else if (Settings.Default.JsZAxis == StaticValues.Focus && pmbFocus.Visible && pmbFocus.SideButtonsActive)
                {
                    if (e.Z_Pos == 0)
                    {
                        pmbFocus_MouseUp(pmbFocus, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    }
                    else
                    {
                        if (e.Z_Pos > 0)
                        {
                            pmbFocus_ButtonDown(pmbFocus, new MPlusMinusSliderEventArgs(MPlusMinusSlider.ClickedButton.Right, e.Z_Pos, MouseButtons.Left));
                        }
                        else
                        {
                            pmbFocus_ButtonDown(pmbFocus, new MPlusMinusSliderEventArgs(MPlusMinusSlider.ClickedButton.Left, Math.Abs(e.Z_Pos), MouseButtons.Left));
                        }
                    }
                }
                // Z is recorded only when a change was acted on, so later moves are measured from
                // that point.
                joystickZPos = e.Z_Pos;
            }

            // Polling resumes once every axis is back inside the dead zone.
            if (!pollTimer1.Enabled && (Math.Abs(e.X_Pos) < neutralSpot && Math.Abs(e.Y_Pos) < neutralSpot && Math.Abs(e.Z_Pos) < neutralSpot))
            {
                StartPoll();
            }
        }

        /// <summary>
        /// Keeps the latest positions of sliders 1 and 2. joystick_ButtonDown reads them as zoom
        /// and focus speeds. Other slider indexes are ignored.
        /// </summary>
        private void joystick_OnSliderChange(object sender, JoystickSliderEventArgs e)
        {
            if(e.Index == 1 && !(e.Position == joystickSlider1Pos))
            {
                joystickSlider1Pos = e.Position;
            }
            if (e.Index == 2 && !(e.Position == joystickSlider2Pos))
            {
                joystickSlider2Pos = e.Position;
            }
        }

        /// <summary>
        /// Looks up the command for this button index in JsButtonCommands, using an empty string
        /// when there is none. A camera-station command selects that entry in cmboSelect.
        /// Otherwise, with a camera selected, the command can go to a preset, zoom, focus,
        /// autofocus or a lamp.
        /// </summary>
        private void joystick_ButtonDown(object sender, JoystickButtonEventArgs e)
        {
            string btnCommand;
            int index = e.Index;
            StringCollection jsButtonCommandList = Settings.Default.JsButtonCommands;
            if (jsButtonCommandList.Count > index)
            {
                btnCommand = Settings.Default.JsButtonCommands[index];
            }
            else
            {
                btnCommand = string.Empty;
            }
            if (StaticValues.CameraStations.ContainsValue(btnCommand))
            {
                // Single needs exactly one station with this command, and ContainsValue has
                // already ensured there is at least one.
                int selectIndex = StaticValues.CameraStations.Single(v => v.Value == btnCommand).Key;
                cmboSelect.SelectedIndex = selectIndex;
            }
            else if (selectedCam != null)
            {
                // Speeds default to 100. The position of FocusSpeed or ZoomSpeed in
                // JsSliderCommands picks its slider: 0 means slider 1 and 1 means slider 2. With
                // the list [ZoomSpeed, FocusSpeed], zoom follows slider 1 and focus follows slider
                // 2.
                int focusSpeed = 100, zoomSpeed = 100;
                int speedIndex = Settings.Default.JsSliderCommands.IndexOf(StaticValues.FocusSpeed);
                if (speedIndex == 0)
                {
                    focusSpeed = joystickSlider1Pos;
                }
                else if (speedIndex == 1)
                {
                    focusSpeed = joystickSlider2Pos;
                }
                speedIndex = Settings.Default.JsSliderCommands.IndexOf(StaticValues.ZoomSpeed);
                if (speedIndex == 0)
                {
                    zoomSpeed = joystickSlider1Pos;
                }
                else if (speedIndex == 1)
                {
                    zoomSpeed = joystickSlider2Pos;
                }
                if (btnCommand.Length > 0)
                {
                    if (StaticValues.Presets.ContainsValue(btnCommand))
                    {
                        int presetIndex = StaticValues.Presets.Single(v => v.Value == btnCommand).Key;
                        // Preset keys start at 1, so key 1 maps to presetButtons[0].
                        // btnPreset_Click finds the preset number by comparing its sender with
                        // btnPreset1 to btnPreset8.
                        btnPreset_Click(presetButtons[presetIndex-1], new EventArgs());
                    }
                    else if (selectedCam.CamEnabled)
                    {
                        if (btnCommand == StaticValues.ZoomWide && pmbZoom.Visible)
                        {
                            pmbZoom_ButtonDown(pmbZoom, new MPlusMinusSliderEventArgs(MPlusMinusSlider.ClickedButton.Left, zoomSpeed, MouseButtons.Left));
                        }
                        else if (btnCommand == StaticValues.ZoomTele && pmbZoom.Visible)
                        {
                            pmbZoom_ButtonDown(pmbZoom, new MPlusMinusSliderEventArgs(MPlusMinusSlider.ClickedButton.Right, zoomSpeed, MouseButtons.Left));
                        }
                        else if (btnCommand == StaticValues.FocusNear && !selectedCam.Autofocus && pmbFocus.Visible)
                        {
                            pmbFocus_ButtonDown(pmbFocus, new MPlusMinusSliderEventArgs(MPlusMinusSlider.ClickedButton.Left, focusSpeed, MouseButtons.Left));
                        }
                        else if (btnCommand == StaticValues.FocusFar && !selectedCam.Autofocus && pmbFocus.Visible)
                        {
                            pmbFocus_ButtonDown(pmbFocus, new MPlusMinusSliderEventArgs(MPlusMinusSlider.ClickedButton.Right, focusSpeed, MouseButtons.Left));
                        }
                        else if (btnCommand == StaticValues.AutoFocus)
                        {
                            // A throwaway checkbox carries the toggled value into the handler. The
                            // handler reads Checked from its sender, and any flip back on failure
                            // touches only this unseen box.
                            CheckBox check = new CheckBox();
                            check.Checked = !selectedCam.Autofocus;
                            chkAutoFocus_CheckedChanged(check, new EventArgs());
                        }
                    }
                    // The lamp check sits outside the CamEnabled branch, so the lamp button works
                    // whatever CamEnabled is.
                    if (selectedCam.LampEnabled)
                    {
                        if (btnCommand == StaticValues.Lamp)
                        {
                            // Scans from the end, so only the last lamp control in dynamicControls
                            // is toggled.
                            for (int i = dynamicControls.Count - 1; i >= 0; i--)
                            {
                                if (dynamicControls[i].GetType() == typeof(LampButton))
                                {
                                    mbtnLamp_Click(dynamicControls[i], new EventArgs());
                                    break;
                                }
                                else if (dynamicControls[i].GetType() == typeof(LampPlusMinusButton))
                                {
                                    pmbLamp_ButtonClick(dynamicControls[i], 
                                        new MPlusMinusButtonClickEventArgs(MPlusMinusButton.ClickedButton.Middle, MouseButtons.Left));
                                    break;
                                }
                            }
                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops the zoom or focus that the matching button-down started, for cameras whose
        /// CameraDriver is not exactly BasicDriver. Focus stops are skipped while autofocus is on,
        /// because the button-down sent no focus command then.
        /// </summary>
        private void joystick_ButtonUp(object sender, JoystickButtonEventArgs e)
        {
            if (selectedCam != null && selectedCam.CameraDriver.GetType() != typeof(ElteTor.BasicDriver))
            {
                string btnCommand;
                int index = e.Index;
                StringCollection jsButtonCommandList = Settings.Default.JsButtonCommands;

                if (jsButtonCommandList.Count > index)
                    btnCommand = Settings.Default.JsButtonCommands[index]; else btnCommand = string.Empty;
                if (btnCommand.Length > 0)
                {
                    if (btnCommand == StaticValues.ZoomWide)
                        pmbZoom_MouseUp(pmbZoom, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    else if (btnCommand == StaticValues.ZoomTele)
                        pmbZoom_MouseUp(pmbZoom, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    else if (btnCommand == StaticValues.FocusNear && !selectedCam.Autofocus)
                        pmbFocus_MouseUp(pmbFocus, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    else if (btnCommand == StaticValues.FocusFar && !selectedCam.Autofocus)
                        pmbFocus_MouseUp(pmbFocus, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                }
            }
        }

        #endregion

        #region preset
        /// <summary>
        /// Sends an absolute position built from the two numeric boxes, each cast to short. Any
        /// error other than a serial-port one is reported as not implemented.
        /// </summary>
        private void btnGoTo_Click(object sender, EventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    selectedCam.PTDriver.GoToPosition(new PTStatus((short)nudGoToX.Value, (short)nudGoToY.Value));
                }
                catch (SerialPortException ex)
                {
                    LogSerialPortException(selectedCam.PTDriver, ex);
                }
                catch
                {
                    MessageBox.Show(this, "Function not implemented", "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
        }

        /// <summary>
        /// Works out the preset number from which button was clicked, leaving 0 for any other
        /// sender. In Set mode it stores the current position and switches the radio back to GoTo,
        /// so the next click recalls rather than overwrites. In GoTo mode it moves to the stored
        /// position.
        /// </summary>
        private void btnPreset_Click(object sender, EventArgs e)
        {
            int index = 0;
            if (sender == btnPreset1)
                index = 1;
            else if (sender == btnPreset2)
                index = 2;
            else if (sender == btnPreset3)
                index = 3;
            else if (sender == btnPreset4)
                index = 4;
            else if (sender == btnPreset5)
                index = 5;
            else if (sender == btnPreset6)
                index = 6;
            else if (sender == btnPreset7)
                index = 7;
            else if (sender == btnPreset8)
                index = 8;
            if (radSet.Checked)
            {
                try
                {
                    selectedCam.PTDriver.SetPresetLocation(index);
                    radGoTo.Checked = true;
                }
                catch (SerialPortException ex)
                {
                    LogSerialPortException(selectedCam.PTDriver, ex);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Set preset Error");
                }
            }
            else
            {
                try
                {
                    selectedCam.PTDriver.GoToPresetLocation(index);
                }
                catch (SerialPortException ex)
                {
                    LogSerialPortException(selectedCam.PTDriver, ex);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Go to preset Error");
                }
            }
            
        }
        #endregion

        #region Manual Zoom
        /// <summary>
        /// A right click with a speed under 100, on a camera that supports digital zoom, opens a
        /// popup under the zoom control with a checkbox bound to chkDigitalZoom_CheckedChanged.
        /// </summary>
        private void pmbZoom2_ButtonClick(object sender, MPlusMinusSliderEventArgs e)
        {
            if (e.MouseButton == MouseButtons.Right && e.Speed < 100
                && selectedCam != null && selectedCam.CameraDriver.AvailableFeatures.DigitalZoomSupported)
            {
                if (selectedCam != null)
                {
                    CheckBox check = new CheckBox();
                    check.Text = "Digital Zoom Enabled";
                    check.MinimumSize = new Size(pmbZoom.Width - pmbZoom.Margin.Left - pmbZoom.Margin.Right - 100, 50);
                    check.Padding = new Padding(20, 10, 0, 10);
                    check.Font = new Font(pmbZoom.Font, FontStyle.Bold);
                    check.Checked = selectedCam.DigitalZoom;
                    check.CheckedChanged += new EventHandler(chkDigitalZoom_CheckedChanged);
                    popup = new PopupWindow(sender, check);
                    popup.Width = pmbZoom.Width - 10;
                    popup.Height = 20;
                    // The popup is placed 50 px in from the control's left margin at its bottom
                    // edge, in screen coordinates.
                    Point location = pmbZoom.PointToScreen(new Point(pmbZoom.Margin.Left + 50, pmbZoom.Height - pmbZoom.Margin.Bottom));
                    popup.Show(location);

                    pmbZoom.Cursor = Cursors.Default;
                }
            }
        }
        
        /// <summary>
        /// Asks the driver to switch digital zoom to the box's new state. On success it stores the
        /// state and updates the label. On refusal or an exception it flips the box back, which
        /// raises this event again, and dzChanging makes that nested call return without sending
        /// another command.
        /// </summary>
        private void chkDigitalZoom_CheckedChanged(object sender, EventArgs e)
        {
            if (!dzChanging)
            {
                CheckBox cb = (CheckBox)sender;
                dzChanging = true;
                if (selectedCam != null)
                {
                    try
                    {
                        if (selectedCam.CameraDriver.DigitalZoomOn(cb.Checked))
                        {
                            selectedCam.DigitalZoom = cb.Checked;
                            lblDigitalZoom.Text = selectedCam.DigitalZoom ? DigitalZoomOn : DigitalZoomOff;
                        }
                        else
                            cb.Checked = !cb.Checked;
                    }
                    catch
                    {
                        cb.Checked = !cb.Checked;
                    }
                }
                dzChanging = false;
            }
        }

        private void pmbZoom_ButtonDown(object sender, MPlusMinusSliderEventArgs e)
        {
            ZoomAction action = ZoomAction.Stop;
            // Only a left button drives zoom, and a Middle click leaves the action as Stop, so no
            // command is sent.
            if (selectedCam != null && e.MouseButton == MouseButtons.Left)
            {
                // Plus (Right) zooms Tele and minus (Left) zooms Wide, at the speed the control
                // reports.
                if (e.ClickedButton == MPlusMinusSlider.ClickedButton.Right)
                {
                    action = ZoomAction.Tele;
                }
                else if (e.ClickedButton == MPlusMinusSlider.ClickedButton.Left)
                {
                    action = ZoomAction.Wide;
                }
                try
                {
                    if (action != ZoomAction.Stop)
                        selectedCam.CameraDriver.Zoom(action, e.Speed);
                }
                catch (SerialPortException ex)
                {
                    LogSerialPortException(selectedCam.CameraDriver, ex);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
        }

        /// <summary>
        /// Sends a zoom stop on left-button release. Joystick handlers call this with a made-up
        /// left-button MouseEventArgs.
        /// </summary>
        private void pmbZoom_MouseUp(object sender, MouseEventArgs e)
        {
            if (selectedCam != null && e.Button == MouseButtons.Left)
            {
                try
                {
                    // Zoom with Stop and speed 0 stops an ongoing zoom.
                    selectedCam.CameraDriver.Zoom(ZoomAction.Stop, 0);
                }
                catch (SerialPortException ex)
                {
                    LogSerialPortException(selectedCam.CameraDriver, ex);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

        #region Manual Focus
        /// <summary>
        /// A right click with a speed under 100 builds a popup panel with one checkbox for each
        /// focus feature the camera supports. The boxes are stacked from y = 10 with a 5 px gap, so
        /// currentY grows past 10 only if a box was added, and no popup opens otherwise. With two
        /// 24 px boxes, they sit at 10 and 39, and the panel's minimum height is 68.
        /// </summary>
        private void pmbFocus_ButtonClick(object sender, MPlusMinusSliderEventArgs e)
        {
            if (selectedCam != null)
            {
                if (e.MouseButton == MouseButtons.Right && e.Speed < 100)
                {
                    Panel controlContainer = new Panel();
                    int currentY = 10, xPosition = 10;
                    if (selectedCam.CameraDriver.AvailableFeatures.AutofocusSupported)
                    {
                        CheckBox check = new CheckBox();
                        check.AutoSize = true;
                        check.Text = "Auto Focus On"; 
                        check.Font = new Font(pmbFocus.Font, FontStyle.Bold);
                        check.Checked = selectedCam.Autofocus;
                        check.CheckedChanged += new EventHandler(chkAutoFocus_CheckedChanged);
                        check.Location = new Point(xPosition, currentY);
                        currentY += check.Height + 5;
                        controlContainer.Controls.Add(check);
                    }

                    if (selectedCam.CameraDriver.AvailableFeatures.MacroFocusSupported)
                    {
                        CheckBox check = new CheckBox();
                        check.AutoSize = true;
                        check.Text = "Macro Focus On";
                        check.Font = new Font(pmbFocus.Font, FontStyle.Bold);
                        check.Checked = selectedCam.MacroFocus;
                        check.CheckedChanged += new EventHandler(chkMacroFocus_CheckedChanged);
                        check.Location = new Point(xPosition, currentY);
                        currentY += check.Height + 5;
                        controlContainer.Controls.Add(check);
                    }

                    if(currentY > 10)
                    {
                        controlContainer.MinimumSize = new Size(pmbFocus.Width - pmbFocus.Margin.Left - pmbFocus.Margin.Right - 100, currentY);
                        popup = new PopupWindow(sender, controlContainer);
                        popup.Height = 20;
                        Point location = pmbFocus.PointToScreen(new Point(pmbFocus.Margin.Left + 50, pmbFocus.Height - pmbFocus.Margin.Bottom));
                        popup.Show(location);

                        pmbFocus.Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Works like the digital-zoom handler, with afChanging guarding against the flip back. On
        /// success it also disables the focus side buttons and slider while autofocus is on, so
        /// manual focus and autofocus are not used together.
        /// </summary>
        private void chkAutoFocus_CheckedChanged(object sender, EventArgs e)
        {
            if (!afChanging)
            {
                CheckBox cb = (CheckBox)sender;
                afChanging = true;
                if (selectedCam != null)
                {
                    try
                    {
                        if (selectedCam.CameraDriver.AutofocusOn(cb.Checked))
                        {
                            selectedCam.Autofocus = cb.Checked;
                            lblAutoFocus.Text = selectedCam.Autofocus ? AutoFocusOn : AutoFocusOff;
                            pmbFocus.SideButtonsActive = !selectedCam.Autofocus;
                            pmbFocus.SliderActive = !selectedCam.Autofocus;
                        }
                        else
                            cb.Checked = !cb.Checked;
                    }
                    catch
                    {
                        cb.Checked = !cb.Checked;
                    }
                }
                afChanging = false;
            }
        }

        /// <summary>
        /// Shares afChanging with the autofocus handler, so while either one is running the other
        /// returns at once. On success it stores MacroFocus and refreshes the autofocus label from
        /// the camera's current Autofocus value.
        /// </summary>
        private void chkMacroFocus_CheckedChanged(object sender, EventArgs e)
        {
            if (!afChanging)
            {
                CheckBox cb = (CheckBox)sender;
                afChanging = true;
                if (selectedCam != null)
                {
                    try
                    {
                        if (selectedCam.CameraDriver.MacroFocusOn(cb.Checked))
                        {
                            selectedCam.MacroFocus = cb.Checked;
                            lblAutoFocus.Text = selectedCam.Autofocus ? AutoFocusOn : AutoFocusOff;
                        }
                        else
                            cb.Checked = !cb.Checked;
                    }
                    catch
                    {
                        cb.Checked = !cb.Checked;
                    }
                }
                afChanging = false;
            }
        }

        /// <summary>
        /// Sends Near or Far at the reported speed for a left-button press on minus or plus. Middle
        /// or non-left presses send nothing.
        /// </summary>
        private void pmbFocus_ButtonDown(object sender, MPlusMinusSliderEventArgs e)
        {
            FocusAction action = FocusAction.Stop;
            if (selectedCam != null && e.ClickedButton != MPlusMinusSlider.ClickedButton.Middle && e.MouseButton == MouseButtons.Left)
            {
                if (e.ClickedButton == MPlusMinusSlider.ClickedButton.Right)
                {
                    // Plus maps to Far and Minus maps to Near.
                    action = FocusAction.Far;
                }
                else if (e.ClickedButton == MPlusMinusSlider.ClickedButton.Left)
                {
                    action = FocusAction.Near;
                }
                try
                {
                    if (action != FocusAction.Stop)
                        selectedCam.CameraDriver.Focus(action, e.Speed);
                }
                catch (SerialPortException ex)
                {
                    LogSerialPortException(selectedCam.CameraDriver, ex);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
        }
        
        /// <summary>
        /// Sends a focus stop on left-button release, only while autofocus is off. Any error other
        /// than a serial-port one is reported as not implemented.
        /// </summary>
        private void pmbFocus_MouseUp(object sender, MouseEventArgs e)
        {
            if (selectedCam != null && !selectedCam.Autofocus && e.Button == MouseButtons.Left)
            {
                try
                {
                    selectedCam.CameraDriver.Focus(FocusAction.Stop, 0);
                }
                catch (SerialPortException ex)
                {
                    LogSerialPortException(selectedCam.CameraDriver, ex);
                }
                catch (Exception)
                {
                    MessageBox.Show(this, "Function not implemented", "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

        #region Lamp buttons
        /// <summary>
        /// Updates the lamp control whose position in dynamicControls equals the event's lamp
        /// index. An index out of range matches nothing.
        /// </summary>
        private void LampDriver_LampStatusChanged(object sender, LampStatusEventArgs e)
        {
            // When OnUiThread takes the call, this invocation returns and the work is done by the
            // re-entered call, so the controls are touched only from that call.
            if (OnUiThread(() => LampDriver_LampStatusChanged(sender, e))) return;
            // A plus-minus lamp shows the brightness number and enables its side buttons above
            // zero. A simple lamp button shows on or off. Zero brightness shows the off label on
            // both.
            Control c = dynamicControls.Count > e.LampIndex ? dynamicControls[e.LampIndex] : null;
            if (c is LampPlusMinusButton)
            {
                ((LampPlusMinusButton)c).SideButtonsActive = e.Brightness > 0;
                ((DynamicControlBase)c).Status = e.Brightness > 0 ? e.Brightness.ToString() : LabelOff;
            }
            else if (c is LampButton)
            {
                ((DynamicControlBase)c).Status = e.Brightness > 0 ? LabelOn : LabelOff;
            }
        }
        #endregion
    }
}
