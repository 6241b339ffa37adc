/*
 * Adapts the main window to the selected station's drivers and shows its live video.
 * SetVisibleFeatures first removes the lamp and secondary buttons built for the previous station,
 * which are tracked in dynamicControls. It then shows or hides the fixed controls from each
 * driver's AvailableFeatures, builds new buttons, and reads the pan-tilt position once; SelectTabs
 * afterwards keeps only tabs that hold a visible non-label control. SetStatus polls the camera,
 * pan-tilt and lamp drivers, reusing one result where two roles share a driver object, and indexes
 * dynamicControls by lamp position. Video frames are copied onto the UI thread, a timer restarted
 * by each frame reports a lost feed, and the capture buttons record video or save the shown frame.
 */
#region using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Accord.Video.FFMPEG;
using FenriZo;
using SyvezaVideoDisplay;
using ElteTor;
using ElteTor.EventArgs;
using ElteTor.Exceptions;
using MultiproductGui.Properties;
using EventArgs = System.EventArgs;

#endregion

namespace MultiproductGui
{
    /// <summary>
    /// Main window for the Multiproduct GUI application
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// Sets visibility of GUI elements based on the selected camera driver's capabilities
        /// </summary>
        private void SetVisibleFeatures()
        {
            string[] displayOptions;
            // The owning tab page is found by search, and break stops at the first page that holds
            // the control; only pages currently in tabControl1 are searched.
            foreach (Control ctl in dynamicControls)
            {
                foreach (TabPage tp in tabControl1.TabPages)
                {
                    if (tp.Contains(ctl))
                    {
                        tp.Controls.Remove(ctl);
                        break;
                    }
                }
            }
            // After the clear, the list holds only controls built below for the current station,
            // and SetStatus depends on their order.
            dynamicControls.Clear();

            // Capture Snapshot
            mbCapture.Visible = selectedCam.CaptureDevice.DeviceName.ToLower(CultureInfo.CurrentCulture) != "none";

            mbShutter.Visible = selectedCam.CameraDriver.AvailableFeatures.StillsModeSupported;

            // Pan Tilt
            if (selectedCam.PTDriver.AvailableFeatures.PanAndTiltSupported)
            {
                gbPtz.Visible = true;
                // The Directions value cast to int is the number of arrows the control draws, and
                // it also decides whether tilt widgets show further down.
                ptControl1.DirectionCount = (int) selectedCam.PTDriver.AvailableFeatures.Directions;
                // Worked cases: with 8 directions and PtLowPower set, the control drops to 4
                // arrows and the joystick goes low power. With exactly 4 directions the joystick
                // is low power regardless of PtLowPower. With 2 directions, or 8 without
                // PtLowPower, LowPower is cleared.
                if (ptControl1.DirectionCount > 4 && selectedCam.PtLowPower)
                {
                    ptControl1.DirectionCount = 4;
                    joystick.LowPower = true;
                }
                else if (ptControl1.DirectionCount == 4)
                {
                    joystick.LowPower = true;
                }
                else
                {
                    joystick.LowPower = false;
                }
                // Invalidate makes the control repaint with the new arrow count.
                ptControl1.Invalidate();
                gbPtz.Text = selectedCam.PTDriver.PanAlias;
                // In Windows Forms text, "&&" shows as one ampersand, while a single "&" would
                // mark a mnemonic. A pan-only unit (2 directions) gets just the pan alias as its
                // title.
                if(ptControl1.DirectionCount > 2) gbPtz.Text += @" && " + selectedCam.PTDriver.TiltAlias;
                pnlLocation.Visible = true;
                lblStatusPan.Text = selectedCam.PTDriver.PanAlias;
                lblStatusTilt.Text = selectedCam.PTDriver.TiltAlias;
                // The tilt readouts show only for more than 2 directions, so a pan-only unit hides
                // them.
                lblTilt.Visible = ptControl1.DirectionCount > 2;
                lblStatusTilt.Visible = ptControl1.DirectionCount > 2;

                gbGoTo.Visible = selectedCam.PTDriver.AvailableFeatures.GoToSupported;
                if (selectedCam.PTDriver.AvailableFeatures.GoToSupported)
                {
                    lblGoToPan.Text = selectedCam.PTDriver.PanAlias;
                    lblGoToTilt.Text = selectedCam.PTDriver.TiltAlias;
                    // Maximum is set before Minimum, and both before Value, so that Value falls
                    // inside the new range; Value outside Minimum..Maximum throws
                    // ArgumentOutOfRangeException, so a default outside the range (the text
                    // cameras leave theirs at 0) is kept within it.
                    nudGoToX.Maximum = selectedCam.PTDriver.MaxPan;
                    nudGoToX.Minimum = selectedCam.PTDriver.MinPan;
                    // Worked example: with MinPan 10 and MaxPan 350, a DefaultPanGoTo of 0 gives
                    // Math.Min(350, 0) = 0, then Math.Max(10, 0) = 10. A default of 400 gives 350.
                    nudGoToX.Value = Math.Max(nudGoToX.Minimum, Math.Min(nudGoToX.Maximum, selectedCam.PTDriver.DefaultPanGoTo));
                    nudGoToY.Maximum = selectedCam.PTDriver.MaxTilt;
                    nudGoToY.Minimum = selectedCam.PTDriver.MinTilt;
                    nudGoToY.Value = Math.Max(nudGoToY.Minimum, Math.Min(nudGoToY.Maximum, selectedCam.PTDriver.DefaultTiltGoTo));
                    // The tilt box still receives its range and value above even when it is hidden
                    // for a two-direction unit.
                    nudGoToY.Visible = ptControl1.DirectionCount > 2;
                    lblGoToTilt.Visible = ptControl1.DirectionCount > 2;
                }

                gbPreSet.Visible = selectedCam.PTDriver.AvailableFeatures.PresetSupported;
                if (selectedCam.PTDriver.AvailableFeatures.PresetSupported)
                {
                    // The group is sized to hold the arrow control plus the preset group, with 12
                    // pixels of margin. For example, 150 + 60 + 12 gives 222.
                    gbPtz.Height = ptControl1.Height + gbPreSet.Height + 12;
                }
                else
                {
                    gbPtz.Height = ptControl1.Height + 12;
                }
                // With go-to support, the arrows are aligned 10 pixels right of the preset group's
                // left edge. Otherwise they are centred: a 200-wide box and a 120-wide control
                // give 100 - 60 = 40.
                int ptLeft = selectedCam.PTDriver.AvailableFeatures.GoToSupported ? gbPreSet.Left + 10 : gbPtz.Width / 2 - ptControl1.Width / 2;
                ptControl1.Location = new Point(ptLeft, 10);
            }
            else
            {
                gbPtz.Visible = false;
                pnlLocation.Visible = false;
            }
            pmbZoom.Visible = selectedCam.CameraDriver.AvailableFeatures.ZoomSupported;
            lblDigitalZoom.Visible = selectedCam.CameraDriver.AvailableFeatures.DigitalZoomSupported;
            // The zoom heading sits at 8 when the digital zoom status label is shown beneath it,
            // and at 18 when that label is hidden.
            lblZoom.Top = selectedCam.CameraDriver.AvailableFeatures.DigitalZoomSupported ? 8 : 18;

            // Focus
            pmbFocus.Visible = selectedCam.CameraDriver.AvailableFeatures.FocusSupported;
            lblAutoFocus.Visible = selectedCam.CameraDriver.AvailableFeatures.AutofocusSupported;
            // Same layout rule as zoom: the heading rises when the autofocus status label is
            // shown.
            lblFocus.Top = selectedCam.CameraDriver.AvailableFeatures.AutofocusSupported ? 8 : 18;

            // Power & Switches
            mbtnCameraPower.Visible = selectedCam.CameraDriver.AvailableFeatures.PowerSupported;
            mbtnLld.Visible = selectedCam.CameraDriver.AvailableFeatures.LongLineDriveSupported;
            mbtnVideoMode.Visible = selectedCam.CameraDriver.AvailableFeatures.VideoModeSupported;
            mbtnIrMode.Visible = selectedCam.CameraDriver.AvailableFeatures.IRModeSupported;
            mbtnWhiteBalance.Visible = selectedCam.CameraDriver.AvailableFeatures.WhiteBalanceSupported;
            mbtnDisplay.Visible = selectedCam.CameraDriver.AvailableFeatures.DisplaySupported;
            displayOptions = selectedCam.CameraDriver.AvailableFeatures.DisplayModes;
            // With no display mode list, ChangeOnClick is set and the status label hidden. The
            // heading is then centred vertically: a 50-high button and a 14-high label give 25 - 7
            // = 18. With a list, the label shows the mode and the heading sits at 9.
            if (displayOptions == null || displayOptions.Length == 0)
            {
                mbtnDisplay.ChangeOnClick = true;
                lblDisplay.Visible = false;
                lblDisplayHead.Top = mbtnDisplay.Height / 2 - lblDisplayHead.Height / 2;
            }
            else
            {
                mbtnDisplay.ChangeOnClick = false;
                lblDisplay.Visible = true;
                lblDisplayHead.Top = 9;
            }

            // Image Control
            mbtnEffect.Visible = selectedCam.CameraDriver.AvailableFeatures.PictureEffectSupported;
            pmbSharpness.Visible = selectedCam.CameraDriver.AvailableFeatures.SharpnessSupported;
            pmbIso.Visible = selectedCam.CameraDriver.AvailableFeatures.IsoSupported;
            pmbExposureComp.Visible = selectedCam.CameraDriver.AvailableFeatures.ExposureCompensationSupported;
            mbtnBacklight.Visible = selectedCam.CameraDriver.AvailableFeatures.BacklightSupported;
            mbtnExposureMode.Visible = selectedCam.CameraDriver.AvailableFeatures.ManualExposureSupported;
            // Each of the four manual exposure sliders needs both manual exposure support and its
            // own set flag.
            pmbBright.Visible = selectedCam.CameraDriver.AvailableFeatures.ManualExposureSupported && selectedCam.CameraDriver.AvailableFeatures.SetBrightSupported;
            pmbIris.Visible = selectedCam.CameraDriver.AvailableFeatures.ManualExposureSupported && selectedCam.CameraDriver.AvailableFeatures.SetIrisSupported;
            pmbShutterSpeed.Visible = selectedCam.CameraDriver.AvailableFeatures.ManualExposureSupported && selectedCam.CameraDriver.AvailableFeatures.SetShutterSupported;
            pmbGain.Visible = selectedCam.CameraDriver.AvailableFeatures.ManualExposureSupported && selectedCam.CameraDriver.AvailableFeatures.SetGainSupported;
            pmbJogCP.Visible = selectedCam.CameraDriver.AvailableFeatures.JogDialSupported;

            // Stills
            mbStillsControl.Visible = selectedCam.CameraDriver.AvailableFeatures.JumpSupported
                                   || (selectedCam.CameraDriver.AvailableFeatures.AutofocusSupported &&
                                       !selectedCam.CameraDriver.AvailableFeatures.FocusSupported);
            mbStillsControl.Buttons[0].Visible = selectedCam.CameraDriver.AvailableFeatures.JumpSupported;
            mbStillsControl.Buttons[1].Visible = selectedCam.CameraDriver.AvailableFeatures.AutofocusSupported &&
                                       !selectedCam.CameraDriver.AvailableFeatures.FocusSupported;
            // By De Morgan's law, the group shows when any of menu, function or set button is
            // supported, or delete is. Each of its four buttons then follows one of those flags.
            mbMenuCommands.Visible = !(!selectedCam.CameraDriver.AvailableFeatures.CameraMenuSupported &&
                                        !selectedCam.CameraDriver.AvailableFeatures.FunctionSupported &&
                                        !selectedCam.CameraDriver.AvailableFeatures.SetButtonSupported) ||
                                       selectedCam.CameraDriver.AvailableFeatures.DeleteSupported;
            mbMenuCommands.Buttons[0].Visible = selectedCam.CameraDriver.AvailableFeatures.CameraMenuSupported;
            mbMenuCommands.Buttons[1].Visible = selectedCam.CameraDriver.AvailableFeatures.FunctionSupported;
            mbMenuCommands.Buttons[2].Visible = selectedCam.CameraDriver.AvailableFeatures.SetButtonSupported;
            mbMenuCommands.Buttons[3].Visible = selectedCam.CameraDriver.AvailableFeatures.DeleteSupported;
            // Navigation shows with menu or function support, or with stills mode alone.
            mbMenuNavigate.Visible = !(!selectedCam.CameraDriver.AvailableFeatures.CameraMenuSupported && !selectedCam.CameraDriver.AvailableFeatures.FunctionSupported)
                                        || selectedCam.CameraDriver.AvailableFeatures.StillsModeSupported;
            mbStillsFeatures.Buttons[0].Visible = selectedCam.CameraDriver.AvailableFeatures.JumpSupported;
            mbStillsFeatures.Buttons[1].Visible = selectedCam.CameraDriver.AvailableFeatures.LockSupported;
            // The group's visibility follows jump support alone, so its lock button shows only
            // when jump is also supported.
            mbStillsFeatures.Visible = selectedCam.CameraDriver.AvailableFeatures.JumpSupported;
            pmbJogStills.Visible = selectedCam.CameraDriver.AvailableFeatures.JogDialSupported;
            mbtnStillsMode.Visible = selectedCam.CameraDriver.AvailableFeatures.StillsModeSupported;
            mbtnUsb.Visible = selectedCam.CameraDriver.AvailableFeatures.UsbSupported;
            // File transfer shares the USB flag with the USB button.
            mbtnFileTransfer.Visible = selectedCam.CameraDriver.AvailableFeatures.UsbSupported;
            mbtnFlash.Visible = selectedCam.CameraDriver.AvailableFeatures.FlashSupported;
            mbtnIntervalometer.Visible = selectedCam.CameraDriver.AvailableFeatures.IntervalometerSupported;

            // Wipers
            mbtnWiper.Visible = selectedCam.CameraDriver.AvailableFeatures.WiperSupported;
            mbtnWasher.Visible = selectedCam.CameraDriver.AvailableFeatures.WasherSupported;

            // Lamps
            if ((selectedCam.LampDriver.AvailableFeatures.LampsInstalled != null) && (selectedCam.LampDriver.AvailableFeatures.LampsInstalled.Length > 0))
            {
                // Index is the lamp's position in LampsInstalled. Variable lamps get a plus-minus
                // control and the others an on/off button. Each starts at LabelOff until SetStatus
                // reads a brightness.
                int index = 0;
                foreach (Lamp lamp in selectedCam.LampDriver.AvailableFeatures.LampsInstalled)
                {
                    if (lamp.Variable)
                    {
                        LampPlusMinusButton pmbLamp = new LampPlusMinusButton {Index = index, Label = lamp.Label, Status = LabelOff};
                        pmbLamp.ButtonClick += pmbLamp_ButtonClick;
                        // Adding to dynamicControls lets the next call remove it, and lamps go in
                        // first, in install order. BringToFront puts it ahead of controls already
                        // on the page in z-order.
                        tpOther.Controls.Add(pmbLamp);
                        dynamicControls.Add(pmbLamp);
                        pmbLamp.BringToFront();
                    }
                    else
                    {
                        LampButton mbtnLamp = new LampButton {Index = index, Label = lamp.Label, Status = LabelOff};
                        mbtnLamp.Click += mbtnLamp_Click;
                        tpOther.Controls.Add(mbtnLamp);
                        dynamicControls.Add(mbtnLamp);
                        mbtnLamp.BringToFront();
                    }
                    index++;
                }
            }

            // Secondary Buttons
            DriverBase[] drivers = new DriverBase[]
            {
                selectedCam.CameraDriver, selectedCam.PTDriver, selectedCam.LampDriver
            };
            int drvIdx = 0;
            foreach (DriverBase drv in drivers)
            {
                bool skip = false;
                for (int odrv = 0; odrv < drvIdx; odrv++)
                {
                    if (drv == drivers[odrv])
                    {
                        skip = true;
                        break;
                    }
                }
                // drvIdx is advanced before the skip, so it always equals the position of drv in
                // the array.
                drvIdx++;
                if (skip) continue;

                // When SecondaryButtons is null, ?.Length yields null, and idx < null is false, so
                // no buttons are made.
                for (int idx = 0; idx < drv.AvailableFeatures.SecondaryButtons?.Length; idx++)
                {
                    MiscOnOffButton mbtnSecondary = new MiscOnOffButton {Index = idx, Label = drv.AvailableFeatures.SecondaryButtons[idx].Label, ShowStatus = false};
                    // The click goes straight to the driver's own handler; Index tells it which of
                    // its buttons was pressed.
                    mbtnSecondary.Click += drv.SecondaryButton_Click;
                    tpOther.Controls.Add(mbtnSecondary);
                    dynamicControls.Add(mbtnSecondary);
                    mbtnSecondary.BringToFront();
                }
            }

            // The tab's heading label goes to the back of the z-order, behind the buttons just
            // added.
            lblTabOther.SendToBack();

            // The position is read once so the location panel shows a value before any movement,
            // using the same handler as position change events.
            if (selectedCam.PTDriver.AvailableFeatures.PanAndTiltSupported)
            {
                try
                {
                    PTZDriver_PositionChanged(selectedCam, new PositionChangedEventArgs(selectedCam.PTDriver.GetPosition()));
                }
                catch (NotImplementedException)
                {
                    pnlLocation.Visible = false;
                }
                catch (SerialPortException ex)
                {
                    LogSerialPortException(selectedCam.PTDriver, ex);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, @"Get Position Error");
                    pnlLocation.Visible = false;
                }
            }
        }

        /// <summary>Disable tab pages that do not have any enabled features</summary>
        private void SelectTabs()
        {
            // In Windows Forms, a child's Visible reads false while its tab page is not shown.
            // Each page is therefore selected before its controls are checked. Controls whose
            // exact type is Label are ignored, since a page holding only its heading counts as
            // empty.
            List<TabPage> tabs = new List<TabPage>();
            foreach (TabPage tp in tabPages)
            {
                if (!tabControl1.TabPages.Contains(tp)) tabControl1.TabPages.Add(tp);
                tabControl1.SelectedTab = tp;
                foreach (Control ctl in tp.Controls)
                    if (ctl.Visible && ctl.GetType() != typeof(Label))
                    {
                        tabs.Add(tp);
                        break;
                    }
            }

            // All pages are removed, then the kept ones are added back in tabPages order, so pages
            // with no visible feature drop out.
            while (tabControl1.TabPages.Count > 0)
                tabControl1.TabPages.RemoveAt(0);

            foreach (TabPage tab in tabs)
                tabControl1.TabPages.Add(tab);
        }

        /// <summary>Orders controls so that they are in the proper order in the GUI</summary>
        private void orderControls()
        {
            // Each BringToFront moves that control to the top of its container's z-order. The call
            // order therefore fixes the final order, and mbtnWasher, called last, ends up
            // frontmost.
            mbCapture.BringToFront();
            mbShutter.BringToFront();
            gbPtz.BringToFront();
            pmbZoom.BringToFront();
            pmbFocus.BringToFront();
            pmbJogCP.BringToFront();
            mbStillsControl.BringToFront();
            mbtnCameraPower.BringToFront();
            mbtnLld.BringToFront();
            mbtnVideoMode.BringToFront();
            mbtnIrMode.BringToFront();
            mbtnWhiteBalance.BringToFront();
            mbtnDisplay.BringToFront();
            mbtnEffect.BringToFront();
            pmbSharpness.BringToFront();
            pmbIso.BringToFront();
            pmbExposureComp.BringToFront();
            mbtnBacklight.BringToFront();
            mbtnExposureMode.BringToFront();
            pmbBright.BringToFront();
            pmbShutterSpeed.BringToFront();
            pmbIris.BringToFront();
            pmbGain.BringToFront();
            mbtnStillsMode.BringToFront();
            mbMenuCommands.BringToFront();
            mbMenuNavigate.BringToFront();
            pmbJogStills.BringToFront();
            mbStillsFeatures.BringToFront();
            mbtnUsb.BringToFront();
            mbtnFlash.BringToFront();
            mbtnIntervalometer.BringToFront();
            mbtnWiper.BringToFront();
            mbtnWasher.BringToFront();
        }

        /// <summary>Polls devices for their status and updates the GUI to reflect it</summary>
        private void SetStatus()
        {
            // good stays true unless a driver that was polled reports itself not connected; it
            // decides the message icon at the end.
            bool good = true;
            CameraStatus cStatus = null;
            CameraStatus ptStatus = null;
            CameraStatus lStatus = null;
            // With no station selected, all polling is skipped and the icon step runs with good
            // true and a null name.
            if (selectedCam != null)
            {
                // Every path through this block leaves cStatus set: a disabled camera, a serial
                // error (logged) or any other error (shown) each gets a default CameraStatus, so
                // the field reads below have an object.
                if (selectedCam.CamEnabled)
                {
                    try
                    {
                        cStatus = selectedCam.CameraDriver.GetStatus();
                        if (!cStatus.Connected) good = false;
                    }
                    catch (SerialPortException ex)
                    {
                        LogSerialPortException(selectedCam.CameraDriver, ex);
                        cStatus = new CameraStatus();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, @"Get Camera Status Error");
                        cStatus = new CameraStatus();
                    }
                }
                else
                {
                    cStatus = new CameraStatus();
                }
                if (selectedCam.PTEnabled)
                {
                    // When pan-tilt and camera are one driver object, the camera result is reused
                    // rather than asking the device twice. With pan-tilt disabled, ptStatus stays
                    // null, which the lamp branch checks.
                    if(selectedCam.PTDriver == selectedCam.CameraDriver)
                    {
                        ptStatus = cStatus;
                    }
                    else
                    {
                        try
                        {
                            ptStatus = selectedCam.PTDriver.GetStatus();
                            if (!ptStatus.Connected) good = false;
                        }
                        catch (SerialPortException ex)
                        {
                            LogSerialPortException(selectedCam.PTDriver, ex);
                            ptStatus = new CameraStatus();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, ex.Message, @"Get Pan and Tilt Status Error");
                            ptStatus = new CameraStatus();
                        }
                    }
                }
                if (selectedCam.LampEnabled)
                {
                    // The lamp status reuses an earlier result when the lamp driver is also the
                    // camera or pan-tilt driver, which avoids a third request to the same device;
                    // with pan-tilt disabled there is no such result, so the lamp asks itself.
                    if(selectedCam.LampDriver == selectedCam.CameraDriver)
                    {
                        lStatus = cStatus;
                    }
                    else if(selectedCam.LampDriver == selectedCam.PTDriver && ptStatus != null)
                    {
                        lStatus = ptStatus;
                    }
                    else
                    {
                        try
                        {
                            lStatus = selectedCam.LampDriver.GetStatus();
                            if (!lStatus.Connected) good = false;
                        }
                        catch (SerialPortException ex)
                        {
                            LogSerialPortException(selectedCam.LampDriver, ex);
                            lStatus = new CameraStatus();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, ex.Message, @"Get Lamp Status Error");
                            lStatus = new CameraStatus();
                        }
                    }
                }
                else
                {
                    // Disabled lamps get a default status, so lStatus is set on every path as
                    // well.
                    lStatus = new CameraStatus();
                }

                //Camera
                selectedCam.Autofocus = cStatus.AutofocusOn;
                lblAutoFocus.Text = selectedCam.Autofocus ? AutoFocusOn : AutoFocusOff;
                // Manual focus buttons and slider are inactive while autofocus is on.
                pmbFocus.SideButtonsActive = !selectedCam.Autofocus;
                pmbFocus.SliderActive = !selectedCam.Autofocus;
                selectedCam.DigitalZoom = cStatus.DigitalZoomOn;
                lblDigitalZoom.Text = cStatus.DigitalZoomOn ? DigitalZoomOn : DigitalZoomOff;
                lblPowerStatus.Text = cStatus.CameraPowerOn ? LabelOn : LabelOff;
                // A list-valued readout changes only when its list exists and the index is inside
                // it. Otherwise the label keeps its previous text; for example, an LldIndex of 3
                // with two options changes nothing.
                if (selectedCam.CameraDriver.AvailableFeatures.LongLineDriveOptions != null)
                    if (cStatus.LldIndex >= 0 && selectedCam.CameraDriver.AvailableFeatures.LongLineDriveOptions.Length > cStatus.LldIndex)
                    {
                        lblLld.Text = selectedCam.CameraDriver.AvailableFeatures.LongLineDriveOptions[cStatus.LldIndex];
                    }
                lblExposureComp.Text = cStatus.ExposureCompOn ? LabelOn : LabelOff;
                lblBacklight.Text = cStatus.BacklightCompOn ? LabelOn : LabelOff;
                if (selectedCam.CameraDriver.AvailableFeatures.VideoModes != null)
                    if (cStatus.VideoModeIndex >= 0 && selectedCam.CameraDriver.AvailableFeatures.VideoModes.Length > cStatus.VideoModeIndex)
                    {
                        lblVideoMode.Text = selectedCam.CameraDriver.AvailableFeatures.VideoModes[cStatus.VideoModeIndex];
                    }
                if (selectedCam.CameraDriver.AvailableFeatures.WhiteBalanceModes != null)
                    if (cStatus.WhiteBalanceIndex >= 0 && selectedCam.CameraDriver.AvailableFeatures.WhiteBalanceModes.Length > cStatus.WhiteBalanceIndex)
                    {
                        lblWhiteBalance.Text = selectedCam.CameraDriver.AvailableFeatures.WhiteBalanceModes[cStatus.WhiteBalanceIndex];
                    }
                if (selectedCam.CameraDriver.AvailableFeatures.DisplaySupported)
                    if (selectedCam.CameraDriver.AvailableFeatures.DisplayModes == null || selectedCam.CameraDriver.AvailableFeatures.DisplayModes.Length == 0)
                    {
                        // Without a mode list, the display is treated as a switch: index 0 reads
                        // off and any other index reads on.
                        lblDisplay.Text = cStatus.DisplayIndex == 0 ? LabelOff : LabelOn;
                    }
                    else if (cStatus.DisplayIndex >= 0 && cStatus.DisplayIndex < selectedCam.CameraDriver.AvailableFeatures.DisplayModes.Length)
                    {
                        // Doubling "&" makes a label show the character instead of treating it as
                        // a mnemonic marker.
                        lblDisplay.Text = selectedCam.CameraDriver.AvailableFeatures.DisplayModes[cStatus.DisplayIndex].Replace("&", "&&");
                    }

                if (selectedCam.CameraDriver.AvailableFeatures.PictureEffects != null)
                    if (cStatus.PictureEffectIndex >= 0 && selectedCam.CameraDriver.AvailableFeatures.PictureEffects.Length > cStatus.PictureEffectIndex)
                    {
                        lblEffect.Text = selectedCam.CameraDriver.AvailableFeatures.PictureEffects[cStatus.PictureEffectIndex].Replace("&", "&&");
                    }
                if (selectedCam.CameraDriver.AvailableFeatures.IsoOptions != null)
                    if (cStatus.IsoIndex >= 0 && selectedCam.CameraDriver.AvailableFeatures.IsoOptions.Length > cStatus.IsoIndex)
                    {
                        lblIso.Text = selectedCam.CameraDriver.AvailableFeatures.IsoOptions[cStatus.IsoIndex];
                    }
                if (selectedCam.CameraDriver.AvailableFeatures.ManualExposureModes != null)
                    if (cStatus.ExposureModeIndex >= 0 && selectedCam.CameraDriver.AvailableFeatures.ManualExposureModes.Length > cStatus.ExposureModeIndex)
                    {
                        lblExposureMode.Text = selectedCam.CameraDriver.AvailableFeatures.ManualExposureModes[cStatus.ExposureModeIndex].Replace("&", "&&");
                    }
                // ExposureOption is a bit set, and each slider is enabled when its bit is present.
                // For example, Brightness | Gain enables only the brightness and gain sliders.
                pmbBright.Enabled = (cStatus.ExposureOption & ExposureOptions.Brightness) == ExposureOptions.Brightness;
                pmbShutterSpeed.Enabled = (cStatus.ExposureOption & ExposureOptions.Shutter) == ExposureOptions.Shutter;
                pmbIris.Enabled = (cStatus.ExposureOption & ExposureOptions.Iris) == ExposureOptions.Iris;
                pmbGain.Enabled = (cStatus.ExposureOption & ExposureOptions.Gain) == ExposureOptions.Gain;
                if (selectedCam.CameraDriver.AvailableFeatures.StillsModes != null)
                    if (cStatus.StillsModeIndex >= 0 && selectedCam.CameraDriver.AvailableFeatures.StillsModes.Length > cStatus.StillsModeIndex)
                    {
                        lblStillsMode.Text = selectedCam.CameraDriver.AvailableFeatures.StillsModes[cStatus.StillsModeIndex];
                    }
                lblFlash.Text = cStatus.FlashCharged ? LabelOn : LabelOff;

                // Lamps
                if ((selectedCam.LampDriver.AvailableFeatures.LampsInstalled != null) && (selectedCam.LampDriver.AvailableFeatures.LampsInstalled.Length > 0))
                {
                    // cnt is used both as the position in dynamicControls and as the lamp index
                    // into LampBrightness. The two line up because SetVisibleFeatures adds lamp
                    // controls first, in install order. Entries that are not DynamicControlBase
                    // are skipped.
                    for (int cnt = 0; cnt < dynamicControls.Count; cnt++)
                    {
                        if (typeof(DynamicControlBase).IsAssignableFrom(dynamicControls[cnt].GetType()))
                        {
                            DynamicControlBase ctl = (DynamicControlBase) dynamicControls[cnt];
                            if (lStatus.LampBrightness != null && lStatus.LampBrightness.Length > cnt)
                            {
                                // Zero brightness reads off for both kinds. A nonzero value reads
                                // on for an on/off lamp, and shows the number (for example 40 as
                                // "40") for a variable lamp.
                                if (lStatus.LampBrightness[cnt] == 0 || ctl.GetType() == typeof(LampButton))
                                {
                                    ctl.Status = lStatus.LampBrightness[cnt] == 0 ? LabelOff : LabelOn;
                                }
                                else
                                {
                                    ctl.Status = lStatus.LampBrightness[cnt].ToString(CultureInfo.CurrentCulture);
                                }
                                // The plus-minus side buttons are active only while the lamp is
                                // not off.
                                if (ctl.GetType() == typeof(LampPlusMinusButton))
                                {
                                    ((LampPlusMinusButton) ctl).SideButtonsActive = ctl.Status != LabelOff;
                                }
                            }
                            else
                            {
                                // A lamp with no reading shows off, and its side buttons are
                                // disabled.
                                ctl.Status = LabelOff;
                                if (ctl.GetType() == typeof(LampPlusMinusButton))
                                {
                                    ((LampPlusMinusButton) ctl).SideButtonsActive = false;
                                }
                            }
                        }
                    }
                }
            }

            // The alert icon shows when a polled device is disconnected or the log has an alert
            // for this station's name.
            if (good && !MultiproductGui.Data.LogsDataSet.AlertOn(logfile, selectedCam?.Name))
            {
                btnMessage.Picture = Properties.Resources.Message;
            }
            else
            {
                btnMessage.Picture = Properties.Resources.MessageOn;
            }
        }

        private void selectedVid_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            // The copy outlives the event while the call is queued, and the nested call makes its
            // own copy for the picture box. That is why the queued frame can be disposed right
            // after it.
            if (InvokeRequired)
            {
                // The source reuses its bitmap once this returns, so the window gets a copy.
                Bitmap frame = (Bitmap)eventArgs.Image.Clone();
                OnUiThread(() => { selectedVid_NewFrame(sender, new NewFrameEventArgs(frame)); frame.Dispose(); });
                return;
            }
            // A frame queued before the station changed belongs to the previous station's video.
            if (sender != selectedVid)
                return;
            // Each frame restarts the wait after which the feed counts as lost.
            frameTimer.Stop();
            frameTimer.Start();
            // The error label is cleared by the first good frame after an error or a lost-feed
            // timeout.
            if (lblVidError.Visible)
            {
                lblVidError.Visible = false;
                lblVidError.Text = string.Empty;
                lblVidError.SendToBack();
            }

            // The old picture is disposed before the new copy replaces it, so only the newest
            // frame is held. A frame whose copy throws is dropped and the previous picture stays.
            try
            {
                Bitmap newimg = (Bitmap)eventArgs.Image.Clone();
                if (pbVideo.Image != null) pbVideo.Image.Dispose();
                pbVideo.Image = newimg;
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch
            {
            }
        }

        private void selectedVid_VideoError(object sender, VideoErrorEventArgs eventArgs)
        {
            // Like NewFrame, it re-runs itself on the UI thread when raised from another thread,
            // then shows the message in place of the video.
            if (OnUiThread(() => selectedVid_VideoError(sender, eventArgs))) return;
            lblVidError.BringToFront();
            lblVidError.Visible = true;
            lblVidError.Text = eventArgs.Message;
            pbVideo.Image = null;
        }

        /// <summary>
        /// The tick arrives only if no frame restarted the timer within its interval. The lost-feed
        /// error is raised through the same path as source errors.
        /// </summary>
        private void frameTimer_Tick(object sender, EventArgs e)
        {
            selectedVid_VideoError(selectedCam, new VideoErrorEventArgs("Video Feed Lost"));
        }

        private void mbCapture_ButtonClick(object sender, MMultiButtonClickEventArgs e)
        {
            if (selectedVid == null) return;
            // Button 0 toggles recording; any other index takes a snapshot.
            if (e.ButtonIndex == 0)
            {
                //Record Video
                if (selectedVid.IsRecording)
                {
                    // When stopping, the path is cleared and recording ended first. The monitor
                    // thread then gets up to 500 ms to finish before its reference is dropped;
                    // being a background thread, it does not keep the process alive if still
                    // running.
                    recordFile = string.Empty;
                    selectedVid.StopRecord();
                    mbCapture.Buttons[0].Icon = Properties.Resources.Record;
                    if (recordMonitor != null && recordMonitor.IsAlive)
                    {
                        recordMonitor.Join(500);
                    }
                    recordMonitor = null;
                }
                else
                {
                    // An empty or missing folder falls back to My Videos, and that fallback is
                    // stored back into the settings.
                    string loc = Settings.Default.RecordLocation;
                    if (loc.Length == 0 || !Directory.Exists(loc))
                    {
                        loc = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos) + @"\";
                        Settings.Default.RecordLocation = loc;
                    }

                    // The name is built from the station name, an underscore, a "yyyy-MM-dd
                    // HH.mm.ss" timestamp (dots, since colons cannot appear in Windows file
                    // names), the optional suffix and ".avi". For example, station "North" with
                    // suffix "run" gives "North_<timestamp>_run.avi".
                    loc += selectedCam.Name + "_" + DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss");
                    if (Settings.Default.RecordFileName.Length > 0) loc += "_" + Settings.Default.RecordFileName;
                    loc += ".avi";
                    recordFile = loc;

                    try
                    {
                        const int bitrate = 6000000;
                        var fps = Settings.Default.RecordFPS;

                        // MPEG-4 is used at the configured frame rate with the bitrate constant
                        // above.
                        selectedVid.StartRecord(recordFile, VideoCodec.MPEG4, fps, bitrate);

                        mbCapture.Buttons[0].Icon = Properties.Resources.RecordStop;
                        // The monitor runs on its own thread with the video source as its state,
                        // separate from the UI thread.
                        recordMonitor = new Thread(RecordMonitor) { IsBackground = true };
                        recordMonitor.Start(selectedVid);
                    }
                    // ReSharper disable once EmptyGeneralCatchClause
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                //take snapshot
                Image img = null;
                // The loop waits up to 500 ms for a first frame, letting the window take in the
                // frames that arrive meanwhile.
                DateTime sshTimeout = DateTime.Now.AddMilliseconds(500);
                while (img == null)
                {
                    img = pbVideo.Image;
                    // The deadline is checked after reading the image, so an image present at the
                    // last try is still used. With 10 ms sleeps, that allows about 50 tries.
                    if (DateTime.Now > sshTimeout)
                    {
                        break;
                    }
                    if (img == null)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                }
                if (img != null)
                {
                    // Same folder fallback as recording, but with My Pictures. The name is built
                    // the same way with a ".jpg" extension.
                    string saveFile = Settings.Default.SnapshotLocation;
                    if (saveFile.Length == 0 || !Directory.Exists(saveFile))
                    {
                        saveFile = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + @"\";
                        Settings.Default.SnapshotLocation = saveFile;
                    }

                    saveFile += selectedCam.Name + "_" + DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss");
                    if (Settings.Default.SnapshotFileName.Length > 0) saveFile += "_" + Settings.Default.SnapshotFileName;
                    saveFile += ".jpg";
                    try
                    {
                        // Through a file stream, so the path is opened as the other files are.
                        using (var file = File.Create(saveFile))
                            img.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    catch (Exception ex)
                    {
                        // A failure to create or write the file is shown to the user, and no file
                        // name is kept.
                        MessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    MessageBox.Show(@"Couldn't take an image from the video");
                }
            }
        }
    }
}
