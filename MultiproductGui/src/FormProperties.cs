/*
 * Shows the program's options in a dialog and writes them back. The constructor builds four tab
 * pages of controls and then calls LoadSettings, which copies Settings.Default into the controls.
 * Only btnOk_Click writes the controls back into that same settings object and saves it, so Cancel
 * or Esc closes the dialog with nothing stored. Drop-down choices are stored and matched by their
 * text. Folder paths are normalised on the way out, and the port grid is read back cell by cell.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FenriZo;
using MultiproductGui.Properties;

namespace MultiproductGui
{
    /// <summary>
    /// The options: the joystick (its Z axis, and the command of each button and slider), where
    /// and how recordings and snapshots are kept, the window buttons, shut down on close, and the
    /// network ports that stations can use instead of serial ports.
    /// </summary>
    public class FormProperties : FormDialog
    {
        /// <summary>
        /// Sets the length of cmbButtons and the number of button rows, so btnOk_Click always
        /// stores exactly this many entries in JsButtonCommands, whatever count was loaded.
        /// </summary>
        public const int JoystickButtons = 12;
        /// <summary>
        /// First item of the joystick, button and slider lists, so an unset or unknown stored value
        /// selects index 0 and is saved back as an empty string.
        /// </summary>
        static readonly string None = string.Empty;

        private readonly FenriZo.TabControl tabs = new FenriZo.TabControl { Location = new Point(10, 10), Size = new Size(480, 400) };
        private readonly ComboBox cmbJoystick = Combo();
        /// <summary>
        /// This list has no None item, so an unknown stored value falls back to index 0, which is
        /// Zoom.
        /// </summary>
        private readonly ComboBox cmbZAxis = Combo(StaticValues.Zoom, StaticValues.Focus);
        private readonly ComboBox[] cmbButtons = new ComboBox[JoystickButtons];
        private readonly ComboBox[] cmbSliders = new ComboBox[2];
        private readonly TextBox txtRecordLocation = new TextBox { Width = 300 };
        private readonly TextBox txtRecordFileName = new TextBox { Width = 300 };
        private readonly TextBox txtSnapshotLocation = new TextBox { Width = 300 };
        private readonly TextBox txtSnapshotFileName = new TextBox { Width = 300 };
        /// <summary>
        /// LoadSettings clamps the stored rate into this 1 to 60 range, because setting Value
        /// outside Minimum and Maximum throws ArgumentOutOfRangeException.
        /// </summary>
        private readonly NumericUpDown nudFps = new NumericUpDown { Minimum = 1, Maximum = 60 };
        private readonly NumericUpDown nudMaxFileSize = new NumericUpDown { Minimum = 0, Maximum = 100000 };
        private readonly CheckBox chkShowMaximise = new CheckBox { Text = "Show the maximise button", AutoSize = true };
        private readonly CheckBox chkShowMinimise = new CheckBox { Text = "Show the minimise button", AutoSize = true };
        private readonly CheckBox chkShutDown = new CheckBox { Text = "Shut the computer down when the program closes", AutoSize = true };
        /// <summary>
        /// Columns are added by hand below, and rows are added as plain values in column order.
        /// </summary>
        private readonly DataGridView gridIpPorts = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false };
        private readonly Button btnOk = new Button { Text = "OK", Location = new Point(320, 420) };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(410, 420) };

        public FormProperties()
        {
            Text = "Options";
            ClientSize = new Size(500, 460);
            FormBorderStyle = FormBorderStyle.FixedDialog;

            // Command order is None, then six fixed commands, then the preset names, then the
            // camera station names. The last two come in the enumeration order of those
            // StaticValues collections. A saved command that is no longer in this list loads as
            // None.
            string[] buttonCommands = new[] { None, StaticValues.ZoomTele, StaticValues.ZoomWide, StaticValues.FocusFar, StaticValues.FocusNear, StaticValues.AutoFocus, StaticValues.Lamp }
                .Concat(StaticValues.Presets.Values).Concat(StaticValues.CameraStations.Values).ToArray();
            string[] sliderCommands = { None, StaticValues.ZoomSpeed, StaticValues.FocusSpeed, StaticValues.PanSpeed, StaticValues.TiltSpeed, StaticValues.PanTiltSpeed };

            cmbJoystick.Items.Add(None);
            cmbJoystick.Items.AddRange(BasicJoystick.FindJoysticks());
            var joystickPage = Page("Joystick");
            Field(joystickPage, 10, "Joystick", cmbJoystick);
            Field(joystickPage, 40, "Z axis", cmbZAxis);
            for (int i = 0; i < 2; i++)
                Field(joystickPage, 70 + i * 30, "Slider " + (i + 1), cmbSliders[i] = Combo(sliderCommands));
            // Lays the buttons out in two columns of six. Even i goes on the left and odd i on the
            // right, 230 px apart, with rows 30 px apart. For example, i = 4 gives column 0 and
            // row 2, so the label goes at (10, 198) and the combo at (90, 195). The label sits 3
            // px lower than its combo so the text lines up.
            for (int i = 0; i < JoystickButtons; i++)
            {
                cmbButtons[i] = Combo(buttonCommands);
                cmbButtons[i].Width = 130;
                joystickPage.Controls.Add(new System.Windows.Forms.Label { Text = "Button " + (i + 1), AutoSize = true, Location = new Point(10 + (i % 2) * 230, 138 + (i / 2) * 30) });
                cmbButtons[i].Location = new Point(90 + (i % 2) * 230, 135 + (i / 2) * 30);
                joystickPage.Controls.Add(cmbButtons[i]);
            }

            var recordPage = Page("Recording");
            Field(recordPage, 10, "Video folder", txtRecordLocation);
            Field(recordPage, 40, "Video name", txtRecordFileName);
            Field(recordPage, 70, "Frame rate", nudFps);
            Field(recordPage, 100, "File size (MB)", nudMaxFileSize);
            Field(recordPage, 130, "Image folder", txtSnapshotLocation);
            Field(recordPage, 160, "Image name", txtSnapshotFileName);

            var windowPage = Page("Window");
            chkShowMaximise.Location = new Point(10, 10);
            chkShowMinimise.Location = new Point(10, 40);
            chkShutDown.Location = new Point(10, 70);
            windowPage.Controls.AddRange(new Control[] { chkShowMaximise, chkShowMinimise, chkShutDown });

            var ipPage = Page("IP Ports");
            gridIpPorts.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Name", DataPropertyName = "Name" });
            gridIpPorts.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Host", DataPropertyName = "Host" });
            gridIpPorts.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Port", DataPropertyName = "Port" });
            gridIpPorts.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = "Protocol", DataPropertyName = "Protocol", DataSource = Enum.GetValues(typeof(IpProtocol)) });
            ipPage.Controls.Add(gridIpPorts);

            // btnOk has no DialogResult, so it closes the form only through btnOk_Click. btnCancel
            // carries DialogResult.Cancel and is also the CancelButton, so Esc closes without
            // saving.
            Controls.AddRange(new Control[] { tabs, btnOk, btnCancel });
            CancelButton = btnCancel;
            btnOk.Click += btnOk_Click;
            // Runs last, because it needs every combo filled and every page built.
            LoadSettings();
        }

        /// <summary>
        /// DropDownList lets the user pick only listed strings, so each SelectedItem is one of the
        /// items given here. Every combo built in this form gets at least one item, which keeps
        /// Select's fallback to index 0 valid.
        /// </summary>
        private static ComboBox Combo(params string[] items)
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            combo.Items.AddRange(items);
            return combo;
        }

        /// <summary>
        /// Tabs appear in call order: Joystick, Recording, Window, IP Ports.
        /// </summary>
        private TabPage Page(string text)
        {
            var page = new TabPage(text);
            tabs.TabPages.Add(page);
            return page;
        }

        /// <summary>
        /// Puts the caption at x 10 and the box at x 130. Callers step top by 30 for each row.
        /// </summary>
        private static void Field(Control page, int top, string caption, Control box)
        {
            page.Controls.Add(new System.Windows.Forms.Label { Text = caption, AutoSize = true, Location = new Point(10, top + 3) });
            box.Location = new Point(130, top);
            page.Controls.Add(box);
        }

        /// <summary>
        /// Treats null as None. A value missing from the list selects the first item. For example,
        /// a stored joystick that FindJoysticks no longer reports selects None, and pressing OK
        /// then stores an empty name.
        /// </summary>
        private static void Select(ComboBox combo, string value)
        {
            int index = combo.Items.IndexOf(value ?? None);
            combo.SelectedIndex = index < 0 ? 0 : index;
        }

        private void LoadSettings()
        {
            Settings s = Settings.Default;
            Select(cmbJoystick, s.Joystick);
            Select(cmbZAxis, s.JsZAxis);
            for (int i = 0; i < cmbButtons.Length; i++)
                Select(cmbButtons[i], s.JsButtonCommands != null && i < s.JsButtonCommands.Count ? s.JsButtonCommands[i] : None);
            for (int i = 0; i < cmbSliders.Length; i++)
                Select(cmbSliders[i], s.JsSliderCommands != null && i < s.JsSliderCommands.Count ? s.JsSliderCommands[i] : None);
            txtRecordLocation.Text = s.RecordLocation;
            txtRecordFileName.Text = s.RecordFileName;
            txtSnapshotLocation.Text = s.SnapshotLocation;
            txtSnapshotFileName.Text = s.SnapshotFileName;
            // Clamps the stored rate into the control's range: 0 loads as 1, and 120 loads as 60.
            nudFps.Value = Math.Max(nudFps.Minimum, Math.Min(nudFps.Maximum, s.RecordFPS));
            // MaxFileSize is unsigned, so only the upper bound needs a clamp: 200000 loads as
            // 100000.
            nudMaxFileSize.Value = Math.Min(nudMaxFileSize.Maximum, s.MaxFileSize);
            chkShowMaximise.Checked = s.ShowMaximise;
            chkShowMinimise.Checked = s.ShowMinimise;
            chkShutDown.Checked = s.ShutDownOnClose;
            // A null stored list gives an empty grid.
            foreach (IpComInfo port in s.IpComSettings ?? new IpComInfoCollection())
                gridIpPorts.Rows.Add(port.Name, port.Host, port.Port, port.Protocol);
        }

        /// <summary>Folders are kept with a closing separator, since file names are appended to them.</summary>
        private static string Folder(string path)
        {
            path = path.Trim();
            // For example, " C:\Video " becomes "C:\Video\", while an empty entry stays empty.
            return path.Length == 0 || path.EndsWith(@"\") || path.EndsWith("/") ? path : path + @"\";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited, so a value typed but not yet left is read
            // below.
            gridIpPorts.EndEdit();
            Settings s = Settings.Default;
            s.Joystick = (string)cmbJoystick.SelectedItem;
            s.JsZAxis = (string)cmbZAxis.SelectedItem;
            var buttons = new StringCollection();
            // One string per combo, in button order.
            buttons.AddRange(cmbButtons.Select(c => (string)c.SelectedItem).ToArray());
            s.JsButtonCommands = buttons;
            var sliders = new StringCollection();
            sliders.AddRange(cmbSliders.Select(c => (string)c.SelectedItem).ToArray());
            s.JsSliderCommands = sliders;
            s.RecordLocation = Folder(txtRecordLocation.Text);
            s.RecordFileName = txtRecordFileName.Text.Trim();
            s.SnapshotLocation = Folder(txtSnapshotLocation.Text);
            s.SnapshotFileName = txtSnapshotFileName.Text.Trim();
            s.RecordFPS = (int)nudFps.Value;
            // Both casts fit, because the controls keep their values within 1 to 60 and 0 to
            // 100000.
            s.MaxFileSize = (uint)nudMaxFileSize.Value;
            s.ShowMaximise = chkShowMaximise.Checked;
            s.ShowMinimise = chkShowMinimise.Checked;
            s.ShutDownOnClose = chkShutDown.Checked;
            // A new collection replaces the stored one, so rows deleted in the grid are dropped.
            var ports = new IpComInfoCollection();
            // The grid is unbound (Mono's grid ends the program when a user adds a row to a bound
            // list), so a typed port and a chosen protocol come back as text.
            foreach (DataGridViewRow row in gridIpPorts.Rows)
                if (!string.IsNullOrEmpty(row.Cells[0].Value as string))
                {
                    // Text that is empty or not a number leaves port at 0, because TryParse sets
                    // its out value to 0 on failure.
                    int.TryParse(Convert.ToString(row.Cells[2].Value), out int port);
                    // Text that does not parse leaves protocol at the enum's zero value.
                    Enum.TryParse(Convert.ToString(row.Cells[3].Value), out IpProtocol protocol);
                    // The Name cast holds because the row was kept only when cell 0 is a non-empty
                    // string. Host is null when its cell is empty or does not hold a string.
                    ports.Add(new IpComInfo { Name = (string)row.Cells[0].Value, Host = row.Cells[1].Value as string, Port = port, Protocol = protocol });
                }
            s.IpComSettings = ports;
            // Save writes the user-scoped values to user.config. Settings.Default is shared, so
            // other readers of it see the new values at once.
            s.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
