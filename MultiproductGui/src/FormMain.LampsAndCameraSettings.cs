/*
 * Handles the form's lamp and camera controls. Each handler reads the state shown in a label or
 * button, asks the selected camera's lamp driver or camera driver to change it, and updates the
 * display only when the driver call returns true. Driver exceptions are caught and shown in a
 * message box, so a failed call leaves the shown state as it was. Option lists share one popup
 * field. A button click builds a list box from the driver's available-features array and shows it
 * below the button, and a second click on the same button closes it. The list's selection handler
 * sends the chosen index to the driver, then disposes and clears the popup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using FenriZo;
using ElteTor;


namespace MultiproductGui
{
    public partial class FormMain : Form
    {
        #region Lamp Events

        /// <summary>
        /// Handler for + - buttons next to the lamps
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pmbLamp_ButtonClick(object sender, MPlusMinusButtonClickEventArgs e)
        {
            // The handler acts only when the sender's runtime type is exactly LampPlusMinusButton;
            // a subclass or any other control makes it return without touching a lamp.
            LampPlusMinusButton btnLamp = null;

            // Because sender type is set at runtime we have to do typeof to resolve them
            if (sender.GetType() == typeof(LampPlusMinusButton))
                btnLamp = (LampPlusMinusButton)sender;
            else
                return;

            // The button's Index goes to the lamp driver as the lamp number, so each lamp control
            // must carry the index the driver expects.
            int nLampId = btnLamp.Index;

            // With no camera selected, every click is ignored and the button keeps its current
            // status.
            if (selectedCam != null)
            {
                // The middle part switches the lamp on or off; the side parts change brightness,
                // and only while the lamp is not shown as off.
                if (e.ClickedButton == MPlusMinusButton.ClickedButton.Middle)   // ON/OFF
                {
                    try
                    {
                        // The request comes from the shown status: a status equal to LabelOff asks
                        // for on, and any other status, including a brightness number, asks for
                        // off.
                        bool bOn = (btnLamp.Status == LabelOff);
                        // Status and side buttons change only when the driver reports success; a
                        // false result leaves the button unchanged and shows no message.
                        if (selectedCam.LampDriver.LampOn(nLampId, bOn))
                        {
                            if (bOn)
                            {
                                btnLamp.Status = LabelOn;
                                btnLamp.SideButtonsActive = true;
                                // The status ends as the text "100", which the brightness branch
                                // below parses as the current level, so a lamp just switched on
                                // starts its steps from 100.
                                btnLamp.Status = "100";
                            }
                            else
                            {
                                btnLamp.Status = LabelOff;
                                // Disabling the side buttons keeps brightness steps from being
                                // offered while the lamp is shown as off.
                                btnLamp.SideButtonsActive = false;
                            }
                        }
                    }
                    catch (System.Exception err)
                    {
                        MessageBox.Show(this, err.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    if (btnLamp.Status != LabelOff)
                    {
                        int nCurrentBrightness = 0;
                        int nBrightness = 0;

                        // If the status is not a number, parsing fails and the current level is
                        // taken as 0, so either side click then yields 5.
                        int.TryParse(btnLamp.Status, out nCurrentBrightness);

                        nBrightness = nCurrentBrightness;

                        // Steps are 5, clamped to the range 5 to 100: from 8 a decrease gives 5
                        // and from 100 it gives 95, while from 97 an increase gives 100. Any other
                        // clicked part leaves the level unchanged.
                        if (e.ClickedButton == MPlusMinusButton.ClickedButton.Left)   // Decrease
                            nBrightness = (nBrightness - 5 <= 5 ? 5 : nBrightness - 5);
                        else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Right)   // Increase
                            nBrightness = (nBrightness + 5 >= 100 ? 100 : nBrightness + 5);

                        // Skipping equal values avoids a driver call when a clamp leaves the level
                        // where it was, for example decreasing at 5 or increasing at 100.
                        if (nBrightness != nCurrentBrightness)
                        {

                            try
                            {
                                // The status text is updated only when the driver accepts the new
                                // level, so it stays the last confirmed value.
                                if (selectedCam.LampDriver.LampBrightness(nLampId, nBrightness, 255))
                                {
                                    btnLamp.Status = nBrightness.ToString();
                                }
                            }
                            catch (System.Exception err)
                            {
                                MessageBox.Show(this, err.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for the lamp ON/OFF buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mbtnLamp_Click(object sender, EventArgs e)
        {
            // Same exact-type check as the plus-minus handler, here for lamp buttons that only
            // switch on and off and have no brightness.
            LampButton btnLamp = null;

            // Because sender type is set at runtime we have to do typeof to resolve them
            if (sender.GetType() == typeof(LampButton))
                btnLamp = (LampButton)sender;
            else
                return;

            int nLampId = btnLamp.Index;

            if (selectedCam != null)
            {
                try
                {
                    // A shown status of LabelOff means the click asks for on; any other status
                    // asks for off.
                    bool bOn = (btnLamp.Status == LabelOff);
                    if (selectedCam.LampDriver.LampOn(nLampId, bOn))
                    {
                        // The status is flipped to the requested state only after the driver
                        // returns true.
                        btnLamp.Status = (bOn ? LabelOn : LabelOff);
                    }
                }
                catch (System.Exception err)
                {
                    MessageBox.Show(this, err.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

        #region Wiper
        /// <summary>
        /// Wiper button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mbtnWiper_Click(object sender, EventArgs e)
        {
            // The wiper label is the only record of wiper state here: LabelOff requests on, any
            // other text requests off, and the text flips only after the driver confirms.
            if (selectedCam != null)
            {
                bool bOn = lblWiper.Text == LabelOff;

                try
                {
                    if (selectedCam.CameraDriver.WiperOn(bOn))
                    {
                        lblWiper.Text = (bOn ? LabelOn : LabelOff);
                    }
                }
                catch (System.Exception err)
                {
                    MessageBox.Show(this, err.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

        #region Washer
        /// <summary>
        /// The washer runs only while the mouse is held on the button: MouseDown turns it on and
        /// the matching MouseUp turns it off.
        /// </summary>
        private void mbtnWasher_MouseDown(object sender, MouseEventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    // The driver's return value is not checked, since no label shows washer state.
                    selectedCam.CameraDriver.WasherOn(true);
                }
                catch (System.Exception err)
                {
                    MessageBox.Show(this, err.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void mbtnWasher_MouseUp(object sender, MouseEventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    // A failure here shows an error but does not retry, so the washer state then
                    // depends on the driver.
                    selectedCam.CameraDriver.WasherOn(false);
                }
                catch (System.Exception err)
                {
                    MessageBox.Show(this, err.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

        #region Power Button
        private void mbtnCameraPower_Click(object sender, EventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    // Power requests on only when the label shows LabelOff; any other label text,
                    // including an empty one, requests off.
                    bool bOn = (lblPowerStatus.Text == LabelOff);
                    if (selectedCam.CameraDriver.CamPower(bOn))
                    {
                        if (bOn)
                            lblPowerStatus.Text = LabelOn;
                        else 
                            lblPowerStatus.Text = LabelOff;
                    }
                }
                catch (System.Exception err)
                {
                    MessageBox.Show(this, err.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

        #region Long Line Driver Popup
        /// <summary>
        /// Long Line Driver
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mbtnLld_Click(object sender, EventArgs e)
        {
            // The popup field is shared by every option button. Clicking the button that created
            // the open popup closes it and returns, which makes each button a toggle for its own
            // list.
            if (popup != null && popup.Creator == sender)
            {
                popup.Dispose();
                popup = null;
                return;
            }

            MButton btn = (MButton)sender;

            // No popup is built when no camera is selected or the driver lists no long line drive
            // options.
            if (selectedCam != null && selectedCam.CameraDriver.AvailableFeatures.LongLineDriveOptions != null)
            {
                string[] arrLld = selectedCam.CameraDriver.AvailableFeatures.LongLineDriveOptions;

                ListBox listBox = new ListBox();
                // List height is 22 pixels per item scaled by vertical DPI over 96: 4 options at
                // 120 dpi give 4 * 22 * 1.25 = 110 pixels. Width is the button width less its left
                // and right margins.
                listBox.MinimumSize = new Size(mbtnLld.Width - mbtnLld.Margin.Left - mbtnLld.Margin.Right, (int)(arrLld.Length * 22 * (dpi.Height / 96f)));
                listBox.Font = new Font(mbtnLld.Font, FontStyle.Bold);

                listBox.Items.AddRange(arrLld);
                // The index is cleared before the handler is attached, so building the list raises
                // no selection that would reach the driver.
                listBox.SelectedIndex = -1;
                listBox.SelectedIndexChanged += new EventHandler(Lld_SelectedIndexChanged);

                // The sender is stored as the popup's creator, which the toggle check at the top
                // compares against on the next click.
                popup = new PopupWindow(sender, listBox);
                popup.Width = mbtnLld.Width - 10;
                popup.Height = 30;

                // The popup's top left is placed at the button's bottom left, inside its margins,
                // converted to screen coordinates.
                Point p = mbtnLld.PointToScreen(new Point(mbtnLld.Margin.Left, mbtnLld.Height - mbtnLld.Margin.Bottom));
                popup.Show(p);
            }
        }

        /// <summary>
        /// Lld index changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Lld_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is the position in the driver's options array, because items were
            // added in array order.
            ListBox listBox = (ListBox)sender;
            int nLld = listBox.SelectedIndex;

            // Hiding first keeps the list off screen while the driver call runs or an error box is
            // shown.
            popup.Hide();

            try
            {
                // lblLld changes only on a true result. The finally block disposes and clears
                // popup whatever happens, so the next button click builds a fresh list.
                if (selectedCam.CameraDriver.SetLongLineDrive(nLld))
                {
                    lblLld.Text = listBox.SelectedItem.ToString();
                }
            }
            catch (System.Exception err)
            {
                MessageBox.Show(this, err.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                popup.Dispose();
                popup = null;
            }
        }

        #endregion

        #region Video Mode Popup

        /// <summary>
        /// Video Mode Popup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mbtnVideoMode_Click(object sender, EventArgs e)
        {
            // Same toggle-and-build pattern as the long line drive popup, fed by the driver's
            // video mode list; a null list opens nothing.
            if (popup != null && popup.Creator == sender)
            {
                popup.Dispose();
                popup = null;
                return;
            }

            MButton btn = (MButton)sender;

            if (selectedCam != null)
            {
                string[] arr = selectedCam.CameraDriver.AvailableFeatures.VideoModes;

                if (arr != null)
                {
               
                    ListBox listBox = new ListBox();
                    listBox.MinimumSize = new Size(btn.Width - btn.Margin.Left - btn.Margin.Right, (int)(22 * arr.Length * (dpi.Height/96f)));
                    listBox.Font = new Font(btn.Font, FontStyle.Bold);

                    foreach (string s in arr)
                    {
                        listBox.Items.Add(s);
                    }

                    // As with the other lists, no item is selected before the handler is attached,
                    // so only a user pick calls the driver.
                    listBox.SelectedIndex = -1;
                    listBox.SelectedIndexChanged += new EventHandler(VideoMode_SelectedIndexChanged);

                    popup = new PopupWindow(sender, listBox);
                    popup.Width = btn.Width - 10;
                    popup.Height = 30;

                    Point p = btn.PointToScreen(new Point(btn.Margin.Left, btn.Height - btn.Margin.Bottom));
                    popup.Show(p);
                }
            }
        }

        /// <summary>
        /// Video mode change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VideoMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            // The list is hidden, the index applied, and the popup disposed and cleared in
            // finally; the label shows the chosen item only if the driver accepts it.
            popup.Hide();

            try
            {
                if (selectedCam.CameraDriver.SetVideoMode(listBox.SelectedIndex))
                {
                    lblVideoMode.Text = listBox.SelectedItem.ToString();
                }
            }
            catch (System.Exception err)
            {
                MessageBox.Show(this, err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                popup.Dispose();
                popup = null;
            }

        }

        #endregion

        #region IR Mode

        /// <summary>
        /// IR Mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mbtnIrMode_Click(object sender, EventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    // The request and the label flip both test lblIrMode against LabelOff:
                    // LabelOff asks for on and becomes LabelOn, and any other text asks for off
                    // and becomes LabelOff.
                    if (selectedCam.CameraDriver.InfraredOn((lblIrMode.Text == LabelOff)))
                    {
                        if (lblIrMode.Text == LabelOff) 
                            lblIrMode.Text = LabelOn;
                        else
                            lblIrMode.Text = LabelOff;
                    }
                }
                catch (System.Exception err)
                {
                    MessageBox.Show(this, err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }


        #endregion

        #region White Balance
        /// <summary>
        /// White Balance
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mbtnWhiteBalance_Click(object sender, EventArgs e)
        {
            // Same popup toggle as the other option buttons, here listing the driver's white
            // balance modes.
            if (popup != null && popup.Creator == sender)
            {
                popup.Dispose();
                popup = null;
                return;
            }

            MButton btn = (MButton)sender;

            if (selectedCam != null)
            {
                string[] arr = selectedCam.CameraDriver.AvailableFeatures.WhiteBalanceModes;

                if (arr != null)
                {
                  
                    ListBox listBox = new ListBox();
                    listBox.MinimumSize = new Size(btn.Width - btn.Margin.Left - btn.Margin.Right, (int)(22 * arr.Length * (dpi.Height / 96f)));
                    listBox.Font = new Font(btn.Font, FontStyle.Bold);

                    foreach (string s in arr)
                    {
                        listBox.Items.Add(s);
                    }

                    listBox.SelectedIndex = -1;
                    listBox.SelectedIndexChanged += new EventHandler(Wb_SelectedIndexChanged);

                    popup = new PopupWindow(sender, listBox);
                    popup.Width = btn.Width - 10;
                    popup.Height = 30;

                    Point p = btn.PointToScreen(new Point(btn.Margin.Left, btn.Height - btn.Margin.Bottom));
                    popup.Show(p);
                }
            }
        }

        /// <summary>
        /// WB Mode change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Wb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            popup.Hide();

            try
            {
                // The popup index is passed straight to the driver, so the list order must match
                // the driver's WhiteBalanceModes order.
                if (selectedCam.CameraDriver.SetWhiteBalance(listBox.SelectedIndex))
                {
                    lblWhiteBalance.Text = listBox.SelectedItem.ToString();
                }
            }
            catch (System.Exception err)
            {
                MessageBox.Show(this, err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                popup.Dispose();
                popup = null;
            }
        }
        #endregion

        #region Backlight
        /// <summary>
        /// Backlight button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mbtnBacklight_Click(object sender, EventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    // Backlight follows the IR rule: LabelOff requests on and any other text
                    // requests off, with the label flipped only after a true result.
                    if (selectedCam.CameraDriver.BacklightOn((lblBacklight.Text == LabelOff)))
                    {
                        if (lblBacklight.Text == LabelOff) lblBacklight.Text = LabelOn; else lblBacklight.Text = LabelOff;
                    }
                }
                catch (System.Exception err)
                {
                    MessageBox.Show(this, err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

        #region Display
        /// <summary>
        /// Display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mbtnDisplay_Click(object sender, EventArgs e)
        {
            // Display has two behaviours: a popup of modes when the driver lists any, otherwise a
            // direct on/off toggle.
            if (popup != null && popup.Creator == sender)
            {
                popup.Dispose();
                popup = null;
                return;
            }

            MButton btn = (MButton)sender;

            if (selectedCam != null)
            {
                string[] arr = selectedCam.CameraDriver.AvailableFeatures.DisplayModes;

                // A missing or empty mode list both lead to the direct toggle instead of a popup.
                if ((arr == null) || (arr.Length == 0))
				{
					try
                    {
                        int nFlags = -1;            // Take the current setting

                        // An empty label keeps -1, so a click while the label is empty sends -1
                        // rather than an on or off request.
                        if (lblDisplay.Text.Length > 0)
                        {
                            // The result is 1 (switch on) while the label shows off, and 0 otherwise.
                            nFlags = (lblDisplay.Text == LabelOff) ? 1 : 0;
                        }

                        // The outcome of this toggle is written to lblDisplay, with empty text for
                        // the -1 case.
                        if (selectedCam.CameraDriver.SetDisplay(nFlags))
                        {
                            if (nFlags == 1) 
                                lblDisplay.Text = LabelOn;
                            else if (nFlags == 0) 
                                lblDisplay.Text = LabelOff;
                            else 
                                lblDisplay.Text = string.Empty;
                        }
                    }
                    catch (System.Exception err)
                    {
                        MessageBox.Show(this, err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
				{
					// With a mode list, the same SetDisplay call is reached through the popup and
					// receives the list index instead of an on/off flag.
					ListBox listBox = new ListBox();
                    listBox.MinimumSize = new Size(btn.Width - btn.Margin.Left - btn.Margin.Right, (int)(22 * arr.Length * (dpi.Height / 96f)));
                    listBox.Font = new Font(btn.Font, FontStyle.Bold);

                    foreach (string s in arr)
                    {
                        listBox.Items.Add(s);
                    }

                    listBox.SelectedIndex = -1;
                    listBox.SelectedIndexChanged += new EventHandler(Display_SelectedIndexChanged);

                    popup = new PopupWindow(sender, listBox);
                    popup.Width = btn.Width - 10;
                    popup.Height = 30;

                    Point p = btn.PointToScreen(new Point(btn.Margin.Left, btn.Height - btn.Margin.Bottom));
                    popup.Show(p);
                }
            }
        }

        /// <summary>
        /// Display Mode change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Display_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            popup.Hide();

            try
            {
                // SetDisplay gets the chosen mode's index here, so indexes 0 and 1 share their
                // values with the off and on flags used when no list exists.
                if (selectedCam.CameraDriver.SetDisplay(listBox.SelectedIndex))
                {
                    lblDisplay.Text = listBox.SelectedItem.ToString();
                }
            }
            catch (System.Exception err)
            {
                MessageBox.Show(this, err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                popup.Dispose();
                popup = null;
            }
        }

        #endregion

        
        #region Picture Effects
        /// <summary>
        /// Picture Effects
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mbtnEffect_Click(object sender, EventArgs e)
        {
            // Same popup toggle as the other option buttons, here listing picture effects.
            if (popup != null && popup.Creator == sender)
            {
                popup.Dispose();
                popup = null;
                return;
            }

            MButton btn = (MButton)sender;

            if (selectedCam != null)
            {
                string[] arr = selectedCam.CameraDriver.AvailableFeatures.PictureEffects;

                if (arr != null)
                {
                    
                    ListBox listBox = new ListBox();
                    listBox.MinimumSize = new Size(btn.Width - btn.Margin.Left - btn.Margin.Right, (int)(22 * arr.Length * (dpi.Height / 96f))); 
                    listBox.Font = new Font(btn.Font, FontStyle.Bold);

                    foreach (string s in arr)
                    {
                        listBox.Items.Add(s);
                    }

                    listBox.SelectedIndex = -1;
                    listBox.SelectedIndexChanged += new EventHandler(Effects_SelectedIndexChanged);

                    popup = new PopupWindow(sender, listBox);
                    popup.Width = btn.Width - 10;
                    popup.Height = 30;

                    Point p = btn.PointToScreen(new Point(btn.Margin.Left, btn.Height - btn.Margin.Bottom));
                    popup.Show(p);
                }
            }
        }

        /// <summary>
        /// Picture Effect change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Effects_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            popup.Hide();

            try
            {
                if (selectedCam.CameraDriver.SetPictureEffect(listBox.SelectedIndex))
                {
                    // Doubling each ampersand keeps the label from treating & in an effect name as
                    // a mnemonic prefix, so the name shows as the driver gave it.
                    lblEffect.Text = listBox.SelectedItem.ToString().Replace("&","&&");
                }
            }
            catch (System.Exception err)
            {
                MessageBox.Show(this, err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                popup.Dispose();
                popup = null;
            }
        }
        #endregion
        

        #region Sharpness
        /// <summary>
        /// Sharpness
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pmbSharpness_ButtonClick(object sender, MPlusMinusButtonClickEventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    // Sharpness is sent as a relative step or a reset; the driver result is
                    // ignored and no label shows the value.
                    if (e.ClickedButton == MPlusMinusButton.ClickedButton.Left)
                        selectedCam.CameraDriver.Sharpness(GenAction.Decrease);
                    else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Right)
                        selectedCam.CameraDriver.Sharpness(GenAction.Increase);
                    else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Middle)
                        selectedCam.CameraDriver.Sharpness(GenAction.Reset);
                }
                catch (System.Exception err)
                {
                    MessageBox.Show(this, err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

        #region Iso
        /// <summary>
        /// Calls the PTZ driver to change the Iso setting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pmbIso_ButtonClick(object sender, MPlusMinusButtonClickEventArgs e)
        {
            // The ISO control is a plus-minus button: the middle part opens the option list and
            // the side parts step through the options.
            MPlusMinusButton btn = (MPlusMinusButton)sender;

            if (selectedCam != null)
            {
                if (e.ClickedButton == MPlusMinusButton.ClickedButton.Middle)
                {
                    // The popup toggle check sits inside the middle branch, so side clicks never
                    // close an open ISO popup.
                    if (popup != null && popup.Creator == sender)
                    {
                        popup.Dispose();
                        popup = null;
                        return;
                    }

                    string[] arr = selectedCam.CameraDriver.AvailableFeatures.IsoOptions;

                    if (arr != null)
                    {
                       
                        ListBox listBox = new ListBox();
                        // The list and popup are 100 pixels narrower than the button, and the
                        // popup is shifted 50 pixels right of the left margin.
                        listBox.MinimumSize = new Size(btn.Width - btn.Margin.Left - btn.Margin.Right - 100, (int)(22 * arr.Length * (dpi.Height / 96f)));                        
                        listBox.Font = new Font(btn.Font, FontStyle.Bold);

                        foreach (string s in arr)
                        {
                            listBox.Items.Add(s);
                        }

                        listBox.SelectedIndex = -1;
                        listBox.SelectedIndexChanged += new EventHandler(Iso_SelectedIndexChanged);

                        popup = new PopupWindow(sender, listBox);
                        popup.Width = btn.Width - 100;
                        popup.Height = 30;

                        Point p = btn.PointToScreen(new Point(btn.Margin.Left + 50, btn.Height - btn.Margin.Bottom));
                        popup.Show(p);
                    }
                }
                else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Left)
                {
                    try
                    {
                        // After the driver steps down, the label moves to the previous entry by
                        // searching the option array for the current label text.
                        if (selectedCam.CameraDriver.Iso(GenAction.Decrease))
                        {
                            string[] arr = selectedCam.CameraDriver.AvailableFeatures.IsoOptions;

                            if (arr != null)
                            {
                                // i starts at -1 and counts every non-matching entry before the
                                // match, so a match at position k leaves i = k - 1. With options
                                // A, B, C and label C, i ends at 1 and the label shows B. A match
                                // at 0 gives -1, clamped to 0. No match leaves i at Length - 1,
                                // the last option.
                                int i = -1;
                                foreach (string s in arr)
                                {
                                    if (s == lblIso.Text)
                                        break;

                                    i++;
                                }

                                if (i < 0) i = 0;

                                lblIso.Text = arr[i];
                            }
                        }

                    }
                    catch (System.Exception err)
                    {
                        MessageBox.Show(this, err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // Any clicked part other than Middle and Left is treated as an increase.
                    try
                    {
                        if (selectedCam.CameraDriver.Iso(GenAction.Increase))
                        {
                            string[] arr = selectedCam.CameraDriver.AvailableFeatures.IsoOptions;

                            if (arr != null)
                            {
                                // i starts at 1, so a match at position k gives k + 1: with
                                // options A, B, C and label A, the label shows B. A match at the
                                // last entry, or no match, gives an index past the end that is
                                // clamped to the last option.
                                int i = 1;
                                foreach (string s in arr)
                                {
                                    if (s == lblIso.Text)
                                        break;

                                    i++;
                                }

                                if (i >= arr.Length) i = arr.Length - 1;

                                lblIso.Text = arr[i];
                            }
                        }
                    }
                    catch (System.Exception err)
                    {
                        MessageBox.Show(this, err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Index changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Iso_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            popup.Hide();

            try
            {
                // The popup index follows the IsoOptions order, so the label can show the selected
                // item directly.
                if (selectedCam.CameraDriver.SetIso(listBox.SelectedIndex))
                {
                    lblIso.Text = listBox.SelectedItem.ToString();
                }
            }
            catch (System.Exception err)
            {
                MessageBox.Show(this, err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                popup.Dispose();
                popup = null;
            }
        }
        #endregion

        #region ExposureComp
        /// <summary>
        /// Exposure compensation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pmbExposureComp_ButtonClick(object sender, MPlusMinusButtonClickEventArgs e)
        {
            if (selectedCam != null)
            {
                // Only the left mouse button acts. The middle part toggles compensation, and the
                // side parts step it only while the label shows LabelOn.
                if (e.MouseButton == MouseButtons.Left && e.ClickedButton == MPlusMinusButton.ClickedButton.Middle)
                {
                    try
                    {
                        // On is requested whenever the label is not LabelOn, so an empty or
                        // unknown label also asks for on, unlike the toggles that test for
                        // LabelOff.
                        if (selectedCam.CameraDriver.ExposureCompOn(lblExposureComp.Text != LabelOn))
                        {
                            if (lblExposureComp.Text == LabelOn)
                            {
                                lblExposureComp.Text = LabelOff;
                            }
                            else
                                lblExposureComp.Text = LabelOn;
                        }
                    }
                    catch (System.Exception err)
                    {
                        MessageBox.Show(this, err.Message, "Error");
                    }
                }
                else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Left && e.MouseButton == MouseButtons.Left && lblExposureComp.Text == LabelOn)
                {
                    try
                    {
                        // Step results are not checked and no value is shown; only the on/off
                        // state has a label.
                        selectedCam.CameraDriver.ExposureComp(GenAction.Decrease);
                    }
                    catch (System.Exception err)
                    {
                        MessageBox.Show(this, err.Message, "Error");
                    }
                }
                else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Right && e.MouseButton == MouseButtons.Left && lblExposureComp.Text == LabelOn)
                {
                    try
                    {
                        selectedCam.CameraDriver.ExposureComp(GenAction.Increase);
                    }
                    catch (System.Exception err)
                    {
                        MessageBox.Show(this, err.Message, "Error");
                    }
                }
            }
        }
        #endregion

        #region Exposure Mode
        private void btnExposureMode_Click(object sender, EventArgs e)
        {
            // The sender is cast before the toggle check, so this handler expects to be wired only
            // to MButton controls.
            MButton btn = (MButton)sender;

            if (popup != null && popup.Creator == sender)
            {
                popup.Dispose();
                popup = null;
                return;
            }

            if (selectedCam != null)
            {
                // Exposure modes come from ManualExposureModes; a null list opens no popup.
                string[] arr = selectedCam.CameraDriver.AvailableFeatures.ManualExposureModes;

                if (arr != null)
                {
                    ListBox listBox = new ListBox();
                    listBox.MinimumSize = new Size(btn.Width - btn.Margin.Left - btn.Margin.Right, (int)(22 * arr.Length * (dpi.Height / 96f)));
                    listBox.Font = new Font(btn.Font, FontStyle.Bold);

                    foreach (string s in arr)
                    {
                        listBox.Items.Add(s);
                    }

                    listBox.SelectedIndex = -1;
                    listBox.SelectedIndexChanged += new EventHandler(ExposureMode_SelectedIndexChanged);

                    popup = new PopupWindow(sender, listBox);
                    popup.Width = btn.Width - 10;
                    popup.Height = 30;

                    Point p = btn.PointToScreen(new Point(btn.Margin.Left, btn.Height - btn.Margin.Bottom));
                    popup.Show(p);
                }
            }
        }

        /// <summary>
        /// Exposure mode change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExposureMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            popup.Hide();

            try
            {
                 
                ExposureOptions exOptions;
                // Along with applying the chosen mode, the driver returns a set of ExposureOptions
                // flags naming the manual controls that apply in that mode.
                if (selectedCam.CameraDriver.SetManualExposureMode(listBox.SelectedIndex, out exOptions))
                {
                    lblExposureMode.Text = listBox.SelectedItem.ToString();
                    // Each of the four plus-minus controls is enabled only when its flag is set;
                    // for example, flags Shutter and Gain enable shutter speed and gain and
                    // disable brightness and iris.
                    this.pmbBright.Enabled= (exOptions & ExposureOptions.Brightness) == ExposureOptions.Brightness ;
                    this.pmbShutterSpeed.Enabled  = (exOptions & ExposureOptions.Shutter) == ExposureOptions.Shutter ;
                    this.pmbIris.Enabled = (exOptions & ExposureOptions.Iris) ==  ExposureOptions.Iris;
                    this.pmbGain.Enabled  = (exOptions & ExposureOptions.Gain) == ExposureOptions.Gain ;
                }
            }
            catch
            {
                // Any exception shows this fixed text rather than the exception message, and the
                // finally block still disposes and clears the popup.
                MessageBox.Show(this, "Function not implemented", "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                popup.Dispose();
                popup = null;
            }
        }
        #endregion

        #region Brightness
        /// <summary>
        /// Brightness
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pmbBright_ButtonClick(object sender, MPlusMinusButtonClickEventArgs e)
        {
            if (selectedCam != null)
            {
                try
                {
                    // Brightness is sent as a relative step or a reset, like sharpness; the driver
                    // result is ignored and no label is updated.
                    if (e.ClickedButton == MPlusMinusButton.ClickedButton.Left)
                        selectedCam.CameraDriver.Brightness(GenAction.Decrease);
                    else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Right)
                        selectedCam.CameraDriver.Brightness(GenAction.Increase);
                    else if (e.ClickedButton == MPlusMinusButton.ClickedButton.Middle)
                        selectedCam.CameraDriver.Brightness(GenAction.Reset);
                }
                catch (System.Exception err)
                {
                    MessageBox.Show(this, err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion
    }
}
